/*
 * Keeps one writable static string per piece of label text, shared program-wide without any
 * instance; every field starts empty and holds whatever value was last assigned to it.
 */
namespace SystemInformation {
    /// <summary>
    /// These are plain static fields with no locking, so writes from several threads are not
    /// ordered against reads.
    /// </summary>
    internal static class MsgString {
        /// <summary>
        /// Because the fields start as empty strings rather than null, string operations on them
        /// before assignment do not throw.
        /// </summary>
        public static string Title = "";
        public static string ModelName = "";
        public static string DeviceConfiguration = "";
        public static string DeviceID = "";
        public static string UUID = "";
        public static string CPU = "";
        public static string CPUModelName = "";
        public static string Frequency = "";
        public static string Memory = "";
        public static string Flash = "";
        public static string RAM = "";
        public static string ManufactureInfo = "";
        public static string PCBANumber = "";
        public static string ShippingNumber = "";
        public static string Manufacturer = "";
        public static string ManufactureDate = "";
        public static string BT = "";
        public static string BTMAC = "";
        public static string Version = "";
        public static string WiFi = "";
        public static string WiFiMAC = "";
        public static string WWAN = "";
        public static string Mode = "";
        public static string IMEI = "";
        public static string IMSI = "";
        public static string OS = "";
        public static string MicroP = "";
        public static string Radio = "";
        public static string Bootloader = "";
        public static string ServicePack = "";
        public static string HiddenPartitionVersion = "";
        public static string UHF = "";
        public static string ReaderVersion = "";

    }
}
