/*
 * Declares coredll.dll imports for events, waits, window lookup, file handles and I/O control,
 * plus a helper that packs I/O control codes and the constants it and CreateFile use. Only
 * EventModify and CreateFile set the last error, so Marshal.GetLastWin32Error is meaningful only
 * after those two.
 */
using System;
using System.Runtime.InteropServices;

namespace KeyStatusMix
{
    /// <summary>
    /// This class declare all coredll DLL export function.
    /// </summary>
    class Win32
    {
        [DllImport("coredll.dll", SetLastError = true)]
        internal static extern bool EventModify(
            IntPtr hEvent,
            [MarshalAs(UnmanagedType.U4), In] Int32 dEvent
            );

        [DllImport("Coredll.dll")]
        internal static extern IntPtr FindWindow(string className, string windowName);

        [DllImport("coredll.dll")]
        internal static extern int WaitForMultipleObjects(
            int nCount, IntPtr[] handle, bool waitAll, int milliSecend
            );

        [DllImport("coredll.dll")]
        internal static extern int WaitForSingleObject(
            IntPtr handle, int milliSecend
            );

        [DllImport("coredll.dll")]
        internal static extern IntPtr CreateEvent(
            IntPtr EventAttributes, bool ManualReset,
            bool InitialState, string Name
            );

        [DllImport("coredll", SetLastError = true)]
        internal static extern IntPtr CreateFile(
            string lpFileName, uint dwDesiredAccess, uint dwShareMode,
            IntPtr lpSecurityAttributes, uint dwCreationDisposition,
            uint dwFlagsAndAttributes, IntPtr hTemplateFile
            );

        [DllImport("coredll.dll")]
        internal static extern uint KernelIoControl(
            uint dwIoControlCode, IntPtr lpInBuf, uint nInBufSize, byte[] lpOutBuf,
            uint nOutBufSize, ref uint pBytesReturned
            );

        [DllImport("coredll.dll")]
        internal static extern bool DeviceIoControl(
            IntPtr hDevice, int dwIoControlCode, byte[] lpInBuffer, int nInBufferSize,
            byte[] lpOutBuffer, int nOutBufferSize, ref int lpBytesReturned, IntPtr lpOverlapped
            );

        /// <summary>
        /// Places the device type from bit 16, access from bit 14, function from bit 2 and method
        /// in the low bits. Nothing is masked, so function must stay below 4096 and access and
        /// method below 4 or they overlap neighbouring fields. For example, FILE_DEVICE_HAL,
        /// function 1, METHOD_BUFFERED and FILE_ANY_ACCESS give 0x01010000 | 0x4 = 0x01010004.
        /// </summary>
        public static uint CTL_CODE(uint DeviceType, uint Function, uint Method, uint Access)
        {
            return ((DeviceType) << 16) | ((Access) << 14) | ((Function) << 2) | (Method);
        }

        internal const uint FILE_DEVICE_HAL = 0x00000101;
        internal const uint METHOD_BUFFERED = 0x00000000;
        internal const uint FILE_ANY_ACCESS = 0x00000000;
        internal const uint FILE_DEVICE_UNKNOWN = 0x00000022;

        /// <summary>
        /// Each GENERIC_* value is a single bit, so they are OR-ed together to form CreateFile's
        /// dwDesiredAccess.
        /// </summary>
        internal const uint GENERIC_READ = 0x80000000;
        internal const uint GENERIC_WRITE = 0x40000000;
        internal const uint GENERIC_EXECUTE = 0x20000000;
        internal const uint GENERIC_ALL = 0x10000000;

        internal const uint FILE_ATTRIBUTE_NORMAL = 0x00000080;
        internal const uint OPEN_EXISTING = 3;
    }
}
