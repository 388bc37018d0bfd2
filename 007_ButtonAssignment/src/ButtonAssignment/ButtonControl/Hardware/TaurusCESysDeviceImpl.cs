/*
 * Reads and writes the Taurus CE keypad settings through the native SystemCE.dll, on top of the
 * default buttons and layout data that TaurusInfoPCImpl supplies. Reading starts from
 * LoadDefaultButtons and overwrites each default with the flag, code, modifier, lock and name the
 * device reports. Writing first passes each button through ButtonInfoHelper.UpdateToSystemInfo and
 * then hands the raw values to the library. The layout is held in the inherited m_KeypadType,
 * which GetKeypadType fills once. StopGSensorRotate saves the two rotation settings in fields
 * before changing them, and ResetGSensorRotate writes those fields back, so the two are meant to
 * be called in that order.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

using Helper.Platform;

using ButtonAssignment.Setting;
using ButtonAssignment.ButtonControl;
using ButtonAssignment.ButtonControl.Default;
using ButtonAssignment.ButtonControl.Helper;
using ButtonAssignment.ButtonControl.Hardware;

namespace ButtonAssignment.ButtonControl.Hardware
{
    public class TaurusCESysDeviceImpl : TaurusInfoPCImpl
    {
        #region System DLL

        //Set button settings
        [DllImport("SystemCE.dll")]
        private static extern int SetButtonSettings(
                    int keyCID,
                    int keyMode,
                    int keyFlag,
                    int keyCode,
                    int keyModifier,
                    bool keyLock,
                    string keyExt);

        //Get button settings
        [DllImport("SystemCE.dll", CharSet = CharSet.Unicode)]
        private static extern int GetButtonSettings(
                    int keyCID,
                    int keyMode,
                    ref int keyFlag,
                    ref int keyCode,
                    ref int keyModifier,
                    ref bool keyLock,
                    StringBuilder keyExt);

        //KeypadType
        [DllImport("SystemCE.dll")]
        private static extern int GetKeypadType(ref int keypadlayout);


        //Set GSensor roate mode
        [DllImport("SystemCE.dll")]
        public static extern int SetGSensorRotateMode(bool state, int mode);

        //Get GSensor roate mode
        [DllImport("SystemCE.dll")]
        public static extern int GetGSensorRotateMode(ref bool state, int mode);


        //Set KeypadMode
        [DllImport("SystemCE.dll")]
        public static extern int SetKeypadMode(int key, int mode);

        //Get KeypadMode
        [DllImport("SystemCE.dll")]
        public static extern int GetKeypadMode(int key, ref int mode);
        #endregion

        #region private

        /// <summary>
        /// The rotation settings StopGSensorRotate saves and ResetGSensorRotate restores. Both
        /// start true, so a reset before any stop turns both rotation modes on.
        /// </summary>
        private bool m_bGSensorRotatePortraitMode = true;
        private bool m_bGSensorRotateLandscapeMode = true;
        #endregion

        #region public

        /// <summary>
        /// The factory's GetInstance builds this class for ETalvavelProductID.Taurus, and the ID is
        /// passed on to the base class.
        /// </summary>
        public TaurusCESysDeviceImpl(ETalvavelProductID talvavelProductID)
            : base(talvavelProductID)
        {
        }


        #region IButtonAssignament

        /// <summary>
        /// A layout already held, whether from an earlier call or from SetKeypadType, is returned
        /// without asking the device. A None result is not kept as an answer, so the next call
        /// queries the library again.
        /// </summary>
        public override EKeypadType GetKeypadType()
        {
            if (m_KeypadType != EKeypadType.None)
            {
                return m_KeypadType;
            }
            int type = 0;
            // A nonzero return means the native call failed, and the layout stays None. On success
            // the codes 3 to 7 map to the five layouts below (for example, 4 gives Key38), and any
            // other code gives None.
            int ret = GetKeypadType(ref type);
            if (ret != 0)
            {
                m_KeypadType = EKeypadType.None;
            }
            else if (type == 3)//Key30 layout
            {
                m_KeypadType = EKeypadType.Key30;
            }
            else if (type == 4)//Key38 layout
            {
                m_KeypadType = EKeypadType.Key38;
            }
            else if (type == 5)//Key53VT
            {
                m_KeypadType = EKeypadType.Key53VT;
            }
            else if (type == 6)//Key53TN5250
            {
                m_KeypadType = EKeypadType.Key53TN5250;
            }
            else if (type == 7)//Key53TN3270
            {
                m_KeypadType = EKeypadType.Key53TN3270;
            }
            else
            {
                m_KeypadType = EKeypadType.None;
            }
            return m_KeypadType;
        }

        public override List<ButtonInfo> ReadButtonsFromDevice()
        {
            // Only buttons the device answered for are returned, so the list can be shorter than
            // the defaults or even empty.
            List<ButtonInfo> buttons = new List<ButtonInfo>();

            // Each default button supplies the CID and mode to query, and it is then filled in
            // place with the device's values and reused as the result entry.
            List<ButtonInfo> dButtons = LoadDefaultButtons();
            foreach (ButtonInfo dButton in dButtons)
            {
                int ret = -1;
                int keyFlag = 0;
                int keyCode = 0;
                int keyModifier = 0;
                bool keyLock = false;
                // This buffer has room for 255 characters, and the native call writes the key name
                // into it.
                StringBuilder keyExt = new StringBuilder(255);
                try
                {
                    ret = GetButtonSettings(dButton.KeyCID, dButton.KeyMode,
                                            ref keyFlag,
                                            ref keyCode,
                                            ref keyModifier,
                                            ref keyLock,
                                            keyExt);
                }
                catch (Exception e)
                {
                    // A native exception, such as the library or entry point not being found,
                    // skips this button instead of ending the whole read.
                    continue;
                }

                if (ret == 0)
                {
                    dButton.KeyFlag = keyFlag;
                    dButton.KeyCode = keyCode;
                    dButton.KeyModifier = keyModifier;
                    dButton.KeyLock = keyLock;
                    dButton.KeyExt = keyExt.ToString();
                    UpdateFromSystemInfo(dButton);
                    buttons.Add(dButton);
                }
            }
            return buttons;
        }


        /// <summary>
        /// Write buttons to device
        /// </summary>
        /// <returns>According to the list, try to write to device. The returned value is aggregated the times of each successful writing.</returns>
        public override int WriteButtons2Device(List<ButtonInfo> list)
        {
            // A null or empty list writes nothing and returns 0.
            if (list == null)
            {
                return 0;
            }
            if (list.Count == 0)
            {
                return 0;
            }
            int setting = -1;

            foreach (ButtonInfo button in list)
            {
                // A button that UpdateToSystemInfo refuses is skipped and never sent to the
                // device.
                if (!ButtonInfoHelper.UpdateToSystemInfo(button))
                {
                    continue;
                }

                int keyCID = button.KeyCID;			/*!< [in]:The Scan Key ID */
                int keyMode = button.KeyMode;		/*!< [in]:The Key Mode */
                int keyFlag = button.KeyFlag;		/*!< [in][out]:The Key Flag.When two keys share the same id,the flag is used to set other key setting.  */
                int keyCode = button.KeyCode;	    /*!< [in][out]:The Key Virtual Code */
                int keyModifier = button.KeyModifier;		/*!< [in]:The Key Modifier */
                bool keyLock = button.KeyLock;		/*!< [in]:TRUE,This key is locked ,and cannot be modified by this function. When read the locked key, keyCode will return 0x00. */
                string keyExt = button.KeyExt;		/*!< [in]:The name of key,on Windows CE,only the name of physical key are allowed */

                //Set the settings to device
                try
                {
                    // The native return code is not read, so setting goes up for each call that
                    // returns without throwing.
                    SetButtonSettings(keyCID, keyMode, keyFlag, keyCode, keyModifier, keyLock, keyExt);
                    setting++;
                }
                catch (Exception ex)
                {
                }
            }
            return setting;
        }

        public override void StopGSensorRotate()
        {
            try
            {
                // Mode 1 is read into the portrait field before anything changes, so the field
                // keeps the setting in force. If that setting is off, it is then turned on.
                int error = GetGSensorRotateMode(ref m_bGSensorRotatePortraitMode, 1);

                if (error == 0 && m_bGSensorRotatePortraitMode == false)
                {
                    SetGSensorRotateMode(true, 1);
                }

                // Mode 2 is saved in the landscape field in the same way and turned off if it was
                // on. This leaves portrait rotation enabled and landscape rotation disabled until
                // ResetGSensorRotate.
                error = GetGSensorRotateMode(ref m_bGSensorRotateLandscapeMode, 2);

                if (error == 0 && m_bGSensorRotateLandscapeMode == true)
                {
                    SetGSensorRotateMode(false, 2);
                }
            }
            catch
            {
            }
        }

        public override void ResetGSensorRotate()
        {
            try
            {
                // This writes back the values StopGSensorRotate saved. Any native exception is
                // swallowed, so a missing library leaves the settings as they were.
                SetGSensorRotateMode(this.m_bGSensorRotatePortraitMode, 1);
                SetGSensorRotateMode(this.m_bGSensorRotateLandscapeMode, 2);
            }
            catch
            {
            }
        }

        public override int WriteButtonOEMCodes(List<ButtonOEMCodeInfo> buttonOEMCodes)
        {
            if (buttonOEMCodes == null || buttonOEMCodes.Count == 0)
            {
                return 0;
            }
            int count = 0;
            int key;
            int mode;
            foreach (ButtonOEMCodeInfo buttonOEMCode in buttonOEMCodes)
            {
                key = buttonOEMCode.Key;
                mode = buttonOEMCode.Mode;
                try
                {
                    // This sets the mode of one OEM key. Count goes up for each call that returns
                    // without throwing, whatever result the library reports.
                    SetKeypadMode(key, mode);
                    count++;
                }
                catch (Exception e)
                {
                }
            }
            return count;
        }

        public override List<ButtonOEMCodeInfo> ReadButtonOEMCodes()
        {
            List<ButtonOEMCodeInfo> list = new List<ButtonOEMCodeInfo>();

            // On this device both the blue and the orange key are always read, giving a list of
            // exactly two entries.
            list.Add(ReadButtonOEMCodes(EButtonOEMCodeInfoKey.BlueKey));
            list.Add(ReadButtonOEMCodes(EButtonOEMCodeInfoKey.OrangeKey));
            return list;
        }

        private ButtonOEMCodeInfo ReadButtonOEMCodes(EButtonOEMCodeInfoKey buttonOEMCodeInfoKey)
        {
            int key = (int)buttonOEMCodeInfoKey;
            // Mode starts at 1 and is stored before the native read, so the entry still holds mode
            // 1 when that read throws.
            int mode = 1;
            ButtonOEMCodeInfo buttonOEMCodeInfo = new ButtonOEMCodeInfo();
            buttonOEMCodeInfo.Key = key;
            buttonOEMCodeInfo.Mode = mode;
            try
            {
                GetKeypadMode(key, ref mode);
                buttonOEMCodeInfo.Mode = mode;
            }
            catch (Exception e)
            {
            }
            return buttonOEMCodeInfo;
        }

        #endregion//IButtonAssignament
        #endregion//public
    }
}
