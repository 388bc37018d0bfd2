// The screens that depend on the fitted reader module: the scan preferences of a 1D engine and of
// the EX25, and the start message when no known reader is fitted. The program keeps one reader
// manager (and every form a static copy of it) for its whole run, so each test runs in a fresh
// AppDomain started after the module is set on the stand-in device.
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ReaderConfig;
using ReaderConfig.Setting;
using Xunit;

public class ModuleTests
{
    class Runner : MarshalByRefObject
    {
        public string Run(CrossAppDomainDelegate body)
        {
            try { body(); return null; }
            catch (Exception e) { return e.ToString(); }
        }
    }

    [DllImport("ReaderDll_CE.dll")]
    static extern int InitReader();

    /// Runs body in a fresh AppDomain with the given ReaderModule code on the device.
    static void WithModule(string module, CrossAppDomainDelegate body)
    {
        Device.Ctl("reset", "Reader");
        Device.Ctl("set", "ReaderModule", module);
        var domain = AppDomain.CreateDomain("ReaderModule " + module, null,
            new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
        string failure;
        try
        {
            var runner = (Runner)domain.CreateInstanceAndUnwrap(typeof(Runner).Assembly.FullName, typeof(Runner).FullName);
            failure = runner.Run(body);
        }
        finally
        {
            AppDomain.Unload(domain);
            // the process has one reader DLL: the unloaded manager's DeInitReader ended it for
            // this domain's manager too (other tests scan through it)
            InitReader();
            Device.Ctl("reset", "ReaderModule");
        }
        if (failure != null) throw new Xunit.Sdk.XunitException(failure);
    }

    /// Opens the scan preferences from the list and works them while they are shown.
    static void Preferences<T>(Action<T> work) where T : Form
    {
        ListForm form = Ui.Start();
        Exception failure = null;
        Ui.OnDialog<T>(f => { try { work(f); } catch (Exception e) { failure = e; f.Close(); } });
        Ui.F<Button>(form, "btn_preference").PerformClick();
        form.Close();
        if (failure != null) throw failure;
    }

    [Fact]
    public void ScanPreferencesOfA1DEngineAreWritten()
    {
        WithModule("1", () => Preferences<ScanSetting1DForm>(pref =>   // SE955
        {
            Assert.Equal(2, Ui.F<ComboBox>(pref, "cbo_laser").SelectedIndex);   // 3.0 s from the device
            Assert.Equal(1, Ui.F<ComboBox>(pref, "cbo_angle").SelectedIndex);   // wide (6): SE955 has narrow/wide only
            Ui.F<ComboBox>(pref, "cbo_laser").SelectedIndex = 4;
            Ui.F<ComboBox>(pref, "cbo_redundancy").SelectedIndex = 2;
            Ui.F<ComboBox>(pref, "cbo_angle").SelectedIndex = 0;
            Ui.F<ComboBox>(pref, "cbo_mode").SelectedIndex = 0;
            Ui.F<ComboBox>(pref, "cbo_timeout").SelectedIndex = 1;
            Ui.Menu(pref, "mnu_apply");
        }));
        Assert.Equal("50,5,20,3,0,0,4", Device.Ctl("get", "Reader.UserPreferences_1D_SE955"));
    }

    [Fact]
    public void ScanPreferencesOfTheEX25AreWritten()
    {
        WithModule("7", () => Preferences<ScanSettingEX25Form>(pref =>
        {
            Assert.Equal(1, Ui.F<ComboBox>(pref, "cbo_mode").SelectedIndex);   // scan mode 7 from the device
            Ui.F<ComboBox>(pref, "cbo_mode").SelectedIndex = 0;
            Assert.False(Ui.F<ComboBox>(pref, "cbo_timeout").Enabled);
            Ui.F<ComboBox>(pref, "cbo_timeout").SelectedIndex = 4;
            Ui.F<NumericUpDown>(pref, "numericUpDown1").Value = 20;
            Ui.F<ComboBox>(pref, "cbo_aimmode").SelectedIndex = 2;
            Ui.F<CheckBox>(pref, "chk_enable_center").Checked = true;
            Ui.F<NumericUpDown>(pref, "numericUpDown2").Value = 5;
            Ui.F<CheckBox>(pref, "chk_illumination").Checked = false;
            Ui.F<ComboBox>(pref, "cbo_imagerdecodemode").SelectedIndex = 2;
            Ui.F<ComboBox>(pref, "cbo_searcharea").SelectedIndex = 3;
            Ui.Menu(pref, "mnu_apply");
        }));
        Assert.Equal("50,20,0", Device.Ctl("get", "Reader.UserPreferences_2D_SE4500"));
        Assert.Equal("2", Device.Ctl("get", "Reader.AimMode"));
        Assert.Equal("5,1", Device.Ctl("get", "Reader.CenterDecoding"));
        Assert.StartsWith("1,1,1,0,", Device.Ctl("get", "Reader.ImageOptions_2D_SE4500"));
        Assert.Equal("0,1,2,3", Device.Ctl("get", "Reader.UserPreferences_Extend"));   // illumination off
    }

    [Fact]
    public void WithoutAKnownReaderTheStartSaysSoAndCloses()
    {
        WithModule("0", () =>
        {
            // started as on the device: the list screen tells, and Main returns after the box
            var boxes = Ui.OnMessageBox("OK");
            Assert.Equal(0, Program.Run("ReaderConfig.exe"));
            Assert.Single(boxes());
            Assert.Contains(LanguageSetting.GetInstance().MSG_ReaderUnknown, boxes()[0]);
        });
    }
}
