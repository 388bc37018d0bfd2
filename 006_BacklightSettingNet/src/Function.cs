/*
 * Exposes backlight, key-light, brightness and light-sensor calls that forward to one of two
 * native libraries with matching signatures, chosen by the static OSversion. Only CE selects
 * DllCE; every other value, including the default UnKnow, selects DllMobile, so OSversion should
 * be assigned before the first call, for example from PlatformInfoHelper.GetPlatformID. The
 * DefineStruct structures are passed by reference, so their field layout must match the native
 * side. PlatformInfo classifies the screen by width and detects the OS version through
 * GetVersionEx, caching the result.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BacklightSettingNet
{
    /// <summary>
    /// Every wrapper passes its arguments through unchanged and returns the native int as is; no
    /// result is checked or translated here.
    /// </summary>
    class Function
    {



        /// <summary>
        /// Holds the enum default UnKnow (0) until assigned; because only CE is tested, UnKnow and
        /// WM both route to DllMobile.
        /// </summary>
        public static PlatformInfo.PlatformIDEnum OSversion;
        /// <summary>
        /// The native call writes the level into pbyLevel; byFromAC is forwarded without
        /// inspection.
        /// </summary>
        public static int GetBacklightLV(byte byFromAC, ref byte pbyLevel)
        {
            if (OSversion == PlatformInfo.PlatformIDEnum.CE)
                return DllCE.GetBacklightLV(byFromAC, ref pbyLevel);
            else
                return DllMobile.GetBacklightLV(byFromAC, ref pbyLevel);
        }


        /// <summary>
        /// The level goes by value here, unlike the getter, so nothing is written back.
        /// </summary>
        public static int SetBacklightLV(byte byFromAC, byte pbyLevel)
        {
            if (OSversion == PlatformInfo.PlatformIDEnum.CE)
                return DllCE.SetBacklightLV(byFromAC, pbyLevel);
            else
                return DllMobile.SetBacklightLV(byFromAC, pbyLevel);
        }

        /// <summary>
        /// Same routing as GetBacklightLV; the result lands in KeyLevel.
        /// </summary>
        public static int GetKeylightLV(byte byFromAC, ref byte KeyLevel)
        {
            if (OSversion == PlatformInfo.PlatformIDEnum.CE)
                return DllCE.GetKeylightLV(byFromAC, ref KeyLevel);
            else
                return DllMobile.GetKeylightLV(byFromAC, ref KeyLevel);
        }
        /// <summary>
        /// The parameter spelling differs from the getter, but the value is forwarded the same way.
        /// </summary>
        public static int SetKeylightLV(byte byfromAC, byte KeyLevel)
        {
            if (OSversion == PlatformInfo.PlatformIDEnum.CE)
                return DllCE.SetKeylightLV(byfromAC, KeyLevel);
            else
                return DllMobile.SetKeylightLV(byfromAC, KeyLevel);
        }

        /// <summary>
        /// Takes no AC/battery byte, unlike GetBacklightLV; the native side fills LCDLevel.
        /// </summary>
        public static int GetLCDBrightness(ref byte LCDLevel)
        {
            if (OSversion == PlatformInfo.PlatformIDEnum.CE)
                return DllCE.GetLCDBrightness(ref LCDLevel);
            else
                return DllMobile.GetLCDBrightness(ref LCDLevel);
        }

        /// <summary>
        /// Fills KeyLevel through the selected library.
        /// </summary>
        public static int GetKeyBrightness(ref byte KeyLevel)
        {
            if (OSversion == PlatformInfo.PlatformIDEnum.CE)
                return DllCE.GetKeyBrightness(ref KeyLevel);
            else
                return DllMobile.GetKeyBrightness(ref KeyLevel);
        }

        /// <summary>
        /// Same selection as the other setters; the extra braces change nothing.
        /// </summary>
        public static int SetLCDBrightness(byte LCDLevel)
        {
            if (OSversion == PlatformInfo.PlatformIDEnum.CE)
                return DllCE.SetLCDBrightness(LCDLevel);
            else
            {
                return DllMobile.SetLCDBrightness(LCDLevel);
                
            }
        }

        /// <summary>
        /// Forwards KeyLevel by value.
        /// </summary>
        public static int SetKeyBrightness(byte KeyLevel)
        {
            if (OSversion == PlatformInfo.PlatformIDEnum.CE)
                return DllCE.SetKeyBrightness(KeyLevel);
            else
                return DllMobile.SetKeyBrightness(KeyLevel);
        }

        /// <summary>
        /// Passed by ref so the native call can fill every field of the caller's structure in
        /// place.
        /// </summary>
        public static int GetBacklightCTL(ref DefineStruct.BKLCTL BKL)
        {
            if (OSversion == PlatformInfo.PlatformIDEnum.CE)
                return DllCE.GetBacklightCTL(ref BKL);
            else
                return DllMobile.GetBacklightCTL(ref BKL);
        }

        /// <summary>
        /// Fills a KEYBKLCTL in place.
        /// </summary>
        public static int GetKeyBacklightCTL(ref DefineStruct.KEYBKLCTL KEYBKL)
        {
            if (OSversion == PlatformInfo.PlatformIDEnum.CE)
                return DllCE.GetKeyBacklightCTL(ref KEYBKL);
            else
                return DllMobile.GetKeyBacklightCTL(ref KEYBKL);
        }

        /// <summary>
        /// Also by ref, so values the native side writes back into the structure are visible to the
        /// caller.
        /// </summary>
        public static int SetBacklightCTL(ref DefineStruct.BKLCTL BKL)
        {
            if (OSversion == PlatformInfo.PlatformIDEnum.CE)
                return DllCE.SetBacklightCTL(ref BKL);
            else
                return DllMobile.SetBacklightCTL(ref BKL);
        }

        /// <summary>
        /// Sends a KEYBKLCTL by reference.
        /// </summary>
        public static int SetKeyBacklightCTL(ref DefineStruct.KEYBKLCTL KEYBKL)
        {
            if (OSversion == PlatformInfo.PlatformIDEnum.CE)
                return DllCE.SetKeyBacklightCTL(ref KEYBKL);
            else
                return DllMobile.SetKeyBacklightCTL(ref KEYBKL);
        }

        /// <summary>
        /// Same structure and routing as SetBacklightCTL but a separate native entry point; the two
        /// are not interchangeable from this code's view.
        /// </summary>
        public static int SetBacklightCTLN(ref DefineStruct.BKLCTL BKL)
        {
            if (OSversion == PlatformInfo.PlatformIDEnum.CE)
                return DllCE.SetBacklightCTLN(ref BKL);
            else
                return DllMobile.SetBacklightCTLN(ref BKL);
        }

        /// <summary>
        /// Separate native entry point from SetKeyBacklightCTL, with the same structure.
        /// </summary>
        public static int SetKeyBacklightCTLN(ref DefineStruct.KEYBKLCTL KEYBKL)
        {
            if (OSversion == PlatformInfo.PlatformIDEnum.CE)
                return DllCE.SetKeyBacklightCTLN(ref KEYBKL);
            else
                return DllMobile.SetKeyBacklightCTLN(ref KEYBKL);
        }

        /// <summary>
        /// The native call writes the sensor power state into state, marshaled with the default
        /// bool rules.
        /// </summary>
        public static int GetLightSensorPower(ref bool state)
        {
            if (OSversion == PlatformInfo.PlatformIDEnum.CE)
                return DllCE.GetLightSensorPower(ref state);
            else
                return DllMobile.GetLightSensorPower(ref state);
        }

        /// <summary>
        /// state is forwarded by value.
        /// </summary>
        public static int SetLightSensorPower(bool state)
        {
            if (OSversion == PlatformInfo.PlatformIDEnum.CE)
                return DllCE.SetLightSensorPower(state);
            else
                return DllMobile.SetLightSensorPower(state);
        }

        /// <summary>
        /// Fills all six SensorLV fields.
        /// </summary>
        public static int GetLightSensorLV(ref DefineStruct.SensorLV light_sensor)
        {
            if (OSversion == PlatformInfo.PlatformIDEnum.CE)
                return DllCE.GetLightSensorLV(ref light_sensor);
            else
                return DllMobile.GetLightSensorLV(ref light_sensor);
        }

        /// <summary>
        /// The whole SensorLV is sent by reference.
        /// </summary>
        public static int SetLightSensorLV(ref DefineStruct.SensorLV light_sensor)
        {
            if (OSversion == PlatformInfo.PlatformIDEnum.CE)
                return DllCE.SetLightSensorLV(ref light_sensor);
            else
                return DllMobile.SetLightSensorLV(ref light_sensor);
        }
    }

    /// <summary>
    /// Declarations bound to SystemCE.dll; each entry point is the method's own name, and the
    /// library is loaded at the first call, so a missing DLL or export fails at that call, not at
    /// startup.
    /// </summary>
    class DllCE
    {
        /// <summary>
        /// Without an EntryPoint setting, the export name must equal the method name exactly.
        /// </summary>
        [DllImport("SystemCE.dll")]
        public static extern int GetBacklightLV(byte byFromAC, ref byte pbyLevel);

        [DllImport("SystemCE.dll")]
        public static extern int SetBacklightLV(byte byFromAC, byte pbyLevel);

        [DllImport("SystemCE.dll")]
        public static extern int GetKeylightLV(byte byFromAC, ref byte KeyLevel);
        [DllImport("SystemCE.dll")]
        public static extern int SetKeylightLV(byte byfromAC, byte KeyLevel);

        [DllImport("SystemCE.dll")]
        public static extern int GetLCDBrightness(ref byte LCDLevel);
        [DllImport("SystemCE.dll")]
        public static extern int GetKeyBrightness(ref byte KeyLevel);
        [DllImport("SystemCE.dll")]
        public static extern int SetLCDBrightness(byte LCDLevel);
        [DllImport("SystemCE.dll")]
        public static extern int SetKeyBrightness(byte KeyLevel);

        [DllImport("SystemCE.dll")]
        public static extern int GetBacklightCTL(ref DefineStruct.BKLCTL BKL);
        [DllImport("SystemCE.dll")]
        public static extern int GetKeyBacklightCTL(ref DefineStruct.KEYBKLCTL KEYBKL);

        [DllImport("SystemCE.dll")]
        public static extern int SetBacklightCTL(ref DefineStruct.BKLCTL BKL);
        [DllImport("SystemCE.dll")]
        public static extern int SetKeyBacklightCTL(ref DefineStruct.KEYBKLCTL KEYBKL);
        
        [DllImport("SystemCE.dll")]
        public static extern int SetBacklightCTLN(ref DefineStruct.BKLCTL BKL);
        [DllImport("SystemCE.dll")]
        public static extern int SetKeyBacklightCTLN(ref DefineStruct.KEYBKLCTL KEYBKL);

        [DllImport("SystemCE.dll")]
        public static extern int GetLightSensorPower(ref bool state);

        [DllImport("SystemCE.dll")]
        public static extern int SetLightSensorPower(bool state);

        [DllImport("SystemCE.dll")]
        public static extern int GetLightSensorLV(ref DefineStruct.SensorLV light_sensor);

        [DllImport("SystemCE.dll")]
        public static extern int SetLightSensorLV(ref DefineStruct.SensorLV light_sensor);
    }


    /// <summary>
    /// Declarations bound to SystemMobile.dll, mirroring DllCE one for one; Function calls both
    /// with the same arguments, so the two signature lists must stay in step.
    /// </summary>
    class DllMobile
    {
        [DllImport("SystemMobile.dll")]
        public static extern int GetBacklightLV(byte byFromAC, ref byte pbyLevel);

        [DllImport("SystemMobile.dll")]
        public static extern int SetBacklightLV(byte byFromAC, byte pbyLevel);

        [DllImport("SystemMobile.dll")]
        public static extern int GetKeylightLV(byte byFromAC, ref byte KeyLevel);
        [DllImport("SystemMobile.dll")]
        public static extern int SetKeylightLV(byte byfromAC, byte KeyLevel);

        [DllImport("SystemMobile.dll")]
        public static extern int GetLCDBrightness(ref byte LCDLevel);
        [DllImport("SystemMobile.dll")]
        public static extern int GetKeyBrightness(ref byte KeyLevel);
        [DllImport("SystemMobile.dll")]
        public static extern int SetLCDBrightness(byte LCDLevel);
        [DllImport("SystemMobile.dll")]
        public static extern int SetKeyBrightness(byte KeyLevel);

        [DllImport("SystemMobile.dll")]
        public static extern int GetBacklightCTL(ref DefineStruct.BKLCTL BKL);
        [DllImport("SystemMobile.dll")]
        public static extern int GetKeyBacklightCTL(ref DefineStruct.KEYBKLCTL KEYBKL);

        [DllImport("SystemMobile.dll")]
        public static extern int SetBacklightCTL(ref DefineStruct.BKLCTL BKL);
        [DllImport("SystemMobile.dll")]
        public static extern int SetKeyBacklightCTL(ref DefineStruct.KEYBKLCTL KEYBKL);

        [DllImport("SystemMobile.dll")]
        public static extern int SetBacklightCTLN(ref DefineStruct.BKLCTL BKL);
        [DllImport("SystemMobile.dll")]
        public static extern int SetKeyBacklightCTLN(ref DefineStruct.KEYBKLCTL KEYBKL);

        [DllImport("SystemMobile.dll")]
        public static extern int GetLightSensorPower(ref bool state);

        [DllImport("SystemMobile.dll")]
        public static extern int SetLightSensorPower(bool state);

        [DllImport("SystemMobile.dll")]
        public static extern int GetLightSensorLV(ref DefineStruct.SensorLV light_sensor);

        [DllImport("SystemMobile.dll")]
        public static extern int SetLightSensorLV(ref DefineStruct.SensorLV light_sensor);
    }

    /// <summary>
    /// The structs keep C#'s default sequential layout, so field order is the memory order the
    /// native side sees; reordering or retyping a field breaks the marshaling.
    /// </summary>
    class DefineStruct
    {
        /// <summary>
        /// Eight Int32 fields, 32 bytes.
        /// </summary>
        public struct BKLCTL
        {
            public int batttimeout;
            public int lightlevel;
            public int actimeout;
            public int aclightlevel;
            public int backlightontap;
            public int acbacklightontap;
            public int usebattery;
            public int useext;
        }

        /// <summary>
        /// Seven Int32 fields, 28 bytes, in a different order from BKLCTL.
        /// </summary>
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

        /// <summary>
        /// Six Int32 fields: three LCD levels followed by three key levels.
        /// </summary>
        public struct SensorLV
        {
            public int LCDsunlightLV;
            public int LCDindoorLV;
            public int LCDdarkLV;
            public int KeysunlightLV;
            public int KeyindoorLV;
            public int KeydarkLV;
        }
    }

    class PlatformInfo
    {
        /// <summary>
        /// Derived only from the primary screen width in GetVGAType.
        /// </summary>
        public enum VGA_TypeEnum
        {
            UnKnow = 0,
            QVGA = 1,
            VGA = 2
        }

        /// <summary>
        /// UnKnow = 0 doubles as the not-yet-detected marker for the cache in GetPlatformID.
        /// </summary>
        public enum PlatformIDEnum
        {
            UnKnow = 0,
            CE = 1,
            WM = 2
        }


        public class PlatformInfoHelper
        {
            /// <summary>
            /// Starts as UnKnow through static default initialization and is filled on the first
            /// successful detection.
            /// </summary>
            private static PlatformIDEnum _PlatformID;
            ///<summary>
            /// 取得目前手持設備的VGA模式
            ///</summary>
            public static VGA_TypeEnum GetVGAType()
            {
               
                // Only exact widths match: 240 gives QVGA, 480 gives VGA, and any other width,
                // such as 320, gives UnKnow.
                Int32 w = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;

                switch (w)
                {
                    case 240:
                        return VGA_TypeEnum.QVGA;

                    case 480:
                        return VGA_TypeEnum.VGA;

                    default:
                        return VGA_TypeEnum.UnKnow;
                }
            }
            ///<summary>
            ///判斷目前手持設備的Operating System
            ///</summary>
            public static PlatformIDEnum GetPlatformID()
            {
                // Detection runs only while the cache holds UnKnow; a version missing from the
                // table below leaves it UnKnow, so the query repeats on every call.
                if (_PlatformID == PlatformIDEnum.UnKnow)
                {
                    Core.OSVersionInfo os = new Core.OSVersionInfo();
                    // GetVersionEx reads the size field to learn the structure size, so it must be
                    // set before the call.
                    os.OSVersionInfoSize = Marshal.SizeOf(typeof(Core.OSVersionInfo));
                    // The bool result is ignored; if the call fails, majorVersion and minorVersion
                    // stay 0, no branch matches, and UnKnow is returned.
                    Core.GetVersionEx(ref os);

                    int majorVersion = os.majorVersion;
                    int minorVersion = os.minorVersion;
                    
                    // Mapping: 5.0 gives CE, 5.1 and 5.2 give WM, 6.0 gives CE; for example 5.2
                    // leads to WM, which Function then routes to DllMobile.
                    if (majorVersion == 5)
                    {
                        if (minorVersion == 0)
                        {
                            _PlatformID = PlatformIDEnum.CE;
                        }
                        else if (minorVersion == 1)
                        {
                            _PlatformID = PlatformIDEnum.WM;
                        }
                        else if (minorVersion == 2)
                        {
                            _PlatformID = PlatformIDEnum.WM;
                        }
                    }
                    else if (majorVersion == 6)
                    {
                        if (minorVersion == 0)
                        {
                            _PlatformID = PlatformIDEnum.CE;
                        }
                    }
                }
                return _PlatformID;
            }
            /// <summary>
            /// Holds the native version query and its structure.
            /// </summary>
            private class Core
            {
                [DllImportAttribute("coredll.dll")]
                public static extern bool GetVersionEx(ref OSVersionInfo osinfo);

                /// <summary>
                /// Five Int32 fields followed by a 128-character inline string buffer; ByValTStr
                /// with SizeConst 128 fixes the buffer length so Marshal.SizeOf covers the whole
                /// structure.
                /// </summary>
                public struct OSVersionInfo
                {
                    public Int32 OSVersionInfoSize;
                    public Int32 majorVersion;
                    public Int32 minorVersion;
                    public Int32 buildNumber;
                    public Int32 platformId;
                    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
                    public String versionString;
                }
            }
        }


    }
}
