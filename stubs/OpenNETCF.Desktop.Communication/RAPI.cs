// Stand-in for OpenNETCF.Desktop.Communication.RAPI, the desktop side of ActiveSync's Remote API.
// The connected terminal is a local folder: the device root is $RAPI_DEVICE_ROOT, by default the
// machine root "/", the same root the device programs see under MONO_IOMAP (\USER_DATA\x is
// /USER_DATA/x). Invoke of CYVATRAClient.DLL runs the device agent RAPI_EXE with the verb and its
// text, as the client DLL does on the terminal: `mono bin/RAPI_EXE/RAPI_EXE.exe <verb> <text>`, a
// child process with this process's (the device's) environment; $RAPI_AGENT names another agent.
// The OS version comes from the stand-in device's coredll (GetVersionEx); CreateProcess goes to the
// stand-in device's CreateProcess (coredll: logged, a wceload run records the CAB installed); other
// DLLs' functions are written to the device log ($DEVICE_LOG).
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace OpenNETCF.Desktop.Communication
{
    public delegate void IPAddrHandler(int IP);
    public delegate void DisconnectHandler();

    public class RAPIException : Exception
    {
        public RAPIException(string message) : base(message) { }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct OSVERSIONINFO
    {
        public int dwOSVersionInfoSize;
        public int dwMajorVersion;
        public int dwMinorVersion;
        public int dwBuildNumber;
        public int dwPlatformId;
    }

    public class RAPI : IDisposable
    {
        public delegate void ProcessStatus(int bytes);

        public enum EFileCopyBufferSize
        {
            FileCopyBufferSize_4KB = 4096,
            FileCopyBufferSize_32KB = 32768,
            FileCopyBufferSize_128KB = 131072
        }

        [Flags]
        public enum RAPIFileAttributes
        {
            ReadOnly = 0x1,
            Hidden = 0x2,
            System = 0x4,
            Directory = 0x10,
            Archive = 0x20,
            Normal = 0x80,
            Temporary = 0x100
        }

        private bool connected;
        private readonly ActiveSync activeSync = new ActiveSync();

        public EFileCopyBufferSize FileCopyBufferSize { get; set; } = EFileCopyBufferSize.FileCopyBufferSize_4KB;
        public ActiveSync ActiveSync { get { return activeSync; } }
        public bool Connected { get { return connected; } }
        public bool DevicePresent { get { return Directory.Exists(DeviceRoot); } }

        public static string DeviceRoot
        {
            get { string r = Environment.GetEnvironmentVariable("RAPI_DEVICE_ROOT"); return string.IsNullOrEmpty(r) ? "/" : r; }
        }

        /// <summary>
        /// The local file that stands for a device path (\Windows\x -> root/Windows/x). Device
        /// paths are case-insensitive: each part takes the spelling the folder already has.
        /// </summary>
        public static string LocalPath(string remote)
        {
            string path = DeviceRoot;
            foreach (string part in remote.Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string next = Path.Combine(path, part);
                if (!File.Exists(next) && !Directory.Exists(next) && Directory.Exists(path))
                    next = Directory.GetFileSystemEntries(path).FirstOrDefault(e =>
                        string.Equals(Path.GetFileName(e), part, StringComparison.OrdinalIgnoreCase)) ?? next;
                path = next;
            }
            return path;
        }

        public static void Log(string line)
        {
            string log = Environment.GetEnvironmentVariable("DEVICE_LOG");
            if (string.IsNullOrEmpty(log)) log = "/tmp/device/device.log";
            try { File.AppendAllText(log, "RAPI " + line + "\n"); } catch { }
        }

        public void Connect()
        {
            if (!DevicePresent) throw new RAPIException("No device connected");
            connected = true;
        }

        public void Disconnect() { connected = false; }

        public void Dispose() { Disconnect(); }

        private void CheckConnection()
        {
            if (!connected) throw new RAPIException("Must be connected to device");
        }

        public void CopyFileToDevice(string LocalFileName, string RemoteFileName, bool Overwrite)
        {
            CheckConnection();
            File.Copy(LocalFileName, LocalPath(RemoteFileName), Overwrite);
        }

        /// <summary>Copies in FileCopyBufferSize blocks, telling the bytes sent so far after each.</summary>
        public void CopyFileToDevice(string LocalFileName, string RemoteFileName, ProcessStatus Notify)
        {
            CheckConnection();
            byte[] buffer = new byte[(int)FileCopyBufferSize];
            int total = 0, n;
            using (var src = File.OpenRead(LocalFileName))
            using (var dst = File.Create(LocalPath(RemoteFileName)))
                while ((n = src.Read(buffer, 0, buffer.Length)) > 0)
                {
                    dst.Write(buffer, 0, n);
                    total += n;
                    if (Notify != null) Notify(total);
                }
        }

        public void CopyFileFromDevice(string LocalFileName, string RemoteFileName, bool Overwrite)
        {
            CheckConnection();
            File.Copy(LocalPath(RemoteFileName), LocalFileName, Overwrite);
        }

        public void DeleteDeviceFile(string FileName)
        {
            CheckConnection();
            string path = LocalPath(FileName);
            if (!File.Exists(path)) throw new RAPIException("Could not delete " + FileName);
            File.Delete(path);
        }

        public void MoveDeviceFile(string ExistingFileName, string NewFileName)
        {
            CheckConnection();
            File.Move(LocalPath(ExistingFileName), LocalPath(NewFileName));
        }

        public bool DeviceFileExists(string RemoteFileName)
        {
            CheckConnection();
            string path = LocalPath(RemoteFileName);
            return File.Exists(path) || Directory.Exists(path);
        }

        public void DeviceCreateFile(string RemoteFileName)
        {
            CheckConnection();
            File.Create(LocalPath(RemoteFileName)).Close();
        }

        public bool CreateDeviceDirectory(string PathName)
        {
            CheckConnection();
            string path = LocalPath(PathName);
            // CeCreateDirectory makes one level: the parent must exist
            if (Directory.Exists(path) || !Directory.Exists(Path.GetDirectoryName(path.TrimEnd('/')))) return false;
            Directory.CreateDirectory(path);
            return true;
        }

        public void RemoveDeviceDirectory(string PathName, bool Recurse)
        {
            CheckConnection();
            Directory.Delete(LocalPath(PathName), Recurse);
        }

        public long GetDeviceFileSize(string FileName)
        {
            CheckConnection();
            return new FileInfo(LocalPath(FileName)).Length;
        }

        public void SetDeviceFileAttributes(string FileName, RAPIFileAttributes Attributes)
        {
            CheckConnection();
            File.SetAttributes(LocalPath(FileName), (FileAttributes)(int)Attributes);
        }

        /// <summary>The files matching a pattern such as \CAB\* (the last part may hold * and ?).</summary>
        public FileList EnumFiles(string FileName)
        {
            CheckConnection();
            string dir = LocalPath(FileName.Substring(0, Math.Max(FileName.LastIndexOf('\\'), 0)));
            string pattern = FileName.Substring(FileName.LastIndexOf('\\') + 1);
            var list = new FileList();
            if (Directory.Exists(dir))
                foreach (var entry in new DirectoryInfo(dir).GetFileSystemInfos(pattern))
                    list.Add(new FileInformation(entry));
            return list;
        }

        [DllImport("coredll.dll", EntryPoint = "CreateProcess")]
        private static extern int DeviceCreateProcess(string image, string cmdLine, IntPtr pa, IntPtr ta, int inherit,
            int flags, IntPtr env, IntPtr dir, IntPtr si, IntPtr[] pi);

        /// <summary>Starts a program on the device: the stand-in device's CreateProcess (coredll).</summary>
        public void CreateProcess(string FileName, string CommandLine)
        {
            CheckConnection();
            if (DeviceCreateProcess(FileName, CommandLine, IntPtr.Zero, IntPtr.Zero, 0, 0, IntPtr.Zero, IntPtr.Zero,
                    IntPtr.Zero, new IntPtr[4]) == 0)
                throw new RAPIException("CeCreateProcess failed: " + FileName);
        }

        [DllImport("coredll.dll")]
        private static extern int GetVersionEx(int[] info);

        public void GetDeviceVersion(out OSVERSIONINFO VersionInfo)
        {
            CheckConnection();
            int[] info = new int[5 + 32];
            info[0] = info.Length * 4;
            if (GetVersionEx(info) == 0) throw new RAPIException("CeGetVersionEx failed");
            VersionInfo = new OSVERSIONINFO
            {
                dwOSVersionInfoSize = info[0], dwMajorVersion = info[1], dwMinorVersion = info[2],
                dwBuildNumber = info[3], dwPlatformId = info[4]
            };
        }

        /// <summary>
        /// Calls a function of a device DLL. CYVATRAClient.DLL hands the verb and its text to the
        /// device agent and gives back its exit code; other DLLs' functions are logged.
        /// </summary>
        public int Invoke(string DllPath, string FunctionName, byte[] InputData, out byte[] OutputData)
        {
            CheckConnection();
            OutputData = new byte[0];
            string text = InputData == null ? string.Empty : Encoding.Default.GetString(InputData);
            Log("Invoke " + DllPath + " " + FunctionName + " " + text);
            if (!string.Equals(Path.GetFileName(DllPath.Replace('\\', '/')), "CYVATRAClient.DLL", StringComparison.OrdinalIgnoreCase))
                return 0;
            if (!File.Exists(LocalPath(DllPath))) throw new RAPIException("CeRapiInvoke: " + DllPath + " not found");

            var start = new ProcessStartInfo("mono", "\"" + Agent + "\" " + FunctionName + " " + text)
            { UseShellExecute = false, WorkingDirectory = Path.GetDirectoryName(Agent) };
            using (Process p = Process.Start(start))
            {
                if (!p.WaitForExit(120000)) { p.Kill(); throw new RAPIException("CeRapiInvoke: " + FunctionName + " timed out"); }
                return p.ExitCode;
            }
        }

        /// <summary>The agent: $RAPI_AGENT, else bin/RAPI_EXE/RAPI_EXE.exe beside this program's bin folder.</summary>
        public static string Agent
        {
            get
            {
                string agent = Environment.GetEnvironmentVariable("RAPI_AGENT");
                if (!string.IsNullOrEmpty(agent)) return agent;
                string dir = Path.GetDirectoryName(typeof(RAPI).Assembly.Location);
                while (dir != null && !File.Exists(Path.Combine(dir, "RAPI_EXE/RAPI_EXE.exe")))
                    dir = Path.GetDirectoryName(dir);
                return Path.Combine(dir ?? ".", "RAPI_EXE/RAPI_EXE.exe");
            }
        }
    }
}
