/*
 * Holds the composite-symbol options and exchanges all of them with the 2D driver in one call per
 * ReadValue or WriteValue, choosing the CE or WM native class by platform id. Engines outside the
 * 2D list get Err_NotSupport, and only the three on/off fields are marked -1.
 */
using System;
using TaltaTo.Mobile.Utility;

namespace TaltaTo.Reader.Barcode
{
    /// <summary>
    /// Composite settings (Composite_2D_SE4500): CC-A/B, CC-C and TLC-39 on/off, the UPC composite
    /// mode (0 never linked, 1 always linked, 2 autodiscriminate) and the UCC/EAN-128 emulation.
    /// The 2D imagers only; the 1D engines answer Err_NotSupport.
    /// </summary>
    public class Composite : Symbology
    {
        private int _cc_c;
        private int _cc_ab;
        private int _tlc39;
        /// <summary>
        /// The setter keeps 0 to 2 and throws for anything else, such as 3. A driver read stores
        /// its value without that check.
        /// </summary>
        private int _upcMode;
        /// <summary>
        /// No property exposes _beepMode, but it goes to the driver by reference. A read followed
        /// by a write therefore sends back the value that was read, and before any read it sends 0.
        /// </summary>
        private int _beepMode;
        private int _emulationMode;

        public Composite(ReaderManager manager)
        {
            id = Platform.GetID();
            mModule = manager.getDeviceModule;
        }

        public Enable_State EnableCc_AB
        {
            get { return ToState(_cc_ab); }
            set { FromState(value, ref _cc_ab); }
        }

        public Enable_State EnableCc_C
        {
            get { return ToState(_cc_c); }
            set { FromState(value, ref _cc_c); }
        }

        public Enable_State EnableTlc39
        {
            get { return ToState(_tlc39); }
            set { FromState(value, ref _tlc39); }
        }

        public int UpcMode
        {
            get { return _upcMode; }
            set
            {
                if (value < 0 || value > 2)
                    throw new ArgumentOutOfRangeException();
                _upcMode = value;
            }
        }

        public bool EmulationMode
        {
            get { return _emulationMode == 1; }
            set { _emulationMode = value ? 1 : 0; }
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

            switch (mModule)
            {
                case ReaderModule.MotoSE4500:
                case ReaderModule.MotoSE4507:
                case ReaderModule.IntermecEX25:
                case ReaderModule.MotoSR4750:
                case ReaderModule.MotoMR4750:
                    // On a platform that is neither CE nor WM, no call runs and result stays 0, so
                    // the method returns S_OK.
                    if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
                        result = CEReader.Composite_2D_SE4500(io, ref _cc_c, ref _cc_ab, ref _tlc39, ref _upcMode, ref _beepMode, ref _emulationMode);
                    else if (id == Platform.PlatformID.PID_WM_6_1 || id == Platform.PlatformID.PID_WM_6_5)
                        result = MobileReader.Composite_2D_SE4500(io, ref _cc_c, ref _cc_ab, ref _tlc39, ref _upcMode, ref _beepMode, ref _emulationMode);
                    Logger.WriteToLogFile(_logFile, String.Format("[Composite_2D_SE4500] 0x{0:X} result={1}", io, result));
                    break;
                default:
                    // The chained assignment marks only the three on/off fields. UpcMode, the beep
                    // mode and EmulationMode keep their earlier values.
                    _cc_c = _cc_ab = _tlc39 = -1;
                    Logger.WriteToLogFile(_logFile, String.Format("[Composite] 0x{0:X} Err_NotSupport", io));
                    return ClResult.Err_NotSupport;
            }

            return result == 0 ? ClResult.S_OK : ClResult.S_ERR;
        }
    }
}
