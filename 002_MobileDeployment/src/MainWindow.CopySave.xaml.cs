/*
 * Copies a deployment project to a removable card, saves the project's XML files, and chains these
 * jobs through BackgroundWorker instances run from the card buttons. A button handler resets all
 * four worker fields and builds the workers it needs. When the project has unsaved changes, it
 * starts the save worker first, and background_RunSaveCompleted then starts whichever of
 * LoadWorker, CopyWorker or DeployWorker is non-null. The copy worker counts its work items up
 * front, then reports each file as one step with an Exhibit, which carries the running item number
 * and the text to show. The shared state is the Information CopyInfo, RecordList, the worker
 * fields, CYVATRAHelper.ProjectChanged and AutoExit, and each finished job leaves a status message
 * that a one-shot timer clears later.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using MobileDeployment.Helper.File;
using MobileDeployment.Properties;
using OpenNETCF.Desktop.Communication;
using System.Timers;

namespace MobileDeployment
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window, System.Windows.Markup.IComponentConnector
    {
        #region Copy
        /// <summary>
        /// Runs on the copy worker thread. It validates the project files first, then writes the
        /// XML files, the install and transfer files and the OS, partition and splash files to the
        /// card, reporting each item as one progress step. The result is an CYVATRAErr value read by
        /// background_RunCopyCompleted.
        /// </summary>
        private void background_DoCopyWork(object sender, DoWorkEventArgs e)
        {
            // Running percentage for the progress bar: each reported item adds pgVal to it, and it
            // is rounded only when passed to ReportProgress.
            double value = 0;
            CopyInfo info = (CopyInfo)e.Argument;

            Description XmlData = CYVATRAHelper.GetDescribe();

            //Report1 (Preparing)
            CopyWorker.ReportProgress(Convert.ToInt32(value), (string)Application.Current.FindResource("STR_Preparing"));
            // Duration is a pause after each report so the step stays visible. The same pause
            // follows most reports below.
            Thread.Sleep(Duration);

            // RecordList is cleared before the checks so only missing items from this run can stop
            // the copy; background_RunCopyCompleted shows whatever remains in it.
            RecordList.Clear();
            Exhibit Data = new Exhibit();

            // The project's model and OS type are stored next to the connected device's values in
            // info, so the checkup methods below can compare them.
            info.ProjectModel = CYVATRAHelper.GetModelID();
            info.DeviceModel = Mgr.GetDeviceModel();

            info.ProjectOSType = XmlData.DeviceOSType;
            info.DeviceOSType = Mgr.GetDeviceOSType();
            info.SkipCheckup = true;

            int iCnt = 0, hpCnt = 0;
            // The OS count is added to the total number of progress items. A negative count means
            // the OS check failed, and the run stops before anything is written to the card.
            if (XmlData.UpdateOS)
            {
                iCnt = CheckupOSFile(info, XmlData.OSPath);
                if (iCnt < 0)
                {
                    e.Result = CYVATRAErr.OS_VERSION_INCORRECT;
                    Logger.WriteToLogFile(info.LogFile, string.Format("[Copy process] Error code={0}", (int)e.Result));
                    // Early exits still report 100 and pause, so the bar completes before the
                    // completion handler runs and reads e.Result.
                    CopyWorker.ReportProgress(100);
                    Thread.Sleep(500);
                    return;
                }
            }

            if (XmlData.UpdatePartition)
            {
                // The partition check works the same way as the OS check: its count becomes part
                // of the item total, and a negative value stops the run with HP_VERSION_INCORRECT.
                hpCnt = CheckupHPFile(info, XmlData.PartitionPath);
                if (hpCnt < 0)
                {
                    e.Result = CYVATRAErr.HP_VERSION_INCORRECT;
                    Logger.WriteToLogFile(info.LogFile, string.Format("[Copy process] Error code={0}", (int)e.Result));
                    CopyWorker.ReportProgress(100);
                    Thread.Sleep(500);
                    return;
                }
            }

            // The splash image counts as one more item, added to the OS count even when the OS
            // update is off.
            if (XmlData.UpdateSplash)
                iCnt++;

            int fileCnt = CheckupXmlAndFile(info, XmlData);
            // CheckupXmlAndFile adds its missing items to RecordList. Any entry there ends the run
            // with FILE_NOT_FOUND before the card is touched.
            if (RecordList.Count != 0)
            {
                e.Result = CYVATRAErr.FILE_NOT_FOUND;
                Logger.WriteToLogFile(info.LogFile, string.Format("[Copy process] Error code={0}", (int)e.Result));
                CopyWorker.ReportProgress(100);
                Thread.Sleep(500);
                return;
            }

            //Report2 (XML file & cab file copy)
            Data.ItemNow = 0;
            // The total of all items sets the step size. For example, iCnt 3, hpCnt 2 and fileCnt
            // 5 give 10 items, so pgVal is 10.0 and each report adds ten percent.
            Data.ItemCount = iCnt + hpCnt + fileCnt;
            double pgVal = Convert.ToDouble(100.0 / Data.ItemCount);

            // With time sync on and no custom value, the current local time is stamped into
            // SyncValue. XML index 0 is then rewritten, so the copy just below carries the new
            // time.
            if (XmlData.TimeSync && !XmlData.CustomDefine)
            {
                XmlData.SyncValue = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                CYVATRAHelper.WriteXmlFile(0, info);
            }

            // XML index 0 is always copied. Indexes 1, 11 and 2 through 10 follow, each only when
            // its feature flag is set in the project description.
            Data.Text = DoCopyXmlToSD(info, 0);
            Data.ItemNow++;
            value += pgVal;
            CopyWorker.ReportProgress(Convert.ToInt32(value), Data);
            Thread.Sleep(Duration);

            // Auto-installation copies its XML (index 1), then each listed package into OEM\File
            // on the card. Each package is one progress step, reported before its copy so the text
            // names the file being copied.
            if (XmlData.AutoInstallation)
            {
                Data.Text = DoCopyXmlToSD(info, 1);
                Data.ItemNow++;
                value += pgVal;
                CopyWorker.ReportProgress(Convert.ToInt32(value), Data);
                Thread.Sleep(Duration);

                InstallationList list = CYVATRAHelper.GetInstallation();
                foreach (Installation item in list)
                {
                    Data.Text = string.Format("{0}: {1}", (string)Application.Current.FindResource("STR_Copy"), item.Filename);
                    Data.ItemNow++;
                    value += pgVal;
                    CopyWorker.ReportProgress(Convert.ToInt32(value), Data);
                    Thread.Sleep(Duration);

                    try
                    {
                        // Overwrite is on, so a file left on the card from an earlier run is replaced.
                        // The catch logs the failure and the loop moves on to the next file.
                        File.Copy(item.LocalPath, info.DestinationPath + "\\OEM\\File\\" + item.Filename, true);
                        Logger.WriteToLogFile(info.LogFile, string.Format("[{0}] {1}", (string)Application.Current.FindResource("STR_Copy"), item.Filename));
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteToLogFile(info.LogFile, string.Format("[Copy error] {0}", item.LocalPath));
                        Logger.WriteToLogFile(info.LogFile, ex.Message);
                    }
                }
            }

            // File transfer follows the same pattern: XML index 11, then each transfer entry into
            // OEM\File. A failed copy is logged and the loop continues.
            if (XmlData.FileTransfer)
            {
                Data.Text = DoCopyXmlToSD(info, 11);
                Data.ItemNow++;
                value += pgVal;
                CopyWorker.ReportProgress(Convert.ToInt32(value), Data);
                Thread.Sleep(Duration);

                TransferList list = CYVATRAHelper.GetFileTransfer();
                foreach (Transfer item in list)
                {
                    Data.Text = string.Format("{0}: {1}", (string)Application.Current.FindResource("STR_Copy"), item.Filename);
                    Data.ItemNow++;
                    value += pgVal;
                    CopyWorker.ReportProgress(Convert.ToInt32(value), Data);
                    Thread.Sleep(Duration);

                    try
                    {
                        // Overwrite is on, so a file left on the card from an earlier run is replaced.
                        File.Copy(item.LocalPath, info.DestinationPath + "\\OEM\\File\\" + item.Filename, true);
                        Logger.WriteToLogFile(info.LogFile, string.Format("[{0}] {1}", (string)Application.Current.FindResource("STR_Copy"), item.Filename));
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteToLogFile(info.LogFile, string.Format("[Copy error] {0}", item.LocalPath));
                        Logger.WriteToLogFile(info.LogFile, ex.Message);
                    }
                }
            }

            // The remaining feature XML files (indexes 2 to 10) are copied one at a time, each as
            // a single progress step. The order is fixed by these blocks.
            if (XmlData.AutoRun)
            {
                Data.Text = DoCopyXmlToSD(info, 2);
                Data.ItemNow++;
                value += pgVal;
                CopyWorker.ReportProgress(Convert.ToInt32(value), Data);
                Thread.Sleep(Duration);
            }

            if (XmlData.ButtonAssignment)
            {
                Data.Text = DoCopyXmlToSD(info, 3);
                Data.ItemNow++;
                value += pgVal;
                CopyWorker.ReportProgress(Convert.ToInt32(value), Data);
                Thread.Sleep(Duration);
            }

            if (XmlData.BarcodeReader)
            {
                Data.Text = DoCopyXmlToSD(info, 4);
                Data.ItemNow++;
                value += pgVal;
                CopyWorker.ReportProgress(Convert.ToInt32(value), Data);
                Thread.Sleep(Duration);
            }

            if (XmlData.ComPort)
            {
                Data.Text = DoCopyXmlToSD(info, 5);
                Data.ItemNow++;
                value += pgVal;
                CopyWorker.ReportProgress(Convert.ToInt32(value), Data);
                Thread.Sleep(Duration);
            }

            if (XmlData.CellularData)
            {
                Data.Text = DoCopyXmlToSD(info, 6);
                Data.ItemNow++;
                value += pgVal;
                CopyWorker.ReportProgress(Convert.ToInt32(value), Data);
                Thread.Sleep(Duration);
            }

            if (XmlData.RFIDReader)
            {
                Data.Text = DoCopyXmlToSD(info, 7);
                Data.ItemNow++;
                value += pgVal;
                CopyWorker.ReportProgress(Convert.ToInt32(value), Data);
                Thread.Sleep(Duration);
            }

            if (XmlData.WiFi)
            {
                Data.Text = DoCopyXmlToSD(info, 8);
                Data.ItemNow++;
                value += pgVal;
                CopyWorker.ReportProgress(Convert.ToInt32(value), Data);
                Thread.Sleep(Duration);
            }

            if (XmlData.Wireless)
            {
                Data.Text = DoCopyXmlToSD(info, 9);
                Data.ItemNow++;
                value += pgVal;
                CopyWorker.ReportProgress(Convert.ToInt32(value), Data);
                Thread.Sleep(Duration);
            }

            if (XmlData.Network)
            {
                Data.Text = DoCopyXmlToSD(info, 10);
                Data.ItemNow++;
                value += pgVal;
                CopyWorker.ReportProgress(Convert.ToInt32(value), Data);
                Thread.Sleep(Duration);
            }

            //Report3 (Copy file)
            if (CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_CP60 || CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_9700)
            {
                // The splash image is copied as VLOGO.bmp into the OS folder, which is created
                // first if needed. A failed copy is only logged.
                if (!string.IsNullOrEmpty(XmlData.SplashPath) && XmlData.UpdateSplash)
                {
                    //Create OS folder
                    string path = info.DestinationPath + "_TALVAVEL_\\OS";
                    if (!Directory.Exists(path))
                        Directory.CreateDirectory(path);

                    //Copy "VLOGO.bmp"
                    path = info.DestinationPath + "_TALVAVEL_\\OS\\VLOGO.bmp";
                    Data.Text = string.Format("{0}: {1}", (string)Application.Current.FindResource("STR_Copy"), "VLOGO.bmp");
                    Data.ItemNow++;
                    value += pgVal;
                    CopyWorker.ReportProgress(Convert.ToInt32(value), Data);
                    Thread.Sleep(Duration);

                    try
                    {
                        File.Copy(XmlData.SplashPath, path, true);
                        Logger.WriteToLogFile(info.LogFile, string.Format("[Copy] {0}", "VLOGO.bmp"));
                    }
                    catch
                    {
                        Logger.WriteToLogFile(info.LogFile, string.Format("[Copy error] {0}", "VLOGO.bmp"));
                    }
                }

                // The OS folder is deleted and recreated so no files from an earlier image remain.
                // This also removes the VLOGO.bmp copied just above, which is why the splash is
                // copied again below without its own progress step.
                if (!string.IsNullOrEmpty(XmlData.OSPath) && XmlData.UpdateOS)
                {
                    //Create OS folder
                    string path = info.DestinationPath + "_TALVAVEL_\\OS";
                    // osdir is the local folder whose files make up the OS update; every file in
                    // it is listed and copied.
                    string osdir = CYVATRAHelper.GetFolderLocation(1002, false);

                    if (Directory.Exists(path))
                        Directory.Delete(path, true);
                    Directory.CreateDirectory(path);

                    if (!string.IsNullOrEmpty(XmlData.SplashPath) && XmlData.UpdateSplash)
                    {
                        try
                        {
                            File.Copy(XmlData.SplashPath, path + "\\VLOGO.bmp", true);
                        }
                        catch
                        {
                            Logger.WriteToLogFile(info.LogFile, string.Format("[Copy error] {0}", "VLOGO.bmp"));
                        }
                    }

                    DirectoryInfo directory = new DirectoryInfo(osdir);

                    // FL lists the name of each OS file, one per line, followed by VLOGO.bmp when
                    // a splash is included. The file opens in append mode, but the folder was just
                    // recreated, so it always starts empty.
                    using (StreamWriter sw = new StreamWriter(path + "\\FL", true))
                    {
                        foreach (FileInfo file in directory.GetFiles("*.*"))
                            sw.WriteLine(file.Name);

                        if (!string.IsNullOrEmpty(XmlData.SplashPath) && XmlData.UpdateSplash)
                            sw.WriteLine("VLOGO.bmp");
                    }

                    // Each OS file is one progress step and is copied under its own name. A
                    // failure is logged and the remaining files are still copied.
                    foreach (FileInfo file in directory.GetFiles("*.*"))
                    {
                        Data.Text = string.Format("{0}: {1}", (string)Application.Current.FindResource("STR_Copy"), file.Name);
                        Data.ItemNow++;
                        value += pgVal;
                        CopyWorker.ReportProgress(Convert.ToInt32(value), Data);
                        Thread.Sleep(Duration);

                        try
                        {
                            File.Copy(file.FullName, path + "\\" + file.Name, true);
                            Logger.WriteToLogFile(info.LogFile, string.Format("[Copy] {0}", file.Name));
                        }
                        catch
                        {
                            Logger.WriteToLogFile(info.LogFile, string.Format("[Copy error] {0}", file.Name));
                        }
                    }
                }

                // The partition folder is also recreated from scratch, then filled from the local
                // folder returned for 1003.
                if (!string.IsNullOrEmpty(XmlData.PartitionPath) && XmlData.UpdatePartition)
                {
                    //Create HP folder
                    string path = info.DestinationPath + "_TALVAVEL_\\HP";
                    string hpdir = CYVATRAHelper.GetFolderLocation(1003, false);
                    if (Directory.Exists(path))
                        Directory.Delete(path, true);
                    Directory.CreateDirectory(path);

                    DirectoryInfo directory = new DirectoryInfo(hpdir);
                    foreach (FileInfo file in directory.GetFiles("*.*"))
                    {
                        // The destination depends on the lower-cased extension. For .exe, path is
                        // empty, so the file is counted but not copied. For .txt and .xml, the
                        // file keeps its name. For anything else, the part before the last
                        // underscore gains ".cab": "Scanner_01.bin" becomes "Scanner.cab". A name
                        // with no underscore is skipped.
                        string ext = Path.GetExtension(file.Name).ToLower();

                        if (string.Compare(ext, ".exe") == 0)
                            path = string.Empty;
                        else if (string.Compare(ext, ".txt") == 0 || string.Compare(ext, ".xml") == 0)
                            path = info.DestinationPath + "_TALVAVEL_\\HP" + "\\" + file.Name;
                        else
                        {
                            int pos = file.Name.LastIndexOf("_");
                            if (pos != -1)
                                path = info.DestinationPath + "_TALVAVEL_\\HP" + "\\" + file.Name.Substring(0, pos) + ".cab";
                            else
                                path = string.Empty;
                        }

                        Data.Text = string.Format("{0}: {1}", (string)Application.Current.FindResource("STR_Copy"), file.Name);
                        Data.ItemNow++;
                        value += pgVal;
                        CopyWorker.ReportProgress(Convert.ToInt32(value), Data);
                        Thread.Sleep(Duration);

                        // path is reused on each pass, so an empty value set above marks a file
                        // that still gets a progress step but is never copied.
                        if (!string.IsNullOrEmpty(path))
                        {
                            try
                            {
                                File.Copy(file.FullName, path, true);
                                Logger.WriteToLogFile(info.LogFile, string.Format("[Copy] {0}", path));
                            }
                            catch (Exception ex)
                            {
                                Logger.WriteToLogFile(info.LogFile, string.Format("[Copy error] {0}", ex.Message));
                                // After a failed copy, the loop waits briefly before moving to the
                                // next file.
                                System.Threading.Thread.Sleep(100);
                            }
                        }
                    }
                }

                // The update agent ships in a CPT9700 folder next to the running executable. These
                // copies are not wrapped in a try, so a failure here ends the worker with an error
                // instead of an CYVATRAErr result.
                string agentPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // The _TALVAVEL_ root is created here in case none of the OS, splash or partition
                // blocks ran.
                string folderPath = info.DestinationPath + "_TALVAVEL_" + "\\";
                if (!Directory.Exists(folderPath))
                    Directory.CreateDirectory(folderPath);

                File.Copy(agentPath + "\\CPT9700" + "\\UpdateAgent.exe", info.DestinationPath + "_TALVAVEL_" + "\\UpdateAgent.exe", true);
                File.Copy(agentPath + "\\CPT9700" + "\\UpdateAgent.xml", info.DestinationPath + "_TALVAVEL_" + "\\UpdateAgent.xml", true);
            }
            else
            {
                // For other models, only the OS update writes to the card. An empty
                // AUTODOITALL.txt and the image itself count as two steps, with no pause between
                // them. Splash and partition files are not copied in this branch.
                if (!string.IsNullOrEmpty(XmlData.OSPath) && XmlData.UpdateOS)
                {
                    // The marker file is created empty and closed at once, so only its presence on
                    // the card matters. Any existing file of that name is truncated.
                    FileStream fs = File.Create(info.DestinationPath + "\\AUTODOITALL.txt");
                    fs.Close();
                    Data.Text = string.Format("{0}: {1}", (string)Application.Current.FindResource("STR_Copy"), "AUTODOITALL.txt");
                    Data.ItemNow++;
                    value += pgVal;
                    CopyWorker.ReportProgress(Convert.ToInt32(value), Data);

                    string fn = Path.GetFileName(XmlData.OSPath);
                    Data.Text = string.Format("{0}: {1}", (string)Application.Current.FindResource("STR_Copy"), fn);
                    Data.ItemNow++;
                    value += pgVal;
                    CopyWorker.ReportProgress(Convert.ToInt32(value), Data);

                    try
                    {
                        // The OS image keeps its source file name in the card root. Overwrite is
                        // on, so an image already on the card is replaced; a failure is only
                        // logged.
                        File.Copy(XmlData.OSPath, Path.Combine(info.DestinationPath, fn), true);
                        Logger.WriteToLogFile(info.LogFile, string.Format("[{0}] {1}", (string)Application.Current.FindResource("STR_Copy"), fn));
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteToLogFile(info.LogFile, string.Format("[Copy error] {0}", fn));
                        Logger.WriteToLogFile(info.LogFile, ex.Message);
                    }
                }
            }

            // A run that gets this far stores the zero value of CYVATRAErr, even if some
            // individual copies failed and were only logged.
            CYVATRAErr Err = 0;
            e.Result = Err;

            Logger.WriteToLogFile(info.LogFile, string.Format("[Copy process] Error code={0}", (int)e.Result));
            // The final report carries no Exhibit, only 100, and the half-second pause lets the
            // full bar show before the completion handler runs.
            CopyWorker.ReportProgress(100);
            Thread.Sleep(500);
        }

        /// <summary>
        /// Runs after background_DoCopyWork ends, either with an exception or with a result. There
        /// are three outcomes: an exception is logged and shown; leftover RecordList entries are
        /// listed; otherwise the project is reloaded and the CYVATRAErr result is reported.
        /// </summary>
        private void background_RunCopyCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                DisappearProgressArea();

                // Exceptions are told apart by type name. A COMException gets the interrupt
                // message and the MICROSOFT_EXCEPTION dialog; any other exception shows its own
                // message.
                string errName = e.Error.GetType().Name;
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, string.Format("[Copy error] {0}", errName));
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, string.Format("[Copy error message] {0}", e.Error.Message));

                //Show error message when execute failed.
                if (string.Compare(errName, "COMException") == 0)
                {
                    txt_status.Text = (string)System.Windows.Application.Current.FindResource("MSG_Interrupt");
                    StartClearTimer();

                    // Dialogs appear only when ShowMessage is set in the settings. The status text
                    // is set either way and cleared later by the timer.
                    if (Settings.Default.ShowMessage)
                        ShowErrorMessage(0, CYVATRAErr.MICROSOFT_EXCEPTION);
                    return;
                }

                txt_status.Text = "Error: " + e.Error.Message;
                StartClearTimer();

                if (Settings.Default.ShowMessage)
                    MessageBox.Show("Error: " + e.Error.Message, (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);

                return;
            }

            // Missing items found by the checks are shown in the error list. The progress area is
            // not hidden on this path, and e.Result is not read.
            if (RecordList.Count != 0)
            {
                list_error.Items.Clear();
                foreach (ErrorItem item in RecordList)
                    list_error.Items.Add(item);
                ShowListArea.Visibility = Visibility.Visible;
            }
            else
            {
                DisappearProgressArea();

                CYVATRAErr result = (CYVATRAErr)e.Result;

                //Reload the xml data and show on CYVATRA screen
                this.Dispatcher.Invoke(() =>
                {
                    LoadDataToControl();
                });

                // NONE gives a timed status message. Any other code, such as a version mismatch
                // from the checks, goes to ShowErrorMessage with mode 1.
                if (result == CYVATRAErr.NONE)
                {
                    txt_status.Text = (string)System.Windows.Application.Current.FindResource("MSG_CopyFilesSuccess");
                    StartClearTimer();

                    return;
                }
                else
                    ShowErrorMessage(1, result);
            }
        }
        #endregion

        #region Save
        /// <summary>
        /// Writes the project's XML files with indexes 0 to 21, one progress step each. The same
        /// CopyInfo is returned as the result so background_RunSaveCompleted can pass it to the
        /// next worker.
        /// </summary>
        private void background_DoSaveWork(object sender, DoWorkEventArgs e)
        {
            double value = 0;
            CopyInfo info = (CopyInfo)e.Argument;

            //Report1 (Preparing)
            SaveWorker.ReportProgress(Convert.ToInt32(value), (string)System.Windows.Application.Current.FindResource("STR_Preparing"));
            Thread.Sleep(Duration);

            Exhibit Data = new Exhibit();
            // The 22 items match the indexes 0 to 21 written by the loop below. Changing one means
            // changing the other.
            Data.ItemCount = 22;

            //Report2 (Save xml files)
            Data.Text = (string)System.Windows.Application.Current.FindResource("MSG_SaveXmlFile");
            // Integer division: 100 / 22 is 4, so the bar reaches 88 after the loop. The
            // ReportProgress(100) after it fills the rest.
            double pgVal = 100 / Data.ItemCount;
            for (int index = 0; index < Data.ItemCount; index++)
            {
                Data.ItemNow++;
                value += pgVal;

                CYVATRAHelper.WriteXmlFile(index, info);

                SaveWorker.ReportProgress(Convert.ToInt32(value), Data);
                Thread.Sleep(Duration);
            }

            e.Result = info;

            SaveWorker.ReportProgress(100);
            Thread.Sleep(500);
        }

        /// <summary>
        /// Decides what follows a save. A close request ends here. An error is shown. Otherwise the
        /// first non-null worker is started with the saved CopyInfo, a pending open path is opened,
        /// or the screen is refreshed.
        /// </summary>
        private void background_RunSaveCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // AutoExit is set by Window_Closing when the user chooses to save before leaving. The
            // window then closes even if the save failed.
            if (AutoExit)
            {
                this.Close();
                return;
            }

            if (e.Error != null)
            {
                DisappearProgressArea();

                string errName = e.Error.GetType().Name;
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, string.Format("[Save error type] {0}", errName));
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, string.Format("[Save error message] {0}", e.Error.Message));

                txt_status.Text = "Error: " + e.Error.Message;
                StartClearTimer();

                if (Settings.Default.ShowMessage)
                    MessageBox.Show("Error: " + e.Error.Message, (string)System.Windows.Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);

                return;
            }

            CopyInfo info = (CopyInfo)e.Result;

            // The order of these checks sets the chain. Each button handler nulls all workers
            // before creating its own, so the first non-null one is the job that was waiting on
            // this save. For the open-and-copy button, LoadWorker is set and runs first.
            if (LoadWorker != null)
            {
                progressBar1.Value = 0;
                LoadWorker.RunWorkerAsync(info);
            }
            else if (CopyWorker != null)
            {
                progressBar1.Value = 0;
                CopyWorker.RunWorkerAsync(info);
            }
            else if (DeployWorker != null)
            {
                progressBar1.Value = 0;
                DeployWorker.RunWorkerAsync(info);
            }
            else if (!string.IsNullOrEmpty(OpenPath))
            {
                // OpenPath is cleared after use so a later save does not open the same file again.
                OpenPocess(OpenPath);
                OpenPath = string.Empty;
            }
            else
            {
                // A non-null transition from CYVATRAHelper leads on to CreateProject after the
                // refresh, in place of the success message.
                if (CYVATRAHelper.GetTransition() != null)
                {
                    LoadDataToControl();
                    DisappearProgressArea();
                    CreateProject();
                }
                else
                {
                    LoadDataToControl();
                    DisappearProgressArea();

                    txt_status.Text = (string)System.Windows.Application.Current.FindResource("MSG_SaveSuccessfully");
                    StartClearTimer();
                }
            }
        }
        #endregion

        #region Event
        private void btn_help_Click(object sender, RoutedEventArgs e)
        {
            // Each click opens the help popup and adds a Closed handler that unchecks the toggle
            // button when the popup closes.
            popupHelp.IsOpen = true;
            popupHelp.Closed += (senderClosed, eClosed) =>
            {
                btn_help.IsChecked = false;
            };
        }

        /// <summary>
        /// Copies the current project to a card. After PreCheck, the user picks the card and its SD
        /// folder is checked. The project is then saved first if it has changes; otherwise the copy
        /// starts at once.
        /// </summary>
        private void btn_card_Click(object sender, RoutedEventArgs e)
        {
            if (!PreCheck())
                return;

            USBWindow w = new USBWindow();
            w.Owner = this;
            bool? result = w.ShowDialog();

            if (result.HasValue && result.Value)
            {
                //Check SD folder is created or not
                bool pass = CheckSDFolderExist(w.SelectPath);
                if (!pass)
                {
                    MessageBox.Show(this, (string)Application.Current.FindResource("MSG_SDError"), (string)Application.Current.FindResource("STR_AppName"),
                        MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
                    return;
                }

                AppearProgressArea();

                // All four worker fields are cleared because background_RunSaveCompleted picks the
                // next job by which field is non-null. A worker left over from an earlier run
                // would be started again.
                LoadWorker = null;
                SaveWorker = null;
                CopyWorker = null;
                DeployWorker = null;

                CopyWorker = new BackgroundWorker();
                CopyWorker.WorkerReportsProgress = true;
                CopyWorker.WorkerSupportsCancellation = false;
                CopyWorker.DoWork += new DoWorkEventHandler(background_DoCopyWork);
                CopyWorker.ProgressChanged += new ProgressChangedEventHandler(background_ProgressChanged);
                CopyWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(background_RunCopyCompleted);

                // Information is the CopyInfo shared by the save and copy workers. The source is
                // the folder returned for 2001, and the destination is the card path chosen in the
                // dialog.
                Information = new CopyInfo();
                Information.SourcePath = CYVATRAHelper.GetFolderLocation(2001, false);
                Information.DestinationPath = w.SelectPath;
                Information.LogFile = CYVATRAHelper.LogFile;

                //Save xml file if any data changed
                if (CYVATRAHelper.ProjectChanged)
                {
                    CYVATRAHelper.ProjectChanged = false;
                    CopyArgument();

                    SaveWorker = new BackgroundWorker();
                    SaveWorker.WorkerReportsProgress = true;
                    SaveWorker.WorkerSupportsCancellation = false;
                    SaveWorker.DoWork += new DoWorkEventHandler(background_DoSaveWork);
                    SaveWorker.ProgressChanged += new ProgressChangedEventHandler(background_ProgressChanged);
                    SaveWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(background_RunSaveCompleted);
                    SaveWorker.RunWorkerAsync(Information);
                }
                else
                    CopyWorker.RunWorkerAsync(Information);
            }
        }

        /// <summary>
        /// Opens a project and copies it to a card in one action. It confirms unsaved changes, asks
        /// for a project and then a card, and checks the SD folder. It then runs the save if
        /// needed, then the load worker. The copy worker is also created and left in CopyWorker,
        /// with the open path carried in Information.
        /// </summary>
        private void btn_card2_Click(object sender, RoutedEventArgs e)
        {
            if (CYVATRAHelper.ProjectChanged)
            {
                MessageBoxResult result = MessageBox.Show(this, (string)System.Windows.Application.Current.FindResource("MSG_ConfirmSaveProject"),
                    (string)System.Windows.Application.Current.FindResource("STR_AppName"), MessageBoxButton.OKCancel, MessageBoxImage.Question, MessageBoxResult.OK);
                // Only Cancel stops here. On OK the changed flag stays set, so the save below runs
                // before the other project is loaded.
                if (result == MessageBoxResult.Cancel)
                    return;
            }

            OpenWindow openWin = new OpenWindow();
            openWin.displayType = 0;
            openWin.Owner = this;
            bool? result1 = openWin.ShowDialog();

            if (result1.HasValue && result1.Value)
            {
                USBWindow w = new USBWindow();
                w.Owner = this;
                result1 = w.ShowDialog();

                if (result1.HasValue && result1.Value)
                {
                    //Check SD folder is created or not
                    bool pass = CheckSDFolderExist(w.SelectPath);
                    if (!pass)
                    {
                        MessageBox.Show(this, (string)Application.Current.FindResource("MSG_SDError"), (string)Application.Current.FindResource("STR_AppName"),
                            MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
                        return;
                    }

                    AppearProgressArea();

                    // All workers are reset, as in btn_card_Click, so the save completion can
                    // start only the load worker created here.
                    LoadWorker = null;
                    SaveWorker = null;
                    CopyWorker = null;
                    DeployWorker = null;

                    LoadWorker = new BackgroundWorker();
                    LoadWorker.WorkerReportsProgress = true;
                    LoadWorker.WorkerSupportsCancellation = false;
                    LoadWorker.DoWork += new DoWorkEventHandler(background_DoOpenWork);
                    LoadWorker.ProgressChanged += new ProgressChangedEventHandler(background_ProgressChanged);
                    LoadWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(background_RunOpenCompleted);

                    CopyWorker = new BackgroundWorker();
                    CopyWorker.WorkerReportsProgress = true;
                    CopyWorker.WorkerSupportsCancellation = false;
                    CopyWorker.DoWork += new DoWorkEventHandler(background_DoCopyWork);
                    CopyWorker.ProgressChanged += new ProgressChangedEventHandler(background_ProgressChanged);
                    CopyWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(background_RunCopyCompleted);

                    Information = new CopyInfo();
                    Information.OpenPath = openWin.SelectPath;
                    Information.SourcePath = CYVATRAHelper.GetFolderLocation(2001, false);
                    Information.DestinationPath = w.SelectPath;
                    Information.LogFile = CYVATRAHelper.LogFile;

                    //Save xml file if any data changed
                    if (CYVATRAHelper.ProjectChanged)
                    {
                        // After this save, background_RunSaveCompleted starts LoadWorker, which
                        // LoadWorker takes before CopyWorker in its checks.
                        CYVATRAHelper.ProjectChanged = false;
                        CopyArgument();

                        SaveWorker = new BackgroundWorker();
                        SaveWorker.WorkerReportsProgress = true;
                        SaveWorker.WorkerSupportsCancellation = false;
                        SaveWorker.DoWork += new DoWorkEventHandler(background_DoSaveWork);
                        SaveWorker.ProgressChanged += new ProgressChangedEventHandler(background_ProgressChanged);
                        SaveWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(background_RunSaveCompleted);
                        SaveWorker.RunWorkerAsync(Information);
                    }
                    else
                        LoadWorker.RunWorkerAsync(Information);
                }
            }
        }
        #endregion

        #region ShowMessage
        /// <summary>
        /// Creates a one-shot timer that fires once after Settings.Default.Timeout milliseconds to
        /// clear the status text. Each status message starts its own timer.
        /// </summary>
        private void StartClearTimer()
        {
            System.Timers.Timer timerOut = new System.Timers.Timer(Settings.Default.Timeout);
            timerOut.AutoReset = false;
            timerOut.Enabled = true;
            timerOut.Elapsed += new ElapsedEventHandler(TimeOutCB);
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so the text box is cleared
        /// through the window's Dispatcher.
        /// </summary>
        public void TimeOutCB(object source, ElapsedEventArgs e)
        {
            this.Dispatcher.Invoke(() =>
            {
                txt_status.Text = string.Empty;
                Trace.WriteLine("Clear txt_status", TAG);
            });
        }
        #endregion

        #region Check
        /// <summary>
        /// Copies the checkbox and path controls into the shared project Description so the save
        /// worker writes what is on screen. A checkbox with a null IsChecked would make these casts
        /// throw.
        /// </summary>
        private void CopyArgument()
        {
            Description XmlData = CYVATRAHelper.GetDescribe();

            XmlData.OSPath = txt_os.Text;
            XmlData.PartitionPath = txt_partition.Text;
            XmlData.SplashPath = txt_splash.Text;

            XmlData.UpdateOS = (bool)chk_os.IsChecked;
            XmlData.UpdatePartition = (bool)chk_partition.IsChecked;
            XmlData.UpdateSplash = (bool)chk_splash.IsChecked;
            // UpdateFromSD is always written as false, whatever the previous value was.
            XmlData.UpdateFromSD = false;

            XmlData.UpdateConfiguration = (bool)chk_config.IsChecked;
            XmlData.AutoInstallation = (bool)chk_install.IsChecked;
            XmlData.FileTransfer = (bool)chk_transfer.IsChecked;
            XmlData.AutoRun = (bool)chk_run.IsChecked;
            XmlData.BarcodeReader = (bool)chk_barcode.IsChecked;
            XmlData.ButtonAssignment = (bool)chk_button.IsChecked;
            XmlData.ComPort = (bool)chk_comport.IsChecked;
            XmlData.RFIDReader = (bool)chk_rfid.IsChecked;
            // One checkbox sets both WiFi and Network, so the copy worker writes XML indexes 8 and
            // 10 together.
            XmlData.WiFi = XmlData.Network = (bool)chk_wifi.IsChecked;
            XmlData.Wireless = (bool)chk_wireless.IsChecked;
            XmlData.CellularData = (bool)chk_cellular.IsChecked;
            XmlData.Telnet = (bool)chk_terminal.IsChecked;
            XmlData.AppLock = (bool)chk_applock.IsChecked;
            XmlData.Setting = (bool)chk_settings.IsChecked;
            XmlData.ReaderID = XmlData.ReaderID;
            XmlData.Reboot = (bool)chk_reboot.IsChecked;
            XmlData.TimeSync = (bool)chk_time.IsChecked;
        }

        #endregion

        /// <summary>
        /// Any checkbox change marks the project as changed. Saving, closing and the card buttons
        /// check this flag.
        /// </summary>
        private void chk_StatusChange(object sender, RoutedEventArgs e)
        {
            CYVATRAHelper.ProjectChanged = true;
        }

        /// <summary>
        /// With unsaved changes, the user is asked whether to save before closing. Yes cancels this
        /// close, sets AutoExit and starts a save through btn_save_Click with null arguments;
        /// background_RunSaveCompleted then closes the window once a save worker finishes. No
        /// closes without saving. Cancel keeps the window open.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (CYVATRAHelper.ProjectChanged)
            {
                MessageBoxResult result = MessageBox.Show(this, string.Format((string)System.Windows.Application.Current.FindResource("MSG_LeaveWithoutSaving"), CYVATRAHelper.GetDescribe().ProjectName), (string)System.Windows.Application.Current.FindResource("STR_AppName"),
                    MessageBoxButton.YesNoCancel, MessageBoxImage.Question, MessageBoxResult.Yes);

                switch (result)
                {
                    case MessageBoxResult.Yes:
                        e.Cancel = true;
                        AutoExit = true;
                        btn_save_Click(null, null);
                        break;

                    case MessageBoxResult.No:
                        e.Cancel = false;
                        break;

                    case MessageBoxResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
            else
            {
                e.Cancel = false;
            }
        }
    }
}
