/*
 * Declares managed entry points into the native SystemMobile.dll for reading and changing device
 * settings: system information and G-sensor modes, wireless (SCU) profile configurations and their
 * credentials, radio power, buttons and keypad, backlights, unattended mode and the light sensor.
 * Every member but one is a static extern, so calls go straight to the native library with no
 * managed state in between, and any ordering rules live on the native side. Get functions take ref
 * or buffer arguments that the native code writes into, while their Set counterparts take plain
 * values. Each returns an int status defined by the library.
 */
using System.Runtime.InteropServices;

namespace RAPI_EXE
{
    class FunctionWM
    {
        #region Get System Information

        /// <summary>
        /// The struct is passed by reference so the native call fills the caller's instance, and
        /// its managed layout must match the native definition field for field.
        /// </summary>
        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int GetSysInfo(ref DataType.SYSINFO psysinfo);

        [DllImport("SystemMobile.dll")]
        public static extern int SetGSensorOrientation(int state);

        [DllImport("SystemMobile.dll")]
        public static extern int GetGSensorOrientation(ref int state);

        [DllImport("SystemMobile.dll")]
        public static extern int GetGSensorAutoSuspend(ref int state);

        [DllImport("SystemMobile.dll")]
        public static extern int SetGSensorAutoSuspend(int state);

        [DllImport("SystemMobile.dll")]
        public static extern int GetGSensorRotateMode(ref int state, byte mode);

        [DllImport("SystemMobile.dll")]
        public static extern int SetGSensorRotateMode(int state, byte mode);

        /// <summary>
        /// Only a single byte is written back through keypadLayout.
        /// </summary>
        [DllImport("SystemMobile.dll")]
        public static extern int GetKeypadType(ref byte keypadLayout); //get keypad type

        #endregion

        #region SCU functions

        //configuration get and set function
        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int GetAllConfigs([In, Out] byte[,] cfg, ref int pNum);

        /// <summary>
        /// The four WEP keys travel as separate buffers, with their lengths passed by reference so
        /// the native side can write back how many bytes each key holds.
        /// </summary>
        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int GetMultipleWEPKeys(byte[] cfg, ref int txKey,
                        ref int key1Length, byte[] key1, ref int key2Length, byte[] key2, ref int key3Length, byte[] key3,
                        ref int key4Length, byte[] key4);

        /// <summary>
        /// Here the lengths go by value, so each one must match the bytes actually used in its key
        /// array.
        /// </summary>
        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int SetMultipleWEPKeys(byte[] cfg, int txKey,
                        int key1Length, byte[] key1, int key2Length, byte[] key2, int key3Length, byte[] key3,
                        int key4Length, byte[] key4);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int GetPSK(byte[] cfg, byte[] psk);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int SetPSK(byte[] cfg, byte[] psk);

        /// <summary>
        /// Credentials are raw byte buffers rather than strings, so CharSet.Auto does not convert
        /// them; callers encode text themselves and must size the buffers the Get calls write into.
        /// </summary>
        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int GetEAPFASTCred(byte[] cfg, byte[] username, byte[] password, byte[] pacfilename, byte[] pacpassword);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int SetEAPFASTCred(byte[] cfg, byte[] username, byte[] password, byte[] pacfilename, byte[] pacpassword);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int GetLEAPCred(byte[] cfg, byte[] username, byte[] password);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int SetLEAPCred(byte[] cfg, byte[] username, byte[] password);

