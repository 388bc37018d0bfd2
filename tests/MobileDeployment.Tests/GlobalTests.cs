/*
 * Checks that projects survive their saved files. A test creates a project folder, changes its
 * values, saves, releases the loaded state and reads the files back one index at a time, 0 to 21,
 * then compares. A missing file gives -1 and a file that does not parse gives -2. In both cases a
 * default value is left in place, so reading can go on past a bad file.
 */
using System.IO;
using MobileDeployment;
using MobileDeployment.Helper.File;
using Xunit;

public class GlobalTests
{
    [Fact]
    public void ASavedProjectOpensBackWithTheSameValues()
    {
        string folder = Project.New("Warehouse");
        Description d = Project.G.GetDescribe();
        d.OSPath = @"C:\Images\CP60_OS.clp";
        d.UpdateOS = true;
        d.BarcodeReader = d.WiFi = d.TimeSync = d.CustomDefine = true;
        d.SyncValue = "2030/01/02 03:04:05";
        Project.G.GetInstallation().Add(new Installation { Filename = "Inventory.cab", LocalPath = @"C:\Cabs\Inventory.cab" });
        Project.G.GetWireless().WiFi = false;
        Project.Save();
        Assert.True(File.Exists(Path.Combine(folder, "Description.xml")));

        // btn_open: the open worker reads each file back
        Project.G.Release();
        var info = new CopyInfo { OpenPath = folder };
        // Each index from 0 to 21 reads one settings file into the project.
        for (int i = 0; i < 22; i++) Project.G.ReadSettingFile(i, info);

        d = Project.G.GetDescribe();
        Assert.Equal("Warehouse", d.ProjectName);
        Assert.Equal(DeviceModel.TalvaVel_CP60, Project.G.GetModelID());
        Assert.Equal(@"C:\Images\CP60_OS.clp", d.OSPath);
        Assert.True(d.UpdateOS && d.BarcodeReader && d.WiFi && d.TimeSync && d.CustomDefine);
        Assert.Equal("2030/01/02 03:04:05", d.SyncValue);
        Assert.Equal("Inventory.cab", Assert.Single(Project.G.GetInstallation()).Filename);
        Assert.False(Project.G.GetWireless().WiFi);
    }

    [Fact]
    public void AMissingOrDamagedFileFallsBackToTheDefaults()
    {
        string folder = Project.New("Broken");
        Project.G.GetInstallation().Add(new Installation { Filename = "A.cab" });
        Project.Save();
        // A broken AutoInstallation file and a missing WirelessManager file set up the two failure
        // results.
        File.WriteAllText(Path.Combine(folder, "AutoInstallation.xml"), "<not xml");
        File.Delete(Path.Combine(folder, "WirelessManager.xml"));

        var info = new CopyInfo { OpenPath = folder };
        Project.G.ReadSettingFile(Global.XML_DESCRIPTION, info);
        // -2 for a file that exists but does not parse; the installation list is left empty.
        Assert.Equal(-2, Project.G.ReadSettingFile(Global.XML_INSTALLATION, info));
        Assert.Empty(Project.G.GetInstallation());
        // -1 for a missing file; a wireless object is still there.
        Assert.Equal(-1, Project.G.ReadSettingFile(Global.XML_WIRELESS, info));
        Assert.NotNull(Project.G.GetWireless());
    }

    [Fact]
    public void TheFolderIdsOfTheJobsLeadToTheirFolders()
    {
        string folder = Project.New("Routes");
        Assert.Equal(folder, Project.G.GetFolderLocation((int)DeviceLocation.LocalProgram, false));
        // a device path (Path.Combine gives '/' between its last parts under Mono)
        Assert.Equal(@"\USER_DATA\CYVATRA\Settings", Project.G.GetFolderLocation((int)FileSystem.TemporaryUpload, false).Replace('/', '\\'));
        // The TemporaryUpload id and the System folder id lead to the same path.
        Assert.Equal(Project.G.GetFolderLocation(SpecialDirPath.System, false), Project.G.GetFolderLocation((int)FileSystem.TemporaryUpload, false));
        // the partition package is unpacked where the card and device copies read it from
        Assert.Equal(Project.G.GetFolderLocation(1003, false), Project.G.GetFolderLocation((int)FileSystem.TemporaryHF, false));
        // The CAB folder is the same as the HF folder.
        Assert.Equal(Project.G.GetFolderLocation((int)FileSystem.TemporaryHF, false), Project.G.GetFolderLocation((int)FileSystem.TemporaryCAB, false));
        Assert.EndsWith("Languages", Project.G.GetFolderLocation((int)EnumLocation.CYVATRA_APPLOCK, false));
    }

    [Fact]
    public void AnEncryptedProjectOpensBackWithItsDeviceSettings()
    {
        string folder = Project.New("Sealed");
        // With the encrypted flag on, the device settings must still read back: idle time 9 and
        // manual backlight.
        Project.G.GetDescribe().Encryped = true;
        Project.G.GetSettings().Power.BatteryIdleTime = 9;
        Project.G.GetSettings().Backlight.Manual = true;
        Project.Save();

        Project.G.Release();
        var info = new CopyInfo { OpenPath = folder };
        for (int i = 0; i < 22; i++) Project.G.ReadSettingFile(i, info);

        Assert.True(Project.G.GetDescribe().Encryped);
        Assert.Equal(9, Project.G.GetSettings().Power.BatteryIdleTime);
        Assert.True(Project.G.GetSettings().Backlight.Manual);
    }

    [Fact]
    public void AnEmptyRecordFileOpensAsNoRecordsAndTheProjectOpensAgain()
    {
        string folder = Project.New("Records");
        Project.Save();
        // A zero-byte record file must read as no records, and saving again must write a file that
        // reads back the same way.
        File.WriteAllText(Path.Combine(folder, "AppRecord.json"), "");

        var info = new CopyInfo { OpenPath = folder };
        for (int i = 0; i < 22; i++) Project.G.ReadSettingFile(i, info);
        Assert.Empty(Project.G.GetTotalRecord());

        // btn_save, then btn_open again
        Project.Save();
        Project.G.Release();
        for (int i = 0; i < 22; i++) Project.G.ReadSettingFile(i, info);
        Assert.Empty(Project.G.GetTotalRecord());
    }
}
