using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Win32;
using MobileDeployment.Helper.File;

namespace MobileDeployment.Control
{
    /// <summary>
    /// Interaction logic for TerminalPage.xaml: one terminal emulation session (S1 to S5) of
    /// TE_settings.json, the TE_setting at the page's index in Global's TerminalEmulationSetting.
    /// The page shows the host, the emulation, the connection, login, screen and SSH options, the
    /// session colours (ColorWindow), the scanner feedback (g_ReaderParam) and its sounds; the
    /// members it does not show keep their values. Shared by the five pages:
    /// - the SSH keys, Global's SSH list (Name to KeyElem). ConfigWindow's backup empties that list
    ///   when the window opens, so the first page to load puts back the keys the settings hold
    ///   (Common.Ssh_Keys); keys are added with UserKeyWindow (the key file goes to the device's
    ///   ssh folder), and every change raises UpdateDelegate so the other pages reload the list.
    ///   SaveData writes the list into Common.Ssh_Keys too.
    /// - the sounds, Global's wave list (device path to WavInfo): Number 1 for the sounds the
    ///   device has, 2 for the files a session uses that the device read copied or the user picked
    ///   (sent to the device with the files). ConfigWindow drops the Number 2 entries before the
    ///   pages save; SaveData puts back those its session still uses.
    /// </summary>
    public partial class TerminalPage : UserControl
    {
        public delegate void UpdateCallBack();
        /// <summary>Raised after this page changed the SSH key list.</summary>
        public event UpdateCallBack UpdateDelegate;

        private const int FeedBackSound = 1;
        private Global CYVATRAHelper = Global.getInstance();
        private readonly int index;
        private SettingForm form;
        private SettingForm readerForm;
        private int[] fontColor = { 0, 0, 0 };
        private int[] fontBgColor = { 255, 255, 255 };
        /// <summary>The sound files (Number 2 and above) this page has seen, by device path.</summary>
        private Dictionary<string, WavInfo> customWav = new Dictionary<string, WavInfo>();
        private bool loaded;

