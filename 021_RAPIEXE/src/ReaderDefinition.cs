/*
 * Describes one barcode reader's configuration as plain objects. ReaderDefinition bundles a
 * preference part, an output part, a notification part and a symbology part with a reader ID and a
 * parser version number. ReaderSymbology has two starting profiles: a parameterless constructor
 * with one fixed set of values, and an ID constructor that chooses values per reader ID through a
 * series of switches. ReaderOutput always starts the same way. The ID form of ReaderDefinition
 * hands its ID to the preference and symbology parts only, so output and notification do not vary
 * with the ID.
 */
using System;
namespace RAPI_EXE
{
    /// <summary>
    /// Gets, sets symbology for reader.
    /// </summary>
    public class ReaderSymbology
    {
        #region Codabar
        /// <summary>
        /// CodaBar starts enabled with lengths 4 and 55 in the parameterless constructor and for
        /// IDs 1–5, 8, 9 and 11. ID 7 gets false, 6 and 0. Any other ID keeps false, 0 and 0.
        /// </summary>
        public bool CodaBarEnable { get; set; }
        public int CodaBarLength1 { get; set; }
        public int CodaBarLength2 { get; set; }
        /// <summary>
        /// Both constructors set these two to false and 0 for every ID.
        /// </summary>
        public bool CodaBarClsiEditing { get; set; }
        public int CodaBarNotisEditing { get; set; }
        #endregion

        #region Code11
        public bool Code11Enable { get; set; }
        /// <summary>
        /// Set to 0 by the parameterless constructor and for the main ID group. For ID 7 it is set
        /// to 1, and ID 7 also turns Code11TransmitCheckDigit on while disabling Code 11 itself.
        /// </summary>
        public int Code11NumberOfCheckDigits { get; set; }
        public bool Code11TransmitCheckDigit { get; set; }
        public int Code11Length1 { get; set; }
        public int Code11Length2 { get; set; }
        #endregion

        #region Code39
        /// <summary>
        /// Code39Enable is set true for every ID, including 7 and IDs that match no case. Only the
        /// lengths vary: 4 and 55 for the main group, and 0 and 0 for ID 7 and unmatched IDs.
        /// </summary>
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
        /// Code39QuietZone, like the Code128, Interleaved25 and UPC quiet zone flags, is assigned
        /// by neither constructor and so starts false.
        /// </summary>
        public bool Code39QuietZone { get; set; }
        #endregion

        #region Code93
        public bool Code93Enable { get; set; }
        public int Code93Length1 { get; set; }
        public int Code93Length2 { get; set; }
        #endregion

        #region Code128
        public bool Code128Enable { get; set; }
        /// <summary>
        /// The Code 128 and GS1-128 prefix, suffix and mask strings are set by neither constructor,
        /// so they start null, not empty like ReaderOutput.Prefix.
        /// </summary>
        public string Code128Prefix { get; set; }
        public string Code128Suffix { get; set; }
        public bool GS1128Enable { get; set; }
        public string GS1128Prefix { get; set; }
        public string GS1128Suffix { get; set; }
        /// <summary>
        /// ISBT128Enable follows the ID switch, while the concatenation and redundancy values (0
        /// and 10) are the same for every ID.
        /// </summary>
        public bool ISBT128Enable { get; set; }
        public int Code128Length1 { get; set; }
        public int Code128Length2 { get; set; }
        public bool Code128QuietZone { get; set; }
        public bool GS1128EnableFormat { get; set; }
        public string GS1128LeftMask { get; set; }
        public string GS1128RightMask { get; set; }
        public int ISBT128Concatenation { get; set; }
        public int ISBT128Redundancy { get; set; }
        #endregion

        #region Chinese 25
        /// <summary>
        /// Enabled by both constructors for every ID, with no ID switch.
        /// </summary>
        public bool Chinese25Enable { get; set; }
        #endregion

        #region Composite
        /// <summary>
        /// CompositeCEnable is the only composite type turned on by default. The ID constructor
        /// keeps it on only for the main group, so ID 7 and unmatched IDs leave it false.
        /// </summary>
        public bool CompositeCEnable { get; set; }
        public bool CompositeABEnable { get; set; }
        public bool CompositeTLC39Enable { get; set; }
        public int CompositeUpcMode { get; set; }
        public bool CompositeEmulationMode { get; set; }
        #endregion

