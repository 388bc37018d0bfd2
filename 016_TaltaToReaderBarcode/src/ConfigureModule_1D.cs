/*
 * Holds the 1D scan-engine preferences (laser time, scan angle, same-symbol timeout, redundancy,
 * trigger mode, aim mode and quiet zone) and reads or writes them through native calls chosen by
 * reader module and platform. ReadValue and WriteValue both go through IOControl. For supported
 * modules, IOControl first runs the user-preferences call, then the aim-mode call for some
 * modules, and the quiet-zone call for MotoSE965 alone. The optional calls run inside try blocks,
 * and a throw sets their field to -1. Properties only change fields, so a write sends what the
 * last read or assignment left there.
 */
using System;
using TaltaTo.Mobile.Utility;
#pragma warning disable 1591

namespace TaltaTo.Reader.Barcode
{
	/// <summary>
	/// 1次元読み取り設定 - ConfigureModule_1D.cs
	/// </summary>
	public class ConfigureModule_1D
	{
		#region auto property

		/// <summary>
		/// Reads the Low Contrast Barcodes - Narrow
		/// </summary>
		public const int Narrow = 5;
		/// <summary>
		/// Reads the Low Contrast Barcodes - Wide
		/// </summary>
		public const int Wide = 6;
		/// <summary>
		/// Reads the Low Contrast Barcodes - Medium
		/// </summary>
		public const int Medium = 7;

		/// <summary>
		/// Redundancy Levels
		/// </summary>
		public const int RedundancyLevel1 = 1;
		/// <summary>
		/// Redundancy Levels
		/// </summary>
		public const int RedundancyLevel2 = 2;
		/// <summary>
		/// Redundancy Levels
		/// </summary>
		public const int RedundancyLevel3 = 3;
		/// <summary>
		/// Redundancy Levels
		/// </summary>
		public const int RedundancyLevel4 = 4;

		/// <summary>
		/// Trigger Mode
		/// </summary>
		public const int ContinuousMode = 4;

		/// <summary>
		/// AimMode
		/// </summary>
		public const int LaserMode =  8;


		/// <summary>
		/// These fields are passed by reference to the native calls, so a read overwrites them and
		/// a write sends their current values; all of them start at 0 until the first read.
		/// </summary>
		private int _laserOnTime;
		private int _scanAngle;
		private int _timeoutBetweenSameSymbol;
		private int _redundancyLevels;
		private int _triggerMode;
		private int _aimMode;
		private int _aimTimeout;
		private int _quietzonelevel;
		private Platform.PlatformID id;
		/// <summary>
		/// This default is replaced in the constructor by the manager's module.
		/// </summary>
		private ReaderModule mModule = ReaderModule.MotoSE955;
		/// <summary>
		/// Stays null in the shown code and is handed to every Logger call.
		/// </summary>
		private string _logFile = null;

		/// <summary>
		/// Sustaining laser timer(ms)
		/// </summary>
		public int LaserSustaining
		{
			get { return _laserOnTime; }
			set{_laserOnTime = value;}
		}
		/// <summary>
		/// LowPower Scan Angle
		/// </summary>
		public int ScanAngle
		{
			// The scan angle is exposed only for the five listed modules, and others read -1.
			// TalvaVelSM1 still exchanges _scanAngle in IOControl, but this getter reports -1 for
			// it.
			get
			{
				switch (mModule)
				{
					case ReaderModule.MotoSE955:
					case ReaderModule.MotoSE965:
					case ReaderModule.MotoSE1524:
					case ReaderModule.MotoSE965_I:
					case ReaderModule.MotoSE965_E:
						return _scanAngle;
					default:
						break;
				}
				return -1;
			}
			set
			{
				// For unlisted modules the assignment is dropped without error.
				switch (mModule)
				{
					case ReaderModule.MotoSE955:
					case ReaderModule.MotoSE965:
					case ReaderModule.MotoSE1524:
					case ReaderModule.MotoSE965_I:
					case ReaderModule.MotoSE965_E:
						_scanAngle = value;
						break;
					default:
						break;
				}
			}
		}
		/// <summary>
		/// Time out in which to any same symbols will be considered a new symbol.(ms)
		/// </summary>
		public int Timeout
		{
			get { return _timeoutBetweenSameSymbol; }
			set{_timeoutBetweenSameSymbol = value;}
		}
		/// <summary>
		/// Redundancy level before acceoting the symbol as valid
		/// </summary>
		public int RedundancyLevel
		{
			get
			{
				return _redundancyLevels;

			}
			set{_redundancyLevels = value;}
		}
		/// <summary>
		/// Trigger Mode
		/// </summary>
		public int TriggerMode
		{
			get { return _triggerMode; }
			set { _triggerMode = value; }
		}

