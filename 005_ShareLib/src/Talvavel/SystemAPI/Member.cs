/*
 * Wraps native device calls for the WiFi SDIO switch, keypad locking and system information,
 * choosing the Windows CE 6.0 or Windows Mobile entry point from the OS major version captured
 * once in osver. Each public wrapper clears the shared errCode, calls the native function, and
 * maps a native 0 to a return of 1 and any other value to 0, storing that value in errCode. A
 * caller that gets 0 must read GetErrorCode before the next wrapper call, because that call resets
 * it. Key constants appear twice, as uint flags in KeyEnum and as int fields, with matching bit
 * values where both define a key.
 */
using System;
using System.Text;

namespace Talvavel.SystemAPI
{
    public partial class Member
    {
        /// <summary>
        /// Read once at type initialization; a Major of 6 selects the _CE native entry point in
        /// each wrapper below, and any other value selects the _WM one.
        /// </summary>
        public static OperatingSystem osver = System.Environment.OSVersion;

        /// <summary>
        /// Each key is a separate bit, so keys can be combined with OR into one mask; for example
        /// KEY_FN | KEY_SCAN gives 0x24, and KEY_ALL sets every bit.
        /// </summary>
        public class KeyEnum
        {
            public const uint KEY_GENERAL = 0x00000001;
            public const uint KEY_ALPHA = 0x00000002;
            public const uint KEY_FN = 0x00000004;
            public const uint KEY_CTRL = 0x00000008;
            public const uint KEY_ALT = 0x00000010;
            public const uint KEY_SCAN = 0x00000020;
            public const uint KEY_POWER = 0x00000040;
            public const uint KEY_SHIFT = 0x00000200;
            public const uint KEY_LSTRIGGER = 0x00000080;
            public const uint KEY_RSTRIGGER = 0x00000100;
            public const uint KEY_ALL = 0xFFFFFFFF;
        }

        /// <summary>
        /// Signed copies of most KeyEnum values for callers working with int; there are no CTRL or
        /// ALT entries here, and KEY_ALL stays uint because 0xFFFFFFFF does not fit in an int.
        /// </summary>
        public const int KEY_GENERAL = 0x00000001;
        public const int KEY_ALPHA = 0x00000002;
        public const int KEY_FN = 0x00000004;
        public const int KEY_SCAN = 0x00000020;
        public const int KEY_POWER = 0x00000040;
        public const int KEY_LSTRIGGER = 0x00000080;
        public const int KEY_RSTRIGGER = 0x00000100;
        public const int KEY_SHIFT = 0x00000200;
        public const uint KEY_ALL = 0xFFFFFFFF;

        /// <summary>
        /// Managed, string-typed copy of the native system information, filled only by a successful
        /// GetSysInfo.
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

        /// <summary>
        /// Holds the native error code of the most recent wrapper call only, or 0 after a success.
        /// </summary>
        private static int errCode = 0;
        public static int GetErrorCode()
        {
            return errCode;
        }
        /// <summary>
        /// Cuts the string at its first NUL character, turning a fixed-size native buffer into its
        /// text; for example "CP60\0\0\0" becomes "CP60", and a string with no NUL is left
        /// unchanged.
        /// </summary>
        private static void getsubstring(ref string gstr)
        {
            for (int i = 0; i < gstr.Length; i++)
                if (gstr.Substring(i, 1) == "\0") { gstr = gstr.Substring(0, i); break; }
        }

        #region SetWiFiSDIOStatus
        /// <summary>
        /// Returns 1 when the native call reports 0 and 0 otherwise, leaving the native result in
        /// errCode; onOff is passed through unchanged.
        /// </summary>
        public static int SetWiFiSDIOStatus(int onOff)
        {
            int gret = 2;

            errCode = 0;

            if (Member.osver.Version.Major == 6)    // Windows CE 6.0
                gret = global::SystemAPI.Function.SetWiFiSDIOStatus_CE(onOff);
            else
                gret = global::SystemAPI.Function.SetWiFiSDIOStatus_WM(onOff);

            if (gret == 0)
                return 1;
            else
            {
                errCode = gret;
                return 0;
            }
        }
        #endregion

        #region SetKeypadLock
        /// <summary>
        /// The key mask and lock state are copied into a native KeyAPI_LockKey structure in
        /// unmanaged memory, because the native function takes a pointer rather than the structure
        /// itself.
        /// </summary>
        public static int SetKeypadLock(uint key, uint lockState)
        {
            int gret = 0;

            errCode = 0;
            DataType.DataStruct.KeyAPI_LockKey structLockKey = new DataType.DataStruct.KeyAPI_LockKey();
            structLockKey.keyEnum = key;
            structLockKey.lockState = lockState;
            IntPtr pKeyAPI_LockKey = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(structLockKey));
            System.Runtime.InteropServices.Marshal.StructureToPtr(structLockKey, pKeyAPI_LockKey, true);

            if (Member.osver.Version.Major == 6)    // Windows CE 6.0
                gret = global::SystemAPI.Function.SetButtonLockEx_CE(pKeyAPI_LockKey);
            else
                gret = global::SystemAPI.Function.SetButtonLockEx_WM(pKeyAPI_LockKey);

