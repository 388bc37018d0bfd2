/*
 * Gathers device settings from system info and the registry and saves each group as an XML file
 * under the settings folder. All runs the whole sequence, and each step logs its result. Failed
 * steps add their name to a shared errorList, which GetErrorList exposes. Each step that fails
 * stops before saving its file, and the rest of the sequence still runs.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.IO;
using System.Windows.Forms;

namespace RAPI_EXE
{
    partial class GetSettings
    {
        /// <summary>
        /// Full registry path, including the root hive name, so Network can read each value with
        /// the static Registry.GetValue without opening a key.
        /// </summary>
        private const string TcpIpRegKeyName = @"HKEY_LOCAL_MACHINE\Comm\SDCSD40N1\Parms\TcpIp";
        private const string DhcpItem = "EnableDHCP";
        private const string AutoCfgItem = "AutoCfg";
        private const string IpAddressItem = "IpAddress";
        private const string SubnetMaskItem = "Subnetmask";
        private const string DefaultGatewayItem = "DefaultGateway";
        private const string DnsItem = "DNS";
        private const string WinsItem = "WINS";

        /// <summary>
        /// Returns the list itself, not a copy, so callers see names that steps add later.
        /// </summary>
        public static List<string> GetErrorList()
        {
            return errorList;
        }

        /// <summary>
        /// An empty string on failure makes the length check in All fail, so All decodes no
        /// hardware types.
        /// </summary>
        public static string GetDeviceId()
        {
            Member.SysInfo SI = new Member.SysInfo();
            int iRtn = Member.GetSysInfo(ref SI);
            if (iRtn != 1)
            {
                return string.Empty;
            }
            else
            {
                return SI.DevCFG;
            }
        }

        /// <summary>
        /// Works in two phases, reading and then mapping, each with its own catch. If the key is
        /// absent, GetValue returns null and the cast throws. The arrays then stay null, so the
        /// mapping phase fails too. The file is saved only when neither phase recorded an error.
        /// </summary>
        public static void Network()
        {
            List<string> error = new List<string>();
            Log logObj = new Log();
            MobileDeployment.Network network = new MobileDeployment.Network();

            int Dhcp = 1;
            int autoCfg = 1;
            string[] ipAddress = null;
            string[] subnetMask = null;
            string[] defaultGateway = null;
            string[] dns = null;
            string[] wins = null;

            try
            {
                Dhcp = (int)Registry.GetValue(TcpIpRegKeyName, DhcpItem, RegistryValueKind.DWord);
                autoCfg = (int)Registry.GetValue(TcpIpRegKeyName, AutoCfgItem, RegistryValueKind.DWord);
                ipAddress = (string[])Registry.GetValue(TcpIpRegKeyName, IpAddressItem, RegistryValueKind.MultiString);
                subnetMask = (string[])Registry.GetValue(TcpIpRegKeyName, SubnetMaskItem, RegistryValueKind.MultiString);
                defaultGateway = (string[])Registry.GetValue(TcpIpRegKeyName, DefaultGatewayItem, RegistryValueKind.MultiString);
                dns = (string[])Registry.GetValue(TcpIpRegKeyName, DnsItem, RegistryValueKind.MultiString);
                wins = (string[])Registry.GetValue(TcpIpRegKeyName, WinsItem, RegistryValueKind.MultiString);
            }
            catch
            {
                error.Add("Get reg error");
                logObj.WriteLog("GetSettings", "Network get reg", "Error");
            }

            try
            {
                // Convert.ToBoolean treats any nonzero value as true, so EnableDHCP = 0 gives DHCP
                // false and 2 gives true.
                network.AutomaticDNS = Convert.ToBoolean(autoCfg);
                network.DHCP = Convert.ToBoolean(Dhcp);
                // An empty or null array throws here and is caught below. The second DNS and WINS
                // entries are optional and become "" when absent.
                network.DNS1 = dns[0];
                if (dns.Length > 1)
                {
                    network.DNS2 = dns[1];
                }
                else
                {
                    network.DNS2 = "";
                }
                network.EntryName = "";
                network.Gateway = defaultGateway[0];
                network.IPAddress = ipAddress[0];
                network.Mask = subnetMask[0];
                network.WINS1 = wins[0];
                if (wins.Length > 1)
                {
                    network.WINS2 = wins[1];
                }
                else
                {
                    network.WINS2 = "";
                }
            }
            catch
            {
                error.Add("value error");
                logObj.WriteLog("GetSettings", "Network value", "Error");
            }

            // errorList gets "Network" once, even when both phases failed.
            if (error.Count > 0)
            {
                errorList.Add("Network");
                logObj.WriteLog("GetSettings", "Network", "Error");
                return;
            }
            else
            {
                // The saved list always holds exactly the one network entry built above.
                XmlTool.Save(@"\USER_DATA\CYVATRA\Settings\Network.xml", new MobileDeployment.NetworkList { network });
                logObj.WriteLog("GetSettings", "Network", "OK");
                return;
            }
        }

        /// <summary>
        /// Decodes hardware types from the device id. Character 0 is read as hex and characters 1,
        /// 3, 5 and 7 as decimal digits. For example, "A0010203" gives reader 10, RFID 0, WiFi 1,
        /// keypad 2 and modem 3. BarcodeReader and WiFi then run, and RFIDReader does not. A
        /// non-digit at those positions throws a FormatException, which is not caught here.
        /// </summary>
        public static void All()
        {
            Log logObj = new Log();
            logObj.WriteLog("GetSettings All", "Start", " ");
            string deviceId = GetDeviceId();
            int readerType = 0, rfidType = 0, wifiType = 0, keypad = 0, modem = 0;
            if (deviceId.Length > 7)
            {
                readerType = Convert.ToInt32(deviceId[0].ToString(), 16);
                rfidType = Convert.ToInt32(deviceId[1].ToString());
                wifiType = Convert.ToInt32(deviceId[3].ToString());
                keypad = Convert.ToInt32(deviceId[5].ToString());
                modem = Convert.ToInt32(deviceId[7].ToString());
            }
            else
            {
                logObj.WriteLog("GetSettings All", "GetDeviceId", "Error");
            }
            Description();
            AutoRun();
            ComPortMapping();

            if (readerType > 0)
            {
                BarcodeReader();
            }
            if (wifiType > 0)
            {
                WiFi();
            }

            Network();
            ButtonAssignmentFunction();
            WirelessManager();
            SystemSetting();
            if (rfidType > 0)
            {
                RFIDReader();
            }
            logObj.WriteLog("GetSettings All", "End", " ");
        }

        /// <summary>
        /// Reads system info again instead of reusing GetDeviceId. Reader type 2 is stored as
        /// ReaderID 1, so '2' becomes 1 while 'A' stays 10.
        /// </summary>
        public static void Description()
        {
            Log logObj = new Log();
            int iRtn = 0;
            Description description = new Description();
            Member.SysInfo SI = new Member.SysInfo();
            iRtn = Member.GetSysInfo(ref SI);
            if (iRtn == 1)
            {
                int readerType = Convert.ToInt32(SI.DevCFG[0].ToString(), 16);
                description.DeviceName = SI.DevDesc;
                description.ProjectName = SI.DevDesc;
                if (readerType == 2)
                {
                    readerType = 1;
                }
                description.ReaderID = readerType;
                description.KeypadType = Convert.ToInt32(SI.DevCFG[5].ToString());
                description.DeviceOSType = Member.GetOStType();
                // RFID presence is true for any nonzero digit at position 1.
                if (Convert.ToInt32(SI.DevCFG[1].ToString()) > 0)
                {
                    description.IsExistRFID = true;
                }
                else
                {
                    description.IsExistRFID = false;
                }
                description.WiFiType = Convert.ToInt32(SI.DevCFG[3].ToString());

                XmlTool.Save(@"\USER_DATA\CYVATRA\Settings\Description.xml", description);
            }
            else
            {
                // Returns before the OK log line, so a failed Description logs only the error
                // code.
                int errorCode = Member.GetErrorCode();
                logObj.WriteLog("GetSettings", "Description GetSysInfo", "Error:" + errorCode.ToString());
                errorList.Add("Description");
                return;
            }
            logObj.WriteLog("GetSettings", "Description", "OK");
        }

        /// <summary>
        /// Reads the delay and entry count from the OEM key, then one subkey per entry named File1
        /// to FileN. A missing subkey is skipped, but the Number of each entry keeps its index.
        /// With Number = 3 and File2 missing, FileList holds Numbers 1 and 3. If the OEM key itself
        /// is absent, the method returns without writing anything.
        /// </summary>
        public static void AutoRun()
        {
            Log logObj = new Log();
            OperationDefinition oprDef = new OperationDefinition();

            const string UI_RESOURCE_SUBKEY = "Software\\TalvaVel\\AutoExecution\\AutoRun\\OEM";

            RegistryKey Reg_HKLM = Registry.LocalMachine;
            RegistryKey rkUI = Reg_HKLM.OpenSubKey(UI_RESOURCE_SUBKEY, true);
            if (rkUI == null)
            {
                return;
            }
            oprDef.Delay = (int)rkUI.GetValue("AutoRunDelay", 0);

            int i = (int)rkUI.GetValue("Number", 0);

            for (int j = 0; j < i; j++)
            {
                Operation opr = new Operation();
                // rkUI is reassigned on each pass, so after the loop it refers to the last File
                // subkey (or null), not to the OEM key.
                rkUI = Reg_HKLM.OpenSubKey(UI_RESOURCE_SUBKEY + "\\File" + (j + 1).ToString(), true);

                if (rkUI != null)
                {
                    // Filename keeps only the last path segment of Name, while FilePath holds the
                    // full value.
                    opr.Filename = Path.GetFileName((string)rkUI.GetValue("Name", ""));
                    opr.FilePath = (string)rkUI.GetValue("Name", "");
                    opr.Number = j + 1;
                    oprDef.FileList.Add(opr);
                }
            }
            // No XML is written when no entries were found, so an older AutoRun file is left as it
            // was.
            if (oprDef.FileList != null && oprDef.FileList.Count > 0)
            {
                XmlTool.Save(UserDataInfo.AutoRunXML.FullName, oprDef);
            }
            if (rkUI != null)
            {
                rkUI.Flush();
            }
            Reg_HKLM.Flush();
            if (rkUI != null)
            {
                rkUI.Close();
            }
            Reg_HKLM.Close();
        }

        /// <summary>
        /// Turns each character into its character code in uppercase hex, adding a leading zero
        /// when the code is below 16. For example, "A1" gives 0x41 and 0x31, which is "4131". Codes
        /// above 0xFF produce more than two digits, so the output width per character is not fixed.
        /// </summary>
        public static string TenToHex(string input)
        {
            int length = input.Length;
            string result = string.Empty;
            char[] arr = input.ToCharArray();
            int bytevalue;
            foreach (char b in arr)
            {
                bytevalue = Convert.ToInt32(b);
                if (bytevalue < 16)
                {
                    result = result + "0" + string.Format("{0:X}", bytevalue);
                }
                else
                {
                    result = result + string.Format("{0:X}", bytevalue);
                }
            }
            return result;
        }
    }
}
