/*
 * Defines the XML shape Body → Device → one Comport element. That element carries nine COM1–COM9
 * strings and a product name. Each port string defaults to "N/A", so a port that is never assigned
 * still serializes with that text instead of being left out.
 */
using System.Xml;
using System.Xml.Serialization;

namespace RAPI_EXE.XMLSchema
{
    [XmlRoot("Body")]
    public class Comport_Body
    {
        [XmlElement("Device")]
        public Comport_Device comportDevice = new Comport_Device();
    }

    public class Comport_Device : Device
    {
        [XmlElement("Comport")]
        public Comport Comport;
        public Comport_Device()
        {
            Comport = new Comport();
        }
    }

    public class Comport
    {
        public string COM1 { get; set; }
        public string COM2 { get; set; }
        public string COM3 { get; set; }
        public string COM4 { get; set; }
        public string COM5 { get; set; }
        public string COM6 { get; set; }
        public string COM7 { get; set; }
        public string COM8 { get; set; }
        public string COM9 { get; set; }
        public string ProductName { get; set; }
        public Comport()
        {
            COM1 = "N/A";
            COM2 = "N/A";
            COM3 = "N/A";
            COM4 = "N/A";
            COM5 = "N/A";
            COM6 = "N/A";
            COM7 = "N/A";
            COM8 = "N/A";
            COM9 = "N/A";
            // ProductName starts empty rather than "N/A", unlike the port strings.
            ProductName = "";
        }
    }
}
