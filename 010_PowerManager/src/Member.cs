/*
 * Gives the rest of the program one set of device calls that work on both platforms. Each wrapper
 * picks FunctionCE when the OS major version is above 5 and FunctionWM otherwise, then calls the
 * native function. A native 0 becomes a return of 1, and any other code becomes a return of 0,
 * with that code kept in the static errCode. GetSysInfo also turns the fixed-size byte buffers of
 * the native SYSINFO struct into strings cut at their first NUL and stores them in the nested
 * SysInfo struct. ExecuteFile starts a program file with arguments if that file exists.
 */
using System;
using System.IO;
using System.Text;
using System.Diagnostics;

namespace PowerManager
{
    class Member
    {
        /// <summary>
        /// Holds the native status of the most recent failing call. Every wrapper resets it to 0 on
        /// entry, so a later success clears an earlier failure.
        /// </summary>
        static int errCode;
       

        /// <summary>
        /// Cuts the string at its first NUL character, turning a zero-padded native buffer into its
        /// text: a buffer decoded as ABC followed by NUL padding becomes ABC. A string with no NUL,
        /// or an empty one, is left as it is.
        /// </summary>
        static void getsubstring(ref string gstr)
        {
            int i= 0;
            for(i = 0;i<gstr.Length;i ++)
            {
                if ( gstr.Substring(i,1) == "\0")
                {   gstr = gstr.Substring(0,i);
                    break;
                }
            }
        }
      
        /// <summary>
        /// Does nothing when the file is missing. With UseShellExecute set to false, the path must
        /// name an executable, which is started directly with arg as its arguments; the started
        /// process is not waited on.
        /// </summary>
        public static void ExecuteFile(string filePath, string arg)
        {     
            if (File.Exists(filePath)==true)
            {            
                Process p = new System.Diagnostics.Process();
                p.StartInfo.FileName = filePath;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.Arguments = arg;
                p.Start();
            }           
        }
        
     

