/*
 * Settings classes whose constructors fill in defaults. RfidSetting holds the RFID read options,
 * RfidOutput holds the output options, and RfidDefinition bundles them with a notification object.
 * ButtonSetting holds button lists that are serialized as XML arrays. RfidDefinition creates new
 * child objects, so its parts are not null after construction unless someone later sets them to
 * null.
 */
using System;
using System.Xml.Serialization;
using System.Collections;

namespace RAPI_EXE
{
    public class RfidSetting
    {
        public bool ReadUID { get; set; }
        public bool ReadUserData { get; set; }
        public int StartByte { get; set; }
        public int UserdataLen { get; set; }
        public byte Delim { get; set; }
        public int Timeout { get; set; }
        public string LoginKey { get; set; }
        public int KeyType { get; set; }
        public RfidSetting()
        {
            ReadUID = true;
            ReadUserData = false;
            // StartByte -1 and Delim 44 are stored exactly as given. LoginKey defaults to twelve
            // 'F' characters.
            StartByte = -1;
            UserdataLen = 10;
            Delim = 44;
            Timeout = 3;
            LoginKey = "FFFFFFFFFFFF";
            KeyType = 0;
        }
    }
    public class RfidOutput
    {
        public Int32 Keyboard { get; set; }
        public Int32 AutoEnter { get; set; }
        public Int32 AutoEnterChar { get; set; }
        public string Prefix { get; set; }
        public string Suffix { get; set; }
        public RfidOutput()
        {
            Keyboard = 1;
            AutoEnter = 1;
            AutoEnterChar = 1;
            Prefix = string.Empty;
            Suffix = string.Empty;
        }
    }
    public class RfidDefinition
    {
        public RfidOutput mOutput { get; set; }
        /// <summary>
        /// TalvaVelNotification is built from its own constructor's defaults alongside the other
        /// two parts.
        /// </summary>
        public TalvaVelNotification mNotification { get; set; }
        public RfidSetting mSetting { get; set; }
        public RfidDefinition()
        {
            mOutput = new RfidOutput();
            mNotification = new TalvaVelNotification();
            mSetting = new RfidSetting();
        }
    }
}

namespace ButtonAssignment.Setting
{
    [Serializable]
    public class ButtonSetting
    {
        /// <summary>
        /// These attributes name the wrapping XML element and declare ButtonInfo as the item type
        /// for the untyped ArrayList. XmlSerializer rejects items of any other type.
        /// </summary>
        [XmlArrayAttribute(ElementName = "Buttons")]
        [XmlArrayItemAttribute(Type = typeof(ButtonInfo))]
        public System.Collections.ArrayList Buttons = new System.Collections.ArrayList();
        [XmlArrayItemAttribute(Type = typeof(ButtonOEMCodeInfo))]
        [XmlArrayAttribute(ElementName = "ButtonOEMCodes")]
        public System.Collections.ArrayList ButtonOEMCodes = new System.Collections.ArrayList();
        public int KeypadType { get; set; }
        public int ProductID { get; set; }
        /// <summary>
        /// This is a public field with an initial value. Deserialization overwrites it when the XML
        /// supplies a value.
        /// </summary>
        public string SettingVersion = "v1.3";
    }
}
