/*
 * Reads device information from native calls through P_Invoke and from the registry, and turns the
 * raw buffers into CDS_ structures and strings for callers. Most public getters make one or more
 * native calls, treat a failing return code or any exception as failure, and report only through
 * their boolean result, because ShowMsg discards the messages built for it. Fixed-size byte fields
 * are decoded as UTF-8, with DataCheck turning blank or all-NUL text into "N/A", and
 * AddressToString and MacToString format address bytes. GetSDCardInfo relies on
 * GetSDCardPartitionName, which relies on GetPartitionNames, and GetIPByNetworkType relies on
 * GetAdaptersInfo. The storage getters add to the totals already held in the structure passed in,
 * so callers should pass zeroed totals.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DataType.DataStruct;
using Microsoft.Win32;

namespace ShareLib.Talvavel
{
    /// <summary>
    /// Implement the original API function library of Talvavel
    /// </summary>
    public class API
    {
        /// <summary>
        /// The body is empty, so every diagnostic string the getters build goes nowhere; a failure
        /// is visible to callers only through a false return or an empty result.
        /// </summary>
        private static void ShowMsg(string msg)
        {
        }

        /// <summary>
        /// Removes every NUL character, not only trailing ones, and returns "N/A" when nothing is
        /// left. For example, "ABC\0\0" gives "ABC", and "\0\0\0" gives "N/A".
        /// </summary>
        private static string DataCheck(string input)
        {
            return ((input == string.Empty) || (input.Replace("\0", "") == string.Empty)) ? "N/A" : input.Replace("\0", "");
        }

        private static string AddressToString(byte[] buf)
        {
            return string.Format("{0}.{1}.{2}.{3}", buf[3], buf[2], buf[1], buf[0]);
        }

        /// <summary>
        /// Treats the buffer as text, not raw bytes: each group of step bytes is decoded as UTF-8
        /// and followed by split, then the trailing split is trimmed. With start 0, end 12, step 2,
        /// ':' and the text "001122334455", the result is "00:11:22:33:44:55".
        /// </summary>
        private static string MacToString(byte[] buf, int start, int end, int step, char split)
        {
            string result = "";

            // If end is past the buffer, an empty string is returned, and callers that wrap the
            // result in DataCheck then report "N/A".
            if (end > buf.Length)
            {
                return result;
            }


            for (int i = start; i < end; i += step)
                result += string.Format("{0}{1}", Encoding.UTF8.GetString(buf, i, step), split);

            return result.TrimEnd(split);
        }



        /// <summary>
        /// GetUUID
        /// </summary>
        /// <param name="uuid">UUID return</param>
        /// <returns>success or fail</returns>
        public static bool GetUUID(ref string uuid)
        {
            // Fills a Guid through the native call and stores its default hyphenated text form in
            // uuid; uuid is changed only when no exception occurs.
            try
            {
                Guid g = new Guid();
                P_Invoke.GetHALUUID(ref g);
                uuid = g.ToString() == string.Empty ? "N/A" : g.ToString();
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "API", "GetUUID", ex.Message));
                return false;
            }

            return true;
        }

        /// <summary>
        /// GetCPUInfo
        /// </summary>
        /// <param name="cupInfo">cpu info return</param>
        /// <returns>success or fail</returns>
        public static bool GetCPUInfo(ref CDS_CUPINFO cupInfo)
        {     
            // Asks the kernel for processor information into a 576-byte buffer; with this call a
            // return of 0 means failure, which is the opposite of the native getters below.
            try
            {
                byte[] buffer = new byte[576];
                uint outSize = 0;

                uint retVal = P_Invoke.KernelIoControl(
                    Define.IOCTL_PROCESSOR_INFORMATION,
                    IntPtr.Zero,
                    (uint)0,
                    buffer,
                    (uint)buffer.Length,
                    ref outSize);

                if (retVal == 0)
                {     
                    ShowMsg(string.Format("[{0}]->[{1}] {2}", "API", "GetCPUInfo", "KernelIoControl fail"));
                    return false;
                }

                // Takes the module name from 80 bytes at offset 84 and the frequency from the four
                // bytes at offset 572, which are the last four bytes of the buffer.
                cupInfo.ModuleName = DataCheck(Encoding.UTF8.GetString(buffer, 84, 80));
                cupInfo.Frequency = BitConverter.ToUInt32(buffer, 572);
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "API", "GetCPUInfo", ex.Message)); 
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get Hardware Information
        /// </summary>
        /// <param name="otherInfo">hw information</param>
        /// <returns>sucesss or fail</returns>
        public static bool GetOtherInfo(ref CDS_OTHERINFO otherInfo)
        {
            // Here a nonzero native return means failure, and the three 16-byte text fields are
            // copied only after a zero return.
            try
            {
                OTHERINFO kernelInfo = new OTHERINFO();

                uint retVal = (uint)P_Invoke.GetOtherInfo(ref kernelInfo);

                if (retVal != 0)
                {
                    ShowMsg(string.Format("[{0}]->[{1}] {2}", "API", "GetOtherInfo", "Invoke fail"));
                    return false;
                }

                otherInfo.FlashSize = DataCheck(Encoding.UTF8.GetString(kernelInfo.FlashSize, 0, 16));
                otherInfo.RAMSize = DataCheck(Encoding.UTF8.GetString(kernelInfo.RAMSize, 0, 16));
                otherInfo.BTVersion = DataCheck(Encoding.UTF8.GetString(kernelInfo.BTVersion, 0, 16));
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "API", "GetCPUInfo", ex.Message));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get Hardware Information
        /// </summary>
        /// <param name="infoValue">hw information</param>
        /// <returns>sucesss or fail</returns>
        public static bool GetSysInfo(ref CDS_SYSINFO infoValue)
        {
            // Zero from the native call means success; infoValue is then replaced with a new
            // instance, so nothing from the caller's earlier contents survives a successful call.
            try
            {
                SYSINFO SysInfo = new SYSINFO();

                Int32 retVal = P_Invoke.GetSysInfo(ref SysInfo);

                if (retVal != 0)
                {
                    ShowMsg(string.Format("[{0}]->[{1}] {2}", "API", "GetSysInfo", "Invoke fail"));
                    return false;
                }

                infoValue = new CDS_SYSINFO();

                // Text fields are read at their fixed widths of 16 or 32 bytes, and DataCheck
                // strips the NUL padding.
                infoValue.DevDesc = DataCheck(Encoding.UTF8.GetString(SysInfo.DevDesc, 0, 16));
                infoValue.DevCFG = DataCheck(Encoding.UTF8.GetString(SysInfo.DevCFG, 0, 16));
                infoValue.SerialNum = DataCheck(Encoding.UTF8.GetString(SysInfo.SerialNum, 0, 16)).TrimEnd('\0');
                infoValue.SerialNumReadOnly = DataCheck(Encoding.UTF8.GetString(SysInfo.SerialNumReadOnly, 0, 16));
                infoValue.SerialNumPCBA = DataCheck(Encoding.UTF8.GetString(SysInfo.SerialNumPCBA, 0, 16));
                infoValue.Manufactory = DataCheck(Encoding.UTF8.GetString(SysInfo.Manufactory, 0, 32));
                infoValue.ManuDate = DataCheck(Encoding.UTF8.GetString(SysInfo.ManuDate, 0, 16));
                infoValue.OsVer = DataCheck(Encoding.UTF8.GetString(SysInfo.OsVer, 0, 32));
                infoValue.BootloaderVer = DataCheck(Encoding.UTF8.GetString(SysInfo.BootloaderVer, 0, 32));
                infoValue.MicroPVer = DataCheck(Encoding.UTF8.GetString(SysInfo.MicroPVer, 0, 32));
                // Both hardware addresses are read as 12 text characters and split into six
                // two-character groups joined by ':'.
                infoValue.BTAddress = DataCheck(MacToString(SysInfo.BTAddress, 0, 12, 2, ':'));
                infoValue.WiFiAddress = DataCheck(MacToString(SysInfo.WiFiAddress, 0, 12, 2, ':'));
                infoValue.IMEI = DataCheck(Encoding.UTF8.GetString(SysInfo.IMEI, 0, 32));
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "API", "GetSysInfo", ex.Message));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get the remaining capacity of the battery. Unit: The percentage is 100, if it is 0, indicates that the power has been exhausted, and can no longer be powered up.
        /// </summary>
        /// <param name="percentage">The remaining capacity of the battery. Unit: The percentage is 100, if it is 0, indicates that the power has been exhausted, and can no longer be powered up</param>
        /// <returns>sucesss or fail</returns>
        public static bool GetBatteryStatus(ref Int32 percentage)
        {
            // The percentage is copied only when the native call reports success; on failure or
            // exception the caller's value is left as it was.
            try
            {
                SYSTEM_POWER_STATUS_EX psex = new SYSTEM_POWER_STATUS_EX();

                if (!P_Invoke.GetSystemPowerStatusEx(psex, true))
                {
                    ShowMsg(string.Format("[{0}]->[{1}] {2}", "API", "GetBatteryStatus", "Invoke fail"));
                    return false;
                }

                percentage = psex.BatteryLifePercent;

            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "API", "GetBatteryStatus", ex.Message));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get WlanIp
        /// </summary>
        /// <param name="networkInfo">return networkInfo</param>
        /// <returns>success or fail</returns>
        public static bool GetWlanIpInfo(ref CDS_WLANADPTINFO networkInfo)
        {
            // A zero native return means success; only then is networkInfo filled.
            try
            {
                WLANADPTINFO NetworkxxInfo = new WLANADPTINFO();

                Int32 retVal = P_Invoke.GetWlanIpInfo(ref NetworkxxInfo);

                if (retVal != 0)
                {
                    ShowMsg(string.Format("[{0}]->[{1}] {2}", "API", "GetNetworkInfo", "Invoke fail"));
                    return false;
                }

                // DHCP counts as on only when the first byte equals exactly 1; any other value,
                // including other nonzero values, gives false.
                networkInfo.UseDHCP = (NetworkxxInfo.fUseDHCP[0] == 1);
                // Each address field is byte-reversed by AddressToString, so each field must hold
                // at least four bytes.
                networkInfo.IPAddr = AddressToString(NetworkxxInfo.IPAddr);
                networkInfo.SubnetMask = AddressToString(NetworkxxInfo.SubnetMask);
                networkInfo.Gateway = AddressToString(NetworkxxInfo.Gateway);

                networkInfo.DNSAddr = AddressToString(NetworkxxInfo.DNSAddr);
                networkInfo.DNSAltAddr = AddressToString(NetworkxxInfo.DNSAltAddr);
                networkInfo.WINSAddr = AddressToString(NetworkxxInfo.WINSAddr);
                networkInfo.WINSAltAddr = AddressToString(NetworkxxInfo.WINSAltAddr);
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "API", "GetNetworkInfo", ex.Message));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get backlight level
        /// </summary>
        /// <param name="info">return backlight level</param>
        /// <returns>success or fail</returns>
        public static bool GetBacklightLV(ref CDS_BACKLIGHTLVINFO info)
        {
            try
            {
                // info.FromAC is an input and must be set by the caller before the call; the
                // native call writes the level straight into info.LEVEL by reference, and a
                // nonzero return means failure.
                Int32 retVal = P_Invoke.GetBacklightLV(info.FromAC, ref info.LEVEL);
                if (retVal != 0)
                {
                    ShowMsg(string.Format("[{0}]->[{1}] {2}", "API", "GetBacklightLV", "Invoke fail"));
                    return false;
                }
            }
            catch (Exception ex)
            {

                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "API", "GetBacklightLV", ex.Message));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Get GetSystemMemoryDivision
        /// </summary>
        /// <param name="info">return RAM information</param>
        /// <returns>success or fail</returns>
        public static bool GetRamInfo(ref CDS_RAMINFO info)
        {
            // The total is taken from the memory division call, and the used amount from a
            // separate memory status query whose return value is not checked.
            try
            {
                uint pdwStoreNumPages = 0;
                uint pdwStoreOfficialNumPages = 0;
                uint pdwPageSize = 0;
                if (!P_Invoke.GetSystemMemoryDivision(ref pdwStoreNumPages, ref pdwStoreOfficialNumPages, ref pdwPageSize))
                {
                    ShowMsg(string.Format("[{0}]->[{1}] {2}", "API", "GetSystemMemoryDivision", "Invoke fail"));
                    return false;
                };
                // Computed in uint arithmetic. For example, 1000 store pages plus 3000 official
                // pages at a page size of 4096 gives 4000 × 4096 = 16,384,000 bytes.
                info.TotalNumberOfBytes = (pdwStoreNumPages + pdwStoreOfficialNumPages) * pdwPageSize;


                MEMORYSTATUS memSts = new MEMORYSTATUS();
                P_Invoke.GlobalMemoryStatus(ref memSts);
                // Used memory is total physical memory minus available physical memory, taken from
                // the same snapshot.
                info.UseNumberOfBytes = memSts.dwTotalPhys - memSts.dwAvailPhys;
            }
            catch (Exception ex)
            {

                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "API", "GetSystemMemoryDivision", ex.Message));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Get GetFlashInfo
        /// </summary>
        /// <param name="info">return flash information</param>
        /// <returns>success or fail</returns>
        public static bool GetFlashInfo(ref CDS_FLASHINFO info)
        {
            // Sums two volumes, the root "\" and "\USER_DATA", adding to the totals already in
            // info instead of overwriting them.
            try
            {
                UInt64 FreeBytesAvailable = 0;
                UInt64 TotalNumberOfBytes = 0;
                UInt64 TotalNumberOfFreeBytes = 0;

                if( !P_Invoke.GetDiskFreeSpaceEx("\\", out FreeBytesAvailable, out TotalNumberOfBytes, out TotalNumberOfFreeBytes))
                {     
                    ShowMsg(string.Format("[{0}]->[{1}] {2}", "API", "GetFlashInfo", "GetDiskFreeSpaceEx fail"));
                    return false;
                }   
                // Used space is total minus the free bytes available to the caller. For example, a
                // root of 64 MB with 10 MB free adds 64 to the total and 54 to the used amount.
                info.TotalNumberOfBytes += TotalNumberOfBytes;
                info.UseNumberOfBytes += (TotalNumberOfBytes - FreeBytesAvailable);

                // If this second query fails, the root volume's figures have already been added to
                // info even though the method returns false.
                if( !P_Invoke.GetDiskFreeSpaceEx("\\USER_DATA", out FreeBytesAvailable, out TotalNumberOfBytes, out TotalNumberOfFreeBytes))
                {
                    ShowMsg(string.Format("[{0}]->[{1}] {2}", "API", "GetFlashInfo", "GetDiskFreeSpaceEx fail"));
                    return false;
                }
                info.TotalNumberOfBytes += TotalNumberOfBytes;
                info.UseNumberOfBytes += (TotalNumberOfBytes - FreeBytesAvailable);
            }
            catch (Exception ex)
            {

                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "API", "GetFlashInfo", ex.Message));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies the ASCII text "All" with a closing NUL (4 bytes) into unmanaged memory and
        /// passes it with its length to SetSettings, with no settings buffer and a size of 0; only
        /// a result code of 0 counts as success.
        /// </summary>
        public static bool CallCYVATRAClient()
        {
            try
            {
                int resCode = 0;
                uint cbDestBufferSize = 0;
                IntPtr destBuffer = IntPtr.Zero;

                byte[] source = Encoding.ASCII.GetBytes("All\0");
                cbDestBufferSize = (uint)source.Length;
                destBuffer = Marshal.AllocHGlobal((int)cbDestBufferSize);
                Marshal.Copy(source, 0, destBuffer, source.Length);

                IntPtr cdmmsBuffer = IntPtr.Zero;
                IntPtr settingsBudddfer = IntPtr.Zero;
                UInt32 realBufferSize;
                resCode = P_Invoke.SetSettings(cbDestBufferSize, destBuffer, out realBufferSize, out cdmmsBuffer, settingsBudddfer, (uint)0);

                return (resCode == 0);
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "API", "CallCYVATRAClient", ex.Message));
                return false;
            }
        }

        /// <summary>
        /// Lists the immediate subdirectories of the root and keeps those whose attribute value is
        /// exactly 272, so a directory with any extra or missing attribute flag is left out.
        /// </summary>
        public static string[] GetPartitionNames()
        {
            List<string> paths = new List<string>();

            try
            {
                DirectoryInfo di = new DirectoryInfo(@"\");
                DirectoryInfo[] diar = di.GetDirectories();

                foreach (DirectoryInfo dinfo in diar)
                {
                    if ((uint)dinfo.Attributes == 272)
                    {
                        paths.Add(dinfo.Name);
                    }
                }
                return paths.ToArray();
            }
            catch (Exception ex)
            {
                // On an exception, the names gathered so far are returned, which may be none, so
                // callers cannot tell an error from an empty result.
                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "API", "GetFlashInfo", ex.Message));
                return paths.ToArray();
            }
        }

        /// <summary>
        /// Get GetCurrentConfig
        /// </summary>
        /// <param name="config">return SD card configuration</param>
        /// <returns>success or fail</returns>
        public static bool GetCurrentConfig(ref CDS_SDCConfig config)
        {
            // The two native calls must run in this order: the first fills the 33-byte profileName
            // buffer, and the second uses that same raw buffer, not a trimmed string, to fetch the
            // 623-byte configuration.
            try
            {
                int deviceId = 0;
                byte[] profileName = new byte[33];
                if (P_Invoke.GetCurrentConfig(ref deviceId, profileName) != 0)
                {
                    ShowMsg(string.Format("[{0}]->[{1}] {2}", "API", "CE_GetCurrentConfig", "Invoke fail"));
                    return false;
                }

                string deviceName = System.Text.Encoding.UTF8.GetString(profileName, 0, profileName.Length).TrimEnd('\0');

                byte[] preconfigForAll = new byte[623];

                if (P_Invoke.GetConfig(profileName, preconfigForAll) != 0)
                {
                    ShowMsg(string.Format("[{0}]->[{1}] {2}", "API", "GetConfig", "Invoke fail"));
                    return false;
                }

                // config is changed only after both native calls succeed; parsing of the raw bytes
                // is left to Load.
                config.Load(preconfigForAll);
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "API", "GetCurrentConfig", ex.Message));
                return false;
            }

            return true;
        }


        /// <summary>
        /// GetAdaptersInfo
        /// </summary>
        /// <param name="adapters">return adapters</param>
        /// <returns>success or fail</returns>
        public static bool GetAdaptersInfo(ref CDS_IP_ADAPTER_INFO[] adapters)
        {
            // Starts with a buffer the size of one adapter record. When the first call returns
            // 111, the buffer is grown to the size written back into psize and the call is made
            // once more.
            try
            {
                long psize = (long)Marshal.SizeOf(typeof(IP_ADAPTER_INFO));
                IntPtr ptr = Marshal.AllocHGlobal((int)psize);
                int ret = P_Invoke.GetAdaptersInfo(ptr, ref psize);

                if (ret == 111)
                {
                    ptr = Marshal.ReAllocHGlobal(ptr, new IntPtr(psize));
                    ret = P_Invoke.GetAdaptersInfo(ptr, ref psize);
                }

                // Any nonzero result after the possible retry frees the buffer and fails without
                // touching adapters.
                if (ret != 0)
                {
                    Marshal.FreeHGlobal(ptr);
                    ShowMsg(string.Format("[{0}]->[{1}] {2}", "API", "GetAdaptersInfo", "Invoke fail"));
                    return false;
                }

                List<CDS_IP_ADAPTER_INFO> info = new List<CDS_IP_ADAPTER_INFO>();
                IntPtr next = ptr;

                // Walks the native linked list through each record's Next pointer until it is
                // null, copying every record into a CDS_IP_ADAPTER_INFO in list order.
                do
                {
                    IP_ADAPTER_INFO ai = (IP_ADAPTER_INFO)Marshal.PtrToStructure(next, typeof(IP_ADAPTER_INFO));
                    CDS_IP_ADAPTER_INFO ad = new CDS_IP_ADAPTER_INFO();

                    ad.Index = ai.Index;
                    ad.Type = ai.Type;

                    // Numeric adapter types not listed here are labelled "Other/Unknown".
                    switch (ad.Type)
                    {
                        case 6:
                            ad.AdapterType = "Ethernet"; break;
                        case 9:
                            ad.AdapterType = "Token Ring"; break;
                        case 15:
                            ad.AdapterType = "FDDI"; break;
                        case 23:
                            ad.AdapterType = "PPP"; break;
                        case 24:
                            ad.AdapterType = "Loopback"; break;
                        case 28:
                            ad.AdapterType = "Slip"; break;
                        default:
                            ad.AdapterType = "Other/Unknown"; break;
                    }
                    ad.AdapterName = Encoding.UTF8.GetString(ai.AdapterName, 0, ai.AdapterName.Length).TrimEnd('\0');
                    ad.AdapterDescription = Encoding.UTF8.GetString(ai.AdapterDescription, 0, ai.AdapterDescription.Length).TrimEnd('\0');

                    ad.DhcpEnabled = (ai.DhcpEnabled == 1);
                    // Address fields are text stored in fixed byte arrays and decoded with
                    // trailing NULs trimmed; only the first entry of each address list is read.
                    ad.DhcpServer = Encoding.UTF8.GetString(ai.DhcpServer.IpAddress.Address, 0, ai.DhcpServer.IpAddress.Address.Length).TrimEnd('\0');

                    ad.LeaseObtained = ai.LeaseObtained;
                    ad.LeaseExpires = ai.LeaseExpires;
                    // Lease values are taken as seconds from the base time built here, and
                    // ToLocalTime treats that unspecified-kind time as UTC. For example, a value
                    // of 86400 lands one day after the base before it is converted to local time.
                    ad.Obtained = new DateTime(1970, 1, 1).AddSeconds((double)ai.LeaseObtained);
                    ad.Expires = new DateTime(1970, 1, 1).AddSeconds((double)ai.LeaseExpires);
                    ad.Obtained = ad.Obtained.ToLocalTime();
                    ad.Expires = ad.Expires.ToLocalTime();

                    ad.IPAddress = Encoding.UTF8.GetString(ai.IpAddressList.IpAddress.Address, 0, ai.IpAddressList.IpAddress.Address.Length).TrimEnd('\0');
                    ad.Mask = Encoding.UTF8.GetString(ai.IpAddressList.IpMask.Address, 0, ai.IpAddressList.IpMask.Address.Length).TrimEnd('\0');
                    ad.Gateway = Encoding.UTF8.GetString(ai.GatewayList.IpAddress.Address, 0, ai.GatewayList.IpAddress.Address.Length).TrimEnd('\0');


                    ad.MacAddress = string.Empty;
                    // Formats only the first AddressLength bytes as uppercase hex pairs joined by
                    // '-'. For example, {0x00, 0x1A, 0x2B} gives "00-1A-2B".
                    for (int i = 0; i < ai.AddressLength; i++)
                    {
                        ad.MacAddress += string.Format("{0:X2}-", ai.Address[i]);
                    }
                    ad.MacAddress = ad.MacAddress.TrimEnd(new char[] { '-' });

                    ad.HaveWins = ai.HaveWins;
                    ad.PrimaryWinsServer = Encoding.UTF8.GetString(ai.PrimaryWinsServer.IpAddress.Address, 0, ai.PrimaryWinsServer.IpAddress.Address.Length).TrimEnd('\0');
                    ad.SecondaryWinsServer = Encoding.UTF8.GetString(ai.SecondaryWinsServer.IpAddress.Address, 0, ai.SecondaryWinsServer.IpAddress.Address.Length).TrimEnd('\0');

                    info.Add(ad);
                    next = ai.Next;
                } while (next != (IntPtr)0);

                // The unmanaged buffer is freed only after every record has been copied out,
                // because the Next pointers point into it.
                Marshal.FreeHGlobal(ptr);

                adapters = info.ToArray();
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "API", "GetAdaptersInfo", ex.Message));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Formula for calculating kernel versions
        /// </summary>
        /// <param name="DeviceType">The type of equipment</param>
        /// <param name="Function">Serial number, it is usually between 0~0x7ff, the version number does not need to be too common</param>
        /// <param name="Method">Caliber mode, 0 indicates coreDLL do the conversion</param>
        /// <param name="Access">Users and the kernel access permissions, generally 0</param>
        /// <returns>Algorithm returns a control code</returns>
        private static uint CTL_CODE(uint DeviceType,
                                     uint Function,
                                     uint Method,
                                     uint Access)
        {
            // Packs the fields into one control code: DeviceType from bit 16 up, Access at bits 14
            // and 15, Function at bits 2 to 13, and Method in the low two bits. For example, (257,
            // 3111, 0, 0) gives 0x01010000 | 0x309C = 0x0101309C.
            return ((DeviceType << 16) | (Access << 14) | (Function << 2) | (Method));
        }

        /// <summary>
        /// Valid Device
        /// </summary>
        /// <returns>is from 6160</returns>
        public static bool ValidDevice()
        {
            //control code
            byte[] RetAPIName = new byte[24];
            // The answer depends only on the buffer contents: the 24 bytes are decoded as UTF-16,
            // NULs are trimmed from both ends, and the text must equal "CIPHER6160"; the code
            // returned by the kernel call is not checked. There is no try/catch, so exceptions
            // reach the caller.
            uint nRetLen = 0;
            uint dwControlCode = CTL_CODE(257, 3111, 0, 0);
            dwControlCode = P_Invoke.KernelIoControl(dwControlCode, (IntPtr)0, 0, RetAPIName, (uint)RetAPIName.Length, ref nRetLen);
            return (UnicodeEncoding.Unicode.GetString(RetAPIName, 0, RetAPIName.Length).Trim('\0') == "CIPHER6160");
        }

        /// <summary>
        /// Is the cradle
        /// </summary>
        /// <returns>cradle or not</returns>
        public static bool IsOnCradle()
        {
            // Returns true only when the native call succeeds with a return of 0 and reports a
            // state of exactly 2; a failed call gives false. Exceptions are not caught.
            int retVal = -1;

            if (0 != P_Invoke.GetOTGState(ref retVal))
            {
                return false;
            }

            return retVal == 2;
        }

        /// <summary>
        /// Resets wlanConnSt before the native call fills it, so on failure the caller gets a fresh
        /// default value, not its earlier one. Exceptions are not caught.
        /// </summary>
        public static bool GetWlanConnectedStatus(ref CDS_WLAN_CONNECTED_ST wlanConnSt)
        {
            wlanConnSt = new CDS_WLAN_CONNECTED_ST();

            if (0 != P_Invoke.GetWlanConnectedStatus(ref wlanConnSt))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get the folder of the SD card according to the registry
        /// </summary>
        private static bool GetSDCardPartitionName(ref string partitionName)
        {
            // Reads the SD memory profile's Folder value from the registry and returns the first
            // root partition whose name contains it, ignoring case. A missing key or value throws
            // inside the try and yields false, and partitionName changes only on a match.
            bool ret = false;

            try
            {
                RegistryKey rKey = Registry.LocalMachine.OpenSubKey("System\\StorageManager\\Profiles\\SDMemory", false);

                string folderPath = rKey.GetValue("Folder").ToString();

                foreach (string name in GetPartitionNames())
                {
                    if (name.ToUpper().Contains(folderPath.ToUpper()))
                    {
                        partitionName = name;
                        ret = true;
                        break;
                    }
                }
                return ret;
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "API", "GetSDCardPartitionName", ex.Message));
                return ret;
            }
        }

        /// <summary>
        /// SD卡空间
        /// </summary>
        /// <param name="info">SD卡空间</param>
        /// <returns>调用是否成功</returns>
        public static bool GetSDCardInfo(ref CDS_SDCARDINFO info)
        {
            // Adds the SD partition's size and used space to the totals already in info, like
            // GetFlashInfo. It returns false without any native disk query when no partition
            // matches the registry folder.
            try
            {
                UInt64 FreeBytesAvailable = 0;
                UInt64 TotalNumberOfBytes = 0;
                UInt64 TotalNumberOfFreeBytes = 0;

                string partitiontTemp = "";
                if (!GetSDCardPartitionName(ref partitiontTemp))
                {
                    return false;
                }

                // The partition name is passed through string.Format as the format string itself,
                // so it is used as a format pattern rather than plain text.
                if (!P_Invoke.GetDiskFreeSpaceEx(string.Format(partitiontTemp), out FreeBytesAvailable, out TotalNumberOfBytes, out TotalNumberOfFreeBytes))
                {
                    ShowMsg(string.Format("[{0}]->[{1}] {2}", "API", "GetSDCardInfo", "GetDiskFreeSpaceEx fail"));
                    return false;
                }
                info.TotalNumberOfBytes += TotalNumberOfBytes;
                info.UseNumberOfBytes += (TotalNumberOfBytes - FreeBytesAvailable);
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "API", "GetSDCardInfo", ex.Message));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Finds the first adapter whose name exactly equals the fixed adapter name for the
        /// requested network type and returns its first IP address. An unknown type, no matching
        /// adapter, or a failed adapter query returns false and leaves ip as it was.
        /// </summary>
        public static bool GetIPByNetworkType(NetworkType type, ref string ip)
        {
            try
            {
                CDS_IP_ADAPTER_INFO[] ad = null;
                if (!GetAdaptersInfo(ref ad))
                {
                    ShowMsg(string.Format("[{0}]->[{1}] {2}", "API", "GetIPByNetworkType", "GetAdaptersInfo fail"));
                    return false;
                }

                string cardName = "";
                switch (type)
                {
                    case NetworkType.LAN:
                        cardName = "AX887721";
                        break;
                    case NetworkType.WLAN:
                        cardName = "SDCSD40N1";
                        break;
                    case NetworkType.WWAN:
                        cardName = "Cellular Line";
                        break;
                    default:
                        return false;
                }

                foreach (CDS_IP_ADAPTER_INFO info in ad)
                {
                    if (info.AdapterName == cardName)
                    {
                        ip = info.IPAddress;
                        return true;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {

                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "API", "GetIPByNetworkType", ex.Message));
                return false;
            }
        }

        /// <summary>
        /// Returns the OrigName value under the Ident registry key, or an empty string when the key
        /// or value is missing or any other exception occurs.
        /// </summary>
        public static string GetModelName()
        {
            try
            {
                RegistryKey rKey = Registry.LocalMachine.OpenSubKey("Ident", false);
                return rKey.GetValue("OrigName").ToString();

            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "API", "GetModelName", ex.Message));
                return "";
            }
        }
    }
}
