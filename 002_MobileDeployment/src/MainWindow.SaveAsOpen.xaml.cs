/*
 * Handles the main window's Save As flow, the information, option and config dialogs, the
 * connection callbacks, toolbar enabling, and the background load of a project folder. Save As
 * reads choices from a modal dialog, renames the project if needed, and writes the keypad, reader,
 * OS, RFID and encryption settings back into the shared description from CYVATRAHelper. After a
 * rename it points each stored file path at the new folder and copies the file there, then calls
 * btn_save_Click. Opening runs OpenPocess, which starts LoadWorker; background_DoOpenWork reads
 * the setting files on a worker thread, background_ProgressChanged updates the progress area, and
 * background_RunOpenCompleted fills the controls or lists damaged files. RecordList, the worker
 * fields and CYVATRAHelper.LogFile are shared by these steps.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml.Serialization;
using MobileDeployment.Helper.Extern;
using MobileDeployment.Helper.File;
using MobileDeployment.Helper.Inner;
using MobileDeployment.Image.Declare;
using AppIcon;

namespace MobileDeployment
{
    public partial class MainWindow : Window
    {
        #region [MainWindow Event Fuction]
        /// <summary>
        /// Runs the whole Save As sequence: shows the dialog, applies the returned settings to the
        /// description, relocates project files when the name changed, and finally saves through
        /// btn_save_Click. Nothing changes if PreCheck fails or the dialog is cancelled.
        /// </summary>
        private void btn_saveas_Click(object sender, RoutedEventArgs e)
        {
            if (!PreCheck()) { return; }
            // The old name is kept so it can be compared with the dialog's result, once before
            // SetProjectName and again afterwards to decide whether files must be relocated.
            string oldname = CYVATRAHelper.GetDescribe().ProjectName;

            SaveAsWindow sa_window = new SaveAsWindow();
            sa_window.Owner = this;
            // The dialog is filled from the current description so that it opens showing the
            // project's present settings; each value read back after ShowDialog is compared
            // against these.
            sa_window.ProjectName = CYVATRAHelper.GetDescribe().ProjectName;
            sa_window.InitialValue(CYVATRAHelper.GetModelID(), CYVATRAHelper.GetDescribe().DeviceOSType);
            sa_window.KeypadType = CYVATRAHelper.GetDescribe().KeypadType;
            sa_window.ReaderID = CYVATRAHelper.GetDescribe().ReaderID;
            sa_window.IsExistRFID = CYVATRAHelper.GetDescribe().IsExistRFID;
            sa_window.IsEncryped = CYVATRAHelper.GetDescribe().Encryped;
            // Only an explicit true from the dialog continues; false or null (window closed) skips
            // everything, including the save.
            if (sa_window.ShowDialog() == true)
            {
                // Project Name rename.
                string newname = sa_window.ProjectName;
                // string.Compare with no options is case-sensitive, so changing only the letter
                // case still counts as a rename here.
                if (string.Compare(oldname, newname) != 0)
                {
                    // The target folder may already exist; the rename is refused only when it also
                    // holds a Description.xml, so an existing folder without that file is reused.
                    string path = Path.Combine(Properties.Settings.Default.StoredPath, newname);
                    if (Directory.Exists(path))
                    {
                        // For example, renaming to "Demo" when StoredPath\Demo\Description.xml
                        // exists shows MSG_ChangeName and returns before any setting or file is
                        // touched.
                        if (File.Exists(path + @"\Description.xml"))
                        {
                            MessageBox.Show(this, (string)Application.Current.FindResource("MSG_ChangeName"), (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
                            return;
                        }
                    }

                    // The log file is moved to the new folder before the copy loops run, so all
                    // copy results and errors below are written to the renamed project's log,
                    // named by today's date, e.g. ADC_20240131.log.
                    CYVATRAHelper.LogFile = Path.Combine(path, string.Format("ADC_{0}.log", DateTime.Now.ToString("yyyyMMdd")));
                }

                // These locations are read before SetProjectName is called; the copy code below
                // queries the same codes again after the rename and uses these earlier values as
                // the source side and as substring filters.
                string sourceDir = CYVATRAHelper.GetFolderLocation(2002, false);
                string sourceAudio = CYVATRAHelper.GetFolderLocation(2003, false);
                string sourceApplock = CYVATRAHelper.GetFolderLocation(2005, false);
                string sourceLang = CYVATRAHelper.GetFolderLocation(2006, false);

                // The window title and the helper's project name switch to the new name here,
                // before any file has been copied.
                Title = newname;
                CYVATRAHelper.SetProjectName(newname);

                // Scanning KeypadType changed -> Re-initial system keypad-mapping 
                if (CYVATRAHelper.GetDescribe().KeypadType != sa_window.KeypadType)
                {
                    // The new keypad type must be stored before InitialModule and
                    // ChangeTEKeyMapping run, because both are called with no arguments and act on
                    // the description.
                    CYVATRAHelper.GetDescribe().KeypadType = sa_window.KeypadType;
                    CYVATRAHelper.InitialModule((int)EnumModule.BUTTON_CONFIG);
                    CYVATRAHelper.ChangeTEKeyMapping(); // use function in "button.cs"
                    // The button checkbox is adjusted only while chk_config is checked; with a
                    // keypad type of 99 it is unchecked and disabled, otherwise it is checked but
                    // its enabled state is left as it was.
                    if (chk_config.IsChecked == true)
                    {
                        if (CYVATRAHelper.GetDescribe().KeypadType == 99)
                        {
                            chk_button.IsEnabled = false;
                            chk_button.IsChecked = false;
                        }
                        else
                        {
                            chk_button.IsChecked = true;
                        }
                    }
                    
                }
                // Scanning ReaderID changed -> Re-initial system reader-mapping
                if (CYVATRAHelper.GetDescribe().ReaderID != sa_window.ReaderID)
                {
                    // As with the keypad, the reader ID is written first so that InitialModule
                    // rebuilds the scanning configuration from the new value.
                    CYVATRAHelper.GetDescribe().ReaderID = sa_window.ReaderID;                    
                    CYVATRAHelper.InitialModule((int)EnumModule.SCANNING_CONFIG);
                    if (chk_config.IsChecked == true)
                    {
                        // A reader ID of 99 unchecks and disables the barcode checkbox; any other
                        // ID checks it without changing whether it is enabled.
                        if (CYVATRAHelper.GetDescribe().ReaderID == 99)
                        {
                            chk_barcode.IsEnabled = false;
                            chk_barcode.IsChecked = false;
                        }
                        else
                        {
                            chk_barcode.IsChecked = true;
                        }
                    }
                }
                // Device os type change --> Re-initial program icon and sound file
                if (CYVATRAHelper.GetDescribe().DeviceOSType != sa_window.OSType)
                {
                    // An OS type change re-initialises two modules, program and applock, one after
                    // the other, after the new type is stored.
                    CYVATRAHelper.GetDescribe().DeviceOSType = sa_window.OSType;
                    CYVATRAHelper.InitialModule((int)EnumModule.PROGRAM_CONFIG);
                    CYVATRAHelper.InitialModule((int)EnumModule.APPLOCK_CONFIG);
                }
                // The RFID checkbox follows the dialog's RFID flag both for enabled and checked,
                // but only while chk_config is checked; the description flag below is updated in
                // every case.
                if (chk_config.IsChecked == true)
                {
                    chk_rfid.IsEnabled = sa_window.IsExistRFID;
                    chk_rfid.IsChecked = sa_window.IsExistRFID;
                }
                CYVATRAHelper.GetDescribe().IsExistRFID = sa_window.IsExistRFID;
                CYVATRAHelper.GetDescribe().Encryped = sa_window.IsEncryped;
                              
                // This compares against the name held by the description after SetProjectName, so
                // file relocation runs only when the stored project name actually changed.
                if(string.Compare(oldname, CYVATRAHelper.GetDescribe().ProjectName) != 0)
                {
                    // Re-initial record
                    CyvatraFileRecordList recordlist = CYVATRAHelper.GetTotalRecord();
                    // Only records whose CurrentID is FROM_DEVICE have their icon files moved;
                    // other records keep their paths.
                    List<CyvatraFileRecord> newList = recordlist.FindAll(delegate(CyvatraFileRecord record)
                    {
                        return record.CurrentID == RecordSourceId.FROM_DEVICE;
                    });
                    if (newList != null)
                    {
                        // Each icon path keeps its file name but gets the folder for code 2002 as
                        // read after the rename; e.g. Old\icon.png becomes New\icon.png.
                        string destination = CYVATRAHelper.GetFolderLocation(2002, false);

                        foreach (CyvatraFileRecord item in newList)
                        {
                            string sourceFilename = item.IconPath;
                            string Filename = System.IO.Path.GetFileName(sourceFilename);
                            // The stored path is changed before the copy, so it points at the new
                            // location even if the copy below fails.
                            item.IconPath = Path.Combine(destination, Filename);
                            // copy file to local
                            try
                            {
                                // Overwrite is true, so a file of the same name already in the
                                // destination is replaced. Only IOException is caught and logged;
                                // the loop then moves on to the next record.
                                System.IO.File.Copy(sourceFilename, item.IconPath, true);
                                Logger.WriteToLogFile(CYVATRAHelper.LogFile, string.Format("[Copy] {0}", sourceFilename));
                            }
                            catch(IOException ex)
                            {
                                Logger.WriteToLogFile(CYVATRAHelper.LogFile, string.Format("[Copy] {0} Error={1}", sourceFilename, ex.Message));
                            }
                        }
                    }
                    // Re-initial file
                    Dictionary<string, KeyElem> sshList = CYVATRAHelper.GetSSHList();
                    if(sshList != null)
                    {
                        string destination = CYVATRAHelper.GetFolderLocation(2004, false);

                        // Every SSH entry is relocated with no filter on its current path, unlike
                        // the audio and applock loops below.
                        foreach (string key in sshList.Keys)
                        {
                            KeyElem ssh = sshList[key];
                            string sourceFilename = ssh.LocalPath;
                            string Filename = System.IO.Path.GetFileName(sourceFilename);
                            // The KeyElem is taken from the dictionary and changed in place; no
                            // value is written back into the dictionary.
                            ssh.LocalPath = Path.Combine(destination, Filename);
                            // copy file to local
                            try
                            {
                                // Successful copies of these files are not logged, only failures.
                                System.IO.File.Copy(sourceFilename, ssh.LocalPath, true);
                            }
                            catch(IOException ex)
                            {
                                Logger.WriteToLogFile(CYVATRAHelper.LogFile, string.Format("[Copy] {0} Error={1}", sourceFilename, ex.Message));
                            }
                            
                        }
                    }
                    // Re-initial audio
                    Dictionary<string, WavInfo> wavList = CYVATRAHelper.GetWavList();
                    if (wavList != null)
                    {
                        string destination = CYVATRAHelper.GetFolderLocation(2003, false);

                        foreach (string key in wavList.Keys)
                        {
                            WavInfo info = wavList[key];
                            // Entries with no local path are skipped.
                            if (info.Local != null)
                            {
                                // Only files whose path contains the pre-rename audio folder are
                                // moved; a sound picked from anywhere else keeps its original path
                                // and is not copied.
                                int find = info.Local.IndexOf(sourceAudio);
                                if (find >= 0)
                                {
                                    string sourceFilename = info.Local;
                                    string Filename = System.IO.Path.GetFileName(sourceFilename);
                                    info.Local = Path.Combine(destination, Filename);
                                    // copy file to local
                                    try
                                    {
                                        System.IO.File.Copy(sourceFilename, info.Local, true);
                                    }
                                    catch(IOException ex)
                                    {
                                        Logger.WriteToLogFile(CYVATRAHelper.LogFile, string.Format("[Copy] {0} Error={1}", sourceFilename, ex.Message));
                                    }
                                }
                            }
                        }                        
                    }
                    // Re-initial applock's program file
                    ProgramContainer2 container = CYVATRAHelper.GetAppLockProgram();
                    // Both the application list and the settings list must be non-empty; if either
                    // one is empty, neither list is relocated.
                    if (container.Applications.Count > 0 && container.Settings.Count > 0)
                    {
                        string destination = CYVATRAHelper.GetFolderLocation(2005, false);

                        foreach (ProgramInfo info in container.Applications)
                        {
                            // As with audio, only images whose path contains the pre-rename
                            // applock folder are copied into the new one.
                            int find = info.CYVATRAImgPath.IndexOf(sourceApplock);
                            if (find >= 0)
                            {
                                string sourceFilename = info.CYVATRAImgPath;
                                string Filename = System.IO.Path.GetFileName(sourceFilename);
                                info.CYVATRAImgPath = Path.Combine(destination, Filename);
                                // copy file to local
                                try
                                {
                                    System.IO.File.Copy(sourceFilename, info.CYVATRAImgPath, true);
                                }
                                catch (IOException ex)
                                {
                                    Logger.WriteToLogFile(CYVATRAHelper.LogFile, string.Format("[Copy] {0} Error={1}", sourceFilename, ex.Message));
                                }

                            }
                        }
                        // The settings list goes through the same relocation steps as the
                        // application list, with the same destination folder.
                        foreach (ProgramInfo info in container.Settings)
                        {
                            int find = info.CYVATRAImgPath.IndexOf(sourceApplock);
                            if (find >= 0)
                            {
                                string sourceFilename = info.CYVATRAImgPath;
                                string Filename = System.IO.Path.GetFileName(sourceFilename);
                                info.CYVATRAImgPath = Path.Combine(destination, Filename);
                                // copy file to local
                                try
                                {
                                    System.IO.File.Copy(sourceFilename, info.CYVATRAImgPath, true);
                                }
                                catch (IOException ex)
                                {
                                    Logger.WriteToLogFile(CYVATRAHelper.LogFile, string.Format("[Copy] {0} Error={1}", sourceFilename, ex.Message));
                                }

                            }
                        }  
                    }
                    // Re-initial applock's option file
                    AppLockOptionXml option = CYVATRAHelper.GetAppLockOption();
                    if(option != null)
                    {
                        string destination = CYVATRAHelper.GetFolderLocation(2006, false);

                        // The background image is copied only when it is enabled and has a path; a
                        // disabled image keeps its old path.
                        if (option.EnableBackgroundImage && (!string.IsNullOrEmpty(option.CYVATRABackgroundImagePath)))
                        {
                            string sourceFilename = option.CYVATRABackgroundImagePath;
                            string Filename = System.IO.Path.GetFileName(sourceFilename);
                            option.CYVATRABackgroundImagePath = Path.Combine(destination, Filename);
                            // copy file to local
                            try
                            {
                                System.IO.File.Copy(sourceFilename, option.CYVATRABackgroundImagePath, true);
                            }
                            catch (IOException ex)
                            {
                                Logger.WriteToLogFile(CYVATRAHelper.LogFile, string.Format("[Copy] {0} Error={1}", sourceFilename, ex.Message));
                            }
                        }

                        // The logo image follows the same rule: it must be enabled and have a
                        // non-empty path before it is copied.
                        if (option.EnableLogoImage && (!string.IsNullOrEmpty(option.CYVATRALogoImagePath)))
                        {
                            string sourceFilename = option.CYVATRALogoImagePath;
                            string Filename = System.IO.Path.GetFileName(sourceFilename);
                            option.CYVATRALogoImagePath = Path.Combine(destination, Filename);
                            // copy file to local
                            try
                            {
                                System.IO.File.Copy(sourceFilename, option.CYVATRALogoImagePath, true);
                            }
                            catch (IOException ex)
                            {
                                Logger.WriteToLogFile(CYVATRAHelper.LogFile, string.Format("[Copy] {0} Error={1}", sourceFilename, ex.Message));
                            }
                        }
                    }
                    // Re-initial language
                    LangItemList langList = CYVATRAHelper.GetLangList();
                    // Language files are copied only when the list has at least two entries; entry
                    // 0 is not copied by name and is covered by the fixed APPLOCK_LANGUAGE file
                    // instead.
                    if (langList != null && langList.Count >= 2)
                    {
                        string Destination = CYVATRAHelper.GetFolderLocation(2006, false);
                        // re-create default language.cyvatra
                        string sourceFilename = System.IO.Path.Combine(sourceLang, APPLOCK_LANGUAGE);
                        // The default language file is copied only if it exists in the old folder;
                        // a missing file is skipped without a log entry.
                        if (System.IO.File.Exists(sourceFilename))
                        {
                            // copy file to local
                            try
                            {
                                System.IO.File.Copy(sourceFilename, System.IO.Path.Combine(Destination, APPLOCK_LANGUAGE), true);
                            }
                            catch (IOException ex)
                            {
                                Logger.WriteToLogFile(CYVATRAHelper.LogFile, string.Format("[Copy] {0} Error={1}", sourceFilename, ex.Message));
                            }
                        }
                        // Starting at index 1 skips entry 0; e.g. with three entries, only
                        // langList[1] and langList[2] have their files copied, and null entries
                        // are skipped.
                        for (int i = 1; i < langList.Count; i++)
                        {
                            LangItem langItem = langList[i];
                            if (langItem != null)
                            {
                                sourceFilename = System.IO.Path.Combine(Destination, langItem.File);
                                // copy file to local
                                try
                                {
                                    // The copy goes from the old language folder to the same file
                                    // name in the new one; on failure the destination path, not
                                    // the source, is logged.
                                    System.IO.File.Copy(System.IO.Path.Combine(sourceLang, langItem.File), sourceFilename, true);
                                }
                                catch (IOException ex)
                                {
                                    Logger.WriteToLogFile(CYVATRAHelper.LogFile, string.Format("[Copy] {0} Error={1}", sourceFilename, ex.Message));
                                }
                            }
                        }
                    }
                }

                 // The save runs for every accepted dialog, with or without a rename, and only
                 // after all description changes and file copies are done.
                 btn_save_Click(null, null);
            }
            sa_window = null;

        }

        /// <summary>
        /// Shows the information dialog modally with the main window as owner.
        /// </summary>
        private void btn_info_Click(object sender, RoutedEventArgs e)
        {
            InformationWindow info_window = new InformationWindow();			
			info_window.Owner = this;
			info_window.ShowDialog();
        }
        #region [MainWindow Setting Event & Show UI According Settings]
        /// <summary>
        /// Shows the option dialog modally; any settings it changes are not reapplied here.
        /// </summary>
        private void btn_option_Click(object sender, RoutedEventArgs e)
        {
            OptionWindow option_window = new OptionWindow();
            option_window.Owner = this;
            option_window.ShowDialog();
        }

        /// <summary>
        /// Runs at startup: migrates user settings when the assembly version changed, initialises
        /// settings and package info, loads the UI language, picks the initial toolbar state, and
        /// warns if the device manager is not running.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            Version show = myAssembly.GetName().Version;
            string myShow = show.ToString();
            // Settings.Upgrade copies user settings from an earlier version; saving the current
            // version afterwards makes this happen only once per new build.
            if (Properties.Settings.Default.ApplicationVersion != show.ToString())
            {
                Properties.Settings.Default.Upgrade();
                Properties.Settings.Default.ApplicationVersion = myShow;
                Properties.Settings.Default.Save();
            }

            // The settings upgrade must come first, because the calls below read settings such as
            // DefaultCulture and QuickMenu.
            App.SettingsInitialization();

            CYVATRAHelper.LoadPackageInfo();

            EZLocalize ezloc = EZLocalize.getInstance();
            // LanguagePath gets a trailing backslash appended to the folder returned by
            // GetFolderLocation.
            ezloc.LanguagePath = CYVATRAHelper.GetFolderLocation((int)EnumLocation.CYVATRA_APPLOCK,false) + "\\";
            ezloc.ChangeLanguage(Properties.Settings.Default.DefaultCulture);

            // With QuickMenu set, every toolbar button and the base panel start disabled;
            // otherwise only a subset of buttons is enabled.
            if (Properties.Settings.Default.QuickMenu)
                HideAllControl();
            else
                ShowPortionControl();


            // A manager that is not running only produces an error message; loading continues and
            // the window stays open.
            if (!Mgr.IsAlive())
            {
                MessageBox.Show(this, (string)Application.Current.FindResource("MSG_ActiveSyncError"), Application.Current.FindResource("STR_AppName") as string, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Callback for a device connection, assigned in btn_config_Click. Dispatcher.Invoke runs
        /// the body on the window's UI thread and waits for it to finish.
        /// </summary>
        private void ActiveSync_connect(bool result)
        {
            this.Dispatcher.Invoke((Action)(() =>
            {
                // the first time run mobile deployment will connect active sync ..
                if (BasePanel.IsEnabled)
                {
                    // The result is checked only while BasePanel is enabled, that is, outside the
                    // HideAllControl state; a successful connection enables upload, and a failed
                    // one shows MSG_ActiveSyncMistake.
                    if (result)
                    {
                        btn_upload.IsEnabled = true;
                    }
                    else
                    {
                        MessageBox.Show(this, (string)Application.Current.FindResource("MSG_ActiveSyncMistake"), Application.Current.FindResource("STR_AppName") as string, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }));
        }
        /// <summary>
        /// Callback for a disconnection; the result argument is ignored and the same reset is done
        /// every time.
        /// </summary>
        private void ActiveSync_Disconnect(bool result)
        {
            this.Dispatcher.Invoke((Action)(() =>
            {
                // Upload is disabled, the client-check flag is cleared and the status text is
                // emptied, all on the UI thread.
                btn_upload.IsEnabled = false;
                CYVATRAHelper.CheckCYVATRAClient = false;
                txt_status.Text = string.Empty;
            }));
        }

        /// <summary>
        /// Opens the configuration dialog, protected by the password window when that item is
        /// protected, then rewires the connection callbacks and refreshes the upload and transfer
        /// checkboxes.
        /// </summary>
        private void btn_config_Click(object sender, RoutedEventArgs e)
        {
			// The password prompt is shown only when a password is set and ProtectedItem7 is on.
			if ((Properties.Settings.Default.IsHasPassword)
            && (Properties.Settings.Default.ProtectedItem7))
            {
                SecurityWindow window = new SecurityWindow();
                window.Owner = this;

                // Any dialog result other than true aborts, so the config window is not opened.
                if (window.ShowDialog() != true) return;
            }

            // Any exception raised while setting up or after closing the config window is written
            // to the log and reported as MSG_UnknownError.
            try
            {
                ConfigWindow conf_window = new ConfigWindow();
                conf_window.Owner = this;
                // The three checkbox states go in before InitializeTree, since the tree is built
                // from them.
                conf_window.Barcode = (bool)chk_barcode.IsChecked;
                conf_window.TerminalEmulation = (bool)chk_terminal.IsChecked;
                conf_window.AppLock = (bool)chk_applock.IsChecked;
                conf_window.InitializeTree();
                conf_window.ShowDialog();
                // The connect and disconnect callbacks are reassigned on every call, after the
                // dialog has closed.
                usb.ConnectDelegate = new Connector.ConnectorCallBack(this.ActiveSync_connect);
                usb.DisconnectDelegate = new Connector.ConnectorCallBack(this.ActiveSync_Disconnect);
                // Upload is enabled only when the manager is running and reports read/write
                // access.
                if (Mgr.IsAlive())
                {
                    btn_upload.IsEnabled = Mgr.CanReadWrite();
                }
                else
                {
                    btn_upload.IsEnabled = false;
                }

                // When barcode is checked and the reader has a notification sound path, file
                // transfer is forced on.
                if (chk_barcode.IsChecked == true)
                {
                    if (CYVATRAHelper.GetReader() != null)
                    {
                        TalvaVelNotification info = CYVATRAHelper.GetReader().mNotification;
                        // A null or empty WavPath means no sound file, and the transfer checkbox
                        // is left alone.
                        if (info.WavPath != null && info.WavPath.Length != 0)
                        {
                            // The checkbox is checked and disabled only if it was unchecked; if it
                            // was already checked it stays enabled.
                            if (chk_transfer.IsChecked == false)
                            {
                                chk_transfer.IsChecked = true;
                                chk_transfer.IsEnabled = false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, ex.Message);
                MessageBox.Show(this, (string)Application.Current.FindResource("MSG_UnknownError"), Application.Current.FindResource("STR_AppName") as string, MessageBoxButton.OK, MessageBoxImage.Error);

            }
        }
        /// <summary>
        /// Enables the buttons needed to create, open or configure a project, and keeps both card
        /// buttons disabled; save, save as, info, package, upload and BasePanel are not changed
        /// here.
        /// </summary>
        private void ShowPortionControl()
        {
            btn_option.IsEnabled = true;
            btn_help.IsEnabled = true;
            btn_help_option1.IsEnabled = true;
            btn_help_option2.IsEnabled = true;
            btn_new.IsEnabled = true;
            btn_security.IsEnabled = true;
            btn_location.IsEnabled = true;
            btn_open.IsEnabled = true;

			// only one actormds
			if (btn_wmds.Visibility == Visibility.Visible)
			{
				btn_wmds.IsEnabled = true;
			}


            // Card buttons stay disabled in this state even though the other buttons are enabled.
            btn_card.IsEnabled = false;
            btn_card_option1.IsEnabled = false;
        }
        /// <summary>
        /// Disables every toolbar button, including upload, and dims BasePanel to half opacity;
        /// btn_wmds is changed only while it is visible.
        /// </summary>
        private void HideAllControl()
        {
            btn_new.IsEnabled = false;
            btn_open.IsEnabled = false;
            btn_save.IsEnabled = false;
            btn_saveas.IsEnabled = false;
            btn_info.IsEnabled = false;
            btn_card.IsEnabled = false;
            btn_card_option1.IsEnabled = false;
            btn_package.IsEnabled = false;
            btn_upload.IsEnabled = false;
            btn_security.IsEnabled = false;
            btn_option.IsEnabled = false;
            btn_location.IsEnabled = false;
            btn_help.IsEnabled = false;
            btn_package.IsEnabled = false;
            btn_help_option1.IsEnabled = false;
            btn_help_option2.IsEnabled = false;
			btn_help_option3.IsEnabled = false;

			// only one actormds
			if (btn_wmds.Visibility == Visibility.Visible)
			{
				btn_wmds.IsEnabled = false;
			}


            // BasePanel.IsEnabled is also the condition that ActiveSync_connect checks before
            // reacting.
            BasePanel.IsEnabled = false;
            BasePanel.Opacity = 0.5;
        }
        /// <summary>
        /// Re-enables all buttons and BasePanel, then decides the upload button separately from the
        /// manager's current state.
        /// </summary>
        private void ShowAllControl()
        {
            btn_new.IsEnabled = true;
            btn_open.IsEnabled = true;
            btn_save.IsEnabled = true;
            btn_saveas.IsEnabled = true;
            btn_info.IsEnabled = true;
            btn_option.IsEnabled = true;
            btn_security.IsEnabled = true;
            btn_card.IsEnabled = true;
            btn_card_option1.IsEnabled = true;
            btn_package.IsEnabled = true;
            btn_location.IsEnabled = true;
            btn_help.IsEnabled = true;
            btn_package.IsEnabled = true;
            btn_help_option1.IsEnabled = true;
            btn_help_option2.IsEnabled = true;
			btn_help_option3.IsEnabled = true;

			// only one actormds
			if (btn_wmds.Visibility == Visibility.Visible)
			{
				btn_wmds.IsEnabled = true;
			}


            BasePanel.IsEnabled = true;
            BasePanel.Opacity = 1f;

            // With no running manager, upload is disabled; otherwise the result depends on
            // read/write access and the device platform.
            if (Mgr.IsAlive())
            {
                bool result = Mgr.CanReadWrite();
                // On PLATFORM_MOBILE, upload needs both read/write access and a successful
                // device-info query; if access fails, the upload button keeps its previous state.
                if (Mgr.GetDeviceOSType() == Connector.PLATFORM_MOBILE)
                {
                    if (result)
                    {
                        // Get Microsoft mobile device information.
                        bool flag = Mgr.GetMicrosoftDeviceInfo();
                        // A failed device-info query disables upload and shows
                        // MSG_ActiveSyncMistake.
                        if (flag)
                        {
                            btn_upload.IsEnabled = result;
                        }
                        else
                        {
                            btn_upload.IsEnabled = false;
                            MessageBox.Show(this, (string)Application.Current.FindResource("MSG_ActiveSyncMistake"), Application.Current.FindResource("STR_AppName") as string, MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        
                    }
                }                
                else if (Mgr.GetDeviceOSType() != Connector.PLATFORM_MOBILE)
                {
                    // Handle Xamarin OS or other devie..
                    if (result)
                    {
                        // On any other platform, read/write access enables upload; without it the
                        // button keeps its previous state.
                        btn_upload.IsEnabled = true;
                    }
                }
            }
            else
            {
                btn_upload.IsEnabled = false;
            }
        }
        #endregion
        /// <summary>
        /// Starts loading a project folder. It checks for the description file, points both loggers
        /// at a dated log in that folder, resets all workers and starts LoadWorker with a CopyInfo
        /// holding the folder and log path.
        /// </summary>
        private void OpenPocess(string FolderPath)
        {
            string check = Path.Combine(FolderPath, CYVATRAHelper.GetFilename((int)EnumFile.DESCRIPTION));
            // Without the description file, the folder is rejected with a warning and the partial
            // toolbar is restored; no worker is started.
            if (!File.Exists(check))
            {
                MessageBox.Show((string)Application.Current.FindResource("MSG_NoFile"), Application.Current.FindResource("STR_AppName") as string, MessageBoxButton.OK, MessageBoxImage.Warning);
                ShowPortionControl();
                return;
            }

            // The device connector and the helper log to the same file, e.g. CYVATRA_20240131.log
            // inside the opened folder.
            usb.SetLogFilePath(Path.Combine(FolderPath, string.Format("CYVATRA_{0}.log", System.DateTime.Now.ToString("yyyyMMdd"))));
            CYVATRAHelper.LogFile = Path.Combine(FolderPath, string.Format("CYVATRA_{0}.log", System.DateTime.Now.ToString("yyyyMMdd")));
            AppearProgressArea();
            // All four workers are cleared, so CopyWorker is null when the load completes unless
            // it is assigned again in the meantime, and background_RunOpenCompleted then takes its
            // second branch.
            LoadWorker = null;
            SaveWorker = null;
            CopyWorker = null;
            DeployWorker = null;
            Helper.File.CopyInfo info = new Helper.File.CopyInfo();
            info.OpenPath = FolderPath;
            info.LogFile = CYVATRAHelper.LogFile;
            // Progress reporting is on and cancellation is off, so a load cannot be stopped once
            // it has started.
            LoadWorker = new BackgroundWorker();
            LoadWorker.WorkerReportsProgress = true;
            LoadWorker.WorkerSupportsCancellation = false;
            LoadWorker.DoWork += background_DoOpenWork;
            LoadWorker.ProgressChanged += background_ProgressChanged;
            LoadWorker.RunWorkerCompleted += background_RunOpenCompleted;
            // The CopyInfo is passed as e.Argument to background_DoOpenWork.
            LoadWorker.RunWorkerAsync(info);
        }
        #region [MainWindow BackWork Open File Primary]
        /// <summary>
        /// Runs on the worker thread: clears helper state and RecordList, then reads 22 setting
        /// files by index, adding an ErrorItem for each failure it counts and reporting progress
        /// after each file.
        /// </summary>
        private void background_DoOpenWork(object sender, DoWorkEventArgs e)
        {
            double step = (double)0;
            Helper.File.CopyInfo info = (Helper.File.CopyInfo)e.Argument;
            // A string state makes background_ProgressChanged show the text without the n/m
            // counter.
            LoadWorker.ReportProgress(System.Convert.ToInt32(step), (string)Application.Current.FindResource("STR_Preparing"));
            System.Threading.Thread.Sleep(Duration);
            // Helper state and the error list are cleared before reading, so errors from an
            // earlier load don't carry over.
            CYVATRAHelper.Release();
            RecordList.Clear();
            // Read xml file first.
            Exhibit ex = new Exhibit();
            // Index i from 0 to 21 is passed both to ReadSettingFile and to GetFilename, so the
            // two must use the same numbering.
            ex.ItemCount = 22;
            ex.Text = (string)Application.Current.FindResource("MSG_LoadXmlFile");
            // 100 / 22 is integer division and gives 4, so the bar reaches 88 after the last file
            // and then jumps to 100 with the final report.
            double number = 100 / ex.ItemCount;
            for (int i = 0; i < ex.ItemCount; i++)
            {
                // The return code decides the error: -2 is always recorded, while -1 is recorded
                // only for indexes 0 to 16 and ignored for 17 to 21.
                switch (CYVATRAHelper.ReadSettingFile(i, info))
                {
                    case -1:
                        if (i < 17)
                        {
                            RecordList.Add(new ErrorItem()
                            {
                                File = CYVATRAHelper.GetFilename(i),
                                Reason = (string)Application.Current.FindResource("MSG_FileDamaged"),
                            });
                        }
                        break;
                    // Any other return value, including success, adds no error.
                    case -2:
                        RecordList.Add(new ErrorItem()
                        {
                            File = CYVATRAHelper.GetFilename(i),
                            Reason = (string)Application.Current.FindResource("MSG_FileDamaged"),
                        });
                        break;
                    default:
                        break;
                }
                ex.ItemNow += 1;
                step += number;
                LoadWorker.ReportProgress(System.Convert.ToInt32(step), ex);
                System.Threading.Thread.Sleep(Duration);
            }
            // This last report carries no user state, so only the bar changes; the wait holds the
            // full bar for 500 ms before completion fires.
            LoadWorker.ReportProgress(100);
            System.Threading.Thread.Sleep(500);
        }
        /// <summary>
        /// Runs on the UI thread for each ReportProgress: it sets the bar and shows text according
        /// to the type of the state object.
        /// </summary>
        private void background_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar1.Value = (double)e.ProgressPercentage;
            // A null state, as in the final 100 report, leaves the message and counter as they
            // were.
            if (e.UserState != null)
            {
                // A string hides the counter; an Exhibit shows its text and a " n/total" counter,
                // e.g. " 5/22".
                if (e.UserState is string)
                {
                    txt_msg.Content = (string)e.UserState;
                    txt_total.Visibility = Visibility.Collapsed;
                }
                else if (e.UserState is Exhibit)
                {
                    Exhibit ex = (Exhibit)e.UserState;
                    txt_msg.Content = ex.Text;
                    txt_total.Visibility = Visibility.Visible;
                    txt_total.Text = string.Format(" {0}/{1}", ex.ItemNow, ex.ItemCount);
                }
            }
        }
        /// <summary>
        /// Finishes a load: on an exception it logs and reports the error; otherwise it fills the
        /// controls and then shows the damaged-file list, starts CopyWorker, or reports success.
        /// </summary>
        private void background_RunOpenCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception thrown in background_DoOpenWork arrives here as e.Error; the progress
            // area is hidden and the exception's type name and message are logged.
            if (e.Error != null)
            {
                DisappearProgressArea();

                string errorTitle = e.Error.GetType().Name;
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, string.Format("[Open error] {0}", errorTitle));
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, string.Format("[Open error message] {0}", e.Error.Message));

                txt_status.Text = "Error: " + e.Error.Message;

                // The status text is set before the clear timer starts; the message box appears
                // only when ShowMessage is enabled.
                StartClearTimer();
                if (Properties.Settings.Default.ShowMessage)
                {
                    MessageBox.Show("Error: " + e.Error.Message, Application.Current.FindResource("STR_AppName") as string, MessageBoxButton.OK, MessageBoxImage.Error);
                }                
            }
            else
            {
                // Controls are filled with LoadDataToControl before any error list or follow-up
                // copy, in both branches.
                this.Dispatcher.Invoke((Action)(() =>
                {
                    LoadDataToControl();
                    // A non-null CopyWorker means a copy should follow the load, but it starts
                    // only when no file was reported damaged.
                    if (CopyWorker != null)
                    {
                        // With errors, the list is shown and the progress area stays visible;
                        // CopyWorker is not started.
                        if (RecordList.Count != 0)
                        {
                            // Show error for users
                            list_error.Items.Clear();
                            foreach (ErrorItem item in RecordList)
                                list_error.Items.Add(item);
                            ShowListArea.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            // The bar is reset to 0 before CopyWorker reuses it, and Information
                            // is passed as the copy's argument.
                            progressBar1.Value = 0;
                            CopyWorker.RunWorkerAsync(Information);
                        }
                    }
                    else
                    {
                        // Without a follow-up copy, errors show the list; otherwise the progress
                        // area is hidden and MSG_LoadSuccessfully is shown until the clear timer
                        // runs.
                        if (RecordList.Count != 0)
                        {
                            // Show error for users
                            list_error.Items.Clear();
                            foreach (ErrorItem item in RecordList)
                                list_error.Items.Add(item);
                            ShowListArea.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            DisappearProgressArea();
                            txt_status.Text = (string)Application.Current.FindResource("MSG_LoadSuccessfully");
                            StartClearTimer();
                        }
                    }
                }));
            }
        }
        #endregion
        #endregion
    }
}
