/*
 * Runs the device agent in its resident modes and checks the result in the agent log, in device
 * state read through devctl, and in the registry. Each test starts from a fresh device and saves
 * the setting XML before starting the agent with a command. In the first test a second thread
 * plays the client while Run blocks the test thread. The client sends its event codes only after
 * the log shows "Unlock", and it ends with code 9 so that Run can return. Join then waits for that
 * thread before the log is checked.
 */
using System.IO;
using System.Threading;
using Microsoft.Win32;
using Xunit;

public class ResidentTests
{
    /// SetSettings All: the form applies the enabled groups, counts down its result screen, then
    /// stays for the client's commands (event codes) until code 9.
    [Fact]
    public void SetAllRunsTheFormToTheEndThenServesCommands()
    {
        Agent.FreshDevice();
        Agent.Description("Wireless");
        Agent.Save("WirelessManager", System.Xml.Linq.XElement.Parse("<Wireless><WiFi>true</WiFi><Bluetooth>true</Bluetooth><Cellular>false</Cellular></Wireless>"));
        // The client thread waits up to 30 for "Unlock" in the agent log. It then asks for the
        // Network settings with code 28 and waits up to 10 for Network.xml to appear. Code 9 comes
        // last, so Run on the test thread returns only after the requested file has been written.
        var client = new Thread(() =>
        {
            Assert.True(Agent.WaitFor(() => Agent.AgentLog().Contains("Unlock"), 30));
            Agent.Command(28);   // GetSettings Network
            Agent.WaitFor(() => File.Exists(Agent.Settings + "Network.xml"), 10);
            Agent.Command(9);    // close
        });
        client.Start();
        Agent.Run("SetSettings", "All");
        client.Join();
        string log = Agent.AgentLog();
        Assert.Contains("OK<SetSettings WirelessManager>", log);
        Assert.Contains("Deployment Successful!", log);
        Assert.Equal("1", Device.Ctl("get", "BTPower"));
        // The status value under the client key must read 0 once the form has run to its end.
        Assert.Equal(0, Registry.LocalMachine.OpenSubKey(Agent.ClientKey).GetValue("CYVATRAStatus"));
        Assert.True(File.Exists(Agent.Settings + "Network.xml"));
    }

    [Fact]
    public void CleanBootKeepDeploysStartsAutoRunOnceAndSignalsTheBoot()
    {
        Agent.FreshDevice();
        Device.AddProgram("CyvAuto.exe");
        try
        {
            Agent.Description("Wireless");
            Agent.Save("WirelessManager", System.Xml.Linq.XElement.Parse("<Wireless><WiFi>true</WiFi><Bluetooth>true</Bluetooth><Cellular>false</Cellular></Wireless>"));
            Agent.Save("AutoRun", System.Xml.Linq.XElement.Parse(@"<OperationDefinition><FileList><Operation><Number>1</Number><Filename>CyvAuto.exe</Filename><FilePath>\Windows\CyvAuto.exe</FilePath></Operation></FileList></OperationDefinition>"));
            Agent.Run("SetSettings", "AutoRun");
            // The mark is the device log's current length, so LogSince returns only lines written
            // after it. Each phase of the test takes a new mark.
            long mark = Device.LogMark();
            Agent.Run("CleanBootKeep");
            // The program start is polled for up to 5. The boot event line is checked right after,
            // in the same slice of the log.
            Assert.True(Agent.WaitFor(() => System.Array.Exists(Device.LogSince(mark), l => l.StartsWith("Started CyvAuto.exe")), 5));
            Assert.Contains("EventModify CYVATRA_BOOT_WAIT_EVENT SET", Device.LogSince(mark));
            Assert.Equal("1", Device.Ctl("get", "BTPower"));

            // Reboot without a memory card starts the AutoRun list (once more: the boot resets the gate)
            // and signals the boot as well
            mark = Device.LogMark();
            Agent.Run("Reboot");
            // A fixed pause gives the started program time to log. Single then requires exactly
            // one start of CyvAuto.exe after the reboot, not two.
            Thread.Sleep(500);
            Assert.Single(Device.LogSince(mark), l => l.StartsWith("Started CyvAuto.exe"));
            Assert.Contains("EventModify CYVATRA_BOOT_WAIT_EVENT SET", Device.LogSince(mark));
        }
        finally { File.Delete("/Windows/CyvAuto.exe"); }
    }
}
