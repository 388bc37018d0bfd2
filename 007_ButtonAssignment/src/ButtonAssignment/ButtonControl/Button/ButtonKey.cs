/*
 * Holds one string constant per key function, each equal to its own identifier, grouped as digits,
 * letters, F1 to F24, OEM keys and the rest. CP60MapHelper uses these names as keys of its
 * name-to-{flag, code, modifier} table and compares them with the names 021's GetSettings returns,
 * so a value only works if it matches that text exactly. Being const, each value is copied into
 * the code that uses it: a change needs those callers rebuilt and leaves profiles saved with the
 * old text unmatched.
 */
namespace ButtonAssignment.ButtonControl.Button
{
    /// <summary>
    /// The key names shown for a button and stored in a profile (ButtonInfo.DefaultName / CustomName).
    /// Written from the callers (007, 001, 021): each text is the member's own name, so a profile
    /// names a key the same way on every side. None is the name of a locked key (021 writes the
    /// literal "None"); UserDefine must pass ButtonInfo.IsUserDefine ("user" ... "define").
    /// </summary>
    public static class ButtonKey
    {
        // Number keys
        public const string N0 = "N0";
        /// <summary>
        /// Plain digit keys. The symbols typed with Shift on the digit keys have their own names
        /// below (ExclamationMark to RightParenthesis), which CP60MapHelper reads back from the
        /// code plus the Shift modifier.
        /// </summary>
        public const string N1 = "N1";
        public const string N2 = "N2";
        public const string N3 = "N3";
        public const string N4 = "N4";
        public const string N5 = "N5";
        public const string N6 = "N6";
        public const string N7 = "N7";
        public const string N8 = "N8";
        public const string N9 = "N9";

        // Letter keys
        public const string A = "A";
        /// <summary>
        /// CP60MapHelper gives no letter a Shift form, so a letter posted with a modifier reads
        /// back as UserDefine.
        /// </summary>
        public const string B = "B";
        public const string C = "C";
        public const string D = "D";
        public const string E = "E";
        public const string F = "F";
        public const string G = "G";
        public const string H = "H";
        public const string I = "I";
        public const string J = "J";
        public const string K = "K";
        public const string L = "L";
        public const string M = "M";
        public const string N = "N";
        public const string O = "O";
        public const string P = "P";
        public const string Q = "Q";
        public const string R = "R";
        public const string S = "S";
        public const string T = "T";
        public const string U = "U";
        public const string V = "V";
        public const string W = "W";
        public const string X = "X";
        public const string Y = "Y";
        public const string Z = "Z";

        // Function keys
        public const string F1 = "F1";
        public const string F2 = "F2";
        public const string F3 = "F3";
        public const string F4 = "F4";
        public const string F5 = "F5";
        public const string F6 = "F6";
        /// <summary>
        /// A key saved as F6 does not come back as F6, because GetCustomName skips this name when
        /// matching its table.
        /// </summary>
        public const string F7 = "F7";
        public const string F8 = "F8";
        public const string F9 = "F9";
        public const string F10 = "F10";
        public const string F11 = "F11";
        public const string F12 = "F12";
        public const string F13 = "F13";
        public const string F14 = "F14";
        public const string F15 = "F15";
        public const string F16 = "F16";
        public const string F17 = "F17";
        public const string F18 = "F18";
        public const string F19 = "F19";
        public const string F20 = "F20";
        public const string F21 = "F21";
        public const string F22 = "F22";
        public const string F23 = "F23";
        public const string F24 = "F24";

        // OEM keys
        public const string OEM_Key1 = "OEM_Key1";
        /// <summary>
        /// No table in CP60MapHelper lists these; they resolve only where 021's map returns these
        /// exact names.
        /// </summary>
        public const string OEM_Key2 = "OEM_Key2";
        public const string OEM_Key3 = "OEM_Key3";
        public const string OEM_Key4 = "OEM_Key4";
        public const string OEM_Key5 = "OEM_Key5";
        public const string OEM_Key6 = "OEM_Key6";
        public const string OEM_Key7 = "OEM_Key7";
        public const string OEM_Key8 = "OEM_Key8";
        public const string OEM_Key9 = "OEM_Key9";
        public const string OEM_Key10 = "OEM_Key10";

        // Other keys
        public const string ASCIICaret = "ASCIICaret";
        /// <summary>
        /// Alt, Shift and Delete map to their plain virtual keys with no modifier. Where 021's map
        /// already names them, its entry is added first and wins.
        /// </summary>
        public const string Alt = "Alt";
        public const string Ampersand = "Ampersand";
        /// <summary>
        /// Application and VK_LWIN_VK_APP2 are posted with the VK_LWIN modifier. GetCustomName
        /// matches flag, code and modifier together, so the same code without the modifier reads
        /// back under another name.
        /// </summary>
        public const string Application = "Application";
        public const string Asterisk = "Asterisk";
        public const string At = "At";
        public const string Backlight = "Backlight";
        public const string BacklightDown = "BacklightDown";
        public const string BacklightUp = "BacklightUp";
        public const string Backspace = "Backspace";
        public const string Camera = "Camera";
        public const string Comma = "Comma";
        public const string Dash = "Dash";
        public const string Delete = "Delete";
        public const string Dollar = "Dollar";
        public const string Dot = "Dot";
        public const string Down = "Down";
        public const string End = "End";
        public const string Enter = "Enter";
        public const string Esc = "Esc";
        public const string ExclamationMark = "ExclamationMark";
        public const string Fn_ESC = "Fn_ESC";
        public const string Home = "Home";
        public const string KeypadLock = "KeypadLock";
        public const string Left = "Left";
        public const string LeftParenthesis = "LeftParenthesis";
        public const string NoDefault = "NoDefault";
        /// <summary>
        /// UpdateButtonInfoToSystemInfo sets this as the CustomName of a locked key and leaves its
        /// key fields unchanged.
        /// </summary>
        public const string None = "None";
        public const string OK = "OK";
        public const string PageDown = "PageDown";
        public const string PageUp = "PageUp";
        public const string Percent = "Percent";
        public const string PhoneEnd = "PhoneEnd";
        public const string PhoneSend = "PhoneSend";
        public const string Pound = "Pound";
        public const string PushToTalk = "PushToTalk";
        public const string Right = "Right";
        public const string RightParenthesis = "RightParenthesis";
        public const string Scan = "Scan";
        public const string ScanLeft = "ScanLeft";
        public const string ScanRight = "ScanRight";
        public const string Shift = "Shift";
        public const string Space = "Space";
        public const string StartScreen = "StartScreen";
        public const string Tab = "Tab";
        public const string Up = "Up";
        /// <summary>
        /// Never entered in the key table. It stands for a virtual key the other names do not
        /// cover, whose code ButtonInfo.UserDefine keeps as two hex digits: KeyCode 27 is stored as
        /// "1B" and parsed back with base 16.
        /// </summary>
        public const string UserDefine = "UserDefine";
        public const string VK_LWIN_VK_APP2 = "VK_LWIN_VK_APP2";
        public const string VolumeDown = "VolumeDown";
        public const string VolumeUp = "VolumeUp";
    }
}
