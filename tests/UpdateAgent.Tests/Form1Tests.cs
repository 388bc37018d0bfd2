// UpdateAgent (027): its form, run as the device runs it. The storage card is a folder of the device
// data, named in the registry where the device names its card; the hidden partitions \SYSTEM and \CAB
// appear and go through the Unlock.exe stand-in (bin/Unlock, on PATH), their contents kept in
// $DEVICE_DATA/partitions (or in a real folder /SYSTEM or /CAB that another program made).
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using UpdateAgent;
using Xunit;

/// <summary>
/// The constructor gives each test fresh card and partition folders. Dispose removes the /SYSTEM
/// and /CAB links and any wceload.exe the test added.
/// </summary>
public class Form1Tests : IDisposable
{
    /// <summary>
    /// unlink removes the /SYSTEM and /CAB names themselves without touching the folders behind
    /// them.
    /// </summary>
    [DllImport("libc")]
    static extern int unlink(string path);

    /// <summary>
    /// Falls back to /tmp/device when DEVICE_DATA is not set.
    /// </summary>
    static readonly string Data = Environment.GetEnvironmentVariable("DEVICE_DATA") ?? "/tmp/device";
    static readonly string Card = Path.Combine(Data, "card"), Parts = Path.Combine(Data, "partitions");
    /// <summary>
    /// Part is evaluated once, when the type is initialised: a real /SYSTEM or /CAB folder that is
    /// not a link is used directly, otherwise a folder under partitions.
    /// </summary>
    static readonly string Sys = Part("SYSTEM"), Cab = Part("CAB");
    readonly long mark;
    Form1 form;
    string wceload;

    static bool IsLink(string path)
    {
        // A link carries the ReparsePoint attribute; an IOException on the path counts as not a
        // link.
        try { return (File.GetAttributes(path) & FileAttributes.ReparsePoint) != 0; }
        catch (IOException) { return false; }
    }

    static string Part(string name)
    {
        string dev = "/" + name;
        // Example: if /SYSTEM does not exist, the result is DEVICE_DATA/partitions/SYSTEM.
        return Directory.Exists(dev) && !IsLink(dev) ? dev : Path.Combine(Parts, name);
    }

    public Form1Tests()
    {
        // Both folders are deleted recursively so no file left by an earlier test is found on the
        // card or in the partitions.
        foreach (string d in new[] { Card, Parts })
            if (Directory.Exists(d)) Directory.Delete(d, true);
        Directory.CreateDirectory(Path.Combine(Card, "_TALVAVEL_"));
        Directory.CreateDirectory(Cab);
        Directory.CreateDirectory(Sys);
        // This is the device's own OS version; the form shows it without the " build" suffix, as
        // CP60_6.0.3122.60.1.
        File.WriteAllText(Path.Combine(Sys, "version.cip"), "CP60_6.0.3122.60.1 build\n");
        using (RegistryKey k = Registry.LocalMachine.CreateSubKey(@"System\StorageManager\Profiles\SDMemory"))
            k.SetValue("Folder", Card.TrimStart('/'));
        // Key assignments are reset so the lock and unlock checks see only what this test wrote.
        Device.Ctl("reset", "ButtonAssignment.");
        // The mark is taken last, so Log returns only lines written during the test itself.
        mark = Device.LogMark();
    }

    public void Dispose()
    {
        if (form != null && !form.IsDisposed) form.Dispose();
        Thread.Sleep(300);                      // an Unlock.exe the form started last
        // The links are removed only after the wait, so an Unlock.exe still running does not
        // recreate them afterwards.
        unlink("/SYSTEM");
        unlink("/CAB");
        if (wceload != null) File.Delete(wceload);
    }

    string Card_(string path) { return Path.Combine(Card, path); }

    void OsImage(string versionCip)
    {
        Directory.CreateDirectory(Card_("_TALVAVEL_/OS"));
        File.WriteAllText(Card_("_TALVAVEL_/OS/version.cip"), versionCip + "\n");
        File.WriteAllText(Card_("_TALVAVEL_/OS/FL"), "NK.bin\n");
        // 100000 bytes of a counting pattern, so a truncated or shifted copy fails the byte
        // comparison.
        File.WriteAllBytes(Card_("_TALVAVEL_/OS/NK.bin"), Enumerable.Range(0, 100000).Select(i => (byte)i).ToArray());
    }

