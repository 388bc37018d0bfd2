/*
 * Serializable settings holder that pairs a keypad type and product ID with a list of button
 * entries, which XmlSerializer writes as a "Buttons" element of ButtonInfo items.
 */
using System;

using ButtonAssignment.ButtonControl.Default;
using System.Collections;
using System.Xml.Serialization;
using Helper.Platform;

namespace ButtonAssignment.Setting
{
    [Serializable]
    public class ButtonSetting
    {
        [XmlArray(ElementName = "Buttons")]
        [XmlArrayItem(typeof(ButtonInfo))]
        public ArrayList Buttons = new ArrayList();

        public EKeypadType KeypadType
        {
            get;
            set;
        }

        public ETalvavelProductID ProductID
        {
            get;
            set;
        }
    }

}
