/*
 * Describes what one button does and how its key is encoded. ButtonType selects which name field
 * Name shows, KeyLock overrides that with a fixed label, and the Key properties hold numeric
 * codes. UserDefine and ScanKey are hex text: UserDefine is checked when set, and KeyCID parses
 * ScanKey when read. SetButtonInfo copies one instance into another, while Equals compares only
 * the ID and key codes.
 */
using System;
using System.Drawing;

namespace ButtonAssignment.Setting
{
    [Serializable()]
    public class ButtonInfo
    {
        public ButtonAssignment.ButtonControl.Default.EButtonID ButtonID { get; set; }
        private Image m_Image = null;

        public ButtonAssignment.ButtonControl.Default.EButtonType ButtonType { get; set; }
        public string DefaultName { get; set; }
        public string CustomName { get; set; }
        public string LaunchApplication { get; set; }       //Launch Application
        public string BroadcastEvent { get; set; }          //Broadcast Event

        /// <summary>
        /// Starts as an empty string rather than null, so a fresh instance shows nothing between 0x
        /// and the closing bracket in Name.
        /// </summary>
        private string m_UserDefine = "";                   //User Define
        public string UserDefine
        {
            get
            {
                return m_UserDefine;
            }
            set
            {
                // Null or blank text is stored as given without a hex check, so UserDefine can
                // become null after starting empty.
                if (value == null || value.Trim().Length == 0)
                {
                    m_UserDefine = value;
                }
                else
                {
                    try
                    {
                        // The parsed number only serves as a check and is discarded; the text is
                        // kept as given, so 1A is stored as 1A, not 26. Text that fails to parse
                        // leaves the previous value, and the exception reaches the caller.
                        int nNew = Convert.ToInt32(value, 16);
                        m_UserDefine = value;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// Reads ScanKey as hex. Null or empty gives 0, and text that does not parse or exceeds
        /// Int32 gives -1; for example, 1F becomes 0x1F, which yields 31.
        /// </summary>
        public int KeyCID
        {
            get
            {
                if (this.ScanKey == null || this.ScanKey == "")
                    return 0;
                else
                {
                    try
                    {
                        return Convert.ToInt32("0x" + this.ScanKey, 16);
                    }
                    catch { }
                    return -1;
                }
            }
        }

        public string ScanKey { get; set; }
        public int KeyMode { get; set; }
        public int KeyFlag { get; set; }
        public int KeyCode { get; set; }
        public int KeyModifier { get; set; }

        public bool KeyLock { get; set; }
        public string KeyExt { get; set; }

        /// <summary>
        /// Flips KeyLock. Locking forces ButtonType to Custom and unlocking resets it to Default,
        /// so an earlier type such as LaunchApplication is not restored.
        /// </summary>
        public void ChangeLockeState()
        {
            bool locked = !KeyLock;

            if (locked)
                this.ButtonType = ButtonAssignment.ButtonControl.Default.EButtonType.Custom;
            else
                this.ButtonType = ButtonAssignment.ButtonControl.Default.EButtonType.Default;

            this.KeyLock = locked;
        }

        public string Name
        {
            get
            {
                // A locked button reports ButtonKey.None whatever ButtonType holds.
                if (this.KeyLock)
                    return ButtonAssignment.ButtonControl.Button.ButtonKey.None;

                switch (this.ButtonType)
                {
                    case ButtonAssignment.ButtonControl.Default.EButtonType.LaunchApplication:
                        return this.LaunchApplication;

                    case ButtonAssignment.ButtonControl.Default.EButtonType.BroadcastEvent:
                        return "EVENT(" + this.BroadcastEvent + ")";

                    case ButtonAssignment.ButtonControl.Default.EButtonType.Custom:
                        // The hex value is appended only when CustomName equals the UserDefine
                        // label, so UserDefine 1A yields that label followed by (0x1A).
                        if (this.CustomName == ButtonAssignment.ButtonControl.Button.ButtonKey.UserDefine)
                        {
                            string name = ButtonAssignment.ButtonControl.Button.ButtonKey.UserDefine + "(0x" + this.UserDefine + ")";
                            return name;
                        }
                        else
                            return this.CustomName;
                    case ButtonAssignment.ButtonControl.Default.EButtonType.Default:
                        return this.DefaultName;
                    // Any ButtonType without a case here reports ButtonKey.NoDefault.
                    default:
                        return ButtonAssignment.ButtonControl.Button.ButtonKey.NoDefault;
                }
            }
        }

        public Image Image
        {
            get
            {
                return this.m_Image;
            }
        }

        /// <summary>
        /// This is the only way to change Image; the reference is stored as given, so the caller's
        /// Image object is shared.
        /// </summary>
        public void SetImage(Image image)
        {
            this.m_Image = image;
        }

        /// <summary>
        /// Overloads rather than overrides object.Equals, so code calling object.Equals is
        /// unaffected. Names, ButtonType, KeyLock, ScanKey, KeyMode and KeyExt are ignored, so two
        /// buttons differing only in label compare equal.
        /// </summary>
        public bool Equals(ButtonInfo button)
        {
            if (button == null)
                return false;
            if (ButtonID != button.ButtonID)
                return false;
            if (KeyFlag != button.KeyFlag)
                return false;
            if (KeyCode != button.KeyCode)
                return false;
            if (KeyModifier != button.KeyModifier)
                return false;
            return true;
        }

        /// <summary>
        /// Copies every field, and shares the same Image reference. Returns false
        /// only when the source is null.
        /// </summary>
        public bool SetButtonInfo(ButtonInfo button)
        {
            if (button == null)
                return false;
            ButtonID = button.ButtonID;
            SetImage(button.Image);
            ButtonType = button.ButtonType;
            DefaultName = button.DefaultName;
            CustomName = button.CustomName;
            LaunchApplication = button.LaunchApplication;
            BroadcastEvent = button.BroadcastEvent;
            // Copies the backing field directly, so the hex check in the UserDefine setter is
            // skipped and cannot throw here.
            m_UserDefine = button.m_UserDefine;
            ScanKey = button.ScanKey;
            KeyMode = button.KeyMode;
            KeyFlag = button.KeyFlag;
            KeyCode = button.KeyCode;
            KeyModifier = button.KeyModifier;
            KeyLock = button.KeyLock;
            KeyExt = button.KeyExt;
            return true;
        }
    }
}
