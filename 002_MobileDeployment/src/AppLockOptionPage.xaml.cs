using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using MobileDeployment.Control;
using MobileDeployment.Helper.File;
using MobileDeployment.Image.Declare;

namespace MobileDeployment
{
    /// <summary>
    /// Interaction logic for AppLockOptionPage.xaml: edits AppLock_Options.xml (Global's
    /// AppLockOptionXml) and the AppLock language list (Global's LangItemList, AppLock_Language.xml;
    /// edited on a copy that SaveData writes back).
    /// Images and language files live in the project's AppLockOption folder (2006), where the
    /// device read puts them and from where ConfigWindow queues them for the device: a background
    /// or logo image goes from its PC copy (CYVATRA...ImagePath) to the folder of its device path;
    /// the language files and their index language.cyvatra (display name and file name, one line
    /// each) go to the AppLock folder when the list holds more than the default entry.
    /// </summary>
    public partial class AppLockOptionPage : UserControl
    {
        private const string APPLOCK_LANGUAGE = "language.cyvatra";
        private Global CYVATRAHelper = Global.getInstance();
        private SettingForm form;
        private bool loaded;
        /// <summary>
        /// The language list being edited: a copy of Global's, written back by SaveData, so Cancel
        /// leaves Global's list as it was.
        /// </summary>
        private LangItemList languages = new LangItemList();

        public AppLockOptionPage()
        {
            InitializeComponent();
            form = new SettingForm(options);
            form.Group("Launcher");
            form.Bool(nameof(AppLockOptionXml.StartAppLockOnStartup), "Start AppLock on startup");
            form.Bool(nameof(AppLockOptionXml.EnableAutoUsbConnection), "Start applications automatically");
            form.Bool(nameof(AppLockOptionXml.ShowTaskbar), "Show the taskbar");
            form.Bool(nameof(AppLockOptionXml.EnableTaskbar), "Use the custom toolbar");
            form.Bool(nameof(AppLockOptionXml.EnableVerticalPanel), "Vertical layout");
            form.Bool(nameof(AppLockOptionXml.SortViewItems), "Sort applications");
            form.Text(nameof(AppLockOptionXml.ProgramsPath), "Programs path", 0);
            form.Number(nameof(AppLockOptionXml.LogoImageHeight), "Logo height", 1, 480);
            form.Group("Login");
            form.Text(nameof(AppLockOptionXml.LoginName), "Login name", 0);
            form.Text(nameof(AppLockOptionXml.LoginPWD), "Login password", 0);
            form.Bool(nameof(AppLockOptionXml.ShowPWD), "Show the password");
            form.Bool(nameof(AppLockOptionXml.LoginOnExit), "Log in again on exit");
            form.Text(nameof(AppLockOptionXml.ActivationKey), "Activation key", 0);
            form.Group("Battery");
            form.Bool(nameof(AppLockOptionXml.ShowBatteryIndicator), "Show the battery indicator");
            form.Bool(nameof(AppLockOptionXml.EnableBatteryStatusUpdateInterval), "Update the battery status");
            form.Number(nameof(AppLockOptionXml.BatteryStatusUpdateInterval), "Update interval", 1, 60);
            form.Bool(nameof(AppLockOptionXml.EnableLowBatteryAlert), "Low battery alert");
            form.Number(nameof(AppLockOptionXml.LowBatteryAlertAtPercent), "Alert at percent", 1, 100);
            form.Group("WiFi");
            form.Bool(nameof(AppLockOptionXml.ShowWiFiIndicator), "Show the WiFi indicator");
            form.Bool(nameof(AppLockOptionXml.EnableWiFiStatusUpdateInterval), "Update the WiFi status");
            form.Number(nameof(AppLockOptionXml.WiFiStatusUpdateInterval), "Update interval", 1, 60);
            form.Bool(nameof(AppLockOptionXml.EnableLowWiFiSignalAlert), "Low signal alert");
            form.Number(nameof(AppLockOptionXml.LowWiFiSignalAlertAtPercent), "Alert at percent", 1, 100);
        }

