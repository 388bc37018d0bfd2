using Microsoft.Win32;
using MobileDeployment.Control;
using MobileDeployment.Helper;
using MobileDeployment.Helper.File;
using MobileDeployment.Helper.Inner;
using MobileDeployment.Image.Declare;
using AppIcon;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MobileDeployment
{
    /// <summary>
    /// ConfigWindow.xaml 的互動邏輯
    /// </summary>
    public partial class ConfigWindow : Window
    {
        private const int Root = 1;
        #region 主項目
        /// <summary>
        /// Index values for the top-level families. They share one integer space with the
        /// MinorItem_ values, because NodeSelected, BtnReflashSingle_Click and BtnResetSingle_Click
        /// each switch on a single index that comes from either a Family or a FamilyMember. Every
        /// constant must therefore stay distinct, or a duplicate case label would stop the build.
        /// </summary>
        private const int MainItem_Install = 2;
        private const int MainItem_Run = 3;
        private const int MainItem_ComPort = 4;
        private const int MainItem_BarcoderReader = 5;
        private const int MainItem_RFIDReader = 6;
        private const int MainItem_Button = 7;
        private const int MainItem_Wireless = 8;
        private const int MainItem_WiFi = 9;
        private const int MainItem_Data = 10;
        private const int MainItem_FileTransfer = 11;
        private const int MainItem_TerminalEmulation = 12;
        private const int MainItem_AppLock = 13;
        private const int MainItem_Settings = 14;
        #endregion
        #region 小項目
        //ReaderFamily            5
        private const int MinorItem_1DReaderSetting = 100;
        /// <summary>
        /// Minor indexes start at 100, above the main range 2–14, so a member index can never be
        /// mistaken for a family index. The small comments above each group name the family index
        /// that owns it. For example, 100–105 sit under MainItem_BarcoderReader (5), and 110–114
        /// are the five terminal sessions under MainItem_TerminalEmulation (12).
        /// </summary>
        private const int MinorItem_2DReaderSetting = 101;
        private const int MinorItem_ReaderNotification = 102;
        private const int MinorItem_ReaderOutput = 103;
        private const int MinorItem_1DSymbology = 104;
        private const int MinorItem_2DSymbology = 105;
        //RFIDReaderFamily        6
        private const int MinorItem_RFIDOutput = 106;
        /// <summary>
        /// RFID members are added notification first and data output second, so their positions in
        /// the RFID family's Members list are 0 and 1, which is the reverse of the numeric order of
        /// these constants.
        /// </summary>
        private const int MinorItem_RFIDNotification = 107;
        //AppLockFamily           13
        private const int MinorItem_LockKey = 108;
        /// <summary>
        /// Within the AppLock family the key page is member 0 and the option page is member 1.
        /// PreparationKeepData depends on that position when it calls ForceSelect(MainItem_AppLock,
        /// 1) for an option-page failure.
        /// </summary>
        private const int MinorItem_LockOption = 109;
        //TerminalEmulationFamily 12
        private const int MinorItem_Emulation1 = 110;
        /// <summary>
        /// The five emulation indexes map one-to-one to TerminalPage(0)…TerminalPage(4), to tree
        /// member positions 0–4 labelled "S1 : …" to "S5 : …", and to _tesettingRoot[0]…[4] in the
        /// terminal settings.
        /// </summary>
        private const int MinorItem_Emulation2 = 111;
        private const int MinorItem_Emulation3 = 112;
        private const int MinorItem_Emulation4 = 113;
        private const int MinorItem_Emulation5 = 114;
        //SettingsFamily          14
        private const int MinorItem_BackLight = 115;
        //ButtonAssignmentFamily  7
        private const int MinorItem_Button_OEM = 116;
        #endregion
		#region 額外
        /// <summary>
        /// Executable looked up inside the device AppLock folder (folder code 3010). Both AppLock
        /// reads run it through Mgr.RunAgent, wait five seconds and then poll for icon\icon.xml in
        /// that same folder.
        /// </summary>
        private const string APPLOCK_UTILITY = "AppIcon.exe";
        /// <summary>
        /// Name of the language list file kept in the AppLock folder. Its lines alternate a display
        /// name and a file name, and the list is parsed in both AppLock reads and queued for
        /// transfer by KeepAllData when at least two languages are listed.
        /// </summary>
        private const string APPLOCK_LANGUAGE = "language.cyvatra";
        #endregion
        /// <summary>
        /// Serves two roles: a sleep in milliseconds after most progress reports, and in several
        /// DoWork handlers a progress step. Trace for the COM read: CheckDeviceNecessary leaves
        /// progress at 0, progress + Duration gives 50, and the following +20 gives 70.
        /// </summary>
        private const Int32 Duration = 50;
        /// <summary>
        /// The worker for the device read in progress. DoWork handlers report through this field
        /// instead of through their sender, so it must refer to the worker executing them. Each
        /// read button replaces it with a new instance before wiring handlers.
        /// </summary>
        private BackgroundWorker background = null;
        /// <summary>
        /// Set only by OnNotificationEvent(Boolean), which receives events from the WiFi page only
        /// on the model checked in InitializeTree. Together with a description WiFiType of 1, it
        /// decides whether single WiFi refresh is offered and whether GetAllFile reads the WiFi
        /// file.
        /// </summary>
        private bool WiFiActive = false;
        /// <summary>
        /// Barcode, AppLock and TerminalEmulation are set by the code that opens this window.
        /// Within this class they are read only in KeepAllData, where each one adds its own group
        /// of file-transfer entries.
        /// </summary>
        public bool Barcode { get; set; }
        public bool AppLock { get; set; }
        public bool TerminalEmulation { get; set; }
        /// <summary>
        /// Connection manager singleton. All device I/O goes through it from the worker threads:
        /// connect, disconnect, existence checks, file copies, Invoke, GetSettings and RunAgent.
        /// </summary>
        private ConnectManager Mgr = ConnectManager.getInstance();
        /// <summary>
        /// Page fields stay null until InitializeTree creates them. Pages of optional families
        /// (reader, RFID, buttons, cellular), the 1D/2D/EX25 preference variants, the OEM page and
        /// one of the two backlight pages can stay null for a given project, which is why save,
        /// reset and sync code tests each field first.
        /// </summary>
        private Control.InstallationPage CtrlInstall = null;
        private Control.TransferPage CtrlTransfer = null;
        private Control.RunPage CtrlRun = null;
        private Control.ComPage CtrlComPort = null;
        private Control.ReaderPage CtrlReader = null;
        private Control.Preference1D CtrlPreference1D = null;
        private Control.Preference2D CtrlPreference2D = null;
        private Control.PreferenceEX25 CtrlPreferenceEX25 = null;
        private Control.DataOutputPage CtrlReaderOutput = null;
        private Control.NotificationPage CtrlReaderNotify = null;
        private Control.Symbology1DPage Ctrl1DSymbology = null;
        private Control.Symbology2DPage Ctrl2DSymbology = null;
        private Control.RfidSettingPage CtrlRfidSetting = null;
        private Control.RfidNotificationPage CtrlRfidNotifiy = null;
        private Control.RfidDataOutputPage CtrlRfidOutput = null;
        private Control.ButtonAssignmentPage CtrlButton = null;
        private Control.WirelessPage CtrlWireless = null;
        private Control.WiFiPage CtrlWiFi = null;
        private CellularPage CtrlCellular = null;
        private TerminalMainPage CtrlMainTerminal = null;
        private Control.TerminalPage CtrlTerminal1 = null;
        private Control.TerminalPage CtrlTerminal2 = null;
        private Control.TerminalPage CtrlTerminal3 = null;
        private Control.TerminalPage CtrlTerminal4 = null;
        private Control.TerminalPage CtrlTerminal5 = null;
        private Control.AppLockViewPage CtrlLockView = null;
        private AppLockKeyPage CtrlLockKey = null;
        private AppLockOptionPage CtrlLockOption = null;
        private Control.SettingPage CtrlSettings = null;
        private Control.BackLightPage CtrlBacklight = null;
        /// <summary>
        /// Exactly one of CtrlBacklight and CtrlBacklight2 is created, chosen by the same model
        /// test that later decides which one NodeSelected shows, which one a reset clears and which
        /// one a settings read syncs.
        /// </summary>
        private Control.BackLightPage9200 CtrlBacklight2 = null;
        private Control.ButtonOEMPage CtrlButtonOEM = null;
        /// <summary>
        /// Shared helper singleton that holds the project data, the data synced from the device,
        /// the backup, and the folder-code and file-index lookups that everything here uses.
        /// </summary>
        private Global CYVATRAHelper = Global.getInstance();
        /// <summary>
        /// Project description captured once in InitializeTree. Its ReaderID, KeypadType,
        /// IsExistRFID and WiFiType decide which families are built, and GetAllFile uses the same
        /// fields to decide which sections to read.
        /// </summary>
        private Description description;
        /// <summary>
        /// Per-file problems gathered by the TE and read-all workers. It is cleared when those
        /// workers start and filled on the worker thread. Their Completed handlers read it on the
        /// UI thread after the worker ends and show the entries in list_error instead of one
        /// message box.
        /// </summary>
        private List<ErrorItem> RecordList = new List<ErrorItem>();
        #region 基本設置
        /// <summary>
        /// Builds only the XAML content. InitializeTree must run before the window is used, because
        /// handlers such as Window_Closed and UpdateTerminalEmulationItem dereference the terminal
        /// pages without null checks.
        /// </summary>
        public ConfigWindow()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Builds the family list and every settings page in one pass. For each family it creates a
        /// Family with its FamilyMembers in display order and adds collapsed pages to
        /// gridRightColumn. Other methods address members by position (ForceSelect, the terminal
        /// relabelling), so changing the order in which members are added here changes what those
        /// callers select or rename.
        /// </summary>
        public void InitializeTree()
        {
            // Runs before any page is created. It is the first of three helper backup calls,
            // paired with ReleaseBackupData in KeepAllData and RestoreBackupData in
            // Window_Closing.
            CYVATRAHelper.CreateBackupData();

            List<Family> list = new List<Family>();
            #region 檔案傳輸
            // File transfer is added first and is the only family created with IsSelected = true,
            // so it is the first tree entry and the initial selection. The order of list.Add calls
            // is the order the families appear in the tree.
            Family family_file = new Family()
            {
                Name = (String)App.Current.FindResource("STR_FileTransfer"),
                Index = MainItem_FileTransfer,
                IsSelected = true
            };
            list.Add(family_file);
            //
            CtrlTransfer = new Control.TransferPage();
            // Every page follows this pattern: collapsed, top-aligned and placed in
            // gridRightColumn. NodeSelected later hides them all and makes exactly one Visible.
            CtrlTransfer.Visibility = System.Windows.Visibility.Collapsed;
            CtrlTransfer.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            this.gridRightColumn.Children.Add(CtrlTransfer);
            #endregion
            #region 自動安裝
            Family family_install = new Family()
            {
                Name = (String)App.Current.FindResource("STR_AutoInstallation"),
                Index = MainItem_Install,
                IsSelected = false
            };
            list.Add(family_install);
            //
            CtrlInstall = new Control.InstallationPage();
            CtrlInstall.Visibility = System.Windows.Visibility.Collapsed;
            CtrlInstall.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            this.gridRightColumn.Children.Add(CtrlInstall);
            #endregion
            #region 自動執行
            Family family_run = new Family()
            {
                Name = (String)App.Current.FindResource("STR_AutoRun"),
                Index = MainItem_Run,
                IsSelected = false
            };
            list.Add(family_run);
            //
            CtrlRun = new Control.RunPage();
            CtrlRun.Visibility = System.Windows.Visibility.Collapsed;
            CtrlRun.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            this.gridRightColumn.Children.Add(CtrlRun);
            #endregion
            #region COM Port
            Family family_com = new Family()
            {
                Name = (String)App.Current.FindResource("STR_COMPort"),
                Index = MainItem_ComPort,
                IsSelected = false
            };
            list.Add(family_com);
            //
            CtrlComPort = new Control.ComPage();
            CtrlComPort.Visibility = System.Windows.Visibility.Collapsed;
            CtrlComPort.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            this.gridRightColumn.Children.Add(CtrlComPort);
            #endregion
            //
            description = CYVATRAHelper.GetDescribe();
            #region 條碼閱讀機
            // A ReaderID of 99 leaves out the whole barcode reader family. CtrlReader and all its
            // sub-pages then stay null, and GetAllFile skips the reader section under the same
            // test.
            if (description.ReaderID != 99)
            {
                Family family_reader = new Family()
                {
                    Name = (String)App.Current.FindResource("STR_BarcodeReader"),
                    Index = MainItem_BarcoderReader,
                    IsSelected = false
                };
                // CtrlReader is the page shown when the reader family header itself is selected.
                // The pages created below are shown for its members.
                CtrlReader = new Control.ReaderPage();
                CtrlReader.Visibility = System.Windows.Visibility.Collapsed;
                CtrlReader.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                gridRightColumn.Children.Add(CtrlReader);
                //
                switch (description.ReaderID)
                {
                    // ReaderID picks the preference page: 7 gets PreferenceEX25; 1, 4, 8, 9, 12
                    // and 13 get Preference1D; any other value falls to default and gets
                    // Preference2D. Both 2D-style pages register under MinorItem_2DReaderSetting,
                    // and NodeSelected tells them apart by testing ReaderID == 7 again.
                    default:
                        family_reader.Members.Add(new FamilyMember()
                        {
                            Name = (String)App.Current.FindResource("STR_ScannerPreferences"),
                            Index = MinorItem_2DReaderSetting
                        });
                        CtrlPreference2D = new Control.Preference2D();
                        CtrlPreference2D.Visibility = System.Windows.Visibility.Collapsed;
                        CtrlPreference2D.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                        gridRightColumn.Children.Add(CtrlPreference2D);
                        break;
                    case 7:
                        family_reader.Members.Add(new FamilyMember()
                        {
                            Name = (String)App.Current.FindResource("STR_ScannerPreferences"),
                            Index = MinorItem_2DReaderSetting
                        });
                        CtrlPreferenceEX25 = new Control.PreferenceEX25();
                        CtrlPreferenceEX25.Visibility = System.Windows.Visibility.Collapsed;
                        CtrlPreferenceEX25.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                        gridRightColumn.Children.Add(CtrlPreferenceEX25);
                        break;
                    case 1:
                    case 4:
                    case 8:
                    case 9:
                    case 12:
                    case 13:
                        // The 1D group uses its own member index, so selecting it shows
                        // CtrlPreference1D directly without the ReaderID test the 2D index needs.
                        family_reader.Members.Add(new FamilyMember()
                        {
                            Name = (String)App.Current.FindResource("STR_ScannerPreferences"),
                            Index = MinorItem_1DReaderSetting
                        });
                        CtrlPreference1D = new Control.Preference1D();
                        CtrlPreference1D.Visibility = System.Windows.Visibility.Collapsed;
                        CtrlPreference1D.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                        gridRightColumn.Children.Add(CtrlPreference1D);
                        break;
                }
                //
                family_reader.Members.Add(new FamilyMember()
                {
                    Name = (String)App.Current.FindResource("STR_DataOutput"),
                    Index = MinorItem_ReaderOutput
                });
                // Reader member positions are fixed by this order: preferences 0, data output 1,
                // notification 2, 1D symbology 3, optional 2D symbology 4. PreparationKeepData
                // passes positions 2 and 3 to ForceSelect when the notification or 1D symbology
                // page fails its PreCheck.
                CtrlReaderOutput = new Control.DataOutputPage();
                CtrlReaderOutput.Visibility = System.Windows.Visibility.Collapsed;
                CtrlReaderOutput.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                gridRightColumn.Children.Add(CtrlReaderOutput);
                //
                family_reader.Members.Add(new FamilyMember()
                {
                    Name = (String)App.Current.FindResource("STR_Notification"),
                    Index = MinorItem_ReaderNotification
                });
                CtrlReaderNotify = new Control.NotificationPage();
                CtrlReaderNotify.Visibility = System.Windows.Visibility.Collapsed;
                CtrlReaderNotify.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                gridRightColumn.Children.Add(CtrlReaderNotify);
                //
                family_reader.Members.Add(new FamilyMember()
                {
                    Name = (String)App.Current.FindResource("STR_Symbology1D"),
                    Index = MinorItem_1DSymbology
                });
                Ctrl1DSymbology = new Control.Symbology1DPage();
                Ctrl1DSymbology.Visibility = System.Windows.Visibility.Collapsed;
                Ctrl1DSymbology.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                gridRightColumn.Children.Add(Ctrl1DSymbology);
                //
                switch (description.ReaderID)
                {
                    // Only ReaderIDs 3, 5, 7 and 11 get a 2D symbology member and page. Traces:
                    // ReaderID 4 gives Preference1D and four members; ReaderID 5 gives
                    // Preference2D and five members; ReaderID 11 gives the default Preference2D
                    // plus 2D symbology.
                    case 3:
                    case 5:
                    case 7:
                    case 11:
                        family_reader.Members.Add(new FamilyMember()
                        {
                            Name = (String)App.Current.FindResource("STR_Symbology2D"),
                            Index = MinorItem_2DSymbology
                        });
                        Ctrl2DSymbology = new Control.Symbology2DPage();
                        Ctrl2DSymbology.Visibility = System.Windows.Visibility.Collapsed;
                        Ctrl2DSymbology.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                        gridRightColumn.Children.Add(Ctrl2DSymbology);
                        break;
                }
                //
                list.Add(family_reader);
            }
            #endregion
            #region RFID閱讀機
            // The RFID family exists only when the project description reports RFID.
            // CtrlRfidSetting is shown for the family header, and the two pages created below are
            // its members.
            if (description.IsExistRFID)
            {
                Family family_rfid = new Family()
                {
                    Name = (String)App.Current.FindResource("STR_RFIDReader"),
                    Index = MainItem_RFIDReader,
                    IsSelected = false
                };
                // Unlike the reader family, the RFID family's own page is created before any
                // member is added; only the order of member additions matters for positions.
                CtrlRfidSetting = new Control.RfidSettingPage();
                CtrlRfidSetting.Visibility = System.Windows.Visibility.Collapsed;
                CtrlRfidSetting.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                gridRightColumn.Children.Add(CtrlRfidSetting);
                //
                family_rfid.Members.Add(new FamilyMember()
                {
                    Name = (String)App.Current.FindResource("STR_Notification"),
                    Index = MinorItem_RFIDNotification
                });
                CtrlRfidNotifiy = new Control.RfidNotificationPage();
                CtrlRfidNotifiy.Visibility = System.Windows.Visibility.Collapsed;
                CtrlRfidNotifiy.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                gridRightColumn.Children.Add(CtrlRfidNotifiy);
                //
                family_rfid.Members.Add(new FamilyMember()
                {
                    Name = (String)App.Current.FindResource("STR_DataOutput"),
                    Index = MinorItem_RFIDOutput
                });
                CtrlRfidOutput = new Control.RfidDataOutputPage();
                CtrlRfidOutput.Visibility = System.Windows.Visibility.Collapsed;
                CtrlRfidOutput.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                gridRightColumn.Children.Add(CtrlRfidOutput);
                //
                list.Add(family_rfid);
            }
            #endregion
            #region 配置設置
            // A KeypadType of 99 leaves out the button family, so CtrlButton and CtrlButtonOEM
            // stay null and GetAllFile skips the button section.
            if (description.KeypadType != 99)
            {
                Family family_button = new Family()
                {
                    Name = (string)App.Current.FindResource("STR_ButtonAssignment"),
                    Index = MainItem_Button,
                    IsSelected = false
                };
                CtrlButton = new Control.ButtonAssignmentPage();
                CtrlButton.Visibility = System.Windows.Visibility.Collapsed;
                CtrlButton.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                gridRightColumn.Children.Add(CtrlButton);
                //9700額外配置設置
                if (CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_9700)
                {
                    // Only for the model tested just above does the button family get a member
                    // (the OEM code page) and CtrlButtonOEM. For other models the family has no
                    // members and CtrlButtonOEM stays null.
                    CtrlButtonOEM = new ButtonOEMPage();
                    CtrlButtonOEM.Visibility = System.Windows.Visibility.Collapsed;
                    CtrlButtonOEM.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                    gridRightColumn.Children.Add(CtrlButtonOEM);
                    family_button.Members.Add(new FamilyMember()
                    {
                        Name = (string)App.Current.FindResource("STR_SendOEMCode"),
                        Index = MinorItem_Button_OEM
                    });
                }
                list.Add(family_button);
            }
            #endregion
            #region 無線管理
            // Wireless management has no condition and no members; its page is shown only for the
            // family header.
            Family family_wireless = new Family()
            {
                Name = (string)App.Current.FindResource("STR_WirelessManager"),
                Index = MainItem_Wireless,
                IsSelected = false
            };
            CtrlWireless = new Control.WirelessPage();
            CtrlWireless.Visibility = System.Windows.Visibility.Collapsed;
            CtrlWireless.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            gridRightColumn.Children.Add(CtrlWireless);
            list.Add(family_wireless);
            #endregion
            #region WiFi設置
            Family family_wifi = new Family()
            {
                Name = (string)App.Current.FindResource("STR_WiFiSetting"),
                Index = MainItem_WiFi,
                IsSelected = false
            };
            CtrlWiFi = new Control.WiFiPage();
            CtrlWiFi.Visibility = System.Windows.Visibility.Collapsed;
            CtrlWiFi.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            gridRightColumn.Children.Add(CtrlWiFi);
            list.Add(family_wifi);
            // Only on the model tested here does the WiFi page's EventDelegate feed
            // OnNotificationEvent(Boolean). The compiler picks that overload by the delegate's
            // signature. On every other model WiFiActive keeps its initial false.
            if (CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_9200)
                CtrlWiFi.EventDelegate += OnNotificationEvent;
            #endregion
            #region 蜂窩數據
            // The cellular family is left out for the model tested here. NodeSelected's
            // MainItem_Data case dereferences CtrlCellular, but it is only reachable through this
            // family's tree entry.
            if (CYVATRAHelper.GetModelID() != DeviceModel.TalvaVel_9700)
            {
                Family family_data = new Family()
                {
                    Name = (string)App.Current.FindResource("STR_CellularData"),
                    Index = MainItem_Data,
                    IsSelected = false
                };
                CtrlCellular = new CellularPage();
                CtrlCellular.Visibility = System.Windows.Visibility.Collapsed;
                CtrlCellular.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                gridRightColumn.Children.Add(CtrlCellular);
                list.Add(family_data);
            }
            #endregion
            #region 終端仿真
            Family family_te = new Family()
            {
                Name = (string)App.Current.FindResource("STR_TerminalEmulation"),
                Index = MainItem_TerminalEmulation,
                IsSelected = false
            };
            CtrlMainTerminal = new TerminalMainPage();
            CtrlMainTerminal.Visibility = System.Windows.Visibility.Collapsed;
            CtrlMainTerminal.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            gridRightColumn.Children.Add(CtrlMainTerminal);
            // The main TE page raises an integer through this delegate. OnNotificationEvent(Int32)
            // then expands the TE family and selects the member at that position, S1 being 0.
            CtrlMainTerminal.EventDelegate += OnNotificationEvent;
            //
            TerminalEmulationSetting settings = CYVATRAHelper.GetTESetting();
            // str is reused for all five session labels. Each label has the form "Sn : " followed
            // by the session's HostIPorName.
            String str;
            // The settings object, its _tesettingRoot list, or entries up to index 4 may be
            // missing. Any exception while building the label falls into the catch, which uses the
            // "Loaded fail" text so the tree is still built.
            try
            {
                str = "S1 : " + settings._tesettingRoot[0].HostIPorName;
            }
            catch
            {
                str = "S1 : Loaded fail";
            }
            // The constructor argument is the session's position in _tesettingRoot. The LostFocus
            // handler rewrites this session's tree label, and the UpdateDelegate handler makes the
            // other four pages reload their SSH key data.
            CtrlTerminal1 = new Control.TerminalPage(0);
            CtrlTerminal1.Visibility = System.Windows.Visibility.Collapsed;
            CtrlTerminal1.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            CtrlTerminal1.LostFocus += CtrlTerminal1_LostFocus;
            CtrlTerminal1.UpdateDelegate += CtrlTerminal1_Update;
            gridRightColumn.Children.Add(CtrlTerminal1);
            family_te.Members.Add(new FamilyMember()
            {
                Name = str,
                Index = MinorItem_Emulation1
            });
            //
            try
            {
                str = "S2 : " + settings._tesettingRoot[1].HostIPorName;
            }
            catch
            {
                str = "S2 : Loaded fail";
            }
            CtrlTerminal2 = new Control.TerminalPage(1);
            CtrlTerminal2.Visibility = System.Windows.Visibility.Collapsed;
            CtrlTerminal2.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            CtrlTerminal2.LostFocus += CtrlTerminal2_LostFocus;
            CtrlTerminal2.UpdateDelegate += CtrlTerminal2_Update;
            gridRightColumn.Children.Add(CtrlTerminal2);
            family_te.Members.Add(new FamilyMember()
            {
                Name = str,
                Index = MinorItem_Emulation2
            });
            //
            try
            {
                str = "S3 : " + settings._tesettingRoot[2].HostIPorName;
            }
            catch
            {
                str = "S3 : Loaded fail";
            }
            CtrlTerminal3 = new Control.TerminalPage(2);
            CtrlTerminal3.Visibility = System.Windows.Visibility.Collapsed;
            CtrlTerminal3.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            CtrlTerminal3.LostFocus += CtrlTerminal3_LostFocus;
            CtrlTerminal3.UpdateDelegate += CtrlTerminal3_Update;
            gridRightColumn.Children.Add(CtrlTerminal3);
            family_te.Members.Add(new FamilyMember()
            {
                Name = str,
                Index = MinorItem_Emulation3
            });
            //
            try
            {
                str = "S4 : " + settings._tesettingRoot[3].HostIPorName;
            }
            catch
            {
                str = "S4 : Loaded fail";
            }
            CtrlTerminal4 = new Control.TerminalPage(3);
            CtrlTerminal4.Visibility = System.Windows.Visibility.Collapsed;
            CtrlTerminal4.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            CtrlTerminal4.LostFocus += CtrlTerminal4_LostFocus;
            CtrlTerminal4.UpdateDelegate += CtrlTerminal4_Update;
            gridRightColumn.Children.Add(CtrlTerminal4);
            family_te.Members.Add(new FamilyMember()
            {
                Name = str,
                Index = MinorItem_Emulation4
            });
            //
            try
            {
                str = "S5 : " + settings._tesettingRoot[4].HostIPorName;
            }
            catch
            {
                str = "S5 : Loaded fail";
            }
            CtrlTerminal5 = new Control.TerminalPage(4);
            CtrlTerminal5.Visibility = System.Windows.Visibility.Collapsed;
            CtrlTerminal5.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            CtrlTerminal5.LostFocus += CtrlTerminal5_LostFocus;
            CtrlTerminal5.UpdateDelegate += CtrlTerminal5_Update;
            gridRightColumn.Children.Add(CtrlTerminal5);
            family_te.Members.Add(new FamilyMember()
            {
                Name = str,
                Index = MinorItem_Emulation5
            });
            //
            list.Add(family_te);
            #endregion
            #region 應用程式鎖定
            // AppLock has no condition. CtrlLockView is its header page, and the key page
            // (position 0) and option page (position 1) follow as members.
            Family family_lock = new Family()
            {
                Name = (string)App.Current.FindResource("STR_AppLock"),
                Index = MainItem_AppLock,
                IsSelected = false
            };
            CtrlLockView = new AppLockViewPage();
            CtrlLockView.Visibility = System.Windows.Visibility.Collapsed;
            CtrlLockView.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            gridRightColumn.Children.Add(CtrlLockView);
            //
            CtrlLockKey = new AppLockKeyPage();
            CtrlLockKey.Visibility = System.Windows.Visibility.Collapsed;
            CtrlLockKey.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            gridRightColumn.Children.Add(CtrlLockKey);
            family_lock.Members.Add(new FamilyMember()
            {
                Name = (string)App.Current.FindResource("STR_KeyLock"),
                Index = MinorItem_LockKey
            });
            //
            CtrlLockOption = new AppLockOptionPage();
            CtrlLockOption.Visibility = System.Windows.Visibility.Collapsed;
            CtrlLockOption.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            gridRightColumn.Children.Add(CtrlLockOption);
            family_lock.Members.Add(new FamilyMember()
            {
                Name = (string)App.Current.FindResource("STR_Options"),
                Index = MinorItem_LockOption
            });
            //
            list.Add(family_lock);
            #endregion
            #region 旋轉電源設置
            // The rotation/power family uses CtrlSettings for its header and one backlight member
            // whose page variant depends on the model.
            Family family_settings = new Family()
            {
                Name = (string)App.Current.FindResource("STR_RotationPower"),
                Index = MainItem_Settings,
                IsSelected = false
            };
            // Only one backlight variant is created. The two variants also set
            // HorizontalAlignment.Left, unlike the other pages.
            if (CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_9200)
            {
                #region Backlight for CP92
                CtrlBacklight2 = new Control.BackLightPage9200();
                CtrlBacklight2.Visibility = System.Windows.Visibility.Collapsed;
                CtrlBacklight2.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                CtrlBacklight2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                gridRightColumn.Children.Add(CtrlBacklight2);
                #endregion
            }
            else
            {
                #region Backlight
                CtrlBacklight = new Control.BackLightPage();
                CtrlBacklight.Visibility = System.Windows.Visibility.Collapsed;
                CtrlBacklight.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                CtrlBacklight.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                gridRightColumn.Children.Add(CtrlBacklight);
                #endregion
            }
            // Both backlight variants share MinorItem_BackLight; NodeSelected repeats the model
            // test to pick which one to show.
            family_settings.Members.Add(new FamilyMember()
            {
                Name = (string)App.Current.FindResource("STR_BacklightSetting"),
                Index = MinorItem_BackLight
            });
            //
            CtrlSettings = new Control.SettingPage();
            CtrlSettings.Visibility = System.Windows.Visibility.Collapsed;
            CtrlSettings.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            gridRightColumn.Children.Add(CtrlSettings);
            //
            list.Add(family_settings);
            #endregion
            //
            NodeTree.ItemsSource = list;
            // Gives the tree keyboard focus so arrow keys work at once.
            NodeTree.Focus();
            // Reflects the manager's read/write state at build time; later changes arrive through
            // the callbacks registered next.
            this.BtnReflashAll.IsEnabled = Mgr.CanReadWrite();
            // Both callbacks marshal through Dispatcher.Invoke before touching controls, so the
            // manager may call them from any thread.
            Mgr.SetCallback(ActiveSync_connect, ActiveSync_Disconnect);
        }
        /// <summary>
        /// Receives a session position from the main TE page. It scans the top-level item
        /// containers for the TE family, expands that node and selects member index (0 = S1 … 4 =
        /// S5). The scan needs the tree's item containers to be generated, because
        /// ContainerFromItem returns null for items whose containers do not exist yet.
        /// </summary>
        private void OnNotificationEvent(Int32 index)
        {
            Family Root = null;
            foreach (object item in NodeTree.Items)
            {
                TreeViewItem node = NodeTree.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
                Root = node.Header as Family;
                if (Root.Index == MainItem_TerminalEmulation)
                {
                    node.IsExpanded = true;
                    break;
                }
            }
            if (Root != null)
            {
                // The TE family has five members, so index must lie in 0–4; a larger value throws
                // ArgumentOutOfRangeException from the list indexer.
                Root.Members[index].IsSelected = true;
            }
        }

        /// <summary>
        /// Rebuilds the S1 label from the page's current DomainName and pushes it to both the tree
        /// member at position 0 and the main TE page's Fragment1, so the tree and the main page
        /// match the edited host. Example: DomainName "host1" gives "S1 : host1".
        /// </summary>
        private void CtrlTerminal1_LostFocus(object sender, RoutedEventArgs e)
        {
            // LostFocus already arrives on the UI thread, where Dispatcher.Invoke runs the
            // delegate synchronously and inline.
            this.Dispatcher.Invoke((Action)(() =>
            {
                String str = "S1 : " + CtrlTerminal1.DomainName;
                // The tree's ItemsSource is the List<Family> that InitializeTree assigned. Members
                // are renamed in place on those objects rather than by rebuilding the list.
                List<Family> list = (List<Family>)NodeTree.ItemsSource;
                Family family = null;
                foreach (Family item in list)
                {
                    if (item.Index == MainItem_TerminalEmulation)
                    {
                        family = item;
                        break;
                    }
                }
                if (CtrlTerminal1 != null)
                {
                    if (family != null)
                    {
                        family.Members[0].Name = str;
                    }
                    CtrlMainTerminal.Fragment1 = str;
                }
            }));
        }
        /// <summary>
        /// Same as the S1 handler for session 2: the label goes to member position 1 and to
        /// Fragment2.
        /// </summary>
        private void CtrlTerminal2_LostFocus(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.Invoke((Action)(() =>
            {
                String str = "S2 : " + CtrlTerminal2.DomainName;
                List<Family> list = (List<Family>)NodeTree.ItemsSource;
                Family family = null;
                foreach (Family item in list)
                {
                    if (item.Index == MainItem_TerminalEmulation)
                    {
                        family = item;
                        break;
                    }
                }
                if (CtrlTerminal2 != null)
                {
                    if (family != null)
                    {
                        family.Members[1].Name = str;
                    }
                    CtrlMainTerminal.Fragment2 = str;
                }
            }));
        }
        /// <summary>
        /// Same as the S1 handler for session 3: member position 2 and Fragment3.
        /// </summary>
        private void CtrlTerminal3_LostFocus(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.Invoke((Action)(() =>
            {
                String str = "S3 : " + CtrlTerminal3.DomainName;
                List<Family> list = (List<Family>)NodeTree.ItemsSource;
                Family family = null;
                foreach (Family item in list)
                {
                    if (item.Index == MainItem_TerminalEmulation)
                    {
                        family = item;
                        break;
                    }
                }
                if (CtrlTerminal3 != null)
                {
                    if (family != null)
                    {
                        family.Members[2].Name = str;
                    }
                    CtrlMainTerminal.Fragment3 = str;
                }
            }));
        }
        /// <summary>
        /// Same as the S1 handler for session 4: member position 3 and Fragment4.
        /// </summary>
        private void CtrlTerminal4_LostFocus(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.Invoke((Action)(() =>
            {
                String str = "S4 : " + CtrlTerminal4.DomainName;
                List<Family> list = (List<Family>)NodeTree.ItemsSource;
                Family family = null;
                foreach (Family item in list)
                {
                    if (item.Index == MainItem_TerminalEmulation)
                    {
                        family = item;
                        break;
                    }
                }
                if (CtrlTerminal4 != null)
                {
                    if (family != null)
                    {
                        family.Members[3].Name = str;
                    }
                    CtrlMainTerminal.Fragment4 = str;
                }
            }));
        }
        /// <summary>
        /// Same as the S1 handler for session 5: member position 4 and Fragment5.
        /// </summary>
        private void CtrlTerminal5_LostFocus(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.Invoke((Action)(() =>
            {
                String str = "S5 : " + CtrlTerminal5.DomainName;
                List<Family> list = (List<Family>)NodeTree.ItemsSource;
                Family family = null;
                foreach (Family item in list)
                {
                    if (item.Index == MainItem_TerminalEmulation)
                    {
                        family = item;
                        break;
                    }
                }
                if (CtrlTerminal5 != null)
                {
                    if (family != null)
                    {
                        family.Members[4].Name = str;
                    }
                    CtrlMainTerminal.Fragment5 = str;
                }
            }));
        }
        /// <summary>
        /// Connect callback from the manager. On success it enables refresh-all and recomputes
        /// single-refresh visibility for the current selection, with rules close to NodeSelected's
        /// first switch; the reset button is left alone. On failure it only shows an error box.
        /// With nothing selected the method returns after enabling refresh-all.
        /// </summary>
        private void ActiveSync_connect(bool result)
        {
            this.Dispatcher.Invoke((Action)(() =>
            {
                if (result)
                {
                    BtnReflashAll.IsEnabled = true;
                    int index = 0;
                    // Items in the tree are either Family (top level) or FamilyMember (second
                    // level); anything else leaves index at 0 and returns.
                    if (NodeTree.SelectedItem is Family)
                    {
                        Family family = NodeTree.SelectedItem as Family;
                        index = family.Index;
                    }
                    else if (NodeTree.SelectedItem is FamilyMember)
                    {
                        FamilyMember member = NodeTree.SelectedItem as FamilyMember;
                        index = member.Index;
                    }
                    else return;
                    switch (index)
                    {
                        // Every index not listed below lands here, including every MinorItem_
                        // value. The button's visibility then follows CanReadWrite alone.
                        default:
                            if (Mgr.CanReadWrite())
                                BtnReflashSingle.Visibility = System.Windows.Visibility.Visible;
                            else
                                BtnReflashSingle.Visibility = System.Windows.Visibility.Collapsed;
                            break;
                        // Cellular data, auto install and file transfer have no single read, so
                        // the button stays hidden for them whatever the connection state.
                        case MainItem_Data:
                        case MainItem_Install:
                        case MainItem_FileTransfer:
                            BtnReflashSingle.Visibility = System.Windows.Visibility.Collapsed;
                            break;
                        // For the three models compared here with read/write access, the button
                        // shows when the project's WiFiType is 1 or the WiFi page last reported
                        // active. Without read/write access, the visibility is left as it was.
                        // Every other model hides it.
                        case MainItem_WiFi:
                            if (CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_CP60 ||
                                CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_9700 ||
                                CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_9200)
                            {
                                if (Mgr.CanReadWrite())
                                {
                                    if (CYVATRAHelper.GetDescribe().WiFiType == 1 ||
                                        WiFiActive)
                                        BtnReflashSingle.Visibility = System.Windows.Visibility.Visible;
                                    else
                                        BtnReflashSingle.Visibility = System.Windows.Visibility.Collapsed;
                                }
                            }
                            else
                                BtnReflashSingle.Visibility = System.Windows.Visibility.Collapsed;
                            break;
                    }
                }
                else
                {
                    MessageBox.Show(this, (String)App.Current.FindResource("MSG_ActiveSyncMistake"),
                                                (String)App.Current.FindResource("STR_AppName"),
                                                MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }));
        }
        /// <summary>
        /// Disconnect callback. It disables both refresh buttons and clears the helper's
        /// CheckCYVATRAClient flag.
        /// </summary>
        private void ActiveSync_Disconnect(bool result)
        {
            this.Dispatcher.Invoke((Action)(() =>
            {
                BtnReflashAll.IsEnabled = false;
                CYVATRAHelper.CheckCYVATRAClient = false;
                BtnReflashSingle.Visibility = System.Windows.Visibility.Collapsed;
            }));
        }
        /// <summary>
        /// Commits every existing page to the project, then extends the file-transfer list with
        /// files the device will need. Order: release the backup, save the non-terminal pages,
        /// prune device-pulled wav entries, save the terminal pages, then queue transfers for
        /// terminal emulation, the barcode notification wav and AppLock resources. Pages that were
        /// never created are skipped by the null checks.
        /// </summary>
        private void KeepAllData()
        {
            // Runs before any SaveData and pairs with CreateBackupData in InitializeTree and
            // RestoreBackupData in Window_Closing.
            CYVATRAHelper.ReleaseBackupData();
            if (CtrlInstall != null)
                CtrlInstall.SaveData();
            if (CtrlRun != null)
                CtrlRun.SaveData();
            if (CtrlComPort != null)
                CtrlComPort.SaveData();
            if (CtrlPreference1D != null)
                CtrlPreference1D.SaveData();
            if (CtrlPreference2D != null)
                CtrlPreference2D.SaveData();
            if (CtrlPreferenceEX25 != null)
                CtrlPreferenceEX25.SaveData();
            if (CtrlReaderOutput != null)
                CtrlReaderOutput.SaveData();
            if (CtrlReaderNotify != null)
                CtrlReaderNotify.SaveData();
            if (Ctrl1DSymbology != null)
                Ctrl1DSymbology.SaveData();
            if (Ctrl2DSymbology != null)
                Ctrl2DSymbology.SaveData();
            if (CtrlReader != null)
                CtrlReader.SaveData();
            if (CtrlRfidSetting != null)
                CtrlRfidSetting.SaveData();
            if (CtrlRfidNotifiy != null)
                CtrlRfidNotifiy.SaveData();
            if (CtrlRfidOutput != null)
                CtrlRfidOutput.SaveData();
            if (CtrlButton != null)
                CtrlButton.SaveData();
            if (CtrlButtonOEM != null)
                CtrlButtonOEM.SaveData();
            if (CtrlWireless != null)
                CtrlWireless.SaveData();
            if (CtrlWiFi != null)
                CtrlWiFi.SaveData();
            if (CtrlCellular != null)
                CtrlCellular.SaveData();
            if (CtrlSettings != null)
                CtrlSettings.SaveData();
            if (CtrlBacklight != null)
                CtrlBacklight.SaveData();
            if (CtrlBacklight2 != null)
                CtrlBacklight2.SaveData();
            // Removes every wav entry whose Number is 2, the value GetCustomWav gives to sounds
            // copied from the device, before the terminal pages save. The keys are copied with
            // ToArray first, because removing from a Dictionary while enumerating it throws
            // InvalidOperationException. A null list is skipped.
            Dictionary<String, WavInfo> list = CYVATRAHelper.GetWavList();
            if (list != null)
            {
                String[] keys = list.Where(kvp => kvp.Value.Number == 2).
                    Select(kvp => kvp.Key).ToArray();
                foreach (string key in keys)
                    list.Remove(key);
            }
            if (CtrlTerminal1 != null)
                CtrlTerminal1.SaveData();
            if (CtrlTerminal2 != null)
                CtrlTerminal2.SaveData();
            if (CtrlTerminal3 != null)
                CtrlTerminal3.SaveData();
            if (CtrlTerminal4 != null)
                CtrlTerminal4.SaveData();
            if (CtrlTerminal5 != null)
                CtrlTerminal5.SaveData();
            if (CtrlMainTerminal != null)
                CtrlMainTerminal.SaveData();
            if (CtrlLockView != null)
                CtrlLockView.SaveData();
            if (CtrlLockKey != null)
                CtrlLockKey.SaveData();
            if (CtrlLockOption != null)
                CtrlLockOption.SaveData();
            // The transfer page saves first. Every entry built below is appended to the list that
            // GetFileTransfer returns.
            if (CtrlTransfer != null)
            {
                CtrlTransfer.SaveData();
                TransferList array = CYVATRAHelper.GetFileTransfer();
                // Folder code 2001 is the local folder whose generated files are joined with the
                // TE and AppLock file names to form their LocalPath.
                String folder = CYVATRAHelper.GetFolderLocation(2001, false);
                // With terminal emulation on, three kinds of entries are queued: the TE settings
                // file (file index 16, destination folder code 3009, status 1001), one entry per
                // SSH key (status 1002), and every wav whose Number is above 1 (status 1003).
                if (TerminalEmulation)
                {
                    Transfer add = new Transfer();
                    add.Filename = CYVATRAHelper.GetFilename(16);
                    add.SourcePath = CYVATRAHelper.GetFolderLocation(3004, false);
                    add.DestinationPath = CYVATRAHelper.GetFolderLocation(3009, false);
                    add.LocalPath = Path.Combine(folder, add.Filename);
                    add.Status = 1001;
                    array.Add(add);
                    Dictionary<String, KeyElem> list2 = CYVATRAHelper.GetSSHList();
                    // GetSSHList is dereferenced without a null check, so it must return a
                    // dictionary, possibly empty.
                    if (list2.Count != 0)
                    {
                        foreach (String key in list2.Keys)
                        {
                            KeyElem elem = list2[key];
                            Transfer add2 = new Transfer();
                            add2.LocalPath = elem.LocalPath;
                            add2.SourcePath = CYVATRAHelper.GetFolderLocation(3004, false);
                            // A device path is split into directory and name. For example,
                            // "\Keys\id.key" becomes DestinationPath "\Keys" and Filename
                            // "id.key"; LocalPath is wherever the TE read stored the key.
                            add2.DestinationPath = Path.GetDirectoryName(elem.Path);
                            add2.Filename = Path.GetFileName(elem.Path);
                            add2.Status = 1002;
                            array.Add(add2);
                        }
                    }
                    Dictionary<String, WavInfo> wav = CYVATRAHelper.GetWavList();
                    if (wav != null)
                    {
                        foreach (String key in wav.Keys)
                        {
                            WavInfo elem = wav[key];
                            // Number above 1 selects entries flagged like those GetCustomWav
                            // creates (Number 2). Entries with Number 1 or below stay local.
                            if (elem.Number > 1)
                            {
                                Transfer add2 = new Transfer();
                                add2.LocalPath = elem.Local;
                                add2.SourcePath = CYVATRAHelper.GetFolderLocation(3004, false);
                                add2.DestinationPath = Path.GetDirectoryName(elem.Remote);
                                add2.Filename = elem.Name;
                                add2.Status = 1003;
                                array.Add(add2);
                            }
                        }
                    }
                }
                // With barcode on, the reader's notification wav is queued only when WavPath is
                // set and no queued transfer already has a DestinationPath equal to WavPath.
                // String.Compare here is case-sensitive and culture-aware. LocalPath comes from
                // CYVATRAWavPath, which the barcode reads fill in.
                if (Barcode)
                {
                    Boolean found = false;
                    ReaderDefinition def = CYVATRAHelper.GetReader();
                    if (def != null)
                    {
                        TalvaVelNotification notify = def.mNotification;
                        if (!String.IsNullOrEmpty(notify.WavPath))
                        {
                            foreach (Transfer transfer in array)
                            {
                                if (String.Compare(transfer.DestinationPath, notify.WavPath) == 0)
                                {
                                    found = true;
                                    break;
                                }
                            }
                            if (!found)
                            {
                                Transfer add = new Transfer();
                                add.Filename = Path.GetFileName(notify.WavPath);
                                add.SourcePath = CYVATRAHelper.GetFolderLocation(3004, false);
                                add.DestinationPath = Path.GetDirectoryName(notify.WavPath);
                                add.LocalPath = notify.CYVATRAWavPath;
                                add.Status = 3001;
                                array.Add(add);
                            }
                        }
                    }
                }
                // With AppLock on, file indexes 14 and 13 are queued unconditionally into device
                // folder code 3010 (statuses 2001 and 2002). File 12, the images and the language
                // files are added only under the conditions below, and they reuse the first
                // entry's source and destination.
                if (AppLock)
                {
                    Transfer add = new Transfer();
                    add.Filename = CYVATRAHelper.GetFilename(14);
                    add.SourcePath = CYVATRAHelper.GetFolderLocation(3004, false);
                    add.DestinationPath = CYVATRAHelper.GetFolderLocation(3010, false);
                    add.LocalPath = Path.Combine(folder, add.Filename);
                    add.Status = 2001;
                    array.Add(add);
                    //
                    Transfer add1 = new Transfer();
                    add1.Filename = CYVATRAHelper.GetFilename(13);
                    add1.SourcePath = add.SourcePath;
                    add1.DestinationPath = add.DestinationPath;
                    add1.LocalPath = Path.Combine(folder, add1.Filename);
                    add1.Status = 2002;
                    array.Add(add1);
                    //
                    ProgramContainer2 pgs = CYVATRAHelper.GetAppLockProgram();
                    // Both the Applications and the Settings lists must be non-empty for file 12
                    // to be queued; if either is empty it is left out.
                    if (pgs.Applications.Count != 0 && pgs.Settings.Count != 0)
                    {
                        Transfer add2 = new Transfer();
                        add2.Filename = CYVATRAHelper.GetFilename(12);
                        add2.SourcePath = add.SourcePath;
                        add2.DestinationPath = add.DestinationPath;
                        add2.LocalPath = Path.Combine(folder, add2.Filename);
                        add2.Status = 2003;
                        array.Add(add2);
                    }
                    //
                    AppLockOptionXml option = CYVATRAHelper.GetAppLockOption();
                    if (option != null)
                    {
                        // Each image is queued only when its option is enabled and its device path
                        // is set. Its local copy is the CYVATRA…Path value that the AppLock reads
                        // fill when they pull the image.
                        if (option.EnableBackgroundImage && !String.IsNullOrEmpty(option.BackgroundImagePath))
                        {
                            Transfer add2 = new Transfer();
                            add2.Filename = Path.GetFileName(option.BackgroundImagePath);
                            add2.SourcePath = CYVATRAHelper.GetFolderLocation(3004, false);
                            add2.DestinationPath = Path.GetDirectoryName(option.BackgroundImagePath);
                            add2.LocalPath = option.CYVATRABackgroundImagePath;
                            add2.Status = 2004;
                            array.Add(add2);
                        }
                        if (option.EnableLogoImage && !String.IsNullOrEmpty(option.LogoImagePath))
                        {
                            Transfer add2 = new Transfer();
                            add2.Filename = Path.GetFileName(option.LogoImagePath);
                            add2.SourcePath = CYVATRAHelper.GetFolderLocation(3004, false);
                            add2.DestinationPath = Path.GetDirectoryName(option.LogoImagePath);
                            add2.LocalPath = option.CYVATRALogoImagePath;
                            add2.Status = 2005;
                            array.Add(add2);
                        }
                    }
                    // Needs at least two language entries. Every entry not displayed as "default"
                    // becomes a transfer from local folder code 2006, then the list file itself is
                    // queued last with status 2007. Example: entries (default, d.lng) and (A,
                    // a.lng) queue a.lng and the list file.
                    LangItemList list3 = CYVATRAHelper.GetLangList();
                    if (list3 != null && list3.Count >= 2)
                    {
                        String dir = CYVATRAHelper.GetFolderLocation(2006, false);
                        foreach (LangItem item in list3)
                        {
                            if (String.Compare("default", item.Display) != 0)
                            {
                                Transfer add2 = new Transfer();
                                add2.Filename = item.File;
                                add2.SourcePath = CYVATRAHelper.GetFolderLocation(3004, false);
                                add2.DestinationPath = add.DestinationPath;
                                add2.LocalPath = Path.Combine(dir, item.File);
                                add2.Status = 2006;
                                array.Add(add2);
                            }
                        }
                        //
                        Transfer add1a = new Transfer();
                        add1a.Filename = APPLOCK_LANGUAGE;
                        add1a.SourcePath = CYVATRAHelper.GetFolderLocation(3004, false);
                        add1a.DestinationPath = add.DestinationPath;
                        add1a.LocalPath = Path.Combine(dir, APPLOCK_LANGUAGE);
                        add1a.Status = 2007;
                        array.Add(add1a);
                    }
                }
            }
        }
        #endregion
        #region 節點選取
        /// <summary>
        /// Selection handler for the tree. It resolves the selected item to its Index, hides every
        /// page, sets the two per-item buttons, then shows the one page that belongs to the index.
        /// </summary>
        private void NodeSelected(object sender, RoutedEventArgs e)
        {
            int index = 0;
            TreeView tree = sender as TreeView;
            if (tree.SelectedItem is Family)
            {
                Family family = tree.SelectedItem as Family;
                index = family.Index;
            }
            else if (tree.SelectedItem is FamilyMember)
            {
                FamilyMember member = tree.SelectedItem as FamilyMember;
                index = member.Index;
            }
            else
                return;
            // The loop casts each child to UserControl, so any child of another type would throw
            // InvalidCastException. Pages are set to Hidden here rather than Collapsed, so they
            // keep their layout space.
            foreach (UserControl element in gridRightColumn.Children)
            {
                if (element != null)
                {
                    element.Visibility = System.Windows.Visibility.Hidden;
                }
            }
            // Button rules: unlisted indexes (Run, COM, reader, RFID, buttons, wireless, AppLock,
            // settings) get refresh when read/write is possible, plus reset. Transfer, install and
            // data get reset only. The TE header gets refresh only. The listed minor pages get
            // neither. WiFi is conditional. The five sessions get reset only.
            switch (index)
            {
                default:
                    if (Mgr.CanReadWrite())
                        BtnReflashSingle.Visibility = System.Windows.Visibility.Visible;
                    else
                        BtnReflashSingle.Visibility = System.Windows.Visibility.Collapsed;
                    BtnResetSingle.Visibility = System.Windows.Visibility.Visible;
                    break;
                case MainItem_FileTransfer:
                case MainItem_Install:
                case MainItem_Data:
                    BtnReflashSingle.Visibility = System.Windows.Visibility.Collapsed;
                    BtnResetSingle.Visibility = System.Windows.Visibility.Visible;
                    break;
                // The TE header shows single refresh without the CanReadWrite test that the
                // default case applies.
                case MainItem_TerminalEmulation:
                    BtnReflashSingle.Visibility = System.Windows.Visibility.Visible;
                    BtnResetSingle.Visibility = System.Windows.Visibility.Collapsed;
                    break;
                case MinorItem_1DReaderSetting:
                case MinorItem_2DReaderSetting:
                case MinorItem_ReaderNotification:
                case MinorItem_ReaderOutput:
                case MinorItem_1DSymbology:
                case MinorItem_2DSymbology:
                case MinorItem_RFIDOutput:
                case MinorItem_RFIDNotification:
                case MinorItem_LockKey:
                case MinorItem_LockOption:
                case MinorItem_BackLight:
                case MinorItem_Button_OEM:
                    BtnReflashSingle.Visibility = System.Windows.Visibility.Collapsed;
                    BtnResetSingle.Visibility = System.Windows.Visibility.Collapsed;
                    break;
                // Same WiFi rule as the connect callback. For the three models without read/write
                // access, the refresh button keeps its previous visibility; the reset button shows
                // in every WiFi case.
                case MainItem_WiFi:
                    if (CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_CP60 ||
                        CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_9700 ||
                        CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_9200)
                    {
                        if (Mgr.CanReadWrite())
                        {
                            if (CYVATRAHelper.GetDescribe().WiFiType == 1 ||
                                WiFiActive)
                                BtnReflashSingle.Visibility = System.Windows.Visibility.Visible;
                            else
                                BtnReflashSingle.Visibility = System.Windows.Visibility.Collapsed;
                        }
                    }
                    else
                        BtnReflashSingle.Visibility = System.Windows.Visibility.Collapsed;
                    BtnResetSingle.Visibility = System.Windows.Visibility.Visible;
                    break;
                case MinorItem_Emulation1:
                case MinorItem_Emulation2:
                case MinorItem_Emulation3:
                case MinorItem_Emulation4:
                case MinorItem_Emulation5:
                    BtnReflashSingle.Visibility = System.Windows.Visibility.Collapsed;
                    BtnResetSingle.Visibility = System.Windows.Visibility.Visible;
                    break;
            }
            // Shows the page for the index. Pages of optional families are null when their family
            // was not built, but their cases are reachable only through tree entries that exist.
            switch (index)
            {
                case MainItem_Install:
                    CtrlInstall.Visibility = System.Windows.Visibility.Visible;
                    break;
                case MainItem_Run:
                    CtrlRun.Visibility = System.Windows.Visibility.Visible;
                    break;
                case MainItem_ComPort:
                    CtrlComPort.Visibility = System.Windows.Visibility.Visible;
                    break;
                case MainItem_BarcoderReader:
                    CtrlReader.Visibility = System.Windows.Visibility.Visible;
                    break;
                case MainItem_RFIDReader:
                    CtrlRfidSetting.Visibility = System.Windows.Visibility.Visible;
                    break;
                case MainItem_Button:
                    CtrlButton.Visibility = System.Windows.Visibility.Visible;
                    break;
                case MainItem_Wireless:
                    CtrlWireless.Visibility = System.Windows.Visibility.Visible;
                    break;
                case MainItem_WiFi:
                    CtrlWiFi.Visibility = System.Windows.Visibility.Visible;
                    break;
                case MainItem_Data:
                    CtrlCellular.Visibility = System.Windows.Visibility.Visible;
                    break;
                case MainItem_FileTransfer:
                    CtrlTransfer.Visibility = System.Windows.Visibility.Visible;
                    break;
                case MainItem_TerminalEmulation:
                    CtrlMainTerminal.Visibility = System.Windows.Visibility.Visible;
                    break;
                case MainItem_AppLock:
                    CtrlLockView.Visibility = System.Windows.Visibility.Visible;
                    break;
                case MainItem_Settings:
                    CtrlSettings.Visibility = System.Windows.Visibility.Visible;
                    break;
                case MinorItem_1DReaderSetting:
                    CtrlPreference1D.Visibility = System.Windows.Visibility.Visible;
                    break;
                // Both 2D-style preference pages share this member index; ReaderID 7 selects the
                // EX25 page, as it did in InitializeTree.
                case MinorItem_2DReaderSetting:
                    if (CYVATRAHelper.GetDescribe().ReaderID == 7)
                        CtrlPreferenceEX25.Visibility = System.Windows.Visibility.Visible;
                    else
                        CtrlPreference2D.Visibility = System.Windows.Visibility.Visible;
                    break;
                case MinorItem_ReaderNotification:
                    CtrlReaderNotify.Visibility = System.Windows.Visibility.Visible;
                    break;
                case MinorItem_ReaderOutput:
                    CtrlReaderOutput.Visibility = System.Windows.Visibility.Visible;
                    break;
                case MinorItem_RFIDOutput:
                    CtrlRfidOutput.Visibility = System.Windows.Visibility.Visible;
                    break;
                case MinorItem_RFIDNotification:
                    CtrlRfidNotifiy.Visibility = System.Windows.Visibility.Visible;
                    break;
                case MinorItem_1DSymbology:
                    Ctrl1DSymbology.Visibility = System.Windows.Visibility.Visible;
                    break;
                case MinorItem_2DSymbology:
                    Ctrl2DSymbology.Visibility = System.Windows.Visibility.Visible;
                    break;
                case MinorItem_LockKey:
                    CtrlLockKey.Visibility = System.Windows.Visibility.Visible;
                    break;
                case MinorItem_LockOption:
                    CtrlLockOption.Visibility = System.Windows.Visibility.Visible;
                    break;
                case MinorItem_Emulation1:
                    CtrlTerminal1.Visibility = System.Windows.Visibility.Visible;
                    break;
                case MinorItem_Emulation2:
                    CtrlTerminal2.Visibility = System.Windows.Visibility.Visible;
                    break;
                case MinorItem_Emulation3:
                    CtrlTerminal3.Visibility = System.Windows.Visibility.Visible;
                    break;
                case MinorItem_Emulation4:
                    CtrlTerminal4.Visibility = System.Windows.Visibility.Visible;
                    break;
                case MinorItem_Emulation5:
                    CtrlTerminal5.Visibility = System.Windows.Visibility.Visible;
                    break;
                // Mirrors the model choice in InitializeTree, so the null page variant is never
                // shown.
                case MinorItem_BackLight:
                    if (CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_9200)
                        CtrlBacklight2.Visibility = System.Windows.Visibility.Visible;
                    else
                        CtrlBacklight.Visibility = System.Windows.Visibility.Visible;
                    break;
                case MinorItem_Button_OEM:
                    CtrlButtonOEM.Visibility = System.Windows.Visibility.Visible;
                    break;
            }
        }
        #endregion
        #region 保留設置
        /// <summary>
        /// PreCheck failures select the failing page and stop before any prompt. Yes marks the
        /// project changed, saves and closes. No saves and marks the project changed but keeps the
        /// window open. Cancel saves nothing.
        /// </summary>
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            if (!PreparationKeepData())  return;

            MessageBoxResult result = MessageBox.Show(this, (String)App.Current.FindResource("MSG_ConfirmLeave"),
                                            (String)App.Current.FindResource("STR_AppName"),
                                            MessageBoxButton.YesNoCancel, MessageBoxImage.Question,
                                            MessageBoxResult.Yes);
            if (result == MessageBoxResult.Yes)
            {
                CYVATRAHelper.ProjectChanged = true;
                KeepAllData();
                Close();
            }
            else if (result == MessageBoxResult.No)
            {
                KeepAllData();
                CYVATRAHelper.ProjectChanged = true;
            }
        }
        /// <summary>
        /// Runs PreCheck on pages in a fixed order and stops at the first failure. It selects the
        /// failing page with ForceSelect(family, memberPosition), where -1 means the family header.
        /// Only the COM page failure shows a message box from this method. Returns true when every
        /// existing page reports NONE.
        /// </summary>
        private Boolean PreparationKeepData()
        {
            if (CtrlTransfer != null)
            {
                CYVATRAErr pc = CtrlTransfer.PreCheck();
                if (pc != CYVATRAErr.NONE)
                {
                    // The transfer check comes first, so a transfer problem is reported even when
                    // later pages also fail.
                    ForceSelect(MainItem_FileTransfer, -1);
                    return false;
                }
            }
            if (CtrlComPort != null)
            {
                CYVATRAErr err = CtrlComPort.PreCheck();
                if (err != CYVATRAErr.NONE)
                {
                    ForceSelect(MainItem_ComPort, -1);
                    MessageBox.Show((String)App.Current.FindResource("MSG_ComError"),
                                            (String)App.Current.FindResource("STR_AppName"),
                                            MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }
            }
            if (CtrlReaderNotify != null)
            {
                CYVATRAErr err = CtrlReaderNotify.PreCheck();
                if (err != CYVATRAErr.NONE)
                {
                    // Position 2 in the reader family is the notification member (preferences 0,
                    // output 1).
                    ForceSelect(MainItem_BarcoderReader, 2);
                    return false;
                }
            }
            if (Ctrl1DSymbology != null)
            {
                CYVATRAErr err = Ctrl1DSymbology.PreCheck();
                if (err != CYVATRAErr.NONE)
                {
                    // Position 3 in the reader family is the 1D symbology member.
                    ForceSelect(MainItem_BarcoderReader, 3);
                    return false;
                }
            }
            if (CtrlButton != null)
            {
                CYVATRAErr err = CtrlButton.PreCheck();
                if (err != CYVATRAErr.NONE)
                {
                    ForceSelect(MainItem_Button, -1);
                    return false;
                }
            }
            if (CtrlRfidSetting != null)
            {
                CYVATRAErr err = CtrlRfidSetting.PreCheck();
                if (err != CYVATRAErr.NONE)
                {
                    ForceSelect(MainItem_RFIDReader, -1);
                    return false;
                }
            }
            if (CtrlMainTerminal != null)
            {
                CYVATRAErr err = CtrlMainTerminal.PreCheck();
                if (err != CYVATRAErr.NONE)
                {
                    // The main TE page is checked before the five sessions; a failure there
                    // selects the family header.
                    ForceSelect(MainItem_TerminalEmulation, -1);
                    return false;
                }
            }
            if (CtrlTerminal1 != null)
            {
                CYVATRAErr err = CtrlTerminal1.PreCheck();
                if (err != CYVATRAErr.NONE)
                {
                    // Session pages 1–5 map to member positions 0–4.
                    ForceSelect(MainItem_TerminalEmulation, 0);
                    return false;
                }
            }
            if (CtrlTerminal2 != null)
            {
                CYVATRAErr err = CtrlTerminal2.PreCheck();
                if (err != CYVATRAErr.NONE)
                {
                    ForceSelect(MainItem_TerminalEmulation, 1);
                    return false;
                }
            }
            if (CtrlTerminal3 != null)
            {
                CYVATRAErr err = CtrlTerminal3.PreCheck();
                if (err != CYVATRAErr.NONE)
                {
                    ForceSelect(MainItem_TerminalEmulation, 2);
                    return false;
                }
            }
            if (CtrlTerminal4 != null)
            {
                CYVATRAErr err = CtrlTerminal4.PreCheck();
                if (err != CYVATRAErr.NONE)
                {
                    ForceSelect(MainItem_TerminalEmulation, 3);
                    return false;
                }
            }
            if (CtrlTerminal5 != null)
            {
                CYVATRAErr err = CtrlTerminal5.PreCheck();
                if (err != CYVATRAErr.NONE)
                {
                    ForceSelect(MainItem_TerminalEmulation, 4);
                    return false;
                }
            }
            if (CtrlLockOption != null)
            {
                CYVATRAErr err = CtrlLockOption.PreCheck();
                if (err != CYVATRAErr.NONE)
                {
                    // Position 1 in the AppLock family is the options member.
                    ForceSelect(MainItem_AppLock, 1);
                    return false;
                }
            }
            return true;
        }
        #endregion
        #region 上傳下載
        /// <summary>
        /// Starts the full device read. It builds a CopyInfo from the project and the device, with
        /// source folder code 1005 (requested with true) and destination folder code 3006, logs
        /// both sides, and aborts with a message if the models differ. It then shows the progress
        /// overlay and runs GetAllFile on a new worker.
        /// </summary>
        private void BtnReflashAll_Click(object sender, RoutedEventArgs e)
        {
            CopyInfo info = new CopyInfo();
            info.ProjectModel = CYVATRAHelper.GetModelID();
            info.DeviceModel = Mgr.GetDeviceModel();
            info.ProjectOSType = CYVATRAHelper.GetDescribe().DeviceOSType;
            info.DeviceOSType = Mgr.GetDeviceOSType();
            info.LogFile = CYVATRAHelper.LogFile;
            info.SourcePath = CYVATRAHelper.GetFolderLocation(1005, true);
            info.DestinationPath = CYVATRAHelper.GetFolderLocation(3006, false);
            Logger.WriteToLogFile(info.LogFile,
                String.Format("[Project] OSType={0},Model={1}", info.ProjectOSType, info.ProjectModel));
            Logger.WriteToLogFile(info.LogFile,
                String.Format("[Device] OSType={0},Model={1}", info.DeviceOSType, info.DeviceModel));
            if (info.ProjectModel != info.DeviceModel)
            {
                ShowErrorMessage(CYVATRAErr.PROJECT_INCONSISTENT);
                return;
            }
            AppearProgressArea();
            // The worker is replaced rather than reused; handlers are attached to the new instance
            // only, and DoWork code reports through this field.
            background = null;
            background = new BackgroundWorker();
            background.WorkerReportsProgress = true;
            background.WorkerSupportsCancellation = true;
            background.DoWork += background_GetAllFile;
            background.ProgressChanged += background_ProgressChanged;
            background.RunWorkerCompleted += background_AllCompleted;
            background.RunWorkerAsync(info);
        }
        /// <summary>
        /// Resets every existing page after a confirmation that defaults to No. Button assignment
        /// and lock view call RestoreDisplay before ResetData. Each session's ResetData returns its
        /// new label, which is written back to the tree member at that session's position.
        /// </summary>
        private void BtnResetAll_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult result = MessageBox.Show(this, (String)App.Current.FindResource("MSG_ResetAll"),
                (String)App.Current.FindResource("STR_AppName"),
                MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No);
            if (result == MessageBoxResult.Yes)
            {
                if (CtrlInstall != null)
                    CtrlInstall.ResetData();
                if (CtrlRun != null)
                    CtrlRun.ResetData();
                if (CtrlComPort != null)
                    CtrlComPort.ResetData();
                if (CtrlReader != null)
                    CtrlReader.ResetData();
                if (CtrlPreference1D != null)
                    CtrlPreference1D.ResetData();
                if (CtrlPreference2D != null)
                    CtrlPreference2D.ResetData();
                if (CtrlPreferenceEX25 != null)
                    CtrlPreferenceEX25.ResetData();
                if (CtrlReaderNotify != null)
                    CtrlReaderNotify.ResetData();
                if (CtrlReaderOutput != null)
                    CtrlReaderOutput.ResetData();
                if (Ctrl1DSymbology != null)
                    Ctrl1DSymbology.ResetData();
                if (Ctrl2DSymbology != null)
                    Ctrl2DSymbology.ResetData();
                if (CtrlRfidSetting != null)
                    CtrlRfidSetting.ResetData();
                if (CtrlRfidNotifiy != null)
                    CtrlRfidNotifiy.ResetData();
                if (CtrlRfidOutput != null)
                    CtrlRfidOutput.ResetData();
                if (CtrlButton != null)
                {
                    CtrlButton.RestoreDisplay();
                    CtrlButton.ResetData();
                }
                if (CtrlButtonOEM != null)
                    CtrlButtonOEM.ResetData();
                if (CtrlWireless != null)
                    CtrlWireless.ResetData();
                if (CtrlWiFi != null)
                    CtrlWiFi.ResetData();
                if (CtrlCellular != null)
                    CtrlCellular.ResetData();
                if (CtrlTransfer != null)
                    CtrlTransfer.ResetData();
                if (CtrlLockView != null)
                {
                    CtrlLockView.RestoreDisplay();
                    CtrlLockView.ResetData();
                }
                if (CtrlLockKey != null)
                    CtrlLockKey.ResetData();
                if (CtrlLockOption != null)
                    CtrlLockOption.ResetData();
                if (CtrlSettings != null)
                    CtrlSettings.ResetData();
                if (CtrlBacklight != null)
                    CtrlBacklight.ResetData();
                if (CtrlBacklight2 != null)
                    CtrlBacklight2.ResetData();
                List<Family> list = (List<Family>)NodeTree.ItemsSource;
                // FirstOrDefault yields null when there is no TE family; the label updates below
                // then skip the tree but still reset the pages.
                Family root = list.Where(X => X.Index == MainItem_TerminalEmulation).FirstOrDefault();
                //
                if (CtrlMainTerminal != null)
                    CtrlMainTerminal.ResetData();
                if (CtrlTerminal1 != null)
                {
                    // A session's ResetData returns the label text to show, so the tree is
                    // relabelled without reading DomainName again.
                    String str = CtrlTerminal1.ResetData();
                    if (root != null)
                    {
                        root.Members[0].Name = str;
                    }
                }
                if (CtrlTerminal2 != null)
                {
                    String str = CtrlTerminal2.ResetData();
                    if (root != null)
                    {
                        root.Members[1].Name = str;
                    }
                }
                if (CtrlTerminal3 != null)
                {
                    String str = CtrlTerminal3.ResetData();
                    if (root != null)
                    {
                        root.Members[2].Name = str;
                    }
                }
                if (CtrlTerminal4 != null)
                {
                    String str = CtrlTerminal4.ResetData();
                    if (root != null)
                    {
                        root.Members[3].Name = str;
                    }
                }
                if (CtrlTerminal5 != null)
                {
                    String str = CtrlTerminal5.ResetData();
                    if (root != null)
                    {
                        root.Members[4].Name = str;
                    }
                }
            }
        }
        /// <summary>
        /// Polls up to 20 times for the device file. Each miss sleeps 300 ms, so an absent file is
        /// abandoned after about 6 s plus the time of the existence calls. On the first sighting it
        /// waits 100 ms, copies, and retries the copy once after another 100 ms if the first copy
        /// returns false. It returns true once the file was seen, whatever the copies returned.
        /// </summary>
        private Boolean FileWatcher(String local, String remote)
        {
            Boolean ret = false;
            for (int i = 0; i < 20; i++)
            {
                if (Mgr.DeviceFileExists(remote))
                {
                    System.Threading.Thread.Sleep(100);
                    if (!Mgr.CopyFileFromDevice(local, remote))
                    {
                        System.Threading.Thread.Sleep(100);
                        Mgr.CopyFileFromDevice(local, remote);
                    }
                    ret = true;
                    break;
                }
                else
                    System.Threading.Thread.Sleep(300);
            }
            return ret;
        }
        /// <summary>
        /// Reads one family's settings from the device. It resolves the selected index, builds the
        /// same CopyInfo as refresh-all, refuses on a model mismatch, and for AppLock also on an
        /// OS-type mismatch. It then wires the DoWork and completion handlers that match the family
        /// and starts the worker.
        /// </summary>
        private void BtnReflashSingle_Click(object sender, RoutedEventArgs e)
        {
            int index = 0;
            if (NodeTree.SelectedItem is Family)
            {
                Family family = NodeTree.SelectedItem as Family;
                index = family.Index;
            }
            else if (NodeTree.SelectedItem is FamilyMember)
            {
                FamilyMember member = NodeTree.SelectedItem as FamilyMember;
                index = member.Index;
            }
            else return;
            // Auto install has no device read, so the click ends before anything is logged or
            // shown.
            if (index == MainItem_Install)
                return;
            CopyInfo info = new CopyInfo();
            info.ProjectModel = CYVATRAHelper.GetModelID();
            info.DeviceModel = Mgr.GetDeviceModel();
            info.ProjectOSType = CYVATRAHelper.GetDescribe().DeviceOSType;
            info.DeviceOSType = Mgr.GetDeviceOSType();
            info.LogFile = CYVATRAHelper.LogFile;
            info.SourcePath = CYVATRAHelper.GetFolderLocation(1005, true);
            info.DestinationPath = CYVATRAHelper.GetFolderLocation(3006, false);
            Logger.WriteToLogFile(info.LogFile,
                String.Format("[Project] OSType={0},Model={1}", info.ProjectOSType, info.ProjectModel));
            Logger.WriteToLogFile(info.LogFile,
                String.Format("[Device] OSType={0},Model={1}", info.DeviceOSType, info.DeviceModel));
            if (info.ProjectModel != info.DeviceModel)
            {
                ShowErrorMessage(CYVATRAErr.PROJECT_INCONSISTENT);
                return;
            }
            // AppLock files depend on the device OS type as well as the model, so this case alone
            // compares ProjectOSType and DeviceOSType.
            if (index == MainItem_AppLock && info.ProjectOSType != info.DeviceOSType)
            {
                ShowErrorMessage(CYVATRAErr.PROJECT_INCONSISTENT);
                return;
            }
            AppearProgressArea();
            background = null;
            background = new BackgroundWorker();
            background.WorkerReportsProgress = true;
            // Single reads are created without cancellation support, unlike the read-all worker.
            background.WorkerSupportsCancellation = false;
            switch (index)
            {
                case MainItem_Install: 
                        return ; 
                case MainItem_Run:
                    // The auto-run read takes OpenPath from the source folder.
                    info.OpenPath = info.SourcePath;
                    background.DoWork += background_GetAutoRunFile;
                    background.RunWorkerCompleted += background_GetAutoRunCompleted;
                    break;
                case MainItem_ComPort:
                    background.DoWork += background_GetComPortFile;
                    background.RunWorkerCompleted += background_GetComPortCompleted;
                    break;
                case MainItem_BarcoderReader:
                    background.DoWork += background_GetBarcodeReaderFile;
                    background.RunWorkerCompleted += background_GetBarcodeReaderCompleted;
                    break;
                case MainItem_RFIDReader:
                    background.DoWork += background_GetRFIDReaderFile;
                    background.RunWorkerCompleted += background_GetRFIDReaderCompleted;
                    break;
                case MainItem_Button:
                    // The button page's display is restored before the read so the synced data
                    // lands on a restored view.
                    if (CtrlButton != null)
                        CtrlButton.RestoreDisplay();
                    background.DoWork += background_GetButtonAssignmentFile;
                    background.RunWorkerCompleted += background_GetButtonAssignmentCompleted;
                    break;
                case MainItem_Wireless:
                    background.DoWork += background_GetWirelessManagerFile;
                    background.RunWorkerCompleted += background_GetWirelessManagerCompleted;
                    break;
                case MainItem_WiFi:
                    background.DoWork += background_GetWiFiFile;
                    background.RunWorkerCompleted += background_GetWiFiCompleted;
                    // The WiFi page's type is passed only for the model compared here; every other
                    // model sends -1 to CheckWiFiCompatible.
                    if (CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_9200)
                        info.WiFiType = CtrlWiFi.WiFiType;
                    else
                        info.WiFiType = -1;
                    break;
                case MainItem_Data:
                    return;
                case MainItem_TerminalEmulation:
                    // Folder code 2003 is where GetCustomWav stores the wav files it copies during
                    // the TE read.
                    info.OpenPath = CYVATRAHelper.GetFolderLocation(2003, false);
                    background.DoWork += background_GetTEFile;
                    background.RunWorkerCompleted += background_GetTECompleted;
                    break;
                case MainItem_AppLock:
                    if (CtrlLockView != null)
                        CtrlLockView.RestoreDisplay();
                    // Folder code 2005 receives icon.xml and the icon files during the single
                    // AppLock read.
                    info.OpenPath = CYVATRAHelper.GetFolderLocation(2005, false);
                    background.DoWork += background_GetAppLockFile;
                    background.RunWorkerCompleted += background_GetAppLockCompleted;
                    break;
                case MainItem_Settings:
                    background.DoWork += background_GetSettingsFile;
                    background.RunWorkerCompleted += background_GetSettingsCompleted;
                    break;
                // Indexes with no read, which includes every MinorItem_ value, undo the overlay
                // that was already raised and return.
                default:
                    DisappearProgressArea();
                    return;
            }
            // ProgressChanged is attached only when a case continues, just before the worker
            // starts.
            background.ProgressChanged += background_ProgressChanged;
            background.RunWorkerAsync(info);
        }
        /// <summary>
        /// Per-item reset in two steps. The first switch builds the confirmation text from
        /// MSG_ResetItem and the item's label, and returns without prompting for the TE header and
        /// any unlisted index. After a Yes, the second switch resets the pages that belong to the
        /// item.
        /// </summary>
        private void BtnResetSingle_Click(object sender, RoutedEventArgs e)
        {
            String str = "";
            int index = 0;
            if (NodeTree.SelectedItem is Family)
            {
                Family family = NodeTree.SelectedItem as Family;
                index = family.Index;
            }
            else if (NodeTree.SelectedItem is FamilyMember)
            {
                FamilyMember member = NodeTree.SelectedItem as FamilyMember;
                index = member.Index;
            }
            else return;
            List<Family> root = (List<Family>)NodeTree.ItemsSource;
            switch (index)
            {
                case MainItem_Install:
                    str = String.Format((String)App.Current.FindResource("MSG_ResetItem"),
                        (String)App.Current.FindResource("STR_AutoInstallation"));
                    break;
                case MainItem_Run:
                    str = String.Format((String)App.Current.FindResource("MSG_ResetItem"),
                        (String)App.Current.FindResource("STR_AutoRun"));
                    break;
                case MainItem_ComPort:
                    str = String.Format((String)App.Current.FindResource("MSG_ResetItem"),
                        (String)App.Current.FindResource("STR_COMPort"));
                    break;
                case MainItem_BarcoderReader:
                    str = String.Format((String)App.Current.FindResource("MSG_ResetItem"),
                        (String)App.Current.FindResource("STR_BarcodeReader"));
                    break;
                case MainItem_RFIDReader:
                    str = String.Format((String)App.Current.FindResource("MSG_ResetItem"),
                        (String)App.Current.FindResource("STR_RFIDReader"));
                    break;
                case MainItem_Button:
                    str = String.Format((String)App.Current.FindResource("MSG_ResetItem"),
                        (String)App.Current.FindResource("STR_ButtonAssignment"));
                    break;
                case MainItem_Wireless:
                    str = String.Format((String)App.Current.FindResource("MSG_ResetItem"),
                        (String)App.Current.FindResource("STR_WirelessManager"));
                    break;
                case MainItem_WiFi:
                    str = String.Format((String)App.Current.FindResource("MSG_ResetItem"),
                        (String)App.Current.FindResource("STR_WiFiSetting"));
                    break;
                case MainItem_Data:
                    str = String.Format((String)App.Current.FindResource("MSG_ResetItem"),
                        (String)App.Current.FindResource("STR_CellularData"));
                    break;
                case MainItem_FileTransfer:
                    str = String.Format((String)App.Current.FindResource("MSG_ResetItem"),
                        (String)App.Current.FindResource("STR_FileTransfer"));
                    break;
                // Session labels come from the page's live DomainName, so the prompt names the
                // host as currently edited, e.g. "S1 : host1".
                case MinorItem_Emulation1:
                    str = String.Format((String)App.Current.FindResource("MSG_ResetItem"),
                        "S1 : " + CtrlTerminal1.DomainName);
                    break;
                case MinorItem_Emulation2:
                    str = String.Format((String)App.Current.FindResource("MSG_ResetItem"),
                        "S2 : " + CtrlTerminal2.DomainName);
                    break;
                case MinorItem_Emulation3:
                    str = String.Format((String)App.Current.FindResource("MSG_ResetItem"),
                        "S3 : " + CtrlTerminal3.DomainName);
                    break;
                case MinorItem_Emulation4:
                    str = String.Format((String)App.Current.FindResource("MSG_ResetItem"),
                        "S4 : " + CtrlTerminal4.DomainName);
                    break;
                case MinorItem_Emulation5:
                    str = String.Format((String)App.Current.FindResource("MSG_ResetItem"),
                        "S5 : " + CtrlTerminal5.DomainName);
                    break;
                case MainItem_AppLock:
                    str = String.Format((String)App.Current.FindResource("MSG_ResetItem"),
                        (String)App.Current.FindResource("STR_AppLock"));
                    break;
                case MainItem_Settings:
                    str = String.Format((String)App.Current.FindResource("MSG_ResetItem"),
                        (String)App.Current.FindResource("STR_RotationPower"));
                    break;
                case MinorItem_BackLight:
                    str = String.Format((String)App.Current.FindResource("MSG_ResetItem"),
                        (String)App.Current.FindResource("STR_BacklightSetting"));
                    break;
                case MainItem_TerminalEmulation:
                    return;
                default:
                    return;
            }
            MessageBoxResult result = MessageBox.Show(this, str,
                (String)App.Current.FindResource("STR_AppName"),
                MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No);
            if (result == MessageBoxResult.Yes)
            {
                switch (index)
                {
                    case MainItem_Install:
                        CtrlInstall.ResetData();
                        break;
                    case MainItem_Run:
                        CtrlRun.ResetData();
                        break;
                    case MainItem_ComPort:
                        CtrlComPort.ResetData();
                        break;
                    // Resetting the reader family resets every existing reader page, not only the
                    // header page.
                    case MainItem_BarcoderReader:
                        if (CtrlReader != null)
                            CtrlReader.ResetData();
                        if (CtrlPreference1D != null)
                            CtrlPreference1D.ResetData();
                        if (CtrlPreference2D != null)
                            CtrlPreference2D.ResetData();
                        if (CtrlPreferenceEX25 != null)
                            CtrlPreferenceEX25.ResetData();
                        if (CtrlReaderNotify != null)
                            CtrlReaderNotify.ResetData();
                        if (CtrlReaderOutput != null)
                            CtrlReaderOutput.ResetData();
                        if (Ctrl1DSymbology != null)
                            Ctrl1DSymbology.ResetData();
                        if (Ctrl2DSymbology != null)
                            Ctrl2DSymbology.ResetData();
                        break;
                    // RFID reset covers the setting, output and notification pages, skipping any
                    // that were not created.
                    case MainItem_RFIDReader:
                        if (CtrlRfidSetting != null)
                            CtrlRfidSetting.ResetData();
                        if (CtrlRfidOutput != null)
                            CtrlRfidOutput.ResetData();
                        if (CtrlRfidNotifiy != null)
                            CtrlRfidNotifiy.ResetData();
                        break;
                    case MainItem_Button:
                        if (CtrlButton != null)
                        {
                            CtrlButton.RestoreDisplay();
                            CtrlButton.ResetData();
                        }
                        if (CtrlButtonOEM != null)
                            CtrlButtonOEM.ResetData();
                        break;
                    case MainItem_Wireless:
                        CtrlWireless.ResetData();
                        break;
                    case MainItem_WiFi:
                        CtrlWiFi.ResetData();
                        break;
                    case MainItem_Data:
                        CtrlCellular.ResetData();
                        break;
                    case MainItem_FileTransfer:
                        CtrlTransfer.ResetData();
                        break;
                    case MinorItem_Emulation1:
                        // A session reset relabels both the tree member and the main TE page's
                        // fragment with the string ResetData returns, as the LostFocus handlers
                        // do.
                        if (CtrlTerminal1 != null)
                        {
                            String name = CtrlTerminal1.ResetData();
                            Family Root = root.Where(X => X.Index == MainItem_TerminalEmulation).FirstOrDefault();
                            if (Root != null)
                            {
                                Root.Members[0].Name = name;
                            }
                            CtrlMainTerminal.Fragment1 = name;
                        }
                            break;
                    case MinorItem_Emulation2:
                        if (CtrlTerminal2 != null)
                        {
                            String name = CtrlTerminal2.ResetData();
                            Family Root = root.Where(X => X.Index == MainItem_TerminalEmulation).FirstOrDefault();
                            if (Root != null)
                            {
                                Root.Members[1].Name = name;
                            }
                            CtrlMainTerminal.Fragment2 = name;
                        }
                            break;
                    case MinorItem_Emulation3:
                        if (CtrlTerminal3 != null)
                        {
                            String name = CtrlTerminal3.ResetData();
                            Family Root = root.Where(X => X.Index == MainItem_TerminalEmulation).FirstOrDefault();
                            if (Root != null)
                            {
                                Root.Members[2].Name = name;
                            }
                            CtrlMainTerminal.Fragment3 = name;
                        }
                            break;
                    case MinorItem_Emulation4:
                        if (CtrlTerminal4 != null)
                        {
                            String name = CtrlTerminal4.ResetData();
                            Family Root = root.Where(X => X.Index == MainItem_TerminalEmulation).FirstOrDefault();
                            if (Root != null)
                            {
                                Root.Members[3].Name = name;
                            }
                            CtrlMainTerminal.Fragment4 = name;
                        }
                            break;
                    case MinorItem_Emulation5:
                        if (CtrlTerminal5 != null)
                        {
                            String name = CtrlTerminal5.ResetData();
                            Family Root = root.Where(X => X.Index == MainItem_TerminalEmulation).FirstOrDefault();
                            if (Root != null)
                            {
                                Root.Members[4].Name = name;
                            }
                            CtrlMainTerminal.Fragment5 = name;
                        }
                            break;
                    case MainItem_AppLock:
                        if (CtrlLockView != null)
                        {
                            CtrlLockView.RestoreDisplay();
                            CtrlLockView.ResetData();
                        }
                        if (CtrlLockKey != null)
                            CtrlLockKey.ResetData();
                        if (CtrlLockOption != null)
                            CtrlLockOption.ResetData();
                        break;
                    // Settings reset clears the settings page and the backlight variant that the
                    // model test selects.
                    case MainItem_Settings:
                        if (CtrlSettings != null)
                            CtrlSettings.ResetData();
                        if (CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_9200)
                        {
                            if (CtrlBacklight2 != null)
                                CtrlBacklight2.ResetData();
                        }
                        else if (CtrlBacklight != null)
                            CtrlBacklight.ResetData();
                        break;
                }
            }
        }
        #endregion
        #region 背景傳輸
        /// <summary>
        /// Auto-run read: check the device, ask the client for AppInfo.xml and wait for it, copy
        /// each listed icon, then merge the device-sourced records into the project's record list
        /// and save it as JSON. Every path sets e.Result and reaches EXIT.
        /// </summary>
        private void background_GetAutoRunFile(object sender, DoWorkEventArgs e)
        {
            Int32 progress = 0;
            CopyInfo info = (CopyInfo)e.Argument;
            // The string passed as user state becomes txt_msg's text in
            // background_ProgressChanged.
            background.ReportProgress(progress, (String)App.Current.FindResource("STR_SendRequest"));
            System.Threading.Thread.Sleep(Duration);
            //1.檢查MDSClient
            CYVATRAErr err = CheckDeviceNecessary(info, ref progress);
            if (err != CYVATRAErr.NONE)
            {
                e.Result = err;
                goto EXIT;
            }
            //2.取得XML
            String local = info.SourcePath + "\\AppInfo.xml";
            String remote = CYVATRAHelper.GetFolderLocation(3007, false) + "\\AppInfo.xml";
            // A non-zero result from Invoke is reported as MDSCLIENT_BUSY. AppInfo.xml is then
            // expected in device folder code 3007.
            int hResult = Mgr.Invoke("GetAppInfo", String.Empty);
            if (hResult != 0)
            {
                e.Result = CYVATRAErr.MDSCLIENT_BUSY;
                goto EXIT;
            }
            else if (FileWatcher(local, remote))
            {
                // After AppInfo.xml arrives, progress goes from 0 to 10.
                progress = progress + 10;
                background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                System.Threading.Thread.Sleep(Duration);
            }
            else
            {
                e.Result = CYVATRAErr.FILE_NOT_FOUND;
                goto EXIT;
            }

            // The list is read from the copy that FileWatcher just wrote to SourcePath. A null
            // list means the file was missing or could not be parsed. An empty list skips to NONE
            // and leaves the project's records untouched.
            AppInfoList list = (AppInfoList)XMLSerializerHelper.OnlyDeserialize(
                typeof(AppInfoList), info.SourcePath + "\\AppInfo.xml");
            if (list == null)
            {
                e.Result = CYVATRAErr.APPINFO_NOT_FOUND;
                goto EXIT;
            }
            else if (list.Count != 0)
            {
                //3.圖示列表
                List<CyvatraFileRecord> actions = new List<CyvatraFileRecord>();
                // The remaining range is split evenly across entries. Example: progress 10 and 9
                // entries give items 10, so the reports go 10, 20, …, 90, each sent before done
                // grows.
                Double done = Convert.ToDouble(progress);
                Double items = Convert.ToDouble(100 - progress) / list.Count;
                String open = CYVATRAHelper.GetFolderLocation(2002, false);
                foreach (AppInfo elem in list)
                {
                    // Only the file name of the device icon is kept, and the local copy goes to
                    // folder code 2002. Entries whose icon name is exactly "Null.bmp"
                    // (case-sensitive) are not copied but still get a record.
                    String keeper = Path.GetFileName(elem.IconPath);
                    String dest = Path.Combine(open, keeper);
                    String filename = Path.GetFileName(elem.Filename);
                    //3.1.複製圖示
                    if (String.Compare(keeper, "Null.bmp") != 0)
                    {
                        // A copy that throws is logged and the entry's record is still added,
                        // pointing at the local icon path.
                        try
                        {
                            Mgr.CopyFileFromDevice(dest, elem.IconPath);
                        }
                        catch
                        {
                            Logger.WriteToLogFile(CYVATRAHelper.LogFile,
                                String.Format("[Copy error] Name={0}", keeper));
                        }
                    }
                    //3.2.取得圖示
                    CyvatraFileRecord mfr = new CyvatraFileRecord();
                    mfr.Filename = filename;
                    mfr.IconPath = dest;
                    mfr.LocalPath = elem.Filename;
                    mfr.Selected = false;
                    mfr.CurrentID = RecordSourceId.FROM_DEVICE;
                    actions.Add(mfr);
                    background.ReportProgress(Convert.ToInt32(done), keeper);
                    System.Threading.Thread.Sleep(Duration);
                    done = done + items;
                }
                //4.比較差異項目
                CyvatraFileRecordList TotalRecords = CYVATRAHelper.GetTotalRecord();
                // Reconciles device-sourced records: those missing from the new list are removed,
                // then new ones not yet present are added, and records from other sources are
                // untouched. Except uses the default equality comparer, so what counts as the same
                // record depends on how CyvatraFileRecord defines Equals and GetHashCode.
                List<CyvatraFileRecord> current = TotalRecords.FindAll(
                    ee => ee.CurrentID == RecordSourceId.FROM_DEVICE);
                List<CyvatraFileRecord> needRemove = current.Except(actions).ToList();
                foreach (CyvatraFileRecord ee in needRemove)
                {
                    TotalRecords.Remove(ee);
                }
                needRemove = null;
                current = TotalRecords.FindAll(
                        ee => ee.CurrentID == RecordSourceId.FROM_DEVICE);
                List<CyvatraFileRecord> needAdd = actions.Except(current).ToList();
                foreach (CyvatraFileRecord ee in needAdd)
                {
                    TotalRecords.Add(ee);
                }
                //
                try
                {
                    // Saves the merged list as JSON under folder code 2001 with file index 21 and
                    // refreshes the Run page. Any exception is swallowed, so a failed save still
                    // ends with NONE.
                    JSONSerializerHelper.OnlySerialize(TotalRecords,
                        Path.Combine(CYVATRAHelper.GetFolderLocation(2001, false),
                        CYVATRAHelper.GetFilename(21)));
                    if (CtrlRun != null)
                        CtrlRun.SetSyncList();
                }
                catch { }
                //
            }
            e.Result = CYVATRAErr.NONE;
        // Every path sets e.Result before reaching this label. It logs the numeric code,
        // disconnects, reports 100 and sleeps 500 ms, so the full bar is visible before the
        // Completed handler hides the overlay.
        EXIT:
            Logger.WriteToLogFile(info.LogFile,
                String.Format("[Get] AppInfo Error={0}", (int)e.Result));
            Mgr.DisconnectDevice();
            background.ReportProgress(100);
            System.Threading.Thread.Sleep(500);
        }
        /// <summary>
        /// Hides the overlay first. If DoWork threw, the exception type and message are logged, and
        /// only the two type names compared below produce the interruption message. Otherwise a
        /// non-NONE result is shown. Error is checked first because reading e.Result when an error
        /// is set throws.
        /// </summary>
        private void background_GetAutoRunCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            DisappearProgressArea();
            if (e.Error != null)
            {
                String cat = e.Error.GetType().Name;
                Logger.WriteToLogFile(CYVATRAHelper.LogFile,
                    String.Format("[AutoRun error type] {0}", cat));
                Logger.WriteToLogFile(CYVATRAHelper.LogFile,
                    String.Format("[AutoRun error message] {0}", e.Error.Message));
                if (String.Compare(cat, "COMException") == 0 ||
                    String.Compare(cat, "RAPIException") == 0)
                {
                    ShowErrorMessage(CYVATRAErr.MICROSOFT_EXCEPTION);
                }
            }
            else
            {
                CYVATRAErr err = (CYVATRAErr)e.Result;
                if (err != CYVATRAErr.NONE)
                    ShowErrorMessage(err);
            }
        }
        /// <summary>
        /// COM port read: device check, then request and parse file index 5 with
        /// SendCommandToGetXML, then sync the COM page. Progress runs 0, 50, 70, then 100 at EXIT.
        /// </summary>
        private void background_GetComPortFile(object sender, DoWorkEventArgs e)
        {
            Int32 progress = 0;
            CopyInfo info = (CopyInfo)e.Argument;
            background.ReportProgress(progress, (String)App.Current.FindResource("STR_SendRequest"));
            System.Threading.Thread.Sleep(Duration);
            //1.檢查MDSClient
            CYVATRAErr err = CheckDeviceNecessary(info, ref progress);
            if (err == CYVATRAErr.NONE)
            {
                // The 0 is only a placeholder; both later branches overwrite e.Result before EXIT.
                e.Result = 0;
                progress = progress + Duration;
                background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                System.Threading.Thread.Sleep(Duration);
            }
            else
            {
                e.Result = err;
                goto EXIT;
            }
            //2.取得XML
            err = SendCommandToGetXML(info, 5);
            if (err == CYVATRAErr.NONE)
            {
                progress = progress + 20;
                background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                System.Threading.Thread.Sleep(Duration);
                if (CtrlComPort != null)
                    CtrlComPort.SyncDeviceData();
                e.Result = CYVATRAErr.NONE;
            }
            else
            {
                e.Result = err;
            }
        EXIT:
            Logger.WriteToLogFile(info.LogFile,
                String.Format("[Get] ComPort Error={0}", (int)e.Result));
            Mgr.DisconnectDevice();
            background.ReportProgress(100);
            System.Threading.Thread.Sleep(500);
        }
        private void background_GetComPortCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            DisappearProgressArea();
            if (e.Error != null)
            {
                String cat = e.Error.GetType().Name;
                Logger.WriteToLogFile(CYVATRAHelper.LogFile,
                    String.Format("[ComPort error type] {0}", cat));
                Logger.WriteToLogFile(CYVATRAHelper.LogFile,
                    String.Format("[ComPort error message] {0}", e.Error.Message));
                if (String.Compare(cat, "COMException") == 0 ||
                    String.Compare(cat, "RAPIException") == 0)
                {
                    ShowErrorMessage(CYVATRAErr.MICROSOFT_EXCEPTION);
                }
            }
            else
            {
                CYVATRAErr err = (CYVATRAErr)e.Result;
                if (err != CYVATRAErr.NONE)
                    ShowErrorMessage(err);
            }
        }
        /// <summary>
        /// Barcode reader read: device check, a reader compatibility check, request file index 4,
        /// then sync the reader pages. The notification wav is copied to the PC before the
        /// notification page syncs, so that page can see the local path.
        /// </summary>
        private void background_GetBarcodeReaderFile(object sender, DoWorkEventArgs e)
        {
            Int32 progress = 0;
            CopyInfo info = (CopyInfo)e.Argument;
            background.ReportProgress(progress, (String)App.Current.FindResource("STR_SendRequest"));
            System.Threading.Thread.Sleep(Duration);
            //1.檢查MDSClient
            CYVATRAErr err = CheckDeviceNecessary(info, ref progress);
            if (err == CYVATRAErr.NONE)
            {
                e.Result = 0;
                progress = progress + Duration;
                background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                System.Threading.Thread.Sleep(Duration);
            }
            else
            {
                e.Result = err;
                goto EXIT;
            }
            //2.驗證相容性
            if (!CYVATRAHelper.CheckReaderCompatible(info.LogFile))
            {
                e.Result = CYVATRAErr.READER_INCONSISTENT;
                goto EXIT;
            }
            //3.取得XML
            err = SendCommandToGetXML(info, 4);
            if (err == CYVATRAErr.NONE)
            {
                progress = progress + 20;
                background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                System.Threading.Thread.Sleep(Duration);
                // The preference page to sync is picked with the same ReaderID groups that
                // InitializeTree used. ReaderID 11 reaches default and syncs Preference2D.
                switch (description.ReaderID)
                {
                    case 1:
                    case 4:
                    case 8:
                    case 9:
                    case 12:
                    case 13:
                        if (CtrlPreference1D != null)
                            CtrlPreference1D.SyncDeviceData();
                        break;
                    case 3:
                    case 5:
                    default:
                        if (CtrlPreference2D != null)
                            CtrlPreference2D.SyncDeviceData();
                        break;
                    case 7:
                        if (CtrlPreferenceEX25 != null)
                            CtrlPreferenceEX25.SyncDeviceData();
                        break;
                }
                if (CtrlReader != null)
                    CtrlReader.SyncDeviceData();
                if (CtrlReaderNotify != null)
                {
                    // Reads the notification settings from the data just synced. When the wav path
                    // is set and exists on the device, the wav is copied into local folder code
                    // 2003 and CYVATRAWavPath records the copy. KeepAllData later uses that copy
                    // as the wav's LocalPath.
                    TalvaVelNotification notify =
                        CYVATRAHelper.GetSyncReader().mNotification;
                    if (!String.IsNullOrEmpty(notify.WavPath) &&
                        Mgr.DeviceFileExists(notify.WavPath))
                    {
                        String keeper = Path.GetFileName(notify.WavPath);
                        notify.CYVATRAWavPath =
                            Path.Combine(CYVATRAHelper.GetFolderLocation(2003, false), keeper);
                        Mgr.CopyFileFromDevice(notify.CYVATRAWavPath, notify.WavPath);
                    }
                    CtrlReaderNotify.SyncDeviceData();
                }
                if (CtrlReaderOutput != null)
                    CtrlReaderOutput.SyncDeviceData();
                if (Ctrl1DSymbology != null)
                    Ctrl1DSymbology.SyncDeviceData();
                if (Ctrl2DSymbology != null)
                    Ctrl2DSymbology.SyncDeviceData();
                // Repeats the current percentage only to refresh the message text.
                background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                System.Threading.Thread.Sleep(100);
                e.Result = CYVATRAErr.NONE;
            }
            else
            {
                e.Result = err;
            }
        EXIT:
            Logger.WriteToLogFile(info.LogFile,
                String.Format("[Get] Barcode Error={0}", (int)e.Result));
            Mgr.DisconnectDevice();
            background.ReportProgress(100);
            System.Threading.Thread.Sleep(500);
        }
        private void background_GetBarcodeReaderCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            DisappearProgressArea();
            if (e.Error != null)
            {
                String cat = e.Error.GetType().Name;
                Logger.WriteToLogFile(CYVATRAHelper.LogFile,
                    String.Format("[Barcode error type] {0}", cat));
                Logger.WriteToLogFile(CYVATRAHelper.LogFile,
                    String.Format("[Barcode error message] {0}", e.Error.Message));
                if (String.Compare(cat, "COMException") == 0 ||
                    String.Compare(cat, "RAPIException") == 0)
                {
                    ShowErrorMessage(CYVATRAErr.MICROSOFT_EXCEPTION);
                }
            }
            else
            {
                CYVATRAErr err = (CYVATRAErr)e.Result;
                if (err != CYVATRAErr.NONE)
                    ShowErrorMessage(err);
            }
        }
        /// <summary>
        /// Button assignment read: device check, keypad compatibility check, file index 3, then
        /// sync the button and OEM pages. It ends with a Duration sleep instead of the 500 ms that
        /// the other single reads use.
        /// </summary>
        private void background_GetButtonAssignmentFile(object sender, DoWorkEventArgs e)
        {
            Int32 progress = 0;
            CopyInfo info = (CopyInfo)e.Argument;
            background.ReportProgress(progress, (String)App.Current.FindResource("STR_SendRequest"));
            System.Threading.Thread.Sleep(Duration);
            //1.檢查MDSClient
            CYVATRAErr err = CheckDeviceNecessary(info, ref progress);
            if (err == CYVATRAErr.NONE)
            {
                progress = progress + Duration;
                background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                System.Threading.Thread.Sleep(Duration);
            }
            else
            {
                e.Result = err;
                goto EXIT;
            }
            //2.驗證相容性
            if (!CYVATRAHelper.CheckButtonAssignmentCompatible(info.LogFile))
            {
                e.Result = CYVATRAErr.BUTTON_INCONSISTENT;
                goto EXIT;
            }
            //3.取得XML
            err = SendCommandToGetXML(info, 3);
            if (err == CYVATRAErr.NONE)
            {
                progress = progress + 20;
                background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                System.Threading.Thread.Sleep(Duration);
                if (CtrlButton != null)
                    CtrlButton.SyncDeviceData();
                if (CtrlButtonOEM != null)
                    CtrlButtonOEM.SyncDeviceData();
                e.Result = CYVATRAErr.NONE;
            }
            else
            {
                e.Result = err;
            }
        EXIT:
            Logger.WriteToLogFile(info.LogFile,
                String.Format("[Get] Button Error={0}", (int)e.Result));
            Mgr.DisconnectDevice();
            background.ReportProgress(100);
            // Shorter hold than the 500 ms used by the other single reads after reporting 100.
            System.Threading.Thread.Sleep(Duration);
        }
        private void background_GetButtonAssignmentCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            DisappearProgressArea();
            if (e.Error != null)
            {
                String cat = e.Error.GetType().Name;
                Logger.WriteToLogFile(CYVATRAHelper.LogFile,
                    String.Format("[Button error type] {0}", cat));
                Logger.WriteToLogFile(CYVATRAHelper.LogFile,
                    String.Format("[Button error message] {0}", e.Error.Message));
                if (String.Compare(cat, "COMException") == 0 ||
                    String.Compare(cat, "RAPIException") == 0)
                {
                    ShowErrorMessage(CYVATRAErr.MICROSOFT_EXCEPTION);
                }
            }
            else
            {
                CYVATRAErr err = (CYVATRAErr)e.Result;
                if (err != CYVATRAErr.NONE)
                    ShowErrorMessage(err);
            }
        }
        /// <summary>
        /// RFID read: device check, a check that the helper reports RFID on the device, file index
        /// 7, then sync the three RFID pages.
        /// </summary>
        private void background_GetRFIDReaderFile(object sender, DoWorkEventArgs e)
        {
            Int32 progress = 0;
            CopyInfo info = (CopyInfo)e.Argument;
            background.ReportProgress(progress, (String)App.Current.FindResource("STR_SendRequest"));
            System.Threading.Thread.Sleep(Duration);
            //1.檢查MDSClient
            CYVATRAErr err = CheckDeviceNecessary(info, ref progress);
            if (err == CYVATRAErr.NONE)
            {
                progress = progress + Duration;
                background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                System.Threading.Thread.Sleep(Duration);
            }
            else
            {
                e.Result = err;
                goto EXIT;
            }
            //2.檢查RFID格式
            if (!CYVATRAHelper.IsDeviceRFIDExist)
            {
                e.Result = CYVATRAErr.RFID_NOT_EXIST;
                goto EXIT;
            }
            //3.取得XML
            err = SendCommandToGetXML(info, 7);
            if (err == CYVATRAErr.NONE)
            {
                progress = progress + 20;
                background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                System.Threading.Thread.Sleep(Duration);
                if (CtrlRfidOutput != null)
                    CtrlRfidOutput.SyncDeviceData();
                if (CtrlRfidNotifiy != null)
                    CtrlRfidNotifiy.SyncDeviceData();
                if (CtrlRfidSetting != null)
                    CtrlRfidSetting.SyncDeviceData();
                e.Result = CYVATRAErr.NONE;
            }
            else
            {
                e.Result = err;
            }
        EXIT:
            Logger.WriteToLogFile(info.LogFile,
                String.Format("[Get] RFID Error={0}", (int)e.Result));
            Mgr.DisconnectDevice();
            background.ReportProgress(100);
            System.Threading.Thread.Sleep(500);
        }
        private void background_GetRFIDReaderCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            DisappearProgressArea();
            if (e.Error != null)
            {
                String cat = e.Error.GetType().Name;
                Logger.WriteToLogFile(CYVATRAHelper.LogFile,
                    String.Format("[RFID error type] {0}", cat));
                Logger.WriteToLogFile(CYVATRAHelper.LogFile,
                    String.Format("[RFID error message] {0}", e.Error.Message));
                if (String.Compare(cat, "COMException") == 0 ||
                    String.Compare(cat, "RAPIException") == 0)
                {
                    ShowErrorMessage(CYVATRAErr.MICROSOFT_EXCEPTION);
                }
            }
            else
            {
                CYVATRAErr err = (CYVATRAErr)e.Result;
                if (err != CYVATRAErr.NONE)
                    ShowErrorMessage(err);
            }
        }
        /// <summary>
        /// Wireless manager read: device check, file index 9, sync the wireless page. It has no
        /// compatibility step.
        /// </summary>
        private void background_GetWirelessManagerFile(object sender, DoWorkEventArgs e)
        {
            Int32 progress = 0;
            CopyInfo info = (CopyInfo)e.Argument;
            background.ReportProgress(progress, (String)App.Current.FindResource("STR_SendRequest"));
            System.Threading.Thread.Sleep(Duration);
            //1.檢查MDSClient
            CYVATRAErr err = CheckDeviceNecessary(info, ref progress);
            if (err == CYVATRAErr.NONE)
            {
                progress = progress + Duration;
                background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                System.Threading.Thread.Sleep(Duration);
            }
            else
            {
                e.Result = err;
                goto EXIT;
            }
            //2.取得XML
            err = SendCommandToGetXML(info, 9);
            if (err == CYVATRAErr.NONE)
            {
                progress = progress + 20;
                background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                System.Threading.Thread.Sleep(Duration);
                if (CtrlWireless != null)
                    CtrlWireless.SyncDeviceData();
                e.Result = CYVATRAErr.NONE;
            }
            else
            {
                e.Result = err;
            }
        EXIT:
            Logger.WriteToLogFile(info.LogFile,
                String.Format("[Get] Wireless Error={0}", (int)e.Result));
            Mgr.DisconnectDevice();
            background.ReportProgress(100);
            System.Threading.Thread.Sleep(500);
        }
        private void background_GetWirelessManagerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            DisappearProgressArea();
            if (e.Error != null)
            {
                String cat = e.Error.GetType().Name;
                Logger.WriteToLogFile(CYVATRAHelper.LogFile,
                    String.Format("[Wireless error type] {0}", cat));
                Logger.WriteToLogFile(CYVATRAHelper.LogFile,
                    String.Format("[Wireless error message] {0}", e.Error.Message));
                if (String.Compare(cat, "COMException") == 0 ||
                    String.Compare(cat, "RAPIException") == 0)
                {
                    ShowErrorMessage(CYVATRAErr.MICROSOFT_EXCEPTION);
                }
            }
            else
            {
                CYVATRAErr err = (CYVATRAErr)e.Result;
                if (err != CYVATRAErr.NONE)
                    ShowErrorMessage(err);
            }
        }
        /// <summary>
        /// WiFi read: device check, a compatibility check using the WiFi type carried in CopyInfo
        /// (-1 outside the one model), file index 8, then sync the WiFi page.
        /// </summary>
        private void background_GetWiFiFile(object sender, DoWorkEventArgs e)
        {
            Int32 progress = 0;
            CopyInfo info = (CopyInfo)e.Argument;
            background.ReportProgress(progress, (String)App.Current.FindResource("STR_SendRequest"));
            System.Threading.Thread.Sleep(Duration);
            //1.檢查MDSClient
            CYVATRAErr err = CheckDeviceNecessary(info, ref progress);
            if (err == CYVATRAErr.NONE)
            {
                progress = progress + Duration;
                background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                System.Threading.Thread.Sleep(Duration);
            }
            else
            {
                e.Result = err;
                goto EXIT;
            }
            //2.驗證相容性
            if (!CYVATRAHelper.CheckWiFiCompatible(info.WiFiType, info.LogFile))
            {
                e.Result = CYVATRAErr.WIFI_INCONSISTENT;
                goto EXIT;
            }
            //3.取得XML
            err = SendCommandToGetXML(info, 8);
            if (err == CYVATRAErr.NONE)
            {
                progress = progress + 20;
                background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                System.Threading.Thread.Sleep(Duration);
                if (CtrlWiFi != null)
                    CtrlWiFi.SyncDeviceData();
                e.Result = CYVATRAErr.NONE;
            }
            else
            {
                e.Result = err;
            }
        EXIT:
            Logger.WriteToLogFile(info.LogFile,
                String.Format("[Get] WiFi Error={0}", (int)e.Result));
            Mgr.DisconnectDevice();
            background.ReportProgress(100);
            System.Threading.Thread.Sleep(500);
        }
        private void background_GetWiFiCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            DisappearProgressArea();
            if (e.Error != null)
            {
                String cat = e.Error.GetType().Name;
                Logger.WriteToLogFile(CYVATRAHelper.LogFile,
                    String.Format("[WiFi error type] {0}", cat));
                Logger.WriteToLogFile(CYVATRAHelper.LogFile,
                    String.Format("[WiFi error message] {0}", e.Error.Message));
                if (String.Compare(cat, "COMException") == 0 ||
                    String.Compare(cat, "RAPIException") == 0)
                {
                    ShowErrorMessage(CYVATRAErr.MICROSOFT_EXCEPTION);
                }
            }
            else
            {
                CYVATRAErr err = (CYVATRAErr)e.Result;
                if (err != CYVATRAErr.NONE)
                    ShowErrorMessage(err);
            }
        }
        /// <summary>
        /// Single AppLock read. It requires device folder code 3010 and file indexes 12 and 13
        /// there, copies and parses 12, 13 and 14, pulls option images and language files, runs the
        /// icon utility, waits for icon.xml, copies every icon, and attaches local icon paths to
        /// the synced programs before handing them to the lock view.
        /// </summary>
        private void background_GetAppLockFile(object sender, DoWorkEventArgs e)
        {
            Int32 progress = 0;
            CopyInfo info = (CopyInfo)e.Argument;
            background.ReportProgress(progress, (String)App.Current.FindResource("STR_SendRequest"));
            System.Threading.Thread.Sleep(Duration);
            //1.檢查MDSClient
            CYVATRAErr err = CheckDeviceNecessary(info, ref progress);
            if (err == CYVATRAErr.NONE)
            {
                e.Result = 0;
                // Progress goes 0 to 10 after the device check; files 12, 13 and 14 add 5 each
                // when parsed, and icon.xml adds 10.
                progress = progress + 10;
                background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                System.Threading.Thread.Sleep(Duration);
            }
            else
            {
                e.Result = err;
                goto EXIT;
            }
            //2.檢查目錄是否存在
            String remote1 = CYVATRAHelper.GetFolderLocation(3010, false);
            // A missing AppLock folder on the device ends the read with APPLOCK_NOT_FOUND.
            if (!Mgr.DeviceFileExists(remote1))
            {
                e.Result = CYVATRAErr.APPLOCK_NOT_FOUND;
                goto EXIT;
            }
            //3.取得Terminal Emulation
            String filename1 = CYVATRAHelper.GetFilename(12);
            String remote1a = Path.Combine(remote1, filename1);
            // File index 12 must exist; it is copied into SourcePath and a failed parse also ends
            // with APPLOCK_NOT_FOUND.
            if (!Mgr.DeviceFileExists(remote1a))
            {
                e.Result = CYVATRAErr.APPLOCK_NOT_FOUND;
                goto EXIT;
            }
            Mgr.CopyFileFromDevice(Path.Combine(info.SourcePath, filename1),
                Path.Combine(remote1, filename1));
            background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
            System.Threading.Thread.Sleep(Duration);
            if (CYVATRAHelper.ReadXmlFile2(12, info.SourcePath))
            {
                progress = progress + 5;
                background.ReportProgress(progress);
                System.Threading.Thread.Sleep(Duration);
            }
            else
            {
                e.Result = CYVATRAErr.APPLOCK_NOT_FOUND;
                goto EXIT;
            }
            //4.取得AppLock App Quick Launch
            filename1 = CYVATRAHelper.GetFilename(13);
            remote1a = Path.Combine(remote1, filename1);
            // File index 13 must exist on the device. A failed parse does not end the read; the
            // key page is then simply not synced.
            if (!Mgr.DeviceFileExists(remote1a))
            {
                e.Result = CYVATRAErr.APPLOCK_NOT_FOUND;
                goto EXIT;
            }
            Mgr.CopyFileFromDevice(Path.Combine(info.SourcePath, filename1),
                remote1a);
            background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
            System.Threading.Thread.Sleep(Duration);
            if (CYVATRAHelper.ReadXmlFile2(13, info.SourcePath))
            {
                progress = progress + 5;
                background.ReportProgress(progress);
                System.Threading.Thread.Sleep(Duration);
                if (CtrlLockKey != null)
                    CtrlLockKey.SyncDeviceData();
            }
            //5.取得AppLock Setting
            filename1 = CYVATRAHelper.GetFilename(14);
            if (!Mgr.DeviceFileExists(remote1a))
            {
                e.Result = CYVATRAErr.APPLOCK_NOT_FOUND;
                goto EXIT;
            }
            remote1a = Path.Combine(remote1, filename1);
            Mgr.CopyFileFromDevice(Path.Combine(info.SourcePath, filename1), remote1a);
            background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
            System.Threading.Thread.Sleep(Duration);
            // When file 14 parses, the option page's images and language files are pulled before
            // it syncs. A failed parse skips all of that and the read continues with the icons.
            if (CYVATRAHelper.ReadXmlFile2(14, info.SourcePath))
            {
                progress = progress + 5;
                background.ReportProgress(progress);
                System.Threading.Thread.Sleep(Duration);
                if (CtrlLockOption != null)
                {
                    // Local folder code 2006 receives the images, the language list and the
                    // language files.
                    String dest = CYVATRAHelper.GetFolderLocation(2006, false);
                    AppLockOptionXml option = CYVATRAHelper.GetSyncAppLockOption();
                    if (option != null)
                    {
                        // Each image is copied only when enabled and present on the device. Its
                        // local path is stored on the synced option object for KeepAllData to
                        // queue later.
                        if (option.EnableBackgroundImage &&
                            Mgr.DeviceFileExists(option.BackgroundImagePath))
                        {
                            filename1 = Path.GetFileName(option.BackgroundImagePath);
                            String dest1 = Path.Combine(dest, filename1);
                            Mgr.CopyFileFromDevice(dest1, option.BackgroundImagePath);
                            option.CYVATRABackgroundImagePath = dest1;
                        }
                        if (option.EnableLogoImage &&
                            Mgr.DeviceFileExists(option.LogoImagePath))
                        {
                            filename1 = Path.GetFileName(option.LogoImagePath);
                            String dest2 = Path.Combine(dest, filename1);
                            Mgr.CopyFileFromDevice(dest2, option.LogoImagePath);
                            option.CYVATRALogoImagePath = dest2;
                        }
                    }
                    // The language list is optional; without it the current list in the helper is
                    // kept.
                    remote1a = Path.Combine(remote1, APPLOCK_LANGUAGE);
                    if (Mgr.DeviceFileExists(remote1a))
                    {
                        String dest3 = Path.Combine(dest, APPLOCK_LANGUAGE);
                        Mgr.CopyFileFromDevice(dest3, remote1a);
                        // File.OpenText reads the copy as UTF-8.
                        using (StreamReader sr = File.OpenText(dest3))
                        {
                            String code = sr.ReadToEnd();
                            // Splitting on Environment.NewLine ("\r\n" on Windows) with None keeps
                            // empty parts, so a trailing newline leaves an empty last element.
                            String[] array = code.Split(
                                new String[] { Environment.NewLine },
                                StringSplitOptions.None);
                            int len = array.Length;
                            // An odd part count drops the last part. Example:
                            // "A\r\na.lng\r\ndefault\r\nd.lng\r\n" splits into 5 parts, len
                            // becomes 4, and the pairs are (A, a.lng) and (default, d.lng).
                            if (len % 2 == 1)
                                len--;
                            if (len >= 2)
                            {
                                LangItemList langs = CYVATRAHelper.GetLangList();
                                // The helper's list is cleared and refilled only when at least one
                                // pair exists, so a file with fewer than two lines leaves the list
                                // as it was.
                                langs.Clear();
                                for (int i = 0; i < len; i += 2)
                                {
                                    LangItem lang = new LangItem();
                                    lang.Display = array[i];
                                    lang.File = array[i + 1];
                                    langs.Add(lang);
                                }
                                foreach (LangItem item in langs)
                                {
                                    // Only non-"default" entries have their files copied;
                                    // continuing the example, a.lng is fetched and d.lng is not.
                                    if (String.Compare("default", item.Display) != 0)
                                    {
                                        Mgr.CopyFileFromDevice(Path.Combine(dest, item.File),
                                            Path.Combine(remote1, item.File));
                                    }
                                }
                            }
                        }
                    }
                    CtrlLockOption.SyncDeviceData();
                }
            }
            //6.取得App Icon
            remote1a = Path.Combine(remote1, APPLOCK_UTILITY);
            // Without the utility on the device the read ends with FILE_NOT_FOUND. With it,
            // RunAgent starts it, the worker waits 5 s, and FileWatcher polls for icon\icon.xml
            // and stores it in OpenPath under file index 18.
            if (Mgr.DeviceFileExists(remote1a))
            {
                Mgr.RunAgent(remote1a);
                System.Threading.Thread.Sleep(5000);
                remote1a = remote1 + "\\icon\\icon.xml";
                String local = Path.Combine(info.OpenPath, CYVATRAHelper.GetFilename(18));
                if (FileWatcher(local, remote1a))
                {
                    progress = progress + 10;
                    background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                    System.Threading.Thread.Sleep(Duration);
                }
                else
                {
                    e.Result = CYVATRAErr.FILE_NOT_FOUND;
                    goto EXIT;
                }
            }
            else
            {
                e.Result = CYVATRAErr.FILE_NOT_FOUND;
                goto EXIT;
            }
            System.Threading.Thread.Sleep(Duration);
            // File index 18 is parsed from OpenPath; a failure ends the read with FILE_NOT_FOUND.
            if (!CYVATRAHelper.ReadXmlFile2(18, info.OpenPath))
            {
                e.Result = CYVATRAErr.FILE_NOT_FOUND;
                goto EXIT;
            }
            ProgramContainer2 container = CYVATRAHelper.GetSyncAppLockProgram();
            IconContainer icon = CYVATRAHelper.GetIconList();
            Double done = Convert.ToDouble(progress);
            // The remaining range is split across icons. Trace when every step succeeds: progress
            // reaches 35, and 13 icons give 5 each. With zero icons the double division yields
            // Infinity instead of throwing, and the loop does not run.
            Double items = Convert.ToDouble(100 - progress) / icon.icons.Count;
            Dictionary<String, IconInfo> builder = new Dictionary<string, IconInfo>();
            foreach (IconInfo elem in icon.icons)
            {
                // Each icon is copied from the device folder's icon subfolder into OpenPath under
                // the same file name.
                String source = info.OpenPath + "\\" + elem.IconFilename;
                String destination = remote1 + "\\" + "icon" + "\\" + elem.IconFilename;
                Mgr.CopyFileFromDevice(source, destination);
                background.ReportProgress(Convert.ToInt32(done), elem.IconFilename);
                System.Threading.Thread.Sleep(Duration);
                try
                {
                    // Icons are keyed by ProgramPath concatenated with ProgramArgs, e.g. "\a.exe"
                    // and "-x" give "\a.exe-x". Dictionary.Add throws ArgumentException on a
                    // repeated key; that is logged and the first icon keeps the key.
                    builder.Add(elem.ProgramPath + elem.ProgramArgs, elem);
                }
                catch (Exception ex)
                {
                    Logger.WriteToLogFile(CYVATRAHelper.LogFile,
                        String.Format("[database error] {0}", ex.Message));
                }
                done = done + items;
            }
            // Settings and applications look up their icon with the same path-plus-args key.
            // Programs without a match keep whatever CYVATRAImgPath they already had.
            foreach (ProgramInfo app in container.Settings)
            {
                String name = app.Path + app.Args;
                if (builder.ContainsKey(name))
                {
                    IconInfo where = builder[name];
                    app.CYVATRAImgPath = Path.Combine(info.OpenPath, where.IconFilename);
                }
            }
            foreach (ProgramInfo app in container.Applications)
            {
                String name = app.Path + app.Args;
                if (builder.ContainsKey(name))
                {
                    IconInfo where = builder[name];
                    app.CYVATRAImgPath = Path.Combine(info.OpenPath, where.IconFilename);
                }
            }
            CtrlLockView.SetSyncList(container);
            // 0 marks success for the log line and the Completed handler.
            e.Result = 0;
        EXIT:
            Logger.WriteToLogFile(info.LogFile,
                String.Format("[Get] Applock Error={0}", (int)e.Result));
            Mgr.DisconnectDevice();
            background.ReportProgress(100);
            System.Threading.Thread.Sleep(500);
        }
        /// <summary>
        /// Same completion handling as the other single reads: hide the overlay, log and classify
        /// an exception, or show a non-NONE result.
        /// </summary>
        private void background_GetAppLockCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            DisappearProgressArea();
            if (e.Error != null)
            {
                String cat = e.Error.GetType().Name;
                Logger.WriteToLogFile(CYVATRAHelper.LogFile,
                    String.Format("[Wireless error type] {0}", cat));
                Logger.WriteToLogFile(CYVATRAHelper.LogFile,
                    String.Format("[Wireless error message] {0}", e.Error.Message));
                if (String.Compare(cat, "COMException") == 0 ||
                    String.Compare(cat, "RAPIException") == 0)
                {
                    ShowErrorMessage(CYVATRAErr.MICROSOFT_EXCEPTION);
                }
            }
            else
            {
                CYVATRAErr err = (CYVATRAErr)e.Result;
                if (err != CYVATRAErr.NONE)
                    ShowErrorMessage(err);
            }
        }
        /// <summary>
        /// Copies one custom sound from the device into info.OpenPath and registers it in the
        /// shared wav dictionary keyed by its device path. Empty paths, paths already registered
        /// and files missing on the device are skipped. An entry is added only when the copy
        /// returns true, with Number 2, which KeepAllData later uses to prune and to queue these
        /// files.
        /// </summary>
        private void GetCustomWav(CopyInfo info, String source,
            ref Dictionary<String, WavInfo> database)
        {
            if (!String.IsNullOrEmpty(source) && !database.ContainsKey(source) &&
                Mgr.DeviceFileExists(source))
            {
                String keeper = Path.GetFileName(source);
                if (Mgr.CopyFileFromDevice(Path.Combine(info.OpenPath, keeper), source))
                {
                    WavInfo item = new WavInfo();
                    item.Name = keeper;
                    item.Local = Path.Combine(info.OpenPath, keeper);
                    item.Remote = source;
                    item.Number = 2;
                    database.Add(source, item);
                }
            }
        }
        /// <summary>
        /// Terminal emulation read. It requires device folder code 3009, copies and parses its
        /// settings file (index 16), asks the client for the wav list (index 19), copies custom
        /// session sounds and SSH keys, then refreshes the TE pages and tree labels. SSH key
        /// failures are collected in RecordList instead of ending the read.
        /// </summary>
        private void background_GetTEFile(object sender, DoWorkEventArgs e)
        {
            Int32 progress = 0;
            CopyInfo info = (CopyInfo)e.Argument;
            background.ReportProgress(progress, (String)App.Current.FindResource("STR_SendRequest"));
            System.Threading.Thread.Sleep(Duration);
            // The list is cleared before any step, so a read that aborts early still starts its
            // Completed handler with an empty list.
            RecordList.Clear();
            //1.檢查MDSClient
            CYVATRAErr err = CheckDeviceNecessary(info, ref progress);
            if (err == CYVATRAErr.NONE)
            {
                // After the device check progress is 20; the settings file adds 10 and the wav
                // list another 10.
                progress = progress + 20;
                background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                System.Threading.Thread.Sleep(Duration);
            }
            else
            {
                e.Result = err;
                goto EXIT;
            }
            //2.檢查目錄是否存在
            String remote1 = CYVATRAHelper.GetFolderLocation(3009, false);
            // A missing TE folder on the device ends the read with TERMINALEMULATION_NOT_FOUND.
            if (!Mgr.DeviceFileExists(remote1))
            {
                e.Result = CYVATRAErr.TERMINALEMULATION_NOT_FOUND;
                goto EXIT;
            }
            //3.取得Setting XML
            String filename1 = CYVATRAHelper.GetFilename(16);
            // The copy is not preceded by an existence check; the parse that follows decides
            // success.
            Mgr.CopyFileFromDevice(
                Path.Combine(info.SourcePath, filename1), Path.Combine(remote1, filename1));
            background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
            System.Threading.Thread.Sleep(Duration);
            if (CYVATRAHelper.ReadXmlFile2(16, info.SourcePath))
            {
                progress = progress + 10;
                background.ReportProgress(progress);
                System.Threading.Thread.Sleep(Duration);
            }
            else
            {
                e.Result = CYVATRAErr.TERMINALEMULATION_NOT_FOUND;
                goto EXIT;
            }
            //4.檢查是否還在背景工作
            int hResult = Mgr.Invoke("GetWav", "\\Windows\\");
            // A non-zero result from Invoke is reported as MDSCLIENT_BUSY and ends the read.
            if (hResult != 0)
            {
                e.Result = CYVATRAErr.MDSCLIENT_BUSY;
                goto EXIT;
            }
            //5.檢查XML是否生成
            filename1 = CYVATRAHelper.GetFilename(19);
            String local = Path.Combine(info.SourcePath, filename1);
            // The wav list is expected in device folder code 3006. FileWatcher gives it roughly 6
            // s; a timeout or a failed parse ends with WAVLIST_NOT_FOUND.
            String remote2 = Path.Combine(CYVATRAHelper.GetFolderLocation(3006, false), filename1);
            if (FileWatcher(local, remote2))
            {
                progress = progress + 10;
                background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                System.Threading.Thread.Sleep(Duration);
            }
            else
            {
                e.Result = CYVATRAErr.WAVLIST_NOT_FOUND;
                goto EXIT;
            }
            if (!CYVATRAHelper.ReadXmlFile2(19, info.SourcePath))
            {
                e.Result = CYVATRAErr.WAVLIST_NOT_FOUND;
                goto EXIT;
            }
            TerminalEmulationSetting setting = CYVATRAHelper.GetSyncTESetting();
            if (setting != null)
            {
                Dictionary<String, WavInfo> wavlist = CYVATRAHelper.GetWavList();
                // Five sessions with three sound paths each give up to 15 candidates. GetCustomWav
                // skips paths already in the dictionary, so a sound shared by several sessions is
                // copied once. _tesettingRoot must hold at least five entries, otherwise the
                // indexer throws and the exception reaches Completed as e.Error.
                for (int i = 0; i < 5; ++i)
                {
                    GetCustomWav(info, setting._tesettingRoot[i].g_ReaderParam.goodFeedBackSoundPath, ref wavlist);
                    GetCustomWav(info, setting._tesettingRoot[i].g_ReaderParam.errorFeedBackSoundPath, ref wavlist);
                    GetCustomWav(info, setting._tesettingRoot[i].g_ReaderParam.cmdScannerSoundPath, ref wavlist);
                }
            }
            //6.取得Key
            Dictionary<String, KeyElem> ssh = CYVATRAHelper.GetSSHList();
            // GetSSHList must not be null. Keys are copied with ToList before the loop, because
            // entries are removed inside it and removing from a Dictionary while enumerating it
            // throws.
            if (ssh.Count != 0)
            {
                String dest = CYVATRAHelper.GetFolderLocation(2004, false);
                foreach (String key in ssh.Keys.ToList())
                {
                    KeyElem elem = ssh[key];
                    if (!String.IsNullOrEmpty(elem.Path))
                    {
                        // Each key file goes to local folder code 2004 under its own name. A
                        // successful copy records that local path on the entry.
                        Boolean found = Mgr.CopyFileFromDevice(
                            Path.Combine(dest, Path.GetFileName(elem.Path)), elem.Path);
                        if (found)
                        {
                            elem.LocalPath = Path.Combine(dest, Path.GetFileName(elem.Path));
                        }
                        else
                        {
                            // A failed copy records the key file as damaged and drops the entry,
                            // keyed by its Name, from the shared SSH list.
                            RecordList.Add(new ErrorItem()
                            {
                                File = Path.GetFileName(elem.Path),
                                Reason = (String)App.Current.FindResource("MSG_FileDamaged")
                            });
                            ssh.Remove(elem.Name);
                        }
                    }
                }
            }
            
            //7.TE選單處理
            UpdateTerminalEmulationItem();
            // Reached even when key copies failed; those failures reach the user through
            // RecordList, not through e.Result.
            e.Result = 0;
        EXIT:
            Logger.WriteToLogFile(info.LogFile,
                String.Format("[Get] TE Error={0}", (int)e.Result));
            Mgr.DisconnectDevice();
            background.ReportProgress(100);
            System.Threading.Thread.Sleep(500);
        }
        /// <summary>
        /// An exception hides the overlay and is logged and classified. Otherwise, when RecordList
        /// has entries, they fill list_error and ShowListArea appears while the overlay stays up
        /// until btn_ok_Click. With no entries the overlay is hidden and a non-NONE result is
        /// shown.
        /// </summary>
        private void background_GetTECompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                DisappearProgressArea();
                String cat = e.Error.GetType().Name;
                Logger.WriteToLogFile(CYVATRAHelper.LogFile,
                    String.Format("[Wireless error type] {0}", cat));
                Logger.WriteToLogFile(CYVATRAHelper.LogFile,
                    String.Format("[Wireless error message] {0}", e.Error.Message));
                if (String.Compare(cat, "COMException") == 0 ||
                    String.Compare(cat, "RAPIException") == 0)
                {
                    ShowErrorMessage(CYVATRAErr.MICROSOFT_EXCEPTION);
                }
            }
            else
            {
                if (RecordList.Count != 0)
                {
                    list_error.Items.Clear();
                    foreach (ErrorItem item in RecordList)
                    {
                        list_error.Items.Add(item);
                    }
                    ShowListArea.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    DisappearProgressArea();
                    CYVATRAErr err = (CYVATRAErr)e.Result;
                    if (err != CYVATRAErr.NONE)
                        ShowErrorMessage(err);
                }
            }
        }
        /// <summary>
        /// Rotation/power read: device check, file index 20, then sync the settings page and the
        /// model's backlight variant.
        /// </summary>
        private void background_GetSettingsFile(object sender, DoWorkEventArgs e)
        {
            Int32 progress = 0;
            CopyInfo info = (CopyInfo)e.Argument;
            background.ReportProgress(progress, (String)App.Current.FindResource("STR_SendRequest"));
            System.Threading.Thread.Sleep(Duration);
            //1.檢查MDSClient
            CYVATRAErr err = CheckDeviceNecessary(info, ref progress);
            if (err == CYVATRAErr.NONE)
            {
                progress = progress + Duration;
                background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                System.Threading.Thread.Sleep(Duration);
            }
            else
            {
                e.Result = err;
                goto EXIT;
            }
            //2.取得XML
            err = SendCommandToGetXML(info, 20);
            if (err == CYVATRAErr.NONE)
            {
                progress = progress + 20;
                background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                System.Threading.Thread.Sleep(Duration);
                if (CtrlSettings != null)
                    CtrlSettings.SyncDeviceData();
                if (CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_9200)
                {
                    if (CtrlBacklight2 != null)
                        CtrlBacklight2.SyncDeviceData();
                }
                else if (CtrlBacklight != null)
                    CtrlBacklight.SyncDeviceData();
                e.Result = CYVATRAErr.NONE;
            }
            else
            {
                e.Result = err;
            }
        EXIT:
            Logger.WriteToLogFile(info.LogFile,
                String.Format("[Get] Setting Error={0}", (int)e.Result));
            Mgr.DisconnectDevice();
            background.ReportProgress(100);
            System.Threading.Thread.Sleep(500);
        }
        private void background_GetSettingsCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            DisappearProgressArea();
            if (e.Error != null)
            {
                String cat = e.Error.GetType().Name;
                Logger.WriteToLogFile(CYVATRAHelper.LogFile,
                    String.Format("[Wireless error type] {0}", cat));
                Logger.WriteToLogFile(CYVATRAHelper.LogFile,
                    String.Format("[Wireless error message] {0}", e.Error.Message));
                if (String.Compare(cat, "COMException") == 0 ||
                    String.Compare(cat, "RAPIException") == 0)
                {
                    ShowErrorMessage(CYVATRAErr.MICROSOFT_EXCEPTION);
                }
            }
            else
            {
                CYVATRAErr err = (CYVATRAErr)e.Result;
                if (err != CYVATRAErr.NONE)
                    ShowErrorMessage(err);
            }
        }
        /// <summary>
        /// Runs on the UI thread. When ReportProgress is called with a percentage only, UserState
        /// is null and the previous message stays.
        /// </summary>
        private void background_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar1.Value = e.ProgressPercentage;
            if (e.UserState != null)
                txt_msg.Content = (String)e.UserState;
        }

        /// <summary>
        /// Shared first step of every device read. It connects, checks the device client version,
        /// fetches the device description when none is synced yet, and confirms that the device
        /// model matches the project. The first failing step returns its code; an update request
        /// does not fail but shows a notice and continues.
        /// </summary>
        private CYVATRAErr CheckDeviceNecessary(CopyInfo info, ref Int32 Progress)
        {
            if (!Mgr.ConnectDevice())
            {
                // A failed connect returns the connection-error code before any other step.
                return CYVATRAErr.ACTIVESYNC_INCORRECT;
            }
            CYVATRAErr err = CYVATRAHelper.CheckCYVATRAClientVersion(ref Mgr, info);
            if (err != CYVATRAErr.NONE)
            {
                if (err == CYVATRAErr.MDSCLIENT_MUST_UPDATE)
                {
                    // This message box is shown from the worker thread and blocks it until the
                    // user dismisses it; the worker then waits one second and carries on as if the
                    // check had passed.
                    MessageBox.Show((String)App.Current.FindResource("MSG_InstallProcess"),
                        (String)App.Current.FindResource("STR_AppName"),
                        MessageBoxButton.OK, MessageBoxImage.Information);
                    System.Threading.Thread.Sleep(1000);
                }
                else
                {
                    return err;
                }
            }
            // The description (file index 0) is requested only when no synced description exists
            // yet. Any failure to get it is reported as DESCRIPTION_NOT_FOUND.
            if (CYVATRAHelper.GetSyncDescribe() == null)
            {
                err = SendCommandToGetXML(info, 0);
                if (err != CYVATRAErr.NONE)
                    return CYVATRAErr.DESCRIPTION_NOT_FOUND;
            }
            // A mismatch here is logged with both model values and returns PROJECT_INCONSISTENT,
            // even though the button handlers already compared the models before starting the
            // worker.
            if (Mgr.GetDeviceModel() != CYVATRAHelper.GetModelID())
            {
                Logger.WriteToLogFile(info.LogFile,
                    String.Format("[Device Model] {0} [Project Model] {1}",
                    Mgr.GetDeviceModel(), CYVATRAHelper.GetModelID()));
                return CYVATRAErr.PROJECT_INCONSISTENT;
            }
            return CYVATRAErr.NONE;
        }
        /// <summary>
        /// Asks the device client to produce one settings file and waits for it. The request name
        /// is the file name without its last four characters, e.g. "Name.xml" becomes "Name", so
        /// file names must be at least four characters long. It polls up to 10 times at 500 ms,
        /// about 5 s. When the file appears it waits another 500 ms, copies it and parses it once;
        /// a parse failure returns FILE_NOT_FOUND without retrying.
        /// </summary>
        private CYVATRAErr SendCommandToGetXML(CopyInfo info, Int32 index)
        {
            String filename = CYVATRAHelper.GetFilename(index);
            String local = Path.Combine(info.SourcePath, filename);
            String remote = Path.Combine(info.DestinationPath, filename);
            int hResult = Mgr.GetSettings(filename.Substring(0, filename.Length - 4));
            if (hResult != 0)
            {
                return CYVATRAErr.MDSCLIENT_BUSY;
            }
            else
            {
                Boolean found = false;
                for (int i = 0; i < 10; i++)
                {
                    if (Mgr.DeviceFileExists(remote))//偵測XML
                    {
                        System.Threading.Thread.Sleep(500);
                        Mgr.CopyFileFromDevice(local, remote);
                        if (CYVATRAHelper.ReadXmlFile2(index, info.SourcePath))
                        {
                            found = true;
                            break;
                        }
                        else
                            return CYVATRAErr.FILE_NOT_FOUND;

                    }
                    else
                        System.Threading.Thread.Sleep(500);
                }
                // found stays false only when all ten polls missed, which is reported with the
                // same code as a parse failure.
                if (!found)//Timeout
                {
                    return CYVATRAErr.FILE_NOT_FOUND;
                }
                else
                    return CYVATRAErr.NONE;
            }
        }
        /// <summary>
        /// Reads a settings file that an earlier request already produced, without asking the
        /// client and without polling. A missing file gives FILE_NOT_FOUND and a failed parse gives
        /// PARSER_FAIL. GetAllFile uses it after its single GetSettings("All") request.
        /// </summary>
        private CYVATRAErr OnlyGetXML(CopyInfo info, Int32 index)
        {
            String filename = CYVATRAHelper.GetFilename(index);
            String local = Path.Combine(info.SourcePath, filename);
            String remote = Path.Combine(info.DestinationPath, filename);
            if (Mgr.DeviceFileExists(remote))
            {
                System.Threading.Thread.Sleep(100);
                Mgr.CopyFileFromDevice(local, remote);
                if (CYVATRAHelper.ReadXmlFile2(index, info.SourcePath))
                {
                    return CYVATRAErr.NONE;
                }
                else
                    return CYVATRAErr.PARSER_FAIL;
            }
            else
                return CYVATRAErr.FILE_NOT_FOUND;
        }
        #endregion
        #region 讀取所有設置
        /// <summary>
        /// Full device read. It sends one GetSettings("All") request and then reads each section's
        /// file in turn, syncing the matching pages. Most failures add an entry to RecordList and
        /// the read continues; only the device check, the "All" request and the two Invoke calls
        /// end it early through EXIT. Sections are gated by the project description captured in
        /// InitializeTree.
        /// </summary>
        private void background_GetAllFile(object sender, DoWorkEventArgs e)
        {
            Int32 progress = 0;
            CopyInfo info = (CopyInfo)e.Argument;
            RecordList.Clear();
            background.ReportProgress(progress, (String)App.Current.FindResource("STR_SendRequest"));
            System.Threading.Thread.Sleep(Duration);
            #region 檢查MDSClient
            CYVATRAErr err = CheckDeviceNecessary(info, ref progress);
            if (err != CYVATRAErr.NONE)
            {
                e.Result = err;
                goto EXIT;
            }
            // Progress steps: 5 after the device check and 5 more after the "All" request, then
            // mostly +1 per section, with the icon phase filling the rest up to 100.
            progress = progress + 5;
            Int32 hResult;
            // Any exception from the request is mapped to the connection-error code and ends the
            // read.
            try
            {
                hResult = Mgr.GetSettings("All");
                if (hResult != 0)
                {
                    e.Result = CYVATRAErr.MDSCLIENT_BUSY;
                    goto EXIT;
                }
                progress = progress + 5;
                background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                // OnlyGetXML below checks each file once without polling, so this 1.5 s pause is
                // the only wait between the request and those checks.
                System.Threading.Thread.Sleep(1500);
            }
            catch
            {
                e.Result = CYVATRAErr.ACTIVESYNC_INCORRECT;
                goto EXIT;
            }
            #endregion
            #region 自動執行
            // OpenPath is reassigned as the read moves on: folder code 2002 here, 2003 in the TE
            // section and 2006 in the AppLock section. The icon phase at the end uses whichever
            // value was set last.
            info.OpenPath = CYVATRAHelper.GetFolderLocation(2002, false);//Needed
            String local = info.OpenPath + "\\AppInfo.xml";
            String remote = CYVATRAHelper.GetFolderLocation(3007, false) + "\\AppInfo.xml";
            // A busy client here ends the whole read through EXIT, unlike the per-section failures
            // below.
            hResult = Mgr.Invoke("GetAppInfo", String.Empty);
            if (hResult != 0)
            {
                e.Result = CYVATRAErr.MDSCLIENT_BUSY;
                goto EXIT;
            }
            else if (FileWatcher(local, remote))
            {
                progress++;
                background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                System.Threading.Thread.Sleep(Duration);
            }
            else
            {
                // A missing AppInfo.xml is recorded under the auto-run label, and the read
                // continues.
                RecordList.Add(new ErrorItem()
                {
                    File = (String)App.Current.FindResource("STR_AutoRun"),
                    Reason = (String)App.Current.FindResource("MSG_FileDamaged")
                });
            }
            // The parsed list is kept for the icon phase at the end; a null list records an entry
            // and leaves that phase with nothing to copy.
            AppInfoList list = (AppInfoList)XMLSerializerHelper.OnlyDeserialize(
                typeof(AppInfoList), info.OpenPath + "\\AppInfo.xml");
            if (list == null)
            {
                RecordList.Add(new ErrorItem()
                {
                    File = (String)App.Current.FindResource("STR_AppLock"),
                    Reason = (String)App.Current.FindResource("MSG_FileDamaged")
                });
            }
            #endregion
            #region COM設定
            // Both failure codes from OnlyGetXML produce the same damaged-file entry, so the list
            // does not tell a missing file from a bad parse.
            err = OnlyGetXML(info, 5);
            switch (err)
            {
                case CYVATRAErr.NONE:
                    progress++;
                    background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                    System.Threading.Thread.Sleep(Duration);
                    if (CtrlComPort != null)
                        CtrlComPort.SyncDeviceData();
                    break;
                case CYVATRAErr.PARSER_FAIL:
                    RecordList.Add(new ErrorItem()
                    {
                        File = (String)App.Current.FindResource("STR_COMPort"),
                        Reason = (String)App.Current.FindResource("MSG_FileDamaged")
                    });
                    break;
                case CYVATRAErr.FILE_NOT_FOUND:
                    RecordList.Add(new ErrorItem()
                    {
                        File = (String)App.Current.FindResource("STR_COMPort"),
                        Reason = (String)App.Current.FindResource("MSG_FileDamaged")
                    });
                    break;
            }
            #endregion
            #region 條碼閱讀機
            // Same ReaderID gate as in InitializeTree. An incompatible reader records
            // MSG_InconsistentReader instead of reading file index 4.
            if (description.ReaderID != 99)
            {
                if (!CYVATRAHelper.CheckReaderCompatible(info.LogFile))
                {
                    RecordList.Add(new ErrorItem()
                    {
                        File = (String)App.Current.FindResource("STR_BarcodeReader"),
                        Reason = (String)App.Current.FindResource("MSG_InconsistentReader")
                    });
                }
                else
                {
                    err = OnlyGetXML(info, 4);
                    switch (err)
                    {
                        case CYVATRAErr.NONE:
                            progress++;
                            background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                            System.Threading.Thread.Sleep(Duration);
                            // Every reader page that exists is synced, and the null ones are
                            // skipped. Unlike the single reader read, the preference page is not
                            // picked by ReaderID, because only the matching variant was created.
                            if (CtrlReader != null)
                                CtrlReader.SyncDeviceData();
                            if (CtrlPreference1D != null)
                                CtrlPreference1D.SyncDeviceData();
                            if (CtrlPreference2D != null)
                                CtrlPreference2D.SyncDeviceData();
                            if (CtrlPreferenceEX25 != null)
                                CtrlPreferenceEX25.SyncDeviceData();
                            // The notification wav is pulled into local folder code 2003 before
                            // the notification page syncs, as in the single reader read.
                            if (CtrlReaderNotify != null)
                            {
                                TalvaVelNotification notify =
                                    CYVATRAHelper.GetSyncReader().mNotification;
                                if (!String.IsNullOrEmpty(notify.WavPath) &&
                                    Mgr.DeviceFileExists(notify.WavPath))
                                {
                                    String keeper = Path.GetFileName(notify.WavPath);
                                    notify.CYVATRAWavPath =
                                        Path.Combine(CYVATRAHelper.GetFolderLocation(2003, false), keeper);
                                    Mgr.CopyFileFromDevice(notify.CYVATRAWavPath, notify.WavPath);
                                }
                                CtrlReaderNotify.SyncDeviceData();
                            }
                            if (CtrlReaderOutput != null)
                                CtrlReaderOutput.SyncDeviceData();
                            if (Ctrl1DSymbology != null)
                                Ctrl1DSymbology.SyncDeviceData();
                            if (Ctrl2DSymbology != null)
                                Ctrl2DSymbology.SyncDeviceData();
                            break;
                        case CYVATRAErr.PARSER_FAIL:
                            RecordList.Add(new ErrorItem()
                            {
                                File = (String)App.Current.FindResource("STR_BarcodeReader"),
                                Reason = (String)App.Current.FindResource("MSG_FileDamaged")
                            });
                            break;
                        case CYVATRAErr.FILE_NOT_FOUND:
                            RecordList.Add(new ErrorItem()
                            {
                                File = (String)App.Current.FindResource("STR_BarcodeReader"),
                                Reason = (String)App.Current.FindResource("MSG_FileDamaged")
                            });
                            break;
                    }
                }
            }
            #endregion
            #region 配置設置
            // Same KeypadType gate as the tree. An incompatible keypad records
            // MSG_InconsistentKeypad instead of reading file index 3.
            if (description.KeypadType != 99)
            {
                if (!CYVATRAHelper.CheckButtonAssignmentCompatible(info.LogFile))
                {
                    RecordList.Add(new ErrorItem()
                    {
                        File = (String)App.Current.FindResource("STR_ButtonAssignment"),
                        Reason = (String)App.Current.FindResource("MSG_InconsistentKeypad")
                    });
                }
                else
                {
                    err = OnlyGetXML(info, 3);
                    switch (err)
                    {
                        case CYVATRAErr.NONE:
                            progress++;
                            background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                            System.Threading.Thread.Sleep(Duration);
                            if (CtrlButton != null)
                                CtrlButton.SyncDeviceData();
                            if (CtrlButtonOEM != null)
                                CtrlButtonOEM.SyncDeviceData();
                            break;
                        case CYVATRAErr.PARSER_FAIL:
                            RecordList.Add(new ErrorItem()
                            {
                                File = (String)App.Current.FindResource("STR_ButtonAssignment"),
                                Reason = (String)App.Current.FindResource("MSG_FileDamaged")
                            });
                            break;
                        case CYVATRAErr.FILE_NOT_FOUND:
                            RecordList.Add(new ErrorItem()
                            {
                                File = (String)App.Current.FindResource("STR_ButtonAssignment"),
                                Reason = (String)App.Current.FindResource("MSG_FileDamaged")
                            });
                            break;
                    }
                }
            }
            #endregion
            #region RFID閱讀機
            // Read only when the project has RFID and the device reports it. A project with RFID
            // against a device without it records MSG_RFIDFail.
            if (description.IsExistRFID)
            {
                if (!CYVATRAHelper.IsDeviceRFIDExist)
                {
                    RecordList.Add(new ErrorItem()
                    {
                        File = (String)App.Current.FindResource("STR_RFIDReader"),
                        Reason = (String)App.Current.FindResource("MSG_RFIDFail")
                    });
                }
                else
                {
                    err = OnlyGetXML(info, 7);
                    switch (err)
                    {
                        case CYVATRAErr.NONE:
                            // This branch reports progress without incrementing it.
                            background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                            System.Threading.Thread.Sleep(Duration);
                            if (CtrlRfidSetting != null)
                                CtrlRfidSetting.SyncDeviceData();
                            if (CtrlRfidNotifiy != null)
                                CtrlRfidNotifiy.SyncDeviceData();
                            if (CtrlRfidOutput != null)
                                CtrlRfidOutput.SyncDeviceData();
                            break;
                        case CYVATRAErr.PARSER_FAIL:
                            RecordList.Add(new ErrorItem()
                            {
                                File = (String)App.Current.FindResource("STR_RFIDReader"),
                                Reason = (String)App.Current.FindResource("MSG_FileDamaged")
                            });
                            break;
                        case CYVATRAErr.FILE_NOT_FOUND:
                            RecordList.Add(new ErrorItem()
                            {
                                File = (String)App.Current.FindResource("STR_RFIDReader"),
                                Reason = (String)App.Current.FindResource("MSG_FileDamaged")
                            });
                            break;
                    }
                }
            }
            #endregion
            #region 無線管理
            err = OnlyGetXML(info, 9);
            switch (err)
            {
                case CYVATRAErr.NONE:
                    progress++;
                    background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                    System.Threading.Thread.Sleep(Duration);
                    if (CtrlWireless != null)
                        CtrlWireless.SyncDeviceData();
                    break;
                case CYVATRAErr.PARSER_FAIL:
                    RecordList.Add(new ErrorItem()
                    {
                        File = (String)App.Current.FindResource("STR_WirelessManager"),
                        Reason = (String)App.Current.FindResource("MSG_FileDamaged")
                    });
                    break;
                case CYVATRAErr.FILE_NOT_FOUND:
                    RecordList.Add(new ErrorItem()
                    {
                        File = (String)App.Current.FindResource("STR_WirelessManager"),
                        Reason = (String)App.Current.FindResource("MSG_FileDamaged")
                    });
                    break;
            }
            #endregion
            #region WiFi設置
            // Same WiFi condition that governs the single WiFi refresh button; when it is false
            // the WiFi file is neither read nor recorded as missing.
            if (description.WiFiType == 1 ||
                        WiFiActive)
            {
                err = OnlyGetXML(info, 8);
                switch (err)
                {
                    case CYVATRAErr.NONE:
                        progress++;
                        background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                        System.Threading.Thread.Sleep(Duration);
                        if (CtrlWiFi != null)
                            CtrlWiFi.SyncDeviceData();
                        break;
                    case CYVATRAErr.PARSER_FAIL:
                        RecordList.Add(new ErrorItem()
                        {
                            File = (String)App.Current.FindResource("STR_WiFiSetting"),
                            Reason = (String)App.Current.FindResource("MSG_FileDamaged")
                        });
                        break;
                    case CYVATRAErr.FILE_NOT_FOUND:
                        RecordList.Add(new ErrorItem()
                        {
                            File = (String)App.Current.FindResource("STR_WiFiSetting"),
                            Reason = (String)App.Current.FindResource("MSG_FileDamaged")
                        });
                        break;
                }
            }
            #endregion
            #region 終端仿真
            // A missing TE folder records one entry and skips the whole TE section, including the
            // wav request and the SSH keys.
            String remote1 = CYVATRAHelper.GetFolderLocation(3009, false);
            if (!Mgr.DeviceFileExists(remote1))
            {
                RecordList.Add(new ErrorItem()
                {
                    File = (String)App.Current.FindResource("STR_TerminalEmulation"),
                    Reason = (String)App.Current.FindResource("MSG_TerminalEmulation")
                });
            }
            else
            {
                String filename1 = CYVATRAHelper.GetFilename(16);
                remote = Path.Combine(remote1, filename1);
                // Unlike the single TE read, the settings file is checked for existence before
                // copying, and a missing or unparsable file is recorded rather than ending the
                // read.
                if (Mgr.DeviceFileExists(remote))
                {
                    Mgr.CopyFileFromDevice(Path.Combine(info.SourcePath, filename1), remote);
                    background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                    System.Threading.Thread.Sleep(Duration);
                    if (CYVATRAHelper.ReadXmlFile2(16, info.SourcePath))
                    {
                        progress++;
                        background.ReportProgress(progress);
                        System.Threading.Thread.Sleep(Duration);
                    }
                    else
                    {
                        RecordList.Add(new ErrorItem()
                        {
                            File = (String)App.Current.FindResource("STR_TerminalEmulation"),
                            Reason = (String)App.Current.FindResource("MSG_TerminalEmulation")
                        });
                    }
                }
                else
                {
                    RecordList.Add(new ErrorItem()
                    {
                        File = (String)App.Current.FindResource("STR_TerminalEmulation"),
                        Reason = (String)App.Current.FindResource("MSG_TerminalEmulation")
                    });
                }
                //檢查是否還在背景工作
                hResult = Mgr.Invoke("GetWav", "\\Windows\\");
                // A busy client here ends the read through EXIT, skipping AppLock, rotation/power
                // and the icon phase. If RecordList already holds entries, the Completed handler
                // shows that list instead of the busy message.
                if (hResult != 0)
                {
                    e.Result = CYVATRAErr.MDSCLIENT_BUSY;
                    goto EXIT;
                }
                // Folder code 2003 is where GetCustomWav stores the session sounds copied just
                // below.
                info.OpenPath = CYVATRAHelper.GetFolderLocation(2003, false);//Needed
                filename1 = CYVATRAHelper.GetFilename(19);
                local = Path.Combine(info.SourcePath, filename1);
                remote = Path.Combine(CYVATRAHelper.GetFolderLocation(3006, false), filename1);
                if (FileWatcher(local, remote))
                {
                    progress++;
                    background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                    System.Threading.Thread.Sleep(Duration);
                }
                else
                {
                    RecordList.Add(new ErrorItem()
                    {
                        File = filename1,
                        Reason = (String)App.Current.FindResource("MSG_FileDamaged")
                    });
                }
                // The parse is attempted even after FileWatcher timed out; a stale or missing
                // local file then adds a second entry for the same file name.
                if (!CYVATRAHelper.ReadXmlFile2(19, info.SourcePath))
                {
                    RecordList.Add(new ErrorItem()
                    {
                        File = filename1,
                        Reason = (String)App.Current.FindResource("MSG_FileDamaged")
                    });
                }
                else
                {
                    // Custom sounds are pulled only when the wav list parsed, for five sessions
                    // with three paths each, as in the single TE read.
                    TerminalEmulationSetting setting = CYVATRAHelper.GetSyncTESetting();
                    if (setting != null)
                    {
                        Dictionary<String, WavInfo> wavlist = CYVATRAHelper.GetWavList();
                        for (int i = 0; i < 5; ++i)
                        {
                            GetCustomWav(info, setting._tesettingRoot[i].g_ReaderParam.goodFeedBackSoundPath, ref wavlist);
                            GetCustomWav(info, setting._tesettingRoot[i].g_ReaderParam.errorFeedBackSoundPath, ref wavlist);
                            GetCustomWav(info, setting._tesettingRoot[i].g_ReaderParam.cmdScannerSoundPath, ref wavlist);
                        }
                    }
                }
                // SSH keys are handled as in the single TE read, with a snapshot of the keys so
                // entries can be removed while looping.
                Dictionary<String, KeyElem> ssh = CYVATRAHelper.GetSSHList();
                if (ssh.Count != 0)
                {
                    String dest = CYVATRAHelper.GetFolderLocation(2004, false);
                    foreach (String key in ssh.Keys.ToList())
                    {
                        KeyElem elem = ssh[key];
                        if (!String.IsNullOrEmpty(elem.Path))
                        {
                            Boolean found = Mgr.CopyFileFromDevice(
                                Path.Combine(dest, Path.GetFileName(elem.Path)), elem.Path);
                            if (found)
                            {
                                elem.LocalPath = Path.Combine(dest, Path.GetFileName(elem.Path));
                            }
                            else
                            {
                                RecordList.Add(new ErrorItem()
                                {
                                    File = Path.GetFileName(elem.Path),
                                    Reason = (String)App.Current.FindResource("MSG_FileDamaged")
                                });
                                ssh.Remove(elem.Name);
                            }
                        }
                    }
                }
                // Refreshes the main TE page, the five session pages and the tree labels from the
                // synced TE settings.
                UpdateTerminalEmulationItem();
            }
            #endregion
            #region 應用程式鎖定
            // A device with a different OS type records MSG_Inconsistent for AppLock. The icon
            // phase then skips icons as well, because it repeats the same comparison.
            if (info.ProjectOSType != info.DeviceOSType)
            {
                RecordList.Add(new ErrorItem()
                {
                    File = (String)App.Current.FindResource("STR_AppLock"),
                    Reason = (String)App.Current.FindResource("MSG_Inconsistent")
                });
            }
            else
            {
                remote1 = CYVATRAHelper.GetFolderLocation(3010, false);
                // Without the AppLock folder on the device, one entry is recorded and the section
                // stops there.
                if (!Mgr.DeviceFileExists(remote1))//Applock資料夾不存在
                {
                    RecordList.Add(new ErrorItem()
                    {
                        File = (String)App.Current.FindResource("STR_AppLock"),
                        Reason = (String)App.Current.FindResource("MSG_AppLock")
                    });
                }
                else
                {
                    //6.1Terminal Emulation
                    String filename1 = CYVATRAHelper.GetFilename(12);
                    String remote1a = Path.Combine(remote1, filename1);
                    // Files 12, 13 and 14 are copied without existence checks; each failed parse
                    // is recorded under that file's name and the section goes on.
                    Mgr.CopyFileFromDevice(Path.Combine(info.SourcePath, filename1),
                        remote1a);
                    background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                    System.Threading.Thread.Sleep(Duration);
                    if (CYVATRAHelper.ReadXmlFile2(12, info.SourcePath))
                    {
                        progress++;
                        background.ReportProgress(progress);
                        System.Threading.Thread.Sleep(Duration);
                    }
                    else
                    {
                        RecordList.Add(new ErrorItem()
                        {
                            File = filename1,
                            Reason = (String)App.Current.FindResource("MSG_FileDamaged")
                        });
                    }
                    //6.4.App Quick Configure
                    filename1 = CYVATRAHelper.GetFilename(13);
                    Mgr.CopyFileFromDevice(Path.Combine(info.SourcePath, filename1),
                        Path.Combine(remote1, filename1));
                    background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                    System.Threading.Thread.Sleep(Duration);
                    if (CYVATRAHelper.ReadXmlFile2(13, info.SourcePath))
                    {
                        progress++;
                        background.ReportProgress(progress);
                        System.Threading.Thread.Sleep(Duration);
                        // The key page is synced only after file 13 parsed.
                        if (CtrlLockKey != null)
                            CtrlLockKey.SyncDeviceData();
                    }
                    else
                    {
                        RecordList.Add(new ErrorItem()
                        {
                            File = filename1,
                            Reason = (String)App.Current.FindResource("MSG_FileDamaged")
                        });
                    }
                    //6.5 AppLock Setting
                    filename1 = CYVATRAHelper.GetFilename(14);
                    Mgr.CopyFileFromDevice(Path.Combine(info.SourcePath, filename1),
                        Path.Combine(remote1, filename1));
                    background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                    System.Threading.Thread.Sleep(Duration);
                    //6.7.AppLock設定
                    if (CYVATRAHelper.ReadXmlFile2(14, info.SourcePath))
                    {
                        progress++;
                        background.ReportProgress(progress);
                        System.Threading.Thread.Sleep(Duration);
                        if (CtrlLockOption != null)
                        {
                            // Images and language files are pulled into folder code 2006 exactly
                            // as in the single AppLock read, including dropping an odd trailing
                            // line of the list.
                            String dest = CYVATRAHelper.GetFolderLocation(2006, false);
                            AppLockOptionXml option = CYVATRAHelper.GetSyncAppLockOption();
                            if (option != null)
                            {
                                if (option.EnableBackgroundImage &&
                                    Mgr.DeviceFileExists(option.BackgroundImagePath))
                                {
                                    filename1 = Path.GetFileName(option.BackgroundImagePath);
                                    String dest1 = Path.Combine(dest, filename1);
                                    Mgr.CopyFileFromDevice(dest1, option.BackgroundImagePath);
                                    option.CYVATRABackgroundImagePath = dest1;
                                }
                                if (option.EnableLogoImage &&
                                    Mgr.DeviceFileExists(option.LogoImagePath))
                                {
                                    filename1 = Path.GetFileName(option.LogoImagePath);
                                    String dest2 = Path.Combine(dest, filename1);
                                    Mgr.CopyFileFromDevice(dest2, option.LogoImagePath);
                                    option.CYVATRALogoImagePath = dest2;
                                }
                            }
                            remote1a = Path.Combine(remote1, APPLOCK_LANGUAGE);
                            if (Mgr.DeviceFileExists(remote1a))
                            {
                                String dest3 = Path.Combine(dest, APPLOCK_LANGUAGE);
                                Mgr.CopyFileFromDevice(dest3, remote1a);
                                using (StreamReader sr = File.OpenText(dest3))
                                {
                                    String code = sr.ReadToEnd();
                                    String[] array = code.Split(
                                        new String[] { Environment.NewLine },
                                        StringSplitOptions.None);
                                    int len = array.Length;
                                    if (len % 2 == 1)
                                        len--;
                                    if (len >= 2)
                                    {
                                        LangItemList langs = CYVATRAHelper.GetLangList();
                                        langs.Clear();
                                        for (int i = 0; i < len; i += 2)
                                        {
                                            LangItem lang = new LangItem();
                                            lang.Display = array[i];
                                            lang.File = array[i + 1];
                                            langs.Add(lang);
                                        }
                                        foreach (LangItem item in langs)
                                        {
                                            if (String.Compare("default", item.Display) != 0)
                                            {
                                                Mgr.CopyFileFromDevice(Path.Combine(dest, item.File),
                                                    Path.Combine(remote1, item.File));
                                            }
                                        }
                                    }
                                }
                            }
                            CtrlLockOption.SyncDeviceData();
                        }
                    }
                    else
                    {
                        RecordList.Add(new ErrorItem()
                        {
                            File = filename1,
                            Reason = (String)App.Current.FindResource("MSG_FileDamaged")
                        });
                    }
                    //6.8.執行Utility
                    info.OpenPath = CYVATRAHelper.GetFolderLocation(2006, false);
                    remote1a = Path.Combine(remote1, APPLOCK_UTILITY);
                    if (Mgr.DeviceFileExists(remote1a))
                    {
                        Mgr.RunAgent(remote1a);
                        System.Threading.Thread.Sleep(5000);
                        // icon.xml sits in an icon subfolder of the AppLock folder, so its device
                        // path is built from the folder code directly rather than from the
                        // utility's path.
                        remote1a = CYVATRAHelper.GetFolderLocation(3010, false) + "\\icon\\icon.xml";//因為路徑不同，需特別列出
                        local = Path.Combine(info.OpenPath, CYVATRAHelper.GetFilename(18));
                        if (FileWatcher(local, remote1a))
                        {
                            // icon.xml adds 5 here, half of what the single AppLock read adds.
                            progress = progress + 5;
                            background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                            System.Threading.Thread.Sleep(Duration);
                            //6.9.取得App Icon name
                            if (!CYVATRAHelper.ReadXmlFile2(18, info.OpenPath))
                            {
                                RecordList.Add(new ErrorItem()
                                {
                                    File = "icon.xml",
                                    Reason = (String)App.Current.FindResource("MSG_FileDamaged")
                                });
                            }
                        }
                        else
                        {
                            RecordList.Add(new ErrorItem()
                            {
                                File = "icon.xml",
                                Reason = (String)App.Current.FindResource("MSG_FileDamaged")
                            });
                        }
                    }
                    else
                    {
                        RecordList.Add(new ErrorItem()
                        {
                            File = APPLOCK_UTILITY,
                            Reason = (String)App.Current.FindResource("MSG_FileDamaged")
                        });
                    }
                }
            }
            #endregion
            #region 旋轉電源
            // Rotation/power is read with the same model choice of backlight variant as the single
            // settings read.
            err = OnlyGetXML(info, 20);
            switch (err)
            {
                case CYVATRAErr.NONE:
                    progress++;
                    background.ReportProgress(progress, (String)App.Current.FindResource("MSG_GetInfo"));
                    System.Threading.Thread.Sleep(Duration);
                    if (CtrlSettings != null)
                        CtrlSettings.SyncDeviceData();
                    if (CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_9200)
                    {
                        if (CtrlBacklight2 != null)
                            CtrlBacklight2.SyncDeviceData();
                    }
                    else if (CtrlBacklight != null)
                        CtrlBacklight.SyncDeviceData();
                    break;
                case CYVATRAErr.PARSER_FAIL:
                    RecordList.Add(new ErrorItem()
                    {
                        File = (String)App.Current.FindResource("STR_RotationPower"),
                        Reason = (String)App.Current.FindResource("MSG_FileDamaged")
                    });
                    break;
                case CYVATRAErr.FILE_NOT_FOUND:
                    RecordList.Add(new ErrorItem()
                    {
                        File = (String)App.Current.FindResource("STR_RotationPower"),
                        Reason = (String)App.Current.FindResource("MSG_FileDamaged")
                    });
                    break;
            }
            #endregion
            #region Reading Icons
            // The icon phase splits what is left of the bar between the AppInfo entries (counted
            // in wav_progress) and the AppLock icons. Icons count only when the icon list exists
            // and the OS types match.
            Int32 wav_progress = 0;
            Int32 icon_progress = 0;
            if (list != null)
            {
                wav_progress = list.Count;
            }
            IconContainer icon = CYVATRAHelper.GetIconList();
            if (icon != null && info.ProjectOSType == info.DeviceOSType)
            {
                icon_progress = icon.icons.Count;
            }
            Double done = Convert.ToDouble(progress);
            // Example: progress 20, 8 AppInfo entries and 12 icons give (100 - 20) / 20 = 4 per
            // item. When both counts are zero, the double division gives Infinity instead of
            // throwing, and neither loop runs.
            Double items = Convert.ToDouble(100 - progress) / (wav_progress + icon_progress);
            if (wav_progress != 0)
            {
                // Same icon copy and record reconciliation as the single auto-run read, continuing
                // from the shared done counter so the bar keeps rising through both loops.
                List<CyvatraFileRecord> actions = new List<CyvatraFileRecord>();
                String open = CYVATRAHelper.GetFolderLocation(2002, false);
                foreach (AppInfo elem in list)
                {
                    String keeper = Path.GetFileName(elem.IconPath);
                    String dest = Path.Combine(open, keeper);
                    String filename = Path.GetFileName(elem.Filename);
                    if (String.Compare(keeper, "Null.bmp") != 0)
                    {
                        try
                        {
                            Mgr.CopyFileFromDevice(dest, elem.IconPath);
                        }
                        catch
                        {
                            Logger.WriteToLogFile(CYVATRAHelper.LogFile,
                                String.Format("[Copy error] Name={0}", keeper));
                        }
                    }
                    CyvatraFileRecord mfr = new CyvatraFileRecord();
                    mfr.Filename = filename;
                    mfr.IconPath = dest;
                    mfr.LocalPath = elem.Filename;
                    mfr.Selected = false;
                    mfr.CurrentID = RecordSourceId.FROM_DEVICE;
                    actions.Add(mfr);
                    background.ReportProgress(Convert.ToInt32(done), keeper);
                    System.Threading.Thread.Sleep(Duration);
                    done = done + items;
                }
                CyvatraFileRecordList TotalRecords = CYVATRAHelper.GetTotalRecord();
                List<CyvatraFileRecord> current = TotalRecords.FindAll(
                    ee => ee.CurrentID == RecordSourceId.FROM_DEVICE);
                List<CyvatraFileRecord> needRemove = current.Except(actions).ToList();
                foreach (CyvatraFileRecord ee in needRemove)
                {
                    TotalRecords.Remove(ee);
                }
                needRemove = null;
                current = TotalRecords.FindAll(
                        ee => ee.CurrentID == RecordSourceId.FROM_DEVICE);
                List<CyvatraFileRecord> needAdd = actions.Except(current).ToList();
                foreach (CyvatraFileRecord ee in needAdd)
                {
                    TotalRecords.Add(ee);
                }
                try
                {
                    JSONSerializerHelper.OnlySerialize(TotalRecords,
                        Path.Combine(CYVATRAHelper.GetFolderLocation(2001, false),
                        CYVATRAHelper.GetFilename(21)));
                    if (CtrlRun != null)
                        CtrlRun.SetSyncList();
                }
                catch { }
                //
            }
            // Same icon copy and program-to-icon mapping as the single AppLock read. The copy
            // source uses remote1, which still holds the AppLock folder from the section above,
            // and the destination uses OpenPath.
            if (icon_progress != 0)
            {
                Dictionary<String, IconInfo> builder = new Dictionary<string, IconInfo>();
                foreach (IconInfo elem in icon.icons)
                {
                    String source = info.OpenPath + "\\" + elem.IconFilename;
                    String destination = remote1 + "\\" + "icon" + "\\" + elem.IconFilename;
                    Mgr.CopyFileFromDevice(source, destination);
                    background.ReportProgress(Convert.ToInt32(done), elem.IconFilename);
                    System.Threading.Thread.Sleep(Duration);
                    try
                    {
                        builder.Add(elem.ProgramPath + elem.ProgramArgs, elem);
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteToLogFile(CYVATRAHelper.LogFile,
                            String.Format("[database error] {0}", ex.Message));
                    }
                    done = done + items;
                }
                ProgramContainer2 container = CYVATRAHelper.GetSyncAppLockProgram();
                foreach (ProgramInfo app in container.Settings)
                {
                    String name = app.Path + app.Args;
                    if (builder.ContainsKey(name))
                    {
                        IconInfo where = builder[name];
                        app.CYVATRAImgPath = Path.Combine(info.OpenPath, where.IconFilename);
                    }
                }
                foreach (ProgramInfo app in container.Applications)
                {
                    String name = app.Path + app.Args;
                    if (builder.ContainsKey(name))
                    {
                        IconInfo where = builder[name];
                        app.CYVATRAImgPath = Path.Combine(info.OpenPath, where.IconFilename);
                    }
                }
                // Hands the re-mapped program container to the lock view.
                CtrlLockView.SetSyncList(container);
            }
            // Reaching here means no early exit; per-section problems are reported through
            // RecordList, not through e.Result.
            e.Result = 0;
            #endregion
        EXIT:
            Logger.WriteToLogFile(info.LogFile,
                String.Format("[Get] All Error={0}", (int)e.Result));
            Mgr.DisconnectDevice();
            background.ReportProgress(100);
            System.Threading.Thread.Sleep(Duration);
        }
        /// <summary>
        /// Same result handling as the TE read. An exception hides the overlay and is logged and
        /// classified; a non-empty RecordList shows the error list and leaves the overlay for
        /// btn_ok_Click; otherwise the overlay is hidden and a non-NONE result is shown.
        /// </summary>
        private void background_AllCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                DisappearProgressArea();
                String cat = e.Error.GetType().Name;
                Logger.WriteToLogFile(CYVATRAHelper.LogFile,
                    String.Format("[GetAll error type] {0}", cat));
                Logger.WriteToLogFile(CYVATRAHelper.LogFile,
                    String.Format("[GetAll error message] {0}", e.Error.Message));
                if (String.Compare(cat, "COMException") == 0 ||
                    String.Compare(cat, "RAPIException") == 0)
                {
                    ShowErrorMessage(CYVATRAErr.MICROSOFT_EXCEPTION);
                }
            }
            else
            {
                if (RecordList.Count != 0)
                {
                    list_error.Items.Clear();
                    foreach (ErrorItem item in RecordList)
                    {
                        list_error.Items.Add(item);
                    }
                    ShowListArea.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    DisappearProgressArea();
                    CYVATRAErr err = (CYVATRAErr)e.Result;
                    if (err != CYVATRAErr.NONE)
                        ShowErrorMessage(err);
                }
            }
        }
        #endregion
        #region 進度條處理
        /// <summary>
        /// Blocks the toolbar and settings area while a worker runs and dims the area to a quarter
        /// opacity. It resets the bar and moves focus to the overlay.
        /// </summary>
        private void AppearProgressArea()
        {
            ConfigToolBar.IsEnabled = ConfigArea.IsEnabled = false;
            ConfigArea.Opacity = 0.25;
            progressBar1.Value = 0;
            ProgressArea.Visibility = System.Windows.Visibility.Visible;
            ProgressArea.Focus();
        }
        /// <summary>
        /// Reverses AppearProgressArea: re-enables and undims the settings area, returns focus to
        /// the tree, collapses the overlay and clears the last progress message.
        /// </summary>
        private void DisappearProgressArea()
        {
            ConfigToolBar.IsEnabled = ConfigArea.IsEnabled = true;
            ConfigArea.Opacity = 1;
            NodeTree.Focus();
            ProgressArea.Visibility = System.Windows.Visibility.Collapsed;
            txt_msg.Content = String.Empty;
        }
        /// <summary>
        /// Turns an error code into a localized message box with no owner window. NONE returns
        /// without showing anything, and codes not listed fall to the damaged-file message.
        /// </summary>
        private void ShowErrorMessage(CYVATRAErr ShowID)
        {
            String info = String.Empty;
            switch (ShowID)
            {
                case CYVATRAErr.NONE:
                    return;
                case CYVATRAErr.COM_NOT_ASSIGN:
                    info = (String)App.Current.FindResource("MSG_ComError");
                    break;
                case CYVATRAErr.READER_SEPARATOR_EMPTY:
                    info = (String)App.Current.FindResource("MSG_SeparatorInput");
                    break;
                case CYVATRAErr.READER_WAV_PATH_EMPTY:
                    info = String.Format("[{0}] {1}",
                        (String)App.Current.FindResource("STR_WavPath"),
                        (String)App.Current.FindResource("MSG_InputStoragePath"));
                    break;
                case CYVATRAErr.RFID_KEY_EMPTY:
                case CYVATRAErr.RFID_KEY_LENGTH:
                    info = (String)App.Current.FindResource("MSG_InvalidRfidKey");
                    break;
                case CYVATRAErr.TRANSFER_PATH_EMPTY:
                    info = (String)App.Current.FindResource("MSG_InputPathEmpty");
                    break;
                // The forbidden characters are shown literally on a second line under the
                // localized text.
                case CYVATRAErr.TRANSFER_PATH_ILLEGAL:
                    info = (String)App.Current.FindResource("MSG_InvalidCharacters") +
                            Environment.NewLine +
                            "\\ / : * ? \" < > |";
                    break;
                case CYVATRAErr.APPLOCK_BG_PATH_EMPTY:
                    info = String.Format("[{0}] {1}",
                        (String)App.Current.FindResource("STR_BackgroundImage"),
                        (String)App.Current.FindResource("MSG_InputStoragePath"));
                    break;
                case CYVATRAErr.APPLOCK_LOGO_PATH_EMPTY:
                    info = String.Format("[{0}] {1}",
                        (String)App.Current.FindResource("STR_LogoImage"),
                        (String)App.Current.FindResource("MSG_InputStoragePath"));
                    break;
                case CYVATRAErr.TE_MSG_ALARM_PATH_EMPTY:
                    info = String.Format("[{0}] {1}",
                        (String)App.Current.FindResource("STR_MessageAlarm"),
                        (String)App.Current.FindResource("MSG_InputStoragePath"));
                    break;
                case CYVATRAErr.TE_ERR_ALARM_PATH_EMPTY:
                    info = String.Format("[{0}] {1}",
                        (String)App.Current.FindResource("STR_ErrorAlarm"),
                        (String)App.Current.FindResource("MSG_InputStoragePath"));
                    break;
                case CYVATRAErr.TE_CMD_PATH_EMPTY:
                    info = String.Format("[{0}] {1}",
                        (String)App.Current.FindResource("STR_Notification"),
                        (String)App.Current.FindResource("MSG_InputStoragePath"));
                    break;
                case CYVATRAErr.TE_GOOD_BEEPER_PATH_EMPTY:
                    info = String.Format("[{0}] {1}",
                        (String)App.Current.FindResource("STR_GoodFeedback"),
                        (String)App.Current.FindResource("MSG_InputStoragePath"));
                    break;
                case CYVATRAErr.TE_ERR_BEEPER_PATH_EMPTY:
                    info = String.Format("[{0}] {1}",
                        (String)App.Current.FindResource("STR_ErrorFeedback"),
                        (String)App.Current.FindResource("MSG_InputStoragePath"));
                    break;
                case CYVATRAErr.TE_DOMAIN_NAME_EMPTY:
                    info = String.Format("[{0}] {1}",
                        (String)App.Current.FindResource("STR_IPAddress"),
                        (String)App.Current.FindResource("MSG_InputDomainName"));
                    break;
                case CYVATRAErr.TE_PASSWORD_NOT_MATCH:
                    info = String.Format("[{0}] {1}",
                        (String)App.Current.FindResource("STR_TerminalEmulation"),
                        (String)App.Current.FindResource("MSG_PasswordNoMatch"));
                    break;
                case CYVATRAErr.MDSCLIENT_COPY_FAIL:
                    info = (String)App.Current.FindResource("MSG_ClientNotExist");
                    break;
                case CYVATRAErr.ACTIVESYNC_INCORRECT:
                    info = (String)App.Current.FindResource("MSG_ActiveSyncConnectError");
                    break;
                case CYVATRAErr.FILE_NOT_FOUND:
                    info = (String)App.Current.FindResource("MSG_FileDamaged");
                    break;
                case CYVATRAErr.PROJECT_INCONSISTENT:
                    info = (String)App.Current.FindResource("MSG_Inconsistent");
                    break;
                case CYVATRAErr.READER_INCONSISTENT:
                    info = (String)App.Current.FindResource("MSG_InconsistentReader");
                    break;
                case CYVATRAErr.BUTTON_INCONSISTENT:
                    info = (String)App.Current.FindResource("MSG_InconsistentKeypad");
                    break;
                case CYVATRAErr.WIFI_INCONSISTENT:
                    info = (String)App.Current.FindResource("MSG_InconsistentWiFi");
                    break;
                case CYVATRAErr.MICROSOFT_EXCEPTION:
                    info = (String)App.Current.FindResource("MSG_Interrupt");
                    break;
                case CYVATRAErr.MDSCLIENT_BUSY:
                    info = (String)App.Current.FindResource("MSG_ClientBusy");
                    break;
                case CYVATRAErr.MDSCLIENT_CAB_LOST:
                    info = (String)App.Current.FindResource("MSG_InstallFail");
                    break;
                case CYVATRAErr.RFID_NOT_EXIST:
                    info = (String)App.Current.FindResource("MSG_RFIDFail");
                    break;
                case CYVATRAErr.TERMINALEMULATION_NOT_FOUND:
                    info = (String)App.Current.FindResource("MSG_TerminalEmulation");
                    break;
                case CYVATRAErr.APPLOCK_NOT_FOUND:
                    info = (String)App.Current.FindResource("MSG_AppLock");
                    break;
                case CYVATRAErr.DESCRIPTION_NOT_FOUND:
                // A description that could not be fetched and a settings file that failed to parse
                // share one message.
                case CYVATRAErr.PARSER_FAIL:
                    info = (String)App.Current.FindResource("MSG_DescriptionError");
                    break;
                default:
                    info = (String)App.Current.FindResource("MSG_FileDamaged");
                    break;
            }
            MessageBox.Show(info,
                (String)App.Current.FindResource("STR_AppName"),
                MessageBoxButton.OK, MessageBoxImage.Error);
        }
        #endregion

        /// <summary>
        /// Receives the WiFi page's active flag and stores it for the WiFi button rules and for
        /// GetAllFile. On the model checked here it also recomputes single refresh: visible only
        /// with read/write access, an active WiFi and the WiFi family header selected, and
        /// collapsed for every other selection.
        /// </summary>
        private void OnNotificationEvent(Boolean flag)
        {
            WiFiActive = flag;
            if (CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_9200)
            {
                int index = 0;
                if (NodeTree.SelectedItem is Family)
                {
                    Family family = NodeTree.SelectedItem as Family;
                    index = family.Index;
                }
                else if (NodeTree.SelectedItem is FamilyMember)
                {
                    FamilyMember member = NodeTree.SelectedItem as FamilyMember;
                    index = member.Index;
                }
                else return;
                if (Mgr.CanReadWrite() && WiFiActive && index == MainItem_WiFi)
                    BtnReflashSingle.Visibility = System.Windows.Visibility.Visible;
                else
                    BtnReflashSingle.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Refreshes the terminal pages and tree labels from the synced TE settings; it does
        /// nothing when none are synced. The main page syncs first, then the five session pages
        /// reload their lists, and member positions 0–4 are relabelled "S1 : host" to "S5 : host".
        /// _tesettingRoot must have at least five entries. Both TE-reading workers call it.
        /// </summary>
        private void UpdateTerminalEmulationItem()
        {
            TerminalEmulationSetting setting = CYVATRAHelper.GetSyncTESetting();
            if (setting != null)
            {
                CtrlMainTerminal.SyncDeviceData();
                CtrlTerminal1.SetSyncList();
                CtrlTerminal2.SetSyncList();
                CtrlTerminal3.SetSyncList();
                CtrlTerminal4.SetSyncList();
                CtrlTerminal5.SetSyncList();
                List<Family> root = (List<Family>)NodeTree.ItemsSource;
                Family sub = null;
                foreach (Family elem in root)
                {
                    if (elem.Index == MainItem_TerminalEmulation)
                    {
                        sub = elem;
                        break;
                    }
                }
                if (CtrlTerminal1 != null && sub != null)
                {
                    sub.Members[0].Name = "S1 : " + setting._tesettingRoot[0].HostIPorName;
                }
                if (CtrlTerminal2 != null && sub != null)
                {
                    sub.Members[1].Name = "S2 : " + setting._tesettingRoot[1].HostIPorName;
                }
                if (CtrlTerminal3 != null && sub != null)
                {
                    sub.Members[2].Name = "S3 : " + setting._tesettingRoot[2].HostIPorName;
                }
                if (CtrlTerminal4 != null && sub != null)
                {
                    sub.Members[3].Name = "S4 : " + setting._tesettingRoot[3].HostIPorName;
                }
                if (CtrlTerminal5 != null && sub != null)
                {
                    sub.Members[4].Name = "S5 : " + setting._tesettingRoot[4].HostIPorName;
                }
            }
        }
        #region 事件處理
        /// <summary>
        /// Closes the error list and the overlay together. The TE and read-all completions leave
        /// both up when RecordList had entries.
        /// </summary>
        private void btn_ok_Click(object sender, RoutedEventArgs e)
        {
            ShowListArea.Visibility = System.Windows.Visibility.Collapsed;
            DisappearProgressArea();
        }
        /// <summary>
        /// Detaches the handlers that InitializeTree attached to the five session pages and
        /// releases the helper's synced device data. It assumes InitializeTree ran, since the pages
        /// are dereferenced without null checks.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            CtrlTerminal1.LostFocus -= CtrlTerminal1_LostFocus;
            CtrlTerminal1.UpdateDelegate -= CtrlTerminal1_Update;
            CtrlTerminal2.LostFocus -= CtrlTerminal2_LostFocus;
            CtrlTerminal2.UpdateDelegate -= CtrlTerminal2_Update;
            CtrlTerminal3.LostFocus -= CtrlTerminal3_LostFocus;
            CtrlTerminal3.UpdateDelegate -= CtrlTerminal3_Update;
            CtrlTerminal4.LostFocus -= CtrlTerminal4_LostFocus;
            CtrlTerminal4.UpdateDelegate -= CtrlTerminal4_Update;
            CtrlTerminal5.LostFocus -= CtrlTerminal5_LostFocus;
            CtrlTerminal5.UpdateDelegate -= CtrlTerminal5_Update;
            CYVATRAHelper.ReleaseSyncData();
        }
        /// <summary>
        /// When session 1 signals an SSH key change, the other four pages reload their SSH key data
        /// so all five reflect it; the four handlers below do the same for the other sessions.
        /// </summary>
        private void CtrlTerminal1_Update()
        {
            CtrlTerminal2.UpdateSSHKeyData();
            CtrlTerminal3.UpdateSSHKeyData();
            CtrlTerminal4.UpdateSSHKeyData();
            CtrlTerminal5.UpdateSSHKeyData();
        }
        private void CtrlTerminal2_Update()
        {
            CtrlTerminal1.UpdateSSHKeyData();
            CtrlTerminal3.UpdateSSHKeyData();
            CtrlTerminal4.UpdateSSHKeyData();
            CtrlTerminal5.UpdateSSHKeyData();
        }
        private void CtrlTerminal3_Update()
        {
            CtrlTerminal1.UpdateSSHKeyData();
            CtrlTerminal2.UpdateSSHKeyData();
            CtrlTerminal4.UpdateSSHKeyData();
            CtrlTerminal5.UpdateSSHKeyData();
        }
        private void CtrlTerminal4_Update()
        {
            CtrlTerminal1.UpdateSSHKeyData();
            CtrlTerminal2.UpdateSSHKeyData();
            CtrlTerminal3.UpdateSSHKeyData();
            CtrlTerminal5.UpdateSSHKeyData();
        }
        private void CtrlTerminal5_Update()
        {
            CtrlTerminal1.UpdateSSHKeyData();
            CtrlTerminal2.UpdateSSHKeyData();
            CtrlTerminal3.UpdateSSHKeyData();
            CtrlTerminal4.UpdateSSHKeyData();
        }
        /// <summary>
        /// Runs for every close, including the one BtnSave_Click triggers after KeepAllData has
        /// already called ReleaseBackupData.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            CYVATRAHelper.RestoreBackupData();
        }
        /// <summary>
        /// Closes without calling KeepAllData; Window_Closing still restores the backup.
        /// </summary>
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Selects a family or one of its members. It scans the top-level containers for the family
        /// whose Index matches, expands it, then selects the header for -1 or the member at that
        /// position otherwise. Example: ForceSelect(MainItem_AppLock, 1) selects the options
        /// member. Like OnNotificationEvent, it needs the tree's item containers to be generated.
        /// </summary>
        private void ForceSelect(Int32 mainitem, Int32 index)
        {
            Family Root = null;
            foreach (object item in NodeTree.Items)
            {
                TreeViewItem node = NodeTree.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
                Root = node.Header as Family;
                if (Root.Index == mainitem)
                {
                    node.IsExpanded = true;
                    break;
                }
            }
            if (Root != null)
            {
                if (index == -1)
                {
                    Root.IsSelected = true;
                    return;
                }
                Root.Members[index].IsSelected = true;
            }
        }
        #endregion
    }
}
