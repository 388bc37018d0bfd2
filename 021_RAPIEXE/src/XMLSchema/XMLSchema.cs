/*
 * Defines the classes XmlSerializer maps to and from a button assignment document whose Body root
 * holds a Device element and a ButtonSetting element. ButtonSetting nests a Buttons element, whose
 * ButtonInfo entries each carry a normal mapping and a function mode mapping for one key.
 * Constructors give string members empty text and number members fixed starting values, and create
 * the child objects, so a new tree can be filled in directly.
 */
using System.Xml;
using System.Xml.Serialization;

namespace RAPI_EXE.XMLSchema
{
    [XmlRoot("Body")]
    public class ButtonAssignment_Body
    {
        /// <summary>
        /// Both children are created with the Body, so a new Body has no null child objects.
        /// </summary>
        [XmlElement("Device")]
        public ButtonAssignment_Device buttonAssignmentDevice = new ButtonAssignment_Device();
        [XmlElement("ButtonSetting")]
        public ButtonSetting buttonSetting = new ButtonSetting(); 
    }

    /// <summary>
    /// The constructor starts WWANPower at 1 and the other numbers at 0, with AdvancedSetting on.
    /// </summary>
    public class Device
    {
        public string ProductName;
        public bool AdvancedSetting;
        public int ResetTerminal;
        public int FileTransferDelay;
        public int AutoRunDelay;
        public int WifiPower;
        public int BTPower;
        public int WWANPower;
        public Device()
        {
            this.ProductName= string.Empty;
            this.AdvancedSetting = true;
            this.ResetTerminal = 0;
            this.FileTransferDelay = 0;
            this.AutoRunDelay = 0;
            this.WifiPower = 0;
            this.BTPower = 0;
            this.WWANPower = 1;
        }
    }

    /// <summary>
    /// Adds nothing to Device; it only gives the Body member its own type.
    /// </summary>
    public class ButtonAssignment_Device: Device
    {
    }

    public class ButtonSetting
    {
        // General
        public int DeviceType { get; set; }
        public int KeypadType { get; set; }
        public string ProductName { get; set; }
        [XmlElement("Buttons")]
        public Buttons buttons = new Buttons();

        public ButtonSetting()
        {
            ProductName = string.Empty;
        }
    }

    public class Buttons
    {
        public string ProductName { get; set; }
        /// <summary>
        /// With XmlElement on an array, each item is written as a repeated ButtonInfo element
        /// directly inside Buttons, with no wrapper element.
        /// </summary>
        [XmlElement("ButtonInfo")]
        public ButtonInfo[] ButtonList;

        public Buttons()
        {
            ProductName = string.Empty;
            // Creates 256 null slots, not ButtonInfo objects, so each entry has to be created
            // before its fields are set.
            ButtonList = new ButtonInfo[256];
        }
    }

    public class ButtonInfo
    {
        /// <summary>
        /// Each key has a Normal and a FunctionMode set of fields with the same shape: default and
        /// current text, a flag, a key code text and a shift number.
        /// </summary>
        public string Normal_Default { get; set; }
        public string Normal_Current { get; set; }
        public int Normal_KeyFlag { get; set; }
        public string ProductName { get; set; }
        public string Normal_KeyCode { get; set; }
        public int Normal_KeyShift { get; set; }

        public string FunctionMode_Default { get; set; }
        public string FunctionMode_Current { get; set; }
        public int FunctionMode_KeyFlag { get; set; }
        public string FunctionMode_KeyCode { get; set; }
        public int FunctionMode_KeyShift { get; set; }
        public int NO { get; set; }
        public int KeyLock { get; set; }

        public ButtonInfo()
        {
            this.Normal_Default = string.Empty;
            this.Normal_Current = string.Empty;
            this.Normal_KeyFlag = 0;
            this.ProductName = string.Empty;
            this.Normal_KeyCode = string.Empty;
            this.Normal_KeyShift = 0;
            this.FunctionMode_Default = string.Empty;
            this.FunctionMode_Current = string.Empty;
            this.FunctionMode_KeyFlag = 0;
            this.FunctionMode_KeyCode = string.Empty;
            this.FunctionMode_KeyShift = 0;
            this.NO = 0;
            this.KeyLock = 0;
        }
    }
}