        /// <summary>
        /// An image that is switched on needs both its PC file and its device path
        /// (APPLOCK_BG_PATH_EMPTY, APPLOCK_LOGO_PATH_EMPTY); the numbers must lie in their ranges
        /// (APPLOCK_INPUT_ERROR). The fields at fault get the error style.
        /// </summary>
        public CYVATRAErr PreCheck()
        {
            if (!loaded)
            {
                return CYVATRAErr.NONE;
            }
            RestoreStyle();
            if (chk_background.IsChecked == true &&
                (string.IsNullOrEmpty(txt_background_pc.Text) || string.IsNullOrEmpty(txt_background_device.Text)))
            {
                MarkError(string.IsNullOrEmpty(txt_background_pc.Text) ? txt_background_pc : txt_background_device);
                return CYVATRAErr.APPLOCK_BG_PATH_EMPTY;
            }
            if (chk_logo.IsChecked == true &&
                (string.IsNullOrEmpty(txt_logo_pc.Text) || string.IsNullOrEmpty(txt_logo_device.Text)))
            {
                MarkError(string.IsNullOrEmpty(txt_logo_pc.Text) ? txt_logo_pc : txt_logo_device);
                return CYVATRAErr.APPLOCK_LOGO_PATH_EMPTY;
            }
            if (!InRange(nameof(AppLockOptionXml.LogoImageHeight), 1, 480) ||
                !InRange(nameof(AppLockOptionXml.BatteryStatusUpdateInterval), 1, 60) ||
                !InRange(nameof(AppLockOptionXml.LowBatteryAlertAtPercent), 1, 100) ||
                !InRange(nameof(AppLockOptionXml.WiFiStatusUpdateInterval), 1, 60) ||
                !InRange(nameof(AppLockOptionXml.LowWiFiSignalAlertAtPercent), 1, 100))
            {
                return CYVATRAErr.APPLOCK_INPUT_ERROR;
            }
            return CYVATRAErr.NONE;
        }

        /// <summary>
        /// Writes the options into Global's AppLockOptionXml, the chosen language into LangFile,
        /// and, when the language list holds more than the default entry, the language index file
        /// language.cyvatra into the project's AppLockOption folder.
        /// </summary>
        public bool SaveData()
        {
            return SettingForm.Save(() =>
            {
                AppLockOptionXml option = CYVATRAHelper.GetAppLockOption();
                if (!loaded || option == null)
                {
                    return;
                }
                form.Store(option);
                option.EnableBackgroundImage = chk_background.IsChecked == true;
                option.CYVATRABackgroundImagePath = txt_background_pc.Text;
                option.BackgroundImagePath = txt_background_device.Text;
                option.EnableLogoImage = chk_logo.IsChecked == true;
                option.CYVATRALogoImagePath = txt_logo_pc.Text;
                option.LogoImagePath = txt_logo_device.Text;
                LangItem language = cbo_language.SelectedItem as LangItem;
                if (language != null)
                {
                    option.LangFile = language.File;
                }
                LangItemList list = CYVATRAHelper.GetLangList();
                if (list != null)
                {
                    list.Clear();
                    list.AddRange(languages);
                }
                if (list != null && list.Count >= 2)
                {
                    StringBuilder index = new StringBuilder();
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (i > 0)
                        {
                            index.Append("\r\n");
                        }
                        index.Append(list[i].Display).Append("\r\n").Append(list[i].File);
                    }
                    string folder = CYVATRAHelper.GetFolderLocation(2006, false);
                    System.IO.File.WriteAllText(Path.Combine(folder, APPLOCK_LANGUAGE), index.ToString());
                }
            });
        }

        /// <summary>Shows default options; saved by SaveData. The language list is kept.</summary>
        public void ResetData()
        {
            SetControlValue(new AppLockOptionXml());
        }

        /// <summary>
        /// Shows the options read from the device (the device read has already copied their images
        /// and language files into the project); may be called from a worker thread.
        /// </summary>
        public void SyncDeviceData()
        {
            SettingForm.Sync(Dispatcher, "AppLockOptionPage", CYVATRAHelper.GetSyncAppLockOption, SetControlValue);
        }

        private void SetControlValue(AppLockOptionXml option)
        {
            RestoreStyle();
            form.Show(option);
            chk_background.IsChecked = option.EnableBackgroundImage;
            txt_background_pc.Text = option.CYVATRABackgroundImagePath ?? string.Empty;
            txt_background_device.Text = option.BackgroundImagePath ?? string.Empty;
            chk_logo.IsChecked = option.EnableLogoImage;
            txt_logo_pc.Text = option.CYVATRALogoImagePath ?? string.Empty;
            txt_logo_device.Text = option.LogoImagePath ?? string.Empty;
            languages = new LangItemList();
            LangItemList list = CYVATRAHelper.GetLangList();
            if (list != null)
            {
                languages.AddRange(list);
            }
            ShowLanguages(option.LangFile);
            loaded = true;
        }

