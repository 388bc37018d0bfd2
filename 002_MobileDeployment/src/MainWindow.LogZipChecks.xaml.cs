/*
 * Handles part of the main window of a device-deployment tool. Button and checkbox handlers edit
 * project options and mark the project as changed. A background job gathers the device log,
 * project files and sync files into a folder, zips it, and opens a mail draft with the zip
 * attached through Outlook interop. A validation step runs before packaging. The log-zip and
 * package buttons hide the other controls behind the progress area and run BackgroundWorkers
 * stored in shared fields. Completion handlers restore the controls and turn CYVATRAErr codes into
 * localized messages through ShowErrorMessage, while CYVATRAHelper.ProjectChanged tells
 * btn_package_Click whether to save before copying.
 */
using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Deployment.Application;
using System.Reflection;

using MobileDeployment.Helper.File;
using Ionic.Zip;
using ButtonAssignment;


namespace MobileDeployment {
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Makes sure the four SD storage subfolders exist under path. It returns true when all are
        /// present or created, and false after logging the first exception. Each constant is
        /// appended to path by plain concatenation, so path plus constant must form a valid folder
        /// name. Folders created before a failure are left in place.
        /// </summary>
        private bool CheckSDFolderExist(string path)
        {
            try
            {
                string newPath;
                newPath = path + SD_STORAGE_PATH1;
                if (!Directory.Exists(newPath))
                {
                    Directory.CreateDirectory(newPath);
                }

                newPath = path + SD_STORAGE_PATH2;
                if (!Directory.Exists(newPath))
                {
                    Directory.CreateDirectory(newPath);
                }

                newPath = path + SD_STORAGE_PATH7;
                if (!Directory.Exists(newPath))
                {
                    Directory.CreateDirectory(newPath);
                }

                newPath = path + SD_STORAGE_PATH8;
                if (!Directory.Exists(newPath))
                {
                    Directory.CreateDirectory(newPath);
                }
                return true;
            }
            catch (Exception err)
            {
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, err.Message);
                return false;
            }
        }

        /// <summary>
        /// Opens the security editor. When a password is configured, the SecurityWindow must first
        /// close with a true dialog result; a false or null result returns without showing the
        /// editor.
        /// </summary>
        private void btn_security_Click(object sender, RoutedEventArgs e)
        {
            if (Properties.Settings.Default.IsHasPassword)
            {
                SecurityWindow sWin = new SecurityWindow();
                sWin.Owner = this;
                
                bool? flag = sWin.ShowDialog();
                if (flag == null || !flag.Value)
                {
                    return;
                }
            }
            EditSecurityWindow window = new EditSecurityWindow();
            window.Owner = this;

            window.ShowDialog();
        }

        /// <summary>
        /// Opens Explorer on the stored path only when that folder exists. A missing folder does
        /// nothing, and a failed Process.Start is logged rather than shown.
        /// </summary>
        private void btn_location_Click(object sender, RoutedEventArgs e)
        {
            if (Directory.Exists(Properties.Settings.Default.StoredPath))
            {
                try
                {
                    Process.Start(@"C:\Windows\explorer.exe", Properties.Settings.Default.StoredPath);
                }
                catch (Exception err)
                {
                    Logger.WriteToLogFile(CYVATRAHelper.LogFile, err.Message);
                }
            }
        }

        /// <summary>
        /// Checking chk_config turns on every option checkbox the current project description
        /// allows. While UpdateCheckboxFlag is false the handler does nothing, so setting
        /// chk_config at that time leaves the other boxes untouched.
        /// </summary>
        private void chk_config_Checked(object sender, RoutedEventArgs e)
        {
            if(UpdateCheckboxFlag == false)
            {
                return;
            }

            Description info = CYVATRAHelper.GetDescribe();
            // Marks the project as changed, so the next btn_package_Click runs the save worker
            // before copying.
            CYVATRAHelper.ProjectChanged = true;

            chk_install.IsChecked = true;
            chk_transfer.IsChecked = true;
            chk_run.IsChecked = true;
            chk_comport.IsChecked = true;

            // A ReaderID of 99 disables the barcode box without changing its checked state; any
            // other value checks and enables it. The keypad and RFID blocks below follow the same
            // pattern, using KeypadType 99 and IsExistRFID.
            if (info.ReaderID == 99)
            {
                chk_barcode.IsEnabled = false;
            }
            else
            {
                chk_barcode.IsChecked = true;
                chk_barcode.IsEnabled = true;
            }

            if (info.KeypadType == 99)
            {
                chk_button.IsEnabled = false;
            }
            else
            {
                chk_button.IsChecked = true;
                chk_button.IsEnabled = true;
            }

            if (info.IsExistRFID)
            {
                chk_rfid.IsChecked = true;
                chk_rfid.IsEnabled = true;
            }
            else
            {
                chk_rfid.IsEnabled = false;
            }

            // The cellular box is checked for every model except DeviceModel.TalvaVel_9700.
            // chk_reboot is not set by this handler.
            if (CYVATRAHelper.GetModelID() != DeviceModel.TalvaVel_9700)
            {
                chk_cellular.IsChecked = true;
            }

            chk_wifi.IsChecked = true;
            chk_wireless.IsChecked = true;
            chk_terminal.IsChecked = true;
            chk_applock.IsChecked = true;
            chk_settings.IsChecked = true;
        }

        /// <summary>
        /// Clears the option boxes. The barcode, keypad and RFID boxes are cleared only when the
        /// description says they apply, so a disabled box keeps its state. This handler also clears
        /// chk_reboot and clears chk_cellular for every model, and it does not mark the project as
        /// changed.
        /// </summary>
        private void chk_config_Unchecked(object sender, RoutedEventArgs e)
        {
            if(UpdateCheckboxFlag == false)
            {
                return;
            }

            Description info = CYVATRAHelper.GetDescribe();
            chk_install.IsChecked = false;
            chk_transfer.IsChecked = false;
            chk_run.IsChecked = false;
            chk_comport.IsChecked = false;

            if (info.ReaderID != 99)
            {
                chk_barcode.IsChecked = false;
            }

            if (info.KeypadType != 99)
            {
                chk_button.IsChecked = false;
            }

            if (info.IsExistRFID)
            {
                chk_rfid.IsChecked = false;
            }

            chk_wifi.IsChecked = false;
            chk_wireless.IsChecked = false;
            chk_cellular.IsChecked = false;
            chk_terminal.IsChecked = false;
            chk_applock.IsChecked = false;
            chk_reboot.IsChecked = false;
            chk_settings.IsChecked = false;
        }
        
        /// <summary>
        /// Appear progress area
        /// </summary>
        private void AppearProgressArea()
        {
            // The other controls are hidden while the progress area is shown, and the bar restarts
            // at 0 for each job.
            HideAllControl();
            progressBar1.Value = 0;
            txt_transfer.Visibility = System.Windows.Visibility.Collapsed;
            ProgressArea.Visibility = System.Windows.Visibility.Visible;
            ProgressArea.Focus();
        }

        /// <summary>
        /// Disappear progress area
        /// </summary>
        private void DisappearProgressArea()
        {
            // Reverses AppearProgressArea and clears the last progress message so it is not left
            // over for the next job.
            ProgressArea.Visibility = System.Windows.Visibility.Collapsed;
            txt_msg.Content = string.Empty;
            ShowAllControl();
        }

        /// <summary>
        /// Edits the time-sync settings of the current description, and only a true dialog result
        /// applies changes. An empty TimeValue resets to the default: CustomDefine false, no sync
        /// value, and this machine's local time zone Id. Any other value is stored along with the
        /// dialog's time zone.
        /// </summary>
        private void btn_detail_Click(object sender, RoutedEventArgs e)
        {
            Description info = CYVATRAHelper.GetDescribe();
            DetailWindow window = new DetailWindow(info.CustomDefine, info.SyncValue);
            window.Owner = this;

            bool? flag = window.ShowDialog();
            if (flag != null && flag.Value == true)
            {
                if(string.IsNullOrEmpty(window.TimeValue))
                {
                    info.CustomDefine = false;
                    info.SyncValue = string.Empty;
                    info.TimeZoneId = TimeZoneInfo.Local.Id;
                }
                else
                {
                    info.CustomDefine = true;
                    info.SyncValue = window.TimeValue;
                    info.TimeZoneId = window.TimeZoneId;
                }

                // Set only when the dialog was confirmed; cancelling leaves the changed flag as it
                // was.
                CYVATRAHelper.ProjectChanged = true;
            }
        }

        /// <summary>
        /// Shared TextChanged handler: any edit in a text box using it marks the project as
        /// changed, even when the text ends up the same as before.
        /// </summary>
        private void txt_TextChanged(object sender, TextChangedEventArgs e)
        {
            CYVATRAHelper.ProjectChanged = true;
        }

        private void btn_help_option1_Click(object sender, RoutedEventArgs e)
        {
            // The help file is looked up beside the executing assembly; if it is absent the click
            // does nothing.
            string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\CYVATRA Help.chm";

            if (System.IO.File.Exists(path))
            {
                System.Diagnostics.Process.Start(path);
            }
        }

        private void btn_help_option2_Click(object sender, RoutedEventArgs e)
        {
            AboutWindow window = new AboutWindow();
            window.Owner = this;

            window.ShowDialog();
        }

        /// <summary>
        /// Starts the log-collection job. All four worker fields are cleared and a fresh CopyWorker
        /// is built on each click. background_DoLogZipWork reports through the CopyWorker field
        /// rather than its sender, so that field must keep referring to this worker until it
        /// completes.
        /// </summary>
        private void btn_help_option3_Click(object sender, RoutedEventArgs e)
        {
            AppearProgressArea();

            LoadWorker = null;
            SaveWorker = null;
            CopyWorker = null;
            DeployWorker = null;
            CopyWorker = new BackgroundWorker();
            CopyWorker.WorkerReportsProgress = true;
            CopyWorker.WorkerSupportsCancellation = false;
            CopyWorker.DoWork += new DoWorkEventHandler(background_DoLogZipWork);
            CopyWorker.ProgressChanged += new ProgressChangedEventHandler(background_ProgressChanged);
            CopyWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(background_RunLogZipCompleted);
            CopyWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread and reports 0, 20, 40, 60, 80 and 100 percent. The stages are
        /// preparing, copying the device log, copying project files, copying sync files, zipping,
        /// and handing the zip to Outlook. If zipping fails the 80 step is skipped and progress
        /// jumps from 60 to 100. e.Result ends as 0, ZIP_FILE_FAIL or OUTLOOK_FAIL; any uncaught
        /// exception reaches the completion handler as e.Error.
        /// </summary>
        private void background_DoLogZipWork(object sender, DoWorkEventArgs e)
        {
            double progress = 0;
            
            Description info = CYVATRAHelper.GetDescribe();

            CopyWorker.ReportProgress(Convert.ToInt32(progress), (string)Application.Current.FindResource("STR_Preparing"));
            // Pauses for Duration between stages; these sleeps block only the worker thread, not
            // the window.
            Thread.Sleep(Duration);
            ///檔案蒐集
            string storedPath = CYVATRAHelper.GetFolderLocation((int)DeviceLocation.Desktop, false);
            // The collection folder is emptied by deleting and recreating it. A missing folder
            // throws DirectoryNotFoundException, which is an IOException and so is caught. Other
            // exceptions, such as UnauthorizedAccessException, are not caught here and end the job
            // with e.Error.
            DirectoryInfo di = new DirectoryInfo(storedPath);
            try
            {
                di.Delete(true);
            }
            catch (IOException ioe)
            {
                Console.WriteLine(ioe.Message);
            }
            Directory.CreateDirectory(storedPath);

            // The device log is copied only when the device manager reports read/write access.
            // Otherwise the package is built without it and nothing is reported.
            if (Mgr.CanReadWrite() == true)
            {
                Mgr.ConnectDevice();
                Mgr.CopyFileFromDevice(Path.Combine(storedPath, "CYVATRAClient.log"), @"\USER_DATA\CYVATRA\Log\CYVATRAClient.log");
                Mgr.DisconnectDevice();
            }
            
            progress += 20;
            CopyWorker.ReportProgress(Convert.ToInt32(progress), (string)Application.Current.FindResource("STR_Collection"));
            Thread.Sleep(Duration);

            /// Project Begin
            string storedPath1 = Path.Combine(storedPath, info.ProjectName);
            // Project files go into a subfolder named after the project and sync files into
            // SyncFile, both inside the collection folder.
            Directory.CreateDirectory(storedPath1);

            string storedPath2 = Path.Combine(storedPath, "SyncFile");
            Directory.CreateDirectory(storedPath2);
                                                
            string initialPath = CYVATRAHelper.GetFolderLocation((int)DeviceLocation.LocalProgram, false);
            if (Directory.Exists(initialPath))
            {
                // Only files directly in the folder are copied, not subfolders, and existing
                // copies are overwritten. A missing source folder writes a trace line and the job
                // continues.
                string [] filePaths = Directory.GetFiles(initialPath);
                foreach(string path in filePaths)
                {
                    string name = Path.GetFileName(path);
                    string storedPath3 = Path.Combine(storedPath1, name);
                    File.Copy(path, storedPath3, true);
                }
            }
            else
            {
                System.Diagnostics.Trace.WriteLine("Source path does not exist!", "CYVATRA.Log");
            }

            progress += 20;
            CopyWorker.ReportProgress(Convert.ToInt32(progress), (string)Application.Current.FindResource("STR_Collection"));
            Thread.Sleep(Duration);

            initialPath = CYVATRAHelper.GetFolderLocation((int)DeviceLocation.Sync, false);
            if (Directory.Exists(initialPath))
            {
                string [] filePaths = Directory.GetFiles(initialPath);
                foreach(string path in filePaths)
                {
                    string name = Path.GetFileName(path);
                    string storedPath3 = Path.Combine(storedPath2, name);
                    File.Copy(path, storedPath3, true);
                }
            }
            else
            {
                System.Diagnostics.Trace.WriteLine("Source path does not exist!", "CYVATRA.Log");
            }
            progress += 20;
            CopyWorker.ReportProgress(Convert.ToInt32(progress), (string)Application.Current.FindResource("STR_PackingFile"));
            Thread.Sleep(Duration);

            /// 文件打包
            string newStoredPath = storedPath + ".zip";
            if(File.Exists(newStoredPath))
            {
                File.Delete(newStoredPath);
            }
            bool packed = true;
            try
            {
                // Zip64 extensions are used only when sizes require them, and UTF-8 only for entry
                // names the default encoding cannot hold. Any failure while building or saving is
                // caught without detail and becomes ZIP_FILE_FAIL, which also skips the mail step.
                using(ZipFile zip = new ZipFile(newStoredPath))
                {
                    zip.CompressionLevel = Ionic.Zlib.CompressionLevel.Default;
                    zip.UseZip64WhenSaving = Zip64Option.AsNecessary;
                    zip.AlternateEncoding = Encoding.UTF8;
                    zip.AlternateEncodingUsage = ZipOption.AsNecessary;
                    zip.AddDirectory(storedPath);
                    zip.Save();
                }
            }
            catch
            {
                e.Result = CYVATRAErr.ZIP_FILE_FAIL;
                packed = false;
            }

            if (packed)
            {
                progress += 20;
                CopyWorker.ReportProgress(Convert.ToInt32(progress), (string)Application.Current.FindResource("STR_Outlook"));
                Thread.Sleep(Duration);

                /// 連線Outlook
                try
                {
                    // Creates a mail draft through Outlook interop with the zip attached.
                    // Display(true) shows it modally, so the worker waits here until the mail
                    // window is closed. Any exception in this block, including failure to start
                    // Outlook, becomes OUTLOOK_FAIL.
                    Microsoft.Office.Interop.Outlook.Application outlookapp = new Microsoft.Office.Interop.Outlook.ApplicationClass();
                    Microsoft.Office.Interop.Outlook.MailItem newmail = (Microsoft.Office.Interop.Outlook.MailItem)outlookapp.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem);
                    newmail.Subject = "CYVATRA Feedbacks";
                    newmail.To = "developer@devices.example";
                    newmail.Body = "Please describe your problem.";
                    newmail.Attachments.Add(newStoredPath, Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue, 1, newStoredPath);
                    newmail.Display(true);
                    e.Result = 0;
                }
                catch
                {
                    e.Result = CYVATRAErr.OUTLOOK_FAIL;
                }
            }

            // e.Result holds either a boxed 0 or a boxed CYVATRAErr here, and both unbox to int. A
            // zip failure, for example, logs the integer value of ZIP_FILE_FAIL.
            Logger.WriteToLogFile(CYVATRAHelper.LogFile, string.Format("[Email process] Error code={0}", (int)e.Result));

            // Final report carries no status text. The half-second sleep leaves the full bar on
            // screen before the completion handler hides the area.
            CopyWorker.ReportProgress(100);
            Thread.Sleep(500);
        }

        /// <summary>
        /// Runs on the UI thread after the log job, and both branches hide the progress area first.
        /// A worker exception is logged by type name and message. A type named exactly COMException
        /// shows the interrupt text; anything else shows the raw message. In both cases the message
        /// box appears only when the ShowMessage setting is on.
        /// </summary>
        private void background_RunLogZipCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                DisappearProgressArea();

                string errType = e.Error.GetType().Name;
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, string.Format("[Email error] {0}", errType));
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, string.Format("[Email error message] {0}", e.Error.Message));
                
                // Matches the runtime type's simple name, so a subclass of COMException with a
                // different name takes the generic branch.
                if (string.Compare(errType, "COMException") == 0)
                {
                    txt_status.Text = (string)Application.Current.FindResource("MSG_Interrupt");
                    StartClearTimer();

                    if(Properties.Settings.Default.ShowMessage == true)
                    {
                        ShowErrorMessage(0, CYVATRAErr.MICROSOFT_EXCEPTION);
                    }
                }
                else
                {
                    txt_status.Text = "Error: " + e.Error.Message;
                    StartClearTimer();

                    if(Properties.Settings.Default.ShowMessage == true)
                    {
                        System.Windows.MessageBox.Show("Error: " + e.Error.Message, 
                            (string)Application.Current.FindResource("STR_AppName"),
                            MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            else
            {
                DisappearProgressArea();
                // e.Result is unboxed as CYVATRAErr. When DoWork finishes normally it has always set
                // e.Result, so this cast does not see null.
                CYVATRAErr result = (CYVATRAErr)e.Result;
                // A result of 0 means the mail draft was shown, and nothing more is displayed. Any
                // error code goes through ShowErrorMessage with type 1, which may also put the
                // text in the status bar.
                if (result == 0)
                {
                    return;
                }
                ShowErrorMessage(1, result);
            }
        }
        
        /// <summary>
        /// Precheck the settings before deploying
        /// </summary>
        /// <returns>Status of condition</returns>
        private bool PreCheck()
        {
            /// 作業系統設定
            if (chk_os.IsChecked == true)
            {
                // When the OS box is checked, the OS image path must be non-empty, must exist, and
                // must have the extension the model requires. Each failure shows its own error
                // box, and PreCheck returns false at the first one.
                string path = txt_os.Text;
                if (string.IsNullOrEmpty(path))
                {
                    MessageBox.Show(this, (string)Application.Current.FindResource("MSG_OSPathEmpty"), 
                        (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK,
                        MessageBoxImage.Error, MessageBoxResult.OK);
                    return false;
                }
                else
                {
                    if (System.IO.File.Exists(path) == false)
                    {
                        MessageBox.Show(this, (string)Application.Current.FindResource("MSG_OSFileNotExist"), 
                            (string)Application.Current.FindResource("STR_AppName"), 
                            MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
                        return false;
                    }
                    else
                    {
                        System.IO.FileInfo file = new System.IO.FileInfo(path);
                        // Extensions are lower-cased before comparing, so "Image.NB0" gives
                        // ".nb0". The two DeviceModel values in the condition require ".clp";
                        // every other model requires ".nb0".
                        string evalStr = file.Extension.ToLower();

                        if (CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_CP60 || CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_9700)
                        {
                            if (string.Compare(evalStr, ".clp") != 0)
                            {
                                MessageBox.Show(this, (string)Application.Current.FindResource("MSG_OSFileFormatError"), 
                                    (string)Application.Current.FindResource("STR_AppName"), 
                                    MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
                                return false;
                            }
                        }
                        else
                        {
                            if (string.Compare(evalStr, ".nb0") != 0)
                            {
                                MessageBox.Show(this, (string)Application.Current.FindResource("MSG_OSFileFormatError"), 
                                    (string)Application.Current.FindResource("STR_AppName"), 
                                    MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
                                return false;
                            }
                        }
                    }
                }
            }

            // Partition and splash files are validated only for those two models; for other models
            // these boxes are not looked at here. A partition file must end in ".clh" and a splash
            // file in ".bmp".
            if (CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_CP60 || CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_9700)
            {
                /// 系統分割設定
                if (chk_partition.IsChecked == true)
                {
                    string path = txt_partition.Text;
                    if (string.IsNullOrEmpty(path))
                    {
                        MessageBox.Show(this, (string)Application.Current.FindResource("MSG_PartitionPathEmpty"), 
                            (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK,
                            MessageBoxImage.Error, MessageBoxResult.OK);
                        return false;
                    }
                    else
                    {
                        if (System.IO.File.Exists(path) == false)
                        {
                            MessageBox.Show(this, (string)Application.Current.FindResource("MSG_HPFileNotExist"), 
                                (string)Application.Current.FindResource("STR_AppName"), 
                                MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
                            return false;
                        }
                        else
                        {
                            System.IO.FileInfo file = new System.IO.FileInfo(path);
                            string evalStr = file.Extension.ToLower();

                            if (string.Compare(evalStr, ".clh") != 0)
                            {
                                MessageBox.Show(this, (string)Application.Current.FindResource("MSG_HPFileFormatError"), 
                                    (string)Application.Current.FindResource("STR_AppName"), 
                                    MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
                                return false;
                            }
                        }
                    }
                }

                if (chk_splash.IsChecked == true)
                {
                    string path = txt_splash.Text;
                    if (string.IsNullOrEmpty(path))
                    {
                        MessageBox.Show(this, (string)Application.Current.FindResource("MSG_SplashPathEmpty"), 
                            (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK,
                            MessageBoxImage.Error, MessageBoxResult.OK);
                        return false;
                    }
                    else
                    {
                        if (System.IO.File.Exists(path) == false)
                        {
                            MessageBox.Show(this, (string)Application.Current.FindResource("MSG_SplashFileNotExist"), 
                                (string)Application.Current.FindResource("STR_AppName"), 
                                MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
                            return false;
                        }
                        else
                        {
                            System.IO.FileInfo file = new System.IO.FileInfo(path);
                            string evalStr = file.Extension.ToLower();

                            if (string.Compare(evalStr, ".bmp") != 0)
                            {
                                MessageBox.Show(this, (string)Application.Current.FindResource("MSG_SplashFileFormatError"), 
                                    (string)Application.Current.FindResource("STR_AppName"), 
                                    MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
                                return false;
                            }
                        }
                    }
                }
            }

            // Reached only when every checked option has passed its checks.
            return true;
        }

        /// <summary>
        /// Maps a CYVATRAErr code to a localized message and shows it in an error box; the box
        /// appears whatever the ShowMessage setting. With type 1 and ShowMessage on, the same text
        /// also goes to the status bar and the clear timer starts. background_RunLogZipCompleted
        /// passes 0 after setting the status text itself.
        /// </summary>
        private void ShowErrorMessage(int type, CYVATRAErr ShowID)
        {
            string msgContent = string.Empty;

            switch (ShowID)
            {
                case CYVATRAErr.MDSCLIENT_COPY_FAIL:
                    msgContent = (string)Application.Current.FindResource("MSG_ClientOpenFail");
                    break;
                    
                // Two codes share one message here; DESCRIPTION_NOT_FOUND and PARSER_FAIL share
                // another below.
                case CYVATRAErr.ACTIVESYNC_INCORRECT:
                case CYVATRAErr.CREATE_DIRECTORY_ERROR:
                    msgContent = (string)Application.Current.FindResource("MSG_ActiveSyncConnectError");
                    break;

                case CYVATRAErr.PROJECT_INCONSISTENT:
                    msgContent = (string)Application.Current.FindResource("MSG_Inconsistent");
                    break;

                case CYVATRAErr.READER_INCONSISTENT:
                    msgContent = (string)Application.Current.FindResource("MSG_ReaderNoMatch");
                    break;

                case CYVATRAErr.BUTTON_INCONSISTENT:
                    msgContent = (string)Application.Current.FindResource("MSG_KeypadNoMatch");
                    break;

                case CYVATRAErr.WIFI_INCONSISTENT:
                    msgContent = (string)Application.Current.FindResource("MSG_WifiNoMatch");
                    break;

                case CYVATRAErr.OS_VERSION_INCORRECT:
                    msgContent = (string)Application.Current.FindResource("MSG_OSError");
                    break;

                case CYVATRAErr.OS_UNZIP_FAIL:
                    msgContent = (string)Application.Current.FindResource("MSG_OSFileFormatError");
                    break;

                case CYVATRAErr.OS_NOT_EXIST:
                    msgContent = (string)Application.Current.FindResource("MSG_OSFileNotExist");
                    break;

                case CYVATRAErr.HP_VERSION_INCORRECT:
                    msgContent = (string)Application.Current.FindResource("MSG_PartitionError");
                    break;

                case CYVATRAErr.HP_UNZIP_FAIL:
                    msgContent = (string)Application.Current.FindResource("MSG_HPFileFormatError");
                    break;

                case CYVATRAErr.HP_NOT_EXIST:
                    msgContent = (string)Application.Current.FindResource("MSG_HPFileNotExist");
                    break;

                case CYVATRAErr.MICROSOFT_EXCEPTION:
                    msgContent = (string)Application.Current.FindResource("MSG_Interrupt");
                    break;

                case CYVATRAErr.UNRECOGNIZED_DEVICE:
                    msgContent = (string)Application.Current.FindResource("MSG_Unrecognized");
                    break;

                case CYVATRAErr.HP_UPDATE_FAIL:
                    msgContent = (string)Application.Current.FindResource("MSG_HPFolderError");
                    break;

                case CYVATRAErr.MDSCLIENT_BUSY:
                    msgContent = (string)Application.Current.FindResource("MSG_ClientBusy");
                    break;

                case CYVATRAErr.FILE_NOT_FOUND:
                    msgContent = (string)Application.Current.FindResource("MSG_FileDamaged");
                    break;

                case CYVATRAErr.MDSCLIENT_CAB_LOST:
                    msgContent = (string)Application.Current.FindResource("MSG_InstallFail");
                    break;

                case CYVATRAErr.RFID_NOT_EXIST:
                    msgContent = (string)Application.Current.FindResource("MSG_RFIDFail");
                    break;

                case CYVATRAErr.DESCRIPTION_NOT_FOUND:
                case CYVATRAErr.PARSER_FAIL:
                    msgContent = (string)Application.Current.FindResource("MSG_DescriptionError");
                    break;

                case CYVATRAErr.ZIP_FILE_FAIL:
                    msgContent = (string)Application.Current.FindResource("MSG_PackingError");
                    break;

                case CYVATRAErr.OUTLOOK_FAIL:
                    msgContent = (string)Application.Current.FindResource("MSG_OutlookFail");
                    break;

                default:
                    // Unlisted codes are logged by enum name. The text is set only when the device
                    // manager is alive but cannot read or write; otherwise msgContent stays empty
                    // and the box shows no message text.
                    Logger.WriteToLogFile(CYVATRAHelper.LogFile, ShowID.ToString());
                    if (Mgr.IsAlive() == true && Mgr.CanReadWrite() == false)
                    {
                        msgContent = (string)Application.Current.FindResource("MSG_DeviceNotFound");
                    }
                    break;
            }

            if (Properties.Settings.Default.ShowMessage == true && type == 1)
            {
                txt_status.Text = msgContent;
                StartClearTimer();
            }

            MessageBox.Show(msgContent, (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Validates the settings, then starts packaging. If PreCheck passes and mask is 0, the run
        /// is aborted unless the time or reboot option is checked. A null IsChecked does not equal
        /// false, so an indeterminate box counts as selected.
        /// </summary>
        private void btn_package_Click(object sender, RoutedEventArgs e)
        {
            if(PreCheck() == false)
            {
                return;
            }

            if (mask == 0)
            {
                if (chk_time.IsChecked == false)
                {
                    if (chk_reboot.IsChecked == false)
                    {
                        MessageBox.Show(this, (string)Application.Current.FindResource("MSG_DeployAbort"),
                            (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK,
                            MessageBoxImage.Error, MessageBoxResult.OK);
                        return;
                    }
                }
            }

            AppearProgressArea();

            ///主要設定CopyWorker
            LoadWorker = null;
            // All worker fields are reset and CopyWorker is rebuilt on each run; its completion
            // goes to background_RunZipCompleted.
            SaveWorker = null;
            CopyWorker = null;
            DeployWorker = null;
            CopyWorker = new BackgroundWorker();
            CopyWorker.WorkerReportsProgress = true;
            CopyWorker.WorkerSupportsCancellation = false;
            CopyWorker.DoWork += new DoWorkEventHandler(background_DoCopyZipWork);
            CopyWorker.ProgressChanged += new ProgressChangedEventHandler(background_ProgressChanged);
            CopyWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(background_RunZipCompleted);

            /// 子程序會利用到該Information
            string sourcePath = CYVATRAHelper.GetFolderLocation((int)DeviceLocation.LocalProgram, false);
            Information = new CopyInfo();
            Information.SourcePath = sourcePath;
            Information.DestinationPath = sourcePath + "\\" + CYVATRAHelper.GetDescribe().ProjectName;
            Information.LogFile = CYVATRAHelper.LogFile;

            // The ZIP storage constants are appended without a separator, so their values supply
            // any needed backslash. CreateDirectory also creates missing parent folders.
            if (Directory.Exists(Information.DestinationPath + ZIP_STORAGE_PATH1) == false)
            {
                Directory.CreateDirectory(Information.DestinationPath + ZIP_STORAGE_PATH1);
            }

            if (Directory.Exists(Information.DestinationPath + ZIP_STORAGE_PATH2) == false)
            {
                Directory.CreateDirectory(Information.DestinationPath + ZIP_STORAGE_PATH2);
            }

            // When the project has changes, the flag is cleared and SaveWorker runs with
            // Information; in that branch CopyWorker is configured but not started here. Without
            // changes, CopyWorker starts at once.
            if (CYVATRAHelper.ProjectChanged == true)
            {
                CYVATRAHelper.ProjectChanged = false;
                
                // CopyArgument runs on the UI thread before SaveWorker starts, so its work is done
                // before the save worker receives Information.
                CopyArgument();
                //BackgroundWorker儲存工作表
                SaveWorker = new BackgroundWorker();
                SaveWorker.WorkerReportsProgress = true;
                SaveWorker.WorkerSupportsCancellation = false;
                SaveWorker.DoWork += new DoWorkEventHandler(background_DoSaveWork);
                SaveWorker.ProgressChanged += new ProgressChangedEventHandler(background_ProgressChanged);
                SaveWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(background_RunSaveCompleted);
                SaveWorker.RunWorkerAsync(Information);
            }
            else
            {
                CopyWorker.RunWorkerAsync(Information);
            }
        }
    }
}
