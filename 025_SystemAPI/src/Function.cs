/*
 * Declares the managed entry points for native routines exported by SystemCE.dll, covering system
 * info, backlight and keylight, keypad and buttons, Wi-Fi, Bluetooth, camera, sensors, WWAN and
 * taskbar control. Every member is a static extern with no managed body, so each call goes
 * straight to the native export bearing the method's name and returns whatever that export
 * returns. Values cross the boundary three ways: scalars passed by value; ref parameters,
 * caller-allocated arrays or StringBuilders that the native side writes into; and ref structs from
 * DataType.DataStruct, whose managed layout must match what the export reads and writes. Bluetooth
 * calls chain through int handles, where one call writes a handle through a ref parameter and
 * later calls take that int by value.
 */
namespace SystemAPI
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// Internal, so only code in this assembly reaches these bindings. Nothing checks arguments
    /// before a call, so every rule on ranges and buffer sizes is enforced, if at all, by the
    /// native library. A missing DLL or export shows up as an exception on the first call to that
    /// member, not when the class is loaded. Int results are never turned into exceptions, so
    /// callers must inspect them.
    /// </summary>
    internal class Function
    {
        /// <summary>
        /// The struct is passed by reference, so the native code writes the version fields into the
        /// caller's own variable.
        /// </summary>
        [DllImport("SystemCE.dll", EntryPoint="GetAPIVersion")]
        public static extern int GetAPIVersion(ref DataType.DataStruct.APIVER pAPIVer);
        /// <summary>
        /// Guid is a 16-byte blittable value, so passing it by ref lets the native side fill it in
        /// place without copying through a buffer.
        /// </summary>
        [DllImport("SystemCE.dll", EntryPoint="GetHALUUID")]
        public static extern int GetHALUUID(ref Guid lpGuid);
        [DllImport("SystemCE.dll", CharSet=CharSet.Auto)]
        public static extern int GetSysInfo(ref DataType.DataStruct.SYSINFO psysinfo);
        /// <summary>
        /// The native side writes a wide-character name into the StringBuilder's buffer, so the
        /// caller should create it with room for namesize characters. Because namesize is a byte,
        /// it can never exceed 255.
        /// </summary>
        [DllImport("SystemCE.dll", EntryPoint="GetSysDevName")]
        public static extern int GetSysDevName([MarshalAs(UnmanagedType.LPWStr)] StringBuilder pdevname, byte namesize);
        [DllImport("SystemCE.dll", CharSet=CharSet.Auto)]
        public static extern int SetInitLoaderBind(char[] pKEYBIND);
        [DllImport("SystemCE.dll", CharSet=CharSet.Auto)]
        public static extern int SetSysDevName([MarshalAs(UnmanagedType.LPWStr)] string pdevname, byte namesize);
        [DllImport("SystemCE.dll", CharSet=CharSet.Auto)]
        public static extern int SystemSoftReset();
        [DllImport("SystemCE.dll", CharSet=CharSet.Auto)]
        public static extern int GetBacklightCTL(ref DataType.DataStruct.BKLCTL bklCtl);
        [DllImport("SystemCE.dll")]
        public static extern int SetBacklightCTL(ref DataType.DataStruct.BKLCTL bklCtl);
        [DllImport("SystemCE.dll")]
        public static extern int GetBacklightLV(byte byFromAC, ref byte byLevel);
        [DllImport("SystemCE.dll")]
        public static extern int SetBacklightLV(byte byFromAC, byte byLevel);
        [DllImport("SystemCE.dll")]
        public static extern int SetBacklightDefault();
        [DllImport("SystemCE.dll")]
        public static extern int SetBacklightMax();
        [DllImport("SystemCE.dll")]
        public static extern int SetBacklightMin();
        [DllImport("SystemCE.dll")]
        public static extern int SetTchLock(byte onOff);
        [DllImport("SystemCE.dll")]
        public static extern int GetTchLock(ref byte onOff);
        [DllImport("SystemCE.dll")]
        public static extern int SetKeypadSensitivity(uint value);
        [DllImport("SystemCE.dll")]
        public static extern int GetKeypadSensitivity(ref uint value);
        [DllImport("SystemCE.dll")]
        public static extern int GetKeypadLock(uint key, ref uint onOff);
        [DllImport("SystemCE.dll")]
        public static extern int SetKeypadLock(uint key, uint onOff);
        [DllImport("SystemCE.dll")]
        public static extern int GetKeypadMode(uint key, ref uint mode);
        [DllImport("SystemCE.dll")]
        public static extern int SetKeypadMode(uint key, uint mode);
        [DllImport("SystemCE.dll")]
        public static extern int GetKeypadState(uint key, ref uint state);
        [DllImport("SystemCE.dll")]
        public static extern int SetKeypadState(uint key, uint state);
        [DllImport("SystemCE.dll")]
        public static extern int GetKeylightOnOff(ref byte OnOff);
        [DllImport("SystemCE.dll")]
        public static extern int SetKeylightOnOff(byte OnOff);
        [DllImport("SystemCE.dll")]
        public static extern int SetButtonAssignment(int ButtonID, int KeyCode, char[] pProgram);
        [DllImport("SystemCE.dll")]
        public static extern int GetButtonAssignment(int ButtonID, ref int pKeyCode, char[] pProgram);
        [DllImport("SystemCE.dll")]
        public static extern int SetVibratorPower(byte onOff);
        [DllImport("SystemCE.dll")]
        public static extern int GetVibratorPower(ref byte onOff);
        [DllImport("SystemCE.dll")]
        public static extern int SetWiFiPower(byte onOff);
        [DllImport("SystemCE.dll")]
        public static extern int GetWiFiPower(ref byte onOff);
        [DllImport("SystemCE.dll")]
        public static extern int GetWlanIpInfo(ref DataType.DataStruct.WLANADPTINFO pWlanAdptInfo);
        [DllImport("SystemCE.dll")]
        public static extern int SetWlanIpInfo(ref DataType.DataStruct.WLANADPTINFO pWlanAdptInfo);
        [DllImport("SystemCE.dll", CharSet=CharSet.Auto)]
        public static extern int AddWlanSsidToPreferredList(ref DataType.DataStruct.WLANCTL wlanCtl1);
        [DllImport("SystemCE.dll")]
        public static extern int GetWlanPreferredList(ref DataType.DataStruct.RAW_DATA pPreferredList);
        [DllImport("SystemCE.dll")]
        public static extern int GetWlanAvailableList(ref DataType.DataStruct.RAW_DATA pAvailableList);
        [DllImport("SystemCE.dll")]
        public static extern int GetWlanConnectedStatus(ref DataType.DataStruct.WLANCONNECTEDST pWlanConnSt);
        [DllImport("SystemCE.dll")]
        public static extern int ResetWlanPreferredList();
        [DllImport("SystemCE.dll")]
        public static extern int ReconnectWlanPreferredList();
        [DllImport("SystemCE.dll", CharSet=CharSet.Unicode)]
        public static extern int GetWiFiMac(ref ulong WiFimac);
        [DllImport("SystemCE.dll", CharSet=CharSet.Auto)]
        public static extern int GetWiFiBSSIDList(byte[] buffer);
        [DllImport("SystemCE.dll")]
        public static extern int ScanWiFiBSSID();
        [DllImport("SystemCE.dll")]
        public static extern int StartBluetooth();
        [DllImport("SystemCE.dll")]
        public static extern int StopBluetooth();
        [DllImport("SystemCE.dll")]
        public static extern int StartFindingDevice();
        [DllImport("SystemCE.dll")]
        public static extern int FindNextBTDevice(ref int devInfo);
        [DllImport("SystemCE.dll")]
        public static extern int FindService(int targetService, int devInfo, ref int serviceInfo);
        [DllImport("SystemCE.dll")]
        public static extern int GetBTConnStatus(int serviceInfo, ref int status);
        [DllImport("SystemCE.dll")]
        public static extern int SetBTConnStatus(int serviceType, int onOff, int devInfo, int serviceInfo);
        [DllImport("SystemCE.dll")]
        public static extern int StartBrowse(int serviceInfo, byte[] argetPath);
        [DllImport("SystemCE.dll", CharSet=CharSet.Auto)]
        public static extern int GetNextFile(int serviceInfo, ref DataType.DataStruct.FTP_FILE_INFO fileInfo);
        [DllImport("SystemCE.dll")]
        public static extern int PutFile(int serviceInfo, byte[] filePath, IntPtr progressBar);
        [DllImport("SystemCE.dll", CharSet=CharSet.Auto)]
        public static extern int GetFile(int serviceInfo, ref DataType.DataStruct.FTP_FILE_INFO fileInfo, IntPtr progressBar);
        [DllImport("SystemCE.dll")]
        public static extern int GetDeviceName(int devInfo, byte[] outBuf, int bufSize);
        [DllImport("SystemCE.dll")]
        public static extern int GetServiceType(int serviceInfo, ref int servType);
        [DllImport("SystemCE.dll")]
        public static extern int GetDeviceAddress(int deviceInfo, ref ulong btAddr);
        [DllImport("SystemCE.dll")]
        public static extern int StartPairing(int deviceInfo, byte[] pinCode, int pinCodeLen);
        [DllImport("SystemCE.dll")]
        public static extern int StartUnpairing(int deviceInfo);
        [DllImport("SystemCE.dll")]
        public static extern int GetSppComPort(int serviceInfo, ref int comPort);
        [DllImport("SystemCE.dll")]
        public static extern int SetSppComPort(int serviceInfo, int comPort);
        [DllImport("SystemCE.dll")]
        public static extern int ConnectByMacAddr(ulong deviceMacAddr, int targetService, byte[] pinCode, int sppComPort, ref int deviceInfo, ref int serviceInfo);
        [DllImport("SystemCE.dll")]
        public static extern int SetLEDLight(int color, int onOff);
        [DllImport("SystemCE.dll")]
        public static extern int EnableCamera(IntPtr wnd, int onOff);
        [DllImport("SystemCE.dll")]
        public static extern int EnablePreviewWindow(int onOff);
        [DllImport("SystemCE.dll")]
        public static extern void SetPreviewLocation(int posX, int posY);
        [DllImport("SystemCE.dll")]
        public static extern int GetPreviewLocation(ref int posX, ref int posY);
        [DllImport("SystemCE.dll")]
        public static extern int SetPreviewWindowCentre(int onOff);
        [DllImport("SystemCE.dll")]
        public static extern void SetPreviewLocationEx(int posX, int posY, int iWidth, int iHeight);
        [DllImport("SystemCE.dll")]
        public static extern int GetPreviewLocationEx(ref int posX, ref int posY, ref int iWidth, ref int iHeight);
        [DllImport("SystemCE.dll")]
        public static extern int StartStillCapture(int playSound);
        [DllImport("SystemCE.dll")]
        public static extern int SetStillCaptureState(ref DataType.DataStruct.PICSTATE picInfo);
        [DllImport("SystemCE.dll")]
        public static extern int GetStillCaptureState(ref DataType.DataStruct.PICSTATE picInfo);
        [DllImport("SystemCE.dll")]
        public static extern int SetFeature(int level);
        [DllImport("SystemCE.dll")]
        public static extern int GetFeature(ref int level);
        [DllImport("SystemCE.dll")]
        public static extern int SetCameraResolution(int resValue);
        [DllImport("SystemCE.dll")]
        public static extern int GetCameraResolution(ref int resValue);
        [DllImport("SystemCE.dll")]
        public static extern int TerminateGraph();
        [DllImport("SystemCE.dll")]
        public static extern int StartGraph();
        [DllImport("SystemCE.dll")]
        public static extern int HaltGraph();
        [DllImport("SystemCE.dll")]
        public static extern int SetTorchMode(uint Mode);
        [DllImport("SystemCE.dll")]
        public static extern int GetTorchMode(ref uint Mode);
        [DllImport("SystemCE.dll")]
        public static extern int SetFlashLight(ref DataType.DataStruct.FLASH flashLight);
        [DllImport("SystemCE.dll")]
        public static extern int GetFlashLight(ref DataType.DataStruct.FLASH flashLight);
        [DllImport("SystemCE.dll")]
        public static extern int GetBacklightST(ref byte pState);
        [DllImport("SystemCE.dll")]
        public static extern int SetBacklightST(byte State);
        [DllImport("SystemCE.dll")]
        public static extern int GetKeylightST(ref byte onOff);
        [DllImport("SystemCE.dll")]
        public static extern int SetKeylightST(byte onOff);
        [DllImport("SystemCE.dll")]
        public static extern int GetKeylightLV(byte byFromAC, ref byte byLevel);
        [DllImport("SystemCE.dll")]
        public static extern int SetKeylightLV(byte byFromAC, byte byLevel);
        [DllImport("SystemCE.dll")]
        public static extern int SetLightSensorPower(int state);
        [DllImport("SystemCE.dll")]
        public static extern int GetLightSensorPower(ref int state);
        [DllImport("SystemCE.dll")]
        public static extern int GetLightSensorData(ref int steps);
        [DllImport("SystemCE.dll")]
        public static extern int GetGSensorPower(ref int state);
        [DllImport("SystemCE.dll")]
        public static extern int SetGSensorPower(int state);
        [DllImport("SystemCE.dll")]
        public static extern int GetGSensorRotate(ref int state);
        [DllImport("SystemCE.dll")]
        public static extern int SetGSensorRotate(int state);
        [DllImport("SystemCE.dll")]
        public static extern int GetGSensorAutoSuspend(ref int state);
        [DllImport("SystemCE.dll")]
        public static extern int SetGSensorAutoSuspend(int state);
        [DllImport("SystemCE.dll")]
        public static extern int GetGSensorFreeFall(ref int state);
        [DllImport("SystemCE.dll")]
        public static extern int SetGSensorFreeFall(int state);
        [DllImport("SystemCE.dll")]
        public static extern int GetGSensorData(float[] fData);
        [DllImport("SystemCE.dll")]
        public static extern int CalibrateGSensor();
        [DllImport("SystemCE.dll")]
        public static extern int GetKeypadType(ref byte keypadLayout);
        [DllImport("SystemCE.dll")]
        public static extern int SetContrast(int level);
        [DllImport("SystemCE.dll")]
        public static extern int GetContrast(ref int level);
        [DllImport("SystemCE.dll")]
        public static extern int SetSharpness(int level);
        [DllImport("SystemCE.dll")]
        public static extern int GetSharpness(ref int level);
        [DllImport("SystemCE.dll")]
        public static extern int SetBrightness(int level);
        [DllImport("SystemCE.dll")]
        public static extern int GetBrightness(ref int level);
        [DllImport("SystemCE.dll")]
        public static extern int StartStillCaptureTime(int playSound, int addTimeStamp);
        [DllImport("SystemCE.dll")]
        public static extern int SetAutoFocus(byte focus);
        [DllImport("SystemCE.dll")]
        public static extern int GetAutoFocus(ref byte focus);
        [DllImport("SystemCE.dll")]
        public static extern int SetFocusTrigger(byte trigger);
        [DllImport("SystemCE.dll")]
        public static extern int GetZoomLevel(ref int level);
        [DllImport("SystemCE.dll")]
        public static extern int SetZoomLevel(int level);
        [DllImport("SystemCE.dll")]
        public static extern int GetButtonSettings(int KEYCID, int KeyMode, ref int KeyFlag, ref int KeyCode, ref int KeyModifier, ref bool KeyLock, byte[] KeyExt);
        [DllImport("SystemCE.dll")]
        public static extern int SetButtonSettings(int KEYCID, int KeyMode, int KeyFlag, int KeyCode, int KeyModifier, bool KeyLock, byte[] KeyExt);
        [DllImport("SystemCE.dll")]
        public static extern int SetWWANPower(int onOff);
        [DllImport("SystemCE.dll")]
        public static extern int GetWWANPower(ref int onOff);
        [DllImport("SystemCE.dll")]
        public static extern int GetWWANManufacturer(byte[] manuInfo);
        [DllImport("SystemCE.dll")]
        public static extern int GetWWANSignalStrength(ref int strength);
        [DllImport("SystemCE.dll")]
        public static extern int GetWWANConnStatus(ref int status);
        [DllImport("SystemCE.dll")]
        public static extern int SetWWANConnStatus(int onOff, string entryName, string phoneNumber, string username, string userPassword, string apName, string callbackNumber, string domainName);
        [DllImport("SystemCE.dll")]
        public static extern int SetGSensorRotateMode(int status, byte mode);
        [DllImport("SystemCE.dll")]
        public static extern int GetGSensorRotateMode(ref int status, byte mode);
        [DllImport("SystemCE.dll")]
        public static extern int SetTaskBarAlwaysHide(byte hide);
        [DllImport("SystemCE.dll")]
        public static extern int SetTaskBarAutoHide(byte hide);
        [DllImport("SystemCE.dll")]
        public static extern int SetNumeric();
        [DllImport("SystemCE.dll")]
        public static extern int SetAlpha();
        [DllImport("SystemCE.dll")]
        public static extern int SetShift();
        [DllImport("SystemCE.dll")]
        public static extern int SetFunction(byte state);
        [DllImport("SystemCE.dll")]
        public static extern int ResetKeyState();
        [DllImport("SystemCE.dll")]
        public static extern int EnableCameraEx(IntPtr wnd, int onOff, int dwResolution);
        [DllImport("SystemCE.dll")]
        public static extern int GetAlphaLedState(ref byte state);
        [DllImport("SystemCE.dll")]
        public static extern int GetFunctionLedState(ref byte state);
        [DllImport("SystemCE.dll")]
        public static extern int GetShiftLedState(ref byte state);
    }
}
