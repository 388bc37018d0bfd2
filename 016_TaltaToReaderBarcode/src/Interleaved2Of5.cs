/*
 * Holds the Interleaved 2 of 5 settings of the built-in scanner and exchanges them with the device
 * through native calls, in the same read/write pattern as Code93. ReadValue and WriteValue pass
 * different codes into IOControl. IOControl makes two calls in order: first the quiet-zone setting
 * for this symbology, then the main settings call chosen by scanner module and platform. All
 * settings live in int fields passed by ref, so values set through the properties are sent on a
 * write, and on a read the fields are overwritten with the device's values. The bool and enum
 * properties only translate those ints.
 */
using System;
using TaltaTo.Mobile.Utility;
namespace TaltaTo.Reader.Barcode
{
    public class Interleaved2Of5 : Symbology
    {
        #region 常數

        /// <summary>
        /// 上下限值
        /// </summary>
        public const int MaxValue = 55;

        /// <summary>
        /// 上下限值
        /// </summary>
        public const int MinValue = 0;

        /// <summary>
        /// 不驗證
        /// </summary>
        public const int VerifyDisable = 0;

        /// <summary>
        /// USS驗證
        /// </summary>
        public const int VerifyUSS = 1;

        /// <summary>
        /// OPCC驗證
        /// </summary>
        public const int VerifyOPCC = 2;
        #endregion

