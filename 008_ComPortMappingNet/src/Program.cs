using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace ComPortMappingNet
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application. The form starts only on the terminal whose
        /// device code the kernel reports (UTF-16, 10 characters); elsewhere an error box shows.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            uint bytesReturned = 0;
            IntPtr outBuf = Marshal.AllocHGlobal(24);
            byte[] data = new byte[24];
            uint ioctl = Win32.CTL_CODE(Win32.FILE_DEVICE_HAL, 3111, Win32.METHOD_BUFFERED, Win32.FILE_ANY_ACCESS);
            uint ret = Win32.KernelIoControl(ioctl, IntPtr.Zero, 0, outBuf, 24, ref bytesReturned);
            Marshal.Copy(outBuf, data, 0, data.Length);
            Marshal.FreeHGlobal(outBuf);

            string sn = "";
            for (int i = 0; i < data.Length - 4; i += 2)
            {
                sn += Encoding.ASCII.GetString(data, i, 1);
            }

            if (ret != 0 && sn == "CIPHER6160")
            {
                Application.Run(new ComportMapping());
            }
            else
            {
                MessageBox.Show("Unsupported device", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }
    }
}
