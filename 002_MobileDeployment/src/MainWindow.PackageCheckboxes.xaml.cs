/*
 * Builds a deployment package on a BackgroundWorker and keeps a bitmask of option checkboxes in
 * step with the shared file-transfer list from CYVATRAHelper. Each option's Checked handler sets
 * its bit in mask, and its Unchecked handler flips that bit back with XOR. Some options also add
 * Transfer entries tagged with a Status range, and lock chk_transfer or chk_reboot while those
 * entries exist. The matching Unchecked handler removes entries by that range.
 * UpdateAllConfiguration compares mask with the bits of the enabled boxes to drive chk_config. The
 * worker writes one settings file per enabled description flag, copies listed files, zips the
 * staging folder into a .cpk and removes the folder; the completion handler then reports the
 * outcome.
 */
namespace MobileDeployment
{
	using System;
	using System.ComponentModel;
	using System.IO;
	using System.Windows;
	using System.Text;
	using System.Threading;
	using System.Diagnostics;
	using System.Collections.Generic;
	using System.Windows.Controls;
	using System.Windows.Media.Animation;
	using System.Xml.Xsl;
	using System.Xml.Serialization;
	using System.Windows.Controls.Primitives;

	using MobileDeployment.Image.Declare;
	using MobileDeployment.Properties;
	using MobileDeployment.Helper.File;

