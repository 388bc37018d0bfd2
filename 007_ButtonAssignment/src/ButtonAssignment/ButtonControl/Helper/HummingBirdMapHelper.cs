/*
 * Builds the factory default key assignment for each hardware button and converts a button's
 * settings between two forms: the stored key fields (KeyFlag, KeyCode, KeyModifier, KeyExt) and
 * the editable fields (ButtonType, CustomName, LaunchApplication, UserDefine, KeyLock).
 * UpdateButtonInfoFromSystemInfo is the read step. It classifies the button with GetButtonType,
 * which compares it with a fresh GetDefaultButton result, and it names custom keys through
 * GetCustomName. UpdateButtonInfoToSystemInfo is the save step and rewrites the key fields from
 * the editable ones, using UpdateButtonInfoByCustomName for custom keys. GetCustomName and
 * UpdateButtonInfoByCustomName hold largely the same code-to-name table in opposite directions, so
 * a code added to one must be added to the other.
 */
using System;
using ButtonAssignment.Button;
using ButtonAssignment.ButtonControl.Button;
using ButtonAssignment.ButtonControl.Default;
using ButtonAssignment.Setting;

namespace ButtonAssignment.ButtonControl.Helper
{
    /// <summary>
    /// Holds no fields; every method is static and changes only the ButtonInfo passed in or built
    /// inside it.
    /// </summary>
    class HummingBirdMapHelper
    {
        /// <summary>
        /// 依指定的 KeyMode, ScanKey 及 ButtonID，回傳 Key-Button 的預設值。
        /// </summary>
        /// <param name="keyMode"></param>
        /// <param name="scanKey"></param>
        /// <param name="buttonID"></param>
        /// <returns></returns>
        public static ButtonInfo GetDefaultButton(EKeyMode keyMode, String scanKey, EButtonID buttonID)
        {
            var keypadType = ButtonAssignamentFactory.GetInstance().GetKeypadType();

            // A new object is built on every call, so callers may overwrite it without affecting
            // any other default. ButtonID, KeyMode and image are set for any ID, but only the IDs
            // in the switch get key values.
            ButtonInfo buttonInfo = new ButtonInfo();
            buttonInfo.ButtonID = buttonID;
            buttonInfo.KeyMode = (int)keyMode;
            // The default image depends on scanKey alone; both update methods copy it from here
            // onto the button being edited.
            buttonInfo.SetImage(ButtonInfoHelper.GetDefaultButtonImage(scanKey));

            // Each listed ID gets KeyFlag 0, KeyModifier 0 and an empty KeyExt, and differs only
            // in DefaultName and KeyCode. For example, ScanLeft and ScanRight both get KeyCode 3,
            // which GetCustomName names Scan, while Application and OEM_Key1 share 23.
            switch (buttonID)
            {
                case EButtonID.ScanLeft:
                    buttonInfo.DefaultName = ButtonKey.ScanLeft;
                    buttonInfo.KeyFlag = 0;
                    buttonInfo.KeyCode = 3;
                    buttonInfo.KeyModifier = 0;
                    buttonInfo.KeyExt = "";
                    break;

                case EButtonID.ScanRight:
                    buttonInfo.DefaultName = ButtonKey.ScanRight;
                    buttonInfo.KeyFlag = 0;
                    buttonInfo.KeyCode = 3;
                    buttonInfo.KeyModifier = 0;
                    buttonInfo.KeyExt = "";
                    break;

                case EButtonID.PhoneSend:
                    buttonInfo.DefaultName = ButtonKey.PhoneSend;
                    buttonInfo.KeyFlag = 0;
                    buttonInfo.KeyCode = 35;
                    buttonInfo.KeyModifier = 0;
                    buttonInfo.KeyExt = "";
                    break;

                case EButtonID.PhoneEnd:
                    buttonInfo.DefaultName = ButtonKey.PhoneEnd;
                    buttonInfo.KeyFlag = 0;
                    buttonInfo.KeyCode = 36;
                    buttonInfo.KeyModifier = 0;
                    buttonInfo.KeyExt = "";
                    break;

                case EButtonID.Application:
                    buttonInfo.DefaultName = ButtonKey.Application;
                    buttonInfo.KeyFlag = 0;
                    buttonInfo.KeyCode = 23;
                    buttonInfo.KeyModifier = 0;
                    buttonInfo.KeyExt = "";
                    break;

                case EButtonID.Dash:
                    buttonInfo.DefaultName = ButtonKey.Dash;
                    buttonInfo.KeyFlag = 0;
                    buttonInfo.KeyCode = 67;
                    buttonInfo.KeyModifier = 0;
                    buttonInfo.KeyExt = "";
                    break;

                case EButtonID.Dot:
                    buttonInfo.DefaultName = ButtonKey.Dot;
                    buttonInfo.KeyFlag = 0;
                    buttonInfo.KeyCode = 68;
                    buttonInfo.KeyModifier = 0;
                    buttonInfo.KeyExt = "";
                    break;

                case EButtonID.OEM_Key1:
                    buttonInfo.DefaultName = ButtonKey.OEM_Key1;
                    buttonInfo.KeyFlag = 0;
                    buttonInfo.KeyCode = 23;
                    buttonInfo.KeyModifier = 0;
                    buttonInfo.KeyExt = "";
                    break;

                // Any other ID keeps ButtonInfo's initial key values, so GetButtonType compares
                // such a button against those values.
                default:
                    break;
            }

            return buttonInfo;
        }

