using System;
using System.Xml.Serialization;

namespace ButtonAssignment.ButtonControl.Default
{
    /// <summary>
    /// Enum specifies the type of keypad that this button should be assigned to.
    /// </summary>
    public enum EKeypadType
    {
        /// <summary>
        /// Declared first, so None is the default value 0.
        /// </summary>
        None,
        Numeric,
        QWERTY,
        Key30,
        Key38,
        Key53VT,
        Key53TN5250,
        Key53TN3270
    }

    /// <summary>
    /// Enum specifies the different setting types.
    /// </summary>
    public enum EButtonType
    {
        /// <summary>
        /// Declared first, so Default is the default value 0 of an unset field.
        /// </summary>
        Default,
        Custom,
        LaunchApplication,
        BroadcastEvent
    }

}