	using OpenNETCF.Desktop.Communication;
    using Ionic.Zip;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public partial class MainWindow : Window
    {
		#region Background Worker
        
        /// <summary>
        /// Runs on the worker thread and builds the package: it writes each enabled settings file,
        /// copies the listed files, zips the destination folder into a .cpk file and then removes
        /// that folder. e.Result is 0 on success or an CYVATRAErr code, which
        /// background_RunZipCompleted casts back to CYVATRAErr.
        /// </summary>
        private void background_DoCopyZipWork(object sender, DoWorkEventArgs e)
        {
            // Progress is kept as a double so fractional steps add up without drift, and it is
            // rounded with Convert.ToInt32 only when reported; with 3 items the step is 33.33 and
            // the reports are 33, 67 and 100.
            double nProgress = 0;
            CopyInfo info = (CopyInfo)e.Argument;
            // Desc is read once, and its flags decide which steps below run; the TimeSync branch
            // also writes SyncValue back into this same object.
            Description Desc = CYVATRAHelper.GetDescribe();
            CopyWorker.ReportProgress(Convert.ToInt32(nProgress), (string)Application.Current.FindResource("STR_Preparing"));
            Thread.Sleep(Duration);

            // Checkup xml and file
            RecordList.Clear();
            // CheckupXmlAndFile records each problem in RecordList, which is why the list is
            // cleared just above; its return value is the number of steps that will be reported
            // and sizes each progress step.
            Exhibit NotifyMsg = new Exhibit();
            NotifyMsg.ItemCount = CheckupXmlAndFile(info, Desc);
            // Any recorded problem stops the job before anything is written. The bar jumps to 100,
            // and the sleep keeps that state on screen for Duration + 450 ms before the completion
            // handler runs.
            if (RecordList.Count != 0)
            {
                e.Result = CYVATRAErr.DESCRIPTION_NOT_FOUND;
                Logger.WriteToLogFile(info.LogFile, string.Format("[Copy process] Error code={0}", (int)e.Result));
                CopyWorker.ReportProgress(100);
                Thread.Sleep(Duration + 450);
                return;
            }

            // For example, ItemCount 8 gives 12.5 per step, so the eighth report reaches 100.
            double nStep = Convert.ToDouble(100.0 / NotifyMsg.ItemCount);
            // The current local time is stored only when syncing is on and no custom value is
            // defined. WriteXmlFile(0, info) runs before DoCopyXmlZip(info, 0, ...), so that copy
            // step comes after the rewrite.
            if (Desc.TimeSync == true && Desc.CustomDefine == false)
            {
                Desc.SyncValue = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                CYVATRAHelper.WriteXmlFile(0, info);
            }
            // Step 0 runs whatever the flags are and counts as the first item. The text
            // DoCopyXmlZip returns becomes the status message, and the same Exhibit object is
            // reused for every later report.
            NotifyMsg.Text = DoCopyXmlZip(info, 0, info.DestinationPath);
            NotifyMsg.ItemNow = NotifyMsg.ItemNow + 1;
            nProgress = nProgress + nStep;
            CopyWorker.ReportProgress(Convert.ToInt32(nProgress), NotifyMsg);
            Thread.Sleep(Duration);
            // The install settings file (index 1) is handled before its files. Each listed file
            // then counts as its own progress item, because CheckupXmlAndFile included them in
            // ItemCount.
            if (Desc.AutoInstallation == true)
            {
                NotifyMsg.Text = DoCopyXmlZip(info, 1, info.DestinationPath);
                NotifyMsg.ItemNow = NotifyMsg.ItemNow + 1;
                nProgress = nProgress + nStep;
                CopyWorker.ReportProgress(Convert.ToInt32(nProgress), NotifyMsg);
                Thread.Sleep(Duration);
                InstallationList InstallList = CYVATRAHelper.GetInstallation();
                foreach (Installation item in InstallList)
                {
                    NotifyMsg.Text = string.Format("{0}: {1}", (string)Application.Current.FindResource("STR_Copy"), item.Filename);
                    NotifyMsg.ItemNow = NotifyMsg.ItemNow + 1;
                    nProgress = nProgress + nStep;
                    CopyWorker.ReportProgress(Convert.ToInt32(nProgress), NotifyMsg);
                    Thread.Sleep(Duration);
                    // File.Copy is called without overwrite, so an existing target throws. A
                    // failed copy is only logged, the loop goes on, and e.Result is unaffected.
                    try
                    {
                        // Files land in the AutoInstallation subfolder of the staging folder, so
                        // that subfolder must already exist when this runs.
                        File.Copy(item.LocalPath, info.DestinationPath + "\\AutoInstallation\\" + item.Filename);
                        Logger.WriteToLogFile(info.LogFile, string.Format("[{0}] {1}", (string)Application.Current.FindResource("STR_Copy"), item.Filename));
                    }
                    catch
                    {
                        Logger.WriteToLogFile(info.LogFile, string.Format("[Copy error] {0}", item.FilePath));
                    }
                }
            }
            if (Desc.FileTransfer == true)
            {
                // Same pattern as the install block: index 11 writes the transfer settings, then
                // each Transfer is copied into the FileTransfer subfolder under its Filename.
                NotifyMsg.Text = DoCopyXmlZip(info, 11, info.DestinationPath);
                NotifyMsg.ItemNow = NotifyMsg.ItemNow + 1;
                nProgress = nProgress + nStep;
                CopyWorker.ReportProgress(Convert.ToInt32(nProgress), NotifyMsg);
                Thread.Sleep(Duration);
                TransferList TransList = CYVATRAHelper.GetFileTransfer();
                foreach (Transfer item in TransList)
                {
                    NotifyMsg.Text = string.Format("{0}: {1}", (string)Application.Current.FindResource("STR_Copy"), item.Filename);
                    NotifyMsg.ItemNow = NotifyMsg.ItemNow + 1;
                    nProgress = nProgress + nStep;
                    CopyWorker.ReportProgress(Convert.ToInt32(nProgress), NotifyMsg);
                    Thread.Sleep(Duration);
                    try
                    {
                        File.Copy(item.LocalPath, info.DestinationPath + "\\FileTransfer\\" + item.Filename);
                        Logger.WriteToLogFile(info.LogFile, string.Format("[{0}] {1}", (string)Application.Current.FindResource("STR_Copy"), item.Filename));
                    }
                    catch (Exception exc)
                    {
                        Logger.WriteToLogFile(info.LogFile, string.Format("[Copy error] {0}", item.LocalPath));
                        Logger.WriteToLogFile(info.LogFile, exc.Message);
                    }
                }
            }
            // The remaining flags each map to one fixed index (2 through 10, then 20 for Setting)
            // and add one progress item. Their order here is the order they are written into the
            // staging folder.
            if (Desc.AutoRun == true)
            {
                NotifyMsg.Text = DoCopyXmlZip(info, 2, info.DestinationPath);
                NotifyMsg.ItemNow = NotifyMsg.ItemNow + 1;
                nProgress = nProgress + nStep;
                CopyWorker.ReportProgress(Convert.ToInt32(nProgress), NotifyMsg);
                Thread.Sleep(Duration);
            }
            if (Desc.ButtonAssignment == true)
            {
                NotifyMsg.Text = DoCopyXmlZip(info, 3, info.DestinationPath);
                NotifyMsg.ItemNow = NotifyMsg.ItemNow + 1;
                nProgress = nProgress + nStep;
                CopyWorker.ReportProgress(Convert.ToInt32(nProgress), NotifyMsg);
                Thread.Sleep(Duration);
            }
            if (Desc.BarcodeReader == true)
            {
                NotifyMsg.Text = DoCopyXmlZip(info, 4, info.DestinationPath);
                NotifyMsg.ItemNow = NotifyMsg.ItemNow + 1;
                nProgress = nProgress + nStep;
                CopyWorker.ReportProgress(Convert.ToInt32(nProgress), NotifyMsg);
                Thread.Sleep(Duration);
            }
            if (Desc.ComPort == true)
            {
                NotifyMsg.Text = DoCopyXmlZip(info, 5, info.DestinationPath);
                NotifyMsg.ItemNow = NotifyMsg.ItemNow + 1;
                nProgress = nProgress + nStep;
                CopyWorker.ReportProgress(Convert.ToInt32(nProgress), NotifyMsg);
                Thread.Sleep(Duration);
            }
            if (Desc.CellularData == true)
            {
                NotifyMsg.Text = DoCopyXmlZip(info, 6, info.DestinationPath);
                NotifyMsg.ItemNow = NotifyMsg.ItemNow + 1;
                nProgress = nProgress + nStep;
                CopyWorker.ReportProgress(Convert.ToInt32(nProgress), NotifyMsg);
                Thread.Sleep(Duration);
            }
            if (Desc.RFIDReader == true)
            {
                NotifyMsg.Text = DoCopyXmlZip(info, 7, info.DestinationPath);
                NotifyMsg.ItemNow = NotifyMsg.ItemNow + 1;
                nProgress = nProgress + nStep;
                CopyWorker.ReportProgress(Convert.ToInt32(nProgress), NotifyMsg);
                Thread.Sleep(Duration);
            }
            if (Desc.WiFi == true)
            {
                NotifyMsg.Text = DoCopyXmlZip(info, 8, info.DestinationPath);
                NotifyMsg.ItemNow = NotifyMsg.ItemNow + 1;
                nProgress = nProgress + nStep;
                CopyWorker.ReportProgress(Convert.ToInt32(nProgress), NotifyMsg);
                Thread.Sleep(Duration);
            }
            if (Desc.Wireless == true)
            {
                NotifyMsg.Text = DoCopyXmlZip(info, 9, info.DestinationPath);
                NotifyMsg.ItemNow = NotifyMsg.ItemNow + 1;
                nProgress = nProgress + nStep;
                CopyWorker.ReportProgress(Convert.ToInt32(nProgress), NotifyMsg);
                Thread.Sleep(Duration);
            }
            if (Desc.Network == true)
            {
                NotifyMsg.Text = DoCopyXmlZip(info, 10, info.DestinationPath);
                NotifyMsg.ItemNow = NotifyMsg.ItemNow + 1;
                nProgress = nProgress + nStep;
                CopyWorker.ReportProgress(Convert.ToInt32(nProgress), NotifyMsg);
                Thread.Sleep(Duration);
            }
            if (Desc.Setting == true)
            {
                NotifyMsg.Text = DoCopyXmlZip(info, 20, info.DestinationPath);
                NotifyMsg.ItemNow = NotifyMsg.ItemNow + 1;
                nProgress = nProgress + nStep;
                CopyWorker.ReportProgress(Convert.ToInt32(nProgress), NotifyMsg);
                Thread.Sleep(Duration);
            }
            // Pack files to .cpk
            CopyWorker.ReportProgress(Convert.ToInt32(nProgress), (string)Application.Current.FindResource("STR_PackingFile"));
            Thread.Sleep(Duration);

            try
            {
                // The archive is created next to the project source as ProjectName.cpk. An older
                // file of that name is deleted first, so Save writes a fresh archive rather than
                // adding to the old one.
                string zipFile = info.SourcePath + "\\" + Desc.ProjectName + ".cpk";
                if (File.Exists(zipFile))
                    File.Delete(zipFile);
                using (ZipFile zip = new ZipFile(zipFile))
                {
                    // Entry names are always stored as UTF-8, and Zip64 extensions are used only
                    // when sizes or counts need them.
                    zip.CompressionLevel = Ionic.Zlib.CompressionLevel.Default;
                    zip.UseZip64WhenSaving = Zip64Option.AsNecessary;
                    zip.AlternateEncoding = System.Text.Encoding.UTF8;
                    zip.AlternateEncodingUsage = ZipOption.Always;
                    // AddDirectory places the staging folder's contents, subfolders included, at
                    // the top level of the archive rather than under the folder's own name.
                    zip.AddDirectory(info.DestinationPath);
                    zip.Save();
                }
                // The staging folder is removed only after Save returns. If the delete throws, the
                // catch still reports ZIP_FILE_FAIL even though the .cpk already exists.
                Directory.Delete(info.DestinationPath, true);
                e.Result = 0;
            }
            catch
            {
                e.Result = CYVATRAErr.ZIP_FILE_FAIL;
            }

            // The success and failure paths log the same line; on success the code is 0.
            Logger.WriteToLogFile(info.LogFile, string.Format("[Copy process] Error code={0}", (int)e.Result));
            CopyWorker.ReportProgress(100);
            Thread.Sleep(Duration + 450);
        }

        private void background_RunZipCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Error is set when DoWork threw an exception it did not catch. Reading e.Result in
            // that case would throw, so this branch uses only e.Error.
            if (e.Error != null)
            {
                // No matter succeed or fail, always to disappear process area.
                DisappearProgressArea();

                // check is USB connect break
                string strException = e.Error.GetType().Name;

                Logger.WriteToLogFile(CYVATRAHelper.LogFile, string.Format("[Copy error] {0}", strException));
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, string.Format("[Copy error message] {0}", e.Error.Message));
                // The exception is matched by its type name alone, so any exception type named
                // COMException takes this path whatever its namespace.
                if (string.Compare(strException, "COMException") == 0)
                {
                    txt_status.Text = (string)Application.Current.FindResource("MSG_Interrupt");
                    StartClearTimer();
                    if (Settings.Default.ShowMessage == true)
                        ShowErrorMessage(0, CYVATRAErr.MICROSOFT_EXCEPTION);
                }
                else
                {
                    txt_status.Text = "Error: " + e.Error.Message;
                    StartClearTimer();
                    if (Settings.Default.ShowMessage == true)
                        MessageBox.Show("Error: " + e.Error.Message, (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            else
            {
                // No matter succeed or fail, always to disappear process area.
                DisappearProgressArea();
                // Reaching here means DoWork finished without throwing, so e.Result holds either
                // the boxed 0 or a CYVATRAErr code that it set.
                CYVATRAErr RetVal = (CYVATRAErr)e.Result;
                // The controls are reloaded on both success and error codes. Invoke runs the
                // delegate synchronously, so LoadDataToControl finishes before the status text is
                // set.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    LoadDataToControl();
                }));
                if ((int)RetVal == 0)
                {
                    txt_status.Text = (string)Application.Current.FindResource("MSG_ZipFilesSuccess");
                    StartClearTimer();
                }
                else
                {
                    // Error codes from DoWork go to ShowErrorMessage with a first argument of 1,
                    // and, unlike the exception path, this call is not gated by
                    // Settings.Default.ShowMessage.
                    ShowErrorMessage(1, RetVal);
                }
            }
        }
        #endregion
        #region Button Events
        #region Lab
        /// <summary>
        /// Dismisses both the progress area and the list panel together.
        /// </summary>
        private void btn_ok_Click(object sender, RoutedEventArgs e)
        {
            DisappearProgressArea();
            ShowListArea.Visibility = Visibility.Collapsed;
        }
        #endregion
        #endregion
        #region Checkbox Events
        /// <summary>
        /// Called after every change to mask. onoff says whether a box was just checked or
        /// unchecked, and decides whether chk_config may be turned on (mask now equals all enabled
        /// options) or off (mask no longer equals them).
        /// </summary>
        private void UpdateAllConfiguration(bool onoff)
        {
            // 0x1FFF covers the thirteen bits 0x0001 through 0x1000, one for each option handler
            // below.
            int nCheck = 0x1FFF;
            // XOR takes out the Option bit for each disabled checkbox. This lets chk_config become
            // checked when every enabled box is on, even though a disabled box can never be
            // ticked.
            if (chk_barcode.IsEnabled == false)
                nCheck = nCheck ^ Option5;
            if (chk_button.IsEnabled == false)
                nCheck = nCheck ^ Option6;
            if (chk_rfid.IsEnabled == false)
                nCheck = nCheck ^ Option7;
            if (chk_cellular.IsEnabled == false)
                nCheck = nCheck ^ Option10;

            if (onoff)
            {
                // Only an exact match counts. For example, if every box is enabled and mask is
                // 0x0FFF, checking chk_settings makes it 0x1FFF and turns chk_config on.
                if (mask == nCheck)
                {
                    // UpdateCheckboxFlag is false only while chk_config is changed here, and it is
                    // set back to true right after.
                    UpdateCheckboxFlag = false;
                    chk_config.IsChecked = true;
                    UpdateCheckboxFlag = true;
                }
            }
            else
            {
                if (mask != nCheck)
                {
                    UpdateCheckboxFlag = false;
                    chk_config.IsChecked = false;
                    UpdateCheckboxFlag = true;
                }
            }
            // Every checkbox change marks the project as modified, whether or not chk_config
            // changed.
            CYVATRAHelper.ProjectChanged = true;
        }
        #region Checked
        private void chk_transfer_Checked(object sender, RoutedEventArgs e)
        {
            // Each Checked handler ORs in its own bit, so running it again leaves mask unchanged.
            mask = mask | 0x0001;
            UpdateAllConfiguration(true);
        }
        private void chk_install_Checked(object sender, RoutedEventArgs e)
        {
            mask = mask | 0x0002;
            UpdateAllConfiguration(true);
        }
        private void chk_run_Checked(object sender, RoutedEventArgs e)
        {
            mask = mask | 0x0004;
            UpdateAllConfiguration(true);
        }
        private void chk_comport_Checked(object sender, RoutedEventArgs e)
        {
            mask = mask | 0x0008;
            UpdateAllConfiguration(true);
        }
        private void chk_barcode_Checked(object sender, RoutedEventArgs e)
        {
            mask = mask | 0x0010;
            bool bFind = false;

            // When the reader definition names a notification wav, that file must be deployed with
            // the package, so a Transfer entry for it is added unless one already matches.
            ReaderDefinition readerDef = CYVATRAHelper.GetReader();
            if (readerDef != null)
            {
                TalvaVelNotification wavInfo = readerDef.mNotification;
                if (!string.IsNullOrEmpty(wavInfo.WavPath))
                {
                    TransferList Thetransferlist = CYVATRAHelper.GetFileTransfer();
                    foreach (Transfer item in Thetransferlist)
                    {
                        if (string.Compare(item.DestinationPath, wavInfo.WavPath) == 0)
                        {
                            bFind = true;
                            break;
                        }
                    }
                    
					// The new entry copies the local wav to the directory part of the device path.
					// Adding it forces chk_transfer on and locks it, so the file cannot be dropped
					// while the barcode option is set.
					if (bFind == false)
					{
						Transfer Thetransfer = new Transfer();
						Thetransfer.Filename = Path.GetFileName(wavInfo.WavPath);
						Thetransfer.SourcePath = CYVATRAHelper.GetFolderLocation(3004, false);
						Thetransfer.DestinationPath = Path.GetDirectoryName(wavInfo.WavPath);
						Thetransfer.LocalPath = wavInfo.CYVATRAWavPath;
						// Status 3001 marks this entry as owned by the barcode option;
						// chk_barcode_Unchecked removes every entry whose Status is between 3001
						// and 3999.
						Thetransfer.Status = 3001;
						Thetransferlist.Add(Thetransfer);
						
						// Setting IsChecked from code raises chk_transfer's own Checked event,
						// just as a user click would.
						if (chk_transfer.IsChecked == false)
							chk_transfer.IsChecked = true;
						chk_transfer.IsEnabled = false;
					}
                }
            }
            UpdateAllConfiguration(true);
        }
        private void chk_button_Checked(object sender, RoutedEventArgs e)
        {
            mask = mask | 0x0020;
            UpdateAllConfiguration(true);
        }
        private void chk_rfid_Checked(object sender, RoutedEventArgs e)
        {
            mask = mask | 0x0040;
            UpdateAllConfiguration(true);
        }
        private void chk_wireless_Checked(object sender, RoutedEventArgs e)
        {
            mask = mask | 0x0080;
            UpdateAllConfiguration(true);
        }
        private void chk_wifi_Checked(object sender, RoutedEventArgs e)
        {
            mask = mask | 0x0100;
            UpdateAllConfiguration(true);
        }
        private void chk_cellular_Checked(object sender, RoutedEventArgs e)
        {
            mask = mask | 0x0200;
            UpdateAllConfiguration(true);
        }
        private void chk_terminal_Checked(object sender, RoutedEventArgs e)
        {
            // Terminal settings always travel through file transfer, so chk_transfer is forced on
            // and locked before the list is touched, even if the entries already exist.
            mask = mask | 0x0400;

            if (chk_transfer.IsChecked == false)
                chk_transfer.IsChecked = true;
            chk_transfer.IsEnabled = false;

            bool bFind = false;
            // Option5 is passed to GetFilename here as a file index; the resulting name identifies
            // the terminal language file in the transfer list.
            string LanguageFile = CYVATRAHelper.GetFilename(Option5);
            TransferList Thetransferlist = CYVATRAHelper.GetFileTransfer();
            foreach (Transfer item in Thetransferlist)
            {
                if (string.Compare(item.Filename, LanguageFile) == 0)
                {
                    bFind = true;
                    break;
                }
            }

            // The language file, SSH keys and wav files are all added only when the language file
            // is missing. Checking the box again therefore does not duplicate any of them.
            if (bFind == false)
            {
                Description Desc = CYVATRAHelper.GetDescribe();

                Transfer Thetransfer = new Transfer();
                Thetransfer.Filename = LanguageFile;
                Thetransfer.SourcePath = CYVATRAHelper.GetFolderLocation(3004, false);
                Thetransfer.DestinationPath = CYVATRAHelper.GetFolderLocation(3009, false);
                Thetransfer.LocalPath = Settings.Default.StoredPath + "\\" + Desc.ProjectName + "\\" + LanguageFile;
                // Statuses 1001 to 1003 tag the terminal-owned entries; chk_terminal_Unchecked
                // removes the range 1001 to 1999 plus the language file by name.
                Thetransfer.Status = 1001;
                Thetransferlist.Add(Thetransfer);

                Dictionary<string, KeyElem> SSHDic = CYVATRAHelper.GetSSHList();
                // Each SSH key entry splits its device path into destination directory and file
                // name, with the local copy taken from LocalPath.
                if (SSHDic.Count != 0)
                {
                    foreach (string key in SSHDic.Keys)
                    {
                        KeyElem elem = SSHDic[key];
                        Transfer SSHtransfer = new Transfer();
                        SSHtransfer.LocalPath = elem.LocalPath;
                        SSHtransfer.SourcePath = CYVATRAHelper.GetFolderLocation(3004, false);
                        SSHtransfer.DestinationPath = Path.GetDirectoryName(elem.Path);
                        SSHtransfer.Filename = Path.GetFileName(elem.Path);
                        SSHtransfer.Status = 1002;
                        Thetransferlist.Add(SSHtransfer);
                    }
                }

                Dictionary<string, WavInfo> WavDic = CYVATRAHelper.GetWavList();
                if (WavDic != null)
                {
                    foreach (string key in WavDic.Keys)
                    {
                        WavInfo info = WavDic[key];
                        // Only wav entries whose Number is greater than 1 are deployed; entries
                        // with Number 0 or 1 are skipped.
                        if (info.Number > 1)
                        {
                            Transfer Wavtransfer = new Transfer();
                            Wavtransfer.LocalPath = info.Local;
                            Wavtransfer.SourcePath = CYVATRAHelper.GetFolderLocation(3004, false);
                            Wavtransfer.DestinationPath = Path.GetDirectoryName(info.Remote);
                            Wavtransfer.Filename = info.Name;
                            Wavtransfer.Status = 1003;
                            Thetransferlist.Add(Wavtransfer);
                        }
                    }
                }
            }
            UpdateAllConfiguration(true);
        }
        private void chk_applock_Checked(object sender, RoutedEventArgs e)
        {
            // App lock needs both file transfer and a reboot, so both boxes are forced on and
            // locked before its files are listed.
            mask = mask | 0x0800;
            if (chk_transfer.IsChecked == false)
                chk_transfer.IsChecked = true;
            chk_transfer.IsEnabled = false;

            if (chk_reboot.IsChecked == false)
                chk_reboot.IsChecked = true;
            chk_reboot.IsEnabled = false;

            // Here UpdateAllConfiguration runs before the transfer list is extended; the list
            // edits below do not touch mask.
            UpdateAllConfiguration(true);

            bool bFind = false;
            TransferList Thetransferlist = CYVATRAHelper.GetFileTransfer();
            string DestPath = CYVATRAHelper.GetFolderLocation(2001, false);
            string CabName = CYVATRAHelper.GetFilename(14);

            foreach (Transfer item in Thetransferlist)
            {
                if (string.Compare(item.Filename, CabName) == 0)
                {
                    bFind = true;
                    break;
                }
            }

            // If the cab file is not in the file transfer list, add the cab file
            if (bFind == false)
            {
                Description Desc = CYVATRAHelper.GetDescribe();
                Transfer cabTransfer = new Transfer();
                cabTransfer.Filename = CabName;
                cabTransfer.SourcePath = CYVATRAHelper.GetFolderLocation(3004, false);
                cabTransfer.DestinationPath = CYVATRAHelper.GetFolderLocation(3010, false);
                // The cab, exe and ini local copies all come from the folder at location 2001 and
                // share the cab's device destination.
                cabTransfer.LocalPath = Path.Combine(DestPath, cabTransfer.Filename);
                cabTransfer.Status = 2001;
                Thetransferlist.Add(cabTransfer);

                Transfer exeTransfer = new Transfer();
                exeTransfer.Filename = CYVATRAHelper.GetFilename(13);
                exeTransfer.SourcePath = cabTransfer.SourcePath;
                exeTransfer.DestinationPath = cabTransfer.DestinationPath;
                exeTransfer.LocalPath = Path.Combine(DestPath, exeTransfer.Filename);
                exeTransfer.Status = 2002;
                Thetransferlist.Add(exeTransfer);

                ProgramContainer2 dataSource = CYVATRAHelper.GetAppLockProgram();
                // The ini file is deployed only when there is at least one application and at
                // least one setting.
                if (dataSource.Applications.Count != 0 && dataSource.Settings.Count != 0)
                {
                    Transfer iniTransfer = new Transfer();
                    iniTransfer.Filename = CYVATRAHelper.GetFilename(12);
                    iniTransfer.SourcePath = cabTransfer.SourcePath;
                    iniTransfer.DestinationPath = cabTransfer.DestinationPath;
                    iniTransfer.LocalPath = Path.Combine(DestPath, iniTransfer.Filename);
                    iniTransfer.Status = 2003;
                    Thetransferlist.Add(iniTransfer);
                }

                AppLockOptionXml optionDataSource = CYVATRAHelper.GetAppLockOption();
                // Each image is added only when it is enabled and its device path is non-empty.
                // The device path gives the destination directory and file name, and a separate
                // local path gives the source.
                if (optionDataSource.EnableBackgroundImage == true && !string.IsNullOrEmpty(optionDataSource.BackgroundImagePath))
                {
                    Transfer BgTransfer = new Transfer();
                    BgTransfer.Filename = Path.GetFileName(optionDataSource.BackgroundImagePath);
                    BgTransfer.SourcePath = CYVATRAHelper.GetFolderLocation(3004, false);
                    BgTransfer.DestinationPath = Path.GetDirectoryName(optionDataSource.BackgroundImagePath);
                    BgTransfer.LocalPath = optionDataSource.CYVATRABackgroundImagePath;
                    BgTransfer.Status = 2004;
                    Thetransferlist.Add(BgTransfer);
                }

                if (optionDataSource.EnableLogoImage == true && !string.IsNullOrEmpty(optionDataSource.LogoImagePath))
                {
                    Transfer LogoTransfer = new Transfer();
                    LogoTransfer.Filename = Path.GetFileName(optionDataSource.LogoImagePath);
                    LogoTransfer.SourcePath = CYVATRAHelper.GetFolderLocation(3004, false);
                    LogoTransfer.DestinationPath = Path.GetDirectoryName(optionDataSource.LogoImagePath);
                    LogoTransfer.LocalPath = optionDataSource.CYVATRALogoImagePath;
                    LogoTransfer.Status = 2005;
                    Thetransferlist.Add(LogoTransfer);
                }

                LangItemList langList = CYVATRAHelper.GetLangList();
                // Language files are added only when there are at least two languages; a single
                // entry adds nothing, not even APPLOCK_LANGUAGE.
                if (langList != null && langList.Count >= 2)
                {
                    // This local string is named Path and hides System.IO.Path inside the block,
                    // which is why the calls below use the full System.IO.Path name.
                    string Path = CYVATRAHelper.GetFolderLocation(2006, false);
                    foreach (LangItem item in langList)
                    {
                        // The entry whose Display is exactly "default" (ordinal, case-sensitive
                        // compare) is not deployed; every other language file is.
                        if (string.Compare("default", item.Display) != 0)
                        {
                            Transfer langTransfer = new Transfer();
                            langTransfer.Filename = item.File;
                            langTransfer.SourcePath = CYVATRAHelper.GetFolderLocation(3004, false);
                            langTransfer.DestinationPath = cabTransfer.DestinationPath;
                            langTransfer.LocalPath = System.IO.Path.Combine(Path, item.File);
                            langTransfer.Status = 2006;
                            Thetransferlist.Add(langTransfer);
                        }
                    }

                    // APPLOCK_LANGUAGE is added once per pass, after the per-language files, with
                    // Status 2007 so the Unchecked handler's 2001 to 2999 range removes it.
                    Transfer cyvatraLang = new Transfer();
                    cyvatraLang.Filename = APPLOCK_LANGUAGE;
                    cyvatraLang.SourcePath = CYVATRAHelper.GetFolderLocation(3004, false);
                    cyvatraLang.DestinationPath = cabTransfer.DestinationPath;
                    cyvatraLang.LocalPath = System.IO.Path.Combine(Path, cyvatraLang.Filename);
                    cyvatraLang.Status = 2007;
                    Thetransferlist.Add(cyvatraLang);
                }
            }
        }
        private void chk_settings_Checked(object sender, RoutedEventArgs e)
        {			
            mask = mask | 0x1000;
            UpdateAllConfiguration(true);
        }
        #endregion
        #region Unchecked
        private void chk_transfer_Unchecked(object sender, RoutedEventArgs e)
        {
            // XOR flips the bit, so it clears it only because the matching Checked handler set it
            // earlier.
            mask = mask ^ 0x0001;
            UpdateAllConfiguration(false);
        }
        private void chk_install_Unchecked(object sender, RoutedEventArgs e)
        {
            mask = mask ^ 0x0002;
            UpdateAllConfiguration(false);
        }
        private void chk_run_Unchecked(object sender, RoutedEventArgs e)
        {
            mask = mask ^ 0x0004;
            UpdateAllConfiguration(false);
        }
        private void chk_comport_Unchecked(object sender, RoutedEventArgs e)
        {
            mask = mask ^ 0x0008;
            UpdateAllConfiguration(false);
        }
        private void chk_barcode_Unchecked(object sender, RoutedEventArgs e)
        {
            mask = mask ^ 0x0010;
            bool bFind = false;

            TransferList Thetransferlist = CYVATRAHelper.GetFileTransfer();
            // The list is walked backwards so that removing an item never shifts an entry that has
            // not been visited yet.
            for (int i = Thetransferlist.Count - 1; i >= 0; i--)
            {
                Transfer item = Thetransferlist[i];
                if (item.Status > 3000 && item.Status < 4000)
                {
                    Thetransferlist.Remove(item);
                    bFind = true;
                }
            }

            // The transfer box is unlocked and possibly cleared only when this option actually
            // removed something. App lock, if still checked, keeps it locked.
            if (bFind == true)
            {
                if (chk_applock.IsChecked != true)
                    chk_transfer.IsEnabled = true;

                // An empty list leaves nothing to transfer, so a checked chk_transfer is cleared;
                // this raises its Unchecked event.
                if (chk_transfer.IsChecked == true && Thetransferlist.Count == 0)
                    chk_transfer.IsChecked = false;
            }

            UpdateAllConfiguration(false);
        }
        private void chk_button_Unchecked(object sender, RoutedEventArgs e)
        {
            mask = mask ^ 0x0020;
            UpdateAllConfiguration(false);
        }
        private void chk_rfid_Unchecked(object sender, RoutedEventArgs e)
        {
            mask = mask ^ 0x0040;
            UpdateAllConfiguration(false);
        }
        private void chk_wireless_Unchecked(object sender, RoutedEventArgs e)
        {
            mask = mask ^ 0x0080;
            UpdateAllConfiguration(false);
        }
        private void chk_wifi_Unchecked(object sender, RoutedEventArgs e)
        {
            mask = mask ^ 0x0100;
            UpdateAllConfiguration(false);
        }
        private void chk_cellular_Unchecked(object sender, RoutedEventArgs e)
        {
            mask = mask ^ 0x0200;
            UpdateAllConfiguration(false);
        }
        private void chk_terminal_Unchecked(object sender, RoutedEventArgs e)
        {
            // The language file is removed by name, and SSH and wav entries by the 1001 to 1999
            // Status range. This undoes everything chk_terminal_Checked added.
            mask = mask ^ 0x0400;
            TransferList Thetransferlist = CYVATRAHelper.GetFileTransfer();
            string LangName = CYVATRAHelper.GetFilename(Option5);
            for (int i = Thetransferlist.Count - 1; i >= 0; i--)
            {
                Transfer item = Thetransferlist[i];
                if (string.Compare(item.Filename, LangName) == 0)
                {
                    Thetransferlist.Remove(item);
                }
                else if (item.Status > 1000 && item.Status < 2000)
                {
                    Thetransferlist.Remove(item);
                }
            }
            // chk_transfer stays locked while app lock is still checked, since that option also
            // depends on it.
            if (chk_applock.IsChecked != true)
                chk_transfer.IsEnabled = true;

            if (chk_transfer.IsChecked == true && Thetransferlist.Count == 0)
                chk_transfer.IsChecked = false;
            UpdateAllConfiguration(false);
        }
        private void chk_applock_Unchecked(object sender, RoutedEventArgs e)
        {
            mask = mask ^ 0x0800;
            TransferList Thetransferlist = CYVATRAHelper.GetFileTransfer();
            // The cab, exe and ini files are matched by name as well as by Status, so they are
            // removed even if their Status lies outside 2001 to 2999.
            string CabName = CYVATRAHelper.GetFilename(14);
            string ExeName = CYVATRAHelper.GetFilename(13);
            string IniName = CYVATRAHelper.GetFilename(12);
            for (int i = Thetransferlist.Count - 1; i >= 0; i--)
            {
                Transfer item = Thetransferlist[i];
                if (string.Compare(item.Filename, CabName) == 0)
                {
                    Thetransferlist.Remove(item);
                }
                else if (string.Compare(item.Filename, ExeName) == 0)
                {
                    Thetransferlist.Remove(item);
                }
                else if (string.Compare(item.Filename, IniName) == 0)
                {
                    Thetransferlist.Remove(item);
                }
                else if (item.Status > 2000 && item.Status < 3000)
                {
                    Thetransferlist.Remove(item);
                }
            }

            // chk_transfer is unlocked only if the terminal option, which also locks it, is off.
            // chk_reboot is locked only by app lock, so it is always released.
            if (chk_terminal.IsChecked != true)
                chk_transfer.IsEnabled = true;

            chk_reboot.IsEnabled = true;

            if (chk_transfer.IsChecked == true && Thetransferlist.Count == 0)
                chk_transfer.IsChecked = false;

            // A reboot is cleared automatically only when no option bit remains set in mask.
            if (chk_reboot.IsChecked == true && mask == 0)
                chk_reboot.IsChecked = false;

            UpdateAllConfiguration(false);
        }
        private void chk_settings_Unchecked(object sender, RoutedEventArgs e)
        {
            mask = mask ^ 0x1000;
            UpdateAllConfiguration(false);
        }
        #endregion
        #endregion
        #region Buttons