        /// <summary>
        /// Fills the caller's struct through ref only on success; on failure its fields are left as
        /// they were.
        /// </summary>
        public static int GetSysInfo(ref SysInfo sysInfo)
        {
            OperatingSystem os = new OperatingSystem(System.Environment.OSVersion.Platform,System.Environment.OSVersion.Version);
            PlatformID platformID = os.Platform;
            int ret = 0;
            errCode =0;
            DataType.SYSINFO psysinfo = new DataType.SYSINFO();
        
            // A major version of 6 or above goes to FunctionCE, and 5 or below goes to FunctionWM;
            // every wrapper below applies the same test.
            if(os.Version.Major > 5)
            {
                ret = FunctionCE.GetSysInfo(ref psysinfo);
            }
            else
            {
                ret = FunctionWM.GetSysInfo(ref psysinfo);
            }
            // The native call reports success with 0; any other value is treated as an error code.
            if( ret == 0)
            {
                // Each field decodes a fixed number of bytes as ASCII, 16 or 32 depending on the
                // field, and is then trimmed at its first NUL, so each native buffer must hold at
                // least that many bytes.
                sysInfo.DevDesc = Encoding.ASCII.GetString(psysinfo.DevDesc,0,16);
                getsubstring(ref sysInfo.DevDesc);
                sysInfo.DevCFG = Encoding.ASCII.GetString(psysinfo.DevCFG,0,16);
                getsubstring(ref sysInfo.DevCFG);
                sysInfo.SerialNum = Encoding.ASCII.GetString(psysinfo.SerialNum,0,16);
                getsubstring(ref sysInfo.SerialNum);
                sysInfo.SerialNumReadOnly = Encoding.ASCII.GetString(psysinfo.SerialNumReadOnly,0,16);
                getsubstring(ref sysInfo.SerialNumReadOnly);
                sysInfo.SerialNumPCBA = Encoding.ASCII.GetString(psysinfo.SerialNumPCBA,0,16);
                getsubstring(ref sysInfo.SerialNumPCBA);
                sysInfo.Manufactory = Encoding.ASCII.GetString(psysinfo.Manufactory,0,32);
                getsubstring(ref sysInfo.Manufactory);
                sysInfo.ManuDate = Encoding.ASCII.GetString(psysinfo.ManuDate,0,16);
                getsubstring(ref sysInfo.ManuDate);
                sysInfo.OsVer = Encoding.ASCII.GetString(psysinfo.OsVer,0,32);
                getsubstring(ref sysInfo.OsVer);
                sysInfo.BootloaderVer = Encoding.ASCII.GetString(psysinfo.BootloaderVer,0,32);
                getsubstring(ref sysInfo.BootloaderVer);    
                sysInfo.MicroPVer = Encoding.ASCII.GetString(psysinfo.MicroPVer,0,32);
                getsubstring(ref sysInfo.MicroPVer);
                sysInfo.BTAddress  = string.Format("{0:X2}{1:X2}{2:X2}{3:X2}{4:X2}{5:X2}", psysinfo.BTAddress[0],psysinfo.BTAddress[1],psysinfo.BTAddress[2],psysinfo.BTAddress[3],psysinfo.BTAddress[4],psysinfo.BTAddress[5]);
                sysInfo.BTAddress = Encoding.ASCII.GetString(psysinfo.BTAddress,0,32);                
                sysInfo.WiFiAddress = string.Format("{0:X2}{1:X2}{2:X2}{3:X2}{4:X2}{5:X2}", psysinfo.WiFiAddress[0],psysinfo.WiFiAddress[1],psysinfo.WiFiAddress[2],psysinfo.WiFiAddress[3],psysinfo.WiFiAddress[4],psysinfo.WiFiAddress[5]);
                sysInfo.WiFiAddress = Encoding.ASCII.GetString(psysinfo.WiFiAddress,0,32);
                getsubstring(ref sysInfo.WiFiAddress );                
                getsubstring(ref sysInfo.BTAddress );
                sysInfo.IMEI = Encoding.ASCII.GetString(psysinfo.IMEI,0,32);
                getsubstring(ref sysInfo.IMEI);
                // Success is reported as 1, the opposite of the native convention, where 0 means
                // success.
                return 1;
            }
            else
                {
                    errCode = ret;
                    return 0;
                }
        }
        /// <summary>
        /// state is passed through by ref, so whatever the native call writes reaches the caller
        /// even when the call fails. The return value is 1 for success and 0 for failure.
        /// </summary>
        public static  int GetGSensorOrientation(ref int state)
        {
            OperatingSystem os = new OperatingSystem(System.Environment.OSVersion.Platform,System.Environment.OSVersion.Version);
            PlatformID platformID = os.Platform;
            int ret = 0;
            errCode =0;
                       
            if(os.Version.Major > 5)
            {
                ret = FunctionCE.GetGSensorOrientation(ref state);
            }
            else
            {
                ret = FunctionWM.GetGSensorOrientation(ref state);
            }
            if( ret == 0)
            {
                return 1;
            }
            else
            {
                errCode = ret;
                
                return 0;
            }
        }
        /// <summary>
        /// Passes state unchanged to the platform's setter; no range check is made here.
        /// </summary>
        public static int SetGSensorOrientation(int state)
        {
            OperatingSystem os = new OperatingSystem(System.Environment.OSVersion.Platform,System.Environment.OSVersion.Version);
            PlatformID platformID = os.Platform;
            int ret = 0;            
            errCode =0;
            if(os.Version.Major > 5)
            {
                ret = FunctionCE.SetGSensorOrientation(state);
            }
            else
            {
                ret = FunctionWM.SetGSensorOrientation(state);
            }
            if( ret == 0)
            {
                return 1;
            }
            else
            {
                errCode = ret;
                return 0;
            }
        }
        /// <summary>
        /// Follows the same dispatch and status mapping as GetGSensorOrientation, with the
        /// auto-suspend value returned through ref.
        /// </summary>
        public static int GetGSensorAutoSuspend(ref int state)
        {
            OperatingSystem os = new OperatingSystem(System.Environment.OSVersion.Platform,System.Environment.OSVersion.Version);
            PlatformID platformID = os.Platform;
            int ret = 0;
            errCode =0;
                       
            if(os.Version.Major > 5)
            {
                ret = FunctionCE.GetGSensorAutoSuspend(ref state);
            }
            else
            {
                ret = FunctionWM.GetGSensorAutoSuspend(ref state);
            }
            if( ret == 0)
            {
                return 1;
            }
            else
            {
                errCode = ret;
                
                return 0;
            }
        }
        /// <summary>
        /// Follows the same pattern as SetGSensorOrientation, passing the auto-suspend value
        /// straight through.
        /// </summary>
        public static int SetGSensorAutoSuspend(int state)
        {
            OperatingSystem os = new OperatingSystem(System.Environment.OSVersion.Platform,System.Environment.OSVersion.Version);
            PlatformID platformID = os.Platform;
            int ret = 0;            
            errCode =0;
            if(os.Version.Major > 5)
            {
                ret = FunctionCE.SetGSensorAutoSuspend(state);
            }
            else
            {
                ret = FunctionWM.SetGSensorAutoSuspend(state);
            }
            if( ret == 0)
            {
                return 1;
            }
            else
            {
                errCode = ret;
                return 0;
            }
        }


