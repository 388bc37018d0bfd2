/*
 * Keeps the Code 39 options as the driver's raw integers and moves them to or from the scanner
 * through one routine that ReadValue and WriteValue share. IOControl chooses the 1D or the 2D
 * driver entry from the engine the ReaderManager reported at construction. It chooses the CE or WM
 * native class from the platform id and passes every field by reference, so a read overwrites them
 * in place and a write sends them. The quiet-zone option then goes through its own guarded call,
 * and the returned status comes from the main call alone.
 */
using System;
using TaltaTo.Mobile.Utility;

namespace TaltaTo.Reader.Barcode
{
    /// <summary>
    /// Code39 settings: enable, Trioptic, Code32 conversion and prefix, check digit, full ASCII,
    /// two lengths (Code39_1D_SE955 / Code39_2D_SE4500) and the quiet zone (QuietZone, code type
    /// SYM_Code39).
    /// </summary>
    public class Code39 : Symbology
    {
        /// <summary>
        /// Inclusive bounds for Length1 and Length2: the setters accept 0 and 55 but throw
        /// ArgumentOutOfRangeException for -1 or 56. Lengths the driver writes into the fields
        /// during a read bypass this check.
        /// </summary>
        public const int MaxValue = 55;
        public const int MinValue = 0;

        /// <summary>
        /// The fields hold the driver's raw integers and reach it by reference. The bool properties
        /// test for exactly 1, and the Enable_State ones go through the base class's ToState and
        /// FromState.
        /// </summary>
        private int _enable;
        private int _trioptic;
        private int _convertCode32;
        private int _code32Prefix;
        private int _verifyCheckDigit;
        private int _transmitCheckDigit;
        private int _fullAscii;
        private int _length1;
        private int _length2;
        private int _quietzone;

        public Code39(ReaderManager manager)
        {
            // Platform and engine are captured only here, and IOControl branches on these two
            // fields, so an instance keeps the driver path chosen when it was built.
            id = Platform.GetID();
            mModule = manager.getDeviceModule;
        }

        public Enable_State Enable
        {
            get { return ToState(_enable); }
            set { FromState(value, ref _enable); }
        }

        public Enable_State EnableTrioptic
        {
            get { return ToState(_trioptic); }
            set { FromState(value, ref _trioptic); }
        }

        public Enable_State EnableQuietZone
        {
            get { return ToState(_quietzone); }
            set { FromState(value, ref _quietzone); }
        }

        public bool ConvertCode32
        {
            // Only 1 reads as true: a driver value of -1 or 2 reads false, and setting the
            // property replaces it with 0 or 1.
            get { return _convertCode32 == 1; }
            set { _convertCode32 = value ? 1 : 0; }
        }

        public bool Code32Prefix
        {
            get { return _code32Prefix == 1; }
            set { _code32Prefix = value ? 1 : 0; }
        }

        public bool VerifyCheckDigit
        {
            get { return _verifyCheckDigit == 1; }
            set { _verifyCheckDigit = value ? 1 : 0; }
        }

        public bool TransmitCheckDigit
        {
            get { return _transmitCheckDigit == 1; }
            set { _transmitCheckDigit = value ? 1 : 0; }
        }

        public bool SupportFullAscii
        {
            get { return _fullAscii == 1; }
            set { _fullAscii = value ? 1 : 0; }
        }

        public int Length1
        {
            get { return _length1; }
            set
            {
                // Example: Length1 = 56 throws and leaves _length1 unchanged, while Length1 = 0 is
                // stored.
                if (value < MinValue || value > MaxValue)
                    throw new ArgumentOutOfRangeException();
                _length1 = value;
            }
        }

        public int Length2
        {
            get { return _length2; }
            set
            {
                if (value < MinValue || value > MaxValue)
                    throw new ArgumentOutOfRangeException();
                _length2 = value;
            }
        }

        public override ClResult ReadValue()
        {
            return IOControl(Read);
        }

        public override ClResult WriteValue()
        {
            return IOControl(Write);
        }

        private ClResult IOControl(int io)
        {
            int result = 0;
            // When the platform is neither CE nor WM, no driver call runs. result stays 0, so the
            // method logs result=0 and returns S_OK with the fields unchanged, and the quiet-zone
            // step calls nothing either.
            bool ce = id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7;
            bool wm = id == Platform.PlatformID.PID_WM_6_1 || id == Platform.PlatformID.PID_WM_6_5;

            switch (mModule)
            {
                case ReaderModule.MotoSE955:
                case ReaderModule.MotoSE965:
                case ReaderModule.MotoSE1524:
                case ReaderModule.TalvaVelSM1:
                case ReaderModule.MotoSE965_I:
                case ReaderModule.MotoSE965_E:
                    // io sets the direction: the same call fills the fields on a read and sends
                    // their current values on a write.
                    if (ce)
                        result = CEReader.Code39_1D_SE955(io, ref _enable, ref _trioptic, ref _convertCode32, ref _code32Prefix,
                            ref _verifyCheckDigit, ref _transmitCheckDigit, ref _fullAscii, ref _length1, ref _length2);
                    else if (wm)
                        result = MobileReader.Code39_1D_SE955(io, ref _enable, ref _trioptic, ref _convertCode32, ref _code32Prefix,
                            ref _verifyCheckDigit, ref _transmitCheckDigit, ref _fullAscii, ref _length1, ref _length2);
                    Logger.WriteToLogFile(_logFile, String.Format("[Code39_1D_SE955] 0x{0:X} result={1}", io, result));
                    break;
                case ReaderModule.MotoSE4500:
                case ReaderModule.MotoSE4507:
                case ReaderModule.IntermecEX25:
                case ReaderModule.MotoSR4750:
                case ReaderModule.MotoMR4750:
                    if (ce)
                        result = CEReader.Code39_2D_SE4500(io, ref _enable, ref _trioptic, ref _convertCode32, ref _code32Prefix,
                            ref _verifyCheckDigit, ref _transmitCheckDigit, ref _fullAscii, ref _length1, ref _length2);
                    else if (wm)
                        result = MobileReader.Code39_2D_SE4500(io, ref _enable, ref _trioptic, ref _convertCode32, ref _code32Prefix,
                            ref _verifyCheckDigit, ref _transmitCheckDigit, ref _fullAscii, ref _length1, ref _length2);
                    Logger.WriteToLogFile(_logFile, String.Format("[Code39_2D_SE4500] 0x{0:X} result={1}", io, result));
                    break;
                // Engines in neither list stop here, before the quiet-zone call, leaving every
                // field except _enable as it was.
                default:
                    // Enable reads NotSupport, so the 1D list leaves the row out.
                    _enable = -1;
                    Logger.WriteToLogFile(_logFile, String.Format("[Code39] 0x{0:X} Err_NotSupport", io));
                    return ClResult.Err_NotSupport;
            }

            // The quiet zone is a separate call; a driver without it leaves EnableQuietZone at
            // NotSupport and does not change the result.
            try
            {
                // The quiet-zone call's return code is discarded. Only an exception sets
                // _quietzone to -1, so a nonzero code leaves whatever the call put there.
                if (ce)
                    CEReader.QuietZone(io, (int)SymbologyType.SYM_Code39, ref _quietzone);
                else if (wm)
                    MobileReader.QuietZone(io, (int)SymbologyType.SYM_Code39, ref _quietzone);
            }
            catch
            {
                _quietzone = -1;
            }

            // Any nonzero driver code becomes S_ERR: 0 gives S_OK, while 1 or -1 gives S_ERR.
            return result == 0 ? ClResult.S_OK : ClResult.S_ERR;
        }
    }
}
