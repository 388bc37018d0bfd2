/*
 * Gathers the 2D imager's scan preferences into one object and moves them with a fixed chain of
 * driver calls on each ReadValue or WriteValue. IOControl first rejects engines outside the 2D
 * list, then on CE or WM runs the base preference call and six further groups in order. Each
 * further group sits in its own try, so an exception marks only that group's fields -1 and the
 * chain goes on. Only the base call's return code decides S_OK or S_ERR. Unlike the symbology
 * classes it has no base class and keeps its own platform id, engine and log path.
 */
using System;
using TaltaTo.Mobile.Utility;

namespace TaltaTo.Reader.Barcode
{
    /// <summary>
    /// Scan preferences of the 2D imagers, one property set over the driver's 2D calls:
    /// UserPreferences_2D_SE4500 (decode time, time between same symbol, scan mode),
    /// SymbologySecurityLevel_2D_SE4500 (redundancy, security, inter-character gap),
    /// ImageOptions_2D_SE4500 (decoding illumination, aiming pattern), PicklistMode_2D_SE4500,
    /// DisplayMode_2D, AimMode and CenterDecoding (tolerance, on/off). The 1D engines answer
    /// Err_NotSupport (their preferences are ConfigureModule_1D).
    /// </summary>
    public class ConfigureModule_2D
    {
        /// <summary>
        /// Scan (trigger) modes
        /// </summary>
        public const int MultiDecode = 0;
        /// <summary>
        /// Named values for ScanMode. The ScanMode setter stores any integer and does not compare
        /// it with these.
        /// </summary>
        public const int TriggerAlways = 7;
        public const int TriggerPulse = 8;
        public const int HandFree = 9;

        private Platform.PlatformID id;
        /// <summary>
        /// The initializer is overwritten by the constructor, which always assigns the manager's
        /// engine.
        /// </summary>
        private ReaderModule mModule = ReaderModule.MotoSE4500;
        private string _logFile = null;

        /// <summary>
        /// The int properties below store any value with no range check; the driver alone receives
        /// and judges them.
        /// </summary>
        private int _laserOnTime;
        private int _timeoutBetweenSameSymbol;
        private int _triggerMode;
        private int _redundancy;
        private int _securityLevel;
        private int _interCharGap;
        private int _picklist;
        private int _display;
        private int _aimMode;
        private int _tolerance;
        private int _centerDecoding;
        /// <summary>
        /// ImageOptions_2D_SE4500's 18 values in the driver's order; [3] is the decoding
        /// illumination and [4] the decode aiming pattern, the rest are written back as read.
        /// </summary>
        private int[] _image = new int[18];

        public ConfigureModule_2D(ReaderManager manager)
        {
            id = Platform.GetID();
            mModule = manager.getDeviceModule;
        }

        /// <summary>
        /// Decode session time (the laser on time), in 100 ms.
        /// </summary>
        public int LaserTime
        {
            get { return _laserOnTime; }
            set { _laserOnTime = value; }
        }

        public int TimeoutBetweenSameSymbol
        {
            get { return _timeoutBetweenSameSymbol; }
            set { _timeoutBetweenSameSymbol = value; }
        }

        public int ScanMode
        {
            get { return _triggerMode; }
            set { _triggerMode = value; }
        }

        public int RedundancyLevel
        {
            get { return _redundancy; }
            set { _redundancy = value; }
        }

        public int SecurityLevel
        {
            get { return _securityLevel; }
            set { _securityLevel = value; }
        }

        public int InterCharGap
        {
            get { return _interCharGap; }
            set { _interCharGap = value; }
        }

        public bool DecodingIllumination
        {
            // After a failed image-options call, index 3 holds -1, so this reads false exactly as
            // an explicit 0 would.
            get { return _image[3] == 1; }
            set { _image[3] = value ? 1 : 0; }
        }

        public bool DecodeAimingPattern
        {
            get { return _image[4] == 1; }
            set { _image[4] = value ? 1 : 0; }
        }

        public bool PicklistEnable
        {
            get { return _picklist == 1; }
            set { _picklist = value ? 1 : 0; }
        }

        public bool DisplayEnable
        {
            get { return _display == 1; }
            set { _display = value ? 1 : 0; }
        }

        public int AimMode
        {
            get { return _aimMode; }
            set { _aimMode = value; }
        }

        public Enable_State CenterDecodingEnable
        {
            get
            {
                // Three-way mapping: 0 gives FLASE, 1 gives TRUE, and anything else gives
                // NotSupport, including the -1 set when the center-decoding call throws.
                switch (_centerDecoding)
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
                // Assigning NotSupport changes nothing, so a field at -1 stays -1 and is sent as
                // -1 on the next write.
                if (value == Enable_State.FLASE)
                    _centerDecoding = 0;
                else if (value == Enable_State.TRUE)
                    _centerDecoding = 1;
            }
        }