        /// <summary>session is the index of the session (0 to 4) in the settings' list.</summary>
        public TerminalPage(int session)
        {
            index = session;
            InitializeComponent();
            SettingForm.DigitsOnly(txt_port);
            SettingForm.Fill(cbo_protocol, new int[] { 0, 1 }, new string[] { "VT (Telnet)", "IBM (TN5250/TN3270)" });

            form = new SettingForm(options);
            form.Group("Connection");
            form.Bool(nameof(TE_setting.bAutoConnect), "Connect automatically");
            form.Bool(nameof(TE_setting.bNetKeepAlive), "Keep the connection alive");
            form.Bool(nameof(TE_setting.bCheckNetwork), "Check the network");
            form.Bool(nameof(TE_setting.bIsDetectOutRange), "Detect out of range");
            form.Text(nameof(TE_setting.sendStringOnConnect), "Send on connect", 0);
            form.Text(nameof(TE_setting.answerBack), "Answerback", 0);
            form.Group("Login");
            form.Choice(nameof(TE_setting.TermLogin), "Login",
                new int[] { 0, 1, 2 }, new string[] { "No automatic login", "Telnet server does the login", "Send login ID and password" });
            form.Bool(nameof(TE_setting.bAutoSignOn), "Sign on automatically");
            form.Text(nameof(TE_setting.LoginName), "Login name", 0);
            form.Text(nameof(TE_setting.LoginPassword), "Login password", 0);
            form.Text(nameof(TE_setting.NamePrompt), "Name prompt", 0);
            form.Text(nameof(TE_setting.PassPrompt), "Password prompt", 0);
            form.Group("SSH");
            form.Bool(nameof(TE_setting.SSH), "Use SSH");
            form.Bool(nameof(TE_setting.Authtype), "Log in with a key (otherwise with a password)");
            form.Text(nameof(TE_setting.SSHName), "SSH user", 0);
            form.Text(nameof(TE_setting.SSHPassword), "SSH password", 0);
            form.Bool(nameof(TE_setting.isSaveSSHLog), "Save the SSH log");
            form.Group("Screen");
            form.Text(nameof(TE_setting.WindowsTitle), "Window title", 0);
            form.Choice(nameof(TE_setting.TELanguage), "Language",
                new int[] { 0, 1, 2, 3, 4 }, new string[] { "English", "Traditional Chinese", "Simplified Chinese", "Japanese", "Korean" });
            form.Bool(nameof(TE_setting.isFullScreen), "Full screen");
            form.Bool(nameof(TE_setting.isShowTaskBarOnFullScreen), "Taskbar in full screen");
            form.Bool(nameof(TE_setting.isShowSIP), "Show the input panel");
            form.Bool(nameof(TE_setting.isShowScrollBar), "Show the scroll bar");
            form.Bool(nameof(TE_setting.isShowKeyBar), "Show the key bar");
            form.Bool(nameof(TE_setting.bCursorVisible), "Show the cursor");
            form.Choice(nameof(TE_setting.CursorType), "Cursor",
                new int[] { 0, 1, 2, 3 }, new string[] { "Block", "Block blink", "Underline", "Underline blink" });
            form.Bool(nameof(TE_setting.bUpperCase), "Upper case");
            form.Bool(nameof(TE_setting.bEcho), "Local echo");
            form.Bool(nameof(TE_setting.isSaveLog), "Save the log");
            form.Group("Scanner");
            form.Bool(nameof(TE_setting.bScanControl), "Scanner control");
            form.Bool(nameof(TE_setting.isControlFeedbackByCmd), "Feedback by command (scanner command sound)");

            readerForm = new SettingForm(reader_options);
            readerForm.Group("Scanner Feedback");
            readerForm.Bool(nameof(READERPARAM.isEnableScannerByESCCmd), "Enable the scanner by escape command");
            readerForm.Text(nameof(READERPARAM.scannerEnableESC), "Enable command", 0);
            readerForm.Text(nameof(READERPARAM.scannerDisableESC), "Disable command", 0);
            readerForm.Choice(nameof(READERPARAM.goodFeedBackType), "Good feedback",
                new int[] { 0, FeedBackSound }, new string[] { "Default", "Sound file" });
            readerForm.Text(nameof(READERPARAM.goodFeedBackESC), "Good feedback command", 0);
            readerForm.Text(nameof(READERPARAM.goodFeedBackText), "Good feedback text", 0);
            readerForm.Number(nameof(READERPARAM.goodFeedVibrationTime), "Good feedback vibration", 0, 10000);
            readerForm.Choice(nameof(READERPARAM.errorFeedBackType), "Error feedback",
                new int[] { 0, FeedBackSound }, new string[] { "Default", "Sound file" });
            readerForm.Text(nameof(READERPARAM.errorFeedBackESC), "Error feedback command", 0);
            readerForm.Text(nameof(READERPARAM.errorFeedBackText), "Error feedback text", 0);
            readerForm.Number(nameof(READERPARAM.errorFeedVibrationTime), "Error feedback vibration", 0, 10000);
            readerForm.Number(nameof(READERPARAM.cmdScannerVibrationTime), "Scanner command vibration", 0, 10000);
        }

        /// <summary>The host name or IP typed; ConfigWindow shows it in the tree.</summary>
        public string DomainName
        {
            get { return txt_host.Text; }
        }

