// Stand-in for the device's \Windows\Unlock.exe, which shows and hides the hidden partitions and
// cold boots the terminal (the machine's root stands for the device's):
//   Unlock MOUNT SYSTEM|CAB    the partition appears: /SYSTEM or /CAB becomes a link to its contents,
//                              kept in $DEVICE_DATA/partitions/<name> (made empty on the first mount)
//   Unlock UNMOUNT SYSTEM|CAB  it disappears again (the link goes, the contents stay); a real folder
//                              of that name is left alone
//   Unlock COLDBOOT            the cold boot: the stand-in device does not restart, it is only logged
// Every start is logged as "Started <file name> <args>" in the device log, so a copy under another
// name (a program that a test only needs to see started) logs its start the same way.
using System;
using System.IO;
using System.Runtime.InteropServices;

static class Unlock
{
    [DllImport("libc", SetLastError = true)]
    static extern int symlink(string target, string link);
    [DllImport("libc", SetLastError = true)]
    static extern int unlink(string path);
    [DllImport("libc")]
    static extern int open(string path, int flags, int mode);
    [DllImport("libc")]
    static extern IntPtr write(int fd, byte[] buf, IntPtr count);
    [DllImport("libc")]
    static extern int close(int fd);

    // one line at the end of the log, also when two programs log at once (O_APPEND)
    static void Log(string path, string line)
    {
        byte[] b = System.Text.Encoding.UTF8.GetBytes(line + "\n");
        int fd = open(path, 0x441 /* O_WRONLY|O_CREAT|O_APPEND */, 420 /* 0644 */);
        if (fd < 0) return;
        write(fd, b, (IntPtr)b.Length);
        close(fd);
    }

    static int Main(string[] args)
    {
        string data = Environment.GetEnvironmentVariable("DEVICE_DATA");
        if (string.IsNullOrEmpty(data)) data = "/tmp/device";
        string log = Environment.GetEnvironmentVariable("DEVICE_LOG");
        if (string.IsNullOrEmpty(log)) log = Path.Combine(data, "device.log");
        string name = Path.GetFileName(Environment.GetCommandLineArgs()[0]);
        Log(log, ("Started " + name + " " + string.Join(" ", args)).Trim());

        if (args.Length < 2) return 0;
        string part = args[1].ToUpperInvariant();
        if (part != "SYSTEM" && part != "CAB") return 1;
        string mounted = "/" + part, store = Path.Combine(data, "partitions", part);
        switch (args[0].ToUpperInvariant())
        {
            case "MOUNT":
                if (Directory.Exists(mounted)) return 0;
                unlink(mounted);                          // a link left without its folder
                Directory.CreateDirectory(store);
                return symlink(store, mounted) == 0 ? 0 : 1;
            case "UNMOUNT":
                unlink(mounted);
                return 0;
        }
        return 1;
    }
}
