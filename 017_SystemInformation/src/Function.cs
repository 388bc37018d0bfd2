/*
 * Declares native entry points for managed callers and performs no logic of its own. Function
 * binds four routines from SystemCE.dll: system info, other info, a HAL GUID and a device-ID item
 * count. MobileFunction binds the same four signatures against SystemMobile.dll. GeneralFuntion
 * binds a module-version query from UHFDllMobile.dll.
 */
#region Using directives

using System;
using System.Runtime.InteropServices;

#endregion Using directives

namespace SystemInformation
{
    class Function
    {
        [DllImport("SystemCE.dll")]
        public static extern int GetOtherInfo(ref DataType.OTHERINFO Data);
        
        [DllImport("SystemCE.dll")]
        public static extern int GetHALUUID(ref Guid lpGuid);

        [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
        public static extern int GetSysInfo(ref DataType.SYSINFO psysinfo);

        [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
        public static extern int GetDeviceIdItemNum(int DeviceIdItem);
    }

    /// <summary>
    /// Same four signatures as Function, so a caller can switch the target DLL just by switching
    /// the class name.
    /// </summary>
    class MobileFunction
    {
        [DllImport("SystemMobile.dll")]
        public static extern int GetHALUUID(ref           Guid lpGuid);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int GetSysInfo(ref DataType.SYSINFO psysinfo);
        [DllImport("SystemMobile.dll")]
        public static extern int GetOtherInfo(ref DataType.OTHERINFO Data);
        
        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int GetDeviceIdItemNum(int DeviceIdItem);
    }

    class GeneralFuntion
    {
        /// <summary>
        /// buf is allocated by the caller and bufSize passes its length. outBufSizes is passed by
        /// reference so the native side can write an integer back.
        /// </summary>
        [DllImport("UHFDllMobile.dll", CharSet = CharSet.Auto)]
        public static extern int GetModuleVersion(byte[] buf, int bufSize, ref int outBufSizes);
    }
}
