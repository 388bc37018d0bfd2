using System.Runtime.InteropServices;

namespace SystemAPI
{
    /// <summary>
    /// The device calls of Talvavel.SystemAPI.Member in both builds of the device API: _CE from
    /// SystemCE.dll (Windows CE), _WM from SystemMobile.dll (Windows Mobile).
    /// </summary>
    internal class Function
    {
        [DllImport("SystemCE.dll", EntryPoint = "GetSysInfo")]
        public static extern int GetSysInfo_CE(ref DataType.DataStruct.SYSINFO psysinfo);
        [DllImport("SystemMobile.dll", EntryPoint = "GetSysInfo")]
        public static extern int GetSysInfo_WM(ref DataType.DataStruct.SYSINFO psysinfo);

        [DllImport("SystemCE.dll", EntryPoint = "SetWiFiSDIOStatus")]
        public static extern int SetWiFiSDIOStatus_CE(int onOff);
        [DllImport("SystemMobile.dll", EntryPoint = "SetWiFiSDIOStatus")]
        public static extern int SetWiFiSDIOStatus_WM(int onOff);

        [DllImport("SystemCE.dll", EntryPoint = "SetButtonLockEx")]
        public static extern int SetButtonLockEx_CE(System.IntPtr pKeyAPI_LockKey);
        [DllImport("SystemMobile.dll", EntryPoint = "SetButtonLockEx")]
        public static extern int SetButtonLockEx_WM(System.IntPtr pKeyAPI_LockKey);
    }
}
