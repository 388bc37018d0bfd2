 
/*
 * Declares P/Invoke entry points into SystemMobile.dll for reading device system information, for
 * getting and setting the G-sensor orientation and auto-suspend values, and for getting and
 * setting WiFi, Bluetooth and WWAN power. Member calls these bindings when the OS major version is
 * above 5, and it treats a native return of 0 as success.
 */
using System.Runtime.InteropServices; 

namespace PowerManager
{
    /// <summary>
    /// Summary description for FunctionCE.
    /// </summary>
    class FunctionCE
    {

        #region System information

        /// <summary>
        /// The native side writes straight into the caller's SYSINFO struct through the ref
        /// argument, and Member.GetSysInfo then decodes its byte buffers into strings.
        /// </summary>
        [DllImport("SystemMobile.dll",CharSet = CharSet.Auto)]
        public static extern int GetSysInfo(ref DataType.SYSINFO  sysinfo);

         #endregion
         
        #region Gsensor information
       
        #region Gsensor Orientation Function

        [DllImport("SystemMobile.dll")]
        public static extern int SetGSensorOrientation(int gState);
        [DllImport("SystemMobile.dll")]
        public static extern int GetGSensorOrientation(ref int gState);
        #endregion
        #region Gsensor AutoSuspend Function

        [DllImport("SystemMobile.dll")]
        public static extern int GetGSensorAutoSuspend(ref int gState);
        [DllImport("SystemMobile.dll")]
        public static extern int SetGSensorAutoSuspend(int gState);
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
        /// Here the WWAN state crosses as a single byte, while FunctionWM passes it to the native
        /// call as an int.
        /// </summary>
        [DllImport("SystemMobile.dll")]
        public static extern int GetWWANPower(ref byte onoff);
        [DllImport("SystemMobile.dll")]
        public static extern int SetWWANPower(byte onoff);
        #endregion
        #endregion
    }
}
