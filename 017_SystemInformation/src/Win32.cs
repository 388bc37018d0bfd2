using System;
using System.Runtime.InteropServices;

namespace SystemInformation
{
    /// <summary>
    /// The coredll kernel calls the program makes: the device code (Program.Main) and the processor
    /// information (Form1.Loadsysinfo).
    /// </summary>
    class Win32
    {
        // CTL_CODE(FILE_DEVICE_HAL = 0x101, function, METHOD_BUFFERED, FILE_ANY_ACCESS)
        internal const uint IOCTL_CIPHER_GET_DEVICE_CODE = 0x0101309C;  // function 3111
        internal const uint IOCTL_PROCESSOR_INFORMATION = 0x01010064;   // function 25

        /// <summary>
        /// nOutBufSize must not exceed the length of lpOutBuf. Returns non-zero on success;
        /// lpBytesReturned receives how many bytes were written.
        /// </summary>
        [DllImport("coredll.dll")]
        internal static extern uint KernelIoControl(uint dwIoControlCode, IntPtr lpInBuf, uint nInBufSize,
            byte[] lpOutBuf, uint nOutBufSize, ref uint lpBytesReturned);
    }
}
