/*
 * Reports the screen resolution class and the platform kind to the program. PlatformInfoHelper
 * maps the primary screen width to a VGA_TypeEnum value. It also asks coredll.dll's GetVersionEx
 * for the OS version, maps that version to CE or WM, and caches the answer in a static field. Both
 * enums start at UnKnow = 0, which is also what each method returns when none of its cases match.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PowerManager
{
    /// <summary>
    /// Summary description for PlatFormInfo.
    /// </summary>
    internal class PlatFormInfo
    {
        public PlatFormInfo()
        {
        }
    
        /// <summary>
        ///名  称：获取平台信息辅助类
        /// </summary>
        public class PlatformInfoHelper
        {
            // 平台标示
            private static PlatformIDEnum _PlatformID = PlatformIDEnum.UnKnow;
     
            /// <summary>
            /// 获取屏幕分辨率类型
            /// </summary>
            /// <returns>VGA_TypeEnum</returns>
            public static VGA_TypeEnum GetVGAType()
            {
                // Only the width is checked: 240 gives QVGA and 480 gives VGA, while any other
                // width, such as 320 or 640, gives UnKnow.
                VGA_TypeEnum VGAType = VGA_TypeEnum.UnKnow;
                int ScreenWidth = Screen.PrimaryScreen.Bounds.Width;
                switch (ScreenWidth)
                {
                    case 240:
                        {
                            VGAType = VGA_TypeEnum.QVGA;
                            break;
                        }
                    case 480:
                        {
                            VGAType = VGA_TypeEnum.VGA;
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
                return VGAType;
            }

            /// <summary>
            /// 获取平台ID
            /// </summary>
            /// <returns></returns>
            public static PlatformIDEnum GetPlatformID()
            {
                // The version is queried only while the cached value is UnKnow. An unmatched
                // version is therefore queried again on every call, while a matched one is reused.
                if (_PlatformID==PlatformIDEnum.UnKnow)
                {
                    Core.OSVersionInfo osInfo = new Core.OSVersionInfo();
                    // The size field must be set to the struct's marshaled size before the call,
                    // as GetVersionEx expects for this struct.
                    osInfo.OSVersionInfoSize = Marshal.SizeOf(typeof(Core.OSVersionInfo));
                    Core.GetVersionEx(ref osInfo);

                     
                    int major = osInfo.majorVersion;
                    int minor = osInfo.minorVersion;
                    
                     // Versions 5.0 and 6.0 map to CE, and 5.1 and 5.2 map to WM; any other
                     // version leaves the result UnKnow.
                     if (major == 5)
                    {
                        if (minor == 0)
                        {
                            _PlatformID = PlatformIDEnum.CE;
                        }
                        else if (minor == 1)
                        {
                            _PlatformID = PlatformIDEnum.WM;
                        }
                        else if (minor == 2)
                        {
                            _PlatformID = PlatformIDEnum.WM;
                        }
                    }
                    else if (major == 6 && minor == 0)
                    {
                        _PlatformID = PlatformIDEnum.CE;
                    }

                }
                return _PlatformID;
            }

            #region Core
            private class Core
            {
                [DllImport("coredll.dll")]
                public static extern bool GetVersionEx(ref OSVersionInfo osinfo);

                public struct OSVersionInfo
                {
                    public int OSVersionInfoSize;
                    public int majorVersion;
                    public int minorVersion;
                    public int buildNumber;
                    public int platformId;
                    /// <summary>
                    /// versionString is marshaled as an inline buffer of 128 characters, matching
                    /// the fixed text field at the end of the native version struct.
                    /// </summary>
                    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
                    public string versionString;
                } 
            }
            #endregion
        }

        /// <summary>
        /// 平台标示枚举
        /// </summary>
        public enum PlatformIDEnum
        {
            /// <summary>
            /// UnKnow also serves as the not-yet-determined marker for the cached platform ID.
            /// </summary>
            UnKnow = 0,
            CE = 1,
            WM = 2
        }
    
        /// <summary>
        /// 屏幕分辨率
        /// </summary>
        public enum VGA_TypeEnum
        {
            /// <summary>
            /// 未知类型
            /// </summary>
            UnKnow = 0,
            
            /// <summary>
            /// QVGA 240 x 320
            /// </summary>
            QVGA = 1,

            /// <summary>
            /// VGA 480 x 640
            /// </summary>
            VGA = 2
        }
    }
}
