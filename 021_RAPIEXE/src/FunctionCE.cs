/*
 * Declares managed entry points into the native SystemCE.dll so the rest of the program can read
 * and change device settings: G-sensor, keypad and buttons, backlights, light sensor, radio power,
 * and wireless network profiles with their credentials. Apart from GetWWANPower, every call is a
 * bare extern that passes the native int result straight back, so callers must check it. Data
 * moves either through ref parameters the native side can overwrite or through byte arrays that
 * the caller allocates and the native side reads or fills. GetWWANPower is the single managed
 * wrapper, adapting a byte argument to the native int-sized one.
 */
using System.Runtime.InteropServices;
namespace RAPI_EXE
{
    /// <summary>
    /// Holds only static members and has no access modifier, so it is internal to this assembly.
    /// </summary>
    class FunctionCE
    {
        /// <summary>
        /// EntryPoint names the export explicitly, and SYSINFO is passed by reference, so its
        /// managed layout must match what the native function writes.
        /// </summary>
        [DllImport("SystemCE.dll", EntryPoint = "GetSysInfo", CharSet = CharSet.Auto, ExactSpelling = false)]
        public extern static int GetSysInfo(ref global::RAPI_EXE.DataType.SYSINFO psysinfo);

        [DllImport("SystemCE.dll")]
        public extern static int SetGSensorOrientation(int state);
        [DllImport("SystemCE.dll")]
        public extern static int GetGSensorOrientation(ref int state);

        [DllImport("SystemCE.dll")]
        public extern static int GetGSensorAutoSuspend(ref int state);

        [DllImport("SystemCE.dll")]
        public extern static int SetGSensorAutoSuspend(int state);

        /// <summary>
        /// The state is passed by ref so the native code can read and overwrite it, while mode goes
        /// by value as a single byte; the setter below takes the same pair by value.
        /// </summary>
        [DllImport("SystemCE.dll")]
        public extern static int GetGSensorRotateMode(ref int state, byte mode);

        [DllImport("SystemCE.dll")]
        public extern static int SetGSensorRotateMode(int state, byte mode);


        [DllImport("SystemCE.dll")]
        public extern static int GetKeypadType(ref byte keypadLayout);

