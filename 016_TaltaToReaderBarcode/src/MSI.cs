/*
 * Holds the MSI symbology settings as raw integers and exchanges them with the native reader
 * layer. Public properties convert between those integers and enum, bool or range-checked int
 * views; setters only change the local copy. ReadValue and WriteValue pass a read or write code to
 * IOControl, which picks one of two native entries by module group and platform and hands all six
 * fields over by reference. A read therefore refreshes every property at once, and a write sends
 * every field's current value, not just the ones changed. A native return of zero becomes S_OK and
 * anything else becomes S_ERR.
 */
using System;
using TaltaTo.Mobile.Utility;

namespace TaltaTo.Reader.Barcode
{
    /// <summary>
    /// MSIクラス
    /// </summary>
    public class MSI : Symbology
    {
        /// <summary>
        /// Inclusive bounds checked by the Length1 and Length2 setters; 55 is accepted, and 56
        /// throws.
        /// </summary>
        public const int MaxValue = 55;
        public const int MinValue = 0;
        /// <summary>
        /// チェックデジット Modulo 10/11
        /// </summary>
        public const int Modulo10And11 = 0;
        /// <summary>
        /// チェックデジット Modulo 10 両方
        /// </summary>
        public const int Modulo10Double = 1;

        /// <summary>
        /// Each field below is passed by ref to the native call, so a read can leave values here
        /// that the property setters would never store, such as an out-of-range length.
        /// </summary>
        private int _enable;
        private int _length1;
        private int _length2;
        private int _checkDigitVerification;
        private int _transmitCheckDigit;
        private int _checkDigitAlgorithm;