		/// <summary>
		/// Aim Mode
		/// </summary>
		public int AimMode
		{
			get
			{
				return _aimMode;
			}
			set
			{
				// Negative values are ignored, so -1 is set only by IOControl when the aim-mode
				// call throws; assigning 0 or more replaces it.
				if (value >= 0)
				{
					_aimMode = value;
				}
			}
		}

		/// <summary>
		/// Aim Mode Timeout
		/// </summary>
		public int AimModeTimeout
		{
			get { return _aimTimeout; }
			set { _aimTimeout = value; }
		}

		/// <summary>
		/// Quiet Zone Level
		/// </summary>
		public int QuietZoneLevel
		{
			get { return _quietzonelevel; }
			set { _quietzonelevel = value; }
		}

		#endregion

		/// <summary>
		/// Captures the platform id and module once; every IOControl call branches on these copies.
		/// </summary>
		public ConfigureModule_1D(ReaderManager manager)
		{
			id = Platform.GetID();
			mModule = manager.getDeviceModule;
		}

		/// <summary>
		/// 値の読み込み
		/// </summary>
		/// <returns>処理結果</returns>
		public ClResult ReadValue()
		{
			return IOControl(TagValue.IOCTL_READ);
		}

		/// <summary>
		/// 値を書き込む
		/// </summary>
		/// <returns>処理結果</returns>
		public ClResult WriteValue()
		{
			return IOControl(TagValue.IOCTL_WRITE);
		}