        /// <summary>
        /// Across PEAP-GTC, PEAP-MSCHAP, EAP-TLS and EAP-TTLS, the Get call takes certLocation by
        /// ref so it can be written back, and the Set call takes it by value.
        /// </summary>
        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int GetPEAPGTCCred(byte[] cfg, byte[] username, byte[] password, ref int certLocation, byte[] caCert);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int SetPEAPGTCCred(byte[] cfg, byte[] username, byte[] password, int certLocation, byte[] caCert);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int GetPEAPMSCHAPCred(byte[] cfg,
                        byte[] username,
                        byte[] password,
                        ref int certLocation,
                        byte[] caCert);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int SetPEAPMSCHAPCred(byte[] cfg,
                        byte[] username,
                        byte[] password,
                        int certLocation,
                        byte[] caCert);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int GetEAPTLSCred(byte[] cfg,
                        byte[] username,
                        byte[] password,
                        ref int certLocation,
                        byte[] caCert);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int SetEAPTLSCred(byte[] cfg,
                        byte[] username,
                        byte[] password,
                        int certLocation,
                        byte[] caCert);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int GetEAPTTLSCred(byte[] cfg,
                        byte[] username,
                        byte[] password,
                        ref int certLocation,
                        byte[] caCert);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int SetEAPTTLSCred(byte[] cfg,
                        byte[] username,
                        byte[] password,
                        int certLocation,
                        byte[] caCert);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int DeleteConfig(byte[] pName);

        /// <summary>
        /// This overload and the next bind to the same native export: this one receives raw bytes
        /// into an [Out] array, and the next fills an SDCGlobalConfig struct.
        /// </summary>
        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int GetGlobalSettings([Out] byte[] gcfg);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int GetGlobalSettings(ref DataType.SDCGlobalConfig gcfg);

        /// <summary>
        /// SetGlobalSettings accepts only the byte form, so settings held in the struct must be
        /// turned back into bytes before writing.
        /// </summary>
        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int SetGlobalSettings(byte[] gcfg);

        /// <summary>
        /// The ref int and the name buffer are both written by the native call.
        /// </summary>
        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int GetCurrentConfig(ref int num, byte[] namne);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int AddConfig(byte[] cfg);

        /// <summary>
        /// The existing profile is addressed by name and replaced with the given configuration
        /// buffer.
        /// </summary>
        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int ModifyConfig(byte[] Name, byte[] cfg);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int ActivateConfig(byte[] namne);


        #endregion

        #region Set All Devices Power
        [DllImport("SystemMobile.dll")]
        public static extern int GetWiFiPower(ref byte onOff);

        [DllImport("SystemMobile.dll")]
        public static extern int GetBTPower(ref byte onOff);

        /// <summary>
        /// The native export takes an int, so it is kept private and exposed through the byte
        /// wrapper below.
        /// </summary>
        [DllImport("SystemMobile.dll", EntryPoint = "GetWWANPower")]
        private extern static int GetWWANPowerNative(ref int onoff);

        /// <summary>
        /// Gives WWAN power the same byte-typed signature as GetWiFiPower and GetBTPower.
        /// </summary>
        public static int GetWWANPower(ref byte onoff)
        {
            // A ref byte cannot bind to a ref int parameter, so the value is copied into a local
            // int first.
            int value = onoff;
            int result = GetWWANPowerNative(ref value);
            // The narrowing cast keeps only the low 8 bits in the default unchecked context: 1
            // stays 1, but 257 becomes 1.
            onoff = (byte)value;
            // The native status is passed through unchanged.
            return result;
        }

        /// <summary>
        /// Each string is marshaled explicitly as a null-terminated UTF-16 pointer, whatever the
        /// default character set.
        /// </summary>
        [DllImport("SystemMobile.dll")]
        public static extern int SetWWANConnStatus(int onOff,
            [MarshalAs(UnmanagedType.LPWStr)] string entryName,
            [MarshalAs(UnmanagedType.LPWStr)] string phoneNumber,
            [MarshalAs(UnmanagedType.LPWStr)] string userName,
            [MarshalAs(UnmanagedType.LPWStr)] string password,
            [MarshalAs(UnmanagedType.LPWStr)] string apName,
            [MarshalAs(UnmanagedType.LPWStr)] string callbackNumber,
            [MarshalAs(UnmanagedType.LPWStr)] string domain);