        /// <summary>
        /// 依指定 Button 的 KeyCode，判斷 CustomName 的值。
        /// </summary>
        /// <param name="button"></param>
        /// <returns></returns>
        public static String GetCustomName(ButtonInfo button)
        {
            // Maps KeyCode straight to a ButtonKey name; any code without a case, such as 1, 37,
            // 45 or 66, returns NoDefault. Some names come from two codes: 8 and 42 both give Tab,
            // and 2 and 69 both give Enter.
            switch (button.KeyCode)
            {
                // Code 0 is the value UpdateButtonInfoByCustomName writes for a user-defined key,
                // with the user's text carried in KeyExt.
                case 0:         return ButtonKey.UserDefine;
                case 2:         return ButtonKey.Enter;
                case 3:         return ButtonKey.Scan;
                case 4:         return ButtonKey.Esc;
                case 5:         return ButtonKey.Delete;
                case 6:         return ButtonKey.Backspace;
                case 7:         return ButtonKey.Space;
                case 8:         return ButtonKey.Tab;
                case 9:         return ButtonKey.F1;
                case 10:        return ButtonKey.F2;
                case 11:        return ButtonKey.F3;
                case 12:        return ButtonKey.F4;
                case 13:        return ButtonKey.F5;
                case 14:        return ButtonKey.F6;
                case 15:        return ButtonKey.F7;
                case 16:        return ButtonKey.F8;
                case 17:        return ButtonKey.F9;
                case 18:        return ButtonKey.F10;
                case 19:        return ButtonKey.F11;
                case 20:        return ButtonKey.F12;
                case 21:        return ButtonKey.StartScreen;
                case 22:        return ButtonKey.Alt;
                case 23:        return ButtonKey.OEM_Key1;
                case 24:        return ButtonKey.OEM_Key2;
                case 25:        return ButtonKey.OEM_Key3;
                case 26:        return ButtonKey.OEM_Key4;
                case 27:        return ButtonKey.OEM_Key5;
                case 28:        return ButtonKey.OEM_Key6;
                case 29:        return ButtonKey.OEM_Key7;
                case 30:        return ButtonKey.OEM_Key8;
                case 31:        return ButtonKey.OEM_Key9;
                case 32:        return ButtonKey.OEM_Key10;
                case 33:        return ButtonKey.Asterisk;
                case 34:        return ButtonKey.Pound;
                case 35:        return ButtonKey.PhoneSend;
                case 36:        return ButtonKey.PhoneEnd;
                case 38:        return ButtonKey.Up;
                case 39:        return ButtonKey.Down;
                case 40:        return ButtonKey.Left;
                case 41:        return ButtonKey.Right;
                case 42:        return ButtonKey.Tab;
                case 43:        return ButtonKey.VolumeUp;
                case 44:        return ButtonKey.VolumeDown;
                case 47:        return ButtonKey.OK;
                case 50:        return ButtonKey.Home;
                case 51:        return ButtonKey.End;
                case 52:        return ButtonKey.Fn_ESC;
                case 53:        return ButtonKey.F13;
                case 54:        return ButtonKey.F14;
                case 55:        return ButtonKey.F15;
                case 56:        return ButtonKey.F16;
                case 57:        return ButtonKey.F17;
                case 58:        return ButtonKey.F18;
                case 59:        return ButtonKey.F19;
                case 60:        return ButtonKey.F20;
                case 61:        return ButtonKey.F21;
                case 62:        return ButtonKey.F22;
                case 63:        return ButtonKey.F23;
                case 64:        return ButtonKey.F24;
                case 65:        return ButtonKey.VK_LWIN_VK_APP2;
                case 67:        return ButtonKey.Dash;
                case 68:        return ButtonKey.Dot;
                case 69:        return ButtonKey.Enter;
                default:        return ButtonKey.NoDefault;
            }
        }