    // the HP package: two CABs and the suite's AutoLoader.exe, alone as the device has it; the
    // device's installer \Windows\wceload.exe only logs its start here
    void HpPackage()
    {
        // A wceload program is added only if the device has none, and its path is kept so Dispose
        // can delete it.
        if (!File.Exists("/Windows/wceload.exe"))
            wceload = Device.AddProgram("wceload.exe");
        Directory.CreateDirectory(Card_("_TALVAVEL_/HP"));
        File.WriteAllText(Card_("_TALVAVEL_/HP/Version.xml"), "<HP><version>HP 2.0.1</version></HP>");
        File.WriteAllText(Card_("_TALVAVEL_/HP/app.cab"), "cab");
        File.WriteAllText(Card_("_TALVAVEL_/HP/lib.cab"), "cab");
        new System.Drawing.Bitmap(240, 320).Save(Card_("_TALVAVEL_/HP/LoaderBackground.png"), System.Drawing.Imaging.ImageFormat.Png);
        File.Copy(Path.Combine(Device.Root, "bin/AutoLoader/AutoLoader.exe"), Card_("_TALVAVEL_/HP/AutoLoader.exe"));
    }

    string[] Log() { return Device.LogSince(mark); }

    /// <summary>
    /// Counts lines that match exactly, not by prefix.
    /// </summary>
    int Count(string line) { return Log().Count(l => l == line); }

