/*
 * Managed forms of the device information the device API hands back: plain structs with the native
 * values already turned into text and numbers, plus NetworkType to name an adapter kind. Only
 * CDS_CUPINFO has behaviour, its text form; the rest are filled and read field by field.
 */
using System;

namespace ShareLib.Talvavel
{
    // What the device API (API) hands back: the native values as text and numbers.

    public struct CDS_SYSINFO
    {
        public string DevDesc;
        public string DevCFG;
        public string SerialNum;
        public string SerialNumReadOnly;
        public string SerialNumPCBA;
        public string Manufactory;
        public string ManuDate;
        public string OsVer;
        public string BootloaderVer;
        public string MicroPVer;
        public string BTAddress;
        public string WiFiAddress;
        public string IMEI;
    }

    public struct CDS_CUPINFO
    {
        public string ModuleName;
        /// <summary>MHz</summary>
        public uint Frequency;

        /// <summary>"name frequencyMHz", as the device registration sends it</summary>
        public override string ToString()
        {
            // ModuleName "X" with Frequency 624 gives "X 624MHz"; a null ModuleName gives "
            // 624MHz", since string.Format writes null as empty.
            return string.Format("{0} {1}MHz", ModuleName, Frequency);
        }
    }

    public struct CDS_OTHERINFO
    {
        public string FlashSize;
        public string RAMSize;
        public string BTVersion;
    }

    public struct CDS_SDCARDINFO
    {
        /// <summary>
        /// Byte counts are ulong here, so volumes over 4 GB fit, while CDS_RAMINFO uses uint.
        /// </summary>
        public ulong TotalNumberOfBytes;
        public ulong UseNumberOfBytes;
    }

    public struct CDS_FLASHINFO
    {
        public ulong TotalNumberOfBytes;
        public ulong UseNumberOfBytes;
    }

    public struct CDS_RAMINFO
    {
        /// <summary>
        /// uint tops out at 4294967295 bytes, just under 4 GB.
        /// </summary>
        public uint TotalNumberOfBytes;
        public uint UseNumberOfBytes;
    }

    public struct CDS_BACKLIGHTLVINFO
    {
        /// <summary>1: the level on external power, 0: on battery</summary>
        public byte FromAC;
        /// <summary>
        /// The level that goes with the FromAC value, as GetBacklightLV takes the same pair: a
        /// source byte in and the level out.
        /// </summary>
        public byte LEVEL;
    }

    public struct CDS_WLANADPTINFO
    {
        public bool UseDHCP;
        public string IPAddr;
        public string SubnetMask;
        public string Gateway;
        public string DNSAddr;
        public string DNSAltAddr;
        public string WINSAddr;
        public string WINSAltAddr;
    }

    public struct CDS_IP_ADAPTER_INFO
    {
        /// <summary>
        /// Index, Type and the text fields follow the native IP_ADAPTER_INFO, with byte arrays
        /// already turned into strings.
        /// </summary>
        public int Index;
        public uint Type;
        public string AdapterType;
        public string AdapterName;
        public string AdapterDescription;
        public bool DhcpEnabled;
        public string DhcpServer;
        public int LeaseObtained;
        public int LeaseExpires;
        public DateTime Obtained;
        public DateTime Expires;
        public string IPAddress;
        public string Mask;
        public string Gateway;
        public string MacAddress;
        public bool HaveWins;
        public string PrimaryWinsServer;
        public string SecondaryWinsServer;
    }

    /// <summary>
    /// Declaration order gives LAN = 0, WLAN = 1 and WWAN = 2.
    /// </summary>
    public enum NetworkType
    {
        LAN,
        WLAN,
        WWAN,
    }
}
