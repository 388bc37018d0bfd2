/*
 * Starts the application only on one supported hardware model. Main builds a HAL device-info
 * control code with CTL_CODE and queries the kernel through KernelIoControl. It then turns the
 * returned bytes into a string and runs the WirelessManager form when that string matches the
 * expected model name. Otherwise it shows an error and exits.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.WindowsCE.Forms;

namespace PowerManager
{
    static class Program
    {
        [DllImport("Coredll.dll")]
        public static extern IntPtr FindWindow(string className, string windowName);

        [DllImport("Coredll.dll")]
        public static extern UInt32 KernelIoControl(
            UInt32 dwIoControlCode,
            IntPtr lpInBuf,
            UInt32 nInBufSize,
            Byte[] lpOutBuf,
            UInt32 nOutBufSize,
            ref UInt32 pBytesReturned);

        private const UInt32 FILE_DEVICE_HAL = 0x00000101;
        private const UInt32 METHOD_BUFFERED = 0;
        private const UInt32 FILE_ANY_ACCESS = 0;
        /// <summary>
        /// Packs the fields the same way as the Windows CTL_CODE macro. For the call in Main,
        /// (0x101 &lt;&lt; 16) | (0x0C17 &lt;&lt; 2) gives 0x0101305C.
        /// </summary>
        public static UInt32 CTL_CODE(UInt32 DeviceType, UInt32 Function, UInt32 Method, UInt32 Access)
        {
            return ((DeviceType << 16) | (Access << 14) | (Function << 2) | Method);
        }

        /// <summary>  
        /// The main entry point for the application.  
        /// </summary>  
        [MTAThread]
        static void Main()
        {
            // Check the hardware  

            UInt32 dwRet = 0;
            UInt32 dwOutSize = 16;
            UInt32 dwRLen = 0;
            Byte[] Data = new Byte[24];
            UInt32 IOCTL_HAL_GET_DEVICE_INFO = CTL_CODE(FILE_DEVICE_HAL, 0x0c17, METHOD_BUFFERED, FILE_ANY_ACCESS);
            String sDevice = "";
            

            // A zero return means the call failed, so the device is reported as unsupported before
            // any bytes are read.
            dwRet = KernelIoControl(IOCTL_HAL_GET_DEVICE_INFO, IntPtr.Zero, 0, Data, dwOutSize, ref dwRLen);
            

            if (0 == dwRet)
            {
                MessageBox.Show("Unsupported device", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }

             // Takes the first byte of each two-byte pair. With the 24-byte buffer, cnt runs 0, 2,
             // ... 18, so exactly 10 characters are built.
             for (int cnt = 0; cnt < Data.Length - 4; cnt += 2)
                sDevice += Encoding.ASCII.GetString(Data, cnt, 1);

             // The comparison is exact and case-sensitive against a ten-character model name.
             if (sDevice == "CIPHER6160")
             {
                 Application.Run(new WirelessManager());
             }                 
             else 
                 MessageBox.Show("Unsupported device", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }


    }
}
