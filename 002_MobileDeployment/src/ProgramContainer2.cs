/*
 * Versioned container that groups ProgramInfo entries into Applications and Settings lists; the
 * version is written as an XML attribute.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using AppIcon;

namespace MobileDeployment
{
    [Serializable]
    public class ProgramContainer2
    {
        //Data format
        [XmlAttribute("version")]
        public int version { get; set; }

        public List<ProgramInfo> Applications { get; set; }
        public List<ProgramInfo> Settings { get; set; }
    
        public ProgramContainer2()
        {
            // New instances default to version 2, and both lists start empty rather than null.
            version = 2;
            this.Applications = new List<ProgramInfo>();
            this.Settings = new List<ProgramInfo>();
        }
    }
}
