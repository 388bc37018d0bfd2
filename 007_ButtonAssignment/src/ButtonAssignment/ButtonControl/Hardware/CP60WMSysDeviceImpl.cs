/*
 * Binds the button and keypad functions of SystemMobile.dll and the G-sensor rotate functions of
 * SystemCE.dll behind the CP60InfoPCImpl overrides. Button reading walks the base class's default
 * list and queries each button by KeyCID and KeyMode. It keeps only those answered with status 0
 * and copies the device values into them. Writing passes each button through
 * ButtonInfoHelper.UpdateToSystemInfo and sends the accepted ones to the device. The keypad layout
 * is cached in the inherited m_KeypadType. The rotate state saved by StopGSensorRotate is what
 * ResetGSensorRotate restores, so the two must be called in that order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using ButtonAssignment.ButtonControl.Default;
using ButtonAssignment.ButtonControl.Hardware;
using ButtonAssignment.Setting;
using Helper.Platform;

namespace ButtonAssignment.ButtonControl.Hardware
{
    /// <summary>
    /// API Reference Manual - Win CE 5x Devices 2008EN_01.pdf
    /// 
    /// </summary>
    public class CP60WMSysDeviceImpl : CP60InfoPCImpl
    {
        #region DllImports

        //0 successful.
        //7104 invalid key code.
        //2 key mode out of range.
        //1 key CID out of range.
        [DllImport("SystemMobile.dll")]
        private static extern Int32 SetButtonSettings(Int32 keyCID, Int32 keyMode, Int32 keyFlag, Int32 keyCode, Int32 keyModifier, Boolean keyLock, string keyExt);

        //0 successful.
        //7104 invalid key code.
        //2 key mode out of range.
        //1 key CID out of range.
        [DllImport("SystemMobile.dll", CharSet = CharSet.Unicode)]
        private static extern Int32 GetButtonSettings(Int32 keyCID, Int32 keyMode, ref Int32 keyFlag, ref Int32 keyCode, ref Int32 keyModifier, ref Boolean keyLock, StringBuilder keyExt);

        //0 Success.
        //18 No Data.
        //87 Parameter mismatch.
        [DllImport("SystemMobile.dll")]
        private static extern Int32 GetKeypadType(ref Int32 keypadlayout);
        
        /// <summary>
        /// These two imports load from SystemCE.dll; the button and keypad imports above load from
        /// SystemMobile.dll.
        /// </summary>
        [DllImport("SystemCE.dll")]
        public static extern Int32 SetGSensorRotateMode(bool state, int mode);

        [DllImport("SystemCE.dll")]
        public static extern Int32 GetGSensorRotateMode(ref bool state, int mode);
        #endregion

        /// <summary>
        /// Saved by StopGSensorRotate and restored by ResetGSensorRotate; the initial true values
        /// are what Reset writes if Stop was never called.
        /// </summary>
        private bool m_bGSensorRotatePortraitMode = true;
        private bool m_bGSensorRotateLandscapeMode = true;

        public CP60WMSysDeviceImpl(ETalvavelProductID talvavelProductID)
            : base(talvavelProductID)
        {
           
        }


        #region IDevice Members
        /// <summary>
        /// A cached layout other than None is returned at once. None also marks "not read yet", so
        /// a nonzero status, or a layout other than 0 or 2, leaves None and the native call runs
        /// again next time.
        /// </summary>
        public override EKeypadType GetKeypadType() 
        {
            if(m_KeypadType != EKeypadType.None)
            {
                return m_KeypadType;
            }

            Int32 keypadlayout = 0;
            Int32 nRes = GetKeypadType(ref keypadlayout);
            if (nRes != 0)
            {
                m_KeypadType = EKeypadType.None;
            }
            else if (keypadlayout == 0)
            {
                m_KeypadType = EKeypadType.Numeric;
            }
            else if (keypadlayout == 2)
            {
                m_KeypadType = EKeypadType.QWERTY;
            }

            return m_KeypadType;
        }

        /// <summary>
        /// Returns null when LoadDefaultButtons does; otherwise it returns the default ButtonInfo
        /// objects the device answered with status 0, each overwritten in place with the device
        /// values.
        /// </summary>
        public override List<ButtonInfo> ReadButtonsFromDevice()
        {
            List<ButtonInfo> listResult = new List<ButtonInfo>();
            List<ButtonInfo> listLoadDefaultButtons = LoadDefaultButtons();
            if (listLoadDefaultButtons == null)
            {
                return null;
            }
            Int32 ret;
            Int32 keyFlag;
            Int32 keyCode;
            Int32 keyModifier;
            Boolean keyLock;
            StringBuilder sbKeyExt;
            foreach (ButtonInfo buttonInfo in listLoadDefaultButtons)
            {
                // Clearing the outputs per iteration keeps one button's values from leaking into
                // the next.
                ret = -1;
                keyFlag = 0;
                keyCode = 0;
                keyModifier = 0;
                keyLock = false;
                // 255-character Unicode buffer that GetButtonSettings fills with the key extension
                // text.
                sbKeyExt = new StringBuilder(255);

                try
                {
                    ret = GetButtonSettings(buttonInfo.KeyCID, buttonInfo.KeyMode, ref keyFlag, ref keyCode, ref keyModifier, ref keyLock, sbKeyExt);
                }
                catch (Exception)
                {
                    // If the native call throws, for instance when the library cannot be loaded,
                    // this button is left out of the result.
                    continue;
                }
                if (ret == 0)
                {
                    buttonInfo.KeyFlag = keyFlag;
                    buttonInfo.KeyCode = keyCode;
                    buttonInfo.KeyModifier = keyModifier;
                    buttonInfo.KeyLock = keyLock;
                    buttonInfo.KeyExt = sbKeyExt.ToString();

                    // Applied only after the raw device fields are copied, so it works on the
                    // freshly read values.
                    UpdateFromSystemInfo(buttonInfo);

                    listResult.Add(buttonInfo);
                }
            }

            return listResult;
        }
        /// <summary>
        /// Returns -1 plus one for each SetButtonSettings call that completed without an exception,
        /// regardless of its status code. For example, two written buttons give 1; a null or empty
        /// list gives 0.
        /// </summary>
        public override Int32 WriteButtons2Device(List<ButtonInfo> list)
        {//0 successful.
            //7104 invalid key code.
            //2 key mode out of range.
            //1 key CID out of range.
            if (list == null)
            {
                return 0;
            }

            if (list.Count == 0)
            {
                return 0;
            }
            Int32 ret = -1;
            Boolean updated;
            Int32 keyCID;
            Int32 keyMode;
            Int32 keyFlag;
            Int32 keyCode;
            Int32 keyModifier;
            Boolean keyLock;
            String keyExt;
            foreach (ButtonInfo buttonInfo in list)
            {
                // Only buttons the helper marks as updated reach the device.
                updated = ButtonControl.Helper.ButtonInfoHelper.UpdateToSystemInfo(buttonInfo);
                if (updated)
                {
                    keyCID = buttonInfo.KeyCID;
                    keyMode = buttonInfo.KeyMode;
                    keyFlag = buttonInfo.KeyFlag;
                    keyCode = buttonInfo.KeyCode;
                    keyModifier = buttonInfo.KeyModifier;
                    keyLock = buttonInfo.KeyLock;
                    keyExt = buttonInfo.KeyExt;

                    try
                    {
                        SetButtonSettings(keyCID, keyMode, keyFlag, keyCode, keyModifier, keyLock, keyExt);
                        ret++;
                    }
                    catch (Exception)
                    {
                        // A throwing call is not counted and the loop carries on with the next
                        // button.
                        continue;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Turns mode 1 on and mode 2 off, reading each mode's current state into its field first
        /// so ResetGSensorRotate can put it back. A set happens only when the read returned 0 and
        /// the state differs from the target. Exceptions are swallowed and skip whatever steps
        /// remain.
        /// </summary>
        public override void StopGSensorRotate()
        {//mode: 0 Display object Location on CW, Scan function status CW 
            //1 Display object Location on PA, Scan function status PA 
            //2 Display object Location on LSR, Scan function status LSR 

            try
            {
                // The ref argument writes the device's current mode-1 state directly into the
                // saved field.
                int ret = GetGSensorRotateMode(ref m_bGSensorRotatePortraitMode, 1);
                if (ret == 0 && m_bGSensorRotatePortraitMode == false)
                {
                    SetGSensorRotateMode(true, 1);
                }

                ret = GetGSensorRotateMode(ref m_bGSensorRotateLandscapeMode, 2);
                if (ret == 0 && m_bGSensorRotateLandscapeMode == true)
                {
                    SetGSensorRotateMode(false, 2);
                }
            }
            catch
            {
            }
 
        }
        /// <summary>
        /// Restores both modes from the fields saved by StopGSensorRotate; return codes are not
        /// checked and exceptions are swallowed.
        /// </summary>
        public override void ResetGSensorRotate()
        {//mode: 0 Display object Location on CW, Scan function status CW 
            //1 Display object Location on PA, Scan function status PA 
            //2 Display object Location on LSR, Scan function status LSR 

            try
            {
                SetGSensorRotateMode(m_bGSensorRotatePortraitMode, 1);

                SetGSensorRotateMode(m_bGSensorRotateLandscapeMode, 2);

            }
            catch
            {
            }

        }
        #endregion
    }
}
