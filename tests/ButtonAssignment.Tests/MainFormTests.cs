/*
 * Drives the ButtonAssignment main form through its menus, grids and dialogs against a simulated
 * device. The tests read and write device state as text records with Device.Ctl, for example
 * "Button.A.0" = "0,33,0,0,", and check the call log taken between Device.LogMark and
 * Device.LogSince. Each test builds its form with Start and closes it in Dispose. Before the click
 * that opens a dialog, message box or file dialog, the answer to it is registered through
 * Ui.OnDialog, Ui.OnMessageBox or Ui.OnFileDialog. Tests that switch the product to Taurus change
 * the registry and keypad type first, call ResetProduct, and restore everything in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ButtonAssignment;
using ButtonAssignment.Button;
using ButtonAssignment.ButtonControl.Button;
using ButtonAssignment.ButtonControl.Default;
using ButtonAssignment.ButtonControl.Helper;
using ButtonAssignment.Setting;
using ButtonAssignment.UI;
using ButtonAssignment.UI.DataGridX;
using Microsoft.Win32;
using Xunit;

/// <summary>
/// xUnit creates a new instance for each test and calls Dispose after it, so the constructor and
/// Dispose bracket every test.
/// </summary>
public class MainFormTests : IDisposable
{
    /// <summary>
    /// Stays null until Start; Dispose checks for null so that a test that never started a form
    /// ends cleanly.
    /// </summary>
    MainForm form;

    /// <summary>
    /// Returns the simulated device's key table, G-sensor rotation and keypad mode records to their
    /// defaults so no test sees another test's writes.
    /// </summary>
    public MainFormTests()
    {
        Device.Ctl("reset", "Button.");
        Device.Ctl("reset", "GSensorRotate.");
        Device.Ctl("reset", "KeypadMode.");
    }

    public void Dispose()
    {
        if (form == null) return;
        // muiExit already disposes the form, so Close is called only while it is still open.
        if (!form.IsDisposed) form.Close();
        // the program has one main form per run: the next test's form takes the language events
        LanguageSetting.GetInstance().SettingUpdated -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), form, "language_SettingUpdated");
        // Cleared so a second Dispose call returns at once; the Taurus tests call Dispose in
        // finally and xUnit calls it again afterwards.
        form = null;
    }

    MainForm Start()
    {
        form = new MainForm();
        // Stored in the program's static field so code that reaches the main form through
        // ButtonAssignment.Program._MainForm finds this instance.
        ButtonAssignment.Program._MainForm = form;
        form.Show();
        return form;
    }

    DataGridUserControl Grid(string name) { return Ui.F<DataGridUserControl>(form, name); }

    static ButtonInfo Row(DataGridUserControl grid, EButtonID id)
    {
        // First throws if the grid has no row for the id, so a missing key fails the test at once.
        return grid.GetButtonItemList().Cast<ButtonInfo>().First(b => b.ButtonID == id);
    }

    /// <summary>
    /// PerformClick runs the item's handler synchronously, so the menu's effects are visible on the
    /// next line.
    /// </summary>
    void Menu(string item) { Ui.F<MenuItem>(form, item).PerformClick(); }

    /// Puts the grid's current cell on a key's row and column.
    DataGrid Select(DataGridUserControl grid, EButtonID id, int column)
    {
        var dataGrid = Device.Find<DataGrid>(grid, "dataGrid");
        // The grid's row index is the key's position in GetButtonItemList; FindIndex returns -1
        // when the key is absent.
        int row = grid.GetButtonItemList().Cast<ButtonInfo>().ToList().FindIndex(b => b.ButtonID == id);
        dataGrid.CurrentCell = new DataGridCell(row, column);
        return dataGrid;
    }

    /// Opens the key editor with Enter on the key's row and answers it.
    void Edit(EButtonID id, Action<UpdateButtonForm> answer)
    {
        var dataGrid = Select(Grid("dataGridNormalMode"), id, 1);
        // The answer is registered before the key press because pressing Enter is what opens the
        // editor; after the answer runs, butOK confirms it.
        Ui.OnDialog<UpdateButtonForm>(d => { answer(d); Ui.Press(d, "toolBarMain", "butOK"); });
        // Raises the grid's protected OnKeyPress with a carriage return, the same path as the
        // Enter key.
        Ui.Raise(dataGrid, "OnKeyPress", new KeyPressEventArgs('\r'));
    }

    [Fact]
    public void StartReadsTheKeyTableAndHoldsTheGSensor()
    {
        // Written before Start so the form reads this value when it loads the key table: field two
        // is 33, the PageUp code.
        Device.Ctl("set", "Button.A.0", "0,33,0,0,");   // the Up key posts PageUp
        Start();

        Assert.Equal("Device Setting", Device.Find<Label>(form, "labProfileName").Text);
        // 30 rows in normal mode and 24 in function mode; ResetShowsAndWritesTheDefaults counts
        // writes against the sum, 54.
        Assert.Equal(30, Grid("dataGridNormalMode").Count());
        Assert.Equal(24, Grid("dataGridFunctionMode").Count());
        Assert.Equal(ButtonKey.PageUp, Row(Grid("dataGridNormalMode"), EButtonID.Up).Name);
        Assert.Equal(EButtonType.Custom, Row(Grid("dataGridNormalMode"), EButtonID.Up).ButtonType);
        Assert.Equal(EButtonType.Default, Row(Grid("dataGridNormalMode"), EButtonID.Down).ButtonType);
        Assert.Equal(ButtonKey.F1, Row(Grid("dataGridFunctionMode"), EButtonID.F1).Name);
        Assert.Equal("0", Device.Ctl("get", "GSensorRotate.2"));   // landscape rotation held off
        // On this product the OEM code item exists as a field but is not part of the context menu.
        Assert.False(Ui.F<ContextMenu>(form, "contextMenu").MenuItems.Contains(Ui.F<MenuItem>(form, "muiSendOEMCode")));
    }

    [Fact]
    public void ExitRestoresTheGSensorModes()
    {
        Start();
        Menu("muiExit");
        Assert.True(form.IsDisposed);
        // Exit puts the landscape rotation back to "1" after Start set it to "0".
        Assert.Equal("1", Device.Ctl("get", "GSensorRotate.2"));
    }

    [Fact]
    public void AnEditedKeyIsWrittenAndReadBack()
    {
        Start();
        Edit(EButtonID.Up, d =>
        {
            Device.Find<RadioButton>(d, "radioKeyAssignment").PerformClick();
            Device.Find<ComboBox>(d, "comboKeyAssignment").SelectedItem = ButtonKey.PageUp;
        });
        Assert.Equal(ButtonKey.PageUp, Row(Grid("dataGridNormalMode"), EButtonID.Up).Name);
        Assert.Equal("", Device.Ctl("get", "Button.A.0"));   // written only by the menu

        long mark = Device.LogMark();
        Menu("muiWrite2Device");
        Assert.Equal("0,33,0,0,", Device.Ctl("get", "Button.A.0"));
        // The log line carries the same fields as the stored record: scan key A, mode 0, flag 0,
        // code 33.
        Assert.Contains(Device.LogSince(mark), l => l.StartsWith("SetButtonSettings CID=A mode=0 flag=0 code=33"));

        Device.Ctl("set", "Button.B.0", "0,34,0,0,");   // the device changes: Down posts PageDown
        Menu("muiReadFromDevice");
        // Up keeps PageUp after the reread because it was written to the device first, while Down
        // takes the value changed on the device.
        Assert.Equal(ButtonKey.PageUp, Row(Grid("dataGridNormalMode"), EButtonID.Up).Name);
        Assert.Equal(ButtonKey.PageDown, Row(Grid("dataGridNormalMode"), EButtonID.Down).Name);
    }

    [Fact]
    public void TheEditorsOtherChoicesAreWrittenAsTheDeviceKeepsThem()
    {
        File.WriteAllText(@"\Windows\calc.exe", "");   // the editor takes only a program that exists
        Start();
        Edit(EButtonID.N1, d =>
        {
            Device.Find<RadioButton>(d, "radioLaunchApplication").PerformClick();
            Ui.OnDialog<OpenFileDialogEx>(browse =>   // Browse: the program picked in \Windows
            {
                Device.Find<ComboBox>(browse, "cobFolderList").SelectedItem = "Windows";
                Device.Find<ListView>(browse, "listView").Items.Cast<ListViewItem>().First(i => i.Text == "calc.exe").Selected = true;
                Ui.Press(browse, "toolBarMain", "btnOk");
            });
            Device.Find<Button>(d, "btnBrowseApplication").PerformClick();
        });
        Edit(EButtonID.N2, d =>
        {
            Device.Find<RadioButton>(d, "radioBroadcastEvent").PerformClick();
            Device.Find<TextBox>(d, "txtBroadcastEvent").Text = "ScanEvent1";
        });
        Edit(EButtonID.N3, d =>
        {
            Device.Find<RadioButton>(d, "radioKeyAssignment").PerformClick();
            Device.Find<ComboBox>(d, "comboKeyAssignment").SelectedItem = ButtonKey.UserDefine;
            Device.Find<TextBox>(d, "txtUserDefine").Text = "C0";
        });
        Edit(EButtonID.N4, d =>
        {
            Device.Find<RadioButton>(d, "radioKeyAssignment").PerformClick();
            Device.Find<ComboBox>(d, "comboKeyAssignment").SelectedItem = ButtonKey.Pound;
        });
        Menu("muiWrite2Device");
        // The first field is the button type: 1 for a launched program, with the path in the last
        // field and zero codes.
        Assert.Equal(@"1,0,0,0,\Windows\calc.exe", Device.Ctl("get", "Button.11.0"));
        // Type 2 is a broadcast event, with the event name as text.
        Assert.Equal("2,0,0,0,ScanEvent1", Device.Ctl("get", "Button.12.0"));
        // UserDefine "C0" is read as hex: 0xC0 = 192 becomes the key code.
        Assert.Equal("0,192,0,0,", Device.Ctl("get", "Button.13.0"));
        Assert.Equal("0,51,1,0,", Device.Ctl("get", "Button.19.0"));   // # is Shift+3

        Menu("muiReadFromDevice");
        var grid = Grid("dataGridNormalMode");
        Assert.Equal(@"\Windows\calc.exe", Row(grid, EButtonID.N1).Name);
        // An event row is shown as EVENT(name), and a user-defined key as UserDefine(0x followed
        // by the hex code).
        Assert.Equal("EVENT(ScanEvent1)", Row(grid, EButtonID.N2).Name);
        Assert.Equal("UserDefine(0xC0)", Row(grid, EButtonID.N3).Name);
        Assert.Equal(ButtonKey.Pound, Row(grid, EButtonID.N4).Name);
        // N5 was never edited, so it still shows its default key after the read.
        Assert.Equal(ButtonKey.N5, Row(grid, EButtonID.N5).Name);
    }

    [Fact]
    public void TheBrowserShowsEachProgramsIconListingAfterListing()
    {
        // The process id makes the folder name unique per run, so concurrent runs do not share or
        // delete each other's files.
        string name = "Programs" + System.Diagnostics.Process.GetCurrentProcess().Id;
        Directory.CreateDirectory(@"\USER_DATA\" + name);
        for (int i = 0; i < 30; i++) File.WriteAllText(@"\USER_DATA\" + name + @"\p" + i + ".exe", "program " + i);
        try
        {
            Start();
            int[] icons = null;
            Edit(EButtonID.N1, d =>
            {
                Device.Find<RadioButton>(d, "radioLaunchApplication").PerformClick();
                Ui.OnDialog<OpenFileDialogEx>(browse =>
                {
                    var folders = Device.Find<ComboBox>(browse, "cobFolderList");
                    folders.SelectedItem = "USER_DATA";
                    // Each pass enters the folder and leaves it through "...", so the folder is
                    // listed ten times before the final listing.
                    for (int i = 0; i < 10; i++) { folders.SelectedItem = name; folders.SelectedItem = "..."; }
                    folders.SelectedItem = name;
                    var list = Device.Find<ListView>(browse, "listView");
                    // Collects the image index of each listed program, one per item in list order.
                    icons = list.Items.Cast<ListViewItem>().Select(item => item.ImageIndex).ToArray();
                    list.Items[0].Selected = true;
                    Ui.Press(browse, "toolBarMain", "btnOk");
                });
                Device.Find<Button>(d, "btnBrowseApplication").PerformClick();
            });
            Assert.Equal(30, icons.Length);
            Assert.Equal(30, icons.Distinct().Count());   // each program its own icon, the 11th time too
        }
        finally
        {
            Directory.Delete(@"\USER_DATA\" + name, true);
        }
    }

    [Fact]
    public void ResetShowsAndWritesTheDefaults()
    {
        // Starts from a locked A key: the last numeric field is 1.
        Device.Ctl("set", "Button.A.0", "0,33,0,1,");
        Start();
        long mark = Device.LogMark();
        Menu("muiRest2Default");
        Assert.Equal("Default Setting", Device.Find<Label>(form, "labProfileName").Text);
        Assert.Equal(ButtonKey.Up, Row(Grid("dataGridNormalMode"), EButtonID.Up).Name);
        // The reset writes Up's default code 38 with the lock flag cleared.
        Assert.Equal("0,38,0,0,", Device.Ctl("get", "Button.A.0"));
        // 30 normal-mode plus 24 function-mode keys give 54 SetButtonSettings calls.
        Assert.Equal(54, Device.LogSince(mark).Count(l => l.StartsWith("SetButtonSettings")));
    }

    [Fact]
    public void LockingAKeyLocksItInBothModes()
    {
        Start();
        var dataGrid = Select(Grid("dataGridNormalMode"), EButtonID.Up, 2);   // the Enabled column
        // A click on the Enabled column of the current cell toggles the key's lock.
        Ui.Raise(dataGrid, "OnClick", EventArgs.Empty);
        // A locked key shows None in the grid, but the write below still sends its code 38.
        Assert.Equal(ButtonKey.None, Row(Grid("dataGridNormalMode"), EButtonID.Up).Name);
        Assert.True(Row(Grid("dataGridFunctionMode"), EButtonID.PageUp).KeyLock);   // the same key, Fn mode

        Menu("muiWrite2Device");
        // The lock flag is the last numeric field and is set in both mode records: A.0 keeps 38
        // and A.1 keeps PageUp 33.
        Assert.Equal("0,38,0,1,", Device.Ctl("get", "Button.A.0"));
        Assert.Equal("0,33,0,1,", Device.Ctl("get", "Button.A.1"));

        Select(Grid("dataGridNormalMode"), EButtonID.Up, 2);
        // Select moved the current cell of the same DataGrid, so the earlier dataGrid reference
        // still receives the click.
        Ui.Raise(dataGrid, "OnClick", EventArgs.Empty);   // unlock
        Menu("muiWrite2Device");
        Assert.Equal("0,38,0,0,", Device.Ctl("get", "Button.A.0"));
    }

    [Fact]
    public void AKeyTakesAllOfTheEditAppliedToIt()
    {
        Start();
        var grid = Grid("dataGridNormalMode");
        // Applied straight through UpdateButtonItem, bypassing the editor dialog.
        grid.UpdateButtonItem(new ButtonInfo { ButtonID = EButtonID.Up, ScanKey = "A", ButtonType = EButtonType.Custom,
            CustomName = ButtonKey.UserDefine, UserDefine = "C0" });
        Assert.Equal("UserDefine(0xC0)", Row(grid, EButtonID.Up).Name);

        Row(grid, EButtonID.Down).ChangeLockeState();   // an edit applied to a locked key unlocks it
        grid.UpdateButtonItem(new ButtonInfo { ButtonID = EButtonID.Down, ScanKey = "B", ButtonType = EButtonType.LaunchApplication,
            LaunchApplication = @"\Windows\calc.exe" });
        Assert.Equal(EButtonType.LaunchApplication, Row(grid, EButtonID.Down).ButtonType);
        Assert.Equal(@"\Windows\calc.exe", Row(grid, EButtonID.Down).Name);

        Menu("muiWrite2Device");
        Assert.Equal("0,192,0,0,", Device.Ctl("get", "Button.A.0"));
        Assert.Equal(@"1,0,0,0,\Windows\calc.exe", Device.Ctl("get", "Button.B.0"));
    }

    [Fact]
    public void ASavedProfileLoadsBackAndRefreshes()
    {
        // Any Work profile left from an earlier run is removed so the save below creates the file
        // anew.
        string path = ButtonSettingControl.GetUserProfilePathName("Work");
        if (File.Exists(path)) File.Delete(path);
        Device.Ctl("set", "Button.A.0", "0,33,0,0,");
        Start();

        // The name dialog opened by the toolbar's OK button receives "Work" and is confirmed.
        Ui.OnDialog<UpdateUserProfileNameForm>(d => { d.txtNewProfileName.Text = "Work"; Ui.Press(d, "toolBarMain", "btnOK"); });
        Ui.Press(form, "toolBarMain", "btnOK");
        Assert.True(File.Exists(path));
        Assert.Equal("Work", Device.Find<Label>(form, "labProfileName").Text);

        Device.Ctl("reset", "Button.");
        // The device now holds defaults, so Up reads back as Up while the saved profile still
        // keeps PageUp.
        Menu("muiReadFromDevice");
        Assert.Equal(ButtonKey.Up, Row(Grid("dataGridNormalMode"), EButtonID.Up).Name);

        Ui.OnDialog<UserProfileForm>(d =>
        {
            Assert.Contains("Work", Device.Find<ListBox>(d, "listBoxProfile").Items.Cast<string>());
            Device.Find<ListBox>(d, "listBoxProfile").SelectedItem = "Work";
            Ui.Press(d, "toolBarMain", "btnOK");
        });
        Menu("muiUserProfile");
        Assert.Equal("Work", Device.Find<Label>(form, "labProfileName").Text);
        // Loading the profile replaces the grid with the saved keys: Up is PageUp again.
        Assert.Equal(ButtonKey.PageUp, Row(Grid("dataGridNormalMode"), EButtonID.Up).Name);

        Row(Grid("dataGridNormalMode"), EButtonID.Up).ChangeLockeState();
        Ui.Press(form, "toolBarMain", "btnRefresh");   // reloads the named profile
        // Refresh reloads the named profile, so the lock toggled just before is gone.
        Assert.False(Row(Grid("dataGridNormalMode"), EButtonID.Up).KeyLock);
        Assert.Equal(ButtonKey.PageUp, Row(Grid("dataGridNormalMode"), EButtonID.Up).Name);
    }

    [Fact]
    public void ProfilesAreExportedDeletedAndImported()
    {
        // Uses the DEVICE_DATA environment variable when it is set, otherwise /tmp/device.
        string dir = Path.Combine(Environment.GetEnvironmentVariable("DEVICE_DATA") ?? "/tmp/device", "profiles");
        Directory.CreateDirectory(dir);
        foreach (string f in Directory.GetFiles(dir)) File.Delete(f);
        // Clears both profile names so Exists checks below depend only on this test.
        foreach (string name in new[] { "Work", "Home" }) File.Delete(ButtonSettingControl.GetUserProfilePathName(name));
        Start();
        var control = ButtonSettingControl.GetInstance();
        control.SaveUserProfile(Grid("dataGridNormalMode").GetButtonItemList().Cast<ButtonInfo>().ToList(), null, "Work");
        File.WriteAllText(Path.Combine(dir, "Bad.xml"),   // a Taurus profile: refused on this CP60
            File.ReadAllText(ButtonSettingControl.GetUserProfilePathName("Work")).Replace("<ProductID>8</ProductID>", "<ProductID>11</ProductID>"));

        Ui.OnDialog<UserProfileForm>(d =>
        {
            var list = Device.Find<ListBox>(d, "listBoxProfile");
            list.SelectedItem = "Work";
            // Export opens a file dialog; it is answered with Home.xml, so Work is exported under
            // a new name.
            Ui.OnFileDialog(Path.Combine(dir, "Home.xml"));
            Ui.Press(d, "toolBarMain", "btnExport");
            Assert.True(File.Exists(Path.Combine(dir, "Home.xml")));

            // Deletion asks for confirmation, answered Yes.
            Ui.OnMessageBox("Yes");
            Ui.Press(d, "toolBarMain", "btnDel");
            Assert.DoesNotContain("Work", list.Items.Cast<string>());
            Assert.False(control.Exists("Work"));

            Ui.OnFileDialog(Path.Combine(dir, "Home.xml"));
            Ui.Press(d, "toolBarMain", "btnImport");
            Assert.Contains("Home", list.Items.Cast<string>());

            Ui.OnFileDialog(Path.Combine(dir, "Bad.xml"));
            Ui.OnMessageBox("OK");   // keypad type / product do not match
            Ui.Press(d, "toolBarMain", "btnImport");
            Assert.DoesNotContain("Bad", list.Items.Cast<string>());
            // Cancel closes the profile form; the handler above runs only when muiUserProfile
            // opens it.
            Ui.Press(d, "toolBarMain", "btnCancel");
        });
        Menu("muiUserProfile");
        Assert.True(control.Exists("Home"));
        // The import of Bad.xml was refused with a message, so no profile of that name exists.
        Assert.False(control.Exists("Bad"));
    }

    [Fact]
    public void RefreshRereadsTheDevice()
    {
        Start();
        // Changed after Start, so only a reread can show it.
        Device.Ctl("set", "Button.B.0", "0,34,0,0,");
        Ui.Press(form, "toolBarMain", "btnRefresh");
        Assert.Equal(ButtonKey.PageDown, Row(Grid("dataGridNormalMode"), EButtonID.Down).Name);
    }

    [Fact]
    public void TheLanguageMenuOffersEnglishAndKeepsTheChoice()
    {
        Start();
        var items = Ui.F<MenuItem>(form, "muiLanguage").MenuItems.Cast<MenuItem>().ToList();
        Assert.Equal("English (United States)", items[0].Text);
        Assert.True(items[0].Checked);
        // The chosen language is kept in the settings singleton and in
        // ButtonAssignmentSettings.xml.
        Assert.Equal("English (United States)", ButtonAssignmentSetting.GetInstance().DisplayLanguage);
        Assert.Contains("<DisplayLanguage>English (United States)</DisplayLanguage>",
            File.ReadAllText(Info.SettingPath + @"\ButtonAssignmentSettings.xml"));
    }

    [Fact]
    public void AboutShowsTheVersion()
    {
        Start();
        string text = null;
        Ui.OnDialog<AboutForm>(d => { text = Device.Find<Label>(d, "labAppInfo").Text; Ui.Press(d, "mToolBar", "btnCancel"); });
        Menu("muiAbout");
        // The label text is built from the assembly version of MainForm.
        Assert.Equal("ButtonAssignment v" + typeof(MainForm).Assembly.GetName().Version, text);
    }

    [Fact]
    public void OnTaurusTheOemCodesAreSentAndWritten()
    {
        // The product is read from Ident OrigName and the keypad type, so both change before
        // ResetProduct clears the cached detection.
        var ident = Registry.LocalMachine.CreateSubKey("Ident");
        ident.SetValue("OrigName", "Taurus");
        Device.Ctl("set", "KeypadType", "3");
        ResetProduct();
        try
        {
            Start();
            // 28 rows where the default product shows 30.
            Assert.Equal(28, Grid("dataGridNormalMode").Count());   // Key30 layout
            Assert.Equal(ButtonKey.F14, Row(Grid("dataGridNormalMode"), EButtonID.F14).Name);

            Ui.OnDialog<SendOEMCodeForm>(d =>
            {
                Assert.True(Device.Find<CheckBox>(d, "chkSendBlueOEMCode").Checked);
                Device.Find<CheckBox>(d, "chkSendBlueOEMCode").Checked = false;
                Ui.Press(d, "toolBarMain", "btnOK");
            });
            Menu("muiSendOEMCode");
            Menu("muiWrite2Device");
            // Unchecking the blue key's OEM code writes 0 to KeypadMode.1; KeypadMode.2 is still
            // 1.
            Assert.Equal("0", Device.Ctl("get", "KeypadMode.1"));
            Assert.Equal("1", Device.Ctl("get", "KeypadMode.2"));
        }
        finally
        {
            // The form is closed before the product is switched back, so it cannot outlive the
            // Taurus setup.
            Dispose();
            ident.SetValue("OrigName", "CP60");
            Device.Ctl("reset", "KeypadType");
            ResetProduct();
        }
    }

    [Fact]
    public void ARefusedProfileKeepsTheOemCodes()
    {
        var ident = Registry.LocalMachine.CreateSubKey("Ident");
        ident.SetValue("OrigName", "Taurus");
        Device.Ctl("set", "KeypadType", "3");
        ResetProduct();
        string path = ButtonSettingControl.GetUserProfilePathName("Other");   // a CP60 profile: refused on the Taurus
        try
        {
            Start();
            ButtonSettingControl.GetInstance().SaveUserProfile(Grid("dataGridNormalMode").GetButtonItemList().Cast<ButtonInfo>().ToList(), null, "Other");
            // Every ProductID in the saved file is replaced by 8, the CP60 value, so the Taurus
            // refuses the profile.
            File.WriteAllText(path, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(path), "<ProductID>[0-9]+</ProductID>", "<ProductID>8</ProductID>"));

            Ui.OnDialog<SendOEMCodeForm>(d =>
            {
                Device.Find<CheckBox>(d, "chkSendBlueOEMCode").Checked = false;
                Ui.Press(d, "toolBarMain", "btnOK");
            });
            Menu("muiSendOEMCode");
            Ui.OnDialog<UserProfileForm>(d =>
            {
                Device.Find<ListBox>(d, "listBoxProfile").SelectedItem = "Other";
                Ui.Press(d, "toolBarMain", "btnOK");
            });
            Ui.OnMessageBox("OK");   // keypad type / product do not match
            Menu("muiUserProfile");
            // The refused load keeps the label as "Device Setting".
            Assert.Equal("Device Setting", Device.Find<Label>(form, "labProfileName").Text);

            Menu("muiWrite2Device");
            Assert.Equal("0", Device.Ctl("get", "KeypadMode.1"));   // the blue key's choice still holds
        }
        finally
        {
            File.Delete(path);
            Dispose();
            ident.SetValue("OrigName", "CP60");
            Device.Ctl("reset", "KeypadType");
            ResetProduct();
        }
    }

    /// The product is detected once per run; a test that changes it starts the detection again.
    static void ResetProduct()
    {
        // Reflection clears the factory's private static _Instance and sets the cached product id
        // to UnKnow, so detection runs again.
        typeof(ButtonAssignamentFactory).GetField("_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        typeof(Helper.Platform.PlatformInfoHelper).GetField("_TalvavelProductIDEnum", BindingFlags.NonPublic | BindingFlags.Static)
            .SetValue(null, Helper.Platform.ETalvavelProductID.UnKnow);
        // Also drops the OEM code list, so the OEM codes of one product are not carried into the
        // next.
        ButtonSettingControl.GetInstance().SetButtonOEMCodeList(null);
    }
}
