using System;
using System.Runtime.InteropServices;

namespace ShareLib.Talvavel
{
    // The native structs the device API passes (SYSINFO and WLANADPTINFO are DataType.DataStruct's).

    /// <summary>Sizes of the device's storage and RAM and its Bluetooth version: 3 ASCII fields of 16 bytes.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct OTHERINFO
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public byte[] FlashSize;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public byte[] RAMSize;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public byte[] BTVersion;
    }

    /// <summary>Windows CE SYSTEM_POWER_STATUS_EX (a class: the call fills it in place).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public class SYSTEM_POWER_STATUS_EX
    {
        public byte ACLineStatus;
        public byte BatteryFlag;
        public byte BatteryLifePercent;
        public byte Reserved1;
        public uint BatteryLifeTime;
        public uint BatteryFullLifeTime;
        public byte Reserved2;
        public byte BackupBatteryFlag;
        public byte BackupBatteryLifePercent;
        public byte Reserved3;
        public uint BackupBatteryLifeTime;
        public uint BackupBatteryFullLifeTime;
    }

    /// <summary>Windows CE MEMORYSTATUS.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MEMORYSTATUS
    {
        public uint dwLength;
        public uint dwMemoryLoad;
        public uint dwTotalPhys;
        public uint dwAvailPhys;
        public uint dwTotalPageFile;
        public uint dwAvailPageFile;
        public uint dwTotalVirtual;
        public uint dwAvailVirtual;
    }

    /// <summary>IP_ADDRESS_STRING: a dotted address as text, 16 bytes.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct IP_ADDRESS_STRING
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public byte[] Address;
    }

    /// <summary>IP_ADDR_STRING: an address and its mask in a list.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct IP_ADDR_STRING
    {
        public IntPtr Next;
        public IP_ADDRESS_STRING IpAddress;
        public IP_ADDRESS_STRING IpMask;
        public uint Context;
    }

    /// <summary>IP_ADAPTER_INFO of the IP helper: one adapter of the chain GetAdaptersInfo fills.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct IP_ADAPTER_INFO
    {
        public IntPtr Next;
        public uint ComboIndex;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 260)] public byte[] AdapterName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 132)] public byte[] AdapterDescription;
        public uint AddressLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] public byte[] Address;
        public int Index;
        public uint Type;
        public uint DhcpEnabled;
        public IntPtr CurrentIpAddress;
        public IP_ADDR_STRING IpAddressList;
        public IP_ADDR_STRING GatewayList;
        public IP_ADDR_STRING DhcpServer;
        public bool HaveWins;
        public IP_ADDR_STRING PrimaryWinsServer;
        public IP_ADDR_STRING SecondaryWinsServer;
        public int LeaseObtained;
        public int LeaseExpires;
    }

    /// <summary>
    /// The WLAN connection as GetWlanConnectedStatus fills it (DataType.DataStruct.WLANCONNECTEDST
    /// with the SSID as text): state (1 = connected), SSID, BSSID and signal.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct CDS_WLAN_CONNECTED_ST
    {
        public uint ConnStatus;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)] public string SSID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] BSSID;
        public int RSSI;
    }

    /// <summary>A block of a stored WLAN profile: size, text, offset (CDS_SDCConfig).</summary>
    public struct CRYPT
    {
        public uint size;
        public string buffer;
        public uint offset;
    }

    // The values of the WLAN profile's settings (the radio's SDK numbering).
    public enum AUTH { AUTH_OPEN = 0, AUTH_SHARED = 1, AUTH_NETWORK_EAP = 2 }

    public enum EAPTYPE
    {
        EAP_NONE = 0, EAP_LEAP = 1, EAP_EAPFAST = 2, EAP_PEAPMSCHAP = 3, EAP_PEAPGTC = 4,
        EAP_EAPTLS = 5, EAP_EAPTTLS = 6, EAP_PEAPTLS = 7,
    }

    public enum POWERSAVE { POWERSAVE_OFF = 0, POWERSAVE_MAX = 1, POWERSAVE_FAST = 2 }

    public enum WEPTYPE
    {
        WEP_OFF = 0, WEP_ON = 1, WEP_AUTO = 2, WPA_PSK = 3, WPA_TKIP = 4, WPA2_PSK = 5, WPA2_AES = 6,
        CCKM_TKIP = 7, WEP_CKIP = 8, WEP_AUTO_CKIP = 9, CCKM_AES = 10, WPA_PSK_AES = 11, WPA_AES = 12,
        WPA2_PSK_TKIP = 13, WPA2_TKIP = 14,
    }

    /// <summary>twice the rate in Mbps (as 021's DataType.BITRATE)</summary>
    public enum BITRATE
    {
        BITRATE_AUTO = 0, BITRATE_1 = 2, BITRATE_2 = 4, BITRATE_5_5 = 11, BITRATE_6 = 12, BITRATE_9 = 18,
        BITRATE_11 = 22, BITRATE_12 = 24, BITRATE_18 = 36, BITRATE_24 = 48, BITRATE_36 = 72,
        BITRATE_48 = 96, BITRATE_54 = 108,
    }

    public enum RADIOMODE
    {
        RADIOMODE_B_ONLY = 1, RADIOMODE_BG = 2, RADIOMODE_G_ONLY = 3, RADIOMODE_BG_LRS = 4,
        RADIOMODE_A_ONLY = 5, RADIOMODE_ABG = 6, RADIOMODE_BGA = 7,
    }
}