        /// <summary>
        /// keyCID and keyMode are inputs, while the four ref ints and the keyExt buffer receive the
        /// stored settings.
        /// </summary>
        [DllImport("SystemMobile.dll")]
        public static extern int GetButtonSettings(
            int keyCID,
            int keyMode,
            ref int keyFlag,
            ref int keyCode,
            ref int keyShift,
            ref int keyLock,
            byte[] keyExt);

        /// <summary>
        /// Unlike the Get call, keyExt goes in as a string, and with no CharSet given it uses the
        /// default string marshaling.
        /// </summary>
        [DllImport("SystemMobile.dll")]
        public static extern int SetButtonSettings(
            int keyCID,
            int keyMode,
            int keyFlag,
            int keyCode,
            int keyShift,
            int keyLock,
            string keyExt);

        [DllImport("SystemMobile.dll")]
        public static extern int GetKeypadMode(int key, ref int mode);

        [DllImport("SystemMobile.dll")]
        public static extern int SetKeypadMode(int key, int mode);

        [DllImport("SystemMobile.dll")]
        public static extern int SetWiFiPower(byte onOff);

        [DllImport("SystemMobile.dll")]
        public static extern int SetBTPower(byte onOff);

        /// <summary>
        /// The native setter takes an int, although the GetWWANPower wrapper reports power as a
        /// byte.
        /// </summary>
        [DllImport("SystemMobile.dll")]
        public static extern int SetWWANPower(int onoff);

        /// <summary>
        /// Both the read and the write pass BKLCTL by reference, so its layout must match the
        /// native struct.
        /// </summary>
        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int GetBacklightCTL(ref DataType.BKLCTL bklCtl);

        [DllImport("SystemMobile.dll")]
        public static extern int SetBacklightCTL(ref DataType.BKLCTL bklCtl);

        [DllImport("SystemMobile.dll")]
        public static extern int GetKeyBacklightCTL(ref DataType.KEYBKLCTL KEYBKL);

        [DllImport("SystemMobile.dll")]
        public static extern int SetKeyBacklightCTL(ref DataType.KEYBKLCTL KEYBKL);

        /// <summary>
        /// The setting comes back through the ref int as a single DWORD value.
        /// </summary>
        [DllImport("SystemMobile.dll")]
        public static extern int GetUnattendedSetting(ref int dwSetting);

        [DllImport("SystemMobile.dll")]
        public static extern int SetUnattendedSetting(int dwSetting);

        #region CP55, CP60, 9700: support light sensor functions
        /// <summary>
        /// The bool uses default marshaling as a 4-byte Win32 BOOL.
        /// </summary>
        [DllImport("SystemMobile.dll")]
        public static extern int GetLightSensorPower(ref bool state);

        [DllImport("SystemMobile.dll")]
        public static extern int SetLightSensorPower(bool state);

        /// <summary>
        /// SensorLV is passed by reference in both directions, like the backlight structs.
        /// </summary>
        [DllImport("SystemMobile.dll")]
        public static extern int GetLightSensorLV(ref DataType.SensorLV light_sensor);

        [DllImport("SystemMobile.dll")]
        public static extern int SetLightSensorLV(ref DataType.SensorLV light_sensor);
        #endregion

        #endregion

    
        // Brought over from 014's older copy (the only three externs it had that this one lacked).
        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int SetWEPKey(byte[] cfg, int WepKey, int keyLength, byte[] key, int txKey);

        /// <summary>
        /// Takes a user certificate buffer in place of a password, and no matching getter is
        /// declared here.
        /// </summary>
        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int SetPEAPTLSCred(byte[] cfg, byte[] username, byte[] userCert, int certLocation, byte[] caCert);

        /// <summary>
        /// The status is written into the caller's buffer, so the caller must allocate it before
        /// the call.
        /// </summary>
        [DllImport("SystemMobile.dll")]
        public static extern int GetCurrentStatus(byte[] pStatus);
    }
}
