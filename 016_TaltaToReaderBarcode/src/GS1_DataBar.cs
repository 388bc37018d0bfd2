/*
 * Holds the GS1 DataBar settings (the omnidirectional, limited and expanded enables plus the
 * UPC/EAN conversion flag) and transfers them in one native call per read or write. ReadValue and
 * WriteValue pass a read or write code to IOControl. IOControl chooses the 1D or 2D entry point
 * from the reader module and the CE or Windows Mobile binding from the platform id, and hands all
 * four backing fields over by reference. Property setters only change those fields, so edits reach
 * the device on the next WriteValue.
 */
using System;
using TaltaTo.Mobile.Utility;
#pragma warning disable 1591

namespace TaltaTo.Reader.Barcode
{
	/// <summary>
	/// GS1_DataBar Settings - GS1_DataBar.cs
	/// </summary>
	public class GS1_DataBar : Symbology
	{
		public enum GS1_DataBarType
		{
			OMNIDIRECTIONAL, // 0
			LIMITED,		 // 1
			EXPANDED,		 // 2
		}
		#region auto property
		/// <summary>
		/// Raw device values: 0 and 1 map to FLASE and TRUE, and any other value read from the
		/// device appears as NotSupport in the matching property.
		/// </summary>
		private int _enableDataBarOmndirectional;
		private int _enableGS1_DataBarLimited;
		private int _transmitGS1_DataBarExpanded;
		private int _convertToUpcEan;

		/// <summary>
		/// Omndirectional
		/// </summary>
		public Enable_State EnableOmndirectional
		{
			get
			{
				switch (_enableDataBarOmndirectional)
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
				// Assigning NotSupport is ignored and the raw value stays, so the three Enable
				// setters can store only 0 or 1.
				switch (value)
				{
					case Enable_State.FLASE:
						_enableDataBarOmndirectional = 0x00;
						break;
					case Enable_State.TRUE:
						_enableDataBarOmndirectional = 0x01;
						break;
					default:
						break;
				}
			}
		}
		/// <summary>
		/// Limited
		/// </summary>
		public Enable_State EnableLimited
		{
			get
			{
				switch (_enableGS1_DataBarLimited)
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
				switch (value)
				{
					case Enable_State.FLASE:
						_enableGS1_DataBarLimited = 0x00;
						break;
					case Enable_State.TRUE:
						_enableGS1_DataBarLimited = 0x01;
						break;
					default:
						break;
				}
			}
		}
		/// <summary>
		/// Expanded
		/// </summary>
		public Enable_State EnableExpanded
		{
			get
			{
				switch (_transmitGS1_DataBarExpanded)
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
				switch (value)
				{
					case Enable_State.FLASE:
						_transmitGS1_DataBarExpanded = 0x00;
						break;
					case Enable_State.TRUE:
						_transmitGS1_DataBarExpanded = 0x01;
						break;
					default:
						break;
				}
			}
		}
		/// <summary>
		/// UPC/EAN
		/// </summary>
		public bool ConvertUpcEan
		{
			// Any nonzero raw value reads as true, and the setter stores only 0 or 1.
			get { return (_convertToUpcEan == 0) ? false : true; }
			set { _convertToUpcEan = value ? 1 : 0; }
		}
		#endregion

		/// <summary>
		/// Class Creater
		/// </summary>
		/// <param name="manager"></param>
		public GS1_DataBar(ReaderManager manager)
		{
			// Platform and module are read once into inherited fields, and IOControl branches on
			// these stored values.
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
		/// 値を書き込む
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

			// The first module group uses the 1D entry point and the second group the 2D one. Any
			// other module logs and returns Err_NotSupport before any native call.
			switch (mModule)
			{
				case ReaderModule.MotoSE955:
				case ReaderModule.MotoSE965:
				case ReaderModule.MotoSE1524:
				case ReaderModule.TalvaVelSM1:
				case ReaderModule.MotoSE965_I:
				case ReaderModule.MotoSE965_E:
					// A platform id outside the listed CE and Windows Mobile versions skips the
					// native call, leaving ret at 0 and the result S_OK.
					if ((id == Platform.PlatformID.PID_CE_5) ||
					    (id == Platform.PlatformID.PID_CE_6) ||
					    (id == Platform.PlatformID.PID_CE_7))
					{
						ret = CEReader.GS1_DataBar_1D_SE955(io,
						                                    ref _enableDataBarOmndirectional,
						                                    ref _enableGS1_DataBarLimited,
						                                    ref _transmitGS1_DataBarExpanded,
						                                    ref _convertToUpcEan);
						Logger.WriteToLogFile(_logFile, String.Format("[GS1_DataBar_1D_SE955] 0x{0:X} result={1}", io, ret));
					}
					else if ((id == Platform.PlatformID.PID_WM_6_1) ||
					         (id == Platform.PlatformID.PID_WM_6_5))
					{
						ret = MobileReader.GS1_DataBar_1D_SE955(io,
						                                        ref _enableDataBarOmndirectional,
						                                        ref _enableGS1_DataBarLimited,
						                                        ref _transmitGS1_DataBarExpanded,
						                                        ref _convertToUpcEan);
						Logger.WriteToLogFile(_logFile, String.Format("[GS1_DataBar_1D_SE955] 0x{0:X} result={1}", io, ret));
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
						ret = CEReader.GS1_DataBar_2D_SE4500(io,
						                                     ref _enableDataBarOmndirectional,
						                                     ref _enableGS1_DataBarLimited,
						                                     ref _transmitGS1_DataBarExpanded,
						                                     ref _convertToUpcEan);
						Logger.WriteToLogFile(_logFile, String.Format("[GS1_DataBar_2D_SE4500] 0x{0:X} result={1}", io, ret));
					}
					else if ((id == Platform.PlatformID.PID_WM_6_1) ||
						(id == Platform.PlatformID.PID_WM_6_5))
					{
						ret = MobileReader.GS1_DataBar_2D_SE4500(io,
						                                         ref _enableDataBarOmndirectional,
						                                         ref _enableGS1_DataBarLimited,
						                                         ref _transmitGS1_DataBarExpanded,
						                                         ref _convertToUpcEan);
						Logger.WriteToLogFile(_logFile, String.Format("[GS1_DataBar_2D_SE4500] 0x{0:X} result={1}", io, ret));
					}
					break;
				default:
					Logger.WriteToLogFile(_logFile, String.Format("[GS1_DataBar] 0x{0:X} Err_NotSupport", io));
					return ClResult.Err_NotSupport;
			}
			// A return of zero from the native call means success; any other code becomes S_ERR,
			// and the raw value is kept only in the log.
			if (ret == 0)
			{
				return ClResult.S_OK;
			}
			return ClResult.S_ERR;
		}
	}
}
