/*
 * Fixed device paths for the OEM setting XML files under \CAB\OEM\Setting, a flag file under
 * \System and the auto loader executable. Each XML path appears twice, once as a static FileInfo
 * and once as a const string, so changing a path means editing both.
 */
using System.IO;

namespace RAPI_EXE
{
    class CabInfo
    {
        /// <summary>
        /// These FileInfo objects are built when the class is first used, and FileInfo caches
        /// attributes after its first query, so call Refresh before trusting Exists once a file has
        /// been created or removed.
        /// </summary>
        public static FileInfo auto_runXML = new FileInfo("\\CAB\\OEM\\Setting\\auto_run.xml");
        public static FileInfo ButtonXML = new FileInfo("\\CAB\\OEM\\Setting\\Button.xml");
        public static FileInfo ComportXML = new FileInfo("\\CAB\\OEM\\Setting\\Comport.xml");
        public static FileInfo File_TransferXML = new FileInfo("\\CAB\\OEM\\Setting\\File_Transfer.xml");
        public static FileInfo ReaderXML = new FileInfo("\\CAB\\OEM\\Setting\\Reader.xml");
        public static FileInfo WiFiXML = new FileInfo("\\CAB\\OEM\\Setting\\WiFi.xml");
        public static FileInfo wwanXML = new FileInfo("\\CAB\\OEM\\Setting\\wwan.xml");
        /// <summary>
        /// The flag file has a FileInfo only and no matching const below.
        /// </summary>
        public static FileInfo cp60Flag = new FileInfo("\\System\\CP60Flag.111");

        #region initial CAB setting path when install CAB
        public const string auto_run = "\\CAB\\OEM\\Setting\\auto_run.xml";
        public const string button = "\\CAB\\OEM\\Setting\\Button.xml";
        public const string comport = "\\CAB\\OEM\\Setting\\Comport.xml";
        public const string file_transfer = "\\CAB\\OEM\\Setting\\File_Transfer.xml";
        public const string reader = "\\CAB\\OEM\\Setting\\Reader.xml";
        public const string wifi = "\\CAB\\OEM\\Setting\\WiFi.xml";
        public const string wwan = "\\CAB\\OEM\\Setting\\wwan.xml";
        /// <summary>
        /// The auto loader path exists only as a const and has no FileInfo above.
        /// </summary>
        public const string autoLoad = "\\CAB\\AutoLoader.exe";
        #endregion
    }
}
