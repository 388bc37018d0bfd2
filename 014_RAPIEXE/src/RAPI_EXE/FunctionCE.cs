/*
 * Declares the managed entry points into the native SystemCE.dll and the structures they exchange.
 * Through them the program reads device information, G-sensor, keypad, radio power and button
 * settings, and reads, adds, modifies and activates wireless configurations with their keys and
 * credentials. FunctionCE holds only static extern methods, so each call goes to the native export
 * matching the method name and returns an int status whose meaning the native side defines. Most
 * configuration calls take a byte[] cfg block as their first argument, so one configuration buffer
 * is handed on to the key and credential getters and setters. DataType supplies the fixed-layout
 * structures, such as SYSINFO filled by GetSysInfo.
 */
using System;
using System.Runtime.InteropServices;

namespace RAPI_EXE
{
    /// <summary>
    /// Holds no instance state. No declaration sets a CallingConvention, so the default platform
    /// convention applies to every call.
    /// </summary>
    class FunctionCE
    {
        /// <summary>
        /// SYSINFO is passed by reference so the native side can fill it. The fixed sizes in
        /// DataType.SYSINFO, 320 bytes in all, must match the native structure, or later fields
        /// land at the wrong offsets.
        /// </summary>
        [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
        public static extern int GetSysInfo(ref DataType.SYSINFO psysinfo);

        /// <summary>
        /// The setter and getter pairs follow one pattern: Set passes the value in, and Get takes a
        /// ref int so the native code can write the current value back into the caller's variable.
        /// </summary>
        [DllImport("SystemCE.dll")]
        public static extern int SetGSensorOrientation(int state);

        [DllImport("SystemCE.dll")]
        public static extern int GetGSensorOrientation(ref int state);

        [DllImport("SystemCE.dll")]
        public static extern int GetGSensorAutoSuspend(ref int state);

        [DllImport("SystemCE.dll")]
        public static extern int SetGSensorAutoSuspend(int state);

        /// <summary>
        /// A ref byte marshals as a pointer to a single byte, so the value reported here is limited
        /// to 0 to 255.
        /// </summary>
        [DllImport("SystemCE.dll")]
        public static extern int GetKeypadType(ref byte keypadLayout);

        /// <summary>
        /// [In, Out] makes the two-dimensional array carry data both ways. A byte[,] is laid out
        /// row by row in one contiguous block, so a 10 by 200 array reaches native code as 2000
        /// bytes, with row k starting at offset k*200. pNum is passed by reference so its value can
        /// come back changed.
        /// </summary>
        [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
        public static extern int GetAllConfigs([In, Out]byte[,] cfg, ref int pNum);

        /// <summary>
        /// Each WEP key comes as a length and buffer pair. No buffer size is passed, so key1 to
        /// key4 must already be large enough for whatever the native side writes; the lengths and
        /// txKey come back through their references.
        /// </summary>
        [DllImport("SystemCE.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetMultipleWEPKeys(byte[] cfg, ref int txKey,
            ref int key1Length, byte[] key1,
            ref int key2Length, byte[] key2,
            ref int key3Length, byte[] key3,
            ref int key4Length, byte[] key4);

        /// <summary>
        /// psk has no length argument either, so its size must cover the longest value the native
        /// side may write.
        /// </summary>
        [DllImport("SystemCE.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetPSK(byte[] cfg, byte[] psk);

        /// <summary>
        /// The credential getters write into caller-supplied byte buffers. CharSet.Auto affects
        /// only string parameters and export-name lookup, not byte[] contents, so any text in these
        /// buffers is encoded however the native side chooses.
        /// </summary>
        [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
        public static extern int GetEAPFASTCred(byte[] cfg, byte[] username,
                    byte[] password, byte[] pacfilename, byte[] pacpassword);

        [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
        public static extern int GetLEAPCred(byte[] cfg, byte[] username, byte[] password);

        /// <summary>
        /// The PEAP, EAP-TLS and EAP-TTLS getters share one shape: username, password and CA
        /// certificate buffers, plus certLocation returned by reference.
        /// </summary>
        [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
        public static extern int GetPEAPGTCCred(byte[] cfg, byte[] username,
                byte[] password, ref int certLocation, byte[] caCert);

        [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
        public static extern int GetPEAPMSCHAPCred(byte[] cfg, byte[] username,
                byte[] password, ref int certLocation, byte[] caCert);

        [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
        public static extern int GetEAPTLSCred(byte[] cfg, byte[] username,
                byte[] password, ref int certLocation, byte[] caCert);

        [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
        public static extern int GetEAPTTLSCred(byte[] cfg, byte[] username,
                byte[] password, ref int certLocation, byte[] caCert);

        /// <summary>
        /// [Out] declares gcfg as filled by the native call. SetGlobalSettings takes a buffer of
        /// the same type back, allowing a read, edit and write cycle.
        /// </summary>
        [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
        public static extern int GetGlobalSettings([Out] byte[] gcfg);

        [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
        public static extern int SetGlobalSettings(byte[] gcfg);

        [DllImport("SystemCE.dll")]
        public static extern int GetWiFiPower(ref byte onOff);

        [DllImport("SystemCE.dll")]
        public static extern int GetBTPower(ref byte onOff);

        [DllImport("SystemCE.dll")]
        public static extern int GetWWANPower(ref byte onoff);

        /// <summary>
        /// keyCID and keyMode are input only. The four Int32 values come back by reference, and
        /// keyExt is written with no length passed, so the caller sizes it. SetButtonSettings takes
        /// the same values by value in the same order.
        /// </summary>
        [DllImport("SystemCE.dll")]
        public static extern int GetButtonSettings(int keyCID, int keyMode,
            ref Int32 keyFlag, ref Int32 keyCode, ref Int32 keyShift,
            ref Int32 keyLock, byte[] keyExt);

        [DllImport("SystemCE.dll")]
        public static extern int SetButtonSettings(int keyCID, int keyMode,
            Int32 keyFlag, Int32 keyCode, Int32 keyShift, Int32 keyLock,
            byte[] keyExt);

        /// <summary>
        /// num comes back by reference and the name is written into the caller's buffer.
        /// ActivateConfig and ModifyConfig also take a name as a byte[].
        /// </summary>
        [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
        public static extern int GetCurrentConfig(ref int num, byte[] namne);

        /// <summary>
        /// The writers mirror the getters, taking cfg first and passing values by value instead of
        /// by reference.
        /// </summary>
        [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
        public static extern int AddConfig(byte[] cfg);

        [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
        public static extern int ActivateConfig(byte[] namne);

        [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
        public static extern int SetPSK(byte[] cfg, byte[] psk);

        /// <summary>
        /// SetWEPKey passes one key buffer with its keyLength and a WepKey number, while
        /// SetMultipleWEPKeys passes all four length and buffer pairs at once; both take txKey as a
        /// plain int.
        /// </summary>
        [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
        public static extern int SetWEPKey(byte[] cfg, int WepKey,
            int keyLength, byte[] key, int txKey);

        [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
        public static extern int SetMultipleWEPKeys(byte[] cfg, int txKey, int key1Length,
            byte[] key1, int key2Length, byte[] key2, int key3Length,
            byte[] key3, int key4Length, byte[] key4);

        [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
        public static extern int SetLEAPCred(byte[] cfg, byte[] username, byte[] password);

        [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
        public static extern int SetEAPFASTCred(byte[] cfg, byte[] username,
            byte[] password, byte[] pacfilename, byte[] pacpassword);

        [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
        public static extern int SetPEAPMSCHAPCred(byte[] cfg, byte[] username,
            byte[] password, int certLocation, byte[] caCert);

        [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
        public static extern int SetPEAPGTCCred(byte[] cfg, byte[] username,
            byte[] password, int certLocation, byte[] caCert);

        [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
        public static extern int SetEAPTLSCred(byte[] cfg, byte[] username,
            byte[] password, int certLocation, byte[] caCert);

        [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
        public static extern int SetEAPTTLSCred(byte[] cfg, byte[] username,
            byte[] password, int certLocation, byte[] caCert);

        /// <summary>
        /// Takes userCert where the other EAP setters take password, and has no Get counterpart in
        /// this class.
        /// </summary>
        [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
        public static extern int SetPEAPTLSCred(byte[] cfg, byte[] username,
            byte[] userCert, int certLocation, byte[] caCert);

        /// <summary>
        /// The configuration name and the new cfg block travel as separate buffers.
        /// </summary>
        [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
        public static extern int ModifyConfig(byte[] Name, byte[] cfg);

        /// <summary>
        /// pStatus has no length or direction attribute, so the caller sizes it for whatever the
        /// native side writes.
        /// </summary>
        [DllImport("SystemCE.dll")]
        public static extern int GetCurrentStatus(byte[] pStatus);
    }
    
    /// <summary>
    /// Groups the layout-sensitive structures. Sequential layout places each field where its
    /// predecessor ends, so field order and sizes must match the native definitions.
    /// </summary>
    class DataType
    {
        /// <summary>
        /// 系统信息结构体 Structure for get the system information includes GCCfg and Manufactory.
        /// ** GCCfg : It contains the device description and the device configuration code.
        /// ** Manufactory : It contains the device serial numbers, manufactory, manufactory date and the software version.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct SYSINFO
        {
            /// <summary>
            /// Each ByValArray field is stored inline at its SizeConst. Offsets run DevDesc 0,
            /// DevCFG 16, SerialNum 32, SerialNumReadOnly 48, SerialNumPCBA 64, Manufactory 80,
            /// ManuDate 112, OsVer 128, BootloaderVer 160, MicroPVer 192, BTAddress 224,
            /// WiFiAddress 256 and IMEI 288, for 320 bytes in total.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public Byte[] DevDesc;    // ‘Device Description’.
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public Byte[] DevCFG;    // ‘Device Configuration Code’.
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public Byte[] SerialNum;    // ‘Serial Number, RFID’.
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public Byte[] SerialNumReadOnly;    // ‘Serial Number2, Read Only’
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public Byte[] SerialNumPCBA;    // ‘Serial Number’3, Assigned To PCBA’.
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public Byte[] Manufactory;    // ‘Manufactory’.
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public Byte[] ManuDate;    // ‘Manufacture Date’.
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public Byte[] OsVer;        //OS Version
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public Byte[] BootloaderVer;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public Byte[] MicroPVer;    //MicroP Version
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public Byte[] BTAddress;    //BTAddress
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public Byte[] WiFiAddress;  //WiFiAddress
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public Byte[] IMEI;
        };

        /// <summary>
        /// Structure for get the current time
        /// </summary>
        public struct SYSTEMTIME
        {
            /// <summary>
            /// There is no StructLayout attribute, but C# structs default to sequential layout. The
            /// eight ushort fields therefore sit at 2-byte steps, 16 bytes in all, in the field
            /// order of the Win32 SYSTEMTIME.
            /// </summary>
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;
        }
        /// <summary>
        /// Structure for get the user preferences
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct UserPreferencesParametersV1
        {
            /// <summary>
            /// For this version the size is three Int32 values, 12 bytes.
            /// </summary>
            public Int32 iVersion;      //结构体的版本
            public Int32 iSize;         //结构体的大小
            public Int32 illuminationPowerLevel;//射灯的亮度
        }

        //VERSION 2+
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct UserPreferencesParametersV2
        {
            /// <summary>
            /// Keeps the V1 offsets under different field names and adds iAdaptiveScanning at
            /// offset 12, for 16 bytes.
            /// </summary>
            public Int32 version;
            public Int32 size;
            public Int32 illuminationPowerLevel;
            public Int32 iAdaptiveScanning;
        }

        //VERSION 3+
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct UserPreferencesParametersV3
        {
            public Int32 iVersion;      //V1
            public Int32 iSize;         //V1
            public Int32 illuminationPowerLevel;    //V1
            public Int32 iAdaptiveScanning;         //V2
            /// <summary>
            /// The two new fields follow the V2 layout at offsets 16 and 20, making V3 24 bytes;
            /// code that knows only V1 or V2 still finds its fields in place.
            /// </summary>
            public Int32 iPredefinedImagerSettings;
            public Int32 iInitial1DSearchArea;
        }
    }
}
