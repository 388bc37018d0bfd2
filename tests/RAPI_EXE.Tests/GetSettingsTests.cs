/*
 * These tests run the agent's GetSettings, GetWav and GetProgram verbs through Agent.Run on a
 * fresh device. They check the XML files written under the Settings folder, and Program.xml under
 * the Program folder, against device keys, registry values and the files created in temp folders.
 * The AutoRun test does a round trip: a Get, a Set from the same file, then a second Get that must
 * produce identical XML.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Win32;
using Xunit;

public class GetSettingsTests
{
    [Fact]
    public void GetAllWritesEachGroupWithTheDevicesValues()
    {
        Agent.FreshDevice();
        Device.Ctl("set", "WiFiPower", "0");
        Agent.Run("GetSettings", "All");
        // "All" must write every one of these ten group files; the group name is the assert
        // message so a failure names the missing file.
        foreach (var g in new[] { "Description", "AutoRun", "ComPortMapping", "BarcodeReader", "WiFi", "Network",
                                  "ButtonAssignment", "WirelessManager", "SystemSetting", "RFIDReader" })
            Assert.True(File.Exists(Agent.Settings + g + ".xml"), g);
        var d = Agent.Xml("Description");
        Assert.Equal("CP60", Agent.Val(d, "DeviceName"));
        Assert.Equal("1", Agent.Val(d, "KeypadType"));
        Assert.Equal("true", Agent.Val(d, "IsExistRFID"));
        Assert.Equal("192.168.10.21", Agent.Val(Agent.Xml("Network"), "IPAddress"));
        Assert.Equal("false", Agent.Val(Agent.Xml("WirelessManager"), "WiFi"));
        Assert.Equal("Default", Agent.Val(Agent.Xml("WiFi"), "ProfileName"));
        int batt = (int)Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Control\Power\Timeouts").GetValue("BattSuspendTimeout");
        // BatteryIdleTime is in minutes, from the registry timeout in seconds by integer division.
        // For example, 300 gives "5" and 330 also gives "5".
        Assert.Equal((batt / 60).ToString(), Agent.Val(Agent.Xml("SystemSetting"), "BatteryIdleTime"));
        var scan = Agent.Xml("ButtonAssignment").Descendants("ButtonInfo").First(b => Agent.Val(b, "ButtonID") == "Scan");
        Assert.Equal("FE", Agent.Val(scan, "ScanKey"));
        // The same key appears as hex in ScanKey and as decimal in KeyCode: FE is 254.
        Assert.Equal("254", Agent.Val(scan, "KeyCode"));
        // Wi-Fi power is set back on because it is not restored anywhere else for later tests.
        Device.Ctl("set", "WiFiPower", "1");
    }

    [Fact]
    public void AGetThenASetOfAutoRunGivesBackTheSameEntries()
    {
        Agent.FreshDevice();
        Agent.Run("GetSettings", "AutoRun");
        string got = Agent.Xml("AutoRun").ToString();
        Assert.Contains(@"<FilePath>\Windows\TaskMgr.exe</FilePath>", got);
        Assert.Contains("<Filename>TaskMgr.exe</Filename>", got);

        // The OEM subtree is removed so the Set has to recreate it, including File2 below.
        Registry.LocalMachine.DeleteSubKeyTree(@"Software\TalvaVel\AutoExecution\AutoRun\OEM");
        Agent.Description();
        Agent.Run("SetSettings", "AutoRun", "Invisible");
        Assert.Equal(@"\Program Files\Inventory\Inventory.exe",
            Registry.LocalMachine.OpenSubKey(@"Software\TalvaVel\AutoExecution\AutoRun\OEM\File2").GetValue("Name"));
        // The file is deleted so the second Get writes it fresh; the exact string compare then
        // proves the round trip keeps every entry.
        File.Delete(Agent.Settings + "AutoRun.xml");
        Agent.Run("GetSettings", "AutoRun");
        Assert.Equal(got, Agent.Xml("AutoRun").ToString());
    }

    [Fact]
    public void AWrongGroupIsOnlyLogged()
    {
        Agent.FreshDevice();
        Agent.Run("GetSettings", "FileTransfer");
        // A wrong group writes no file at all, not even Description, and only adds a line to the
        // client log.
        Assert.Empty(Directory.GetFiles(Agent.Settings));
        Assert.Contains("FileTransfer is a wrong command", File.ReadAllText("/USER_DATA/CYVATRA/Log/CYVATRAClient.log"));
    }

    [Fact]
    public void GetWavListsTheWaveFilesOfTheFolderWithTheirPaths()
    {
        Agent.FreshDevice();
        Directory.CreateDirectory("/tmp/rapi-wav/sub");
        File.WriteAllText("/tmp/rapi-wav/beep.wav", "");
        File.WriteAllText("/tmp/rapi-wav/sub/alarm.wav", "");
        File.WriteAllText("/tmp/rapi-wav/readme.txt", "");
        Agent.Run("GetWav", "/tmp/rapi-wav");
        var names = Agent.Xml("Wav").Descendants("Filename").Select(e => e.Value).OrderBy(n => n).ToArray();
        // Only .wav files are listed, subfolders included. The names are sorted because the test
        // does not rely on the agent's order.
        Assert.Equal(new[] { "/tmp/rapi-wav/beep.wav", "/tmp/rapi-wav/sub/alarm.wav" }, names);
    }

    [Fact]
    public void GetProgramListsTheShortcutsWithTheirProgramsIcons()
    {
        Agent.FreshDevice();
        Directory.CreateDirectory("/tmp/rapi-programs/sub");
        File.WriteAllText("/Windows/rapitool.exe", "tool");
        File.WriteAllText("/tmp/rapi-programs/sub/Tool.lnk", @"22#\Windows\rapitool.exe");
        File.WriteAllText("/tmp/rapi-programs/readme.txt", "");
        Agent.Run("GetProgram", "/tmp/rapi-programs");
        var app = System.Xml.Linq.XDocument.Load("/USER_DATA/CYVATRA/Program/Program.xml").Descendants("AppInfo").Single();
        Assert.Equal(@"\Windows\rapitool.exe", app.Element("Filename").Value);
        Assert.Equal("Tool.lnk", app.Element("Shortcut").Value);
        using (var icon = new System.Drawing.Bitmap(Path.GetFullPath(app.Element("IconPath").Value)))
            Assert.Equal(16, icon.Width);
    }

    [Fact]
    public void GetProgramLeavesOutAShortcutWhoseProgramIsGoneAndListsTheOthers()
    {
        Agent.FreshDevice();
        Directory.CreateDirectory("/tmp/rapi-gone/sub");
        File.WriteAllText("/Windows/rapitool.exe", "tool");
        // The gone target is deleted in case a previous run left it, so only Tool.lnk resolves and
        // Single sees exactly one AppInfo.
        File.Delete("/Windows/rapigone.exe");
        File.WriteAllText("/tmp/rapi-gone/Gone.lnk", @"22#\Windows\rapigone.exe");
        File.WriteAllText("/tmp/rapi-gone/sub/Tool.lnk", @"22#\Windows\rapitool.exe");
        Agent.Run("GetProgram", "/tmp/rapi-gone");
        var app = System.Xml.Linq.XDocument.Load("/USER_DATA/CYVATRA/Program/Program.xml").Descendants("AppInfo").Single();
        Assert.Equal("Tool.lnk", app.Element("Shortcut").Value);
        Assert.NotNull(app.Element("IconPath"));
    }
}
