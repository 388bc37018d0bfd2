/*
 * Holds the reader's data-output settings (keyboard emulation mode, automatic enter, code type and
 * length display, prefix, suffix, delimiter and inter-character delay) and exchanges them with the
 * device. ReadValue and WriteValue prepare prefix and suffix buffers and call IOControl. IOControl
 * picks the CE or Windows Mobile binding by platform, tries the extended settings call first, and
 * falls back to the older call without the delimiter if it throws. A second native call then reads
 * or writes the inter-character delay through a small unmanaged buffer. If that call throws,
 * mStatus[0] becomes NotSupport and the InterCharacterDelay getter reports -1 from then on.
 */
using System;
using System.Runtime.InteropServices;
using TaltaTo.Mobile.Utility;
#pragma warning disable 1591

namespace TaltaTo.Reader.Barcode
{
	/// <summary>
	/// Data Output Settings - DataOutput.cs
	/// </summary>
	public class DataOutput
	{
		#region auto property
		/// <summary>
		/// Keyboard Emulation
		/// </summary>
		public const int Disable = 0;
		/// <summary>
		/// Keyboard Emulation
		/// </summary>
		public const int StringMode = 1;
		/// <summary>
		/// Keyboard Emulation
		/// </summary>
		public const int RDPMode = 2;
		/// <summary>
		/// Keyboard Emulation
		/// </summary>
		public const int CharacterMode = 3;
		/// <summary>
		/// Keyboard Emulation
		/// </summary>
		public const int CopyAndPaste = 4;

		/// <summary>
		/// Enter
		/// </summary>
		public const int DataAndEnterChar = 1;
		/// <summary>
		/// Enter
		/// </summary>
		public const int EnterCharAndData = 2;

		/// <summary>
		/// Enter
		/// </summary>
		public const int CharNone = 0;
		/// <summary>
		/// Enter
		/// </summary>
		public const int CharCarriage = 1;
		/// <summary>
		/// Enter
		/// </summary>
		public const int CharTab = 2;
		/// <summary>
		/// Enter
		/// </summary>
		public const int CharSpace = 3;
		/// <summary>
		/// Enter
		/// </summary>
		public const int CharComma = 4;
		/// <summary>
		/// Enter
		/// </summary>
		public const int CharSemicolon = 5;
		/// <summary>
		/// Max
		/// </summary>
		private const int MAX_NUMBER = 10;

		/// <summary>
		/// Scalar fields are passed by reference to the native calls, so reads refill them and
		/// writes send their current values.
		/// </summary>
		private int _enableKeyboardEmulation;
		private int _autoEnterWay;
		private int _autoEnterChar;
		private int _showCodeType;
		private int _showCodeLen;
		/// <summary>
		/// After ReadValue these hold only the bytes before the first zero, or null when there are
		/// none.
		/// </summary>
		private byte[] _prefixCode;
		private byte[] _suffixCode;
		private int _useDelim;
		private int _interCharacterDelay;

		private Platform.PlatformID id;
		private string _logFile = null;
		/// <summary>
		/// One-slot flag; within this class only the delay call's exception path writes to it.
		/// </summary>
		private Enable_State[] mStatus;

		/// <summary>
		/// Keyboard Emulation
		/// </summary>
		public int Emulation
		{
			get { return _enableKeyboardEmulation; }
			set { _enableKeyboardEmulation = value; }
		}
		/// <summary>
		/// Enter
		/// </summary>
		public int EnterWay
		{
			get { return _autoEnterWay; }
			set { _autoEnterWay = value; }
		}
		/// <summary>
		/// Enter
		/// </summary>
		public int EnterChar
		{
			get { return _autoEnterChar; }
			set { _autoEnterChar = value; }
		}
		/// <summary>
		/// Type
		/// </summary>
		public bool CodeType
		{
			get { return (_showCodeType == 0) ? false : true; }
			set { _showCodeType = value ? 1 : 0; }
		}
		/// <summary>
		/// Length
		/// </summary>
		public bool CodeLength
		{
			get { return (_showCodeLen == 0) ? false : true; }
			set { _showCodeLen = value ? 1 :0; }
		}
		/// <summary>
		/// Prefix
		/// </summary>
		public byte[] Prefix
		{
			get { return _prefixCode; }
			set { _prefixCode = value; }
		}
		/// <summary>
		/// Suffix
		/// </summary>
		public byte[] Suffix
		{
			get { return _suffixCode; }
			set { _suffixCode = value; }
		}
		/// <summary>
		/// Delimiter
		/// </summary>
		public int Delim
		{
			get { return _useDelim; }
			set { _useDelim = value; }
		}

		/// <summary>
		/// Inter Character delay(0-5000msec)
		/// </summary>
		public int InterCharacterDelay
		{
			get
			{
				if (mStatus[0] == Enable_State.NotSupport)	//NotSupportの場合は除外する
				{
					return -1;
				}
				return _interCharacterDelay;
			}
			set
			{
				// Values outside 0 to 5000 are dropped without error; 5000 is 0x1388 and fits in
				// the two bytes sent to the device.
				if ((value >= 0) && (value <= 5000))
				{
					_interCharacterDelay = value;
				}
			}
		}
		#endregion

