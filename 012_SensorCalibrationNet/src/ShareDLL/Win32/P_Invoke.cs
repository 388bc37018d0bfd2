/*
 * Native declarations for the Windows CE runtime: window lookup and messaging, scheduled app
 * launch, file time conversion, kernel and driver I/O control, raw file handles, ICMP echo, and a
 * device ID query from SystemCE.dll. Each entry forwards its arguments to the named export.
 */
using System;
using System.Runtime.InteropServices;

namespace ShareDLL.Win32
{
    public class P_Invoke
    {
        [DllImport(@"coredll.dll", EntryPoint = "FindWindow")]        
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// SendMessage waits until the target window has handled the message; PostMessage only
        /// queues it and returns.
        /// </summary>
        [DllImport(@"coredll.dll", EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessage(IntPtr hWnd, Int32 Msg, IntPtr wParam, IntPtr lParam);

        [DllImport(@"coredll.dll", EntryPoint = "PostMessage")]
        public static extern IntPtr PostMessage(IntPtr hWnd, Int32 Msg, IntPtr wParam, IntPtr lParam);

        [DllImport(@"coredll.dll", EntryPoint = "CeRunAppAtTime")]
        public static extern Boolean CeRunAppAtTime(String pwszAppName, Define.SystemTime lpTime);

        /// <summary>
        /// The file time is a 64-bit count of 100-nanosecond intervals, passed by reference as a
        /// long.
        /// </summary>
        [DllImport("CoreDLL.dll", EntryPoint = "FileTimeToSystemTime")]
        public static extern Int32 FileTimeToSystemTime(ref long lpFileTime, Define.SystemTime lpSystemTime);

        [DllImport("CoreDLL.dll", EntryPoint = "FileTimeToLocalFileTime")]
        public static extern Int32 FileTimeToLocalFileTime(ref long lpFileTime, ref long lpLocalFileTime);

        /// <summary>
        /// Internal, so only code in this assembly, such as the identity check in Common, can call
        /// it.
        /// </summary>
        [DllImport("CoreDLL.dll", EntryPoint = "KernelIoControl")]
        internal static extern uint KernelIoControl(uint dwIoControlCode, IntPtr lpInBuf, uint nInBufSize, [Out]byte[] lpOutBuf, uint nOutBufSize, ref uint pBytesReturned);

        /// <summary>
        /// SetLastError lets callers read the failure code with Marshal.GetLastWin32Error when an
        /// invalid handle comes back.
        /// </summary>
        [DllImport("CoreDLL.dll", EntryPoint = "CreateFile", SetLastError = true)]
        public static extern IntPtr CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode, IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);

        [DllImport(@"coredll.dll", EntryPoint = "ReadFile")]
        public static extern bool ReadFile(IntPtr hFile, Byte[] lpBuffer, Int32 nNumberOfBytesToRead, ref Int32 lpNumberOfBytesRead, ref Int32 lpOverlapped);

        [DllImport(@"coredll.dll", EntryPoint = "CloseHandle", SetLastError = true)]
        public static extern Int32 CloseHandle(IntPtr hObject);

        [DllImport("CoreDLL.dll", EntryPoint="DeviceIoControl")]
        public static extern bool DeviceIoControl(
        IntPtr hDevice, Int32 dwIoControlCode,
        Byte[] lpInBuffer, Int32 nInBufferSize,
        Byte[] lpOutBuffer, Int32 nOutBufferSize,
        ref Int32 lpBytesReturned, IntPtr lpOverlapped);

        /// <summary>
        /// These load from an absolute \windows path. A handle from IcmpCreateFile is used by
        /// IcmpSendEcho and released with IcmpCloseHandle.
        /// </summary>
        [DllImport(@"\windows\iphlpapi.dll", EntryPoint="IcmpCreateFile", SetLastError=true)]
        public static extern IntPtr IcmpCreateFile();

        [DllImport(@"\windows\iphlpapi.dll", EntryPoint="IcmpCloseHandle", SetLastError=true)]
        public static extern Boolean IcmpCloseHandle(IntPtr handle);

        /// <summary>
        /// The destination is an IPv4 address packed into an Int32, and the return value is the
        /// number of replies written to the reply buffer.
        /// </summary>
        [DllImport(@"\windows\iphlpapi.dll", EntryPoint="IcmpSendEcho", SetLastError=true)]
        public static extern Int32 IcmpSendEcho(IntPtr icmpHandle, Int32 destinationAddress, String requestData, Int16 requestSize, ref Define.IP_OPTION_INFORMATION requestOptions, ref Define.ICMP_ECHO_REPLY replyBuffer, Int32 replySize, Int32 timeout);

        [DllImport(@"SystemCE.dll", EntryPoint="GetDeviceIdItemNum", SetLastError=true)]
        public static extern Int32 GetDeviceIdItemNum(Int32 DeviceIdItem);
    }
}
