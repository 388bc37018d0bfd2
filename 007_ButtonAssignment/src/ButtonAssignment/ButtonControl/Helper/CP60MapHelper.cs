using System;
using System.Collections.Generic;
using ButtonAssignment.Button;
using ButtonAssignment.ButtonControl.Button;
using ButtonAssignment.ButtonControl.Default;
using ButtonAssignment.Setting;

namespace ButtonAssignment.ButtonControl.Helper
{
    /// <summary>
    /// Key mapping of the SystemCE/SystemMobile key table (CP60, CP55 and Taurus, CE and WM): each
    /// key holds KeyFlag (EKeyFlag), KeyCode, KeyModifier (EKeyModifier), KeyLock and KeyExt.
    /// Flag 0 posts the virtual key KeyCode (with KeyModifier), flag 1 starts the program KeyExt,
    /// flag 2 sets the event KeyExt, flag 3 is a scan trigger (254/253/252) and flags 4 to 13 are
    /// fixed device functions. A key's default is the function its button ID names (default
    /// names from 021's GetSettings.GetButtonDefault where it gives one); codes are read back to
    /// names through 021's GetSettings.GetCustomName.
    /// </summary>
    class CP60MapHelper
    {
        /// <summary>
        /// Functions 021's reverse map has no code for: characters typed with Shift, the modifier
        /// keys themselves and the application keys (name, flag, code, modifier).
        /// </summary>
        private static readonly object[][] _OtherKeys = new object[][]
        {
            new object[] { ButtonKey.ExclamationMark,  0, 0x31, EKeyModifier.Shift },
            new object[] { ButtonKey.At,               0, 0x32, EKeyModifier.Shift },
            new object[] { ButtonKey.Pound,            0, 0x33, EKeyModifier.Shift },
            new object[] { ButtonKey.Dollar,           0, 0x34, EKeyModifier.Shift },
            new object[] { ButtonKey.Percent,          0, 0x35, EKeyModifier.Shift },
            new object[] { ButtonKey.ASCIICaret,       0, 0x36, EKeyModifier.Shift },
            new object[] { ButtonKey.Ampersand,        0, 0x37, EKeyModifier.Shift },
            new object[] { ButtonKey.LeftParenthesis,  0, 0x39, EKeyModifier.Shift },
            new object[] { ButtonKey.RightParenthesis, 0, 0x30, EKeyModifier.Shift },
            new object[] { "UnderLine",                0, 0xBD, EKeyModifier.Shift },
            new object[] { ButtonKey.Shift,            0, 0x10, EKeyModifier.None },
            new object[] { "Ctrl",                     0, 0x11, EKeyModifier.None },
            new object[] { ButtonKey.Alt,              0, 0x12, EKeyModifier.None },
            new object[] { ButtonKey.Delete,           0, 0x2E, EKeyModifier.None },
            new object[] { ButtonKey.Application,      0, 0xC1, EKeyModifier.VK_LWIN },
            new object[] { ButtonKey.VK_LWIN_VK_APP2,  0, 0xC2, EKeyModifier.VK_LWIN },
            // VK_F6: the device reads 117 back as OK (021's map), so an F6 key shows as OK.
            new object[] { ButtonKey.F6,               0, 0x75, EKeyModifier.None },
        };

        private static Dictionary<string, int[]> _KeyTable;

        /// <summary>
        /// Name to {flag, code, modifier}, built once from 021's reverse map (fixed functions
        /// first, then the scan codes, then the virtual keys) and the table above.
        /// </summary>
        private static Dictionary<string, int[]> GetKeyTable()
        {
            if (_KeyTable != null)
            {
                return _KeyTable;
            }
            Dictionary<string, int[]> table = new Dictionary<string, int[]>();
            for (int flag = (int)EKeyFlag.VolumeDown; flag <= (int)EKeyFlag.Backlight; flag++)
            {
                AddKey(table, flag, 0);
            }
            AddKey(table, (int)EKeyFlag.Scan, 254);
            AddKey(table, (int)EKeyFlag.Scan, 253);
            AddKey(table, (int)EKeyFlag.Scan, 252);
            for (int code = 1; code < 256; code++)
            {
                AddKey(table, (int)EKeyFlag.VirtualKey, code);
            }
            foreach (object[] key in _OtherKeys)
            {
                if (!table.ContainsKey((string)key[0]))
                {
                    table.Add((string)key[0], new int[] { (int)key[1], (int)key[2], (int)(EKeyModifier)key[3] });
                }
            }
            _KeyTable = table;
            return table;
        }

        private static void AddKey(Dictionary<string, int[]> table, int flag, int code)
        {
            string name = RAPI_EXE.GetSettings.KeyName(flag, code);
            if (!String.IsNullOrEmpty(name) && name != ButtonKey.UserDefine && !table.ContainsKey(name))
            {
                table.Add(name, new int[] { flag, code, 0 });
            }
        }

        /// <summary>
        /// The factory setting of a key: its button ID's own function. Returns null only for an ID
        /// whose function the key table cannot hold.
        /// </summary>
        public static ButtonInfo GetDefaultButton(EKeyMode keyMode, String scanKey, EButtonID buttonID)
        {
            EKeypadType keypadType = ButtonAssignamentFactory.GetInstance().GetKeypadType();

            String name = RAPI_EXE.GetSettings.GetButtonDefault(buttonID, (int)keypadType, (int)keyMode);
            if (String.IsNullOrEmpty(name))
            {
                name = buttonID.ToString();
            }
            int[] key;
            if (!GetKeyTable().TryGetValue(name, out key))
            {
                return null;
            }

            ButtonInfo buttonInfo = new ButtonInfo();
            buttonInfo.ButtonID = buttonID;
            buttonInfo.KeyMode = (int)keyMode;
            buttonInfo.SetImage(ButtonInfoHelper.GetDefaultButtonImage(scanKey));
            buttonInfo.ButtonType = EButtonType.Default;
            buttonInfo.DefaultName = name;
            buttonInfo.KeyFlag = key[0];
            buttonInfo.KeyCode = key[1];
            buttonInfo.KeyModifier = key[2];
            buttonInfo.KeyExt = "";
            return buttonInfo;
        }

