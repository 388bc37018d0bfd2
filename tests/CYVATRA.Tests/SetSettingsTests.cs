/*
 * Runs each settings group through the agent's SetSettings and GetSettings. SetAndGet edits a
 * group's XML with a callback and returns the XML read back, and the test compares values from it.
 * The matching device calls are then looked for in the device log or the registry. Several tests
 * put the shared device back afterwards: reader module 3, the IP address and port mapping, and the
 * button entries. This is because every test uses the same device, one test at a time.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Win32;
using Xunit;

public class SetSettingsTests
{
    [Fact]
    public void BarcodeReaderIsWrittenToTheReaderAndReadBack()
    {
        Agent.FreshDevice();
        // DecodeTimeout is passed as a number and the rest as strings. All of them are read back
        // as text, so the asserts compare strings such as "45".
        var x = Agent.SetAndGet("BarcodeReader", r =>
        {
            Agent.Set(r, "DecodeTimeout", 45);
            Agent.Set(r, "Code39Enable", "false");
            Agent.Set(r, "Prefix", "0D0A");
            Agent.Set(r, "VibratorEnable", "true");
        });
        Assert.Equal("45", Agent.Val(x, "DecodeTimeout"));
        Assert.Equal("false", Agent.Val(x, "Code39Enable"));
        Assert.Equal("0D0A", Agent.Val(x, "Prefix"));
        Assert.Equal("true", Agent.Val(x, "VibratorEnable"));
    }

    [Fact]
    public void TheOneDimensionalEnginesTakeTheirOwnCalls()
    {
        // Each module value runs on a freshly reset device and must produce its own engine's call.
        foreach (var module in new[] { "4", "9" })   // SE965, SM1
        {
            Agent.FreshDevice();
            Device.Ctl("set", "ReaderModule", module);
            long mark = Device.LogMark();
            var x = Agent.SetAndGet("BarcodeReader", r => { Agent.Set(r, "DecodeTimeout", 25); Agent.Set(r, "Code93Enable", "true"); });
            Assert.Equal("25", Agent.Val(x, "DecodeTimeout"));
            Assert.Equal("true", Agent.Val(x, "Code93Enable"));
            string engine = module == "4" ? "SE965" : "SM1";
            // Enabling Code93 must reach the reader as 1 under the engine's name. For module "9"
            // the line starts with "Reader Code93_1D_SM1=1,".
            Assert.Contains(Device.LogSince(mark), l => l.StartsWith("Reader Code93_1D_" + engine + "=1,"));
        }
        // Module 3 is set back so the tests that follow see that reader.
        Device.Ctl("set", "ReaderModule", "3");
    }

    [Fact]
    public void RadiosNetworkAndComPortsAreAppliedAndReadBack()
    {
        Agent.FreshDevice();
        Assert.Equal("true", Agent.Val(Agent.SetAndGet("WirelessManager", w => Agent.Set(w, "Bluetooth", "true")), "Bluetooth"));
        Assert.Equal("1", Device.Ctl("get", "BTPower"));
        Assert.Equal("10.0.0.7", Agent.Val(Agent.SetAndGet("Network", n => Agent.Set(n, "IPAddress", "10.0.0.7")), "IPAddress"));
        var ports = Agent.SetAndGet("ComPortMapping", c =>
        {
            // The mapping is a list of string elements, one per port by position. Index 4 is the
            // fifth port, which is why UART1's Index becomes 5 in the registry check below.
            var s = c.Descendants("string").ToList();
            s[0].Value = "N/A";
            s[4].Value = "Scanner";
        }).Descendants("string").Select(e => e.Value).ToList();
        Assert.Equal("Scanner", ports[4]);
        Assert.Equal(5, Registry.LocalMachine.OpenSubKey(@"Drivers\BuiltIn\UART1").GetValue("Index"));
        // The IP address and the mapping, with the scanner on the first port, are set back so
        // later tests on the shared device start from them.
        Agent.SetAndGet("Network", n => Agent.Set(n, "IPAddress", "192.168.10.21"));
        Agent.SetAndGet("ComPortMapping", c => { var s = c.Descendants("string").ToList(); s[4].Value = "N/A"; s[0].Value = "Scanner"; });
    }

    [Fact]
    public void ButtonsSystemSettingAndRfidAreAppliedAndReadBack()
    {
        Agent.FreshDevice();
        var keys = Agent.SetAndGet("ButtonAssignment", b =>
            Agent.Set(b.Descendants("ButtonInfo").First(k => Agent.Val(k, "ScanKey") == "FE"), "KeyCode", 65));
        Assert.Equal("65", Agent.Val(keys.Descendants("ButtonInfo").First(k => Agent.Val(k, "ScanKey") == "FE"), "KeyCode"));
        Assert.Equal("true", Agent.Val(Agent.SetAndGet("SystemSetting", s => Agent.Set(s, "Suspend", "true")), "Suspend"));
        Assert.Equal("7", Agent.Val(Agent.SetAndGet("RFIDReader", r => Agent.Set(r, "Timeout", 7)), "Timeout"));
        // Resets the device's "Button." entries so the changed key code does not carry over.
        Device.Ctl("reset", "Button.");
    }

    [Fact]
    public void AutoRunAndInstallationListsGoToTheClientKey()
    {
        Agent.FreshDevice();
        Agent.Save("AutoRun", XElement.Parse(@"<OperationDefinition><FileList><Operation><Number>1</Number><Filename>App.exe</Filename><FilePath>\Program Files\App.exe</FilePath></Operation></FileList><Delay>0</Delay></OperationDefinition>"));
        Agent.Run("SetSettings", "AutoRun");
        // The local copy is deleted before GetSettings, so the file read next can only come from
        // the agent's answer.
        File.Delete(Agent.Settings + "AutoRun.xml");
        Agent.Run("GetSettings", "AutoRun");
        Assert.Equal(@"\Program Files\App.exe", Agent.Val(Agent.Xml("AutoRun"), "FilePath"));

        long mark = Device.LogMark();
        Agent.Save("AutoInstallation", XElement.Parse(@"<ArrayOfInstallation><Installation><Filename>App.cab</Filename><FilePath>\USER_DATA\CAB\App.cab</FilePath></Installation></ArrayOfInstallation>"));
        Agent.Run("SetSettings", "AutoInstallation");
        // The install must run wceload with the CAB's device path, and both must appear on one log
        // line.
        Assert.Contains(Device.LogSince(mark), l => l.Contains("wceload.exe") && l.Contains(@"\USER_DATA\CAB\App.cab"));
        Assert.Contains("Installed [App.cab] Fail", Agent.AgentLog());   // no such CAB on the device
        // Deleted again so the read-back list can only come from GetSettings.
        File.Delete(Agent.Settings + "AutoInstallation.xml");
        Agent.Run("GetSettings", "AutoInstallation");
        Assert.Equal("App.cab", Agent.Val(Agent.Xml("AutoInstallation"), "Filename"));
    }

    [Fact]
    public void TimeSyncSetsTheClockOnlyWithADescription()
    {
        Agent.FreshDevice();
        long mark = Device.LogMark();
        Agent.Run("SetSettings", "TimeSync");
        // With no saved Description, no SetLocalTime is logged. The same mark is kept, so the
        // second check also covers the first run.
        Assert.DoesNotContain(Device.LogSince(mark), l => l.StartsWith("SetLocalTime"));
        Agent.Save("Description", XElement.Parse("<Description><TimeSync>true</TimeSync><SyncValue>2030-01-02 03:04:05</SyncValue></Description>"));
        Agent.Run("SetSettings", "TimeSync");
        // The sync value is logged with milliseconds added: 2030-01-02 03:04:05 becomes 2030-01-02
        // 03:04:05.000.
        Assert.Contains("SetLocalTime 2030-01-02 03:04:05.000", Device.LogSince(mark));
    }
}
