/*
 * Holds one deployment profile: device identity, which images to update, which feature groups to
 * apply, and time-sync values. The parameterless constructor fills in defaults, and the public
 * get/set properties fit the shape XmlSerializer needs to read or write the object.
 */
using System.Xml.Serialization;

namespace RAPI_EXE
{
    public class Description
    {
        public string ProjectName { get; set; }
        public string DeviceName { get; set; }
        /// <summary>
        /// The constructor never sets this, so it stays 0 unless a caller or a deserializer fills
        /// it.
        /// </summary>
        public int DeviceOSType { get; set; }
        public int ReaderID { get; set; }
        public int KeypadType { get; set; }
        public bool IsExistRFID { get; set; }

        public bool UpdateOS { get; set; }
        public bool UpdatePartition { get; set; }
        public bool UpdateSplash { get; set; }
        public bool UpdateConfiguration { get; set; }
        public bool UpdateFromSD { get; set; }
        /// <summary>
        /// The four path strings are not set in the constructor and start as null, not string.Empty
        /// like ProjectName and SyncValue.
        /// </summary>
        public string OSPath { get; set; }
        public string PartitionPath { get; set; }
        public string SplashPath { get; set; }
        public string SDCardPath { get; set; }

        public bool AutoInstallation { get; set; }
        public bool FileTransfer { get; set; }
        public bool AutoRun { get; set; }
        public bool ComPort { get; set; }
        public bool BarcodeReader { get; set; }
        public bool RFIDReader { get; set; }
        public bool ButtonAssignment { get; set; }
        public bool Wireless { get; set; }
        public bool WiFi { get; set; }
        public bool CellularData { get; set; }
        public bool Network { get; set; }
        public bool Telnet { get; set; }
        public bool AppLock { get; set; }
        public bool Setting { get; set; }
        public int WiFiType { get; set; }

        public bool Encryped { get; set; }
        public bool Reboot { get; set; }
        public bool TimeSync { get; set; }
        public bool CustomDefine { get; set; }

        public string SyncValue { get; set; }
        public string TimeZoneId { get; set; }

        /// <summary>
        /// Defaults are a "CP60" device, reader and keypad types 1, and WiFiType 1, with every
        /// listed Update and feature flag off. Setting, DeviceOSType and TimeZoneId keep their type
        /// defaults.
        /// </summary>
        public Description()
        {
            ProjectName = string.Empty;
            DeviceName = "CP60";
            ReaderID = 1;
            KeypadType = 1;
            IsExistRFID = false;

            #region CustomDefine
            UpdateOS = false;
            UpdatePartition = false;
            UpdateSplash = false;
            UpdateConfiguration = false;
            UpdateFromSD = false;
            #endregion

            AutoInstallation = false;
            AutoRun = false;
            ComPort = false;
            BarcodeReader = false;
            RFIDReader = false;
            ButtonAssignment = false;
            Wireless = false;
            WiFi = false;
            CellularData = false;
            Network = false;
            FileTransfer = false;
            Telnet = false;
            AppLock = false;

            WiFiType = 1;
            Encryped = false;
            Reboot = false;
            TimeSync = false;
            CustomDefine = false;
            SyncValue = string.Empty;
        }
    }
}
