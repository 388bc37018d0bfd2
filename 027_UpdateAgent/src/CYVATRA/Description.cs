/*
 * Holds one device-update job as a flat set of public get/set properties. These cover the target
 * device, which update stages to run, the image file paths, which settings to apply and the reboot
 * or time-sync options. The public parameterless constructor and settable properties are what
 * XmlSerializer needs, so an instance can go through XmlTool's Save and Read.
 */
namespace CYVATRA
{
    public class Description
    {
        public string ProjectName { get; set; }

        public string DeviceName { get; set; }

        public int DeviceOSType { get; set; }

        public int ReaderID { get; set; }

        public int KeypadType { get; set; }

        public bool IsExistRFID { get; set; }


        public bool UpdateOS { get; set; }

        public bool UpdatePartition { get; set; }

        public bool UpdateSplash { get; set; }

        public bool UpdateConfiguration { get; set; }

        public bool UpdateFromSD { get; set; }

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

        public int WiFiType { get; set; }

        public bool Encryped { get; set; }


        public bool Reboot { get; set; }

        public bool TimeSync { get; set; }

        public bool CustomDefine { get; set; }

        public string SyncValue { get; set; }

		/// <summary>
		/// Sets the defaults. DeviceOSType, OSPath, PartitionPath, SplashPath and SDCardPath are
		/// not assigned here. Those strings therefore stay null and DeviceOSType stays 0, while
		/// ProjectName and SyncValue start as empty strings. Callers must check for null on the
		/// path properties.
		/// </summary>
		public Description()
		{
			this.ProjectName = string.Empty;
			// The device name is the only property with a non-empty text default. Every update and
			// setting flag starts false, so a fresh instance asks for no work.
			this.DeviceName = "CP60";
			this.ReaderID = 1;
			this.KeypadType = 1;
			this.IsExistRFID = false;

			this.UpdateOS = false;
			this.UpdatePartition = false;
			this.UpdateSplash = false;
			this.UpdateConfiguration = false;
			this.UpdateFromSD = false;

			this.AutoInstallation = false;
			this.AutoRun = false;
			this.ComPort = false;
			this.BarcodeReader = false;
			this.RFIDReader = false;
			this.ButtonAssignment = false;
			this.Wireless = false;
			this.WiFi = false;
			this.CellularData = false;
			this.Network = false;
			this.FileTransfer = false;
			this.Telnet = false;

			// WiFiType starts at 1 rather than the int default of 0, the same as ReaderID and
			// KeypadType.
			this.WiFiType = 1;

			this.Encryped = false;

			this.Reboot = false;

			this.TimeSync = false;
            this.CustomDefine = false;
            this.SyncValue = string.Empty;
		}
    }
}
