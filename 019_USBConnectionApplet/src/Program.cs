/*
 * Reads the platform serial string through a kernel IOCTL and starts Form1 only when that string
 * equals one fixed model value. If the call fails or the value differs, it shows "Unsupported
 * device" and exits.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;

namespace USBConnectionApplet
{
    static class Program
    {
        const UInt32 FILE_DEVICE_HAL = 0x0101;
        const UInt32 METHOD_BUFFERED = 0x0000;
        const UInt32 FILE_ANY_ACCESS = 0x0000;

        //-----------------------------------------------------------------------------
        [DllImport("Coredll.dll", EntryPoint = "KernelIoControl")]
        public static extern UInt32 KernelIoControl(
                 uint dwIoControlCode,
                 IntPtr lpInBuf, 
                 uint nInBufSize, 
                 Byte[] lpOutBuf,
                 uint nOutBufSize, 
                 ref uint pBytesReturned);
        
        //-----------------------------------------------------------------------------
        public static uint CTL_CODE(uint DeviceType, uint Function, uint Method, uint Access)
        {
            return (((DeviceType) << 16) | ((Access) << 14) | ((Function) << 2) | (Method));
        }

        //-----------------------------------------------------------------------------
        /// The main entry point for the application.
        [MTAThread]
        static void Main()
        {
            UInt32 dwRet = 0;
            // The call is given 16 as the output size, although the buffer holds 24 bytes and the
            // loop below reads the first 20.
            UInt32 outLen = 16;
            Byte[] outbuf = new Byte[24];
            UInt32 bytesReturned = 0;
            // Evaluates to (0x0101 << 16) | (3111 << 2) = 0x01010000 | 0x309C = 0x0101309C.
            UInt32 KIOCTL_GET_PLATFORM_SERIAL = CTL_CODE(FILE_DEVICE_HAL, 3111, METHOD_BUFFERED, FILE_ANY_ACCESS);
            string sn = "";
            dwRet = KernelIoControl(KIOCTL_GET_PLATFORM_SERIAL, IntPtr.Zero, 0, outbuf, outLen, ref bytesReturned);
            // KernelIoControl returns zero on failure, so unsupported hardware is refused before
            // the buffer is read.
            if (dwRet == 0)
            {
                MessageBox.Show("Unsupported device", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            
            // Takes the first byte of each two-byte pair at offsets 0, 2, …, 18, which gives a
            // string of 10 characters.
            for (Int32 i = 0; i < outbuf.Length - 4; i += 2)
            {
                sn += System.Text.Encoding.ASCII.GetString(outbuf, i, 1);
            }

            // An exact, case-sensitive match is needed; any other serial gets the same error as a
            // failed call.
            if (sn == "CIPHER6160")
            {
                Application.Run(new Form1());
            }
            else
            {
                MessageBox.Show("Unsupported device", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }
    }
}
