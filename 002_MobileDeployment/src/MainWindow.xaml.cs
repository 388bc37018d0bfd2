/*
 * Drives the main window of a tool that prepares and deploys a project to a handheld device. The
 * constructor points the shared Global helper's device and temporary root folders at local
 * storage, gives the USB connector to the shared ConnectManager, then builds the controls. After
 * the first render, an optional wizard sends the user to a new project, to a background load of a
 * project from a source folder into a destination folder, or straight to OpenPocess. When a
 * password is set, each click handler is guarded by a SecurityWindow for its own ProtectedItem
 * flag, and file choices are limited by extension, which for the OS image depends on the device
 * model. The helper's ProjectChanged flag decides whether new or open first asks to save, and
 * saving runs on a BackgroundWorker after PreCheck and CopyArgument.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Deployment.Application;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;

using Ionic.Zip;

using MobileDeployment.Helper;
using MobileDeployment.Helper.File;


namespace MobileDeployment
{
    /// <summary>
    /// Main.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// -----------------------
        /// TAG
        /// -----------------------
        /// 預設輸出頭來識別程式輸出
        /// </summary>
        private const string TAG = "CYVATRA";
        /// <summary>
        /// 解鎖密碼
        /// </summary>
        private const string UNLOCK_PASSWORD = "UNLOCK_PASSWORD_PLACEHOLDER";
        /// <summary>
        /// AppLock語系檔
        /// </summary>
        private const string APPLOCK_LANGUAGE = "language.cyvatra";
        /// <summary>
        /// 連接管理者
        /// </summary>
        private ConnectManager Mgr = ConnectManager.getInstance();
        /// <summary>
        /// 系統管理者
        /// </summary>
        private Global CYVATRAHelper = Global.getInstance();
        /// <summary>
        /// 桌面背景執行程序: 載入工作檔
        /// </summary>
        private BackgroundWorker LoadWorker;
        /// <summary>
        /// 桌面背景執行程序: 建立工作檔
        /// </summary>
        private BackgroundWorker SaveWorker;
        /// <summary>
        /// 桌面背景執行程序: 複製檔案到暫存區
        /// </summary>
        private BackgroundWorker CopyWorker;
        /// <summary>
        /// 桌面背景執行程序: 派送檔案到手持裝置
        /// </summary>
        private BackgroundWorker DeployWorker;
        /// <summary>
        /// 複製檔案後覆值資訊
        /// </summary>
        private MobileDeployment.Helper.File.CopyInfo Information;

        /// <summary>
        /// 記錄開啟檔案路徑
        /// </summary>
        private string OpenPath = string.Empty;
        /// <summary>
        /// 快速產生選單
        /// </summary>
        private WizardWindow wizard;
        /// <summary>
        /// USB連接器
        /// </summary>
        private USBConnector usb;
        /// <summary>
        /// 自動退出
        /// </summary>
        private bool AutoExit;

        /// <summary>
        /// Set from App.GetWdsPath in the constructor; a null or empty value collapses btn_wmds and
        /// widens lbl_interval.
        /// </summary>
        private string WmdsPath;

        private List<ErrorItem> RecordList = new List<ErrorItem>();

        private bool UpdateCheckboxFlag = true;
        
        #region 函式庫宣告
        /// <summary>
        /// Paths go in as byte arrays, so CharSet does no string conversion on them and the caller
        /// picks the byte encoding; the int result can be compared with the negative OS_ and HP_
        /// codes below.
        /// </summary>
        [DllImport("UncompressNB0.dll", EntryPoint = "Uncompress",
         CharSet = CharSet.Auto)]
        public static extern int Uncompress(byte[] SourceFilePath, byte[] DestinationPath);

        /// <summary>
        /// Same byte-array path convention as Uncompress, but it returns only a bool.
        /// </summary>
        [DllImport("UncompressNB0.dll", EntryPoint = "CheckMD5",
         CharSet = CharSet.Auto)]
        public static extern bool CheckMD5(byte[] SourceFilePath, byte[] DestinationPath);

        /// <summary>
        /// Takes only the source path as a byte array and returns an int.
        /// </summary>
        [DllImport("UncompressNB0.dll", EntryPoint = "GetCount",
         CharSet = CharSet.Auto)]
        public static extern int GetCount(byte[] SourceFilePath);

        /// <summary>
        /// Takes an int index along with the source, destination and filename buffers, all passed
        /// as byte arrays.
        /// </summary>
        [DllImport("UncompressNB0.dll", EntryPoint = "Extract",
         CharSet = CharSet.Auto)]
        public static extern int Extract(byte[] SourceFilePath,int index, byte[] DestinationPath,byte[] filename);
        #endregion

        /// <summary>
        /// Uncompress過程中，物件資訊不存在
        /// </summary>
        private const int OS_NOT_EXIST = -1;
        /// <summary>
        /// Uncompress過程中，解壓縮失敗
        /// </summary>
        private const int OS_UNZIP_INCORRECT = -2;
        /// <summary>
        /// Uncompress過程中，進階檢驗，無法通過驗證
        /// </summary>
        private const int OS_FORMAT_INCORRECT = -3;
        /// <summary>
        /// Uncompress過程中，物件資訊不存在
        /// </summary>
        private const int HP_NOT_EXIST = -4;
        /// <summary>
        /// Uncompress過程中，解壓縮失敗
        /// </summary>
        private const int HP_UNZIP_INCORRECT = -5;
        /// <summary>
        /// Uncompress過程中，進階檢驗，無法通過驗證
        /// </summary>
        private const int HP_FORMAT_INCORRECT = -6;

        /// <summary>
        /// 要儲存到本機端
        /// </summary>
        private const int LOCATION_ME = 0;
        /// <summary>
        /// 要儲存到SD卡
        /// </summary>
        private const int LOCATION_SD = 1;
        /// <summary>
        /// 資料夾路徑(AutoInstallation)
        /// </summary>
        public const string ZIP_STORAGE_PATH1 = @"\AutoInstallation";
        /// <summary>
        /// 資料夾路徑(FileTransfer)
        /// </summary>
        public const string ZIP_STORAGE_PATH2 = @"\FileTransfer";
        /// <summary>
        /// 資料夾路徑(CYVATRA)
        /// </summary>
        public const string SD_STORAGE_PATH1 = @"\CYVATRA";
        /// <summary>
        /// 資料夾路徑(Settings)
        /// </summary>
        public const string SD_STORAGE_PATH2 = @"\CYVATRA\Settings";
        /// <summary>
        /// 資料夾路徑(AppInfo)
        /// </summary>
        public const string SD_STORAGE_PATH3 = @"\CYVATRA\AppInfo";
        /// <summary>
        /// 資料夾路徑(AppIcon)
        /// </summary>
        public const string SD_STORAGE_PATH4 = @"\CYVATRA\AppInfo\icon";
        /// <summary>
        /// 資料夾路徑(Program)
        /// </summary>
        public const string SD_STORAGE_PATH5 = @"\CYVATRA\Program";
        /// <summary>
        /// 資料夾路徑(EXEIcon)
        /// </summary>
        public const string SD_STORAGE_PATH6 = @"\CYVATRA\Program\icon";
        /// <summary>
        /// 資料夾路徑(OEM)
        /// </summary>
        public const string SD_STORAGE_PATH7 = @"\OEM";
        /// <summary>
        /// 資料夾路徑(File)
        /// </summary>
        public const string SD_STORAGE_PATH8 = @"\OEM\File";

        /// <summary>
        /// Consecutive powers of two from 1 to 4096, so each one is a single bit; thirteen flags
        /// fit in the low 13 bits of one int and can be ORed together and tested with &amp;, e.g.
        /// Option1 | Option3 = 5.
        /// </summary>
        private const int Option1 = 1;
        private const int Option2 = 2;
        private const int Option3 = 4;
        private const int Option4 = 8;
        private const int Option5 = 16;
        private const int Option6 = 32;
        private const int Option7 = 64;
        private const int Option8 = 128;
        private const int Option9 = 256;
        private const int Option10 = 512;
        private const int Option11 = 1024;
        private const int Option12 = 2048;
        private const int Option13 = 4096;

        /// <summary>
        /// Starts at zero; a long rather than an int, so sizes above 2 GB fit.
        /// </summary>
        private long RomSize = 0;
        /// <summary>
        /// 紀錄刪除檔案的mask
        /// </summary>
        private int mask = 0;
        private const int Duration = 50;
        /// <summary>
        /// The root folders are set before any connector exists, and the connect and disconnect
        /// delegates are assigned before Mgr.Initial receives the connector, so they are already in
        /// place when the manager takes it. Thread.Sleep then blocks the UI thread for one second
        /// before the controls are built.
        /// </summary>
        public MainWindow()
        {
            // Windows XP reports version 5.1; on it the device root goes under the configured
            // stored path plus "\Temporary" instead of the roaming application data folder plus
            // "\CYVATRA".
            Version osv = System.Environment.OSVersion.Version;
            if ((osv.Major == 5) && (osv.Minor == 1))
                CYVATRAHelper.SetRootFolder((int)eFileLocationID.EndDevice,
                MobileDeployment.Properties.Settings.Default.StoredPath + @"\Temporary");
            else
                CYVATRAHelper.SetRootFolder((int)eFileLocationID.EndDevice,
                        Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + SD_STORAGE_PATH1);

            // The temporary root is the configured stored path itself; on Windows XP the device
            // root above is the "\Temporary" subfolder of this same path.
            CYVATRAHelper.SetRootFolder((int)eFileLocationID.Temporary,
                    MobileDeployment.Properties.Settings.Default.StoredPath);

            usb = new USBConnector();
            usb.ConnectDelegate = new Connector.ConnectorCallBack(ActiveSync_connect);
            usb.DisconnectDelegate = new Connector.ConnectorCallBack(ActiveSync_Disconnect);
            Mgr.Initial(usb);
            Thread.Sleep(1000);

            // InitializeComponent creates the named controls, so it must run before AttachEvents
            // and before txt_os, btn_wmds or lbl_interval are used.
            InitializeComponent();
            AttachEvents();
            //adjust display language.
            this.txt_os.DataContext = new Dynamic()
            {
                Display = (string)Application.Current.FindResource("STR_OSEnterReminder")
            };

            // The label takes the space of the hidden button: 398 wide without btn_wmds and 350
            // with it, a difference of 48.
            WmdsPath = App.GetWdsPath();
            if (string.IsNullOrEmpty(WmdsPath))
            {
                this.btn_wmds.Visibility = System.Windows.Visibility.Collapsed;
                this.lbl_interval.Width = 398;
            }
            else
            {
                this.btn_wmds.Visibility = System.Windows.Visibility.Visible;
                this.lbl_interval.Width = 350;
            }
        }
        /// <summary>
        /// 啟動畫面轉置
        /// </summary>
        /// <param name="e"></param>
        protected override void OnContentRendered(EventArgs e)
        {
            // Runs once the window has been rendered, so its Top, Left, Width and Height are
            // known. The wizard is centred on it, e.g. Top 100, Height 600 and a wizard Height of
            // 300 give a wizard Top of 100 + (600 - 300) / 2 = 250. If QuickMenu is off or the
            // wizard is cancelled, ShowPortionControl shows the reduced layout.
            if (MobileDeployment.Properties.Settings.Default.QuickMenu)
            {
                wizard = new WizardWindow();
                wizard.Top = this.Top + (this.Height - wizard.Height) / 2;
                wizard.Left = this.Left + (this.Width - wizard.Width) / 2;
                bool? result = wizard.ShowDialog();
                if (result.HasValue && result.Value)
                {
                    // A Type outside 0 to 3 matches no case, so nothing further happens and the
                    // controls keep their state.
                    switch (wizard.Type)
                    {
                        //直接進入代表secure disc
                        case 0:
                            break;
                        //如果無工作檔產出，則自動產生一份
                        case 1:
                            // The null sender tells btn_new_Click it was called from here, so
                            // cancelling NewWindow still calls ShowPortionControl.
                            btn_new_Click(null, null);
                            break;
                        //開啟議定目錄中的工作檔
                        case 2:
                            // On failure this returns before any worker is created and before
                            // base.OnContentRendered runs.
                            if (!CheckSDFolderExist(wizard.DestinationPath))
                            {
                                MessageBox.Show(this, (string)App.Current.FindResource("MSG_SDError"),
                                    (string)Application.Current.FindResource("STR_AppName"),
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Hand,
                                    MessageBoxResult.OK);
                                return;
                            }

                            // The progress area is shown before the worker starts, so
                            // background_ProgressChanged has somewhere to report to.
                            AppearProgressArea();

                            // Reports progress but cannot be cancelled; when it finishes,
                            // background_RunOpenCompleted receives its result.
                            LoadWorker = new BackgroundWorker();
                            LoadWorker.WorkerReportsProgress = true;
                            LoadWorker.WorkerSupportsCancellation = false;
                            LoadWorker.DoWork += new DoWorkEventHandler(background_DoOpenWork);
                            LoadWorker.ProgressChanged += new ProgressChangedEventHandler(background_ProgressChanged);
                            LoadWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(background_RunOpenCompleted);

                            // Only created and wired up here; nothing in this method starts it,
                            // since RunWorkerAsync is called only on LoadWorker.
                            CopyWorker = new BackgroundWorker();
                            CopyWorker.WorkerReportsProgress = true;
                            CopyWorker.WorkerSupportsCancellation = false;
                            CopyWorker.DoWork += new DoWorkEventHandler(background_DoCopyWork);
                            CopyWorker.ProgressChanged += new ProgressChangedEventHandler(background_ProgressChanged);
                            CopyWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(background_RunCopyCompleted);

                            // The log file sits beside the opened project and is named per day,
                            // e.g. CYVATRA_20240131.log, so runs on the same day append to one file.
                            CYVATRAHelper.LogFile = System.IO.Path.Combine(wizard.SourcePath,
                                       string.Format("CYVATRA_{0}.log", DateTime.Now.ToString("yyyyMMdd")));

                            // Makes the USB connector write to the same dated log file as the
                            // helper.
                            usb.SetLogFilePath(CYVATRAHelper.LogFile);

                            // Fills the class field rather than a local variable; both OpenPath
                            // and SourcePath take the wizard's source path, and the whole object
                            // becomes the DoWork argument of LoadWorker.
                            Information = new MobileDeployment.Helper.File.CopyInfo();
                            Information.OpenPath = wizard.SourcePath;
                            Information.SourcePath = wizard.SourcePath;
                            Information.DestinationPath = wizard.DestinationPath;
                            Information.LogFile = CYVATRAHelper.LogFile;

                            LoadWorker.RunWorkerAsync(Information);
                            break;
                        //轉置到engineer mode模式
                        case 3:
                            // OnContentRendered already runs on the UI thread, so
                            // Dispatcher.Invoke runs the delegate at once and returns when
                            // OpenPocess has finished.
                            this.Dispatcher.Invoke(new Action(delegate
                            {
                                OpenPocess(wizard.SourcePath);
                            }));
                            break;
                    }
                }
                else
                    ShowPortionControl();

            }
            else
                ShowPortionControl();

            // Called only after the wizard has closed and its choice has been acted on; the
            // SD-folder error path returns before reaching it.
            base.OnContentRendered(e);
        }
        #region UI click event
        /// <summary>
        /// 選擇要燒錄OS檔
        /// </summary>
        private void btn_os_Click(object sender, RoutedEventArgs e)
        {
            // The SecurityWindow appears only when a password is set and ProtectedItem4 is true. A
            // false or null dialog result, such as a closed window, ends the handler before the
            // file dialog opens. The other pick, new and open handlers follow the same pattern
            // with their own item.
            if (MobileDeployment.Properties.Settings.Default.IsHasPassword)
                if (MobileDeployment.Properties.Settings.Default.ProtectedItem4)
                {
                    SecurityWindow sw = new SecurityWindow();
                    sw.Owner = this;
                    bool? result = sw.ShowDialog();
                    if (!result.HasValue || !result.Value)
                        return;
                }

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.AddExtension = true;
            dlg.CheckFileExists = true;
            // Opens the dialog on the current text so the user starts from the file already
            // chosen.
            dlg.FileName = this.txt_os.Text;

            // CP60 and 9700 take .clp images and every other model takes .nb0, the same rule
            // txt_os_PreviewDragEnter enforces for dropped files.
            if ((this.CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_CP60) || 
                (this.CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_9700))
                dlg.Filter = "CLP file|*.clp";
            else
                dlg.Filter = "NB0 file|*.nb0";

            bool? result2 = dlg.ShowDialog();
            // GetValueOrDefault is true only when a value is present and true, so the text box
            // changes only when the user confirms a file.
            if (result2.GetValueOrDefault() &&
                result2.HasValue)
                this.txt_os.Text = dlg.FileName;
        }
        /// <summary>
        /// 選擇要儲存的分割檔
        /// </summary>
        private void btn_partition_Click(object sender, RoutedEventArgs e)
        {
            // Guarded by ProtectedItem5, and only .clh files can be chosen.
            if (MobileDeployment.Properties.Settings.Default.IsHasPassword)
                if (MobileDeployment.Properties.Settings.Default.ProtectedItem5)
                {
                    SecurityWindow sw = new SecurityWindow();
                    sw.Owner = this;
                    bool? result = sw.ShowDialog();
                    if (!result.HasValue || !result.Value)
                        return;
                }

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.AddExtension = true;
            dlg.CheckFileExists = true;
            dlg.Filter = "CLH file|*.clh";
            dlg.FileName = this.txt_partition.Text;

            bool? result2 = dlg.ShowDialog();
            if (result2.GetValueOrDefault() &&
                result2.HasValue)
                this.txt_partition.Text = dlg.FileName;
        }
        /// <summary>
        /// 選擇要儲存的開機檔
        /// </summary>
        private void btn_splash_Click(object sender, RoutedEventArgs e)
        {
            // Guarded by ProtectedItem6, and only .bmp files can be chosen.
            if (MobileDeployment.Properties.Settings.Default.IsHasPassword)
                if (MobileDeployment.Properties.Settings.Default.ProtectedItem6)
                {
                    SecurityWindow sw = new SecurityWindow();
                    sw.Owner = this;
                    bool? result = sw.ShowDialog();
                    if (!result.HasValue || !result.Value)
                        return;
                }

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.AddExtension = true;
            dlg.CheckFileExists = true;
            dlg.Filter = "BMP file|*.bmp";
            dlg.FileName = this.txt_splash.Text;

            bool? result2 = dlg.ShowDialog();
            if (result2.GetValueOrDefault() && result2.HasValue)
                this.txt_splash.Text = dlg.FileName;
        }
        /// <summary>
        /// 輸入框接收拖曳檔案
        /// </summary>
        private void txt_PreviewDrop(object sender, System.Windows.DragEventArgs e)
        {
            // Only the first dropped path is used. Data that is not a string array, or an empty
            // array, leaves the text box untouched.
            object obj = e.Data.GetData(DataFormats.FileDrop);
            if (!(obj is string[]) || ((string[])obj).Length == 0)
                return;
            TextBox tb = sender as TextBox;
            if (tb != null)
            {
                // With no password every text box gets the path. With a password, only txt_os,
                // txt_partition and txt_splash are handled, by exact name, and any other text box
                // gets nothing.
                if (!MobileDeployment.Properties.Settings.Default.IsHasPassword)
                    tb.Text = string.Format("{0}", ((string[])obj)[0]);
                else
                {
                    // Each name is gated by the same ProtectedItem as its browse button: 4 for the
                    // OS image, 5 for the partition file and 6 for the splash file.
                    if (string.Compare(tb.Name, "txt_os") == 0)
                        if (MobileDeployment.Properties.Settings.Default.ProtectedItem4)
                        {
                            SecurityWindow sw = new SecurityWindow();
                            sw.Owner = this;
                            bool? result = sw.ShowDialog();
                            if (result.HasValue && result.Value)
                                tb.Text = string.Format("{0}", ((string[])obj)[0]);
                        }
                        else
                            tb.Text = string.Format("{0}", ((string[])obj)[0]);
                    else if (string.Compare(tb.Name, "txt_partition") == 0)
                        if (MobileDeployment.Properties.Settings.Default.ProtectedItem5)
                        {
                            SecurityWindow sw = new SecurityWindow();
                            sw.Owner = this;
                            bool? result = sw.ShowDialog();
                            if (result.HasValue && result.Value)
                                tb.Text = string.Format("{0}", ((string[])obj)[0]);
                        }
                        else
                            tb.Text = string.Format("{0}", ((string[])obj)[0]);
                    else if (string.Compare(tb.Name, "txt_splash") == 0)
                        if (MobileDeployment.Properties.Settings.Default.ProtectedItem6)
                        {
                            SecurityWindow sw = new SecurityWindow();
                            sw.Owner = this;
                            bool? result = sw.ShowDialog();
                            if (result.HasValue && result.Value)
                                tb.Text = string.Format("{0}", ((string[])obj)[0]);
                        }
                        else
                            tb.Text = string.Format("{0}", ((string[])obj)[0]);
                }
            }
        }
        /// <summary>
        /// Allows the drop only if every dropped path is an existing file with the model's
        /// extension; a folder fails File.Exists. The comparison is case-sensitive, so "IMAGE.NB0"
        /// is refused. Handled is set so the TextBox's own drag handling does not replace the
        /// effect chosen here.
        /// </summary>
        private void txt_os_PreviewDragEnter(object sender, System.Windows.DragEventArgs e)
        {
            bool IsAllow = true;
            if (e.Data.GetDataPresent(DataFormats.FileDrop, true) == true)
            {
                string[] fileName = (string[])e.Data.GetData(DataFormats.FileDrop, true);
                foreach (string filePath in fileName)
                {
                    //不是檔案
                    if (!System.IO.File.Exists(filePath))
                    {
                        IsAllow = false;
                        break;
                    }
                    FileInfo info = new FileInfo(filePath);

                    if ((this.CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_CP60) ||
                        (this.CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_9700))
                    {
                        if (info.Extension != ".clp")
                        {
                            IsAllow = false;
                            break;
                        }
                    }
                    else
                    {
                        if (info.Extension != ".nb0")
                        {
                            IsAllow = false;
                            break;
                        }
                    }
                }
            }
            if (IsAllow)
                e.Effects = System.Windows.DragDropEffects.All;
            else
                e.Effects = System.Windows.DragDropEffects.None;

            e.Handled = true;
        }
        /// <summary>
        /// Same rule as the OS drop, but the extension must be exactly ".clh" for every model.
        /// </summary>
        private void txt_partition_PreviewDragOver(object sender, System.Windows.DragEventArgs e)
        {
            bool IsAllow = true;
            if (e.Data.GetDataPresent(DataFormats.FileDrop, true) == true)
            {
                string[] fileName = (string[])e.Data.GetData(DataFormats.FileDrop, true);
                foreach (string filePath in fileName)
                {
                    //不是檔案
                    if (!System.IO.File.Exists(filePath))
                    {
                        IsAllow = false;
                        break;
                    }
                    FileInfo info = new FileInfo(filePath);
                    //不是副檔名為.clh
                    if (info.Extension != ".clh")
                    {
                        IsAllow = false;
                        break;
                    }
                }
            }
            if (IsAllow)
                e.Effects = System.Windows.DragDropEffects.All;
            else
                e.Effects = System.Windows.DragDropEffects.None;

            e.Handled = true;
        }
        /// <summary>
        /// Accepts ".bmp" or ".BMP" but no other casing, and the loop breaks on the first path
        /// either way, so only the first dropped file decides.
        /// </summary>
        private void txt_splash_PreviewDragOver(object sender, System.Windows.DragEventArgs e)
        {
            bool IsAllow = true;
            if (e.Data.GetDataPresent(DataFormats.FileDrop, true) == true)
            {
                string[] fileName = (string[])e.Data.GetData(DataFormats.FileDrop, true);
                foreach (string filePath in fileName)
                {
                    //不是檔案
                    if (!System.IO.File.Exists(filePath))
                    {
                        IsAllow = false;
                        break;
                    }
                    FileInfo info = new FileInfo(filePath);
                    //不是副檔名為.bmp
                    if (info.Extension != ".bmp" && info.Extension != ".BMP")
                    {
                        IsAllow = false;
                        break;
                    }
                    else
                    {
                        IsAllow = true;
                        break;
                    }
                }
            }
            if (IsAllow)
                e.Effects = System.Windows.DragDropEffects.All;
            else
                e.Effects = System.Windows.DragDropEffects.None;

            e.Handled = true;
        }
        /// <summary>
        /// 開啟新檔
        /// </summary>
        private void btn_new_Click(object sender, RoutedEventArgs e)
        {
            // Guarded by ProtectedItem1 before NewWindow opens.
            if (MobileDeployment.Properties.Settings.Default.IsHasPassword)
                if (MobileDeployment.Properties.Settings.Default.ProtectedItem1)
                {
                    SecurityWindow sw = new SecurityWindow();
                    sw.Owner = this;
                    bool? result = sw.ShowDialog();
                    if (!result.HasValue || !result.Value)
                        return;
                }

            var dlg = new NewWindow();
            dlg.Owner = this;
            bool? result2 = dlg.ShowDialog();

            // If the project has unsaved changes, No discards them and creates the new project at
            // once. Yes calls btn_save_Click, and this handler does not call CreateProject on that
            // path.
            if (result2.HasValue && result2.Value)
            {
                //工作檔有被修正過
                if (CYVATRAHelper.ProjectChanged)
                {
                    MessageBoxResult result3 = MessageBox.Show(this, (string)Application.Current.FindResource("MSG_SaveReminder"),
                        (string)Application.Current.FindResource("STR_AppName"),
                        MessageBoxButton.YesNo,
                        MessageBoxImage.Question,
                        MessageBoxResult.Yes);

                    if (result3 == MessageBoxResult.No)
                        CreateProject();
                    else
                        btn_save_Click(null, null);
                }
                else
                    CreateProject();
            }
            else
            {
                //當此方法是在OnContentRendered中被呼叫執行，則要重置預設畫面
                if (sender == null)
                    ShowPortionControl();
            }
            dlg = null;
        }
        /// <summary>
        /// 新建一份工作檔
        /// </summary>
        private void CreateProject()
        {
            //一切就緒
            CYVATRAHelper.Release();
            // Release comes before InitialModule so the new module starts from an empty state. The
            // connector's log path is read only afterwards, so it gets the log file of the fresh
            // module.
            CYVATRAHelper.InitialModule();
            usb.SetLogFilePath(CYVATRAHelper.LogFile);

            LoadDataToControl();
            ShowAllControl();
            // LoadDataToControl has just set this box from the description's UpdateConfiguration,
            // and this line turns it off for every new project.
            chk_config.IsChecked = false;

            // Cleared again after the checkbox reset above, so the new project starts with no
            // pending changes.
            CYVATRAHelper.ProjectChanged = false;
        }
        /// <summary>
        /// 將資料顯示在介面上
        /// </summary>
        private void LoadDataToControl()
        {
            //接下來把值設入到控制項中
            Description ds = CYVATRAHelper.GetDescribe();

            // 9200 and CP55 cannot take partition or splash files, so those rows are emptied,
            // unchecked and disabled, and a different OS reminder is shown. CP60 and 9700 enable
            // both rows and load their paths and flags from the description. Any other model
            // matches no case and leaves those rows as they were.
            DeviceModel dm = CYVATRAHelper.GetModelID();
            switch (dm)
            {
                case DeviceModel.TalvaVel_9200:
                case DeviceModel.TalvaVel_CP55:
                    this.txt_os.DataContext = null;
                    this.txt_os.DataContext = new Dynamic()
                    {
                        Display = (string)Application.Current.FindResource("STR_OSEnterReminder2")
                    };

                    this.txt_partition.Text = this.txt_splash.Text = string.Empty;

                    this.chk_partition.IsChecked = this.chk_partition.IsEnabled = this.txt_partition.IsEnabled = this.btn_partition.IsEnabled = false;
                    this.chk_splash.IsChecked = this.chk_splash.IsEnabled = this.txt_splash.IsEnabled = this.btn_splash.IsEnabled = false;
                    break;
                case DeviceModel.TalvaVel_CP60:
                case DeviceModel.TalvaVel_9700:
                    this.txt_os.DataContext = null;
                    this.txt_os.DataContext = new Dynamic()
                    {
                        Display = (string)Application.Current.FindResource("STR_OSEnterReminder")
                    };

                    this.chk_partition.IsEnabled = this.txt_partition.IsEnabled = this.btn_partition.IsEnabled = true;
                    this.chk_splash.IsEnabled = this.txt_splash.IsEnabled = this.btn_splash.IsEnabled = true;

                    if (!string.IsNullOrEmpty(ds.PartitionPath))
                        this.txt_partition.Text = ds.PartitionPath;
                    else
                        this.txt_partition.Text = string.Empty;

                    this.chk_partition.IsChecked = ds.UpdatePartition;

                    if (!string.IsNullOrEmpty(ds.SplashPath))
                        this.txt_splash.Text = ds.SplashPath;
                    else
                        this.txt_splash.Text = string.Empty;

                    this.chk_splash.IsChecked = ds.UpdateSplash;
                    break;
            }

            // The OS row is enabled for every model, unlike the partition and splash rows.
            this.chk_os.IsEnabled = this.txt_os.IsEnabled = this.btn_os.IsEnabled = true;

            if (!string.IsNullOrEmpty(ds.OSPath))
                this.txt_os.Text = ds.OSPath;
            else
                this.txt_os.Text = string.Empty;

            this.chk_os.IsChecked = ds.UpdateOS;

            this.chk_config.IsChecked = ds.UpdateConfiguration;
            this.chk_install.IsChecked = ds.AutoInstallation;
            this.chk_transfer.IsChecked = ds.FileTransfer;
            this.chk_run.IsChecked = ds.AutoRun;
            this.chk_comport.IsChecked = ds.ComPort;
            this.chk_reboot.IsChecked = ds.Reboot;
            this.chk_time.IsChecked = ds.TimeSync;

            // A ReaderID of exactly 99 disables and unchecks the barcode box; any other value
            // loads BarcodeReader. KeypadType uses the same 99 test for the button box below.
            if (ds.ReaderID != 99)
            {
                this.chk_barcode.IsChecked = ds.BarcodeReader;
                this.chk_barcode.IsEnabled = true;
            }
            else
            {
                this.chk_barcode.IsChecked = false;
                this.chk_barcode.IsEnabled = false;
            }

            if (ds.KeypadType != 99)
            {
                this.chk_button.IsChecked = ds.ButtonAssignment;
                this.chk_button.IsEnabled = true;
            }
            else
            {
                this.chk_button.IsChecked = false;
                this.chk_button.IsEnabled = false;
            }

            if (ds.IsExistRFID)
            {
                this.chk_rfid.IsChecked = ds.RFIDReader;
                this.chk_rfid.IsEnabled = true;
            }
            else
            {
                this.chk_rfid.IsChecked = false;
                this.chk_rfid.IsEnabled = false;
            }

            this.chk_wifi.IsChecked = ds.WiFi;
            this.chk_wireless.IsChecked = ds.Wireless;
            // The 9700 always gets cellular unchecked and disabled; every other model enables it
            // and loads CellularData.
            if (CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_9700)
                this.chk_cellular.IsChecked = this.chk_cellular.IsEnabled = false;
            else
            {
                this.chk_cellular.IsEnabled = true;
                this.chk_cellular.IsChecked = ds.CellularData;
            }
            this.chk_terminal.IsChecked = ds.Telnet;
            this.chk_applock.IsChecked = ds.AppLock;

            //當Telnet and AppLock打勾時，則File Transfer Function不可勾選
            if (this.chk_terminal.IsChecked == true || this.chk_applock.IsChecked == true)
                this.chk_transfer.IsEnabled = false;
            else
            {
                // Reached only when neither Telnet nor AppLock is ticked. A null reader leaves
                // file transfer enabled.
                var reader = CYVATRAHelper.GetReader();
                if (reader != null)
                {
                    //當為掃描啟動Ic Reader執行檔時，則File Transfer Function不可勾選
                    if (!string.IsNullOrEmpty(reader.mNotification.WavPath) && this.chk_barcode.IsChecked == true)
                        this.chk_transfer.IsEnabled = false;
                    else
                        this.chk_transfer.IsEnabled = true;
                }
                else
                    this.chk_transfer.IsEnabled = true;
            }
            this.chk_settings.IsChecked = ds.Setting;
            // The window title shows the project name from the description.
            this.Title = ds.ProjectName;

            // Clears the flag after every control has been filled, so loading alone does not count
            // as a change.
            this.CYVATRAHelper.ProjectChanged = false;
        }
        /// <summary>
        /// 開啟舊檔
        /// </summary>
        private void btn_open_Click(object sender, RoutedEventArgs e)
        {
            // Guarded by ProtectedItem2; displayType is set to 0 before the OpenWindow is shown.
            if (MobileDeployment.Properties.Settings.Default.IsHasPassword)
                if (MobileDeployment.Properties.Settings.Default.ProtectedItem2)
                {
                    SecurityWindow sw = new SecurityWindow();
                    sw.Owner = this;
                    bool? result = sw.ShowDialog();
                    if (!result.HasValue || !result.Value)
                        return;
                }

            var dlg = new OpenWindow();
            dlg.displayType = 0;
            dlg.Owner = this;
            bool? result2 = dlg.ShowDialog();

            if (result2.GetValueOrDefault() && result2.HasValue)
            {
                //工作檔有被修正過
                if (CYVATRAHelper.ProjectChanged)
                {
                    MessageBoxResult result3 = MessageBox.Show(this, (string)Application.Current.FindResource("MSG_SaveReminder"),
                        (string)Application.Current.FindResource("STR_AppName"),
                        MessageBoxButton.YesNo,
                        MessageBoxImage.Question,
                        MessageBoxResult.Yes);

                    // When the user chooses to save first, the selected path is kept in OpenPath
                    // and btn_save_Click runs; OpenPocess is not called on that path here.
                    if (result3 == MessageBoxResult.No)
                        OpenPocess(dlg.SelectPath);
                    else
                    {
                        OpenPath = dlg.SelectPath;
                        btn_save_Click(null, null);
                    }
                }
                else
                    OpenPocess(dlg.SelectPath);
            }
        }
        /// <summary>
        /// 儲存工作檔
        /// </summary>
        /// <param name="e"></param>
        private void btn_save_Click(object sender, RoutedEventArgs e)
        {
            // A failed PreCheck returns before ProjectChanged is touched, so the project still
            // counts as changed.
            if (!PreCheck())
                return;

            try
            {
                // Cleared before the background save starts; if setup then throws, the flag stays
                // false.
                CYVATRAHelper.ProjectChanged = false;

                AppearProgressArea();
                // CopyArgument runs before the worker is built, which is the required order for
                // the save.
                CopyArgument();

                // All four worker fields are cleared, so only the new SaveWorker is referenced
                // afterwards.
                LoadWorker = null;
                SaveWorker = null;
                CopyWorker = null;
                DeployWorker = null;

                // A local variable with the same name as the field; the Information field keeps
                // its earlier value. The source is the temporary folder location, fetched with
                // false as the second argument.
                MobileDeployment.Helper.File.CopyInfo Information = new MobileDeployment.Helper.File.CopyInfo();
                Information.SourcePath = this.CYVATRAHelper.GetFolderLocation((int)eFileLocationID.Temporary, false);
                Information.LogFile = CYVATRAHelper.LogFile;

                SaveWorker = new BackgroundWorker();
                SaveWorker.WorkerReportsProgress = true;
                SaveWorker.WorkerSupportsCancellation = false;
                SaveWorker.DoWork += new DoWorkEventHandler(background_DoSaveWork);
                SaveWorker.ProgressChanged += new ProgressChangedEventHandler(background_ProgressChanged);
                SaveWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(background_RunSaveCompleted);
                SaveWorker.RunWorkerAsync(Information);
            }
            catch (Exception expObj)
            {
                // Only exceptions thrown while the save is being set up reach this catch.
                // Exceptions inside DoWork go to the RunWorkerCompleted event, not here.
                // StartClearTimer runs after the failure text is shown.
                Trace.WriteLine(expObj.Message, TAG);
                this.txt_status.Text = (string)Application.Current.FindResource("MSG_SaveFail");
                StartClearTimer();
            }
        }
        #endregion
    }
}