        #region EAN
        /// <summary>
        /// Every EAN field gets the same value in both constructors for every ID, except
        /// Ean13TransmitCheckDigit, which ID 7 turns off.
        /// </summary>
        public bool Ean8Enable { get; set; }
        public bool Ean13Enable { get; set; }
        public bool BooklandEanEnable { get; set; }
        public int EanDecodeSupplementals { get; set; }
        public int EanSupplementalsRedundancy { get; set; }
        public bool Ean8Extend { get; set; }
        public bool EanCouponExtendedCode { get; set; }
        public int EanBooklandISBNFormat { get; set; }
        public bool IssnEanEnable { get; set; }
        public bool Ean13TransmitCheckDigit { get; set; }
        public int EanSecurityLevel { get; set; }
        #endregion

        #region GS1 DataBar
        /// <summary>
        /// The three DataBar flags are always assigned together: true by default and for the main
        /// group, false for ID 7.
        /// </summary>
        public bool GS1DataBarEnableOmndirectional { get; set; }
        public bool GS1DataBarEnableLimited { get; set; }
        public bool GS1DataBarEnableExpanded { get; set; }
        public bool GS1DataBarConvertToUpcEan { get; set; }
        #endregion

        #region Industrial 25
        public bool Industrial25Enable { get; set; }
        public int Industrial25Length1 { get; set; }
        public int Industrial25Length2 { get; set; }
        #endregion

        #region Interleaved 25
        public bool Interleaved25Enable { get; set; }
        public int Interleaved25Length1 { get; set; }
        public int Interleaved25Length2 { get; set; }
        public int Interleaved25CheckDigitVerification { get; set; }
        public bool Interleaved25TransmitCheckDigit { get; set; }
        public bool Interleaved25ConvertToEAN13 { get; set; }
        public bool Interleaved25QuietZone { get; set; }
        /// <summary>
        /// The parameterless constructor sets this to 1, but the ID constructor sets it only in
        /// case 11. IDs 1–5, 7, 8, 9 and unmatched IDs therefore leave it at 0.
        /// </summary>
        public int Interleaved25SecurityLevel { get; set; }
        #endregion

        #region Matrix 25
        public bool Matrix25Enable { get; set; }
        public int Matrix25Length1 { get; set; }
        public int Matrix25Length2 { get; set; }
        /// <summary>
        /// All three Matrix 2 of 5 option flags start false for every ID; only enable and lengths
        /// depend on the ID.
        /// </summary>
        public bool Matrix25Redundancy { get; set; }
        public bool Matrix25CheckDigitVerification { get; set; }
        public bool Matrix25TransmitCheckDigit { get; set; }
        #endregion

        #region MSI
        public bool MSIEnable { get; set; }
        public int MSILength1 { get; set; }
        public int MSILength2 { get; set; }
        public int MSICheckDigitVerification { get; set; }
        public bool MSITransmitCheckDigit { get; set; }
        public int MSICheckDigitAlgorithm { get; set; }
        #endregion

        #region Postal Code
        /// <summary>
        /// UK postal decoding and US check digit transmission are on for every ID. The other postal
        /// types and UK check digit transmission follow the ID switch.
        /// </summary>
        public bool PostalCodeUsPostnetEnable { get; set; }
        public bool PostalCodeUsPlanetEnable { get; set; }
        public bool PostalCodeUkPostalEnable { get; set; }
        public bool PostalCodeTransmitUkCheckDigit { get; set; }
        public bool PostalCodeJapanPostalEnable { get; set; }
        public bool PostalCodeAustralianPostalEnable { get; set; }
        public bool PostalCodeDutchPostalEnable { get; set; }
        public bool PostalCodeTransmitUsCheckDigit { get; set; }
        #endregion

