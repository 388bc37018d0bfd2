/*
 * Keeps the Industrial 2 of 5 settings, an enable flag and two lengths, and exchanges them with
 * the native reader library. ReadValue and WriteValue both go through IOControl with different
 * operation codes. IOControl picks CEReader or MobileReader by platform ID and the 1D or 2D native
 * call by reader module, and it passes all three fields by ref. Setting a property changes only
 * the local field until WriteValue is called.
 */
using System;
using TaltaTo.Mobile.Utility;

namespace TaltaTo.Reader.Barcode
{
    /// <summary>
    /// Industrial2Of5類別。
    /// </summary>
    public class Industrial2Of5 : Symbology
    {
        #region "public constant"
        /// <summary>
        /// 長度最大值
        /// </summary>
        public const int MaxValue = 55;
        /// <summary>
        /// 長度最小值
        /// </summary>
        public const int MinValue = 0;
        #endregion

        #region "private variable"
        /// <summary>
        /// Held as the ints the native calls take by ref, so a read can overwrite all three at
        /// once.
        /// </summary>
        private int _enable;
        private int _length1;
        private int _length2;
        #endregion

        /// <summary>
        /// The platform ID and reader module captured here decide the path of every later IOControl
        /// call.
        /// </summary>
        public Industrial2Of5(ReaderManager manager)
        {
            id = Platform.GetID();
            mModule = manager.getDeviceModule;
        }

        #region "public Property"
        /// <summary>
        /// 設定第一個長度。
        /// </summary>
        public int Length1
        {
            get { return this._length1; }
            set
            {
                // Accepts 0 to 55 inclusive; for example 55 is stored and 56 throws, for both
                // Length1 and Length2.
                if (value < MinValue || value > MaxValue)
                    throw new ArgumentOutOfRangeException();
                _length1 = value;
            }
        }

        /// <summary>
        /// 設定第二個長度。
        /// </summary>
        public int Length2
        {
            get { return this._length2; }
            set
            {
                if (value < MinValue || value > MaxValue)
                    throw new ArgumentOutOfRangeException();
                _length2 = value;
            }
        }

        /// <summary>
        /// 致能屬性。
        /// </summary>
        public Enable_State Enable
        {
            get
            {
                // 0 reads as FLASE, 1 as TRUE, and any other value as NotSupport; the setter
                // ignores NotSupport and keeps the old value.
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
                switch (value)
                {
                    case Enable_State.FLASE:
                        this._enable = 0;
                        break;
                    case Enable_State.TRUE:
                        this._enable = 1;
                        break;
                }
            }
        }

        #endregion

        public override ClResult ReadValue()
        {
            // Read and write share IOControl and differ only in the code passed as io.
            return IOControl(114);
        }

        public override ClResult WriteValue()
        {
            return IOControl(119);
        }

        private ClResult IOControl(int io)
        {
            int retval = 0;

            // Both module groups carry the same three fields; only the native function differs,
            // and the platform ID picks the library.
            switch (mModule)
            {
                case ReaderModule.MotoSE955:
                case ReaderModule.MotoSE965:
                case ReaderModule.MotoSE1524:
                case ReaderModule.TalvaVelSM1:
                case ReaderModule.MotoSE965_I:
                case ReaderModule.MotoSE965_E:
                    if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
                    {
                        retval = CEReader.Industrial2Of5_1D_SE955(io, ref _enable, ref _length1, ref _length2);
                        Logger.WriteToLogFile(_logFile, String.Format("[Industrial2Of5_1D_SE955] 0x{0:X} result={1}", io, retval));
                    }
                    else if (id == Platform.PlatformID.PID_WM_6_1 || id == Platform.PlatformID.PID_WM_6_5)
                    {
                        retval = MobileReader.Industrial2Of5_1D_SE955(io, ref _enable, ref _length1, ref _length2);
                        Logger.WriteToLogFile(_logFile, String.Format("[Industrial2Of5_1D_SE955] 0x{0:X} result={1}", io, retval));
                    }
                    break;

                case ReaderModule.MotoSE4500:
                case ReaderModule.MotoSE4507:
                case ReaderModule.IntermecEX25:
                case ReaderModule.MotoSR4750:
                case ReaderModule.MotoMR4750:
                    if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
                    {
                        retval = CEReader.Industrial2Of5_2D_SE4500(io, ref _enable, ref _length1, ref _length2);
                        Logger.WriteToLogFile(_logFile, String.Format("[Industrial2Of5_2D_SE4500] 0x{0:X} result={1}", io, retval));
                    }
                    else if (id == Platform.PlatformID.PID_WM_6_1 || id == Platform.PlatformID.PID_WM_6_5)
                    {
                        retval = MobileReader.Industrial2Of5_2D_SE4500(io, ref _enable, ref _length1, ref _length2);
                        Logger.WriteToLogFile(_logFile, String.Format("[Industrial2Of5_2D_SE4500] 0x{0:X} result={1}", io, retval));
                    }
                    break;
                // Unlisted modules get Err_NotSupport without any native call being made.
                default:
                    Logger.WriteToLogFile(_logFile, String.Format("[Industrial2Of5] 0x{0:X} Err_NotSupport", io));
                    return ClResult.Err_NotSupport;
            }

            // A zero code maps to S_OK and any other code to S_ERR; the native call has no try
            // around it, so its exceptions reach the caller.
            if (retval == 0)
                return ClResult.S_OK;
            else
                return ClResult.S_ERR;
        }
    }
}
