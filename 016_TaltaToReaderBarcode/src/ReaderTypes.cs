/*
 * Declares the shared result codes, on/off state, engine kinds, scanner module numbers, symbology
 * numbers and a six-int settings struct for the barcode classes.
 */
using TaltaTo.Mobile.Utility;

namespace TaltaTo.Reader.Barcode
{
    public enum ClResult
    {
        /// <summary>
        /// The symbology classes' IOControl returns S_OK for a native 0, S_ERR for any other
        /// return, and Err_NotSupport for a module with no case.
        /// </summary>
        S_OK = 0,
        S_ERR = 1,
        Err_InvalidParameter = 2,
        Err_NotSupport = 3
    }

    public enum Enable_State
    {
        /// <summary>
        /// These numbers match the ints the symbology classes store, with 0 for off and 1 for on.
        /// NotSupport is what their getters report for any other stored value.
        /// </summary>
        FLASE = 0,
        TRUE = 1,
        NotSupport = 2
    }

    public enum BarcodeEngine
    {
        Engine_1D = 0,
        Engine_2D = 1,
        Engine_NotInstall = 2,
        Engine_InitialFail = 3,
        Engine_Unknown = 4,
    }

    //內掃裝置機種
    public enum ReaderModule
    {
        /// <summary>
        /// The values are set explicitly and skip 2 and 6.
        /// </summary>
        MotoSE955 = 1, 	//Motorola  SE955
        MotoSE4500 = 3, 	//Motorola  SE4500
        MotoSE965 = 4, 	//Motorola  SE965
        MotoSE4507 = 5,	//Motorola  SE4507
        IntermecEX25 = 7, //Intermec  EX25
        MotoSE1524 = 8,	//Motorola  SE1524
        TalvaVelSM1 = 9,	//TalvaVel SM1
        MotoSR4750 = 10,	//Motorola SR4750
        MotoMR4750 = 11,	//Motorola MR4750
        MotoSE965_I = 12,	//Motorola SE965_I
        MotoSE965_E = 13	//Motorola SE965_E
    };

    //所支援的條碼標準
    public enum SymbologyType
    {
        /// <summary>
        /// Only CodaBar is numbered, and the rest count up by one in order. So Interleaved2Of5 is
        /// 11 when cast for the quiet-zone call, and inserting a member shifts every later number.
        /// SYM_1D and SYM_UPC are set apart at 10000 and 10001.
        /// </summary>
        SYM_CodaBar = 1, SYM_Code11, SYM_Code39, SYM_TriopticCode39, SYM_Code93, SYM_Code128,
        SYM_GS1128, SYM_ISBT128,
        SYM_Chinese2Of5, SYM_Industrial2Of5, SYM_Interleaved2Of5, SYM_Matrix2Of5,
        SYM_GS1DataBar14, SYM_GS1DataBarExpanded, SYM_GS1DataBarLimited,
        SYM_Msi, SYM_Ean8, SYM_Ean13,
        SYM_UccCoupon, SYM_UpcA, SYM_UpcE, SYM_UpcE1,
        SYM_Composite,
        SYM_USPostal, SYM_UKPostal, SYM_JapanPostal, SYM_AustralianPostal, SYM_DutchPostal, SYM_USPSPostal, SYM_UPUFICSPostal,
        SYM_PDF417, SYM_MicroPDF417, SYM_DataMatrix, SYM_MaxiCode, SYM_QRCode, SYM_MicroQR, SYM_Aztec,
        SYM_Korean3Of5,
        SYM_1D = 10000, SYM_UPC = 10001
    };

    /// <summary>
    /// A value type of six ints, laid out in declaration order, which is the default sequential
    /// layout for a struct.
    /// </summary>
    public struct UserPreferencesParameters
    {
        public int iVersion;
        public int iSize;
        public int iIlluminationPowerLevel;
        public int iAdaptiveScanning;
        public int iPredefinedImagerSettings;
        public int iInitial1DSearchArea;
    }
}
