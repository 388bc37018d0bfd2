using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Microsoft.Win32;

namespace CYVATRA
{
    /// <summary>
    /// The agent's shared helpers: its folders and log, its registry keys (the client key with
    /// CYVATRAStatus and GetPath, the AutoRun and AutoInstallation lists), the reader module bits,
    /// value conversions, the AutoRun start after a boot and the soft reset.
    /// </summary>
    internal class CYVATRATransform
    {
        /// <summary>EventModify's function code that sets an event.</summary>
        public const int EVENT_SET = 3;

        public string CYVATRAPath = "\\USER_DATA\\CYVATRA";
        /// <summary>The group files (Description.xml, AutoRun.xml ...), without a closing backslash.</summary>
        public string XMLpath = "\\USER_DATA\\CYVATRA\\Settings";
        public string LogPath = "\\USER_DATA\\CYVATRA\\Log";
        public string LogFile = "\\USER_DATA\\CYVATRA\\Log\\CYVATRAClient.log";

        /// <summary>HKLM key of the client: CYVATRAStatus (1 while a deployment runs) and GetPath.</summary>
        public string CYVATRAClientPath = "Software\\TalvaVel\\CYVATRAClient";
        /// <summary>HKLM key whose subkeys are the AutoRun list (Number, Filename, FilePath); its Delay value waits before the list starts.</summary>
        public string AutoRunPath = "Software\\TalvaVel\\CYVATRAClient\\AutoRun\\";
        /// <summary>HKLM key whose subkeys 1..N are the installed packages (Filename, FilePath).</summary>
        public string InstallationPath = "Software\\TalvaVel\\CYVATRAClient\\Installation\\";

        /* the reader modules GetReaderType reports */
        public int ID_MOD_1D_955 = Reader.ReaderEngineAPI.ID_MOD_1D_955;
        public int ID_MOD_1D_965 = Reader.ReaderEngineAPI.ID_MOD_1D_965;
        public int ID_MOD_1D_SM1 = Reader.ReaderEngineAPI.ID_MOD_1D_SM1;
        public int ID_MOD_2D_4500 = Reader.ReaderEngineAPI.ID_MOD_2D_4500;

        [DllImport("coredll.dll")]
        static extern uint KernelIoControl(uint dwIoControlCode, IntPtr lpInBuf, uint nInBufSize, IntPtr lpOutBuf, uint nOutBufSize, ref uint lpBytesReturned);

        static readonly object logLock = new object();

        /// <summary>Appends the text as it is (the callers end their lines) to CYVATRAClient.log.</summary>
        public void WriteLog(string text)
        {
            lock (logLock)
            {
                try
                {
                    if (!Directory.Exists(LogPath)) Directory.CreateDirectory(LogPath);
                    using (StreamWriter w = new StreamWriter(LogFile, true))
                        w.Write(text);
                }
                catch
                { // the log is an aid: a failure to write it is not passed on
                }
            }
        }

        public void CreateCYVATRAFolder()
        {
            foreach (string dir in new string[] { CYVATRAPath, XMLpath, LogPath, CYVATRAPath + "\\AppInfo", CYVATRAPath + "\\Program" })
            {
                try { if (!Directory.Exists(dir)) Directory.CreateDirectory(dir); }
                catch (Exception ex) { WriteLog("Exception<CreateCYVATRAFolder>, Exception: " + ex.Message + "\r\n"); }
            }
        }

        /// <summary>The device's registry takes key paths with or without a leading backslash.</summary>
        static string KeyPath(string key)
        {
            return key.TrimStart('\\');
        }

        /// <summary>Reads HKLM key\name as text into value; a missing key or value leaves value as it was.</summary>
        public bool GetRegistryStr(ref string value, string name, string key)
        {
            try
            {
                using (RegistryKey k = Registry.LocalMachine.OpenSubKey(KeyPath(key)))
                {
                    if (k == null) return false;
                    object v = k.GetValue(name);
                    if (v == null) return false;
                    value = v.ToString();
                    return true;
                }
            }
            catch (Exception ex)
            {
                WriteLog("Exception<GetRegistryStr " + key + "\\" + name + ">, Exception: " + ex.Message + "\r\n");
                return false;
            }
        }

        public bool SetRegistryStr(string value, string name, string key)
        {
            try
            {
                using (RegistryKey k = Registry.LocalMachine.CreateSubKey(KeyPath(key)))
                {
                    k.SetValue(name, value);
                    k.Flush();
                }
                return true;
            }
            catch (Exception ex)
            {
                WriteLog("Exception<SetRegistryStr " + key + "\\" + name + ">, Exception: " + ex.Message + "\r\n");
                return false;
            }
        }

        public bool SetRegistryInt(int value, string name, string key)
        {
            try
            {
                using (RegistryKey k = Registry.LocalMachine.CreateSubKey(KeyPath(key)))
                {
                    k.SetValue(name, value, RegistryValueKind.DWord);
                    k.Flush();
                }
                return true;
            }
            catch (Exception ex)
            {
                WriteLog("Exception<SetRegistryInt " + key + "\\" + name + ">, Exception: " + ex.Message + "\r\n");
                return false;
            }
        }

