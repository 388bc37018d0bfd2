/*
 * Works out which Windows CE or Windows Mobile build and device model the code runs on, and keeps
 * the results in static fields that the other members read. Initial tries CheckPlatformRegistry
 * first. Without a registry match, it maps Environment.OSVersion to a PlatformID, fills sysinfo
 * through the matching native library and picks the model from the device description text. GetID,
 * GetModelID, IsRFIDExist and TurnOnOffGSensor only read what Initial stored, so Initial must run
 * before them. CheckToolbarVisible stands apart and reads one registry value on each call.
 */
using System;
using System.Text;
using Microsoft.Win32;
using Microsoft.WindowsCE.Forms;

namespace TaltaTo.Mobile.Utility
{
    public static class Platform
    {
        const string TAG = "TalvaVel.Utility";

        public enum PlatformID
        {
            PID_KNOWN = 0,
            PID_CE_5,
            PID_CE_6,
            PID_WM_6_1,
            PID_WM_6_5,
            PID_CE_7
        };

        /// <summary>
        /// Holds the zero value until Initial or CheckPlatformRegistry assigns a version;
        /// TurnOnOffGSensor acts only for the five named versions.
        /// </summary>
        private static PlatformID mPID = PlatformID.PID_KNOWN;
        /// <summary>
        /// Whether sensor rotation was on when TurnOnOffGSensor last switched it off; a later
        /// switch-on call re-enables rotation only if this is true.
        /// </summary>
        private static bool state = false;
        /// <summary>
        /// Native system information block filled by SystemMobile or SystemCE; IsRFIDExist reads
        /// DevCFG from it.
        /// </summary>
        static SYSINFO sysinfo;
        static DeviceModel ModelID;

        public static bool Initial()
        {
            // A registry match sets mPID and ModelID directly and skips the OS version probe; its
            // WM 6.5 or CE 6 still reads SYSINFO below, as those versions do.
            Boolean ret = CheckPlatformRegistry();

            if (ret == false)
            {
                sysinfo = new SYSINFO();    

                // Major 5 splits by minor version: 5.0 is CE 5, 5.1 is WM 6.1 and 5.2 is WM 6.5.
                // Only WM 6.5 asks SystemMobile for sysinfo, and other minors leave mPID
                // unchanged.
                if (Environment.OSVersion.Version.Major == 5)
                {
                    if (Environment.OSVersion.Version.Minor == 0)
                    {
                        mPID = PlatformID.PID_CE_5;
                    }
                    else if (Environment.OSVersion.Version.Minor == 1)
                    {
                        mPID = PlatformID.PID_WM_6_1;
                    }
                    else if (Environment.OSVersion.Version.Minor == 2)
                    {
                        mPID = PlatformID.PID_WM_6_5;
                        SystemMobile.GetSysInfo(ref sysinfo);
                    }
                }
                else if (Environment.OSVersion.Version.Major == 6)
                {
                    // Only 6.0 maps to CE 6; other major-6 minors leave mPID and sysinfo
                    // untouched, while any minor of major 7 counts as CE 7.
                    if (Environment.OSVersion.Version.Minor == 0)
                    {
                        mPID = PlatformID.PID_CE_6;
                        SystemCE.GetSysInfo(ref sysinfo);
                    }
                }
                else if(Environment.OSVersion.Version.Major == 7)
                {
                    mPID = PlatformID.PID_CE_7;
                    SystemCE.GetSysInfo(ref sysinfo);
                }

                // DevDesc is a 16-byte buffer padded with NUL bytes, so trimming them and
                // upper-casing lets the substring tests ignore padding and letter case.
                char[] delimitChars = {'\0'};
                // When no GetSysInfo call ran (CE 5, WM 6.1 or an unmapped version), DevDesc is
                // still null from new SYSINFO(). Reading its Length then throws, and the catch
                // falls back to the unknown model.
                try
                {
                    Encoding enc = Encoding.ASCII;
                    string DevDesc = enc.GetString(sysinfo.DevDesc, 0, sysinfo.DevDesc.Length);
                    string sName = DevDesc.Trim(delimitChars).ToUpper();

                    // The tests run in order and the first substring found wins.
                    if (sName.Contains("CP60"))
                        ModelID = DeviceModel.TalvaVel_CP60;
                    else if (sName.Contains("CP55"))
                        ModelID = DeviceModel.TalvaVel_CP55;
                    else if (sName.Contains("CPT9700"))
                        ModelID = DeviceModel.TalvaVel_9700;
                    else
                        ModelID = DeviceModel.TalvaVel_UnKnown;
                }
                catch
                {
                    ModelID = DeviceModel.TalvaVel_UnKnown;
                }
            }
            else if (mPID == PlatformID.PID_WM_6_5)
                SystemMobile.GetSysInfo(ref sysinfo);
            else
                SystemCE.GetSysInfo(ref sysinfo);

            return true;
        }

        public static PlatformID GetID()
        {
            return Platform.mPID;
        }

        public static Boolean IsRFIDExist
        {
            get
            {
                // True when byte 1 of DevCFG equals 0x31; any other byte value gives false.
                if (sysinfo.DevCFG[1] == 0x31)
                    return true;
                else
                    return false;
            }
        }

        public static DeviceModel GetModelID()
        {
            return ModelID;
        }