        #region 屬性
        /// <summary>
        /// 是否允許開啟Interleaved2Of5條碼
        /// </summary>
        private int _enable;
        /// <summary>
        /// 0 reads as FLASE, 1 as TRUE, and anything else as NotSupport.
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
                // The setter ignores NotSupport, and the field keeps its value.
                switch (value)
                {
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
        /// 1st保留Interleaved2Of5條碼長度，上下限值均為(0～55)
        /// </summary>
        private int _length1;
        public int Length1
        {
            get { return _length1; }
            set
            {
                // The range is inclusive 0 to 55: 0 and 55 are accepted, while 56 throws
                // ArgumentOutOfRangeException and the old value stays.
                if (value < 0 || value > 55)
                    throw new ArgumentOutOfRangeException();
                else
                    _length1 = value;
            }
        }

        /// <summary>
        /// 2nd保留Interleaved2Of5條碼長度，上下限值均為(0～55)
        /// </summary>
        private int _length2;
        public int Length2
        {
            get { return _length2; }
            set
            {
                // Same inclusive 0 to 55 check as Length1.
                if (value < 0 || value > 55)
                    throw new ArgumentOutOfRangeException();
                else
                    _length2 = value;
            }
        }

        /// <summary>
        /// 驗證方式
        /// </summary>
        private int _checkDigitVerification;
        /// <summary>
        /// There is no range check, so any int is stored and sent. The VerifyDisable, VerifyUSS and
        /// VerifyOPCC constants name 0, 1 and 2.
        /// </summary>
        public int VerifyCheckDigit
        {
            get { return _checkDigitVerification; }
            set { _checkDigitVerification = value; }
        }

        /// <summary>
        /// 傳輸檢查碼
        /// </summary>
        private int _transmitCheckDigit;
        public bool TransmitCheckDigit
        {
            get
            {
                // Any nonzero value reads as true, so a 2 written back by the device still reports
                // true. The setter only ever stores 0 or 1.
                if (_transmitCheckDigit == 0)
                    return false;
                else
                    return true;
            }
            set { _transmitCheckDigit = value == false ? 0 : 1; }
        }

        /// <summary>
        /// 轉換EAN13
        /// </summary>
        private int _convertToEAN13;
        public bool ConvertEAN13
        {
            get
            {
                // Same nonzero-is-true rule as TransmitCheckDigit.
                if (_convertToEAN13 == 0)
                    return false;
                else
                    return true;
            }
            set { _convertToEAN13 = value == false ? 0 : 1; }
        }

        /// <summary>
        /// 是否允許Quiet Zone (適用於8600-G, 8800-G)
        /// </summary>
        private int _quietzone;
        public Enable_State EnableQuietZone
        {
            get
            {
                // The value -1, stored when the quiet-zone call throws, falls to default and reads
                // as NotSupport. So does any other value besides 0 and 1.
                switch (_quietzone)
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
                switch (value)
                {
                    case Enable_State.FLASE:
                        _quietzone = 0;
                        break;
                    case Enable_State.TRUE:
                        _quietzone = 1;
                        break;
                }
            }
        }

        /// <summary>
        /// Security Level
        /// </summary>
        private int _securityLevel;
        /// <summary>
        /// Stored without a range check. Only the SE4500, SE4507 and MR4750 branch passes it to the
        /// device, so for other modules it is neither sent nor refreshed.
        /// </summary>
        public int SecurityLevel
        {
            get { return _securityLevel; }
            set { _securityLevel = value; }
        }
        #endregion

        #region 公開函式

        public Interleaved2Of5(ReaderManager manager)
        {
            this.id = Platform.GetID();
            this.mModule = manager.getDeviceModule;
        }

        /// <summary>
        /// 讀取條碼效能參數
        /// </summary>
        /// <returns></returns>
        public override ClResult ReadValue()
        {
            return IOControl(114);
        }

        /// <summary>
        /// 寫入條碼效能參數
        /// </summary>
        /// <returns></returns>
        public override ClResult WriteValue()
        {
            return IOControl(119);
        }
        #endregion

        #region 私有函式

        private ClResult IOControl(int io)
        {
            int result = 0;

            //1.先設定Quiet zone
            if (this.id == Platform.PlatformID.PID_CE_5 || this.id == Platform.PlatformID.PID_CE_6
                || this.id == Platform.PlatformID.PID_CE_7)
            {
                try
                {
                    // The symbology is sent as its enum number, which is 11 here because CodaBar
                    // is 1 and the values run on from it. A throw from the native call is caught
                    // and marks _quietzone as -1, so the property reports NotSupport and IOControl
                    // goes on to the main settings.
                    result = CEReader.QuietZone(io, (int)SymbologyType.SYM_Interleaved2Of5, ref _quietzone);
                }
                catch
                {
                    _quietzone = -1;
                }
            }
            else if (this.id == Platform.PlatformID.PID_WM_6_1 || this.id == Platform.PlatformID.PID_WM_6_5)
            {
                try
                {
                    // Same call through MobileReader for Windows Mobile 6.1 and 6.5. Any other
                    // platform skips the quiet-zone step.
                    result = MobileReader.QuietZone(io, (int)SymbologyType.SYM_Interleaved2Of5, ref _quietzone);
                }
                catch
                {
                    _quietzone = -1;
                }
            }

            //2.再設定其餘條碼
            switch (this.mModule)
            {
                // The quiet-zone step has already run by the time this switch is reached, even for
                // a module that ends in Err_NotSupport.
                case ReaderModule.MotoSE965:
                case ReaderModule.MotoSE955:
                case ReaderModule.MotoSE1524:
                case ReaderModule.TalvaVelSM1:
                case ReaderModule.MotoSE965_I:
                case ReaderModule.MotoSE965_E:
                    if (this.id == Platform.PlatformID.PID_CE_5 || this.id == Platform.PlatformID.PID_CE_6
                        || this.id == Platform.PlatformID.PID_CE_7)
                    {
                        // The six 1D modules use the SE955 routine, which passes the six enable,
                        // length and check-digit fields.
                        result = CEReader.Interleaved2Of5_1D_SE955(io, ref _enable, ref _length1, ref _length2, ref _checkDigitVerification, ref _transmitCheckDigit, ref _convertToEAN13);
                        Logger.WriteToLogFile(_logFile, string.Format(@"[Interleaved2Of5_1D_SE955] 0x{0:X} result={1}", io, result));
                    }
                    else if (this.id == Platform.PlatformID.PID_WM_6_1 || this.id == Platform.PlatformID.PID_WM_6_5)
                    {
                        result = MobileReader.Interleaved2Of5_1D_SE955(io, ref _enable, ref _length1, ref _length2, ref _checkDigitVerification, ref _transmitCheckDigit, ref _convertToEAN13);
                        Logger.WriteToLogFile(_logFile, string.Format(@"[Interleaved2Of5_1D_SE955] 0x{0:X} result={1}", io, result));
                    }
                    break;
                // EX25 uses the SE4500 routine without the security level. SE4500, SE4507 and
                // MR4750 below use the _Ex form, which also carries _securityLevel.
                case ReaderModule.IntermecEX25:
                    if (this.id == Platform.PlatformID.PID_CE_5 || this.id == Platform.PlatformID.PID_CE_6
                        || this.id == Platform.PlatformID.PID_CE_7)
                    {
                        result = CEReader.Interleaved2Of5_2D_SE4500(io, ref _enable, ref _length1, ref _length2, ref _checkDigitVerification, ref _transmitCheckDigit, ref _convertToEAN13);
                        Logger.WriteToLogFile(_logFile, string.Format(@"[Interleaved2Of5_2D_SE4500] 0x{0:X} result={1}", io, result));
                    }
                    else if (this.id == Platform.PlatformID.PID_WM_6_1 || this.id == Platform.PlatformID.PID_WM_6_5)
                    {
                        result = MobileReader.Interleaved2Of5_2D_SE4500(io, ref _enable, ref _length1, ref _length2, ref _checkDigitVerification, ref _transmitCheckDigit, ref _convertToEAN13);
                        Logger.WriteToLogFile(_logFile, string.Format(@"[Interleaved2Of5_2D_SE4500] 0x{0:X} result={1}", io, result));
                    }
                    break;
                // MotoSR4750 is not listed in any case, so unlike in Code93 it falls to default
                // and returns Err_NotSupport.
                case ReaderModule.MotoSE4500:
                case ReaderModule.MotoSE4507:
                case ReaderModule.MotoMR4750:
                    if (this.id == Platform.PlatformID.PID_CE_5 || this.id == Platform.PlatformID.PID_CE_6
                        || this.id == Platform.PlatformID.PID_CE_7)
                    {
                        result = CEReader.Interleaved2Of5_2D_SE4500_Ex(io, ref _enable, ref _length1, ref _length2, ref _checkDigitVerification, ref _transmitCheckDigit, ref _convertToEAN13, ref _securityLevel);
                        Logger.WriteToLogFile(_logFile, string.Format(@"[Interleaved2Of5_2D_SE4500] 0x{0:X} result={1}", io, result));
                    }
                    else if (this.id == Platform.PlatformID.PID_WM_6_1 || this.id == Platform.PlatformID.PID_WM_6_5)
                    {
                        result = MobileReader.Interleaved2Of5_2D_SE4500_Ex(io, ref _enable, ref _length1, ref _length2, ref _checkDigitVerification, ref _transmitCheckDigit, ref _convertToEAN13, ref _securityLevel);
                        Logger.WriteToLogFile(_logFile, string.Format(@"[Interleaved2Of5_2D_SE4500] 0x{0:X} result={1}", io, result));
                    }
                    break;
                default:
                    Logger.WriteToLogFile(_logFile, string.Format(@"[Interleaved2Of5] 0x{0:X} Err_NotSupport", io));
                    return ClResult.Err_NotSupport;
            }

            // result here is the value from the module branch, which replaced the quiet-zone
            // return. 0 gives S_OK and any other value gives S_ERR.
            if (result == 0)
                return ClResult.S_OK;
            else
                return ClResult.S_ERR;
        }

        #endregion
    }
}
