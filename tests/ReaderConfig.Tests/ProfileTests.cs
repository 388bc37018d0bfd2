// User profiles (UserProfileForm from the list's menu): save the reader's settings under a name,
// load and apply one, delete, export and import the files.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ReaderConfig;
using ReaderConfig.UI;
using Xunit;

public class ProfileTests : IDisposable
{
    /// <summary>
    /// Main list form, opened fresh for each test and closed in Dispose.
    /// </summary>
    ListForm form;
    /// <summary>
    /// A random eight-character suffix keeps this test's profile files apart from any others in the
    /// shared profile folder.
    /// </summary>
    readonly string name = "test-" + Guid.NewGuid().ToString("N").Substring(0, 8);

    public ProfileTests()
    {
        Device.Ctl("reset", "Reader");
        form = Ui.Start();
    }

    public void Dispose()
    {
        Ui.Close(form);
        // Deleting by the name prefix removes every profile the test saved or imported there, both
        // name.xml and the imported name-copy file.
        foreach (string f in Directory.GetFiles(Path.GetFullPath(Info.UserProfilePath), name + "*")) File.Delete(f);
    }

    /// Opens the profile screen from the menu and works it while it is shown.
    void Profiles(Action<UserProfileForm> work)
    {
        // An exception thrown inside work is caught in the dialog handler. The profile form is
        // closed so the dialog ends, and the exception is rethrown here so the test fails with the
        // original error.
        Exception failure = null;
        Ui.OnDialog<UserProfileForm>(f => { try { work(f); } catch (Exception e) { failure = e; f.Close(); } });
        Ui.Menu(form, "mnu_userprofile");
        if (failure != null) throw failure;
    }

    void Save(UserProfileForm profiles, string profile)
    {
        // The name dialog is answered with the profile name and applied. This answer is set up
        // before btnSave is pressed, because pressing it brings up that dialog.
        Ui.OnDialog<InputForm>(input => { Ui.F<TextBox>(input, "txt_name").Text = profile; Ui.Menu(input, "mnu_apply"); });
        Ui.Press(profiles, "toolBarMain", "btnSave");
    }

    [Fact]
    public void ASavedProfileBringsTheSettingsBackAfterAReset()
    {
        // These values are set before saving. After the reset and the load, Code11 and Symbologies
        // must match exactly and DataOutputSettings in its first five fields; the sixth field, 59,
        // is not compared.
        Device.Ctl("set", "Reader.Code11_2D_SE4500", "1,2,1,6,12");
        Device.Ctl("set", "Reader.Symbologies_2D_SE4500", "1,0,0,1,0,0,1,0,0,1,1,0");
        Device.Ctl("set", "Reader.DataOutputSettings", "3,2,2,1,0,59");
        Device.Ctl("set", "Reader.UserPreferences_2D_SE4500", "50,10,0");
        // The snapshot is taken after the UserPreferences write, so before holds 50,10,0 together
        // with whatever the other two keys held at that point.
        string[] kept = { "UserPreferences_2D_SE4500", "ImageOptions_2D_SE4500", "Interleaved2Of5_2D_SE4500" };
        string[] before = kept.Select(k => Device.Ctl("get", "Reader." + k)).ToArray();
        // The aim checkbox is also part of what gets saved; it is checked again after the load.
        Ui.F<CheckBox>(form, "chk_aim").Checked = true;
        Profiles(profiles =>
        {
            Save(profiles, name);
            Assert.Contains(name, Ui.F<ListBox>(profiles, "listBoxProfile").Items.Cast<string>());
            Ui.Press(profiles, "toolBarMain", "btnCancel");
        });
        Assert.True(File.Exists(Path.Combine(Info.UserProfilePath, name + ".xml")));

        // The reset is confirmed with Yes and then OK. Code11 starting with 0 afterwards shows the
        // saved values are really gone before the load.
        Ui.OnMessageBox("Yes", "OK");
        Ui.Menu(form, "mnu_reset");
        Assert.StartsWith("0,", Device.Ctl("get", "Reader.Code11_2D_SE4500"));

        // Assert.Single(boxes()) below requires exactly one message box while the profile is
        // loaded.
        var boxes = Ui.OnMessageBox("OK");
        Profiles(profiles =>
        {
            Ui.F<ListBox>(profiles, "listBoxProfile").SelectedItem = name;
            Ui.Press(profiles, "toolBarMain", "btnOK");
        });
        Assert.Single(boxes());
        Assert.Equal("1,2,1,6,12", Device.Ctl("get", "Reader.Code11_2D_SE4500"));
        Assert.Equal("1,0,0,1,0,0,1,0,0,1,1,0", Device.Ctl("get", "Reader.Symbologies_2D_SE4500"));
        Assert.StartsWith("3,2,2,1,0,", Device.Ctl("get", "Reader.DataOutputSettings"));
        // these come back whole, also the values that the profile does not carry
        Assert.Equal(before, kept.Select(k => Device.Ctl("get", "Reader." + k)));
        Assert.True(Ui.F<CheckBox>(form, "chk_aim").Checked);
    }

