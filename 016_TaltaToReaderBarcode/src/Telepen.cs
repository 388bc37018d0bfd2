using System;
using TaltaTo.Mobile.Utility;

namespace TaltaTo.Reader.Barcode
{
	/// <summary>
	///   This class is used to control Telepen symbology
	/// </summary>
	public class Telepen : Symbology
	{
		public const int MaxValue = 55;
		public const int MinValue = 0;

		private int _enable;
		private int _length1;
		private int _length2;
		private int _format;
		
		/// <summary>
		/// This class is used to control Telepen symbology
		/// </summary>
		public Telepen(ReaderManager manager)
		{
			id = Platform.GetID();
			mModule = manager.getDeviceModule;
		}

		/// <summary>
		/// True : Telepen decode is enabled. When reading Telepen symbols telepenDecodeBFormat parameter need to be selected according to Telepen Data Format parameter.
		/// False: Telepen decode is disabled. However, the Telepen Data Format parameter can still be read depending on the formatting mode.
		/// In default, TelepenEnable is True.
		/// </summary>
		public Enable_State Enable
		{
			get
			{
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
		/// Telepen DecodeLength. 
		/// In default, DecodeLength is ( 1, 55 ).
		/// - -1 (Set the decode length of barcode)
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
				// Only 0 to 55 is accepted, so the -1 the summary mentions throws.
				if (value < 0 || value > MaxValue)
				{
					throw (new System.ArgumentOutOfRangeException());
				}
				_length1 = value;
			}
		}


		/// <summary>
		/// Telepen DecodeLength. 
		/// In default, DecodeLength is ( 1, 55 ).
		/// - -1 (Set the decode length of barcode)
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
		/// Read Telepen Parameter
		/// </summary>
		/// <returns>ClResult</returns>
		public override ClResult ReadValue()
		{
			return IOControl(114);
		}

		/// <summary>
		/// Write Telepen Parameter
		/// </summary>
		/// <returns>ClResult</returns>
		public override ClResult WriteValue()
		{
			return IOControl(119);
		}

		/// <summary>
		/// Passed to the driver unchecked.
		/// </summary>
		public int Format
		{
			get { return _format; }
			set { _format = value; }
		}

		
		private ClResult IOControl(int io)
		{
			int result = 0;
			// Overrun and OCR values are locals, so anything the driver returns in them is
			// discarded.
			int overrunOption = 0;
			int OCRControl = 0;
			ReaderModule readerType = mModule;
			
			switch (readerType)
			{
				// Only IntermecEX25 reaches the driver; every other module returns Err_NotSupport
				// without a log entry.
				case ReaderModule.IntermecEX25:
					if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
					{
						try
						{
							result = CEReader.Telepen(io,
								ref _enable,
								ref _length1,
								ref _length2,
								ref overrunOption,
								ref OCRControl,
								ref _format,
								IntPtr.Zero,
								IntPtr.Zero);
							Logger.WriteToLogFile(_logFile, String.Format("[Telepen] 0x{0:X} result={1}", io, result));
						}
						catch (Exception ex)
						{
							Logger.WriteToLogFile(_logFile, ex.Message);
							return ClResult.S_ERR;
						}
					}
					else if (id == Platform.PlatformID.PID_WM_6_1 || id == Platform.PlatformID.PID_WM_6_5)
					{
						try
						{
							result = MobileReader.Telepen(io,
								ref _enable,
								ref _length1,
								ref _length2,
								ref overrunOption,
								ref OCRControl,
								ref _format,
								IntPtr.Zero,
								IntPtr.Zero);
							Logger.WriteToLogFile(_logFile, String.Format("[Telepen] 0x{0:X} result={1}", io, result));
						}
						catch
						{
							return ClResult.S_ERR;
						}
					}
					break;

				default:
					return ClResult.Err_NotSupport;
			}

			if (result == 0)
				return ClResult.S_OK;
			else
				return ClResult.S_ERR;
		}
	}
}
