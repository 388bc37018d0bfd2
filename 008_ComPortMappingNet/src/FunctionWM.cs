/*
 * Declares P/Invoke entry points in SystemMobile.dll for reading device information and
 * soft-resetting. Member calls these when the OS major version is 5 or below, treats 0 as success
 * and keeps any other return as the error code.
 */
using System.Runtime.InteropServices;

namespace ComPortMappingNet
{
    /// <summary>
    /// Platform API 
    /// </summary>
    class FunctionWM
    {
        #region Device Information

        /// <summary>
        /// The struct passes by ref, so the native side writes straight into its inline byte
        /// arrays.
        /// </summary>
        [DllImport("SystemMobile.dll", EntryPoint = "GetSysInfo", CharSet = CharSet.Auto)]
        public static extern int GetSysInfo(ref DataType.SYSINFO psysinfo);
        #endregion

        #region System Reset Control

        [DllImport("SystemMobile.dll", EntryPoint = "SystemSoftReset", CharSet = CharSet.Auto)]
        public static extern int SystemSoftReset();

    
        #endregion

    }
}