        /// <summary>
        /// Follows the same pattern as the G-sensor wrappers, with the WiFi power state carried as
        /// one byte through ref.
        /// </summary>
        public static int GetWiFiPower(ref byte onOff)
        {
            OperatingSystem os = new OperatingSystem(System.Environment.OSVersion.Platform,System.Environment.OSVersion.Version);
            PlatformID platformID = os.Platform;
            int ret = 2;            
            errCode =0;
            if(os.Version.Major > 5)
            {
                ret = FunctionCE.GetWiFiPower(ref onOff);
            }
            else
            {
                ret = FunctionWM.GetWiFiPower(ref onOff);
            }
            if( ret == 0)
            {
                return 1;
            }
            else
            {
                errCode = ret;
                return 0;
            }
        }
        /// <summary>
        /// Passes the WiFi power byte unchanged to the platform's setter and maps the status as
        /// above.
        /// </summary>
        public static int SetWiFiPower(byte onOff)
        {
            OperatingSystem os = new OperatingSystem(System.Environment.OSVersion.Platform,System.Environment.OSVersion.Version);
            PlatformID platformID = os.Platform;
            int ret = 2;           
            errCode =0;
            if(os.Version.Major > 5)
            {
                ret = FunctionCE.SetWiFiPower(onOff);
            }
            else
            {
                ret = FunctionWM.SetWiFiPower(onOff);
            }
            if( ret == 0)
            {
                return 1;
            }
            else
            {
                errCode = ret;
                return 0;
            }
        }

        /// <summary>
        /// Reads the Bluetooth power state as one byte through ref, using the same status mapping.
        /// </summary>
        public static int GetBTPower(ref byte onOff)
        {
            OperatingSystem os = new OperatingSystem(System.Environment.OSVersion.Platform,System.Environment.OSVersion.Version);
            PlatformID platformID = os.Platform;
            int ret = 0;            
            errCode =0;
            if(os.Version.Major > 5)
            {
                ret = FunctionCE.GetBTPower(ref onOff);
            }
            else
            {
                ret = FunctionWM.GetBTPower(ref onOff);
            }
            if( ret == 0)
            {
                return 1;
            }
            else
            {
                errCode = ret;
                return 0;
            }
        }
         /// <summary>
         /// Passes the Bluetooth power byte unchanged to the platform's setter.
         /// </summary>
         public static int SetBTPower(byte onOff)
        {
            OperatingSystem os = new OperatingSystem(System.Environment.OSVersion.Platform,System.Environment.OSVersion.Version);
            PlatformID platformID = os.Platform;
            int ret = 0;            
            errCode =0;
            if(os.Version.Major > 5)
            {
                ret = FunctionCE.SetBTPower(onOff);
            }
            else
            {
                ret = FunctionWM.SetBTPower(onOff);
            }
            if( ret == 0)
            {
                return 1;
            }
            else
            {
                errCode = ret;
                return 0;
            }
        }
     
        /// <summary>
        /// On the FunctionWM path, the byte goes through a wrapper that widens it to int for the
        /// native call and narrows the result back to a byte.
        /// </summary>
        public static int GetWWANPower(ref byte onOff)
        {
            OperatingSystem os = new OperatingSystem(System.Environment.OSVersion.Platform,System.Environment.OSVersion.Version);
            PlatformID platformID = os.Platform;
            int ret = 0;            
            errCode =0;
            if(os.Version.Major > 5)
            {
                ret = FunctionCE.GetWWANPower(ref onOff);
            }
            else
            {
                ret = FunctionWM.GetWWANPower(ref onOff);
            }
            if( ret == 0)
            {
                return 1;
            }
            else
            {
                errCode = ret;
                return 0;
            }
        }
        
        /// <summary>
        /// Passes the WWAN power byte unchanged; both platform classes declare this setter with a
        /// byte argument.
        /// </summary>
        public static int SetWWANPower(byte onOff)
        {
            OperatingSystem os = new OperatingSystem(System.Environment.OSVersion.Platform,System.Environment.OSVersion.Version);
            PlatformID platformID = os.Platform;
            int ret = 0;
            errCode =0;
            if(os.Version.Major > 5)
            {
                ret = FunctionCE.SetWWANPower(onOff);
            }
            else
            {
                ret = FunctionWM.SetWWANPower(onOff);
            }
            if( ret == 0)
            {
                return 1;
            }
            else
            {
                errCode = ret;
                return 0;
            }
        }
        
        /// <summary>
        /// A managed, string-based form of the native SYSINFO data, filled field by field by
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
    }
}
