/*
 * Plain settings holder for one network adapter entry, collected in NetworkList.
 * IpHelper.SetNetworkConfig reads only the first entry of the list and writes its fields to the
 * adapter's TcpIp registry values. When AutomaticDNS is set, it first blanks DNS1, DNS2, WINS1 and
 * WINS2.
 */
using System.Collections.Generic;

namespace MobileDeployment
{
    /// <summary>
    /// The instance of Network which will be used
    /// to set more configuration information
    /// </summary>
    public class Network
    {
        /// <summary>
        /// Example: TCP/IP#1
        /// </summary>
        public string EntryName
        {
            get;
            set;
        }

        public string IPAddress
        {
            get;
            set;
        }

        public string Mask
        {
            get;
            set;
        }

        public string Gateway
        {
            get;
            set;
        }

        public string DNS1
        {
            get;
            set;
        }

        public string DNS2
        {
            get;
            set;
        }

        public string WINS1
        {
            get;
            set;
        }

        public string WINS2
        {
            get;
            set;
        }

        public bool DHCP
        {
            get;
            set;
        }

        public bool AutomaticDNS
        {
            get;
            set;
        }

        public Network()
        {
            // New entries default to DHCP and automatic DNS, which SetNetworkConfig stores as 1 in
            // EnableDHCP and AutoCfg.
            DHCP = true;
            AutomaticDNS = true;
        }
    }

    public class NetworkList : List<Network>
    {
    }
}