        /// <summary>
        /// 判斷 Key 是否為預設值，並回傳 EButtonType 值。
        /// </summary>
        /// <param name="button"></param>
        /// <returns></returns>
        public static EButtonType GetButtonType(ButtonInfo button)
        {
            // A missing button counts as Default, so callers get a value instead of an exception.
            if (button == null)
            {
                return EButtonType.Default;
            }

            // KeyCode 1 marks a launched program; UpdateButtonInfoToSystemInfo writes 1 for that
            // type. This check runs before the default comparison, so such a button is never
            // reported as Default or Custom.
            if (Convert.ToInt32(button.KeyCode) == 1)
            {
                return EButtonType.LaunchApplication;
            }

            // Rebuilds the default from the button's own mode, scan key and ID. ButtonInfo.Equals
            // then decides the type, so a button is Default only when that comparison finds it
            // equal to the factory value.
            ButtonInfo defaultButton = GetDefaultButton((EKeyMode)Convert.ToInt32(button.KeyMode), button.ScanKey, button.ButtonID);
            if (defaultButton == null)
            {
                return EButtonType.Default;
            }

            return (button.Equals(defaultButton)) ? EButtonType.Default : EButtonType.Custom;
        }

        /// <summary>
        /// 依 Key 的狀況，更新該資訊到系統結構中。(儲存)
        /// </summary>
        /// <param name="button"></param>
        /// <returns></returns>
        public static Boolean UpdateButtonInfoToSystemInfo(ButtonInfo button)
        {
            // Returns false for a missing button and changes nothing.
            if (button == null)
            {
                return false;
            }

            ButtonInfo defaultButton = GetDefaultButton((EKeyMode)button.KeyMode, button.ScanKey, button.ButtonID);
            if (defaultButton == null)
            {
                return false;
            }

            // Name and image are always reset to the default, so edits to them are not kept on
            // save.
            button.DefaultName = defaultButton.DefaultName;
            button.SetImage(defaultButton.Image);

            // A locked key only gets CustomName set to None; its key fields keep whatever values
            // they already had.
            if (button.KeyLock)
            {
                button.CustomName = ButtonKey.None;
            }
            else
            {
                // ButtonType must already be set before saving, for example by
                // UpdateButtonInfoFromSystemInfo, because this switch turns it into key fields.
                switch (button.ButtonType)
                {
                    // Stores the program in KeyExt with KeyCode 1. This is the pair that
                    // GetButtonType and UpdateButtonInfoFromSystemInfo read back as
                    // LaunchApplication.
                    case EButtonType.LaunchApplication:
                        button.CustomName = "";                     //程式自行更新
                        button.BroadcastEvent = "";
                        button.UserDefine = "";
                        button.KeyFlag = 0;
                        button.KeyCode = 1;
                        button.KeyModifier = 0;
                        button.KeyExt = button.LaunchApplication;
                        break;

                    case EButtonType.Custom:
                        // If CustomName is null or blank, that call returns false and leaves the
                        // key fields unchanged, yet this method still returns true.
                        UpdateButtonInfoByCustomName(button);
                        break;

                    // Default, and any type without its own case, restores the factory key fields
                    // and clears the editable text. For example, a ScanLeft button goes back to
                    // KeyCode 3.
                    default:
                        button.CustomName = "";                    //程式自行更新
                        button.LaunchApplication = "";
                        button.BroadcastEvent = "";
                        button.UserDefine = "";                    //程式自行更新
                        button.KeyFlag = defaultButton.KeyFlag;
                        button.KeyCode = defaultButton.KeyCode;
                        button.KeyModifier = defaultButton.KeyModifier;
                        button.KeyExt = defaultButton.KeyExt;
                        break;
                }
            }

            return true;
        }

