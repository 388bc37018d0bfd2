/*
 * XmlSerializer model for a file transfer message: a Body root holding one Device element, whose
 * File_Transfer entries each give an install file, product name, number and auto-install flag.
 */
using System.Xml.Serialization;


namespace RAPI_EXE.XMLSchema
{
    [XmlRootAttribute("Body")]
    public class FileTransfer_Body
    {
        [XmlElementAttribute("Device")]
        public FileTransfer_Device fileTransfer_Device;

        public FileTransfer_Body()
        {
            this.fileTransfer_Device = new FileTransfer_Device();
        }
    }

    public class FileTransfer_Device : Device
    {
        /// <summary>
        /// With XmlElement on an array, each entry is written as a repeated File_Transfer element
        /// directly under Device, with no wrapping list element.
        /// </summary>
        [XmlElementAttribute("File_Transfer")]
        public FileTransfer[] fileTransferList;

        public FileTransfer_Device()
        {
            fileTransferList = new FileTransfer[256];
        }
    }


    public class FileTransfer
    {
        public int AutoInstall { get; set; }
        public string InstallFile { get; set; }
        public string ProductName { get; set; }
        public int NO { get; set; }

        public FileTransfer()
        {            
            AutoInstall = 0;
            InstallFile = "";
            ProductName = "";
            NO = 0;
        }
    }
}
