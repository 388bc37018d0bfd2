/*
 * Runs the RAPI_EXE agent's GetSettings and SetSettings verbs against a simulated device and
 * compares the results. Group settings travel as XML files under Agent.Settings, which Agent.Xml
 * reads and Agent.Save writes. Most tests start from Agent.FreshDevice, edit one group's XML,
 * apply it with SetSettings, then run GetSettings and compare. The device side is checked through
 * Device.Ctl records, the call log and the registry. Agent.Description prepares the description
 * file, naming the groups passed to it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Win32;
using Xunit;

public class SetSettingsTests
{
    /// <summary>
    /// The WiFi.xml fixture is copied from this folder, next to the test assembly.
    /// </summary>
    static string Dir { get { return Path.GetDirectoryName(typeof(SetSettingsTests).Assembly.Location); } }

    static XElement First(XElement x, string item, string key, string value)
    {
        // Returns the first element named item whose child key holds value; First throws when none
        // matches.
        return x.Descendants(item).First(e => Agent.Val(e, key) == value);
    }

    [Fact]
    public void WiFiProfilesGoIntoTheRadioAndAGetReadsThemBack()
    {
        Agent.FreshDevice();
        Agent.Description("WiFi");
        File.Copy(Path.Combine(Dir, "WiFi.xml"), Agent.Settings + "WiFi.xml", true);
        long mark = Device.LogMark();
        Agent.Run("SetSettings", "WiFi", "Invisible");
        // SetSettings is expected to add the Store profile to the radio with these fields, as the
        // log line shows.
        Assert.Contains(Device.LogSince(mark), l => l.StartsWith("SDC AddConfig Store SSID=Store-Net auth=2 eap=1 wep=4"));
        Assert.Equal("Office", Device.Ctl("get", "SDC.Current"));

        Agent.Run("GetSettings", "WiFi");
        var wifi = Agent.Xml("WiFi");
        // GetSettings lists the profiles in this order, Default first.
        Assert.Equal(new[] { "Default", "Office", "Store", "Legacy" }, wifi.Descendants("ProfileName").Select(e => e.Value));
        var office = First(wifi, "ScuProfile", "ProfileName", "Office");
        Assert.Equal("secret-pass-1", Agent.Val(office, "PassPhrase"));
        Assert.Equal("true", Agent.Val(office, "ActiveProfile"));
        Assert.Equal("true", Agent.Val(office, "AutoProfileSelect"));
        Assert.Equal("pw1", Agent.Val(First(wifi, "ScuProfile", "ProfileName", "Store"), "Password"));
        var legacy = First(wifi, "ScuProfile", "ProfileName", "Legacy");
        Assert.Equal("0123456789abcdef0123456789", Agent.Val(legacy, "WebKey2"));
        Assert.Equal("2", Agent.Val(legacy, "TxKey"));
    }

    [Fact]
    public void APackageWithoutDefaultKeepsTheDefaultProfilesAutoProfileBit()
    {
        Agent.FreshDevice();
        Agent.Description("WiFi");
        File.Copy(Path.Combine(Dir, "WiFi.xml"), Agent.Settings + "WiFi.xml", true);
        Agent.Run("SetSettings", "WiFi", "Invisible");
        // Applying the same package twice must leave Default's AutoProfileSelect false, as the
        // read below checks.
        Agent.Run("SetSettings", "WiFi", "Invisible");

        Agent.Run("GetSettings", "WiFi");
        Assert.Equal("false", Agent.Val(First(Agent.Xml("WiFi"), "ScuProfile", "ProfileName", "Default"), "AutoProfileSelect"));
    }

    [Fact]
    public void AChangedDefaultAndAPeapTlsProfileAreAppliedWhileAnotherProfileIsActive()
    {
        Agent.FreshDevice();
        Agent.Description("WiFi");
        File.Copy(Path.Combine(Dir, "WiFi.xml"), Agent.Settings + "WiFi.xml", true);
        Agent.Run("SetSettings", "WiFi", "Invisible");
        Agent.Run("GetSettings", "WiFi");
        var wifi = Agent.Xml("WiFi");
        // The XML read back from the device is edited and saved again, so the second SetSettings
        // applies a change to existing profiles.
        First(wifi, "ScuProfile", "ProfileName", "Default").Element("SSID").Value = "Lobby";
        var store = First(wifi, "ScuProfile", "ProfileName", "Store");
        store.Element("Authentication").Value = "7";
        // SetElementValue adds UserCert if the element is missing.
        store.SetElementValue("UserCert", "clerk.cer");
        Agent.Save("WiFi", wifi);
        Agent.Run("SetSettings", "WiFi", "Invisible");

        Agent.Run("GetSettings", "WiFi");
        wifi = Agent.Xml("WiFi");
        Assert.Equal("Lobby", Agent.Val(First(wifi, "ScuProfile", "ProfileName", "Default"), "SSID"));
        Assert.Equal("clerk.cer", Agent.Val(First(wifi, "ScuProfile", "ProfileName", "Store"), "UserCert"));
    }

    [Fact]
    public void AChangedButtonIsSetAndReadBackAsCustom()
    {
        Agent.FreshDevice();
        Agent.Run("GetSettings", "ButtonAssignment");
        var x = Agent.Xml("ButtonAssignment");
        var scan = First(x, "ButtonInfo", "ButtonID", "Scan");
        scan.Element("KeyFlag").Value = "0";
        scan.Element("KeyCode").Value = "65";
        Agent.Save("ButtonAssignment", x);
        // With no group names, Description is still written before SetSettings runs.
        Agent.Description();
        Agent.Run("SetSettings", "ButtonAssignment", "Invisible");
        // The Scan button's record is key FE, mode 0, with key code 65 and flag 0.
        Assert.Equal("0,65,0,0,", Device.Ctl("get", "Button.FE.0"));

        Agent.Run("GetSettings", "ButtonAssignment");
        scan = First(Agent.Xml("ButtonAssignment"), "ButtonInfo", "ButtonID", "Scan");
        Assert.Equal("65", Agent.Val(scan, "KeyCode"));
        Assert.Equal("Custom", Agent.Val(scan, "ButtonType"));
        // Key code 65 reads back with the name "A" and type Custom.
        Assert.Equal("A", Agent.Val(scan, "CustomName"));
    }

    [Fact]
    public void EachGroupChangesTheDeviceAndAGetReadsTheChangeBack()
    {
        Agent.FreshDevice();
        Agent.Run("GetSettings", "All");
        // Reads the group's XML as GetSettings All left it.
        Func<string, XElement> edit = g => Agent.Xml(g);

        var s = edit("SystemSetting");
        s.Descendants("BatteryIdleTime").First().Value = "5";
        s.Descendants("Portrait").First().Value = "false";
        s.Descendants("Signature").First().Value = "true";
        s.Descendants("UnattendedModeEnable").First().Value = "true";
        Agent.Save("SystemSetting", s);
        var w = edit("WirelessManager");
        w.Element("Bluetooth").Value = "true";
        Agent.Save("WirelessManager", w);
        var c = edit("ComPortMapping");
        var ports = c.Descendants("string").ToList();
        // Every port mapped to Scanner is cleared first, so after the next line only port index 6
        // carries Scanner.
        ports.ForEach(p => { if (p.Value == "Scanner") p.Value = "N/A"; });
        ports[6].Value = "Scanner";
        Agent.Save("ComPortMapping", c);
        var r = edit("RFIDReader");
        r.Descendants("Timeout").First().Value = "5";
        r.Descendants("Prefix").First().Value = "2A";
        Agent.Save("RFIDReader", r);
        var b = edit("BarcodeReader");
        b.Descendants("InterCharacterDelay").First().Value = "250";
        b.Descendants("UpcConvertUpcAToEan13").First().Value = "true";
        Agent.Save("BarcodeReader", b);
        // Cellular data is written from scratch instead of edited.
        Agent.Save("CellularData", XElement.Parse("<ArrayOfCellular><Cellular><EntryName>Data Access</EntryName>" +
            "<UserName>user</UserName><Password>pw</Password><AccessPoint>internet.example</AccessPoint><Domain /></Cellular></ArrayOfCellular>"));

        foreach (var g in new[] { "SystemSetting", "WirelessManager", "ComPortMapping", "RFIDReader", "BarcodeReader", "CellularData" })
        {
            Agent.Run("SetSettings", g, "Invisible");
            // The group's file is deleted before GetSettings, so the read-back comes from the
            // device and not from the edited file.
            File.Delete(Agent.Settings + g + ".xml");
            Agent.Run("GetSettings", g);
        }
        // A BatteryIdleTime of 5 appears as 300 in the registry, 5 × 60.
        Assert.Equal(300, Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Control\Power\Timeouts").GetValue("BattSuspendTimeout"));
        s = Agent.Xml("SystemSetting");
        Assert.Equal("5", Agent.Val(s, "BatteryIdleTime"));
        Assert.Equal("false", Agent.Val(s, "Portrait"));
        Assert.Equal("true", Agent.Val(s, "Signature"));
        Assert.Equal("true", Agent.Val(s, "UnattendedModeEnable"));
        Assert.Equal("1", Device.Ctl("get", "BTPower"));
        Assert.Equal("true", Agent.Val(Agent.Xml("WirelessManager"), "Bluetooth"));
        // Port index 6 in the list is stored as UART1 Index 7, one higher.
        Assert.Equal(7, Registry.LocalMachine.OpenSubKey(@"Drivers\BuiltIn\UART1").GetValue("Index"));
        Assert.Equal("Scanner", Agent.Xml("ComPortMapping").Descendants("string").ElementAt(6).Value);
        Assert.Equal("5", Agent.Val(Agent.Xml("RFIDReader"), "Timeout"));
        Assert.Equal("2A", Agent.Val(Agent.Xml("RFIDReader"), "Prefix"));
        Assert.Equal("250", Agent.Val(Agent.Xml("BarcodeReader"), "InterCharacterDelay"));
        Assert.Equal("true", Agent.Val(Agent.Xml("BarcodeReader"), "UpcConvertUpcAToEan13"));
        Assert.Equal("internet.example", Agent.Val(Agent.Xml("CellularData"), "AccessPoint"));
    }

    [Fact]
    public void TheCustomCodeIdListIsWrittenToTheReaderAndReadBack()
    {
        Agent.FreshDevice();
        Agent.Run("GetSettings", "All");
        var b = Agent.Xml("BarcodeReader");
        b.Descendants("ModifierChar").First().Value = "]C1]F0";
        Agent.Save("BarcodeReader", b);

        Agent.Run("SetSettings", "BarcodeReader", "Invisible");
        // The whole ModifierChar string goes to the reader's CustomizeCodeIdSet unchanged.
        Assert.Equal("]C1]F0", Device.Ctl("get", "Reader.CustomizeCodeIdSet.Text"));
        File.Delete(Agent.Settings + "BarcodeReader.xml");
        Agent.Run("GetSettings", "BarcodeReader");
        Assert.Equal("]C1]F0", Agent.Val(Agent.Xml("BarcodeReader"), "ModifierChar"));
    }

    [Fact]
    public void InstallsTheCabsCopiesTheFilesSetsTheClockAndWritesTheResult()
    {
        Agent.FreshDevice();
        Agent.Description("AutoInstallation", "FileTransfer", "TimeSync");
        var d = Agent.Xml("Description");
        // SyncValue is written with slashes but expected back in LocalTime with dashes.
        d.Add(new XElement("SyncValue", "2026/03/04 05:06:07"));
        Agent.Save("Description", d);
        Agent.Save("AutoInstallation", XElement.Parse(@"<ArrayOfInstallation><Installation><Filename>App.cab</Filename><FilePath>\USER_DATA\CAB\App.cab</FilePath></Installation></ArrayOfInstallation>"));
        Directory.CreateDirectory("/tmp/rapi-ft");
        File.WriteAllText("/tmp/rapi-ft/data.txt", "payload");
        Agent.Save("FileTransfer", XElement.Parse("<ArrayOfTransfer><Transfer><Filename>data.txt</Filename><SourcePath>/tmp/rapi-ft</SourcePath>" +
            "<DestinationPath>/tmp/rapi-ft/out</DestinationPath></Transfer></ArrayOfTransfer>"));
        Directory.CreateDirectory("/USER_DATA/CDSAgent");
        // An empty UpdateResult.txt is placed in the agent folder before the run; it is deleted at
        // the end of the test.
        File.WriteAllText("/USER_DATA/CDSAgent/UpdateResult.txt", "");
        Directory.CreateDirectory("/USER_DATA/CAB");
        File.WriteAllText("/USER_DATA/CAB/App.cab", "cab");
        Device.Ctl("reset", "Installed.");

        Agent.Run("SetSettings", "All", "Invisible");
        // TimeSync runs as a separate SetSettings call after the All run.
        Agent.Run("SetSettings", "TimeSync");
        Assert.Equal("1", Device.Ctl("get", @"Installed.\USER_DATA\CAB\App.cab"));
        Assert.Equal("payload", File.ReadAllText("/tmp/rapi-ft/out/data.txt"));
        Assert.StartsWith("2026-03-04 05:06:07", Device.Ctl("get", "LocalTime"));
        // The install result file reports the package as Package=1.
        Assert.Equal("Package=1", File.ReadAllText("/USER_DATA/CDSAgent/CDSInstallStationResult.txt").Trim());
        File.Delete("/USER_DATA/CDSAgent/UpdateResult.txt");
        File.Delete("/USER_DATA/CAB/App.cab");
    }

    [Fact]
    public void WithoutInvisibleTheFormShowsTheGroupsThatFailed()
    {
        Agent.FreshDevice();
        Agent.Description("WiFi");
        Agent.Refresh();
        // The form is built through reflection from the loaded agent assembly, with the verb and
        // group as its arguments.
        var form = (Form)Activator.CreateInstance(Agent.Asm.GetType("RAPI_EXE.CYVATRADeployment"), new object[] { new[] { "SetSettings", "All" } });
        form.Show();
        var label = Device.Find<Label>(form, "label1");
        // Polls for up to 200 × 20 ms, about 4 seconds, pumping messages so the form can update
        // its label.
        for (int i = 0; i < 200 && label.Text != "Deployment Failed!"; i++) { Application.DoEvents(); Thread.Sleep(20); }
        Assert.Equal("Deployment Failed!", label.Text);
        // The failed group is listed with a dash.
        Assert.Contains("- WiFi", Device.Find<Label>(form, "error_item_lb").Text);
        form.Dispose();
    }

    [Fact]
    public void TheFormEndsOnAnUnknownGroupOrVerb()
    {
        Agent.FreshDevice();
        Agent.Refresh();
        foreach (var args in new[] { new[] { "SetSettings", "Nonsense" }, new[] { "Nonsense" } })
        {
            // A background thread lets the process exit even if the form never closes.
            var run = new Thread(() => Application.Run((Form)Activator.CreateInstance(Agent.Asm.GetType("RAPI_EXE.CYVATRADeployment"), new object[] { args }))) { IsBackground = true };
            run.Start();
            // Waits up to 10 seconds; the failure message names the arguments that hung.
            Assert.True(run.Join(10000), string.Join(" ", args));
        }
    }
}
