using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;
using MobileDeployment.Helper;

namespace MobileDeployment.Helper.File
{
    /// <summary>
    /// Saved through XmlSerializer; the Version field is written with the data so that stored files
    /// can be told apart.
    /// </summary>
    [Serializable]
    public class ExtendSettings
    {
        public int Version = 2;

        public string LimitPassword
        {
            get;
            set;
        }

        /// <summary>
        /// The list is untyped, but the serializer only knows TalvaVelPackage items, so adding
        /// anything else fails at save.
        /// </summary>
        [XmlArrayItem(Type = typeof(TalvaVelPackage)), XmlArray(ElementName = "PackageList")]
        public ArrayList PackageList = new ArrayList();
    }

    /// <summary>
    /// One software package per device model, with separate cab files and versions for the Mobile
    /// and CE platforms.
    /// </summary>
    public class TalvaVelPackage
    {
        public DeviceModel Model { get; set; }
        public String Mobile_Cab { get; set; }
        public String Mobile_Ver    { get; set; }
        public String CE_Cab { get; set; }
        public String CE_Ver { get; set; }
        public String FolderName { get; set; }
    }
}