		public DataOutput()
		{
			id = Platform.GetID();
			mStatus = new Enable_State[1];
		}

		/// <summary>
		/// Data on Deviceから値を読み込む
		/// </summary>
		/// <returns>処理結果</returns>
		public ClResult ReadValue()
		{
			// Fixed 10-byte buffers receive the strings, and their length is what the native call
			// is told it may fill.
			byte[] prefix = new byte[MAX_NUMBER];
			byte[] suffix = new byte[MAX_NUMBER];

			ClResult result = IOControl(TagValue.IOCTL_DATAOUTPUT_READ,
			                   ref prefix,
			                   ref suffix);
			// On failure the prefix and suffix fields keep their old values.
			if (result == ClResult.S_OK)
			{
				// Example: a buffer of 0x41 0x42 0 … gives length 2 and a two-byte prefix, while a
				// leading zero gives 0 and null.
				int prefixlen = CheckContents(prefix);
				if (prefixlen == 0)
				{
					_prefixCode = null;
				}
				else
				{
					_prefixCode = new byte[prefixlen];
					Buffer.BlockCopy(prefix,0,_prefixCode,0,prefixlen);
				}

				int suffixlen = CheckContents(suffix);
				if (suffixlen == 0)
				{
					_suffixCode = null;
				}
				else
				{
					_suffixCode = new byte[suffixlen];
					Buffer.BlockCopy(suffix,0,_suffixCode,0,suffixlen);
				}
			}

			prefix = null;
			suffix = null;

			return result;
		}

		/// <summary>
		/// プレフィックス文字のチェック
		/// </summary>
		/// <param name="contents">確認する文字列</param>
		/// <returns>文字数</returns>
		private int CheckContents(byte[] contents)
		{
			int count = 0;
			// Returns the index of the first zero byte, or the full length (10 for ReadValue's
			// buffers) when no zero is found.
			for(count = 0; count < contents.Length; count++)
			{
				if (contents[count] == 0)
				{
					break;
				}
			}
			return count;
		}

		/// <summary>
		/// Data on Deviceに値を書き込む
		/// </summary>
		/// <returns>処理結果</returns>
		public ClResult WriteValue()
		{
			byte[] prefix;

			// A null prefix is sent as a single zero byte, so the native call gets a non-null
			// buffer of length 1.
			if (_prefixCode == null)
			{
				prefix = new byte[]{0};
			}
			else
			{
				// A set prefix is passed as it is, with its own length and no added terminating
				// zero.
				prefix = _prefixCode;
			}

			byte[] suffix;
			if (_suffixCode == null)
			{
				suffix = new byte[] { 0 };
			}
			else
			{
				suffix = _suffixCode;
			}

			ClResult result = IOControl(TagValue.IOCTL_DATAOUTPUT_WRITE,
			                   ref prefix,
			                   ref suffix);
			return result;
		}

