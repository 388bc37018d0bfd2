using System;
using System.IO;

namespace TaltaTo.Reader.Barcode
{
    /// <summary>
    /// The settings classes' trace of each driver call: one timestamped line appended to the file
    /// given; no file (null or empty path) means no trace.
    /// </summary>
    internal static class Logger
    {
        private static readonly object locker = new object();

        public static void WriteToLogFile(string path, string logMessage)
        {
            if (string.IsNullOrEmpty(path))
                return;

            lock (locker)
            {
                try
                {
                    using (StreamWriter file = File.AppendText(path))
                        file.WriteLine("{0}: {1}", DateTime.Now.ToString("dd-MM-yyyy/HH:mm:ss.fff"), logMessage);
                }
                catch
                {
                }
            }
        }
    }
}
