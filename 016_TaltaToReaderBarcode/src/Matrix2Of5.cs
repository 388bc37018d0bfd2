/*
 * Holds the Matrix 2 of 5 symbology settings as raw integers and exchanges them with the native
 * reader layer. Properties present those integers as an enum, bools or range-checked lengths, and
 * their setters only touch the local fields. ReadValue and WriteValue hand a read or write code to
 * IOControl, which accepts one module group, chooses the CE or WM native entry by platform, and
 * passes all six fields by reference. A read refreshes every property together, and a write sends
 * every field's current value. Zero from the native call becomes S_OK and anything else S_ERR.
 */
using System;
using TaltaTo.Mobile.Utility;

namespace TaltaTo.Reader.Barcode
{
    /// <summary>
    /// Matrix2Of5クラス
    /// </summary>
    public class Matrix2Of5 : Symbology
    {
        /// <summary>
        /// Inclusive bounds for the Length1 and Length2 setters only; values read from the reader
        /// are not checked against them.
        /// </summary>
        public const int MaxValue = 55;
        public const int MinValue = 0;

        /// <summary>
        /// Raw values passed by ref to the native call; after a read they hold exactly what the
        /// reader returned.
        /// </summary>
        private int _enable;
        private int _length1;
        private int _length2;
        private int _redundancy;
        private int _checkDigitVerification;
        private int _transmitCheckDigit;

        /// <summary>
        /// Matrix2Of5クラスのコンストラクタ
        /// </summary>
        /// <param name="manager">リーダーマネージャクラス</param>
        public Matrix2Of5(ReaderManager manager)
        {
            this.id = Platform.GetID();
            mModule = manager.getDeviceModule;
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
                // An out-of-range value throws before assignment, so _length1 is left unchanged;
                // for example, 55 is stored and 56 throws.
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
                // Same 0 to 55 inclusive rule as Length1, with no cross-check between the two
                // lengths.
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
        ///  冗長性
        /// </summary>
        /// <remarks>
        /// ｔｒｕｅ：有効
        ///  ｆａｌｓｅ：無効
        /// </remarks>
        public bool Redundancy
        {
            get
            {
                // Any nonzero raw value reads as true, so a reader value of 2 shows as true.
                if (_redundancy != 0)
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
                // Stores only 0 or 1.
                if (value == false)
                {
                    _redundancy = 0;
                }
                else
                {
                    _redundancy = 1;
                }
            }
        }

        /// <summary>
        /// チェック デジット検証のオン／オフ
        /// </summary>
        public bool VerifyCheckDigit
        {
            get
            {
                // Nonzero means on; the setter below writes only 0 or 1.
                if (_checkDigitVerification != 0)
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
                    _checkDigitVerification = 0;
                }
                else
                {
                    _checkDigitVerification = 1;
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
                // Same nonzero-is-true mapping, used for whether the check digit is transmitted.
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
        /// Enable/Disable
        /// </summary>
        public Enable_State Enable
        {
            get
            {
                // Only raw 0 and 1 map to FLASE and TRUE; any other raw value reports NotSupport.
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
                // States other than FLASE and TRUE leave _enable untouched, so the next WriteValue
                // sends the previous raw value.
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

        #region 公開処理
        /// <summary>
        /// リーダーパラメータ設定取得
        /// </summary>
        /// <returns>ClResult</returns>
        /// <exception cref="System.NotSupportedException">対応していないCode</exception>
        public override ClResult ReadValue()
        {
            // Read code: after this returns, every property shows the reader's current values.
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
            // Write code: the current value of every field is sent, including ones never set,
            // which are still zero on a fresh instance.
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
            // Left at zero when the platform matches neither PID branch, which gives S_OK without
            // a native call.
            int result = 0x00;

            // Only the listed module group is supported; any other module is logged and returns
            // Err_NotSupport.
            switch (mModule)
            {
                case ReaderModule.MotoSE4500:
                case ReaderModule.MotoSE4507:
                case ReaderModule.IntermecEX25:
                case ReaderModule.MotoSR4750:
                case ReaderModule.MotoMR4750:
                    // PID_CE_* ids call CEReader and PID_WM_* ids call MobileReader, with
                    // identical argument lists.
                    if (this.id == Platform.PlatformID.PID_CE_5 ||
                            this.id == Platform.PlatformID.PID_CE_6 ||
                            this.id == Platform.PlatformID.PID_CE_7)
                    {
                        // Arguments are positional, so the field order must follow the entry's
                        // parameters; redundancy comes between the lengths and the check digit
                        // flags.
                        result = CEReader.Matrix2Of5_2D_SE4500(
                            io,
                            ref _enable,                        /*Enable*/
                            ref _length1,                       /*Length 1*/
                            ref _length2,                       /*Length 2*/
                            ref _redundancy,                    /*Redundancy*/
                            ref _checkDigitVerification,        /*Check Digit Verification*/
                            ref _transmitCheckDigit             /*Transmit Check Digit*/
                            );
                        Logger.WriteToLogFile(_logFile, string.Format("[Matrix2Of5_2D_SE4500] 0x{0:X} result={1}", io, result));
                    }
                    else if (this.id == Platform.PlatformID.PID_WM_6_1 ||
                            this.id == Platform.PlatformID.PID_WM_6_5)
                    {
                        result = MobileReader.Matrix2Of5_2D_SE4500(
                            io,
                            ref _enable,                        /*Enable*/
                            ref _length1,                       /*Length 1*/
                            ref _length2,                       /*Length 2*/
                            ref _redundancy,                    /*Redundancy*/
                            ref _checkDigitVerification,        /*Check Digit Verification*/
                            ref _transmitCheckDigit             /*Transmit Check Digit*/
                            );
                        Logger.WriteToLogFile(_logFile, string.Format("[Matrix2Of5_2D_SE4500] 0x{0:X} result={1}", io, result));
                    }                    
                    break;
                // The log line records the io code, and no native call is made on this path.
                default:
                    Logger.WriteToLogFile(_logFile, string.Format("[Matrix2Of5_2D_SE4500] 0x{0:X} Err_NotSupport", io));
                    return ClResult.Err_NotSupport;
            }
            // There is no try/catch here, so a native exception propagates; otherwise only an
            // exact zero counts as success.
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
