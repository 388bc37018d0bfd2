/*
 * Builds the default configuration of a barcode reader as a tree of property bags:
 * ReaderDefinition owns one ReaderPreference, ReaderOutput, TalvaVelNotification and
 * ReaderSymbology. ReaderPreference and ReaderSymbology each have two constructors: a
 * parameterless one that fills generic defaults, and one that switches on a reader ID to assign
 * model-specific values. The ID constructors do not chain to the parameterless ones, so any
 * property they skip keeps the C# default of 0 or false rather than the generic value.
 * ReaderDefinition(int) passes the same ID to both so their choices stay aligned, while output and
 * notification never vary by ID. Every class here exposes public get/set properties and a public
 * parameterless constructor, the shape XmlSerializer needs.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.IO;

namespace MobileDeployment
{
    /// <summary>
    /// Scanner tuning values kept as plain ints and bools; the comments above each property record
    /// the command form and value range as they stand, and nothing in this class checks a value
    /// against them.
    /// </summary>
    public class ReaderPreference
    {
        /* Decode Session Timeout Interval : key+VoidTime+time:(s)+RemoteKey
           Timeout Between Same Symbol : 
           CT6060B(Imager)  Data Check File : 05_CT6060B_Preference.dat
           CT5060C(Laser)  Data Check File : 05_CT5060C_Preference.dat
          */
        public int DecodeTimeout { get; set; }

        // Redundancy : 1d+RE+mode:(1:Off/5:100ms/10:200ms/15:300ms/20:400ms/2:2x/3:3x/4:4x/5:5x/6:6x/7:7x/8:8x/9:9x/10:10x)
        public int Redundancy { get; set; }

        // Security Level : 1d+SL+level:(0:Disable/1:Security_1/2:Security_2/3:Security_3)
        public int Security { get; set; }

        // Inter-Character Gap : 1d+IC+level:(0:Disable/1:-5/2:-4/3:-3/4:-2/5:-1/6:0/7:1/8:2/9:3/10:4/11:5)
        public int InterCharGap { get; set; }

        /* Scan Mode : 1d+NF+mode:(0:Continuous/1:Level/2:Pulse/4:Sense/5:LED OnTime/7:AlternateFlash/8:TwoFlash)
           CT6060B(Imager) Not Support
           CT5060C(Laser) Support
          */
        public int ScanMode { get; set; }

        // Scan Angle : 1d+SC+angle:(0:Disable/n:6..6..1 degree)
        public int ScanAngle { get; set; }

        // Picklist Mode : 1d+PL+mode:(0:Disable/1:Enable)
        public bool PicklistMode { get; set; }

        /// <summary>
        /// DisplayMode has no assignment in either constructor, so it is false unless a caller sets
        /// it.
        /// </summary>
        public bool DisplayMode { get; set; }

        // Aiming Pattern : 1d+EN+mode:(0:Disable/1:Enable)
        public bool DecodingAimingPattern { get; set; }

        // Illumination : 1d+IL+mode:(0:Disable/1:Enable)
        public bool DecodingIllumination { get; set; }

        // Timeout Between Same Symbol : 1d+ST+time:(n:0..(mSec)..250,1)
        public int TimeoutBetweenSameSymbol { get; set; }

        // AIM Symbol ID : 1d+AI+mode:(0:Disable/1:Enable)
        public bool AIMCodeID { get; set; }

        // Customize Symbol ID : 1d+CS+mode:(0:Disable/1:Enable)
        public bool CustomizeCodeID { get; set; }

        // Modifier Character : 1d+CSM+modifier_character
        public string ModifierChar { get; set; }

        // Aim Mode : 1d+AM+mode(n=0, 1, 2)
        public int AimMode { get; set; }

        // Decode/Aim Position Tolerance Value : 1d+DT+value
        public int Tolerance { get; set; }

        // Center Decoding : 1d+CD+mode
        public bool CenterDecodingEnable { get; set; }

        // Illumination Power Level : 1d+IP+value(n=0,1...10)
        public int IIlluminationPowerLevel { get; set; }

        // Aim Mode Timeout : 1d+OT+value
        public int AimModeTimeout { get; set; }

        // Adaptive Scanning : 1d+ME+mode(n=0(disable),1(enable))
        public bool AdaptiveScanning { get; set; }

        // Quiet Zone Level : 1d+QZ+value(0=disable, 1...10)
        public int QuietZoneLevel { get; set; }

        // Imager Decode Mode : 1d+RD+value(0=disable2=slow decode, 3=fast decode)
        public int ImagerDecodeMode { get; set; }

        // Initial 1D Search Area : 1d+ID+value(n=0,1,3,4)
        public int Initial1DSearchArea { get; set; }

        /// <summary>
        /// Generic defaults that do not depend on the model; unlike the ID constructor it assigns
        /// every property except DisplayMode, for example ImagerDecodeMode 1, AimModeTimeout 1 and
        /// Initial1DSearchArea 4.
        /// </summary>
        public ReaderPreference()
        {
            DecodeTimeout = 30;
            Redundancy = 1;
            Security = 0;
            InterCharGap = 6;
            ScanMode = 0;
            ScanAngle = 6;

            PicklistMode = false;
            DecodingAimingPattern = true;
            DecodingIllumination = true;
            TimeoutBetweenSameSymbol = 10;
            AIMCodeID = false;
            CustomizeCodeID = false;
            // Empty rather than null, so code reading ModifierChar gets a string even before a
            // value is chosen.
            ModifierChar = string.Empty;
            AimMode = 0;
            Tolerance = 0;
            CenterDecodingEnable = false;
            IIlluminationPowerLevel = 10;
            AimModeTimeout = 1;
            AdaptiveScanning = true;
            QuietZoneLevel = 1;
            ImagerDecodeMode = 1;
            Initial1DSearchArea = 4;
        }

        /// <summary>
        /// Model-specific defaults keyed by reader ID. It does not call the parameterless
        /// constructor, so DisplayMode, AimMode, Tolerance, CenterDecodingEnable, AimModeTimeout,
        /// AdaptiveScanning and QuietZoneLevel always stay 0 or false, and IIlluminationPowerLevel,
        /// ImagerDecodeMode and Initial1DSearchArea stay 0 outside the cases that set them.
        /// </summary>
        public ReaderPreference(int ID)
        {
            // IDs outside the listed cases, for example 6 or 10, match nothing, so ScanMode,
            // DecodeTimeout and TimeoutBetweenSameSymbol stay 0 for them.
            switch (ID)
            {
                // This group differs from the generic defaults only in ScanMode 8; DecodeTimeout
                // 30 and TimeoutBetweenSameSymbol 10 match the parameterless constructor.
                case 1:
                case 2:
                case 4:
                case 8:
                case 9:
                    ScanMode = 8;
                    DecodeTimeout = 30;
                    TimeoutBetweenSameSymbol = 10;
                    break;
                // The only group that sets IIlluminationPowerLevel, so IDs 1, 2, 4, 8, 9 and 7 end
                // with it at 0 while 3, 5 and 11 get 10.
                case 3:
                case 5:
                case 11:
                    ScanMode = 0;
                    DecodeTimeout = 30;
                    TimeoutBetweenSameSymbol = 10;
                    IIlluminationPowerLevel = 10;
                    break;
                // ID 7 gets shorter timeouts (DecodeTimeout 20, TimeoutBetweenSameSymbol 3) and is
                // the only ID that sets ImagerDecodeMode 1 and Initial1DSearchArea 4; for every
                // other ID both stay 0.
                case 7:
                    ScanMode = 0;
                    DecodeTimeout = 20;
                    TimeoutBetweenSameSymbol = 3;
                    ImagerDecodeMode = 1;
                    Initial1DSearchArea = 4;
                    break;
            }
            // Assignments after the switch apply to every ID, including IDs that no case matches.
            Redundancy = 1;
            Security = 0;
            InterCharGap = 6;
            ScanAngle = 6;
            PicklistMode = false;
            DecodingAimingPattern = true;
            DecodingIllumination = true;
            AIMCodeID = false;
            CustomizeCodeID = false;
            ModifierChar = string.Empty;
        }

    }

    public partial class ReaderSymbology
    {
        // CodaBar
        public bool CodaBarEnable { get; set; }
        /// <summary>
        /// Each symbology keeps a Length1 and Length2 pair stored as given; the parameterless
        /// constructor uses 4 and 55, while the ID constructor uses other pairs for ID 7, for
        /// example 6 and 0 for CodaBar.
        /// </summary>
        public int CodaBarLength1 { get; set; }
        public int CodaBarLength2 { get; set; }

        // CodaBar CLSI
        public bool CodaBarClsiEditing { get; set; }

        // CodaBar NOTIS
        public int CodaBarNotisEditing { get; set; }

        // Code 11
        public bool Code11Enable { get; set; }
        /// <summary>
        /// Held as a count: 0 in the generic defaults and for most IDs, 1 for ID 7, which also
        /// turns on Code11TransmitCheckDigit.
        /// </summary>
        public int Code11NumberOfCheckDigits { get; set; }
        public bool Code11TransmitCheckDigit { get; set; }
        public int Code11Length1 { get; set; }
        public int Code11Length2 { get; set; }

        // Code 39
        public bool Code39Enable { get; set; }
        public bool Code39Trioptic { get; set; }
        public bool Code39ToCode32 { get; set; }
        public bool Code39Code32Prefix { get; set; }
        public bool Code39CheckDigitVerification { get; set; }
        public bool Code39TransmitCheckDigit { get; set; }
        public bool Code39FullASCII { get; set; }
        public int Code39Length1 { get; set; }
        public int Code39Length2 { get; set; }
        /// <summary>
        /// None of the four QuietZone properties (Code 39, Code 128, Interleaved 2 of 5, UPC) is
        /// assigned by either constructor, so all of them start false.
        /// </summary>
        public bool Code39QuietZone { get; set; }//2015-09-17 version:2.1.7.1 Code 39 Quiet Zone

        // Code 93
        public bool Code93Enable { get; set; }
        public int Code93Length1 { get; set; }
        public int Code93Length2 { get; set; }

        // Code 128
        public bool Code128Enable { get; set; }
        /// <summary>
        /// Prefix, suffix and mask strings are set to string.Empty by both constructors, so they
        /// never start null.
        /// </summary>
        public string Code128Prefix { get; set; }
        public string Code128Suffix { get; set; }
        public bool GS1128Enable { get; set; }
        public string GS1128Prefix { get; set; }
        public string GS1128Suffix { get; set; }
        public bool ISBT128Enable { get; set; }
        /// <summary>
        /// Only the parameterless constructor sets Code128Length1 and Length2 to 4 and 55; the ID
        /// constructor skips them, so they are 0 there.
        /// </summary>
        public int Code128Length1 { get; set; }
        public int Code128Length2 { get; set; }
        public bool Code128QuietZone { get; set; }//2015-09-17 version:2.1.7.1 Code 128 Quiet Zone
        public bool GS1128EnableFormat { get; set; }
        public string GS1128LeftMask { get; set; }
        public string GS1128RightMask { get; set; }
        public int ISBT128Concatenation { get; set; }
        public int ISBT128Redundancy { get; set; }

        // Chinese 2 of 5
        public bool Chinese25Enable { get; set; }

        // Composite Code
        public bool CompositeCEnable { get; set; }
        public bool CompositeABEnable { get; set; }
        public bool CompositeTLC39Enable { get; set; }
        /// <summary>
        /// An int mode rather than a flag; both constructors set it to 1.
        /// </summary>
        public int CompositeUpcMode { get; set; }
        public bool CompositeEmulationMode { get; set; }

        // EAN-8
        public bool Ean8Enable { get; set; }
        /* EAN 13
           GS1-128_Emulation_Mode : For GS1-128 Symbologies
           Decode data will be preceded by a character]d(ASCII 29 hex), which is followed by a symbology character to denote the variable length GS1-128 symbology.
           Default: Enable
         */
        public bool Ean13Enable { get; set; }
        // EAN 13 Bookland
        public bool BooklandEanEnable { get; set; }
        //Decode Supplementals
        public int EanDecodeSupplementals { get; set; }
        //Supplementals Redundancy
        public int EanSupplementalsRedundancy { get; set; }

        // Report EAN-8 as EAN-13 : 1d+EX+mode : (0:Disable/1:Enable) **note : remove from CTS
        public bool Ean8Extend { get; set; }

        //  EAN Coupon Extended Code
        public bool EanCouponExtendedCode { get; set; }

        // EAN Bookland ISBN Format
        public int EanBooklandISBNFormat { get; set; }

        // Bookland ISSN
        public bool IssnEanEnable { get; set; }

        // Transmit EAN-13 check digit
        public bool Ean13TransmitCheckDigit { get; set; }

        // EAN 8/EAN 13/UPC A Security Level : 1d+ZA+level:(1:Level_One/2:Level_Two/3:Level_Three)
        public int EanSecurityLevel { get; set; }

        // GS1 DataBar Omnidirectional : 2d+Dt+mode:(0:Disable/1:Enable)
        public bool GS1DataBarEnableOmndirectional { get; set; }

        // GS1 DataBar Limited : 2d+Db+mode:(0:Disable/1:Enable)
        public bool GS1DataBarEnableLimited { get; set; }

        // GS1 DataBar Expanded : 2d+Dc+mode:(0:Disable/1:Enable)
        public bool GS1DataBarEnableExpanded { get; set; }

        // Convert to UPC / EAN : 2d+DE+mode:(0:Disable/1:Enable)
        public bool GS1DataBarConvertToUpcEan { get; set; }

        // Industrial 2 of 5
        public bool Industrial25Enable { get; set; }
        public int Industrial25Length1 { get; set; }
        public int Industrial25Length2 { get; set; }

        // Interleaved 2 of 5
        public bool Interleaved25Enable { get; set; }
        public int Interleaved25Length1 { get; set; }
        public int Interleaved25Length2 { get; set; }
        /// <summary>
        /// Check-digit verification is an int here, unlike the Matrix 2 of 5 flag; both
        /// constructors set 0.
        /// </summary>
        public int Interleaved25CheckDigitVerification { get; set; }
        public bool Interleaved25TransmitCheckDigit { get; set; }
        public bool Interleaved25ConvertToEAN13 { get; set; }


        public bool Interleaved25QuietZone { get; set; }

        // Security Level : 1d+SL+level:(0:one scan/1:double scan)
        public int Interleaved25SecurityLevel { get; set; }

        // Matrix 2 of 5
        public bool Matrix25Enable { get; set; }
        public int Matrix25Length1 { get; set; }
        public int Matrix25Length2 { get; set; }
        public bool Matrix25Redundancy { get; set; }
        public bool Matrix25CheckDigitVerification { get; set; }
        public bool Matrix25TransmitCheckDigit { get; set; }

        // MSI
        public bool MSIEnable { get; set; }
        public int MSILength1 { get; set; }
        public int MSILength2 { get; set; }
        public int MSICheckDigitVerification { get; set; }
        public bool MSITransmitCheckDigit { get; set; }
        public int MSICheckDigitAlgorithm { get; set; }

        // Postal Codes
        public bool PostalCodeUsPostnetEnable { get; set; }
        public bool PostalCodeUsPlanetEnable { get; set; }
        public bool PostalCodeUkPostalEnable { get; set; }
        public bool PostalCodeTransmitUkCheckDigit { get; set; }
        public bool PostalCodeJapanPostalEnable { get; set; }
        public bool PostalCodeAustralianPostalEnable { get; set; }
        public bool PostalCodeDutchPostalEnable { get; set; }
        public bool PostalCodeTransmitUsCheckDigit { get; set; }

        // UPC-A/E/E1
        public bool UpcAEnable { get; set; }
        public bool UpcEEnable { get; set; }
        public bool UpcE1Enable { get; set; }
        public int UpcDecodeSupplementals { get; set; }
        public int UpcSupplementalsRedundancy { get; set; }
        public bool UpcATransmitCheckDigit { get; set; }
        public bool UpcETransmitCheckDigit { get; set; }
        public bool UpcE1TransmitCheckDigit { get; set; }
        /// <summary>
        /// The three UPC preamble settings are ints, set to 1 for A, E and E1 by both constructors.
        /// </summary>
        public int UpcAPreamble { get; set; }
        public int UpcEPreamble { get; set; }
        public int UpcE1Preamble { get; set; }
        public bool UpcConvertUPCEtoA { get; set; }
        public bool UpcConvertUPCE1ToA { get; set; }
        public bool UpcCouponExtendedCode { get; set; }
        public bool UpcConvertUpcAToEan13 { get; set; }

        // UPC A/E/E1 Security Level : 1d+ZA+level:(1:Level_One/2:Level_Two/3:Level_Three)
        public int UpcEanSecurityLevel { get; set; }

        public bool UpcQuietZone { get; set; }//2015-09-17 version:2.1.7.1 UPC Quiet Zone

        /* Korean 3 of 5
           Format : 3:Mobile/2:Toll/1:700
         */
        public bool Korean3Of5Enable { get; set; }

        // Inverse
        public int InverseEnable { get; set; }

        // Separator
        public bool SeparatorEnable { get; set; }

        //Separator ReplaceChar
        public int SeparatorReplaceChar { get; set; }// The separator characters "|" replace

        // Plessey
        public bool PlesseyEnable { get; set; }
        /// <summary>
        /// Plessey and Telepen properties have no assignment in either constructor, so they start
        /// false or 0 on both paths.
        /// </summary>
        public bool PlesseyUnconventionalStop { get; set; }
        public bool PlesseyTransmitCheckDigit { get; set; }
        public int PlesseyLength1 { get; set; }
        public int PlesseyLength2 { get; set; }

        // Telepen
        public bool TelepenEnable { get; set; }
        /// <summary>
        /// Like Plessey, every Telepen field keeps its C# default after construction.
        /// </summary>
        public bool TelepenUnconventionalStop { get; set; }
        public int TelepenLength1 { get; set; }
        public int TelepenLength2 { get; set; }
        public int TelepenFormat { get; set; }

        // PDF417
        public bool PDF417Enable { get; set; }
        /// <summary>
        /// MicroPDF417Enable and Code128Emulation are set only inside the ID constructor's 2D
        /// switch, always to false.
        /// </summary>
        public bool MicroPDF417Enable { get; set; }
        public bool Code128Emulation { get; set; }

        // DataMatrix
        public bool DataMatrixEnable { get; set; }
        /// <summary>
        /// DataMatrixInverse, QRCodeInverse, AzTechInverse and DecodeMirrorImages are ints that no
        /// constructor sets to anything but 0.
        /// </summary>
        public int DataMatrixInverse { get; set; }
        public int DecodeMirrorImages { get; set; }

        // MaxiCode
        public bool MaxiCodeEnable { get; set; }

        // QRCode
        public bool QRCodeEnable { get; set; }
        public int QRCodeInverse { get; set; }

        // MicroQRCode
        public bool MicroQREnable { get; set; }

        // Aztec Code
        public bool AzTechEnable { get; set; }
        public int AzTechInverse { get; set; }

        /// <summary>
        /// Generic symbology defaults that do not depend on the model. Several 2D and inverse
        /// properties are not assigned here, so they stay false or 0: Aztec, DataMatrix, MaxiCode,
        /// QR, MicroQR, PDF417, MicroPDF417 and Code128Emulation. Prefix, suffix and mask strings
        /// are empty.
        /// </summary>
        public ReaderSymbology()
        {
            // Most one-dimensional symbologies start enabled with lengths 4 and 55; UpcE1Enable,
            // Korean3Of5Enable and the Composite AB and TLC39 flags start disabled.
            CodaBarEnable = true;
            CodaBarLength1 = 4;
            CodaBarLength2 = 55;

            CodaBarClsiEditing = false;
            CodaBarNotisEditing = 0;

            Code11Enable = true;
            Code11NumberOfCheckDigits = 0;
            Code11TransmitCheckDigit = false;
            Code11Length1 = 4;
            Code11Length2 = 55;
            
            Code39Enable = true;
            // A chained assignment: evaluated right to left, it leaves each of the six Code 39
            // options false.
            Code39Trioptic = Code39ToCode32 = Code39Code32Prefix = Code39CheckDigitVerification = Code39TransmitCheckDigit = Code39FullASCII = false;
            Code39Length1 = 4;
            Code39Length2 = 55;

            Code93Enable = true;
            Code93Length1 = 4;
            Code93Length2 = 55;
            
            Code128Enable = true;
            GS1128Enable = true;
            ISBT128Enable = true;
            Code128Prefix = Code128Suffix = GS1128Prefix = GS1128Suffix = GS1128LeftMask = GS1128RightMask = string.Empty;

            ISBT128Concatenation = 0;
            // ISBT128Redundancy, EanSupplementalsRedundancy and UpcSupplementalsRedundancy all
            // default to 10 on both constructor paths.
            ISBT128Redundancy = 10;
            Code128Length1 = 4;
            Code128Length2 = 55;

            Chinese25Enable = true;

            CompositeCEnable = true;
            CompositeABEnable = false;
            CompositeTLC39Enable = false;
            CompositeUpcMode = 1;
            CompositeEmulationMode = false;

            Ean8Enable = Ean13Enable = BooklandEanEnable = true;
            EanDecodeSupplementals = 0;
            EanSupplementalsRedundancy = 10;
            Ean8Extend = false;
            EanCouponExtendedCode = false;
            // 2 falls inside the 1 to 3 range listed in the property comment; UpcEanSecurityLevel
            // uses the same value.
            EanSecurityLevel = 2;
            EanBooklandISBNFormat = 0;
            IssnEanEnable = false;
            Ean13TransmitCheckDigit = true;

            GS1DataBarEnableOmndirectional = GS1DataBarEnableLimited = GS1DataBarEnableExpanded = true;
            GS1DataBarConvertToUpcEan = false;

            Industrial25Enable = true;
            Industrial25Length1 = 4;
            Industrial25Length2 = 55;

            Interleaved25Enable = true;
            Interleaved25Length1 = 4;
            Interleaved25Length2 = 55;
            Interleaved25CheckDigitVerification = 0;
            Interleaved25TransmitCheckDigit = Interleaved25ConvertToEAN13 = false;
            // The parameterless constructor sets 1; the ID constructor sets it only for ID 11,
            // leaving 0 for every other ID.
            Interleaved25SecurityLevel = 1;

            Matrix25Enable = true;
            Matrix25Length1 = 4;
            Matrix25Length2 = 55;
            Matrix25Redundancy = Matrix25CheckDigitVerification = Matrix25TransmitCheckDigit = false;

            MSIEnable = true;
            MSILength1 = 4;
            MSILength2 = 55;
            MSICheckDigitVerification = 0;
            MSITransmitCheckDigit = false;
            MSICheckDigitAlgorithm = 1;

            // All six postal symbologies and both check-digit transmit flags start enabled in the
            // generic defaults.
            PostalCodeUsPostnetEnable = PostalCodeUsPlanetEnable = PostalCodeUkPostalEnable = PostalCodeJapanPostalEnable = PostalCodeAustralianPostalEnable = PostalCodeDutchPostalEnable = true;
            PostalCodeTransmitUsCheckDigit = PostalCodeTransmitUkCheckDigit = true;

            UpcAEnable = true;
            UpcEEnable = true;
            UpcE1Enable = false;
            UpcDecodeSupplementals = 0;
            UpcSupplementalsRedundancy = 10;
            UpcATransmitCheckDigit = true;
            UpcETransmitCheckDigit = true;
            UpcE1TransmitCheckDigit = true;
            UpcAPreamble = 1;
            UpcEPreamble = 1;
            UpcE1Preamble = 1;
            UpcConvertUPCEtoA = false;
            UpcConvertUPCE1ToA = false;
            UpcCouponExtendedCode = false;
            UpcConvertUpcAToEan13 = false;
            UpcEanSecurityLevel = 2;

            Korean3Of5Enable = false;
            InverseEnable = 0;
            SeparatorEnable = false;
            SeparatorReplaceChar = 0;
        }



        /// <summary>
        /// Model-specific symbology defaults built from one switch per family with the same two
        /// groups: IDs 1, 2, 3, 4, 5, 8, 9 and 11 get the generic values, and ID 7 turns most
        /// families off and uses other lengths. An ID that matches no case (6, 10 or any other)
        /// leaves every switch-set property at 0 or false, while the assignments outside the
        /// switches still apply.
        /// </summary>
        public ReaderSymbology(int ID)
        {
            //Coda Bar
            CodaBarClsiEditing = false;
            CodaBarNotisEditing = 0;
            switch (ID)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 8:
                case 9:
                case 11:
                    CodaBarEnable = true;
                    CodaBarLength1 = 4;
                    CodaBarLength2 = 55;
                    break;
                // For ID 7, CodaBar is disabled and its length pair becomes 6 and 0; Industrial,
                // Interleaved and Matrix 2 of 5 and MSI follow the same 6 and 0 pattern.
                case 7:
                    CodaBarEnable = false;
                    CodaBarLength1 = 6;
                    CodaBarLength2 = 0;
                    break;
            }

            switch (ID)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 8:
                case 9:
                case 11:
                    Code11Enable = true;
                    Code11NumberOfCheckDigits = 0;
                    Code11TransmitCheckDigit = false;
                    Code11Length1 = 4;
                    Code11Length2 = 55;
                    break;
                // ID 7 disables Code 11 but still sets one check digit with transmission on, so
                // enabling it later keeps those values.
                case 7:
                    Code11Enable = false;
                    Code11NumberOfCheckDigits = 1;
                    Code11TransmitCheckDigit = true;
                    Code11Length1 = 0;
                    Code11Length2 = 0;
                    break;
            }
            //Code 39
            Code39Enable = true;
            Code39Trioptic = Code39ToCode32 = Code39Code32Prefix = Code39CheckDigitVerification = Code39TransmitCheckDigit = Code39FullASCII = false;
            // Code 39 stays enabled for every ID, including 7; only its length pair differs, 0 and
            // 0 for ID 7.
            switch (ID)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 8:
                case 9:
                case 11:
                    Code39Length1 = 4;
                    Code39Length2 = 55;
                    break;
                case 7:
                    Code39Length1 = 0;
                    Code39Length2 = 0;
                    break;
            }

            //Code 93
            switch (ID)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 8:
                case 9:
                case 11:
                    Code93Enable = true;
                    Code93Length1 = 4;
                    Code93Length2 = 55;
                    break;
                // Code 93 for ID 7 uses 1 and 0, unlike the 6 and 0 pairs of the 2 of 5 families.
                case 7:
                    Code93Enable = false;
                    Code93Length1 = 1;
                    Code93Length2 = 0;
                    break;
            }
            //GS1-128 (UCC/EAN-128)
            Code128Enable = true;
            // Code 128 and GS1-128 are enabled for every ID; only ISBT128Enable depends on the ID
            // here.
            GS1128Enable = true;
            Code128Prefix = Code128Suffix = GS1128Prefix = GS1128Suffix = GS1128LeftMask = GS1128RightMask = string.Empty;
            ISBT128Concatenation = 0;
            ISBT128Redundancy = 10;
            switch (ID)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 8:
                case 9:
                case 11:
                    ISBT128Enable = true;
                    break;
                case 7:
                    ISBT128Enable = false;
                    break;
            }

            //Chinese 2 of 5
            Chinese25Enable = true;

            //Industrial 2 of 5
            switch (ID)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 8:
                case 9:
                case 11:
                    Industrial25Enable = true;
                    Industrial25Length1 = 4;
                    Industrial25Length2 = 55;
                    break;
                case 7:
                    Industrial25Enable = false;
                    Industrial25Length1 = 6;
                    Industrial25Length2 = 0;
                    break;
            }
            //Interleaved 2 of 5
            Interleaved25CheckDigitVerification = 0;
            Interleaved25TransmitCheckDigit = Interleaved25ConvertToEAN13 = false;
            // ID 11 has its own case, identical to the main group except that it also sets
            // Interleaved25SecurityLevel to 1; every other ID leaves that level at 0.
            switch (ID)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 8:
                case 9:
                    Interleaved25Enable = true;
                    Interleaved25Length1 = 4;
                    Interleaved25Length2 = 55;
                    break;
                case 7:
                    Interleaved25Enable = false;
                    Interleaved25Length1 = 6;
                    Interleaved25Length2 = 0;
                    break;
                case 11:
                    Interleaved25Enable = true;
                    Interleaved25Length1 = 4;
                    Interleaved25Length2 = 55;
                    Interleaved25SecurityLevel = 1;
                    break;
            }
            //Matrix 2 of 5
            Matrix25Redundancy = Matrix25CheckDigitVerification = Matrix25TransmitCheckDigit = false;
            switch (ID)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 8:
                case 9:
                case 11:
                    Matrix25Enable = true;
                    Matrix25Length1 = 4;
                    Matrix25Length2 = 55;
                    break;
                case 7:
                    Matrix25Enable = false;
                    Matrix25Length1 = 6;
                    Matrix25Length2 = 0;
                    break;
            }
            // TLC39 and emulation are fixed for all IDs; only CompositeCEnable varies, true for
            // the main group and false for ID 7, with CompositeABEnable false in both.
            CompositeTLC39Enable = false;
            CompositeUpcMode = 1;
            CompositeEmulationMode = false;

            switch (ID)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 8:
                case 9:
                case 11:
                    CompositeCEnable = true;
                    CompositeABEnable = false;
                    break;
                case 7:
                    CompositeCEnable = false;
                    CompositeABEnable = false;
                    break;
            }

            GS1DataBarConvertToUpcEan = false;

            switch (ID)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 8:
                case 9:
                case 11:
                    GS1DataBarEnableOmndirectional = GS1DataBarEnableLimited = GS1DataBarEnableExpanded = true;
                    break;
                // ID 7 turns off all three GS1 DataBar variants in one chained assignment;
                // ConvertToUpcEan is already false for every ID.
                case 7:
                    GS1DataBarEnableOmndirectional = GS1DataBarEnableLimited = GS1DataBarEnableExpanded = false;
                    break;
            }

            MSICheckDigitVerification = 0;
            MSITransmitCheckDigit = false;
            MSICheckDigitAlgorithm = 1;
            switch (ID)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 8:
                case 9:
                case 11:
                    MSIEnable = true;
                    MSILength1 = 4;
                    MSILength2 = 55;
                    break;
                case 7:
                    MSIEnable = false;
                    MSILength1 = 6;
                    MSILength2 = 0;
                    break;
            }

            // UK postal and US check-digit transmission are on for every ID, while ID 7 turns off
            // the other postal flags, including UK check-digit transmission.
            PostalCodeUkPostalEnable = PostalCodeTransmitUsCheckDigit = true;
            switch (ID)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 8:
                case 9:
                case 11:
                    PostalCodeTransmitUkCheckDigit = PostalCodeUsPostnetEnable = PostalCodeUsPlanetEnable = PostalCodeJapanPostalEnable = 
                    PostalCodeAustralianPostalEnable = PostalCodeDutchPostalEnable = true;
                    break;
                case 7:
                    PostalCodeTransmitUkCheckDigit = PostalCodeUsPostnetEnable = PostalCodeUsPlanetEnable = PostalCodeJapanPostalEnable =
                    PostalCodeAustralianPostalEnable = PostalCodeDutchPostalEnable = false;
                    break;
            }

            //EAN-8
            Ean8Enable = Ean13Enable = BooklandEanEnable = true;
                    // These EAN assignments run for every ID, with the same values as the
                    // parameterless constructor.
                    EanDecodeSupplementals = 0;
                    EanSupplementalsRedundancy = 10;
                    Ean8Extend = false;
                    EanCouponExtendedCode = false;
                    EanSecurityLevel = 2;
                    EanBooklandISBNFormat = 0;
                    IssnEanEnable = false;
            //EAN-13
            Ean13TransmitCheckDigit = true;
            // Ean13TransmitCheckDigit is set true for all IDs just above, then this switch clears
            // it for ID 7; unlisted IDs keep true.
            switch (ID)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 8:
                case 9:
                case 11:
                    Ean13TransmitCheckDigit = true;
                    break;
                case 7:
                    Ean13TransmitCheckDigit = false;
                    break;
            }

            // UPC, Korean 3 of 5, inverse and separator values from here on are the same for every
            // ID and match the parameterless constructor.
            UpcAEnable = true;
            UpcEEnable = true;
                    UpcE1Enable = false;
                    UpcDecodeSupplementals = 0;
                    UpcSupplementalsRedundancy = 10;
                    UpcATransmitCheckDigit = true;
                    UpcETransmitCheckDigit = true;
                    UpcE1TransmitCheckDigit = true;
                    UpcAPreamble = 1;
                    UpcEPreamble = 1;
                    UpcE1Preamble = 1;
                    UpcConvertUPCEtoA = false;
                    UpcConvertUPCE1ToA = false;
                    UpcCouponExtendedCode = false;
                    UpcConvertUpcAToEan13 = false;
                    UpcEanSecurityLevel = 2;

                    Korean3Of5Enable = false;
                    InverseEnable = 0;
                    SeparatorEnable = false;
                    SeparatorReplaceChar = 0;

            // Only this switch sets the 2D enable flags, which the parameterless constructor
            // leaves false. ID 7 keeps DataMatrix, MicroQR and PDF417 but drops Aztec, MaxiCode
            // and QR.
            switch (ID)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 8:
                case 9:
                case 11:
                    AzTechEnable = true;
                    DataMatrixEnable = true;
                    MaxiCodeEnable = true;
                    MicroQREnable = true;
                    PDF417Enable = true;
                    QRCodeEnable = true;

                    MicroPDF417Enable = false;
                    AzTechInverse = 0;
                    DataMatrixInverse = 0;
                    DecodeMirrorImages = 0;
                    Code128Emulation = false;
                    QRCodeInverse = 0;
                    break;
                case 7:
                    AzTechEnable = false;
                    DataMatrixEnable = true;
                    MaxiCodeEnable = false;
                    MicroQREnable = true;
                    PDF417Enable = true;
                    QRCodeEnable = false;

                    MicroPDF417Enable = false;
                    AzTechInverse = 0;
                    DataMatrixInverse = 0;
                    DecodeMirrorImages = 0;
                    Code128Emulation = false;
                    QRCodeInverse = 0;
                    break;
                // ID 10 and any other unlisted ID leave all 2D flags false and the inverse values
                // at 0.
                case 10:
                    break;
                default:
                    break;
            }
        }


    }

    /// <summary>
    /// Output formatting for scanned data; Keyboard, AutoEnter and AutoEnterChar are ints whose
    /// listed codes start at 1, and the constructor picks 1 for each.
    /// </summary>
    public class ReaderOutput
    {
        // Keyboard : 1d+IG+output:(1:Disable/2:Enable)
        public int Keyboard { get; set; }

        // Auto enter : 1d+IG+autoenter:(1:Disable/2:Enable)
        public int AutoEnter { get; set; }

        // Auto enter Char : 1d+IG+autoenterchar:(1:Enter/2:Tab/3:DownArrow)
        public int AutoEnterChar { get; set; }

        // Code type : 1d+IG+codetype:(1:Disable/2:Enable)
        public bool CodeType { get; set; }

        // Code length : 1d+IG+codelength:(1:Disable/2:Enable)
        public bool CodeLength { get; set; }

        // Prefix
        public string Prefix { get; set; }

        // Suffix
        public string Suffix { get; set; }

        // Delim : 1d+IG+delim:(0=Comma/1=Semicolon/2=Linefeed/3=TwoBackslashes/4=ExclamationMark/5=Colon/6=Hashmark/8=MinusSign/9=Period/20=Equal/30=None)
        public int Delim { get; set; }

        // Inter-Character delay : 1d+IG+scriptdelay+XXX
        public int InterCharacterDelay { get; set; }

        /// <summary>
        /// InterCharacterDelay is not assigned, so it starts at 0; Prefix and Suffix start empty
        /// rather than null.
        /// </summary>
        public ReaderOutput()
        {
            Keyboard = 1;
            AutoEnter = 1;
            AutoEnterChar = 1;
            CodeType = false;
            CodeLength = false;
            Prefix = string.Empty;
            Suffix = string.Empty;
            Delim = 44;
        }
    }

    /// <summary>
    /// The root object holding one instance of each settings class; the m-prefixed properties have
    /// public setters, so a caller can replace any child after construction.
    /// </summary>
    public class ReaderDefinition
    {
        public ReaderPreference mPreference { get; set; }

        public ReaderOutput mOutput { get; set; }

        public TalvaVelNotification mNotification { get; set; }

        public ReaderSymbology mSymbology { get; set; }
        /// <summary>
        /// Set only by the ID constructor; the parameterless constructor leaves it 0, a value no
        /// case in the ID-based switches matches.
        /// </summary>
        public int ReaderID { get; set; }

        /// <summary>
        /// Both constructors set 4.
        /// </summary>
        public int ParserVersion { get; set; }

        /// <summary>
        /// Generic defaults: every child uses its parameterless constructor, and ReaderID stays 0.
        /// </summary>
        public ReaderDefinition()
        {
            ParserVersion = 4;
            mPreference = new ReaderPreference();
            mOutput = new ReaderOutput();
            mNotification = new TalvaVelNotification();
            mSymbology = new ReaderSymbology();
        }
        /// <summary>
        /// Passes the same ID to ReaderPreference and ReaderSymbology, so the scan settings and the
        /// enabled symbologies come from one model choice; output and notification are built the
        /// same way as in the parameterless constructor.
        /// </summary>
        public ReaderDefinition(int ID)
        {
            ReaderID = ID;
            ParserVersion = 4;
            
            mPreference = new ReaderPreference(ID);
            mOutput = new ReaderOutput();
            mNotification = new TalvaVelNotification();
            mSymbology = new ReaderSymbology(ID);
        }
    }
}
