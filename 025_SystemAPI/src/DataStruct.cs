using System;
using System.Runtime.InteropServices;

/// <summary>
/// The native structs of the device API (SystemCE.dll / SystemMobile.dll) that SystemAPI.Function
/// (025, 026) and Talvavel.SystemAPI.Member (005) pass. Each layout is the one the device DLL (and
/// its stand-in in stubs/device/SystemCE) reads and writes: sequential, fixed-size ASCII buffers.
/// </summary>
namespace DataType.DataStruct
{
    /// <summary>Version of the device API.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct APIVER
    {
        public uint Major;
        public uint Minor;
        public uint Build;
    }

    /// <summary>System information: 13 ASCII fields, 320 bytes (the layout of 008's DataType.SYSINFO).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SYSINFO
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public byte[] DevDesc;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public byte[] DevCFG;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public byte[] SerialNum;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public byte[] SerialNumReadOnly;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public byte[] SerialNumPCBA;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] Manufactory;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public byte[] ManuDate;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] OsVer;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] BootloaderVer;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] MicroPVer;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] BTAddress;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] WiFiAddress;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] IMEI;
    }

    /// <summary>Backlight control: eight ints (the layout of 006's BKLCTL).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct BKLCTL
    {
        public uint batttimeout;
        public uint lightlevel;
        public uint actimeout;
        public uint aclightlevel;
        public uint backlightontap;
        public uint acbacklightontap;
        public uint usebattery;
        public uint useext;
    }

    /// <summary>WLAN adapter addresses: a BOOL and seven IPv4 addresses, each low byte first.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct WLANADPTINFO
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public byte[] fUseDHCP;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public byte[] IPAddr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public byte[] SubnetMask;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public byte[] Gateway;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public byte[] DNSAddr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public byte[] DNSAltAddr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public byte[] WINSAddr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public byte[] WINSAltAddr;
    }

    /// <summary>A network for the WLAN preferred list: SSID, authentication, encryption and key.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct WLANCTL
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 33)] public byte[] SSID;
        public uint Authentication;
        public uint Encryption;
        public uint KeyIndex;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public byte[] Key;
    }

    /// <summary>A list the device fills (WLAN preferred / available lists): length and data.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RAW_DATA
    {
        public uint Length;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2048)] public byte[] Data;
    }

    /// <summary>The WLAN connection: state (1 = connected), SSID, BSSID and signal.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct WLANCONNECTEDST
    {
        public uint ConnStatus;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 33)] public byte[] SSID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] BSSID;
        public int RSSI;
    }

    /// <summary>A file of a Bluetooth FTP browse: name, size and folder flag.</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct FTP_FILE_INFO
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string FileName;
        public uint FileSize;
        public uint IsFolder;
    }

    /// <summary>The camera's still capture settings.</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct PICSTATE
    {
        public int Resolution;
        public int Quality;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string FilePath;
    }

    /// <summary>The camera flash: mode and level.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FLASH
    {
        public uint Mode;
        public uint Level;
    }

    /// <summary>All Summit WLAN settings for Export/ImportSettings: buffers the caller allocates.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SDC_ALL_INTPTR
    {
        public IntPtr Configs;
        public uint NumConfigs;
        public IntPtr GlobalConfig;
        public IntPtr ThirdPartyConfig;
    }

    /// <summary>Lock state of a group of keys (Member.KeyEnum bits) for SetButtonLockEx.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct KeyAPI_LockKey
    {
        public uint keyEnum;
        public uint lockState;
    }
}
