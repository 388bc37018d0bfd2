/*
 * Appends one timestamped, comma-separated line per call to a fixed log file on the device.
 */
using System;
using System.IO;

namespace CYVATRA
{
    class Log
    {
        public void WriteLog(string strCommand, string strAction, string strResult)
        {
            FileStream fs = null;
            StreamWriter sw = null;
            string strPath = "\\USER_DATA\\CYVATRA\\Log\\CYVATRAClient.log";

            // The directory is created outside the try block, so a failure here reaches the
            // caller, while errors opening or writing the file are dropped.
            if (!Directory.Exists("\\USER_DATA\\CYVATRA\\Log"))
            {
                Directory.CreateDirectory("\\USER_DATA\\CYVATRA\\Log");
            }

            try
            {
                if (File.Exists(strPath))
                {
                    fs = new FileStream(strPath, FileMode.Append);
                }
                else
                {
                    fs = new FileStream(strPath, FileMode.Create);
                }

                sw = new StreamWriter(fs);
                // The "hh" pattern gives a 12-hour clock with no AM/PM marker, so 01:05 and 13:05
                // both appear as "01:05:00". An example line is "03-04-2020/01:05:00, Save,
                // \path\a.xml, OK".
                sw.WriteLine(DateTime.Now.ToString("dd-MM-yyyy/hh:mm:ss") + ", " + strCommand + ", " + strAction + ", " + strResult);
            }
            catch (Exception)
            {
            }
            finally
            {
                // Closing the writer flushes the line to the file; the stream is then closed as
                // well.
                if (sw != null)
                {
                    sw.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }
    }
}
