/*
 * Holds the Codabar decoding settings for one reader and moves them to or from the device in a
 * single native call. ReadValue and WriteValue both go through IOControl. IOControl picks the 1D
 * or 2D entry point from the reader module and the CE or Windows Mobile binding from the platform
 * id, and passes all five backing fields by reference. Properties only edit those fields, so
 * changes reach the device on the next WriteValue. Calling ReadValue first keeps untouched
 * settings at their device values.
 */
using System;
using TaltaTo.Mobile.Utility;
#pragma warning disable 1591

namespace TaltaTo.Reader.Barcode
{
	/// <summary>
	/// CodaBar Settings - CodaBar.cs
	/// </summary>
	public class CodaBar : Symbology
	{
		#region auto property
		/// <summary>
		/// Max
		/// </summary>
		public const int MaxValue = 55;
		/// <summary>
		/// Min
		/// </summary>
		public const int MinValue = 0;
		
		/// <summary>
		/// Raw device value: 0 and 1 map to FLASE and TRUE in Enable, and any other value read back
		/// from the device shows as NotSupport.
		/// </summary>
		private int _enable;
		private int _length1;
		private int _length2;
		private int _clsiEditing;
		private int _notisEditing;

		/// <summary>
		/// Length1
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException"/>
		public int Length1
		{
			get { return _length1; }
			set
			{
				// Both lengths share the 0 to 55 range; for example, 56 or -1 throws and the
				// stored value stays unchanged.
				if ((value < MinValue) || (value > MaxValue))
				{
					throw new ArgumentOutOfRangeException();
				}
				_length1 = value;
			}
		}
		/// <summary>
		/// Length2
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException"/>
		public int Length2
		{
			get { return _length2; }
			set
			{
				if ((value < MinValue) || (value > MaxValue))
				{
					throw new ArgumentOutOfRangeException();
				}
				_length2 = value;
			}
		}
		/// <summary>
		/// enable
		/// </summary>
		public Enable_State Enable
		{
			get
			{
				switch (_enable)
				{
					case 0x00:
						return Enable_State.FLASE;
					case 0x01:
						return Enable_State.TRUE;
					default:
						break;
				}
				return Enable_State.NotSupport;
			}
			set
			{
				// Assigning NotSupport, or any other state, leaves _enable as it was, so only 0 or
				// 1 can be stored here.
				switch (value)
				{
					case Enable_State.FLASE:
						_enable = 0x00;
						break;
					case Enable_State.TRUE:
						_enable = 0x01;
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// CLSIEditting
		/// </summary>
		public bool CLSIEditing
		{
			// Any nonzero raw value reads as true, and the setter stores only 0 or 1.
			get { return (_clsiEditing == 0) ? false : true; }
			set { _clsiEditing = value ? 1 : 0; }
		}
		/// <summary>
		/// NOTISEditing
		/// </summary>
		public int NOTISEditing
		{
			get { return _notisEditing; }
			set
			{
				_notisEditing = value;
			}
		}
		#endregion

		/// <summary>
		/// Class Creater
		/// </summary>
		/// <param name="manager"></param>
		public CodaBar(ReaderManager manager)
		{
			// The platform id and reader module are captured once, into fields this class
			// inherits; IOControl branches on these stored copies on every call.
			id = Platform.GetID();
			mModule = manager.getDeviceModule;
		}

		/// <summary>
		/// 値の読み込み
		/// </summary>
		/// <returns>処理結果</returns>
		public override ClResult ReadValue()
		{
			return IOControl(TagValue.IOCTL_READ);
		}

		/// <summary>
		///  値を書き込む
		/// </summary>
		/// <returns>処理結果</returns>
		public override ClResult WriteValue()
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

			// Modules in the first group use the 1D entry point and those in the second group the
			// 2D one. Any other module logs and returns Err_NotSupport without touching the
			// fields.
			switch (mModule)
			{
				case ReaderModule.MotoSE955:
				case ReaderModule.MotoSE965:
				case ReaderModule.MotoSE1524:
				case ReaderModule.TalvaVelSM1:
				case ReaderModule.MotoSE965_I:
				case ReaderModule.MotoSE965_E:
					// If the platform id is none of the listed CE or Windows Mobile versions, no
					// native call runs and ret stays 0, which is reported as S_OK.
					if ((id == Platform.PlatformID.PID_CE_5) ||
					    (id == Platform.PlatformID.PID_CE_6) ||
					    (id == Platform.PlatformID.PID_CE_7))
					{
						ret = CEReader.Codabar_1D_SE955(io, ref _enable, ref _length1, ref _length2, ref _clsiEditing, ref _notisEditing);
						Logger.WriteToLogFile(_logFile, String.Format("[Codabar_1D_SE955] 0x{0:X} result={1}", io, ret));
					}
					else if ((id == Platform.PlatformID.PID_WM_6_1) ||
					         (id == Platform.PlatformID.PID_WM_6_5))
					{
						ret = MobileReader.Codabar_1D_SE955(io, ref _enable, ref _length1, ref _length2, ref _clsiEditing, ref _notisEditing);
						Logger.WriteToLogFile(_logFile, String.Format("[Codabar_1D_SE955] 0x{0:X} result={1}", io, ret));
					}
					break;
				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.IntermecEX25:
				case ReaderModule.MotoSR4750:
				case ReaderModule.MotoMR4750:
					if ((id == Platform.PlatformID.PID_CE_5) ||
						(id == Platform.PlatformID.PID_CE_6) ||
						(id == Platform.PlatformID.PID_CE_7))
					{
						ret = CEReader.Codabar_2D_SE4500(io, ref _enable, ref _length1, ref _length2, ref _clsiEditing, ref _notisEditing);
						Logger.WriteToLogFile(_logFile, String.Format("[Codabar_2D_SE4500] 0x{0:X} result={1}", io, ret));
					}
					else if ((id == Platform.PlatformID.PID_WM_6_1) ||
						(id == Platform.PlatformID.PID_WM_6_5))
					{
						ret = MobileReader.Codabar_2D_SE4500(io, ref _enable, ref _length1, ref _length2, ref _clsiEditing, ref _notisEditing);
						Logger.WriteToLogFile(_logFile, String.Format("[Codabar_2D_SE4500] 0x{0:X} result={1}", io, ret));
					}
					break;
				default:
					Logger.WriteToLogFile(_logFile, String.Format("[Codabar] 0x{0:X} Err_NotSupport", io));
					return ClResult.Err_NotSupport;
			}
			// The native calls return 0 on success; any other code becomes S_ERR, and the raw
			// value appears only in the log.
			if (ret == 0)
			{
				return ClResult.S_OK;
			}
			return ClResult.S_ERR;
		}
	}
}