        /// <summary>
        /// The name of the key a button posts: the table above for modified keys, else 021's map
        /// (UserDefine for a virtual key it does not name).
        /// </summary>
        public static String GetCustomName(ButtonInfo button)
        {
            foreach (object[] key in _OtherKeys)
            {
                if ((int)key[1] == button.KeyFlag && (int)key[2] == button.KeyCode && (int)(EKeyModifier)key[3] == button.KeyModifier
                    && (string)key[0] != ButtonKey.F6)
                {
                    return (string)key[0];
                }
            }
            if (button.KeyModifier != (int)EKeyModifier.None && button.KeyFlag == (int)EKeyFlag.VirtualKey)
            {
                return ButtonKey.UserDefine;
            }
            return RAPI_EXE.GetSettings.KeyName(button.KeyFlag, button.KeyCode);
        }

        public static EButtonType GetButtonType(ButtonInfo button)
        {
            if (button == null)
            {
                return EButtonType.Default;
            }
            if (button.KeyFlag == (int)EKeyFlag.Program)
            {
                return EButtonType.LaunchApplication;
            }
            if (button.KeyFlag == (int)EKeyFlag.Event)
            {
                return EButtonType.BroadcastEvent;
            }
            ButtonInfo defaultButton = GetDefaultButton((EKeyMode)button.KeyMode, button.ScanKey, button.ButtonID);
            if (defaultButton == null)
            {
                return EButtonType.Default;
            }
            return (button.Equals(defaultButton)) ? EButtonType.Default : EButtonType.Custom;
        }

        /// <summary>
        /// Sets the key fields from what the user chose (before a write or a save).
        /// </summary>
        public static Boolean UpdateButtonInfoToSystemInfo(ButtonInfo button)
        {
            if (button == null)
            {
                return false;
            }
            ButtonInfo defaultButton = GetDefaultButton((EKeyMode)button.KeyMode, button.ScanKey, button.ButtonID);
            if (defaultButton == null)
            {
                return false;
            }
            button.DefaultName = defaultButton.DefaultName;
            button.SetImage(defaultButton.Image);

            // A locked key keeps its function; the lock travels in KeyLock.
            if (button.KeyLock)
            {
                button.CustomName = ButtonKey.None;
                return true;
            }
            switch (button.ButtonType)
            {
                case EButtonType.LaunchApplication:
                    button.CustomName = "";
                    button.BroadcastEvent = "";
                    button.UserDefine = "";
                    button.KeyFlag = (int)EKeyFlag.Program;
                    button.KeyCode = 0;
                    button.KeyModifier = 0;
                    button.KeyExt = button.LaunchApplication;
                    break;

                case EButtonType.BroadcastEvent:
                    button.CustomName = "";
                    button.LaunchApplication = "";
                    button.UserDefine = "";
                    button.KeyFlag = (int)EKeyFlag.Event;
                    button.KeyCode = 0;
                    button.KeyModifier = 0;
                    button.KeyExt = button.BroadcastEvent;
                    break;

                case EButtonType.Custom:
                    UpdateButtonInfoByCustomName(button);
                    break;

                default:
                    button.CustomName = "";
                    button.LaunchApplication = "";
                    button.BroadcastEvent = "";
                    button.UserDefine = "";
                    button.KeyFlag = defaultButton.KeyFlag;
                    button.KeyCode = defaultButton.KeyCode;
                    button.KeyModifier = defaultButton.KeyModifier;
                    button.KeyExt = defaultButton.KeyExt;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Key fields of the function CustomName names; a user-defined key posts the virtual key
        /// whose hex code is in UserDefine. False for an empty or unknown name.
        /// </summary>
        public static Boolean UpdateButtonInfoByCustomName(ButtonInfo button)
        {
            if (button == null || button.CustomName == null || button.CustomName.Trim().Length == 0)
            {
                return false;
            }
            int[] key;
            if (ButtonInfo.IsUserDefine(button.CustomName))
            {
                int code;
                try
                {
                    code = Convert.ToInt32(button.UserDefine, 16);
                }
                catch
                {
                    return false;
                }
                key = new int[] { (int)EKeyFlag.VirtualKey, code, 0 };
            }
            else if (!GetKeyTable().TryGetValue(button.CustomName, out key))
            {
                return false;
            }
            button.KeyFlag = key[0];
            button.KeyCode = key[1];
            button.KeyModifier = key[2];
            button.KeyExt = "";
            return true;
        }

        /// <summary>
        /// Fills names and type from the key fields read from the device or a profile.
        /// </summary>
        public static Boolean UpdateButtonInfoFromSystemInfo(ButtonInfo button)
        {
            if (button == null)
            {
                return false;
            }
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

            EButtonType buttonType = GetButtonType(button);
            button.ButtonType = buttonType;
            switch (buttonType)
            {
                case EButtonType.LaunchApplication:
                    button.LaunchApplication = button.KeyExt;
                    break;
                case EButtonType.BroadcastEvent:
                    button.BroadcastEvent = button.KeyExt;
                    break;
                case EButtonType.Custom:
                    button.CustomName = GetCustomName(button);
                    if (ButtonInfo.IsUserDefine(button.CustomName))
                    {
                        button.UserDefine = button.KeyCode.ToString("X2");
                    }
                    break;
            }
            return true;
        }
    }
}