        private void btn_wmds_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A failed launch, such as a missing or invalid WmdsPath, is only logged and shows
                // the user nothing.
                Process.Start(WmdsPath, null);
            }
            catch (Exception exc)
            {
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, exc.Message);
            }
        }

        #endregion
        #region Popup

        private void btn_PopupCard_Click(object sender, RoutedEventArgs e)
        {
            popupCard.IsOpen = true;
            // When the popup closes, the toggle btn_card is reset to unchecked, keeping it in step
            // with popupCard.
            popupCard.Closed += (senderClosed, eClosed) => 
            {
                btn_card.IsChecked = false;
            };
        }

        private void popup_Click(object sender, RoutedEventArgs e)
        {
            // Closes whichever Popup raised the event; clicks from any other kind of sender are
            // ignored.
            Popup popup = sender as Popup;
            if (popup != null)
                popup.IsOpen = false;
        }
        #endregion
        #region Tooltip
        private void btn_upload_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
            Button btn = sender as Button;
            if (btn != null)
            {
                // The tooltip is rebuilt each time it opens, so it follows the model Mgr reports
                // at that moment. Any model not listed gets the generic deploy text.
                DeviceModel Model = Mgr.GetDeviceModel();
                switch (Model)
                {
                    case DeviceModel.TalvaVel_9200:
                        btn.ToolTip = (string)Application.Current.FindResource("STR_DeployTo") + " CPT9200";
                        break;
                    case DeviceModel.TalvaVel_9700:
                        btn.ToolTip = (string)Application.Current.FindResource("STR_DeployTo") + " CPT9700";
                        break;
                    case DeviceModel.TalvaVel_CP55:
                        btn.ToolTip = (string)Application.Current.FindResource("STR_DeployTo") + " CP55";
                        break;
                    case DeviceModel.TalvaVel_CP60:
                        btn.ToolTip = (string)Application.Current.FindResource("STR_DeployTo") + " CP60";
                        break;
                    default :
                        btn.ToolTip = (string)Application.Current.FindResource("STR_Deploy");
                        break;
                }
            }
        }
        #endregion
    }
}
