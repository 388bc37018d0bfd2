/*
 * Starts the WPF application as a single instance and holds static helpers used elsewhere in the
 * program. Main runs the app only when SingleInstance reports this is the first instance; a later
 * launch leads to SignalExternalCommandLineArgs, which brings the existing window forward. The
 * helpers create and list a settings-defined storage folder, check names and paths for forbidden
 * characters, empty a folder, detect a 64-bit OS, and read a path from the registry.
 * Application_Startup routes unhandled UI-thread exceptions to a handler that shows them, logs
 * them, and offers to shut down.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.IO;
using Microsoft.Shell;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Diagnostics;
using System.Windows.Threading;

namespace MobileDeployment
{
    /// <summary>
       /// Interaction logic for App.xaml
       /// </summary>
    public partial class App : Application, ISingleInstanceApp
    {
        /// <summary>
        /// Key passed to SingleInstance, so every launch using the same key counts as the same
        /// application.
        /// </summary>
        private const string Unique = "CYVATRA_Program";

        [DllImport("kernel32", SetLastError = true)]
        public static extern IntPtr LoadLibrary(string libraryName);

        [DllImport("kernel32", SetLastError = true)]
        public static extern IntPtr GetProcAddress(IntPtr hwnd, string procedureName);

        /// <summary>
        /// Matches the native IsWow64Process signature: the return value reports whether the call
        /// succeeded, and the out flag carries the answer.
        /// </summary>
        private delegate bool IsWow64ProcessDelegate([In] IntPtr handle, [Out] out bool isWow64Process);

        [STAThread]
        public static void Main()
        {
            // A second launch skips the whole block and Main returns, so no window opens.
            if (SingleInstance<App>.InitializeAsFirstInstance(Unique))
            {
                var application = new App();

                // Loads App.xaml before Run so that application resources and startup wiring exist
                // when the first window is created.
                application.InitializeComponent();
                application.Run();

                // Allow single instance code to perform cleanup operations
                SingleInstance<App>.Cleanup();
            }
        }

        #region ISingleInstanceApp Members

        /// <summary>
        /// The arguments are ignored; a repeated launch only restores and activates the current
        /// main window.
        /// </summary>
        public bool SignalExternalCommandLineArgs(IList<string> args)
        {
            // Bring window to foreground
            if (this.MainWindow.WindowState == WindowState.Minimized)
            {
                this.MainWindow.WindowState = WindowState.Normal;
            }

            this.MainWindow.Activate();

            return true;
        }

        #endregion


        public static void SettingsInitialization()
        {
            //Check StoredPath in app.config
            string storedpath = MobileDeployment.Properties.Settings.Default.StoredPath;

            if (!Directory.Exists(storedpath))
                Directory.CreateDirectory(storedpath);

        }

        /// <summary>
        /// Returns null, not an empty list, when the storage folder did not exist and was only now
        /// created. It returns an empty list when the folder exists but no direct subfolder holds a
        /// Description.xml. Callers must handle both cases.
        /// </summary>
        public static List<CYVATRAFileInfo> FolderCollection()
        {
            List<CYVATRAFileInfo> list = new List<CYVATRAFileInfo>();
            string storedpath = MobileDeployment.Properties.Settings.Default.StoredPath;
            if (!Directory.Exists(storedpath))
            {
                Directory.CreateDirectory(storedpath);
                return null;
            }

            string[] directory = Directory.GetDirectories(storedpath);

            foreach (string dir in directory)
            {
                if (File.Exists(dir + @"\Description.xml"))
                {
                    CYVATRAFileInfo info = new CYVATRAFileInfo();
                    info.PCLocation = dir;
                    info.Name = Path.GetFileName(dir);
                    // Size is not measured here; each entry is listed with zero.
                    info.FileSize = 0;
                    list.Add(info);
                }
            }

            return list;
        }

        /// <summary>
        /// Characters rejected in a single file or folder name. Both separators and the colon are
        /// included.
        /// </summary>
        static HashSet<char> badChars = new HashSet<char>()
        {
            '\\', '/', ':', '*', '?', '"', '<', '>', '|'
        };

        /// <summary>
        /// Characters rejected in the directory part of a path. The backslash and colon are allowed
        /// so drive letters and separators pass.
        /// </summary>
        static HashSet<char> badChars2 = new HashSet<char>()
        {
              '/', '*', '?', '"', '<', '>', '|'
        };
        /// <summary>
        /// Returns true when any character of str is in badChars; an empty string returns false.
        /// </summary>
        public static bool CheckIllegalString(string str)
        {
            bool isillegal = false;

            for (int i = 0; i < str.Length; i++)
            {
                if (badChars.Contains(str[i]))
                {
                    isillegal = true;
                    break;
                }
            }
            return isillegal;
        }

        /// <summary>
        /// Returns true for an illegal path. The text is split at the last backslash: the directory
        /// part is checked with badChars2 and the final name with badChars. For example,
        /// "C:\data\a?b" gives "C:\data", which passes, and "a?b", which fails on '?', so the
        /// result is true.
        /// </summary>
        public static bool CheckIllegalPath(string str)
        {
            bool isillegal = false;

            int index = str.LastIndexOf(@"\");
            // A path with no backslash at all counts as illegal.
            if (index < 0)
                return true;
            string first = str.Substring(0, index);
            string second = str.Substring(index + 1);

            for (int i = 0; i < first.Length; i++)
            {
                if (badChars2.Contains(first[i]))
                {
                    isillegal = true;
                    break;
                }
            }

            for (int i = 0; i < second.Length; i++)
            {
                if (badChars.Contains(second[i]))
                {
                    isillegal = true;
                    break;
                }
            }

            return isillegal;
        }

        /// <summary>
        /// Deletes only the files directly in path; subfolders and their contents stay.
        /// </summary>
        public static void ClearFolderFiles(string path)
        {
            if (path == null)
                return;
            string[] filenames = Directory.GetFiles(path);
            if (filenames != null)
            {
                foreach (string file in filenames)
                {
                    try
                    {
                        // A file that cannot be deleted is skipped, so the remaining files are
                        // still tried.
                        File.Delete(file);
                    }
                    catch
                    {

                    }
                }
            }
        }

        public static bool IsOS64Bit()
        {
            // An 8-byte pointer means a 64-bit process, which needs a 64-bit OS. A 4-byte process
            // is on a 64-bit OS only if it runs under WOW64.
            return (IntPtr.Size == 8 || (IntPtr.Size == 4 && Is32BitProcessOn64BitProcessor()));
        }


        /// <summary>
        /// Looks up IsWow64Process at runtime instead of binding it with DllImport, so a kernel32
        /// without that export yields null rather than a failing call.
        /// </summary>
        private static IsWow64ProcessDelegate GetIsWow64ProcessDelegate()
        {
            IntPtr handle = LoadLibrary("kernel32");

            if (handle != IntPtr.Zero)
            {
                IntPtr fnPtr = GetProcAddress(handle, "IsWow64Process");

                if (fnPtr != IntPtr.Zero)
                {
                    return (IsWow64ProcessDelegate)Marshal.GetDelegateForFunctionPointer(fnPtr, typeof(IsWow64ProcessDelegate));
                }
            }

            return null;
        }

        private static bool Is32BitProcessOn64BitProcessor()
        {
            IsWow64ProcessDelegate fnDelegate = GetIsWow64ProcessDelegate();

            // With no export available, the process is treated as not running under WOW64.
            if (fnDelegate == null)
            {
                return false;
            }

            bool isWow64;
            bool retVal = fnDelegate.Invoke(Process.GetCurrentProcess().Handle, out isWow64);

            // A failed native call is also read as "not WOW64", so IsOS64Bit then reports 32-bit.
            if (retVal == false)
            {
                return false;
            }

            return isWow64;

        }

        public static string GetWdsPath()
        {
            // Returns the "" default when the value is missing. Registry.GetValue returns null if
            // the key itself does not exist.
            return (string)Registry.GetValue(@"HKEY_CURRENT_USER\Software\TalvaVel\WMDS", "Path", "");
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Registered once at startup so that exceptions thrown on the UI dispatcher reach
            // AppDispatcherUnhandledException.
            Application.Current.DispatcherUnhandledException += new DispatcherUnhandledExceptionEventHandler(AppDispatcherUnhandledException);
        }

        private void AppDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // Marks the exception handled so the application keeps running unless the user chooses
            // to close it below.
            e.Handled = true;
            string message = string.Format("[{0}] : {1}", e.Exception.StackTrace, e.Exception.Message);
            if (MessageBox.Show(message, (string)Application.Current.FindResource("STR_ApplicationError"),
             MessageBoxButton.OK, MessageBoxImage.Hand)
             == MessageBoxResult.OK)
            {
                Global CYVATRAHelper = Global.getInstance();
                // The log is written only after the first dialog returns OK.
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, message);
                if (MessageBox.Show((string)Application.Current.FindResource("MSG_CloseCYVATRA"), (string)Application.Current.FindResource("STR_CloseApplication"),
                 MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation)
                 == MessageBoxResult.Yes)
                {
                    // Only Yes shuts down; No and Cancel leave the application running after the
                    // error.
                    Application.Current.Shutdown();
                }
            }
        }





    }
}
