// Test helper: reads and drives the stand-in device (stubs/device) the tests run against.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

// the tests share one stand-in device and run forms: one at a time
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Device
{
    static string Env(string name, string def)
    {
        string v = Environment.GetEnvironmentVariable(name);
        return string.IsNullOrEmpty(v) ? def : v;
    }

    public static string LogPath { get { return Env("DEVICE_LOG", "/tmp/device/device.log"); } }

    /// The lines the stand-in DLLs logged since the mark.
    public static string[] LogSince(long mark)
    {
        if (!File.Exists(LogPath)) return new string[0];
        string all = File.ReadAllText(LogPath);
        return all.Substring((int)Math.Min(mark, all.Length)).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
    }

    public static long LogMark() { return File.Exists(LogPath) ? new FileInfo(LogPath).Length : 0; }

    /// The checkout's root (the folder of run.sh).
    public static readonly string Root = FindRoot();

    static string FindRoot()
    {
        string root = AppDomain.CurrentDomain.BaseDirectory;
        while (root != null && !File.Exists(Path.Combine(root, "run.sh"))) root = Path.GetDirectoryName(root);
        return root;
    }

    /// Puts the device program stand-in (it logs its start) at /Windows/<name>; returns its path.
    public static string AddProgram(string name)
    {
        File.Copy(Path.Combine(Root, "stubs/device/programs/started.sh"), "/Windows/" + name, true);
        return "/Windows/" + name;
    }

    /// devctl get/set/reset on the stand-in device's state.
    public static string Ctl(params string[] args)
    {
        var p = Process.Start(new ProcessStartInfo(Path.Combine(Root, "stubs/device/build/devctl"),
            string.Join(" ", args.Select(a => "\"" + a + "\"")))
        { UseShellExecute = false, RedirectStandardOutput = true });
        string output = p.StandardOutput.ReadToEnd().Trim();
        p.WaitForExit();
        return output;
    }

    /// Finds a control of a form by its designer name.
    public static T Find<T>(Control parent, string name) where T : Control
    {
        return (T)parent.Controls.Find(name, true).First();
    }
}

static class Program
{
    /// Runs a program's Main with its arguments, in this process, as its start line would.
    public static int Run(string exe, params string[] args)
    {
        return AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe), args);
    }
}