        /// <summary>Lists the languages and selects the one whose file is langFile (else the first).</summary>
        private void ShowLanguages(string langFile)
        {
            cbo_language.Items.Clear();
            foreach (LangItem item in languages)
            {
                cbo_language.Items.Add(item);
                if (string.Compare(item.File, langFile, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    cbo_language.SelectedItem = item;
                }
            }
            if (cbo_language.SelectedItem == null && cbo_language.Items.Count > 0)
            {
                cbo_language.SelectedIndex = 0;
            }
        }

        private bool InRange(string name, int min, int max)
        {
            TextBox box = (TextBox)form.Find(name);
            int value;
            if (int.TryParse(box.Text, out value) && value >= min && value <= max)
            {
                return true;
            }
            MarkError(box);
            return false;
        }

        private static void MarkError(TextBox box)
        {
            box.Style = Application.Current.TryFindResource("CYVATRATextBoxErrorStyle") as Style;
        }

        private void RestoreStyle()
        {
            Style style = Application.Current.TryFindResource("CYVATRATextBoxStyle") as Style;
            txt_background_pc.Style = txt_background_device.Style = style;
            txt_logo_pc.Style = txt_logo_device.Style = style;
            foreach (string name in new string[] { nameof(AppLockOptionXml.LogoImageHeight),
                nameof(AppLockOptionXml.BatteryStatusUpdateInterval), nameof(AppLockOptionXml.LowBatteryAlertAtPercent),
                nameof(AppLockOptionXml.WiFiStatusUpdateInterval), nameof(AppLockOptionXml.LowWiFiSignalAlertAtPercent) })
            {
                ((TextBox)form.Find(name)).Style = style;
            }
        }

        /// <summary>
        /// Copies a picked file into the project's AppLockOption folder and returns the copy's
        /// path, or null when nothing was picked.
        /// </summary>
        private string PickIntoProject(string filter)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.CheckFileExists = true;
            dialog.Filter = filter;
            if (dialog.ShowDialog() != true)
            {
                return null;
            }
            string folder = CYVATRAHelper.GetFolderLocation(2006, false);
            string copy = Path.Combine(folder, Path.GetFileName(dialog.FileName));
            if (string.Compare(Path.GetFullPath(dialog.FileName), Path.GetFullPath(copy), StringComparison.OrdinalIgnoreCase) != 0)
            {
                System.IO.File.Copy(dialog.FileName, copy, true);
            }
            return copy;
        }

        /// <summary>The device path an image gets when none is typed: the AppLock folder (3010).</summary>
        private string DevicePath(string file)
        {
            return CYVATRAHelper.GetFolderLocation(3010, false) + "\\" + Path.GetFileName(file);
        }

        private void btn_background_Click(object sender, RoutedEventArgs e)
        {
            string copy = PickIntoProject("Image Files (*.bmp;*.jpg;*.png;*.gif)|*.bmp;*.jpg;*.png;*.gif");
            if (copy != null)
            {
                txt_background_pc.Text = copy;
                if (string.IsNullOrEmpty(txt_background_device.Text))
                {
                    txt_background_device.Text = DevicePath(copy);
                }
                chk_background.IsChecked = true;
            }
        }

        private void btn_logo_Click(object sender, RoutedEventArgs e)
        {
            string copy = PickIntoProject("Image Files (*.bmp;*.jpg;*.png;*.gif)|*.bmp;*.jpg;*.png;*.gif");
            if (copy != null)
            {
                txt_logo_pc.Text = copy;
                if (string.IsNullOrEmpty(txt_logo_device.Text))
                {
                    txt_logo_device.Text = DevicePath(copy);
                }
                chk_logo.IsChecked = true;
            }
        }

        /// <summary>
        /// Adds a language file: copied into the project's AppLockOption folder and listed under
        /// its file name without extension. A file already listed is only selected.
        /// </summary>
        private void btn_language_add_Click(object sender, RoutedEventArgs e)
        {
            string copy = PickIntoProject("Language Files (*.xml)|*.xml");
            if (copy == null)
            {
                return;
            }
            string file = Path.GetFileName(copy);
            LangItem found = languages.Find(x => string.Compare(x.File, file, StringComparison.OrdinalIgnoreCase) == 0);
            if (found == null)
            {
                found = new LangItem { Display = Path.GetFileNameWithoutExtension(file), File = file };
                languages.Add(found);
            }
            ShowLanguages(found.File);
        }

        /// <summary>Removes the selected language; the default entry stays.</summary>
        private void btn_language_del_Click(object sender, RoutedEventArgs e)
        {
            LangItem item = cbo_language.SelectedItem as LangItem;
            if (item == null || string.Compare("default", item.Display) == 0)
            {
                return;
            }
            languages.Remove(item);
            ShowLanguages(null);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            AppLockOptionXml option = CYVATRAHelper.GetAppLockOption();
            if (option != null)
            {
                SetControlValue(option);
            }
        }
    }
}