        /// <summary>
        /// With flag false, forces Angle0 orientation, records in state whether sensor rotation was
        /// on, and turns it off if so. With flag true, rotation comes back on only when an earlier
        /// off call found it on. Each OS family goes through its own native library; any other
        /// mPID, including before Initial, does nothing, and exceptions are traced and swallowed.
        /// </summary>
        public static void TurnOnOffGSensor(bool flag)
        {
            if ((mPID == PlatformID.PID_CE_5) || (mPID == PlatformID.PID_CE_6) || (mPID == PlatformID.PID_CE_7))
            {
                try
                {
                    if (flag == false)
                    {
                        SystemSettings.ScreenOrientation = ScreenOrientation.Angle0;
                        SystemCE.GetGSensorRotate(ref state);
                        if (state == true)
                        {
                            SystemCE.SetGSensorRotate(false);
                            System.Diagnostics.Trace.WriteLine("Turn off GSensor", TAG);
                        }
                    }
                    else
                    {
                        if (state == true)
                        {
                            SystemCE.SetGSensorRotate(true);
                            System.Diagnostics.Trace.WriteLine("Turn on GSensor", TAG);
                        }
                    }
                }
                catch (Exception e)
                {
                    System.Diagnostics.Trace.WriteLine(e.Message);
                }
            }
            else if ((mPID == PlatformID.PID_WM_6_1) || (mPID == PlatformID.PID_WM_6_5))
            {
                try
                {
                    if (flag == false)
                    {
                        SystemSettings.ScreenOrientation = ScreenOrientation.Angle0;
                        SystemMobile.GetGSensorRotate(ref state);
                        if (state == true)
                        {
                            SystemMobile.SetGSensorRotate(false);
                            System.Diagnostics.Trace.WriteLine("Turn off GSensor", TAG);
                        }
                    }
                    else
                    {
                        if (state == true)
                        {
                            SystemMobile.SetGSensorRotate(true);
                            System.Diagnostics.Trace.WriteLine("Turn on GSensor", TAG);
                            // Clearing state here makes a second on call a no-op until another off
                            // call records rotation again; the CE branch leaves state set.
                            state = false;
                        }
                    }
                }
                catch(Exception e)
                {
                    System.Diagnostics.Trace.WriteLine(e.Message);
                }
            }
        }

        /// <summary>
        /// Compares the Platform string under HKLM\Windows CE Tools exactly, case included, with
        /// three fixed identifiers. The first means WM 6.5, with the model taken from
        /// HKLM\Ident\OrigName: two names map directly and any other name maps to the remaining
        /// model. The other two mean CE 6 with a fixed model each. Returns true, with mPID and
        /// ModelID set, only on a match; otherwise it returns false and changes neither.
        /// </summary>
        static Boolean CheckPlatformRegistry()
        {
            Boolean bState = false;

            RegistryKey lm = Registry.LocalMachine;
           
            RegistryKey p = lm.OpenSubKey("Windows CE Tools");
            if (p != null)
            {
                object platformValue = p.GetValue("Platform");
                if (platformValue != null)
                {
                    String platformStr = platformValue as String;
                    if (platformStr == "{8786CEC0-7256-413A-BAA3-39B5F435A826}")
                    {
                        string model = "";
                        RegistryKey m = Registry.LocalMachine;
                        RegistryKey n = lm.OpenSubKey("Ident");
                        model = (string)n.GetValue("OrigName");
                        if (model == "CP60")
                        {
                            mPID = PlatformID.PID_WM_6_5;
                            ModelID = DeviceModel.TalvaVel_CP60;
                            bState = true;
                        }
                        else if (model == "CP55")
                        {
                            mPID = PlatformID.PID_WM_6_5;
                            ModelID = DeviceModel.TalvaVel_CP55;
                            bState = true;
                        }
                        else
                        {
                            mPID = PlatformID.PID_WM_6_5;
                            ModelID = DeviceModel.TalvaVel_9700;
                            bState = true;
                        }

                        m.Close();
                    }
                    else if (platformStr == "{733fbced-d7f5-46db-99d5-b96a8a7efdb8}")
                    {
                        mPID = PlatformID.PID_CE_6;
                        ModelID = DeviceModel.TalvaVel_CP60;     
                        bState = true;
                    }
                    else if (platformStr == "{8007c3cf-78a8-44bf-99d0-d26980477a1a}")
                    {
                        mPID = PlatformID.PID_CE_6;
                        ModelID = DeviceModel.TalvaVel_9700;     
                        bState = true;
                    }
                }
            }

            lm.Close();

            return bState;
        }

        /// <summary>
        /// Returns true only when the Default value under HKLM\Software\Microsoft\Shell\AutoHide is
        /// 1. A missing key or value, or any other number, gives false, and a stored value that is
        /// not an int makes the unboxing cast throw.
        /// </summary>
        public static bool CheckToolbarVisible()
        {
            RegistryKey lm = Registry.LocalMachine;
            RegistryKey rk = lm.OpenSubKey(@"Software\Microsoft\Shell\AutoHide");

            if (rk != null)
            {
                object o = rk.GetValue("Default");
                if (o != null)
                {
                    int state = (int)o;
                    if (state == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                rk.Close();
            }

            lm.Close();

            return false;
        }
    }
}
