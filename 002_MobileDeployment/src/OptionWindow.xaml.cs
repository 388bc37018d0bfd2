/*
 * Runs the options dialog. On load it fills the controls from Properties.Settings and the
 * EZLocalize language list. On Apply it validates the path, switches language, saves settings,
 * updates Global's root folder, mirrors path and language into the registry and closes. The add,
 * modify and delete language buttons go through LanguageWindow or EZLocalize, then refill the
 * combo box from a refreshed culture list. SupportedCultures and cbo_language.Items are always
 * filled in the same order, so a combo index is used directly as a list index, and any rebuild
 * must refill both together. Clear Log deletes .log files from a Global folder and from each
 * subfolder of the stored path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using System.IO;
using System.Windows.Threading;
using System.Globalization;
using Microsoft.Win32;
using MobileDeployment.Helper.Extern;

namespace MobileDeployment
{
	/// <summary>
	/// OptionWindow.xaml 的互動邏輯
	/// </summary>
	public partial class OptionWindow : Window
	{
		#region Private Member
		/// <summary>
		/// Parallel to cbo_language.Items: entry i here is the culture shown at combo index i.
		/// </summary>
		private List<CultureInfo> SupportedCultures;
        private EZLocalize localize=EZLocalize.getInstance();
		#endregion

		#region Constructor
		public OptionWindow()
		{
			this.InitializeComponent();
		}
		#endregion

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
            // Position counter used to find the saved culture's combo index.
            Int32 i = 0;
            Boolean find = false;
            this.txt_path.Text = Properties.Settings.Default.StoredPath;
            SupportedCultures=localize.GetSupportLanguagesList();
            foreach (CultureInfo info in this.SupportedCultures)
            {
                cbo_language.Items.Add(info.EnglishName);
            }
            foreach (CultureInfo info in this.SupportedCultures)
            {
                // Matched by EnglishName, the same text written to the registry on Apply. If
                // nothing matches, the first entry is selected.
                if (info.EnglishName == Properties.Settings.Default.DefaultCulture.EnglishName)
                {
                    cbo_language.SelectedIndex = i;
                    find = true;
                    break;
                }
                i++;
            }

            if (!find)
            {
                cbo_language.SelectedIndex = 0;
            }

            chk_clever.IsChecked = Properties.Settings.Default.QuickMenu;
            chk_log.IsChecked = Properties.Settings.Default.LogFile;
            chk_show.IsChecked = Properties.Settings.Default.ShowMessage;
            // Maps the stored timeout to a combo index: 5000 gives 0, 10000 gives 1, through 30000
            // giving 5. Any other value falls to index 2, so for example a stored 12000 is shown
            // as 15000 and saved as 15000 on Apply.
            switch (Properties.Settings.Default.Timeout)
            {
                case 5000:
                    cbo_timeout.SelectedIndex = 0;
                    break;
                case 10000:
                    cbo_timeout.SelectedIndex = 1;
                    break;
                case 15000:
                default:
                    cbo_timeout.SelectedIndex = 2;
                    break;
                case 20000:
                    cbo_timeout.SelectedIndex = 3;
                    break;
                case 25000:
                    cbo_timeout.SelectedIndex = 4;
                    break;
                case 30000:
                    cbo_timeout.SelectedIndex = 5;
                    break;
            }
		}

		/// <summary>
		/// Delete and Modify are disabled for English and Chinese (Simplified). A null selection,
		/// as during Items.Clear, matches neither, so the buttons are enabled until the next
		/// selection.
		/// </summary>
		private void cbo_language_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
            ComboBox selector = sender as ComboBox;
            if (selector != null)
            {
                // Items are added as EnglishName strings, so SelectedItem is a string here.
                String lang = selector.SelectedItem as String; ;
                if (String.Compare(lang, "English") == 0 || String.Compare(lang, "Chinese (Simplified)") == 0)
                {
                    btn_delete.IsEnabled = btn_modify.IsEnabled = false;
                }
                else
                {
                    btn_delete.IsEnabled = btn_modify.IsEnabled = true;
                }
            }
		}

		private void btn_path_Click(object sender, RoutedEventArgs e)
		{
            // Uses the WinForms folder picker. The text box changes only when the user confirms
            // with OK.
            System.Windows.Forms.FolderBrowserDialog path = new System.Windows.Forms.FolderBrowserDialog();
            path.ShowNewFolderButton = true;
            if (path.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.txt_path.Text = path.SelectedPath;
            }
		}

		/// <summary>
		/// Validation failures return with the window still open. After validation, the steps run
		/// in order: language switch, settings save, root folder, registry, then close.
		/// </summary>
		private void btn_Apply_Click(object sender, RoutedEventArgs e)
		{
            if (String.IsNullOrEmpty(txt_path.Text))
            {
                MessageBox.Show(this, (String)Application.Current.FindResource("MSG_ProjectLocationEmpty"), (String)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // A true result rejects the path; the message lists the characters the user must
            // avoid.
            if (App.CheckIllegalPath(txt_path.Text))
            {
                MessageBox.Show(this, (String)Application.Current.FindResource("MSG_InvalidCharacters") + Environment.NewLine + "/ : * ? \" < > |", (String)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Hand);
                
                return;
            }

            // Falls back to the currently stored culture when nothing is selected.
            CultureInfo info = cbo_language.SelectedIndex >= 0 ? SupportedCultures[cbo_language.SelectedIndex] : Properties.Settings.Default.DefaultCulture;
            localize.ChangeLanguage(info);

            // Inverse of the mapping in Window_Loaded: for example, index 3 gives 5000 + 3 × 5000
            // = 20000.
            Properties.Settings.Default.Timeout = 5000 + cbo_timeout.SelectedIndex * 5000;
            // These .Value reads need each checkbox to hold true or false rather than null.
            Properties.Settings.Default.ShowMessage = chk_show.IsChecked.Value;
            Properties.Settings.Default.StoredPath = txt_path.Text;
            Properties.Settings.Default.QuickMenu = chk_clever.IsChecked.Value;
            Properties.Settings.Default.LogFile = chk_log.IsChecked.Value;
            Properties.Settings.Default.DefaultCulture = info;
            // Settings are saved before the registry writes, so a registry failure does not undo
            // them.
            Properties.Settings.Default.Save();
            Global helper = Global.getInstance();
            // Global's root folder is updated only after saving, so it receives the same path just
            // stored.
            helper.SetRootFolder(2001, Properties.Settings.Default.StoredPath);
            // Registry errors are only logged, and the window still closes.
            try
            {
                // Registry.SetValue creates the key if it is missing. The language is stored by
                // EnglishName, matching how Window_Loaded compares cultures.
                Registry.SetValue("HKEY_CURRENT_USER\\Software\\TalvaVel\\CYVATRA", "CYVATRAFolder", Properties.Settings.Default.StoredPath, RegistryValueKind.String);
                Registry.SetValue("HKEY_CURRENT_USER\\Software\\TalvaVel\\CYVATRA", "CYVATRALanguage", Properties.Settings.Default.DefaultCulture.EnglishName, RegistryValueKind.String);
                Logger.WriteToLogFile(helper.LogFile, String.Format("[Option] Path={0} , Culture={1}", Properties.Settings.Default.StoredPath, Properties.Settings.Default.DefaultCulture.EnglishName));
            }
            catch (Exception ex)
            {
                Logger.WriteToLogFile(helper.LogFile, "[Option] " + ex.Message);
            }
            this.Close();
		}

		/// <summary>
		/// Opens LanguageWindow for the selected culture. When the dialog returns true, it rebuilds
		/// the list and reselects the culture whose Name equals dialog.SelectCulture; if none
		/// matches, the combo is left with no selection.
		/// </summary>
		private void btn_modify_Click(object sender, RoutedEventArgs e)
		{
            if (this.cbo_language.SelectedIndex != -1)
            {
                int i;
                CultureInfo name = SupportedCultures[this.cbo_language.SelectedIndex];
                LanguageWindow dialog = new LanguageWindow(name.CompareInfo, false);
                dialog.Owner = this;
                // ShowDialog returns bool?, and GetValueOrDefault is true only when the dialog
                // result is true.
                if (dialog.ShowDialog().GetValueOrDefault() && dialog.DialogResult.HasValue)
                {
                    i = 0;
                    // Clearing the items and reloading SupportedCultures together keeps combo
                    // indexes aligned with the list.
                    this.cbo_language.Items.Clear();
                    SupportedCultures = localize.GetSupportLanguagesList();

                    foreach (CultureInfo info2 in SupportedCultures)
                    {
                        this.cbo_language.Items.Add(info2.EnglishName);
                    }
                    foreach (CultureInfo info2 in SupportedCultures)
                    {
                        // Matches by culture Name, unlike Window_Loaded, which matches by
                        // EnglishName.
                        if (info2.Name == dialog.SelectCulture)
                        {
                            this.cbo_language.SelectedIndex = i;
                            break;
                        }
                        i++;
                    }
                }
            }
		}

		private void btn_add_Click(object sender, RoutedEventArgs e)
		{
            int i;
            // A new language starts from the "en" culture's CompareInfo, and true is passed to
            // LanguageWindow here, where Modify passes false.
            CultureInfo name = new CultureInfo("en");
            LanguageWindow dialog = new LanguageWindow(name.CompareInfo, true);
            dialog.Owner = this;
            if (dialog.ShowDialog().GetValueOrDefault() && dialog.DialogResult.HasValue)
            {
                i = 0;
                this.cbo_language.Items.Clear();
                SupportedCultures = localize.GetSupportLanguagesList();

                foreach (CultureInfo info2 in SupportedCultures)
                {
                    this.cbo_language.Items.Add(info2.EnglishName);
                }
                foreach (CultureInfo info2 in SupportedCultures)
                {
                    if (info2.Name == dialog.SelectCulture)
                    {
                        this.cbo_language.SelectedIndex = i;
                        break;
                    }
                    i++;
                }
            }
		}

		/// <summary>
		/// Asks for confirmation, deletes the selected culture through EZLocalize, then rebuilds
		/// both the list and the combo and selects the first entry.
		/// </summary>
		private void btn_delete_Click(object sender, RoutedEventArgs e)
		{
            if (this.cbo_language.SelectedIndex >= 0)
            {
                MessageBoxResult user = MessageBox.Show(this, (String)Application.Current.FindResource("MSG_ConfirmDeleteLanguage"), (String)Application.Current.FindResource("STR_AppName"), MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes);
                if (user == MessageBoxResult.No)
                    return;
                
                // Read before rebuilding, while the combo index still lines up with the old list.
                CultureInfo info = SupportedCultures[this.cbo_language.SelectedIndex];
                localize.DeleteLanguage(info);

                this.SupportedCultures = null;
                this.cbo_language.Items.Clear();
                this.SupportedCultures = localize.GetSupportLanguagesList();
                foreach (CultureInfo info2 in SupportedCultures)
                {
                    this.cbo_language.Items.Add(info2.EnglishName);
                }
                this.cbo_language.SelectedIndex = 0;
            }
		}

		/// <summary>
		/// Deletes .log files in two places: the Global log folder and each immediate subfolder of
		/// the stored project path. The final message depends on whether any file was actually
		/// deleted.
		/// </summary>
		private void btn_clear_Click(object sender, RoutedEventArgs e)
		{
            MessageBoxResult user = MessageBox.Show(this, (String)Application.Current.FindResource("MSG_ConfirmClearLog"), (String)Application.Current.FindResource("STR_AppName"), MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes);
            if (user == MessageBoxResult.No)
                return;
            Boolean cleared = false;
            Global CYVATRAHelper = Global.getInstance();
            // Only *.log files directly in this folder are listed; subfolders are not searched.
            String strLogFolder = CYVATRAHelper.GetFolderLocation(1001, false);
            List<String> logPath = Directory.GetFiles(strLogFolder, "*.log").ToList<String>();
            if (logPath.Count != 0)
            {
                //CYVATRAConfig Log
                foreach (String item in logPath)
                {
                    // A file that fails to delete is skipped silently. cleared becomes true only
                    // after a delete returns without throwing.
                    try
                    {
                        if (File.Exists(item))
                        {
                            File.Delete(item);
                            cleared = true;
                        }
                    }
                    catch
                    {
                    }
                }

                
            }
            //Project Log
            string projectDirectory = Properties.Settings.Default.StoredPath;
            // Only first-level subfolders are scanned; .log files directly in the stored path or
            // deeper down are not touched.
            if (Directory.Exists(projectDirectory))
            {
                string[] subCustomerDirectory = Directory.GetDirectories(projectDirectory);
                foreach (String subcustomer in subCustomerDirectory)
                {
                    logPath = null;
                    logPath = Directory.GetFiles(subcustomer, "*.log").ToList<String>();
                    if (logPath.Count != 0)
                    {
                        foreach (String item in logPath)
                        {
                            try
                            {
                                if (File.Exists(item))
                                {
                                    File.Delete(item);
                                    cleared = true;
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            // No file was deleted in either place, so the user is told there was nothing to clear.
            if (!cleared)
            {
                MessageBox.Show(this, (String)Application.Current.FindResource("MSG_ClearEmpty"), (String)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK);
                return;
            }
            MessageBox.Show(this, (String)Application.Current.FindResource("MSG_ClearSuccessfully"), (String)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK);
		}
	}
}