            // Freed before the result is checked, so the buffer is released on both the success
            // and failure paths.
            System.Runtime.InteropServices.Marshal.FreeHGlobal(pKeyAPI_LockKey);
            if (gret == 0)
                return 1;
            else
            {
                errCode = gret;
                return 0;
            }
        }
        #endregion

        #region GetSysInfo
        /// <summary>
        /// On success fills every field of sysInfo and returns 1; on failure returns 0, sets
        /// errCode and leaves sysInfo as the caller passed it.
        /// </summary>
        public static int GetSysInfo(ref SysInfo sysInfo)
        {
            int gret = 0;

            errCode = 0;

            DataType.DataStruct.SYSINFO gSYSINFO = new DataType.DataStruct.SYSINFO();

            if (Member.osver.Version.Major == 6)    // Windows CE 6.0
                gret = global::SystemAPI.Function.GetSysInfo_CE(ref gSYSINFO);
            else
                gret = global::SystemAPI.Function.GetSysInfo_WM(ref gSYSINFO);

            if (gret == 0)
            {
                // Each text field is decoded from a fixed byte count, 16 or 32, then cut at its
                // first NUL; GetEncoding(0) uses the system default code page, while the OS and
                // bootloader versions are read as ASCII.
                sysInfo.DevDesc = System.Text.Encoding.GetEncoding(0).GetString(gSYSINFO.DevDesc, 0, 16);
                getsubstring(ref sysInfo.DevDesc);
                sysInfo.DevCFG = System.Text.Encoding.GetEncoding(0).GetString(gSYSINFO.DevCFG, 0, 16);
                getsubstring(ref sysInfo.DevCFG);
                sysInfo.SerialNum = System.Text.Encoding.GetEncoding(0).GetString(gSYSINFO.SerialNum, 0, 16);
                getsubstring(ref sysInfo.SerialNum);
                sysInfo.SerialNumReadOnly = System.Text.Encoding.GetEncoding(0).GetString(gSYSINFO.SerialNumReadOnly, 0, 16);
                getsubstring(ref sysInfo.SerialNumReadOnly);
                sysInfo.SerialNumPCBA = System.Text.Encoding.GetEncoding(0).GetString(gSYSINFO.SerialNumPCBA, 0, 16);
                getsubstring(ref sysInfo.SerialNumPCBA);
                sysInfo.Manufactory = System.Text.Encoding.GetEncoding(0).GetString(gSYSINFO.Manufactory, 0, 32);
                getsubstring(ref sysInfo.Manufactory);
                sysInfo.ManuDate = System.Text.Encoding.GetEncoding(0).GetString(gSYSINFO.ManuDate, 0, 16);
                getsubstring(ref sysInfo.ManuDate);
                sysInfo.OsVer = System.Text.Encoding.ASCII.GetString(gSYSINFO.OsVer, 0, 32);
                getsubstring(ref sysInfo.OsVer);
                sysInfo.BootloaderVer = System.Text.Encoding.ASCII.GetString(gSYSINFO.BootloaderVer, 0, 32);
                getsubstring(ref sysInfo.BootloaderVer);
                sysInfo.MicroPVer = System.Text.Encoding.GetEncoding(0).GetString(gSYSINFO.MicroPVer, 0, 32);
                getsubstring(ref sysInfo.MicroPVer);
                sysInfo.BTAddress = string.Format("{0:X2}{1:X2}{2:X2}{3:X2}{4:X2}{5:X2}", gSYSINFO.BTAddress[0], gSYSINFO.BTAddress[1], gSYSINFO.BTAddress[2], gSYSINFO.BTAddress[3], gSYSINFO.BTAddress[4], gSYSINFO.BTAddress[5]);
                sysInfo.BTAddress = System.Text.Encoding.ASCII.GetString(gSYSINFO.BTAddress, 0, 32);
                sysInfo.WiFiAddress = string.Format("{0:X2}{1:X2}{2:X2}{3:X2}{4:X2}{5:X2}", gSYSINFO.WiFiAddress[0], gSYSINFO.WiFiAddress[1], gSYSINFO.WiFiAddress[2], gSYSINFO.WiFiAddress[3], gSYSINFO.WiFiAddress[4], gSYSINFO.WiFiAddress[5]);
                sysInfo.WiFiAddress = System.Text.Encoding.ASCII.GetString(gSYSINFO.WiFiAddress, 0, 32);
                getsubstring(ref sysInfo.WiFiAddress);
                getsubstring(ref sysInfo.BTAddress);
                // IMEI is decoded from 32 bytes with the default code page and trimmed at the
                // first NUL like the other text fields.
                sysInfo.IMEI = System.Text.Encoding.GetEncoding(0).GetString(gSYSINFO.IMEI, 0, 32);
                getsubstring(ref sysInfo.IMEI);
                return 1;
            }
            else
            {
                errCode = gret;
                return 0;
            }
        }
        #endregion
    }
}
