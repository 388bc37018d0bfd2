/*
 * Holds the settings for one run as plain properties: project and device names, reader and keypad
 * numbers, which update steps to run with their file paths, and on/off choices for installation,
 * ports, readers and radios. The constructor sets every bool to false and gives the names and
 * numbers fixed starting values, so a new object describes a run where nothing is updated or
 * enabled.
 */
namespace RAPI_EXE
{
    /// <summary>
    /// Application settings.
    /// </summary>
    public class Describe
    {
        public string ProjectName { get; set; }
        public string DeviceName { get; set; }
        public int ReaderID { get; set; }
        public int KeypadType { get; set; }
        public bool IsExistRFID { get; set; }

        public bool UpdateOS { get; set; }
        public bool UpdatePartition { get; set; }
        public bool UpdateSplash { get; set; }
        public bool UpdateConfiguration { get; set; }
        public bool UpdateFromSD { get; set; }

        /// <summary>
        /// The constructor does not set the four paths, so they stay null until assigned.
        /// </summary>
        public string OSPath { get; set; }
        public string PartitionPath { get; set; }
        public string SplashPath { get; set; }
        public string SDCardPath { get; set; }

        public bool AutoInstallation { get; set; }
        public bool AutoRun { get; set; }

        public bool ComPort { get; set; }
        public bool BarcodeReader { get; set; }
        public bool RFIDReader { get; set; }
        public bool ButtonAssignment { get; set; }
        public bool Wireless  { get; set; }
        public bool WiFi  { get; set; }
        public bool CellularData { get; set; }
        public int WiFiType { get; set; }
        public bool Encryped { get; set; }
        public bool CleanBootKeep { get; set; }

        public Describe()
        {
            this.ProjectName = string.Empty;
            // DeviceName starts as a fixed model name, while ProjectName starts empty.
            this.DeviceName = "CP60";
            this.ReaderID = 1;
            this.KeypadType = 1;
            this.IsExistRFID = false;
            this.UpdateOS = this.UpdatePartition = this.UpdateSplash = this.UpdateConfiguration = this.UpdateFromSD = false;
            this.AutoInstallation = this.AutoRun = this.ComPort = this.BarcodeReader = this.RFIDReader = this.ButtonAssignment= this.Wireless = this.WiFi = this.CellularData = false;
            this.WiFiType = 1;
            this.Encryped = false;
            this.CleanBootKeep = false;
        }
    }
}