        /// <summary>
        /// A host is needed (TE_DOMAIN_NAME_EMPTY); a feedback set to a sound file needs its sound
        /// (TE_GOOD_BEEPER_PATH_EMPTY, TE_ERR_BEEPER_PATH_EMPTY), and feedback by command the
        /// scanner command sound (TE_CMD_PATH_EMPTY).
        /// </summary>
        public CYVATRAErr PreCheck()
        {
            if (!loaded)
            {
                return CYVATRAErr.NONE;
            }
            if (string.IsNullOrEmpty(txt_host.Text.Trim()))
            {
                txt_host.Style = Application.Current.TryFindResource("CYVATRATextBoxErrorStyle") as Style;
                return CYVATRAErr.TE_DOMAIN_NAME_EMPTY;
            }
            ComboBox good = (ComboBox)readerForm.Find(nameof(READERPARAM.goodFeedBackType));
            if (SettingForm.SelectedValue(good, 0) == FeedBackSound && string.IsNullOrEmpty(cbo_good_sound.Text.Trim()))
            {
                return CYVATRAErr.TE_GOOD_BEEPER_PATH_EMPTY;
            }
            ComboBox error = (ComboBox)readerForm.Find(nameof(READERPARAM.errorFeedBackType));
            if (SettingForm.SelectedValue(error, 0) == FeedBackSound && string.IsNullOrEmpty(cbo_error_sound.Text.Trim()))
            {
                return CYVATRAErr.TE_ERR_BEEPER_PATH_EMPTY;
            }
            CheckBox byCmd = (CheckBox)form.Find(nameof(TE_setting.isControlFeedbackByCmd));
            if (byCmd.IsChecked == true && string.IsNullOrEmpty(cbo_cmd_sound.Text.Trim()))
            {
                return CYVATRAErr.TE_CMD_PATH_EMPTY;
            }
            return CYVATRAErr.NONE;
        }

        /// <summary>
        /// Writes the page into its session's TE_setting, the SSH key list into the settings'
        /// Common.Ssh_Keys, and puts back into the wave list the sound files the session uses.
        /// </summary>
        public bool SaveData()
        {
            return SettingForm.Save(() =>
            {
                TE_setting setting = Session(CYVATRAHelper.GetTESetting());
                if (!loaded || setting == null)
                {
                    return;
                }
                setting.HostIPorName = txt_host.Text.Trim();
                if (setting.TelnetPort == null || setting.TelnetPort.Length == 0)
                {
                    setting.TelnetPort = new int[2];
                }
                setting.TelnetPort[0] = SettingForm.ToInt(txt_port.Text, 0, 65535);
                setting.isTN = SettingForm.SelectedValue(cbo_protocol, setting.isTN);
                setting.TermName = cbo_termname.Text;
                setting.TermNameTN = cbo_termname_tn.Text;
                form.Store(setting);
                if (setting.g_ReaderParam == null)
                {
                    setting.g_ReaderParam = new READERPARAM();
                }
                readerForm.Store(setting.g_ReaderParam);
                setting.g_ReaderParam.goodFeedBackSoundPath = cbo_good_sound.Text.Trim();
                setting.g_ReaderParam.errorFeedBackSoundPath = cbo_error_sound.Text.Trim();
                setting.g_ReaderParam.cmdScannerSoundPath = cbo_cmd_sound.Text.Trim();
                setting.fontColor = (int[])fontColor.Clone();
                setting.fontBgColor = (int[])fontBgColor.Clone();
                KeyElem key = cbo_sshkey.SelectedItem as KeyElem;
                setting.SSHKeyPath = key == null ? string.Empty : key.Path;

                TerminalEmulationSetting settings = CYVATRAHelper.GetTESetting();
                if (settings.Common != null)
                {
                    settings.Common.Ssh_Keys = CYVATRAHelper.GetSSHList().Values.ToArray();
                }

                Dictionary<string, WavInfo> wavs = CYVATRAHelper.GetWavList();
                foreach (string path in new string[] { setting.g_ReaderParam.goodFeedBackSoundPath,
                    setting.g_ReaderParam.errorFeedBackSoundPath, setting.g_ReaderParam.cmdScannerSoundPath })
                {
                    WavInfo wav;
                    if (!string.IsNullOrEmpty(path) && !wavs.ContainsKey(path) && customWav.TryGetValue(path, out wav))
                    {
                        wavs.Add(path, wav);
                    }
                }
            });
        }

        /// <summary>
        /// Shows the defaults of a new session (saved by SaveData) and returns its tree label,
        /// "Sn : host".
        /// </summary>
        public string ResetData()
        {
            TE_setting setting = new TE_setting();
            SetControlValue(setting);
            return string.Format("S{0} : {1}", index + 1, setting.HostIPorName);
        }

