/*
 * Declares P/Invoke entry points into SystemMobile.dll for the same system information, G-sensor
 * and radio power calls as FunctionCE. It adds keypad layout, stored wireless configurations with
 * their per-method credentials, and button settings. Member uses the shared calls when the OS
 * major version is 5 or lower, and it treats a native return of 0 as success. GetAllConfigs fills
 * a caller-allocated buffer and reports a count through pNum. Each credential getter takes cfg,
 * which is commented as a configuration structure, and writes into output buffers that the caller
 * allocates before the call.
 */
using System;
 
using System.Runtime.InteropServices; 
namespace PowerManager
{
    /// <summary>
    /// Summary description for FunctionWM.
    /// </summary>
    class FunctionWM
    {

        #region System information

        [DllImport("SystemMobile.dll",CharSet = CharSet.Auto)]
        public static extern int GetSysInfo(ref DataType.SYSINFO psysinfo);

         #endregion

        #region Gsensor information
       
        #region Gsensor Orientation Function

        [DllImport("SystemMobile.dll")]
        public static extern int SetGSensorOrientation(int state);
        [DllImport("SystemMobile.dll")]
        public static extern int GetGSensorOrientation(ref int state);
        #endregion
        #region Gsensor AutoSuspend Function

        [DllImport("SystemMobile.dll")]
        public static extern int GetGSensorAutoSuspend(ref int state);
        [DllImport("SystemMobile.dll")]
        public static extern int SetGSensorAutoSuspend(int state);
        #endregion
        #endregion 

        #region KeyPad Layout
        [DllImport("SystemMobile.dll")]
        public static extern int GetKeypadType(ref byte keypadLayout);
        #endregion

        #region Wireless Union Information

        #region Configurations

        /// <summary>
        /// [In,Out] makes the two-dimensional buffer travel to native code and carries the native
        /// writes back into the caller's array, so the caller must allocate it at full size
        /// beforehand. pNum brings the configuration count back through ref.
        /// </summary>
        [DllImport("SystemMobile.dll",CharSet = CharSet.Auto)]
        public static extern int GetAllConfigs(
            [In,Out] byte [,]cfg,
            ref int pNum //the number of configurations
            );
        #endregion 

        #region Get the credentials for security method
        #region WEP
        /// <summary>
        /// txKey and the four length values come back through ref. The four key arrays are filled
        /// in place, so each must be allocated before the call.
        /// </summary>
        [DllImport("SystemMobile.dll",CharSet = CharSet.Auto)]
        public static extern int GetMultipleWEPKeys(
            byte[] cfg, //a structure of configuration
                         ref int txKey, 
                         ref int key1Length, 
                        byte[] key1, 
                         ref int key2Length, 
                      byte[] key2, 
                         ref int key3Length, 
                       byte[] key3, 
                         ref int key4Length, 
                        byte[] key4
                         );
        #endregion
        #region PSK
            /// <summary>
            /// The caller supplies the psk buffer and reads the native output from it afterwards;
            /// no length is returned alongside it.
            /// </summary>
            [DllImport("SystemMobile.dll",CharSet = CharSet.Auto)]
        public static extern int GetPSK(
                               byte[]cfg,//a structure of configuration
                          byte[] psk     
                            );
        #endregion
        #region EAPFAST
            [DllImport("SystemMobile.dll",CharSet = CharSet.Auto)]
        public static extern int GetEAPFASTCred(
                               byte[]cfg,//a structure of configuration
                         byte[] username,
                         byte[] password,
                         byte[] pacfilename,
                         byte[] pacpassword
                            );
        #endregion
        #region LEAP
            [DllImport("SystemMobile.dll",CharSet = CharSet.Auto)]
        public static extern int GetLEAPCred(
                               byte[]cfg,//a structure of configuration
                         byte[] username,
                         byte[] password
                            );
        #endregion

        #region PEAPGTC
            /// <summary>
            /// The PEAP, EAP-TLS and EAP-TTLS getters share one shape. The username, password and
            /// caCert buffers are allocated by the caller and filled in place, and certLocation
            /// comes back through ref.
            /// </summary>
            [DllImport("SystemMobile.dll",CharSet = CharSet.Auto)]
        public static extern int GetPEAPGTCCred(
                               byte[]cfg,//a structure of configuration
                         byte[] username,
                         byte[] password,
                           ref int certLocation,
                         byte[] caCert
                            );
        #endregion
        #region PEAPMSCHAP
            [DllImport("SystemMobile.dll",CharSet = CharSet.Auto)]
        public static extern int GetPEAPMSCHAPCred(
                               byte[]cfg,//a structure of configuration
                         byte[] username,
                         byte[] password,
                           ref int certLocation,
                         byte[] caCert
                            );
        #endregion

        #region EAPTLS
            [DllImport("SystemMobile.dll",CharSet = CharSet.Auto)]
        public static extern int GetEAPTLSCred(
                               byte[]cfg,//a structure of configuration
                         byte[] username,
                         byte[] password,
                           ref int certLocation,
                         byte[] caCert
                            );
        #endregion
        #region EAPTTLS
            [DllImport("SystemMobile.dll",CharSet = CharSet.Auto)]
        public static extern int GetEAPTTLSCred(
                               byte[]cfg,//a structure of configuration
                         byte[] username,
                         byte[] password,
                           ref int certLocation,
                         byte[] caCert
                            );
        #endregion
        #endregion
        #endregion
        #region PowerManagement

        #region WiFi
        [DllImport("SystemMobile.dll")]
        public static extern int GetWiFiPower(ref byte onOff);
        [DllImport("SystemMobile.dll")]
        public static extern int SetWiFiPower(byte onOff);

        #endregion
        #region Bluetooth
        [DllImport("SystemMobile.dll")]
        public static extern int GetBTPower(ref byte onOff);
        [DllImport("SystemMobile.dll")]
        public static extern int SetBTPower(byte onOff);
        #endregion

        #region WWAN
        /// <summary>
        /// The native GetWWANPower is bound under a private name with an int argument, and the
        /// public wrapper below keeps the byte signature that FunctionCE and Member use.
        /// </summary>
        [DllImport("SystemMobile.dll", EntryPoint = "GetWWANPower")]
        private extern static int GetWWANPowerNative(ref int onoff);

        /// <summary>
        /// Widens the byte into an int for the native call and narrows the result back with a cast.
        /// In the default unchecked context the cast keeps only the low 8 bits: a native value of 1
        /// gives 1, while 256 would give 0. The native status code is returned unchanged.
        /// </summary>
        public static int GetWWANPower(ref byte onoff)
        {
            int value = onoff;
            int result = GetWWANPowerNative(ref value);
            onoff = (byte)value;
            return result;
        }
        [DllImport("SystemMobile.dll")]
        public static extern int SetWWANPower(byte onoff);
        #endregion
        #endregion

        #region KeyBoard Setting 
        /// <summary>
        /// keyCID and keyMode are passed in by value. The flag, code, shift, lock and extension
        /// values all come back through ref, with keyExt marshaled as a string.
        /// </summary>
        [DllImport("SystemMobile.dll")]
        public static extern int GetButtonSettings(
                    int keyCID,
                    int keyMode,
                    ref int keyFlag,
                    ref int keyCode,
                    ref int keyShift,
                    ref int keyLock,
                    ref String keyExt
                            );
        #endregion
    }
}
