/*
 * Declares, nested in DataType, the enums and fixed-layout structs used to pass device settings to
 * and from unmanaged code. They cover radio and roaming options, backlight and key-light control,
 * light-sensor levels, system information, time and imager preferences. Nothing here runs; the
 * types fix only names, numeric values and memory layout. SDCGlobalConfig holds most of the enums
 * as fields, so changing an enum's values, a field order or an array size shifts what the
 * unmanaged side reads.
 */
using System;

using System.Runtime.InteropServices;



namespace RAPI_EXE
{
	/// <summary>
	/// DataType is only a container: each type is nested here, so other code names them as
	/// DataType.BITRATE and so on. With no access modifier, the class itself is internal.
	/// </summary>
	class DataType
	{
		
	/// <summary>
	/// 配置參數

	public enum BITRATE
	{
		/// <summary>
		/// Each value is twice the number in its name, with 0 for auto: BITRATE_5_5 is 11 and
		/// BITRATE_54 is 108. The values have gaps, so casting any other integer gives an unnamed
		/// value rather than an error.
		/// </summary>
		BITRATE_AUTO		= 0,
		BITRATE_1			= 2,
		BITRATE_2			= 4,
		BITRATE_5_5			= 11,
		BITRATE_6			= 12,
		BITRATE_9			= 18,
		BITRATE_11			= 22,
		BITRATE_12			= 24,
		BITRATE_18			= 36,
		BITRATE_24			= 48,
		BITRATE_36			= 72,
		BITRATE_48			= 96,
		BITRATE_54			= 108
	}

		
	/// <summary>
	/// Without a StructLayout attribute, a C# struct still lays out sequentially, so these eight
	/// uint fields keep this order and total 32 bytes.
	/// </summary>
	public struct BKLCTL
	{
		public uint batttimeout;  //背光燈自動關閉時間
		public uint lightlevel;   //背光燈亮度
        public uint actimeout;    //外接電源時背光燈自動關閉時間
        public uint aclightlevel; //外接電源時背光燈亮度
        public uint backlightontap; //當開機時是否開啟背光燈
        public uint acbacklightontap; //當外接電源時是否開啟背光燈
        public uint usebattery;       //lcd燈不亮暗時間
        public uint useext;          //外接是lcd燈不亮暗時間
	}
	
	
	public enum BT_COEXIST
	{
		BT_OFF	= 0,
		BT_ON	= 1
	}

	/// <summary>
	/// Marshals to 128 bytes: a 4-byte size, 120 inline bytes and a 4-byte offset. buffer must hold
	/// exactly 120 elements when marshaled, or the marshaler throws.
	/// </summary>
	[StructLayout(LayoutKind.Sequential,CharSet=CharSet.Auto)] 
	public struct CRYPT
	{
		public uint				size;
		[MarshalAs(UnmanagedType.ByValArray,SizeConst=120)]	public byte[]	buffer;
		public uint				offset;
	};

	
	public enum FCCTEST 
	{
		FCCTEST_OFF			= 0,
		FCCTEST_TX			= 1,
		FCCTEST_FREQ		= 2,
		FCCTEST_RX			= 3
	}


	public enum GSHORTSLOT { GSHORT_AUTO = 0, GSHORT_OFF = 1, GSHORT_ON = 2}
	
	public struct KEYBKLCTL
	{
		public Int32 keylighttimeout;
		public Int32 keylightlevel;
		public Int32 backlightonkey;
		public Int32 ackeytimeout;
		public Int32 acbacklightonkey;
		public Int32 usebatterykey;
		public Int32 useextkey;
	}

		
	public enum PING_PAYLOAD{
		PP_32		= 32,
		PP_64		= 64,
		PP_128		= 128,
		PP_256		= 256,
		PP_512		= 512,
		PP_1024		= 1024
	}

	public enum PREAMBLE {PRE_AUTO = 0, PRE_SHORT = 1, PRE_LONG=2}
	
	public enum ROAM_DELTA{
		RDELTA_5	= 5,
		RDELTA_10	= 10,
		RDELTA_15	= 15,
		RDELTA_20	= 20,
		RDELTA_25	= 25,
		RDELTA_30	= 30,
		RDELTA_35	= 35
	}

	public enum ROAM_PERIOD{
		RPERIOD_5	= 5,
		RPERIOD_10	= 10,
		RPERIOD_15	= 15,
		RPERIOD_20	= 20,
		RPERIOD_25	= 25,
		RPERIOD_30	= 30,
		RPERIOD_35	= 35,
		RPERIOD_40	= 40,
		RPERIOD_45	= 45,
		RPERIOD_50	= 50,
		RPERIOD_55	= 55,
		RPERIOD_60	= 60
	}

	public enum ROAM_TRIG {
		RTRIG_50	= 50,
		RTRIG_55	= 55,
		RTRIG_60	= 60,
		RTRIG_65	= 65,
		RTRIG_70	= 70,
		RTRIG_75	= 75,
		RTRIG_80	= 80,
		RTRIG_85	= 85,
		RTRIG_90	= 90
	}

	
	public enum RX_DIV	{
		RXDIV_MAIN = 0,
		RXDIV_AUX = 1,
		RXDIV_START_AUX = 2,
		RXDIV_START_MAIN = 3
	}
            

