/*
 * Static helpers with no shared state, in three groups. One group mounts, unmounts or reboots by
 * running \Windows\Unlock.exe with a command word. Another wraps file reads and writes so that
 * every exception is logged through Utilities.ShowDebug and turned into an empty string, null or a
 * silent return. The last toggles full screen by hiding the HHTaskBar window and swapping the
 * system work area through P_Invoke. SetFullScreen needs the caller to keep the same origRect
 * between the enable and the disable call.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using ShareLib.Talvavel;

namespace ShareLib
{
    public class DeviceUtilities
    {
        /// <summary>
        /// 啟動 CAB 與內部 Flash
        /// </summary>
        /// <param name="enable"></param>
        public static void EnablePartition(bool enable)
        {
            // Each command is followed by a one-second sleep, so either branch blocks the caller
            // for about two seconds. CAB is handled before SYSTEM in both directions.
            if (enable == true)
            {
                Utilities.ExecuteFile(@"\Windows\Unlock.exe", "MOUNT CAB");
                System.Threading.Thread.Sleep(1000);
                Utilities.ExecuteFile(@"\Windows\Unlock.exe", "MOUNT SYSTEM");
                System.Threading.Thread.Sleep(1000);
            }
            else
            {
                Utilities.ExecuteFile(@"\Windows\Unlock.exe", "UNMOUNT CAB");
                System.Threading.Thread.Sleep(1000);
                Utilities.ExecuteFile(@"\Windows\Unlock.exe", "UNMOUNT SYSTEM");
                System.Threading.Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// 重開機
        /// </summary>
        public static void ColdBoot()
        {
            // Runs the same tool with COLDBOOT and, unlike EnablePartition, adds no pause
            // afterwards.
            Utilities.ExecuteFile(@"\Windows\Unlock.exe", "COLDBOOT");
        }

        public static string ReadAllText(string fullPath)
        {
            string theText;
            try
            {
                // Opens the file read-only. Any failure, such as a missing file, is logged and
                // returned as an empty string, so the caller cannot tell an empty file from an
                // error.
                using (StreamReader sReader = new StreamReader(File.Open(fullPath, FileMode.Open, FileAccess.Read)))
                {
                    theText = sReader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                Utilities.ShowDebug(string.Format("[{0}]->[{1}] Exception : {2}",
                    "DeviceUtilities",
                    "ReadAllText",
                    ex.Message));
                return "";
            }
            return theText;
        }

        public static string[] ReadAllLine(string fullPath)
        {
            string[] theLine;
            try
            {
                using (StreamReader sReader = new StreamReader(File.Open(fullPath, FileMode.Open)))
                {
                    // Splitting on both CR and LF turns each CRLF into an empty entry, which the
                    // filter drops along with blank lines. For "a\r\n\r\nb" the result is
                    // {"a","b"}.
                    theLine = sReader.ReadToEnd().Split('\r','\n').Where(x=>x!="").ToArray();
                }
            }
            catch (Exception ex)
            {
                Utilities.ShowDebug(string.Format("[{0}]->[{1}] Exception : {2}",
                    "DeviceUtilities",
                    "ReadAllLine",
                    ex.Message));
                // Failure returns null rather than an empty array, so callers must check for null.
                return null;
            }
            return theLine;
        }

        public static void WriteAllText(string fullPath, string data)
        {
            try
            {
                // FileMode.Create truncates an existing file or creates a new one. Errors are
                // logged and swallowed, so the caller gets no sign of failure.
                using (StreamWriter sWriter = new StreamWriter(File.Open(fullPath, FileMode.Create)))
                {
                    sWriter.Write(data);
                }
            }
            catch (Exception ex)
            {
                Utilities.ShowDebug(string.Format("[{0}]->[{1}] Exception : {2}",
                    "DeviceUtilities",
                    "WriteAllText",
                    ex.Message));
            }
        }

        public static void AppendText(string fullPath, string data)
        {
            try
            {
                // FileMode.Append creates the file if it is missing and writes at its end. Nothing
                // is inserted between the old content and the new data.
                using (StreamWriter sWriter = new StreamWriter(File.Open(fullPath, FileMode.Append)))
                {
                    sWriter.Write(data);
                }
            }
            catch (Exception ex)
            {
                Utilities.ShowDebug(string.Format("[{0}]->[{1}] Exception : {2}",
                    "DeviceUtilities",
                    "AppendText",
                    ex.Message));
            }
        }

        public static byte[] ReadAllBytes(string fullPath)
        {
            byte[] theBytes;
            try
            {
                using (BinaryReader bReader = new BinaryReader(File.Open(fullPath, FileMode.Open)))
                {
                    // The buffer is sized to the whole file length, so an empty file yields a
                    // zero-length array.
                    theBytes = new byte[bReader.BaseStream.Length];
                    bReader.Read(theBytes, 0, theBytes.Length);
                }
                return theBytes;
            }
            catch (Exception ex)
            {
                Utilities.ShowDebug(string.Format("[{0}]->[{1}] Exception : {2}",
                    "DeviceUtilities",
                    "ReadAllBytes",
                    ex.Message));
                return null;
            }
        }

        public static void WriteAllBytes(string fullPath, byte[] dataBuf)
        {
            try
            {
                using (BinaryWriter bWriter = new BinaryWriter(File.Open(fullPath,FileMode.Create)))
                {
                    // BinaryWriter.Write(byte[]) writes the bytes as they are, with no length
                    // prefix. A null array throws, and the exception is logged.
                    bWriter.Write(dataBuf);
                }
            }
            catch (Exception ex)
            {
                Utilities.ShowDebug(string.Format("[{0}]->[{1}] Exception : {2}",
                    "DeviceUtilities",
                    "WriteAllBytes",
                    ex.Message));
            }
        }

        /// <summary>
        /// origRect carries state between calls. Enabling stores the current work area in it, and
        /// disabling restores the work area from it, so the same rectangle must reach both calls.
        /// </summary>
        public static void SetFullScreen(bool fullScreen, ref System.Drawing.Rectangle origRect)
        {
            IntPtr hNDTaskBar = P_Invoke.FindWindow("HHTaskBar", null);

            if (fullScreen)
            {
                P_Invoke.ShowWindow(hNDTaskBar, (int)P_Invoke.ShowWindowValue.SW_HIDE);

                System.Drawing.Rectangle fullRect = Screen.PrimaryScreen.Bounds;

                // The old work area has to be read before the new one is set, or origRect would
                // capture the full-screen rectangle.
                P_Invoke.SystemParametersInfo(
                  (int)P_Invoke.uiAction.SPI_GETWORKAREA,
                  0,
                  ref origRect,
                  (int)P_Invoke.SPIF.SPIF_UPDATEINIFILE);
                P_Invoke.SystemParametersInfo(
                  (int)P_Invoke.uiAction.SPI_SETWORKAREA,
                  0,
                  ref fullRect,
                  (int)P_Invoke.SPIF.SPIF_UPDATEINIFILE);
            }
            else
            {
                P_Invoke.SystemParametersInfo(
                  (int)P_Invoke.uiAction.SPI_SETWORKAREA,
                  0,
                  ref origRect,
                  (int)P_Invoke.SPIF.SPIF_UPDATEINIFILE);

                // Shows the taskbar again only after the work area has been restored, the reverse
                // of the enable branch.
                P_Invoke.ShowWindow(hNDTaskBar, 1);
            }
        }
    }
}
