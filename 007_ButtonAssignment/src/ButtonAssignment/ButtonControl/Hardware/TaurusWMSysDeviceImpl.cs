/*
 * Reads and writes the Taurus WM keypad settings through the native SystemMobile.dll, using the
 * default buttons and layout knowledge inherited from TaurusInfoPCImpl. Button reads query the
 * device once per default button and keep only those it answered for. Writes go through
 * ButtonInfoHelper.UpdateToSystemInfo before each native set. The inherited m_KeypadType is shared
 * state: GetKeypadType fills it, and ReadButtonOEMCodes reads it directly, so the layout must be
 * known before OEM codes are read. StopGSensorRotate saves the rotation settings into fields that
 * ResetGSensorRotate later writes back.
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
    public class TaurusWMSysDeviceImpl : TaurusInfoPCImpl
    {
        #region System DLL

        //Set button settings
        [DllImport("SystemMobile.dll")]
        private static extern int SetButtonSettings(
                    int keyCID,
                    int keyMode,
                    int keyFlag,
                    int keyCode,
                    int keyModifier,
                    bool keyLock,
                    string keyExt);

        //Get button settings
        [DllImport("SystemMobile.dll", CharSet = CharSet.Unicode)]
        private static extern int GetButtonSettings(
                    int keyCID,
                    int keyMode,
                    ref int keyFlag,
                    ref int keyCode,
                    ref int keyModifier,
                    ref bool keyLock,
                    StringBuilder keyExt);

        //KeypadType
        [DllImport("SystemMobile.dll")]
        private static extern int GetKeypadType(ref int keypadlayout);


        //Set GSensor roate mode
        [DllImport("SystemMobile.dll")]
        public static extern int SetGSensorRotateMode(bool state, int mode);

        //Get GSensor roate mode
        [DllImport("SystemMobile.dll")]
        public static extern int GetGSensorRotateMode(ref bool state, int mode);


        //Set KeypadMode
        [DllImport("SystemMobile.dll")]
        public static extern int SetKeypadMode(int key, int mode);

        //Get KeypadMode
        [DllImport("SystemMobile.dll")]
        public static extern int GetKeypadMode(int key, ref int mode);
        #endregion

        #region private

        /// <summary>
        /// These hold the rotation settings between StopGSensorRotate and ResetGSensorRotate. They
        /// start true, so a reset with no earlier stop switches both rotation modes on.
        /// </summary>
        private bool m_bGSensorRotatePortraitMode = true;
        private bool m_bGSensorRotateLandscapeMode = true;
        #endregion

        #region public

        /// <summary>
        /// The factory's GetInstance builds this class for ETalvavelProductID.TaurusWM on the
        /// device.
        /// </summary>
        public TaurusWMSysDeviceImpl(ETalvavelProductID talvavelProductID)
            : base(talvavelProductID)
        {
        }

        
        #region IButtonAssignament

        /// <summary>
        /// A layout already set, either by a previous call or by SetKeypadType, wins over the
        /// device. Only when the field is None is the library asked, and a None outcome is asked
        /// for again next time.
        /// </summary>
        public override EKeypadType GetKeypadType() 
        {
            if (m_KeypadType != EKeypadType.None)
            {
                return m_KeypadType;
            }
            int type = 0;
            // A failed call (nonzero return) leaves None. Otherwise the codes 3 to 7 select Key30,
            // Key38, Key53VT, Key53TN5250 and Key53TN3270 in that order (for example, 6 gives
            // Key53TN5250), and any other code gives None.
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
            // Buttons the device did not answer for are left out, so the result may hold fewer
            // entries than the defaults, or none.
            List<ButtonInfo> buttons = new List<ButtonInfo>();

            // The default list provides each button's CID and mode for the query, and those same
            // objects are updated and returned.
            List<ButtonInfo> dButtons = LoadDefaultButtons();
            foreach (ButtonInfo dButton in dButtons)
            {
                int ret = -1;
                int keyFlag = 0;
                int keyCode = 0;
                int keyModifier = 0;
                bool keyLock = false;
                // The native call writes the key name into this 255-character buffer.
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
                    // An exception from the native call, for example when the library cannot be
                    // loaded, drops only this button and the loop goes on.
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
            // Nothing is written for a null or empty list, and 0 is returned.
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
                // Buttons that UpdateToSystemInfo rejects are not sent to the device.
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
                    // The library's result is ignored here, and setting is increased whenever the
                    // call itself does not throw.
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
                // The current mode 1 setting is saved into the portrait field first, then switched
                // on if it was off.
                int error = GetGSensorRotateMode(ref m_bGSensorRotatePortraitMode, 1);

                if (error == 0 && m_bGSensorRotatePortraitMode == false)
                {
                    SetGSensorRotateMode(true, 1);
                }

                // The mode 2 setting is saved into the landscape field and switched off if it was
                // on. Afterwards only portrait rotation stays active.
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
                // This restores the two saved settings. A native exception is caught and ignored,
                // so nothing changes when the library is unavailable.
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
            // Count tallies the SetKeypadMode calls that returned without throwing, not the ones
            // the library reported as successful.
            int count = 0; 
            int key;
            int mode;
            foreach (ButtonOEMCodeInfo buttonOEMCode in buttonOEMCodes)
            {
                key = buttonOEMCode.Key;
                mode = buttonOEMCode.Mode;
                try
                {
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

            // The blue key is always read, and the orange key is added only when m_KeypadType is
            // Key30 or Key38. The field is read directly rather than through GetKeypadType, so
            // while it is still None the list holds the blue key alone.
            list.Add(ReadButtonOEMCodes(EButtonOEMCodeInfoKey.BlueKey));
            switch (m_KeypadType)
            {
                case EKeypadType.Key30:
                case EKeypadType.Key38:
                    list.Add(ReadButtonOEMCodes(EButtonOEMCodeInfoKey.OrangeKey));
                    break;
                default: 
                    break;
            }
            return list;
        }

        private ButtonOEMCodeInfo ReadButtonOEMCodes(EButtonOEMCodeInfoKey buttonOEMCodeInfoKey)
        {
            int key = (int)buttonOEMCodeInfoKey;
            // The default mode 1 is stored up front and kept when GetKeypadMode throws.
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
