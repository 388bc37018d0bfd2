/*
 * Handles button settings and rotation control through the native SystemMobile.dll. The keypad
 * layout is looked up once and kept in the inherited m_KeypadType. Reading fills the default
 * button list with the device's values, and writing sends each accepted button in turn.
 * StopGSensorRotate records the current portrait and landscape flags in two fields before fixing
 * them, and ResetGSensorRotate restores those records, so the two are meant to be called as a pair
 * in that order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using ButtonAssignment.Setting;
using ButtonAssignment.ButtonControl.Default;
using Helper.Platform;
using ButtonAssignment.Helper;

namespace ButtonAssignment.ButtonControl.Hardware
{
	public class CP55WMSysDeviceImpl : CP55InfoPCImpl
	{
		[DllImport("SystemMobile.dll", EntryPoint = "SetButtonSettings")]
		private static extern int SetButtonSettings( int keyCID, int keyMode, int keyFlag,
			int keyCode, int keyModifier, bool keyLock, string keyExt );
		[DllImport("SystemMobile.dll", CharSet = CharSet.Unicode, EntryPoint = "GetButtonSettings")]
		private static extern int GetButtonSettings(
			int keyCID,
			int keyMode,
			ref int keyFlag,
			ref	int keyCode,
			ref	int keyModifier,
			 ref bool keyLock,
			 StringBuilder keyExt);
		[DllImport("SystemMobile.dll", EntryPoint = "GetKeypadType")]
		private static extern int GetKeypadType(ref int keypadlayout);

        [DllImport("SystemMobile.dll", EntryPoint = "SetGSensorRotateMode")]
        public static extern int SetGSensorRotateMode(bool state, int mode);

        [DllImport("SystemMobile.dll", EntryPoint = "GetGSensorRotateMode")]
        public static extern int GetGSensorRotateMode(ref bool state, int mode);

        /// <summary>
        /// Defaults are true, so ResetGSensorRotate called before any StopGSensorRotate turns both
        /// modes on.
        /// </summary>
        private bool m_bGSensorRotatePortraitMode = true; 
        private bool m_bGSensorRotateLandscapeMode = true;

		public CP55WMSysDeviceImpl(ETalvavelProductID talvavelProductID)
			: base(talvavelProductID)
		{

		}
		/// <summary>
		/// None doubles as not-yet-known, so the native call repeats until it succeeds with a known
		/// layout. Result 0 gives Numeric, 2 gives QWERTY, and other values leave None.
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
		/// Each default ButtonInfo supplies KeyCID and KeyMode as the query key and is updated in
		/// place with the reply. Buttons whose call throws or answers nonzero are left out, so the
		/// list may be shorter than the defaults.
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
		/// A null or empty list returns 0. Otherwise the count begins at -1 and gains one for each
		/// button sent without an exception, so one sent button returns 0.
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

        public override void StopGSensorRotate()
        {
            try
            {
                // The ref argument stores the current portrait flag in the field for the later
                // restore. Portrait is then turned on if it was off, and landscape turned off if
                // it was on. Exceptions are discarded.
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
