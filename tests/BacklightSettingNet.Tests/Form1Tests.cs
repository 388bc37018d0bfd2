using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BacklightSettingNet;
using Xunit;

public class Form1Tests : IDisposable
{
    public Form1Tests()
    {
        // xUnit creates a new instance for each test, so this reset runs before every test and
        // values from one test do not carry into the next.
        foreach (string prefix in new[] { "Backlight.", "Keylight.", "LightSensor.", "LCDBrightness", "KeyBrightness" })
            Device.Ctl("reset", prefix);
    }

    public void Dispose()
    {
        // The open forms are copied with ToArray first, because closing a form removes it from
        // Application.OpenForms while it is being enumerated.
        foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Close();
    }

    static Form1 Open()
    {
        var form = new Form1();
        form.Show();
        return form;
    }

    static NumericUpDown Nud(Form f, string name) { return Device.Find<NumericUpDown>(f, name); }
    static CheckBox Check(Form f, string name) { return Device.Find<CheckBox>(f, name); }

    [Fact]
    public void ShowsTheDeviceSettings()
    {
        // These values are set before the form opens, so the assertions show what the form reads
        // on opening.
        Device.Ctl("set", "Backlight.BattTimeout", "30");
        Device.Ctl("set", "Backlight.UseExt", "1");
        Device.Ctl("set", "Backlight.ACLevel", "4");
        Device.Ctl("set", "Keylight.OnKey", "0");
        Device.Ctl("set", "Keylight.ACLevel", "3");
        Device.Ctl("set", "KeyBrightness", "6");
        Device.Ctl("set", "LightSensor.Power", "1");
        Device.Ctl("set", "LightSensor.KeyDark", "5");
        var form = Open();
        Assert.Equal(30, Nud(form, "lcdBattTimeout_nud").Value);
        Assert.True(Check(form, "lcdExtOff_cb").Checked);
        Assert.Equal(4, Nud(form, "lcdExtLV_nud").Value);
        Assert.False(Check(form, "keyBattKey_cb").Checked);
        Assert.Equal(3, Nud(form, "keyExtLV_nud").Value);
        Assert.Equal(6, Nud(form, "keyBrightness_nud").Value);
        // LightSensor.Power 1 selects the sensor radio button instead of manual.
        Assert.True(Device.Find<RadioButton>(form, "sensor_rb").Checked);
        Assert.Equal(5, Nud(form, "keyDark_nud").Value);
        // with the sensor on, its levels are edited, not the manual brightness
        Assert.True(Nud(form, "keyDark_nud").Enabled);
        Assert.False(Nud(form, "lcdBrightness_nud").Enabled);
    }

    [Fact]
    public void AppliesTimeoutsTurnOnAndLevelsPerPowerSource()
    {
        var form = Open();
        Nud(form, "lcdBattTimeout_nud").Value = 45;
        Check(form, "lcdExtOff_cb").Checked = true;
        Check(form, "lcdBattTap_cb").Checked = false;
        Nud(form, "keyExtTimeout_nud").Value = 90;
        Check(form, "keyExtKey_cb").Checked = false;
        Nud(form, "lcdExtLV_nud").Value = 7;
        Nud(form, "keyExtLV_nud").Value = 2;
        long mark = Device.LogMark();
        Device.Find<Button>(form, "apply_btn").PerformClick();

        // The exact text of the logged SetBacklightCTL call is compared: 45 is the battery timeout
        // set above and 7 the external LCD level. A change to any other value the form sends
        // changes this line too.
        Assert.Contains(Device.LogSince(mark), l => l == "SetBacklightCTL 45 1 600 7 0 1 1 1");
        // The keypad settings on external power are not in the logged call; they are read back
        // from the Keylight keys.
        Assert.Equal("90", Device.Ctl("get", "Keylight.ACTimeout"));
        Assert.Equal("0", Device.Ctl("get", "Keylight.ACOnKey"));
        // the keypad level on external power is not in KEYBKLCTL: it must survive the CTL write
        Assert.Equal("2", Device.Ctl("get", "Keylight.ACLevel"));
        form.Close();

        // A newly opened form must show what Apply stored, which proves the values reached the
        // device and were not only kept in the form.
        form = Open();
        Assert.Equal(45, Nud(form, "lcdBattTimeout_nud").Value);
        Assert.False(Check(form, "lcdBattTap_cb").Checked);
        Assert.Equal(7, Nud(form, "lcdExtLV_nud").Value);
        Assert.Equal(2, Nud(form, "keyExtLV_nud").Value);
    }

    [Fact]
    public void SwitchesBetweenManualLevelAndLightSensorBands()
    {
        var form = Open();
        // The sensor bands are applied while the sensor is selected; the keys written are
        // LightSensor.LCDDark and LightSensor.KeySunlight.
        Device.Find<RadioButton>(form, "sensor_rb").Checked = true;
        Nud(form, "lcdDark_nud").Value = 3;
        Nud(form, "keySunlight_nud").Value = 2;
        Device.Find<Button>(form, "apply_btn").PerformClick();
        Assert.Equal("1", Device.Ctl("get", "LightSensor.Power"));
        Assert.Equal("3", Device.Ctl("get", "LightSensor.LCDDark"));
        Assert.Equal("2", Device.Ctl("get", "LightSensor.KeySunlight"));

        // Going back to manual turns the sensor power off and stores the manual level in
        // LCDBrightness.
        Device.Find<RadioButton>(form, "manual_rb").Checked = true;
        Nud(form, "lcdBrightness_nud").Value = 8;
        Device.Find<Button>(form, "apply_btn").PerformClick();
        Assert.Equal("0", Device.Ctl("get", "LightSensor.Power"));
        Assert.Equal("8", Device.Ctl("get", "LCDBrightness"));
        Assert.True(Device.Find<RadioButton>(form, "manual_rb").Checked);
        Assert.Equal(8, Nud(form, "lcdBrightness_nud").Value);
    }

    [Fact]
    public void TextsFollowTheLanguageOfTheDevice()
    {
        // The culture belongs to the thread that runs the tests, so it is restored in finally even
        // when an assertion fails.
        CultureInfo before = Thread.CurrentThread.CurrentCulture;
        try
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("zh-TW");
            var form = Open();
            Assert.Equal("背光設定", form.Text);
            Assert.Equal("套用", Device.Find<Button>(form, "apply_btn").Text);
            Assert.Equal("環境光感應器", Device.Find<RadioButton>(form, "sensor_rb").Text);
            form.Close();

            // a language the file lacks keeps the built-in texts
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            form = Open();
            Assert.Equal("Apply", Device.Find<Button>(form, "apply_btn").Text);
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = before;
        }
    }
}
