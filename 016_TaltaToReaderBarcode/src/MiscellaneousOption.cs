using System;
using System.Text;
using TaltaTo.Mobile.Utility;

namespace TaltaTo.Reader.Barcode
{
	/// <summary>
	///   This class is used to control Miscellaneous option
	/// </summary>
	public class MiscellaneousOption
	{
		/// <summary>
		/// This class does not derive from Symbology, so it keeps its own id, module and log file
		/// fields.
		/// </summary>
		private Platform.PlatformID id;
		private ReaderModule mModule = ReaderModule.MotoSE955;
		private int _transmitCodeIdChar;
		private int _ListType;
		private StringBuilder _CodeId;
		private string _logFile;

		//0 표시 Custom Code Id
		//1 표시 Transmit Code ID
		private Enable_State[] mStatus;

		/// <summary>
		/// This class is used to control Miscellaneous option
		/// </summary>
		public MiscellaneousOption(ReaderManager manager)
		{
			id = Platform.GetID();
			mModule = manager.getDeviceModule;
			mStatus = new Enable_State[2];

			// Capacity 128 is the buffer the native CustomizeCodeIdSet call can fill on a read.
			_CodeId = new StringBuilder(128);
			_ListType = 0;
		}

		/// <summary>
		/// 0: Disable
		/// 1: Prefix AIM Code ID Char "]" to Decoded Data Transmission
		/// In default, TransmitCodeID is 0.
		/// </summary>
		public int TransmitCodeID
		{
			get
			{
				return _transmitCodeIdChar;
			}
			set
			{
				_transmitCodeIdChar = value;
			}
		}

		/// <summary>
		/// CustomList, 0: Use only Custom AIM Code, 1: Use factory default (Custom AIM Code added on top of factory defaults).
		/// In default, CustomListType is 0.
		/// </summary>
		public int CustomListType
		{
			get
			{
				// Once the custom code ID call has thrown, the getter returns -1 and the setter
				// ignores writes.
				if (mStatus[0] == Enable_State.NotSupport)
					return -1;
				return _ListType;
			}

			set
			{
				if (mStatus[0] == Enable_State.NotSupport)
					return;
				_ListType = value;
			}
		}

		/// <summary>
		/// User entered, two bytes (Byte 1 = Code Letter, Byte 2 = Modifier). These bytes will be returned if the Prefix AIM Code ID Char “]” is set "Yes". Default = ""
		/// In default, CustomCodeId is "".
		/// </summary>
		public string CustomCodeId
		{
			get
			{
				if (mStatus[0] == Enable_State.NotSupport)
					return String.Empty;

				return _CodeId.ToString();
			}
			set
			{
				if (mStatus[0] == Enable_State.NotSupport)
					return;

				// Replacing the builder keeps the 128 capacity the native read expects.
				_CodeId = new StringBuilder(value, 128);
			}
		}

		/// <summary>
		/// Read Miscellaneous option Parameter
		/// </summary>
		/// <returns>ClResult</returns>
		public ClResult ReadValue()
		{
			return IOControl(114);
		}

		/// <summary>
		/// Write Miscellaneous option Parameter
		/// </summary>
		/// <returns>ClResult</returns>
		public ClResult WriteValue()
		{
			return IOControl(119);
		}
		private ClResult IOControl(int io)
		{
			// The code ID output of the module call is a local, so it is discarded after each
			// call.
			int iTransmitCodeId = 0;
			int result = 0;

			switch (id)
			{
				case Platform.PlatformID.PID_CE_5:
				case Platform.PlatformID.PID_CE_6:
				case Platform.PlatformID.PID_CE_7:
					try
					{
						// The custom code ID call runs first; its result is overwritten by the
						// module call below, so it only affects mStatus[0].
						result = CEReader.CustomizeCodeIdSet(io, ref _ListType, _CodeId);
						Logger.WriteToLogFile(_logFile, String.Format("[CustomizeCodeIdSet] 0x{0:X} result={1}", io, result));
						if (result == 0)
							mStatus[0] = Enable_State.FLASE;
					}
					catch
					{
						// A missing native entry point or a failing call throws, and that is
						// recorded here instead of reaching the caller.
						mStatus[0] = Enable_State.NotSupport;
					}
					break;
				case Platform.PlatformID.PID_WM_6_1:
				case Platform.PlatformID.PID_WM_6_5:
					try
					{
						result = MobileReader.CustomizeCodeIdSet(io, ref _ListType, _CodeId);
						Logger.WriteToLogFile(_logFile, String.Format("[CustomizeCodeIdSet] 0x{0:X} result={1}", io, result));
						if (result == 0)
							mStatus[0] = Enable_State.FLASE;
					}
					catch
					{
						mStatus[0] = Enable_State.NotSupport;
					}
					break;
			}

			switch (mModule)
			{
				case ReaderModule.MotoSE955:
				case ReaderModule.MotoSE965:
				case ReaderModule.MotoSE1524:
				case ReaderModule.TalvaVelSM1:
				case ReaderModule.MotoSE965_I:
				case ReaderModule.MotoSE965_E:
					if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
					{
						try
						{
							result = CEReader.MiscellaneousOption_1D_SE955(io, ref _transmitCodeIdChar, ref iTransmitCodeId);
							Logger.WriteToLogFile(_logFile, String.Format("[MiscellaneousOption_1D_SE955] 0x{0:X} result={1}", io, result));
						}
						catch
						{
							// An exception is noted in mStatus[1] and the call is reported as
							// S_ERR.
							mStatus[1] = Enable_State.NotSupport;
							return ClResult.S_ERR;
						}
					}
					else if (id == Platform.PlatformID.PID_WM_6_1 || id == Platform.PlatformID.PID_WM_6_5)
					{
						try
						{
							result = MobileReader.MiscellaneousOption_1D_SE955(io, ref _transmitCodeIdChar, ref iTransmitCodeId);
							Logger.WriteToLogFile(_logFile, String.Format("[MiscellaneousOption_1D_SE955] 0x{0:X} result={1}", io, result));
						}
						catch
						{
							mStatus[1] = Enable_State.NotSupport;
							return ClResult.S_ERR;
						}
					}
					break;
				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.IntermecEX25:
				case ReaderModule.MotoSR4750:
				case ReaderModule.MotoMR4750:
					if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
					{
						try
						{
							result = CEReader.MiscellaneousOption_2D_SE4500(io, ref _transmitCodeIdChar, ref iTransmitCodeId);
							Logger.WriteToLogFile(_logFile, String.Format("[MiscellaneousOption_2D_SE4500] 0x{0:X} result={1}", io, result));
						}
						catch
						{
							mStatus[1] = Enable_State.NotSupport;
							return ClResult.S_ERR;
						}
					}
					else if (id == Platform.PlatformID.PID_WM_6_1 || id == Platform.PlatformID.PID_WM_6_5)
					{
						try
						{
							result = MobileReader.MiscellaneousOption_2D_SE4500(io, ref _transmitCodeIdChar, ref iTransmitCodeId);
							Logger.WriteToLogFile(_logFile, String.Format("[MiscellaneousOption_2D_SE4500] 0x{0:X} result={1}", io, result));
						}
						catch
						{
							mStatus[1] = Enable_State.NotSupport;
							return ClResult.S_ERR;
						}
					}
					break;

				default:
					Logger.WriteToLogFile(_logFile, String.Format("[MiscellaneousOption] 0x{0:X} Err_NotSupport", io));
					return ClResult.Err_NotSupport;
			}

			if (result == 0)
				return ClResult.S_OK;
			else
				return ClResult.S_ERR;
		}
	}
}
