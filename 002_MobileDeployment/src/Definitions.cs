using MobileDeployment.Helper.Route;

namespace MobileDeployment
{
    // Numbers the front end shares with Global (its folder ids and XML indices) and with the
    // device side: the values a project's Description.xml and group files hold (KeypadType,
    // ReaderID, DeviceOSType, WiFiType, Transfer Status, ButtonInfo KeyMode), as NewWindow writes
    // them and the device agent (021 RAPI_EXE) reads them.

    /// <summary>The two roots Global.SetRootFolder sets.</summary>
    public enum eFileLocationID
    {
        /// <summary>The PC-side work root (application data\CYVATRA): OS/partition/settings copies.</summary>
        EndDevice = ServerRoute.ROUTE_SERVER,
        /// <summary>The projects' root (Settings.StoredPath).</summary>
        Temporary = ProjectRoute.ROUTE_PROJECT
    }

    /// <summary>Local folders of the deploy jobs (Global.GetFolderLocation ids).</summary>
    public enum FileSystem
    {
        /// <summary>The open project's folder.</summary>
        Project = ProjectRoute.PROJECT_ROOT,
        /// <summary>Where the OS image is unpacked before it goes to the device or the card.</summary>
        Temporary = ServerRoute.SERVER_OS,
        /// <summary>Where the CP55/9200 OMAP image (.nb0) is unpacked: the same OS folder.</summary>
        Temporary9200 = ServerRoute.SERVER_OS,
        /// <summary>Where the hidden-partition package is unpacked.</summary>
        TemporaryHF = ServerRoute.SERVER_HP,
        /// <summary>The unpacked hidden-partition files that go to \CAB on the device.</summary>
        TemporaryCAB = ServerRoute.SERVER_HP,
        /// <summary>The device folder the settings files are uploaded into (\USER_DATA\CYVATRA\Settings).</summary>
        TemporaryUpload = MobileRoute.MOBILE_CYVATRA_SETTING
    }

    /// <summary>Folders of the send-logs and package jobs.</summary>
    public enum DeviceLocation
    {
        /// <summary>The collection folder the logs are gathered in and zipped from (the project's Report folder).</summary>
        Desktop = ProjectRoute.PROJECT_DEBUG,
        /// <summary>The open project's folder.</summary>
        LocalProgram = ProjectRoute.PROJECT_ROOT,
        /// <summary>The copies of the device's settings files (read back from the device).</summary>
        Sync = ServerRoute.SERVER_FILE
    }

    /// <summary>The folders the device's Description.xml is read through (passed as int).</summary>
    public static class SpecialDirPath
    {
        /// <summary>The local copy.</summary>
        public const int MyDocs = ServerRoute.SERVER_FILE;
        /// <summary>The device folder (\USER_DATA\CYVATRA\Settings).</summary>
        public const int System = MobileRoute.MOBILE_CYVATRA_SETTING;
    }

    public enum EnumLocation
    {
        /// <summary>The interface language files (InterfaceStrings_*.xaml).</summary>
        CYVATRA_APPLOCK = ServerRoute.SERVER_LANGUAGES
    }

    public enum EnumFile
    {
        DESCRIPTION = Global.XML_DESCRIPTION
    }

    /// <summary>What Global.InitialModule sets back to its defaults after Save As changes the project.</summary>
    public enum EnumModule
    {
        BUTTON_CONFIG = Global.XML_BUTTON,
        SCANNING_CONFIG = Global.XML_BARCODE,
        /// <summary>The device's program list (AppInfo.xml, with icons).</summary>
        PROGRAM_CONFIG = Global.XML_INFO_LIST,
        /// <summary>The AppLock icon list (icon.xml).</summary>
        APPLOCK_CONFIG = Global.XML_ICON_LIST
    }

