/*
 * Holds one deployment profile as plain settable properties: project and device identity, which
 * images to update and where they live, which device features to configure, and time-sync values.
 * The constructor only fills defaults and does no checking, so callers read and write the
 * properties directly in any order.
 */
namespace MobileDeployment
{
    public class Description
    {
        public string ProjectName
        { get; set; }
        public string DeviceName
        { get; set; }
        public int DeviceOSType
        { get; set; }
        public int ReaderID
        { get; set; }
        public int KeypadType
        { get; set; }
        public bool IsExistRFID
        { get; set; }
        public bool UpdateOS
        { get; set; }
        public bool UpdatePartition
        { get; set; }
        public bool UpdateSplash
        { get; set; }
        public bool UpdateConfiguration
        { get; set; }
        public bool UpdateFromSD
        { get; set; }

        public string OSPath
        { get; set; }
        public string PartitionPath
        { get; set; }
        public string SplashPath
        { get; set; }
        public string SDCardPath
        { get; set; }

        public bool AutoInstallation
        { get; set; }
        public bool FileTransfer
        { get; set; }
        public bool AutoRun
        { get; set; }
        public bool ComPort
        { get; set; }
        public bool BarcodeReader
        { get; set; }
        public bool RFIDReader
        { get; set; }
        public bool ButtonAssignment
        { get; set; }
        public bool Wireless
        { get; set; }
        public bool WiFi
        { get; set; }
        public bool CellularData
        { get; set; }
        public bool Network
        { get; set; }
        public bool Telnet
        { get; set; }
        public bool AppLock
        { get; set; }
        public bool Setting
        { get; set; }
        public int WiFiType
        { get; set; }
        public bool Encryped
        { get; set; }
        public bool Reboot
        { get; set; }
        public bool TimeSync
        { get; set; }
        public bool CustomDefine
        { get; set; }
        public string SyncValue
        { get; set; }

        public string TimeZoneId
        { get; set; }

        public Description()
        {
            this.ProjectName = string.Empty;
            // A new profile targets the "CP60" device with reader 1 and keypad type 1 until a
            // caller overrides them.
            this.DeviceName = "CP60";
            this.ReaderID = 1;
            this.KeypadType = 1;
            this.IsExistRFID = false;
            // All update switches start off, so a fresh profile updates nothing until a caller
            // sets at least one flag.
            UpdateOS = UpdatePartition =
            UpdateSplash =
            UpdateConfiguration =
            UpdateFromSD = false;

            // Every feature switch in this chain starts false; Setting is left out of the chain
            // but is still false, the default for a bool auto-property.
            AutoInstallation =
            AutoRun =
            ComPort =
            BarcodeReader =
            RFIDReader =
            ButtonAssignment =
            Wireless =
            WiFi =
            CellularData =
            Network =
            FileTransfer =
            Telnet =
            AppLock = false;
            // WiFiType starts at 1 rather than the int default of 0.
            this.WiFiType = 1;
            this.Encryped = false;
            this.Reboot = false;
            this.TimeSync = false;
            this.CustomDefine = false;
            // Only ProjectName and SyncValue start as empty strings; OSPath, PartitionPath,
            // SplashPath, SDCardPath and TimeZoneId are never assigned here and stay null, and
            // DeviceOSType stays 0, so code reading them sees null or 0 until a caller sets them.
            this.SyncValue = string.Empty;
        }
    }
}