    static void WaitFor(Func<bool> done, int seconds = 10)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (!done() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(50); }
        // The final assertion fails the test if the condition is still false after the timeout,
        // ten seconds by default.
        Assert.True(done());
    }

    // shows the form and waits for the partitions it hid again at the end of its load
    Form1 Open()
    {
        form = new Form1();
        form.Show();
        // The form counts as loaded once each partition was unmounted exactly once and neither
        // path is a link any more.
        WaitFor(() => Count("Started Unlock.exe UNMOUNT SYSTEM") == 1 && Count("Started Unlock.exe UNMOUNT CAB") == 1
            && !IsLink("/SYSTEM") && !IsLink("/CAB"));
        return form;
    }

    T Ctl<T>(string name) where T : Control { return Device.Find<T>(form, name); }

    [Fact]
    public void AnotherDeviceCodeStartsNoForm()
    {
        // With another device code the program logs its KernelIoControl call but never assigns the
        // buttons. The code is reset in finally.
        Device.Ctl("set", "DeviceCode", "CIPHER9999");
        try { Program.Run("UpdateAgent.exe"); }
        finally { Device.Ctl("reset", "DeviceCode"); }
        Assert.Contains("KernelIoControl 0x0101309C", Log());
        Assert.DoesNotContain(Log(), l => l.StartsWith("SetButtonAssignment"));
    }

    [Fact]
    public void LoadShowsTheVersionsAndTheJobsFoundOnTheCardAndCloseUnlocksTheKeypad()
    {
        OsImage("CP60_6.0.3122.60.2 build");
        HpPackage();
        File.WriteAllBytes(Card_("_TALVAVEL_/OS/VLOGO.bmp"), new byte[] { 1, 2 });
        Directory.CreateDirectory(Path.Combine(Cab, "Default"));
        // The device holds HP 1.0.0 in CAB\Default and the card offers HP 2.0.1, so both version
        // labels are filled.
        File.WriteAllText(Path.Combine(Cab, "Default/Version.xml"), "<HP><version>HP 1.0.0</version></HP>");
        // the UI strings beside the program
        string xml = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateAgent.xml");
        File.WriteAllText(xml, "<Form><mainForm><Text>Agent</Text><Label><titleLabel>Karte</titleLabel><msgLabel><Update>U</Update>"
            + "<Finish>F</Finish></msgLabel><dOSLabel>a</dOSLabel><dHPLabel>b</dHPLabel><uOSLabel>c</uOSLabel><uHPLabel>d</uHPLabel></Label>"
            + "<Button><updateButton>Alles</updateButton><exitButton>Ende</exitButton><osButton>o</osButton><hpButton>h</hpButton>"
            + "<splashButton>s</splashButton></Button></mainForm></Form>");
        // The form reads its texts from UpdateAgent.xml while loading, so the file can be deleted
        // once Open returns; later assertions see "Agent" and "Ende" from it.
        try { Open(); }
        finally { File.Delete(xml); }

        Assert.Equal("997,", Device.Ctl("get", "ButtonAssignment.1B"));        // keypad locked
        Assert.Equal("0,0,240,320", Device.Ctl("get", "WorkArea"));            // full screen
        Assert.Equal("CP60_6.0.3122.60.1", Ctl<Label>("deviceOSLabel").Text);
        Assert.Equal("CP60_6.0.3122.60.2", Ctl<Label>("updateOSLabel").Text);
        Assert.Equal("HP 1.0.0", Ctl<Label>("deviceHPLabel").Text);
        Assert.Equal("HP 2.0.1", Ctl<Label>("updateHPLabel").Text);
        Assert.Equal("Agent", form.Text);
        Assert.Equal("Ende", Ctl<Button>("exitButton").Text);
        foreach (string b in new[] { "osButton", "hpButton", "updateButton", "splashButton", "exitButton" })
            Assert.True(Ctl<Button>(b).Visible, b);
        // With no CYVATRA project on the card, its button stays hidden.
        Assert.False(Ctl<Button>("cyvatraButton").Visible);

        Ctl<Button>("exitButton").PerformClick();
        // The exit button closes and disposes the form and releases the keypad again.
        Assert.True(form.IsDisposed);
        Assert.Equal("998,", Device.Ctl("get", "ButtonAssignment.1B"));        // unlocked again
    }

    [Fact]
    public void OsUpdateCopiesTheImageToSystemSetsTheFlagAndColdBoots()
    {
        OsImage("CP60_6.0.3122.60.2 build");
        Open();
        Ctl<Button>("osButton").PerformClick();

        // The whole image is compared byte for byte with the copy in SYSTEM.
        Assert.Equal(File.ReadAllBytes(Card_("_TALVAVEL_/OS/NK.bin")), File.ReadAllBytes(Path.Combine(Sys, "NK.bin")));
        Assert.True(File.Exists(Path.Combine(Sys, "CP60Flag.111")));
        Assert.Equal(100, Ctl<ProgressBar>("update_progressBar").Value);
        // The cold boot starts asynchronously after the copy, so the test waits for its single log
        // line.
        WaitFor(() => Count("Started Unlock.exe COLDBOOT") == 1);
    }

    [Fact]
    public void AnImageOfAnotherDeviceIsRefusedAndNothingIsWritten()
    {
        OsImage("TR97_6.5.2100.97.1 build");                                     // a Taurus (Mobile) image
        Open();
        int boxes = 0;
        // A WinForms timer closes modal boxes while PerformClick is blocked in the box's own
        // message loop, and counts each one it closes.
        var closer = new System.Windows.Forms.Timer { Interval = 200 };
        closer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) { boxes++; f.Close(); }
        };
        closer.Start();
        Ctl<Button>("osButton").PerformClick();
        closer.Stop();

        Assert.Equal(1, boxes);                                                  // "Unavailable Image"
        Assert.True(form.IsDisposed);
        Assert.False(File.Exists(Path.Combine(Sys, "NK.bin")));
        // The pause gives a cold boot that might still start time to reach the log before its
        // absence is asserted.
        Thread.Sleep(500);
        Assert.Equal(0, Count("Started Unlock.exe COLDBOOT"));
    }

    [Fact]
    public void HpUpdateCopiesThePackageToCabAndItsAutoLoaderInstallsIt()
    {
        HpPackage();
        Open();
        Ctl<Button>("hpButton").PerformClick();

        Assert.Equal("cab", File.ReadAllText(Path.Combine(Cab, "Default/app.cab")));
        Assert.True(File.Exists(Path.Combine(Cab, "Default/Version.xml")));
        Assert.True(File.Exists(Path.Combine(Cab, "LoaderBackground.png")));
        // The package's AutoLoader.exe must not end up inside CAB\Default.
        Assert.False(File.Exists(Path.Combine(Cab, "Default/AutoLoader.exe")));
        Assert.Equal("FINISH", Ctl<Label>("msgLabel").Text);
        // \CAB\AutoLoader.exe Direct installs both CABs, then hides the partitions again
        WaitFor(() => Count("Started Unlock.exe UNMOUNT SYSTEM") == 2 && !IsLink("/CAB"), 30);
        // Each CAB must be installed exactly once, in the order the package lists them.
        Assert.Equal(1, Count(@"Started wceload.exe /delete 0 /noui \CAB\Default\app.cab"));
        Assert.Equal(1, Count(@"Started wceload.exe /delete 0 /noui \CAB\Default\lib.cab"));
    }

    [Fact]
    public void FullUpdateWritesOsAndHpThenColdBoots()
    {
        OsImage("CP60_6.0.3122.60.2 build");
        HpPackage();
        Open();
        Ctl<Button>("updateButton").PerformClick();

        Assert.True(File.Exists(Path.Combine(Sys, "NK.bin")));
        Assert.True(File.Exists(Path.Combine(Sys, "CP60Flag.111")));
        Assert.Equal("cab", File.ReadAllText(Path.Combine(Cab, "Default/app.cab")));
        Assert.True(File.Exists(Path.Combine(Cab, "AutoLoader.exe")));
        WaitFor(() => Count("Started Unlock.exe COLDBOOT") == 1);
        Assert.False(File.Exists(Path.Combine(Cab, "Log.txt")));               // the loader's log: not started
    }

    [Fact]
    public void SplashCopiesTheLogoToSystem()
    {
        OsImage("CP60_6.0.3122.60.2 build");
        File.WriteAllBytes(Card_("_TALVAVEL_/OS/VLOGO.bmp"), new byte[] { 66, 77, 1 });
        Open();
        Ctl<Button>("splashButton").PerformClick();

        Assert.Equal(new byte[] { 66, 77, 1 }, File.ReadAllBytes(Path.Combine(Sys, "VLOGO.bmp")));
        Assert.Equal("Update Splash success", Ctl<Label>("titleLabel").Text);
    }

    // CYVATRA mode: a CYVATRA project on the card and the client DLL on the device
    void CyvatraProject()
    {
        Directory.CreateDirectory(Card_("CYVATRA/Settings"));
        File.WriteAllText(Card_("CYVATRA/Settings/Description.xml"),
            "<?xml version=\"1.0\"?><Description><ProjectName>Proj27</ProjectName></Description>");
        // Copies the client library to the device's DLL path and overwrites any copy already
        // there.
        File.Copy(Path.Combine(Device.Root, "stubs/device/build/libCYVATRAClient.so"), "/Windows/CYVATRAClient.dll", true);
    }

    [Fact]
    public void ModeButtonSwitchesBetweenCyvatraAndNormal()
    {
        CyvatraProject();
        OsImage("CP60_6.0.3122.60.2 build");
        try
        {
            Open();
            // With a project and the client DLL present, the form opens in CYVATRA mode, takes the
            // project name from Description.xml and hides the OS button.
            Assert.Equal("CYVATRA:Proj27", Ctl<Label>("titleLabel").Text);
            Assert.True(Ctl<Button>("cyvatraButton").Visible);
            Assert.False(Ctl<Button>("osButton").Visible);

            // The mode button toggles the mode, and its text then names the mode it would switch
            // to.
            Ctl<Button>("modeButton").PerformClick();
            Assert.Equal("Update OS from SD card", Ctl<Label>("titleLabel").Text);
            Assert.Equal("CYVATRA", Ctl<Button>("modeButton").Text);
            Assert.True(Ctl<Button>("osButton").Visible);
            Assert.False(Ctl<Button>("cyvatraButton").Visible);
        }
        finally { File.Delete("/Windows/CYVATRAClient.dll"); }
    }

    [Fact]
    public void CyvatraUpdateCopiesTheProjectAndRunsTheAgentThenCloses()
    {
        CyvatraProject();
        Directory.CreateDirectory(Card_("OEM/File"));
        File.WriteAllText(Card_("OEM/File/a.txt"), "oem");
        try
        {
            Open();
            Ctl<Button>("cyvatraButton").PerformClick();              // returns when the agent has ended

            // The project settings and the OEM files are copied from the card under /USER_DATA.
            Assert.Contains("Proj27", File.ReadAllText("/USER_DATA/CYVATRA/Settings/Description.xml"));
            Assert.Equal("oem", File.ReadAllText("/USER_DATA/OEM/File/a.txt"));
            Assert.Contains("CYVATRAClient SetSettings All", Log());
            Assert.Contains("CYVATRAClient SetSettings -> 0", Log());
            Assert.Equal("Update finish", Ctl<Label>("titleLabel").Text);
            // After the agent ends, the keypad assignment is back to the unlocked value.
            Assert.Equal("998,", Device.Ctl("get", "ButtonAssignment.1B"));
            WaitFor(() => form.IsDisposed);                            // no "CYVATRA Deployment" window left
        }
        finally { File.Delete("/Windows/CYVATRAClient.dll"); }
    }
}
