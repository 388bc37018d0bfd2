using System;
using System.Text;

namespace ComPortMappingNet
{
   /// <summary>
   /// Thin wrapper that picks the CE or WM native library by OS major version and turns native
   /// codes into 1 or 0.
   /// </summary>
   internal class Member
    {
        
        /// <summary>
        /// Holds the last nonzero native code. Each call resets it first, so a failure is never
        /// reported after a later success.
        /// </summary>
        private static int errCode = 0;

        /// <summary>
        /// Get string
        /// </summary>
        /// <param name="gstr">The effective string for getting</param>
        private static void getsubstring(ref string gstr)
        {
            // Truncates at the first NUL, because the native buffers are zero-padded to fixed
            // length. With no NUL, or an empty string, the value is left unchanged.
            for (int i = 0; i < gstr.Length; i++)
            { 
                     if (gstr.Substring(i, 1) == "\0")
                     {
                          gstr = gstr.Substring(0, i); 
                          return;
                     }
            }
        }

     
        /// <summary>
        /// Perform system soft reset
        /// </summary>
        /// <returns>
        /// int --- Return  0 - false , 1 - success 
        /// </returns>
        /// <example>
        /// int SystemSoftReset()
        /// </example>
        public static int SystemSoftReset() 
        {
            System.OperatingSystem os = new System.OperatingSystem(Environment.OSVersion.Platform, Environment.OSVersion.Version);
            int os_platform = (int)os.Platform;
            int ret = 0;
            errCode = 0;
           
            // A major version above 5 goes to FunctionCE and anything else to the SystemMobile.dll
            // API. Both sides must keep the same 0-is-success contract.
            if (os.Version.Major > 5)
            {
                ret = FunctionCE.SystemSoftReset();
            }
            else
            { 
                ret = FunctionWM.SystemSoftReset();
            }
      
            // The native result is 0 on success. Any other value is kept in errCode and reported
            // as 0 to the caller.
            if (ret != 0) 
            {
                errCode = ret;
                return 0;
            }
          
            return 1;
        }

        /// <summary>
        /// Get generic system information.
        /// </summary>
        /// <param name="sysInfo">Get system info for structure SysInfo</param>
        /// <returns>
        /// int --- Return 0 - false; 1 - success 
        /// </returns>
        /// <example>
        /// int GetSysInfo(ref Member.SysInfo sysInfo)
        /// <code>
        /// Procedure for using
        /// Member.SysInfo m_sysInfo = new Member.SysInfo();
        /// int ret = GetSysInfo(ref m_sysInfo)
        /// if(ret==0) 
        /// {
        ///     textBox_message.AppendText("Get device info failed:" + errCode.ToString() + "\r\n");
        ///     return ;
        /// }
        /// textBox_message.AppendText("Platform Name:"+m_sysInfo.Manufactory +"\r\n"); // get platform info
        /// </code>
        /// </example>
        
