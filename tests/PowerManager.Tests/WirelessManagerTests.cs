/*
 * These tests drive the WirelessManager form through reflection on its private fields. Each switch
 * is read from an ImageRadioButton's Checked, a tap replays mouse down, mouse up and click, and
 * messages are pumped by polling DoEvents. Radio power comes from Device.Ctl keys, and the WWAN
 * state comes from the LastEquipmentState registry value, where the asserts treat 2 as on and 1 as
 * off. The constructor resets the device keys and sets WWAN to 1 before every test. Message boxes
 * are caught by a UI timer that reads their text and closes them.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using PowerManager;
using Xunit;

public class WirelessManagerTests : IDisposable
{
    const string Ril = @"SOFTWARE\Microsoft\RIL";
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
    /// <summary>
    /// Holds the most recently opened form. Open overwrites it, so tests that open twice close the
    /// first form themselves.
    /// </summary>
    WirelessManager form;

    public WirelessManagerTests()
    {
        foreach (string key in new[] { "WiFiPower", "BTPower", "DevCFG", "GSensor", "ScreenOrientation" }) Device.Ctl("reset", key);
        SetWwan(1);
    }

    public void Dispose()
    {
        if (form != null && !form.IsDisposed) form.Close();
    }

    static void SetWwan(int equipmentState)
    {
        // CreateSubKey opens the key or creates it, so this also works when the RIL key does not
        // exist yet.
        RegistryKey k = Registry.LocalMachine.CreateSubKey(Ril);
        k.SetValue("LastEquipmentState", equipmentState);
        k.Close();
    }

    static object Wwan()
    {
        // The constructor always writes the key first, so OpenSubKey finds it here. A missing
        // value comes back as null, and a present one as a boxed int that Assert.Equal matches
        // against 2 or 1.
        RegistryKey k = Registry.LocalMachine.OpenSubKey(Ril);
        object v = k.GetValue("LastEquipmentState");
        k.Close();
        return v;
    }

    WirelessManager Open()
    {
        form = new WirelessManager();
        form.Show();
        // The form gets 200 ms of message processing after Show so its startup work has run before
        // switches are read.
        Pump(200);
        return form;
    }

    /// <summary>
    /// A name with no matching field makes GetField return null and GetValue then fails. A field
    /// that exists but holds null, as with bt_rb on a Wi-Fi-only device, returns null.
    /// </summary>
    T Field<T>(string name) { return (T)typeof(WirelessManager).GetField(name, Private).GetValue(form); }

    bool On(string name) { return Field<ImageRadioButton>(name).Checked; }

    static void Pump(int ms)
    {
        var sw = Stopwatch.StartNew();
        // Events are processed every 10 ms for the given time, so timer ticks and updates posted
        // to the UI thread run while the test waits.
        while (sw.ElapsedMilliseconds < ms) { Application.DoEvents(); Thread.Sleep(10); }
    }

    /// A finger tap on a switch or button: press, release, click; then the form's worker threads finish.
    void Tap(string name)
    {
        Control c = Field<Control>(name);
        c.Refresh();
        var args = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
        // OnMouseDown and OnMouseUp are protected, so they are invoked through reflection. The
        // call dispatches virtually and reaches the switch's own overrides.
        foreach (string m in new[] { "OnMouseDown", "OnMouseUp" }) typeof(Control).GetMethod(m, Private).Invoke(c, new object[] { args });
        typeof(Control).GetMethod("OnClick", Private).Invoke(c, new object[] { EventArgs.Empty });
        // 300 ms lets the worker threads started by the click finish and post their results back
        // before the test asserts.
        Pump(300);
    }

    /// Runs act and closes the message box it shows; returns the box's text (null when none came up).
    static string MessageBoxOf(Action act)
    {
        string text = null;
        // A WinForms timer ticks on the UI thread while messages are pumped, including inside the
        // modal loop of the box that act shows.
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += delegate
        {
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
            if (box == null) return;
            // The timer stops before the box closes, so a later tick cannot read another form.
            timer.Stop();
            text = (string)box.GetType().GetField("msgbox_text", Private).GetValue(box);
            box.Close();
        };
        timer.Start();
        act();
        // If no box appeared, the timer is stopped here and text stays null.
        timer.Stop();
        return text;
    }

    [Fact]
    public void ShowsASwitchForEachRadioTheDeviceHasWithItsPower()
    {
        Device.Ctl("set", "BTPower", "0");
        SetWwan(2);
        Open();
        Assert.True(On("wifi_rb"));
        Assert.False(On("bt_rb"));
        Assert.True(On("phone_rb"));
        // All is off because one present radio, Bluetooth, is off.
        Assert.False(On("all_rb"));
        form.Close();

        Device.Ctl("set", "DevCFG", "0001000000000000"); // Wi-Fi only
        Open();
        Assert.Null(Field<ImageRadioButton>("bt_rb"));
        Assert.Null(Field<ImageRadioButton>("phone_rb"));
        Assert.True(On("wifi_rb"));
        // With Wi-Fi as the only radio, All follows Wi-Fi alone.
        Assert.True(On("all_rb"));
    }

    [Fact]
    public void TogglingWiFiAndBluetoothSetsThePowerAndShowsItReadBack()
    {
        Device.Ctl("set", "WiFiPower", "1");
        Device.Ctl("set", "BTPower", "0");
        Open();
        // Each tap flips the power, and the switch state must match what is read back from the
        // device.
        Tap("wifi_rb");
        Assert.Equal("0", Device.Ctl("get", "WiFiPower"));
        Assert.False(On("wifi_rb"));
        Tap("bt_rb");
        Assert.Equal("1", Device.Ctl("get", "BTPower"));
        Assert.True(On("bt_rb"));
        Tap("wifi_rb");
        Assert.Equal("1", Device.Ctl("get", "WiFiPower"));
        Assert.True(On("wifi_rb"));
    }

    [Fact]
    public void TogglingWwanSwitchesTheRadioStateInTheRegistry()
    {
        // AddProgram returns the path it created, and the finally block deletes it so later tests
        // run without GPRSConnect.exe.
        string gprsConnect = Device.AddProgram("GPRSConnect.exe");
        try
        {
            Open();
            Assert.False(On("phone_rb"));
            Tap("phone_rb");
            Assert.Equal(2, Wwan());
            Assert.True(On("phone_rb"));
            Tap("phone_rb");
            Assert.Equal(1, Wwan());
            Assert.False(On("phone_rb"));
            form.Close();
        }
        finally { File.Delete(gprsConnect); }

        // without GPRSConnect.exe the switch is cleared and the radio powered down
        SetWwan(2);
        Open();
        Tap("phone_rb");
        Assert.Equal(1, Wwan());
        Assert.False(On("phone_rb"));
    }

    [Fact]
    public void AllSwitchesEveryRadioOnThenOff()
    {
        Device.Ctl("set", "WiFiPower", "0");
        Device.Ctl("set", "BTPower", "1");
        Open();
        Tap("all_rb");
        Assert.Equal("1", Device.Ctl("get", "WiFiPower"));
        Assert.Equal("1", Device.Ctl("get", "BTPower"));
        Assert.Equal(2, Wwan());
        Assert.True(On("wifi_rb") && On("bt_rb") && On("phone_rb") && On("all_rb"));
        Tap("all_rb");
        Assert.Equal("0", Device.Ctl("get", "WiFiPower"));
        Assert.Equal("0", Device.Ctl("get", "BTPower"));
        Assert.Equal(1, Wwan());
        Assert.False(On("wifi_rb") || On("bt_rb") || On("phone_rb") || On("all_rb"));
    }

    [Fact]
    public void AfterAllOffTheSwitchesStillFollowTheRadios()
    {
        Open();
        Tap("all_rb");
        Tap("all_rb");
        Assert.False(On("wifi_rb") || On("phone_rb"));
        Device.Ctl("set", "WiFiPower", "1");
        SetWwan(2);
        // No tap happens here: within the 3.5 s waited, the form must pick up power changes made
        // outside it.
        Pump(3500);
        Assert.True(On("wifi_rb"));
        Assert.True(On("phone_rb"));
    }

    [Fact]
    public void ManagerButtonStartsTheRadiosProgramOrSaysItIsMissing()
    {
        Open();
        // This precondition makes sure the Wi-Fi manager button takes the missing-program branch.
        Assert.False(File.Exists("/Windows/scu.exe"));
        Assert.Equal("Can not find SCU", MessageBoxOf(() => Tap("wifi_btn")));

        string manager = Device.AddProgram("GPRSManager.exe");
        try
        {
            long mark = Device.LogMark();
            Assert.Null(MessageBoxOf(() => Tap("phone_btn")));
            // The log is polled up to 50 times at 100 ms, about 5 s, because the program is
            // started asynchronously.
            for (int i = 0; i < 50 && !Device.LogSince(mark).Contains("Started GPRSManager.exe"); i++) Thread.Sleep(100);
            Assert.Contains("Started GPRSManager.exe", Device.LogSince(mark));
        }
        finally { File.Delete(manager); }
    }

    [Fact]
    public void LocksTheGSensorOrientationWhileOpenAndRestoresItOnClose()
    {
        Device.Ctl("set", "GSensorOrientation", "1");
        Device.Ctl("set", "GSensorAutoSuspend", "1");
        Open();
        Assert.Equal("0", Device.Ctl("get", "GSensorOrientation"));
        Assert.Equal("0", Device.Ctl("get", "GSensorAutoSuspend"));
        // While the form is open the screen orientation reads 0 as well as the two G-sensor keys.
        Assert.Equal("0", Device.Ctl("get", "ScreenOrientation"));
        form.Close();
        Assert.Equal("1", Device.Ctl("get", "GSensorOrientation"));
        Assert.Equal("1", Device.Ctl("get", "GSensorAutoSuspend"));
    }

    [DllImport("coredll")]
    static extern IntPtr SendMessage(IntPtr hwnd, uint msg, IntPtr wparam, IntPtr lparam);

    [Fact]
    public void CloseWwanRequestFromTheConnectionProgramCutsTheWwanPower()
    {
        SetWwan(2);
        Open();
        Assert.True(On("phone_rb"));
        // SendMessage returns only after the form has handled the message, so the registry can be
        // read right away.
        SendMessage(form.Handle, 0x8001, IntPtr.Zero, IntPtr.Zero); // WM_APP, as GPRS-Connect sends it
        Assert.Equal(1, Wwan());
    }

    [Fact]
    public void MissingWwanStateIsReportedAndLeavesTheSwitchOff()
    {
        RegistryKey k = Registry.LocalMachine.CreateSubKey(Ril);
        // Passing false makes DeleteValue not throw when the value is already absent.
        k.DeleteValue("LastEquipmentState", false);
        k.Close();
        // Open runs inside MessageBoxOf because the failure box appears while the form loads.
        Assert.Equal("GetWWANPower fail", MessageBoxOf(() => Open()));
        Assert.False(On("phone_rb"));
    }
}
