/*
 * Tests the CYVATRA agent's read verbs through the Agent helper, which runs CYVATRA.exe and reads
 * the XML files it writes under /USER_DATA/CYVATRA. Each test first calls FreshDevice, which
 * resets the device and empties the agent's folders and registry key. The tests cover GetSettings
 * for all groups and for Description, the program list with icons from GetAppInfo, and the folder
 * listings from GetWav and GetProgram. The files each test adds are deleted again.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Win32;
using Xunit;

public class GetSettingsTests
{
    [Fact]
    public void GetAllWritesEveryGroupFromTheDevice()
    {
        Agent.FreshDevice();
        Agent.Run("GetSettings", "All");
        // "All" must produce one file per group, ten in this list.
        foreach (var g in new[] { "Description", "AutoInstallation", "AutoRun", "BarcodeReader", "ButtonAssignment", "ComPortMapping",
                                  "RFIDReader", "Network", "WirelessManager", "SystemSetting" })
            Assert.True(File.Exists(Agent.Settings + g + ".xml"), g);
        var d = Agent.Xml("Description");
        Assert.Equal("CP55", Agent.Val(d, "DeviceName"));
        // ReaderID 3 matches the ReaderModule value FreshDevice sets.
        Assert.Equal("3", Agent.Val(d, "ReaderID"));
        Assert.Equal("30", Agent.Val(Agent.Xml("BarcodeReader"), "DecodeTimeout"));
        Assert.Equal("192.168.10.21", Agent.Val(Agent.Xml("Network"), "IPAddress"));
        Assert.Equal("Scanner", Agent.Xml("ComPortMapping").Descendants("string").First().Value);
        // The scan key is found by its ScanKey text FE; its KeyCode 254 is the same value written
        // in decimal.
        var scan = Agent.Xml("ButtonAssignment").Descendants("ButtonInfo").First(b => Agent.Val(b, "ScanKey") == "FE");
        Assert.Equal("254", Agent.Val(scan, "KeyCode"));
    }

    [Fact]
    public void DescriptionKeepsTheProjectsFlags()
    {
        Agent.FreshDevice();
        // The Description file already holds two project flags before the run, and the run must
        // keep them while adding the device's own fields.
        Agent.Description("AutoRun", "Reboot");
        Agent.Run("GetSettings", "Description");
        var d = Agent.Xml("Description");
        Assert.Equal("true", Agent.Val(d, "AutoRun"));
        Assert.Equal("true", Agent.Val(d, "Reboot"));
        // No RFID reader is set up on the fresh device, so IsExistRFID comes out false.
        Assert.Equal("false", Agent.Val(d, "IsExistRFID"));
    }

    [Fact]
    public void AppInfoListsTheProgramsWithTheirIconsButNotTheSystemOnes()
    {
        Agent.FreshDevice();
        // gwes.exe is written next to the test program so the listing can be seen to leave it out.
        File.WriteAllText("/Windows/CyvTest.exe", "program");
        File.WriteAllText("/Windows/gwes.exe", "system");
        try
        {
            Agent.Run("GetAppInfo");
            string xml = File.ReadAllText(Agent.Root + "AppInfo/AppInfo.xml");
            Assert.Contains("CyvTest.exe</Filename>", xml);
            // The icon path is written in device form with backslashes, although the file lies
            // under the machine's /USER_DATA.
            Assert.Contains(@"\USER_DATA\CYVATRA\AppInfo\Icon\CyvTest.bmp", xml);
            Assert.DoesNotContain("gwes", xml);
            using (var icon = new System.Drawing.Bitmap(Agent.Root + "AppInfo/Icon/CyvTest.bmp"))
                Assert.Equal(16, icon.Width);
        }
        finally
        {
            // The programs are removed in finally so that other tests that list /Windows do not
            // see them.
            File.Delete("/Windows/CyvTest.exe");
            File.Delete("/Windows/gwes.exe");
        }
    }

    [Fact]
    public void WavAndProgramListTheFolderGivenOrTheOneInTheRegistry()
    {
        Agent.FreshDevice();
        // A temporary folder holds one wav and one program, so each verb has exactly one entry to
        // find.
        string dir = Path.Combine(Path.GetTempPath(), "cyvatra-wav");
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "beep.wav"), "");
        File.WriteAllText(Path.Combine(dir, "Tool.exe"), "tool");
        Agent.Run("GetWav", dir);
        Assert.Contains("beep.wav</Filename>", File.ReadAllText(Agent.Settings + "Wav.xml"));

        // started by AutoRun with the command only: the folder comes from GetPath
        Registry.LocalMachine.CreateSubKey(Agent.ClientKey).SetValue("GetPath", dir);
        // GetProgram is run without a folder argument, so the folder must come from the registry
        // value set just before.
        Agent.Run("GetProgram");
        string xml = File.ReadAllText(Agent.Root + "Program/Program.xml");
        Assert.Contains("<Shortcut>Tool.exe</Shortcut>", xml);
        // The program's icon is written as a bitmap named after the program without its extension.
        Assert.True(File.Exists(Agent.Root + "Program/Icon/Tool.bmp"));
    }
}
