/*
 * Tests the TimeSynchronization program against simulated device values. Each test writes
 * synctime.ini next to the program's assembly and feeds NMEA sentences through GpsNmea. It then
 * checks the clock the program set (LocalTime) and its next scheduled run (the RunAppAtTime
 * entry). Silent runs go through Program.Run. Interactive runs open the TimeSync form, drive its
 * controls by name and pump the message loop with PumpUntil while background work updates the
 * labels. The constructor resets the device values and selects the CP60 series before every test.
 * Dispose closes the form and any dialog left open, so the next test starts with no windows.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using TimeSynchronization;
using Xunit;

public class TimeSyncTests : IDisposable
{
    /// <summary>
    /// The Platform value in the registry selects the device series the program sees; SetSeries
    /// writes one of these two values.
    /// </summary>
    const string CP60_WINCE = "{733fbced-d7f5-46db-99d5-b96a8a7efdb8}";
    const string TAURUS = "{8007c3cf-78a8-44bf-99d0-d26980477a1a}";
    /// <summary>
    /// The program reads synctime.ini from the directory of its own assembly, so the tests write it
    /// there.
    /// </summary>
    static readonly string Ini = Path.Combine(Path.GetDirectoryName(typeof(TimeSync).Assembly.Location), "synctime.ini");
    TimeSync form;

    public TimeSyncTests()
    {
        // "RunAppAtTime." ends with a dot, so a single reset clears every scheduled-run entry.
        foreach (string prefix in new[] { "GpsNmea", "LocalTime", "RunAppAtTime.", "DeviceIdItem7", "DeviceIdItem8" })
            Device.Ctl("reset", prefix);
        SetSeries(CP60_WINCE);
    }

    public void Dispose()
    {
        if (form != null && !form.IsDisposed) form.Close();
        // ToArray copies the collection first, because closing a form removes it from OpenForms
        // during the loop.
        foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Close();
    }

    static void SetSeries(string guid) { Registry.LocalMachine.CreateSubKey("Windows CE Tools").SetValue("Platform", guid); }

    static void WriteIni(string period, params string[] servers)
    {
        // The period line follows its section header, and each server gets a line of its own under
        // the second header.
        File.WriteAllText(Ini, "[SYNC PERIOD]\n" + period + "\n[TIME SERVER]\n" + string.Concat(servers.Select(s => s + "\n")));
    }

    static string[] IniLines() { return File.ReadAllLines(Ini); }

    /// A $GPRMC sentence of the receiver, with its checksum.
    static string Rmc(string time, string status, string date)
    {
        string body = "GPRMC," + time + "," + status + ",2929.8173,N,10557.4505,E,0.58,29.57," + date + ",,";
        // The NMEA checksum is the XOR of every character between "$" and "*", written as two
        // upper-case hex digits, so the body is hashed without the leading "$".
        return "$" + body + "*" + body.Aggregate(0, (c, ch) => c ^ ch).ToString("X2");
    }

    /// The device clock the program should set from a UTC time (the program adds the zone offset).
    static string Local(DateTime utc) { return (utc + TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now)).ToString("yyyy-MM-dd HH:mm:ss.fff"); }

    /// <summary>
    /// The scheduled entry is keyed by the program's executable name.
    /// </summary>
    static string Scheduled() { return Device.Ctl("get", "RunAppAtTime.TimeSynchronization.exe"); }

    static bool PumpUntil(Func<bool> done, int ms)
    {
        var sw = Stopwatch.StartNew();
        // DoEvents lets the form's timers and invoked updates run on this thread while it waits;
        // done() is checked once more at the end so a condition met on the last pass still counts.
        while (!done() && sw.ElapsedMilliseconds < ms) { Application.DoEvents(); Thread.Sleep(20); }
        return done();
    }

    TimeSync Open()
    {
        form = new TimeSync();
        form.Show();
        // Messages queued by showing the form are processed before the test inspects its controls.
        Application.DoEvents();
        return form;
    }

    [Fact]
    public void SilentRunSetsTheClockFromGpsAndSchedulesTheNextRun()
    {
        // With this period line the next run is expected three days ahead.
        WriteIni("2,1,-1", "127.0.0.1");
        // RMC time 034853 and date 211007 decode to 2007-10-21 03:48:53 UTC, which the first
        // assertion expects after the zone offset is added.
        Device.Ctl("set", "GpsNmea", Rmc("034853", "A", "211007"));
        Program.Run("TimeSynchronization.exe");

        Assert.Equal(Local(new DateTime(2007, 10, 21, 3, 48, 53)), Device.Ctl("get", "LocalTime"));
        // Only the date is compared, because the time of day of the schedule depends on when the
        // test runs.
        Assert.StartsWith(DateTime.Now.AddDays(3).ToString("yyyy-MM-dd"), Scheduled());
        Assert.EndsWith("TimeSynchronization.exe", Scheduled());
    }

    [Fact]
    public void OnlyTheTerminalRunsASync()
    {
        WriteIni("2,0,-1");
        Device.Ctl("set", "GpsNmea", Rmc("034853", "A", "211007"));
        // With another device code the program must neither set the clock nor schedule itself. The
        // reset sits in finally, so the code does not carry over to later tests if Run throws.
        Device.Ctl("set", "DeviceCode", "OTHER");
        try { Program.Run("TimeSynchronization.exe"); }
        finally { Device.Ctl("reset", "DeviceCode"); }
        Assert.Equal("", Device.Ctl("get", "LocalTime"));
        Assert.Equal("", Scheduled());
    }

    [Fact]
    public void GpsTabGetsReadyAndItsSyncSetsTheClock()
    {
        WriteIni("0,0,0", "127.0.0.1");
        // A GSA sentence comes before the RMC, and its time has a fraction part; the program has
        // to pick the RMC and read 23:59:59 on 2023-12-31.
        Device.Ctl("set", "GpsNmea", "$GPGSA,A,3,04,05,,09,12,,,24,,,,,2.5,1.3,2.1*39 " + Rmc("235959.000", "A", "311223"));
        Open();
        // Index 1 is the GPS tab; the state label is expected to reach "GPS is ready" only after
        // this tab is selected.
        Device.Find<TabControl>(form, "tabControl").SelectedIndex = 1;
        Label state = Device.Find<Label>(form, "GPSstateLabel");
        // Passing the label text as the message shows the last status if the wait times out.
        Assert.True(PumpUntil(() => state.Text == "GPS is ready", 5000), state.Text);

        Button sync = Device.Find<Button>(form, "GPSSyncButton");
        Assert.True(sync.Enabled);
        sync.PerformClick();
        Label result = Device.Find<Label>(form, "GPSLabel");
        Assert.True(PumpUntil(() => result.Text == "Synchronize with GPS successfully", 5000), result.Text);
        Assert.Equal(Local(new DateTime(2023, 12, 31, 23, 59, 59)), Device.Ctl("get", "LocalTime"));
        // Period index 0 from "0,0,0" gives a next run one day ahead.
        Assert.StartsWith(DateTime.Now.AddDays(1).ToString("yyyy-MM-dd"), Scheduled());
    }

    [Fact]
    public void GpsSentencesWithoutAFixOrWithABadChecksumAreNotUsed()
    {
        WriteIni("0,0,0", "127.0.0.1");
        string bad = Rmc("120000", "A", "010124");
        // The first sentence has status V, and the second is valid except that its checksum is
        // replaced by 00. Neither may be used, so the tab keeps tracking and the sync button stays
        // disabled.
        Device.Ctl("set", "GpsNmea", Rmc("120000", "V", "010124") + " " + bad.Substring(0, bad.Length - 2) + "00");
        Open();
        Device.Find<TabControl>(form, "tabControl").SelectedIndex = 1;
        // With a condition that is never true, PumpUntil just pumps messages for the full 2.5
        // seconds.
        PumpUntil(() => false, 2500);
        Assert.Equal("GPS Tracking...", Device.Find<Label>(form, "GPSstateLabel").Text);
        Assert.False(Device.Find<Button>(form, "GPSSyncButton").Enabled);
    }

    [Fact]
    public void OnTaurusTheGpsTabFollowsTheGpsItem()
    {
        WriteIni("0,0,0", "127.0.0.1");
        SetSeries(TAURUS);
        // On Taurus the tab count depends on these items: item 7 at "0" gives two tabs, and item 7
        // at "1" with item 8 at "0" gives one.
        Device.Ctl("set", "DeviceIdItem7", "0");
        Open();
        Assert.Equal(2, Device.Find<TabControl>(form, "tabControl").TabCount);
        // The first form is closed before Open replaces the form field with a new one.
        form.Close();

        Device.Ctl("set", "DeviceIdItem7", "1");
        Device.Ctl("set", "DeviceIdItem8", "0");
        Open();
        Assert.Equal(1, Device.Find<TabControl>(form, "tabControl").TabCount);
    }

    [Fact]
    public void NewServerIsAddedSelectedAndSaved()
    {
        WriteIni("0,0,0", "127.0.0.1");
        Open();
        Device.Find<Button>(form, "newServerButton").PerformClick();
        // The new-server dialog is found among the open forms by its Name.
        Form input = Application.OpenForms.Cast<Form>().Single(f => f.Name == "inputForm");
        Device.Find<TextBox>(input, "input_text").Text = "localhost";
        Device.Find<Button>(input, "okButton").PerformClick();

        Assert.Equal("localhost", Device.Find<ComboBox>(form, "SNTPComboBox").Text);
        // The server is appended to the list, and the last period field becomes 1, its index in
        // that list.
        Assert.Equal(new[] { "[SYNC PERIOD]", "0,0,1", "[TIME SERVER]", "127.0.0.1", "localhost" }, IniLines());
    }

    [Fact]
    public void PeriodIsScheduledSavedAndReadBackAtTheNextStart()
    {
        WriteIni("0,0,0", "127.0.0.1");
        Open();
        long mark = Device.LogMark();
        // Setting CheckState fires the change handlers. The log then has to show the old schedule
        // cleared before the new one is set a day ahead.
        Device.Find<CheckBox>(form, "SNTPPeriodCheckBox").CheckState = CheckState.Checked; // as a tap does
        Assert.Contains(Device.LogSince(mark), l => l.StartsWith("CeRunAppAtTime") && l.EndsWith("cleared"));
        Assert.StartsWith(DateTime.Now.AddDays(1).ToString("yyyy-MM-dd"), Scheduled());
        Device.Find<ComboBox>(form, "SNTPPeriodComboBox").SelectedIndex = 2;
        Assert.StartsWith(DateTime.Now.AddDays(7).ToString("yyyy-MM-dd"), Scheduled());
        Assert.Equal("1,2,0", IniLines()[1]);
        form.Close();

        // The schedules are cleared so the next start has to read the ini and schedule the run
        // again on its own.
        Device.Ctl("reset", "RunAppAtTime.");
        Open();
        Assert.True(Device.Find<CheckBox>(form, "SNTPPeriodCheckBox").Checked);
        Assert.True(Device.Find<ComboBox>(form, "SNTPPeriodComboBox").Enabled);
        Assert.Equal(2, Device.Find<ComboBox>(form, "SNTPPeriodComboBox").SelectedIndex);
        Assert.StartsWith(DateTime.Now.AddDays(7).ToString("yyyy-MM-dd"), Scheduled());
        Assert.Equal("127.0.0.1", Device.Find<ComboBox>(form, "SNTPComboBox").Text);

        // one period source at a time: GPS takes over from SNTP
        Device.Find<CheckBox>(form, "GPSPeriodCheckBox").CheckState = CheckState.Checked;
        // Checking GPS unchecks SNTP, and the period line changes to the GPS source with the other
        // fields back at 0.
        Assert.False(Device.Find<CheckBox>(form, "SNTPPeriodCheckBox").Checked);
        Assert.Equal("2,0,0", IniLines()[1]);
    }

    [Fact]
    public void SntpSyncNowReportsItsResult()
    {
        // SwPing admits only PlatformID.WinCE, which Mono never reports: the ping before the
        // exchange fails here, so the tab reports that no time came (the exchange is tested below)
        WriteIni("0,0,0", "127.0.0.1");
        Open();
        // The sync button is waited for, since it may be enabled only once the form's setup has
        // run.
        PumpUntil(() => Device.Find<Button>(form, "SNTPSyncButton").Enabled, 2500);
        Device.Find<Button>(form, "SNTPSyncButton").PerformClick();
        Label result = Device.Find<Label>(form, "SNTPLabel");
        // The connecting text appears right after the click, before any exchange is attempted.
        Assert.Equal("Server connect...", result.Text);
        Assert.True(PumpUntil(() => result.Text == "Cannot get time information through SNTP", 5000), result.Text);
        // No time came back, so the clock value stays empty.
        Assert.Equal("", Device.Ctl("get", "LocalTime"));
    }

    [Fact]
    public void SntpClientTakesTheTimeFromTheLoopbackServer()
    {
        // 2024-02-29 12:34:56.500 UTC; its 500 ms becomes the fraction 500 * 2^32 / 1000 =
        // 0x80000000.
        DateTime utc = new DateTime(2024, 2, 29, 12, 34, 56, 500);
        byte[] request = null;
        // The reply server binds loopback on port 123, the standard NTP port.
        using (var server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 123)))
        {
            var serve = new Thread(() =>
            {
                var peer = new IPEndPoint(IPAddress.Any, 0);
                request = server.Receive(ref peer);
                byte[] reply = new byte[48];
                reply[0] = 0x1C; // version 3, server
                // NTP counts seconds from 1900-01-01.
                ulong secs = (ulong)(utc - new DateTime(1900, 1, 1)).TotalSeconds;
                ulong frac = (ulong)utc.Millisecond * 0x100000000UL / 1000;
                // Seconds go to bytes 32 to 35 and the fraction to bytes 36 to 39, most
                // significant byte first.
                for (int i = 0; i < 4; i++)
                {
                    reply[32 + i] = (byte)(secs >> (24 - 8 * i));
                    reply[36 + i] = (byte)(frac >> (24 - 8 * i));
                }
                server.Send(reply, reply.Length, peer);
            });
            serve.Start();

            var client = new SNTPClient();
            // Initialize, sTimeServer and SNTPThread are not public, so reflection drives them in
            // the order the client needs: set up, point at the loopback server, then run the
            // exchange on this thread.
            typeof(SNTPClient).GetMethod("Initialize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(client, null);
            typeof(SNTPClient).GetField("sTimeServer", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(client, "127.0.0.1");
            typeof(SNTPClient).GetMethod("SNTPThread", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(client, null);
            // Join confirms that the server received a request and sent its reply within five
            // seconds.
            Assert.True(serve.Join(5000));
            Assert.Equal(0x1B, request[0]);

            var st = new SYSTEMTIME();
            client.GetSNTPTime(ref st);
            // The client's SYSTEMTIME is turned back into a DateTime and compared with the
            // expected local time to the millisecond.
            DateTime got = new DateTime(st.year, st.month, st.day, st.hour, st.minute, st.second, st.milliseconds);
            Assert.Equal(Local(utc), got.ToString("yyyy-MM-dd HH:mm:ss.fff"));
        }
    }
}
