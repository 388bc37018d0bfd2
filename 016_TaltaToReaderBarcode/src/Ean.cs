using System;
using TaltaTo.Mobile.Utility;

namespace TaltaTo.Reader.Barcode
{
	/// <summary>
	///   This class is used to control EAN/JAN/UPC symbology
	/// </summary>
	public class Ean : Symbology
	{
		/// <summary>
		/// Members of this enum are not used by any code in this class; the enable properties below
		/// are what select the EAN variants.
		/// </summary>
		public enum BarcodeType
		{
			EAN8 = 0,
			EAN13 = 1,
			BooklandEAN = 2,
		}

		/// <summary>
		/// Security level constants are plain ints handed to the driver; the SecurityLevel setter
		/// does not check a value against them.
		/// </summary>
		public const int SecurityLevel0 = 0;
		public const int SecurityLevel1 = 1;
		public const int SecurityLevel2 = 2;
		public const int SecurityLevel3 = 3;

		/// <summary>
		/// Values for AddonOption. ISBN10 and ISBN13 below reuse 0 and 1, so they must not be mixed
		/// with these.
		/// </summary>
		public const int IgnoreAddon = 0;
		public const int DecodeWithAddonAll = 1;
		public const int AutoDiscriminate = 2;
		public const int DecodeWithAddon2 = 3;
		public const int DecodeWithAddon5 = 4;
		public const int ISBN10 = 0;
		public const int ISBN13 = 1;

		/// <summary>
		/// These fields are passed by ref to the native driver, which reads them on a write and
		/// overwrites them on a read, so their int encoding must match the driver's.
		/// </summary>
		private int _enableEAN8_JAN8;
		private int _enableEAN13_JAN13;
		private int _enableBooklandEAN;
		private int _UPC_EAN_JAN_decodeSupplementals;
		private int _UPC_EAN_JAN_supplementalsRedundancy;
		private int _EAN8_JAN8_extend;
		private int _uccCouponExtendedCode;
		private int _upcEanSecurityLevel;
		private int _booklandIsbnformat;
		private int _enableIssnEan;
		private int _transmitEAN13CheckDigit;

		/// <summary>
		/// This class is used to control EAN/JAN/UPC symbology
		/// </summary>
		public Ean(ReaderManager manager)
		{
			// Platform and module are fixed at construction; IOControl picks the native entry
			// point from these two values only.
			id = Platform.GetID();
			mModule = manager.getDeviceModule;
		}

		/// <summary>
		/// True : EANJAN decode is enabled. Encode EAN/JAN symbols when SymbolSet = Teleco Standard (NA - 1.0), EAN/JAN-2, EAN/JAN-5 and EAN/JAN Data Strip symbology are read when this feature is enable.
		/// False: EANJAN decode is disabled. UPCA, UPCE0, UPCE1, UPCD2, UPCD3, UPCD4 and UPCD5 will not be read when this feature is disable.
		/// In default, Ean8Enable is True.
		/// </summary>
		public Enable_State Ean8Enable
		{
			get
			{
				// Any stored value other than 0 or 1, such as one the driver reported, reads back
				// as NotSupport.
				switch (_enableEAN8_JAN8)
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
					// NotSupport and any other value leave the field unchanged, so assigning back
					// what the getter returned is harmless.
					default://Read
						break;

					case Enable_State.FLASE:
						_enableEAN8_JAN8 = 0;
						break;
					case Enable_State.TRUE:
						_enableEAN8_JAN8 = 1;
						break;
				}

			}
		}