	/// <summary>
	/// Each enum field marshals as its underlying int, 4 bytes, so reordering, adding or removing
	/// fields moves every later offset. CharSet.Auto has no effect here because the struct has no
	/// string or char fields.
	/// </summary>
	[StructLayout(LayoutKind.Sequential,CharSet=CharSet.Auto)] 
	public struct SDCGlobalConfig {
		public uint				fragThreshold;
		public uint				RTSThreshold;
		public RX_DIV			RxDiversity;
		public TX_DIV			TxDiversity;
		public ROAM_TRIG		roamTrigger;
		public ROAM_DELTA		roamDelta;
		public ROAM_PERIOD		roamPeriod;
		public PREAMBLE                 preamble;
		public GSHORTSLOT		g_shortslot;
		public BT_COEXIST		BTcoexist;
		public PING_PAYLOAD		pingPayload;
		public uint				pingTimeout;
		public uint				pingDelay;
		public uint				radioState;
		public uint				displayPasswords;
		public uint				adminOverride;
		public uint				txMax;
		public FCCTEST			FCCtest;
		public uint				testChannel;
		public BITRATE			testRate;
		public Int32			testPower;
		public uint				regDomain;
		public uint				ledUsed;
		public uint				txTestTimeout;
		public uint				WMEenabled;
		public uint				CCXfeatures;
		/// <summary>
		/// Every field before this one is 4 bytes wide, so certPath starts on a 4-byte boundary.
		/// Its 65 bytes are followed by 3 padding bytes before the first uint of the inline
		/// adminPassword.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray,SizeConst=65)] public byte[]	certPath;
		public CRYPT			adminPassword;
		public uint				bLRS;
		public uint				avgWindow;
		public uint				probeDelay;
		public uint				polledIRQ;
		public uint				keepAlive;
		public uint				trayIcon;
		public uint				aggScanTimer;
		public uint				authTimeout;
		public uint				autoProfile;
		/// <summary>
		/// Reserved0 and Reserved1 must still be allocated with 6 and 4 elements, or marshaling
		/// throws.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray,SizeConst=6)]	public uint[] Reserved0;
		public uint				txMaxA;
		public uint				adminFiles;
		public uint				DFSchannels;
		public uint				interferenceMode;
		public uint				authServerType;
		[MarshalAs(UnmanagedType.ByValArray,SizeConst=4)]	public uint[]	Reserved1;
	}
		
	
	[StructLayout(LayoutKind.Sequential,CharSet=CharSet.Auto)] 
	public struct SYSINFO
	{
		/// <summary>
		/// Holds thirteen raw byte fields, six of 16 bytes and seven of 32, 320 bytes in all.
		/// Nothing here converts them to text.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray,SizeConst=16)] public byte[] DevDesc;
		[MarshalAs(UnmanagedType.ByValArray,SizeConst=16)] public byte[] DevCFG;
		[MarshalAs(UnmanagedType.ByValArray,SizeConst=16)] public byte[] SerialNum;
		[MarshalAs(UnmanagedType.ByValArray,SizeConst=16)] public byte[] SerialNumReadOnly;
		[MarshalAs(UnmanagedType.ByValArray,SizeConst=16)] public byte[] SerialNumPCBA;
		[MarshalAs(UnmanagedType.ByValArray,SizeConst=32)] public byte[] Manufactory;
		[MarshalAs(UnmanagedType.ByValArray,SizeConst=16)] public byte[] ManuDate;
		[MarshalAs(UnmanagedType.ByValArray,SizeConst=32)] public byte[] OsVer;
		[MarshalAs(UnmanagedType.ByValArray,SizeConst=32)] public byte[] BootloaderVer;
		[MarshalAs(UnmanagedType.ByValArray,SizeConst=32)] public byte[] MicroPVer;
		[MarshalAs(UnmanagedType.ByValArray,SizeConst=32)] public byte[] BTAddress;
		[MarshalAs(UnmanagedType.ByValArray,SizeConst=32)] public byte[] WiFiAddress;
		[MarshalAs(UnmanagedType.ByValArray,SizeConst=32)] public byte[] IMEI;
	}

	/// <summary>
	/// Mirrors the Win32 SYSTEMTIME layout: eight 16-bit fields, 16 bytes, with wDayOfWeek between
	/// wMonth and wDay.
	/// </summary>
	public struct SYSTEMTIME
	{
		public ushort wYear;
		public ushort wMonth;
		public ushort wDayOfWeek;
		public ushort wDay;
		public ushort wHour;
		public ushort wMinute;
		public ushort wSecond;
		public ushort wMilliseconds;
	}

	public struct SensorLV
	{
		public Int32 LCDsunlightLV;
		public Int32 LCDindoorLV;
		public Int32 LCDdarkLV;

		public Int32 KeysunlightLV;
		public Int32 KeyindoorLV;
		public Int32 KeydarkLV;

	}

	public enum TX_DIV { TXDIV_MAIN = 0, TXDIV_AUX = 1, TXDIV_ON = 3}


	/// <summary>
	/// Each later version appends fields to the one before. V1's three fields are V2's first three,
	/// and V2's four are V3's first four, so the shared fields sit at the same offsets even though
	/// V2 drops the i prefix.
	/// </summary>
	[StructLayout(LayoutKind.Sequential,CharSet = CharSet.Auto)]
	public struct UserPreferencesParametersV1 
	{
		public Int32	iVersion;
		public Int32	iSize;
		public Int32		illuminationPowerLevel;
	}

	[StructLayout(LayoutKind.Sequential,CharSet = CharSet.Auto)]
	public struct UserPreferencesParametersV2 
	{
		public Int32	version;
		public Int32	size;
		public Int32	illuminationPowerLevel;
		public Int32	iAdaptiveScanning;
	}
	
	[StructLayout(LayoutKind.Sequential,CharSet=System.Runtime.InteropServices.CharSet.Auto)]
	public	struct UserPreferencesParametersV3
	{		
		public Int32	iVersion;
		public Int32	iSize;
		public Int32	illuminationPowerLevel;		
		public Int32	iAdaptiveScanning;
		public Int32	iPredefinedImagerSettings;
		public Int32	iInitial1DSearchArea;
	}
		///////////////////////////

	}
}
