/*
 * Keeps a scanner's 2D barcode symbology settings as plain int fields and moves them to or from
 * the native reader driver in a single call. Callers change values through the properties and the
 * inverse accessors, then call WriteValue. ReadValue refreshes the same fields from the driver.
 * Both go through IOControl, which picks the CE or Windows Mobile binding from the platform id and
 * from the device module taken from the ReaderManager at construction. Modules outside its list
 * get Err_NotSupport and the fields are not touched.
 */
using System;

using TaltaTo.Mobile.Utility;

namespace TaltaTo.Reader.Barcode
{
    /// <summary>
    /// Settings for PDF417, MicroPDF417, Data Matrix, MaxiCode, QR Code, Micro QR and Aztec, plus
    /// Code 128 emulation and mirror-image decoding, are all kept in driver format. For the enable
    /// flags, 0 means off and 1 means on.
    /// </summary>
    public class Symbologies_2D : Symbology
    {
        /// <summary>
        /// Selects the symbology for GetInverse and SetInverse. Only Data Matrix, QR Code and Aztec
        /// have an inverse field, so the other four members read as -1 and are ignored on set.
        /// </summary>
        public enum SymbologyType
        {
            Barcode_PDF = 0x0,
            Barcode_microPDF = 0x1,
            Barcode_dataMatrix = 0x2,
            Barcode_maxiCode = 0x3,
            Barcode_qrCode = 0x4,
            Barcode_microQR = 0x5,
            Barcode_azTech = 0x6
        }

        /// <summary>
        /// Plain int values. SetInverse and DecodeMirrorImages accept any int, so nothing forces a
        /// caller to use these.
        /// </summary>
        public const int RegularOnly = 0x0,  InverseOnly = 0x01, InverseAutodetect = 0x02;
        public const int Never = 0x0, Always = 0x01, Auto = 0x02;

        /// <summary>
        /// The driver call in IOControl takes each of these fields by reference in a fixed order,
        /// so whatever the driver stores in them on a Read is what the properties report. Before
        /// any Read they are 0, which the enable getters show as FLASE.
        /// </summary>
        private int _pdf417, _microPDF417, _code128Emulation,
                    _dataMatrix, _dataMatrixInverse,
                    _maxiCode,
                    _qrCode, _qrCodeInverse,
                    _microQR,
                    _azTech, _azTechInverse;

        /// <summary>
        /// Raw mirror-decoding value. It is passed to the driver between _dataMatrixInverse and
        /// _maxiCode, and DecodeMirrorImages exposes it without mapping.
        /// </summary>
        private int _decodeMirrorImage;

        /// <summary>
        /// Platform id and module are taken once here and never refreshed. IOControl depends on
        /// both to choose a driver call.
        /// </summary>
        public Symbologies_2D(ReaderManager manager)
        {
            id = Platform.GetID();
            mModule = manager.getDeviceModule;
        }

        /// <summary>
        /// Maps the driver int to Enable_State: 0 gives FLASE, 1 gives TRUE, and anything else (for
        /// example 2 from the driver) gives NotSupport. The setter handles only FLASE and TRUE, so
        /// assigning NotSupport leaves _azTech unchanged. Nothing reaches the device until
        /// WriteValue.
        /// </summary>
        public Enable_State AztecEnable
        {
            get
            {
                switch (_azTech)
                {
                    case 0:
                        return Enable_State.FLASE;

                    case 1:
                        return Enable_State.TRUE;
                }
                return Enable_State.NotSupport;
            }
            set
            {
                switch (value)
                {
                    case Enable_State.FLASE:
                        _azTech = 0;
                        break;
                    case Enable_State.TRUE:
                        _azTech = 1;
                        break;
                }
            }
        }

        /// <summary>
        /// Same 0/1 mapping over _dataMatrix. Assigning NotSupport is dropped.
        /// </summary>
        public Enable_State DataMatrixEnable
        {
            get
            {
                switch (_dataMatrix)
                {
                    case 0:
                        return Enable_State.FLASE;

                    case 1:
                        return Enable_State.TRUE;
                }
                return Enable_State.NotSupport;
            }
            set
            {
                switch (value)
                {
                    case Enable_State.FLASE:
                        _dataMatrix = 0;
                        break;
                    case Enable_State.TRUE:
                        _dataMatrix = 1;
                        break;
                }
            }
        }