        #region UPC
        /// <summary>
        /// Every UPC field gets identical values in both constructors regardless of ID. UPC-E1
        /// starts disabled even though its transmit check digit flag starts true.
        /// </summary>
        public bool UpcAEnable { get; set; }
        public bool UpcEEnable { get; set; }
        public bool UpcE1Enable { get; set; }
        public int UpcDecodeSupplementals { get; set; }
        public int UpcSupplementalsRedundancy { get; set; }
        public bool UpcATransmitCheckDigit { get; set; }
        public bool UpcETransmitCheckDigit { get; set; }
        public bool UpcE1TransmitCheckDigit { get; set; }
        /// <summary>
        /// The three preamble values are ints and each starts at 1.
        /// </summary>
        public int UpcAPreamble { get; set; }
        public int UpcEPreamble { get; set; }
        public int UpcE1Preamble { get; set; }
        public bool UpcConvertUPCEtoA { get; set; }
        public bool UpcConvertUPCE1ToA { get; set; }
        public bool UpcCouponExtendedCode { get; set; }
        public bool UpcConvertUpcAToEan13 { get; set; }
        public int UpcEanSecurityLevel { get; set; }
        public bool UpcQuietZone { get; set; }
        #endregion

        #region Others
        /// <summary>
        /// Both constructors set these four to false or 0 for every ID.
        /// </summary>
        public bool Korean3Of5Enable { get; set; }
        public int InverseEnable { get; set; }
        public bool SeparatorEnable { get; set; }
        public int SeparatorReplaceChar { get; set; }

        /// <summary>
        /// The Plessey and Telepen fields are assigned by neither constructor, so both types start
        /// disabled with all numbers at 0 whatever the ID.
        /// </summary>
        public bool PlesseyEnable { get; set; }
        public bool PlesseyUnconventionalStop { get; set; }
        public bool PlesseyTransmitCheckDigit { get; set; }
        public int PlesseyLength1 { get; set; }
        public int PlesseyLength2 { get; set; }

        public bool TelepenEnable { get; set; }
        public bool TelepenUnconventionalStop { get; set; }
        public int TelepenLength1 { get; set; }
        public int TelepenLength2 { get; set; }
        public int TelepenFormat { get; set; }
        #endregion

        #region 2D
        /// <summary>
        /// The parameterless constructor assigns none of the 2D fields, so every 2D type starts
        /// disabled there. Only the ID constructor turns them on.
        /// </summary>
        public bool PDF417Enable { get; set; }
        public bool MicroPDF417Enable { get; set; }
        public bool Code128Emulation { get; set; }
        public bool DataMatrixEnable { get; set; }
        public int DataMatrixInverse { get; set; }
        public int DecodeMirrorImages { get; set; }
        public bool MaxiCodeEnable { get; set; }
        public bool QRCodeEnable { get; set; }
        public int QRCodeInverse { get; set; }
        public bool MicroQREnable { get; set; }
        public bool AzTechEnable { get; set; }
        public int AzTechInverse { get; set; }
        #endregion

