/*
 * Platform-invoke entry points grouped by DLL. Each is a static extern that the runtime binds on
 * its first call, so a missing DLL or export shows up only then, as an exception. Most device API
 * calls return an int and fill a struct passed by ref. The nested enums name the integer arguments
 * of ShowWindow and SystemParametersInfo.
 */
using System;
using System.Runtime.InteropServices;
using DataType.DataStruct;

namespace ShareLib.Talvavel
{
    /// <summary>
    /// The native calls of the device API (API, DeviceUtilities): the Windows CE core (coredll),
    /// the IP helper (iphlpapi), the device's own SystemCE.dll and the CYVATRA client.
    /// </summary>
    public class P_Invoke
    {
        // coredll
        [DllImport("coredll.dll")]
        public static extern uint KernelIoControl(uint dwIoControlCode, IntPtr lpInBuf, uint nInBufSize, [Out] byte[] lpOutBuf, uint nOutBufSize, ref uint lpBytesReturned);

        /// <summary>
        /// Takes the class form of SYSTEM_POWER_STATUS_EX with [In, Out] so the native call writes
        /// into the caller's object; fUpdate true asks the driver for fresh values instead of
        /// cached ones.
        /// </summary>
        [DllImport("coredll.dll")]
        public static extern bool GetSystemPowerStatusEx([In, Out] SYSTEM_POWER_STATUS_EX pStatus, bool fUpdate);

        /// <summary>
        /// Gives page counts, not bytes: multiply each by lpdwPageSize, so 4096 pages of 4096 bytes
        /// is 16 MB.
        /// </summary>
        [DllImport("coredll.dll")]
        public static extern bool GetSystemMemoryDivision(ref uint lpdwStorePages, ref uint lpdwRamPages, ref uint lpdwPageSize);

        /// <summary>
        /// Passed by ref so the struct is filled in place; its fields are in bytes except
        /// dwMemoryLoad, which is a percentage.
        /// </summary>
        [DllImport("coredll.dll")]
        public static extern void GlobalMemoryStatus(ref MEMORYSTATUS lpBuffer);

        /// <summary>
        /// CharSet.Unicode passes the path as UTF-16; the three outputs are byte counts for the
        /// volume that holds the path.
        /// </summary>
        [DllImport("coredll.dll", CharSet = CharSet.Unicode)]
        public static extern bool GetDiskFreeSpaceEx(string lpDirectoryName, out ulong lpFreeBytesAvailable, out ulong lpTotalNumberOfBytes, out ulong lpTotalNumberOfFreeBytes);

        /// <summary>
        /// Returns IntPtr.Zero when no window matches; the handle is then given to ShowWindow with
        /// a ShowWindowValue cast to int.
        /// </summary>
        [DllImport("coredll.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("coredll.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// uiAction picks the operation: for a get the Rectangle passed by ref is filled, for a set
        /// it is read.
        /// </summary>
        [DllImport("coredll.dll")]
        public static extern bool SystemParametersInfo(int uiAction, int uiParam, ref System.Drawing.Rectangle pvParam, int fWinIni);

        // iphlpapi
        [DllImport("iphlpapi.dll")]
        public static extern int GetAdaptersInfo(IntPtr pAdapterInfo, ref long pOutBufLen);

        // SystemCE (the device API)
        [DllImport("SystemCE.dll")]
        public static extern int GetHALUUID(ref Guid lpGuid);

        [DllImport("SystemCE.dll")]
        public static extern int GetSysInfo(ref SYSINFO psysinfo);

        [DllImport("SystemCE.dll")]
        public static extern int GetOtherInfo(ref OTHERINFO pOtherInfo);

        [DllImport("SystemCE.dll")]
        public static extern int GetWlanIpInfo(ref WLANADPTINFO pWlanAdptInfo);

        [DllImport("SystemCE.dll")]
        public static extern int GetBacklightLV(byte byFromAC, ref byte byLevel);

        [DllImport("SystemCE.dll")]
        public static extern int GetOTGState(ref int state);

        [DllImport("SystemCE.dll")]
        public static extern int GetWlanConnectedStatus(ref CDS_WLAN_CONNECTED_ST pWlanConnSt);

        /// <summary>
        /// The name buffers are caller-allocated byte arrays passed as pointers to their first
        /// element, so the caller must size them before the call.
        /// </summary>
        [DllImport("SystemCE.dll")]
        public static extern int GetCurrentConfig(ref int num, byte[] name);

        [DllImport("SystemCE.dll")]
        public static extern int GetConfig(byte[] name, byte[] cfg);

        // CYVATRAClient (the settings agent's DLL, as CYVATRA.SetSettings)
        [DllImport("CYVATRAClient.dll")]
        public static extern int SetSettings(uint cbInput, IntPtr pInput, out UInt32 pcbOutput, out IntPtr ppOutput, IntPtr pStream, uint dwReserved);

        public enum ShowWindowValue
        {
            SW_HIDE = 0,
            SW_SHOWNORMAL = 1,
            SW_SHOW = 5,
        }

        public enum uiAction
        {
            /// <summary>
            /// Values for SystemParametersInfo's uiAction: 48 reads the desktop work area into the
            /// Rectangle, 47 sets it.
            /// </summary>
            SPI_SETWORKAREA = 47,
            SPI_GETWORKAREA = 48,
        }

        public enum SPIF
        {
            /// <summary>
            /// Flags for fWinIni that combine with |: 1 | 2 = 3 both saves the change and
            /// broadcasts it.
            /// </summary>
            SPIF_UPDATEINIFILE = 1,
            SPIF_SENDCHANGE = 2,
        }
    }

    /// <summary>
    /// Holds the control codes passed as dwIoControlCode to KernelIoControl.
    /// </summary>
    public class Define
    {
        /// <summary>CTL_CODE(FILE_DEVICE_HAL, 25, METHOD_BUFFERED, FILE_ANY_ACCESS): the PROCESSOR_INFO.</summary>
        public const uint IOCTL_PROCESSOR_INFORMATION = 0x01010064;
    }
}
