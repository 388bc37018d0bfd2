/*
 * Defines the XML shape Body → Device → repeated Auto_Run elements. Each AutoRunItem carries a
 * program name, product name and number. The device preallocates 256 item slots for callers to
 * fill.
 */
using System.Xml;
using System.Xml.Serialization;

namespace RAPI_EXE.XMLSchema
{
    [XmlRoot("Body")]
    public class AutoRun_Body
    {
        [XmlElement("Device")]
        public AutoRun_Device autorunDevice;
        public AutoRun_Body()
        {
             autorunDevice = new AutoRun_Device();
        }
    }

    public class AutoRun_Device : Device
    {
        [XmlElement("Auto_Run")]
        public AutoRunItem[] autoRunList;
        public AutoRun_Device()
        {
            // The 256 array slots start as null, and the constructor creates no AutoRunItem
            // objects.
            autoRunList = new AutoRunItem[256];
        }
    }

    public class AutoRunItem
    {
        public string ProgramName { get; set; }
        public string ProductName { get; set; }
        public int NO { get; set; }
        public AutoRunItem()
        {
            // Strings start empty rather than null, and NO starts at 0.
            ProgramName = "";
            ProductName = "";
            NO = 0;
        }
    }
}