        public int GetRegistryInt(string name, string key, int defaultValue)
        {
            string s = null;
            int n;
            if (GetRegistryStr(ref s, name, key) && int.TryParse(s, out n)) return n;
            return defaultValue;
        }

        /// <summary>Copies the folder's files (and, with subDirs, its subfolders) over the target, overwriting.</summary>
        public void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            if (!dir.Exists)
            {
                WriteLog("DirectoryCopy, not found <" + sourceDirName + ">\r\n");
                return;
            }
            if (!Directory.Exists(destDirName)) Directory.CreateDirectory(destDirName);
            foreach (FileInfo file in dir.GetFiles())
                file.CopyTo(Path.Combine(destDirName, file.Name), true);
            if (copySubDirs)
                foreach (DirectoryInfo sub in dir.GetDirectories())
                    DirectoryCopy(sub.FullName, Path.Combine(destDirName, sub.Name), true);
        }

        /// <summary>
        /// The programs (*.exe) under path (with its subfolders when recursive) as pairs: the
        /// program's full path, then the name its icon is saved under (the file name without .exe).
        /// </summary>
        public string[] DirectoryIcon(string path, bool recursive)
        {
            List<string> pairs = new List<string>();
            DirectoryInfo dir = new DirectoryInfo(path);
            if (!dir.Exists) return pairs.ToArray();
            foreach (FileInfo file in dir.GetFiles("*.exe", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
            {
                pairs.Add(file.FullName);
                pairs.Add(Path.GetFileNameWithoutExtension(file.Name));
            }
            return pairs.ToArray();
        }

        /// <summary>
        /// Starts the AutoRun list once per boot: only while CYVATRAStatus is 0 (the boot commands
        /// set it so), in the order of each entry's Number, after the list's Delay in seconds; then
        /// CYVATRAStatus becomes 1 so a later call does not start the list again.
        /// </summary>
        public void RunAutoRun()
        {
            if (GetRegistryInt("CYVATRAStatus", CYVATRAClientPath, 0) != 0)
            {
                WriteLog("RunAutoRun, already run\r\n");
                return;
            }
            SetRegistryInt(1, "CYVATRAStatus", CYVATRAClientPath);

            List<KeyValuePair<int, string>> list = new List<KeyValuePair<int, string>>();
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(KeyPath(AutoRunPath)))
            {
                if (key == null)
                {
                    WriteLog("RunAutoRun, no AutoRun list\r\n");
                    return;
                }
                foreach (string sub in key.GetSubKeyNames())
                {
                    string number = "0", filePath = string.Empty;
                    GetRegistryStr(ref number, "Number", AutoRunPath + sub);
                    GetRegistryStr(ref filePath, "FilePath", AutoRunPath + sub);
                    int n;
                    int.TryParse(number, out n);
                    if (filePath != string.Empty) list.Add(new KeyValuePair<int, string>(n, filePath));
                }
            }
            list.Sort(delegate (KeyValuePair<int, string> a, KeyValuePair<int, string> b) { return a.Key.CompareTo(b.Key); });

            int delay = GetRegistryInt("Delay", AutoRunPath, 0);
            if (delay > 0) Thread.Sleep(delay * 1000);
            foreach (KeyValuePair<int, string> entry in list)
            {
                try
                {
                    Process.Start(entry.Value, "");
                    WriteLog("RunAutoRun, Run [" + entry.Value + "]\r\n");
                }
                catch (Exception ex)
                {
                    WriteLog("Exception<RunAutoRun " + entry.Value + ">, Exception: " + ex.Message + "\r\n");
                }
            }
        }

        /// <summary>Asks the HAL for a soft reset (IOCTL_HAL_REBOOT).</summary>
        public void SoftReset()
        {
            uint returned = 0;
            uint IOCTL_HAL_REBOOT = (0x101 << 16) | (15 << 2);
            KernelIoControl(IOCTL_HAL_REBOOT, IntPtr.Zero, 0, IntPtr.Zero, 0, ref returned);
        }

        public bool Int2Bool(int value)
        {
            return value != 0;
        }

        public int Bool2Int(bool value)
        {
            return value ? 1 : 0;
        }

        /// <summary>A NUL-ended byte buffer as hex text, two digits a byte: {0x0D, 0x0A, 0} gives "0D0A".</summary>
        public string ASCIITable2String(byte[] table)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < table.Length && table[i] != 0; i++)
                sb.Append(table[i].ToString("X2"));
            return sb.ToString();
        }

        /// <summary>Hex text back into its bytes, NUL-ended in a buffer of size bytes: "0D0A" gives {0x0D, 0x0A, 0 ...}.</summary>
        public byte[] String2ASCIITable(string hex, int size)
        {
            byte[] table = new byte[size];
            if (hex == null) return table;
            for (int i = 0; i + 1 < hex.Length && i / 2 < size - 1; i += 2)
                table[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            return table;
        }

        /// <summary>Hex text as the characters it codes: "0D0A" gives "\r\n".</summary>
        public string HexToString(string hex)
        {
            byte[] b = String2ASCIITable(hex, (hex == null ? 0 : hex.Length / 2) + 1);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < b.Length && b[i] != 0; i++) sb.Append((char)b[i]);
            return sb.ToString();
        }
    }
}