        /// <summary>
        /// Builds one fixed profile without a reader ID. Compared with the ID constructor for ID 1,
        /// it leaves all 2D types off and sets Interleaved25SecurityLevel to 1 instead of 0; every
        /// other field it assigns gets the same value.
        /// </summary>
        public ReaderSymbology()
        {
            this.CodaBarEnable = true;
            this.CodaBarLength1 = 4;
            this.CodaBarLength2 = 55;
            this.CodaBarClsiEditing = false;
            this.CodaBarNotisEditing = 0;
            this.Code11Enable = true;
            this.Code11NumberOfCheckDigits = 0;
            this.Code11TransmitCheckDigit = false;
            this.Code11Length1 = 4;
            this.Code11Length2 = 55;
            this.Code39Enable = true;
            // The chained assignment sets all six Code 39 options false in one statement.
            this.Code39Trioptic = this.Code39ToCode32 = this.Code39Code32Prefix = this.Code39CheckDigitVerification = this.Code39TransmitCheckDigit = this.Code39FullASCII = false;
            this.Code39Length1 = 4;
            this.Code39Length2 = 55;
            this.Code93Enable = true;
            this.Code93Length1 = 4;
            this.Code93Length2 = 55;
            this.Code128Enable = true;
            this.GS1128Enable = true;
            this.ISBT128Enable = true;
            this.ISBT128Concatenation = 0;
            this.ISBT128Redundancy = 10;
            this.Code128Length1 = 4;
            this.Code128Length2 = 55;
            this.Chinese25Enable = true;
            this.CompositeCEnable = true;
            this.CompositeABEnable = false;
            this.CompositeTLC39Enable = false;
            this.CompositeUpcMode = 1;
            this.CompositeEmulationMode = false;
            this.Ean8Enable = this.Ean13Enable = this.BooklandEanEnable = true;
            this.EanDecodeSupplementals = 0;
            this.EanSupplementalsRedundancy = 10;
            this.Ean8Extend = false;
            this.EanCouponExtendedCode = false;
            this.EanSecurityLevel = 2;
            this.EanBooklandISBNFormat = 0;
            this.IssnEanEnable = false;
            this.Ean13TransmitCheckDigit = true;
            this.GS1DataBarEnableOmndirectional = this.GS1DataBarEnableLimited = this.GS1DataBarEnableExpanded = true;
            this.GS1DataBarConvertToUpcEan = false;
            this.Industrial25Enable = true;
            this.Industrial25Length1 = 4;
            this.Industrial25Length2 = 55;
            this.Interleaved25Enable = true;
            this.Interleaved25Length1 = 4;
            this.Interleaved25Length2 = 55;
            this.Interleaved25CheckDigitVerification = 0;
            this.Interleaved25TransmitCheckDigit = this.Interleaved25ConvertToEAN13 = false;
            this.Interleaved25SecurityLevel = 1;
            this.Matrix25Enable = true;
            this.Matrix25Length1 = 4;
            this.Matrix25Length2 = 55;
            this.Matrix25Redundancy = this.Matrix25CheckDigitVerification = this.Matrix25TransmitCheckDigit = false;
            this.MSIEnable = true;
            this.MSILength1 = 4;
            this.MSILength2 = 55;
            this.MSICheckDigitVerification = 0;
            this.MSITransmitCheckDigit = false;
            this.MSICheckDigitAlgorithm = 1;
            this.PostalCodeUsPostnetEnable = this.PostalCodeUsPlanetEnable = this.PostalCodeUkPostalEnable = this.PostalCodeJapanPostalEnable = this.PostalCodeAustralianPostalEnable = this.PostalCodeDutchPostalEnable = true;
            this.PostalCodeTransmitUsCheckDigit = this.PostalCodeTransmitUkCheckDigit = true;
            this.UpcAEnable = true;
            this.UpcEEnable = true;
            this.UpcE1Enable = false;
            this.UpcDecodeSupplementals = 0;
            this.UpcSupplementalsRedundancy = 10;
            this.UpcATransmitCheckDigit = true;
            this.UpcETransmitCheckDigit = true;
            this.UpcE1TransmitCheckDigit = true;
            this.UpcAPreamble = 1;
            this.UpcEPreamble = 1;
            this.UpcE1Preamble = 1;
            this.UpcConvertUPCEtoA = false;
            this.UpcConvertUPCE1ToA = false;
            this.UpcCouponExtendedCode = false;
            this.UpcConvertUpcAToEan13 = false;
            this.UpcEanSecurityLevel = 2;
            this.Korean3Of5Enable = false;
            this.InverseEnable = 0;
            this.SeparatorEnable = false;
            this.SeparatorReplaceChar = 0;
        }