        /// <summary>
        /// Shows the session read from the device and its SSH keys; may be called from a worker
        /// thread.
        /// </summary>
        public void SetSyncList()
        {
            SettingForm.Sync(Dispatcher, "TerminalPage", () => Session(CYVATRAHelper.GetSyncTESetting()), setting =>
            {
                RememberCustomWav();
                SetControlValue(setting);
            });
        }

        /// <summary>Reloads the SSH key list, keeping the key selected if it is still there.</summary>
        public void UpdateSSHKeyData()
        {
            KeyElem selected = cbo_sshkey.SelectedItem as KeyElem;
            ShowKeys(selected == null ? null : selected.Path);
        }

        private TE_setting Session(TerminalEmulationSetting settings)
        {
            if (settings == null || settings._tesettingRoot == null || index < 0 || index >= settings._tesettingRoot.Count)
            {
                return null;
            }
            return settings._tesettingRoot[index];
        }

        private void SetControlValue(TE_setting setting)
        {
            txt_host.Text = setting.HostIPorName ?? string.Empty;
            txt_host.Style = Application.Current.TryFindResource("CYVATRATextBoxStyle") as Style;
            txt_port.Text = (setting.TelnetPort != null && setting.TelnetPort.Length > 0) ? Convert.ToString(setting.TelnetPort[0]) : string.Empty;
            SettingForm.Select(cbo_protocol, setting.isTN);
            cbo_termname.Text = setting.TermName ?? string.Empty;
            cbo_termname_tn.Text = setting.TermNameTN ?? string.Empty;
            form.Show(setting);
            READERPARAM reader = setting.g_ReaderParam ?? new READERPARAM();
            readerForm.Show(reader);
            cbo_good_sound.Text = reader.goodFeedBackSoundPath ?? string.Empty;
            cbo_error_sound.Text = reader.errorFeedBackSoundPath ?? string.Empty;
            cbo_cmd_sound.Text = reader.cmdScannerSoundPath ?? string.Empty;
            fontColor = Rgb(setting.fontColor, 0);
            fontBgColor = Rgb(setting.fontBgColor, 255);
            ShowColors();
            ShowKeys(setting.SSHKeyPath);
            loaded = true;
        }

        /// <summary>Three colour components; a missing or short array gives fill for each.</summary>
        private static int[] Rgb(int[] value, int fill)
        {
            if (value == null || value.Length < 3)
            {
                return new int[] { fill, fill, fill };
            }
            return new int[] { value[0], value[1], value[2] };
        }

        private void ShowColors()
        {
            txt_sample.Foreground = new SolidColorBrush(Color.FromRgb((byte)fontColor[0], (byte)fontColor[1], (byte)fontColor[2]));
            txt_sample.Background = new SolidColorBrush(Color.FromRgb((byte)fontBgColor[0], (byte)fontBgColor[1], (byte)fontBgColor[2]));
        }

        /// <summary>Lists the SSH keys and selects the one at device path keyPath (or of that name).</summary>
        private void ShowKeys(string keyPath)
        {
            cbo_sshkey.Items.Clear();
            foreach (KeyElem key in CYVATRAHelper.GetSSHList().Values)
            {
                cbo_sshkey.Items.Add(key);
                if (!string.IsNullOrEmpty(keyPath) && (key.Path == keyPath || key.Name == keyPath))
                {
                    cbo_sshkey.SelectedItem = key;
                }
            }
        }

        /// <summary>Notes the sound files (Number 2 and above) of the wave list.</summary>
        private void RememberCustomWav()
        {
            foreach (KeyValuePair<string, WavInfo> pair in CYVATRAHelper.GetWavList())
            {
                if (pair.Value.Number >= 2)
                {
                    customWav[pair.Key] = pair.Value;
                }
            }
        }