		/// <summary>
		/// True : EANJAN decode is enabled. Encode EAN/JAN symbols when SymbolSet = Teleco Standard (NA - 1.0), EAN/JAN-2, EAN/JAN-5 and EAN/JAN Data Strip symbology are read when this feature is enable.
		/// False: EANJAN decode is disabled. UPCA, UPCE0, UPCE1, UPCD2, UPCD3, UPCD4 and UPCD5 will not be read when this feature is disable.
		/// In default, Ean13Enable is True.
		/// </summary>
		public Enable_State Ean13Enable
		{
			get
			{
				switch (_enableEAN13_JAN13)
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
					default://Read
						break;

					case Enable_State.FLASE:
						_enableEAN13_JAN13 = 0;
						break;
					case Enable_State.TRUE:
						_enableEAN13_JAN13 = 1;
						break;
				}

			}
		}

		/// <summary>
		/// True : EANJAN decode is enabled. Encode EAN/JAN symbols when SymbolSet = Teleco Standard (NA - 1.0), EAN/JAN-2, EAN/JAN-5 and EAN/JAN Data Strip symbology are read when this feature is enable.
		/// False: EANJAN decode is disabled. UPCA, UPCE0, UPCE1, UPCD2, UPCD3, UPCD4 and UPCD5 will not be read when this feature is disable.
		/// In default, BooklandEnable is False.
		/// </summary>
		public Enable_State BooklandEnable
		{
			get
			{
				switch (_enableBooklandEAN)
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
					default://Read
						break;

					case Enable_State.FLASE:
						_enableBooklandEAN = 0;
						break;
					case Enable_State.TRUE:
						_enableBooklandEAN = 1;
						break;
				}

			}
		}

		/// <summary>
		/// Two or five-digit bar code symbols are called addons.
		/// There are three options for this feature:
		/// 1.Default. In this option, Ignore addons is in force. Supplement digits are ignored. 
		/// The Redundancty parameter has no meaning for this settings.
		/// 
		/// 2. Always check all supported EAN/UPC symbologies for a supplemental bar code. 
		/// 	Decodes up to the number of instances set with the Redundancy parameter.
		///	If a supplemental bar code is not recognized, the reader decodes the primary symbol. 
		///	This is enabled with the Decode UPC/EAN/JAN Supplementals at 2 Copies parameter.
		/// 
		///	3. This is equivalent to Auto-Discriminate Plus. 
		///	The reader ignores bar codes without supplemental data.
		///	bar codes with supplemental data are immediately decoded without the number of redundancy. 
		///	This is enabled with the Decode UPC/EAN/JAN Supplementals at 5 Copies parameter.
		/// 
		///	4. Read bar codes with two-digit add-on data. Ignore bar codes without supplemental data.
		///	This option is enabled by setting the Decode with Addons to 2 Digit parameter value to 2.
		/// 
		///	5. Read bar codes with five-digit add-on data. Ignore bar codes without supplemental data.
		///	This option is enabled by setting the Decode with Addons to 5 Digit parameter.
		/// </summary>
		public int AddonOption
		{
			// No range check here; the value goes to the driver as is on WriteValue.
			get
			{
				return _UPC_EAN_JAN_decodeSupplementals;
			}
			set
			{
				_UPC_EAN_JAN_decodeSupplementals = value;
			}
		}

		/// <summary>
		///  2 -- 30(two to thirty times)
		/// 
		///  Set the number of times a symbol must be consecutively decoded, regardless of whether or not a supplemental shape is also required. (The supplemental and/or main UPC/EAN is decoded twice.)
		///  Largest value: 30 times
		///  Smallest value: 2 times
		///  In default, Redundancy is 2.
		/// </summary>
		public int Redundancy
		{
			get
			{
				return this._UPC_EAN_JAN_supplementalsRedundancy;
			}
			set
			{
				// Values outside 2 to 30 throw before the field changes, so the old value is kept.
				if (value > 30 || value < 2)
				{
					throw (new System.ArgumentException());
				}

				this._UPC_EAN_JAN_supplementalsRedundancy = value;
			}
		}

		/// <summary>
		/// True : Report min 8 digit's EAN/JAN
		/// False:
		/// In default, Extend is True.
		/// </summary>
		public bool Extend
		{
			get
			{
				// Any nonzero value the driver reports counts as true.
				if (_EAN8_JAN8_extend != 0)
					return true;
				else
					return false;
			}
			set
			{

				_EAN8_JAN8_extend = (value == true) ? 1 : 0;

			}
		}

		/// <summary>
		/// True : Enable decoding of UCC RSS Expanded Coupon Code
		/// False:
		/// In default, CouponExtend is False.
		/// </summary>
		public bool CouponExtend
		{
			get
			{
				if (_uccCouponExtendedCode != 0)
					return true;
				else
					return false;
			}
			set
			{
				_uccCouponExtendedCode = (value == true) ? 1 : 0;

			}
		}

		/// <summary>
		/// This option provides a choice of ISBN output formats.
		/// There are two settings :
		/// ISBN10 = 0
		/// ISBN13 = 1
		/// ISBN10 : The default format is to produce a 10-digit ISBN, prefixed with "978". 
		/// If this option is selected, a UPC-A numbering system is used. 
		/// ISBN13 : Select the ISBN 13 option to use a European Article Numbering (EAN) system.
		/// </summary>
		public int ISBNFormat
		{
			get
			{
				return _booklandIsbnformat;
			}
			set
			{
				_booklandIsbnformat = value;
			}
		}

		/// <summary>
		///  True: Report ISSN when reading an EAN 13 barcode beginning with the prefix 977.
		///  False:
		///  In default, EnableIssnEan is False.
		/// </summary>
		public bool EnableIssnEan
		{
			get
			{
				if (_enableIssnEan != 0)
					return true;
				else
					return false;
			}
			set
			{
				_enableIssnEan = (value == true) ? 1 : 0;
			}
		}

		/// <summary>
		/// Select EAN/JAN/UPC Security Level
		/// </summary>
		public int SecurityLevel
		{
			get
			{
				// On these imager modules the 2D driver call takes no security level, so the
				// property reports -1 and ignores writes.
				switch (mModule)
				{
					case ReaderModule.MotoSE4500:
					case ReaderModule.MotoSE4507:
					case ReaderModule.IntermecEX25:
					case ReaderModule.MotoSR4750:
					case ReaderModule.MotoMR4750:
						return -1;
					default:
						return _upcEanSecurityLevel;
				}

			}
			set
			{
				switch (mModule)
				{
					case ReaderModule.MotoSE4500:
					case ReaderModule.MotoSE4507:
					case ReaderModule.IntermecEX25:
					case ReaderModule.MotoSR4750:
					case ReaderModule.MotoMR4750:
						// The write is dropped silently rather than failing, so callers cannot
						// tell it was ignored.
						return;
					default:
						_upcEanSecurityLevel = value;
						return;
				}

			}
		}

		/// <summary>
		///  False: Transmit UPC-A Check Digit Disable
		///  True : Transmit UPC-A Check Digit Enable
		///  In default. Ean13 TransmitCheckDigit is True.
		/// </summary>
		public bool Ean13TransmitCheckDigit
		{
			get
			{
				if (_transmitEAN13CheckDigit != 0)
					return true;
				else
					return false;
			}
			set
			{
				_transmitEAN13CheckDigit = (value == true) ? 1 : 0;
			}
		}

		/// <summary>
		/// Read Ean8/Ean13/Bookland Parameter
		/// </summary>
		/// <returns>ClResult</returns>
		public override ClResult ReadValue()
		{
			// 114 is the read code passed to the driver, and 119 in WriteValue is the write code;
			// both are logged in hex, so 114 shows as 0x72.
			return IOControl(114);
		}

		/// <summary>
		/// Write Ean8/Ean13/Bookland Parameter
		/// </summary>
		/// <returns>ClResult</returns>
		public override ClResult WriteValue()
		{
			return IOControl(119);
		}


		private ClResult IOControl(int io)
		{
			// Stays 0 when the platform matches neither branch below, so an unknown platform on a
			// known module still reports S_OK.
			int result = 0;
			switch (mModule)
			{
				case ReaderModule.MotoSE955:
				case ReaderModule.MotoSE965:
				case ReaderModule.MotoSE1524:
				case ReaderModule.TalvaVelSM1:
				case ReaderModule.MotoSE965_I:
				case ReaderModule.MotoSE965_E:
					// CE-style platforms use CEReader and the 2003 platforms use MobileReader;
					// both take the same argument order.
					if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
					{
						result = CEReader.EanJan_1D_SE955_Ex(io,
							ref _enableEAN8_JAN8,
							 ref _enableEAN13_JAN13,
							 ref _enableBooklandEAN,
							ref _UPC_EAN_JAN_decodeSupplementals,
							ref _UPC_EAN_JAN_supplementalsRedundancy,
							ref _EAN8_JAN8_extend,
							ref _uccCouponExtendedCode,
							ref _upcEanSecurityLevel,
							ref _booklandIsbnformat,
							ref _transmitEAN13CheckDigit);

						Logger.WriteToLogFile(_logFile, String.Format("[EanJan_1D_SE955_Ex] 0x{0:X} result={1}", io, result));
					}
					else if (id == Platform.PlatformID.PID_WM_6_1 || id == Platform.PlatformID.PID_WM_6_5)
					{
						result = MobileReader.EanJan_1D_SE955_Ex(io,
							ref _enableEAN8_JAN8,
							ref _enableEAN13_JAN13,
							ref _enableBooklandEAN,
							ref _UPC_EAN_JAN_decodeSupplementals,
							ref _UPC_EAN_JAN_supplementalsRedundancy,
							ref _EAN8_JAN8_extend,
							ref _uccCouponExtendedCode,
							ref _upcEanSecurityLevel,
							ref _booklandIsbnformat,
							ref _transmitEAN13CheckDigit);

						Logger.WriteToLogFile(_logFile, String.Format("[EanJan_1D_SE955_Ex] 0x{0:X} result={1}", io, result));
					}
					break;
				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.IntermecEX25:
				case ReaderModule.MotoSR4750:
				case ReaderModule.MotoMR4750:
					if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
					{
						// The 2D call passes the ISSN flag where the 1D call passes the security
						// level, so _enableIssnEan reaches the driver only on these modules.
						result = CEReader.EanJan_2D_SE4500_Ex(io,
							ref _enableEAN8_JAN8,
							 ref _enableEAN13_JAN13,
							 ref _enableBooklandEAN,
							ref _UPC_EAN_JAN_decodeSupplementals,
							ref _UPC_EAN_JAN_supplementalsRedundancy,
							ref _EAN8_JAN8_extend,
							ref _uccCouponExtendedCode,
							ref _booklandIsbnformat,
							ref _enableIssnEan,
							ref _transmitEAN13CheckDigit);

						Logger.WriteToLogFile(_logFile, String.Format("[EanJan_2D_SE4500_Ex] 0x{0:X} result={1}", io, result));
					}
					else if (id == Platform.PlatformID.PID_WM_6_1 || id == Platform.PlatformID.PID_WM_6_5)
					{
						result = MobileReader.EanJan_2D_SE4500_Ex(io,
							ref _enableEAN8_JAN8,
							ref _enableEAN13_JAN13,
							ref _enableBooklandEAN,
							ref _UPC_EAN_JAN_decodeSupplementals,
							ref _UPC_EAN_JAN_supplementalsRedundancy,
							ref _EAN8_JAN8_extend,
							ref _uccCouponExtendedCode,
							ref _booklandIsbnformat,
							ref _enableIssnEan,
							ref _transmitEAN13CheckDigit);

						Logger.WriteToLogFile(_logFile, String.Format("[EanJan_2D_SE4500_Ex] 0x{0:X} result={1}", io, result));
					}
					break;

				default:
					Logger.WriteToLogFile(_logFile, String.Format("[EanJan] 0x{0:X} Err_NotSupport", io));
					return ClResult.Err_NotSupport;
			}

			// Any nonzero driver result is folded into S_ERR; the code itself is only written to
			// the log.
			if (result == 0)
				return ClResult.S_OK;
			else
				return ClResult.S_ERR;
		}
	}
}
