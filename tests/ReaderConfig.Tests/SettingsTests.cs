// The settings screens opened from the list: the custom AIM code list, scan preferences, data
// output, notification. Each reads the reader on load and writes it on Apply.
using System;
using System.Linq;
using System.Windows.Forms;
using ReaderConfig;
using ReaderConfig.UI;
using Xunit;

public class SettingsTests : IDisposable
{
    ListForm form;

    public SettingsTests()
    {
        Device.Ctl("reset", "Reader");
        form = Ui.Start();
    }

    public void Dispose()
    {
        Ui.Close(form);
    }

    /// Opens a screen from the list with its button, works it while it is shown.
    void Open<T>(string button, Action<T> work) where T : Form
    {
        Exception failure = null;
        Ui.OnDialog<T>(f => { try { work(f); } catch (Exception e) { failure = e; f.Close(); } });
        Ui.F<Button>(form, button).PerformClick();
        if (failure != null) throw failure;
    }

    [Fact]
    public void CustomAimListIsWrittenAsTheCodeIdSet()
    {
        Ui.F<CheckBox>(form, "chk_aim").Checked = true;
        Open<AIMForm>("btn_codeid", aim =>
        {
            Ui.F<ComboBox>(aim, "cbo_mode").SelectedIndex = 1;
            Ui.F<ComboBox>(aim, "cbo_symbology").SelectedIndex = 4;   // Code 128
            Ui.F<ComboBox>(aim, "cbo_char").SelectedIndex = 1;
            Ui.F<Button>(aim, "btn_add").PerformClick();
            Ui.F<ComboBox>(aim, "cbo_symbology").SelectedIndex = 0;   // Codabar
            Ui.F<Button>(aim, "btn_add").PerformClick();
            Ui.Menu(aim, "mnu_apply");
        });
        Assert.Equal("]C1]F0", Device.Ctl("get", "Reader.CustomizeCodeIdSet.Text"));
        Assert.StartsWith("2,", Device.Ctl("get", "Reader.MiscellaneousOption_2D_SE4500"));
        Assert.True(Ui.F<CheckBox>(form, "chk_aim").Checked);
        // opened again, the list is read back from the reader in steps of three
        Open<AIMForm>("btn_codeid", aim =>
        {
            Assert.Equal(new[] { "]C1", "]F0" }, Ui.F<ListBox>(aim, "list_white").Items.Cast<string>());
            Assert.Equal(1, Ui.F<ComboBox>(aim, "cbo_mode").SelectedIndex);
            Ui.Menu(aim, "mnu_cancel");
        });
    }

    [Fact]
    public void ScanPreferencesOfThe2DReaderAreWritten()
    {
        Open<ScanSetting2DForm>("btn_preference", pref =>
        {
            Assert.Equal(2, Ui.F<ComboBox>(pref, "cbo_laser").SelectedIndex);   // 3.0 s from the device
            Ui.F<ComboBox>(pref, "cbo_laser").SelectedIndex = 4;
            Ui.F<ComboBox>(pref, "cbo_mode").SelectedIndex = 0;
            Ui.F<ComboBox>(pref, "cbo_redundancy").SelectedIndex = 3;
            Ui.Menu(pref, "mnu_apply");
        });
        Assert.Equal("50,10,0", Device.Ctl("get", "Reader.UserPreferences_2D_SE4500"));
        Assert.StartsWith("4,", Device.Ctl("get", "Reader.SymbologySecurityLevel_2D_SE4500"));
    }

    [Fact]
    public void DataOutputIsWrittenWithItsAffixesAndDelimiter()
    {
        Open<DataOutputForm>("btn_output", output =>
        {
            Assert.Equal(1, Ui.F<ComboBox>(output, "cbo_key").SelectedIndex);
            Ui.F<ComboBox>(output, "cbo_key").SelectedIndex = 3;
            Ui.F<ComboBox>(output, "cbo_enter").SelectedIndex = 2;
            Ui.F<ComboBox>(output, "cbo_char").SelectedIndex = 2;
            Ui.F<CheckBox>(output, "chk_type").Checked = true;
            Ui.F<ComboBox>(output, "cbo_delimiter").SelectedIndex = 2;
            Assert.True(Ui.F<NumericUpDown>(output, "num_delay").Enabled);
            Ui.F<NumericUpDown>(output, "num_delay").Value = 120;
            // the prefix is picked in the symbol table
            Ui.OnDialog<SymbolForm>(symbols =>
            {
                Ui.Tap(Ui.F<DataGrid>(symbols, "dataGrid1"), 1, 5, 2, 5);   // 0x41 'A', 0x42 'B'
                Ui.Press(symbols, "toolBar1", "BtnOK");
            });
            Ui.F<Button>(output, "btn_prefix").PerformClick();
            Ui.Menu(output, "mnu_apply");
        });
        Assert.Equal("3,2,2,1,0,59", Device.Ctl("get", "Reader.DataOutputSettings"));
        Assert.Equal("4142", Device.Ctl("get", "Reader.DataOutputSettings.Prefix"));
        Assert.Equal("120", Device.Ctl("get", "Reader.DataOutputSetting_Extend.0"));
        // keyboard emulation off switches the other output options off
        Open<DataOutputForm>("btn_output", output =>
        {
            Assert.Equal(3, Ui.F<ComboBox>(output, "cbo_key").SelectedIndex);
            Assert.Equal(2, Ui.F<ComboBox>(output, "cbo_delimiter").SelectedIndex);
            Ui.F<ComboBox>(output, "cbo_key").SelectedIndex = 0;
            Assert.False(Ui.F<ComboBox>(output, "cbo_enter").Enabled);
            Assert.False(Ui.F<NumericUpDown>(output, "num_delay").Enabled);
            Ui.Menu(output, "mnu_cancel");
        });
    }

    [Fact]
    public void NotificationIsWrittenAndAReminderNeedsItsSoundFile()
    {
        Open<NotificationForm>("btn_notification", notify =>
        {
            Ui.F<CheckBox>(notify, "chk_led").Checked = false;
            Ui.F<ComboBox>(notify, "cbo_vibrator").SelectedIndex = 2;
            Ui.F<ComboBox>(notify, "cbo_sound").SelectedIndex = 3;
            var wav = Ui.F<CheckBox>(notify, "chk_wav");
            wav.Checked = true;
            // without a sound file the reminder is refused and the screen stays
            var boxes = Ui.OnMessageBox("OK");
            Ui.Menu(notify, "mnu_apply");
            Assert.Single(boxes());
            Assert.True(notify.Visible);
            Ui.F<TextBox>(notify, "txt_path").Text = @"\Windows\ding.wav";
            Ui.Menu(notify, "mnu_apply");
        });
        Assert.Equal("3,1,2,0", Device.Ctl("get", "Reader.NotificationSettings"));
        Assert.Equal("1", Device.Ctl("get", "Reader.NotificationSound"));
    }
}
