/*
 * Starts ListForm at most once at a time by holding a lock file open. A second launch cannot open
 * that file, so it shows a message and exits; any exception thrown out of Application.Run is
 * swallowed.
 */
namespace ReaderConfig
{
    #region Using Directives

    using System;
    using System.IO;
    using System.Windows.Forms;

    #endregion

    static class Program
    {
        [MTAThread]
        static void Main()
        {
            if (ExistApp())
            {
                MessageBox.Show("The application is already running!", "ReaderConfig", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }

            try
            {
                Application.Run(new ListForm());
            }
            catch
            {
                // do nothing
            }

        }
        /// <summary>
        /// Kept open in a static field for the life of the process and never closed, so the file
        /// stays locked while this instance runs.
        /// </summary>
        private static FileStream _FileStream;
        private static bool ExistApp()
        {
            try
            {
                string path_name = @"\Windows\ReaderConfig.temp";
                // OpenOrCreate succeeds for the first instance. Any exception here, including the
                // file being held by a running instance, makes ExistApp report true.
                _FileStream = new FileStream(path_name, FileMode.OpenOrCreate);
                return false;
            }
            catch
            {
            }
            return true;
        }
    }
}
