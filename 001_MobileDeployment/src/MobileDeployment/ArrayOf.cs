using System.Collections.Generic;
using System.Xml.Serialization;

namespace MobileDeployment
{
    // The agent's list files, written as List<T> is (<ArrayOfX><X>...</X></ArrayOfX>), so the
    // desktop reads them back as its AppInfoList, TransferList and InstallationList.

    /// <summary>AppInfo.xml / Program.xml: the programs with their icons.</summary>
    public class ArrayOfAppInfo
    {
        [XmlElement("AppInfo")]
        public List<AppInfo> AppInfo { get; set; }

        public ArrayOfAppInfo()
        {
            AppInfo = new List<AppInfo>();
        }
    }

    /// <summary>Wav.xml: the sound files of a folder.</summary>
    public class ArrayOfTransfer
    {
        [XmlElement("Transfer")]
        public List<Transfer> Transfer { get; set; }

        public ArrayOfTransfer()
        {
            Transfer = new List<Transfer>();
        }
    }

    /// <summary>AutoInstallation.xml: the installed packages.</summary>
    public class ArrayOfInstallation
    {
        [XmlElement("Installation")]
        public List<Installation> Installation { get; set; }

        public ArrayOfInstallation()
        {
            Installation = new List<Installation>();
        }
    }
}
