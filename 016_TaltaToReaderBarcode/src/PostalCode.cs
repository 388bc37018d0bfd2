/*
 * Keeps on/off flags for six postal symbologies plus two transmit-check-digit flags, and exchanges
 * all eight with the native reader library in a single call. Only the 2D reader modules are
 * supported; on any other module ReadValue and WriteValue return Err_NotSupport without touching
 * the fields. The enable properties map 0 and 1 to FLASE and TRUE. The check-digit flags are
 * reached through getTransmitCheckDigit and setTransmitCheckDigit, keyed by PostalType. Change the
 * values and then call WriteValue, or call ReadValue first to load the reader's current values.
 */
using System;
using TaltaTo.Mobile.Utility;

namespace TaltaTo.Reader.Barcode
{
    /// <summary>
    /// PostalCode類別。
    /// </summary>
    public class PostalCode : Symbology
    {
        /// <summary>
        /// All eight go by ref to PostalCode_2D_SE4500, so a read can overwrite each of them.
        /// </summary>
        private int _usPostnet;
        private int _usPlanet;
        private int _ukPostal;
        /// <summary>
        /// Check-digit flag used only for UK_Postal.
        /// </summary>
        private int _transmitUKcheckDigit;
        private int _japanPostal;
        private int _australianPostal;
        private int _dutchPostal;
        /// <summary>
        /// One check-digit flag shared by US_Postnet and US_Planet.
        /// </summary>
        private int _transmitUScheckDigit;

        /// <summary>
        /// The reader module captured here decides whether IOControl can run at all.
        /// </summary>
        public PostalCode(ReaderManager manager)
        {
            id = Platform.GetID();
            mModule = manager.getDeviceModule;
        }

        /// <summary>
        /// Names the postal types for the check-digit methods; only US_Postnet, US_Planet and
        /// UK_Postal have a check-digit flag behind them.
        /// </summary>
        public enum PostalType { US_Postnet, US_Planet, UK_Postal, Japen_Postal, Australian_Postal, Dutch_Postal };

        #region "public Property"
        public Enable_State EnableAustralianPostal
        {
            get
            {
                // Any value other than 0 or 1 reads as NotSupport, and setting NotSupport is
                // ignored; the other five enable properties follow the same pattern.
                switch (_australianPostal)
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
                        _australianPostal = 0;
                        break;
                    case Enable_State.TRUE:
                        _australianPostal = 1;
                        break;
                }
            }
        }

        public Enable_State EnableDutchPostal
        {
            get
            {
                switch (_dutchPostal)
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
                        _dutchPostal = 0;
                        break;
                    case Enable_State.TRUE:
                        _dutchPostal = 1;
                        break;
                }
            }
        }

        public Enable_State EnableJapanPostal
        {
            get
            {
                switch (_japanPostal)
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
                        _japanPostal = 0;
                        break;
                    case Enable_State.TRUE:
                        _japanPostal = 1;
                        break;
                }
            }
        }


        public Enable_State EnableUKPostal
        {
            get
            {
                switch (_ukPostal)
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
                        _ukPostal = 0;
                        break;
                    case Enable_State.TRUE:
                        _ukPostal = 1;
                        break;
                }
            }
        }

        public Enable_State EnableUSPlanet
        {
            get
            {
                switch (_usPlanet)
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
                        _usPlanet = 0;
                        break;
                    case Enable_State.TRUE:
                        _usPlanet = 1;
                        break;
                }
            }
        }

        public Enable_State EnableUSPostnet
        {
            get
            {
                switch (_usPostnet)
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
                        _usPostnet = 0;
                        break;
                    case Enable_State.TRUE:
                        _usPostnet = 1;
                        break;
                }
            }
        }

        #endregion

        #region "public method"
        /// <summary>
        ///  取得是否送出檢查碼。
        /// </summary>
        /// <param name="type">Postal Type</param>
        /// <returns></returns>
        public bool getTransmitCheckDigit(PostalType type)
        {
            // US_Postnet and US_Planet read the same flag, and any nonzero value counts as true;
            // Japen_Postal, Australian_Postal and Dutch_Postal always return false.
            if (type == PostalType.US_Postnet || type == PostalType.US_Planet)
            {
                if (_transmitUScheckDigit == 0)
                    return false;
                else
                    return true;
            }
            else if (type == PostalType.UK_Postal)
            {
                if (_transmitUKcheckDigit == 0)
                    return false;
                else
                    return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 設定是否送出檢查碼。
        /// </summary>
        /// <param name="type">Postal Type</param>
        /// <param name="set">送出(true) 或 不送出(false)</param>
        public void setTransmitCheckDigit(PostalType type, bool set)
        {
            // Setting either US type changes both: after setTransmitCheckDigit(US_Planet, true),
            // getTransmitCheckDigit(US_Postnet) also returns true. Calls for the other types
            // change nothing.
            if (type == PostalType.US_Postnet || type == PostalType.US_Planet)
            {
                if (set == false)
                    _transmitUScheckDigit = 0;
                else
                    _transmitUScheckDigit = 1;
            }
            else if (type == PostalType.UK_Postal)
            {
                if (set == false)
                    _transmitUKcheckDigit = 0;
                else
                    _transmitUKcheckDigit = 1;
            }
            else
                return;
        }

        public override ClResult ReadValue()
        {
            // Read and write differ only in the code passed as io to IOControl.
            return IOControl(114);
        }

        public override ClResult WriteValue()
        {
            return IOControl(119);
        }

        private ClResult IOControl(int io)
        {
            int retval = 0;

            // Only the 2D modules are listed; the 1D modules fall through to the default branch.
            switch (mModule)
            {
                case ReaderModule.MotoSE4500:
                case ReaderModule.MotoSE4507:
                case ReaderModule.IntermecEX25:
                case ReaderModule.MotoSR4750:
                case ReaderModule.MotoMR4750:
                    if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
                    {
                        // Arguments follow this call's order, not the field declaration order: the
                        // UK check-digit flag comes right after UK, and the US check-digit flag
                        // comes last.
                        retval = CEReader.PostalCode_2D_SE4500(io, ref _usPostnet, ref _usPlanet, ref _ukPostal, ref _transmitUKcheckDigit,
                            ref _japanPostal, ref _australianPostal, ref _dutchPostal, ref _transmitUScheckDigit);
                        Logger.WriteToLogFile(_logFile, String.Format("[PostalCode_2D_SE4500] 0x{0:X} result={1}", io, retval));
                    }
                    else if (id == Platform.PlatformID.PID_WM_6_1 || id == Platform.PlatformID.PID_WM_6_5)
                    {
                        retval = MobileReader.PostalCode_2D_SE4500(io, ref _usPostnet, ref _usPlanet, ref _ukPostal, ref _transmitUKcheckDigit,
                            ref _japanPostal, ref _australianPostal, ref _dutchPostal, ref _transmitUScheckDigit);
                        Logger.WriteToLogFile(_logFile, String.Format("[PostalCode_2D_SE4500] 0x{0:X} result={1}", io, retval));
                    }
                    break;
                default:
                    Logger.WriteToLogFile(_logFile, String.Format("[PostalCode_2D_SE4500] 0x{0:X} Err_NotSupport", io));
                    return ClResult.Err_NotSupport;
            }

            // A zero code maps to S_OK and any other code to S_ERR; exceptions from the native
            // call are not caught here.
            if (retval == 0)
                return ClResult.S_OK;
            else
                return ClResult.S_ERR;
        }
        #endregion
    }
}
