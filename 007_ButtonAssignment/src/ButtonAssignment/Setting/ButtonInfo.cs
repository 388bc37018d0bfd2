/*
 * Holds one keypad button's setting: its ID, how its action is named (default, custom,
 * user-defined hex, launched application or broadcast event), and the raw key values exchanged
 * with the device. The device classes fill KeyFlag, KeyCode, KeyModifier, KeyLock and KeyExt from
 * the native read, and use KeyCID, derived from ScanKey, as the key's ID. Name turns the type and
 * lock state into the text a view shows. CustomName and KeyLock raise PropertyChanged for "Name"
 * so bound views refresh.
 */
using System;
using System.Drawing;

using ButtonAssignment.ButtonControl;
using ButtonAssignment.ButtonControl.Button;
using ButtonAssignment.ButtonControl.Default;

namespace ButtonAssignment.Setting
{
    [Serializable]
    public class ButtonInfo :System.ComponentModel.INotifyPropertyChanged
    {
        

        #region field
        
        private String _CustomName;

        private Boolean _KeyLock;

        /// <summary>
        /// This holds the user-defined key as hex digits with no "0x" prefix, and is empty when
        /// unset or invalid.
        /// </summary>
        private String m_UserDefine = "";

        #endregion field

        #region property

        
        public EButtonID ButtonID { get; set; }
        

        public EButtonType ButtonType { get; set; }
        public String DefaultName { get; set; }

