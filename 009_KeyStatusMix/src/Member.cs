using System;
using System.Text;

namespace KeyStatusMix
{
    /// <summary>
    /// This class provide function for system configration.
    /// </summary>
    class Member
    {
        /// <summary>
        /// struct named SysInfo
        /// compose by a lot of information
        /// </summary>
        public struct SysInfo
        {
            /// <summary>
            /// These fields are filled only by GetSysInfo, and only when the native call succeeds.
            /// Text fields are cut at the first NUL, so after success they may be empty but are not
            /// null.
            /// </summary>
            public string DevDesc;
            //device model
            public string DevCFG;
            //device configuration
            public string SerialNum;
            //device serial number
            public string SerialNumReadOnly;
            //device read only serial number
            public string SerialNumPCBA;
            //device Mother Boards serial number
            public string Manufactory;
            //device manufacturer name
            public string ManuDate;
            //device manufactory date
            public string OsVer;
            //device image version
            public string BootloaderVer;
            //device bootloader version
            public string MicroPVer;
            //device micro processor version
            public string BTAddress;
            //device bluetooth address
            public string WiFiAddress;
            //device WiFi address
            public string IMEI;
            //device WWAN IMEI
        }

        /// <summary>
        /// Substr a string end by "\0"
        /// </summary>
        /// <param name="gstr"> combined string </param>
        static void getsubstring(ref string gstr)
        {
            // Cuts the string at its first NUL, because text decoded from a fixed-width buffer
            // also carries every byte after the terminator. For "AB\0\0" the result is "AB". A
            // string with no NUL, or an empty one, is left as is. A null string throws on Length.
            for (int i = 0; i < gstr.Length; i++)
            {
                // Only the first NUL counts, and bytes after it are dropped even when they are
                // printable.
                if (gstr.Substring(i, 1).ToString() == "\0")
                {
                    gstr = gstr.Substring(0, i);
                    break;
                }
            }
        }

        /// <summary>
        /// Shared by every method in this class. Each call first sets it to 0, then sets it to the
        /// native result on failure, so it only reflects the most recent call made by any caller.
        /// </summary>
        static private int errCode;

