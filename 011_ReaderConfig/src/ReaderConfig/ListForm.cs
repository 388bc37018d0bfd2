/*
 * Builds and runs the main settings list of the reader configuration tool. It is a Windows Forms
 * form whose rows are laid out in code from the shared layout and the installed reader module, and
 * each row opens a modal sub-form or switches a reader setting. The constructor runs the designer
 * setup first, which creates the menu and the enable check box, and then adds the other rows. On
 * load, the language menu is filled from the language folder, the chosen language file is loaded
 * and its strings applied, and the engine state is checked; an unknown, missing or failed engine
 * ends the application. The check-box handlers act only while mUpdateFlag is true, and it is first
 * set at the end of a successful load, so values set while the form is first filled are not
 * written back to the reader.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TaltaTo.Mobile.Controls;
using TaltaTo.Mobile.Utility;
using TaltaTo.Reader.Barcode;
using ReaderConfig.Setting;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using Helper.File.Setting;
using ReaderConfig.UI;
using System.IO;

namespace ReaderConfig
{
	/// <summary>
	/// Holds every row as a field so later handlers, such as the language relabelling, can reach
	/// them; lbl_classify_2d and btn_2D stay null when the reader module gets no 2D row.
	/// </summary>
	public class ListForm : System.Windows.Forms.Form
	{
        private const String TAG = "ReaderConfig";
        /// <summary>
        /// One reader manager is fetched when the type is first used and is shared by all
        /// instances; every reader query and write on this form goes through it.
        /// </summary>
        private static ReaderManager mManager = ReaderManager.getInstance();
        /// <summary>
        /// Created on first need by InitialStatus, profile import or auto-run. The AIM check-box
        /// handler and the code-ID button use it without a null check, so it must exist before they
        /// run, which a successful load ensures.
        /// </summary>
        private MiscellaneousOption mOption;
        private System.Windows.Forms.Label lbl_group1;
        private System.Windows.Forms.Label lbl_group2;
        private System.Windows.Forms.Label lbl_group3;
        private System.Windows.Forms.Label lbl_classify_1d;
        private System.Windows.Forms.Label lbl_classify_2d;
        private System.Windows.Forms.Label lbl_preferences;
        private System.Windows.Forms.Label lbl_output;
        private System.Windows.Forms.Label lbl_notification;
        private SimpleCheckBox chk_aim;
        private ImageButton btn_preference;
        private ImageButton btn_output;
        private ImageButton btn_notification;
        private ImageButton btn_1D;
        private ImageButton btn_2D;
        private ImageButton btn_codeid;
        /// <summary>
        /// False until load succeeds, and while false both check-box handlers return at once, so
        /// setting Checked from code does not reach the reader. Profile import clears it around its
        /// own updates and then sets it again.
        /// </summary>
        private Boolean mUpdateFlag;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem mnu_root;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem mnu_reset;
        private System.Windows.Forms.MenuItem mnu_about;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem mnu_exit;
        private System.Windows.Forms.MenuItem mnu_test;
        private System.Windows.Forms.MenuItem mnu_language;
        private SimpleCheckBox chk_enable;
        private System.Windows.Forms.MenuItem mnu_userprofile;

        public ListForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Must follow InitializeComponent: it positions chk_enable, which only the designer
			// code creates and adds to Controls.
			InitializeUIConrols();
            this.MaximizeBox = false;
            this.Icon = global::ReaderConfig.Properties.Resources.ReaderConfig_app;
        }

        /// <summary>
        /// Places each row from top to bottom by advancing mY by the layout's Space after each row,
        /// so inserting or removing a row shifts every row below it. Example with a non-CE
        /// platform, where mY starts at 0, and a module with a 2D row: General Settings sits at 0,
        /// preferences at one Space, output at two, enable at three, notification at four,
        /// Symbology at five, 1D at six, 2D at seven, Miscellaneous at eight and the AIM row at
        /// nine.
        /// </summary>
        public  void InitializeUIConrols()
        {
            Platform.PlatformID pID = Platform.GetID();
            DeviceModel mID = Platform.GetModelID();
            ReaderLayout mLayout = Global.getInstance().GetLayout;
            Int32 mY = 0;

            // The size of the group header labels, narrowed on a device so that they fit its screen.
            Size mSmartPhoneSize;
            // On the three CE platforms the form is maximized and the header width is trimmed by
            // model and reader module; on any other platform the headers keep the layout's title
            // size.
            if (pID == Platform.PlatformID.PID_CE_5 || pID == Platform.PlatformID.PID_CE_6 ||
                pID == Platform.PlatformID.PID_CE_7)
            {
                this.WindowState = FormWindowState.Maximized;

                // Trim per case: 22 pixels for this model with the three listed modules, 15 for
                // the next two models with the five listed modules, 5 for either branch with any
                // other module, and none for other models.
                if (mID == DeviceModel.TalvaVel_CP55)
                {
                    switch (mManager.getDeviceModule)
                    {
                        case ReaderModule.MotoSE4500:
                        case ReaderModule.MotoSE4507:
                        case ReaderModule.IntermecEX25:
                            //smart phone resize: Title.Width - 22
                            mSmartPhoneSize = new Size(mLayout.Title.Width - 22, mLayout.Title.Height);
                            break;
                        default:
                            mSmartPhoneSize = new Size(mLayout.Title.Width - 5, mLayout.Title.Height);
                            break;
                    }
                }
                else if (mID == DeviceModel.TalvaVel_9700 || mID == DeviceModel.TalvaVel_CP60)
                {
                    switch (mManager.getDeviceModule)
                    {
                        case ReaderModule.MotoSE4500:
                        case ReaderModule.MotoSE4507:
                        case ReaderModule.IntermecEX25:
                        case ReaderModule.MotoSR4750:
                        case ReaderModule.MotoMR4750:
                            //smart Pad resize:  Title.Width - 15
                            mSmartPhoneSize = new Size(mLayout.Title.Width - 15, mLayout.Title.Height);
                            break;
                        default:
                            mSmartPhoneSize = new Size(mLayout.Title.Width - 5, mLayout.Title.Height);
                            break;
                    }
                }
                else
                {
                    mSmartPhoneSize = mLayout.Title;
                }
                // Shifts every row down by 29 pixels times the layout ratio on these platforms;
                // with Ratio 2 the first header starts at 58.
                mY += 29 * mLayout.Ratio;
            }
            else
                mSmartPhoneSize = mLayout.Title;

            // General Setting
            lbl_group1 = new Label();
            lbl_group1.BackColor = SystemColors.ControlDark;
            lbl_group1.Font = new System.Drawing.Font("Tahoma", 10F, FontStyle.Bold);
            lbl_group1.Location = new Point(2, mY);
            lbl_group1.Name = "lbl_group1";
            lbl_group1.Size = mSmartPhoneSize;
            lbl_group1.Text = "General Settings";
            this.Controls.Add(lbl_group1);
            mY += mLayout.Space;

            // Scanner Preferences
            btn_preference = new ImageButton();
            btn_preference.BackColor = System.Drawing.Color.White;
            // The button sits 10 pixels right of a label of Label2 width. The later buttons get
            // the same x from lbl_output.Width, which matches because lbl_output is given the
            // Label2 size.
            btn_preference.Location = new System.Drawing.Point(mLayout.Label2.Width + 10, mY);
            btn_preference.Name = "btn_preference";
            btn_preference.Size = mLayout.Button;
            btn_preference.TabIndex = 0;
            btn_preference.Click += new System.EventHandler(this.btn_preference_Click);
            this.Controls.Add(btn_preference);

            lbl_preferences = new Label();
            lbl_preferences.Font = new System.Drawing.Font("Tahoma", 10F, FontStyle.Bold);
            lbl_preferences.Location = new System.Drawing.Point(5, mY);
            lbl_preferences.Name = "lbl_preferences";
            lbl_preferences.Size = mLayout.Label2;
            lbl_preferences.Text = "Scanner Preferences";
            this.Controls.Add(lbl_preferences);
            mY += mLayout.Space;

            // Data Output
            lbl_output = new Label();
            lbl_output.Font = new System.Drawing.Font("Tahoma", 10F, FontStyle.Bold);
            lbl_output.Location = new System.Drawing.Point(5, mY);
            lbl_output.Name = "lbl_output";
            lbl_output.Size = mLayout.Label2;
            lbl_output.Text = "Data Output";
            this.Controls.Add(lbl_output);

            btn_output = new ImageButton();
            btn_output.BackColor = System.Drawing.Color.White;
            btn_output.Location = new System.Drawing.Point(lbl_output.Width + 10, mY);
            btn_output.Name = "btn_output";
            btn_output.Size = mLayout.Button;
            btn_output.TabIndex = 1;
            btn_output.Click += new System.EventHandler(this.btn_output_Click);
            this.Controls.Add(btn_output);
            mY += mLayout.Space;

            // Trigger Enable
            chk_enable.Font = new System.Drawing.Font("Tahoma", 10F, FontStyle.Bold);
            chk_enable.Location = new System.Drawing.Point(5, mY);
            mY += mLayout.Space;

            // Notification Settings
            lbl_notification = new Label();
            lbl_notification.Font = new System.Drawing.Font("Tahoma", 10F, FontStyle.Bold);
            lbl_notification.Location = new System.Drawing.Point(5, mY);
            lbl_notification.Name = "lbl_notification";
            lbl_notification.Size = mLayout.Label2;
            lbl_notification.Text = "Notification Settings";
            this.Controls.Add(lbl_notification);

            btn_notification = new ImageButton();
            btn_notification.BackColor = System.Drawing.Color.White;
            btn_notification.Location = new System.Drawing.Point(lbl_output.Width + 10, mY);
            btn_notification.Name = "btn_notification";
            btn_notification.Size = mLayout.Button;
            btn_notification.TabIndex = 3;
            btn_notification.Click += new System.EventHandler(this.btn_notification_Click);
            this.Controls.Add(btn_notification);
            mY += mLayout.Space;

            // Symbology
            lbl_group2 = new Label();
            lbl_group2.BackColor = SystemColors.ControlDark;
            lbl_group2.Font = new System.Drawing.Font("Tahoma", 10F, FontStyle.Bold);
            lbl_group2.Location = new Point(2, mY);
            lbl_group2.Name = "lbl_group2";
            lbl_group2.Size = mSmartPhoneSize;
            lbl_group2.Text = "Symbology";
            this.Controls.Add(lbl_group2);

            mY += mLayout.Space;

            // 1D Symbologies
            lbl_classify_1d = new Label();
            lbl_classify_1d.Font = new System.Drawing.Font("Tahoma", 10F, FontStyle.Bold);
            lbl_classify_1d.Location = new System.Drawing.Point(5, mY);
            lbl_classify_1d.Name = "lbl_classify_1d";
            lbl_classify_1d.Size = mLayout.Label2;
            lbl_classify_1d.Text = "1D Symbologies";
            this.Controls.Add(lbl_classify_1d);

            btn_1D = new ImageButton();
            btn_1D.BackColor = System.Drawing.Color.White;
            btn_1D.Location = new System.Drawing.Point(lbl_output.Width + 10, mY);
            btn_1D.Name = "btn_1D";
            btn_1D.Size = mLayout.Button;
            btn_1D.TabIndex = 4;
            btn_1D.Click += new System.EventHandler(this.btn_1D_Click);
            this.Controls.Add(btn_1D);
            // Only the five listed reader modules get the 2D row and its extra spacing. For any
            // other module lbl_classify_2d and btn_2D stay null, and the Miscellaneous header
            // moves up one row.
            switch (mManager.getDeviceModule)
            {
                case ReaderModule.MotoSE4500: case ReaderModule.MotoSE4507: case ReaderModule.IntermecEX25:
                case ReaderModule.MotoSR4750: case ReaderModule.MotoMR4750:
                {
                    mY += mLayout.Space;

                    // 2D Symbologies
                    this.lbl_classify_2d = new Label();
                    this.lbl_classify_2d.Font = new System.Drawing.Font("Tahoma", 10F, FontStyle.Bold);
                    this.lbl_classify_2d.Location = new System.Drawing.Point(5, mY);
                    this.lbl_classify_2d.Name = "lbl_classify_2d";
                    this.lbl_classify_2d.Size = mLayout.Label2;
                    this.lbl_classify_2d.Text = "2D Symbologies";
                    this.Controls.Add(this.lbl_classify_2d);

                    this.btn_2D = new ImageButton();
                    btn_2D.BackColor = System.Drawing.Color.White;
                    this.btn_2D.Location = new System.Drawing.Point(lbl_output.Width + 10, mY);
                    this.btn_2D.Name = "btn_2D";
                    this.btn_2D.Size = mLayout.Button;
                    this.btn_2D.TabIndex = 5;
                    this.btn_2D.Click += new System.EventHandler(this.btn_2D_Click);
                    this.Controls.Add(this.btn_2D);
                    break;
                }
                default: break;
            }
            mY += mLayout.Space;

            // Miscellaneous
            lbl_group3 = new Label();
            lbl_group3.BackColor = SystemColors.ControlDark;
            lbl_group3.Font = new System.Drawing.Font("Tahoma", 10F, FontStyle.Bold);
            lbl_group3.Location = new Point(2, mY);
            lbl_group3.Name = "lbl_group3";
            lbl_group3.Size = mSmartPhoneSize;
            lbl_group3.Text = "Miscellaneous";
            this.Controls.Add(lbl_group3);
            mY += mLayout.Space;

            chk_aim = new SimpleCheckBox();
            chk_aim.Font = new System.Drawing.Font("Tahoma", 10F, FontStyle.Bold);
            chk_aim.Location = new System.Drawing.Point(5, mY);
            chk_aim.Name = "chk_aim";
            chk_aim.Size = mLayout.Label2;
            chk_aim.TabIndex = 6;
            chk_aim.Text = "Transmit AIM Code ID";
            chk_aim.CheckStateChanged += new System.EventHandler(this.chk_aim_CheckStateChanged);
            this.Controls.Add(chk_aim);

            btn_codeid = new ImageButton();
            btn_codeid.BackColor = System.Drawing.Color.White;
            // Starts disabled; InitialStatus enables it when the stored code-ID mode is 1 or 2,
            // and hides it when the custom list type is -1.
            btn_codeid.Enabled = false;
            btn_codeid.Location = new System.Drawing.Point(chk_aim.Width + 10, mY);
            btn_codeid.Name = "btn_codeid";
            btn_codeid.Size = mLayout.Button;
            btn_codeid.TabIndex = 7;
            btn_codeid.Click += new System.EventHandler(this.btn_codeid_Click);
            this.Controls.Add(btn_codeid);

            // Ratio 1 gives display type 1 to every button and any other ratio gives type 2;
            // btn_2D is tested for null because it exists only for modules with a 2D row.
            if (mLayout.Ratio == 1)
            {
                btn_preference.SetDisplayType = 1;
                btn_output.SetDisplayType = 1;
                btn_notification.SetDisplayType = 1;

                btn_codeid.SetDisplayType = 1;
                btn_1D.SetDisplayType = 1;
                if (btn_2D != null) btn_2D.SetDisplayType = 1;
            }
            else
            {
                btn_preference.SetDisplayType = 2;
                btn_output.SetDisplayType = 2;
                btn_notification.SetDisplayType = 2;

                btn_codeid.SetDisplayType = 2;
                btn_1D.SetDisplayType = 2;
                if (btn_2D != null) btn_2D.SetDisplayType = 2;
            }
        }

        /// <summary>
        /// Rebuilds the language submenu from the display names found in the language folder,
        /// settles which language to use and applies it by calling the item click handler directly.
        /// When no language is stored yet, the system language is used if a file for it is listed,
        /// otherwise English; that choice is saved only once the click handler runs. If the stored
        /// name matches no item, nothing is checked or loaded here.
        /// </summary>
        private void muiLanguage_Init()
        {
            if (mnu_language == null) return;
            mnu_language.MenuItems.Clear();

            //load Language folder  all Language Name
            List<string> LanguageNameList = LanguageFileHelper.GetLanguageFileDisplayNameList(Info.LanguageSettingPath);
            
            // A null list leaves the submenu empty and the stored language as it was.
            if (LanguageNameList != null)
            {
                MenuItem muiItem = null;
                foreach (var disPlayName in LanguageNameList)
                {
                    muiItem = new MenuItem();
                    muiItem.Text = disPlayName;
                    muiItem.Checked = false;
                    muiItem.Click += new System.EventHandler(muiLanguageItem_Click);
                    mnu_language.MenuItems.Add(muiItem);
                }

                ReaderConfigSetting mReaderConfigSetting = ReaderConfigSetting.GetInstance();
                // An empty stored name means no language has been picked yet, so a default is
                // chosen before matching.
                if (string.IsNullOrEmpty(mReaderConfigSetting.DisplayLanguage))
                {
                    System.Globalization.CultureInfo mCurrentCultureInfo = LanguageHelper.GetCurrentCultureInfo();
                    string currentLanguageDisplayName = LanguageHelper.GetLanguageDisplayName(mCurrentCultureInfo);

                    bool isSystemLanguageFileExists = LanguageFileHelper.DisplayNameExists(LanguageNameList, currentLanguageDisplayName);
                    if (isSystemLanguageFileExists)
                    {
                        mReaderConfigSetting.DisplayLanguage = currentLanguageDisplayName;
                    }
                    else
                    {
                        System.Globalization.CultureInfo mEnglishCultureInfo = LanguageHelper.GetEnglishCultureInfo();
                        string englishLanguageDisplayName = LanguageHelper.GetLanguageDisplayName(mEnglishCultureInfo);
                        mReaderConfigSetting.DisplayLanguage = englishLanguageDisplayName;
                    }
                }


                foreach (MenuItem item in mnu_language.MenuItems)
                {
                    if (item.Text == mReaderConfigSetting.DisplayLanguage)
                    {
                        item.Checked = true;
                        // Passing null event arguments lets the handler go on even though the item
                        // was just checked; it returns early only for a checked item with non-null
                        // arguments.
                        muiLanguageItem_Click(item, null);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// init Language readonly File
        /// </summary>
        private void Language_Init()
        {
            // Subscribes so that any later SettingUpdated event relabels the form, then calls the
            // handler once directly, because the first language load in muiLanguage_Init runs
            // before this subscription exists.
            LanguageSetting mLanguageSetting = LanguageSetting.GetInstance();
            mLanguageSetting.SettingUpdated += new EventHandler(language_SettingUpdated);
            language_SettingUpdated(mLanguageSetting, null);
        }

        private void language_SettingUpdated(object sender, EventArgs e)
        {
            // Expects the language setting as sender; both the event and the direct call in
            // Language_Init pass it, and any other sender type fails the cast.
            LanguageSetting settings = (LanguageSetting)sender;
            this.Text = settings.AppName;
            mnu_reset.Text = settings.STR_ResetDefault;
            mnu_about.Text = settings.STR_About;
            mnu_exit.Text = settings.STR_Exit;

            mnu_test.Text = settings.STR_ScanTest;
            mnu_root.Text = settings.STR_Menu;
            mnu_language.Text = settings.STR_Language;
            mnu_userprofile.Text = settings.STR_UserProfile;
            this.lbl_group1.Text = settings.STR_MainCategory1;
            this.lbl_group2.Text = settings.STR_MainCategory2;
            this.lbl_group3.Text = settings.STR_MainCategory3;

            this.lbl_preferences.Text = settings.STR_ListBreakdown_1;
            this.lbl_output.Text = settings.STR_ListBreakdown_2;
            this.chk_enable.Text = settings.STR_ListBreakdown_3;
            this.lbl_notification.Text = settings.STR_ListBreakdown_4;

            this.lbl_classify_1d.Text = settings.STR_ListBreakdown_5;
            // lbl_classify_2d exists only when the reader module got a 2D row.
            if (lbl_classify_2d != null)
            {
                this.lbl_classify_2d.Text = settings.STR_ListBreakdown_6;
            }

            this.chk_aim.Text = settings.STR_ListBreakdown_7;
        }

        private void muiLanguageItem_Click(object sender, EventArgs e)
        {
            if (mnu_language == null) return;
            MenuItem item = (MenuItem)sender;
            // A user click on the item that is already checked does nothing; calls with null
            // arguments, as from muiLanguage_Init, always go on.
            if (e != null && item.Checked) return;

            if (mnu_language != null)
            {
                // Clears every check so that only the chosen item ends up checked.
                foreach (MenuItem i in mnu_language.MenuItems)
                {
                    i.Checked = false;
                }
            }

            LanguageSetting mLanguageSetting = LanguageSetting.GetInstance();
            string dispalyName = item.Text;
            // Maps the display name to a culture and then to the file name the language setting
            // should read.
            System.Globalization.CultureInfo selectCultureInfo = LanguageHelper.GetCultureInfoByDisplayName(dispalyName);
            string languageFileName = LanguageFileHelper.GetLanguageFileName(selectCultureInfo);
            mLanguageSetting.SetFileName(languageFileName);

            //reload
            if (mLanguageSetting.Exists())
            {
                // An existing file is reloaded; otherwise the defaults are restored and saved.
                mLanguageSetting.ReLoad(true);
            }
            else
            {
                mLanguageSetting.ResetToDefault();
                mLanguageSetting.Save(false);
            }

            item.Checked = true;

            //save SelectLanguage To ReaderConfigSetting XML
            var mReaderConfigSetting = ReaderConfigSetting.GetInstance();
            // Stores the choice so muiLanguage_Init checks and loads the same item on the next
            // start.
            mReaderConfigSetting.DisplayLanguage = item.Text;
            mReaderConfigSetting.Save(false);
        }

        /// <summary>
        /// Reads the miscellaneous options and the reader enable state, and mirrors them in the
        /// check boxes and the code-ID button. Code-ID mode 0 clears the AIM box and disables the
        /// button, 1 or 2 checks it and enables it, and any other value leaves both as they were.
        /// On the first call from load mUpdateFlag is still false, so the handlers ignore these
        /// changes; after a reset the flag is already true and the handlers run.
        /// </summary>
        private void InitialStatus()
        {
            // Created once and reused; ReadValue refreshes it on each call.
            if (mOption == null) mOption = new MiscellaneousOption(mManager);
            mOption.ReadValue();
            switch (mOption.TransmitCodeID)
            {
                case 0:
                    chk_aim.Checked = false;
                    btn_codeid.Enabled = false;
                    break;
                case 1: case 2:
                    chk_aim.Checked = true;
                    btn_codeid.Enabled = true;
                    break;
            }
            // A custom list type of -1 hides the code-ID button; any other value shows it.
            if (mOption.CustomListType != -1)
            { // button codeid only visible on 2D reader(IT5200,EA35... it6000)
                btn_codeid.Visible = true;
            }
            else
            {
                btn_codeid.Visible = false;
            }
            // power + reader.
            chk_enable.Checked = mManager.ReaderEnable;
        }

        private void ListForm_Load(object sender, EventArgs e)
        {
            // The language menu and strings are set up before the engine check so the error
            // messages below use the loaded language.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            //init mui
            this.muiLanguage_Init();
            //init readonly language
            Language_Init();

            LanguageSetting mLanguageSetting = LanguageSetting.GetInstance();
            // Each failed engine state shows its message and exits. Only the default case reads
            // the reader state and opens the check boxes to user changes, which is why mUpdateFlag
            // is set after InitialStatus and not before.
            switch (mManager.getDeviceType)
            {
                case BarcodeEngine.Engine_Unknown:
                    MessageBox.Show(mLanguageSetting.MSG_ReaderUnknown);
                    Application.Exit();
                    return;
                case BarcodeEngine.Engine_NotInstall:
                    MessageBox.Show(mLanguageSetting.MSG_CabFileNotFound);
                    Application.Exit();
                    return;
                case BarcodeEngine.Engine_InitialFail:
                    MessageBox.Show(mLanguageSetting.MSG_ReaderInitializeFailed);
                    Application.Exit();
                    return;
                default:
                    InitialStatus();
                    mUpdateFlag = true;
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    break; // -> on right way
            }
        }

        private void btn_1D_Click(object sender, System.EventArgs e)
        {
            // Opens the form modally with this form as owner; the 2D, output, notification, about
            // and AIM rows follow the same pattern.
            Barcode1D form1d = new Barcode1D();
            form1d.Owner = this;
            form1d.ShowDialog();
        }

        private void btn_2D_Click(object sender, System.EventArgs e)
        {
            Barcode2D form2d = new Barcode2D();
            form2d.Owner = this;
            form2d.ShowDialog();
        }

        private void chk_aim_CheckStateChanged(object sender, System.EventArgs e)
        {
            // Ignored until load completes, so the value set while filling the form is not
            // written.
            if (!mUpdateFlag) return;
            // The code-ID button follows the box only when the custom list type is not -1; the
            // invalidate forces it to repaint.
            if (mOption.CustomListType != -1)
            {
                btn_codeid.Enabled = chk_aim.Checked;
                btn_codeid.Invalidate();
            }

            // Checking writes mode 1 and clearing writes 0, so a stored mode 2 becomes 1 once the
            // box is cleared and checked again; each change goes to the reader at once.
            if (chk_aim.Checked)
            {
                mOption.TransmitCodeID = 1;
            }
            else
            {
                mOption.TransmitCodeID = 0;
            }
            mOption.WriteValue();
        }


        /**
         * <summary>Do Reset action</summary>
         */
        private void mnu_reset_Click(object sender, System.EventArgs e)
        {
            LanguageSetting mLanguageSetting = LanguageSetting.GetInstance();
            // Asks for confirmation with Yes as the default button; any other answer leaves the
            // reader as it is.
            DialogResult result = MessageBox.Show(mLanguageSetting.MSG_Reset, mLanguageSetting.STR_Message,
                                                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                MessageBoxDefaultButton.Button1);
            if (result == DialogResult.Yes)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // After the reader is reset, InitialStatus reads the new values back into the
                // controls.
                mManager.FactoryReset();
                InitialStatus();

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                MessageBox.Show(mLanguageSetting.STR_ResetSuccessfully, mLanguageSetting.STR_Message,
                                MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            else return;
        }

        /**
         * <summary>Do About action</summary>
         */
        private void mnu_about_Click(object sender, System.EventArgs e)
        {
            AboutForm aboutForm = new AboutForm();
            aboutForm.Owner = this;
            aboutForm.ShowDialog();
        }

        private void mnu_exit_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void btn_preference_Click(object sender, System.EventArgs e)
        {
            // Picks the scan-preference form by reader module: one group of modules opens the 1D
            // form, the listed 2D modules open the 2D form and one module has its own form. Module
            // value 0 returns, and a module not listed also opens nothing.
            switch (mManager.getDeviceModule)
            {
                case (ReaderModule)0: return;
                case ReaderModule.MotoSE955: case ReaderModule.MotoSE965: case ReaderModule.MotoSE1524:
                case ReaderModule.TalvaVelSM1: case ReaderModule.MotoSE965_I:
                case ReaderModule.MotoSE965_E:
                    {
                        ScanSetting1DForm form1d = new ScanSetting1DForm();
                        form1d.Owner = this;
                        form1d.ShowDialog();
                        break;
                    }
                case ReaderModule.MotoSE4507: case ReaderModule.MotoSE4500:
                case ReaderModule.MotoSR4750: case ReaderModule.MotoMR4750:
                    {
                        ScanSetting2DForm form2d = new ScanSetting2DForm();
                        form2d.Owner = this;
                        form2d.ShowDialog();
                        break;
                    }
                case ReaderModule.IntermecEX25 :
                    {
                        ScanSettingEX25Form from2d = new ScanSettingEX25Form();
                        from2d.Owner = this;
                        from2d.ShowDialog();
                        break;
                    }
            }
        }

        private void btn_output_Click(object sender, System.EventArgs e)
        {
            DataOutputForm outputForm = new DataOutputForm();
            outputForm.Owner = this;
            outputForm.ShowDialog();
        }

        private void btn_notification_Click(object sender, System.EventArgs e)
        {
            ReaderConfig.UI.NotificationForm notificationForm = new ReaderConfig.UI.NotificationForm();
            notificationForm.Owner = this;
            notificationForm.ShowDialog();
        }

        private void chk_enable_CheckStateChanged(object sender, System.EventArgs e)
        {
            if (!mUpdateFlag) return;
            // Sends the state straight to the reader manager.
            mManager.ReaderEnable = chk_enable.Checked;

        }

        private void mnu_test_Click(object sender, System.EventArgs e)
        {
            // Opens the scan test only on the listed CE and Windows Mobile platforms; on any other
            // platform the menu does nothing.
            Platform.PlatformID pID = Platform.GetID();

            //mobile
            if (pID == Platform.PlatformID.PID_CE_5 || pID == Platform.PlatformID.PID_CE_6 ||
                pID == Platform.PlatformID.PID_CE_7)
            {
                TestScanForm test = new TestScanForm();
                test.Owner = this;
                test.ShowDialog();
            }
            else if (pID == Platform.PlatformID.PID_WM_6_1 || pID == Platform.PlatformID.PID_WM_6_5)
            {
                // 2012/11/15 "Scan test" menu IT6000 need check firmware dll and oil app.
                //            (becuase when Device off, iEngine_Ex_Bri not work)
                DeviceModel model = Platform.GetModelID();
                // On this model the test needs both the reader version and the application's
                // reader ID to reach minimum values; other models on these platforms open the test
                // at once.
                if (model == DeviceModel.TalvaVel_9700)
                {
                    string productVer = mManager.Version;
                    // Keeps only the digits and reads them as one integer, so a version such as
                    // 1.17 becomes 117. A string with no digits leaves an empty string, which
                    // Convert.ToInt32 rejects with a FormatException, and a long run of digits can
                    // overflow.
                    String nums = Regex.Replace(productVer, "[^0-9]", "");
                    int intProduct = Convert.ToInt32(nums);

                    // Oil ver
                    Version appVersion = new Version();
                    // The added V is stripped again by the same digit filter, so only the ID's
                    // digits count.
                    productVer = "V" + appVersion.GetReaderID();
                    nums = Regex.Replace(productVer, "[^0-9]", "");
                    int intApp = Convert.ToInt32(nums);
                    // Both values are whole digit strings compared against 29 and 17. For example,
                    // an application ID of 30 with reader version 1.17, read as 117, passes, while
                    // an ID of 28 fails whatever the reader version.
                    if (intApp >= 29 && intProduct >= 17)
                    {
                        // OK
                        TestScanForm test = new TestScanForm();
                        test.Owner = this;
                        test.ShowDialog();
                    }
                    else
                    {
                        // error dll ver.
                        LanguageSetting mLanguageSetting = LanguageSetting.GetInstance();
                        MessageBox.Show(mLanguageSetting.MSG_ErrorDllVersion);
                    }
                }
                else
                {
                    // other model all fine to ScanTest
                    TestScanForm test = new TestScanForm();
                    test.Owner = this;
                    test.ShowDialog();
                }
            }
            
        }

        private void btn_codeid_Click(object sender, System.EventArgs e)
        {
            // Re-reads the code-ID mode only when the AIM form closes with OK. mUpdateFlag stays
            // true here, so if the box changes, its handler runs, updating the button and writing
            // the mode back as 0 or 1.
            AIMForm aimForm = new AIMForm();
            aimForm.Owner = this;
            aimForm.ShowDialog();
            if (aimForm.DialogResult == DialogResult.OK)
            {
                mOption.ReadValue();
                switch (mOption.TransmitCodeID)
                {
                    case 0: chk_aim.Checked = false; break;
                    case 1: case 2: chk_aim.Checked = true; break;
                }
            }
        }

        /**
         * <summary>Do UserProfile action</summary>
         */
        private void mnu_userprofile_Click(object sender, System.EventArgs e)
        {
            LanguageSetting  mLanguageSetting = LanguageSetting.GetInstance();

            UserProfileForm userProfileForm = new UserProfileForm();
            userProfileForm.Owner = this;
            // The result decides whether the profile chosen in the dialog is imported; the refresh
            // repaints this form once the dialog has closed.
            DialogResult result = userProfileForm.ShowDialog();
            //<-- fix UserProfile overlap
            this.Refresh();
            if (result == DialogResult.OK)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                bool suc = ReaderConfig.Setting.InnerProcess.Import(userProfileForm.SelectName);
                // A failed import shows an error and leaves the controls as they were.
                if (!suc)
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    MessageBox.Show(mLanguageSetting.STR_ImportError, mLanguageSetting.STR_Message, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    
                    return  ; 
                }

                if (mOption == null) mOption = new MiscellaneousOption(mManager);
                mOption.ReadValue();
                // Handlers are suppressed while the imported code-ID mode is mirrored into the
                // controls, so the import is not written back, then turned on again for the user.
                // Here the button's enabled state follows the box whatever the custom list type.
                mUpdateFlag = false;
                switch (mOption.TransmitCodeID)
                {
                    case 0: chk_aim.Checked = false; break;
                    case 1: case 2: chk_aim.Checked = true; break;
                }
                btn_codeid.Enabled = chk_aim.Checked;
                btn_codeid.Invalidate();      // Because in WM6 get not repaint
                mUpdateFlag = true;
                
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                MessageBox.Show(mLanguageSetting.STR_ImportSuccessfully, mLanguageSetting.STR_Message, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Imports the stored profile when auto-run is on. The file is the profile name plus .xml
        /// under the user profile folder, so a profile named Default is read from Default.xml
        /// there. A missing file is skipped without a message, and a failed import shows an error.
        /// </summary>
        private void AutoRunProfile()
        {
            var mLanguageSetting = LanguageSetting.GetInstance();
            ReaderConfigSetting mReaderConfigSetting = ReaderConfigSetting.GetInstance();
            if (mReaderConfigSetting.AutoRun)
            {
                string filePath = Path.Combine(Info.UserProfilePath, mReaderConfigSetting.ProfileNmae + ".xml");
                if (!File.Exists(filePath))
                {
                    return;
                }
                var suc = ReaderConfig.Setting.InnerProcess.Import(filePath);
                if (!suc)
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    MessageBox.Show(mLanguageSetting.STR_ImportError, mLanguageSetting.STR_Message, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

                    return;
                }
                // On success the AIM box and code-ID button are set from the imported mode with
                // mUpdateFlag cleared, so these changes are not written to the reader.
                if (mOption == null) mOption = new MiscellaneousOption(mManager);
                mOption.ReadValue();
                mUpdateFlag = false;
                switch (mOption.TransmitCodeID)
                {
                    case 0: chk_aim.Checked = false; break;
                    case 1:
                    case 2: chk_aim.Checked = true; break;
                }
                btn_codeid.Enabled = chk_aim.Checked;
                btn_codeid.Invalidate();      // Because in WM6 get not repaint
                
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container only on an explicit Dispose, not from the finalizer;
			// the base class then releases the form itself.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnu_root = new System.Windows.Forms.MenuItem();
            this.mnu_language = new System.Windows.Forms.MenuItem();
            this.mnu_userprofile = new System.Windows.Forms.MenuItem();
            this.mnu_reset = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.mnu_about = new System.Windows.Forms.MenuItem();
            this.mnu_exit = new System.Windows.Forms.MenuItem();
            this.mnu_test = new System.Windows.Forms.MenuItem();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.chk_enable = new TaltaTo.Mobile.Controls.SimpleCheckBox();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.mnu_root);
            this.mainMenu1.MenuItems.Add(this.mnu_test);
            // 
            // mnu_root
            // 
            this.mnu_root.MenuItems.Add(this.mnu_language);
            this.mnu_root.MenuItems.Add(this.menuItem4);
            this.mnu_root.MenuItems.Add(this.mnu_userprofile);
            this.mnu_root.MenuItems.Add(this.mnu_reset);
            this.mnu_root.MenuItems.Add(this.menuItem2);
            this.mnu_root.MenuItems.Add(this.mnu_about);
            this.mnu_root.MenuItems.Add(this.mnu_exit);
            this.mnu_root.Text = "Menu";
            // 
            // mnu_language
            // 
            this.mnu_language.Text = "Language";
            // 
            // mnu_userprofile
            // 
            this.mnu_userprofile.Text = "User Profile";
            this.mnu_userprofile.Click += new System.EventHandler(this.mnu_userprofile_Click);
            // 
            // mnu_reset
            // 
            this.mnu_reset.Text = "Reset to Factory default";
            this.mnu_reset.Click += new System.EventHandler(this.mnu_reset_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "-";
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "-";
            // 
            // mnu_about
            // 
            this.mnu_about.Text = "About";
            this.mnu_about.Click += new System.EventHandler(this.mnu_about_Click);
            // 
            // mnu_exit
            // 
            this.mnu_exit.Text = "Exit";
            this.mnu_exit.Click += new System.EventHandler(this.mnu_exit_Click);
            // 
            // mnu_test
            // 
            this.mnu_test.Text = "Scan test";
            this.mnu_test.Click += new System.EventHandler(this.mnu_test_Click);
            // 
            // chk_enable
            // 
            this.chk_enable.Location = new System.Drawing.Point(5, 22);
            this.chk_enable.Name = "chk_enable";
            this.chk_enable.Size = new System.Drawing.Size(200, 20);
            this.chk_enable.TabIndex = 0;
            this.chk_enable.CheckStateChanged += new System.EventHandler(this.chk_enable_CheckStateChanged);
            // 
            // ListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.chk_enable);
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "ListForm";
            this.Load += new System.EventHandler(this.ListForm_Load);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