        public static int GetSysInfo(ref Member.SysInfo sysInfo) 
        {
            System.OperatingSystem os = new System.OperatingSystem(Environment.OSVersion.Platform, Environment.OSVersion.Version);
            int os_platform = (int)os.Platform;
            int ret = 0;
            errCode = 0;
            // A fresh struct is passed by ref so that the marshaller allocates the fixed-size
            // arrays the native side fills.
            DataType.SYSINFO _sysInfo;
            _sysInfo = new DataType.SYSINFO();
            
            if (os.Version.Major > 5)
            {
                ret = FunctionCE.GetSysInfo(ref _sysInfo);
            }
            else
            {
                ret = FunctionWM.GetSysInfo(ref  _sysInfo);
            }

            // Fields are decoded only when the native call reports 0. On failure sysInfo is left
            // untouched.
            if (ret == 0)
            {
                // The byte counts passed here equal the SizeConst of each field, so GetString
                // never reads past the array.
                sysInfo.DevDesc = System.Text.Encoding.ASCII.GetString(_sysInfo.DevDesc, 0, 16);
                getsubstring(ref sysInfo.DevDesc);
                sysInfo.DevCFG = System.Text.Encoding.ASCII.GetString(_sysInfo.DevCFG, 0, 16);
                getsubstring(ref sysInfo.DevCFG);
                sysInfo.SerialNum = System.Text.Encoding.ASCII.GetString(_sysInfo.SerialNum, 0, 16);
                getsubstring(ref sysInfo.SerialNum);
                sysInfo.SerialNumReadOnly = System.Text.Encoding.ASCII.GetString(_sysInfo.SerialNumReadOnly, 0, 16);
                getsubstring(ref sysInfo.SerialNumReadOnly);
                sysInfo.SerialNumPCBA = System.Text.Encoding.ASCII.GetString(_sysInfo.SerialNumPCBA, 0, 16);
                getsubstring(ref sysInfo.SerialNumPCBA);
                sysInfo.Manufactory = System.Text.Encoding.ASCII.GetString(_sysInfo.Manufactory, 0, 32);
                getsubstring(ref sysInfo.Manufactory);
                sysInfo.ManuDate = System.Text.Encoding.ASCII.GetString(_sysInfo.ManuDate, 0, 16);
                getsubstring(ref sysInfo.ManuDate);
                sysInfo.OsVer = System.Text.Encoding.ASCII.GetString(_sysInfo.OsVer, 0, 32);
                getsubstring(ref sysInfo.OsVer);
                sysInfo.BootloaderVer = System.Text.Encoding.ASCII.GetString(_sysInfo.BootloaderVer, 0, 32);
                getsubstring(ref sysInfo.BootloaderVer);
                sysInfo.MicroPVer = System.Text.Encoding.ASCII.GetString(_sysInfo.MicroPVer, 0, 32);
                getsubstring(ref sysInfo.MicroPVer);
                // Each address byte becomes two uppercase hex digits, for example 0x0A becomes
                // "0A", giving 12 characters for 6 bytes.
                sysInfo.BTAddress = String.Format("{0:X2}{1:X2}{2:X2}{3:X2}{4:X2}{5:X2}", _sysInfo.BTAddress[0], _sysInfo.BTAddress[1], _sysInfo.BTAddress[2],
                    _sysInfo.BTAddress[3], _sysInfo.BTAddress[4], _sysInfo.BTAddress[5]);
                sysInfo.BTAddress = System.Text.Encoding.ASCII.GetString(_sysInfo.BTAddress, 0, 32);
                sysInfo.WiFiAddress = String.Format("{0:X2}{1:X2}{2:X2}{3:X2}{4:X2}{5:X2}", _sysInfo.WiFiAddress[0], _sysInfo.WiFiAddress[1], _sysInfo.WiFiAddress[2],
                    _sysInfo.WiFiAddress[3], _sysInfo.WiFiAddress[4], _sysInfo.WiFiAddress[5]);
                sysInfo.WiFiAddress = System.Text.Encoding.ASCII.GetString(_sysInfo.WiFiAddress, 0, 32);
                // Trailing padding is cut from both address strings before IMEI is decoded.
                getsubstring(ref sysInfo.WiFiAddress);
                getsubstring(ref sysInfo.BTAddress);
                sysInfo.IMEI = System.Text.Encoding.ASCII.GetString(_sysInfo.IMEI, 0, 32);
                getsubstring(ref sysInfo.IMEI);
                return 1;
            }
            else 
            {
              errCode  = ret; 
            }
            
            return 0;
        }

        /// <summary>
        /// System info structure
        /// </summary>
        public struct SysInfo
        {
            public string DevDesc;                     //Device Manufacture model ID and descrition
            public string DevCFG;                      //Software Device model ID base on different market
            public string SerialNum;                  //Device global serial number
            public string SerialNumReadOnly;       //Device software serial nuber
            public string SerialNumPCBA;           //Device PCBA serial number
            public string Manufactory;               //Manufacture name 
            public string ManuDate;                   //Production manufacture date , BCD format year/month/day    
            public string OsVer;                          //Operation System version number
            public string BootloaderVer;              //Bootloader version number
            public string MicroPVer;                    //uP version number

            public string BTAddress;                   // BT MAC address 
            public string WiFiAddress;                // WiFi MAC  address
            public string IMEI;                            // GPRS module IMEI number
        }
    }
}
