/*
 * Detects the OS version, the device product and the screen class of the running device. The OS
 * version comes from a direct GetVersionEx call into coredll.dll. Its major and minor numbers are
 * mapped to a detailed platform ID, which is then reduced to CE or WM. The product ID builds on
 * that platform ID and on names read from HKEY_LOCAL_MACHINE\Ident or, on WM, from
 * SystemParametersInfo. The three results are kept in static fields, each computed on first
 * request; the product lookup calls the platform lookup, which in turn calls the detailed lookup.
 */
using System;
using System.Windows.Forms;

namespace Helper.Platform
{
    /// <summary>
    /// 専 門 H   : 取得硬体平台ID及各類作業系統的相關資訊
    /// </summary>
    public class PlatformInfoHelper
    {
        #region Unmanaged Code

        /// <summary>
        /// Holds the native declarations used by the private lookups; both entry points are
        /// imported from coredll.dll.
        /// </summary>
        class Core
        {
            /// <summary>
            /// OS Version Information structure.
            /// </summary>
            // version info structure
            public struct OSVersionInfo
            {
                /// <summary>
                /// Must be set to the marshaled size of this struct before calling GetVersionEx, as
                /// done in _GetPlatformExID.
                /// </summary>
                public int OSVersionInfoSize;
                public int majorVersion;
                public int minorVersion;
                public int buildNumber;
                public int platformId;
                /// <summary>
                /// Marshaled as a fixed 128-character inline buffer, matching the size of the
                /// native version-string field.
                /// </summary>
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 128)]
                public string versionString;
            }

            /// <summary>
            /// Retreives the current operating system name and version information.
            /// </summary>
            /// <param name="osinfo">OSVersionInfo structure</param>
            /// <returns>true or false</returns>
            [System.Runtime.InteropServices.DllImport("coredll.dll")]
            public static extern bool GetVersionEx(ref OSVersionInfo osinfo);

            /// <summary>
            ///<para>The SPI_GETPLATFORMNAME action retreives the name of the operation system running on the device.</para>
            /// </summary>
            public const int SPI_GETPLATFORMNAME = 0x0104;

