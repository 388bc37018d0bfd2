using System;
using TaltaTo.Mobile.Utility;

namespace TaltaTo.Reader.Barcode
{
	/// <summary>
	///   This class is used to control Chinese2Of5 symbology
	/// </summary>
	public class Chinese2Of5 : Symbology
	{
		private int _enable;

		/// <summary>
		/// This class is used to control Chinese2Of5 symbology
		/// </summary>
		public Chinese2Of5(ReaderManager manager)
		{
			id = Platform.GetID();
			mModule = manager.getDeviceModule;
		}

		/// <summary>
		/// True : Chinese2Of5 decode is enabled. Encode Chinese2Of5 symbols when SymbolSet = Teleco Standard (NA - 1.0) and Chinese2Of5-2 symbology are read when this feature is enable.
		/// False: Chinese2Of5 decode is disabled. When this feature is disable Chinese2Of5 symbols can not be decoded.
		/// In default, Chinese2Of5Enable is False.
		/// </summary>
		public Enable_State Enable
		{
			get
			{
				// Values other than 0 and 1 read as NotSupport.
				switch (_enable)
				{
					case 0:
						return Enable_State.FLASE;
					case 1:
						return Enable_State.TRUE;
					default:
						return Enable_State.NotSupport;
				}

			}
			set
			{
				Enable_State set = value;
				switch (set)
				{
					// NotSupport leaves _enable unchanged.
					default://Read
						break;

					case Enable_State.FLASE:
						_enable = 0;
						break;
					case Enable_State.TRUE:
						_enable = 1;
						break;
				}

			}
		}

		/// <summary>
		/// Read Chinese2Of5 Parameter
		/// </summary>
		/// <returns>ClResult</returns>
		public override ClResult ReadValue()
		{
			return IOControl(114);
		}

		/// <summary>
		/// Write Chinese2Of5 Parameter
		/// </summary>
		/// <returns>ClResult</returns>
		public override ClResult WriteValue()
		{
			return IOControl(119);
		}


		private ClResult IOControl(int io)
		{
			// Stays 0 when no platform branch runs, so the method then returns S_OK without
			// calling the driver.
			int result = 0;
			switch (mModule)
			{
				case ReaderModule.MotoSE955:
				case ReaderModule.MotoSE965:
				case ReaderModule.MotoSE965_I:
				case ReaderModule.MotoSE965_E:
					if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
					{
						result = CEReader.Chinese2Of5_1D_SE955(io,
							ref _enable);

						Logger.WriteToLogFile(_logFile, String.Format("[Chinese2Of5_1D_SE955] 0x{0:X} result={1}", io, result));
					}
					else if (id == Platform.PlatformID.PID_WM_6_1 || id == Platform.PlatformID.PID_WM_6_5 || id == Platform.PlatformID.PID_CE_7)
					{
						result = MobileReader.Chinese2Of5_1D_SE955(io,
							ref _enable);

						Logger.WriteToLogFile(_logFile, String.Format("[Chinese2Of5_1D_SE955] 0x{0:X} result={1}", io, result));
					}
					break;
				// The 2D entry point is used only for these three modules; IntermecEX25 and
				// MotoSR4750 fall to Err_NotSupport.
				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.MotoMR4750:
					if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
					{
						result = CEReader.Chinese2Of5_2D_SE4500(io,
							ref _enable);

						Logger.WriteToLogFile(_logFile, String.Format("[Chinese2Of5_2D_SE4500] 0x{0:X} result={1}", io, result));
					}
					else if (id == Platform.PlatformID.PID_WM_6_1 || id == Platform.PlatformID.PID_WM_6_5 || id == Platform.PlatformID.PID_CE_7)
					{
						result = MobileReader.Chinese2Of5_2D_SE4500(io,
							ref _enable);

						Logger.WriteToLogFile(_logFile, String.Format("[Chinese2Of5_2D_SE4500] 0x{0:X} result={1}", io, result));
					}
					break;

				default:
					Logger.WriteToLogFile(_logFile, String.Format("[Chinese2Of5] 0x{0:X} Err_NotSupport", io));
					return ClResult.Err_NotSupport;
			}

			// A nonzero driver result becomes S_ERR.
			if (result == 0)
				return ClResult.S_OK;
			else
				return ClResult.S_ERR;
		}
	}
}
