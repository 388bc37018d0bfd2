/*
 * Describes one file to be deployed, with its order, name, PC and device locations and size, and a
 * list type that holds several of these entries.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using MobileDeployment.Helper.File;

namespace MobileDeployment
{
    public class CYVATRAFileInfo
    {
        public int Order { get; set; }
        public string Name { get; set; }
        public string PCLocation { get; set; }
        public string DeviceLocation { get; set; }
        public long FileSize { get; set; }
    }

    public class CYVATRAFileList : List<CYVATRAFileInfo>
    {
        
    }
}
