/*
 * Plain holder with three settable strings and no logic.
 */
namespace MobileDeployment.Helper.File
{
    public class XmlInfo
    {
        public string Name { get; set; }
        public string ClassifyFolder { get; set; }
        public string RemoteFolder { get; set; }
    }
}
