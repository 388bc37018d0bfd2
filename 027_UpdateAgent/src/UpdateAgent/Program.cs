/*
 * Starts the update UI only on matching hardware. It asks the HAL for an identification buffer
 * through KernelIoControl and rebuilds a string from that buffer. It then runs Form1 only when the
 * string equals a fixed value, and otherwise exits silently.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;

namespace UpdateAgent
{
    static class Program
    {
        const uint FILE_DEVICE_HAL = 0x00000101;
        const uint METHOD_BUFFERED = 0;
        const uint FILE_ANY_ACCESS = 0x00000000;

        [DllImport("Coredll.dll")]
        public extern static uint KernelIoControl(
            uint dwIoControlCode,        //I/O control operation to be performed
            IntPtr lpInBuf,                //Pointer to the input buffer
            uint nInBufSize,            //Size of the input buffer
            [MarshalAs(UnmanagedType.LPArray)]
            byte[] lpOutBuf,        //Pointer to the output buffer
            uint nOutBufSize,            //Size of the output buffer
            ref uint pBytesReturned        //Pointer to actual size of output data
            );       

        /// <summary>
        /// Packs the fields like the Windows CTL_CODE macro. For FILE_DEVICE_HAL 0x101 and function
        /// 3111, the result is (0x101&lt;&lt;16) | (3111&lt;&lt;2) = 0x01010000 | 0x309C =
        /// 0x0101309C.
        /// </summary>
        public static uint CTL_CODE(uint DeviceType, uint Function, uint Method, uint Access)
        {
            return ((DeviceType) << 16) | ((Access) << 14) | ((Function) << 2) | (Method);
        }

        [MTAThread]
        static void Main()
        {
            
            uint result = 0;
            uint nSize = 16;
            byte[] bOutBuf = new byte[24];
            uint nBytesReturned = 0;

            uint ioCode = CTL_CODE(FILE_DEVICE_HAL, 3111, METHOD_BUFFERED, FILE_ANY_ACCESS);

            string str1 = "";

            // A zero return means the call failed, so the program exits without showing any UI.
            result = KernelIoControl(ioCode, IntPtr.Zero, 0x00, bOutBuf, nSize, ref nBytesReturned);
            if (result == 0)
            {
                return;
            }
            

            // The limit is 24-4 = 20, so the loop reads the bytes at even offsets 0, 2 … 18. Each
            // byte becomes one ASCII character, giving 10 characters in all.
            for (int numIndex=0; numIndex<(bOutBuf.Length-4); numIndex+=2)
            {
                str1 = str1 + System.Text.Encoding.ASCII.GetString(bOutBuf, numIndex, 1);
            }
            
            if (str1 == "CIPHER6160")
            {
                // Any exception escaping the form is swallowed, so the process ends quietly.
                try
                {
                    System.Windows.Forms.Application.Run(new Form1());
                }
                catch
                {

                }
            }
           
        }
    }
}
