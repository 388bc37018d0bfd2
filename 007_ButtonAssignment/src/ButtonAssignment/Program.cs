/*
 * Starts the settings window, allowing one instance at a time. Main tries to open a fixed temp
 * file, and a failure means another instance is running, so it finds the window titled
 * ButtonAssignment and brings it forward. Otherwise init checks the platform's product ID and runs
 * MainForm as the message loop.
 */
using ButtonAssignment.UI;
using System;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using ButtonAssignment;
using ButtonAssignment.Setting;

namespace ButtonAssignment
{
    public class Program
    {
        public static MainForm _MainForm = null;

        public void init()
        {
            global::Helper.Platform.ETalvavelProductID productID = global::Helper.Platform.PlatformInfoHelper.GetTalvavelProductID();
            // An unknown product shows a message and exits before any window is created.
            if (productID == global::Helper.Platform.ETalvavelProductID.UnKnow)
            {
                MessageBox.Show("TalvaVel product only.");
                return;
            }

            _MainForm = new UI.MainForm();
            System.Windows.Forms.Application.Run(_MainForm);
        }

        /// <summary>
        /// The stream is kept in a static field and never closed, so the file stays open while this
        /// process runs.
        /// </summary>
        private static System.IO.FileStream _FileStream;
        private static Boolean ExistApp()
        {
            try
            {
                // Opening the file while another process holds it throws, and any exception from
                // this open is treated as another running instance.
                String tempFile = "\\Windows\\ButtonAssignment.temp";
                _FileStream = new System.IO.FileStream(tempFile, FileMode.OpenOrCreate);
                return false;
            }
            catch
            {
            }
            return true;
        }

        [STAThread]
        static void Main()
        {
            Boolean exsit = ExistApp();
            if (exsit)
            {
                IntPtr window = global::Helper.GUI.WindowHelp.FindWindow(null, "ButtonAssignment");
                if (window != IntPtr.Zero)
                {
                    global::Helper.GUI.WindowHelp.Active(window);
                }
            }
            else
            {
                Program pr = new Program();
                pr.init();
            }
        }
    }
}
