/*
 * Custom key choices are numbered implicitly from zero, so Unknown is 0 and the default, and None
 * is 1. The numbers differ from EButtonAssignmentID: Scan is 3 there but 40 here.
 */
namespace ButtonAssignment.ButtonControl.Default
{
    public enum ECustomID
    {
        Unknown,
        None,

        #region Number key list( 0 ~ 9 )
        /// <summary>
        /// Digits follow None, so Nd equals d + 2: N0 = 2, N9 = 11.
        /// </summary>
        N0,
        N1,
        N2,
        N3,
        N4,
        N5,
        N6,
        N7,
        N8,
        N9,
        #endregion 
        #region Function key list( F1 ~ F24 )
        /// <summary>
        /// F1 = 12, so Fn equals n + 11 and F24 = 35; inserting a member shifts every later value.
        /// </summary>
        F1,
        F2,
        F3,
        F4,
        F5,
        F6,
        F7,
        F8,
        F9,
        F10,
        F11,
        F12,
        F13,
        F14,
        F15,
        F16,
        F17,
        F18,
        F19,
        F20,
        F21,
        F22,
        F23,
        F24,
        #endregion

        Enter,
        Esc,
        Tab,
        Backspace,

        Scan,
        ScanLeft,
        ScanRight,

        Left,
        Up,
        Down,
        Right,
        Home,
        PageUp,
        PageDown,
        End,

        VolumeDown,
        VolumeUp,

        PhoneSend,
        PhoneEnd,
        StartScreen,
        OK,

        BacklightUp,
        BacklightDown,
        Camera,
        PushToTalk,
        Dash,
        Pound,
        Asterisk,
        Dot,
    }
}
