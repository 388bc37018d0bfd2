/*
 * Appends timestamped lines to a log file and serialises writers through one static lock. It does
 * nothing when the LogFile setting is off or the path is null or empty.
 */
using System;
using System.IO;
using System.Threading;
using Microsoft.Win32;

namespace MobileDeployment
{
    public class Logger
    {
        private static readonly object locker = new object();
        private const string TAG = "CYVATRA.Log";

        public static void WriteToLogFile(string path, string logMessage)
        {
            // The finally block releases the lock on every path, including the early return when
            // logging is disabled.
            Monitor.Enter(locker);
            try
            {
                if (!MobileDeployment.Properties.Settings.Default.LogFile)
                    return;

                if (!string.IsNullOrEmpty(path))
                {
                    string parent = Path.GetDirectoryName(path);
                    if (!string.IsNullOrEmpty(parent) && !Directory.Exists(parent))
                    {
                        Directory.CreateDirectory(parent);
                    }

                    string ext = Path.GetExtension(path);
                    // The extension check ignores case. A path without a .log extension gets one
                    // appended, so "app.txt" becomes "app.txt.log".
                    if (ext.Equals(".log", StringComparison.OrdinalIgnoreCase) == false)
                        path += ".log";

                    string logContent = string.Empty;

                    // Each line reads "dd-MM-yyyy/HH:mm:ss.fff: message" in local time.
                    logContent = string.Format("{0}: {1}", DateTime.Now.ToString("dd-MM-yyyy/HH:mm:ss.fff"), logMessage);
                    
                    // Errors while opening or writing the file are swallowed here.
                    try {
                        StreamWriter file;
                         if (!File.Exists(path))
                         {
                            file = new StreamWriter(path);
                         }
                         else{
                            file = File.AppendText(path);
                         }

                         file.WriteLine(logContent);
                         file.Close();
                         file.Dispose();
                     }catch{}
                }
            }
            finally
            {
                Monitor.Exit(locker);
            }
        }
    }
}
