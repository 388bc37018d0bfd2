/*
 * Holds the Korean 3 of 5 on/off value and exchanges it with the 2D driver on ReadValue or
 * WriteValue. Unlike the other settings classes, the driver call sits inside a try, so an
 * exception from it turns into Err_NotSupport instead of reaching the caller.
 */
using System;
using TaltaTo.Mobile.Utility;

namespace TaltaTo.Reader.Barcode
{
    /// <summary>
    /// Korean 3 of 5 on/off (Korean3Of5_2D_SE4500); the 2D imagers only, the 1D engines answer
    /// Err_NotSupport.
    /// </summary>
    public class Korean3Of5 : Symbology
    {
        private int _enable;

        public Korean3Of5(ReaderManager manager)
        {
            id = Platform.GetID();
            mModule = manager.getDeviceModule;
        }

        public Enable_State Enable
        {
            get { return ToState(_enable); }
            set { FromState(value, ref _enable); }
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
                    // The log call is inside the try as well, so when the driver throws, no log
                    // line is written for this call.
                    try
                    {
                        if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
                            result = CEReader.Korean3Of5_2D_SE4500(io, ref _enable);
                        else if (id == Platform.PlatformID.PID_WM_6_1 || id == Platform.PlatformID.PID_WM_6_5)
                            result = MobileReader.Korean3Of5_2D_SE4500(io, ref _enable);
                        Logger.WriteToLogFile(_logFile, String.Format("[Korean3Of5_2D_SE4500] 0x{0:X} result={1}", io, result));
                    }
                    catch
                    {
                        // a driver without the call (the SE4500-DL has it) does not support it
                        _enable = -1;
                        // This returns before the shared status conversion and writes no log line,
                        // unlike the default branch.
                        return ClResult.Err_NotSupport;
                    }
                    break;
                default:
                    _enable = -1;
                    Logger.WriteToLogFile(_logFile, String.Format("[Korean3Of5] 0x{0:X} Err_NotSupport", io));
                    return ClResult.Err_NotSupport;
            }

            // On a platform that is neither CE nor WM, result stays 0 and the method reports S_OK
            // without a driver call.
            return result == 0 ? ClResult.S_OK : ClResult.S_ERR;
        }
    }
}