        /// <summary>
        /// A two-dimensional byte array marshals as one contiguous row-major block, and [In][Out]
        /// sends it in and copies it back, so both dimensions must be allocated before the call;
        /// pNum, passed by ref, can also be changed by the native side.
        /// </summary>
        [DllImport("SystemCE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
        public extern static int GetAllConfigs([In][Out] byte[,] cfg, ref int pNum);
        /// <summary>
        /// Each of the four key buffers has its own length passed by ref beside it, and the
        /// transmit key index comes back the same way; the setter below passes all of these by
        /// value.
        /// </summary>
        [DllImport("SystemCE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
        public extern static int GetMultipleWEPKeys(byte[] cfg, ref int txKey, ref int key1Length, byte[] key1, ref int key2Length, byte[] key2, ref int key3Length, byte[] key3, ref int key4Length, byte[] key4);

        [DllImport("SystemCE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
        public extern static int SetMultipleWEPKeys(byte[] cfg, int txKey, int key1Length, byte[] key1, int key2Length, byte[] key2, int key3Length, byte[] key3, int key4Length, byte[] key4);

        /// <summary>
        /// No buffer lengths are passed, so the arrays must already be large enough for whatever
        /// the native side writes; the same holds for the other credential getters that take only
        /// byte arrays.
        /// </summary>
        [DllImport("SystemCE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
        public extern static int GetPSK(byte[] cfg, byte[] psk);

        [DllImport("SystemCE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
        public extern static int SetPSK(byte[] cfg, byte[] psk);

        [DllImport("SystemCE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
        public extern static int GetEAPFASTCred(byte[] cfg, byte[] username, byte[] password, byte[] pacfilename, byte[] pacpassword);

        [DllImport("SystemCE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
        public extern static int SetEAPFASTCred(byte[] cfg, byte[] username, byte[] password, byte[] pacfilename, byte[] pacpassword);

        [DllImport("SystemCE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
        public extern static int GetLEAPCred(byte[] cfg, byte[] username, byte[] password);

        [DllImport("SystemCE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
        public extern static int SetLEAPCred(byte[] cfg, byte[] username, byte[] password);

        #region	 v2.0
        /// <summary>
        /// In this group the getters return the certificate location through a ref int and the
        /// setters take it by value, while username, password and CA certificate travel as
        /// caller-owned byte arrays.
        /// </summary>
        [DllImport("SystemCE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
        public extern static int GetPEAPGTCCred(byte[] cfg,
                                     byte[] username,
                                     byte[] password,
                                     ref int certLocation,
                                     byte[] caCert);
        [DllImport("SystemCE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
        public extern static int SetPEAPGTCCred(byte[] cfg,
                                     byte[] username,
                                     byte[] password,
                                     int certLocation,
                                     byte[] caCert);
        [DllImport("SystemCE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
        public extern static int GetPEAPMSCHAPCred(byte[] cfg,
                                                     byte[] username,
                                                     byte[] password,
                                                     ref int certLocation,
                                                     byte[] caCert);
        [DllImport("SystemCE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
        public extern static int SetPEAPMSCHAPCred(byte[] cfg,
                                                     byte[] username,
                                                     byte[] password,
                                                     int certLocation,
                                                     byte[] caCert);
        [DllImport("SystemCE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
        public extern static int GetEAPTLSCred(byte[] cfg,
                                                     byte[] username,
                                                     byte[] password,
                                                     ref int certLocation,
                                                     byte[] caCert);
        [DllImport("SystemCE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
        public extern static int SetEAPTLSCred(byte[] cfg,
                                                     byte[] username,
                                                     byte[] password,
                                                     int certLocation,
                                                     byte[] caCert);

        [DllImport("SystemCE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
        public extern static int GetEAPTTLSCred(byte[] cfg,
                                                     byte[] username,
                                                     byte[] password,
                                                     ref int certLocation,
                                                     byte[] caCert);
        [DllImport("SystemCE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
        public extern static int SetEAPTTLSCred(byte[] cfg,
                                                     byte[] username,
                                                     byte[] password,
                                                     int certLocation,
                                                     byte[] caCert);
        #endregion


        [DllImport("SystemCE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
        public extern static int DeleteConfig(byte[] pName);

        /// <summary>
        /// Two overloads bind to the same export: this one fills a raw byte buffer marked [Out],
        /// and the next fills a DataType.SDCGlobalConfig struct directly, whose layout must match
        /// the native one.
        /// </summary>
        [DllImport("SystemCE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
        public extern static int GetGlobalSettings([Out] byte[] gcfg);
        [DllImport("SystemCE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
        public extern static int GetGlobalSettings(ref global::RAPI_EXE.DataType.SDCGlobalConfig gcfg);

        /// <summary>
        /// Only a byte-array form exists for writing, so settings read into the struct form must be
        /// turned back into bytes before they can be set.
        /// </summary>
        [DllImport("SystemCE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
        public extern static int SetGlobalSettings(byte[] gcfg);

        [DllImport("SystemCE.dll")]
        public extern static int GetWiFiPower(ref byte onOff);

        [DllImport("SystemCE.dll")]
        public extern static int GetBTPower(ref byte onOff);


        /// <summary>
        /// Kept private because the export uses an int-sized value; callers go through the
        /// byte-based GetWWANPower below.
        /// </summary>
        [DllImport("SystemCE.dll", EntryPoint = "GetWWANPower")]
        private extern static int GetWWANPowerNative(ref int onoff);

        public static int GetWWANPower(ref byte onoff)
        {
            // Widening the byte to int first passes the caller's current value in as the native
            // side's starting value.
            int value = onoff;
            int result = GetWWANPowerNative(ref value);
            // The cast narrows back to a byte; in the default unchecked context only the low eight
            // bits remain, so a native 1 returns as 1 but 256 would return as 0.
            onoff = (byte)value;
            return result;
        }



        /// <summary>
        /// Each string marshals as a pointer to a null-terminated UTF-16 string because of the
        /// explicit LPWStr, and a null string arrives as a null pointer.
        /// </summary>
        [DllImport("SystemCE.dll")]
        public extern static int SetWWANConnStatus(int onOff,
                                        [MarshalAs(UnmanagedType.LPWStr)] string entryName,
                                        [MarshalAs(UnmanagedType.LPWStr)] string phoneNumber,
                                        [MarshalAs(UnmanagedType.LPWStr)] string userName,
                                        [MarshalAs(UnmanagedType.LPWStr)] string password,
                                        [MarshalAs(UnmanagedType.LPWStr)] string apName,
                                        [MarshalAs(UnmanagedType.LPWStr)] string callbackNumber,
                                        [MarshalAs(UnmanagedType.LPWStr)] string domain);



        /// <summary>
        /// keyExt comes back in a caller-allocated byte array, whereas the setter below sends it as
        /// a string.
        /// </summary>
        [DllImport("SystemCE.dll")]
        public extern static int GetButtonSettings(int keyCID, int keyMode, ref int keyFlag, ref int keyCode, ref int keyShift, ref int keyLock, byte[] keyExt);

        /// <summary>
        /// With no CharSet given, the DllImport default of CharSet.Ansi applies, so keyExt goes out
        /// as an ANSI string, unlike the explicit wide strings of SetWWANConnStatus.
        /// </summary>
        [DllImport("SystemCE.dll")]
        public extern static int SetButtonSettings(int keyCID, int keyMode, int keyFlag, int keyCode, int keyShift, int keyLock, string keyExt);


        [DllImport("SystemCE.dll")]
        public extern static int GetKeypadMode(int key, ref int mode);

        [DllImport("SystemCE.dll")]
        public extern static int SetKeypadMode(int key, int mode);





        /// <summary>
        /// num is passed by ref and the name buffer may be written by the native side; AddConfig,
        /// ModifyConfig, ActivateConfig and DeleteConfig likewise take profile data and names as
        /// byte arrays.
        /// </summary>
        [DllImport("SystemCE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
        public extern static int GetCurrentConfig(ref int num, byte[] namne);
        [DllImport("SystemCE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
        public extern static int AddConfig(byte[] cfg);
        [DllImport("SystemCE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
        public extern static int ModifyConfig(byte[] Name, byte[] cfg);
        [DllImport("SystemCE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
        public extern static int ActivateConfig(byte[] namne);


        /// <summary>
        /// Wi-Fi and Bluetooth power take a byte, while SetWWANPower below takes an int, matching
        /// the int used by GetWWANPowerNative.
        /// </summary>
        [DllImport("SystemCE.dll")]
        public extern static int SetWiFiPower(byte onOff);

        [DllImport("SystemCE.dll")]
        public extern static int SetBTPower(byte onOff);


        [DllImport("SystemCE.dll")]
        public extern static int SetWWANPower(int onoff);

        /// <summary>
        /// BKLCTL goes by reference for both reading and writing, so its DataType layout must match
        /// the native one; the key backlight pair below works the same way with KEYBKLCTL.
        /// </summary>
        [DllImport("SystemCE.dll", CharSet = CharSet.Auto, ExactSpelling = false)]
        public extern static int GetBacklightCTL(ref global::RAPI_EXE.DataType.BKLCTL bklCtl);

        [DllImport("SystemCE.dll")]
        public extern static int SetBacklightCTL(ref global::RAPI_EXE.DataType.BKLCTL bklCtl);

        [DllImport("SystemCE.dll")]
        public extern static int GetKeyBacklightCTL(ref global::RAPI_EXE.DataType.KEYBKLCTL KEYBKL);

        [DllImport("SystemCE.dll")]
        public extern static int SetKeyBacklightCTL(ref global::RAPI_EXE.DataType.KEYBKLCTL KEYBKL);
        [DllImport("SystemCE.dll")]
        public extern static int GetUnattendedSetting(ref int dwSetting);
        [DllImport("SystemCE.dll")]
        public extern static int SetUnattendedSetting(int dwSetting);

        /// <summary>
        /// A bool parameter marshals by default as a four-byte Win32 BOOL, so any nonzero native
        /// value reads back as true.
        /// </summary>
        [DllImport("SystemCE.dll")]
        public extern static int GetLightSensorPower(ref bool state);

        [DllImport("SystemCE.dll")]
        public extern static int SetLightSensorPower(bool state);

        /// <summary>
        /// SensorLV is exchanged by reference for both reading and setting, like the backlight
        /// structs above.
        /// </summary>
        [DllImport("SystemCE.dll")]
        public extern static int GetLightSensorLV(ref RAPI_EXE.DataType.SensorLV light_sensor);

        [DllImport("SystemCE.dll")]
        public extern static int SetLightSensorLV(ref RAPI_EXE.DataType.SensorLV light_sensor);

    
        // Brought over from 014's older copy (the only three externs it had that this one lacked).
        [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
        public static extern int SetWEPKey(byte[] cfg, int WepKey, int keyLength, byte[] key, int txKey);

        /// <summary>
        /// Unlike the PEAP and EAP setters above, the third argument here is a user certificate
        /// buffer rather than a password.
        /// </summary>
        [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
        public static extern int SetPEAPTLSCred(byte[] cfg, byte[] username, byte[] userCert, int certLocation, byte[] caCert);

        /// <summary>
        /// pStatus is a caller-allocated buffer with no length argument, so it must be large enough
        /// for whatever the native side writes.
        /// </summary>
        [DllImport("SystemCE.dll")]
        public static extern int GetCurrentStatus(byte[] pStatus);
    }
}
