using System.Runtime.InteropServices;

namespace ComPortMappingNet
{
    /// <summary>
    /// Platform API of the CE devices (OS major version above 5): the same calls as FunctionWM,
    /// from SystemCE.dll.
    /// </summary>
    class FunctionCE
    {
        [DllImport("SystemCE.dll", EntryPoint = "GetSysInfo", CharSet = CharSet.Auto)]
        public static extern int GetSysInfo(ref DataType.SYSINFO psysinfo);

        [DllImport("SystemCE.dll", EntryPoint = "SystemSoftReset", CharSet = CharSet.Auto)]
        public static extern int SystemSoftReset();
    }
}
