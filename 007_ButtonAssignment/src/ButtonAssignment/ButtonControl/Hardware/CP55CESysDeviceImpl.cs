/*
 * Drives button settings and screen-rotation control through the native SystemCE.dll.
 * GetKeypadType caches the keypad layout in the inherited m_KeypadType. ReadButtonsFromDevice
 * fills the default button list with the device's values, and WriteButtons2Device sends a list
 * back one button at a time. StopGSensorRotate saves the current portrait and landscape rotation
 * flags into two fields before forcing portrait on and landscape off. ResetGSensorRotate writes
 * those saved flags back, so it is meant to run after StopGSensorRotate.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using ButtonAssignment.Setting;
using ButtonAssignment.ButtonControl.Default;
using Helper.Platform;

namespace ButtonAssignment.ButtonControl.Hardware
{
    public class CP55CESysDeviceImpl : CP55InfoPCImpl
    {
        [DllImport("SystemCE.dll", EntryPoint = "SetButtonSettings")]
        private static extern int SetButtonSettings(int keyCID, int keyMode, int keyFlag,
            int keyCode, int keyModifier, bool keyLock, string keyExt);

        /// <summary>
        /// The class treats a return of 0 as success; the results come back through the ref
        /// parameters and the caller-sized keyExt buffer.
        /// </summary>
        [DllImport("SystemCE.dll", CharSet = CharSet.Unicode, EntryPoint = "GetButtonSettings")]
        private static extern int GetButtonSettings(
            int keyCID,
            int keyMode,
            ref int keyFlag,
            ref int keyCode,
            ref int keyModifier,
            ref bool keyLock,
            StringBuilder keyExt);

        [DllImport("SystemCE.dll", EntryPoint = "GetKeypadType")]
        private static extern int GetKeypadType(ref int keypadlayout);

        [DllImport("SystemCE.dll", EntryPoint = "SetGSensorRotateMode")]
        public static extern int SetGSensorRotateMode(bool state, int mode);

        [DllImport("SystemCE.dll", EntryPoint = "GetGSensorRotateMode")]
        public static extern int GetGSensorRotateMode(ref bool state, int mode);

        /// <summary>
        /// Both fields start true, so ResetGSensorRotate called without a prior StopGSensorRotate
        /// turns both modes on; mode 1 is portrait and mode 2 landscape.
        /// </summary>
        private bool m_bGSensorRotatePortraitMode = true; 
        private bool m_bGSensorRotateLandscapeMode = true;

        public CP55CESysDeviceImpl(ETalvavelProductID talvavelProductID)
            : base(talvavelProductID)
        {

        }
		/// <summary>
		/// Returns the cached layout unless it is still None, so a failed or unrecognised query is
		/// retried on the next call. A native result of 0 maps to Numeric and 2 to QWERTY; any
		/// other value, such as 1, leaves the layout at None.
		/// </summary>
		public override EKeypadType GetKeypadType()
		{
			if (m_KeypadType != EKeypadType.None)
			{
				return m_KeypadType;
			}

			int result = 0;
			int returnValue = GetKeypadType(ref result);
			if (returnValue != 0)
			{
				m_KeypadType = EKeypadType.None;
			}
			else
			{
				if (result == 0)
				{
					m_KeypadType = EKeypadType.Numeric;
				}
				else if (result == 2)
				{
					m_KeypadType = EKeypadType.QWERTY;
				}
			}

			return m_KeypadType;
		}
		/// <summary>
		/// LoadDefaultButtons supplies each button's KeyCID and KeyMode, which key the native
		/// query. The same ButtonInfo objects are filled in and returned. A button whose query
		/// throws or returns nonzero is dropped, so the result can be shorter than the defaults or
		/// empty.
		/// </summary>
		public override List<ButtonInfo> ReadButtonsFromDevice()
		{
			List<ButtonInfo> result = new List<ButtonInfo>();
			List<ButtonInfo> list = LoadDefaultButtons();
			int returnValue;
			int keyFlag, keyCode, keyModifier;
			bool keyLock;
			StringBuilder keyExt;

			foreach (ButtonInfo info in list)
			{
				returnValue = -1;
				keyFlag = 0;
				keyCode = 0;
				keyModifier = 0;
				keyLock = false;
				keyExt = new StringBuilder(255);
				try
				{
					returnValue = GetButtonSettings(info.KeyCID, info.KeyMode, ref keyFlag, ref keyCode,
						ref keyModifier, ref keyLock, keyExt);
				}
				catch (Exception)
				{
					continue;
				}
				if (returnValue == 0)
				{
					info.KeyFlag = keyFlag;
					info.KeyCode = keyCode;
					info.KeyModifier = keyModifier;
					info.KeyLock = keyLock;
					info.KeyExt = keyExt.ToString();
					UpdateFromSystemInfo(info);
					result.Add(info);
				}
			}
			return result;
		}
		/// <summary>
		/// Returns 0 for a null or empty list. Otherwise the counter starts at -1 and rises once
		/// for each SetButtonSettings call that does not throw, so three written buttons give 2,
		/// and a list where every button is skipped gives -1.
		/// </summary>
		public override int WriteButtons2Device(List<ButtonInfo> list)
		{
			if (list == null)
			{
				return 0;
			}
			if (list.Count == 0)
			{
				return 0;
			}

			int result = -1;
			bool isOK;
			int keyCID, keyMode, keyFlag, keyCode, keyModifier;
			bool keyLock;
			string keyExt;

			foreach (ButtonInfo item in list)
			{
                // Buttons for which UpdateToSystemInfo returns false are neither written nor
                // counted.
                isOK = Helper.ButtonInfoHelper.UpdateToSystemInfo(item);
				if (isOK)
				{
					keyCID = item.KeyCID;
					keyMode = item.KeyMode;
					keyFlag = item.KeyFlag;
					keyCode = item.KeyCode;
					keyModifier = item.KeyModifier;
					keyLock = item.KeyLock;
					keyExt = item.KeyExt;	
					try
					{
						SetButtonSettings(keyCID, keyMode, keyFlag, keyCode, keyModifier, keyLock,
							keyExt);
						result++;
					}
					catch (Exception)
					{
						continue;
					}
				}
			}
			return result;
		}

        /// <summary>
        /// The ref arguments store the current flags in the fields before anything changes, so they
        /// can be restored later. Portrait is switched on only if it was off, and landscape
        /// switched off only if it was on. Any exception, such as a missing DLL, is swallowed and
        /// skips the remaining steps.
        /// </summary>
        public override void StopGSensorRotate()
        {
            try
            {
                int iResult = GetGSensorRotateMode(ref m_bGSensorRotatePortraitMode, 1);
                if (iResult == 0 && m_bGSensorRotatePortraitMode == false)
                {
                    SetGSensorRotateMode(true, 1);//manual mode to portrait
                }

                iResult = GetGSensorRotateMode(ref m_bGSensorRotateLandscapeMode, 2);
                if (iResult == 0 && m_bGSensorRotateLandscapeMode == true)
                {
                    SetGSensorRotateMode(false, 2);//manual mode to landscape
                }
            }
            catch
            {
            }
        }

        public override void ResetGSensorRotate()
        {
            //change back to standard g-sensor
            try
            {
                SetGSensorRotateMode(m_bGSensorRotatePortraitMode, 1);
                SetGSensorRotateMode(m_bGSensorRotateLandscapeMode, 2);
            }
            catch
            {
            }
        }
    }
}