        /// <summary>
        /// Same mapping over _maxiCode.
        /// </summary>
        public Enable_State MaxiCodeEnable
        {
            get
            {
                switch (_maxiCode)
                {
                    case 0:
                        return Enable_State.FLASE;

                    case 1:
                        return Enable_State.TRUE;
                }
                return Enable_State.NotSupport;
            }
            set
            {
                switch (value)
                {
                    case Enable_State.FLASE:
                        _maxiCode = 0;
                        break;
                    case Enable_State.TRUE:
                        _maxiCode = 1;
                        break;
                }
            }
        }

        /// <summary>
        /// Same mapping over _microPDF417.
        /// </summary>
        public Enable_State MicroPDF417Enable
        {
            get
            {
                switch (_microPDF417)
                {
                    case 0:
                        return Enable_State.FLASE;

                    case 1:
                        return Enable_State.TRUE;
                }
                return Enable_State.NotSupport;
            }
            set
            {
                switch (value)
                {
                    case Enable_State.FLASE:
                        _microPDF417 = 0;
                        break;
                    case Enable_State.TRUE:
                        _microPDF417 = 1;
                        break;
                }
            }
        }

        /// <summary>
        /// Same mapping over _microQR.
        /// </summary>
        public Enable_State MicroQREnable
        {
            get
            {
                switch (_microQR)
                {
                    case 0:
                        return Enable_State.FLASE;

                    case 1:
                        return Enable_State.TRUE;
                }
                return Enable_State.NotSupport;
            }
            set
            {
                switch (value)
                {
                    case Enable_State.FLASE:
                        _microQR = 0;
                        break;
                    case Enable_State.TRUE:
                        _microQR = 1;
                        break;
                }
            }
        }

        /// <summary>
        /// Same mapping over _pdf417.
        /// </summary>
        public Enable_State PDF417Enable
        {
            get
            {
                switch (_pdf417)
                {
                    case 0:
                        return Enable_State.FLASE;

                    case 1:
                        return Enable_State.TRUE;
                }
                return Enable_State.NotSupport;
            }
            set
            {
                switch (value)
                {
                    case Enable_State.FLASE:
                        _pdf417 = 0;
                        break;
                    case Enable_State.TRUE:
                        _pdf417 = 1;
                        break;
                }
            }
        }

        /// <summary>
        /// Same mapping over _qrCode.
        /// </summary>
        public Enable_State QRCodeEnable
        {
            get
            {
                switch (_qrCode)
                {
                    case 0:
                        return Enable_State.FLASE;

                    case 1:
                        return Enable_State.TRUE;
                }
                return Enable_State.NotSupport;
            }
            set
            {
                switch (value)
                {
                    case Enable_State.FLASE:
                        _qrCode = 0;
                        break;
                    case Enable_State.TRUE:
                        _qrCode = 1;
                        break;
                }
            }
        }

        /// <summary>
        /// Any nonzero driver value reads as true, and the setter stores only 0 or 1. So a driver
        /// value of 2, read and assigned back, becomes 1 in the field.
        /// </summary>
        public bool EmulationCode128
        {
            get
            {
                if (_code128Emulation == 0)
                    return false;
                else
                    return true;
            }
            set
            {
                if (value == false)
                    _code128Emulation = 0;
                else
                    _code128Emulation = 1;
            }
        }