    [Fact]
    public void AProfileKeepsTheTriggerPulseScanMode()
    {
        // The export goes to the temp folder rather than the profile folder, and finally deletes
        // it whether or not the asserts pass.
        string file = Path.Combine(Path.GetTempPath(), name + ".xml");
        // A third field of 8 is exported, overwritten with 0, and must read 8 again after the
        // import.
        Device.Ctl("set", "Reader.UserPreferences_2D_SE4500", "50,10,8");
        try
        {
            Assert.True(ReaderConfig.Setting.InnerProcess.Export(file));
            Device.Ctl("set", "Reader.UserPreferences_2D_SE4500", "50,10,0");
            Assert.True(ReaderConfig.Setting.InnerProcess.Import(file));
            Assert.Equal("50,10,8", Device.Ctl("get", "Reader.UserPreferences_2D_SE4500"));
        }
        finally { File.Delete(file); }
    }

    [Fact]
    public void ProfilesAreExportedImportedAndDeleted()
    {
        // Target given without an extension; the glob name-copy*.xml with Single below expects
        // exactly one exported file.
        string outside = Path.Combine(Path.GetTempPath(), name + "-copy");
        Profiles(profiles =>
        {
            Save(profiles, name);
            // a name that is taken is refused by the name screen
            var refused = Ui.OnMessageBox("OK");
            Ui.OnDialog<InputForm>(input =>
            {
                Ui.F<TextBox>(input, "txt_name").Text = name;
                Ui.Menu(input, "mnu_apply");
                // The refusal must appear before cancel is chosen, so the duplicate name never
                // leads to a second saved profile.
                Assert.Single(refused());
                Ui.Menu(input, "mnu_cancel");
            });
            Ui.Press(profiles, "toolBarMain", "btnSave");

            Ui.OnFileDialog(outside);
            Ui.OnMessageBox("OK");
            Ui.Press(profiles, "toolBarMain", "btnExport");
            // the program adds ".xml" to the name the file dialog gives
            string exported = Directory.GetFiles(Path.GetTempPath(), name + "-copy*.xml").Single();
            Assert.Contains("<ReaderDefinition", File.ReadAllText(exported));

            // Delete asks for confirmation. Answering Yes lets it remove both the list entry and
            // the file in the profile folder.
            Ui.OnMessageBox("Yes");
            Ui.Press(profiles, "toolBarMain", "btnDel");
            Assert.DoesNotContain(name, Ui.F<ListBox>(profiles, "listBoxProfile").Items.Cast<string>());
            Assert.False(File.Exists(Path.Combine(Info.UserProfilePath, name + ".xml")));

            // The exported file is imported back. Its list name is the file name without .xml,
            // which differs from the deleted name, so the checks below cannot pass on a leftover
            // entry.
            Ui.OnFileDialog(exported);
            Ui.OnMessageBox("OK");
            Ui.Press(profiles, "toolBarMain", "btnImport");
            string imported = Path.GetFileNameWithoutExtension(exported);
            Assert.Contains(imported, Ui.F<ListBox>(profiles, "listBoxProfile").Items.Cast<string>());
            Assert.True(File.Exists(Path.Combine(Info.UserProfilePath, imported + ".xml")));
            Ui.Press(profiles, "toolBarMain", "btnCancel");
        });
        // The exported copy lies in the temp folder, outside the folder Dispose cleans, so it is
        // deleted here.
        foreach (string f in Directory.GetFiles(Path.GetTempPath(), name + "*")) File.Delete(f);
    }

    [Fact]
    public void AnImportThatCannotBeCopiedListsNoProfile()
    {
        // kept holds the real profile path so that finally can restore it for later tests.
        string source = Path.Combine(Path.GetTempPath(), name + ".xml"), kept = Info.UserProfilePath;
        File.WriteAllText(source, "<ReaderDefinition/>");
        // a device whose profile folder is not there yet
        Info.UserProfilePath = Path.Combine(Path.GetTempPath(), name, "user");
        try
        {
            Profiles(profiles =>
            {
                Ui.OnFileDialog(source);
                var boxes = Ui.OnMessageBox("OK");
                Ui.Press(profiles, "toolBarMain", "btnImport");
                Assert.Single(boxes());
                Assert.DoesNotContain(name, Ui.F<ListBox>(profiles, "listBoxProfile").Items.Cast<string>());
                Ui.Press(profiles, "toolBarMain", "btnCancel");
            });
        }
        finally { Info.UserProfilePath = kept; File.Delete(source); }
    }
}
