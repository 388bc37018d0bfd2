// Stand-in for Microsoft.WindowsCE.Forms.SystemSettings (.NET Compact Framework): the platform comes
// from the stand-in device's settings (Platform=WinCEGeneric|PocketPC|Smartphone), the orientation
// is kept in its state (ScreenOrientation=0|90|180|270).
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Microsoft.WindowsCE.Forms
{
    /// <summary>
    /// Reads the platform and orientation from coredll's device settings; an unreadable platform
    /// gives Unknown, an unreadable orientation Angle0, and setting the orientation writes it back.
    /// </summary>
    public enum WinCEPlatform { Unknown = 0, PocketPC = 1, Smartphone = 2, WinCEGeneric = 3 }

    public enum ScreenOrientation { Angle0 = 0, Angle90 = 90, Angle180 = 180, Angle270 = 270 }

    public static class SystemSettings
    {
        [DllImport("coredll")]
        static extern int DeviceSetting(string key, StringBuilder value, int len);
        [DllImport("coredll")]
        static extern void DeviceSettingSet(string key, string value);

        static string Get(string key)
        {
            StringBuilder sb = new StringBuilder(256);
            return DeviceSetting(key, sb, sb.Capacity) != 0 ? sb.ToString() : "";
        }

        public static WinCEPlatform Platform
        {
            get
            {
                try { return (WinCEPlatform)Enum.Parse(typeof(WinCEPlatform), Get("Platform")); }
                catch (ArgumentException) { return WinCEPlatform.Unknown; }
            }
        }

        public static ScreenOrientation ScreenOrientation
        {
            get { int a; return int.TryParse(Get("ScreenOrientation"), out a) ? (ScreenOrientation)a : ScreenOrientation.Angle0; }
            set { DeviceSettingSet("ScreenOrientation", ((int)value).ToString()); }
        }
    }
}
