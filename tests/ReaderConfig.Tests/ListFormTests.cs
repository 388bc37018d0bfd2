// The list screen (ListForm): the start with the reader's state, reader on/off, AIM code ID on/off,
// factory reset, about, the scan test.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ReaderConfig;
using ReaderConfig.UI;
using Xunit;

/// <summary>
/// The constructor resets the Reader device keys, so values set by one test do not carry into the
/// next.
/// </summary>
public class ListFormTests : IDisposable
{
    ListForm form;

    public ListFormTests()
    {
        Device.Ctl("reset", "Reader");
    }

    public void Dispose()
    {
        // Only a started form is closed; Ui.Close handles shutting it down.
        if (form != null) Ui.Close(form);
    }

    [Fact]
    public void StartListsTheReaderStateFromTheDevice()
    {
        Device.Ctl("set", "ReaderActive", "0");
        // In "1,0" the first field is the AIM code ID flag, as the asserts on chk_aim and the "1,"
        // and "0," prefixes show.
        Device.Ctl("set", "Reader.MiscellaneousOption_2D_SE4500", "1,0");
        form = Ui.Start();
        Assert.False(Device.Find<CheckBox>(form, "chk_enable").Checked);
        Assert.True(Ui.F<CheckBox>(form, "chk_aim").Checked);
        // the module is an SE4500 imager: the 2D row and the code ID button are there
        Assert.NotNull(Ui.F<Control>(form, "btn_2D"));
        Assert.True(Ui.F<Control>(form, "btn_codeid").Enabled);
    }

    [Fact]
    public void ReaderOnOffIsWrittenToTheReader()
    {
        form = Ui.Start();
        // The mark limits the log search to lines written after the form started.
        long mark = Device.LogMark();
        // Setting Checked in code fires the change handler, so no tap is needed to reach the
        // reader.
        Device.Find<CheckBox>(form, "chk_enable").Checked = false;
        Assert.Equal("0", Device.Ctl("get", "ReaderActive"));
        Assert.Contains(Device.LogSince(mark), l => l.Contains("SetActiveBcReader 0"));
    }

    [Fact]
    public void AimCodeIdOnOffIsWrittenToTheReader()
    {
        form = Ui.Start();
        var aim = Ui.F<CheckBox>(form, "chk_aim");
        aim.Checked = true;
        Assert.StartsWith("1,", Device.Ctl("get", "Reader.MiscellaneousOption_2D_SE4500"));
        Assert.True(Ui.F<Control>(form, "btn_codeid").Enabled);
        aim.Checked = false;
        Assert.StartsWith("0,", Device.Ctl("get", "Reader.MiscellaneousOption_2D_SE4500"));
    }

    [Fact]
    public void FactoryResetAsksThenResetsAndRereads()
    {
        form = Ui.Start();
        Ui.F<CheckBox>(form, "chk_aim").Checked = true;
        // Answering No must leave the reader untouched, so the AIM flag still starts with "1,".
        Ui.OnMessageBox("No");
        Ui.Menu(form, "mnu_reset");
        Assert.StartsWith("1,", Device.Ctl("get", "Reader.MiscellaneousOption_2D_SE4500"));

        var boxes = Ui.OnMessageBox("Yes", "OK");
        Ui.Menu(form, "mnu_reset");
        // Two boxes appear, the confirmation and the closing notice, and the reset both clears the
        // reader and updates the checkbox.
        Assert.Equal(2, boxes().Length);
        Assert.StartsWith("0,", Device.Ctl("get", "Reader.MiscellaneousOption_2D_SE4500"));
        Assert.False(Ui.F<CheckBox>(form, "chk_aim").Checked);
    }

    [Fact]
    public void AboutShowsTheVersionsAndTheModule()
    {
        form = Ui.Start();
        string dll = null, type = null;
        // The handler is registered before the menu opens the modal About dialog; it closes the
        // dialog itself so Ui.Menu returns.
        Ui.OnDialog<AboutForm>(about =>
        {
            dll = Ui.F<Label>(about, "lbl_dll_ver").Text;
            type = Ui.F<Label>(about, "lbl_type").Text;
            about.Close();
        });
        Ui.Menu(form, "mnu_about");
        Assert.Contains(Device.Ctl("get", "ReaderDllVersion"), dll);
        Assert.Contains("SE4500", type);
    }

    [Fact]
    public void ScanTestShowsAQueuedBarcodeAsOutputAndSavesIt()
    {
        Device.Ctl("set", "Reader.DataOutputSettings.Prefix", "41422e");   // "AB."
        form = Ui.Start();
        string file = Path.Combine(Path.GetTempPath(), "readerconfig-scan-" + Guid.NewGuid().ToString("N"));
        string shown = null;
        Ui.OnDialog<TestScanForm>(test =>
        {
            var text = Ui.F<TextBox>(test, "txt_scan");
            // A barcode is queued while the test dialog is open, and Until waits for it to appear
            // in the text box.
            Device.Ctl("set", "ReaderScan", "CODE39-ABC123");
            Ui.Until(() => text.Text.Contains("ABC123"));
            shown = text.Text;
            Ui.OnFileDialog(file);
            Ui.Menu(test, "mnu_save");
            test.Close();
        });
        Ui.Menu(form, "mnu_test");
        Assert.Contains("AB.CODE39-ABC123", shown);
        // The saved file gets ".txt" added to the path given to the file dialog, and that file is
        // removed afterwards.
        Assert.Contains("AB.CODE39-ABC123", File.ReadAllText(file + ".txt"));
        File.Delete(file + ".txt");
    }
}
