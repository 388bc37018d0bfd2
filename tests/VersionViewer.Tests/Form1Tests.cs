/*
 * Tests Form1's three tabs, each test seeding files in /Windows, registry entries and device file
 * versions, then reading one list view through Rows. Rows builds, shows and closes a fresh form on
 * each call, so a second call sees whatever the test changed in between. Dispose clears the seeded
 * state after each test, because all tests share the same folder and registry.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using VersionViewer;
using Xunit;

// The files of the device are the machine's /Windows (MONO_IOMAP); the tests add their own files
// there, their own registry entries, and file versions in the stand-in's state, and remove them.
public class Form1Tests : IDisposable
{
    /// <summary>
    /// Every entry the tests add under these keys is named with a vvtest prefix, so Dispose can
    /// remove it by name.
    /// </summary>
    const string Svc = @"SOFTWARE\TalvaVel\Service", Cpl = @"SOFTWARE\TalvaVel\CPL";

    /// <summary>
    /// Passing false to DeleteSubKeyTree means a key this test never created is skipped instead of
    /// throwing.
    /// </summary>
    public void Dispose()
    {
        foreach (string f in Directory.GetFiles("/Windows", "vvtest_*")) File.Delete(f);
        Registry.CurrentUser.DeleteSubKeyTree(Svc + @"\vvtest", false);
        Registry.CurrentUser.DeleteSubKeyTree(Svc + @"\vvtest_gone", false);
        Registry.CurrentUser.DeleteSubKeyTree(Cpl + @"\vvtest", false);
        Registry.LocalMachine.DeleteSubKeyTree(@"Drivers\BuiltIn\vvtest", false);
        // battdrvr.dll needs its own delete because its name does not match the vvtest_ pattern
        // above.
        File.Delete("/Windows/battdrvr.dll");
        Device.Ctl("reset", "FileVersion.vvtest");
    }

    /// <summary>
    /// The file holds only two bytes, so its version can only come from Device.Ctl or what the
    /// device already keeps for that name.
    /// </summary>
    static void DeviceFile(string name, string version)
    {
        Directory.CreateDirectory("/Windows");
        File.WriteAllText("/Windows/" + name, "MZ");
        if (version != null) Device.Ctl("set", "FileVersion." + name, version);
    }

    /// name -> version of the rows of a tab's list
    static string[][] Rows(string list)
    {
        var form = new Form1();
        form.Show();
        var rows = Device.Find<ListView>(form, list).Items.Cast<ListViewItem>()
            .Select(i => new[] { i.Text, i.SubItems[1].Text }).ToArray();
        form.Close();
        return rows;
    }

    /// <summary>
    /// Single throws when the name is missing or appears twice, so each lookup also asserts exactly
    /// one row.
    /// </summary>
    static string VersionOf(string[][] rows, string name) { return rows.Single(r => r[0] == name)[1]; }

    [Fact]
    public void DriverTabListsTheBuiltInDriversWithTheirFileVersion()
    {
        DeviceFile("battdrvr.dll", null);   // its version is kept in device.ini
        string[][] rows = Rows("listView1");

        Assert.Equal("2.0.1.5", VersionOf(rows, "battdrvr.dll"));   // the file's version, not the registry's 1.0.2
        Assert.Equal("3.1.0", VersionOf(rows, "wlan.dll"));         // named through C_PATH1/C_DLL1; no file: registry Version
        Assert.Equal("N/A", VersionOf(rows, "keypad.dll"));         // no file, no Version
        RegistryKey builtIn = Registry.LocalMachine.OpenSubKey(@"Drivers\BuiltIn");
        // Subkeys with any C_BuiltIn value are counted, even a value of 0, and those without one
        // are left out.
        Assert.Equal(builtIn.GetSubKeyNames().Count(k => builtIn.OpenSubKey(k).GetValue("C_BuiltIn") != null), rows.Length);
        File.Delete("/Windows/battdrvr.dll");
        // Once the file is gone, the registry Version is shown, so the file's version wins only
        // while the file exists.
        Assert.Equal("1.0.2", VersionOf(Rows("listView1"), "battdrvr.dll"));
    }

    [Fact]
    public void ServiceTabShowsTheFileOrAssemblyVersionOfEachService()
    {
        Directory.CreateDirectory("/Windows");
        string assembly = typeof(FactAttribute).Assembly.Location;
        // Copying the test framework's assembly gives a managed file, so the expected value is its
        // assembly version.
        File.Copy(assembly, "/Windows/vvtest_svc.dll", true);         // a managed file without a version resource
        Registry.CurrentUser.CreateSubKey(Svc + @"\vvtest").SetValue("Path", "vvtest_svc.dll");
        Registry.CurrentUser.CreateSubKey(Svc + @"\vvtest_gone").SetValue("Path", "vvtest_gone.exe");

        string[][] rows = Rows("listView2");
        Assert.Equal(AssemblyName.GetAssemblyName(assembly).Version.ToString(), VersionOf(rows, "vvtest_svc.dll"));
        Assert.Equal("N/A", VersionOf(rows, "vvtest_gone.exe"));   // no such file
        Assert.Contains(rows, r => r[0] == "UpdateAgent.exe");       // seeded

        // The same file now has both versions, and the version resource must replace the assembly
        // version.
        Device.Ctl("set", "FileVersion.vvtest_svc.dll", "4.5.6.7");  // the version resource comes first
        Assert.Equal("4.5.6.7", VersionOf(Rows("listView2"), "vvtest_svc.dll"));
    }

    [Fact]
    public void ControlPanelTabShowsTheVersionOfEachApplet()
    {
        DeviceFile("vvtest_cpl.cpl", "2.3.0.11");
        Registry.CurrentUser.CreateSubKey(Cpl + @"\vvtest").SetValue("File", "vvtest_cpl.cpl");

        string[][] rows = Rows("listView3");
        Assert.Equal("2.3.0.11", VersionOf(rows, "vvtest_cpl.cpl"));
        Assert.Contains(rows, r => r[0] == "BacklightSettingNet.exe");       // seeded
    }

    [Fact]
    public void ADriverWhoseDriverKeyIsGoneIsListedAndTheOtherTabsAreFilled()
    {
        RegistryKey driver = Registry.LocalMachine.CreateSubKey(@"Drivers\BuiltIn\vvtest");
        driver.SetValue("C_BuiltIn", 0);
        // C_PATH1 points at a key that does not exist, and the other drivers and tabs must still
        // be listed.
        driver.SetValue("C_PATH1", @"HKEY_LOCAL_MACHINE\Comm\vvtest_gone");
        driver.SetValue("C_DLL1", "ImagePath");

        Assert.Equal("3.1.0", VersionOf(Rows("listView1"), "wlan.dll"));
        Assert.Contains(Rows("listView3"), r => r[0] == "BacklightSettingNet.exe");
    }
}