        private void btn_key_add_Click(object sender, RoutedEventArgs e)
        {
            UserKeyWindow window = new UserKeyWindow();
            window.Owner = Window.GetWindow(this);
            if (window.ShowDialog() != true)
            {
                return;
            }
            KeyElem key = new KeyElem();
            key.Name = window.KeyName;
            key.Password = window.Passphrase;
            key.LocalPath = window.KeyFile;
            key.Path = CYVATRAHelper.GetFolderLocation(3011, false) + "\\" + Path.GetFileName(window.KeyFile);
            key.Keyform = window.FilterIndex;
            CYVATRAHelper.GetSSHList()[key.Name] = key;
            ShowKeys(key.Path);
            if (UpdateDelegate != null)
            {
                UpdateDelegate();
            }
        }

        private void btn_key_del_Click(object sender, RoutedEventArgs e)
        {
            KeyElem key = cbo_sshkey.SelectedItem as KeyElem;
            if (key == null)
            {
                return;
            }
            CYVATRAHelper.GetSSHList().Remove(key.Name);
            ShowKeys(null);
            if (UpdateDelegate != null)
            {
                UpdateDelegate();
            }
        }

        private void btn_color_Click(object sender, RoutedEventArgs e)
        {
            ColorWindow window = new ColorWindow();
            window.Owner = Window.GetWindow(this);
            window.EditForeground = fontColor;
            window.EditBackground = fontBgColor;
            if (window.ShowDialog() == true)
            {
                fontColor = window.EditForeground;
                fontBgColor = window.EditBackground;
                ShowColors();
            }
        }

        /// <summary>
        /// Picks a sound file on the PC: it goes to the device's \Windows folder, where the device's
        /// sounds are, and is listed with Number 2 so it is sent with the files.
        /// </summary>
        private void PickSound(ComboBox box)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.CheckFileExists = true;
            dialog.Filter = "Wave Files (*.wav)|*.wav";
            if (dialog.ShowDialog() != true)
            {
                return;
            }
            WavInfo wav = new WavInfo();
            wav.Name = Path.GetFileName(dialog.FileName);
            wav.Local = dialog.FileName;
            wav.Remote = "\\Windows\\" + wav.Name;
            wav.Number = 2;
            CYVATRAHelper.GetWavList()[wav.Remote] = wav;
            customWav[wav.Remote] = wav;
            box.Text = wav.Remote;
        }

        private void btn_good_sound_Click(object sender, RoutedEventArgs e)
        {
            PickSound(cbo_good_sound);
        }

        private void btn_error_sound_Click(object sender, RoutedEventArgs e)
        {
            PickSound(cbo_error_sound);
        }

        private void btn_cmd_sound_Click(object sender, RoutedEventArgs e)
        {
            PickSound(cbo_cmd_sound);
        }

        /// <summary>Offers the device paths of the wave list and of this page's sound files.</summary>
        private void Sound_DropDownOpened(object sender, EventArgs e)
        {
            ComboBox box = (ComboBox)sender;
            string text = box.Text;
            SortedSet<string> paths = new SortedSet<string>(CYVATRAHelper.GetWavList().Keys, StringComparer.OrdinalIgnoreCase);
            paths.UnionWith(customWav.Keys);
            box.Items.Clear();
            foreach (string path in paths)
            {
                box.Items.Add(path);
            }
            box.Text = text;
        }

        private void txt_host_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (txt_host.Text.Length > 0)
            {
                txt_host.Style = Application.Current.TryFindResource("CYVATRATextBoxStyle") as Style;
            }
        }

        /// <summary>
        /// Puts back the keys the settings hold when the SSH list is empty (ConfigWindow's backup
        /// empties it), then shows the session.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            TerminalEmulationSetting settings = CYVATRAHelper.GetTESetting();
            Dictionary<string, KeyElem> keys = CYVATRAHelper.GetSSHList();
            if (settings != null && settings.Common != null && settings.Common.Ssh_Keys != null && keys.Count == 0)
            {
                foreach (KeyElem key in settings.Common.Ssh_Keys)
                {
                    if (key != null && key.Name != null && !keys.ContainsKey(key.Name))
                    {
                        keys.Add(key.Name, key);
                    }
                }
            }
            RememberCustomWav();
            TE_setting setting = Session(settings);
            if (setting != null)
            {
                SetControlValue(setting);
            }
        }
    }
}