        /// <summary>
        /// Chooses values per reader ID. IDs 1–5, 8, 9 and 11 share one profile and ID 7 has its
        /// own. Any other ID, such as 6, 10 or an unlisted number, matches no case and keeps the C#
        /// defaults (false, 0, null) for every switched field. Assignments outside the switches
        /// apply to every ID. Example: new ReaderSymbology(6) gives CodaBarEnable false with
        /// lengths 0 and 0, Code39Enable true, Ean13TransmitCheckDigit true and all 2D types off.
        /// </summary>
        public ReaderSymbology(int ID)
        {
            switch (ID)
            {
                case 1: case 2: case 3: case 4: case 5: case 8: case 9: case 11:
                    this.CodaBarEnable = true;
                    this.CodaBarLength1 = 4;
                    this.CodaBarLength2 = 55;
                    break;

                // ID 7 turns CodaBar off and sets lengths 6 and 0.
                case 7:
                    this.CodaBarEnable = false;
                    this.CodaBarLength1 = 6;
                    this.CodaBarLength2 = 0;
                    break;
            }

            // Assigned outside the switch, so every ID, matched or not, gets these values.
            this.CodaBarClsiEditing = false;
            this.CodaBarNotisEditing = 0;

            switch (ID)
            {
                case 1: case 2: case 3: case 4: case 5: case 8: case 9: case 11:
                    this.Code11Enable = true;
                    this.Code11NumberOfCheckDigits = 0;
                    this.Code11TransmitCheckDigit = false;
                    this.Code11Length1 = 4;
                    this.Code11Length2 = 55;
                    break;

                case 7:
                    this.Code11Enable = false;
                    this.Code11NumberOfCheckDigits = 1;
                    this.Code11TransmitCheckDigit = true;
                    this.Code11Length1 = 0;
                    this.Code11Length2 = 0;
                    break;
            }

            // Code 39 is enabled for every ID; only its lengths depend on the ID below.
            this.Code39Enable = true;
            this.Code39Trioptic = this.Code39ToCode32 = this.Code39Code32Prefix = this.Code39CheckDigitVerification = this.Code39TransmitCheckDigit = this.Code39FullASCII = false;

            switch (ID)
            {
                case 1: case 2: case 3: case 4: case 5: case 8: case 9: case 11:
                    this.Code39Length1 = 4;
                    this.Code39Length2 = 55;
                    break;

                case 7:
                    // The chained assignment sets both lengths to 0.
                    this.Code39Length1 = this.Code39Length2 = 0;
                    break;
            }

            switch (ID)
            {
                case 1: case 2: case 3: case 4: case 5: case 8: case 9: case 11:
                    this.Code93Enable = true;
                    this.Code93Length1 = 4;
                    this.Code93Length2 = 55;
                    break;

                case 7:
                    this.Code93Enable = false;
                    this.Code93Length1 = 1;
                    this.Code93Length2 = 0;
                    break;
            }
            // These Code 128 values are fixed for every ID; only ISBT128Enable depends on the ID
            // below.
            this.Code128Enable = true;
            this.GS1128Enable = true;
            this.ISBT128Concatenation = 0;
            this.ISBT128Redundancy = 10;

            switch (ID)
            {
                case 1: case 2: case 3: case 4: case 5: case 8: case 9: case 11:
                    this.ISBT128Enable = true;
                    break;

                case 7:
                    this.ISBT128Enable = false;
                    break;
            }

            this.Chinese25Enable = true;

            switch (ID)
            {
                case 1: case 2: case 3: case 4: case 5: case 8: case 9: case 11:
                    this.Industrial25Enable = true;
                    this.Industrial25Length1 = 4;
                    this.Industrial25Length2 = 55;
                    break;

                case 7:
                    this.Industrial25Enable = false;
                    this.Industrial25Length1 = 6;
                    this.Industrial25Length2 = 0;
                    break;
            }

            // Set before the switch for every ID.
            this.Interleaved25CheckDigitVerification = 0;
            this.Interleaved25TransmitCheckDigit = this.Interleaved25ConvertToEAN13 = false;

            // Unlike the other switches, ID 11 has its own case here. It repeats the main group's
            // values and adds Interleaved25SecurityLevel = 1, which no other ID sets.
            switch (ID)
            {
                case 1: case 2: case 3: case 4: case 5: case 8: case 9:
                    this.Interleaved25Enable = true;
                    this.Interleaved25Length1 = 4;
                    this.Interleaved25Length2 = 55;
                    break;

                case 7:
                    this.Interleaved25Enable = false;
                    this.Interleaved25Length1 = 6;
                    this.Interleaved25Length2 = 0;
                    break;
                case 11:
                    this.Interleaved25Enable = true;
                    this.Interleaved25Length1 = 4;
                    this.Interleaved25Length2 = 55;
                    this.Interleaved25SecurityLevel = 1;
                    break;
            }

            this.Matrix25Redundancy = this.Matrix25CheckDigitVerification = this.Matrix25TransmitCheckDigit = false;

            switch (ID)
            {
                case 1: case 2: case 3: case 4: case 5: case 8: case 9: case 11:
                    this.Matrix25Enable = true;
                    this.Matrix25Length1 = 4;
                    this.Matrix25Length2 = 55;
                    break;

                case 7:
                    this.Matrix25Enable = false;
                    this.Matrix25Length1 = 6;
                    this.Matrix25Length2 = 0;
                    break;
            }

            // These composite options are the same for every ID; only the C and AB flags are
            // switched.
            this.CompositeTLC39Enable = false;
            this.CompositeUpcMode = 1;
            this.CompositeEmulationMode = false;

            switch (ID)
            {
                case 1: case 2: case 3: case 4: case 5: case 8: case 9: case 11:
                    this.CompositeCEnable = true;
                    this.CompositeABEnable = false;
                    break;

                case 7:
                    this.CompositeCEnable = false;
                    this.CompositeABEnable = false;
                    break;
            }

            this.GS1DataBarConvertToUpcEan = false;

            switch (ID)
            {
                case 1: case 2: case 3: case 4: case 5: case 8: case 9: case 11:
                    this.GS1DataBarEnableOmndirectional = this.GS1DataBarEnableLimited = this.GS1DataBarEnableExpanded = true;
                    break;

                case 7:
                    this.GS1DataBarEnableOmndirectional = this.GS1DataBarEnableLimited = this.GS1DataBarEnableExpanded = false;
                    break;
            }

            this.MSICheckDigitVerification = 0;
            this.MSITransmitCheckDigit = false;
            this.MSICheckDigitAlgorithm = 1;

            switch (ID)
            {
                case 1: case 2: case 3: case 4: case 5: case 8: case 9: case 11:
                    this.MSIEnable = true;
                    this.MSILength1 = 4;
                    this.MSILength2 = 55;
                    break;

                case 7:
                    this.MSIEnable = false;
                    this.MSILength1 = 6;
                    this.MSILength2 = 0;
                    break;
            }

            // UK postal decoding and US check digit transmission are on for every ID. The switch
            // sets the remaining six postal flags together.
            this.PostalCodeUkPostalEnable = this.PostalCodeTransmitUsCheckDigit = true;

            switch (ID)
            {
                case 1: case 2: case 3: case 4: case 5: case 8: case 9: case 11:
                    this.PostalCodeTransmitUkCheckDigit = this.PostalCodeUsPostnetEnable = this.PostalCodeUsPlanetEnable = this.PostalCodeJapanPostalEnable = this.PostalCodeAustralianPostalEnable = this.PostalCodeDutchPostalEnable = true;
                    break;

                case 7:
                    this.PostalCodeTransmitUkCheckDigit = this.PostalCodeUsPostnetEnable = this.PostalCodeUsPlanetEnable = this.PostalCodeJapanPostalEnable = this.PostalCodeAustralianPostalEnable = this.PostalCodeDutchPostalEnable = false;
                    break;
            }

            this.Ean8Enable = this.Ean13Enable = this.BooklandEanEnable = true;
            this.EanDecodeSupplementals = 0;
            this.EanSupplementalsRedundancy = 10;
            this.Ean8Extend = false;
            this.EanCouponExtendedCode = false;
            this.EanSecurityLevel = 2;
            this.EanBooklandISBNFormat = 0;
            this.IssnEanEnable = false;
            // Set true for every ID here. The switch below changes it only for ID 7, so an
            // unmatched ID keeps true.
            this.Ean13TransmitCheckDigit = true;

            switch (ID)
            {
                case 1: case 2: case 3: case 4: case 5: case 8: case 9: case 11:
                    this.Ean13TransmitCheckDigit = true;
                    break;

                case 7:
                    this.Ean13TransmitCheckDigit = false;
                    break;
            }

            // The UPC block has no ID switch, so every ID gets these values.
            this.UpcAEnable = true;
            this.UpcEEnable = true;
            this.UpcE1Enable = false;
            this.UpcDecodeSupplementals = 0;
            this.UpcSupplementalsRedundancy = 10;
            this.UpcATransmitCheckDigit = true;
            this.UpcETransmitCheckDigit = true;
            this.UpcE1TransmitCheckDigit = true;
            this.UpcAPreamble = 1;
            this.UpcEPreamble = 1;
            this.UpcE1Preamble = 1;
            this.UpcConvertUPCEtoA = false;
            this.UpcConvertUPCE1ToA = false;
            this.UpcCouponExtendedCode = false;
            this.UpcConvertUpcAToEan13 = false;
            this.UpcEanSecurityLevel = 2;

            this.Korean3Of5Enable = false;
            this.InverseEnable = 0;
            this.SeparatorEnable = false;
            this.SeparatorReplaceChar = 0;

            // Both listed cases set MicroPDF417 off and all inverse and mirror values to 0. They
            // differ only in that ID 7 turns AzTech, MaxiCode and QR off while keeping DataMatrix,
            // MicroQR and PDF417 on.
            switch (ID)
            {
                case 1: case 2: case 3: case 4: case 5: case 8: case 9: case 11:
                    this.AzTechEnable = true;
                    this.DataMatrixEnable = true;
                    this.MaxiCodeEnable = true;
                    this.MicroQREnable = true;
                    this.PDF417Enable = true;
                    this.QRCodeEnable = true;

                    this.MicroPDF417Enable = false;
                    this.AzTechInverse = 0;
                    this.DataMatrixInverse = 0;
                    this.DecodeMirrorImages = 0;
                    this.Code128Emulation = false;
                    this.QRCodeInverse = 0;
                    break;

                case 7:
                    this.AzTechEnable = false;
                    this.DataMatrixEnable = true;
                    this.MaxiCodeEnable = false;
                    this.MicroQREnable = true;
                    this.PDF417Enable = true;
                    this.QRCodeEnable = false;

                    this.MicroPDF417Enable = false;
                    this.AzTechInverse = 0;
                    this.DataMatrixInverse = 0;
                    this.DecodeMirrorImages = 0;
                    this.Code128Emulation = false;
                    this.QRCodeInverse = 0;
                    break;

                // IDs 6 and 10 are listed but set nothing, so their 2D flags stay false and their
                // 2D numbers 0, the same as any unlisted ID.
                case 6: case 10:
                    break;
            }
        }
    }

