/*
 * Holds the group separator replacement settings used for GS1-128 and exchanges them with the
 * native reader layer. There is no module check: ReadValue and WriteValue branch on the platform
 * id alone. Each makes two independent native calls, one for the separator byte string and one for
 * the enable flag and replacement character, and each call is wrapped in its own try. Exists
 * records whether the string call completed without throwing. The returned status reflects
 * whichever call last assigned result.
 */
using System;
using TaltaTo.Mobile.Utility;

namespace TaltaTo.Reader.Barcode
{
    /// <summary>
    ///  GS1-128のGS区切りコードクラス
    /// </summary>
    public class SeparatorChar : Symbology
    {
        /// <summary>
        /// Raw values exchanged by ref with the second native call; set to -1 when that call throws
        /// during a read.
        /// </summary>
        private int _enable;
        private int _separator;
        /// <summary>
        /// Holds only the bytes before the first zero returned by a read; on write it is sent with
        /// its own length.
        /// </summary>
        private byte[] _separatorBuf;
        private bool _exist;

        /// <summary>
        /// GS1-128のGS区切りコードクラスのコンストラクタ
        /// </summary>
        /// <param name="manager">リーダーマネージャクラス</param>
        public SeparatorChar(ReaderManager manager)
        {
            // Only the platform id is taken from the environment; the manager argument is not read
            // here.
            this.id = Platform.GetID();
        }

        /// <summary>
        /// 区切り文字を0から9または「A」（1個のみ）に置き換え使用の設定
        /// </summary>
        public int Enable
        {
            // Any int is stored; no range or state mapping is applied.
            get { return _enable; }
            set { _enable = value; }
        }

        /// <summary>
        /// 置き換える文字値
        /// </summary>
        public int Character
        {
            get { return _separator; }
            set { _separator = value; }
        }

        /// <summary>
        /// 区切り文字の字のグループを配列で返却（主にMOTOROLA製）
        /// </summary>
        public byte[] CharacterGroup
        {
            get { return _separatorBuf; }
            set { _separatorBuf = value; }
        }

        /// <summary>
        /// 値の有無
        /// </summary>
        public bool Exist
        {
            // Set by ReadValue and WriteValue, true when the string call completed and false when
            // it threw.
            get { return _exist; }
            set { _exist = value; }
        }

        /// <summary>
        ///   汎用パラメータ　読み取り
        /// </summary>
        /// <returns></returns>
        public override ClResult ReadValue()
        {
            int result = 0;

            if (this.id == Platform.PlatformID.PID_CE_5 ||
                this.id == Platform.PlatformID.PID_CE_6 ||
                this.id == Platform.PlatformID.PID_CE_7)
            {
                try
                {
                    // The read uses a fixed 8-byte buffer, and its capacity is passed by ref
                    // alongside it.
                    int len = 8;
                    byte[] buf = new byte[len];
                    result = CEReader.SeparatorStringEan128(Read, buf, ref len);
                    Logger.WriteToLogFile(_logFile, string.Format("[SeparatorStringEan128] 0x{0:X} result={1}", Read, result));
                    // The kept length comes from the first zero byte, not from len; if bytes 0 and
                    // 1 are nonzero and byte 2 is zero, 2 bytes are kept, and if there is no zero
                    // all 8 are kept.
                    int contentNum = CheckContents(buf);
                    _separatorBuf = null;
                    _separatorBuf = new byte[contentNum];
                    Buffer.BlockCopy(buf, 0, _separatorBuf, 0, contentNum);
                    buf = null;
                    _exist = true;
                }
                catch
                {
                    // On a throw the previous _separatorBuf is kept unchanged, and only Exist
                    // signals the failure.
                    _exist = false;
                }
                try
                {
                    // This call overwrites result, so when it succeeds its code alone decides the
                    // returned status.
                    result = CEReader.SeparatorEan128(Read, ref _enable, ref _separator);
                    Logger.WriteToLogFile(_logFile, string.Format("[SeparatorEan128] 0x{0:X} result={1}", Read, result));
                }
                catch
                {
                    // If this call throws, result keeps the string call's code, and Character
                    // keeps its previous value.
                    _enable = -1;
                }
            }
            else if (this.id == Platform.PlatformID.PID_WM_6_1 ||
                    this.id == Platform.PlatformID.PID_WM_6_5 ||
                    this.id == Platform.PlatformID.PID_CE_7)
            {
                try
                {
                    // Same read sequence through MobileReader for PID_WM_* ids.
                    int len = 8;
                    byte[] buf = new byte[len];
                    result = MobileReader.SeparatorStringEan128(Read, buf, ref len);
                    Logger.WriteToLogFile(_logFile, string.Format("[SeparatorStringEan128] 0x{0:X} result={1}", Read, result));
                    int contentNum = CheckContents(buf);
                    _separatorBuf = null;
                    _separatorBuf = new byte[contentNum];
                    Buffer.BlockCopy(buf, 0, _separatorBuf, 0, contentNum);
                    buf = null;
                    _exist = true;
                }
                catch
                {
                    _exist = false;
                }
                try
                {
                    result = MobileReader.SeparatorEan128(Read, ref _enable, ref _separator);
                    Logger.WriteToLogFile(_logFile, string.Format("[SeparatorEan128] 0x{0:X} result={1}", Read, result));
                }
                catch
                {
                    _enable = -1;
                }
            }

            // Zero means success; with both calls throwing, result stays at its initial zero and
            // S_OK is returned.
            if (result == 0)
            {
                return ClResult.S_OK;
            }
            else
            {
                return ClResult.S_ERR;
            }
        }

