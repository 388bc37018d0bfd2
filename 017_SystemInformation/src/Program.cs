/*
 * Starts the application only when the device reports the expected device code; otherwise it exits
 * without showing a form.
 */
namespace SystemInformation
{
    using System;
    using System.Windows.Forms;
    using Microsoft.WindowsCE.Forms;

    static class Program
    {
        [MTAThread]
        static void Main()
        {
           UInt32 bReturn = 0;

           byte[] outputBuffer = new byte[24];
           UInt32 bytesReturned = 0;
           string code = "";

           // device code
           bReturn = Win32.KernelIoControl(Win32.IOCTL_CIPHER_GET_DEVICE_CODE, System.IntPtr.Zero, 0, outputBuffer, (uint)outputBuffer.Length, ref bytesReturned);
           // KernelIoControl returns zero on failure, so no code could be read and the program
           // quits.
           if (bReturn == 0)
           {
               Application.Exit();

               return;
           }

           // convert byte to string

           for (int i = 0; i < outputBuffer.Length - 4; i = i + 2)
           {

               // Only even offsets 0, 2, up to 18 are read, one byte each, so the ten-character
               // result skips every odd byte and the last four bytes of the buffer.
               code = code + System.Text.Encoding.ASCII.GetString(outputBuffer, i, 1);

           }

           // A mismatch leads to Application.Exit before any message loop runs, so the process
           // ends silently.
           if (code.Equals("CIPHER6160"))
           {

               OperatingSystem os = new OperatingSystem(Environment.OSVersion.Platform,
                   Environment.OSVersion.Version);

               string deviceType = SystemSettings.Platform.ToString();

               if (deviceType == "PocketPC")
               {
                   Application.Run(new Form1());
               }
               else
               {
                   Application.Run(new Form1());
               }
           }
           else
           {
               Application.Exit();
           }
 
        }
    }
}
