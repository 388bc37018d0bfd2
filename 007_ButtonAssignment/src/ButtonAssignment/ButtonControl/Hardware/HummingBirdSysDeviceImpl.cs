/*
 * Reads and writes button assignments on the device through two native calls, one per button,
 * keyed by each button's KeyCID. Reading starts from the default buttons of the base class, asks
 * the device for each button's key code and text, fills the button fields, and maps them back with
 * UpdateFromSystemInfo. Buttons whose native call does not return 0 are left out. Writing first
 * converts each button to system values, then sends either the disable code or a preset call
 * followed by the real key code, and counts the buttons sent.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using ButtonAssignment.Setting;
using ButtonAssignment.Button;
using ButtonAssignment.ButtonControl.Helper;
using ButtonAssignment.ButtonControl.Default;

namespace ButtonAssignment.ButtonControl.Hardware
{
    public class HummingBirdSysDeviceImpl : HummingBirdInfoPCImpl
    {
        public HummingBirdSysDeviceImpl(global::Helper.Platform.ETalvavelProductID talvavelProductID)
            : base(talvavelProductID)
        { }

        [DllImport("SystemMobile.dll", EntryPoint = "SetButtonAssignment")]
        public static extern Int32 SetButtonAssignment(Int32 buttonID, Int32 keyCode, string buffer);
        /// <summary>
        /// The caller passes a StringBuilder with a capacity of 260 characters, and the native side
        /// fills it with Unicode text.
        /// </summary>
        [DllImport("SystemMobile.dll", EntryPoint = "GetButtonAssignment", CharSet = CharSet.Unicode)]
        public static extern Int32 GetButtonAssignment(Int32 buttonID, ref Int32 keyCode, System.Text.StringBuilder buffer);


        #region Read & Write Operation

        public override List<ButtonInfo> ReadButtonsFromDevice()
        {
            List<ButtonInfo> list = new List<ButtonInfo>();

            // The objects built by LoadDefaultButtons are filled in and returned directly, and
            // that call also rebuilds the default button images.
            List<ButtonInfo> buttons = base.LoadDefaultButtons();
            foreach (ButtonInfo button in buttons)
            {
                // Starts at -1 so that a native call that throws, and is caught below, counts as a
                // failure and the button is skipped.
                int status = -1;
                int keyCode = 0;
                System.Text.StringBuilder buffer = new System.Text.StringBuilder(260);
                try
                {
                    status = GetButtonAssignment(button.KeyCID, ref keyCode, buffer);
                }
                catch
                {
                }
                if (status == 0)
                {
                    // The native call returns only a key code and text, so flag and modifier are
                    // reset to 0 instead of keeping their default values.
                    button.KeyFlag = 0;
                    button.KeyCode = keyCode;
                    button.KeyModifier = 0;
                    button.KeyLock = false;
                    if (keyCode == 997)
                        button.KeyLock = true;   // Disable
                    // The text is kept only for codes 0 and 1; every other code gets an empty
                    // string.
                    button.KeyExt = "";
                    if (keyCode == 0 || keyCode == 1)    // VK_SPACE || VK_BACK
                        button.KeyExt = System.Convert.ToString(buffer);

                    // Maps the raw key code and text into the button's own fields through
                    // HummingBirdMapHelper before the button is added.
                    UpdateFromSystemInfo(button);
                    list.Add(button);
                }
            }
            return list;
        }

        public override int WriteButtons2Device(List<ButtonInfo> list)
        {            
            // A null or empty list writes nothing and returns 0.
            if (list == null)
                return 0;
            if (list.Count == 0)
                return 0;

            int updatedButtons = 0;
            foreach (var info in list)
            {
                // Buttons that ButtonInfoHelper cannot convert to system values are skipped and
                // are not counted.
                bool status = ButtonInfoHelper.UpdateToSystemInfo(info);
                if (status)
                {
                    int keyCID = info.KeyCID;
                    EKeyMode keyMode = (EKeyMode)info.KeyMode;
                    int keyFlag = info.KeyFlag;
                    int keyCode = info.KeyCode;
                    int keyModifier = info.KeyModifier;

                    bool keyLock = info.KeyLock;
                    String keyExt  = info.KeyExt;
                    try
                    {
                        if (keyLock == true)    // Disable
                            SetButtonAssignment(keyCID, 997, keyExt);
                        else
                        {
                            // An unlocked button first gets code 998 and then its real code, two
                            // calls in that order; a locked one gets only 997.
                            SetButtonAssignment(keyCID, 998, keyExt);
                            SetButtonAssignment(keyCID, keyCode, keyExt);
                        }
                        // The return values of SetButtonAssignment are not checked, so the count
                        // includes every button whose calls did not throw.
                        updatedButtons++;
                    }
                    catch
                    { }
                }
            }
            return updatedButtons;

        }


        /// <summary>
        /// Returns null for both null and empty input, so callers cannot tell the two apart; any
        /// other string is encoded with the system's default code page.
        /// </summary>
        private byte[] String2ByteArray(string value)
        {
            //----------------------------------------------------
            // Return null
            //----------------------------------------------------
            if (value == null)
                return null;
            else if (value.Length == 0)
                return null;
            //----------------------------------------------------
            //----------------------------------------------------
            byte[] extInfo = System.Text.Encoding.Default.GetBytes(value);
            return extInfo;
        }
    
        #endregion
    }
}