    /// <summary>The settings files of a deployment (Global's XML indices).</summary>
    public static class DeployType
    {
        public const int DeployType_Main = Global.XML_DESCRIPTION;
        public const int Deploy_Installation = Global.XML_INSTALLATION;
        public const int Deploy_AutoRun = Global.XML_AUTORUN;
        public const int Deploy_ButtonAssignment = Global.XML_BUTTON;
        public const int Deploy_BarcodeReader = Global.XML_BARCODE;
        public const int Deploy_ComPort = Global.XML_COMPORT;
        public const int Deploy_CellularData = Global.XML_CELLULAR;
        public const int Deploy_RFIDReader = Global.XML_RFID;
        public const int Deploy_WiFiSetting = Global.XML_WIFI;
        public const int Deploy_Wireless = Global.XML_WIRELESS;
        public const int Deploy_Network = Global.XML_NETWORK;
        public const int Deploy_FileTransfer = Global.XML_TRANSFER;
        public const int Deploy_Setting = Global.XML_SETTING;
    }

    /// <summary>Transfer.Status: an ordinary file, or one of the system files FileTransfer carries.</summary>
    public enum TransferSysState
    {
        NORMAL = 0,
        TELENT,
        MM,
        REG,
        HARD_FLASH_DATA
    }

    /// <summary>Description.ReaderID: the reader module code the device reports (GetBcReaderType).</summary>
    public enum BarcodeReaderType
    {
        SE955_M104 = Global.MotoSE955,
        SE955_M204 = 2,
        SE4500 = Global.MotoSE4500,
        SE965_M100 = Global.MotoSE965,
        SE4400 = Global.MotoSE4507,
        NUriIScan_EmbeddedReader = Global.IntermecEX25,
        SE1524 = Global.MotoSE1524,
        SM1 = Global.TalvaVelSM1
    }

    /// <summary>Description.KeypadType as NewWindow sets it per model (99 = none); Scan is the 9700's
    /// scan-only keypad (its terminal-emulation keypad value).</summary>
    public enum KeypadType
    {
        /// <summary>CP55 alphanumeric (28 keys).</summary>
        Num28 = 0,
        /// <summary>CP60 / 9200 alphanumeric (23 keys).</summary>
        Num23 = 1,
        Numeric = 1,
        /// <summary>CP55 / CP60 QWERTY.</summary>
        Num48 = 2,
        /// <summary>9700 alphanumeric.</summary>
        Num39 = 3,
        /// <summary>9700 numeric with function keys.</summary>
        Num30 = 4,
        /// <summary>9700 terminal-emulation keypad.</summary>
        TE = 5,
        Scan = 5,
        None = 99
    }

    public enum CP55KeypadType
    {
        Numeric = 0,
        Qwerty = 2
    }

    /// <summary>The 9700 keypads, in NewWindow's order.</summary>
    public enum CP70KeypadType
    {
        Alphabetic_Numeric = 3,
        Alphabetic_TouchScreen = 4,
        Scan = 5
    }

    /// <summary>ButtonInfo.KeyMode: the key's normal or Fn layer.</summary>
    public enum KeyMode
    {
        NormalKey = 0,
        Funciotn1Key = 1
    }

    /// <summary>Description.DeviceOSType (1 = Windows Mobile, which takes ZeroConfig Wi-Fi on the CP55).</summary>
    public enum Device_OS
    {
        CE31_Others = 1
    }

    /// <summary>Description.WiFiType: the Wi-Fi configuration the project carries.</summary>
    public enum WiFiConfigType
    {
        /// <summary>ZeroConfigList.</summary>
        Microsoft = 0,
        /// <summary>ScuProfileList.</summary>
        Summit = 1,
        /// <summary>WiFiConfigList.</summary>
        Cisco = 2
    }
}

namespace MobileDeployment.SP
{
    public enum DeviceType
    {
        /// <summary>The keypad type of the terminal-emulation key labels (no project keypad sets it).</summary>
        CK40_WM = 6
    }
}

namespace MobileDeployment.ODIN
{
    public class ClientIni
    {
        /// <summary>ScuProfile.Encrytion, as the device agent reads and writes it (021 GetSettings.Groups.cs).</summary>
        public enum ModeIni
        {
            Encrytion_None = 0,
            Encrytion_TKIP = 1,
            Encrytion_CCMP = 2,
            Encrytion_WEP = 3,
            Encrytion_CKIP = 4
        }
    }
}