        public String CustomName
        {
            get { return _CustomName; }
            // Any text that IsUserDefine recognises, such as "User Define", is stored as
            // ButtonKey.UserDefine so later checks see one value. The change is announced as
            // "Name" because Name is what views display.
            set {
                if (IsUserDefine(value))
                {
                    value = ButtonKey.UserDefine;
                }
                _CustomName = value;
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Gets or sets a the ClassName Application to lauch
        /// </summary>
        public String LaunchApplication { get; set; }
        public String BroadcastEvent { get; set; }
        
        public String UserDefine
        {
            get { 
                return m_UserDefine; 
            }
            // Null or blank input clears the value. Otherwise the text is upper-cased and "0X"
            // removed, so "0x1a" is stored as "1A". When the given text does not convert as
            // hexadecimal, the value is cleared instead.
            set
            {
                if (value == null)
                {
                    value = "";
                }
                string tmp = value.Trim();
                if (tmp.Length == 0)
                {
                    m_UserDefine = "";
                    return;
                }
                try
                {
                    tmp = tmp.ToUpper();
                    if (tmp.IndexOf("0X") >= 0)
                    {
                        tmp = tmp.Substring(2);
                    }
                    Convert.ToInt32(value, 16);
                    m_UserDefine = tmp;
                }
                catch
                {
                    m_UserDefine = "";
                }
            }
        }
        /// <summary>
        /// The scan key is read as hex, so ScanKey "1A" gives 26. A null or empty scan key gives 0,
        /// and text that does not parse gives -1.
        /// </summary>
        public Int32 KeyCID
        {
            get
            {
                if (ScanKey == null || ScanKey == "")
                {
                    return 0;
                }
                try
                {
                    return Convert.ToInt32("0x" + ScanKey, 16);
                }
                catch
                {
                }
                return -1;
            }
        }

        public String ScanKey { get; set; } 
        public Int32 KeyMode { get; set; }
        public Int32 KeyFlag { get; set; }
        public Int32 KeyCode { get; set; }
        public Int32 KeyModifier { get; set; }
        public Boolean KeyLock
        {
            get
            {
                return _KeyLock;
            }
            // This acts only on a real change. Locking makes the button Custom and unlocking makes
            // it Default, and Name is announced because a locked button's name becomes
            // ButtonKey.None.
            set
            {
                if(_KeyLock != value)
                {
                    _KeyLock = value;
                    if(_KeyLock)
                    {
                        this.ButtonType = EButtonType.Custom;
                    }
                    else
                    {
                        this.ButtonType = EButtonType.Default;
                    }
                    OnPropertyChanged("Name");
                }
            }
        }
        public String KeyExt { get; set; }
        #endregion property

        #region public function

        /// <summary>
        /// This flips the lock and type the same way as the KeyLock setter, but raises no
        /// PropertyChanged, so bound views are not notified.
        /// </summary>
        public void ChangeLockeState()
        {
            bool keyLock = !_KeyLock;
            if (keyLock)
            {
                this.ButtonType = EButtonType.Custom;
            }
            else
            {
                this.ButtonType = EButtonType.Default;
            }
            _KeyLock = keyLock;
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }


        /// <summary>
        /// A locked button always shows ButtonKey.None. Otherwise the type picks the text: a
        /// BroadcastEvent button with event "X" shows "EVENT(X)", and a Custom user-defined button
        /// with UserDefine "1A" shows ButtonKey.UserDefine followed by "(0x1A)".
        /// </summary>
        public String Name
        {
            get
            {
                if (KeyLock)
                {
                    return ButtonKey.None;
                }
                switch (this.ButtonType)
                {
                    case EButtonType.LaunchApplication:
                        return this.LaunchApplication;
                    case EButtonType.BroadcastEvent:
                        String broadcast = "EVENT(" + BroadcastEvent + ")";
                        return broadcast;
                    case EButtonType.Custom:
                        if (IsUserDefine(CustomName))
                        {
                            String userDefine = ButtonKey.UserDefine + "(0x" + UserDefine + ")";
                            return userDefine;
                        }
                        return this.CustomName;
                    case EButtonType.Default:
                        return this.DefaultName;
                    default:
                        return ButtonKey.NoDefault;
                }
            }
        }

        private Image m_Image;
        public Image Image
        {
            get
            {
                return m_Image;
            }
        }

        public void SetImage(Image image)
        {
            this.m_Image = image;
        }

        /// <summary>
        /// Only ButtonID and the key flag, code and modifier are compared; names, lock, scan key,
        /// type and image are ignored. This overloads Object.Equals rather than overriding it, so
        /// code that calls Equals(object) does not reach it.
        /// </summary>
        public Boolean Equals(ButtonInfo button)
        {
            if (button == null)
            {
                return false;
            }

            if (this.ButtonID != button.ButtonID)
            {
                return false;
            }
            if (this.KeyFlag != button.KeyFlag)
            {
                return false;
            }
            if (this.KeyCode != button.KeyCode)
            {
                return false;
            }

            if (this.KeyModifier != button.KeyModifier)
            {
                return false;
            }
            return true;
        }

        public Boolean SetButtonInfo(ButtonInfo button)
        {
            if (button == null)
            {
                return false;
            }
            // Every setting is copied from the other button. The image reference is shared with
            // the other button, not duplicated.
            this.ButtonID = button.ButtonID;
            this.SetImage(button.Image);
            this.ButtonType = button.ButtonType;
            this.DefaultName = button.DefaultName;
            this.UserDefine = button.UserDefine;
            this.CustomName = button.CustomName;
            this.LaunchApplication = button.LaunchApplication;
            this.BroadcastEvent = button.BroadcastEvent;
            this.ScanKey = button.ScanKey;
            this.KeyMode = button.KeyMode;
            this.KeyFlag = button.KeyFlag;
            this.KeyCode = button.KeyCode;
            this.KeyModifier = button.KeyModifier;
            // When the lock state changes the KeyLock setter replaces the type with Custom or
            // Default, so the copied type is assigned again afterwards.
            this.KeyLock = button.KeyLock;
            this.ButtonType = button.ButtonType;
            this.KeyExt = button.KeyExt;
            return true;
        }

        #endregion public function

        #region static public function

        /// <summary>
        /// Check weither UserDefine,e.g:userDefine(0xAABB)
        /// </summary>
        /// <param name="button"></param>
        public static Boolean IsUserDefine(ButtonInfo button)
        {
            if (button == null)
            {
                return false;
            }
            return IsUserDefine(button.CustomName);
        }
        /// <summary>
        /// Check weither UserDefine,e.g:userDefine(0xAABB)
        /// </summary>
        /// <param name="str"></param>
        public static Boolean IsUserDefine(String str)
        {
            // The result is true when the trimmed, lower-cased text starts with "user" and
            // contains "define" after it. For example, "User Define(0xAABB)" is true, "define
            // user" is false, and null or blank text is false.
            if (str == null)
            {
                return false;
            }
            str = str.Trim().ToLower();
            if(str.Length == 0)
            {
                return false;
            }
            int i = str.IndexOf("user");
            if(i == 0)
            {
                i = str.IndexOf("define");
                if(i > 0)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion static public function
        public delegate void MyFuncHandler(bool arg);
    }
}
