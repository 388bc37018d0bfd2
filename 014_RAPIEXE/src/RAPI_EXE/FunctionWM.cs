/*
 * Declares the same native entry points, with identical signatures, as FunctionCE but binds them
 * to SystemMobile.dll, so calling code can switch libraries by changing only the class it calls
 * through. It defines no structures of its own and reuses DataType.SYSINFO, so any change to that
 * layout affects both classes at once. Each method is a static extern returning an int status. ref
 * parameters carry values back, and byte[] buffers are read or filled by the native side.
 */
using System;
using System.Runtime.InteropServices;

namespace RAPI_EXE
{
    /// <summary>
    /// Holds no state. The library is loaded on the first call to one of these methods, so a
    /// missing SystemMobile.dll surfaces as a DllNotFoundException at that call, and a missing
    /// export as an EntryPointNotFoundException.
    /// </summary>
    class FunctionWM
    {
        /// <summary>
        /// Fills the same 320-byte DataType.SYSINFO as the FunctionCE version, so that layout must
        /// match this library as well.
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
        public static extern int GetKeypadType(ref byte keypadLayout);

        /// <summary>
        /// The byte[,] goes as one contiguous row-major block in both directions, and pNum comes
        /// back through its reference.
        /// </summary>
        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int GetAllConfigs([In, Out]byte[,] cfg, ref int pNum);

        /// <summary>
        /// No buffer lengths are passed for key1 to key4, psk or the credential buffers below; each
        /// must be allocated large enough before the call.
        /// </summary>
        [DllImport("SystemMobile.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetMultipleWEPKeys(byte[] cfg, ref int txKey,
            ref int key1Length, byte[] key1,
            ref int key2Length, byte[] key2,
            ref int key3Length, byte[] key3,
            ref int key4Length, byte[] key4);

        [DllImport("SystemMobile.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetPSK(byte[] cfg, byte[] psk);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int GetEAPFASTCred(byte[] cfg, byte[] username,
                    byte[] password, byte[] pacfilename, byte[] pacpassword);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int GetLEAPCred(byte[] cfg, byte[] username, byte[] password);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int GetPEAPGTCCred(byte[] cfg, byte[] username,
                byte[] password, ref int certLocation, byte[] caCert);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int GetPEAPMSCHAPCred(byte[] cfg, byte[] username,
                byte[] password, ref int certLocation, byte[] caCert);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int GetEAPTLSCred(byte[] cfg, byte[] username,
                byte[] password, ref int certLocation, byte[] caCert);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int GetEAPTTLSCred(byte[] cfg, byte[] username,
                byte[] password, ref int certLocation, byte[] caCert);

        /// <summary>
        /// gcfg is marked [Out] and filled by the call; SetGlobalSettings sends a buffer of the
        /// same type back.
        /// </summary>
        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int GetGlobalSettings([Out] byte[] gcfg);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int SetGlobalSettings(byte[] gcfg);

        [DllImport("SystemMobile.dll")]
        public static extern int GetWiFiPower(ref byte onOff);

        [DllImport("SystemMobile.dll")]
        public static extern int GetBTPower(ref byte onOff);

        [DllImport("SystemMobile.dll")]
        public static extern int GetWWANPower(ref byte onoff);

        /// <summary>
        /// Get returns four Int32 values by reference, and Set sends the same four by value in the
        /// same order, so values read can be written back unchanged.
        /// </summary>
        [DllImport("SystemMobile.dll")]
        public static extern int GetButtonSettings(int keyCID, int keyMode,
            ref Int32 keyFlag, ref Int32 keyCode, ref Int32 keyShift,
            ref Int32 keyLock, byte[] keyExt);

        [DllImport("SystemMobile.dll")]
        public static extern int SetButtonSettings(int keyCID, int keyMode,
            Int32 keyFlag, Int32 keyCode, Int32 keyShift, Int32 keyLock,
            byte[] keyExt);

        /// <summary>
        /// The name written here is a byte[], the same type ActivateConfig and ModifyConfig take as
        /// their name argument.
        /// </summary>
        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int GetCurrentConfig(ref int num, byte[] namne);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int AddConfig(byte[] cfg);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int ActivateConfig(byte[] namne);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int SetPSK(byte[] cfg, byte[] psk);

        /// <summary>
        /// WepKey and txKey are plain ints here; SetMultipleWEPKeys sends all four length and
        /// buffer pairs in one call.
        /// </summary>
        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int SetWEPKey(byte[] cfg, int WepKey,
            int keyLength, byte[] key, int txKey);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int SetMultipleWEPKeys(byte[] cfg, int txKey, int key1Length,
            byte[] key1, int key2Length, byte[] key2, int key3Length,
            byte[] key3, int key4Length, byte[] key4);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int SetLEAPCred(byte[] cfg, byte[] username, byte[] password);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int SetEAPFASTCred(byte[] cfg, byte[] username,
            byte[] password, byte[] pacfilename, byte[] pacpassword);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int SetPEAPMSCHAPCred(byte[] cfg, byte[] username,
            byte[] password, int certLocation, byte[] caCert);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int SetPEAPGTCCred(byte[] cfg, byte[] username,
            byte[] password, int certLocation, byte[] caCert);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int SetEAPTLSCred(byte[] cfg, byte[] username,
            byte[] password, int certLocation, byte[] caCert);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int SetEAPTTLSCred(byte[] cfg, byte[] username,
            byte[] password, int certLocation, byte[] caCert);

        /// <summary>
        /// Takes userCert where the other EAP setters take password.
        /// </summary>
        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int SetPEAPTLSCred(byte[] cfg, byte[] username,
            byte[] userCert, int certLocation, byte[] caCert);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int ModifyConfig(byte[] Name, byte[] cfg);

        /// <summary>
        /// pStatus has no length argument, so the caller sizes it.
        /// </summary>
        [DllImport("SystemMobile.dll")]
        public static extern int GetCurrentStatus(byte[] pStatus);
    }
}