		/// <summary>
		/// 読み込みデータ処理
		/// </summary>
		/// <param name="io">value</param>
		/// <returns>処理結果</returns>
		private ClResult IOControl(int io)
		{
			int ret = 0;
			int baseRet = 0;
			// ledoff and trgoff are locals: on a write they send 0, and whatever a read returns in
			// them is dropped when the method ends.
			int ledoff = 0;
			int trgoff = 0;

			switch (mModule)
			{
				case ReaderModule.MotoSE965:
					// If the platform id is neither CE nor Windows Mobile, ret and baseRet both
					// stay 0, so the method returns S_OK without any device call.
					if ((id == Platform.PlatformID.PID_CE_5) ||
					    (id == Platform.PlatformID.PID_CE_6) ||
					    (id == Platform.PlatformID.PID_CE_7))
					{
						ret = CEReader.UserPreferences_1D_SE955(io,
						                                        ref _laserOnTime,
						                                        ref _scanAngle,
						                                        ref _timeoutBetweenSameSymbol,
						                                        ref _redundancyLevels,
						                                        ref ledoff,
						                                        ref trgoff,
						                                        ref _triggerMode);
						Logger.WriteToLogFile(_logFile, String.Format("[UserPreferences_1D_SE955] 0x{0:X} result={1}", io, ret));
						// The preferences result is saved before ret is reused, so a failed
						// preferences call still makes the method return S_ERR even when the
						// aim-mode call succeeds.
						baseRet = ret;

						try
						{
							ret = CEReader.AimMode_1D(io, ref _aimMode, ref _aimTimeout);
							Logger.WriteToLogFile(_logFile, String.Format("[AimMode_1D] 0x{0:X} result={1}", io, ret));
						}
						catch
						{
							// If the aim-mode call throws, ret keeps the preferences result, and
							// -1 marks aim mode as unavailable for this read or write.
							_aimMode = -1;
						}

						try
						{
							// Quiet Zone Limit
							ret = CEReader.QuietZone(io, 10000, ref _quietzonelevel);
							// ret is replaced by each later call; the base preferences result is
							// kept in baseRet.
							Logger.WriteToLogFile(_logFile, String.Format("[QuietZone] 0x{0:X} result={1}", io, ret));
						}
						catch
						{
							// A throwing quiet-zone call leaves ret at the aim-mode result, or at
							// the preferences result if that call threw too, and sets the level to
							// -1.
							_quietzonelevel = -1;
						}
					}
					else if ((id == Platform.PlatformID.PID_WM_6_1) ||
					         (id == Platform.PlatformID.PID_WM_6_5))
					{
						ret = MobileReader.UserPreferences_1D_SE955(io,
						                                            ref _laserOnTime,
						                                            ref _scanAngle,
						                                            ref _timeoutBetweenSameSymbol,
						                                            ref _redundancyLevels,
						                                            ref ledoff,
						                                            ref trgoff,
						                                            ref _triggerMode);
						Logger.WriteToLogFile(_logFile, String.Format("[UserPreferences_1D_SE955] 0x{0:X} result={1}", io, ret));
						baseRet = ret;

						try
						{
							ret = MobileReader.AimMode_1D(io, ref _aimMode, ref _aimTimeout);
							Logger.WriteToLogFile(_logFile, String.Format("[AimMode_1D] 0x{0:X} result={1}", io, ret));
						}
						catch
						{
							_aimMode = -1;
						}

						try
						{
							// Quiet Zone Limit
							ret = MobileReader.QuietZone(io, 10000, ref _quietzonelevel);
							Logger.WriteToLogFile(_logFile, String.Format("[QuietZone] 0x{0:X} result={1}", io, ret));
						}
						catch
						{
							_quietzonelevel = -1;
						}
					}
					break;
				// These modules skip the quiet-zone call, so _quietzonelevel keeps whatever value
				// it last had.
				case ReaderModule.MotoSE1524:
				case ReaderModule.MotoSE965_I:
				case ReaderModule.MotoSE965_E:
					if ((id == Platform.PlatformID.PID_CE_5) ||
						(id == Platform.PlatformID.PID_CE_6) ||
						(id == Platform.PlatformID.PID_CE_7))
					{
						ret = CEReader.UserPreferences_1D_SE955(io,
						                                        ref _laserOnTime,
						                                        ref _scanAngle,
						                                        ref _timeoutBetweenSameSymbol,
						                                        ref _redundancyLevels,
						                                        ref ledoff,
						                                        ref trgoff,
						                                        ref _triggerMode);
						Logger.WriteToLogFile(_logFile, String.Format("[UserPreferences_1D_SE955] 0x{0:X} result={1}", io, ret));
						baseRet = ret;

						try
						{
							ret = CEReader.AimMode_1D(io, ref _aimMode, ref _aimTimeout);
							Logger.WriteToLogFile(_logFile, String.Format("[AimMode_1D] 0x{0:X} result={1}", io, ret));
						}
						catch
						{
							_aimMode = -1;
						}
					}
					else if ((id == Platform.PlatformID.PID_WM_6_1) ||
						(id == Platform.PlatformID.PID_WM_6_5))
					{
						ret = MobileReader.UserPreferences_1D_SE955(io,
						                                            ref _laserOnTime,
						                                            ref _scanAngle,
						                                            ref _timeoutBetweenSameSymbol,
						                                            ref _redundancyLevels,
						                                            ref ledoff,
						                                            ref trgoff,
						                                            ref _triggerMode);
						Logger.WriteToLogFile(_logFile, String.Format("[UserPreferences_1D_SE955] 0x{0:X} result={1}", io, ret));
						baseRet = ret;

						try
						{
							ret = MobileReader.AimMode_1D(io, ref _aimMode, ref _aimTimeout);
							Logger.WriteToLogFile(_logFile, String.Format("[AimMode_1D] 0x{0:X} result={1}", io, ret));
						}
						catch
						{
							_aimMode = -1;
						}
					}
					break;
				// Only the preferences call runs here and baseRet stays 0, so the result depends
				// on ret alone. The aim-mode and quiet-zone fields are left as they are.
				case ReaderModule.MotoSE955:
				case ReaderModule.TalvaVelSM1:
					if ((id == Platform.PlatformID.PID_CE_5) ||
						(id == Platform.PlatformID.PID_CE_6) ||
						(id == Platform.PlatformID.PID_CE_7))
					{
						ret = CEReader.UserPreferences_1D_SE955(io,
						                                        ref _laserOnTime,
						                                        ref _scanAngle,
						                                        ref _timeoutBetweenSameSymbol,
						                                        ref _redundancyLevels,
						                                        ref ledoff,
						                                        ref trgoff,
						                                        ref _triggerMode);
						Logger.WriteToLogFile(_logFile, String.Format("[UserPreferences_1D_SE955] 0x{0:X} result={1}", io, ret));
					}
					else if ((id == Platform.PlatformID.PID_WM_6_1) ||
						(id == Platform.PlatformID.PID_WM_6_5))
					{
						ret = MobileReader.UserPreferences_1D_SE955(io,
						                                            ref _laserOnTime,
						                                            ref _scanAngle,
						                                            ref _timeoutBetweenSameSymbol,
						                                            ref _redundancyLevels,
						                                            ref ledoff,
						                                            ref trgoff,
						                                            ref _triggerMode);
						Logger.WriteToLogFile(_logFile, String.Format("[UserPreferences_1D_SE955] 0x{0:X} result={1}", io, ret));
					}
					break;
				default:
					// Any other module returns Err_NotSupport before any native call.
					Logger.WriteToLogFile(_logFile, String.Format("[ConfigureModule_1D] 0x{0:X} Err_NotSupport", io));
					return ClResult.Err_NotSupport;
			}
			// Both the base preferences call and the last call that ran must succeed.
			if (ret == 0 && baseRet == 0)
			{
				return ClResult.S_OK;
			}
			return ClResult.S_ERR;
		}
	}
}
