/*
 * Two BackgroundWorker bodies and their completion handler drive the upload page's deployment to a
 * connected device. Both bodies follow the same opening: connect through Mgr, compare the
 * project's model and OS type with the device's, pre-check the OS and hidden-partition packages to
 * count steps, and split 100 into one equal progress share per step. background_DoUploadSegment
 * then writes only the splash image, the hidden partition and the OS. background_DoUploadAll first
 * pushes configuration XMLs and files and then runs the same model-specific firmware steps. Each
 * body leaves through the EntryExit label, which logs, disconnects and reports 100. RecordList is
 * shared: the workers clear and fill it, and background_RunUploadCompleted reads it on the UI
 * thread to choose between an error list and a status message.
 */
#region Library
using System;
using System.Windows;
using System.Threading;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Diagnostics;
using System.ComponentModel.Design;
using Ionic.Zip;
using MobileDeployment.Helper.File;
#endregion

namespace MobileDeployment
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Upload Page

        /// <summary>
        /// Background worker body for the OS, hidden-partition and splash update only. Every exit
        /// path, including early failures, goes through EntryExit, so the device is always
        /// disconnected and progress always ends at 100. e.Result is set on each path before the
        /// jump, and EntryExit casts it to CYVATRAErr.
        /// </summary>
        private void background_DoUploadSegment(object sender, DoWorkEventArgs e)
        {
            // The stopwatch runs for the whole body and is read only at EntryExit, where the
            // elapsed milliseconds are written to the log.
            Stopwatch watch = new Stopwatch();
            watch.Reset();
            watch.Start();

            // The running percentage is kept as a double and rounded by Convert.ToInt32 at each
            // report, which rounds halves to even. With a 16.67 share, for example, the reports
            // read 17, 33, 50, 67, 83 and 100.
            double progress = 0.0;
            // e.Argument has to be a CopyInfo. Any exception thrown in this body is caught by the
            // BackgroundWorker and reaches the completed handler as e.Error.
            CopyInfo info = (CopyInfo)e.Argument;
            // The description's Update*, path and feature flags decide which steps below run.
            Description xml = CYVATRAHelper.GetDescribe();

            // The user state here is a plain string, but every later report passes the Exhibit
            // item, so whatever receives these reports must handle both kinds.
            DeployWorker.ReportProgress(Convert.ToInt32(progress), (string)Application.Current.FindResource("STR_Preparing"));
            // The same Duration pause follows most progress reports, which gives the UI time to
            // show each step.
            Thread.Sleep(Duration);

            // A failed connection still goes through EntryExit, so DisconnectDevice and the final
            // 100 report run even though nothing was connected.
            if (!Mgr.ConnectDevice())
            {
                e.Result = CYVATRAErr.ACTIVESYNC_INCORRECT;
                goto EntryExit;
            }

            // One Exhibit instance carries ItemCount, ItemNow and Text for the whole run. Each
            // step changes it in place and reports the same object again.
            Exhibit item = new Exhibit();

            // The project model comes from the package and the device model is read live. The two
            // are compared just below and also logged.
            info.ProjectModel = CYVATRAHelper.GetModelID();

            info.DeviceModel = Mgr.GetDeviceModel();

            info.ProjectOSType = xml.DeviceOSType;
            info.DeviceOSType = Mgr.GetDeviceOSType();

            // SkipCheckup is true only when the package's LimitPassword compares equal to
            // UNLOCK_PASSWORD. It relaxes only the OS-type check. A model mismatch fails in every
            // case.
            info.SkipCheckup = string.Compare(CYVATRAHelper.GetSysPackageInfo().LimitPassword, UNLOCK_PASSWORD) == 0;

            Logger.WriteToLogFile(info.LogFile, string.Format("[Project] OSType={0},Model={1}", info.ProjectOSType, info.ProjectModel));
            Logger.WriteToLogFile(info.LogFile, string.Format("[Device] OSType={0},Model={1}", info.DeviceOSType, info.DeviceModel));

            // Both mismatch checks return the same PROJECT_INCONSISTENT code, so the log lines
            // above are what tell the two cases apart.
            if (info.ProjectModel != info.DeviceModel)
            {
                e.Result = CYVATRAErr.PROJECT_INCONSISTENT;
                goto EntryExit;
            }

            if (!info.SkipCheckup && (info.ProjectOSType != info.DeviceOSType))
            {
                e.Result = CYVATRAErr.PROJECT_INCONSISTENT;
                goto EntryExit;
            }

            // The error list is emptied before the package checks. From here on, any entry in it
            // makes the completed handler show the list instead of a status message.
            RecordList.Clear();
            // segOS and segHP stay 0 when their update is off. Otherwise they take the step count
            // returned by the check, and any negative return is treated as an error code.
            int segOS = 0, segHP = 0;
            if (xml.UpdateOS)
            {
                segOS = CheckupOSFile(info, xml.OSPath);

                if (segOS < 0)
                {
                    // Each negative return maps to its own CYVATRAErr value. For example, a return
                    // of -2 from CheckupOSFile becomes OS_UNZIP_FAIL.
                    switch (segOS)
                    {
                        case OS_NOT_EXIST:
                            e.Result = CYVATRAErr.OS_NOT_EXIST;
                            goto EntryExit;
                        case -2://OS_UNZIP_FAIL:
                            e.Result = CYVATRAErr.OS_UNZIP_FAIL;
                            goto EntryExit;
                        case -3://OS_VERSION_INCORRECT:
                            e.Result = CYVATRAErr.OS_VERSION_INCORRECT;
                            goto EntryExit;
                        default:
                            goto EntryExit;
                    }
                }
            }
            if (xml.UpdatePartition)
            {
                // CheckupHPFile uses the same convention of a step count on success and -1, -2 or
                // -3 on failure, mapped to the HP_* results.
                segHP = CheckupHPFile(info, xml.PartitionPath);

                if (segHP < 0)
                {
                    switch (segHP)
                    {
                        case -1://HP_NOT_EXIST:
                            e.Result = CYVATRAErr.HP_NOT_EXIST;
                            goto EntryExit;
                        case -2://HP_UNZIP_FAIL:
                            e.Result = CYVATRAErr.HP_UNZIP_FAIL;
                            goto EntryExit;
                        case -3://HP_VERSION_INCORRECT:
                            e.Result = CYVATRAErr.HP_VERSION_INCORRECT;
                            goto EntryExit;
                        default:
                            goto EntryExit;
                    }
                }
            }

            if (xml.UpdateSplash)
            {
                // The splash image counts as one extra step and is added to the OS count.
                segOS++;
            }

            // Example: an OS check returning 3, a partition check returning 2 and a splash update
            // give 3+1+2 = 6 steps, so each step adds 100/6 ≈ 16.67 to progress.
            item.ItemCount = segOS + segHP;

            double segment = Convert.ToDouble(100.0 / item.ItemCount);

            // Only the CP60/9700 and CP55 model values have cases here. Any other project model
            // performs no device writes in this switch and ends with NONE.
            switch (info.ProjectModel)
            {
                #region CP60 Series
                case DeviceModel.TalvaVel_CP60:
                case DeviceModel.TalvaVel_9700:
                    if ((xml.UpdatePartition) || (xml.UpdateSplash) || (xml.UpdateOS))
                    {
                        // Both CP60 hidden areas are opened, System first and then File, before
                        // any file is written. The 1500 ms pause follows the open.
                        Mgr.ControlCP60HiddenArea(ConnectManager.HiddenPart.System, true);
                        Mgr.ControlCP60HiddenArea(ConnectManager.HiddenPart.File, true);
                        Thread.Sleep(1500);

                        #region Splash for CP60
                        // The splash is written to \System\VLOGO.bmp. A failed copy is retried
                        // once after 500 ms, and the retry's result is not used, so the splash
                        // never stops the run.
                        if ((!string.IsNullOrEmpty(xml.SplashPath)) && (xml.UpdateSplash))
                        {
                            progress = progress + segment;
                            item.ItemNow = item.ItemNow + 1;
                            item.Text = string.Format("{0}: {1}", Application.Current.FindResource("STR_Copy"), "VLOGO.bmp");
                            DeployWorker.ReportProgress(Convert.ToInt32(progress), item);
                            Thread.Sleep(Duration);

                            bool ret = Mgr.CopyFileToDevice(xml.SplashPath, @"\System\VLOGO.bmp");
                            if (!ret)
                            {
                                Thread.Sleep(500);
                                Mgr.CopyFileToDevice(xml.SplashPath, @"\System\VLOGO.bmp");
                            }
                        }
                        #endregion

                        #region Partition for CP60 
                        if ((!string.IsNullOrEmpty(xml.PartitionPath)) && (xml.UpdatePartition))
                        {
                            // DoCopyHFFileToDevice takes progress and item by ref and advances
                            // both itself. On failure both areas are closed, File before System,
                            // before leaving with HP_UPDATE_FAIL.
                            bool ret = DoCopyHFFileToDevice(info, ref progress, segment, ref item);
                            if (!ret)
                            {
                                Mgr.ControlCP60HiddenArea(ConnectManager.HiddenPart.File, false);
                                Mgr.ControlCP60HiddenArea(ConnectManager.HiddenPart.System, false);

                                e.Result = CYVATRAErr.HP_UPDATE_FAIL;
                                goto EntryExit;
                            }
                        }
                        #endregion

                        #region OS For CP60
                        if ((!string.IsNullOrEmpty(xml.OSPath)) && (xml.UpdateOS))
                        {
                            // When the OS copy fails, the OS file name goes into RecordList.
                            // Because the list is not empty, the completed handler shows it
                            // instead of an error message.
                            if (!DoCopyOSFileToDevice(info, ref progress, segment, ref item))
                            {
                                Mgr.ControlCP60HiddenArea(ConnectManager.HiddenPart.File, false);
                                Mgr.ControlCP60HiddenArea(ConnectManager.HiddenPart.System, false);

                                RecordList.Add(new ErrorItem()
                                {
                                    File = Path.GetFileName(xml.OSPath),
                                    Reason = (string)Application.Current.FindResource("MSG_DeployFileError")
                                });
                                e.Result = CYVATRAErr.DEPLOY_FILE_FAIL;
                                goto EntryExit;
                            }

                            // ForceOSUpdate is called only after the OS copy succeeds.
                            Mgr.ForceOSUpdate();
                        }
                        #endregion

                        #region 儲存設定
                        // When only the partition changes, UpdatePartation runs in place of
                        // closing the File area. In every other case the File area is closed here.
                        // The System area is closed after either branch.
                        if ((xml.UpdatePartition) && (!xml.UpdateOS)) //當不更新OS時，需要另外儲存更新狀態
                        {
                            Mgr.UpdatePartation();
                        }
                        else
                        {
                            Mgr.ControlCP60HiddenArea(ConnectManager.HiddenPart.File, false);
                        }

                        Mgr.ControlCP60HiddenArea(ConnectManager.HiddenPart.System, false);
                        Thread.Sleep(500);

                        // The device is rebooted only when the OS was updated.
                        if (xml.UpdateOS)
                        {
                            Mgr.RebootDevice();
                        }
                        #endregion
                    }
                    break;
                #endregion

                #region CP55
                case DeviceModel.TalvaVel_CP55:
                    // For CP55 only the UpdateOS flag triggers device work. It opens the single
                    // hidden area and waits one second before copying.
                    if ((xml.UpdateOS))
                    {
                        Mgr.ControlCP55HiddenArea(true);
                        Thread.Sleep(1000);

                        // AUTODOITALL.txt comes from a CP55 folder beside the running assembly and
                        // is copied into \CDS on the device, ahead of the OS image.
                        string itemName = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\CP55\\AUTODOITALL.txt";

                        progress = progress + segment;
                        item.ItemNow = item.ItemNow + 1;
                        item.Text = string.Format("{0}: {1}", Application.Current.FindResource("STR_Copy"), "AUTODOITALL.txt");
                        DeployWorker.ReportProgress(Convert.ToInt32(progress), item);
                        Thread.Sleep(Duration);
                        Mgr.CopyFileToDevice(itemName, Path.Combine("\\CDS", "AUTODOITALL.txt"));

                        // RomSize is set from the local file length before the copy starts, so
                        // UpdateDetail can show "sent / total bytes". A missing file makes
                        // FileInfo.Length throw, which ends the worker with e.Error.
                        FileInfo tmp = new FileInfo(xml.OSPath);
                        RomSize = tmp.Length;
                        itemName = Path.GetFileName(xml.OSPath);

                        progress = progress + segment;
                        item.ItemNow = item.ItemNow + 1;
                        item.Text = string.Format("{0}: {1}", Application.Current.FindResource("STR_Copy"), itemName);
                        DeployWorker.ReportProgress(Convert.ToInt32(progress), item);
                        Thread.Sleep(Duration);
                        // UpdateDetail is passed as the byte-count callback for this copy, and the
                        // progress percentage does not move during the transfer.
                        Mgr.CopyFileToDevice(xml.OSPath, Path.Combine("\\CDS", itemName), this.UpdateDetail);

                        Mgr.RebootDevice();
                    }

                    break;
                    #endregion
            }

            // NONE is set only when control falls through the model switch. Every failure sets its
            // own result before jumping.
            e.Result = CYVATRAErr.NONE;

        // Every exit lands here. The elapsed time and the result as an integer are logged, and
        // then the device is disconnected.
        EntryExit:
            watch.Stop();
            Logger.WriteToLogFile(info.LogFile, string.Format("[Deploy time] {0}", watch.Elapsed.TotalMilliseconds.ToString()));

            Logger.WriteToLogFile(info.LogFile, string.Format("[Deploy process]  Error={0}", (int)(CYVATRAErr)e.Result));

            Mgr.DisconnectDevice();

            // The final report carries no user state. The 500 ms pause keeps 100% visible before
            // the worker completes.
            DeployWorker.ReportProgress(100);
            Thread.Sleep(500);
        }

        /// <summary>
        /// UpdateDetail runs on the worker's copy thread. Dispatcher.Invoke is synchronous, so each
        /// byte-count update waits until the UI thread has shown "bytes / RomSize" in txt_transfer.
        /// </summary>
        public void UpdateDetail(int bytes)
        {
            Dispatcher.Invoke(new Action(() =>
                {
                    txt_transfer.Visibility = Visibility.Visible;
                    txt_transfer.Text = string.Format("{0} / {1} bytes", Convert.ToString(bytes), RomSize);
                }));
        }

        /// <summary>
        /// Full deployment worker. It performs the same connection, consistency and package checks
        /// as background_DoUploadSegment. It then pushes the description and each enabled feature's
        /// XML and files, and finally runs the per-model firmware steps, ending with
        /// SetSettings("All") when anything changed. Every exit goes through EntryExit.
        /// </summary>
        private void background_DoUploadAll(object sender, DoWorkEventArgs e)
        {
            double progress = 0.0;
            CopyInfo info = (CopyInfo)e.Argument;
            Description xml = CYVATRAHelper.GetDescribe();

            DeployWorker.ReportProgress(Convert.ToInt32(progress), (string)Application.Current.FindResource("STR_Preparing"));
            Thread.Sleep(Duration);

            if (!Mgr.ConnectDevice())
            {
                e.Result = CYVATRAErr.ACTIVESYNC_INCORRECT;
                goto EntryExit;
            }

            Exhibit item = new Exhibit();

            info.ProjectModel = CYVATRAHelper.GetModelID();

            info.DeviceModel = Mgr.GetDeviceModel();

            info.ProjectOSType = xml.DeviceOSType;
            info.DeviceOSType = Mgr.GetDeviceOSType();

            info.SkipCheckup = string.Compare(CYVATRAHelper.GetSysPackageInfo().LimitPassword, UNLOCK_PASSWORD) == 0;

            Logger.WriteToLogFile(info.LogFile, string.Format("[Project] OSType={0},Model={1}", info.ProjectOSType, info.ProjectModel));
            Logger.WriteToLogFile(info.LogFile, string.Format("[Device] OSType={0},Model={1}", info.DeviceOSType, info.DeviceModel));

            if (info.ProjectModel != info.DeviceModel)
            {
                e.Result = CYVATRAErr.PROJECT_INCONSISTENT;
                goto EntryExit;
            }

            if (!info.SkipCheckup && (info.ProjectOSType != info.DeviceOSType))
            {
                e.Result = CYVATRAErr.PROJECT_INCONSISTENT;
                goto EntryExit;
            }

            RecordList.Clear();
            int segOS = 0, segHP = 0;
            if (xml.UpdateOS)
            {
                segOS = CheckupOSFile(info, xml.OSPath);

                if (segOS < 0)
                {
                    switch (segOS)
                    {
                        case OS_NOT_EXIST:
                            e.Result = CYVATRAErr.OS_NOT_EXIST;
                            goto EntryExit;
                        case -2://OS_UNZIP_FAIL:
                            e.Result = CYVATRAErr.OS_UNZIP_FAIL;
                            goto EntryExit;
                        case -3://OS_VERSION_INCORRECT:
                            e.Result = CYVATRAErr.OS_VERSION_INCORRECT;
                            goto EntryExit;
                        default:
                            goto EntryExit;
                    }
                }
            }
            if (xml.UpdatePartition)
            {
                segHP = CheckupHPFile(info, xml.PartitionPath);

                if (segHP < 0)
                {
                    switch (segHP)
                    {
                        case -1://HP_NOT_EXIST:
                            e.Result = CYVATRAErr.HP_NOT_EXIST;
                            goto EntryExit;
                        case -2://HP_UNZIP_FAIL:
                            e.Result = CYVATRAErr.HP_UNZIP_FAIL;
                            goto EntryExit;
                        case -3://HP_VERSION_INCORRECT:
                            e.Result = CYVATRAErr.HP_VERSION_INCORRECT;
                            goto EntryExit;
                        default:
                            goto EntryExit;
                    }
                }
            }

            if (xml.UpdateSplash)
            {
                segOS++;
            }

            // CheckupXmlAndFile returns the number of XML and file steps. Its count joins the OS
            // and partition counts. Any RecordList entry present after the call stops the run with
            // FILE_NOT_FOUND, and the completed handler lists those entries.
            int segXML = this.CheckupXmlAndFile(info, xml);
            if (RecordList.Count != 0)
            {
                e.Result = CYVATRAErr.FILE_NOT_FOUND;
                goto EntryExit;
            }

            // Example: 5 XML steps, a splash update and no partition give 5+1+0 = 6 steps, each
            // worth about 16.67%.
            item.ItemCount = segXML + segOS + segHP;
            double segment = Convert.ToDouble(100.0 / item.ItemCount);
            // IsChange records whether any setting, file or firmware piece was pushed. The model
            // switch later uses it to decide whether SetSettings("All") is called.
            bool IsChange = false;
            // The configuration stage runs only when at least one feature flag is set. Otherwise
            // the run goes straight to the model switch.
            if (xml.AutoInstallation || xml.FileTransfer || xml.AutoRun || xml.ButtonAssignment || xml.BarcodeReader || xml.ComPort || xml.CellularData || xml.RFIDReader || xml.WiFi
                        || xml.Wireless || xml.Network || xml.AppLock || xml.Telnet || xml.Setting || xml.TimeSync || xml.Reboot)
            {
                // NONE continues. MDSCLIENT_MUST_UPDATE shows a message box from this worker
                // thread, which blocks the worker until it is closed, and then continues after one
                // second. Any other result ends the run with that code.
                CYVATRAErr temp = CYVATRAHelper.CheckCYVATRAClientVersion(ref Mgr, info);
                switch (temp)
                {
                    case CYVATRAErr.NONE:
                        break;
                    case CYVATRAErr.MDSCLIENT_MUST_UPDATE:
                        MessageBox.Show((string)Application.Current.FindResource("MSG_InstallProcess"), (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        Thread.Sleep(1000);
                        break;
                    default:
                        e.Result = temp;
                        goto EntryExit;
                }

                // The device-side folders must exist before any XML is copied; otherwise the run
                // ends with CREATE_DIRECTORY_ERROR.
                if (!Mgr.CheckDeviceFolderExist(info))
                {
                    e.Result = CYVATRAErr.CREATE_DIRECTORY_ERROR;
                    goto EntryExit;
                }

                // The local copy goes to the MyDocs location and the device file is read from the
                // System location, both named by GetFilename(0).
                string local_folder = CYVATRAHelper.GetFolderLocation(SpecialDirPath.MyDocs, true);
                string local_file = Path.Combine(local_folder, CYVATRAHelper.GetFilename(0));
                string dst_file = Path.Combine(CYVATRAHelper.GetFolderLocation(SpecialDirPath.System, false), CYVATRAHelper.GetFilename(0)); ;

                try
                {
                    // A nonzero return from GetSettings("Description") ends the run as
                    // MDSCLIENT_BUSY.
                    int ret = Mgr.GetSettings("Description");
                    if (ret != 0)
                    {
                        e.Result = CYVATRAErr.MDSCLIENT_BUSY;
                        goto EntryExit;
                    }

                    bool IsSuccess = false;
                    // The device file is polled up to 5 times, 500 ms apart (about 2.5 s). The
                    // first time it exists, it is copied and parsed. A parse failure ends the run
                    // at once and is not retried.
                    for (int i = 0; i < 5; i++)
                    {
                        if (Mgr.DeviceFileExists(dst_file))
                        {
                            Mgr.CopyFileFromDevice(local_file, dst_file);
                            if (CYVATRAHelper.ReadXmlFile2(DeployType.DeployType_Main, local_folder))
                            {
                                IsSuccess = true;
                                break;
                            }
                            else
                            {
                                e.Result = CYVATRAErr.PARSER_FAIL;
                                goto EntryExit;
                            }
                        }
                        Thread.Sleep(500);
                    }

                    if (!IsSuccess)
                    {
                        e.Result = CYVATRAErr.DESCRIPTION_NOT_FOUND;
                        goto EntryExit;
                    }
                }
                catch (Exception)
                {
                    e.Result = CYVATRAErr.DESCRIPTION_NOT_FOUND;
                    goto EntryExit;
                }

                #region Time Sync Setting
                // When TimeSync is on and no custom value is defined, SyncValue is set to the
                // host's current local time and the main XML is rewritten before the copy.
                // SetSettings("TimeSync") is sent only after that copy.
                if (xml.TimeSync)
                {
                    if (!xml.CustomDefine)
                    {
                        xml.SyncValue = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                        CYVATRAHelper.WriteXmlFile(DeployType.DeployType_Main, info);
                    }

                    // DoCopyXmlToDevice returns the text shown for the step, so item.Text names
                    // the XML just copied.
                    item.Text = DoCopyXmlToDevice(info, DeployType.DeployType_Main);
                    Mgr.SetSettings("TimeSync");
                }
                else
                {
                    item.Text = DoCopyXmlToDevice(info, DeployType.DeployType_Main);
                }


                // The main XML always counts as one step, whichever branch above ran.
                progress = progress + segment;
                item.ItemNow = item.ItemNow + 1;
                DeployWorker.ReportProgress(Convert.ToInt32(progress), item);
                Thread.Sleep(Duration);
                #endregion

                #region Barcode
                if (xml.BarcodeReader)
                {
                    // The barcode, button and Wi-Fi steps each run a compatibility check first. A
                    // failed check ends the run with its own *_INCONSISTENT result, and XMLs
                    // copied earlier stay on the device.
                    if (CYVATRAHelper.CheckReaderCompatible(info.LogFile))
                    {
                        item.Text = DoCopyXmlToDevice(info, DeployType.Deploy_BarcodeReader);
                        progress = progress + segment;
                        item.ItemNow = item.ItemNow + 1;
                        DeployWorker.ReportProgress(Convert.ToInt32(progress), item);
                        Thread.Sleep(Duration);

                        IsChange = true;
                    }
                    else
                    {
                        e.Result = CYVATRAErr.READER_INCONSISTENT;
                        goto EntryExit;
                    }
                }
                #endregion

                #region ButtonAssignment
                if (xml.ButtonAssignment)
                {
                    if (CYVATRAHelper.CheckButtonAssignmentCompatible(info.LogFile))
                    {
                        item.Text = DoCopyXmlToDevice(info, DeployType.Deploy_ButtonAssignment);
                        progress = progress + segment;
                        item.ItemNow = item.ItemNow + 1;
                        DeployWorker.ReportProgress(Convert.ToInt32(progress), item);
                        Thread.Sleep(Duration);

                        IsChange = true;
                    }
                    else
                    {
                        e.Result = CYVATRAErr.BUTTON_INCONSISTENT;
                        goto EntryExit;
                    }
                }
                #endregion

                #region WiFi
                if (xml.WiFi)
                {
                    // -1 is passed through to CheckWiFiCompatible as it stands. The log file is
                    // used the same way as in the other compatibility checks.
                    if (CYVATRAHelper.CheckWiFiCompatible(-1, info.LogFile))
                    {
                        item.Text = DoCopyXmlToDevice(info, DeployType.Deploy_WiFiSetting);
                        progress = progress + segment;
                        item.ItemNow = item.ItemNow + 1;
                        DeployWorker.ReportProgress(Convert.ToInt32(progress), item);
                        Thread.Sleep(Duration);

                        IsChange = true;
                    }
                    else
                    {
                        e.Result = CYVATRAErr.WIFI_INCONSISTENT;
                        goto EntryExit;
                    }
                }
                #endregion

                #region AutoInstallation
                // AutoInstallation counts one step for its XML plus one for each listed file.
                // Failed copies are collected in RecordList and the loop carries on through the
                // rest of the list.
                if (xml.AutoInstallation)
                {
                    IsChange = true;

                    item.Text = DoCopyXmlToDevice(info, DeployType.Deploy_Installation);
                    progress = progress + segment;
                    item.ItemNow = item.ItemNow + 1;
                    DeployWorker.ReportProgress(Convert.ToInt32(progress), item);
                    Thread.Sleep(Duration);

                    //Copy to device 
                    InstallationList myList = CYVATRAHelper.GetInstallation();

                    // Unlike the file-transfer loop, this loop has no Duration pause between
                    // files.
                    foreach (Installation fileItem in myList)
                    {
                        item.Text = string.Format("{0}: {1}", Application.Current.FindResource("STR_Copy"), fileItem.Filename);
                        progress = progress + segment;
                        item.ItemNow = item.ItemNow + 1;
                        DeployWorker.ReportProgress(Convert.ToInt32(progress), item);

                        bool ret = Mgr.CopyFileToDevice(fileItem.LocalPath, fileItem.FilePath);
                        if (!ret)
                        {
                            RecordList.Add(new ErrorItem()
                            {
                                File = fileItem.Filename,
                                Reason = (string)Application.Current.FindResource("MSG_DeployFileError")
                            });
                        }
                    }
                }

                // RecordList was empty after the CheckupXmlAndFile check, so any entry here comes
                // from the installation copies. Those entries end the run with DEPLOY_FILE_FAIL
                // before the file transfer starts.
                if (RecordList.Count != 0)
                {
                    e.Result = CYVATRAErr.DEPLOY_FILE_FAIL;
                    goto EntryExit;
                }
                #endregion

                #region FileTransfer
                if (xml.FileTransfer)
                {
                    IsChange = true;

                    item.Text = DoCopyXmlToDevice(info, DeployType.Deploy_FileTransfer);
                    progress = progress + segment;
                    item.ItemNow = item.ItemNow + 1;
                    DeployWorker.ReportProgress(Convert.ToInt32(progress), item);
                    Thread.Sleep(Duration);

                    TransferList myList = CYVATRAHelper.GetFileTransfer();
                    foreach (Transfer fileItem in myList)
                    {
                        item.Text = string.Format("{0}: {1}", Application.Current.FindResource("STR_Copy"), fileItem.Filename);
                        progress = progress + segment;
                        item.ItemNow = item.ItemNow + 1;
                        DeployWorker.ReportProgress(Convert.ToInt32(progress), item);
                        Thread.Sleep(Duration);

                        // The device path is built from the entry's SourcePath and Filename, while
                        // LocalPath names the file on the host.
                        bool ret = Mgr.CopyFileToDevice(fileItem.LocalPath, Path.Combine(fileItem.SourcePath, fileItem.Filename));
                        if (!ret)
                        {
                            RecordList.Add(new ErrorItem()
                            {
                                File = fileItem.Filename,
                                Reason = (string)Application.Current.FindResource("MSG_DeployFileError")
                            });
                        }
                    }
                }

                // Entries here come only from the file-transfer copies, because any earlier entry
                // would already have stopped the run.
                if (RecordList.Count != 0)
                {
                    e.Result = CYVATRAErr.DEPLOY_FILE_FAIL;
                    goto EntryExit;
                }
                #endregion

                #region AutoRun
                if (xml.AutoRun)
                {
                    IsChange = true;

                    item.Text = DoCopyXmlToDevice(info, DeployType.Deploy_AutoRun);
                    progress = progress + segment;
                    item.ItemNow = item.ItemNow + 1;
                    DeployWorker.ReportProgress(Convert.ToInt32(progress), item);
                    Thread.Sleep(Duration);
                }
                #endregion

                #region Three comport
                if (xml.ComPort)
                {
                    IsChange = true;

                    item.Text = DoCopyXmlToDevice(info, DeployType.Deploy_ComPort);
                    progress = progress + segment;
                    item.ItemNow = item.ItemNow + 1;
                    DeployWorker.ReportProgress(Convert.ToInt32(progress), item);
                    Thread.Sleep(Duration);
                }
                #endregion

                #region Cellular
                if (xml.CellularData)
                {
                    IsChange = true;

                    item.Text = DoCopyXmlToDevice(info, DeployType.Deploy_CellularData);
                    progress = progress + segment;
                    item.ItemNow = item.ItemNow + 1;
                    DeployWorker.ReportProgress(Convert.ToInt32(progress), item);
                    Thread.Sleep(Duration);
                }
                #endregion

                #region RFID
                if (xml.RFIDReader)
                {
                    // RFID requires IsDeviceRFIDExist to be true. The check comes before IsChange
                    // is set, so a missing reader ends the run as RFID_NOT_EXIST.
                    if (!CYVATRAHelper.IsDeviceRFIDExist)
                    {
                        e.Result = CYVATRAErr.RFID_NOT_EXIST;
                        goto EntryExit;
                    }

                    IsChange = true;

                    item.Text = DoCopyXmlToDevice(info, DeployType.Deploy_RFIDReader);
                    progress = progress + segment;
                    item.ItemNow = item.ItemNow + 1;
                    DeployWorker.ReportProgress(Convert.ToInt32(progress), item);
                    Thread.Sleep(Duration);
                }
                #endregion

                #region Wireless
                if (xml.Wireless)
                {
                    IsChange = true;

                    item.Text = DoCopyXmlToDevice(info, DeployType.Deploy_Wireless);
                    progress = progress + segment;
                    item.ItemNow = item.ItemNow + 1;
                    DeployWorker.ReportProgress(Convert.ToInt32(progress), item);
                    Thread.Sleep(Duration);
                }
                #endregion

                #region Network
                if (xml.Network)
                {
                    IsChange = true;

                    item.Text = DoCopyXmlToDevice(info, DeployType.Deploy_Network);
                    progress = progress + segment;
                    item.ItemNow = item.ItemNow + 1;
                    DeployWorker.ReportProgress(Convert.ToInt32(progress), item);
                    Thread.Sleep(Duration);
                }
                #endregion

                #region Setting
                if (xml.Setting)
                {
                    IsChange = true;

                    item.Text = DoCopyXmlToDevice(info, DeployType.Deploy_Setting);
                    progress = progress + segment;
                    item.ItemNow = item.ItemNow + 1;
                    DeployWorker.ReportProgress(Convert.ToInt32(progress), item);
                    Thread.Sleep(Duration);
                }
                #endregion

                #region Reboot
                // Reboot has no XML step of its own. It only sets IsChange, so the final
                // SetSettings("All") call still happens.
                if (xml.Reboot)
                {
                    IsChange = true;
                }
                #endregion
            }

            // The firmware stage runs after configuration, and uses the same progress share as the
            // XML steps.
            switch (info.ProjectModel)
            {
                #region CP60 Series
                case DeviceModel.TalvaVel_CP60:
                case DeviceModel.TalvaVel_9700:
                    // This CP60 branch opens both areas with a 1000 ms wait. After the writes it
                    // always closes File and then System, waits 3000 ms, and calls
                    // SetSettings("All") when IsChange is set. It does not call UpdatePartation,
                    // ForceOSUpdate or RebootDevice.
                    if ((xml.UpdatePartition) || (xml.UpdateSplash) || (xml.UpdateOS))
                    {
                        Mgr.ControlCP60HiddenArea(ConnectManager.HiddenPart.System, true);
                        Mgr.ControlCP60HiddenArea(ConnectManager.HiddenPart.File, true);
                        Thread.Sleep(1000);

                        #region 更新開機畫面

                        if (xml.UpdateSplash)
                        {
                            progress = progress + segment;
                            item.ItemNow = item.ItemNow + 1;
                            item.Text = string.Format("{0}: {1}", Application.Current.FindResource("STR_Copy"), "VLOGO.bmp");
                            DeployWorker.ReportProgress(Convert.ToInt32(progress), item);
                            Thread.Sleep(Duration);

                            // The splash is retried once after 500 ms if the first copy fails, and
                            // it counts as a change either way.
                            bool ret = Mgr.CopyFileToDevice(xml.SplashPath, @"\System\VLOGO.bmp");
                            if (!ret)
                            {
                                Thread.Sleep(500);
                                Mgr.CopyFileToDevice(xml.SplashPath, @"\System\VLOGO.bmp");
                            }

                            IsChange = true;
                        }
                        #endregion

                        #region HP For CP60 
                        if (xml.UpdatePartition)
                        {
                            // A partition failure closes both hidden areas before leaving with
                            // HP_UPDATE_FAIL, and no settings are applied.
                            bool ret = DoCopyHFFileToDevice(info, ref progress, segment, ref item);
                            if (!ret)
                            {
                                Mgr.ControlCP60HiddenArea(ConnectManager.HiddenPart.File, false);
                                Mgr.ControlCP60HiddenArea(ConnectManager.HiddenPart.System, false);

                                e.Result = CYVATRAErr.HP_UPDATE_FAIL;
                                goto EntryExit;
                            }

                            IsChange = true;
                        }
                        #endregion

                        #region OS For CP60
                        if (xml.UpdateOS)
                        {
                            // An OS failure records the OS file name in RecordList, so the
                            // completed handler shows the list rather than a message.
                            if (!DoCopyOSFileToDevice(info, ref progress, segment, ref item))
                            {
                                Mgr.ControlCP60HiddenArea(ConnectManager.HiddenPart.File, false);
                                Mgr.ControlCP60HiddenArea(ConnectManager.HiddenPart.System, false);

                                RecordList.Add(new ErrorItem()
                                {
                                    File = Path.GetFileName(xml.OSPath),
                                    Reason = (string)Application.Current.FindResource("MSG_DeployFileError")
                                });
                                e.Result = CYVATRAErr.DEPLOY_FILE_FAIL;
                                goto EntryExit;
                            }
                            IsChange = true;
                        }
                        #endregion

                        #region 儲存設定
                        Mgr.ControlCP60HiddenArea(ConnectManager.HiddenPart.File, false);
                        Mgr.ControlCP60HiddenArea(ConnectManager.HiddenPart.System, false);
                        Thread.Sleep(3000);
                        #endregion

                        #region 處理Deployment
                        if (IsChange)
                        {
                            Mgr.SetSettings("All");
                        }
                        #endregion
                    }
                    else if (IsChange)
                    {
                        Mgr.SetSettings("All");
                    }
                    break;
                #endregion

                #region CP65-2 Series
                // The 9200 model has no firmware steps here. It only applies settings when
                // something changed.
                case DeviceModel.TalvaVel_9200:
                    if (IsChange)
                    {
                        Mgr.SetSettings("All");
                    }
                    break;
                #endregion

                #region CP55
                case DeviceModel.TalvaVel_CP55:
                    // An OS update on CP55 copies AUTODOITALL.txt and the OS image into \CDS and
                    // reboots, and SetSettings("All") is not called. Without an OS update, only
                    // the settings are applied.
                    if ((xml.UpdateOS))
                    {
                        Mgr.ControlCP55HiddenArea(true);
                        Thread.Sleep(1000);

                        string itemName = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\CP55\\AUTODOITALL.txt";

                        progress = progress + segment;
                        item.ItemNow = item.ItemNow + 1;
                        item.Text = string.Format("{0}: {1}", Application.Current.FindResource("STR_Copy"), "AUTODOITALL.txt");
                        // In this branch the AUTODOITALL.txt copy happens before its progress
                        // report, whereas the OS image below is reported first.
                        Mgr.CopyFileToDevice(itemName, Path.Combine("\\CDS", "AUTODOITALL.txt"));
                        DeployWorker.ReportProgress(Convert.ToInt32(progress), item);
                        Thread.Sleep(Duration);

                        FileInfo tmp = new FileInfo(xml.OSPath);
                        RomSize = tmp.Length;
                        itemName = Path.GetFileName(xml.OSPath);

                        progress = progress + segment;
                        item.ItemNow = item.ItemNow + 1;
                        item.Text = string.Format("{0}: {1}", Application.Current.FindResource("STR_Copy"), itemName);
                        DeployWorker.ReportProgress(Convert.ToInt32(progress), item);
                        Thread.Sleep(Duration);
                        Mgr.CopyFileToDevice(xml.OSPath, Path.Combine("\\CDS", itemName), this.UpdateDetail);

                        Mgr.RebootDevice();
                    }
                    else if (IsChange)
                    {
                        Mgr.SetSettings("All");
                    }

                    break;
                    #endregion
            }

            // This body has no stopwatch. Its EntryExit logs only the result code before
            // disconnecting.
            e.Result = CYVATRAErr.NONE;

        EntryExit:
            Logger.WriteToLogFile(info.LogFile, string.Format("[Deploy process]  Error={0}", (int)(CYVATRAErr)e.Result));

            // The device is disconnected on every exit, including the early failures above.
            Mgr.DisconnectDevice();

            DeployWorker.ReportProgress(100);
            Thread.Sleep(500);
        }

        /// <summary>
        /// This runs on the UI thread after either worker body ends. An exception ending the worker
        /// takes priority, and otherwise the result and RecordList decide what is shown.
        /// </summary>
        private void background_RunUploadCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                DisappearProgressArea();

                // Only the simple type name is compared, so any COMException or RAPIException gets
                // the interrupt message whatever its namespace. The ShowMessage setting gates only
                // the pop-ups, because the status text is set in every case.
                string errorType = e.Error.GetType().Name;
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, string.Format("[Deploy error type] {0}", errorType));
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, string.Format("[Deploy error message] {0}", e.Error.Message));
                if (string.Compare(errorType, "COMException") == 0 || string.Compare(errorType, "RAPIException") == 0)
                {
                    txt_status.Text = (string)Application.Current.FindResource("MSG_Interrupt");

                    StartClearTimer();

                    if (Properties.Settings.Default.ShowMessage)
                        ShowErrorMessage(0, CYVATRAErr.MICROSOFT_EXCEPTION);
                }
                else
                {
                    txt_status.Text = "Error: " + e.Error.Message;

                    StartClearTimer();

                    if (Properties.Settings.Default.ShowMessage)
                        MessageBox.Show("Error: " + e.Error.Message, (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
                // Reading e.Result when e.Error is set throws, so the handler returns before the
                // cast below.
                return;
            }

            // The cast assumes the worker left a CYVATRAErr in e.Result.
            CYVATRAErr ret = (CYVATRAErr)e.Result;

            // A non-empty RecordList takes precedence over the result code. Its items are shown in
            // list_error, the progress area stays visible, and ret is not shown.
            if (this.RecordList.Count != 0)
            {
                list_error.Items.Clear();
                foreach (ErrorItem item in this.RecordList)
                {
                    this.list_error.Items.Add(item);
                }
                this.ShowListArea.Visibility = Visibility.Visible;
            }
            else
            {
                // With no recorded items, the progress area is hidden. NONE shows the success
                // status and starts the clear timer, and any other code goes to ShowErrorMessage
                // with mode 1.
                DisappearProgressArea();
                if (ret == CYVATRAErr.NONE)
                {
                    txt_status.Text = (string)Application.Current.FindResource("MSG_UploadSuccess");

                    StartClearTimer();
                }
                else
                {
                    ShowErrorMessage(1, ret);
                }
            }
        }
        #endregion
    }
}
