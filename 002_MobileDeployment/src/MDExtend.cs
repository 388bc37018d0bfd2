/*
 * Plain data holders with auto-properties: wireless on/off flags, an installation entry with a
 * file name and two paths, a cellular connection entry with credentials, plus named list types for
 * the latter two.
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

    public class Installation
    {
        public string Filename { get; set; }
        public string FilePath { get; set; }
        public string LocalPath { get; set; }
    }

    /// <summary>
    /// Adds no members; it behaves exactly like List&lt;Installation&gt;.
    /// </summary>
    public class InstallationList : List<MobileDeployment.Installation>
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

    public class CellularList : List<MobileDeployment.Cellular>
    {

    }
}
