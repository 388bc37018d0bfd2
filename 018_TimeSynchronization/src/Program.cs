/*
 * The entry point reads an identifier from the hardware layer through KernelIoControl and
 * continues only when it equals a fixed string. Given the argument ON it runs the TimeSync form;
 * otherwise it calls FastSync once.
 */
using Microsoft.WindowsCE.Forms;
using System;
using System.Resources;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Text;
using System.Windows;
using System.Windows.Forms;

namespace TimeSynchronization
{
    static class Program
    {

        private const uint FILE_DEVICE_HAL	= 0x00000101;
        private const uint METHOD_BUFFERED   =0x00000000;
        private const uint FILE_ANY_ACCESS  =0x00000000;

        [DllImport("Coredll.dll")]
        public static extern uint KernelIoControl( uint dwIoControlCode, IntPtr lpInBuf, uint nInBufSize, byte[] lpOutBuf,   
            uint nOutBufSize, ref uint pBytesReturned);

        public   static   uint   CTL_CODE( uint   DeviceType,   uint   Function,   uint   Method,   uint   Access )
        {
            // Packs the fields the way the Windows CTL_CODE macro does, e.g. FILE_DEVICE_HAL 0x101
            // shifted left by 16 gives 0x01010000 before the function and method bits are ORed in.
            return   (  ( DeviceType   <<   16 )   |   ( Access   <<   14 )   |   ( Function   <<   2 )   |   Method   );
        }

          [MTAThread]
        static void Main(string[] args)
        {
            uint ret = 0;
            uint GSM_LCM_NUMBER = 16;
            byte[] GSM_LCM_ID = new byte[GSM_LCM_NUMBER+GSM_LCM_NUMBER/2];
            uint dwBytesReturned = 0;
            uint IOCTL_HAL_GET_GSM_LCM = CTL_CODE(FILE_DEVICE_HAL, 0xC27, METHOD_BUFFERED,0);
            string str = "";
            
            // Only 16 bytes are requested; KernelIoControl returns 0 on failure, and the program
            // then exits.
            ret = KernelIoControl(IOCTL_HAL_GET_GSM_LCM, IntPtr.Zero, 0, GSM_LCM_ID, GSM_LCM_NUMBER, ref dwBytesReturned);
            if(ret == 0)
            {
                return;
            }
           TimeSync tSync = new TimeSync();
            // Takes each even-indexed byte as one ASCII character, stopping before length minus 4:
            // with 24 bytes that is indices 0 to 18, or ten characters.
            for(int i=0; i<GSM_LCM_ID.Length - 4; i+=2)
            {
                str += Encoding.ASCII.GetString(GSM_LCM_ID, i, 1);
            }

            if (str == "CIPHER6160")
            {
                        try
                        {
                            if (args[0] == "ON")
                            {
                                Application.Run(tSync);
                            }
                            else
                            {
                                tSync.FastSync();
                            }
                        }
                        catch
                        {
                            // Reached when args is empty or the form throws, so a single FastSync
                            // is run instead.
                            tSync.FastSync();
                        }
                    }
        }
    }
}
