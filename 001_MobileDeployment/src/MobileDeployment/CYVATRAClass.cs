/*
 * Plain data holders for device settings: wireless switches, network and cellular connection
 * entries, app shortcuts and numbered file operations, each paired with a List-derived collection
 * type that adds no members of its own.
 */
using System.Collections.Generic;

namespace MobileDeployment
{
	public class Wireless
	{
		public bool WiFi { get; set; }
		public bool Bluetooth { get; set; }
		public bool Cellular { get; set; }
	}

    public class Network
    {
        public string EntryName { get; set; } 
        public string IPAddress { get; set; }
        public string Mask { get; set; }
        public string Gateway { get; set; }
        public string DNS1 { get; set; }
        public string DNS2 { get; set; }
        public string WINS1 { get; set; }
        public string WINS2 { get; set; }
        public bool DHCP { get; set; }
        public bool AutomaticDNS { get; set; }

        /// <summary>
        /// New entries default to DHCP and automatic DNS, while the address and server strings stay
        /// null until set.
        /// </summary>
        public Network()
        {
            DHCP = true;
            AutomaticDNS = true;
        }
    }

	public class NetworkList : List<Network>
    {
        
	}

    public class Cellular
    {
        public string EntryName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string AccessPoint { get; set; }
        public string Domain { get; set; }
    }

	public class CellularList : List<Cellular>
    {
        
	}


    public class AppInfo
    {
        public string Filename { get; set; }
        public string IconPath { get; set; }
        public string Shortcut { get; set; }
    }

    public class AppInfoList : List<AppInfo>
    {
        
    }

    public class Operation
    {
        public int Number { get; set; }
        public string Filename { get; set; }
        public string FilePath { get; set; }
    }

	public class OperationList : List<Operation>
    {

    }

    public class OperationDefinition
    {
        /// <summary>
        /// FileList starts as an empty list and Delay at zero, so operations can be added straight
        /// away without a null check.
        /// </summary>
        public OperationDefinition()
        {
            FileList = new OperationList();
            Delay = 0;
        }

        public OperationList FileList { get; set; }
        public int Delay { get; set; }
    }
}
