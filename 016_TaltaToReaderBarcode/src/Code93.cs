/*
 * Holds the Code93 settings of the built-in scanner (the enable flag and two length values) as int
 * fields, and moves them to or from the device through one native call. ReadValue and WriteValue
 * differ only in the code they hand to IOControl. IOControl picks the native routine from the
 * scanner module and the platform family captured in the constructor. The three fields are passed
 * by ref, so they carry values to the device on a write and receive the device's values on a read:
 * set the properties before WriteValue, and read them after ReadValue.
 */
using System;
using TaltaTo.Mobile.Utility;
namespace TaltaTo.Reader.Barcode
{
    public class Code93 : Symbology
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

        #endregion

        #region 屬性
        /// <summary>
        /// 是否允許開啟Code93條碼
        /// </summary>
        private int _enable;
        /// <summary>
        /// Maps the stored int to the enum: 0 is FLASE and 1 is TRUE. Any other value, such as one
        /// written back by the native call, reads as NotSupport.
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
                // Only FLASE and TRUE are stored; assigning NotSupport leaves _enable as it was.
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
        /// 1st保留Code93條碼長度，上下限值均為(0～55)
        /// </summary>
        private int _length1;
        public int Length1
        {
            get { return _length1; }
            set
            {
                // The range is inclusive, the same as MinValue and MaxValue: 55 is kept, while 56
                // or -1 throws and the old value stays.
                if (value < 0 || value > 55)
                    throw new ArgumentOutOfRangeException();
                else
                    _length1 = value;
            }
        }

        /// <summary>
        /// 2nd保留Code93條碼長度，上下限值均為(0～55)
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

        #endregion

        #region 公開函式

        public Code93(ReaderManager manager)
        {
            // The platform and module are taken once here, and IOControl uses these values on
            // every call.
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

            // Six modules share the SE955 routine and five share the SE4500 routine. Any other
            // module is logged and returns Err_NotSupport without passing the fields to the
            // device.
            switch (this.mModule)
            {
                case ReaderModule.MotoSE965:
                case ReaderModule.MotoSE955:
                case ReaderModule.MotoSE1524:
                case ReaderModule.TalvaVelSM1:
                case ReaderModule.MotoSE965_I:
                case ReaderModule.MotoSE965_E:
                    if (this.id == Platform.PlatformID.PID_CE_5 || this.id == Platform.PlatformID.PID_CE_6
                        || this.id == Platform.PlatformID.PID_CE_7)
                    {
                        // CE 5, 6 and 7 go through CEReader, and Windows Mobile 6.1 and 6.5 go
                        // through MobileReader with the same arguments. Each call logs the code in
                        // hex together with the native return.
                        result = CEReader.Code93_1D_SE955(io, ref _enable, ref _length1, ref _length2);
                        Logger.WriteToLogFile(_logFile, string.Format(@"[Code93_1D_SE955] 0x{0:X} result={1}", io, result));
                    }
                    else if (this.id == Platform.PlatformID.PID_WM_6_1 || this.id == Platform.PlatformID.PID_WM_6_5)
                    {
                        result = MobileReader.Code93_1D_SE955(io, ref _enable, ref _length1, ref _length2);
                        Logger.WriteToLogFile(_logFile, string.Format(@"[Code93_1D_SE955] 0x{0:X} result={1}", io, result));
                    }
                    break;
                case ReaderModule.MotoSE4500:
                case ReaderModule.MotoSE4507:
                case ReaderModule.IntermecEX25:
                case ReaderModule.MotoSR4750:
                case ReaderModule.MotoMR4750:
                    if (this.id == Platform.PlatformID.PID_CE_5 || this.id == Platform.PlatformID.PID_CE_6
                        || this.id == Platform.PlatformID.PID_CE_7)
                    {
                        result = CEReader.Code93_2D_SE4500(io, ref _enable, ref _length1, ref _length2);
                        Logger.WriteToLogFile(_logFile, string.Format(@"[Code93_2D_SE4500] 0x{0:X} result={1}", io, result));
                    }
                    else if (this.id == Platform.PlatformID.PID_WM_6_1 || this.id == Platform.PlatformID.PID_WM_6_5)
                    {
                        result = MobileReader.Code93_2D_SE4500(io, ref _enable, ref _length1, ref _length2);
                        Logger.WriteToLogFile(_logFile, string.Format(@"[Code93_2D_SE4500] 0x{0:X} result={1}", io, result));
                    }
                    break;
                default:
                    Logger.WriteToLogFile(_logFile, string.Format(@"[Code93] 0x{0:X} Err_NotSupport", io));
                    return ClResult.Err_NotSupport;
            }

            // A native return of 0 is success, and any other number becomes S_ERR, so the device's
            // own error number appears only in the log line.
            if (result == 0)
                return ClResult.S_OK;
            else
                return ClResult.S_ERR;
        }

        #endregion
    }
}