        /// <summary>
        /// Returns the stored inverse mode for Data Matrix, QR Code or Aztec. For any other type
        /// the method returns its -1 default.
        /// </summary>
        public int GetInverse(SymbologyType type)
        {
            int result = -1;

            switch (type)
            {
                case SymbologyType.Barcode_dataMatrix:
                    result = _dataMatrixInverse;
                    break;

                case SymbologyType.Barcode_qrCode:
                    result = _qrCodeInverse;
                    break;

                case SymbologyType.Barcode_azTech:
                    result = _azTechInverse;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Stores inverse without a range check for the three types that have a field, and ignores
        /// other types without an error. The value is passed to the driver only at the next
        /// WriteValue.
        /// </summary>
        public void SetInverse(SymbologyType type, int inverse)
        {
            switch (type)
            {
                case SymbologyType.Barcode_dataMatrix:
                    _dataMatrixInverse = inverse;
                    break;

                case SymbologyType.Barcode_qrCode:
                    _qrCodeInverse = inverse;
                    break;

                case SymbologyType.Barcode_azTech:
                    _azTechInverse = inverse;
                    break;
            }
        }

        /// <summary>
        /// No mapping or range check. The value from the last ReadValue, or whatever was assigned,
        /// passes straight through.
        /// </summary>
        public int DecodeMirrorImages
        {
            get
            {
                return _decodeMirrorImage;
            }
            set
            {
                _decodeMirrorImage = value;
            }
        }

        /// <summary>
        /// Support : MotoSE4500, MotoSE4507, IntermecEX25, MotoSR4750, MotoMR4750
        /// </summary>
        public override ClResult ReadValue()
        {
            // Passes Read (0x72) to IOControl. The driver call then fills the fields by reference.
            return IOControl(Read);
        }

        /// <summary>
        /// Support : MotoSE4500, MotoSE4507, IntermecEX25, MotoSR4750, MotoMR4750
        /// </summary>
        public override ClResult WriteValue()
        {
            // Property changes are handed to the driver only through this call.
            return IOControl(Write);
        }

        /// <summary>
        /// Returns S_OK only when the driver call returns 0, S_ERR for any other driver code, and
        /// Err_NotSupport for modules outside the case list. On a supported module whose platform
        /// id is neither CE 5/6/7 nor WM 6.1/6.5, no call is made, Result stays 0 and the method
        /// returns S_OK.
        /// </summary>
        private ClResult IOControl(int io)
        {
            int Result = 0;

            switch (mModule)
            {
                case ReaderModule.MotoSE4500:
                case ReaderModule.MotoSE4507:
                case ReaderModule.IntermecEX25:
                case ReaderModule.MotoSR4750:
                case ReaderModule.MotoMR4750:
                    {
                        // The CE and WM bindings take the same twelve fields in the same order,
                        // and ref arguments bind by position. Keep both calls in step when adding
                        // or moving a field.
                        if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
                        {
                            Result = CEReader.Symbologies_2D_SE4500(io, ref _pdf417, ref _microPDF417, ref _code128Emulation,
                                                                       ref _dataMatrix, ref _dataMatrixInverse, ref _decodeMirrorImage,
                                                                       ref _maxiCode, ref _qrCode, ref _qrCodeInverse, ref _microQR,
                                                                       ref _azTech, ref _azTechInverse);
                            // Logs io in hex with the raw driver code, so a read appears as "0x72
                            // result=<code>".
                            Logger.WriteToLogFile(_logFile, string.Format("[Symbologies_2D_SE4500] 0x{0:X} result={1}", io, Result));
                        }
                        else if (id == Platform.PlatformID.PID_WM_6_1 || id == Platform.PlatformID.PID_WM_6_5)
                        {
                            Result = MobileReader.Symbologies_2D_SE4500(io, ref _pdf417, ref _microPDF417, ref _code128Emulation,
                                                                           ref _dataMatrix, ref _dataMatrixInverse, ref _decodeMirrorImage,
                                                                           ref _maxiCode, ref _qrCode, ref _qrCodeInverse, ref _microQR,
                                                                           ref _azTech, ref _azTechInverse);
                            Logger.WriteToLogFile(_logFile, string.Format("[Symbologies_2D_SE4500] 0x{0:X} result={1}", io, Result));
                        }
                        break;
                    }

                default:
                    {
                        // Logged and returned before any driver call, so the fields keep their
                        // previous values.
                        Logger.WriteToLogFile(_logFile, string.Format("[Symbologies_2D_SE4500] 0x{0:X} Err_NotSupport", io));
                        return ClResult.Err_NotSupport;
                    }
            }

            // Any nonzero driver code collapses to S_ERR. The code itself appears only in the log.
            if (Result == 0)
                return ClResult.S_OK;

            return ClResult.S_ERR;
        }
    }
}