        /// <summary>
        /// MSIクラスのコンストラクタ
        /// </summary>
        /// <param name="manager">リーダーマネージャクラス</param>
        public MSI(ReaderManager manager)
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
                // Only 0 and 1 have a named state; if a read leaves 2 here, the getter reports
                // NotSupport.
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
                // Setting NotSupport, or any other state, falls to the default branch and leaves
                // _enable unchanged, so the next write still sends the previous value.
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
                // A rejected value throws before assignment, so _length1 keeps its old value; for
                // example, setting 60 throws and the field stays as it was.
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
                // Same inclusive 0 to 55 rule as Length1, applied independently, with no check
                // that Length2 relates to Length1.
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
        /// チェックデジット検証
        /// </summary>
        public int VerifyCheckDigit
        {
            // Stored and sent as the raw int with no validation.
            get { return _checkDigitVerification; }
            set { _checkDigitVerification = value; }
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
                // Any nonzero raw value, including one read back from the reader, reads as true.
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
                // Only 0 or 1 is ever stored from this setter.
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
        /// チェックデジット検証に使用するアルゴリズムの取得と設定
        /// </summary>
        public int CheckDigitAlgorithm
        {
            // The setter accepts any int; the class declares Modulo10And11 as 0 and Modulo10Double
            // as 1 as named values.
            get { return _checkDigitAlgorithm; }
            set { _checkDigitAlgorithm = value; }
        }

        #region 公開処理
        /// <summary>
        /// リーダーパラメータ設定取得
        /// </summary>
        /// <returns>ClResult</returns>
        /// <exception cref="System.NotSupportedException">対応していないCode</exception>
        public override ClResult ReadValue()
        {
            // The read code makes IOControl overwrite all six fields from the reader.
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
            // The write code sends all six current field values in one call.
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
            // Stays zero if the module is supported but the platform matches neither PID branch,
            // which then yields S_OK with no native call.
            int result = 0x00;

            // The module decides which native entry is used: one group goes to the SE955 entry and
            // the other to the SE4500 entry; any other module returns Err_NotSupport.
            switch (mModule)
            {
                case ReaderModule.MotoSE955:
                case ReaderModule.MotoSE965:
                case ReaderModule.MotoSE1524:
                case ReaderModule.TalvaVelSM1:
                case ReaderModule.MotoSE965_I:
                case ReaderModule.MotoSE965_E:
                    {
                        // PID_CE_* ids use CEReader and PID_WM_* ids use MobileReader; both
                        // entries take the same arguments.
                        if (this.id == Platform.PlatformID.PID_CE_5 ||
                            this.id == Platform.PlatformID.PID_CE_6 ||
                            this.id == Platform.PlatformID.PID_CE_7)
                        {
                            // Arguments are positional, so the field order here must follow the
                            // entry's parameter list; both platform calls use the same order.
                            result = CEReader.Msi_1D_SE955(
                                io,
                                ref _enable,                        /*Enable*/
                                ref _length1,                       /*Length 1*/
                                ref _length2,                       /*Length 2*/
                                ref _checkDigitVerification,        /*Check Digit Verification*/
                                ref _transmitCheckDigit,            /*Transmit Check Digit*/
                                ref _checkDigitAlgorithm            /*Check Digit Algorithm*/
                                );
                            Logger.WriteToLogFile(_logFile, string.Format("[Msi_1D_SE955] 0x{0:X} result={1}", io, result));
                        }
                        else if (this.id == Platform.PlatformID.PID_WM_6_1 ||
                        this.id == Platform.PlatformID.PID_WM_6_5)
                        {
                            result = MobileReader.Msi_1D_SE955(
                                io,
                                ref _enable,                        /*Enable*/
                                ref _length1,                       /*Length 1*/
                                ref _length2,                       /*Length 2*/
                                ref _checkDigitVerification,        /*Check Digit Verification*/
                                ref _transmitCheckDigit,            /*Transmit Check Digit*/
                                ref _checkDigitAlgorithm            /*Check Digit Algorithm*/
                                );
                            Logger.WriteToLogFile(_logFile, string.Format("[Msi_1D_SE955] 0x{0:X} result={1}", io, result));
                        }
                    }
                    break;
                // Second module group, routed to the SE4500 entry with the same six fields in the
                // same order.
                case ReaderModule.MotoSE4500:
                case ReaderModule.MotoSE4507:
                case ReaderModule.IntermecEX25:
                case ReaderModule.MotoSR4750:
                case ReaderModule.MotoMR4750:
                    {
                        if (this.id == Platform.PlatformID.PID_CE_5 ||
                            this.id == Platform.PlatformID.PID_CE_6 ||
                            this.id == Platform.PlatformID.PID_CE_7)
                        {
                            // No try/catch surrounds these calls, so an exception from the native
                            // layer propagates to the caller of ReadValue or WriteValue.
                            result = CEReader.Msi_2D_SE4500(
                                io,
                                ref _enable,                        /*Enable*/
                                ref _length1,                       /*Length 1*/
                                ref _length2,                       /*Length 2*/
                                ref _checkDigitVerification,        /*Check Digit Verification*/
                                ref _transmitCheckDigit,            /*Transmit Check Digit*/
                                ref _checkDigitAlgorithm            /*Check Digit Algorithm*/
                                );
                            Logger.WriteToLogFile(_logFile, string.Format("[Msi_2D_SE4500] 0x{0:X} result={1}", io, result));
                        }
                        else if (this.id == Platform.PlatformID.PID_WM_6_1 ||
                                 this.id == Platform.PlatformID.PID_WM_6_5)
                        {
                            result = MobileReader.Msi_2D_SE4500(
                                io,
                                ref _enable,                        /*Enable*/
                                ref _length1,                       /*Length 1*/
                                ref _length2,                       /*Length 2*/
                                ref _checkDigitVerification,        /*Check Digit Verification*/
                                ref _transmitCheckDigit,            /*Transmit Check Digit*/
                                ref _checkDigitAlgorithm            /*Check Digit Algorithm*/
                                );
                            Logger.WriteToLogFile(_logFile, string.Format("[Msi_2D_SE4500] 0x{0:X} result={1}", io, result));
                        }
                    }
                    break;
                // Logged with the io code, for example "0x72", before returning Err_NotSupport.
                default:
                    Logger.WriteToLogFile(_logFile, string.Format("[Msi] 0x{0:X} Err_NotSupport", io));
                    return ClResult.Err_NotSupport;
            }
            // Only an exact zero counts as success; the specific nonzero code is logged above but
            // collapsed to S_ERR here.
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
