/*
 * Keeps the Code 128 settings of the barcode reader in private int fields and moves them to and
 * from the native reader library in one batch. The properties map each field to Enable_State or to
 * a checked integer. A stored 0 reads as FLASE and 1 as TRUE, and any other value reads as
 * NotSupport, such as the -1 left after a failed native call. ReadValue, WriteValue, ReadSegment
 * and WriteSegment all go through IOControl, which picks CEReader or MobileReader by platform ID
 * and the 1D or 2D native call by reader module. To change the reader, set properties and then
 * call WriteValue; to see the reader's values, call ReadValue before reading properties.
 */
using System;
using TaltaTo.Mobile.Utility;

namespace TaltaTo.Reader.Barcode
{
    /// <summary>
    /// Code128類別。
    /// </summary>
    public class Code128 : Symbology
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
        /// <summary>
        /// 多包合併不啟用(使用於 ISBTConcatenation)
        /// </summary>
        public const int ConcatenationDisable = 0;
        /// <summary>
        /// 多包合併啟用(使用於 ISBTConcatenation)
        /// </summary>
        public const int ConcatenationEnable = 1;
        /// <summary>
        /// 多包合併自動辨認(使用於 ISBTConcatenation)
        /// </summary>
        public const int ConcatenationAutoDiscriminate = 2;
        #endregion

        #region "private variable"
        /// <summary>
        /// Each setting is held as the int that the native calls take by ref, so IOControl hands
        /// these fields over directly and a read can overwrite them in place.
        /// </summary>
        private int _enable;
        private int _gs1128;
        private int _isbt128;
        private int _length1;
        private int _length2;
        private int _enableFormat;
        private int _enableIsbtConcatenation;
        private int _isbtConcatenationRedundancy;
        private int _quietzone;
        /// <summary>
        /// One-byte separator arrays that travel with the GS1-128 formatting call; null stands for
        /// no separator and is sent as a single zero byte.
        /// </summary>
        private byte[] cAIMark1;
        private byte[] cAIMark2;
        #endregion

        /// <summary>
        /// Reads the platform ID and the manager's reader module once; IOControl relies on both to
        /// choose which native functions to call.
        /// </summary>
        public Code128(ReaderManager manager)
        {
            id = Platform.GetID();
            mModule = manager.getDeviceModule;
        }

        #region "public Property"
        /// <summary>
        /// 設定 Code128 致能屬性
        /// </summary>
        public Enable_State Code128Enable
        {
            // Maps the stored int: 0 gives FLASE, 1 gives TRUE, and anything else, for example -1,
            // gives NotSupport.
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
                // Only FLASE and TRUE change the field; setting NotSupport leaves the previous
                // value in place, so it cannot be used to clear a setting.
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

        /// <summary>
        /// 設定 GS1-128 致能屬性。
        /// </summary>
        public Enable_State GS1128Enable
        {
            get
            {
                // Sent and read by both the 1D and the 2D module calls in IOControl, in every kind
                // of transfer.
                switch (_gs1128)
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
                        this._gs1128 = 0;
                        break;
                    case Enable_State.TRUE:
                        this._gs1128 = 1;
                        break;
                }
            }
        }

