/*
 * Appends timestamped lines for one class to a single Log.txt file. The constructors fix the class
 * name and the file path once. Writeln then formats each line, and Write hands the text to
 * DeviceUtilities for appending.
 */
using System;
using System.IO;
using System.Reflection;

namespace ShareLib
{
    public class Log 
    {
        /// <summary>
        /// The log goes beside the assembly (Location is a plain path; CodeBase is a file URI).
        /// </summary>
        public Log(string className) : this(className,
            System.Reflection.Assembly.GetExecutingAssembly().Location)
        { }

        private string m_ClassName = "";
        private string m_LogPath = "";

        public Log(string className, string logPath)
        {
            m_ClassName = className;

            // GetDirectoryName drops the last segment, so logPath should name a file; for example,
            // "C:\App\My.dll" gives "C:\App" and the log becomes "C:\App\Log.txt". The Replace
            // strips a "file:\" prefix from URI-style input.
            string strPath = Path.GetDirectoryName(logPath).Replace(@"file:\", "");
            if (Directory.Exists(strPath) == false)
            {
                Directory.CreateDirectory(strPath);
            }
            m_LogPath = Path.Combine(strPath, "Log.txt");
        }

        public void Delete()
        {
            if (System.IO.File.Exists(m_LogPath) == false)
            {
                return;
            }
            System.IO.File.Delete(m_LogPath);
        }

        public void Writeln(string msg)
        {
            string strFormat = "[{0}] {1} {2}\r\n";
            // Each line is "[local time to the second] className msg" ending in CRLF.
            string strLog = string.Format(strFormat,
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                m_ClassName, msg);
            Write(strLog);
        }

        public void Write(string msg)
        {
            try
            {
                DeviceUtilities.AppendText(m_LogPath, msg);
            }
            catch (Exception e)
            {
                // If appending fails, a note with the exception message is appended through the
                // same call instead of the original text.
                DeviceUtilities.AppendText(m_LogPath, string.Format("{0} Exception : {1}",
                    "Log Write", e.Message));
            }
        }
    }
}
