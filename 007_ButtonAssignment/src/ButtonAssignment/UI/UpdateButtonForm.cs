/*
 * Lets the user edit one button's assignment, choosing among the default action, a custom key from
 * a list (with a two-digit hex value for some entries), launching an executable, or broadcasting
 * an event string. The caller assigns the ButtonInfo property. That fills the key list, the
 * picture, the default name and the current mode. Each radio Click then goes through
 * InitSelectItem, which checks one radio and enables only that mode's inputs. When OK is pressed
 * on the toolbar, the active mode's input is validated and written into the same ButtonInfo
 * object, the other modes' fields are cleared, the object is passed to
 * ButtonInfoHelper.UpdateToSystemInfo, and the form closes with DialogResult.OK. Cancel closes
 * without writing anything.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ButtonAssignment.Setting;
using ButtonAssignment.UI;

namespace ButtonAssignment.UI
{
	public partial class UpdateButtonForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// hold button info for button setting
        /// </summary>
        private ButtonInfo m_ButtonInfo;

		#region [preborn]

		public UpdateButtonForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// InitLanguage runs after InitializeComponent so the localized captions replace the
			// designer's texts.
			InitLanguage();

            // When the factory reports broadcast events as disabled, both the radio and its text
            // box are hidden.
            bool broadcast_event = ButtonAssignment.Button.ButtonAssignamentFactory.GetInstance().EnableBroadcastEvent();

            txtBroadcastEvent.Visible = broadcast_event;
            radioBroadcastEvent.Visible = broadcast_event;
		}

		#endregion

        #region [Pub_Property]
        //hold button info for button setting
        public ButtonInfo ButtonInfo
        {
            get
            {
                return m_ButtonInfo;
            }
            set
            {
                // The field must be stored first, because InitComboKeyAssignment reads it back
                // through the getter and returns early on null. Setting the combo index also fires
                // the SelectedIndexChanged handler, which reads ButtonInfo. value must not be
                // null, since value.Image is read below outside any try.
                m_ButtonInfo = value;
                InitComboKeyAssignment();
                SetImage(value.Image);
                txtDefaultSetting.Text = value.DefaultName;
                
                // A Custom assignment whose CustomName equals DefaultName is shown, and later
                // saved, as Default. ButtonType is changed on the passed object itself, so the
                // change holds even if the dialog is cancelled.
                if (value.ButtonType == ButtonAssignment.ButtonControl.Default.EButtonType.Custom)
                {
                    if (value.CustomName == value.DefaultName)
                    {
                        value.ButtonType = ButtonAssignment.ButtonControl.Default.EButtonType.Default;
                    }
                }
                // InitSelectItem runs before the per-type fill, so for Custom the combo handler
                // first sees the first list entry, and SetKeyAssignment then moves the selection.
                InitSelectItem(value.ButtonType);

                switch (value.ButtonType)
                {
                    //余り需要来設定
                    default:
                        break;
                    case ButtonAssignment.ButtonControl.Default.EButtonType.Custom:
                        //custom
                        SetKeyAssignment(value);
                        break;
                    case ButtonAssignment.ButtonControl.Default.EButtonType.LaunchApplication:
                        txtLaunchApplication.Text = value.LaunchApplication;                        
                        break;
                    case ButtonAssignment.ButtonControl.Default.EButtonType.BroadcastEvent:
                        txtBroadcastEvent.Text = value.BroadcastEvent;
                        break;
                }
            }
        }
        #endregion

        //Language
        private void InitLanguage()
        {
            // Only the title and the four radio captions are localized here; the text boxes and
            // the browse button keep their designer text.
            LanguageSetting instance = LanguageSetting.GetInstance();

            this.Text = global::Helper.StringHelper.ToString(instance.UpdateButton_Title);
            radioDefaultSetting.Text = global::Helper.StringHelper.ToString(instance.UpdateButton_Default);
            radioKeyAssignment.Text = global::Helper.StringHelper.ToString(instance.UpdateButton_Custom);
            radioLaunchApplication.Text = global::Helper.StringHelper.ToString(instance.UpdateButton_LaunchApplication);
            radioBroadcastEvent.Text = global::Helper.StringHelper.ToString(instance.UpdateButton_BroadcastEvent);
        }


        /// <summary>
        /// init combo custom key assignment
        /// </summary>
        private void InitComboKeyAssignment()
        {
            if (ButtonInfo == null)
            {
                return;
            }
            ButtonAssignment.ButtonControl.Default.EKeyMode key_mode = (ButtonAssignment.ButtonControl.Default.EKeyMode)ButtonInfo.KeyMode;
            ButtonAssignment.ButtonControl.Default.EButtonID button_id = ButtonInfo.ButtonID;
            // A null list from the factory leaves the previous items and selection in place. A
            // non-null list replaces them and selects the first entry, which raises
            // SelectedIndexChanged.
            string[] items = ButtonAssignment.Button.ButtonAssignamentFactory.GetInstance().GetCustomOptionItems(key_mode, button_id);
            if (items != null)
            {
                comboKeyAssignment.Items.Clear();
                foreach (string temp_str in items)
                {
                    comboKeyAssignment.Items.Add(temp_str);
                }
                comboKeyAssignment.SelectedIndex = 0;
            }
        }


        //browser application
        private void btnBrowseApplication_Click(object sender, EventArgs e)
        {
            // The dialog's labels come from LanguageSetting and only .exe files are offered. The
            // chosen path goes into the read-only txtLaunchApplication, and cancelling keeps the
            // earlier path.
            OpenFileDialogEx dlg = new OpenFileDialogEx();

            LanguageSetting language = LanguageSetting.GetInstance();

            dlg.Title = language.OpenFileDialog_OpenFile;
	        dlg.FolderText = language.OpenFileDialog_Folder;
			dlg.TypeText = language.OpenFileDialog_Type;
			dlg.ColumnNameText = language.OpenFileDialog_ColumnName;
			dlg.ColumnFolderText = language.OpenFileDialog_ColumnFolder;
			dlg.ColumnDateText = language.OpenFileDialog_ColumnDate;
            
            dlg.Filter = "exe file(*.exe)|*.exe";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txtLaunchApplication.Text = dlg.FileName;
            }
        }

        private void comboKeyAssignment_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The user-value box is enabled only for entries that IsUserDefine accepts; any other
            // entry clears and disables it. The sender and args are unused, which lets
            // InitSelectItem call this handler with nulls.
            string key_name = (string)comboKeyAssignment.SelectedItem;
            if (ButtonInfo.IsUserDefine(key_name))
            {
                //可以編輯
                txtUserDefine.Enabled = true;
            }
            else
            {
                //不可以編輯
                txtUserDefine.Text = "";
                txtUserDefine.Enabled = false;
            }
        }

        /// <summary>
        /// set item select
        /// </summary>
        /// <param name="type"></param>
        private void InitSelectItem(ButtonAssignment.ButtonControl.Default.EButtonType type)
        {
            // Keeps the four radios mutually exclusive by setting each one explicitly, and enables
            // only the inputs of the chosen type. An unlisted type changes nothing.
            switch (type)
            {
                //余り需要来設定
                default:
                    break;
                case ButtonAssignment.ButtonControl.Default.EButtonType.Default:
                    //default
                    radioDefaultSetting.Checked = true;
                    radioKeyAssignment.Checked = false;
                    radioLaunchApplication.Checked = false;
                    radioBroadcastEvent.Checked = false;

                    comboKeyAssignment.Enabled = false;
                    txtUserDefine.Enabled = false;
                    txtLaunchApplication.Enabled = false;
                    btnBrowseApplication.Enabled = false;
                    txtBroadcastEvent.Enabled = false;
                    break;
                case ButtonAssignment.ButtonControl.Default.EButtonType.Custom:
                    //custom
                    radioDefaultSetting.Checked = false;
                    radioKeyAssignment.Checked = true;
                    radioLaunchApplication.Checked = false;
                    radioBroadcastEvent.Checked = false;

                    comboKeyAssignment.Enabled = true;
                    // The user-value box is enabled here, then the handler call below re-checks it
                    // against the current combo entry and disables and clears it unless that entry
                    // is user-defined.
                    txtUserDefine.Enabled = true;
                    txtLaunchApplication.Enabled = false;
                    btnBrowseApplication.Enabled = false;
                    txtBroadcastEvent.Enabled = false;

                    //設定後，user_define_string會亂跳
                    comboKeyAssignment_SelectedIndexChanged(null, null);

                    break;
                case ButtonAssignment.ButtonControl.Default.EButtonType.LaunchApplication:
                    //launch_application
                    radioDefaultSetting.Checked = false;
                    radioKeyAssignment.Checked = false;
                    radioLaunchApplication.Checked = true;
                    radioBroadcastEvent.Checked = false;

                    comboKeyAssignment.Enabled = false;
                    txtUserDefine.Enabled = false;
                    txtLaunchApplication.Enabled = true;
                    btnBrowseApplication.Enabled = true;
                    txtBroadcastEvent.Enabled = false;
                    break;
                case ButtonAssignment.ButtonControl.Default.EButtonType.BroadcastEvent:
                    //broadcast event
                    radioDefaultSetting.Checked = false;
                    radioKeyAssignment.Checked = false;
                    radioLaunchApplication.Checked = false;
                    radioBroadcastEvent.Checked = true;

                    comboKeyAssignment.Enabled = false;
                    txtUserDefine.Enabled = false;
                    txtLaunchApplication.Enabled = false;
                    btnBrowseApplication.Enabled = false;
                    txtBroadcastEvent.Enabled = true;
                    break;
            }
        }

        //default setting
        private void radioDefaultSetting_Click(object sender, EventArgs e)
        {
            // Radio clicks route through InitSelectItem, which also unchecks the other three
            // radios and switches which inputs are enabled.
            InitSelectItem(ButtonAssignment.ButtonControl.Default.EButtonType.Default);
        }

        // key assignment
        private void radioKeyAssignment_Click(object sender, EventArgs e)
        {
            InitSelectItem(ButtonAssignment.ButtonControl.Default.EButtonType.Custom);
        }

        //launch application
        private void radioLaunchApplication_Click(object sender, EventArgs e)
        {
            InitSelectItem(ButtonAssignment.ButtonControl.Default.EButtonType.LaunchApplication);
        }

        //broadcast event
        private void radioBroadcastEvent_Click(object sender, EventArgs e)
        {
            InitSelectItem(ButtonAssignment.ButtonControl.Default.EButtonType.BroadcastEvent);
        }

        private void ButtonSettingForm_Load(object sender, EventArgs e)
        {
            global::Helper.GUI.VGAUIHelper.UpdateDlgItemForVGA(Program._MainForm, this);
            // Both toolbar image lists are passed so the helper can choose between the 16 and 32
            // pixel icons.
            global::Helper.GUI.MobileUIHelper.SetToolbarIconSize(this.toolBarMain, this.imageListToolbar16, this.imageListToolbar32);
        }

        #region [tool bar]
        private void toolBarMain_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // Any toolbar button other than btnCancel is treated as OK.
            if (e.Button == this.btnCancel)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            else
            {
                // The checked radio decides which branch writes ButtonInfo, and each branch blanks
                // the fields of the other modes. A failed check shows a localized warning and
                // returns before anything is written, leaving the dialog open. If no radio is
                // checked, ButtonInfo is saved unchanged.
                if (radioDefaultSetting.Checked)
                {
                    //default
                    ButtonInfo.ButtonType = ButtonAssignment.ButtonControl.Default.EButtonType.Default;

                    ButtonInfo.CustomName = "";
                    ButtonInfo.UserDefine = "";
                    ButtonInfo.LaunchApplication = "";
                    ButtonInfo.BroadcastEvent = "";
                }
                else if (radioKeyAssignment.Checked)
                {
                    //custom
                    string custom_name = (string)comboKeyAssignment.SelectedItem;
                    string user_define_string = "";

                    // The hex box is read and checked only when the chosen entry is user-defined;
                    // otherwise UserDefine is saved as empty.
                    if (ButtonInfo.IsUserDefine(custom_name))
                    {
                        user_define_string = txtUserDefine.Text;

                        //check event string
                        bool error = CheckEventString(user_define_string);

                        // Here error actually means valid. CheckEventString passes alphanumeric
                        // text other than "0" and "00", and a failed hex parse then turns it
                        // false. For example, "1F" passes both checks (value 31) and is accepted,
                        // "G1" passes the pattern but fails the parse, and "00" fails the first
                        // check. Either failure shows the hex warning.
                        if (error)
                        {
                            try
                            {
                                Convert.ToInt32(user_define_string, 16);
                            }
                            catch
                            {
                                error = false;
                            }
                        }

                        if (!error)
                        {
							string text = LanguageSetting.GetInstance().UpdateButton_PleaseEnterHexValues;
							string title = LanguageSetting.GetInstance().Warning;
                            MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            return;
                        }
                    }

                    ButtonInfo.ButtonType = ButtonAssignment.ButtonControl.Default.EButtonType.Custom;
                    ButtonInfo.CustomName = custom_name;
                    ButtonInfo.UserDefine = user_define_string;

                    ButtonInfo.LaunchApplication = "";
                    ButtonInfo.BroadcastEvent = "";
                }
                else if (radioLaunchApplication.Checked)
                {
                    //check file path
                    string launch_str = txtLaunchApplication.Text;
                    // Empty or blank text is rejected, and so is a path whose file does not exist.
                    if (!CheckFilePathString(launch_str))
                    {
						string text = LanguageSetting.GetInstance().UpdateButton_PleaseSpecifyTheProgramPath;
						string title = LanguageSetting.GetInstance().Warning;
                        MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    
                    ButtonInfo.ButtonType = ButtonAssignment.ButtonControl.Default.EButtonType.LaunchApplication;

                    ButtonInfo.CustomName = "";
                    ButtonInfo.UserDefine = "";
                    ButtonInfo.LaunchApplication = launch_str;
                    ButtonInfo.BroadcastEvent = "";
                }
                else if (radioBroadcastEvent.Checked)
                {
                    string event_str = txtBroadcastEvent.Text;
                    // Event strings must be 1 to 32 letters or digits and must not be "0" or "00";
                    // the custom hex value uses the same check.
                    if (!CheckEventString(event_str))
                    {
						string text = LanguageSetting.GetInstance().UpdateButton_OnlyNumbersAndCaseSensitiveAlphabetsAreAcceptedForEventStrings;
						string title = LanguageSetting.GetInstance().Warning;
                        MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        return;
                    }

                    ButtonInfo.ButtonType = ButtonAssignment.ButtonControl.Default.EButtonType.BroadcastEvent;

                    ButtonInfo.CustomName = "";
                    ButtonInfo.UserDefine = "";
                    ButtonInfo.LaunchApplication = "";
                    ButtonInfo.BroadcastEvent = event_str;
                }

                // The same updated instance is handed to the helper before the dialog closes with
                // OK, so the caller's reference already holds the new values.
                ButtonAssignment.ButtonControl.Helper.ButtonInfoHelper.UpdateToSystemInfo(ButtonInfo);

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
		}
        #endregion


        //set key assignment and user_define
        private void SetKeyAssignment(ButtonInfo button)
        {
            // IndexOf returns -1 when CustomName is not in the list, which leaves the combo with
            // no selection. The user text is set after the index because the index change can
            // raise the handler, which clears the box for entries that are not user-defined.
            int selectindex = 0;
            try
            {
                selectindex = comboKeyAssignment.Items.IndexOf(button.CustomName);
            }
            catch
            {
            }
            comboKeyAssignment.SelectedIndex = selectindex;
            txtUserDefine.Text = button.UserDefine;
        }

		/// <summary>
		/// Draws the button image onto a new bitmap of the same size, first filled with the picture
		/// box's back color. The color key turns pixels of exactly Color.Pink transparent, so they
		/// show that back color. The picture box stretches the result to its 46 by 46 area. A null
		/// image or any drawing error is caught and clears the picture.
		/// </summary>
		private void SetImage(System.Drawing.Image image)
		{
            try
            {
                int x = 0;
                int y = 0;
                int width = image.Width;
                int height = image.Height;
                ImageAttributes imgAtt = new ImageAttributes();
                imgAtt.SetColorKey(Color.Pink, Color.Pink, ColorAdjustType.Default);
                Rectangle rect = new Rectangle(x, y, width, height);
                Bitmap tmp_bitmap = new Bitmap(width, height);
                Graphics g = Graphics.FromImage(tmp_bitmap);
                SolidBrush brush = new SolidBrush(this.imageDefault.BackColor);
                g.FillRectangle(brush, rect);
                g.DrawImage(image, rect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imgAtt);
                imageDefault.Image = tmp_bitmap;

                g.Dispose();
                g = null;
            }
            catch
            {
                imageDefault.Image = null;
            }
		}

        #region [Check Input]

        private bool CheckEventString(string temp_str)
        {
            // "0" and "00" are refused even though they match the pattern.
            if (temp_str == "0" || temp_str == "00")
            {
                return false;
            }

            // The length is measured before trimming, but the pattern runs on the trimmed text.
            // Empty or blank text fails because the pattern needs at least one character.
            if (temp_str.Length <= 32)
            {
                Regex reg = new Regex("^[A-Za-z0-9]+$");
                bool isMatch = reg.IsMatch(temp_str.Trim());
                return isMatch;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// CheckFilePathString
        /// </summary>
        /// <param name="path">file path</param>
        /// <returns>true = file exist, false = file doesnt exist</returns>
        private bool CheckFilePathString(string path)
        {
            // Null, empty and whitespace-only paths are rejected before the file system is
            // consulted.
            if (path == null)
            {
                return false;
            }

            if (path.Length <= 0)
            {
                return false;
            }

            if (path.Trim().Length <= 0)
            {
                return false;
            }

            //CheckFilePath
            try
            {
                // For a well-formed path the result is FileInfo.Exists. If constructing FileInfo
                // throws, the catch falls through and the method returns true.
                System.IO.FileInfo f = new System.IO.FileInfo(path);
                return f.Exists;
            }
            catch
            {
            }

            return true;
        }

        /// <summary>
        /// Prefixes "0x", which Convert.ToInt32 accepts in base 16. For example, "1F" becomes
        /// "0x1F", parses to 31 and returns true, while "ZZ" throws and returns false.
        /// </summary>
        private bool CheckUserDefine(string value)
        {
            try
            {
                System.Convert.ToInt32("0x" + value, 16);
                return true;
            }
            catch
            {
            }
            return false;
        }
        #endregion


    }
}