        /// <summary>
        /// 設定 Standard ISBT 128 致能屬性。
        /// </summary>
        public Enable_State ISBT128Enable
        {
            get
            {
                // Like GS1128Enable, this flag is passed to both the 1D and the 2D module calls.
                switch (_isbt128)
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
                        this._isbt128 = 0;
                        break;
                    case Enable_State.TRUE:
                        this._isbt128 = 1;
                        break;
                }
            }
        }

        /// <summary>
        /// 設定第一個長度。(SE955不支援)
        /// </summary>
        public int Length1
        {
            // Sent by the CodeLength call that starts IOControl on the CE and WM platforms, for
            // full and segment transfers alike.
            get { return this._length1; }
            set
            {
                // Accepts 0 to 55 inclusive, so 56 or -1 throws; after a failed CodeLength call
                // the getter returns -1, a value this setter itself would reject.
                if (value < MinValue || value > MaxValue)
                    throw new ArgumentOutOfRangeException();
                _length1 = value;
            }
        }

        /// <summary>
        /// 設定第二個長度。(SE955不支援)
        /// </summary>
        public int Length2
        {
            get { return this._length2; }
            set
            {
                // Same 0 to 55 check as Length1; both lengths always go to the reader together.
                if (value < MinValue || value > MaxValue)
                    throw new ArgumentOutOfRangeException();
                _length2 = value;
            }
        }

        /// <summary>
        /// Code 128 多包合併致能屬性。(SE955不支援)
        /// </summary>
        public int ISBTConcatenation
        {
            get
            {
                // Returns -1 for MotoSE955, the three MotoSE965 variants, TalvaVelSM1 and
                // MotoSE1524. IOControl sends these modules through the 1D call, which carries no
                // concatenation value. Other modules return the stored value.
                if (mModule == ReaderModule.MotoSE955)
                    return -1;
                else if (mModule == ReaderModule.MotoSE965 ||
                    mModule == ReaderModule.MotoSE965_I || 
                    mModule == ReaderModule.MotoSE965_E)
                    return -1;
                else if (mModule == ReaderModule.TalvaVelSM1)
                    return -1;
                else if (mModule == ReaderModule.MotoSE1524)
                    return -1;
                else
                    return _enableIsbtConcatenation;
            }
            set
            {
                // On those modules a set is ignored without an error; on the others any int is
                // stored unchecked, though the constants offer 0, 1 and 2.
                if (mModule == ReaderModule.MotoSE955)
                    return;
                else if (mModule == ReaderModule.MotoSE965 ||
                    mModule == ReaderModule.MotoSE965_I ||
                    mModule == ReaderModule.MotoSE965_E)
                    return;
                else if (mModule == ReaderModule.TalvaVelSM1)
                    return;
                else if (mModule == ReaderModule.MotoSE1524)
                    return;
                else
                    _enableIsbtConcatenation = value;
            }
        }

        /// <summary>
        /// 多包合併 - 設定重複掃描次數(SE955不支援)
        /// <para>0 ~ 20 期間。</para>
        /// </summary>
        public int ISBTRedundancy
        {
            get
            {
                // Returns -1 for MotoSE955, MotoSE965, TalvaVelSM1 and MotoSE1524 only;
                // MotoSE965_I and MotoSE965_E return the stored value, although IOControl's 1D
                // call for them does not send it.
                if (mModule == ReaderModule.MotoSE955)
                    return -1;
                else if (mModule == ReaderModule.MotoSE965)
                    return -1;
                else if (mModule == ReaderModule.TalvaVelSM1)
                    return -1;
                else if (mModule == ReaderModule.MotoSE1524)
                    return -1;
                else
                    return _isbtConcatenationRedundancy;
            }
            set
            {
                if (mModule == ReaderModule.MotoSE955)
                    return;
                else if (mModule == ReaderModule.MotoSE965)
                    return;
                else if (mModule == ReaderModule.TalvaVelSM1)
                    return;
                else if (mModule == ReaderModule.MotoSE1524)
                    return;
                else
                {
                    // Allowed range is 0 to 20 inclusive, so 21 throws; the stored value reaches
                    // the reader only through the 2D module call.
                    if (value < 0 || value > 20)
                        throw new System.ArgumentOutOfRangeException();
                    else
                        _isbtConcatenationRedundancy = value;
                }
            }
        }

        /// <summary>
        /// 設定 Quiet Zone 致能屬性。(SE955、SE965、SE1524不支援)
        /// </summary>
        public Enable_State EnableQuietZone
        {
            get
            {
                // Sent or read only when IOControl runs with all set to true, that is from
                // ReadValue or WriteValue, and only on the CE or WM platforms. An exception there
                // leaves -1, read here as NotSupport.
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
                        this._quietzone = 0;
                        break;
                    case Enable_State.TRUE:
                        this._quietzone = 1;
                        break;
                }
            }
        }

        /// <summary>
        /// 格式化 GS1-128 資料格式(ex: [01] 0123456789012)
        /// </summary>
        public Enable_State GS1128EnableFormat
        {
            get
            {
                // Travels with the two separators in the FormattingEan128 call, so ReadSegment and
                // WriteSegment skip it just as they skip the quiet zone.
                switch (_enableFormat)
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
                        this._enableFormat = 0;
                        break;
                    case Enable_State.TRUE:
                        this._enableFormat = 1;
                        break;
                }
            }
        }

        /// <summary>
        /// 用於 Segment - [
        /// </summary>
        public byte[] LeftSeparator
        {
            get { return this.cAIMark1; }
            // Stores the caller's array itself, not a copy, so later changes to its bytes are sent
            // by the next WriteValue; ReadValue replaces it with a one-byte array or null.
            set { cAIMark1 = value; }
        }

        /// <summary>
        /// 用於 Segment - ]
        /// </summary>
        public byte[] RightSeparator
        {
            get { return this.cAIMark2; }
            set { cAIMark2 = value; }
        }
        #endregion

        #region "public method"
        public ClResult ReadSegment()
        {
            // One scratch byte serves as both separator arguments. With all set to false,
            // IOControl skips the quiet-zone and formatting calls, so this array is never passed
            // on and the stored separators stay as they are. The code lengths and the module's
            // enable flags are still read.
            byte[] c1 = new byte[1];
            return IOControl(Read, ref c1, ref c1, false);
        }

        public ClResult WriteSegment()
        {
            // Writes the code lengths and the module flags without sending the quiet zone, the
            // GS1-128 formatting flag or the separators.
            byte[] c1 = new byte[1];
            return IOControl(Write, ref c1, ref c1, false);
        }

        public override ClResult ReadValue()
        {
            // Separate buffers are needed here because each separator comes back in its own byte.
            byte[] c1 = new byte[1];
            byte[] c2 = new byte[1];
            ClResult retval = IOControl(Read, ref c1, ref c2, true);

            // The separators change only on success; on S_ERR the previous cAIMark1 and cAIMark2
            // are kept.
            if (retval == ClResult.S_OK)
            {
                // A zero byte means no separator and becomes null, the reverse of WriteValue
                // turning null into a zero byte; a nonzero byte is copied into a fresh one-byte
                // array.
                if (c1[0] == 0)
                    cAIMark1 = null;
                else
                {
                    cAIMark1 = new byte[1];
                    Buffer.BlockCopy(c1, 0, cAIMark1, 0, 1);
                }

                if (c2[0] == 0)
                    cAIMark2 = null;
                else
                {
                    cAIMark2 = new byte[1];
                    Buffer.BlockCopy(c2, 0, cAIMark2, 0, 1);
                }
            }

            c1 = null;
            c2 = null;

            return retval;
        }

        public override ClResult WriteValue()
        {
            byte[] c1, c2;

            // Null is sent as a single zero byte, the value ReadValue turns back into null, so an
            // unset separator stays unset through a write followed by a read.
            if (cAIMark1 == null)
            {
                c1 = new byte[1];
                c1[0] = 0;
            }
            else
                c1 = cAIMark1;

            if (cAIMark2 == null)
            {
                c2 = new byte[1];
                c2[0] = 0;
            }
            else
                c2 = cAIMark2;

            return IOControl(Write, ref c1, ref c2, true);
        }
        #endregion

        /// <summary>
        /// io gives the direction and is forwarded to every native call; all decides whether the
        /// quiet-zone and GS1-128 formatting calls run after the length call.
        /// </summary>
        private ClResult IOControl(int io, ref byte[] aiMark1, ref byte[] aiMark2, bool all)
        {
            // Only the last native call decides the result: the per-module call in the switch
            // below overwrites retval, so a failing length, quiet-zone or formatting step does not
            // change the returned ClResult.
            int retval = 0;

            if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
            {
                try
                {
                    retval = CEReader.CodeLength(io, 6, ref _length1, ref _length2);
                    Logger.WriteToLogFile(_logFile, String.Format("[CodeLength] 0x{0:X} result={1}", io, retval));
                    // A nonzero code or an exception marks both lengths as -1, which the Length
                    // getters then return.
                    if (retval != 0)
                        _length1 = _length2 = -1;
                }
                catch
                {
                    _length1 = _length2 = -1;
                }

                if (all == true)
                {
                    try
                    {
                        // Only an exception marks the quiet zone as -1; the return code of this
                        // call is replaced by the next one.
                        retval = CEReader.QuietZone(io, 6, ref _quietzone);
                    }
                    catch
                    {
                        _quietzone = -1;
                    }

                    try
                    {
                        // The separators are passed without ref, so this call can read or fill
                        // their bytes but cannot replace the arrays; an exception marks only the
                        // format flag as -1.
                        retval = CEReader.FormattingEan128(io, ref _enableFormat, aiMark1, aiMark2);
                    }
                    catch
                    {
                        _enableFormat = -1;
                    }
                }
            }
            else if (id == Platform.PlatformID.PID_WM_6_1 || id == Platform.PlatformID.PID_WM_6_5)
            {
                // Same sequence as the CE branch, made through MobileReader instead of CEReader.
                try
                {
                    retval = MobileReader.CodeLength(io, 6, ref _length1, ref _length2);
                    Logger.WriteToLogFile(_logFile, String.Format("[CodeLength] 0x{0:X} result={1}", io, retval));
                    if (retval != 0)
                        _length1 = _length2 = -1;
                }
                catch
                {
                    _length1 = _length2 = -1;
                }

                if (all == true)
                {
                    try
                    {
                        retval = MobileReader.QuietZone(io, 6, ref _quietzone);
                    }
                    catch
                    {
                        _quietzone = -1;
                    }

                    try
                    {
                        retval = MobileReader.FormattingEan128(io, ref _enableFormat, aiMark1, aiMark2);
                    }
                    catch
                    {
                        _enableFormat = -1;
                    }
                }
            }


            // The 1D modules take only the three enable flags; the 2D modules also take the ISBT
            // concatenation mode and its redundancy.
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
                        retval = CEReader.Code128_1D_SE955(io, ref _enable, ref _gs1128, ref _isbt128);
                        Logger.WriteToLogFile(_logFile, String.Format("[Code128_1D_SE955] 0x{0:X} result={1}", io, retval));
                    }
                    else if (id == Platform.PlatformID.PID_WM_6_1 || id == Platform.PlatformID.PID_WM_6_5)
                    {
                        retval = MobileReader.Code128_1D_SE955(io, ref _enable, ref _gs1128, ref _isbt128);
                        Logger.WriteToLogFile(_logFile, String.Format("[Code128_1D_SE955] 0x{0:X} result={1}", io, retval));
                    }
                    break;

                case ReaderModule.MotoSE4500:
                case ReaderModule.MotoSE4507:
                case ReaderModule.IntermecEX25:
                case ReaderModule.MotoSR4750:
                case ReaderModule.MotoMR4750:
                    if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
                    {
                        retval = CEReader.Code128_2D_SE4500(io, ref _enable, ref _gs1128, ref _isbt128, ref _enableIsbtConcatenation, ref _isbtConcatenationRedundancy);
                        Logger.WriteToLogFile(_logFile, String.Format("[Code128_2D_SE4500] 0x{0:X} result={1}", io, retval));
                    }
                    else if (id == Platform.PlatformID.PID_WM_6_1 || id == Platform.PlatformID.PID_WM_6_5)
                    {
                        retval = MobileReader.Code128_2D_SE4500(io, ref _enable, ref _gs1128, ref _isbt128, ref _enableIsbtConcatenation, ref _isbtConcatenationRedundancy);
                        Logger.WriteToLogFile(_logFile, String.Format("[Code128_2D_SE4500] 0x{0:X} result={1}", io, retval));
                    }
                    break;
                // Any module not listed returns Err_NotSupport, but on CE or WM the length,
                // quiet-zone and formatting calls above have already run by then.
                default:
                    Logger.WriteToLogFile(_logFile, String.Format("[Code128] 0x{0:X} Err_NotSupport", io));
                    return ClResult.Err_NotSupport;
            }

            // A zero code from the last native call maps to S_OK, and any other code maps to
            // S_ERR.
            if (retval == 0)
                return ClResult.S_OK;
            else
                return ClResult.S_ERR;
        }
    }
}
