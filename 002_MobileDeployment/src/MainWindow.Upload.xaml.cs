/*
 * Runs the upload of a project to a connected device from the main window. The button handler
 * checks the chosen options and an optional password. It then fills a CopyInfo with the project
 * and temporary folders and starts a background worker, or first a save worker when the project
 * has unsaved changes. Helpers running on those workers copy setting files, unzip OS and HF
 * archives into temporary folders and check version files against the project and device OS types.
 * Other helpers push OS and CAB files to the device through Mgr. Progress goes to CopyWorker or
 * DeployWorker, whichever is set, and the Checkup methods return work counts or negative failure
 * codes.
 */
using Ionic.Zip;
using MobileDeployment.Control;
using MobileDeployment.Helper.File;
using Newtonsoft.Json;
using OpenNETCF.Desktop.Communication; //Windows CE RAPI toolkit
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Xml.Serialization;

namespace MobileDeployment
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Upload

        /// <summary>
        /// Starts an upload. The checks run in a fixed order: the 9200 OS restriction, the
        /// password, that at least one item is selected, and then PreCheck. Any failure returns
        /// before the progress area appears or any worker is created.
        /// </summary>
        private void btn_upload_Click(object sender, RoutedEventArgs e)
        {
            bool is9200 = false;
            if (this.CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_9200)
            {
                // On a TalvaVel_9200 an OS update cannot be combined with an upload, so the user
                // is told and nothing is deployed.
                if (this.chk_os.IsChecked.GetValueOrDefault() && this.chk_os.IsChecked.HasValue)
                {
                    System.Windows.MessageBox.Show(this,
                       (string)System.Windows.Application.Current.FindResource("MSG_9200UpdateOsError"),
                       (string)System.Windows.Application.Current.FindResource("STR_AppName"),
                       MessageBoxButton.OK,
                       MessageBoxImage.Hand,
                       MessageBoxResult.OK);

                    return;
                }
            }

            // The password dialog is shown only when a password is set and upload is one of the
            // protected items. A false or null dialog result cancels the upload.
            if (Properties.Settings.Default.IsHasPassword && Properties.Settings.Default.ProtectedItem3)
            {
                // load security window
                var securitywindow = new SecurityWindow { Owner = this };
                var DiagRes = securitywindow.ShowDialog();

                if (DiagRes == true)
                {
                    // User entered correct password
                }
                else
                {
                    // User clicked "close" or entered wrong password
                    return;
                }
            }


            // A segment is an OS, partition or splash image. The settings group below covers every
            // other deployable option.
            bool isSegment = false;
            if (chk_os.IsChecked.GetValueOrDefault() ||
                chk_partition.IsChecked.GetValueOrDefault() ||
                chk_splash.IsChecked.GetValueOrDefault())
            {
                isSegment = true;
            }

            bool isSetting = false;
            if (chk_transfer.IsChecked.GetValueOrDefault() ||
                chk_install.IsChecked.GetValueOrDefault() ||
                chk_run.IsChecked.GetValueOrDefault() ||
                chk_comport.IsChecked.GetValueOrDefault() ||
                chk_barcode.IsChecked.GetValueOrDefault() ||
                chk_button.IsChecked.GetValueOrDefault() ||
                chk_rfid.IsChecked.GetValueOrDefault() ||

                chk_wireless.IsChecked.GetValueOrDefault() ||
                chk_wifi.IsChecked.GetValueOrDefault() ||
                chk_cellular.IsChecked.GetValueOrDefault() ||

                chk_terminal.IsChecked.GetValueOrDefault() ||
                chk_settings.IsChecked.GetValueOrDefault() ||
                chk_time.IsChecked.GetValueOrDefault() ||
                chk_reboot.IsChecked.GetValueOrDefault())
            {
                isSetting = true;
            }

            // With nothing ticked in either group there is nothing to deploy, so the abort message
            // is shown.
            if (!isSegment && !isSetting)
            {
                System.Windows.MessageBox.Show(this,
                       (string)System.Windows.Application.Current.FindResource("MSG_DeployAbort"),
                       (string)System.Windows.Application.Current.FindResource("STR_AppName"),
                       MessageBoxButton.OK,
                       MessageBoxImage.Hand,
                       MessageBoxResult.OK);

                return;
            }

            if (!PreCheck())
            {
                return;
            }

            AppearProgressArea();

            // Clears every worker reference so that helpers such as DoUnzipProcess, which pick a
            // worker by testing CopyWorker for null, report to the new DeployWorker and not to a
            // stale one.
            LoadWorker = null;
            SaveWorker = null;
            CopyWorker = null;
            DeployWorker = null;
            DeployWorker = new BackgroundWorker();
            DeployWorker.WorkerReportsProgress = true;
            DeployWorker.WorkerSupportsCancellation = false;

            // The segment-only handler is used only when no settings item is ticked. Any mix, or
            // settings alone, goes through the full upload handler.
            if (isSegment && !isSetting)
            {
                DeployWorker.DoWork += new DoWorkEventHandler(background_DoUploadSegment);
            }
            else
            {
                DeployWorker.DoWork += new DoWorkEventHandler(background_DoUploadAll);
            }

            DeployWorker.ProgressChanged += new ProgressChangedEventHandler(background_ProgressChanged);
            DeployWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(background_RunUploadCompleted);

            Information = new CopyInfo();

            // SourcePath is the project folder, which holds the setting files. DestinationPath is
            // the temporary upload folder. Both are passed as the worker argument.
            Information.SourcePath = CYVATRAHelper.GetFolderLocation((int)FileSystem.Project, false);
            Information.DestinationPath = CYVATRAHelper.GetFolderLocation((int)FileSystem.TemporaryUpload, false);

            Information.LogFile = CYVATRAHelper.LogFile;
            Information.DeviceOSType = CYVATRAHelper.GetDescribe().DeviceOSType;
            // With unsaved project changes, the same CopyInfo is handed to a save worker and the
            // method returns. DeployWorker is left configured here but is not started in this
            // branch. The changed flag is cleared first, so a second click does not save again.
            if (this.CYVATRAHelper.ProjectChanged)
            {
                this.CYVATRAHelper.ProjectChanged = false;
                this.CopyArgument();
                this.SaveWorker = new BackgroundWorker();
                this.SaveWorker.WorkerReportsProgress = true;
                this.SaveWorker.WorkerSupportsCancellation = false;
                this.SaveWorker.DoWork += new DoWorkEventHandler(this.background_DoSaveWork);
                this.SaveWorker.ProgressChanged += new ProgressChangedEventHandler(this.background_ProgressChanged);
                this.SaveWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.background_RunSaveCompleted);
                this.SaveWorker.RunWorkerAsync(Information);
                return;
            }
            // Only reached when nothing needs saving: the deploy runs directly.
            DeployWorker.RunWorkerAsync(Information);
        }

        #region Upload

        /// <summary>
        /// Copies the setting file with the given index from the project folder to the same name
        /// under DestinationPath on the device. A failed copy is added to RecordList and does not
        /// stop the caller. The returned "Copy: name" text is meant for progress display either
        /// way.
        /// </summary>
        private string DoCopyXmlToDevice(CopyInfo info, int index)
        {
            string filename = CYVATRAHelper.GetFilename(index);
            string progress = string.Format("{0}: {1}", (string)System.Windows.Application.Current.FindResource("STR_Copy"), filename);
            bool retVal = this.Mgr.CopyFileToDevice(info.SourcePath + "\\" + filename, info.DestinationPath + "\\" + filename);
            if (!retVal)
            {
                RecordList.Add(new ErrorItem { File = filename, Reason = (string)System.Windows.Application.Current.FindResource("MSG_DeployFileError") });
            }

            return progress;
        }

        /// <summary>
        /// Same copy to a local target: the file goes to the CYVATRA\Settings subfolder of
        /// DestinationPath, overwriting any file of that name. Unlike the device copy, a failure
        /// throws instead of being recorded.
        /// </summary>
        private string DoCopyXmlToSD(CopyInfo info, int index)
        {
            string filename = this.CYVATRAHelper.GetFilename(index);
            string progress = string.Format("{0}: {1}", (string)System.Windows.Application.Current.FindResource("STR_Copy"), filename);
            File.Copy(info.SourcePath + "\\" + filename, info.DestinationPath + "\\CYVATRA\\Settings\\" + filename, true);

            return progress;
        }

        /// <summary>
        /// Copies the indexed setting file into a caller-chosen folder, overwriting, and returns
        /// the progress text.
        /// </summary>
        private string DoCopyXmlZip(CopyInfo info, int index, string path)
        {
            string filename = this.CYVATRAHelper.GetFilename(index);
            string progress = string.Format("{0}: {1}", (string)System.Windows.Application.Current.FindResource("STR_Copy"), filename);
            File.Copy(info.SourcePath + "\\" + filename, path + "\\" + filename, true);

            return progress;
        }

        /// <summary>
        /// Extracts a zip archive into DestinationPath and returns the number of entries, or -1 if
        /// reading or extracting throws. The destination is deleted first, so no files from an
        /// earlier archive remain.
        /// </summary>
        private int DoUnzipProcess(string SourcePath, string DestinationPath)
        {
            if (Directory.Exists(DestinationPath))
            {
                Directory.Delete(DestinationPath, true);
            }

            int count = 0;
            try
            {
                using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(SourcePath))
                {
                    count = zip.Count;
                    double p = 0;

                    // Each entry's progress is reported before it is added to the running total.
                    // With 4 entries the reports are 0, 25, 50 and 75, followed by the final 100.
                    // An empty archive reports only 100 and returns 0.
                    double Interval = 100.0 / zip.Count;

                    foreach (ZipEntry item in zip)
                    {
                        item.Extract(DestinationPath, ExtractExistingFileAction.OverwriteSilently);
                        // Progress goes to CopyWorker when it exists and otherwise to
                        // DeployWorker. The button handler nulls CopyWorker, so during an upload
                        // DeployWorker receives these reports.
                        if (this.CopyWorker != null)
                        {
                            this.CopyWorker.ReportProgress(Convert.ToInt32(p), string.Format("{0}: {1}", (string)System.Windows.Application.Current.FindResource("STR_Unzip"), item.FileName));
                        }
                        else
                        {
                            this.DeployWorker.ReportProgress(Convert.ToInt32(p), string.Format("{0}: {1}", (string)System.Windows.Application.Current.FindResource("STR_Unzip"), item.FileName));
                        }
                        // Duration is slept after every report, and again after the final one, so
                        // each message stays visible for a while. This lengthens the unzip by one
                        // Duration per entry.
                        Thread.Sleep(Duration);
                        p += Interval;
                    }
                }

                if (CopyWorker != null)
                {
                    CopyWorker.ReportProgress(100, (string)System.Windows.Application.Current.FindResource("STR_UnzipFinish"));
                }
                else
                {
                    DeployWorker.ReportProgress(100, (string)System.Windows.Application.Current.FindResource("STR_UnzipFinish"));
                }

                Thread.Sleep(Duration);
            }
            catch (Exception e)
            {
                // Any failure is logged with its message and turned into -1, which CheckupOSFile
                // maps to -2 and CheckupHPFile maps to -5.
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, "[Unzip Error] " + e.Message);
                count = -1;
            }

            return count;
        }

        /// <summary>
        /// Unpacks an OS image for a CP55 device into the Temporary9200 folder and checks it. The
        /// check needs the MD5 check to pass, an .mlf file among the extracted entries, and
        /// project, image and device OS types that are all 1 or all 2. It returns false and logs a
        /// reason on any failure.
        /// </summary>
        private bool DoUnzipOMAP(CopyInfo info, string osPath)
        {
            string source = CYVATRAHelper.GetFolderLocation((int)FileSystem.Project, false);
            string destination = CYVATRAHelper.GetFolderLocation((int)FileSystem.Temporary9200, false);

            // The image path and target folder are passed to CheckMD5, GetCount and Extract as
            // bytes in the system default code page.
            byte[] nb0_path = Encoding.Default.GetBytes(osPath);
            byte[] system_path = Encoding.Default.GetBytes(destination);
            
            Encoding asciiEncoding = Encoding.ASCII;
            INIFile mlf = null;
            // The image type starts at 1 and becomes 2 only if an extracted entry is an .img whose
            // name contains NK_core.
            int NKFileType = 1;

            try
            {
                int sum = 0;
                double prgss = 0;
                string progress = string.Empty;
                // Option9 sets the size of the buffer that Extract fills with the name of the
                // extracted entry.
                byte[] filename = new byte[Option9];
                bool chk = CheckMD5(nb0_path, system_path);
                if (chk)
                {
                    sum = GetCount(nb0_path);
                    double offset = 100 / sum;
                    for (int i = 0; i < sum; i++)
                    {
                        // The buffer is cleared before each entry so that a shorter name does not
                        // keep trailing bytes of the previous one. The trailing NULs are trimmed
                        // after decoding.
                        Array.Clear(filename, 0, filename.Length);

                        int count = Extract(nb0_path, i, system_path, filename);

                        // Entries for which Extract does not return 1 are skipped silently: no
                        // progress, log line or type check.
                        if (count == 1)
                        {
                            string getFile = asciiEncoding.GetString(filename, 0, filename.Length);
                            string newFile = getFile.Trim('\0');
                            string name = Path.GetFileName(newFile);
                            string extension = Path.GetExtension(name);

                            if (DeployWorker != null)
                            {
                                // The order is reversed from DoUnzipProcess: DeployWorker is
                                // preferred here and CopyWorker is the fallback. Progress is the
                                // entry index times 5, so entry 3 reports 15.
                                DeployWorker.ReportProgress((int)(i * 5), string.Format("{0}: {1}", (string)System.Windows.Application.Current.FindResource("STR_Unzip"), name));
                            }
                            else
                            {
                                CopyWorker.ReportProgress((int)(i * 5), string.Format("{0}: {1}", (string)System.Windows.Application.Current.FindResource("STR_Unzip"), name));
                            }

                            Thread.Sleep(Duration);

                            Logger.WriteToLogFile(info.LogFile, string.Format("[Unzip] {0}", name));

                            //for OsTypeCompare
                            if (extension.Equals(".img") && name.Contains("NK_core"))
                                 NKFileType = 2; 
                            // When several .mlf entries exist, the last one extracted is the one
                            // kept. Only whether one was found is used below.
                            if (extension.Equals(".mlf"))
                            {
                                string path = Path.GetDirectoryName(newFile);
                                mlf = new INIFile(newFile);
                            }
                        }
                    }

                    //progress finish
                    if (CopyWorker != null)
                    {
                        CopyWorker.ReportProgress(100, (string)System.Windows.Application.Current.FindResource("STR_UnzipFinish"));
                    }
                    else
                    {
                        DeployWorker.ReportProgress(100, (string)System.Windows.Application.Current.FindResource("STR_UnzipFinish"));
                    }
                    Thread.Sleep(Duration);

                    if (mlf == null)
                    {
                        Logger.WriteToLogFile(info.LogFile, "[Unzip Error] No .mlf file!");
                        return false;
                    }
                    else
                    {
                        // Project, image and device must agree. For example, a project of type 2
                        // with an NK_core .img on a type 2 device passes, but the same image on a
                        // type 1 device is rejected.
                        if (((info.ProjectOSType == 2) && (NKFileType == 2) && (info.DeviceOSType == 2)) ||
                        ((info.ProjectOSType == 1) && (NKFileType == 1) && (info.DeviceOSType == 1)))
                        {
                            //OS type pass
                        }
                        else
                        {
                            Logger.WriteToLogFile(info.LogFile, "[Unzip Error] OS type not match!");
                            return false;
                        }
                    }
                }
                else
                {
                    Logger.WriteToLogFile(info.LogFile, "[Unzip Error] Can't open MD5 file!");
                    return false;
                }
            }
            catch (Exception e)
            {
                // Exceptions from the extraction calls or INIFile are logged and reported as
                // false, which CheckupOSFile turns into -3.
                Logger.WriteToLogFile(info.LogFile, string.Format("[Unzip] {0}", e.Message));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks the version.cip written by the unzip against the project and device. It returns
        /// true only when the OS type prefix matches both and the model field fits the connected
        /// device. A missing, unreadable or empty file gives false.
        /// </summary>
        private bool CheckOSVersion(CopyInfo info, string SourcePath)
        {
            string filePath = SourcePath + "\\version.cip";
            string version = string.Empty;
            if (File.Exists(filePath))
            {
                using (Stream stream = File.Open(filePath, FileMode.Open))
                {
                    if (stream != null)
                    {
                        try
                        {
                            // A read failure is only logged, so version stays empty and the empty
                            // check below returns false.
                            StreamReader reader = new StreamReader(stream);
                            version = reader.ReadToEnd();
                        }
                        catch (Exception e)
                        {
                            Logger.WriteToLogFile(info.LogFile, e.Message);
                        }
                    }
                    else
                    {
                        Logger.WriteToLogFile(info.LogFile, "Read OS version fail!");
                        return false;
                    }
                }

                if (string.IsNullOrEmpty(version))
                {
                    return false;
                }

                Logger.WriteToLogFile(info.LogFile, string.Format("[OS Version] {0}", version));

                int nOSType = 0;
                // The prefix NK-C maps to OS type 2 and NK-M maps to type 1. Any other prefix
                // fails at once without a log line.
                if (version.StartsWith("NK-C"))
                {
                    nOSType = 2;
                }
                else if (version.StartsWith("NK-M"))
                {
                    nOSType = 1;
                }
                else
                {
                    return false;
                }

                if (((info.ProjectOSType == 2) && (nOSType == 2) && (info.DeviceOSType == 2)) ||
                    ((info.ProjectOSType == 1) && (nOSType == 1) && (info.DeviceOSType == 1)))
                {
                    char[] splitter = { '-', '.' };
                    string[] sArry = version.Split(splitter);

                    if (sArry == null)
                    {
                        return false;
                    }

                    // The model comes from the connected device through CYVATRAHelper, not from
                    // info.ProjectModel as in CheckHPVersion. Any model other than 9700 or CP60
                    // fails.
                    switch (this.CYVATRAHelper.GetModelID())
                    {
                        case DeviceModel.TalvaVel_9700:
                            if (sArry[4] == "97")
                            {
                                return true;
                            }
                            break;
                        case DeviceModel.TalvaVel_CP60:
                            if (sArry[4] == "60" || sArry[4] == "HF")
                            {
                                return true;
                            }
                            break;
                        default:
                            return false;
                    }
                }
                else
                {
                    Logger.WriteToLogFile(info.LogFile, "[Unzip Error] OS type not match!");
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Installs OS files from the Temporary folder into \System on the device in two passes.
        /// First each file is copied under an underscore-prefixed name. Then an original is
        /// replaced only where the device copy has the same size as the local file.
        /// </summary>
        private bool DoCopyOSFileToDevice(CopyInfo info, ref double Progress, double Interval, ref Exhibit exhibit)
        {
            string path = "\\System";
            string osPath = this.CYVATRAHelper.GetFolderLocation((int)FileSystem.Temporary, false);
            List<FileCheck> list = new List<FileCheck>();

            var directory = new DirectoryInfo(osPath);
            foreach (var item in directory.GetFiles("*.*"))
            {
                try
                {
                    var obj = new FileCheck();
                    obj.Origin = item.Name;
                    // Dummy is the temporary device name, for example "_nk.bin" for "nk.bin".
                    // FileSize is kept for the size comparison in the second pass.
                    obj.Dummy = "_" + item.Name;
                    obj.FileSize = item.Length;

                    // Progress advances by Interval and ItemNow by one before the copy, so the
                    // display shows the file being copied rather than the one just finished.
                    Progress = Progress + Interval;
                    exhibit.ItemNow += 1;
                    exhibit.Text = string.Format("{0}: {1}", (string)System.Windows.Application.Current.FindResource("STR_Copy"), item.Name);
                    DeployWorker.ReportProgress(Convert.ToInt32(Progress), exhibit);

                    Thread.Sleep(Duration);

                    FileInfo fi = new FileInfo(item.FullName);
                    bool copied;

                    // Files of 50 MB (52,428,800 bytes) or more record their length in RomSize and
                    // pass UpdateDetail as the RAPI status callback for byte-level progress.
                    // Smaller files hide and clear txt_transfer on the UI thread through the
                    // Dispatcher.
                    if (fi.Length >= 50 * 1024 * 1024)
                    {
                        RomSize = fi.Length;
                        copied = this.Mgr.CopyFileToDevice(item.FullName, Path.Combine(path, obj.Dummy), new RAPI.ProcessStatus(this.UpdateDetail));
                    }
                    else
                    {
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            this.txt_transfer.Visibility = Visibility.Collapsed;
                            this.txt_transfer.Text = string.Empty;
                        }));

                        copied = this.Mgr.CopyFileToDevice(item.FullName, Path.Combine(path, obj.Dummy));
                    }

                    // A failed copy ends the installation with false before any original is replaced.
                    if (!copied)
                        return false;

                    list.Add(obj);
                }
                catch (Exception e)
                {
                    // An exception while copying is logged and ends the installation with false.
                    // At that point no original has been replaced yet.
                    Logger.WriteToLogFile(info.LogFile, string.Format("[Copy error] {0}", e.Message));

                    Thread.Sleep(100);
                    return false;
                }
            }

            // Only files whose device size equals the local size replace their original. On a
            // mismatch the underscore copy and the old original both stay, and the method still
            // returns true.
            foreach (var item in list)
            {
                Int64 fileSize = Mgr.GetDeviceFileSize(Path.Combine(path, item.Dummy));

                if (fileSize == item.FileSize)
                {
                    Mgr.DeleteDeviceFile(Path.Combine(path, item.Origin));
                    Mgr.MoveDeviceFile(Path.Combine(path, item.Dummy), Path.Combine(path, item.Origin));
                }
            }

            list.Clear();
            list = null;

            return true;
        }

        /// <summary>
        /// Installs CAB content from the TemporaryCAB folder. Existing files in \CAB\Default are
        /// first moved up to \CAB, the new files are copied, and the moved files are then deleted
        /// from \CAB, except AutoLoader.exe.
        /// </summary>
        private bool DoCopyHFFileToDevice(CopyInfo info, ref double Progress, double Interval, ref Exhibit exhibit)
        {
            string cab = @"\CAB\Default";

            //clean the old file in storage folderer
            FileList fileList = this.Mgr.EnumFiles(cab);
            Thread.Sleep(200);
            if (fileList != null)
            {
                foreach (FileInformation item in fileList)
                {
                    this.Mgr.MoveDeviceFile(cab + "\\" + item.FileName, "\\CAB\\" + item.FileName);
                }
            }


            var directory = new DirectoryInfo(CYVATRAHelper.GetFolderLocation((int)FileSystem.TemporaryCAB, false));
            foreach (var item in directory.GetFiles("*.*"))
            {
                string deviceDestination = string.Empty;
                // The extension is lowercased, so ".EXE" and ".Xml" are routed like their
                // lowercase forms.
                string extension = Path.GetExtension(item.Name).ToLower();

                //Set download file catalog 
                if (string.Compare(extension, ".exe") == 0)
                {
                    // Executables go to \CAB itself. Text and XML files keep their name inside
                    // \CAB\Default.
                    deviceDestination = "\\CAB\\" + item.Name;
                }
                else if (string.Compare(extension, ".txt") == 0 || string.Compare(extension, ".xml") == 0)
                {
                    deviceDestination = cab + "\\" + item.Name;
                }
                else
                {
                    // For any extension other than .exe, .txt or .xml, everything after the last
                    // underscore is replaced with .cab. For example, "Scanner_v2.bin" becomes
                    // \CAB\Default\Scanner.cab. A name with no underscore gets an empty
                    // destination and is not copied, as on a card.
                    int pos = item.Name.LastIndexOf("_");
                    if (pos != -1)
                    {
                        deviceDestination = cab + "\\" + item.Name.Substring(0, pos) + ".cab";
                    }
                    else
                    {
                        deviceDestination = string.Empty;
                    }
                }

                // Progress is reported before the empty-destination check, so a skipped file still
                // advances the count.
                Progress = Progress + Interval;
                exhibit.ItemNow += 1;
                exhibit.Text = string.Format("{0}: {1}", (string)System.Windows.Application.Current.FindResource("STR_Copy"), item.Name);
                DeployWorker.ReportProgress(Convert.ToInt32(Progress), exhibit);

                Thread.Sleep(Duration);

                if (string.IsNullOrEmpty(deviceDestination))
                    continue;

                // A failed copy is retried once after 500 ms, and a failed retry ends the
                // installation with false.
                bool retVal = Mgr.CopyFileToDevice(item.FullName, deviceDestination);
                if (!retVal)
                {
                    Thread.Sleep(500);
                    if (!Mgr.CopyFileToDevice(item.FullName, deviceDestination))
                    {
                        return false;
                    }
                }
            }

            // Removes the files that were moved out of \CAB\Default, keeping AutoLoader.exe. This
            // runs only after every new file has been copied.
            if (fileList != null && fileList.Count != 0)
            {
                foreach (FileInformation item in fileList)
                {
                    if (string.Compare(item.FileName, "AutoLoader.exe") != 0)
                    {

                        this.Mgr.DeleteDeviceFile(Path.Combine("\\CAB\\", item.FileName));
                        System.Threading.Thread.Sleep(Duration);

                     }
                }

            }

                return true;
        }


        /// <summary>
        /// Checks the HP version of an unzipped HF package against the project and device. The
        /// version is read from HPVer.txt or, failing that, from the version element under the HP
        /// root of Version.xml, and the same type-matching rules as for the OS version apply.
        /// </summary>
        private bool CheckHPVersion(CopyInfo info, string SourcePath)
        {
            string filePath = SourcePath + "\\HPVer.txt";
            string version = string.Empty;
            if (File.Exists(filePath))
            {
                using (Stream stream = File.Open(filePath, FileMode.Open))
                {
                    if (stream != null)
                    {
                        try
                        {
                            // A read failure is only logged, so version stays empty and the method
                            // returns false further down.
                            StreamReader reader = new StreamReader(stream);
                            version = reader.ReadToEnd();
                        }
                        catch (Exception e)
                        {
                            Logger.WriteToLogFile(info.LogFile, e.Message);
                        }
                    }
                    else
                    {
                        Logger.WriteToLogFile(info.LogFile, "Read HP version fail!");
                        return false;
                    }
                }
            }
            else
            {
                filePath = SourcePath + "\\Version.xml";
                if (File.Exists(filePath))
                {
                    XmlDocument xdoc = new XmlDocument();
                    // With XmlResolver set to null, no external DTDs or entities are fetched while
                    // the file loads.
                    xdoc.XmlResolver = null;
                    xdoc.Load(filePath);
                    // If the HP root or its version child is missing, the null dereference throws
                    // out of this method, and the exception is not caught here.
                    XmlNode nodeHP = xdoc.SelectSingleNode("HP");
                    version = nodeHP.SelectSingleNode("version").InnerText;
                }
                else
                {
                    Logger.WriteToLogFile(info.LogFile, "Read HP version fail!");
                    return false;
                }
            }

            if (string.IsNullOrEmpty(version))
            {
                return false;
            }

            Logger.WriteToLogFile(info.LogFile, string.Format("[HP Version] {0}", version));

            int nOSType = 0;
            // The prefix HP-C maps to OS type 2 and HP-M maps to type 1. Project, package and
            // device types must then all be equal.
            if (version.StartsWith("HP-C"))
            {
                nOSType = 2;
            }
            else if (version.StartsWith("HP-M"))
            {
                nOSType = 1;
            }
            else
            {
                return false;
            }

            if (((info.ProjectOSType == 2) && (nOSType == 2) && (info.DeviceOSType == 2)) ||
                    ((info.ProjectOSType == 1) && (nOSType == 1) && (info.DeviceOSType == 1)))
            {
                char[] splitter = { '-', '.' };
                string[] sArry = version.Split(splitter);

                if (sArry == null)
                {
                    return false;
                }

                // The model field is field 3, and the choice uses the project model. For example,
                // "HP-C-2.97.0.HF" splits into HP, C, 2, 97, 0, HF, and field 3 is "97". For CP60,
                // field 5 equal to HF, or beginning with N_1, also passes.
                switch (info.ProjectModel)
                {
                    case DeviceModel.TalvaVel_9700:
                        if (sArry[3] == "97")
                        {
                            return true;
                        }
                        break;
                    case DeviceModel.TalvaVel_CP60:
                        if (sArry[3] == "60" || sArry[5] == "HF" || sArry[5].StartsWith("N_1"))
                        {
                            return true;
                        }
                        break;
                    default:
                        return false;
                }
            }
            else
            {
                Logger.WriteToLogFile(info.LogFile, "[Unzip Error] OS type not match!");
                return false;
            }

            return false;
        }

        #endregion


        /// <summary>
        /// Counts the work items for a settings upload. Start at 1 and add 1 for each enabled
        /// section. Installation and transfer sections also add 1 for each listed file that exists
        /// locally. For example, auto installation with three files of which two exist, plus WiFi,
        /// gives 1+1+2+1 = 5.
        /// </summary>
        private int CheckupXmlAndFile(CopyInfo info, Description description)
        {
            int count = 1;

            if (description.AutoInstallation)
            {
                count++;

                InstallationList clist = CYVATRAHelper.GetInstallation();

                foreach (var item in clist)
                {
                    if (File.Exists(item.LocalPath))
                    {
                        count++;
                    }
                    else
                    {
                        // A missing file is not counted. It is recorded in RecordList and logged,
                        // and counting continues, so the total covers only files that can be
                        // copied.
                        RecordList.Add(new ErrorItem { File = item.Filename, Reason = (string)System.Windows.Application.Current.FindResource("MSG_FileDamaged") });
                        Logger.WriteToLogFile(info.LogFile, string.Format("[File Not Exist] {0}", item.LocalPath));
                    }
                }
            }
            if (description.FileTransfer)
            {
                count++;

                TransferList tlist = CYVATRAHelper.GetFileTransfer();

                foreach (var item in tlist)
                {
                    if (File.Exists(item.LocalPath))
                    {
                        count++;
                    }
                    else
                    {
                        RecordList.Add(new ErrorItem { File = item.Filename, Reason = (string)System.Windows.Application.Current.FindResource("MSG_FileDamaged") });
                        Logger.WriteToLogFile(info.LogFile, string.Format("[File Not Exist] {0}", item.LocalPath));
                    }
                }
            }
            if (description.AutoRun)
            {
                count++;
            }
            if (description.ComPort)
            {
                count++;
            }
            if (description.BarcodeReader)
            {
                count++;
            }
            if (description.RFIDReader)
            {
                count++;
            }
            if (description.ButtonAssignment)
            {
                count++;
            }
            if (description.WiFi)
            {
                count++;
            }
            if (description.Wireless)
            {
                count++;
            }
            if (description.CellularData)
            {
                count++;
            }
            if (description.Network)
            {
                count++;
            }
            if (description.Setting)
            {
                count++;
            }

            return count;
        }

        /// <summary>
        /// Unzips and checks an OS package and returns how many items it adds. A null, empty or
        /// missing path gives -1, a failed unzip -2 and a failed check -3. Models not listed here
        /// give 0.
        /// </summary>
        private int CheckupOSFile(CopyInfo info, string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return -1;
            }

            if (!File.Exists(path))
            {
                return -1;
            }

            int count = 0;

            switch (info.ProjectModel)
            {
                case DeviceModel.TalvaVel_9700:
                case DeviceModel.TalvaVel_CP60:
                    // The true argument to GetFolderLocation differs from the false used elsewhere
                    // for folder lookups. The unzip itself deletes and refills the folder.
                    string osPath = this.CYVATRAHelper.GetFolderLocation((int)FileSystem.Temporary, true);

                    // For 9700 and CP60 the count is the number of archive entries. That count is
                    // replaced by -3 when the version check fails, unless info.SkipCheckup is set.
                    count += this.DoUnzipProcess(path, osPath);
                    if (count < 0)
                    {
                        return -2;
                    }

                    if (!info.SkipCheckup && !this.CheckOSVersion(info, osPath))
                    {
                        count = -3;
                    }

                    break;

                // CP55 images are unpacked and checked only when the check is not skipped. Either
                // way a successful result counts as 2 items.
                case DeviceModel.TalvaVel_CP55:
                    if (!info.SkipCheckup)
                    {
                        if (!this.DoUnzipOMAP(info, path))
                        {
                            count = -3;
                        }
                        else
                        {
                            count = 2;
                        }
                    }
                    else
                    {
                        count = 2;
                    }

                    break;
            }

            return count;
        }

        /// <summary>
        /// Same pattern for HF packages, with its own failure codes: -4 for a missing path, -5 for
        /// a failed unzip and -6 for a failed version check. Only 9700 and CP60 are unpacked, and
        /// any other model returns 0.
        /// </summary>
        private int CheckupHPFile(CopyInfo info, string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return -4;
            }

            if (!File.Exists(path))
            {
                return -4;
            }

            int count = 0;

            switch (info.ProjectModel)
            {
                case DeviceModel.TalvaVel_9700:
                case DeviceModel.TalvaVel_CP60:
                    // HF packages go to the TemporaryHF folder, separate from the OS folder, so
                    // both can be unpacked in one upload without deleting each other's files.
                    string osPath = this.CYVATRAHelper.GetFolderLocation((int)FileSystem.TemporaryHF, true);

                    count += this.DoUnzipProcess(path, osPath);
                    if (count < 0)
                    {
                        return -5;
                    }

                    if (!info.SkipCheckup && !this.CheckHPVersion(info, osPath))
                    {
                        count = -6;
                    }

                    break;
            }

            return count;
        }
        #endregion  //Upload
    }
}