        public int Tolerance
        {
            get { return _tolerance; }
            set { _tolerance = value; }
        }

        public ClResult ReadValue()
        {
            return IOControl(TagValue.IOCTL_READ);
        }

        public ClResult WriteValue()
        {
            return IOControl(TagValue.IOCTL_WRITE);
        }

        private ClResult IOControl(int io)
        {
            int ret = 0;
            bool ce = id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7;
            bool wm = id == Platform.PlatformID.PID_WM_6_1 || id == Platform.PlatformID.PID_WM_6_5;

            switch (mModule)
            {
                case ReaderModule.MotoSE4500:
                case ReaderModule.MotoSE4507:
                case ReaderModule.IntermecEX25:
                case ReaderModule.MotoSR4750:
                case ReaderModule.MotoMR4750:
                    break;
                default:
                    Logger.WriteToLogFile(_logFile, String.Format("[ConfigureModule_2D] 0x{0:X} Err_NotSupport", io));
                    return ClResult.Err_NotSupport;
            }
            // Neither CE nor WM: no call runs, nothing is logged, and the method returns S_OK.
            if (!ce && !wm)
                return ClResult.S_OK;

            // The base preferences decide the result; each further group is its own driver call,
            // and one the driver lacks is marked -1 without failing the rest.
            ret = ce ? CEReader.UserPreferences_2D_SE4500(io, ref _laserOnTime, ref _timeoutBetweenSameSymbol, ref _triggerMode)
                     : MobileReader.UserPreferences_2D_SE4500(io, ref _laserOnTime, ref _timeoutBetweenSameSymbol, ref _triggerMode);
            // Only the base call is logged. The further groups leave no trace whether they succeed
            // or throw.
            Logger.WriteToLogFile(_logFile, String.Format("[UserPreferences_2D_SE4500] 0x{0:X} result={1}", io, ret));

            try
            {
                if (ce)
                    CEReader.SymbologySecurityLevel_2D_SE4500(io, ref _redundancy, ref _securityLevel, ref _interCharGap);
                else
                    MobileReader.SymbologySecurityLevel_2D_SE4500(io, ref _redundancy, ref _securityLevel, ref _interCharGap);
            }
            catch
            {
                _redundancy = _securityLevel = _interCharGap = -1;
            }

            try
            {
                // v is the same array object as _image, so each ref v[i] reads and writes the
                // field's own element. The 18 positions follow the driver's parameter order, and
                // elements without a property are read and written back unchanged.
                int[] v = _image;
                if (ce)
                    CEReader.ImageOptions_2D_SE4500(io, ref v[0], ref v[1], ref v[2], ref v[3], ref v[4], ref v[5], ref v[6], ref v[7], ref v[8],
                        ref v[9], ref v[10], ref v[11], ref v[12], ref v[13], ref v[14], ref v[15], ref v[16], ref v[17]);
                else
                    MobileReader.ImageOptions_2D_SE4500(io, ref v[0], ref v[1], ref v[2], ref v[3], ref v[4], ref v[5], ref v[6], ref v[7], ref v[8],
                        ref v[9], ref v[10], ref v[11], ref v[12], ref v[13], ref v[14], ref v[15], ref v[16], ref v[17]);
            }
            catch
            {
                // Only the two exposed elements are marked. The other 16 keep what they held and
                // are sent as-is on the next write.
                _image[3] = _image[4] = -1;
            }

            try
            {
                if (ce)
                    CEReader.PicklistMode_2D_SE4500(io, ref _picklist);
                else
                    MobileReader.PicklistMode_2D_SE4500(io, ref _picklist);
            }
            catch
            {
                _picklist = -1;
            }

            try
            {
                if (ce)
                    CEReader.DisplayMode_2D(io, ref _display);
                else
                    MobileReader.DisplayMode_2D(io, ref _display);
            }
            catch
            {
                _display = -1;
            }

            try
            {
                if (ce)
                    CEReader.AimMode(io, ref _aimMode);
                else
                    MobileReader.AimMode(io, ref _aimMode);
            }
            catch
            {
                _aimMode = -1;
            }

            try
            {
                if (ce)
                    CEReader.CenterDecoding(io, ref _tolerance, ref _centerDecoding);
                else
                    MobileReader.CenterDecoding(io, ref _tolerance, ref _centerDecoding);
            }
            catch
            {
                // Both fields are marked together, so Tolerance reads -1 and CenterDecodingEnable
                // reads NotSupport.
                _tolerance = _centerDecoding = -1;
            }

            // The result ignores the six guarded groups: a nonzero code from one of them still
            // gives S_OK when the base call returned 0.
            return ret == 0 ? ClResult.S_OK : ClResult.S_ERR;
        }
    }
}
