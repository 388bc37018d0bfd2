/*
 * Identifies which Windows CE family the device runs by reading the OS version through
 * GetVersionEx and caching the answer in static fields. GetPlatformID obtains the detailed id from
 * GetPlatformExID and folds it into CE or WM. GetPlatformExID computes that detailed id through
 * _GetPlatformExID. Both caches treat UnKnow as not yet computed.
 */
using System.Text;
using System.Runtime.InteropServices;


namespace AppIcon
{
    public class PlatformInfoHelper
    {
        #region Core
        class Core
        {
            #region GetVersionEx
            /// <summary>
            /// Marshaled version record. The caller fills OSVersionInfoSize before GetVersionEx,
            /// and versionString is a fixed inline buffer of 128 characters.
            /// </summary>
            public struct OSVersionInfo
            {
                public int OSVersionInfoSize;
                public int majorVersion;
                public int minorVersion;
                public int buildNumber;
                public int platformId;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
                public string versionString;
            }
            [DllImport("coredll.dll")]
            public static extern bool GetVersionEx(ref OSVersionInfo osinfo);
            #endregion

            #region SystemParametersInfo
            public const int SPI_GETPLATFORMNAME = 260; // 0x0104
            [DllImport("coredll.dll")]
            public static extern int SystemParametersInfo(
                int uiAction,
                int uiParam,
                StringBuilder lpvParam,
                int fWinIni
                );
            #endregion
        }
        #endregion


        #region static methods
        /// <summary>
        /// Per-process caches for the two ids; a cached UnKnow counts as not computed.
        /// </summary>
        private static EPlatformID _PlatformID;
        private static EPlatformExID _PlatformExID;
        public static EPlatformID GetPlatformID() {
            // An UnKnow result is never kept as final, so an unrecognized device repeats the
            // version query on every call.
            if (_PlatformID == EPlatformID.UnKnow) {
                _PlatformID = _GetPlatformID();
            }
            return _PlatformID;
        }

        public static EPlatformExID GetPlatformExID() {
            if (_PlatformExID == EPlatformExID.UnKnow) {
                _PlatformExID = _GetPlatformExID();
            }
            return _PlatformExID;
        }

        private static EPlatformID _GetPlatformID() {
            // Folds the detailed id into a family. For example, a device reported as WM_6_5 yields
            // WM, and CE_7_0 yields CE.
            switch (GetPlatformExID()) {
                case EPlatformExID.CE_5_0:
                case EPlatformExID.CE_6_0:
                case EPlatformExID.CE_7_0:
                    return EPlatformID.CE;
                case EPlatformExID.WM_6_1:
                case EPlatformExID.WM_6_5:
                    return EPlatformID.WM;
                default:
                    return EPlatformID.UnKnow;
            }
        }

        private static EPlatformExID _GetPlatformExID() {
            Core.OSVersionInfo info = new Core.OSVersionInfo();
            // GetVersionEx reads the structure size from this field, so it is set before the call.
            info.OSVersionInfoSize = Marshal.SizeOf(typeof(Core.OSVersionInfo));
            Core.GetVersionEx(ref info);
            int major = info.majorVersion;
            int minor = info.minorVersion;
            // Maps major.minor pairs: 5.0 to CE_5_0, 5.1 to WM_6_1, 5.2 to WM_6_5, 6.0 to CE_6_0
            // and 7.0 to CE_7_0. Other pairs, such as 5.3 or 6.1, fall through to UnKnow.
            if (major == 5)
            {
                if (minor == 0)
                {
                    return EPlatformExID.CE_5_0;
                }
                else if (minor == 1)
                {
                    return EPlatformExID.WM_6_1;
                }
                else if (minor == 2)
                {
                    return EPlatformExID.WM_6_5;
                }
            }
            else if (major == 6)
            {
                if (minor == 0)
                {
                    return EPlatformExID.CE_6_0;
                }
            }
            else if (major == 7)
            {
                if (minor == 0)
                {
                    return EPlatformExID.CE_7_0;
                }
            }

            return EPlatformExID.UnKnow;
        }
        #endregion
    }
}
