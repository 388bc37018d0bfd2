/*
 * XML-serializable root of the saved button settings, holding the button entries, the OEM code
 * entries, the version, the keypad type and the product ID.
 */
using System;
using System.Xml.Serialization;
using System.Collections;

using ButtonAssignment.ButtonControl.Helper;

namespace ButtonAssignment.Setting
{
    [Serializable]
    public class ButtonSetting
    {
        [XmlArray(ElementName = "Buttons")]
        [XmlArrayItem(Type = typeof(ButtonInfo))]
        public ArrayList Buttons = new ArrayList();

        [XmlArray(ElementName = "ButtonOEMCodes")]
        [XmlArrayItem(Type = typeof(ButtonOEMCodeInfo))]
        public ArrayList ButtonOEMCodes = new ArrayList();

        /// <summary>
        /// New objects start at v1.3; on deserialization a value present in the XML replaces it.
        /// </summary>
        public String SettingVersion = "v1.3"; //default value

        // Define member variables

        public int KeypadType { get; set; }
        
        public int ProductID { get; set; }
    }
}
