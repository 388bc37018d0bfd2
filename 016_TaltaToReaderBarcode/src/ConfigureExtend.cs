/*
 * Holds imager user preferences in one UserPreferencesParameters block that ReadValue (code 114)
 * and WriteValue (code 119) pass by reference to the CE or Windows Mobile native
 * UserPreferences_Extend call, chosen by platform id. mStatus[0] becomes NotSupport when the
 * module is not listed, the call returns 1 or it throws, and nothing here sets it back. After
 * that, IlluminationPowerLevel reads -1 and AdaptiveScanning reads NotSupport, and both ignore
 * writes.
 */
using System;
using TaltaTo.Mobile.Utility;

namespace TaltaTo.Reader.Barcode
{
	/// <summary>
	/// Configure Extend
	/// </summary>
	public class ConfigureExtend
	{
		private Platform.PlatformID id;
		private UserPreferencesParameters param = new UserPreferencesParameters();
		private ReaderModule mModule = ReaderModule.MotoSE955;
		private Enable_State[] mStatus;
		private string _logFile;

		public int IlluminationPowerLevel
		{
			get
			{
				if (mStatus[0] == Enable_State.NotSupport)
					return -1;
				return param.iIlluminationPowerLevel;
			}
			set
			{
				if (mStatus[0] == Enable_State.NotSupport)
					return;
				param.iIlluminationPowerLevel = value;
			}
		}

		public int DecodeMode
		{
			get
			{
				return param.iPredefinedImagerSettings;
			}
			set
			{
				param.iPredefinedImagerSettings = value;
			}
		}

		public int SearchArea
		{
			get
			{
				return param.iInitial1DSearchArea;
			}
			set
			{
				param.iInitial1DSearchArea = value;
			}
		}

		public Enable_State AdaptiveScanning
		{
			get
			{
				if (mStatus[0] == Enable_State.NotSupport)
					return Enable_State.NotSupport;

				// The native flag is inverted: 0 reads as TRUE and 1 as FLASE.
				if (param.iAdaptiveScanning == 0)
					return Enable_State.TRUE;
				return Enable_State.FLASE;
			}
			set
			{
				Enable_State set = value;
				switch (set)
				{
					// Values other than TRUE and FLASE, such as NotSupport, leave param unchanged.
					default:
						break;
					case Enable_State.FLASE:
						param.iAdaptiveScanning = 1;
						break;
					case Enable_State.TRUE:
						param.iAdaptiveScanning = 0;
						break;
				}
			}
		}


		/// <summary>
		/// Configure Extend
		/// </summary>
		public ConfigureExtend(ReaderManager manager)
		{
			id = Platform.GetID();
			mModule = manager.getDeviceModule;
			mStatus = new Enable_State[2];

			// These header fields are set once here and go with the same param into every later
			// native call.
			param.iVersion = 3;
			param.iSize = 24;
		}

		/// <summary>
		/// IOControl.
		/// </summary>
		/// <param name="io"> 114 or 119</param>
		/// <returns>S_OK or Err_NotSupport </returns>
		private ClResult IOControl(int io)
		{
			// The field default MotoSE955 is not in this list, so an unlisted module returns
			// Err_NotSupport before any native call.
			switch (mModule)
			{
				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE965:
				case ReaderModule.MotoSE4507:
				case ReaderModule.IntermecEX25:
				case ReaderModule.MotoSR4750:
				case ReaderModule.MotoMR4750:
					break;
				default:
					mStatus[0] = Enable_State.NotSupport;
					Logger.WriteToLogFile(_logFile, String.Format("[UserPreferences_Extend] 0x{0:X} Err_NotSupport", io));
					return ClResult.Err_NotSupport;
			}

			int result = 0;

			if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
			{
				try
				{
					result = CEReader.UserPreferences_Extend(io, ref param);
					Logger.WriteToLogFile(_logFile, String.Format("[UserPreferences_Extend] 0x{0:X} result={1}", io, result));
					// Only a return of 1 marks the feature unsupported; other nonzero results are
					// logged but not recorded.
					if (result == 1)
						mStatus[0] = Enable_State.NotSupport;
				}
				catch
				{
					mStatus[0] = Enable_State.NotSupport;
				}
			}
			else if (id == Platform.PlatformID.PID_WM_6_1 || id == Platform.PlatformID.PID_WM_6_5)
			{
				try
				{
					result = MobileReader.UserPreferences_Extend(io, ref param);
					Logger.WriteToLogFile(_logFile, String.Format("[UserPreferences_Extend] 0x{0:X} result={1}", io, result));
					if (result == 1)
						mStatus[0] = Enable_State.NotSupport;
				}
				catch
				{
					mStatus[0] = Enable_State.NotSupport;
				}
			}
			// Once the module check passes, the result is S_OK even if the call returned 1, threw,
			// or the platform matched neither branch.
			return ClResult.S_OK;
		}

		/// <summary>
		/// Read Extended Parameter
		/// </summary>
		/// <returns>ClResult</returns>
		public ClResult ReadValue()
		{
			return IOControl(114);
		}

		/// <summary>
		/// Write Extended Parameter
		/// </summary>
		/// <returns>ClResult</returns>
		public ClResult WriteValue()
		{
			return IOControl(119);
		}

	}
}
