/*
 * Holds the Plessey symbology settings and exchanges them with the native reader layer. Properties
 * present the raw ints as an enum, bools or range-checked lengths, and setters change only the
 * local fields. ReadValue and WriteValue pass a read or write code to IOControl. IOControl accepts
 * a single module value, picks the CE or WM entry by platform, and passes five fields plus two
 * scratch locals by reference. A native exception or nonzero return becomes S_ERR, and zero
 * becomes S_OK.
 */
using System;
using TaltaTo.Mobile.Utility;

namespace TaltaTo.Reader.Barcode
{
    /// <summary>
    /// PlesseyCodeクラス
    /// </summary>
    public class Plessey : Symbology
    {
        /// <summary>
        /// Inclusive bounds for the Length1 and Length2 setters; values read back from the reader
        /// bypass them.
        /// </summary>
        public const int MaxValue = 55;
        public const int MinValue = 0;

        /// <summary>
        /// Raw values exchanged by ref; a read overwrites all five.
        /// </summary>
        private int _enable;
        private int _length1;
        private int _length2;
        private int _transmitCheckDigit;
        private int _unconventionalStop;

        /// <summary>
        /// PlesseyCodeクラスのコンストラクタ
        /// </summary>
        /// <param name="manager">リーダーマネージャクラス</param>
        public Plessey(ReaderManager manager)
        {
            this.id = Platform.GetID();
            mModule = manager.getDeviceModule;
        }


