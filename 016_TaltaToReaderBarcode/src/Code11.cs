using System;
using TaltaTo.Mobile.Utility;

namespace TaltaTo.Reader.Barcode
{
	/// <summary>
	///   This class is used to control Code11 symbology
	/// </summary>
	public class Code11 : Symbology
	{
		/// <summary>
		/// Length limits for Length1 and Length2; MinValue is not used by the shown checks, which
		/// test against 0 directly.
		/// </summary>
		public const int MaxValue = 55;
		public const int MinValue = 0;
		public const int VerifyDisable = 0;
		public const int VerifyOneDigit = 1;
		public const int VerifyTwoDigit = 2;

		private int _enable;
		private int _numberOfCheckDigits;
		private int _transmitCheckDigit;
		private int _length1;
		private int _length2;


		/// <summary>
		/// This class is used to control Code11 symbology
		/// </summary>
		public Code11(ReaderManager manager)
		{
			// Platform and module are read once here; IOControl chooses the native entry point
			// from them.
			id = Platform.GetID();
			mModule = manager.getDeviceModule;
		}

		/// <summary>
		/// True : Code11 decode is enabled. Encode Code11 symbols when SymbolSet = Teleco Standard (NA - 1.0), Code11-2 and Code11-5 symbology are read when this feature is enable.
		/// False: Code11 decode is disabled. When this feature is disable Code11 symbols can not be decoded.
		/// In default, Code11Enable is True.
		/// </summary>
		public Enable_State Enable
		{
			get
			{
				// A stored value other than 0 or 1 reads as NotSupport.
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
					// NotSupport leaves _enable unchanged, so it can be assigned back without
					// effect.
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
		/// The reader can check two check characters in the Code 11 bar code. Select the number of check digits required in the decoded data.
		/// Verify Disable. No check digits.
		/// Verify One Digit. Decoding requires one check digit.
		/// Verify Two Digits. Decoding requires two check digits.
		/// In default, VerifyCheckDigit is no check digits. 
		/// 
		/// This parameter corresponds with the Verify Code 11 Check Digit field
		/// </summary>
		public int VerifyCheckDigit
		{
			get
			{
				// Expected to be VerifyDisable, VerifyOneDigit or VerifyTwoDigit, but any int is
				// stored and sent to the driver.
				return this._numberOfCheckDigits;
			}
			set
			{
				this._numberOfCheckDigits = value;
			}
		}

		/// <summary>
		/// True : False: If the check digit is indicated, the reader controls whether to transmit the check digit along with the decoded symbol.
		/// When checking two check digits (see Verify Check Digits), you can elect to transmit the two check digits in the data, or transmit neither of them.
		/// The reader cannot transmit one check digit and not transmit the other.
		/// In default, TransmitCheckDigit is False.
		/// This parameter corresponds with the Transmit Code 11 Check Digit field
		/// </summary>
		public bool TransmitCheckDigit
		{
			get
			{
				if (_transmitCheckDigit != 0)
					return true;
				else
					return false;
			}
			set
			{
				_transmitCheckDigit = (value == true) ? 1 : 0;

			}
		}

		/// <summary>
		/// Code11 DecodeLength. 0 ~ 55
		/// In default, DecodeLength is (4,8,12) for Code11. (4,8,12,12) is three bytes.
		/// - -1 (Set the decode length of barcode)
		/// In default, DecodeLength1 is (-1)for Code11.
		/// 
		/// DecodeLength1 and DecodeLength2 can specify the lowest and highest decode length values.
		/// </summary>
		public int Length1
		{
			get
			{
				return _length1;
			}
			set
			{
				// The check allows 0 to 55 only, so the -1 the summary mentions is rejected with
				// ArgumentOutOfRangeException.
				if (value < 0 || value > MaxValue)
				{
					throw (new System.ArgumentOutOfRangeException());
				}
				_length1 = value;
			}
		}


		/// <summary>
		/// Code11 DecodeLength. 0 ~ 55
		/// In default, DecodeLength1 is (-1)for Code11.
		/// 
		/// DecodeLength1 and DecodeLength2 can specify the lowest and highest decode length values.
		/// </summary>
		public int Length2
		{
			get
			{
				return _length2;
			}
			set
			{
				if (value < 0 || value > MaxValue)
				{
					throw (new System.ArgumentOutOfRangeException());
				}
				_length2 = value;
			}
		}

		/// <summary>
		/// Read Code11 Parameter
		/// </summary>
		/// <returns>ClResult</returns>
		public override ClResult ReadValue()
		{
			return IOControl(114);
		}

		/// <summary>
		/// Write Code11 Parameter
		/// </summary>
		/// <returns>ClResult</returns>
		public override ClResult WriteValue()
		{
			return IOControl(119);
		}


		private ClResult IOControl(int io)
		{
			// Stays 0 if the platform matches no branch, which makes the method return S_OK
			// without a driver call.
			int result = 0;
			switch (mModule)
			{
				// Unlike Ean, this list does not include MotoSE1524 or TalvaVelSM1, so those
				// modules get Err_NotSupport here.
				case ReaderModule.MotoSE955:
				case ReaderModule.MotoSE965:
				case ReaderModule.MotoSE965_I:
				case ReaderModule.MotoSE965_E:
					if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
					{
						result = CEReader.Code11_1D_SE955(io,
							ref _enable, ref _numberOfCheckDigits,
							ref _transmitCheckDigit,
							ref _length1, ref _length2);

						Logger.WriteToLogFile(_logFile, String.Format("[Code11_1D_SE955] 0x{0:X} result={1}", io, result));
					}
					else if (id == Platform.PlatformID.PID_WM_6_1 || id == Platform.PlatformID.PID_WM_6_5)
					{
						result = MobileReader.Code11_1D_SE955(io,
							ref _enable, ref _numberOfCheckDigits,
							ref _transmitCheckDigit,
							ref _length1, ref _length2);

						Logger.WriteToLogFile(_logFile, String.Format("[Code11_1D_SE955] 0x{0:X} result={1}", io, result));
					}
					break;
				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.IntermecEX25:
				case ReaderModule.MotoSR4750:
				case ReaderModule.MotoMR4750:
					if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
					{
						result = CEReader.Code11_2D_SE4500(io,
							ref _enable, ref _numberOfCheckDigits,
							ref _transmitCheckDigit,
							ref _length1, ref _length2);

						Logger.WriteToLogFile(_logFile, String.Format("[Code11_2D_SE4500] 0x{0:X} result={1}", io, result));
					}
					else if (id == Platform.PlatformID.PID_WM_6_1 || id == Platform.PlatformID.PID_WM_6_5)
					{
						result = MobileReader.Code11_2D_SE4500(io,
							ref _enable, ref _numberOfCheckDigits,
							ref _transmitCheckDigit,
							ref _length1, ref _length2);

						Logger.WriteToLogFile(_logFile, String.Format("[Code11_2D_SE4500] 0x{0:X} result={1}", io, result));
					}
					break;

				default:
					Logger.WriteToLogFile(_logFile, String.Format("[Code11] 0x{0:X} Err_NotSupport", io));
					return ClResult.Err_NotSupport;
			}

			// A nonzero driver result becomes S_ERR; the raw code appears only in the log.
			if (result == 0)
				return ClResult.S_OK;
			else
				return ClResult.S_ERR;
		}
	}
}
