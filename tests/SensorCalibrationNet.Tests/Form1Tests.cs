using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using SensorCalibrationNet;
using Xunit;

/// <summary>
/// xUnit calls Dispose after each test, so the form's close handling runs even when an assertion
/// fails.
/// </summary>
public class Form1Tests : IDisposable
{
    const string CP60_WINCE = "{733fbced-d7f5-46db-99d5-b96a8a7efdb8}";
    Form1 form;

    public Form1Tests()
    {
        foreach (string prefix in new[] { "GSensor", "ECompass", "Gyroscope", "DeviceIdItem2", "ScreenOrientation" })
            Device.Ctl("reset", prefix);
        // Written before any test opens the form.
        Registry.LocalMachine.CreateSubKey("Windows CE Tools").SetValue("Platform", CP60_WINCE);
    }

    public void Dispose()
    {
        if (form != null && !form.IsDisposed) form.Close();
    }

    Form1 Open()
    {
        form = new Form1();
        form.Show();
        Application.DoEvents();
        return form;
    }

    static bool PumpUntil(Func<bool> done, int ms)
    {
        var sw = Stopwatch.StartNew();
        // done() is checked before each pump. With a done() that is always false this is just a
        // pumped delay of ms.
        while (!done() && sw.ElapsedMilliseconds < ms) { Application.DoEvents(); Thread.Sleep(20); }
        return done();
    }

    Button ShowTab(string page, string button)
    {
        Device.Find<TabControl>(form, "tabControl1").SelectedTab = Device.Find<TabPage>(form, page);
        Application.DoEvents();
        return Device.Find<Button>(form, button);
    }

    [Fact]
    public void LocksRotationWhileOpenAndRestoresItAndPowersSensorsOffOnClose()
    {
        Open();
        // While the form is open, rotation is locked, auto-suspend is off, the screen stays at 0
        // and all three sensors are powered.
        Assert.Equal("0", Device.Ctl("get", "GSensorOrientation"));
        Assert.Equal("0", Device.Ctl("get", "GSensorAutoSuspend"));
        Assert.Equal("0", Device.Ctl("get", "ScreenOrientation"));
        Assert.Equal(new[] { "1", "1", "1" }, new[] { "GSensorPower", "ECompassPower", "GyroscopePower" }.Select(k => Device.Ctl("get", k)));

        // Closing a shown modeless form disposes it, so Dispose skips the second Close.
        form.Close();
        Assert.Equal("1", Device.Ctl("get", "GSensorOrientation"));
        Assert.Equal("1", Device.Ctl("get", "GSensorAutoSuspend"));
        Assert.Equal("0", Device.Ctl("get", "ECompassPower"));
        Assert.Equal("0", Device.Ctl("get", "GyroscopePower"));
    }

    [Fact]
    public void OnlyFittedSensorsGetATab()
    {
        // With this item at 0 the e-compass gets no tab and its power is never set, as the log
        // check below shows.
        Device.Ctl("set", "DeviceIdItem24", "0");
        // The mark is taken before Open, so only calls made by this form are checked.
        long mark = Device.LogMark();
        Open();
        var pages = Device.Find<TabControl>(form, "tabControl1").TabPages.Cast<TabPage>().Select(p => p.Name);
        Assert.Equal(new[] { "g_sensor_page", "gyroscope_page" }, pages);
        Assert.DoesNotContain(Device.LogSince(mark), l => l.StartsWith("ECompassPower"));
    }