		/// <summary>
		/// i/O Control
		/// </summary>
		/// <param name="io">Flag(Read=0x72, Write=0x77)</param>
		/// <param name="prefix">Prefix Contents</param>
		/// <param name="suffix">Suffix Contents</param>
		/// <returns>処理結果</returns>
		//IOControlパラメータが参照渡し
		private ClResult IOControl(int io,
		                           ref byte[] prefix,
		                           ref byte[] suffix)
		{
			int ret = 0;

			// On any other platform neither branch runs, ret stays 0 and the method returns S_OK.
			if ((id == Platform.PlatformID.PID_CE_5) ||
			    (id == Platform.PlatformID.PID_CE_6) ||
			    (id == Platform.PlatformID.PID_CE_7))
			{
				try
				{
					// If the extended call throws, the fallback runs with the same buffers but
					// without _useDelim, so the delimiter is neither read nor written.
					ret = CEReader.DataOutputSettingsEx(
						io,
						ref _enableKeyboardEmulation,
						ref _autoEnterWay,
						ref _autoEnterChar,
						ref _showCodeType,
						ref _showCodeLen,
						prefix,
						prefix.Length,
						suffix,
						suffix.Length,
						ref _useDelim);
					Logger.WriteToLogFile(_logFile, String.Format("[DataOutputSettingsEx] 0x{0:X} result={1}", io, ret));
				}
				catch
				{
					ret = CEReader.DataOutputSettings(
						io,
						ref _enableKeyboardEmulation,
						ref _autoEnterWay,
						ref _autoEnterChar,
						ref _showCodeType,
						ref _showCodeLen,
						prefix,
						prefix.Length,
						suffix,
						suffix.Length);
					Logger.WriteToLogFile(_logFile, String.Format("[DataOutputSettings] 0x{0:X} result={1}", io, ret));
				}

				// Four bytes are allocated (cleared) but IntPtr.Size is passed as the length; the
				// delay itself uses only the low two bytes.
				IntPtr cptr = Marshal.AllocHGlobal(4);
				Marshal.WriteInt32(cptr, 0);
				byte[] buf = new byte[2];
				try
				{
					try
					{
						if (io == TagValue.IOCTL_DATAOUTPUT_READ)
						{
							int exRet = CEReader.DataOutputSetting_Extend(TagValue.IOCTL_DATAOUTPUT_READ, 0x0000, cptr, IntPtr.Size);
							Marshal.Copy(cptr, buf, 0, 2);
							// The value is little-endian: buf[0]=0xE8 and buf[1]=0x03 give 232 +
							// 3*256 = 1000 ms.
							_interCharacterDelay = (buf[1] << 8) + buf[0];
							Logger.WriteToLogFile(_logFile, String.Format("[Read] value={0} result={1}", _interCharacterDelay, exRet));
							// The delay result replaces ret only when the main call succeeded, so
							// an earlier error code is kept.
							if (ret == 0) ret = exRet;
						}
						else
						{
							// Splits the delay into low and high bytes, so 1000 becomes 0xE8 then
							// 0x03; the cleared upper bytes of cptr stay 0.
							buf[1] = (byte)(_interCharacterDelay >> 8);
							buf[0] = (byte)(_interCharacterDelay & 0xFF);
							Marshal.Copy(buf, 0, cptr, 2);
							int exRet = CEReader.DataOutputSetting_Extend(TagValue.IOCTL_DATAOUTPUT_WRITE, 0x0000, cptr, IntPtr.Size);
							Logger.WriteToLogFile(_logFile, String.Format("[Write] value={0} result={1}", _interCharacterDelay, exRet));
							if (ret == 0) ret = exRet;
						}
					}
					catch
					{
						// A throw from the delay call leaves ret unchanged and marks the delay as
						// unsupported for the getter.
						mStatus[0] = Enable_State.NotSupport;
					}
				}
				finally
				{
					buf = null;
					// The unmanaged buffer is freed on every path, including when the delay call
					// throws.
					Marshal.FreeHGlobal(cptr);
				}
			}
			else if ((id == Platform.PlatformID.PID_WM_6_1) ||
			         (id == Platform.PlatformID.PID_WM_6_5))
			{
				try
				{
					// Runs the same sequence as the CE branch, using the Windows Mobile bindings.
					ret = MobileReader.DataOutputSettingsEx(
						io,
						ref _enableKeyboardEmulation,
						ref _autoEnterWay,
						ref _autoEnterChar,
						ref _showCodeType,
						ref _showCodeLen,
						prefix,
						prefix.Length,
						suffix,
						suffix.Length,
						ref _useDelim);
					Logger.WriteToLogFile(_logFile, String.Format("[DataOutputSettingsEx] 0x{0:X} result={1}", io, ret));
				}
				catch
				{
					ret = MobileReader.DataOutputSettings(
						io,
						ref _enableKeyboardEmulation,
						ref _autoEnterWay,
						ref _autoEnterChar,
						ref _showCodeType,
						ref _showCodeLen,
						prefix,
						prefix.Length,
						suffix,
						suffix.Length);
					Logger.WriteToLogFile(_logFile, String.Format("[DataOutputSettings] 0x{0:X} result={1}", io, ret));
				}

				IntPtr cptr = Marshal.AllocHGlobal(4);
				Marshal.WriteInt32(cptr, 0);
				byte[] buf = new byte[2];
				try
				{
					try
					{
						if (io == TagValue.IOCTL_DATAOUTPUT_READ)
						{
							int exRet = MobileReader.DataOutputSetting_Extend(TagValue.IOCTL_DATAOUTPUT_READ, 0x0000, cptr, IntPtr.Size);
							Marshal.Copy(cptr, buf, 0, 2);
							_interCharacterDelay = (buf[1] << 8) + buf[0];
							Logger.WriteToLogFile(_logFile, String.Format("[Read] value={0} result={1}", _interCharacterDelay, exRet));
							if (ret == 0) ret = exRet;
						}
						else
						{
							buf[1] = (byte)(_interCharacterDelay >> 8);
							buf[0] = (byte)(_interCharacterDelay & 0xFF);
							Marshal.Copy(buf, 0, cptr, 2);
							int exRet = MobileReader.DataOutputSetting_Extend(TagValue.IOCTL_DATAOUTPUT_WRITE, 0x0000, cptr, IntPtr.Size);
							Logger.WriteToLogFile(_logFile, String.Format("[Write] value={0} result={1}", _interCharacterDelay, exRet));
							if (ret == 0) ret = exRet;
						}
					}
					catch
					{
						mStatus[0] = Enable_State.NotSupport;
					}
				}
				finally
				{
					buf = null;
					Marshal.FreeHGlobal(cptr);
				}
			}

			// ret holds the result of the main settings call, or of the delay call when the main
			// settings call succeeded.
			if (ret == 0)
			{
				return ClResult.S_OK;
			}
			return ClResult.S_ERR;
		}
	}
}
