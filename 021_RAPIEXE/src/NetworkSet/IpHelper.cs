using System;
using System.Runtime.InteropServices;
using MobileDeployment;

namespace NetworkSet
{
    /// <summary>
    /// Use for device network setting.
    /// </summary>
    public static class IpHelper
    {
        // For CreateFile
        const int OPEN_EXISTING = 3;
        const int FILE_ATTRIBUTE_NORMAL = 0x80;
        const int INVALID_HANDLE_VALUE = -1;

        // For kernel IoControl code
        const int IOCTL_NDIS_REBIND_ADAPTER = (23 << 16) | (11 << 2) | 2 | 0;
        /// <summary>
        /// Both codes use device type 23, METHOD_BUFFERED (2 in the low bits) and any access,
        /// differing only in the function number, 11 or 14.
        /// </summary>
        const int IOCTL_NDIS_GET_ADAPTER_NAMES = (23 << 16) | (14 << 2) | 2 | 0;

        // For Register Key Name, Value Name
        const string TcpIpRegKeyName = @"HKEY_LOCAL_MACHINE\Comm\{0}\Parms\TcpIp";
        const string DhcpItem = "EnableDHCP";
        const string AutoCfgItem = "AutoCfg";
        const string IpAddressItem = "IpAddress";
        const string SubnetMaskItem = "Subnetmask";
        const string DefaultGatewayItem = "DefaultGateway";
        const string DnsItem = "DNS";
        const string WinsItem = "WINS";

        // For block card file name.
        const string EtherCardFileName = "NDS0:";

        // define the default value for save user setting IP address.
        static string EtherCardName = string.Empty;

        // contain the full TcpIp path.
        static string RealTcpIpRegKeyName = string.Empty;

        [DllImport("Coredll.dll")]
        private extern static int CreateFile(
              String lpFileName, // file name
              int dwDesiredAccess, // access mode
              int dwShareMode, // share mode
              int lpSecurityAttributes, // SD
              int dwCreationDisposition, // how to create
              int dwFlagsAndAttributes, // file attributes
              int hTemplateFile // handle to template file
              );

        [DllImport("Coredll.dll")]
        private extern static int DeviceIoControl(
              int hDevice, // handle to file
              int dwIoControlCode, // operation
              String lpInBuffer, // input data buffer
              int nInBufferSize, // size of input data buffer
              String lpOutBuffer, // output data buffer
              int nOutBufferSize, // size of output data buffer
              int lpBytesReturned, // byte count
              int lpOverlapped // overlapped information
              );

        [DllImport("Coredll.dll", EntryPoint = "DeviceIoControl", CharSet = CharSet.Unicode)]
        private extern static int DeviceIoControl2(
              int hDevice, // handle to file
              int dwIoControlCode, // operation
              String lpInBuffer, // input data buffer
              int nInBufferSize, // size of input data buffer
              [In, Out] char[] lpOutBuffer, // output data buffer
              int nOutBufferSize, // size of output data buffer
              ref int lpBytesReturned, // byte count
              int lpOverlapped // overlapped information
              );

        [DllImport("Coredll.dll")]
        private extern static int CloseHandle(int hObject);

        #region Apply setting

        /// <summary>
        /// Apply IP setting, so the setting will be useful.
        /// </summary>
        /// <returns>true: success; false: failed</returns>
        static bool ApplyIpAddress()
        {
            int hDevice = CreateFile(
                  EtherCardFileName, // file name
                  0, // access mode, no read, no write
                  0, // share mode, exclusive
                  0, // security
                  OPEN_EXISTING, // how to create
                  FILE_ATTRIBUTE_NORMAL, // file attributes
                  INVALID_HANDLE_VALUE // handle to template file
                  );
            if (hDevice == -1)
            {
                return false;
            }
            if (DeviceIoControl(
                  hDevice, //The handle to a device
                  IOCTL_NDIS_REBIND_ADAPTER, //The control code for the operation
                  EtherCardName, //A pointer to the input buffer
                  EtherCardName.Length * 2 + 2, //The size of the input buffer, in bytes.
                  null, //A pointer to the output buffer
                  0, //The size of the output buffer, in bytes.
                  0, //A pointer to a variable that receives the size of the data stored in the output buffer.
                  0                 //A pointer to an OVERLAPPED structure that is required if the hDevice parameter was opened with FILE_FLAG_OVERLAPPED.
                  ) == 0)
            {
                CloseHandle(hDevice);
                return false;
            }

            CloseHandle(hDevice);
            return true;
        }

        #endregion

