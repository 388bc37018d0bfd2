/*
 * Declares the managed entry points into the native SystemMobile.dll library, covering device
 * information, backlight, keypad, vibrator, Wi-Fi and WLAN profiles with their credentials,
 * Bluetooth, LEDs, camera, microphone gain and WWAN. Each member is a static extern stub with no
 * managed body, so a call goes straight through the P/Invoke marshaler into the DLL, and a missing
 * DLL or export shows up as an exception at the first call rather than when the class loads. Every
 * import except SetPreviewLocation returns an int result, which is handed back unchanged for
 * callers to check. Structured data crosses as ref structs from DataType.DataStruct, while names,
 * configurations and credentials cross as caller-allocated byte arrays that the native code reads
 * or fills in place. The Bluetooth group chains calls: int values written by one call are passed
 * by value into later ones.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using DataType.DataStruct;

namespace SystemAPI
{
	/// <summary>
	/// Internal, so only code in this assembly can call the imports; it has no fields, so the calls
	/// share no managed state.
	/// </summary>
	internal class Function
	{
		/// <summary>
		/// APIVER is passed by reference, so the native side gets a pointer to the caller's struct
		/// and can fill it; marshaling copies by field layout, not by field name, so the struct's
		/// layout must match what the library expects.
		/// </summary>
		[DllImport("SystemMobile.dll")]
		public static extern int GetAPIVersion(ref APIVER pAPIVer);

		/// <summary>
		/// The EntryPoint repeats the method name, so it binds the same export as the default
		/// would; the Guid goes by reference as a 16-byte structure for the library to write.
		/// </summary>
		[DllImport("SystemMobile.dll", EntryPoint = "GetHALUUID")]
		public static extern int GetHALUUID(ref Guid lpGuid);

		/// <summary>
		/// CharSet.Auto governs how any string or char fields inside SYSINFO are marshaled, so
		/// changing it changes the width of those fields and therefore the layout the library sees.
		/// </summary>
		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int GetSysInfo(ref SYSINFO psysinfo);

		/// <summary>
		/// The StringBuilder is marshaled as a writable wide-character buffer sized by its
		/// capacity, so it must be created with room for namesize characters; namesize is a byte,
		/// so the largest size that can be requested is 255.
		/// </summary>
		[DllImport("SystemMobile.dll")]
		public static extern int GetSysDevName([MarshalAs(UnmanagedType.LPWStr)] StringBuilder pdevname, byte namesize);

		/// <summary>
		/// The char array goes as a pointer to its first element with no length argument, and
		/// CharSet.Auto decides the width of each marshaled character.
		/// </summary>
		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int SetInitLoaderBind(char[] pKEYBIND);

		/// <summary>
		/// The explicit LPWStr overrides CharSet.Auto, so the name always goes out as a
		/// null-terminated UTF-16 string; namesize travels separately as a byte and is not derived
		/// from the string's length.
		/// </summary>
		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int SetSysDevName([MarshalAs(UnmanagedType.LPWStr)] string pdevname, byte namesize);

		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int SystemSoftReset();

		/// <summary>
		/// BKLCTL is read and written through the same ref struct type, so a value returned by
		/// GetBacklightCTL can be edited and passed straight back to SetBacklightCTL.
		/// </summary>
		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int GetBacklightCTL(ref BKLCTL bklCtl);

		[DllImport("SystemMobile.dll")]
		public static extern int SetBacklightCTL(ref BKLCTL bklCtl);

		/// <summary>
		/// byFromAC is a one-byte selector passed by value and the level comes back through a ref
		/// byte, so levels on the managed side are limited to 0 through 255; SetBacklightLV takes
		/// the same pair by value.
		/// </summary>
		[DllImport("SystemMobile.dll")]
		public static extern int GetBacklightLV(byte byFromAC, ref byte byLevel);

		[DllImport("SystemMobile.dll")]
		public static extern int SetBacklightLV(byte byFromAC, byte byLevel);

		[DllImport("SystemMobile.dll")]
		public static extern int SetBacklightDefault();

		[DllImport("SystemMobile.dll")]
		public static extern int SetBacklightMax();

		[DllImport("SystemMobile.dll")]
		public static extern int SetBacklightMin();

		/// <summary>
		/// Like the keylight, vibrator, Wi-Fi and Bluetooth power pairs below, the touch lock uses
		/// a byte flag by value in the setter and a ref byte that the library writes in the getter.
		/// </summary>
		[DllImport("SystemMobile.dll")]
		public static extern int SetTchLock(byte onOff);

		[DllImport("SystemMobile.dll")]
		public static extern int GetTchLock(ref byte onOff);

		[DllImport("SystemMobile.dll")]
		public static extern int SetKeypadSensitivity(uint value);

		[DllImport("SystemMobile.dll")]
		public static extern int GetKeypadSensitivity(ref uint value);

		/// <summary>
		/// The keypad lock, mode and state calls each take a key selector plus a uint, and each
		/// getter receives its value through a ref uint.
		/// </summary>
		[DllImport("SystemMobile.dll")]
		public static extern int GetKeypadLock(uint key, ref uint onOff);

		[DllImport("SystemMobile.dll")]
		public static extern int SetKeypadLock(uint key, uint onOff);

		[DllImport("SystemMobile.dll")]
		public static extern int GetKeypadMode(uint key, ref uint mode);

		[DllImport("SystemMobile.dll")]
		public static extern int SetKeypadMode(uint key, uint mode);

		[DllImport("SystemMobile.dll")]
		public static extern int GetKeypadState(uint key, ref uint state);

		[DllImport("SystemMobile.dll")]
		public static extern int SetKeypadState(uint key, uint state);

		[DllImport("SystemMobile.dll")]
		public static extern int GetKeylightOnOff(ref byte OnOff);

		[DllImport("SystemMobile.dll")]
		public static extern int SetKeylightOnOff(byte OnOff);

		/// <summary>
		/// pProgram is a caller-allocated byte array passed as a pointer with no length; ButtonID
		/// and KeyCode go by value.
		/// </summary>
		[DllImport("SystemMobile.dll")]
		public static extern int SetButtonAssignment(int ButtonID, int KeyCode, byte[] pProgram);

		/// <summary>
		/// The key code returns through a ref int, while the program bytes are written into the
		/// caller's array in place: byte arrays are blittable and pinned for the call, so native
		/// writes are visible afterwards without an Out attribute.
		/// </summary>
		[DllImport("SystemMobile.dll")]
		public static extern int GetButtonAssignment(int ButtonID, ref int pKeyCode, byte[] pProgram);

		[DllImport("SystemMobile.dll")]
		public static extern int SetVibratorPower(byte onOff);

		[DllImport("SystemMobile.dll")]
		public static extern int GetVibratorPower(ref byte onOff);

		[DllImport("SystemMobile.dll")]
		public static extern int SetWiFiPower(byte onOff);

		[DllImport("SystemMobile.dll")]
		public static extern int GetWiFiPower(ref byte onOff);

		/// <summary>
		/// WLANADPTINFO goes by reference, so one instance can be fetched here, edited and written
		/// back with SetWlanIpInfo.
		/// </summary>
		[DllImport("SystemMobile.dll")]
		public static extern int GetWlanIpInfo(ref WLANADPTINFO pWlanAdptInfo);

		[DllImport("SystemMobile.dll")]
		public static extern int SetWlanIpInfo(ref WLANADPTINFO pWlanAdptInfo);

		/// <summary>
		/// CharSet.Auto here only affects how string or char fields inside WLANCTL, if it has any,
		/// are marshaled.
		/// </summary>
		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int AddWlanSsidToPreferredList(ref WLANCTL wlanCtl1);

		/// <summary>
		/// The preferred and available list calls both fill a RAW_DATA struct passed by reference,
		/// leaving the caller to interpret its contents.
		/// </summary>
		[DllImport("SystemMobile.dll")]
		public static extern int GetWlanPreferredList(ref RAW_DATA pPreferredList);

		[DllImport("SystemMobile.dll")]
		public static extern int GetWlanAvailableList(ref RAW_DATA pAvailableList);

		[DllImport("SystemMobile.dll")]
		public static extern int GetWlanConnectedStatus(ref WLANCONNECTEDST pWlanConnSt);

		[DllImport("SystemMobile.dll")]
		public static extern int ResetWlanPreferredList();

		[DllImport("SystemMobile.dll")]
		public static extern int ReconnectWlanPreferredList();

		/// <summary>
		/// The address comes back packed into a 64-bit unsigned integer rather than a byte array,
		/// so callers extract its bytes from the ulong.
		/// </summary>
		[DllImport("SystemMobile.dll", CharSet = CharSet.Unicode)]
		public static extern int GetWiFiMac(ref ulong WiFimac);

		/// <summary>
		/// The list is written into a caller-sized byte array with no length parameter, so the
		/// buffer must be large enough for whatever the library writes.
		/// </summary>
		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int GetWiFiBSSIDList(byte[] buffer);

		[DllImport("SystemMobile.dll")]
		public static extern int ScanWiFiBSSID();

		[DllImport("SystemMobile.dll")]
		public static extern int StartBluetooth();

		[DllImport("SystemMobile.dll")]
		public static extern int StopBluetooth();

		[DllImport("SystemMobile.dll")]
		public static extern int StartFindingDevice();

		/// <summary>
		/// The devInfo int written here is the value passed by value to FindService, GetDeviceName,
		/// GetDeviceAddress, StartPairing, StartUnpairing and SetBTConnStatus; FindService in turn
		/// writes the serviceInfo int taken by the status, browsing, file transfer and SPP calls.
		/// </summary>
		[DllImport("SystemMobile.dll")]
		public static extern int FindNextBTDevice(ref int devInfo);

		[DllImport("SystemMobile.dll")]
		public static extern int FindService(int targetService, int devInfo, ref int serviceInfo);

		[DllImport("SystemMobile.dll")]
		public static extern int GetBTConnStatus(int serviceInfo, ref int status);

		[DllImport("SystemMobile.dll")]
		public static extern int SetBTConnStatus(int serviceType, int onOff, int devInfo, int serviceInfo);

		/// <summary>
		/// The path is raw bytes with no length, so its encoding and terminator are whatever the
		/// caller put in the array; CharSet does not apply to byte arrays.
		/// </summary>
		[DllImport("SystemMobile.dll")]
		public static extern int StartBrowse(int serviceInfo, byte[] argetPath);

		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int GetNextFile(int serviceInfo, ref FTP_FILE_INFO fileInfo);

		/// <summary>
		/// progressBar is an IntPtr, so the raw handle value is passed through untouched by the
		/// marshaler.
		/// </summary>
		[DllImport("SystemMobile.dll")]
		public static extern int PutFile(int serviceInfo, byte[] filePath, IntPtr progressBar);

		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int GetFile(int serviceInfo, ref FTP_FILE_INFO fileInfo, IntPtr progressBar);

		/// <summary>
		/// Unlike most buffer calls here, the buffer size is passed explicitly, so bufSize must not
		/// exceed outBuf.Length or the library is told about memory the array does not have.
		/// </summary>
		[DllImport("SystemMobile.dll")]
		public static extern int GetDeviceName(int devInfo, byte[] outBuf, int bufSize);

		[DllImport("SystemMobile.dll")]
		public static extern int GetServiceType(int serviceInfo, ref int servType);

		[DllImport("SystemMobile.dll")]
		public static extern int GetDeviceAddress(int deviceInfo, ref ulong btAddr);

		/// <summary>
		/// pinCodeLen is passed separately from the array, so it alone tells the library how many
		/// PIN bytes to use, whatever the array's length.
		/// </summary>
		[DllImport("SystemMobile.dll")]
		public static extern int StartPairing(int deviceInfo, byte[] pinCode, int pinCodeLen);

		[DllImport("SystemMobile.dll")]
		public static extern int StartUnpairing(int deviceInfo);

		[DllImport("SystemMobile.dll")]
		public static extern int GetSppComPort(int serviceInfo, ref int comPort);

		[DllImport("SystemMobile.dll")]
		public static extern int SetSppComPort(int serviceInfo, int comPort);

		/// <summary>
		/// Takes the 64-bit address, service, PIN bytes and COM port in one call and writes both
		/// the device and service ints through ref parameters, for use with the other Bluetooth
		/// calls that take them.
		/// </summary>
		[DllImport("SystemMobile.dll")]
		public static extern int ConnectByMacAddr(ulong deviceMacAddr, int targetService, byte[] pinCode, int sppComPort, ref int deviceInfo, ref int serviceInfo);

		[DllImport("SystemMobile.dll")]
		public static extern int SetLEDLight(int color, int onOff);

		/// <summary>
		/// The window handle crosses as an IntPtr and the on/off flag as an int.
		/// </summary>
		[DllImport("SystemMobile.dll")]
		public static extern int EnableCamera(IntPtr wnd, int onOff);

		[DllImport("SystemMobile.dll")]
		public static extern int EnablePreviewWindow(int onOff);

		/// <summary>
		/// The only import with no result value: it returns void, so the caller gets no indication
		/// of whether the position was applied.
		/// </summary>
		[DllImport("SystemMobile.dll")]
		public static extern void SetPreviewLocation(int posX, int posY);

		[DllImport("SystemMobile.dll")]
		public static extern int GetPreviewLocation(ref int posX, ref int posY);

		[DllImport("SystemMobile.dll")]
		public static extern int StartStillCapture(int playSound);

		/// <summary>
		/// PICSTATE goes by reference in both directions, so the struct read by
		/// GetStillCaptureState can be edited and written back here.
		/// </summary>
		[DllImport("SystemMobile.dll")]
		public static extern int SetStillCaptureState(ref PICSTATE picInfo);

		[DllImport("SystemMobile.dll")]
		public static extern int GetStillCaptureState(ref PICSTATE picInfo);

		[DllImport("SystemMobile.dll")]
		public static extern int SetFeature(int level);

		[DllImport("SystemMobile.dll")]
		public static extern int GetFeature(ref int level);

		[DllImport("SystemMobile.dll")]
		public static extern int SetCameraResolution(int resValue);

		[DllImport("SystemMobile.dll")]
		public static extern int GetCameraResolution(ref int resValue);

		[DllImport("SystemMobile.dll")]
		public static extern int TerminateGraph();

		[DllImport("SystemMobile.dll")]
		public static extern int StartGraph();

		[DllImport("SystemMobile.dll")]
		public static extern int HaltGraph();

		[DllImport("SystemMobile.dll")]
		public static extern int SetTorchMode(uint Mode);

		[DllImport("SystemMobile.dll")]
		public static extern int GetTorchMode(ref uint Mode);

		[DllImport("SystemMobile.dll")]
		public static extern int SetFlashLight(ref FLASH flashLight);

		[DllImport("SystemMobile.dll")]
		public static extern int GetFlashLight(ref FLASH flashLight);

		[DllImport("SystemMobile.dll")]
		public static extern int GetCurrentDomain();

		[DllImport("SystemMobile.dll")]
		public static extern int GetSDKVersion(ref uint version);

		/// <summary>
		/// The status is written into the caller's byte array with no size parameter, so the array
		/// must be large enough for the library's output.
		/// </summary>
		[DllImport("SystemMobile.dll")]
		public static extern int GetCurrentStatus(byte[] pStatus);

		[DllImport("SystemMobile.dll")]
		public static extern int RadioDisable();

		[DllImport("SystemMobile.dll")]
		public static extern int RadioEnable();

		/// <summary>
		/// The config calls identify a profile by a byte-array name; CharSet.Auto does not affect
		/// byte arrays, so the text encoding is decided when the caller builds the bytes.
		/// </summary>
		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int ActivateConfig(byte[] namne);

		/// <summary>
		/// Writes the current config number through the ref int and its name into the caller's
		/// array.
		/// </summary>
		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int GetCurrentConfig(ref int num, byte[] namne);

		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int GetNumConfigs(ref int num);

		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int AddConfig(byte[] cfg);

		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int DeleteConfig(byte[] pName);

		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int GetConfig(byte[] Name, byte[] cfg);

		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int ModifyConfig(byte[] Name, byte[] cfg);

		/// <summary>
		/// The two-dimensional array is marshaled as one contiguous row-major block, and In and Out
		/// make the copy run both ways; pNum is by reference, so its value is read back after the
		/// call.
		/// </summary>
		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int GetAllConfigs([In][Out] byte[,] cfg, ref int pNum);

		/// <summary>
		/// The count goes by value alongside the row-major block; the marshaler passes no array
		/// dimensions, so pNum is the only count the library receives.
		/// </summary>
		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int SetAllConfigs(int pNum, byte[,] cfg);

		/// <summary>
		/// The Out attribute marks the array as callee-written; because byte arrays are pinned
		/// rather than copied, this behaves like the unmarked byte buffers elsewhere.
		/// </summary>
		[DllImport("SystemMobile.dll", CharSet = CharSet.Unicode)]
		public static extern int Get3rdPartyConfig([Out] byte[] cfg3rd);

		[DllImport("SystemMobile.dll", CharSet = CharSet.Unicode)]
		public static extern int Set3rdPartyConfig(byte[] cfg3rd);

		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int GetGlobalSettings([Out] byte[] gcfg);

		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int SetGlobalSettings(byte[] gcfg);

		[DllImport("SystemMobile.dll")]
		public static extern int FlushConfigKeys(int configNumber);

		[DllImport("SystemMobile.dll")]
		public static extern int FlushAllConfigKeys();

		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int GetConfigFileInfo(byte[] name, byte[] info);

		/// <summary>
		/// SDC_ALL_INTPTR is passed by reference together with a byte-array name, and
		/// ImportSettings shares the same signature.
		/// </summary>
		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int ExportSettings(byte[] name, ref SDC_ALL_INTPTR sdc_all);

		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int ImportSettings(byte[] name, ref SDC_ALL_INTPTR sdc_all);

		/// <summary>
		/// WepKey is a key index passed by value; keyLength and txKey come back through ref ints
		/// while the key bytes are written into the caller's array.
		/// </summary>
		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int GetWEPKey(byte[] cfg, int WepKey, ref int keyLength, byte[] key, ref int txKey);

		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int SetWEPKey(byte[] cfg, int WepKey, int keyLength, byte[] key, int txKey);

		/// <summary>
		/// Returns four keys at once, each with its own ref length and caller-allocated buffer; no
		/// buffer sizes are passed, so each buffer needs room for the longest key the library may
		/// write.
		/// </summary>
		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int GetMultipleWEPKeys(byte[] cfg, ref int txKey, ref int key1Length, byte[] key1, ref int key2Length, byte[] key2, ref int key3Length, byte[] key3, ref int key4Length, byte[] key4);

		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int SetMultipleWEPKeys(byte[] cfg, int txKey, int key1Length, byte[] key1, int key2Length, byte[] key2, int key3Length, byte[] key3, int key4Length, byte[] key4);

		/// <summary>
		/// The PSK and the credential fields below move through caller-allocated byte arrays, so
		/// text encoding and null termination depend on how the caller fills or decodes those
		/// bytes.
		/// </summary>
		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int GetPSK(byte[] cfg, byte[] psk);

		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int SetPSK(byte[] cfg, byte[] psk);

		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int SetLEAPCred(byte[] cfg, byte[] username, byte[] password);

		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int GetLEAPCred(byte[] cfg, byte[] username, byte[] password);

		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int GetEAPFASTCred(byte[] cfg, byte[] username, byte[] password, byte[] pacfilename, byte[] pacpassword);

		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int SetEAPFASTCred(byte[] cfg, byte[] username, byte[] password, byte[] pacfilename, byte[] pacpassword);

		/// <summary>
		/// The PEAP, EAP-TLS and EAP-TTLS setters take certLocation by value, while their matching
		/// getters return it through a ref int.
		/// </summary>
		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int SetPEAPGTCCred(byte[] cfg, byte[] username, byte[] password, int certLocation, byte[] caCert);

		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int GetPEAPGTCCred(byte[] cfg, byte[] username, byte[] password, ref int certLocation, byte[] caCert);

		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int SetPEAPMSCHAPCred(byte[] cfg, byte[] username, byte[] password, int certLocation, byte[] caCert);

		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int GetPEAPMSCHAPCred(byte[] cfg, byte[] username, byte[] password, ref int certLocation, byte[] caCert);

		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int SetEAPTLSCred(byte[] cfg, byte[] username, byte[] password, int certLocation, byte[] caCert);

		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int GetEAPTLSCred(byte[] cfg, byte[] username, byte[] password, ref int certLocation, byte[] caCert);

		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int CreateConfig(byte[] cfg);

		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int SetDefaultConfigValues(byte[] cfg);

		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int SetEAPTTLSCred(byte[] cfg, byte[] username, byte[] password, int certLocation, byte[] caCert);

		[DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
		public static extern int GetEAPTTLSCred(byte[] cfg, byte[] username, byte[] password, ref int certLocation, byte[] caCert);

		[DllImport("SystemMobile.dll")]
		public static extern int SetBTPower(byte onOff);

		[DllImport("SystemMobile.dll")]
		public static extern int GetBTPower(ref byte onOff);

		/// <summary>
		/// The OID is a uint code passed through unchanged, with the buffer and its size passed
		/// alongside; QueryOID's results land in the pinned array in place.
		/// </summary>
		[DllImport("SystemMobile.dll")]
		public static extern int QueryOID(uint ndis_oid, byte[] buffer, int bufSize);

		[DllImport("SystemMobile.dll")]
		public static extern int SetOID(uint ndis_oid, byte[] buffer, int bufSize);

		[DllImport("SystemMobile.dll")]
		public static extern int SetAMicGain(uint level);

		[DllImport("SystemMobile.dll")]
		public static extern int GetAMicGain(ref uint level);

		[DllImport("SystemMobile.dll")]
		public static extern int SetHSMicGain(uint level);

		[DllImport("SystemMobile.dll")]
		public static extern int GetHSMicGain(ref uint level);

		/// <summary>
		/// The buffer length crosses as a uint next to the array.
		/// </summary>
		[DllImport("SystemMobile.dll")]
		public static extern int GetDeviceID(byte[] cfg, uint len);

		/// <summary>
		/// Unlike the byte flags for Wi-Fi, vibrator and Bluetooth power, WWAN power uses an int
		/// flag in both getter and setter.
		/// </summary>
		[DllImport("SystemMobile.dll")]
		public static extern int GetWWANPower(ref int onOff);

		[DllImport("SystemMobile.dll")]
		public static extern int SetWWANPower(int onOff);

		[DllImport("SystemMobile.dll")]
		public static extern int GetWWANManufacturer(byte[] manuInfo);

		[DllImport("SystemMobile.dll")]
		public static extern int GetWWANSignalStrength(ref int strength);

		[DllImport("SystemMobile.dll")]
		public static extern int GetWWANConnStatus(ref int status);

		/// <summary>
		/// No CharSet is set on this import, so its seven string parameters use the default string
		/// marshaling, unlike the imports above that name a CharSet or MarshalAs.
		/// </summary>
		[DllImport("SystemMobile.dll")]
		public static extern int SetWWANConnStatus(int onOff, string entryName, string phoneNumber, string username, string userPassword, string apName, string callbackNumber, string domainName);
	}
}