        /// <summary>
        /// Combinates all device informations.
        /// </summary>
        /// <param name="SysInfo"> Defined SysInfo struct, 
        /// It's output parameters, it will contain all device infotmations.</param>
        /// <returns>if all fine, return 1, else if return 0, if error happen 
        /// then you can call GetLastError to get error code </returns>
        static public int GetSysInfo(ref SysInfo sysInfo)
        {
            // Only the major version decides the library. Version 6 and above goes to FunctionCE,
            // and 5 and below, for example 5.2, goes to FunctionWM, which loads SystemMobile.dll.
            OperatingSystem OSInfo = new OperatingSystem(System.Environment.OSVersion.Platform, System.Environment.OSVersion.Version);
            PlatformID id;
            id = OSInfo.Platform;

            int result = 0;
            // Reset before the call so that a success does not leave an earlier error code behind.
            errCode = 0;

            DataType.SYSINFO CsysInfo = new DataType.SYSINFO();
            if (OSInfo.Version.Major > 5)
            {
                result = FunctionCE.GetSysInfo(ref CsysInfo);
            }else
            {
                result = FunctionWM.GetSysInfo(ref CsysInfo);
            }
            // The native layer returns 0 for success and an error code otherwise, and this wrapper
            // turns that into 1 for success and 0 for failure. On failure sysInfo is left
            // untouched.
            if (result == 0)
            {
                // Each field reads a fixed byte count of 16 or 32. That count must not exceed the
                // array length in DataType.SYSINFO, or GetString throws and the remaining fields
                // are not set.
                sysInfo.DevDesc = Encoding.ASCII.GetString(CsysInfo.DevDesc, 0, 16);
                getsubstring(ref sysInfo.DevDesc);

                sysInfo.DevCFG = Encoding.ASCII.GetString(CsysInfo.DevCFG, 0, 16);
                getsubstring(ref sysInfo.DevCFG);

                sysInfo.SerialNum = Encoding.ASCII.GetString(CsysInfo.SerialNum, 0, 16);
                getsubstring(ref sysInfo.SerialNum);

                sysInfo.SerialNumReadOnly = Encoding.ASCII.GetString(CsysInfo.SerialNumReadOnly, 0, 16);
                getsubstring(ref sysInfo.SerialNumReadOnly);

                sysInfo.SerialNumPCBA = Encoding.ASCII.GetString(CsysInfo.SerialNumPCBA, 0, 16);
                getsubstring(ref sysInfo.SerialNumPCBA);

                sysInfo.Manufactory = Encoding.ASCII.GetString(CsysInfo.Manufactory, 0, 32);
                getsubstring(ref sysInfo.Manufactory);

                sysInfo.ManuDate = Encoding.ASCII.GetString(CsysInfo.ManuDate, 0, 16);
                getsubstring(ref sysInfo.ManuDate);

                sysInfo.OsVer = Encoding.ASCII.GetString(CsysInfo.OsVer, 0, 32);
                getsubstring(ref sysInfo.OsVer);

                sysInfo.BootloaderVer = Encoding.ASCII.GetString(CsysInfo.BootloaderVer, 0, 32);
                getsubstring(ref sysInfo.BootloaderVer);

                sysInfo.MicroPVer = Encoding.ASCII.GetString(CsysInfo.MicroPVer, 0, 32);
                getsubstring(ref sysInfo.MicroPVer);

                sysInfo.BTAddress = string.Format("{0:X2}{1:X2}{2:X2}{3:X2}{4:X2}{5:X2}", CsysInfo.BTAddress[0], CsysInfo.BTAddress[1], CsysInfo.BTAddress[2],
                    CsysInfo.BTAddress[3], CsysInfo.BTAddress[4], CsysInfo.BTAddress[5]);
                sysInfo.BTAddress = Encoding.ASCII.GetString(CsysInfo.BTAddress, 0, 32);

                sysInfo.WiFiAddress = string.Format("{0:X2}{1:X2}{2:X2}{3:X2}{4:X2}{5:X2}", CsysInfo.WiFiAddress[0], CsysInfo.WiFiAddress[1],
                    CsysInfo.WiFiAddress[2], CsysInfo.WiFiAddress[3], CsysInfo.WiFiAddress[4], CsysInfo.WiFiAddress[5]);
                sysInfo.WiFiAddress = Encoding.ASCII.GetString(CsysInfo.WiFiAddress, 0, 32);
                getsubstring(ref sysInfo.WiFiAddress);

                getsubstring(ref sysInfo.BTAddress);

                sysInfo.IMEI = Encoding.ASCII.GetString(CsysInfo.IMEI, 0, 32);
                getsubstring(ref sysInfo.IMEI);
                
                return 1;
            }
            else
            {
                // The nonzero native code is kept so the caller can learn why the call returned 0.
                errCode = result;
                return 0;
            }         
        }

        /// <summary>
        /// Funciton named GetWWANPower
        /// retrive current WWAN adapter state.
        /// </summary>
        /// <param name="onOff">WWAN power state from host side</param>
        /// <returns>if all fine, return 1, else if return 0, if error happen
        /// then you can call GetLastError to get error code </returns>
        static public int GetWWANPower(ref byte onOff)
        {
            OperatingSystem OSInfo = new OperatingSystem(System.Environment.OSVersion.Platform, System.Environment.OSVersion.Version);
            PlatformID id;
            id = OSInfo.Platform;

            int result = 0;
            errCode = 0;
            // onOff is only meaningful when this returns 1.
            if (OSInfo.Version.Major > 5)
            {
                result = FunctionCE.GetWWANPower(ref onOff);
            }else
            {
                result = FunctionWM.GetWWANPower(ref onOff);
            }            
            if (result == 0)
                return 1;
            else
            {
                errCode = result;
                return 0;
            }
        }