        /// <summary>
        ///   汎用パラメータ　書き込み
        /// </summary>
        /// <returns></returns>
        public override ClResult WriteValue()
        {
            int result = 0;

            if (this.id == Platform.PlatformID.PID_CE_5 ||
                this.id == Platform.PlatformID.PID_CE_6 ||
                this.id == Platform.PlatformID.PID_CE_7)
            {
                try
                {
                    // With no separator bytes set, the string call is skipped but Exist is still
                    // set to true.
                    if (_separatorBuf != null)
                    {
                        int len = _separatorBuf.Length;
                        result = CEReader.SeparatorStringEan128(Write, _separatorBuf, ref len);
                        Logger.WriteToLogFile(_logFile, string.Format("[SeparatorStringEan128] 0x{0:X} result={1}", Write, result));
                    }
                    _exist = true;
                }
                catch
                {
                    _exist = false;
                }
                try
                {
                    // The flag and character are sent even if the string call threw; an exception
                    // here is ignored and leaves result as it was.
                    result = CEReader.SeparatorEan128(Write, ref _enable, ref _separator);
                    Logger.WriteToLogFile(_logFile, string.Format("[SeparatorEan128] 0x{0:X} result={1}", Write, result));
                }
                catch
                {
                }
            }
            else if (this.id == Platform.PlatformID.PID_WM_6_1 ||
                    this.id == Platform.PlatformID.PID_WM_6_5 ||
                    this.id == Platform.PlatformID.PID_CE_7)
            {
                try
                {
                    // Same write sequence through MobileReader for PID_WM_* ids.
                    if (_separatorBuf != null)
                    {
                        int len = _separatorBuf.Length;
                        result = MobileReader.SeparatorStringEan128(Write, _separatorBuf, ref len);
                        Logger.WriteToLogFile(_logFile, string.Format("[SeparatorStringEan128] 0x{0:X} result={1}", Write, result));
                    }
                    _exist = true;
                }
                catch
                {
                    _exist = false;
                }
                try
                {
                    result = MobileReader.SeparatorEan128(Write, ref _enable, ref _separator);
                    Logger.WriteToLogFile(_logFile, string.Format("[SeparatorEan128] 0x{0:X} result={1}", Write, result));
                }
                catch
                {
                }
            }

            // Reflects the last call that assigned result; if neither ran or both threw, this is
            // S_OK.
            if (result == 0)
            {
                return ClResult.S_OK;
            }
            else
            {
                return ClResult.S_ERR;
            }
        }

        /// <summary>
        /// Returns the index of the first zero byte, or the array length if there is none;
        /// ReadValue uses it to size _separatorBuf.
        /// </summary>
        private int CheckContents(byte[] contents)
        {
            int i;
            for (i = 0; i < contents.Length; i++)
            {
                if (contents[i] == 0)
                    break;
            }
            return i;
        }
    }
}
