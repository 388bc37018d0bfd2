/*
 * Identifies the device the program runs on: a screen class from the primary screen size, the OS
 * family and version from GetVersionEx, and a product identity from registry values under
 * HKLM\Ident and the SystemParametersInfo platform name. The product lookup calls the platform
 * lookup, which calls the version lookup. Each result is cached in a static field, but UnKnow also
 * serves as the cache's empty marker. A failed detection is therefore not remembered and is redone
 * on every call.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Text;

namespace Helper.Platform
{
    public class PlatformInfoHelper
    {
        private class Core
        {
            public const int SPI_GETPLATFORMNAME = 0x0104;

            [DllImport("coredll.dll")]
            public extern static bool GetVersionEx(ref OSVersionInfo osinfo);

            [DllImport("coredll.dll")]
            public extern static int SystemParametersInfo(int uiAction, int uiParam, StringBuilder lpvParam, int fWinIni);

            /// <summary>
            /// This is the layout passed to GetVersionEx. Its size field must be set before the
            /// call, and the version string is a fixed 128-character inline buffer.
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
        }

        private static EPlatformID _PlatformID = EPlatformID.UnKnow;
        private static EPlatformExID _PlatformExID = EPlatformExID.UnKnow;
        private static ETalvavelProductID _TalvavelProductIDEnum;

        /// <summary>
        /// The check ignores orientation: 240x320 and 320x240 both give QVGA, as do 240x400 and
        /// 400x240. 480x640 in either direction gives VGA, and any other size, such as 480x800,
        /// gives UnKnow.
        /// </summary>
        public static EVGA_Type GetVGAType()
        {
            int width, height;
            System.Drawing.Rectangle rectangle = Screen.PrimaryScreen.Bounds;
            width = rectangle.Width;
            height = Screen.PrimaryScreen.Bounds.Height;
            if ((width == 240 && height == 320) || (height == 240 && width == 320) ||
                (width == 240 && height == 400) || (height == 240 && width == 400))
            {
                return EVGA_Type.QVGA;
            }
            else if ((width == 480 && height == 640) || (height == 480 && width == 640))
            {
                return EVGA_Type.VGA;
            }

            return EVGA_Type.UnKnow;
        }

        public static EPlatformID GetPlatformID()
        {
            if (_PlatformID == EPlatformID.UnKnow)
            {

                _PlatformID = _GetPlatformID();
            }
            return _PlatformID;
        }

        public static EPlatformExID GetPlatformExID()
        {
            if (_PlatformExID == EPlatformExID.UnKnow)
            {
                _PlatformExID = _GetPlatformExID();


            }
            return _PlatformExID;
        }

        public static ETalvavelProductID GetTalvavelProductID()
        {
            if (_TalvavelProductIDEnum == ETalvavelProductID.UnKnow)
            {
                _TalvavelProductIDEnum = _GetTalvavelProductID();
            }

            return _TalvavelProductIDEnum;
        }

        public static string GetTalvavelProductName()
        {
            ETalvavelProductID productID = GetTalvavelProductID();

            return productID.ToString();
        }

        /// <summary>
        /// CE_5_0, CE_6_0 and CE_7_0 count as CE, WM_6_1 and WM_6_5 as WM, and anything else as
        /// UnKnow.
        /// </summary>
        private static EPlatformID _GetPlatformID()
        {
            EPlatformExID platformExID = GetPlatformExID();

            switch (platformExID)
            {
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

        private static EPlatformExID _GetPlatformExID()
        {
            var osvi = new Core.OSVersionInfo();
            // The structure size is stored first so the native call knows which layout it
            // receives.
            osvi.OSVersionInfoSize = Marshal.SizeOf(typeof(Core.OSVersionInfo));

            // The return value is not checked; if the call fails, the version fields stay 0 and
            // the method falls through to UnKnow.
            Core.GetVersionEx(ref osvi);
            int iMajor = osvi.majorVersion;
            int iMinor = osvi.minorVersion;

            // Major 5 covers both families: 5.0 maps to CE_5_0, 5.1 to WM_6_1 and 5.2 to WM_6_5,
            // while 6.0 and 7.0 are CE. A pair such as 5.3 or 6.1 gives UnKnow.
            if (iMajor == 5)
            {
                //mode 5.0 cpt9700 cp30 cp90, cp60ce
                //mode 5.1 4430 9000
                //mode 5.02 9500 cp50
                if (iMinor == 0)
                {
                    return EPlatformExID.CE_5_0;
                }
                else if (iMinor == 1)
                {
                    return EPlatformExID.WM_6_1;
                }
                else if (iMinor == 2)
                {
                    return EPlatformExID.WM_6_5;
                }
            }
            else if (iMajor == 6)
            {
                if (iMinor == 0)
                {
                    return EPlatformExID.CE_6_0;
                }
            }
            else if (iMajor == 7)
            {
                if (iMinor == 0)
                {
                    return EPlatformExID.CE_7_0;
                }
            }
            return EPlatformExID.UnKnow;
        }

        /// <summary>
        /// Stops early when the platform is unknown. An OrigName of Taurus, 9700 or CPT9700 wins on
        /// either family, choosing TaurusWM or Taurus by platform. Otherwise WM devices are matched
        /// by platform name, and CE devices by OrigName and then DeviceModel.
        /// </summary>
        private static ETalvavelProductID _GetTalvavelProductID()
        {
            EPlatformID platformId = PlatformInfoHelper.GetPlatformID();
            if (platformId == EPlatformID.UnKnow)
            {
                return ETalvavelProductID.UnKnow;
            }
            // GetCEOrigName returns "Unknow" when the value is missing or empty, which matches
            // none of the names below.
            string ceOrigName = GetCEOrigName();

            if (ceOrigName != null && ceOrigName.Length > 0)
            {
                if (ceOrigName == "Taurus" || ceOrigName == "9700" || ceOrigName == "CPT9700")
                {
                    if (platformId == EPlatformID.WM)
                    {
                        return ETalvavelProductID.TaurusWM;
                    }
                    else
                    {
                        return ETalvavelProductID.Taurus;
                    }
                }
            }


            string productName = null;

            if (platformId == EPlatformID.WM)
            {
                productName = GetWMPlatformName();
                
                if (productName == null || productName.Length == 0)
                {
                    return ETalvavelProductID.UnKnow;
                }
                // Trimmed first so surrounding spaces do not break the exact, case-sensitive
                // comparisons. Only the CPT9200 test upper-cases, so "cpt9200" also maps to
                // HummingBird. For example, " CP55 " becomes "CP55" and gives CP55WM.
                productName = productName.Trim();
                if (productName.Equals("CP30"))
                {
                    return ETalvavelProductID.CP30;
                }
                else if (productName.Equals("CP50"))
                {
                    return ETalvavelProductID.CP50;
                }
                else if (productName.Equals("CP60"))
                {
                    // CP60, CP60WM and ZOOM3 all map to the same product.
                    return ETalvavelProductID.CP60WM;
                }
                else if (productName.Equals("CP60WM"))
                {
                    return ETalvavelProductID.CP60WM;
                }
                else if (productName.Equals("ZOOM3"))
                {
                    return ETalvavelProductID.CP60WM;
                }
                else if (productName.Equals("HummingBird") || productName.Equals("9200") || productName.ToUpper().Equals("CPT9200"))
                {
                    return ETalvavelProductID.HummingBird;
                }


                else if (productName.Equals("CP55") || productName.Equals("SDP4430"))
                {
                    return ETalvavelProductID.CP55WM;
                }
                else if (productName.Equals("Taurus"))
                {
                    return ETalvavelProductID.TaurusWM;
                }
            }
            else if (platformId == EPlatformID.CE)
            {
                if (ceOrigName.Equals("CP55"))
                {
                    return ETalvavelProductID.CP55;
                }
                else if ( ceOrigName.Equals("CP60") ||  ceOrigName.Equals("CP60CE"))
                {
                   return ETalvavelProductID.CP60CE;
                }
                // This is reached only when OrigName is not CP55, CP60 or CP60CE. A missing
                // DeviceModel yields "Unknow", which falls through to UnKnow.
                productName = GetCEDeviceModel();
                
                if (productName.Equals("CPT9400") || productName.Equals("CPT9400CE"))
                {
                    return ETalvavelProductID.CPT9400CE;
                }
                else if (productName.Equals("CPT9300") || productName.Equals("CPT9300CE"))
                {
                    return ETalvavelProductID.CPT9300CE;
                }
                else if (productName.Equals("CPT9600") || productName.Equals("CPT9600CE"))
                {
                    return ETalvavelProductID.CPT9600CE;
                }
                else if (productName.Equals("CP60") || productName.Equals("CP60CE"))
                {
                    return ETalvavelProductID.CP60CE;
                }
            }

            return ETalvavelProductID.UnKnow;
        }

        /// <summary>
        /// Opens HKLM\Ident and reads DeviceModel as text. Convert.ToString turns a missing value
        /// into an empty string, leaving "Unknow". If the key is missing, OpenSubKey returns null,
        /// GetValue throws, the catch swallows it, and the null key is not closed.
        /// </summary>
        private static string GetCEDeviceModel()
        {
            string deviceModel = "Unknow";
            RegistryKey rKey = Registry.LocalMachine;
            try
            {
                rKey = rKey.OpenSubKey("Ident");
                string devModel = Convert.ToString(rKey.GetValue("DeviceModel"));
                if (devModel != null && devModel.Length > 0)
                {
                    deviceModel = devModel;
                }
            }
            catch
            {
            }
            if (rKey != null)
            {
                rKey.Close();
            }
            return deviceModel;
        }

        /// <summary>
        /// Follows the same pattern as GetCEDeviceModel for the OrigName value, with "Unknow" as
        /// the fallback.
        /// </summary>
        private static string GetCEOrigName()
        {
            string deviceModel = "Unknow";

            RegistryKey rKey = Registry.LocalMachine;
            try
            {
                rKey = rKey.OpenSubKey("Ident");
                string devModel = Convert.ToString(rKey.GetValue("OrigName"));
                if (devModel != null && devModel.Length > 0)
                {
                    deviceModel = devModel;
                }
            }
            catch
            {
            }
            if (rKey != null)
            {
                rKey.Close();
            }
            return deviceModel;
        }
        /// <summary>
        /// Fills a 200-character buffer with the platform name. The return code is ignored, so a
        /// failed call leaves the buffer empty; the caller then sees an empty string and treats it
        /// as UnKnow.
        /// </summary>
        private static string GetWMPlatformName()
        {
            StringBuilder str = new StringBuilder(200);

            Core.SystemParametersInfo(Core.SPI_GETPLATFORMNAME, 200, str, 0);

            if (str == null)
            {
                return null;
            }

            return str.ToString();
        }
    }
}
