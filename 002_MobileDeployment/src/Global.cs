/*
 * Keeps one deployment project's settings, and the settings read back from a connected handheld,
 * in static fields reached through the getInstance singleton. A new project needs SetTransition
 * and then InitialModule(), which derives the device model and Wi-Fi type and fills the settings
 * objects with defaults. ReadSettingFile loads a saved project, and Description must be read first
 * because its Encryped flag and device name steer the later reads. WriteXmlFile saves the same
 * objects, taking file names and subfolders from the database table by XML_ index. ReadXmlFile2
 * fills the Sync* copies, which the Check*Compatible methods compare with the project, and
 * CheckCYVATRAClientVersion installs or updates the device client package.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Diagnostics;
using MobileDeployment.Properties;
using MobileDeployment.Helper.File;
using MobileDeployment.Helper.Route;
using MobileDeployment.Helper.Inner;
using MobileDeployment.Image.Declare;
using ButtonAssignment.Setting;
using ButtonAssignment.Button;
using ButtonAssignment.ButtonControl;
using ButtonAssignment.ButtonControl.Default;
using Helper.Platform;

namespace MobileDeployment
{
    /// <summary>
    /// All project and device data live in static fields, so every Global instance sees the same
    /// settings. Only the three route objects further down belong to an instance, which is why
    /// callers go through getInstance to share one set of folder roots.
    /// </summary>
    public class Global
    {
        /// <summary>
        /// Named reader identifiers in the same number space as Description.ReaderID.
        /// CheckReaderCompatible compares the same numbers as bare literals, so renumbering a
        /// constant here does not change that check.
        /// </summary>
        public const int MotoSE955 = 1;
        public const int MotoSE4500 = 3;
        public const int MotoSE965 = 4;
        public const int MotoSE4507 = 5;
        public const int IntermecEX25 = 7;
        public const int MotoSE1524 = 8;
        public const int TalvaVelSM1 = 9;
        public const int MotoSR4750 = 10;
        public const int MotoMR4750 = 11;
        public const int MotoSE965_I = 12;
        public const int MotoSE965_E = 13;
        public const int NoReader = 99;

        /// <summary>Description.DeviceOSType: Windows Embedded Handheld (Windows Mobile) or Compact.</summary>
        public enum SupportOS
        {
            WEH = 1,
            WEC = 2
        }

        /// <summary>
        /// Indexes that select one settings file. Every method that takes an index switches on
        /// these, and database uses the same numbers as keys. A new file therefore needs a matching
        /// database entry and a case in each switch that should handle it.
        /// </summary>
        public const int XML_DESCRIPTION = 0;
        public const int XML_INSTALLATION = 1;
        public const int XML_AUTORUN = 2;
        public const int XML_BUTTON = 3;
        public const int XML_BARCODE = 4;
        public const int XML_COMPORT = 5;
        public const int XML_CELLULAR = 6;
        public const int XML_RFID = 7;
        public const int XML_WIFI = 8;
        public const int XML_WIRELESS = 9;
        public const int XML_NETWORK = 10;
        public const int XML_TRANSFER = 11;
        public const int XML_APPLOCK_APPLICATIONS = 12;
        public const int XML_APPLOCK_BUTTONLOCK = 13;
        public const int XML_APPLOCK_OPTION = 14;
        public const int XML_APPLOCK_LANGUAGE = 15;
        public const int XML_TERMINAL = 16;
        public const int XML_INFO_LIST = 17;
        public const int XML_ICON_LIST = 18;
        public const int XML_WAVE_LIST = 19;
        public const int XML_SETTING = 20;
        public const int XML_RESERVOIR = 21;
        public const int XML_LOG = 22;

        /// <summary>
        /// Maps each XML_ index to its file name and optional subfolder. An empty ClassifyFolder
        /// puts the file straight into the project folder through Path.Combine. Otherwise the path
        /// is built as folder + ClassifyFolder + backslash + Name, so ClassifyFolder must begin
        /// with a backslash. For example, index 17 with an OpenPath of P gives
        /// P\AutoRun\AppInfo.xml. The log entry's date is formatted once, when the class is first
        /// initialised, so it does not roll over while the process keeps running.
        /// </summary>
        private static Dictionary<int, XmlInfo> database = new Dictionary<int, XmlInfo>
            {
                { 0, new XmlInfo{ Name = "Description.xml", ClassifyFolder = String.Empty, RemoteFolder = "\\USER_DATA\\CYVATRA\\Settings" } },
                { 1, new XmlInfo{ Name = "AutoInstallation.xml", ClassifyFolder = String.Empty, RemoteFolder = "\\USER_DATA\\CYVATRA\\Settings" } },
                { 2, new XmlInfo{ Name = "AutoRun.xml", ClassifyFolder = String.Empty, RemoteFolder = "\\USER_DATA\\CYVATRA\\Settings" } },
                { 3, new XmlInfo{ Name = "ButtonAssignment.xml", ClassifyFolder = String.Empty, RemoteFolder = "\\USER_DATA\\CYVATRA\\Settings" } },
                { 4, new XmlInfo{ Name = "BarcodeReader.xml", ClassifyFolder = String.Empty, RemoteFolder = "\\USER_DATA\\CYVATRA\\Settings" } },
                { 5, new XmlInfo{ Name = "ComPortMapping.xml", ClassifyFolder = String.Empty, RemoteFolder = "\\USER_DATA\\CYVATRA\\Settings" } },
                { 6, new XmlInfo{ Name = "CellularData.xml", ClassifyFolder = String.Empty, RemoteFolder = "\\USER_DATA\\CYVATRA\\Settings" } },
                { 7, new XmlInfo{ Name = "RFIDReader.xml", ClassifyFolder = String.Empty, RemoteFolder = "\\USER_DATA\\CYVATRA\\Settings" } },
                { 8, new XmlInfo{ Name = "WiFi.xml", ClassifyFolder = String.Empty, RemoteFolder = "\\USER_DATA\\CYVATRA\\Settings" } },
                { 9, new XmlInfo{ Name = "WirelessManager.xml", ClassifyFolder = String.Empty, RemoteFolder = "\\USER_DATA\\CYVATRA\\Settings" } },
                { 10, new XmlInfo{ Name = "Network.xml", ClassifyFolder = String.Empty, RemoteFolder = "\\USER_DATA\\CYVATRA\\Settings" } },
                { 11, new XmlInfo{ Name = "FileTransfer.xml", ClassifyFolder = String.Empty, RemoteFolder = "\\USER_DATA\\CYVATRA\\Settings" } },
                { 12, new XmlInfo{ Name = "AppLock_Applications.xml", ClassifyFolder = String.Empty, RemoteFolder = "\\Windows\\TalvaVelSettings\\AppLock" } },
                { 13, new XmlInfo{ Name = "AppLock_ButtonLock.xml", ClassifyFolder = String.Empty, RemoteFolder = "\\Windows\\TalvaVelSettings\\AppLock" } },
                { 14, new XmlInfo{ Name = "AppLock_Options.xml", ClassifyFolder = String.Empty, RemoteFolder = "\\Windows\\TalvaVelSettings\\AppLock" } },
                { 15, new XmlInfo{ Name = "AppLock_Language.xml", ClassifyFolder = String.Empty, RemoteFolder = "\\Windows\\TalvaVelSettings\\AppLock" } },
                { 16, new XmlInfo{ Name = "TE_settings.json", ClassifyFolder = String.Empty, RemoteFolder = "\\Windows\\TalvaVelSettings\\TerminalEmulation" } },
                { 17, new XmlInfo{ Name = "AppInfo.xml", ClassifyFolder = "\\AutoRun", RemoteFolder = string.Empty } },
                { 18, new XmlInfo{ Name = "icon.xml", ClassifyFolder = "\\AppLock", RemoteFolder = string.Empty }},
                { 19, new XmlInfo{ Name = "Wav.xml", ClassifyFolder = "\\TE", RemoteFolder = string.Empty }},
                { 20, new XmlInfo{ Name = "SystemSetting.xml", ClassifyFolder = string.Empty, RemoteFolder = "\\USER_DATA\\CYVATRA\\Settings" }},
                { 21, new XmlInfo{ Name = "AppRecord.json", ClassifyFolder = string.Empty, RemoteFolder = string.Empty }},
                { 22, new XmlInfo{ Name = string.Format(@"\CYVATRA_{0}.log", DateTime.Now.ToString(@"yyyyMMdd")), ClassifyFolder = string.Empty, RemoteFolder = string.Empty }},
            };

        /// <summary>
        /// PackageInitial writes this into every freshly created package settings file, and
        /// LoadPackageInfo compares the stored Version against it.
        /// </summary>
        private const int CurrentVersion = 9;
        /// <summary>
        /// Client package file names. Each is looked up in a model-specific subfolder beside the
        /// executable and copied to \USER_DATA\ on the device. The four version parts embedded in
        /// each name equal the Weighting arguments that CheckCYVATRAClientVersion uses as the
        /// shipped version, so a new package means changing both places.
        /// </summary>
        private const string FILE_9200 = @"CYVATRAClient_v0.0.1.9_9200.CAB";
        private const string FILE_9700 = @"CYVATRAClientCAB_1.0.1.8.CAB";
        private const string FILE_55WM = @"CYVATRAClient_v1.0.3.2_WM.CAB";
        private const string FILE_55CE = @"CYVATRAClient_v0.0.4.8_CE.CAB";

        /// <summary>
        /// Holds the shared instance. Since all settings are static, the instance matters mainly
        /// for the per-instance route objects.
        /// </summary>
        private static volatile Global instance = null;

        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call.
        /// </summary>
        public static Global getInstance()
        {
            if (instance == null)
            {
                instance = new Global();
            }

            return instance;
        }

        #region Settings Data

        /// <summary>
        /// Project-side settings. InitialModule fills them with defaults, ReadSettingFile replaces
        /// them, WriteXmlFile saves them and Release nulls most of them. Only one of SysConfigList,
        /// SysProfileList and SysWiFiConfig is in use at a time, picked by Description.WiFiType 0,
        /// 1 or 2.
        /// </summary>
        private static Description SysDescribe;
        private static InstallationList SysInstallation;
        private static OperationDefinition SysAutoRun;
        private static ReaderDefinition SysBarcode;
        private static Wireless SysWireless;
        private static RfidDefinition SysRFID;
        private static CellularList SysCellularData;
        private static ComMapping SysCom;
        private static ScuProfileList SysProfileList;
        private static ZeroConfigList SysConfigList;
        private static WiFiConfigList SysWiFiConfig;
        private static ButtonSetting SysButtonList;
        private static NetworkList SysTcpipList;
        private static TransferList SysTransfer;
        private static TerminalEmulationSetting SysTerminal;
        private static ProgramContainer2 SysAppLockProgram;
        private static ButtonLockSettingXml SysAppLockSetting;
        private static AppLockOptionXml SysAppLockOption;
        private static SystemSetting SysDeviceSettings;

        /// <summary>
        /// Transition carries the values chosen for a new project. InitialModule() copies them into
        /// a fresh Description and then sets the field back to null, so a value set here is
        /// consumed once.
        /// </summary>
        public Transition GetTransition()
        {
            return TempDescribe;
        }

        public void SetTransition(Transition data)
        {
            TempDescribe = data;
        }

        /// <summary>
        /// ModelID is assigned only by Analyze, from Description.DeviceName. Until the first match,
        /// it holds the default DeviceModel value (0).
        /// </summary>
        public DeviceModel GetModelID()
        {
            return ModelID;
        }

        /// <summary>
        /// These getters hand out the live static objects, so edits made through them are what
        /// WriteXmlFile later saves. They return null after Release or before a project is
        /// initialised or loaded.
        /// </summary>
        public Description GetDescribe()
        {
            return SysDescribe;
        }

        public InstallationList GetInstallation()
        {
            return SysInstallation;
        }

        public OperationDefinition GetAutorun()
        {
            return SysAutoRun;
        }

        public ReaderDefinition GetReader()
        {
            return SysBarcode;
        }

        public Wireless GetWireless()
        {
            return SysWireless;
        }

        public RfidDefinition GetRfid()
        {
            return SysRFID;
        }

        public CellularList GetCellular()
        {
            return SysCellularData;
        }

        public ComMapping GetCom()
        {
            return SysCom;
        }

        public ScuProfileList GetScuProfile()
        {
            return SysProfileList;
        }

        public ZeroConfigList GetZeroConfig()
        {
            return SysConfigList;
        }

        public WiFiConfigList GetWiFiConfig()
        {
            return SysWiFiConfig;
        }

        public ButtonSetting GetButtonSetting()
        {
            return SysButtonList;
        }

        public NetworkList GetNetwork()
        {
            return SysTcpipList;
        }

        public TransferList GetFileTransfer()
        {
            return SysTransfer;
        }

        public TerminalEmulationSetting GetTESetting()
        {
            return SysTerminal;
        }

        public ProgramContainer2 GetAppLockProgram()
        {
            return SysAppLockProgram;
        }

        public ButtonLockSettingXml GetAppLockSetting()
        {
            return SysAppLockSetting;
        }

        public AppLockOptionXml GetAppLockOption()
        {
            return SysAppLockOption;
        }

        #endregion

        #region Data Transition

        /// <summary>
        /// Set by SetTransition and read without a null check by InitialModule(), so SetTransition
        /// must come first.
        /// </summary>
        private static Transition TempDescribe;

        #endregion

        #region Device Information

        /// <summary>
        /// Static like the settings. A value from an earlier project stays in place whenever
        /// Analyze finds no matching DeviceName.
        /// </summary>
        private static DeviceModel ModelID;

        #endregion

        #region Fixed Information

        /// <summary>
        /// Null until ReadXmlFile2 reads the device Description, and null again after
        /// ReleaseSyncData. The compatibility checks dereference it without checking.
        /// </summary>
        public Description GetSyncDescribe()
        {
            return SyncDescribe;
        }

        #endregion

        #region Setting Content

        /// <summary>
        /// Builds default package settings in memory and writes them to the given path, so
        /// SysPackage and the file agree right after creation. The password field gets a fixed
        /// default.
        /// </summary>
        private void PackageInitial(string temp)
        {
            SysPackage = new ExtendSettings();
            SysPackage.Version = CurrentVersion;
            SysPackage.LimitPassword = "0000";

            XMLSerializerHelper.OnlySerialize(SysPackage, temp);
        }

        /// <summary>
        /// Loads the package settings from Predefined.bin under the user's Documents\CYVATRA folder,
        /// creating the folder and a default file when either is missing. A stored Version below
        /// CurrentVersion is thrown away and rebuilt with defaults, so raising CurrentVersion
        /// resets every user's stored package settings.
        /// </summary>
        public void LoadPackageInfo()
        {
            string eDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            eDir = eDir + @"\CYVATRA";
            if(!Directory.Exists(eDir))
            {
                Directory.CreateDirectory(eDir);
            }
            
            string ePath = eDir + @"\Predefined.bin";
            if (!File.Exists(ePath))
            {
                PackageInitial(ePath);
                return;
            }

            // When the helper returns null, the file is left as it is and SysPackage stays null.
            // GetSysPackageInfo then returns null until the file is replaced.
            SysPackage = (ExtendSettings)XMLSerializerHelper.OnlyDeserialize(typeof(ExtendSettings), ePath);
            if (SysPackage != null && SysPackage.Version < CurrentVersion)
            {
                // The old file is deleted before PackageInitial writes a new one at the same path.
                File.Delete(ePath);
                PackageInitial(ePath);    
            }
        }

        /// <summary>
        /// Loaded lazily: CheckCYVATRAClientVersion calls LoadPackageInfo when this is still null.
        /// </summary>
        private static ExtendSettings SysPackage;
        public ExtendSettings GetSysPackageInfo()
        { 
            return SysPackage;
        }

        /// <summary>
        /// Device program list. InitialModule replaces it for XML_AUTORUN and XML_INFO_LIST, and
        /// ReadSettingFile replaces it for XML_INFO_LIST. BuildFileRecord iterates it, so it must
        /// be non-null by then.
        /// </summary>
        private static CYVATRAFileList RunAppList = null;
        public CYVATRAFileList GetAutorunList()
        { 
            return RunAppList;
        }

        /// <summary>
        /// Release does not clear SysDeviceSettings, so it keeps the last project's values until
        /// InitialModule or ReadSettingFile replaces it.
        /// </summary>
        public SystemSetting GetSettings()
        { 
            return SysDeviceSettings; 
        }

        #endregion

        #region Synchronized after reconnect

        /// <summary>
        /// Copies of settings read back from the device by ReadXmlFile2. The compatibility checks
        /// compare them with the Sys* project fields, and ReleaseSyncData drops them all.
        /// </summary>
        private static Description SyncDescribe;
        private static ReaderDefinition SyncBarcode;
        private static Wireless SyncWireless;
        private static RfidDefinition SyncRFID;
        private static ComMapping SyncComport;
        private static ScuProfileList SyncProfileList;
        private static ButtonSetting SyncButtonList;
        private static ProgramContainer2 SyncAppLockProgram;
        private static ButtonLockSettingXml SyncAppLockSetting;
        private static AppLockOptionXml SyncAppLockOption;
        private static TerminalEmulationSetting SyncTerminal;
        private static SystemSetting SyncDeviceSettings;

        public ReaderDefinition GetSyncReader()
        {
            return SyncBarcode;
        }

        public Wireless GetSyncWireless()
        {
            return SyncWireless;
        }

        public RfidDefinition GetSyncRfid()
        {
            return SyncRFID;
        }

        public ComMapping GetSyncCom()
        {
            return SyncComport;
        }

        public ScuProfileList GetSyncScuProfile()
        {
            return SyncProfileList;
        }

        public ButtonSetting GetSyncButtonSetting()
        {
            return SyncButtonList;
        }

        public ProgramContainer2 GetSyncAppLockProgram()
        {
            return SyncAppLockProgram;
        }

        public ButtonLockSettingXml GetSyncAppLockSetting()
        {
            return SyncAppLockSetting;
        }

        public AppLockOptionXml GetSyncAppLockOption()
        {
            return SyncAppLockOption;
        }

        public TerminalEmulationSetting GetSyncTESetting()
        {
            return SyncTerminal;
        }

        public SystemSetting GetSyncSetting()
        {
            return SyncDeviceSettings;
        }

        #endregion

        /// <summary>
        /// Shared between project and device. Both ReadSettingFile and ReadXmlFile2 write into this
        /// field, so a device read replaces the project's icon list.
        /// </summary>
        private static IconContainer LockAppList;
        public IconContainer GetIconList()
        { 
            return LockAppList;
        }

        /// <summary>
        /// ChangedFlag backs ProjectChanged. Within this class only that property's setter changes
        /// it, so it reflects whatever callers assign.
        /// </summary>
        private static bool ChangedFlag = false;
        /// <summary>
        /// CheckFlag records that the client package was checked or installed for the current
        /// project. Release and the CheckCYVATRAClient setter reset it.
        /// </summary>
        private static bool CheckFlag = false;
        /// <summary>
        /// WavBase is keyed by the file's device path. That is WavInfo.Remote when read from
        /// Wav.xml and Transfer.Filename when read from a device, so each device path appears once.
        /// </summary>
        private static Dictionary<string, WavInfo> WavBase = new Dictionary<string, WavInfo>();
        /// <summary>
        /// SSHBase is keyed by KeyElem.Name. WriteXmlFile copies its values back into the terminal
        /// settings before saving, so this dictionary, not Common.Ssh_Keys, is the copy that gets
        /// edited.
        /// </summary>
        private static Dictionary<string, KeyElem> SSHBase = new Dictionary<string, KeyElem>();
        /// <summary>
        /// Each backup is null when no snapshot exists. CreateBackupData fills a backup only while
        /// it is null, so the first snapshot survives later calls until RestoreBackupData or
        /// ReleaseBackupData clears it.
        /// </summary>
        private static KeyElem[] SSHBackup = null;
        /// <summary>
        /// Reservoir merges installation files, device programs and auto-run entries into one list
        /// of CyvatraFileRecord. Each record's CurrentID tags which source it came from.
        /// </summary>
        private static CyvatraFileRecordList Reservoir = new CyvatraFileRecordList();
        private static CyvatraFileRecordList ReservoirBackup = null;
        public Dictionary<string, WavInfo> GetWavList()
        { return WavBase; }

        public Dictionary<string, KeyElem> GetSSHList()
        { return SSHBase; }

        #region Member Variabel

        /// <summary>
        /// Like LockAppList, filled both by the project read and by the device read.
        /// </summary>
        private static LangItemList AppLockLang;

        public LangItemList GetLangList()
        { 
            return AppLockLang; 
        }

        public CyvatraFileRecordList GetTotalRecord()
        { 
            return Reservoir; 
        }

        #endregion
        
        private static string LogFilePath;
        /// <summary>
        /// LogFilePath is null until InitialModule() or this setter assigns it. The logging in
        /// ReleaseSyncData, the backup methods and CheckCYVATRAClientVersion all use this value.
        /// </summary>
        public string LogFile
        {
            get { return LogFilePath; }
            set { LogFilePath = value; }
        }

        public bool ProjectChanged
        {
            get 
            {
                return ChangedFlag;
            }

            set 
            {
                ChangedFlag = value; 
            }
        }

        /// <summary>
        /// Write-only. Assigning false makes the next CheckCYVATRAClientVersion query the device
        /// again; assigning true makes it return NONE at once.
        /// </summary>
        public bool CheckCYVATRAClient
        {
            set { CheckFlag = value; }
        }
        
        /// <summary>
        /// Reports the device's RFID flag only after the device Description has been read. Before
        /// that, or after ReleaseSyncData, it answers false instead of throwing.
        /// </summary>
        public bool IsDeviceRFIDExist
        {
            get
            {
                if (SyncDescribe == null)
                    return false;

                return SyncDescribe.IsExistRFID;
            }
        }

        /// <summary>
        /// Per-instance route objects that turn folder codes into paths. SetRootFolder and
        /// SetProjectName configure them, and GetFolderLocation reads them.
        /// </summary>
        private ServerRoute ServerBase = new ServerRoute();
        private ProjectRoute ProjectBase = new ProjectRoute();
        private MobileRoute MobileBase = new MobileRoute();

        /// <summary>
        /// Only the server and project routes take a root here. An index matching neither constant
        /// is ignored, and this class never gives the mobile route a root.
        /// </summary>
        public void SetRootFolder(int index, String path)
        {
            int select = index;
            switch (select)
            {
                case ServerRoute.ROUTE_SERVER: ServerBase.SetRoot(path); break;
                case ProjectRoute.ROUTE_PROJECT: ProjectBase.SetRoot(path); break;
            }
        }

        /// <summary>
        /// Keeps Description.ProjectName and the project route's folder name in step. SysDescribe
        /// must be non-null, so call this only after a project is initialised or loaded.
        /// </summary>
        public void SetProjectName(string name)
        {
            SysDescribe.ProjectName = name;
            ProjectBase.SetProjectName(name);
        }

        /// <summary>
        /// Dispatches a folder code to the route that owns it: 1001 to 1006 go to the server route,
        /// 2001 to 2007 to the project route and 3001 to 3011 to the mobile route. Any other code
        /// returns an empty string instead of throwing. The clear flag is passed through unchanged.
        /// </summary>
        public String GetFolderLocation(int index, bool clear)
        {
            int select = index;
            switch (select)
            {
                case 1001:
                case 1002:
                case 1003:
                case 1004:
                case 1005:
                case 1006:
                    return ServerBase.GetFolderLocation(index, clear);

                case 2001:
                case 2002:
                case 2003:
                case 2004:
                case 2005:
                case 2006:
                case 2007:
                    return ProjectBase.GetFolderLocation(index, clear);

                case 3001:
                case 3002:
                case 3003:
                case 3004:
                case 3005:
                case 3006:
                case 3007:
                case 3008:
                case 3009:
                case 3010:
                case 3011:
                    return MobileBase.GetFolderLocation(index, clear);

                default: return string.Empty;
            }
        }

        /// <summary>
        /// Builds a new project from the values set through SetTransition, and the order of steps
        /// matters. Analyze must set ModelID before the Wi-Fi type is chosen, and the Wi-Fi type
        /// must be set before XML_WIFI picks its list. XML_AUTORUN and XML_INSTALLATION must run
        /// before XML_RESERVOIR, whose BuildFileRecord walks their lists.
        /// </summary>
        public void InitialModule()
        {
            SysDescribe = new Description();
            // Encryped, copied here from the transition, later decides whether WriteXmlFile
            // encrypts most of the project's files. ReaderID and KeypadType decide the barcode and
            // button defaults below.
            SysDescribe.ProjectName = TempDescribe.ProjectName;
            SysDescribe.DeviceName = TempDescribe.DeviceName;
            SysDescribe.ReaderID = TempDescribe.ReaderID;
            SysDescribe.KeypadType = TempDescribe.KeypadType;
            SysDescribe.DeviceOSType = TempDescribe.DeviceOSType;
            SysDescribe.IsExistRFID = TempDescribe.IsExistRFID;
            SysDescribe.Encryped = TempDescribe.Encryped;
            // The time zone comes from this PC, not from the transition.
            SysDescribe.TimeZoneId = TimeZoneInfo.Local.Id;

            Analyze();

            // Chooses the Wi-Fi list type: 0 for the 9200 model and for CP55 on OS type 1; 2 for
            // CP55 on any other OS type; 1 for CP60 and 9700. A model that is not listed keeps the
            // Description's own WiFiType.
            switch (ModelID)
            {
                case DeviceModel.TalvaVel_9200: SysDescribe.WiFiType = 0; break;
                case DeviceModel.TalvaVel_CP55: if (SysDescribe.DeviceOSType == 1) SysDescribe.WiFiType = 0; else SysDescribe.WiFiType = 2; break;
                case DeviceModel.TalvaVel_CP60: 
                case DeviceModel.TalvaVel_9700: SysDescribe.WiFiType = 1; break;
            }

            // The log goes in the project's own folder under Settings.Default.StoredPath, one file
            // per day. The date is taken at this moment, so a session that runs past midnight
            // keeps writing to the earlier file.
            LogFilePath = string.Format(@"{0}\{1}\CYVATRA_{2}.log", Settings.Default.StoredPath, SysDescribe.ProjectName, DateTime.Now.ToString(@"yyyyMMdd"));

            ProjectBase.SetProjectName(SysDescribe.ProjectName);

            // Installation and transfer defaults are made for every OS type. The remaining
            // defaults are made only for DeviceOSType 1 or 2, so a project with type 3, or any
            // other value, leaves those objects holding whatever they held before.
            InitialModule(XML_INSTALLATION);
            InitialModule(XML_TRANSFER);

            switch (SysDescribe.DeviceOSType)
            {
                case 1:
                case 2:
                    InitialModule(XML_AUTORUN);
                    InitialModule(XML_BUTTON);
                    InitialModule(XML_BARCODE);
                    InitialModule(XML_COMPORT);
                    InitialModule(XML_CELLULAR);
                    InitialModule(XML_RFID);
                    InitialModule(XML_WIFI);
                    InitialModule(XML_WIRELESS);
                    InitialModule(XML_NETWORK);
                    InitialModule(XML_TERMINAL);
                    InitialModule(XML_APPLOCK_APPLICATIONS);
                    InitialModule(XML_APPLOCK_BUTTONLOCK);
                    InitialModule(XML_APPLOCK_OPTION);
                    InitialModule(XML_APPLOCK_LANGUAGE);
                    InitialModule(XML_ICON_LIST);
                    InitialModule(XML_WAVE_LIST);
                    InitialModule(XML_SETTING);
                    // Must stay last, because BuildFileRecord reads SysInstallation, RunAppList
                    // (set with XML_AUTORUN) and SysAutoRun, all created above.
                    InitialModule(XML_RESERVOIR);
                    break;

                case 3: 
                    break;
            }

            // Clearing the field makes the transition single-use. Another InitialModule() call
            // needs a new SetTransition first.
            TempDescribe = null;
        }

        /// <summary>
        /// Drops the project-side objects and resets CheckFlag, so the next project checks the
        /// client again. SysDeviceSettings, RunAppList, LockAppList, AppLockLang, Reservoir and
        /// SysPackage are left as they are, so reading them after Release gives the previous
        /// project's values.
        /// </summary>
        public void Release()
        {  
            SysDescribe = null;
            SysInstallation = null;
            SysBarcode = null;
            SysWireless = null;
            SysRFID = null;
            SysCellularData = null;
            SysCom = null;
            SysAutoRun = null;
            SysProfileList = null;
            SysConfigList = null;
            SysButtonList = null;
            SysTcpipList = null;
            SysTransfer = null;
            SysWiFiConfig = null;
            SysTerminal = null;
            SysAppLockProgram = null;
            SysAppLockSetting = null;
            SysAppLockOption = null;
            CheckFlag = false;

            // The dictionaries are emptied in place rather than replaced. References handed out by
            // GetWavList and GetSSHList stay valid and become empty.
            WavBase.Clear();
            SSHBase.Clear();
        }

        /// <summary>
        /// Drops every Sync* copy, then forces a full collection and waits for pending finalizers
        /// before logging. AppLockLang and LockAppList, which ReadXmlFile2 also fills, are not
        /// touched.
        /// </summary>
        public void ReleaseSyncData()
        {
            SyncDescribe = null;
            SyncBarcode = null;
            SyncWireless = null;
            SyncRFID = null;
            SyncComport = null;
            SyncProfileList = null;
            SyncButtonList = null;
            SyncAppLockProgram = null;
            SyncAppLockSetting = null;
            SyncAppLockOption = null; 
            SyncTerminal = null;
            SyncDeviceSettings = null;

            GC.Collect();
            GC.WaitForPendingFinalizers();
            Logger.WriteToLogFile(LogFilePath, @"ReleaseSyncData");
        }

        /// <summary>
        /// Sets ModelID by an exact, case-sensitive comparison of DeviceName with four literal
        /// names, and the first match returns. For example, "CP55" selects the CP55 model, while
        /// "cp55" or any other name leaves ModelID unchanged.
        /// </summary>
        public void Analyze()
        {
            if (String.Compare(SysDescribe.DeviceName, @"9200") == 0)
            {
                ModelID = DeviceModel.TalvaVel_9200;
                return;
            }

            if (String.Compare(SysDescribe.DeviceName, @"CP60") == 0)
            {
                ModelID = DeviceModel.TalvaVel_CP60;
                return;
            }

            if (String.Compare(SysDescribe.DeviceName, @"CP55") == 0)
            {
                ModelID = DeviceModel.TalvaVel_CP55;
                return;
            }

            if (String.Compare(SysDescribe.DeviceName, @"9700") == 0)
            {
                ModelID = DeviceModel.TalvaVel_9700;
                return;
            }
        }

        /// <summary>
        /// Replaces one settings object with its defaults. ReadSettingFile also calls this when a
        /// file is missing or unreadable, so these defaults are what a broken project file falls
        /// back to. The cases that consult the model or the Description (button, barcode, Wi-Fi,
        /// terminal and setting) need SysDescribe to be non-null and ModelID to be current.
        /// </summary>
        public void InitialModule(int index)
        {
            int select = (int)index;
            switch (select)
            {
                case XML_DESCRIPTION:
                    // Only the time zone is set here. Analyze then runs on whatever DeviceName the
                    // new Description starts with.
                    SysDescribe = new Description();
                    SysDescribe.TimeZoneId = TimeZoneInfo.Local.Id;
                    Analyze();
                    break;
                case XML_INSTALLATION:
                    SysInstallation = new InstallationList();
                    break;
                case XML_AUTORUN:
                    SysAutoRun = new OperationDefinition();
                    RunAppList = new CYVATRAFileList();
                    break;
                case XML_BUTTON:
                    SysButtonList = null;
                    SysButtonList = new ButtonSetting();
                    // The button hub depends on ModelID and KeypadType, so Analyze must already
                    // have run. Its default buttons are copied one by one into the new
                    // ButtonSetting.
                    IButtonAssignamentHub control = GetButtonInstance();
                    List<ButtonInfo> list1 = control.LoadDefaultButtons();
                    foreach (ButtonInfo b in list1)
                    {
                        SysButtonList.Buttons.Add(b);
                    }

                    list1 = null;

                    // OEM key codes from the hub are added only for the 9700 model; other models
                    // get none from this step.
                    if(ModelID == DeviceModel.TalvaVel_9700)
                    {
                        List<ButtonOEMCodeInfo> list3 = control.LoadDefaultButtonOEMCodes();
                        foreach (ButtonOEMCodeInfo q in list3)
                        {
                            SysButtonList.ButtonOEMCodes.Add(q);
                        }

                        list3 = null;
                    }
                    
                    break;
                case XML_BARCODE:
                    SysBarcode = null;
                    // The reader definition is built for the project's ReaderID, so ReaderID must
                    // be set before this case runs.
                    SysBarcode = new ReaderDefinition(SysDescribe.ReaderID);
                    break;
                case XML_COMPORT:
                    SysCom = new ComMapping();
                    // InitialComPort fills the default port mapping after construction.
                    SysCom.InitialComPort();
                    break;
                case XML_CELLULAR:
                    SysCellularData = new CellularList();
                    break;
                case XML_RFID:
                    SysRFID = null;
                    SysRFID = new RfidDefinition();
                    break;
                case XML_WIFI:
                    // Only the list matching WiFiType is rebuilt, and the other two keep their
                    // earlier values. A WiFiType other than 0, 1 or 2 rebuilds none.
                    switch (SysDescribe.WiFiType)
                    {
                        case 0:
                            SysConfigList = null;
                            SysConfigList = new ZeroConfigList();
                            break;
                        case 1:
                            SysProfileList = null;
                            SysProfileList = new ScuProfileList();
                            break;
                        case 2:
                            SysWiFiConfig = null;
                            SysWiFiConfig = new WiFiConfigList();
                            break;
                    }
                    break;
                case XML_WIRELESS:
                    SysWireless = new Wireless();
                    break;
                case XML_NETWORK:
                    SysTcpipList = new NetworkList();
                    break;
                case XML_TRANSFER:
                    SysTransfer = new TransferList();
                    break;
                case XML_TERMINAL:
                    SysTerminal = new TerminalEmulationSetting();

                    // Five key-mapping sets are created and added in a fixed order.
                    // ChangeTEKeyMapping addresses them by index 0 to 4, so their order and count
                    // must not change. Only the first set is marked selected.
                    TE_setting Terminal = new TE_setting();
                    Terminal.isSelected = true;
                    TE_setting Pin2 = new TE_setting();
                    TE_setting CF1 = new TE_setting();
                    TE_setting ALT = new TE_setting();
                    TE_setting SHIFT = new TE_setting();

                    // Every model except 9700 loads key mapping 3 regardless of KeypadType,
                    // because the named cases fall through to default. The 9700 model uses the
                    // project's KeypadType.
                    switch (ModelID)
                    {
                        case DeviceModel.TalvaVel_9200:
                        case DeviceModel.TalvaVel_CP60:
                        case DeviceModel.TalvaVel_CP55:
                        default:
                            Terminal.LoadKeyMapping(3);
                            Pin2.LoadKeyMapping(3);
                            CF1.LoadKeyMapping(3);
                            ALT.LoadKeyMapping(3);
                            SHIFT.LoadKeyMapping(3);
                            break;

                        case DeviceModel.TalvaVel_9700:
                            Terminal.LoadKeyMapping(SysDescribe.KeypadType);
                            Pin2.LoadKeyMapping(SysDescribe.KeypadType);
                            CF1.LoadKeyMapping(SysDescribe.KeypadType);
                            ALT.LoadKeyMapping(SysDescribe.KeypadType);
                            SHIFT.LoadKeyMapping(SysDescribe.KeypadType);
                            break;
                    }

                    SysTerminal._tesettingRoot.Add(Terminal);
                    SysTerminal._tesettingRoot.Add(Pin2);
                    SysTerminal._tesettingRoot.Add(CF1);
                    SysTerminal._tesettingRoot.Add(ALT);
                    SysTerminal._tesettingRoot.Add(SHIFT);

                    GetFolderLocation(2004, false);
                    break;
                case XML_APPLOCK_APPLICATIONS:
                    SysAppLockProgram = null;
                    SysAppLockProgram = new ProgramContainer2();
                    break;
                case XML_APPLOCK_BUTTONLOCK:
                    SysAppLockSetting = new ButtonLockSettingXml();
                    break;
                case XML_APPLOCK_OPTION:
                    SysAppLockOption = new AppLockOptionXml();
                    break;
                case XML_APPLOCK_LANGUAGE:
                    // The default language list holds a single entry naming DefaultLanguage.xml.
                    AppLockLang = new LangItemList();
                    LangItem tmpLi = new LangItem();
                    tmpLi.Display = "default";
                    tmpLi.File = "DefaultLanguage.xml";
                    AppLockLang.Add(tmpLi);
                    break;
                case XML_INFO_LIST:
                    RunAppList = null;
                    RunAppList = new CYVATRAFileList();
                    break;
                case XML_ICON_LIST:
                    LockAppList = null;
                    LockAppList = new IconContainer();
                    break;
                case XML_WAVE_LIST:
                    // Cleared in place, so references obtained from GetWavList see the empty list.
                    WavBase.Clear();
                    break;
                case XML_SETTING:
                    SysDeviceSettings = new SystemSetting();
                    // Power and backlight defaults depend on DeviceOSType and ModelID, so both
                    // must be known before this case runs.
                    SysDeviceSettings.Power.InitialValue(SysDescribe.DeviceOSType, ModelID);
                    SysDeviceSettings.Backlight.InitialValue(SysDescribe.DeviceOSType, ModelID);
                    break;
                // The old records are removed before BuildFileRecord rebuilds the list from the
                // current installation, device program and auto-run lists.
                case XML_RESERVOIR:
                    Reservoir.Clear();
                    BuildFileRecord();
                    break;
            }
        }

        /// <summary>
        /// Loads one saved project file from info.OpenPath into its Sys* field. It returns -1 when
        /// the index has no database entry or the file is missing, and -2 when the file exists but
        /// yields null and defaults were loaded. Otherwise it returns 0. The description, language,
        /// info list, icon list, wave list, setting and reservoir cases fall back to defaults
        /// without returning -2, so 0 does not always mean the file was parsed.
        /// </summary>
        public int ReadSettingFile(int index, CopyInfo info)
        {
            String path = string.Empty;
            if (database.ContainsKey(index))
            {
                XmlInfo tmp = database[index];
                if(string.IsNullOrEmpty(tmp.ClassifyFolder))
                {
                    path = Path.Combine(info.OpenPath, tmp.Name);
                }
                else
                {
                    path = string.Format(@"{0}{1}\{2}", info.OpenPath, tmp.ClassifyFolder, tmp.Name); 
                }
            }
            else
            {
                return -1;
            }

            // A missing file loads that index's defaults through InitialModule before returning
            // -1, so the field no longer holds an earlier project's object.
            if (!File.Exists(path))
            {
                InitialModule(index);
                return -1;
            }

            int select = (int)index;
            switch (select)
            {
                // Description must be read before any other index. Its Encryped flag decides
                // decryption for the later files, and its DeviceName drives Analyze. After a null
                // read, defaults are used and the method carries on instead of returning -2.
                case XML_DESCRIPTION:   SysDescribe = null; SysDescribe = (Description)XMLSerializerHelper.OnlyDeserialize(typeof(Description), path);
                                        if (SysDescribe == null)
                                            InitialModule(XML_DESCRIPTION);

                                        ProjectBase.SetProjectName(SysDescribe.ProjectName);
                                        Analyze();
                                        break;

                case XML_INSTALLATION:  SysInstallation = null; 
                                        // Most settings of an encrypted project are stored
                                        // encrypted. The AppLock files, terminal JSON, info, icon
                                        // and wave lists and the reservoir are always read in
                                        // plain form.
                                        if (SysDescribe.Encryped)
                                            SysInstallation = (InstallationList)XMLSerializerHelper.DecryptAndDeserialize(typeof(InstallationList), path);
                                        else
                                            SysInstallation = (InstallationList)XMLSerializerHelper.OnlyDeserialize(typeof(InstallationList), path);

                                        if (SysInstallation == null)
                                        { 
                                            InitialModule(XML_INSTALLATION);
                                            return -2;
                                        }

                                        break;

                case XML_AUTORUN:       SysAutoRun = null; 
                                        if (SysDescribe.Encryped)
                                            SysAutoRun = (OperationDefinition)XMLSerializerHelper.DecryptAndDeserialize(typeof(OperationDefinition), path);
                                        else
                                            SysAutoRun = (OperationDefinition)XMLSerializerHelper.OnlyDeserialize(typeof(OperationDefinition), path);

                                        if (SysAutoRun == null)
                                        {
                                            InitialModule(XML_AUTORUN);
                                            return -2;
                                        }

                                        break;

                case XML_BUTTON:        SysButtonList = null;
                                        if (SysDescribe.Encryped)
                                            SysButtonList = (ButtonSetting)XMLSerializerHelper.DecryptAndDeserialize(typeof(ButtonSetting), path);
                                        else 
                                            SysButtonList = (ButtonSetting)XMLSerializerHelper.OnlyDeserialize(typeof(ButtonSetting), path);

                                        if (SysButtonList == null)
                                        {
                                            InitialModule(XML_BUTTON);
                                            return -2;
                                        }
                                        
                                        break;

                case XML_BARCODE:       SysBarcode = null;
                                        if (SysDescribe.Encryped)
                                            SysBarcode = (ReaderDefinition)XMLSerializerHelper.DecryptAndDeserialize(typeof(ReaderDefinition), path);
                                        else
                                            SysBarcode = (ReaderDefinition)XMLSerializerHelper.OnlyDeserialize(typeof(ReaderDefinition), path);

                                        if (SysBarcode == null)
                                        {
                                            InitialModule(XML_BARCODE);
                                            return -2;
                                        }
                                
                                        break;
                case XML_COMPORT:       SysCom = null; 
                                        if (SysDescribe.Encryped)
                                            SysCom = (ComMapping)XMLSerializerHelper.DecryptAndDeserialize(typeof(ComMapping), path);
                                        else
                                            SysCom = (ComMapping)XMLSerializerHelper.OnlyDeserialize(typeof(ComMapping), path);
                                        
                                        if (SysCom == null)
                                        {
                                            InitialModule(XML_COMPORT);
                                            return -2;
                                        }

                                        break;
                case XML_CELLULAR:      SysCellularData = null; 
                                        if (SysDescribe.Encryped)
                                            SysCellularData = (CellularList)XMLSerializerHelper.DecryptAndDeserialize(typeof(CellularList), path);
                                        else
                                            SysCellularData = (CellularList)XMLSerializerHelper.OnlyDeserialize(typeof(CellularList), path);
                                        
                                        if (SysCellularData == null)
                                        {
                                            InitialModule(XML_CELLULAR);
                                            return -2;
                                        }

                                        break;
                case XML_RFID:          SysRFID = null; 
                                        if (SysDescribe.Encryped)
                                            SysRFID = (RfidDefinition)XMLSerializerHelper.DecryptAndDeserialize(typeof(RfidDefinition), path);
                                        else
                                            SysRFID = (RfidDefinition)XMLSerializerHelper.OnlyDeserialize(typeof(RfidDefinition), path);
                                        
                                        if (SysRFID == null)
                                        {
                                            InitialModule(XML_RFID);
                                            return -2;
                                        }

                                        break;
                case XML_WIFI:
                                        // The file name is the same for all three Wi-Fi types, and
                                        // WiFiType from the Description decides which type the
                                        // file is parsed as. A WiFiType outside 0 to 2 reads
                                        // nothing and returns 0.
                                        switch (SysDescribe.WiFiType)
                                        { 
                                            case 0: 
                                                SysConfigList = null;
                                                if (SysDescribe.Encryped)
                                                    SysConfigList = (ZeroConfigList)XMLSerializerHelper.DecryptAndDeserialize(typeof(ZeroConfigList), path);
                                                else
                                                    SysConfigList = (ZeroConfigList)XMLSerializerHelper.OnlyDeserialize(typeof(ZeroConfigList), path);
                                        
                                                if (SysConfigList == null)
                                                {
                                                    InitialModule(XML_WIFI);
                                                    return -2;
                                                }
                                                
                                                break;
                                            case 1:
                                                SysProfileList = null;
                                                if (SysDescribe.Encryped)
                                                    SysProfileList = (ScuProfileList)XMLSerializerHelper.DecryptAndDeserialize(typeof(ScuProfileList), path);
                                                else
                                                    SysProfileList = (ScuProfileList)XMLSerializerHelper.OnlyDeserialize(typeof(ScuProfileList), path);
                                        
                                                if (SysProfileList == null)
                                                {
                                                    InitialModule(XML_WIFI);
                                                    return -2;
                                                }
                                                
                                                break;
                                            case 2:
                                                SysWiFiConfig = null;
                                                if (SysDescribe.Encryped)
                                                    SysWiFiConfig = (WiFiConfigList)XMLSerializerHelper.DecryptAndDeserialize(typeof(WiFiConfigList), path);
                                                else
                                                    SysWiFiConfig = (WiFiConfigList)XMLSerializerHelper.OnlyDeserialize(typeof(WiFiConfigList), path);
                                        
                                                if (SysWiFiConfig == null)
                                                {
                                                    InitialModule(XML_WIFI);
                                                    return -2;
                                                }
                                                
                                                break;
                                        }
                                        break;
                case XML_WIRELESS:      SysWireless = null; 
                                        if (SysDescribe.Encryped)
                                            SysWireless = (Wireless)XMLSerializerHelper.DecryptAndDeserialize(typeof(Wireless), path);
                                        else
                                            SysWireless = (Wireless)XMLSerializerHelper.OnlyDeserialize(typeof(Wireless), path);
                                        
                                        if (SysWireless == null)
                                        {
                                            InitialModule(XML_WIRELESS);
                                            return -2;
                                        }

                                        break;
                case XML_NETWORK:       SysTcpipList = null; 
                                        if (SysDescribe.Encryped)
                                            SysTcpipList = (NetworkList)XMLSerializerHelper.DecryptAndDeserialize(typeof(NetworkList), path);
                                        else
                                            SysTcpipList = (NetworkList)XMLSerializerHelper.OnlyDeserialize(typeof(NetworkList), path);
                                        
                                        if (SysTcpipList == null)
                                        {
                                            InitialModule(XML_NETWORK);
                                            return -2;
                                        }

                                        break;
                case XML_TRANSFER:      SysTransfer = null; 
                                        if (SysDescribe.Encryped)
                                            SysTransfer = (TransferList)XMLSerializerHelper.DecryptAndDeserialize(typeof(TransferList), path);
                                        else
                                            SysTransfer = (TransferList)XMLSerializerHelper.OnlyDeserialize(typeof(TransferList), path);
                                        
                                        if (SysTransfer == null)
                                        {
                                            InitialModule(XML_TRANSFER);
                                            return -2;
                                        }
                                        break;
                case XML_TERMINAL:
                                        SysTerminal = null; SysTerminal = (TerminalEmulationSetting)JSONSerializerHelper.OnlyDeserialize(typeof(TerminalEmulationSetting), path);
                                        if (SysTerminal == null)
                                        {
                                            InitialModule(XML_TERMINAL);
                                            return -2;
                                        }

                                        // The SSH dictionary is rebuilt from the file's keys.
                                        // Dictionary.Add throws on a repeated Name, so key names
                                        // in this file must be unique; the device read in
                                        // ReadXmlFile2 skips repeats instead.
                                        SSHBase.Clear();
                                        if (SysTerminal.Common != null)
                                        {
                                            if (SysTerminal.Common.Ssh_Keys != null)
                                            {
                                                foreach (KeyElem e in SysTerminal.Common.Ssh_Keys)
                                                {
                                                    SSHBase.Add(e.Name, e);
                                                }
                                            }
                                        }

                                        break;
                case XML_APPLOCK_APPLICATIONS: 
                                        SysAppLockProgram = null;
                                        SysAppLockProgram = (ProgramContainer2)XMLSerializerHelper.OnlyDeserialize(typeof(ProgramContainer2), path);
                                        if (SysAppLockProgram == null)
                                        {
                                            InitialModule(XML_APPLOCK_APPLICATIONS);
                                            return -2;
                                        }

                                        break;

                case XML_APPLOCK_BUTTONLOCK:
                                        SysAppLockSetting = null;
                                        SysAppLockSetting = (ButtonLockSettingXml)XMLSerializerHelper.OnlyDeserialize(typeof(ButtonLockSettingXml), path);
                                        if (SysAppLockSetting == null)
                                        {
                                            InitialModule(XML_APPLOCK_BUTTONLOCK);
                                            return -2;
                                        }

                                        break;
                case XML_APPLOCK_OPTION:
                                        SysAppLockOption = null;
                                        SysAppLockOption = (AppLockOptionXml)XMLSerializerHelper.OnlyDeserialize(typeof(AppLockOptionXml), path);
                                        if (SysAppLockOption == null)
                                        {
                                            InitialModule(XML_APPLOCK_OPTION);
                                            return -2;
                                        }

                                        break;

                case XML_APPLOCK_LANGUAGE:
                                        AppLockLang = null;
                                        AppLockLang = (LangItemList)XMLSerializerHelper.OnlyDeserialize(typeof(LangItemList), path);
                                        // A null language list falls back to the single default
                                        // entry, and the method still returns 0.
                                        if (AppLockLang == null)
                                        {
                                            InitialModule(XML_APPLOCK_LANGUAGE);
                                        }
                                        break;

                case XML_INFO_LIST:
                                        RunAppList = null;
                                        RunAppList = (CYVATRAFileList)XMLSerializerHelper.OnlyDeserialize(typeof(CYVATRAFileList), path);
                                        // Falls back to an empty list instead of calling
                                        // InitialModule, and still returns 0.
                                        if (RunAppList == null)
                                        {
                                            RunAppList = new CYVATRAFileList();
                                        }
                                        break;

                case XML_ICON_LIST:
                                        LockAppList = null;
                                        LockAppList = (IconContainer)XMLSerializerHelper.OnlyDeserialize(typeof(IconContainer), path);
                                        if (LockAppList == null)
                                        {
                                            LockAppList = new IconContainer();
                                        }
                                        break;

                case XML_WAVE_LIST:
                                        // Cleared before the parse, so an unreadable Wav.xml
                                        // leaves the list empty. When a Remote path repeats, the
                                        // first entry is kept.
                                        WavBase.Clear();
                                        WavList list = (WavList)XMLSerializerHelper.OnlyDeserialize(typeof(WavList), path);
                                        if (list != null)
                                        {
                                            foreach (WavInfo w in list)
                                            {
                                                if (!WavBase.ContainsKey(w.Remote))
                                                    WavBase.Add(w.Remote, w);
                                            }
                                        }
                                        break;

                case XML_SETTING:
                                        SysDeviceSettings = null;
                                        if (SysDescribe.Encryped)
                                            SysDeviceSettings = (SystemSetting)XMLSerializerHelper.DecryptAndDeserialize(typeof(SystemSetting), path);
                                        else
                                            SysDeviceSettings = (SystemSetting)XMLSerializerHelper.OnlyDeserialize(typeof(SystemSetting), path);
                                        // Falls back to defaults, which need ModelID and
                                        // DeviceOSType, and still returns 0.
                                        if (SysDeviceSettings == null)
                                        {
                                            InitialModule(XML_SETTING);
                                        }
                                        break;

                case XML_RESERVOIR:
                                        // Empties the old list object before the field is
                                        // reassigned, so a caller still holding the earlier
                                        // GetTotalRecord result sees no stale records.
                                        Reservoir.Clear();
                                        // A JSON read that fails leaves an empty record list.
                                        Reservoir = (CyvatraFileRecordList)JSONSerializerHelper.OnlyDeserialize(typeof(CyvatraFileRecordList), path);
                                        if (Reservoir == null)
                                            Reservoir = new CyvatraFileRecordList();
                                        break;
            }

            return 0;
        }

        /// <summary>
        /// Reads one file copied from the device at path into the matching field and reports
        /// whether it parsed. Nothing here is decrypted, and an empty path returns false at once.
        /// Indexes without a case, such as installation, cellular, network or transfer, return
        /// false. The language and icon cases write AppLockLang and LockAppList, the same fields
        /// the project uses.
        /// </summary>
        public bool ReadXmlFile2(int index, String path)
        {
            if (string.IsNullOrEmpty(path))
                return false;

            // Only the file name is used, not ClassifyFolder, so device files must sit directly
            // under path. An index without a database entry gives a null name and a path ending in
            // a backslash.
            String WholeRoute = path + @"\" + GetFilename(index);
            int select = (int)index;
            switch (select)
            {
                case XML_DESCRIPTION:
                                    // The device Description goes into SyncDescribe, so reading it
                                    // never changes the project's model, Wi-Fi type or encryption
                                    // flag.
                                    SyncDescribe = (Description)XMLSerializerHelper.OnlyDeserialize(typeof(Description), WholeRoute);
                                    if (SyncDescribe == null)
                                        return false;
                                    
                                    return true;

                case XML_BUTTON:    
                                    SyncButtonList = (ButtonSetting)XMLSerializerHelper.OnlyDeserialize(typeof(ButtonSetting), WholeRoute);
                                    if (SyncButtonList == null)
                                        return false;

                                    return true;

                case XML_BARCODE:   
                                    SyncBarcode = (ReaderDefinition)XMLSerializerHelper.OnlyDeserialize(typeof(ReaderDefinition), WholeRoute);
                                    if (SyncBarcode == null)
                                        return false;

                                    return true;

                case XML_COMPORT:   
                                    SyncComport = (ComMapping)XMLSerializerHelper.OnlyDeserialize(typeof(ComMapping), WholeRoute);
                                    if (SyncComport == null)
                                        return false;

                                    return true;

                case XML_RFID:
                                    SyncRFID = (RfidDefinition)XMLSerializerHelper.OnlyDeserialize(typeof(RfidDefinition), WholeRoute);
                                    if (SyncRFID == null)
                                        return false;

                                    return true;

                case XML_WIFI:
                                    // The device Wi-Fi file is always parsed as ScuProfileList,
                                    // whatever WiFiType the project uses.
                                    SyncProfileList = (ScuProfileList)XMLSerializerHelper.OnlyDeserialize(typeof(ScuProfileList), WholeRoute);
                                    if (SyncProfileList == null)
                                        return false;

                                    return true;

                case XML_WIRELESS:
                                    SyncWireless = (Wireless)XMLSerializerHelper.OnlyDeserialize(typeof(Wireless), WholeRoute);
                                    if (SyncWireless == null)
                                        return false;

                                    return true;

                case XML_APPLOCK_APPLICATIONS:
                                    SyncAppLockProgram = (ProgramContainer2)XMLSerializerHelper.OnlyDeserialize(typeof(ProgramContainer2), WholeRoute);
                                    if (SyncAppLockProgram == null)
                                        return false;

                                    return true;

                case XML_APPLOCK_BUTTONLOCK:
                                    SyncAppLockSetting = (ButtonLockSettingXml)XMLSerializerHelper.OnlyDeserialize(typeof(ButtonLockSettingXml), WholeRoute);
                                    if (SyncAppLockSetting == null)
                                        return false;

                                    return true;

                case XML_APPLOCK_OPTION:
                                    SyncAppLockOption = (AppLockOptionXml)XMLSerializerHelper.OnlyDeserialize(typeof(AppLockOptionXml), WholeRoute);
                                    if (SyncAppLockOption == null)
                                        return false;

                                    return true;

                case XML_APPLOCK_LANGUAGE:
                                    AppLockLang = (LangItemList)XMLSerializerHelper.OnlyDeserialize(typeof(LangItemList), WholeRoute);
                                    if (AppLockLang == null)
                                        return false;

                                    return true;
                case XML_TERMINAL:
                                    SyncTerminal = (TerminalEmulationSetting)JSONSerializerHelper.OnlyDeserialize(typeof(TerminalEmulationSetting), WholeRoute);
                                    if (SyncTerminal == null)
                                        return false;

                                    // The device's SSH keys replace the project's keys in SSHBase,
                                    // and a repeated name keeps the first key. CreateBackupData
                                    // can save the project's keys beforehand, and
                                    // RestoreBackupData puts them back.
                                    SSHBase.Clear();
                                    if (SyncTerminal.Common != null)
                                    {
                                        if (SyncTerminal.Common.Ssh_Keys != null)
                                        {
                                            foreach (KeyElem e in SyncTerminal.Common.Ssh_Keys)
                                            {
                                                if (!SSHBase.ContainsKey(e.Name))
                                                    SSHBase.Add(e.Name, e);
                                            }
                                        }
                                    }

                                    return true;
                case XML_WAVE_LIST:

                                    // The device's wave list is parsed as a TransferList under the
                                    // Wav.xml name. Each transfer becomes a WavInfo keyed by its
                                    // device file name, with Name taken from the last path part
                                    // and Number set to 1. WavBase is cleared only when the parse
                                    // succeeds, so a failed read keeps the current list.
                                    TransferList list = (TransferList)XMLSerializerHelper.OnlyDeserialize(typeof(TransferList), WholeRoute);
                                    if (list != null)
                                    {
                                        WavBase.Clear();
                                        foreach (Transfer t in list)
                                        {
                                            if (!WavBase.ContainsKey(t.Filename))
                                            {
                                                WavInfo wav = new WavInfo();
                                                wav.Name = Path.GetFileName(t.Filename);
                                                wav.Remote = t.Filename;
                                                wav.Number = 1;
                                                WavBase.Add(t.Filename, wav);
                                            }
                                        }

                                        return true;
                                    }

                                    return false;

                case XML_ICON_LIST:
                                    LockAppList = (IconContainer)XMLSerializerHelper.OnlyDeserialize(typeof(IconContainer), WholeRoute);
                                    if (LockAppList == null)
                                        return false;

                                    return true;

                case XML_SETTING:
                                    SyncDeviceSettings = (SystemSetting)XMLSerializerHelper.OnlyDeserialize(typeof(SystemSetting), WholeRoute);
                                    if (SyncDeviceSettings == null)
                                        return false;

                                    return true;

                default:            return false;
            }
        }

        /// <summary>
        /// Saves one project object under info.SourcePath, using the same name and subfolder rules
        /// as ReadSettingFile. It reads SysDescribe.Encryped, so SysDescribe must be set. Unknown
        /// indexes return silently.
        /// </summary>
        public void WriteXmlFile(int index, CopyInfo info)
        {
            String completePath = string.Empty;
            if (database.ContainsKey(index))
            {
                XmlInfo tmp = database[index];
                if(string.IsNullOrEmpty(tmp.ClassifyFolder))
                {
                    completePath = Path.Combine(info.SourcePath, tmp.Name);
                }
                else
                {
                    completePath = string.Format(@"{0}{1}\{2}", info.SourcePath, tmp.ClassifyFolder, tmp.Name); 
                }
            }
            else
            {
                return;
            }

            int select = (int)index;
            switch (select)
            {
                // Description is always written in plain form, even for an encrypted project,
                // which lets ReadSettingFile learn the Encryped flag before it decrypts anything
                // else.
                case XML_DESCRIPTION: 
                                XMLSerializerHelper.OnlySerialize(SysDescribe, completePath);
                                break;

                case XML_INSTALLATION:
                                if (SysDescribe.Encryped)
                                    XMLSerializerHelper.EncryptAndSerialize(SysInstallation, completePath);
                                else
                                    XMLSerializerHelper.OnlySerialize(SysInstallation, completePath);
                                
                                break;
                                
                case XML_AUTORUN:
                                if (SysDescribe.Encryped)
                                    XMLSerializerHelper.EncryptAndSerialize(SysAutoRun, completePath);
                                else
                                    XMLSerializerHelper.OnlySerialize(SysAutoRun, completePath);
                                
                                break;
                case XML_BUTTON:
                                if (SysDescribe.Encryped)
                                    XMLSerializerHelper.EncryptAndSerialize(SysButtonList, completePath);
                                else
                                    XMLSerializerHelper.OnlySerialize(SysButtonList, completePath);
                                
                                break;
                                
                case XML_BARCODE:
                                if (SysDescribe.Encryped)
                                    XMLSerializerHelper.EncryptAndSerialize(SysBarcode, completePath);
                                else
                                    XMLSerializerHelper.OnlySerialize(SysBarcode, completePath);
                                
                                break;
                                
                case XML_COMPORT:
                                if (SysDescribe.Encryped)
                                    XMLSerializerHelper.EncryptAndSerialize(SysCom, completePath);
                                else
                                    XMLSerializerHelper.OnlySerialize(SysCom, completePath);

                                break;
                                
                case XML_CELLULAR:
                                if (SysDescribe.Encryped)
                                    XMLSerializerHelper.EncryptAndSerialize(SysCellularData, completePath);
                                else
                                    XMLSerializerHelper.OnlySerialize(SysCellularData, completePath);

                                break;
                case XML_RFID:
                                if (SysDescribe.Encryped)
                                    XMLSerializerHelper.EncryptAndSerialize(SysRFID, completePath);
                                else
                                    XMLSerializerHelper.OnlySerialize(SysRFID, completePath);
                                
                                break;
                case XML_WIFI:
                                switch (SysDescribe.WiFiType)
                                {
                                    case 0:
                                        if (SysDescribe.Encryped)
                                            XMLSerializerHelper.EncryptAndSerialize(SysConfigList, completePath);
                                        else
                                            XMLSerializerHelper.OnlySerialize(SysConfigList, completePath);
                                        
                                        break;
                                    case 1:
                                        if (SysDescribe.Encryped)
                                            XMLSerializerHelper.EncryptAndSerialize(SysProfileList, completePath);
                                        else 
                                            XMLSerializerHelper.OnlySerialize(SysProfileList, completePath);
                                        
                                        break;
                                    case 2:
                                        if (SysDescribe.Encryped)
                                            XMLSerializerHelper.EncryptAndSerialize(SysWiFiConfig, completePath);
                                        else 
                                            XMLSerializerHelper.OnlySerialize(SysWiFiConfig, completePath);
                                        
                                        break;
                                }
                                break;
                case XML_WIRELESS:
                                if (SysDescribe.Encryped)
                                    XMLSerializerHelper.EncryptAndSerialize(SysWireless, completePath);
                                else
                                    XMLSerializerHelper.OnlySerialize(SysWireless, completePath);

                                break;
                case XML_NETWORK:
                                if (SysDescribe.Encryped)
                                    XMLSerializerHelper.EncryptAndSerialize(SysTcpipList, completePath);
                                else
                                    XMLSerializerHelper.OnlySerialize(SysTcpipList, completePath);
                                
                                break;
                case XML_TRANSFER:
                                if (SysDescribe.Encryped)
                                    XMLSerializerHelper.EncryptAndSerialize(SysTransfer, completePath);
                                else
                                    XMLSerializerHelper.OnlySerialize(SysTransfer, completePath);

                                break;
                // The AppLock files and the language list are saved unencrypted, matching how
                // ReadSettingFile reads them.
                case XML_APPLOCK_APPLICATIONS:
                                XMLSerializerHelper.OnlySerialize(SysAppLockProgram, completePath);
                                break;
                case XML_APPLOCK_BUTTONLOCK:
                                XMLSerializerHelper.OnlySerialize(SysAppLockSetting, completePath);
                                break;
                case XML_APPLOCK_OPTION:
                                XMLSerializerHelper.OnlySerialize(SysAppLockOption, completePath);
                                break;
                case XML_APPLOCK_LANGUAGE:
                                XMLSerializerHelper.OnlySerialize(AppLockLang, completePath);
                                break;
                case XML_TERMINAL:
                                try
                                {
                                    // SSHBase is the edited copy, so it replaces Ssh_Keys before
                                    // saving. If that step throws, the message goes to
                                    // info.LogFile and the file is still written.
                                    SysTerminal.Common.Ssh_Keys = null;
                                    SysTerminal.Common.Ssh_Keys = SSHBase.Select(z => z.Value).ToArray();
                                }
                                catch (Exception e)
                                {
                                    Logger.WriteToLogFile(info.LogFile, string.Format(@"[ToArray error] {0}", e.Message));
                                }
                                JSONSerializerHelper.OnlySerialize(SysTerminal, completePath);
                                break;
                // ReadSettingFile reads these two lists, but this method writes nothing for them.
                case XML_INFO_LIST: break;
                case XML_ICON_LIST: break;
                case XML_WAVE_LIST: 
                                // Wav.xml sits in the TE subfolder, which is created when missing.
                                // Each WavBase value becomes one list entry.
                                String directoryName = Path.GetDirectoryName(completePath);

                                if (!Directory.Exists(directoryName))
                                {
                                    Directory.CreateDirectory(directoryName);
                                }

                                WavList list = new WavList();
                                foreach (string key in WavBase.Keys)
                                {
                                    list.Add(WavBase[key]);
                                }
                                XMLSerializerHelper.OnlySerialize(list, completePath);
                                list = null;
                                break;
                case XML_SETTING:
                                if (SysDescribe.Encryped)
                                    XMLSerializerHelper.EncryptAndSerialize(SysDeviceSettings, completePath);
                                else
                                    XMLSerializerHelper.OnlySerialize(SysDeviceSettings, completePath);
                                break;
                case XML_RESERVOIR:
                                // The reservoir is saved as JSON and is never encrypted.
                                JSONSerializerHelper.OnlySerialize(Reservoir, completePath);
                                break;
            }
        }

        /// <summary>
        /// Returns the database file name for an index, or null when the index has no entry.
        /// </summary>
        public string GetFilename(int index)
        {
            if(database.ContainsKey(index))
            {
                XmlInfo tmp = database[index];
                return tmp.Name;
            }

            return null;
        }

        /// <summary>
        /// Compares the device reader in SyncDescribe with the project reader, so both descriptions
        /// must be loaded. Project readers 1 and 2 accept device readers 1, 2, 12 and 13. Project
        /// readers 3, 4 and 7 to 11 need the identical value, and every other project reader is
        /// rejected. For example, project 2 with device 13 returns true, but project 13 with device
        /// 13 returns false.
        /// </summary>
        public bool CheckReaderCompatible(string LogFile)
        {
            Logger.WriteToLogFile(LogFile, string.Format(@"[Device Reader] {0} [Project Reader] {1}", SyncDescribe.ReaderID, SysDescribe.ReaderID));

            switch (SysDescribe.ReaderID)
            {
                case 1:
                case 2: if (SyncDescribe.ReaderID == 1 || SyncDescribe.ReaderID == 2 || 
                            SyncDescribe.ReaderID == 12|| SyncDescribe.ReaderID == 13) return true; 
                    return false;

                case 3: if (SyncDescribe.ReaderID == 3) return true; 
                    return false;

                case 4: if (SyncDescribe.ReaderID == 4 ) return true; 
                    return false;

                case 7: if (SyncDescribe.ReaderID == 7 ) return true; 
                    return false;

                case 8: if (SyncDescribe.ReaderID == 8 ) return true; 
                    return false;

                case 9: if (SyncDescribe.ReaderID == 9 ) return true; 
                    return false;

                case 10: if (SyncDescribe.ReaderID == 10) return true; 
                    return false;

                case 11: if (SyncDescribe.ReaderID == 11) return true; 
                    return false;

                default: 
                    return false;
            }
        }

        /// <summary>
        /// Compatible only when the device and project KeypadType are equal. Both values are logged
        /// first, so a mismatch shows in the log.
        /// </summary>
        public bool CheckButtonAssignmentCompatible(string LogFile)
        {
            Logger.WriteToLogFile(LogFile, string.Format(@"[Device Button] {0} [Project Button] {1}", SyncDescribe.KeypadType, SysDescribe.KeypadType));
            if (SyncDescribe.KeypadType == SysDescribe.KeypadType)
                return true;

            return false;
        }

        /// <summary>
        /// A type of -1 compares the device Wi-Fi type with the project's own WiFiType. Any other
        /// value is compared with the device type directly. Either way, both values are logged
        /// before the comparison.
        /// </summary>
        public bool CheckWiFiCompatible(int type, string LogFile)
        {
            if (type != -1)
            {
                Logger.WriteToLogFile(LogFile, string.Format(@"[Device Wi-Fi] {0} [Project Wi-Fi] {1}", SyncDescribe.WiFiType, type));
                if (SyncDescribe.WiFiType == type)
                    return true;

                return false;
            }
            else
            {
                Logger.WriteToLogFile(LogFile, string.Format(@"[Device Wi-Fi] {0} [Project Wi-Fi] {1}", SyncDescribe.WiFiType, SysDescribe.WiFiType));
                if (SyncDescribe.WiFiType == SysDescribe.WiFiType)
                    return true;

                return false; 
            }
        }

        /// <summary>
        /// Packs four version parts into one comparable integer. For example, Weighting(1, 0, 1, 8)
        /// = 1000000 + 0 + 100 + 8 = 1000108, which is greater than Weighting(0, 0, 4, 8) = 408.
        /// The ordering holds only while the last three parts stay below 100, and the first part
        /// must stay below 2147 to avoid int overflow.
        /// </summary>
        private int Weighting(int a, int b, int c, int d)
        {
            return ((a * 1000000) + (b * 10000) + (c * 100) + d);
        }

        /// <summary>
        /// Makes sure the device has a client package at least as new as the one shipped with this
        /// tool. Returns NONE once checked for this project, MDSCLIENT_MUST_UPDATE after copying
        /// and starting an install, MDSCLIENT_CAB_LOST when the package is absent beside the
        /// executable, and MDSCLIENT_COPY_FAIL when the device DLL cannot be read back or the
        /// package cannot be copied to a device that lacks the client.
        /// </summary>
        public CYVATRAErr CheckCYVATRAClientVersion(ref ConnectManager manager, CopyInfo info)
        {
            // CheckFlag is set after a successful check or install and cleared only by Release or
            // the CheckCYVATRAClient setter, so the device is queried at most once per loaded project.
            if (CheckFlag) 
                return CYVATRAErr.NONE;

            if (SysPackage == null)
                LoadPackageInfo();

            bool installed = false;
            string SourceFile = string.Empty;
            string routeFolder = string.Empty;
            
            DeviceModel model = manager.GetDeviceModel();
            // Package files are looked up beside the running executable, in a subfolder named per
            // model.
            String RootPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            
            // With no client on the device, the package for the model (and, for CP55, the OS type)
            // is copied over and its install is started.
            if(!manager.CheckClientExist())
            {
                switch (model)
                {
                    case DeviceModel.TalvaVel_9200: 
                        SourceFile = FILE_9200;
                        routeFolder = @"\CPT9200\";
                        break;
                    case DeviceModel.TalvaVel_CP60:
                    case DeviceModel.TalvaVel_9700:
                        SourceFile = FILE_9700;
                        routeFolder = @"\CPT9700\";
                        break;
                    case DeviceModel.TalvaVel_CP55:
                        // For CP55 with an OS type other than 1 or 2, SourceFile stays empty and
                        // source is just a folder path. File.Exists reports false for a folder, so
                        // the result is MDSCLIENT_CAB_LOST; an unlisted model ends the same way.
                        if (info.DeviceOSType == 1)
                            SourceFile = FILE_55WM;
                        else if (info.DeviceOSType == 2)
                            SourceFile = FILE_55CE;

                        routeFolder = @"\CP55\";
                        break;
                }

                String source = RootPath + routeFolder + SourceFile;
                if (!File.Exists(source))
                    return CYVATRAErr.MDSCLIENT_CAB_LOST;

                // The package is copied to \USER_DATA\ on the device and installed from there.
                // InstallCab's result is not checked, and CheckFlag is set as soon as the copy
                // succeeds.
                String target = @"\USER_DATA\" + SourceFile;
                installed = manager.CopyFileToDevice(source, target);
                if (installed)
                {
                    Logger.WriteToLogFile(LogFile, string.Format(@"Install = {0}", SourceFile));
                    manager.InstallCab(target);
                    CheckFlag = true;
                    return CYVATRAErr.MDSCLIENT_MUST_UPDATE;
                }

                return CYVATRAErr.MDSCLIENT_COPY_FAIL;
            }
            else
            {
                // The client is present, so its DLL is copied from the device into the server
                // folder for code 1005, where its file version can be read locally.
                String DLL = GetFolderLocation(1005, false) + @"\CYVATRAClient.DLL";
                bool result = manager.CopyFileFromDevice(DLL, @"\windows\CYVATRAClient.DLL");

                if (!result)
                    return CYVATRAErr.MDSCLIENT_COPY_FAIL;

                // FileVersionInfo reads the version resource of the copied DLL on this PC.
                FileVersionInfo vServer = FileVersionInfo.GetVersionInfo(DLL);
                Logger.WriteToLogFile(LogFile, string.Format(@"[{0}] Version number = {1}", vServer.FileDescription, vServer.FileVersion));

                int tmpServer = 0, tmpDevice = 0;
                if(vServer.FileVersion != null)
                {
                    char[] tmpSpliter = {'_', '.'};
                    string[] vFile = vServer.FileVersion.Split(tmpSpliter);
                    tmpServer = Weighting(Convert.ToInt32(vFile[0]), Convert.ToInt32(vFile[1]), Convert.ToInt32(vFile[2]), Convert.ToInt32(vFile[3]));
                }
                else
                {
                    tmpServer = 0;
                }
                
                // tmpDevice holds the version of the package shipped with this tool, written out
                // from the FILE_ names. A CP55 with an OS type other than 1 or 2 leaves it at 0,
                // so any device version passes.
                switch (model)
                {
                    case DeviceModel.TalvaVel_9200:
                        SourceFile = FILE_9200; 
                        routeFolder = @"\CPT9200\"; 
                        tmpDevice =  Weighting(0, 0, 1, 9);
                        break;

                    case DeviceModel.TalvaVel_CP60:
                    case DeviceModel.TalvaVel_9700:
                        SourceFile = FILE_9700; 
                        routeFolder = @"\CPT9700\"; 
                        tmpDevice =  Weighting(1, 0, 1, 8);
                        break;

                    case DeviceModel.TalvaVel_CP55:
                        if (info.DeviceOSType == 1)
                        {
                            SourceFile = FILE_55WM;
                            tmpDevice =  Weighting(1, 0, 3, 2);
                        }
                        else if (info.DeviceOSType == 2)
                        {
                            SourceFile = FILE_55CE;
                            tmpDevice =  Weighting(0, 0, 4, 8);
                        }

                        routeFolder = @"\CP55\"; 

                        break;
                }
            
                // A device client at least as new as the shipped one is accepted and remembered
                // for this project.
                if(tmpServer >= tmpDevice)
                {
                    CheckFlag = true;
                    return CYVATRAErr.NONE;
                }

                String source = RootPath + routeFolder + SourceFile;
                if (!File.Exists(source))
                    return CYVATRAErr.MDSCLIENT_CAB_LOST;

                String target = @"\USER_DATA\" + SourceFile;
                // If the copy fails here, execution falls through to NONE with CheckFlag still
                // false, so the next call tries again.
                installed = manager.CopyFileToDevice(source, target);
                if (installed)
                {
                    Logger.WriteToLogFile(LogFile, string.Format(@"Install = {0}", SourceFile));
                    manager.InstallCab(target);
                    CheckFlag = true;
                    return CYVATRAErr.MDSCLIENT_MUST_UPDATE;
                }
            }

            return CYVATRAErr.NONE;
        }

        /// <summary>
        /// Takes a snapshot of the SSH keys and reservoir records. The keys are moved into
        /// SSHBackup and SSHBase is emptied, while the records are added through Clone and
        /// Reservoir itself stays as it is. Each part is saved only when no snapshot exists yet and
        /// there is something to save. Errors are logged, not thrown.
        /// </summary>
        public void CreateBackupData()
        { 
            if (SSHBackup == null && SSHBase.Count != 0)
            {
                try
                {
                    SSHBackup = SSHBase.Select(z => z.Value).ToArray();
                    SSHBase.Clear();

                    Logger.WriteToLogFile(LogFile, @"Backup SSH Data");
                }
                catch (Exception e)
                {
                    Logger.WriteToLogFile(LogFile, @"[SSHBackup] " + e.Message);
                }
            }

            if (ReservoirBackup == null && Reservoir.Count != 0)
            {
                ReservoirBackup = new CyvatraFileRecordList();
                try
                {
                    Reservoir.ForEach(i => { ReservoirBackup.Add(i.Clone()); });

                    Logger.WriteToLogFile(LogFile, @"Backup Reservoir Data");
                }
                catch (Exception e)
                {
                    Logger.WriteToLogFile(LogFile, @"[ReservoirBackup] " + e.Message);
                }
            }
        }

        /// <summary>
        /// Discards both snapshots without touching the live data, so the current SSH keys and
        /// reservoir stay as they are.
        /// </summary>
        public void ReleaseBackupData()
        {
            SSHBackup = null;
            ReservoirBackup = null;
            Logger.WriteToLogFile(LogFile, @"Release Backup Data");
        }

        /// <summary>
        /// Puts the snapshots back: SSHBase is rebuilt from SSHBackup, and Reservoir is refilled
        /// from clones of ReservoirBackup. Each snapshot is then dropped, so a second call restores
        /// nothing. A part without a snapshot keeps its live data.
        /// </summary>
        public void RestoreBackupData()
        { 
            if (SSHBackup != null)
            {
                SSHBase.Clear();
                foreach (KeyElem k in SSHBackup)
                {
                    SSHBase.Add(k.Name, k);
                }

                SSHBackup = null;

                Logger.WriteToLogFile(LogFile, @"Restore SSH Data");
            }

            if (ReservoirBackup != null)
            {
                Reservoir.Clear();
                ReservoirBackup.ForEach(i => { Reservoir.Add(i.Clone()); });

                ReservoirBackup = null;

                Logger.WriteToLogFile(LogFile, @"Restore Reservoir Data");
            }
        }

        /// <summary>
        /// Records tagged FROM_INSTALL or FROM_INPUT are removed, and FROM_DEVICE records stay but
        /// are unselected. Walking from the end keeps the indexes of the records not yet visited
        /// valid while items are removed.
        /// </summary>
        public void ResetFileRecord()
        {
            for (int i = Reservoir.Count - 1; i >= 0; i--)
            {
                CyvatraFileRecord tmp = Reservoir[i];
                switch (tmp.CurrentID)
                {
                    case RecordSourceId.FROM_INSTALL:
                    case RecordSourceId.FROM_INPUT: Reservoir.Remove(tmp); break;
                    case RecordSourceId.FROM_DEVICE: tmp.Selected = false; break;
                }
            }
        }

        /// <summary>
        /// Merges three sources into Reservoir in a fixed order: installation files (FROM_INSTALL),
        /// then device programs from RunAppList (FROM_DEVICE), then auto-run entries. Each auto-run
        /// entry selects the first record with the same file name and overwrites its LocalPath and
        /// Number; if none matches, it becomes a new selected FROM_INPUT record. All three source
        /// lists must be non-null.
        /// </summary>
        private void BuildFileRecord()
        {
            foreach(Installation obj in SysInstallation)
            {
                CyvatraFileRecord rec = new CyvatraFileRecord();
                rec.Filename = obj.Filename;
                rec.FilePath = obj.FilePath;
                rec.LocalPath = obj.LocalPath;
                rec.Selected = false;
                rec.CurrentID = RecordSourceId.FROM_INSTALL;
                Reservoir.Add(rec);
            }

            foreach (CYVATRAFileInfo obj in RunAppList)
            {
                CyvatraFileRecord rec = new CyvatraFileRecord();
                rec.Filename = obj.Name;
                rec.IconPath = obj.PCLocation;
                rec.LocalPath = obj.DeviceLocation;
                rec.Selected = false;
                rec.CurrentID = RecordSourceId.FROM_DEVICE;
                Reservoir.Add(rec);
            }

            foreach (Operation obj in SysAutoRun.FileList)
            {
                bool isFound = false;
                foreach(CyvatraFileRecord rec in Reservoir)
                {
                    // String.Compare here is case-sensitive, so app.exe and App.exe count as
                    // different files and the second one gets its own FROM_INPUT record.
                    // Installation records come first, so a name found in both sources marks the
                    // installation record.
                    if (String.Compare(obj.Filename, rec.Filename) == 0)
                    {
                        rec.Selected = true;
                        rec.LocalPath = obj.FilePath;
                        rec.Number = obj.Number;
                        isFound = true;
                        break;
                    }
                }

                if (!isFound)
                {
                    CyvatraFileRecord rec = new CyvatraFileRecord();
                    rec.Filename = obj.Filename;
                    rec.LocalPath = obj.FilePath;
                    rec.Selected = true;
                    rec.CurrentID = RecordSourceId.FROM_INPUT;
                    Reservoir.Add(rec);
                }
            }

        }

        /// <summary>
        /// Picks the button-assignment hub for the current ModelID and KeypadType. The 9200 model
        /// always uses Keypad22. CP55 uses Keypad22 for KeypadType 0 and Keypad23 otherwise, while
        /// CP60 and any unlisted model use Keypad22 for KeypadType 1 and Keypad23 otherwise. The
        /// 9700 model maps KeypadType 4 to Keypad26, 5 to Keypad27 and anything else to Keypad25.
        /// </summary>
        public IButtonAssignamentHub GetButtonInstance()
        {
            IButtonAssignamentHub control = null;

            switch (ModelID)
            {
                case DeviceModel.TalvaVel_9200:
                    control = ButtonAssignamentFactory.NewInstanceForPC(ETalvavelProductID._9200, EKeypadType.Keypad22);
                    break;

                case DeviceModel.TalvaVel_CP55:
                    if (SysDescribe.KeypadType == 0)
                        control = ButtonAssignamentFactory.NewInstanceForPC(ETalvavelProductID._9500, EKeypadType.Keypad22);
                    else
                        control = ButtonAssignamentFactory.NewInstanceForPC(ETalvavelProductID._9500, EKeypadType.Keypad23);

                    break;

                case DeviceModel.TalvaVel_CP60:
                default:
                    if (SysDescribe.KeypadType == 1)
                        control = ButtonAssignamentFactory.NewInstanceForPC(ETalvavelProductID._8000, EKeypadType.Keypad22);
                    else
                        control = ButtonAssignamentFactory.NewInstanceForPC(ETalvavelProductID._8000, EKeypadType.Keypad23);

                    break;

                case DeviceModel.TalvaVel_9700:
                    switch(SysDescribe.KeypadType)
                    { 
                        case 3:
                        default: control = ButtonAssignamentFactory.NewInstanceForPC(ETalvavelProductID._9700_PEN, EKeypadType.Keypad25); break;
                        case 4: control = ButtonAssignamentFactory.NewInstanceForPC(ETalvavelProductID._9700_PEN, EKeypadType.Keypad26); break;
                        case 5: control = ButtonAssignamentFactory.NewInstanceForPC(ETalvavelProductID._9700_PEN, EKeypadType.Keypad27); break;
                    }
                    break;

            }

            return control;
        }

        /// <summary>
        /// Re-applies the project's KeypadType to all five terminal key-mapping sets, for every
        /// model. This differs from InitialModule(XML_TERMINAL), which uses mapping 3 outside the
        /// 9700 model. SysTerminal must hold at least five entries, as InitialModule creates them.
        /// </summary>
        public void ChangeTEKeyMapping()
        {
            SysTerminal._tesettingRoot[0].LoadKeyMapping(SysDescribe.KeypadType);
            SysTerminal._tesettingRoot[1].LoadKeyMapping(SysDescribe.KeypadType);
            SysTerminal._tesettingRoot[2].LoadKeyMapping(SysDescribe.KeypadType);
            SysTerminal._tesettingRoot[3].LoadKeyMapping(SysDescribe.KeypadType);
            SysTerminal._tesettingRoot[4].LoadKeyMapping(SysDescribe.KeypadType);

        }
    }
}