        /// <summary>
        /// 依 CustomName 的值，取出 EKeyCode 的值
        /// </summary>
        /// <param name="button"></param>
        /// <returns></returns>
        public static Boolean UpdateButtonInfoByCustomName(ButtonInfo button)
        {
            // Returns false without touching the button when it is null or its CustomName is null,
            // empty or only whitespace.
            if (button == null)
            {
                return false;
            }

            String customName = button.CustomName;
            if (customName == null)
            {
                return false;
            }

            if (customName.Trim().Length == 0)
            {
                return false;
            }

            // KeyFlag and KeyModifier are always written as 0. A name that no branch matches
            // leaves KeyCode 0 and an empty KeyExt.
            int keyFlag = 0;
            int keyCode = 0;
            int keyModifier = 0;
            String keyExt = "";

            // The names are compared as exact, case-sensitive strings from top to bottom, and the
            // first match wins. For example, F5 gives 13, which GetCustomName turns back into F5.
            // The user-define test comes first, and it is the only branch that fills KeyExt, taken
            // from UserDefine.
            if (ButtonInfo.IsUserDefine(customName))            { keyCode = 0;  keyExt = button.UserDefine; }
            else if (customName == ButtonKey.Enter)             { keyCode = 2;  }
            else if (customName == ButtonKey.Scan)              { keyCode = 3;  }
            else if (customName == ButtonKey.Esc)               { keyCode = 4;  }
            else if (customName == ButtonKey.Delete)            { keyCode = 5;  }
            else if (customName == ButtonKey.Backspace)         { keyCode = 6;  }
            else if (customName == ButtonKey.Space)             { keyCode = 7;  }
            else if (customName == ButtonKey.Tab)               { keyCode = 8;  }
            else if (customName == ButtonKey.F1)                { keyCode = 9;  }
            else if (customName == ButtonKey.F2)                { keyCode = 10; }
            else if (customName == ButtonKey.F3)                { keyCode = 11; }
            else if (customName == ButtonKey.F4)                { keyCode = 12; }
            else if (customName == ButtonKey.F5)                { keyCode = 13; }
            else if (customName == ButtonKey.F6)                { keyCode = 14; }
            else if (customName == ButtonKey.F7)                { keyCode = 15; }
            else if (customName == ButtonKey.F8)                { keyCode = 16; }
            else if (customName == ButtonKey.F9)                { keyCode = 17; }
            else if (customName == ButtonKey.F10)               { keyCode = 18; }
            else if (customName == ButtonKey.F11)               { keyCode = 19; }
            else if (customName == ButtonKey.F12)               { keyCode = 20; }
            else if (customName == ButtonKey.StartScreen)       { keyCode = 21; }
            else if (customName == ButtonKey.Alt)               { keyCode = 22; }
            else if (customName == ButtonKey.OEM_Key1)          { keyCode = 23; }
            else if (customName == ButtonKey.OEM_Key2)          { keyCode = 24; }
            else if (customName == ButtonKey.OEM_Key3)          { keyCode = 25; }
            else if (customName == ButtonKey.OEM_Key4)          { keyCode = 26; }
            else if (customName == ButtonKey.OEM_Key5)          { keyCode = 27; }
            else if (customName == ButtonKey.OEM_Key6)          { keyCode = 28; }
            else if (customName == ButtonKey.OEM_Key7)          { keyCode = 29; }
            else if (customName == ButtonKey.OEM_Key8)          { keyCode = 30; }
            else if (customName == ButtonKey.OEM_Key9)          { keyCode = 31; }
            else if (customName == ButtonKey.OEM_Key10)         { keyCode = 32; }
            else if (customName == ButtonKey.Asterisk)          { keyCode = 33; }
            else if (customName == ButtonKey.Pound)             { keyCode = 34; }
            else if (customName == ButtonKey.PhoneSend)         { keyCode = 35; }
            else if (customName == ButtonKey.PhoneEnd)          { keyCode = 36; }
            else if (customName == ButtonKey.Up)                { keyCode = 38; }
            else if (customName == ButtonKey.Down)              { keyCode = 39; }
            else if (customName == ButtonKey.Left)              { keyCode = 40; }
            else if (customName == ButtonKey.Right)             { keyCode = 41; }
            else if (customName == ButtonKey.Tab)               { keyCode = 42; }
            else if (customName == ButtonKey.VolumeUp)          { keyCode = 43; }
            else if (customName == ButtonKey.VolumeDown)        { keyCode = 44; }
            else if (customName == ButtonKey.OK)                { keyCode = 47; }
            else if (customName == ButtonKey.Home)              { keyCode = 50; }
            else if (customName == ButtonKey.End)               { keyCode = 51; }
            else if (customName == ButtonKey.Fn_ESC)            { keyCode = 52; }
            else if (customName == ButtonKey.F13)               { keyCode = 53; }
            else if (customName == ButtonKey.F14)               { keyCode = 54; }
            else if (customName == ButtonKey.F15)               { keyCode = 55; }
            else if (customName == ButtonKey.F16)               { keyCode = 56; }
            else if (customName == ButtonKey.F17)               { keyCode = 57; }
            else if (customName == ButtonKey.F18)               { keyCode = 58; }
            else if (customName == ButtonKey.F19)               { keyCode = 59; }
            else if (customName == ButtonKey.F20)               { keyCode = 60; }
            else if (customName == ButtonKey.F21)               { keyCode = 61; }
            else if (customName == ButtonKey.F22)               { keyCode = 62; }
            else if (customName == ButtonKey.F23)               { keyCode = 63; }
            else if (customName == ButtonKey.F24)               { keyCode = 64; }
            else if (customName == ButtonKey.VK_LWIN_VK_APP2)   { keyCode = 65; }
            else if (customName == ButtonKey.Dash)              { keyCode = 67; }
            else if (customName == ButtonKey.Dot)               { keyCode = 68; }


            // All four fields are overwritten together, so an old KeyExt, such as a program path,
            // is cleared.
            button.KeyFlag = keyFlag;
            button.KeyCode = keyCode;
            button.KeyModifier = keyModifier;
            button.KeyExt = keyExt;

            return true;
        }