    /// <summary>
    /// Gets, sets output for barcode reader.
    /// </summary>
    public class ReaderOutput
    {
        // Keyboard output:  0 Disable, 1 Enable
        public int Keyboard { get; set; }

        // AutoEnter:  0 Disable, 1 Enable
        public int AutoEnter { get; set; }

        // AutoEnter Char:  0 \T, 1 \r\n, 2 Enter, 3 \r
        public int AutoEnterChar { get; set; }

        /// <summary>
        /// CodeType and CodeLength are bools that the constructor sets to false.
        /// </summary>
        public bool CodeType { get; set; }

        public bool CodeLength { get; set; }

        /// <summary>
        /// Prefix and Suffix start as empty strings rather than null.
        /// </summary>
        public string Prefix { get; set; }

        public string Suffix { get; set; }

        // Delimiter:  0 None, 32 Space, 44 Comma
        public int Delim { get; set; }

        /// <summary>
        /// The constructor does not set this, so it starts at 0.
        /// </summary>
        public int InterCharacterDelay { get; set; }

        /// <summary>
        /// Starts with keyboard output and AutoEnter on. AutoEnterChar 1 and Delim 44 pick entries
        /// from the code lists noted on those properties.
        /// </summary>
        public ReaderOutput()
        {
            this.Keyboard = 1;
            this.AutoEnter = 1;
            this.AutoEnterChar = 1;
            this.CodeType = false;
            this.CodeLength = false;
            this.Prefix = string.Empty;
            this.Suffix = string.Empty;
            this.Delim = 44;
        }
    }

