/*
 * Holds the project, device and deployment choices as plain read-write properties, marked for
 * serialization, with starting values set by the parameterless constructor. ReaderID is read by
 * Symbology2DPage, where 7 selects a reduced 2D layout and the value also seeds a fresh
 * ReaderSymbology on reset. Most members are bool flags that start false, while the path strings
 * and TimeZoneId get no starting value and remain null.
 */
using System;
using System.Xml.Serialization;

namespace MobileDeployment
{
    /// <summary>
    /// Lets runtime formatters serialize an instance, including the fields behind these
    /// auto-properties.
    /// </summary>
    [Serializable]
    public class Description
    {
        /// <summary>
        /// ProjectName
        /// </summary>
        public string ProjectName
        {
            get;
            set;
        }
        /// <summary>
        /// DeviceName (default = CP60)
        /// </summary>
        public string DeviceName
        {
            get;
            set;
        }
        /// <summary>
        /// DeviceOSType
        /// </summary>
        public int DeviceOSType
        {
            // Not assigned by the constructor, so it starts at 0.
            get;
            set;
        }
        /// <summary>
        /// ReaderID (default 1D_LSR)
        /// </summary>
        public int ReaderID
        {
            get;
            set;
        }
        /// <summary>
        /// Board Keypad (default 20Keys)
        /// </summary>
        public int KeypadType
        {
            get;
            set;
        }
        /// <summary>
        /// RFID reader
        /// </summary>
        public bool IsExistRFID
        {
            get;
            set;
        }
        public bool UpdateOS
        {
            get;
            set;
        }
        public bool UpdatePartition
        {
            get;
            set;
        }
        public bool UpdateSplash
        {
            get;
            set;
        }
        public bool UpdateConfiguration
        {
            get;
            set;
        }
        public bool UpdateFromSD
        {
            get;
            set;
        }
        /// <summary>
        /// OSPath, PartitionPath, SplashPath and SDCardPath are never assigned in the constructor
        /// and stay null until set.
        /// </summary>
        public string OSPath
        {
            get;
            set;
        }
        public string PartitionPath
        {
            get;
            set;
        }
        public string SplashPath
        {
            get;
            set;
        }
        public string SDCardPath
        {
            get;
            set;
        }
        public bool AutoInstallation
        {
            get;
            set;
        }
        public bool FileTransfer
        {
            get;
            set;
        }
        public bool AutoRun
        {
            get;
            set;
        }
        public bool ComPort
        {
            get;
            set;
        }
        public bool BarcodeReader
        {
            get;
            set;
        }
        public bool RFIDReader
        {
            get;
            set;
        }
        public bool ButtonAssignment
        {
            get;
            set;
        }
        public bool Wireless
        {
            get;
            set;
        }
        public bool WiFi
        {
            get;
            set;
        }
        public bool CellularData
        {
            get;
            set;
        }
        public bool Network
        {
            get;
            set;
        }
        public bool Telnet
        {
            get;
            set;
        }
        public bool AppLock
        {
            get;
            set;
        }
        public bool Setting
        {
            get;
            set;
        }
        public int WiFiType
        {
            get;
            set;
        }
        public bool Encryped
        {
            get;
            set;
        }
        public bool Reboot
        {
            get;
            set;
        }
        public bool TimeSync
        {
            get;
            set;
        }
        public bool CustomDefine
        {
            get;
            set;
        }
        public string SyncValue
        {
            get;
            set;
        }
        /// <summary>
        /// Also left null by the constructor, unlike SyncValue, which starts as an empty string.
        /// </summary>
        public string TimeZoneId
        {
            get;
            set;
        }


        /// <summary>
        /// Constructor
        /// </summary>
        public Description()
        {
            // set default value
            ProjectName = string.Empty;
            // When read back with XmlSerializer, which calls this constructor before filling
            // properties, any element missing from the XML keeps the value set here.
            DeviceName = "CP60";
            // ReaderID and KeypadType start at 1 and WiFiType is set to 1 below; a ReaderID of 7
            // is what Symbology2DPage checks for.
            ReaderID = 1;
            KeypadType = 1;
            IsExistRFID = false;
            // A chained assignment evaluates right to left, so every property in the chain
            // receives false; bool properties already default to false, so these lines only
            // restate the starting values.
            UpdateOS=UpdatePartition=UpdateSplash=UpdateConfiguration=UpdateFromSD = false;
            // This chain runs over two lines and includes FileTransfer; Encryped, Reboot, TimeSync
            // and CustomDefine are cleared separately below.
            AutoInstallation=AutoRun=ComPort=BarcodeReader=RFIDReader = 
            ButtonAssignment = Wireless=WiFi = CellularData = Network = FileTransfer = Telnet = AppLock = false;
            WiFiType = 1;
            Encryped = false;
            Reboot = false;
            TimeSync = false;
            CustomDefine = false;
            // Starts empty rather than null, so code reading it can use string methods without a
            // null check.
            SyncValue = string.Empty;
        }
    }
}
