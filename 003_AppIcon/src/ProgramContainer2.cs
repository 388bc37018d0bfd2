/*
 * Serializable root document holding two ProgramInfo lists, applications and settings, stamped
 * with a version number.
 */
using System;
using System.Collections.Generic;

namespace AppIcon
{
    [Serializable()]
    public class ProgramContainer2
    {
        /// <summary>
        /// Written as an XML attribute named version. The constructor sets 2, and deserialization
        /// can overwrite it.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("version")]
        public int version { get; set; }

        public List<ProgramInfo> Applications { get; set; }
        public List<ProgramInfo> Settings { get; set; }

        public ProgramContainer2()
        {
            this.version = 2;
            this.Applications = new List<ProgramInfo>();
            this.Settings = new List<ProgramInfo>();
        }
    }
}
