/*
 * Drives the main button-assignment screen: it fills two grids, split by key mode, from the
 * device, from built-in defaults or from a saved user profile, and lets the user edit, save and
 * write them back. Each load path sets labProfileName before or after filling the grids, and the
 * toolbar later reads that label to decide what Refresh and OK do. The built-in names it compares
 * against come from the current language, so language_SettingUpdated keeps those names and every
 * caption in step. On load the form picks a language, applies its texts and then reads the current
 * assignments from the device.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Helper;
using Helper.GUI;
using Helper.Platform;
using System.Globalization;

using System.IO;
using ButtonAssignment.Setting;
using ButtonAssignment.UI.DataGridX;
using Helper.File.Setting;
using ButtonAssignment.Button;
using ButtonAssignment.Helper.File.Setting;


namespace ButtonAssignment.UI
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Vertical offset used for the popup menu on CE, where the menu is placed near the top
        /// instead of at the form's bottom edge.
        /// </summary>
        private const int _CONTEXT_MENU_TOP_LOCATION = 27;
        private const char _KEY_TAB = '\t';
        private const char _KEY_ENTER = '\r';
        /// <summary>
        /// Profile name that UserProfileForm can return when there is no real profile to load;
        /// muiUserProfile_Click treats it as nothing chosen.
        /// </summary>
        private const string _NONE_RESULT_FOR_USER_PROFILE_FORM = "<Empty>";

        public MainForm()
        {
            // The Security submenu is removed from the menu and its field nulled. Later code must
            // test muiSecurity for null before touching it, as language_SettingUpdated does.
            InitializeComponent();

            contextMenu.MenuItems.Remove(this.muiSecurity);
            this.muiSecurity = null;

            // The Send OEM code item stays only on the Taurus and TaurusWM products; on every
            // other product ID it is taken out of the menu.
            ETalvavelProductID productId = PlatformInfoHelper.GetTalvavelProductID();
            switch( productId )
            {
                case ETalvavelProductID.Taurus:
                case ETalvavelProductID.TaurusWM:
                    break;
                default:
                    this.contextMenu.MenuItems.Remove(this.muiSendOEMCode);
                    break;
            }
        }

        #region [UI event]

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Menu creation and text setup come before the grids are focused and filled.
            // muiLanguage_Init picks the language file, so Language_Init can then apply texts from
            // it.
            MobileUIHelper.SetToolbarIconSize(this.toolBarMain, this.imageListToolbar16, this.imageListToolbar32);

            muiLanguage_Init();         // menu
            Language_Init();            // UI text

            this.tabControl.Focus();
            this.dataGridNormalMode.Focus();


            // G-sensor rotation is stopped while this form is open; MainForm_Closed calls
            // ResetGSensorRotate to undo it.
            ButtonAssignamentFactory.GetInstance().StopGSensorRotate();

            // The initial read from the device runs through the menu handler with null arguments.
            // That handler has no CanAssessIt check, so it always runs here.
            muiReadFromDevice_Click(null, null);
        }

        private void MainForm_Closed(object sender, EventArgs e)
        {
            ButtonAssignamentFactory.GetInstance().ResetGSensorRotate();
        }

        private void MainForm_Activated(object sender, EventArgs e)
        {
            this.Show();
        }

        #endregion [UI event]

        #region [Language]

        /// <summary>
        /// Subscribes to later language changes and then calls the handler once directly, so the
        /// current texts are shown without waiting for the next update.
        /// </summary>
        void Language_Init()
        {
            LanguageSetting languageSetting = LanguageSetting.GetInstance();
            languageSetting.SettingUpdated += new EventHandler(language_SettingUpdated);
            language_SettingUpdated(languageSetting, null);
        }

        void language_SettingUpdated(object sender, EventArgs e)
        {
            // The sender must be the LanguageSetting instance; Language_Init passes it directly,
            // and the subscription relies on it being the event source.
            LanguageSetting language = (LanguageSetting)sender;

            if (string.IsNullOrEmpty(this.labProfileName.Text))
            {
                this.labProfileName.Text = StringHelper.ToString(language.DeviceSetting);
            }

            // This runs before DeviceSettingName and DefaultSettingName are reassigned below, so
            // it still compares against the previous language's names. A label showing either old
            // built-in name is replaced with the new device-setting text, while a user profile
            // name stays as it is.
            if( this.labProfileName.Text == this.DeviceSettingName ||
                this.labProfileName.Text == this.DefaultSettingName)
            {
                this.labProfileName.Text = StringHelper.ToString(language.DeviceSetting);
            }


            this.Text = "ButtonAssignment";
            
            dataGridNormalMode.SetColImageText(StringHelper.ToString(language.Icon));
            dataGridNormalMode.SetColNameText(StringHelper.ToString(language.Key));
            dataGridNormalMode.SetColIsLockText(StringHelper.ToString(language.Enabled));

            dataGridFunctionMode.SetColImageText(StringHelper.ToString(language.Icon));
            dataGridFunctionMode.SetColNameText(StringHelper.ToString(language.Key));
            dataGridFunctionMode.SetColIsLockText(StringHelper.ToString(language.Enabled));

            // UpdateDataGrid may remove a page that has no buttons. With one page left, only page
            // 0 is renamed, and it gets the normal-mode text.
            if (tabControl.TabPages.Count == 1)
            {
                tabControl.TabPages[0].Text = StringHelper.ToString(language.NormalMode);
            }
            else
            {
                tabControl.TabPages[0].Text = StringHelper.ToString(language.NormalMode);
                tabControl.TabPages[1].Text = StringHelper.ToString(language.FunctionMode);
            }



            // The names are stored after the comparison above. The next language change and the
            // toolbar handler then compare the label against these texts.
            DeviceSettingName = StringHelper.ToString(language.DeviceSetting);
            DefaultSettingName = StringHelper.ToString(language.DefaultSetting);




            // muiSecurity is nulled in the constructor, so it needs this guard; the submenu's
            // child items still exist and are renamed below.
            if (this.muiSecurity != null)
                this.muiSecurity.Text = StringHelper.ToString(language.Menu_Security);

            this.muiInuptPassword.Text = StringHelper.ToString(language.Menu_InputPassword);
            this.muiImport.Text = StringHelper.ToString(language.Menu_Import);
            this.muiExport.Text = StringHelper.ToString(language.Menu_Export);

            if (this.muiLanguage != null)
                this.muiLanguage.Text = StringHelper.ToString(language.Menu_Language);

            this.muiUserProfile.Text = StringHelper.ToString(language.Menu_UserProfile);
            this.muiSendOEMCode.Text = StringHelper.ToString(language.Menu_SendOEMCode);
            this.muiRest2Default.Text = StringHelper.ToString(language.Menu_ResetToDefault);
            this.muiReadFromDevice.Text = StringHelper.ToString(language.Menu_ReadfromDevice);
            this.muiWrite2Device.Text = StringHelper.ToString(language.Menu_WriteToDevice);
            this.muiAbout.Text = StringHelper.ToString(language.Menu_About);
            this.muiExit.Text = StringHelper.ToString(language.Menu_Exit);
        }

        #endregion [Language]

        #region [Toolbar : Pane2]

        void toolBarMain_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // The toolbar's menu button opens the context menu at x = 0. The y position is the
            // form height, or 27 on CE. Any exception from Show is caught, so the click then does
            // nothing.
            if (e.Button == btnMenu)
            {
                EPlatformID platfomrID = PlatformInfoHelper.GetPlatformID();

                int mainFromtHeight = this.Height;
                if (platfomrID == EPlatformID.CE)
                    mainFromtHeight = _CONTEXT_MENU_TOP_LOCATION;

                Point position = new Point(0, mainFromtHeight);
                try
                {
                    contextMenu.Show(this, position);
                }
                catch { }
            }
            else if (e.Button == btnOK)
            {
                // An empty label or a built-in name (device or default) means the grids are not
                // tied to a user profile yet, so the user is asked for a name first.
                if (string.IsNullOrEmpty(this.labProfileName.Text) ||
                    this.labProfileName.Text == this.DeviceSettingName ||
                    this.labProfileName.Text == this.DefaultSettingName)
                {
                    UpdateUserProfileNameForm frm = new UpdateUserProfileNameForm();
                    DialogResult dresult = frm.ShowDialog();
                    this.Refresh();

                    if (dresult == DialogResult.OK)
                    {
                        // The saved profile combines both grids' rows with the OEM code list
                        // currently held by ButtonSettingControl.
                        this.labProfileName.Text = frm.ProfileName;

                        List<ButtonInfo> infoList = GetButtonItemList();
                        List<ButtonOEMCodeInfo> codeList = ButtonSettingControl.GetInstance().GetButtonOEMCodeList();
                        ButtonSettingControl.GetInstance().SaveUserProfile(infoList, codeList, this.labProfileName.Text);
                    }
                    frm.Close();
                }
                else
                {
                    // The label holds a user profile name. Saving goes ahead unless that profile
                    // already exists and the user answers No to the overwrite question.
                    bool doIt = true;
                    string userProfileName = this.labProfileName.Text;

                    if (ButtonSettingControl.GetInstance().Exists(userProfileName))
                    {
                        LanguageSetting language = LanguageSetting.GetInstance();
                        string deleteItem = string.Format(language.AreYouSureYouWantToUpdateIt, userProfileName );
                        string warning = language.Confirmation;

                        DialogResult dresult = MessageBox.Show(
                            deleteItem,
                            warning,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button1);

                        if (dresult == DialogResult.No)
                        {
                            doIt = false;
                        }
                    }

                    if (doIt)
                    {
                        List<ButtonInfo> infoList = GetButtonItemList();
                        List<ButtonOEMCodeInfo> codeList = ButtonSettingControl.GetInstance().GetButtonOEMCodeList();
                        ButtonSettingControl.GetInstance().SaveUserProfile(infoList, codeList, userProfileName);
                    }
                }
            }
            else if (e.Button == btnRefresh)
            {
                // Refresh reloads from the source the label names: the device, the defaults, or
                // otherwise the user profile of that name.
                if (this.labProfileName.Text == DeviceSettingName)
                {
                    muiReadFromDevice_Click(null, null);
                    return;
                }

                if (this.labProfileName.Text == DefaultSettingName)
                {
                    muiRest2Default_Click(null, null);
                    return;
                }

                DoLoadFromUserProfileName(this.labProfileName.Text);

            }
        }

        /// <summary>
        /// Hold the current language's texts for the device and default sources. They are used both
        /// as label text and to tell which source the grids came from.
        /// </summary>
        private string DeviceSettingName { get; set; }
        private string DefaultSettingName { get; set; }

        #endregion [Toolbar : Pane2]

        #region [DataGrid]

        /// <summary>
        /// Shared by both grids and by Enter in DataGridKeyPress. Rows whose KeyLock is true are
        /// not editable. An edit accepted in UpdateButtonForm replaces the current row in the grid
        /// that raised the event.
        /// </summary>
        void DataGridDoubleClick(object sender, EventArgs e)
        {
            DataGridUserControl dataGrid = (DataGridUserControl)sender;
            ButtonInfo current = dataGrid.GetCurrentButtonItem();
            if (current.KeyLock == false)
            {
                UpdateButtonForm frm = new UpdateButtonForm();
                frm.ButtonInfo = current;
                DialogResult dresult = frm.ShowDialog();
                if (dresult == DialogResult.OK)
                {
                    ButtonInfo newValues = frm.ButtonInfo;
                    dataGrid.UpdateButtonItem( newValues );
                }
            }
        }

        /// <summary>
        /// Returns normal-mode rows followed by function-mode rows in one new list. This is the
        /// list that is saved to profiles and written to the device.
        /// </summary>
        List<ButtonInfo> GetButtonItemList()
        {
            List<ButtonInfo> infoList = new List<ButtonInfo>();

            foreach (ButtonInfo info in this.dataGridNormalMode.GetButtonItemList())
                infoList.Add(info);

            foreach (ButtonInfo info in this.dataGridFunctionMode.GetButtonItemList())
                infoList.Add(info);

            return infoList;
        }

        void UpdateDataGrid( List<ButtonInfo> list )
        {
            // A null or empty list leaves both grids and tabs untouched, so the previous rows stay
            // visible even though callers may already have changed the label.
            if (list != null && list.Count > 0)
            {
                this.dataGridNormalMode.ImageList = this.imageListButton;
                this.dataGridFunctionMode.ImageList = this.imageListButton;

                this.dataGridNormalMode.Clear();
                this.dataGridFunctionMode.Clear();

                foreach (ButtonInfo info in list)
                {
                    // Rows are sent to a grid by KeyMode. A row whose mode is neither normal nor
                    // function is dropped and appears in neither grid.
                    switch (info.KeyMode)
                    {
                        case (int)ButtonControl.Default.EKeyMode.NormalMode:
                            this.dataGridNormalMode.AddButtonItem(info);
                            break;
                        case (int)ButtonControl.Default.EKeyMode.FunctionMode:
                            this.dataGridFunctionMode.AddButtonItem(info);
                            break;
                        default:
                            break;
                    }
                }

                if (this.dataGridNormalMode.Count() > 0)
                    this.dataGridNormalMode.SelectIndex = 0;
                else
                {
                    // A mode with no rows has its tab page removed. Nothing in this form adds a
                    // removed page back, so later loads with rows for that mode still leave it
                    // hidden.
                    int currentIndex = this.tabControl.TabPages.IndexOf(tabPageNormalMode);
                    if (currentIndex >= 0)
                        this.tabControl.TabPages.RemoveAt(currentIndex);
                }

                if (this.dataGridFunctionMode.Count() > 0)
                    this.dataGridFunctionMode.SelectIndex = 0;
                else
                {
                    int currentIndex = this.tabControl.TabPages.IndexOf(tabPageFunctionMode);
                    if (currentIndex >= 0)
                        this.tabControl.TabPages.RemoveAt(currentIndex);
                }
            }
        }

        /// <summary>
        /// The page index picks which grid gets focus: 0 focuses the normal grid and 1 the function
        /// grid.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch( this.tabControl.SelectedIndex )
            {
                case 0:
                    this.dataGridNormalMode.Focus();
                    break;
                case 1:
                    this.dataGridFunctionMode.Focus();
                    break;
            }
        }

        void DataGridKeyPress(object sender, KeyPressEventArgs e)
        {
            // Tab moves to the next page and wraps around. For example, with two pages and index 1
            // selected, 1 + 1 = 2 reaches the count, so selection goes to 0. With a single page,
            // Tab does nothing. If setting the index throws, the first page is selected instead.
            if (e.KeyChar == _KEY_TAB)
            {
                int tabCount = tabControl.TabPages.Count;
                if (tabCount > 1)
                {
                    int tabIndex = tabControl.SelectedIndex;
                    tabIndex++;
                    if (tabIndex >= tabCount)
                        tabIndex = 0;

                    try
                    {
                        tabControl.SelectedIndex = tabIndex;
                    }
                    catch
                    {
                        tabControl.SelectedIndex = 0;
                    }
                }
                return;
            }

            // Enter acts like a double-click on the grid chosen by the selected page index.
            if (e.KeyChar == _KEY_ENTER)
            {
                switch (this.tabControl.SelectedIndex)
                {
                    case 0:
                        DataGridDoubleClick(this.dataGridNormalMode, e);
                        break;
                    case 1:
                        DataGridDoubleClick(this.dataGridFunctionMode, e);
                        break;
                }
                
                return;
            }
        }

        /// <summary>
        /// After a click in one grid, the other grid receives the clicked item through
        /// UpdateLockedStateForSameItem. The function-mode handler below does the same in the
        /// opposite direction.
        /// </summary>
        private void dataGridNormalMode_DataGridClick(object sender, EventArgs e)
        {
            ButtonInfo info = this.dataGridNormalMode.GetCurrentButtonItem();
            this.dataGridFunctionMode.UpdateLockedStateForSameItem(info);
        }

        private void dataGridFunctionMode_DataGridClick(object sender, EventArgs e)
        {
            ButtonInfo info = this.dataGridFunctionMode.GetCurrentButtonItem();
            this.dataGridNormalMode.UpdateLockedStateForSameItem(info);
        }

        #endregion [DataGrid]
        
        #region [Setting menu]

        void muiLanguage_Init()
        {
            if (this.muiLanguage == null)
                return;

            // The submenu is rebuilt with one item per language display name returned for
            // Info.LanguageSettingPath. A null list leaves it empty and selects no language.
            this.muiLanguage.MenuItems.Clear();
            List<string> nameList = LanguageFileHelper.GetLanguageFileDisplayNameList(Info.LanguageSettingPath);
            if (nameList != null)
            {
                foreach (string name in nameList)
                {
                    MenuItem item = new MenuItem();
                    item.Text = name;
                    item.Checked = false;
                    item.Click += new EventHandler(muiLanguageItem_Click);
                    this.muiLanguage.MenuItems.Add(item);
                }


                ButtonAssignmentSetting setting = ButtonAssignmentSetting.GetInstance();
                // With no stored display language, the current culture's name is used if a file
                // exists for it; otherwise the English display name is stored.
                if (string.IsNullOrEmpty(setting.DisplayLanguage))
                {
                    CultureInfo currentCulture = LanguageHelper.GetCurrentCultureInfo();
                    string displayName = LanguageHelper.GetLanguageDisplayName(currentCulture);
                    bool exists = LanguageFileHelper.DisplayNameExists(nameList, displayName);

                    if (exists)
                    {
                        setting.DisplayLanguage = displayName;
                    }
                    else
                    {
                        CultureInfo englishCulture = LanguageHelper.GetEnglishCultureInfo();
                        string englishDisplayName = LanguageHelper.GetLanguageDisplayName(englishCulture);
                        setting.DisplayLanguage = englishDisplayName;
                    }
                }

                // Only the first item whose text matches the stored name is checked and activated.
                // The null EventArgs lets muiLanguageItem_Click skip its already-checked test. If
                // nothing matches, no language file is set here.
                foreach (MenuItem item in this.muiLanguage.MenuItems)
                {
                    if (item.Text == setting.DisplayLanguage)
                    {
                        item.Checked = true;
                        muiLanguageItem_Click(item, null);
                        break;
                    }
                }
            }
        }

        void muiLanguageItem_Click(object sender, EventArgs e)
        {
            if (this.muiLanguage == null)
                return;

            MenuItem senderItem = (MenuItem)sender;
            // A null EventArgs marks a call from code, as from muiLanguage_Init. A real click on
            // the item that is already checked returns early and reloads nothing.
            if (e != null)
            {
                if (senderItem.Checked == true)
                    return;
            }

            if (this.muiLanguage != null)
            {
                foreach (MenuItem item in this.muiLanguage.MenuItems)
                {
                    item.Checked = false;
                }
            }

            LanguageSetting language = LanguageSetting.GetInstance();
            string displayName = ((MenuItem)sender).Text;
            // The item text is mapped to a culture and then to a language file name. An existing
            // file is reloaded; otherwise the language is reset to defaults and saved under that
            // file name.
            CultureInfo culture = LanguageHelper.GetCultureInfoByDisplayName(displayName);
            string fileName = LanguageFileHelper.GetLanguageFileName(culture);

            language.SetFileName(fileName);
            if (language.Exists())
            {
                language.ReLoad(true);
            }
            else
            {
                language.ResetToDefault();
                language.Save(false);
            }

            ((MenuItem)sender).Checked = true;

            // The chosen display name is saved in the application setting, so muiLanguage_Init
            // selects it again at the next start.
            ButtonAssignmentSetting buttonAssignmentSetting = ButtonAssignmentSetting.GetInstance();
            buttonAssignmentSetting.DisplayLanguage = ((MenuItem)sender).Text;
            buttonAssignmentSetting.Save(false);

        }

        private bool CanAssessIt()
        {
            bool yes = true;

            return yes;
        }

        private void muiInuptPassword_Click(object sender, EventArgs e)
        {
            if (!CanAssessIt())
                return;

            SecurityForm frm = new SecurityForm();
            DialogResult dresult = frm.ShowDialog();
        }

        private void muiImport_Click(object sender, EventArgs e)
        {
            if (!CanAssessIt())
                return;

            // The chosen XML file is loaded into the application setting and saved only if
            // LoadFrom reports success; otherwise a localized invalid-settings message is shown.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "xml files (*.xml)|*.xml";
            DialogResult dresult = openFileDialog.ShowDialog();
            if (dresult == DialogResult.OK)
            {
                string file = openFileDialog.FileName;
                FileInfo info = new FileInfo(file);
                if (info.Exists)
                {
                    ButtonAssignmentSetting setting = ButtonAssignmentSetting.GetInstance();
                    bool result = setting.LoadFrom(file);
                    if (result)
                    {
                        setting.Save(false);
                    }
                    else
                    {
                        string message = LanguageSetting.GetInstance().Security_InvalidSettings;
                        MessageBox.Show(message);
                    }
                }
            }
        }

        private void muiExport_Click(object sender, EventArgs e)
        {
            if (!CanAssessIt())
                return;

            ButtonAssignmentSetting setting = ButtonAssignmentSetting.GetInstance();

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "xml files (*.xml)|*.xml";
            DialogResult dresult = saveFileDialog.ShowDialog();
            if (dresult == DialogResult.OK)
            {
                string selectedFile = saveFileDialog.FileName;
                // ".xml" is appended only when it appears nowhere in the chosen path. For example,
                // "a" becomes "a.xml", while "a.xml.bak" is saved as it is.
                if ( selectedFile.LastIndexOf(".xml") <0 )
                    selectedFile = selectedFile+".xml";
                setting.SaveAs(selectedFile);
            }
        }
        
        private void muiUserProfile_Click(object sender, EventArgs e)
        {
            if (!CanAssessIt())
                return;

            UserProfileForm frm = new UserProfileForm();
            DialogResult dresult = frm.ShowDialog();
            this.Refresh();
            if (dresult == DialogResult.OK)
            {
                // The placeholder name means no profile was chosen. The form is closed and the
                // grids are left as they are.
                if (frm.ProfileName == _NONE_RESULT_FOR_USER_PROFILE_FORM)
                {
                    frm.Close();
                    return;
                }

                DoLoadFromUserProfileName(frm.ProfileName);
                frm.Close();
            }
        }
 
        private void muiSendOEMCode_Click(object sender, EventArgs e)
        {
            if (!CanAssessIt())
                return;

            SendOEMCodeForm frm = new SendOEMCodeForm();
            DialogResult dresult = frm.ShowDialog();

        }

        private void muiRest2Default_Click(object sender, EventArgs e)
        {
            if (!CanAssessIt())
                return;

            // The wait cursor is shown and the form repainted before the slow work. The same
            // pattern appears in the read, write and profile-load handlers.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            System.Windows.Forms.Cursor.Show();
            this.Update();

            // The defaults are shown in the grids and also written to the device straight away.
            // Default OEM codes are written only when the factory returns a list.
            this.labProfileName.Text = this.DefaultSettingName;
            List<ButtonInfo> buttonList = ButtonAssignamentFactory.GetInstance().LoadDefaultButtons();
            UpdateDataGrid( buttonList );
            ButtonAssignamentFactory.GetInstance().WriteButtons2Device(buttonList);

            List<ButtonOEMCodeInfo> buttonOEMCodeList = ButtonAssignamentFactory.GetInstance().LoadDefaultButtonOEMCodes();
            if (buttonOEMCodeList != null)
            {
                ButtonAssignamentFactory.GetInstance().WriteButtonOEMCodes(buttonOEMCodeList);
            }

            System.Windows.Forms.Cursor.Current = Cursors.Default;
            System.Windows.Forms.Cursor.Hide();
        }

        private void muiReadFromDevice_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            System.Windows.Forms.Cursor.Show();
            this.Update();

            // The label is set before reading, so it shows the device name even when the read
            // returns no rows and the grids keep their old contents.
            this.labProfileName.Text = this.DeviceSettingName;
            List<ButtonInfo> buttonList = ButtonAssignamentFactory.GetInstance().ReadButtonsFromDevice();
            UpdateDataGrid(buttonList);

            List<ButtonOEMCodeInfo> buttonOEMCodeList = ButtonAssignamentFactory.GetInstance().ReadButtonOEMCodes();
            // The stored OEM code list is cleared and refilled with the codes read from the
            // device. A null result leaves the previous list in place.
            if (buttonOEMCodeList != null)
            {
                ButtonSettingControl control = ButtonSettingControl.GetInstance();
                control.SetButtonOEMCodeList(null);
                foreach (ButtonOEMCodeInfo codeInfo in buttonOEMCodeList)
                {
                    control.AddButtonOEMCodeInfo(codeInfo);
                }
            }


            System.Windows.Forms.Cursor.Current = Cursors.Default;
            System.Windows.Forms.Cursor.Hide();
        }

        private void muiWrite2Device_Click(object sender, EventArgs e)
        {
            if (!CanAssessIt())
                return;

            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            System.Windows.Forms.Cursor.Show();
            this.Update();

            // Writes whatever both grids currently hold, plus the OEM code list kept in
            // ButtonSettingControl, which the last device read filled.
            List<ButtonInfo> buttonList = GetButtonItemList();
            ButtonAssignamentFactory.GetInstance().WriteButtons2Device(buttonList);

            List<ButtonOEMCodeInfo> buttonOEMCodeList = ButtonSettingControl.GetInstance().GetButtonOEMCodeList();
            ButtonAssignamentFactory.GetInstance().WriteButtonOEMCodes(buttonOEMCodeList);

            System.Windows.Forms.Cursor.Current = Cursors.Default;
            System.Windows.Forms.Cursor.Hide();
        }

        private void muiAbout_Click(object sender, EventArgs e)
        {
            AboutForm frm = new AboutForm();
            DialogResult dresult = frm.ShowDialog();
        }

        private void muiExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The label changes and the grids are refilled only when the profile load returns a list.
        /// On a null result the current grid rows and label stay.
        /// </summary>
        private void DoLoadFromUserProfileName( string name )
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            System.Windows.Forms.Cursor.Show();

            List<ButtonInfo> buttonList = ButtonSettingControl.GetInstance().LoadUserProfile(name);
            if (buttonList != null)
            {
                this.labProfileName.Text = name;
                UpdateDataGrid(buttonList);
            }

            System.Windows.Forms.Cursor.Current = Cursors.Default;
            System.Windows.Forms.Cursor.Hide();
        }

        #endregion [Setting menu]
    }
}