        /// <summary>
        /// Enable/Disable
        /// </summary>
        public Enable_State Enable
        {
            get
            {
                // Raw 0 and 1 map to FLASE and TRUE; anything else reports NotSupport.
                switch (_enable)
                {
                    case 0x00:
                        return Enable_State.FLASE;
                    case 0x01:
                        return Enable_State.TRUE;
                    default:
                        return Enable_State.NotSupport;
                }
            }
            set
            {
                Enable_State tmp = value;
                // Other states fall to default and leave _enable unchanged.
                switch (tmp)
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
        /// データ長_1
        /// </summary>
        /// <exception cref="System.ArgumentOutOfRangeException">指定値が範囲外指定</exception>
        public int Length1
        {
            get { return _length1; }
            set
            {
                // Throws before assignment, so _length1 keeps its value; for example, 0 and 55 are
                // accepted and -1 throws.
                if (value < MinValue || value > MaxValue)
                {
                    throw new ArgumentOutOfRangeException();
                }
                else
                {
                    _length1 = value;
                }
            }
        }

        /// <summary>
        /// データ長_2
        /// </summary>
        /// <exception cref="System.ArgumentOutOfRangeException">指定値が範囲外指定</exception>
        public int Length2
        {
            get { return _length2; }
            set
            {
                // Same inclusive 0 to 55 rule, checked independently of Length1.
                if (value < MinValue || value > MaxValue)
                {
                    throw new ArgumentOutOfRangeException();
                }
                else
                {
                    _length2 = value;
                }
            }
        }

        /// <summary>
        /// チェックデジットの読み出し
        /// </summary>
        /// <remarks>
        /// true:転送する
        ///  false:転送しない
        /// </remarks>
        public bool TransmitCheckDigit
        {
            get
            {
                // Any nonzero raw value reads as true.
                if (_transmitCheckDigit != 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (value == false)
                {
                    _transmitCheckDigit = 0;
                }
                else
                {
                    _transmitCheckDigit = 1;
                }
            }
        }

        /// <summary>
        /// Unconventional Stop
        /// </summary>
        public bool UnconventionalStop
        {
            get
            {
                // Nonzero reads as true; the setter stores only 0 or 1.
                if (_unconventionalStop != 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (value == false)
                {
                    _unconventionalStop = 0;
                }
                else
                {
                    _unconventionalStop = 1;
                }
            }
        }

        #region 公開処理
        /// <summary>
        /// リーダーパラメータ設定取得
        /// </summary>
        /// <returns>ClResult</returns>
        /// <exception cref="System.NotSupportedException">対応していないCode</exception>
        public override ClResult ReadValue()
        {
            // Read code: refreshes all five fields when the module and platform are supported.
            return IOControl((int)0x72);
        }

        /// <summary>
        /// リーダーパラメータ設定
        /// </summary>
        /// <returns>ClResult</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">指定値が範囲外指定</exception>
        /// <exception cref="System.NotSupportedException">対応していないCode</exception>
        public override ClResult WriteValue()
        {
            // Write code: sends all five current fields in one call.
            return IOControl((int)0x77);
        }
        #endregion

        #region 専用処理
        /// <summary>
        /// リーダーアクセス
        /// </summary>
        /// <param name="io">IOコード</param> 
        /// <returns>ClResult</returns>
        /// <exception cref="System.InvalidOperationException">不明な機種名称の通知が来る</exception>
        /// <exception cref="System.ArgumentException">指定値が誤っているために動作出来ない</exception>
        private ClResult IOControl(int io)
        {
            // Stays zero when the platform matches neither PID branch, giving S_OK with no native
            // call.
            int result = 0x00;
            // These locals are passed by ref, so a write always sends zero for them and anything
            // read into them is discarded when the method returns.
            int symbology_Length = 0;
            int mask_Procedure = 0;

            // Exactly one module value proceeds; every other module returns Err_NotSupport at
            // once, without a log entry.
            switch (mModule)
            {
                case ReaderModule.IntermecEX25:
                    break;
                default:
                    return ClResult.Err_NotSupport;
            }

            // PID_CE_* ids call CEReader and PID_WM_* ids call MobileReader, with identical
            // argument lists.
            if (this.id == Platform.PlatformID.PID_CE_5 ||
                this.id == Platform.PlatformID.PID_CE_6 ||
                this.id == Platform.PlatformID.PID_CE_7)
            {
                try
                {
                    // Arguments are positional: the unconventional-stop flag comes before the
                    // lengths, and two zero pointers close the list.
                    result = CEReader.Plessey(
                        io,
                        ref _enable,                                           /*Enable*/
                        ref _unconventionalStop,                               /*Unconventional Stop*/
                        ref _length1,                                          /*Length 1*/
                        ref _length2,                                          /*Length 2*/
                        ref symbology_Length,                               /*Symbology Length*/
                        ref mask_Procedure,                                 /*Mask Procedure*/
                        ref _transmitCheckDigit,                               /*Transmit Check Digit*/
                        System.IntPtr.Zero,                                 /*v139_0以降*/
                        System.IntPtr.Zero                                  /*v139_0以降*/
                        );
                    Logger.WriteToLogFile(_logFile, string.Format("[Plessey] 0x{0:X} result={1}", io, result));
                }
                catch
                {
                    // The call threw (e.g. no such entry point): nothing was read or written.
                    return ClResult.S_ERR;
                }
            }
            else if (this.id == Platform.PlatformID.PID_WM_6_1 ||
                this.id == Platform.PlatformID.PID_WM_6_5)
            {
                try
                {
                    // Same argument order as the CE call; any exception is turned into S_ERR
                    // below.
                    result = MobileReader.Plessey(
                        io,
                        ref _enable,                                           /*Enable*/
                        ref _unconventionalStop,                               /*Unconventional Stop*/
                        ref _length1,                                          /*Length 1*/
                        ref _length2,                                          /*Length 2*/
                        ref symbology_Length,                               /*Symbology Length*/
                        ref mask_Procedure,                                 /*Mask Procedure*/
                        ref _transmitCheckDigit,                               /*Transmit Check Digit*/
                        System.IntPtr.Zero,                                 /*v139_0以降*/
                        System.IntPtr.Zero                                  /*v139_0以降*/
                        );
                    Logger.WriteToLogFile(_logFile, string.Format("[Plessey] 0x{0:X} result={1}", io, result));
                }
                catch
                {
                    // As in the CE branch, an exception returns S_ERR without the log line.
                    return ClResult.S_ERR;
                }
            }
            // Only an exact zero counts as success; other codes are logged above and then
            // collapsed to S_ERR.
            if (result == 0x00)
            {
                return ClResult.S_OK;
            }
            else
            {
                return ClResult.S_ERR;
            }
        }
        #endregion
    }
}