    [Fact]
    public void GSensorMarkerFollowsTheTilt()
    {
        Device.Ctl("set", "GSensorX", "0.5");
        Device.Ctl("set", "GSensorY", "-0.25");
        Open();
        // 400 ms of pumping lets the tab draw at least one frame from the tilt set above.
        PumpUntil(() => false, 400);

        // the frame the tab draws: where the red marker stands against the centre of the picture
        object tab = typeof(Form1).GetField("m_GSensor", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        var frame = (Bitmap)tab.GetType().GetField("m_MixBackgroundImg", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tab);
        int minX = int.MaxValue, maxX = -1, minY = int.MaxValue, maxY = -1;
        for (int y = 0; y < frame.Height; y++)
            for (int x = 0; x < frame.Width; x++)
            {
                Color c = frame.GetPixel(x, y);
                // Red pixels only. Their bounding box gives the marker's centre, with the midpoint
                // rounded up.
                if (c.R > 200 && c.G < 60 && c.B < 60) { minX = Math.Min(minX, x); maxX = Math.Max(maxX, x); minY = Math.Min(minY, y); maxY = Math.Max(maxY, y); }
            }
        // With radius 70, X 0.5 puts the marker floor(35.0) = 35 px right of centre. Y -0.25 gives
        // -floor(-17.5) = 18 px, and bitmap y grows downward. The ±1 allows for the rounding of
        // the box centre.
        int radius = Screen.PrimaryScreen.Bounds.Width == 480 ? 70 : 35;
        Assert.InRange((minX + maxX + 1) / 2 - frame.Width / 2, (int)Math.Floor(0.5 * radius) - 1, (int)Math.Floor(0.5 * radius) + 1);
        Assert.InRange((minY + maxY + 1) / 2 - frame.Height / 2, -(int)Math.Floor(-0.25 * radius) - 1, -(int)Math.Floor(-0.25 * radius) + 1);
    }

    [Fact]
    public void GSensorCalibrationRunsItsCircleThenFreesTheButton()
    {
        Open();
        long mark = Device.LogMark();
        Button bt = Device.Find<Button>(form, "m_bt_Calibration_gSensor");
        // One click logs one calibration, raises the counter to 1 and disables the button until
        // the circle ends. 8 s allows for the whole run.
        bt.PerformClick();
        Assert.Contains("CalibrateGSensor", Device.LogSince(mark));
        Assert.Equal("1", Device.Ctl("get", "GSensorCalibrations"));
        Assert.False(bt.Enabled);
        Assert.True(PumpUntil(() => bt.Enabled, 8000));
    }

    [Fact]
    public void ECompassStepsStartAndEndOneCalibrationSession()
    {
        Open();
        Button bt = ShowTab("e_compass_page", "m_bt_Calibration_eCompass");
        long mark = Device.LogMark();

        // The first click opens the session and turns the button into "Next".
        bt.PerformClick();
        Assert.Equal(new[] { "CalibrateECompass 1" }, Device.LogSince(mark));
        Assert.Equal("1", Device.Ctl("get", "ECompassCalibrating"));
        Assert.Equal("Next", bt.Text);

        // Middle clicks only step through the session and log nothing.
        bt.PerformClick();
        bt.PerformClick();
        Assert.Equal("1", Device.Ctl("get", "ECompassCalibrating"));
        // Only the last step logs the end, so four clicks give exactly two log lines.
        bt.PerformClick();
        Assert.Equal(new[] { "CalibrateECompass 1", "CalibrateECompass 0" }, Device.LogSince(mark));
        Assert.Equal("0", Device.Ctl("get", "ECompassCalibrating"));
        Assert.Equal("1", Device.Ctl("get", "ECompassCalibrations"));
        Assert.Equal("Calibrate", bt.Text);
        Assert.True(bt.Enabled);
    }

    [Fact]
    public void GyroscopeCalibrationAnimatesThenFreesTheButton()
    {
        Open();
        Button bt = ShowTab("gyroscope_page", "m_bt_Calibration_gyroscope");
        long mark = Device.LogMark();
        bt.PerformClick();
        Assert.Contains("CalibrateGyroscope", Device.LogSince(mark));
        Assert.Equal("1", Device.Ctl("get", "GyroscopeCalibrations"));
        Assert.False(bt.Enabled);
        Assert.True(PumpUntil(() => bt.Enabled, 8000));
    }

    [Fact]
    public void OnlyTheTerminalPassesTheDeviceCheck()
    {
        Assert.True(ShareDLL.Common.IsTalvavelDevice());
        // The constructor does not reset DeviceCode, so the finally below puts it back.
        Device.Ctl("set", "DeviceCode", "OTHER");
        try { Assert.False(ShareDLL.Common.IsTalvavelDevice()); }
        finally { Device.Ctl("reset", "DeviceCode"); }
    }
}