            /// <summary>
            ///<para>Retrieves or sets the value of one of the system-wide parameters.</para>
            ///<para>This function can also update the user profile while setting a parameter.</para>
            /// </summary>
            /// <param name="uiAction">The system-wide parameter to query or set.</param>
            /// <param name="uiParam">A parameter whose usage and format depends on the system parameter being queried or set.</param>
            /// <param name="lpvParam">The member usage and format depends on the system parameter being queried or set.</param>
            /// <param name="fWinIni">If a system parameter is being set, specifies whether the user profile is to be updated, and if so, whether the WM_SETTINGCHAGE message is to be broadcast to all top-level windows to notify them of the change.</param>
            /// <returns>One if available. Zero if not available</returns>
            [System.Runtime.InteropServices.DllImport("coredll.dll")]
            public static extern int SystemParametersInfo(int uiAction, int uiParam, System.Text.StringBuilder lpvParam, int fWinIni);
        }

        #endregion

        #region 相關方法 ..

        /// <summary>
        /// UnKnow doubles as the not-yet-computed marker in all three caches, so a device that
        /// resolves to UnKnow is probed again on every call.
        /// </summary>
        private static EPlatformID _PlatformID = EPlatformID.UnKnow;
        private static EPlatformExID _PlatformExID = EPlatformExID.UnKnow;
        private static ETalvavelProductID _TalvavelProductIDEnum = ETalvavelProductID.UnKnow;

        /// <summary>
        /// Classifies by the primary screen's pixel bounds only.
        /// </summary>
        public static EVGA_Type GetVGAType()
        {
            int nWidth, nHeight;
            System.Drawing.Rectangle r = Screen.PrimaryScreen.Bounds;
            nWidth = r.Width;
            nHeight = Screen.PrimaryScreen.Bounds.Height;

            // Portrait and landscape are both accepted: 240x320 and 240x400 count as QVGA, 480x640
            // as VGA, and any other size such as 480x800 is UnKnow.
            if ((((nWidth == 320) && (nHeight == 240)) || ((nHeight == 320) && (nWidth == 240)))
                ||
                (((nWidth == 400) && (nHeight == 240)) || (nHeight == 400) && (nWidth == 240)))
            {
                return EVGA_Type.QVGA;
            }
            else if ((nWidth == 640 && nHeight == 480) || (nHeight == 640 && nWidth == 480))
            {
                return EVGA_Type.VGA;
            }

            return EVGA_Type.UnKnow;
        }



        /// <summary>
        /// 取得作業系統
        /// </summary>
        /// <returns></returns>
        public static EPlatformID GetPlatformID()
        {
            if (_PlatformID == EPlatformID.UnKnow)
            {
                _PlatformID = _GetPlatformID();
            }
            return _PlatformID;
        }

        /// <summary>
        /// 取得作業系統 舊有的版本可能會有誤判
        /// </summary>
        /// <returns></returns>
        public static EPlatformExID GetPlatformExID()
        {
            if (_PlatformExID == EPlatformExID.UnKnow)
            {
                _PlatformExID = _GetPlatformExID();
            }
            return _PlatformExID;
        }

        /// <summary>
        /// 取得TalvaVel 的產品ID
        /// </summary>
        /// <returns></returns>
        public static ETalvavelProductID GetTalvavelProductID()
        {
            if (_TalvavelProductIDEnum == ETalvavelProductID.UnKnow)
            {
                _TalvavelProductIDEnum = _GetTalvavelProductID();
            }
            return _TalvavelProductIDEnum;
        }

        /// <summary>
        /// 取得TalvaVel 的產品名稱
        /// </summary>
        /// <returns></returns>
        public static string GetTalvavelProductName()
        {
            // The enum member name serves as the product name, so an undetected device gives the
            // text UnKnow.
            ETalvavelProductID productID = PlatformInfoHelper.GetTalvavelProductID();
            return productID.ToString();
        }

        #endregion

        #region 私有方法 ..

        private static EPlatformID _GetPlatformID()
        {
            // The coarse ID is derived only from the detailed one, so a detailed version without a
            // case here maps to UnKnow.
            EPlatformExID exPlatformID = GetPlatformExID();
            switch (exPlatformID)
            {
                case EPlatformExID.CE_5_0:
                case EPlatformExID.CE_6_0:
                case EPlatformExID.CE_7_0:
                    {
                        return EPlatformID.CE;
                    }
                case EPlatformExID.WM_6_1:
                case EPlatformExID.WM_6_5:
                    {
                        return EPlatformID.WM;
                    }
            }
            return EPlatformID.UnKnow;
        }

        private static EPlatformExID _GetPlatformExID()
        {
            //System.Environment.OSVersion.Platform 與 .Version 在舊有的系統可能會取不到值
            //因此以自行建構的 runtime code 來判斷

            //PALOS 5.0
            // version: 5.00.1103.0 - windows CE v5.00
            //
            //Microsoft Windows CE - Version 5.00 (Build 1103)
            //CE 501

            Core.OSVersionInfo osvi = new Core.OSVersionInfo();
            // GetVersionEx reads this size field to know which structure it was given, so it is
            // set from the marshaled size before the call.
            osvi.OSVersionInfoSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(Core.OSVersionInfo));
            // The return value is ignored; if the call fails, the version fields stay zero, which
            // falls through to UnKnow below.
            Core.GetVersionEx(ref osvi);

            int majorV = osvi.majorVersion;
            int minorV = osvi.minorVersion;

            // Major and minor pairs map as 5.0 to CE 5.0, 5.1 to WM 6.1, 5.2 to WM 6.5, 6.0 to CE
            // 6.0 and 7.0 to CE 7.0; for example, the version 5.00.1103 quoted above gives CE_5_0.
            if (majorV == 5)
            {
                if (minorV == 0)
                {
                    return EPlatformExID.CE_5_0;
                }
                else if (minorV == 1)
                {
                    return EPlatformExID.WM_6_1;
                }
                else if (minorV == 2)
                {
                    return EPlatformExID.WM_6_5;
                }
            }
            else if (majorV == 6)
            {
                if (minorV == 0)
                {
                    return EPlatformExID.CE_6_0;
                }
            }
            else if (majorV == 7)
            {
                if (minorV == 0)
                {
                    return EPlatformExID.CE_7_0;
                }
            }
            return EPlatformExID.UnKnow;
        }

        private static ETalvavelProductID _GetTalvavelProductID()
        {
            EPlatformID platformID = GetPlatformID();
            // Product detection is attempted only on a recognized CE or WM platform.
            if (platformID == EPlatformID.UnKnow)
            {
                return ETalvavelProductID.UnKnow;
            }

            // GetCEOrigName returns Unknow rather than null when the registry value is absent or
            // unreadable, so the later Equals calls on origName always have a string.
            string origName = PlatformInfoHelper.GetCEOrigName();
            if (origName != null && origName.Length > 0)
            {
                // The registry original name takes precedence over the later per-platform checks;
                // since the platform is known to be CE or WM here, a match yields TaurusWM on WM
                // and Taurus on CE.
                if (origName == "Taurus" || origName == "9700" || origName == "CPT9700")
                {
                    // PlatformID != WM  時 為 PalmOS
                    // PlatformID == WM  時 為 WinMoble 或 WinCE
                    if (platformID == EPlatformID.WM)
                    {
                        return ETalvavelProductID.TaurusWM;
                    }
                    return ETalvavelProductID.Taurus;
                }
            }

            string strPlatformName = null;
            if (platformID == EPlatformID.WM)
            {
                // On WM the product comes from the platform name reported by SystemParametersInfo,
                // trimmed of surrounding spaces; an empty name ends with UnKnow.
                strPlatformName = GetWMPlatformName();
                if (strPlatformName == null || strPlatformName.Length == 0)
                {
                    return ETalvavelProductID.UnKnow;
                }
                strPlatformName = strPlatformName.Trim();
                // Matches are exact and case-sensitive except the CPT9200 test, which upper-cases
                // first; several names share one ID, for example CP60, CP60WM and ZOOM3 all give
                // CP60WM.
                if (strPlatformName.Equals("CP30"))
                {
                    return ETalvavelProductID.CP30;
                }
                else if (strPlatformName.Equals("CP50"))
                {
                    return ETalvavelProductID.CP50;
                }
                else if (strPlatformName.Equals("CP60"))
                {
                    return ETalvavelProductID.CP60WM;
                }
                else if (strPlatformName.Equals("CP60WM"))
                {
                    return ETalvavelProductID.CP60WM;
                }
                else if (strPlatformName.Equals("ZOOM3"))
                {
                    return ETalvavelProductID.CP60WM;
                }
                else if (strPlatformName.Equals("HummingBird") || strPlatformName.Equals("9200")
                 || strPlatformName.ToUpper().Equals("CPT9200"))
                {
                    return ETalvavelProductID.HummingBird;
                }
                else if (strPlatformName.Equals("CP55") || strPlatformName.Equals("SDP4430"))
                {
                    return ETalvavelProductID.CP55WM;
                }
                else if (strPlatformName.Equals("Taurus"))
                {
                    return ETalvavelProductID.TaurusWM;
                }
            }
            else if (platformID == EPlatformID.CE)
            {
                // On CE the original name is checked first and the DeviceModel value second, so a
                // device whose original name is CP55 is CP55 whatever its model string.
                if (origName.Equals("CP55"))
                {
                    return ETalvavelProductID.CP55;
                }
                else if (origName.Equals("CP60") || origName.Equals("CP60CE"))
                {
                    return ETalvavelProductID.CP60CE;
                }

                strPlatformName = GetCEDeviceModel();
                if (strPlatformName.Equals("CPT9400") || strPlatformName.Equals("CPT9400CE"))
                {
                    return ETalvavelProductID.CPT9400CE;
                }
                else if (strPlatformName.Equals("CPT9300") || strPlatformName.Equals("CPT9300CE"))
                {
                    return ETalvavelProductID.CPT9300CE;
                }
                else if (strPlatformName.Equals("CPT9600") || strPlatformName.Equals("CPT9600CE"))
                {
                    return ETalvavelProductID.CPT9600CE;
                }
                else if (strPlatformName.Equals("CP60") || strPlatformName.Equals("CP60CE"))
                {
                    return ETalvavelProductID.CP60CE;
                }
            }
            return ETalvavelProductID.UnKnow;
        }

        /// <summary>
        /// Reads the DeviceModel value under the Ident key; an absent key or value, an empty string
        /// or any exception leaves the default Unknow, so the result is never null.
        /// </summary>
        private static string GetCEDeviceModel()
        {
            string strRtn = "Unknow";
            Microsoft.Win32.RegistryKey key = null;
            key = Microsoft.Win32.Registry.LocalMachine;
            try
            {
                key = key.OpenSubKey("Ident");
                string strValue = Convert.ToString(key.GetValue("DeviceModel"));
                if (strValue != null && strValue.Length > 0)
                {
                    strRtn = strValue;
                }
            }
            catch
            {
            }
            if (key != null)
            {
                key.Close();
            }
            return strRtn;
        }

        /// <summary>
        /// Same lookup as GetCEDeviceModel but for the OrigName value, with the same Unknow
        /// fallback.
        /// </summary>
        private static string GetCEOrigName()
        {
            string strRtn = "Unknow";
            Microsoft.Win32.RegistryKey key = null;
            key = Microsoft.Win32.Registry.LocalMachine;
            try
            {
                key = key.OpenSubKey("Ident");
                string strValue = Convert.ToString(key.GetValue("OrigName"));
                if (strValue != null && strValue.Length > 0)
                {
                    strRtn = strValue;
                }
            }
            catch
            {
            }
            if (key != null)
            {
                key.Close();
            }
            return strRtn;
        }

        private static string GetWMPlatformName()
        {
            // The 200-character buffer and the 200 passed as uiParam describe the same capacity;
            // if the call fills nothing, the result is an empty string, which the caller treats as
            // unknown.
            System.Text.StringBuilder sb = new System.Text.StringBuilder(200);
            Core.SystemParametersInfo(Core.SPI_GETPLATFORMNAME, 200, sb, 0);
            if (sb == null)
            {
                return null;
            }
            return sb.ToString();
        }

        #endregion

    }
}