        /// <summary>
        /// set device's ip config
        /// </summary>
        /// <param name="config">device's ip config</param>
        /// <returns>0: success; other: failed</returns>
        public static int SetNetworkConfig(NetworkList config)
        {
            // Only the first entry of the list is applied.
            try
            {
                int DHCP = config[0].DHCP ? 1 : 0;
                int AutomaticDNS = config[0].AutomaticDNS ? 1 : 0;

                // With automatic DNS, the DNS and WINS fields are blanked on the caller's object,
                // so the caller sees the change.
                if (config[0].AutomaticDNS)
                {
                    config[0].DNS1 = "";
                    config[0].DNS2 = "";
                    config[0].WINS1 = "";
                    config[0].WINS2 = "";
                }

                if (!SetRegValue(DhcpItem, DHCP))
                {
                    return 1;
                }
                if (!SetRegValue(AutoCfgItem, AutomaticDNS))
                {
                    return 2;
                }
                if (!SetMultiStrRegValue(IpAddressItem, new string[] { config[0].IPAddress }))
                {
                    return 3;
                }
                if (!SetMultiStrRegValue(SubnetMaskItem, new string[] { config[0].Mask }))
                {
                    return 4;
                }
                if (!SetMultiStrRegValue(DefaultGatewayItem, new string[] { config[0].Gateway }))
                {
                    return 5;
                }
                if (!SetMultiStrRegValue(DnsItem, new string[] { config[0].DNS1, config[0].DNS2 }))
                {
                    return 6;
                }
                if (!SetMultiStrRegValue(WinsItem, new string[] { config[0].WINS1, config[0].WINS2 }))
                {
                    return 7;
                }
            }
            catch
            {
                return 99;
            }
            // The rebind happens only after every value has been written, so the adapter reloads a
            // complete set of settings.
            if (!ApplyIpAddress())
            {
                return 100;
            }

            return 0;
        }

        /// <summary>
        /// Returns the adapter names split on null characters, or null if the device cannot be
        /// opened or the query fails. The result includes empty entries and trailing padding
        /// spaces.
        /// </summary>
        public static string[] GetEtherCardName()
        {
            // The buffer is 255 characters, but only 255 bytes are declared as the output size, so
            // only part of it can be filled.
            string s = new string(' ', 255);
            char[] buf = s.ToCharArray();
            int tcIoctls = 0;
            int hDevice = CreateFile(
                  EtherCardFileName, // file name
                  0, // access mode,no read, no write
                  0, // share mode, exclusive
                  0, // security
                  OPEN_EXISTING, // how to create
                  FILE_ATTRIBUTE_NORMAL, // file attributes
                  INVALID_HANDLE_VALUE // handle to template file
                  );
            if (hDevice == -1)
            {
                return null;
            }

            if (DeviceIoControl2(
                  hDevice, //The handle to a device
                  IOCTL_NDIS_GET_ADAPTER_NAMES, //The control code for the operation
                  null, //A pointer to the input buffer
                  0, //The size of the input buffer, in bytes.
                  buf, //A pointer to the output buffer
                  255, //The size of the output buffer, in bytes.
                  ref tcIoctls, //A pointer to a variable that receives the size of the data stored in the output buffer.
                  0                 //A pointer to an OVERLAPPED structure that is required if the hDevice parameter was opened with FILE_FLAG_OVERLAPPED.
                  ) == 0)
            {
                CloseHandle(hDevice);
                return null;
            }

            CloseHandle(hDevice);
            s = new string(buf);
            return s.Split('\0');
        }

        public static void SetEtherCardName(string card)
        {
            EtherCardName = card;
        }

        /// <summary>
        /// Read the local network config from registry
        /// </summary>
        static string GetRegValue(string regItemName, string defaultValue)
        {
            if (string.IsNullOrEmpty(EtherCardName))
            {
                return defaultValue;
            }

            RealTcpIpRegKeyName = string.Format(TcpIpRegKeyName, EtherCardName);

            try
            {
                object value = Microsoft.Win32.Registry.GetValue(
                                  RealTcpIpRegKeyName,
                                  regItemName,
                                  defaultValue);

                if (value != null)
                {
                    if (value.GetType() == typeof(string))
                    {
                        return (string)value;
                    }
                    else if (value.GetType() == typeof(string[]))
                    {
                        return ((string[])value)[0];
                    }
                }
            }
            catch (System.Exception)
            {
            }
            return defaultValue;
        }

        /// <summary>
        /// Set value to network connection registry
        /// </summary>
        /// <param name="regItemName">registry item name</param>
        /// <param name="value">registry value</param>
        /// <returns>true: success; false: failed</returns>
        static bool SetRegValue(string regItemName, object value)
        {
            if (string.IsNullOrEmpty(EtherCardName))
            {
                return false;
            }

            try
            {
                RealTcpIpRegKeyName = string.Format(TcpIpRegKeyName, EtherCardName);

                Microsoft.Win32.Registry.SetValue(
                                  RealTcpIpRegKeyName,
                                  regItemName,
                                  value);
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Set multi-string value to network connection registry
        /// </summary>
        /// <param name="regItemName">registry item name</param>
        /// <param name="value">registry multi-string value</param>
        /// <returns>true: success; false: failed</returns>
        static bool SetMultiStrRegValue(string regItemName, object[] value)
        {
            if (string.IsNullOrEmpty(EtherCardName))
            {
                return false;
            }

            try
            {
                RealTcpIpRegKeyName = string.Format(TcpIpRegKeyName, EtherCardName);
                Microsoft.Win32.Registry.SetValue(
                                  RealTcpIpRegKeyName,
                                  regItemName,
                                  value,
                                  Microsoft.Win32.RegistryValueKind.MultiString);
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
    }

}