        /// <summary>
        /// Function named SetWWANPower 
        /// to set WWAN adapter's state.
        /// </summary>
        /// <param name="onOff"> 0:close, 1:open </param>
        /// <returns>if all fine, return 1, else if return 0, if error happen
        /// then you can call GetLastError to get error code </returns>
        static public int SetWWANPower(int onOff)
        {
            OperatingSystem OSInfo = new OperatingSystem(System.Environment.OSVersion.Platform, System.Environment.OSVersion.Version);
            PlatformID id;
            id = OSInfo.Platform;

            int result = 0;
            errCode = 0;
            // onOff is passed unchanged with no range check, so values other than 0 and 1 reach
            // the native call as given.
            if (OSInfo.Version.Major > 5)
            {
                result = FunctionCE.SetWWANPower(onOff);
            }else
            {
                result = FunctionWM.SetWWANPower(onOff);}             
            if (result == 0)
                return 1;
            else
            {
                errCode = result;
                return 0;
            }
        }

        /// <summary>
        /// Function named GetAlphaLedState
        /// retrieve alpha led state.
        /// </summary>
        /// <param name="state"> return the alpha led state </param>
        /// <returns>if all fine, return 1, else if return 0, if error happen
        /// then you can call GetLastError to get error code </returns>
        static public int GetAlphaLedState(ref byte state)
        {
            OperatingSystem OSInfo = new OperatingSystem(System.Environment.OSVersion.Platform, System.Environment.OSVersion.Version);

            int result = 0;
            errCode = 0;
            // Same dispatch and return convention as GetSysInfo. state is only meaningful when
            // this returns 1.
            if (OSInfo.Version.Major > 5)
            {
                result = FunctionCE.GetAlphaLedState(ref state);
            }else
            {
                result = FunctionWM.GetAlphaLedState(ref state);
            }
            if (result == 0)
                return 1;
            else
            {
                errCode = result;
                return 0;
            }
        }

        /// <summary>
        /// Function named GetFunctionLedState
        /// retrieve function led state.
        /// </summary>
        /// <param name="state"> return the function led state </param>
        /// <returns>if all fine, return 1, else if return 0, if error happen
        /// then you can call GetLastError to get error code </returns>
        static public int GetFunctionLedState(ref byte state)
        {
            OperatingSystem OSInfo = new OperatingSystem(System.Environment.OSVersion.Platform, System.Environment.OSVersion.Version);

            int result = 0;
            errCode = 0;
            // As in GetAlphaLedState, state is only meaningful when this returns 1.
            if (OSInfo.Version.Major > 5)
            {
                result = FunctionCE.GetFunctionLedState(ref state);
            }else
            {
                result = FunctionWM.GetFunctionLedState(ref state);
            }
            if (result == 0)
                return 1;
            else
            {
                errCode = result;
                return 0;
            }
        }
        /// <summary>
        /// Function named GetShiftLedState
        /// retrieve shift led state.
        /// </summary>
        /// <param name="state"> return shift led state </param>
        /// <returns>if all fine, return 1, else if return 0, if error happen
        /// then you can call GetLastError to get error code </returns>
        static public int GetShiftLedState(ref byte state)
        {
            OperatingSystem OSInfo = new OperatingSystem(System.Environment.OSVersion.Platform, System.Environment.OSVersion.Version);

            int result = 0;
            errCode = 0;
            if (OSInfo.Version.Major > 5)
            {
                result = FunctionCE.GetShiftLedState(ref state);
            }else
            {
                result = FunctionWM.GetShiftLedState(ref state);
            }
            if (result == 0)
                return 1;
            else
            {
                errCode = result;
                return 0;
            }
        }

        /// <summary>
        /// Function named GetKeypadLockState
        /// retrieve keypad lock led state.
        /// </summary>
        /// <param name="state"> 0, Attach, 1, Detach </param>
        /// <returns>if all fine, return 1, else if return 0, if error happen
        /// then you can call GetLastError to get error code </returns>
        static public int GetKeypadLockState(ref byte state)
        {
            OperatingSystem OSInfo = new OperatingSystem(System.Environment.OSVersion.Platform, System.Environment.OSVersion.Version);

            int result = 0;
            errCode = 0;
            // As in GetAlphaLedState, state is only meaningful when this returns 1.
            if (OSInfo.Version.Major > 5)
            {
                result = FunctionCE.GetKeypadLockState(ref state);
            }else
            {
                result = FunctionWM.GetKeypadLockState(ref state);
            }
            if (result == 0)
                return 1;
            else
            {
                errCode = result;
                return 0;
            }
        }
    }
}