        /// <summary>
        /// 依系統結構取出 Key 的設定值。(讀取)
        /// </summary>
        /// <param name="button"></param>
        /// <returns></returns>
        public static Boolean UpdateButtonInfoFromSystemInfo(ButtonInfo button)
        {
            // Returns false for a missing button and changes nothing.
            if (button == null)
            {
                return false;
            }

            // The default name and image are filled in only when no image is set yet, so a later
            // read keeps an image that is already present.
            if (button.Image == null)
            {
                ButtonInfo defaultButton = GetDefaultButton((EKeyMode)button.KeyMode, button.ScanKey, button.ButtonID);
                if (defaultButton == null)
                {
                    return false;
                }

                button.DefaultName = defaultButton.DefaultName;
                button.SetImage(defaultButton.Image);
            }

            // The type is stored on the button because UpdateButtonInfoToSystemInfo later picks
            // its branch from ButtonType.
            EButtonType buttonType = GetButtonType(button);
            button.ButtonType = buttonType;

            // A Default button gets no further fields set here.
            switch (buttonType)
            {
                case EButtonType.LaunchApplication:
                    button.KeyCode = 1;
                    button.KeyModifier = 0;
                    // Reverses the save step: the program stored in KeyExt moves back into
                    // LaunchApplication.
                    button.LaunchApplication = button.KeyExt;
                    break;

                case EButtonType.Custom:
                    // Code 997 makes the button locked with CustomName None, which
                    // UpdateButtonInfoToSystemInfo keeps on save.
                    if (button.KeyCode == 997)          //Key Lock
                    {
                        button.KeyLock = true;
                        button.CustomName = ButtonKey.None;
                    }
                    else
                    {
                        // Other codes are named through GetCustomName. When that name is a
                        // user-define name, as for KeyCode 0, the text in KeyExt becomes
                        // UserDefine.
                        button.CustomName = GetCustomName(button);
                        if (ButtonInfo.IsUserDefine(button.CustomName))
                        {
                            button.UserDefine = button.KeyExt;
                        }
                    }
                    break;
            }

            return true;
        }
    }
}
