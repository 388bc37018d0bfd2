/*
 * Installation carries three strings naming a file and two paths, and InstallationList is a List
 * of them.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MobileDeployment
{
    public class Installation
    {
        public string Filename { get; set; }
        public string FilePath { get; set; }
        public string LocalPath { get; set; }
    }
    
    public class InstallationList :List<Installation>
    {
    }
}