    /// <summary>
    /// Gets, sets unit definition.
    /// </summary>
    public class ReaderDefinition
    {
        /// <summary>
        /// Both constructors create new part objects, so separate definitions do not share parts
        /// unless a caller assigns the same object to both.
        /// </summary>
        public ReaderPreference mPreference { get; set; }
        public ReaderOutput mOutput { get; set; }
        public TalvaVelNotification mNotification { get; set; }
        public ReaderSymbology mSymbology { get; set; }
        public int ReaderID { get; set; }
        /// <summary>
        /// Both constructors set ParserVersion to 4.
        /// </summary>
        public int ParserVersion { get; set; }

        /// <summary>
        /// Leaves ReaderID at 0 and builds the preference and symbology parts without an ID, so
        /// symbology gets the parameterless profile.
        /// </summary>
        public ReaderDefinition()
        {
            this.ParserVersion = 4;
            this.mPreference = new ReaderPreference();
            this.mOutput = new ReaderOutput();
            this.mNotification = new TalvaVelNotification();
            this.mSymbology = new ReaderSymbology();
        }

        /// <summary>
        /// Passes the same ID to ReaderPreference and ReaderSymbology. Output and notification take
        /// no ID and start the same for every reader.
        /// </summary>
        public ReaderDefinition(int ID)
        {
            this.ReaderID = ID;
            this.ParserVersion = 4;
            this.mPreference = new ReaderPreference(ID);
            this.mOutput = new ReaderOutput();
            this.mNotification = new TalvaVelNotification();
            this.mSymbology = new ReaderSymbology(ID);
        }
    }
}
