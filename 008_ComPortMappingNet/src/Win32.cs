/*
 * Holds the P/Invoke declarations and IOCTL constants for Windows CE system calls. CTL_CODE packs
 * a control code from its four parts.
 */
using System;
using System.Runtime.InteropServices;

namespace ComPortMappingNet
{
    /// <summary>
    /// System Win32 interface class
    /// </summary>
    public class Win32
    {
        internal const uint FILE_DEVICE_HAL = 0x00000101;
        internal const uint FILE_ANY_ACCESS = 0;
        internal const uint FILE_DEVICE_UNKNOWN = 0x00000022;
        internal const uint IOCTL_UNKNOWN_BASE = 0x00000022;

        internal const uint METHOD_BUFFERED = 0;

        internal const uint FILE_READ_ACCESS = (0x0001);	// file & pipe
        internal const uint FILE_WRITE_ACCESS = (0x0002);	// file & pipe
        internal const uint SHDB_SHOW = 1;

        [DllImport("aygshell.dll")]
        public static extern bool SHDoneButton(IntPtr hWnd, uint dwState);

        [DllImport("Coredll.dll")]
        public static extern IntPtr FindWindow(string className, string windowName);

        /// <summary>
        /// lpBytesReturned is passed by ref, so the caller sees how many bytes the kernel wrote to
        /// lpOutBuf.
        /// </summary>
        [DllImport("Coredll.dll")]
        public static extern uint KernelIoControl(uint dwIoControlCode, IntPtr lpInBuf, uint nInBufSize, IntPtr  lpOutBuf, uint nOutBufSize,  ref uint lpBytesReturned);

        #region Custom API
        /// <summary>
        /// Don't use CTL_CODE method
        /// </summary>
        public static uint CTL_CODE(uint DeviceType, uint Function, uint Method, uint  Access) 
        {
            // Device type goes in bits 16 and up, access in bits 14–15, function in bits 2–13 and
            // method in bits 0–1, with no masking. For example, CTL_CODE(FILE_DEVICE_HAL, 1,
            // METHOD_BUFFERED, FILE_ANY_ACCESS) gives 0x01010000 | 0x4 = 0x01010004. A function
            // value of 0x1000 or more spills into the access bits.
            return (DeviceType << 16) | (Access << 14) | (Function << 2) | Method;
        }

        #endregion

    }

}
