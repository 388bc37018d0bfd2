/*
 * Collects one deployment project's settings: device identity, which installation steps to run and
 * the files they use, device and network feature toggles, WiFi and reboot options, and time
 * synchronisation. The constructor gives defaults for most of them, with the device name CP60 and
 * reader and keypad types of 1.
 */
namespace MobileDeployment
{
    public class Description
    {
        #region Interface
        public string ProjectName { get; set; }
        public string DeviceName { get; set; }
        public int DeviceOSType { get; set; }
        public int ReaderID { get; set; }
        public int KeypadType { get; set; }
        public bool IsExistRFID { get; set; }
        #endregion

        #region Installation

        #region OS
        /// <summary>
        /// Each update flag has a matching path property below, except UpdateConfiguration.
        /// </summary>
        public bool UpdateOS {get; set;}
        public bool UpdatePartition { get; set; }
        public bool UpdateSplash { get; set; }
        public bool UpdateConfiguration { get; set; }
        public bool UpdateFromSD { get; set; }

        public string OSPath { get; set; }
        public string PartitionPath { get; set; }
        public string SplashPath { get; set; }
        public string SDCardPath { get; set; }
        #endregion

        #region Devices
        public bool AutoInstallation { get; set; }
        public bool FileTransfer { get; set; }
        public bool AutoRun { get; set; }
        public bool ComPort { get; set; }
        public bool BarcodeReader { get; set; }
        public bool RFIDReader { get; set; }
        public bool ButtonAssignment { get; set; }
        #endregion

        #region Network
        public bool Wireless { get; set; }
        public bool WiFi { get; set; }
        public bool CellularData { get; set; }
        public bool Network { get; set; }
        public bool Telnet { get; set; }
        public bool AppLock { get; set; }
        public bool Setting { get; set; }
        #endregion

        public int WiFiType { get; set; }
        public bool Encryped { get; set; }
        public bool Reboot { get; set; }

        public bool TimeSync { get; set; }
        public bool CustomDefine { get; set; }
        public string SyncValue { get; set; }
        public string TimeZoneId { get; set; }

        #endregion
        
        /// <summary>
        /// OSPath, PartitionPath, SplashPath, SDCardPath and TimeZoneId are not set here and stay
        /// null, unlike ProjectName and SyncValue, which start empty. DeviceOSType stays 0.
        /// </summary>
        public Description()
        {
            this.ProjectName = string.Empty;
            this.DeviceName = "CP60";
            this.ReaderID = 1;
            this.KeypadType = 1;
            this.IsExistRFID = false;
            this.UpdateOS = this.UpdatePartition = this.UpdateSplash = this.UpdateConfiguration = this.UpdateFromSD = false;
            // The chained assignment sets every listed flag to false. Setting is not listed but is
            // also false as the bool default.
            this.AutoInstallation = this.AutoRun = this.ComPort = this.BarcodeReader = this.RFIDReader = this.ButtonAssignment = 
            this.Wireless = this.WiFi = this.CellularData = this.Network = this.FileTransfer = this.Telnet = this.AppLock = false;
            // WiFiType, ReaderID and KeypadType are the only integers given a nonzero default.
            this.WiFiType = 1;
            this.Encryped = false;
            this.Reboot = false;
            this.TimeSync = false;
            this.CustomDefine = false;
            this.SyncValue = string.Empty;
        }
    }
}
