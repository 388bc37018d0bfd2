/*
 * Gives the rest of the program one static entry point for native device settings: system
 * information, keypad and button mapping, radio power and the cellular connection, WiFi profiles
 * and their credentials, screen rotation, backlight and light sensor, plus starting processes and
 * signalling events. Each wrapper turns managed values into the byte buffers, strings or DataType
 * structs a binding expects, makes the call, decodes any output and passes the native status to
 * Result, which stores it in the shared errCode. Because errCode is a single static value,
 * GetErrorCode describes only the latest call that set it. SetEvent and ExecuteFile leave it
 * alone, and SetWWANConnStatus stores its raw result there. WiFi profiles travel as 623-byte
 * blobs: ToBytes refreshes a blob's header fields before each native call, and FromBytes rebuilds
 * a profile from one.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;

namespace RAPI_EXE
{
    /// <summary>
    /// The device API the agent and StageToolClient call: each method picks the SystemCE.dll
    /// export (FunctionCE) when the OS major version is above 5, else the SystemMobile.dll one
    /// (FunctionWM). A native result of 0 means success and is returned as 1; any other native
    /// result is kept for GetErrorCode and 0 is returned.
    /// </summary>
    public class Member
    {
        /// <summary>
        /// Read again from Environment on every access rather than cached. Version 5.2 has major 5,
        /// so it gives false and the SystemMobile.dll binding; version 6.0 gives true.
        /// </summary>
        static bool IsCE { get { return Environment.OSVersion.Version.Major > 5; } }

        /// <summary>
        /// One value for the whole process. After two calls in a row it holds only the second
        /// call's code, so read it right after the call you care about.
        /// </summary>
        static int errCode = 0;

        /// <summary>The native code of the last failed call (0 after a call that succeeded).</summary>
        public static int GetErrorCode()
        {
            return errCode;
        }

        /// <summary>
        /// Inverts the native convention and records the code on the way. Native 0 stores 0 and
        /// returns 1; native 5 stores 5 and returns 0. A native 1 also counts as failure here and
        /// returns 0.
        /// </summary>
        static int Result(int native)
        {
            errCode = native;
            return native == 0 ? 1 : 0;
        }

        /// <summary>
        /// Decodes exactly len bytes, then cuts at the first NUL. If there is no NUL, the whole
        /// range is kept. Example: bytes "AP1\0xy" with len 6 give "AP1". ASCII decoding turns
        /// bytes above 0x7F into '?'.
        /// </summary>
        static string Ascii(byte[] buf, int offset, int len)
        {
            string s = Encoding.ASCII.GetString(buf, offset, len);
            int end = s.IndexOf('\0');
            return end < 0 ? s : s.Substring(0, end);
        }

        /// <summary>
        /// Zeroes the whole field first, so a shorter new value leaves none of the old text behind.
        /// At most len - 1 bytes are copied, so the field's last byte stays 0 as a terminator.
        /// Example: a 40-character SSID into the 33-byte field keeps 32 characters. A null or empty
        /// string leaves the field all zero.
        /// </summary>
        static void PutAscii(byte[] buf, int offset, int len, string s)
        {
            Array.Clear(buf, offset, len);
            if (string.IsNullOrEmpty(s)) return;
            byte[] b = Encoding.ASCII.GetBytes(s);
            Array.Copy(b, 0, buf, offset, Math.Min(b.Length, len - 1));
        }

        /// <summary>A NUL-terminated ASCII buffer for the native string parameters.</summary>
        static byte[] Z(string s)
        {
            // A null string becomes the empty string, so the native side still receives a valid
            // one-byte buffer holding only the terminator.
            return Encoding.ASCII.GetBytes((s ?? string.Empty) + "\0");
        }

        #region system information
        /// <summary>
        /// Managed copy of DataType.SYSINFO, with each fixed byte field turned into a string by
        /// Text.
        /// </summary>
        public struct SysInfo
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

        public static int GetSysInfo(ref SysInfo info)
        {
            DataType.SYSINFO si = new DataType.SYSINFO();
            int ret = IsCE ? FunctionCE.GetSysInfo(ref si) : FunctionWM.GetSysInfo(ref si);
            // On failure the method returns before touching info, so the caller's struct keeps
            // whatever it held before.
            if (ret != 0) return Result(ret);
            info.DevDesc = Text(si.DevDesc);
            info.DevCFG = Text(si.DevCFG);
            info.SerialNum = Text(si.SerialNum);
            info.SerialNumReadOnly = Text(si.SerialNumReadOnly);
            info.SerialNumPCBA = Text(si.SerialNumPCBA);
            info.Manufactory = Text(si.Manufactory);
            info.ManuDate = Text(si.ManuDate);
            info.OsVer = Text(si.OsVer);
            info.BootloaderVer = Text(si.BootloaderVer);
            info.MicroPVer = Text(si.MicroPVer);
            info.BTAddress = Text(si.BTAddress);
            info.WiFiAddress = Text(si.WiFiAddress);
            info.IMEI = Text(si.IMEI);
            return Result(0);
        }

        /// <summary>
        /// A null array gives the empty string instead of throwing. Otherwise the whole array is
        /// decoded up to its first NUL.
        /// </summary>
        static string Text(byte[] b)
        {
            return b == null ? string.Empty : Ascii(b, 0, b.Length);
        }

        /// <summary>1 on Windows Mobile (5.1/5.2), 2 on Windows CE: the numbering the desktop uses.</summary>
        public static int GetOStType()
        {
            // Only 5.1 and 5.2 map to 1. Every other version, including 5.0 and 6.0, gives 2. So
            // for 5.0 this reports 2 while IsCE still chooses the SystemMobile.dll binding.
            Version v = Environment.OSVersion.Version;
            if (v.Major == 5 && (v.Minor == 1 || v.Minor == 2))
                return 1;
            return 2;
        }
        #endregion

        #region keypad and buttons
        // the device writes the layout as a 32-bit value
        [DllImport("SystemCE.dll", EntryPoint = "GetKeypadType")]
        static extern int GetKeypadTypeCE(ref int keypadType);
        /// <summary>
        /// Same export as the line above, bound to the other library. Member picks one of the pair
        /// at call time through IsCE.
        /// </summary>
        [DllImport("SystemMobile.dll", EntryPoint = "GetKeypadType")]
        static extern int GetKeypadTypeWM(ref int keypadType);

        /// <summary>
        /// The caller's byte is widened to the int the export writes. It is narrowed back only on
        /// success, keeping the low 8 bits (a layout of 0x102 becomes 2), so on failure keypadType
        /// is left unchanged.
        /// </summary>
        public static int GetKeypadType(ref byte keypadType)
        {
            int layout = keypadType;
            int ret = IsCE ? GetKeypadTypeCE(ref layout) : GetKeypadTypeWM(ref layout);
            if (ret == 0) keypadType = (byte)layout;
            return Result(ret);
        }

        /// <summary>
        /// The key and mode values pass straight through to the binding. Only the status is
        /// translated by Result.
        /// </summary>
        public static int GetKeypadMode(int key, ref int mode)
        {
            return Result(IsCE ? FunctionCE.GetKeypadMode(key, ref mode) : FunctionWM.GetKeypadMode(key, ref mode));
        }

        public static int SetKeypadMode(int key, int mode)
        {
            return Result(IsCE ? FunctionCE.SetKeypadMode(key, mode) : FunctionWM.SetKeypadMode(key, mode));
        }

        /// <summary>
        /// The extension string comes back in a 512-byte buffer decoded as UTF-16, so it holds at
        /// most 256 characters and is cut at the first NUL character. It is decoded whether or not
        /// the native call succeeded, and a buffer the native side left zeroed yields the empty
        /// string.
        /// </summary>
        public static int GetButtonSettings(int keyCID, int keyMode, ref int keyFlag, ref int keyCode, ref int keyShift, ref int keyLock, ref string keyExt)
        {
            byte[] ext = new byte[512];
            int ret = IsCE ? FunctionCE.GetButtonSettings(keyCID, keyMode, ref keyFlag, ref keyCode, ref keyShift, ref keyLock, ext)
                           : FunctionWM.GetButtonSettings(keyCID, keyMode, ref keyFlag, ref keyCode, ref keyShift, ref keyLock, ext);
            keyExt = Encoding.Unicode.GetString(ext, 0, ext.Length);
            int end = keyExt.IndexOf('\0');
            if (end >= 0) keyExt = keyExt.Substring(0, end);
            return Result(ret);
        }

        public static int SetButtonSettings(int keyCID, int keyMode, int keyFlag, int keyCode, int keyShift, int keyLock, string keyExt)
        {
            // A null keyExt is sent as the empty string, so the binding never receives null for
            // it.
            return Result(IsCE ? FunctionCE.SetButtonSettings(keyCID, keyMode, keyFlag, keyCode, keyShift, keyLock, keyExt ?? string.Empty)
                               : FunctionWM.SetButtonSettings(keyCID, keyMode, keyFlag, keyCode, keyShift, keyLock, keyExt ?? string.Empty));
        }
        #endregion

        #region radio power and cellular
        /// <summary>
        /// The power getters and setters forward onOff unchanged. Only the WWAN setter takes an int
        /// rather than a byte, matching its binding.
        /// </summary>
        public static int GetWiFiPower(ref byte onOff)
        {
            return Result(IsCE ? FunctionCE.GetWiFiPower(ref onOff) : FunctionWM.GetWiFiPower(ref onOff));
        }

        public static int SetWiFiPower(byte onOff)
        {
            return Result(IsCE ? FunctionCE.SetWiFiPower(onOff) : FunctionWM.SetWiFiPower(onOff));
        }

        public static int GetBTPower(ref byte onOff)
        {
            return Result(IsCE ? FunctionCE.GetBTPower(ref onOff) : FunctionWM.GetBTPower(ref onOff));
        }

        public static int SetBTPower(byte onOff)
        {
            return Result(IsCE ? FunctionCE.SetBTPower(onOff) : FunctionWM.SetBTPower(onOff));
        }

        public static int GetWWANPower(ref byte onOff)
        {
            return Result(IsCE ? FunctionCE.GetWWANPower(ref onOff) : FunctionWM.GetWWANPower(ref onOff));
        }

        public static int SetWWANPower(int onOff)
        {
            return Result(IsCE ? FunctionCE.SetWWANPower(onOff) : FunctionWM.SetWWANPower(onOff));
        }

        /// <summary>
        /// Connects (onOff 1) or disconnects the cellular data entry. The native result is passed
        /// back unchanged: 1 disconnected, 2 connected to the network, as the caller logs it.
        /// </summary>
        public static int SetWWANConnStatus(int onOff, string entryName, string phoneNumber, string userName,
                                            string password, string apName, string callbackNumber, string domain)
        {
            // This path skips Result. The caller gets the native value itself (1 disconnected, 2
            // connected), and errCode holds that same state value, so GetErrorCode reports 2 after
            // a successful connect.
            int ret = IsCE ? FunctionCE.SetWWANConnStatus(onOff, entryName, phoneNumber, userName, password, apName, callbackNumber, domain)
                           : FunctionWM.SetWWANConnStatus(onOff, entryName, phoneNumber, userName, password, apName, callbackNumber, domain);
            errCode = ret;
            return ret;
        }

        /// <summary>
        /// CharSet.Unicode marshals the StringBuilders as UTF-16 buffers. The trailing size
        /// argument tells the native side each buffer's capacity in characters.
        /// </summary>
        [DllImport("SystemCE.dll", EntryPoint = "GetWWANConnStatus", CharSet = CharSet.Unicode)]
        static extern int GetWWANConnStatusCE(ref int onOff, StringBuilder entryName, StringBuilder phoneNumber, StringBuilder userName,
                                              StringBuilder password, StringBuilder apName, StringBuilder callbackNumber, StringBuilder domain, int size);
        [DllImport("SystemMobile.dll", EntryPoint = "GetWWANConnStatus", CharSet = CharSet.Unicode)]
        static extern int GetWWANConnStatusWM(ref int onOff, StringBuilder entryName, StringBuilder phoneNumber, StringBuilder userName,
                                              StringBuilder password, StringBuilder apName, StringBuilder callbackNumber, StringBuilder domain, int size);

        /// <summary>The reading twin of SetWWANConnStatus: the cellular data entry the device holds.</summary>
        public static int GetWWANConnStatus(ref int onOff, ref string entryName, ref string phoneNumber, ref string userName,
                                            ref string password, ref string apName, ref string callbackNumber, ref string domain)
        {
            // All seven output strings share one capacity of 128 characters. The same number is
            // passed as size, so raising it here also raises what the native side may write.
            const int size = 128;
            StringBuilder[] b = new StringBuilder[7];
            for (int i = 0; i < b.Length; i++) b[i] = new StringBuilder(size);
            int ret = IsCE ? GetWWANConnStatusCE(ref onOff, b[0], b[1], b[2], b[3], b[4], b[5], b[6], size)
                           : GetWWANConnStatusWM(ref onOff, b[0], b[1], b[2], b[3], b[4], b[5], b[6], size);
            // The strings are copied out even when ret is nonzero. On failure they hold whatever
            // the native side left in the buffers, which is empty if it wrote nothing.
            entryName = b[0].ToString(); phoneNumber = b[1].ToString(); userName = b[2].ToString();
            password = b[3].ToString(); apName = b[4].ToString(); callbackNumber = b[5].ToString(); domain = b[6].ToString();
            return Result(ret);
        }
        #endregion

        #region WiFi (SDC) profiles
        /// <summary>
        /// These numbers are written straight into the profile blob by ToBytes and read back by
        /// FromBytes, so each member's value must stay equal to the native one.
        /// </summary>
        public enum AUTH { AUTH_OPEN = 0, AUTH_SHARED = 1, AUTH_NETWORK_EAP = 2 }

        public enum EAPTYPE
        {
            EAP_NONE = 0, EAP_LEAP, EAP_EAPFAST, EAP_PEAPMSCHAP, EAP_PEAPGTC, EAP_EAPTLS, EAP_EAPTTLS, EAP_PEAPTLS
        }

        public enum WEPTYPE
        {
            WEP_OFF = 0, WEP_ON, WEP_AUTO, WPA_PSK, WPA_TKIP, WPA2_PSK, WPA2_AES, CCKM_TKIP, WEP_CKIP, WEP_AUTO_CKIP,
            CCKM_AES, WPA_PSK_AES, WPA_AES, WPA2_PSK_TKIP, WPA2_TKIP
        }

        public enum POWERSAVE { POWERSAVE_OFF = 0, POWERSAVE_MAX = 1, POWERSAVE_FAST = 2 }

        /// <summary>
        /// Values are twice the rate in Mbps: 5.5 Mbps is 11 and 54 Mbps is 108, while 0 means
        /// automatic.
        /// </summary>
        public enum BITRATE
        {
            BITRATE_AUTO = 0, BITRATE_1 = 2, BITRATE_2 = 4, BITRATE_5_5 = 11, BITRATE_6 = 12, BITRATE_9 = 18,
            BITRATE_11 = 22, BITRATE_12 = 24, BITRATE_18 = 36, BITRATE_24 = 48, BITRATE_36 = 72, BITRATE_48 = 96, BITRATE_54 = 108
        }

        public enum RADIOMODE
        {
            /// <summary>
            /// Numbering starts at 1, so a profile blob holding 0 in this field becomes an unnamed
            /// RADIOMODE value after FromBytes.
            /// </summary>
            RADIOMODE_B_ONLY = 1, RADIOMODE_BG, RADIOMODE_G_ONLY, RADIOMODE_BG_LRS, RADIOMODE_A_ONLY, RADIOMODE_ABG, RADIOMODE_BGA
        }

        public enum WEPLEN { WEPLEN_NOT_SET = 0, WEPLEN_40BIT = 1, WEPLEN_128BIT = 2 }

        public enum CERTLOCATION { CERT_NONE = 0, CERT_FILE = 1, CERT_FULL_STORE = 2, CERT_IN_STORE = 3 }

        public enum CARDSTATE
        {
            CARDSTATE_NOT_INSERTED = 0, CARDSTATE_NOT_ASSOCIATED, CARDSTATE_ASSOCIATED, CARDSTATE_AUTHENTICATED,
            CARDSTATE_FCCTEST, CARDSTATE_NOT_SDC
        }

        /// <summary>Bytes of one native profile (packed): names, seven 4-byte fields, four 128-byte CRYPT blocks.</summary>
        public const int SDC_CONFIG_SIZE = 623;
        /// <summary>
        /// Capacity of the buffer GetAllConfigs hands the native side, and the list length it
        /// allocates when the caller passes null.
        /// </summary>
        const int MAX_CFGS = 20;

        /// <summary>
        /// One WiFi profile. The credentials that the Set*Cred calls write into the native profile
        /// travel in cfg, so AddConfig/ModifyConfig store them with the profile.
        /// </summary>
        public struct SDCConfig
        {
            public string configName;
            public string SSID;
            public string clientName;
            public int txPower;
            public AUTH authType;
            public EAPTYPE eapType;
            public POWERSAVE powerSave;
            public WEPTYPE wepType;
            public BITRATE bitRate;
            public RADIOMODE radioMode;
            /// <summary>
            /// The full native blob. Bytes 0 to 110 mirror the fields above; the remaining 512
            /// bytes are changed only by native calls, which is how credentials survive a round
            /// trip.
            /// </summary>
            public byte[] cfg;

            /// <summary>A profile with the radio's defaults (the argument only selects this constructor).</summary>
            public SDCConfig(int init)
            {
                configName = string.Empty;
                SSID = string.Empty;
                clientName = string.Empty;
                txPower = 0;
                authType = AUTH.AUTH_OPEN;
                eapType = EAPTYPE.EAP_NONE;
                powerSave = POWERSAVE.POWERSAVE_FAST;
                wepType = WEPTYPE.WEP_OFF;
                bitRate = BITRATE.BITRATE_AUTO;
                radioMode = RADIOMODE.RADIOMODE_BGA;
                cfg = new byte[SDC_CONFIG_SIZE];
            }

            internal byte[] ToBytes()
            {
                // Writes the managed fields into cfg in place and returns that same array,
                // replacing it only when it is missing or the wrong size. An SDCConfig copied by
                // value still shares cfg with the caller, because arrays are references. Bytes
                // from 111 on are never touched, so credentials already in the blob are kept.
                if (cfg == null || cfg.Length != SDC_CONFIG_SIZE) cfg = new byte[SDC_CONFIG_SIZE];
                PutAscii(cfg, 0, 33, configName);
                PutAscii(cfg, 33, 33, SSID);
                PutAscii(cfg, 66, 17, clientName);
                // Seven little-endian 4-byte fields at offsets 83, 87, 91, 95, 99, 103 and 107,
                // straight after the 83 bytes of name fields (33 + 33 + 17).
                int[] v = { txPower, (int)authType, (int)eapType, (int)powerSave, (int)wepType, (int)bitRate, (int)radioMode };
                for (int i = 0; i < v.Length; i++)
                    Array.Copy(BitConverter.GetBytes(v[i]), 0, cfg, 83 + 4 * i, 4);
                return cfg;
            }

            /// <summary>
            /// b must hold at least 623 bytes or Array.Copy throws. The blob is copied into the new
            /// profile's own cfg, so reusing the source buffer afterwards does not change the
            /// profile. Enum casts do not check values, so unknown native numbers survive as
            /// unnamed members.
            /// </summary>
            internal static SDCConfig FromBytes(byte[] b)
            {
                SDCConfig c = new SDCConfig(1);
                Array.Copy(b, c.cfg, SDC_CONFIG_SIZE);
                c.configName = Ascii(b, 0, 33);
                c.SSID = Ascii(b, 33, 33);
                c.clientName = Ascii(b, 66, 17);
                c.txPower = BitConverter.ToInt32(b, 83);
                c.authType = (AUTH)BitConverter.ToInt32(b, 87);
                c.eapType = (EAPTYPE)BitConverter.ToInt32(b, 91);
                c.powerSave = (POWERSAVE)BitConverter.ToInt32(b, 95);
                c.wepType = (WEPTYPE)BitConverter.ToInt32(b, 99);
                c.bitRate = (BITRATE)BitConverter.ToInt32(b, 103);
                c.radioMode = (RADIOMODE)BitConverter.ToInt32(b, 107);
                return c;
            }
        }

        /// <summary>
        /// The radio's global settings (DataType.SDCGlobalConfig, kept as its native bytes so a
        /// Get followed by a Set changes only what the caller changed). autoProfile is the bit mask
        /// of the profiles in the auto-profile list.
        /// </summary>
        public struct SDCGlobalConfig
        {
            /// <summary>
            /// Changing this field has no effect on the device until ToBytes copies it into raw,
            /// which happens at the start of both Get and Set.
            /// </summary>
            public uint autoProfile;
            public byte[] raw;

            /// <summary>
            /// The size and the autoProfile offset come from the marshalling layout of
            /// DataType.SDCGlobalConfig. That keeps this byte view in step with that struct without
            /// repeating its layout here.
            /// </summary>
            static readonly int size = Marshal.SizeOf(typeof(DataType.SDCGlobalConfig));
            static readonly int autoProfileOffset = (int)Marshal.OffsetOf(typeof(DataType.SDCGlobalConfig), "autoProfile");

            public SDCGlobalConfig(int init)
            {
                autoProfile = 0;
                raw = new byte[size];
            }

            internal byte[] ToBytes()
            {
                // A default SDCGlobalConfig has a null raw. It gets a zeroed buffer here, so
                // sending it with SetGlobalSettings writes zeros for every field except
                // autoProfile.
                if (raw == null || raw.Length != size) raw = new byte[size];
                Array.Copy(BitConverter.GetBytes(autoProfile), 0, raw, autoProfileOffset, 4);
                return raw;
            }

            internal void Load()
            {
                autoProfile = BitConverter.ToUInt32(raw, autoProfileOffset);
            }
        }

        /// <summary>The radio's connection state (the native CF10G_STATUS).</summary>
        public struct CF10G_STATUS
        {
            public string configName;
            public string SSID;
            public string APName;
            public string clientIP;
            public int channel;
            public int rssi;
            public CARDSTATE cardState;
        }

        public static int GetGlobalSettings(ref SDCGlobalConfig config)
        {
            // The current raw bytes, with autoProfile patched in, become the buffer the native
            // side fills. It is stored back even on failure, but autoProfile is reloaded from it
            // only on success.
            byte[] raw = config.ToBytes();
            int ret = IsCE ? FunctionCE.GetGlobalSettings(raw) : FunctionWM.GetGlobalSettings(raw);
            config.raw = raw;
            if (ret == 0) config.Load();
            return Result(ret);
        }

        public static int SetGlobalSettings(SDCGlobalConfig config)
        {
            // config is a copy, but raw is shared with the caller's struct, so writing autoProfile
            // into it also changes the caller's buffer.
            byte[] raw = config.ToBytes();
            return Result(IsCE ? FunctionCE.SetGlobalSettings(raw) : FunctionWM.SetGlobalSettings(raw));
        }

        /// <summary>Fills list (keeping its length, at most 20) with the stored profiles; count is their number.</summary>
        public static int GetAllConfigs(ref SDCConfig[] list, ref int count)
        {
            // A 20 × 623 block is contiguous, row after row. num goes in as the capacity (20) and
            // comes back as the number of stored profiles.
            byte[,] cfgs = new byte[MAX_CFGS, SDC_CONFIG_SIZE];
            int num = MAX_CFGS;
            int ret = IsCE ? FunctionCE.GetAllConfigs(cfgs, ref num) : FunctionWM.GetAllConfigs(cfgs, ref num);
            // On failure both list and count keep their previous contents.
            if (ret != 0) return Result(ret);
            if (list == null) list = new SDCConfig[MAX_CFGS];
            // Never more than the list can hold: a caller list of 10 with 15 stored profiles gives
            // count 10. Entries past count are left as they were.
            count = Math.Min(num, list.Length);
            byte[] one = new byte[SDC_CONFIG_SIZE];
            for (int i = 0; i < count; i++)
            {
                // Row i starts at byte i * 623, so row 2 starts at 1246. The single row buffer is
                // reused for every entry, which works because FromBytes copies it.
                Buffer.BlockCopy(cfgs, i * SDC_CONFIG_SIZE, one, 0, SDC_CONFIG_SIZE);
                list[i] = SDCConfig.FromBytes(one);
            }
            return Result(0);
        }

        /// <summary>The active profile: its index and name.</summary>
        public static int GetCurrentConfig(ref int num, ref string name)
        {
            // 33 bytes matches the configName field width in the profile blob. The name is decoded
            // even when the call fails.
            byte[] b = new byte[33];
            int ret = IsCE ? FunctionCE.GetCurrentConfig(ref num, b) : FunctionWM.GetCurrentConfig(ref num, b);
            name = Ascii(b, 0, b.Length);
            return Result(ret);
        }

        public static int AddConfig(SDCConfig config)
        {
            // The blob carries the names, the settings and any credentials stored earlier by the
            // Set*Cred calls on this profile.
            byte[] b = config.ToBytes();
            return Result(IsCE ? FunctionCE.AddConfig(b) : FunctionWM.AddConfig(b));
        }

        public static int ModifyConfig(string name, SDCConfig config)
        {
            byte[] b = config.ToBytes();
            // The stored profile is chosen by the separate NUL-terminated name argument, not read
            // from the blob.
            return Result(IsCE ? FunctionCE.ModifyConfig(Z(name), b) : FunctionWM.ModifyConfig(Z(name), b));
        }

        public static int DeleteConfig(string name)
        {
            return Result(IsCE ? FunctionCE.DeleteConfig(Z(name)) : FunctionWM.DeleteConfig(Z(name)));
        }

        public static int ActivateConfig(string name)
        {
            return Result(IsCE ? FunctionCE.ActivateConfig(Z(name)) : FunctionWM.ActivateConfig(Z(name)));
        }

        public static int GetCurrentStatus(ref CF10G_STATUS status)
        {
            byte[] b = new byte[256];
            int ret = IsCE ? FunctionCE.GetCurrentStatus(b) : FunctionWM.GetCurrentStatus(b);
            // On failure status keeps its previous values. On success the four strings take bytes
            // 0 to 98 (33 + 33 + 17 + 16 = 99), and the three ints follow at offsets 99, 103 and
            // 107 of the 256-byte buffer.
            if (ret == 0)
            {
                // configName[33] SSID[33] APName[17] clientIP[16], then channel, rssi and cardState (4 bytes each)
                status.configName = Ascii(b, 0, 33);
                status.SSID = Ascii(b, 33, 33);
                status.APName = Ascii(b, 66, 17);
                status.clientIP = Ascii(b, 83, 16);
                status.channel = BitConverter.ToInt32(b, 99);
                status.rssi = BitConverter.ToInt32(b, 103);
                status.cardState = (CARDSTATE)BitConverter.ToInt32(b, 107);
            }
            return Result(ret);
        }

        public static int SetPSK(ref SDCConfig config, string psk)
        {
            // The native side receives config's own cfg array, so what it stores there stays in
            // the caller's profile. It reaches the radio only when that profile is later passed to
            // AddConfig or ModifyConfig. The ref matters when ToBytes has to allocate a new cfg.
            byte[] b = config.ToBytes();
            return Result(IsCE ? FunctionCE.SetPSK(b, Z(psk)) : FunctionWM.SetPSK(b, Z(psk)));
        }

        public static int GetPSK(ref SDCConfig config, ref string psk)
        {
            byte[] b = config.ToBytes();
            // The key is read from the profile blob, not from the radio, into a 128-byte buffer
            // cut at the first NUL. It is decoded whether or not the call succeeded.
            byte[] p = new byte[128];
            int ret = IsCE ? FunctionCE.GetPSK(b, p) : FunctionWM.GetPSK(b, p);
            psk = Ascii(p, 0, p.Length);
            return Result(ret);
        }

        public static int SetMultipleWEPKeys(ref SDCConfig config, int txKey, WEPLEN len1, string key1, WEPLEN len2, string key2,
                                             WEPLEN len3, string key3, WEPLEN len4, string key4)
        {
            byte[] b = config.ToBytes();
            // Each key is sent as its own NUL-terminated buffer, with its WEPLEN as an int. txKey
            // is forwarded unchanged to select the transmit key.
            return Result(IsCE ? FunctionCE.SetMultipleWEPKeys(b, txKey, (int)len1, Z(key1), (int)len2, Z(key2), (int)len3, Z(key3), (int)len4, Z(key4))
                               : FunctionWM.SetMultipleWEPKeys(b, txKey, (int)len1, Z(key1), (int)len2, Z(key2), (int)len3, Z(key3), (int)len4, Z(key4)));
        }

        /// <summary>The four WEP keys of a profile and the index of the transmit key.</summary>
        public static int GetMultipleWEPKeys(ref SDCConfig config, ref int txKey, string[] keys)
        {
            byte[] b = config.ToBytes();
            int l1 = 0, l2 = 0, l3 = 0, l4 = 0;
            // Each key comes back in a 32-byte buffer. The four length outputs are received but
            // not returned to the caller.
            byte[][] k = { new byte[32], new byte[32], new byte[32], new byte[32] };
            int ret = IsCE ? FunctionCE.GetMultipleWEPKeys(b, ref txKey, ref l1, k[0], ref l2, k[1], ref l3, k[2], ref l4, k[3])
                           : FunctionWM.GetMultipleWEPKeys(b, ref txKey, ref l1, k[0], ref l2, k[1], ref l3, k[2], ref l4, k[3]);
            // keys is allocated by the caller and must not be null. At most four entries are
            // filled, and fewer if the array is shorter: an array of 2 gets only the first two
            // keys.
            for (int i = 0; i < 4 && i < keys.Length; i++) keys[i] = Ascii(k[i], 0, k[i].Length);
            return Result(ret);
        }

        public static int SetLEAPCred(ref SDCConfig config, string userName, string password)
        {
            byte[] b = config.ToBytes();
            // Like the other Set*Cred methods, this writes into the profile blob in config. Call
            // it before AddConfig or ModifyConfig so the stored profile carries the credentials.
            return Result(IsCE ? FunctionCE.SetLEAPCred(b, Z(userName), Z(password)) : FunctionWM.SetLEAPCred(b, Z(userName), Z(password)));
        }

        public static int SetEAPFASTCred(ref SDCConfig config, string userName, string password, string pacFileName, string pacPassword)
        {
            byte[] b = config.ToBytes();
            return Result(IsCE ? FunctionCE.SetEAPFASTCred(b, Z(userName), Z(password), Z(pacFileName), Z(pacPassword))
                               : FunctionWM.SetEAPFASTCred(b, Z(userName), Z(password), Z(pacFileName), Z(pacPassword)));
        }

        public static int SetPEAPMSCHAPCred(ref SDCConfig config, string userName, string password, CERTLOCATION certLocation, string caCert)
        {
            byte[] b = config.ToBytes();
            return Result(IsCE ? FunctionCE.SetPEAPMSCHAPCred(b, Z(userName), Z(password), (int)certLocation, Z(caCert))
                               : FunctionWM.SetPEAPMSCHAPCred(b, Z(userName), Z(password), (int)certLocation, Z(caCert)));
        }

        public static int SetPEAPGTCCred(ref SDCConfig config, string userName, string password, CERTLOCATION certLocation, string caCert)
        {
            byte[] b = config.ToBytes();
            return Result(IsCE ? FunctionCE.SetPEAPGTCCred(b, Z(userName), Z(password), (int)certLocation, Z(caCert))
                               : FunctionWM.SetPEAPGTCCred(b, Z(userName), Z(password), (int)certLocation, Z(caCert)));
        }

        public static int SetEAPTLSCred(ref SDCConfig config, string userName, string userCert, CERTLOCATION certLocation, string caCert)
        {
            byte[] b = config.ToBytes();
            return Result(IsCE ? FunctionCE.SetEAPTLSCred(b, Z(userName), Z(userCert), (int)certLocation, Z(caCert))
                               : FunctionWM.SetEAPTLSCred(b, Z(userName), Z(userCert), (int)certLocation, Z(caCert)));
        }

        public static int SetEAPTTLSCred(ref SDCConfig config, string userName, string password, CERTLOCATION certLocation, string caCert)
        {
            byte[] b = config.ToBytes();
            return Result(IsCE ? FunctionCE.SetEAPTTLSCred(b, Z(userName), Z(password), (int)certLocation, Z(caCert))
                               : FunctionWM.SetEAPTTLSCred(b, Z(userName), Z(password), (int)certLocation, Z(caCert)));
        }

        public static int SetPEAPTLSCred(ref SDCConfig config, string userName, string userCert, CERTLOCATION certLocation, string caCert)
        {
            byte[] b = config.ToBytes();
            return Result(IsCE ? FunctionCE.SetPEAPTLSCred(b, Z(userName), Z(userCert), (int)certLocation, Z(caCert))
                               : FunctionWM.SetPEAPTLSCred(b, Z(userName), Z(userCert), (int)certLocation, Z(caCert)));
        }

        /// <summary>
        /// The user name and password (or user certificate) the profile's EAP type carries, read
        /// with the Get*Cred call of that type; extra holds the PAC file/password (EAP-FAST) or the
        /// CA certificate (the certificate types), certLocation their certificate location.
        /// </summary>
        public static int GetCred(ref SDCConfig config, ref string userName, ref string password, ref string extra1,
                                  ref string extra2, ref int certLocation)
        {
            byte[] b = config.ToBytes();
            // Four zeroed 128-byte buffers. Whatever a branch does not fill decodes to the empty
            // string.
            byte[] u = new byte[128], p = new byte[128], e1 = new byte[128], e2 = new byte[128];
            int ret = 0;
            // The native getter is chosen by eapType, so that field must match the credential type
            // stored in the blob. EAP_NONE or an unknown value makes no native call, leaves ret at
            // 0 and returns 1 with four empty strings.
            switch (config.eapType)
            {
                case EAPTYPE.EAP_LEAP:
                    ret = IsCE ? FunctionCE.GetLEAPCred(b, u, p) : FunctionWM.GetLEAPCred(b, u, p);
                    break;
                case EAPTYPE.EAP_EAPFAST:
                    ret = IsCE ? FunctionCE.GetEAPFASTCred(b, u, p, e1, e2) : FunctionWM.GetEAPFASTCred(b, u, p, e1, e2);
                    break;
                case EAPTYPE.EAP_PEAPMSCHAP:
                    ret = IsCE ? FunctionCE.GetPEAPMSCHAPCred(b, u, p, ref certLocation, e1) : FunctionWM.GetPEAPMSCHAPCred(b, u, p, ref certLocation, e1);
                    break;
                case EAPTYPE.EAP_PEAPGTC:
                    ret = IsCE ? FunctionCE.GetPEAPGTCCred(b, u, p, ref certLocation, e1) : FunctionWM.GetPEAPGTCCred(b, u, p, ref certLocation, e1);
                    break;
                case EAPTYPE.EAP_EAPTLS:
                // PEAP-TLS shares the EAP-TLS getter, so both read a user name, a user certificate
                // and a CA certificate.
                case EAPTYPE.EAP_PEAPTLS:
                    ret = IsCE ? FunctionCE.GetEAPTLSCred(b, u, p, ref certLocation, e1) : FunctionWM.GetEAPTLSCred(b, u, p, ref certLocation, e1);
                    break;
                case EAPTYPE.EAP_EAPTTLS:
                    ret = IsCE ? FunctionCE.GetEAPTTLSCred(b, u, p, ref certLocation, e1) : FunctionWM.GetEAPTTLSCred(b, u, p, ref certLocation, e1);
                    break;
            }
            userName = Ascii(u, 0, u.Length);
            password = Ascii(p, 0, p.Length);
            // Only EAP-FAST fills extra2. The certificate types put the CA certificate in extra1,
            // and LEAP and EAP-FAST leave certLocation as the caller passed it.
            extra1 = Ascii(e1, 0, e1.Length);
            extra2 = Ascii(e2, 0, e2.Length);
            return Result(ret);
        }
        #endregion

        #region screen, power and backlight
        /// <summary>
        /// state is an output here and mode an input that passes straight through; the setter takes
        /// the same pair with state as input.
        /// </summary>
        public static int GetGSensorRotateMode(ref int state, byte mode)
        {
            return Result(IsCE ? FunctionCE.GetGSensorRotateMode(ref state, mode) : FunctionWM.GetGSensorRotateMode(ref state, mode));
        }

        public static int SetGSensorRotateMode(int state, byte mode)
        {
            return Result(IsCE ? FunctionCE.SetGSensorRotateMode(state, mode) : FunctionWM.SetGSensorRotateMode(state, mode));
        }

        public static int GetGSensorAutoSuspend(ref int state)
        {
            return Result(IsCE ? FunctionCE.GetGSensorAutoSuspend(ref state) : FunctionWM.GetGSensorAutoSuspend(ref state));
        }

        public static int SetGSensorAutoSuspend(int state)
        {
            return Result(IsCE ? FunctionCE.SetGSensorAutoSuspend(state) : FunctionWM.SetGSensorAutoSuspend(state));
        }

        /// <summary>
        /// The setting is forwarded as a plain int, with no checks on this side.
        /// </summary>
        public static int GetUnattendedSetting(ref int setting)
        {
            return Result(IsCE ? FunctionCE.GetUnattendedSetting(ref setting) : FunctionWM.GetUnattendedSetting(ref setting));
        }

        public static int SetUnattendedSetting(int setting)
        {
            return Result(IsCE ? FunctionCE.SetUnattendedSetting(setting) : FunctionWM.SetUnattendedSetting(setting));
        }

        /// <summary>The LCD backlight control (the native BKLCTL).</summary>
        public struct BklCtl
        {
            /// <summary>
            /// Field order and types follow DataType.BKLCTL; the Get and Set methods copy each one
            /// across by name.
            /// </summary>
            public uint batttimeout;
            public uint lightlevel;
            public uint actimeout;
            public uint aclightlevel;
            public uint backlightontap;
            public uint acbacklightontap;
            public uint usebattery;
            public uint useext;
        }

        /// <summary>The keypad backlight control (the native KEYBKLCTL).</summary>
        public struct KEYBKLCTL
        {
            public int keylighttimeout;
            public int keylightlevel;
            public int backlightonkey;
            public int ackeytimeout;
            public int acbacklightonkey;
            public int usebatterykey;
            public int useextkey;
        }

        /// <summary>The LCD and keypad levels the light sensor picks per ambient light (the native SensorLV).</summary>
        public struct SensorLV
        {
            public int LCDsunlightLV;
            public int LCDindoorLV;
            public int LCDdarkLV;
            public int KeysunlightLV;
            public int KeyindoorLV;
            public int KeydarkLV;
        }

        public static int GetBacklightCTL(ref BklCtl ctl)
        {
            DataType.BKLCTL n = new DataType.BKLCTL();
            int ret = IsCE ? FunctionCE.GetBacklightCTL(ref n) : FunctionWM.GetBacklightCTL(ref n);
            // The fields are copied whether or not ret is zero. After a failure ctl takes whatever
            // the native struct holds.
            ctl.batttimeout = n.batttimeout; ctl.lightlevel = n.lightlevel; ctl.actimeout = n.actimeout;
            ctl.aclightlevel = n.aclightlevel; ctl.backlightontap = n.backlightontap; ctl.acbacklightontap = n.acbacklightontap;
            ctl.usebattery = n.usebattery; ctl.useext = n.useext;
            return Result(ret);
        }

        public static int SetBacklightCTL(BklCtl ctl)
        {
            DataType.BKLCTL n = new DataType.BKLCTL();
            // Every field is sent, so any field the caller left at 0 is written to the device as
            // 0. Reading the values with GetBacklightCTL first keeps the fields you don't change.
            n.batttimeout = ctl.batttimeout; n.lightlevel = ctl.lightlevel; n.actimeout = ctl.actimeout;
            n.aclightlevel = ctl.aclightlevel; n.backlightontap = ctl.backlightontap; n.acbacklightontap = ctl.acbacklightontap;
            n.usebattery = ctl.usebattery; n.useext = ctl.useext;
            return Result(IsCE ? FunctionCE.SetBacklightCTL(ref n) : FunctionWM.SetBacklightCTL(ref n));
        }

        public static int GetKeyBacklightCTL(ref KEYBKLCTL ctl)
        {
            DataType.KEYBKLCTL n = new DataType.KEYBKLCTL();
            int ret = IsCE ? FunctionCE.GetKeyBacklightCTL(ref n) : FunctionWM.GetKeyBacklightCTL(ref n);
            ctl.keylighttimeout = n.keylighttimeout; ctl.keylightlevel = n.keylightlevel; ctl.backlightonkey = n.backlightonkey;
            ctl.ackeytimeout = n.ackeytimeout; ctl.acbacklightonkey = n.acbacklightonkey; ctl.usebatterykey = n.usebatterykey;
            ctl.useextkey = n.useextkey;
            return Result(ret);
        }

        public static int SetKeyBacklightCTL(KEYBKLCTL ctl)
        {
            // As with the LCD backlight, every field is written, so start from the values
            // GetKeyBacklightCTL returned.
            DataType.KEYBKLCTL n = new DataType.KEYBKLCTL();
            n.keylighttimeout = ctl.keylighttimeout; n.keylightlevel = ctl.keylightlevel; n.backlightonkey = ctl.backlightonkey;
            n.ackeytimeout = ctl.ackeytimeout; n.acbacklightonkey = ctl.acbacklightonkey; n.usebatterykey = ctl.usebatterykey;
            n.useextkey = ctl.useextkey;
            return Result(IsCE ? FunctionCE.SetKeyBacklightCTL(ref n) : FunctionWM.SetKeyBacklightCTL(ref n));
        }

        public static int GetLightSensorPower(ref bool state)
        {
            // The bool is marshalled by the binding's own declaration. This wrapper only forwards
            // it.
            return Result(IsCE ? FunctionCE.GetLightSensorPower(ref state) : FunctionWM.GetLightSensorPower(ref state));
        }

        public static int SetLightSensorPower(bool state)
        {
            return Result(IsCE ? FunctionCE.SetLightSensorPower(state) : FunctionWM.SetLightSensorPower(state));
        }

        public static int GetLightSensorLV(ref SensorLV lv)
        {
            DataType.SensorLV n = new DataType.SensorLV();
            // All six levels are copied even when the call fails.
            int ret = IsCE ? FunctionCE.GetLightSensorLV(ref n) : FunctionWM.GetLightSensorLV(ref n);
            lv.LCDsunlightLV = n.LCDsunlightLV; lv.LCDindoorLV = n.LCDindoorLV; lv.LCDdarkLV = n.LCDdarkLV;
            lv.KeysunlightLV = n.KeysunlightLV; lv.KeyindoorLV = n.KeyindoorLV; lv.KeydarkLV = n.KeydarkLV;
            return Result(ret);
        }

        public static int SetLightSensorLV(ref SensorLV lv)
        {
            // lv is taken by ref but only read. All six levels are sent, so unset fields go out as
            // 0.
            DataType.SensorLV n = new DataType.SensorLV();
            n.LCDsunlightLV = lv.LCDsunlightLV; n.LCDindoorLV = lv.LCDindoorLV; n.LCDdarkLV = lv.LCDdarkLV;
            n.KeysunlightLV = lv.KeysunlightLV; n.KeyindoorLV = lv.KeyindoorLV; n.KeydarkLV = lv.KeydarkLV;
            return Result(IsCE ? FunctionCE.SetLightSensorLV(ref n) : FunctionWM.SetLightSensorLV(ref n));
        }
        #endregion

        #region events and processes
        /// <summary>Signals an event (EventModify with EVENT_SET, as SetEvent is on the device).</summary>
        public static bool SetEvent(IntPtr hEvent)
        {
            // Returns the call's own bool without going through Result, so errCode is left
            // unchanged.
            return Win32.EventModify(hEvent, 3);
        }

        public static int ExecuteFile(string path, string args)
        {
            // Starts the program without waiting for it to end.
            return ExecuteFile(path, args, false);
        }

        /// <summary>Starts a program (and waits for its end when wait is set); 1 when it started.</summary>
        public static int ExecuteFile(string path, string args, bool wait)
        {
            try
            {
                // With UseShellExecute off, path must name an executable file; it is not opened by
                // file association.
                Process p = Process.Start(new ProcessStartInfo(path, args) { UseShellExecute = false });
                // WaitForExit has no timeout, so with wait set this blocks until the program ends.
                // Its exit code is not reported.
                if (wait && p != null) p.WaitForExit();
                return 1;
            }
            catch (Exception)
            {
                // Any failure to start, such as a missing file, ends up here and gives 0. errCode
                // is not changed.
                return 0;
            }
        }
        #endregion
    }
}
