/*
 * Starts KeyStatusMix under mono as a separate process for each test and drives it through devctl
 * and the device log. The platform it runs as is set by a GUID written to the registry before the
 * start. The constructor resets the keypad, event and tray entries, and Dispose kills the process
 * and writes the first platform back, so no state crosses tests. Icons are compared as the colour
 * of one pixel of the program's own icon resources.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using Microsoft.Win32;
using Xunit;

/// KeyStatusMix is a tray program with no window: each test starts it (Main: the device check, then
/// the watcher thread), plays the keyboard driver (key states, then the event ChangeKeyStatus) and
/// reads the tray from the stand-in's Shell_NotifyIcon log.
public class TrayTests : IDisposable
{
    const string Cp60 = "{733fbced-d7f5-46db-99d5-b96a8a7efdb8}";
    const string Taurus = "{8007c3cf-78a8-44bf-99d0-d26980477a1a}";
    /// <summary>
    /// The program started by the current test, or null before Start.
    /// </summary>
    Process program;
    /// <summary>
    /// The log length when the program started; every log read in a test begins there, so earlier
    /// tests' lines are ignored.
    /// </summary>
    long start;

    public TrayTests()
    {
        foreach (string prefix in new[] { "Keypad.", "event.", "Tray." }) Device.Ctl("reset", prefix);
    }

    public void Dispose()
    {
        if (program != null && !program.HasExited) program.Kill();
        // Waiting for the exit after Kill makes sure the process is gone before the platform is
        // written back.
        if (program != null) program.WaitForExit();
        SetPlatform(Cp60);
    }

    static void SetPlatform(string guid)
    {
        RegistryKey k = Registry.LocalMachine.CreateSubKey("Windows CE Tools");
        k.SetValue("Platform", guid);
        k.Close();
    }

    /// The colour the stand-in logs for one of the program's own icons.
    static string IconOf(string name)
    {
        var resources = new ResourceManager("KeyStatusMix.Properties.Resources", Assembly.Load("KeyStatusMix"));
        // Only pixel 8,8 is sampled and formatted as #RRGGBB; pure red would give #FF0000.
        Color c = ((Icon)resources.GetObject(name)).ToBitmap().GetPixel(8, 8);
        return string.Format("#{0:X2}{1:X2}{2:X2}", c.R, c.G, c.B);
    }

    static bool WaitFor(Func<bool> done, int ms)
    {
        var sw = Stopwatch.StartNew();
        // Polls every 50 ms and returns false once more than ms has passed.
        while (!done()) { if (sw.ElapsedMilliseconds > ms) return false; Thread.Sleep(50); }
        return true;
    }

    void Start(string platform)
    {
        SetPlatform(platform);
        start = Device.LogMark();
        program = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Device.Root, "bin/KeyStatusMix/KeyStatusMix.exe") + "\"") { UseShellExecute = false });
        // Waits up to 20 s until the program has exited or has created its ChangeKeyStatus event.
        // The result is not checked here; the tests check what follows.
        WaitFor(() => program.HasExited || Device.LogSince(start).Contains("CreateEvent ChangeKeyStatus"), 20000);
    }

    /// Sets key states ("Keypad.Shift", "1", ...) and signals the driver's event; waits until handled.
    void Keys(params string[] states)
    {
        // States come as name, value pairs: Keys("Shift", "2", "Alpha", "1") sets Keypad.Shift to
        // 2 and Keypad.Alpha to 1.
        for (int i = 0; i < states.Length; i += 2) Device.Ctl("set", "Keypad." + states[i], states[i + 1]);
        // The handled count is taken before signalling, so the wait below ends only on a new
        // "signalled" line, not on an earlier one.
        int handled = Device.LogSince(start).Count(l => l == "Wait ChangeKeyStatus signalled");
        Device.Ctl("set", "event.ChangeKeyStatus", "1");
        Assert.True(WaitFor(() => Device.LogSince(start).Count(l => l == "Wait ChangeKeyStatus signalled") > handled, 5000));
        // The pause lets the tray calls that follow the handled signal reach the log before Tray
        // reads it.
        Thread.Sleep(400);
    }

    /// The icons in the tray now: window -> icon colour, from the Shell_NotifyIcon calls.
    Dictionary<string, string> Tray()
    {
        var tray = new Dictionary<string, string>();
        foreach (string line in Device.LogSince(start).Where(l => l.StartsWith("Shell_NotifyIcon ")))
        {
            // Fields are the call, the message, the window handle, one more field, then
            // icon=colour. NIM_DELETE removes the window's entry and any other message sets it, so
            // replaying the lines in order leaves the current tray.
            string[] f = line.Split(' ');
            string hwnd = f[2];
            if (f[1] == "NIM_DELETE") tray.Remove(hwnd);
            else tray[hwnd] = f[4].Substring("icon=".Length);
        }
        return tray;
    }

    [Fact]
    public void Cp60OneTrayIconFollowsFnAlphaShiftAndKeyLock()
    {
        Start(Cp60);
        Keys("Shift", "1");
        Assert.Equal(new[] { IconOf("CEKeyStatusShiftResume") }, Tray().Values);
        Keys("Shift", "2", "Alpha", "1");
        Assert.Equal(new[] { IconOf("CEKeyStatusAMode6") }, Tray().Values);
        Keys("Fn", "2");
        Assert.Equal(new[] { IconOf("CEKeyStatusFnLock") }, Tray().Values);
        Keys("Lock", "1");
        Assert.Equal(new[] { IconOf("KeyStatusKeyLock") }, Tray().Values);
        // Clearing all four states removes the only icon.
        Keys("Lock", "0", "Fn", "0", "Alpha", "0", "Shift", "0");
        Assert.Empty(Tray());
        Assert.Contains("DeviceIoControl KBS1: 0x00220848", Device.LogSince(start));
    }

    [Fact]
    public void TaurusOneTrayIconPerState()
    {
        Start(Taurus);
        // On this platform each active state gets its own icon, so three states give three
        // entries. Both sides are sorted, so the window order does not matter.
        Keys("Shift", "1", "Alpha", "2", "Ctrl", "1");
        var tray = Tray();
        Assert.Equal(3, tray.Count);
        Assert.Equal(new[] { IconOf("CEKeyStatusALock"), IconOf("CEKeyStatusShiftResume"), IconOf("ctrl_b") }.OrderBy(c => c), tray.Values.OrderBy(c => c));
        Keys("Lock", "1");
        Assert.Contains(IconOf("KeyStatusKeyLock"), Tray().Values);
        Keys("Lock", "0", "Alpha", "0");
        Assert.Equal(new[] { IconOf("CEKeyStatusShiftResume"), IconOf("ctrl_b") }.OrderBy(c => c), Tray().Values.OrderBy(c => c));
    }

    [Fact]
    public void UnknownPlatformStartsNoWatcher()
    {
        Start("{00000000-0000-0000-0000-000000000000}");
        // The program must exit on its own within 15 s and log no CreateEvent or Shell_NotifyIcon
        // call.
        Assert.True(WaitFor(() => program.HasExited, 15000));
        Assert.DoesNotContain(Device.LogSince(start), l => l.StartsWith("CreateEvent") || l.StartsWith("Shell_NotifyIcon"));
    }
}
