/*
 * Base button-assignment hub for this product family: it keeps the product ID, reports a numeric
 * keypad with one mode, and offers a fixed list of keys that a button can be assigned to. Default
 * buttons are built by asking the index helper to register an image and fetch a default button
 * from the factory for each scan key. Mapping between button data and system values is handed to
 * HummingBirdMapHelper. Reading from and writing to the device throw here and are meant to be
 * overridden. The OEM code methods return null or 0 and do nothing else.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;

using ButtonAssignment.Setting;
using ButtonAssignment.Button;
using ButtonAssignment.ButtonControl.Button;
using ButtonAssignment.ButtonControl.Helper;
using ButtonAssignment.ButtonControl.Default;

namespace ButtonAssignment.ButtonControl.Hardware
{
    public class HummingBirdInfoPCImpl : IButtonAssignamentHub
    {
        /// <summary>
        /// Set once in the constructor and returned unchanged by GetProductID.
        /// </summary>
        protected global::Helper.Platform.ETalvavelProductID m_TalvavelProductID;
        /// <summary>
        /// Never assigned in this class; GetKeypadType does not read it and SetKeypadType does not
        /// write it, so it keeps the enum's default unless a derived class sets it.
        /// </summary>
        protected EKeypadType m_KeypadType;

        public HummingBirdInfoPCImpl(global::Helper.Platform.ETalvavelProductID talvavelProductID)
        {
            this.m_TalvavelProductID = talvavelProductID;
        }

        public global::Helper.Platform.ETalvavelProductID GetProductID()
        {
            return this.m_TalvavelProductID;
        }

        /// <summary>
        /// Returns Numeric whatever the product or the field holds; derived classes can override
        /// it.
        /// </summary>
        public virtual EKeypadType GetKeypadType()
        {
            //Return default EKeypadType
            return EKeypadType.Numeric;
        }

        /// <summary>
        /// The argument is ignored, so GetKeypadType keeps returning Numeric after this call.
        /// </summary>
        public void SetKeypadType(EKeypadType keypadType)
        { }

        public bool EnableBroadcastEvent()
        {
            return false;
        }

        /// <summary>
        /// Only one keypad mode exists here, which fits the single NormalMode used by
        /// LoadDefaultButtons.
        /// </summary>
        public int GetKeypadModeCount()
        {
            return 1;
        }

        public bool IsSameLockedState()
        {
            return false;
        }

        //-------------------------------------------------------------------------------------
        // Same
        //-------------------------------------------------------------------------------------
        #region Button Item

        public string[] GetCustomOptionItems(EKeyMode keypadMode, EButtonID buttonID)
        {
            // The same list is built for every mode and button: neither parameter is read, and the
            // order of the Add calls is the order of the returned array.
            List<string> options = new List<string>();

            options.Add(ButtonKey.Enter);
            options.Add(ButtonKey.Scan);
            options.Add(ButtonKey.Esc);
            options.Add(ButtonKey.Delete);
            options.Add(ButtonKey.Backspace);
            options.Add(ButtonKey.Space);
            options.Add(ButtonKey.Tab);
            options.Add(ButtonKey.F1);
            options.Add(ButtonKey.F2);
            options.Add(ButtonKey.F3);
            options.Add(ButtonKey.F4);
            options.Add(ButtonKey.F5);
            options.Add(ButtonKey.F6);
            options.Add(ButtonKey.F7);
            options.Add(ButtonKey.F8);
            options.Add(ButtonKey.F9);
            options.Add(ButtonKey.F10);
            options.Add(ButtonKey.F11);
            options.Add(ButtonKey.F12);
            options.Add(ButtonKey.StartScreen);
            options.Add(ButtonKey.Alt);
            options.Add(ButtonKey.OEM_Key1);
            options.Add(ButtonKey.OEM_Key2);
            options.Add(ButtonKey.OEM_Key3);
            options.Add(ButtonKey.OEM_Key4);
            options.Add(ButtonKey.OEM_Key5);
            options.Add(ButtonKey.OEM_Key6);
            options.Add(ButtonKey.OEM_Key7);
            options.Add(ButtonKey.OEM_Key8);
            options.Add(ButtonKey.OEM_Key9);
            options.Add(ButtonKey.Asterisk);
            options.Add(ButtonKey.Pound);
            options.Add(ButtonKey.PhoneSend);
            options.Add(ButtonKey.PhoneEnd);
            options.Add(ButtonKey.Up);
            options.Add(ButtonKey.Down);
            options.Add(ButtonKey.Left);
            options.Add(ButtonKey.Right);
            options.Add(ButtonKey.VolumeUp);
            options.Add(ButtonKey.VolumeDown);
            options.Add(ButtonKey.OK);
            options.Add(ButtonKey.Home);
            options.Add(ButtonKey.End);
            options.Add(ButtonKey.Fn_ESC);
            options.Add(ButtonKey.F13);
            options.Add(ButtonKey.F14);
            options.Add(ButtonKey.F15);
            options.Add(ButtonKey.F16);
            options.Add(ButtonKey.F17);
            options.Add(ButtonKey.F18);
            options.Add(ButtonKey.F19);
            options.Add(ButtonKey.F20);
            options.Add(ButtonKey.F21);
            options.Add(ButtonKey.F22);
            options.Add(ButtonKey.F23);
            options.Add(ButtonKey.F24);
            options.Add(ButtonKey.VK_LWIN_VK_APP2);
            options.Add(ButtonKey.Dash);
            options.Add(ButtonKey.Dot);
            options.Add(ButtonKey.UserDefine);

            // A new array is created on each call, so a caller can change it without affecting
            // later calls.
            return options.ToArray();
        }
        #endregion

        #region Read & Write Operation

        public List<ButtonInfo> LoadDefaultButtons()
        {
            //< Clear Image
            ButtonInfoHelper.ClearDefaultButtonImage();

            // Images are cleared first so the AppendDefaultButton calls below register images only
            // for this load.
            List<ButtonInfo> buttons = new List<ButtonInfo>();

            //< APP Combine
            ButtonAssignamentIndexHelper.AppendDefaultButton(buttons, EKeyMode.NormalMode, "7", EButtonID.PhoneSend, Properties.Resources.phone_send_taurus);
            // Each call registers the image under the scan-key string and adds a button only if
            // the factory returns one for that mode, key and ID; for example "7" pairs with
            // PhoneSend. Buttons the factory does not know are skipped, so the list can hold fewer
            // than seven entries, in call order.
            ButtonAssignamentIndexHelper.AppendDefaultButton(buttons, EKeyMode.NormalMode, "8", EButtonID.PhoneEnd, Properties.Resources.phone_end_taurus);
            ButtonAssignamentIndexHelper.AppendDefaultButton(buttons, EKeyMode.NormalMode, "1", EButtonID.ScanLeft, Properties.Resources.scan_left_taurus);
            ButtonAssignamentIndexHelper.AppendDefaultButton(buttons, EKeyMode.NormalMode, "2", EButtonID.ScanRight, Properties.Resources.scan_right_taurus);
            ButtonAssignamentIndexHelper.AppendDefaultButton(buttons, EKeyMode.NormalMode, "20", EButtonID.OEM_Key1, Properties.Resources.application_taurus);
            ButtonAssignamentIndexHelper.AppendDefaultButton(buttons, EKeyMode.NormalMode, "28", EButtonID.Dash, Properties.Resources.dash_taurus);
            ButtonAssignamentIndexHelper.AppendDefaultButton(buttons, EKeyMode.NormalMode, "29", EButtonID.Dot, Properties.Resources.dot_taurus);

            return buttons;
        }

        /// <summary>
        /// Overridden by device classes; on this base type any call throws.
        /// </summary>
        public virtual List<ButtonInfo> ReadButtonsFromDevice()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Like ReadButtonsFromDevice, this throws unless a derived class overrides it.
        /// </summary>
        public virtual int WriteButtons2Device(List<ButtonInfo> list)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        #region Map Helper
        /// <summary>
        /// These map methods only forward to HummingBirdMapHelper, so every product using this hub
        /// shares the same mapping rules.
        /// </summary>
        public ButtonInfo GetDefaultButton(EKeyMode keypadMode, string scanKey, EButtonID buttonID)
        {
            return Helper.HummingBirdMapHelper.GetDefaultButton(keypadMode, scanKey, buttonID);
        }
        public EButtonType GetButtonType(ButtonInfo button)
        {
            return Helper.HummingBirdMapHelper.GetButtonType(button);
        }

        public String GetCustomName(ButtonInfo button)
        {
            return Helper.HummingBirdMapHelper.GetCustomName(button);
        }

        public bool UpdateToSystemInfo(ButtonInfo button)
        {
            return Helper.HummingBirdMapHelper.UpdateButtonInfoToSystemInfo(button);
        }

        public bool UpdateByCustomName(ButtonInfo button)
        {
            return Helper.HummingBirdMapHelper.UpdateButtonInfoByCustomName(button);
        }

        public bool UpdateFromSystemInfo(ButtonInfo button)
        {
            return Helper.HummingBirdMapHelper.UpdateButtonInfoFromSystemInfo(button);
        }

        #endregion

        #region GSensor event

        /// <summary>
        /// Empty and virtual: there is no G-sensor handling at this level.
        /// </summary>
        public virtual void StopGSensorRotate()
        { }

        public virtual void ResetGSensorRotate()
        { }
        #endregion

        /// <summary>
        /// Returns null rather than an empty list, so callers must check for null before they
        /// iterate.
        /// </summary>
        public List<ButtonOEMCodeInfo> LoadDefaultButtonOEMCodes()
        {
            return null;
        }
        /// <summary>
        /// Writes nothing and reports zero codes written.
        /// </summary>
        public int WriteButtonOEMCodes(List<ButtonOEMCodeInfo> buttonOEMCodes)
        {
            return 0;
        }
        public List<ButtonOEMCodeInfo> ReadButtonOEMCodes()
        {
            return null;
        }
    }
}
