/*
 * Holds the program's display texts (labels, list entries, prompts and error messages) as one
 * string property per text, each tagged through DefaultValueEx with its English wording. The
 * constructor picks which language file backs the instance. It reads the display language name
 * from the ReaderConfigSetting singleton, turns it into a CultureInfo with LanguageHelper, asks
 * LanguageFileHelper for the matching file name and passes it to SetFileName on the
 * AbstractXMLSetting base. Because that choice is made only once, at construction, an existing
 * instance keeps its file when the display language setting later changes. Picking up another
 * language takes a new instance.
 */
using System;

using Helper.File.Setting;
using Helper.Attribut;

namespace ReaderConfig.Setting
{
    /// <summary>
    /// Passes its own type as the generic argument of AbstractXMLSetting, the self-referencing
    /// pattern that lets the base refer to LanguageSetting as its concrete type. Apart from the
    /// constructor, the class adds only auto-properties and no methods.
    /// </summary>
    public class LanguageSetting : AbstractXMLSetting<LanguageSetting>
    {
        /// <summary>
        /// The base() call runs first, so whatever the base constructor does happens before any
        /// file name is chosen. The file name is known only once the four statements below have
        /// finished.
        /// </summary>
        public LanguageSetting()
            : base()
        {
            // Reads the language once, from the ReaderConfigSetting singleton, so that setting
            // must already hold the chosen language when a LanguageSetting is built. Nothing here
            // watches the value afterwards.
            string displayLanguage = ReaderConfigSetting.GetInstance().DisplayLanguage;
            // Converts the stored display name into a culture. Whatever LanguageHelper returns for
            // a name it cannot match is passed unchecked into the file-name lookup on the next
            // line.
            System.Globalization.CultureInfo cultureInfo = 
                LanguageHelper.GetCultureInfoByDisplayName(displayLanguage);
            // The culture is the only input that varies here, since the second argument is always
            // null. Two instances built under the same display language therefore get the same
            // file name.
            string fileName = LanguageFileHelper.GetLanguageFileName(cultureInfo, null);
            // Only records the chosen file name on the base. Nothing in this constructor assigns
            // the string properties, so as auto-properties they stay null unless the base sets
            // them.
            this.SetFileName(fileName);
        }

        #region Properties

        /// <summary>
        /// Each property pairs a name with its English text in DefaultValueEx. The property is a
        /// plain auto-property, so the getter does not return the attribute's text by itself;
        /// anything that wants the default has to read the attribute. Every text here has a public
        /// setter, so any holder of the instance can overwrite it at runtime.
        /// </summary>
        [DefaultValueEx("ReaderConfig")]
        public string AppName { get; set; }
        [DefaultValueEx("None")]
        public string STR_None { get; set; }
        /// <summary>
        /// Each count from 0 to 9 seconds has its own property rather than one format string. This
        /// lets a language word every count separately, as the English defaults do with the
        /// singular for 1 and the plural for the rest. Offering a further count means adding
        /// another property.
        /// </summary>
        [DefaultValueEx("0 second")]
        public string STR_Second0 { get; set; }
        [DefaultValueEx("1 second")]
        public string STR_Second1 { get; set; }
        [DefaultValueEx("2 seconds")]
        public string STR_Second2 { get; set; }
        [DefaultValueEx("3 seconds")]
        public string STR_Second3 { get; set; }
        [DefaultValueEx("4 seconds")]
        public string STR_Second4 { get; set; }
        [DefaultValueEx("5 seconds")]
        public string STR_Second5 { get; set; }
        [DefaultValueEx("6 seconds")]
        public string STR_Second6 { get; set; }
        [DefaultValueEx("7 seconds")]
        public string STR_Second7 { get; set; }
        [DefaultValueEx("8 seconds")]
        public string STR_Second8 { get; set; }
        [DefaultValueEx("9 seconds")]
        public string STR_Second9 { get; set; }

        /// <summary>
        /// Five level labels, 0 through 4, follow the same one-property-per-value scheme as the
        /// seconds above.
        /// </summary>
        [DefaultValueEx("Level 0")]
        public string STR_Level0 { get; set; }
        [DefaultValueEx("Level 1")]
        public string STR_Level1 { get; set; }
        [DefaultValueEx("Level 2")]
        public string STR_Level2 { get; set; }
        [DefaultValueEx("Level 3")]
        public string STR_Level3 { get; set; }
        [DefaultValueEx("Level 4")]
        public string STR_Level4 { get; set; }

        [DefaultValueEx("Disable")]
        public string STR_Disable { get; set; }
        [DefaultValueEx("Enable")]
        public string STR_Enable { get; set; }
        /// <summary>
        /// The property is named STR_Auto, but its English text is "Auto-discriminate". Match it to
        /// a screen by the text, not by the short name.
        /// </summary>
        [DefaultValueEx("Auto-discriminate")]
        public string STR_Auto { get; set; }

        /// <summary>
        /// STR_LengthOption is the heading, and Item1 to Item4 are the four choices beneath it in
        /// the order of their suffixes. The minimum, maximum and Length 1/2 labels that follow name
        /// the numeric length fields.
        /// </summary>
        [DefaultValueEx("Length Option")]
        public string STR_LengthOption { get; set; }
        [DefaultValueEx("One Fixed Length")]
        public string STR_LengthOptionItem1 { get; set; }
        [DefaultValueEx("Two Fixed Length")]
        public string STR_LengthOptionItem2 { get; set; }
        [DefaultValueEx("Max / Min Length")]
        public string STR_LengthOptionItem3 { get; set; }
        [DefaultValueEx("Any Length")]
        public string STR_LengthOptionItem4 { get; set; }
        [DefaultValueEx("Minimum Length")]
        public string STR_MinLength { get; set; }
        [DefaultValueEx("Maximum Length")]
        public string STR_MaxLength { get; set; }
        [DefaultValueEx("Length 1")]
        public string STR_Length1 { get; set; }
        [DefaultValueEx("Length 2")]
        public string STR_Length2 { get; set; }
        [DefaultValueEx("Decode Timeout")]
        public string STR_DecodeTimeout { get; set; }

        /// <summary>
        /// Redundancy Level here and Redundancy further down are two separate properties with
        /// different texts. The three inverse-handling labels after this one belong together:
        /// regular only, inverse only, and auto-detect.
        /// </summary>
        [DefaultValueEx("Redundancy Level")]
        public string STR_RedundancyLevel { get; set; }
        [DefaultValueEx("Regular only")]
        public string STR_RegularOnly { get; set; }
        [DefaultValueEx("Inverse only")]
        public string STR_InverseOnly { get; set; }
        [DefaultValueEx("Inverse Auto-detect")]
        public string STR_InverseAutodetect { get; set; }
        [DefaultValueEx("Verify Check Digit")]
        public string STR_VerifyCheckDigit { get; set; }
        [DefaultValueEx("Transmit Check Digit")]
        public string STR_TransmitCheckDigit { get; set; }

        /// <summary>
        /// The name is spelled STR_Redunancy, and any reference to it must use exactly that
        /// spelling. It is distinct from STR_RedundancyLevel above, which defaults to "Redundancy
        /// Level".
        /// </summary>
        [DefaultValueEx("Redundancy")]
        public string STR_Redunancy { get; set; }

        /// <summary>
        /// Preamble heading followed by its three choices. Item1 transmits nothing, while Item2 and
        /// Item3 add the system character and then also the country code.
        /// </summary>
        [DefaultValueEx("Preamble")]
        public string STR_Preamble { get; set; }
        [DefaultValueEx("No Transmit")]
        public string STR_PreambleItem1 { get; set; }
        [DefaultValueEx("Transmit System Character")]
        public string STR_PreambleItem2 { get; set; }
        [DefaultValueEx("Transmit Sys. Char and Country Code")]
        public string STR_PreambleItem3 { get; set; }

        /// <summary>
        /// Four addon choices: ignore addons, require both 2 and 5, or accept only one of the two
        /// addon sizes.
        /// </summary>
        [DefaultValueEx("Ignore addon")]
        public string STR_IgnoreAddon { get; set; }
        [DefaultValueEx("Decodes only with Addons 2 & 5")]
        public string STR_DecodeWithAddonAll { get; set; }
        [DefaultValueEx("Decodes with Addons 2")]
        public string STR_DecodeWithAddon2 { get; set; }
        [DefaultValueEx("Decodes with Addons 5")]
        public string STR_DecodeWithAddon5 { get; set; }

        [DefaultValueEx("OK")]
        public string STR_OK { get; set; }
        /// <summary>
        /// MSG_Reset is worded as a yes/no question, and STR_ResetSuccessfully is the matching
        /// confirmation. Keep the question form when translating, because the answer decides
        /// whether the reset goes ahead.
        /// </summary>
        [DefaultValueEx("Do you want to reset device to factory defaults?")]
        public string MSG_Reset { get; set; }
        [DefaultValueEx("Reset successfully.")]
        public string STR_ResetSuccessfully { get; set; }

        /// <summary>
        /// Import and export each have a success text and a failure text. "Message" serves as a
        /// generic title beside them.
        /// </summary>
        [DefaultValueEx("Message")]
        public string STR_Message { get; set; }
        [DefaultValueEx("Settings imported successfully.")]
        public string STR_ImportSuccessfully { get; set; }
        [DefaultValueEx("Failed to import settings!")]
        public string STR_ImportError { get; set; }
        [DefaultValueEx("Settings exported successfully.")]
        public string STR_ExportSuccessfully { get; set; }
        [DefaultValueEx("Failed to export settings!")]
        public string STR_ExportError { get; set; }

        /// <summary>
        /// Short command words, single words or a short phrase, suited to buttons or menu entries.
        /// </summary>
        [DefaultValueEx("Apply")]
        public string STR_Apply { get; set; }
        [DefaultValueEx("Cancel")]
        public string STR_Cancel { get; set; }
        [DefaultValueEx("Reset to factory defaults")]
        public string STR_ResetDefault { get; set; }
        [DefaultValueEx("Import")]
        public string STR_Import { get; set; }
        [DefaultValueEx("Export")]
        public string STR_Export { get; set; }
        [DefaultValueEx("About")]
        public string STR_About { get; set; }
        [DefaultValueEx("Exit")]
        public string STR_Exit { get; set; }

        [DefaultValueEx("Menu")]
        public string STR_Menu { get; set; }
        [DefaultValueEx("Scan Test")]
        public string STR_ScanTest { get; set; }
        [DefaultValueEx("Save")]
        public string STR_Save { get; set; }
        [DefaultValueEx("Clear")]
        public string STR_Clear { get; set; }
        [DefaultValueEx("Clear All")]
        public string STR_ClearAll { get; set; }

        [DefaultValueEx("All Symbologies")]
        public string STR_AllSymbology { get; set; }
        [DefaultValueEx("Customize")]
        public string STR_Customize { get; set; }

        /// <summary>
        /// The three top-level category names, numbered 1 to 3 by suffix.
        /// </summary>
        [DefaultValueEx("General Settings")]
        public string STR_MainCategory1 { get; set; }
        [DefaultValueEx("Symbology")]
        public string STR_MainCategory2 { get; set; }
        [DefaultValueEx("Miscellaneous")]
        public string STR_MainCategory3 { get; set; }

        /// <summary>
        /// Seven sub-list headings, numbered with an underscore before the digit, unlike the other
        /// numbered groups here. Any reference must use the underscore form.
        /// </summary>
        [DefaultValueEx("Scanner Preferences")]
        public string STR_ListBreakdown_1 { get; set; }
        [DefaultValueEx("Data Output")]
        public string STR_ListBreakdown_2 { get; set; }
        [DefaultValueEx("Enable Reader")]
        public string STR_ListBreakdown_3 { get; set; }
        [DefaultValueEx("Notification Settings")]
        public string STR_ListBreakdown_4 { get; set; }
        [DefaultValueEx("1D Symbologies")]
        public string STR_ListBreakdown_5 { get; set; }
        [DefaultValueEx("2D Symbologies")]
        public string STR_ListBreakdown_6 { get; set; }
        [DefaultValueEx("Transmit AIM Code ID")]
        public string STR_ListBreakdown_7 { get; set; }

        /// <summary>
        /// Scanner-preference labels: angle choices, scan mode, timeouts, gap size, illumination,
        /// aiming and picklist.
        /// </summary>
        [DefaultValueEx("Scan Angle")]
        public string STR_ScanAngle { get; set; }
        [DefaultValueEx("Scan Mode")]
        public string STR_ScanMode { get; set; }
        [DefaultValueEx("Timeout between Symbols")]
        public string STR_TimeoutSymbols { get; set; }
        [DefaultValueEx("Double Scan Prevention")]
        public string STR_PreventiveDoubleScan { get; set; }
        [DefaultValueEx("Narrow Angle")]
        public string STR_NarrowAngle { get; set; }
        [DefaultValueEx("Medium Angle")]
        public string STR_MediumAngle { get; set; }
        [DefaultValueEx("Wide Angle")]
        public string STR_WideAngle { get; set; }
        [DefaultValueEx("Continuous")]
        public string STR_Continue { get; set; }
        [DefaultValueEx("Level")]
        public string STR_Level { get; set; }
        [DefaultValueEx("Security Level")]
        public string STR_SecurityLevel { get; set; }
        [DefaultValueEx("Inter-Char Gap Size")]
        public string STR_CharGapSize { get; set; }
        [DefaultValueEx("Normal")]
        public string STR_Normal { get; set; }
        [DefaultValueEx("Large")]
        public string STR_Large { get; set; }
        [DefaultValueEx("Presentation Mode")]
        public string STR_Presentation { get; set; }
        [DefaultValueEx("Decoding Illumination")]
        public string STR_DecodingIllumination { get; set; }
        [DefaultValueEx("Decode Aiming Pattern")]
        public string STR_DecodingAimingPattern { get; set; }
        [DefaultValueEx("Picklist Mode")]
        public string STR_PicklistMode { get; set; }

        /// <summary>
        /// Data-output labels covering display mode, keyboard emulation, auto-enter, prefix/suffix
        /// and delimiter, and the ways decoded text is delivered.
        /// </summary>
        [DefaultValueEx("Display Mode")]
        public string STR_DisplayMode { get; set; }
        [DefaultValueEx("Keyboard Emulation")]
        public string STR_KeyboardEmulation { get; set; }
        [DefaultValueEx("Auto Enter")]
        public string STR_AutoEnter { get; set; }
        [DefaultValueEx("Auto Enter Character")]
        public string STR_AutoEnterChar { get; set; }
        [DefaultValueEx("Display Code Type")]
        public string STR_CodeType { get; set; }
        [DefaultValueEx("Display Code Length")]
        public string STR_CodeLength { get; set; }
        [DefaultValueEx("Prefix")]
        public string STR_Prefix { get; set; }
        [DefaultValueEx("Suffix")]
        public string STR_Suffix { get; set; }
        [DefaultValueEx("Field Delimiter")]
        public string STR_FieldDelimiter { get; set; }
        [DefaultValueEx("String Mode")]
        public string STR_StringMode { get; set; }
        [DefaultValueEx("RDP Mode")]
        public string STR_RDPMode { get; set; }
        [DefaultValueEx("Character Mode")]
        public string STR_CharacterMode { get; set; }
        [DefaultValueEx("Copy and Paste")]
        public string STR_CopyPaste { get; set; }
        /// <summary>
        /// The two auto-enter choices differ only in where the enter character goes: after the
        /// decoded data in Item1, before it in Item2.
        /// </summary>
        [DefaultValueEx("Decoded data + Enter char")]
        public string STR_EnterItem1 { get; set; }
        [DefaultValueEx("Enter char + Decoded data")]
        public string STR_EnterItem2 { get; set; }
        /// <summary>
        /// Delimiter characters are named in words, such as "Tab" or "Comma", rather than given as
        /// the characters themselves. A translation changes only the name shown.
        /// </summary>
        [DefaultValueEx("Carriage return")]
        public string STR_CarriageReturn { get; set; }
        [DefaultValueEx("Tab")]
        public string STR_Tab { get; set; }
        [DefaultValueEx("Space")]
        public string STR_Space { get; set; }
        [DefaultValueEx("Comma")]
        public string STR_Comma { get; set; }
        [DefaultValueEx("Semicolon")]
        public string STR_Semicolon { get; set; }
        [DefaultValueEx("Full stop")]
        public string STR_FullStop { get; set; }
        /// <summary>
        /// Two editing-option labels for Codabar-related handling. The NOTIS choice items appear
        /// further down.
        /// </summary>
        [DefaultValueEx("CLSI Editing")]
        public string STR_CLSIEditing { get; set; }
        [DefaultValueEx("NOTIS Editing")]
        public string STR_NOTISEditing { get; set; }
        
        /// <summary>
        /// Check-digit labels for one or two digits, Code 39 variants and conversions, and the
        /// mirror-image choices Never/Always.
        /// </summary>
        [DefaultValueEx("Check Digit Option")]
        public string STR_CheckDigitOption { get; set; }
        [DefaultValueEx("One Check Digit")]
        public string STR_OneCheckDigit { get; set; }
        [DefaultValueEx("Two Check Digits")]
        public string STR_TwoCheckDigit { get; set; }
        [DefaultValueEx("Trioptic Code 39")]
        public string STR_Trioptic { get; set; }
        [DefaultValueEx("Convert to Code 32")]
        public string STR_ConvertCode32 { get; set; }
        [DefaultValueEx("Code 32 Prefix")]
        public string STR_Code32Prefix { get; set; }
        [DefaultValueEx("Support Full ASCII")]
        public string STR_SupportFullASCII { get; set; }
        [DefaultValueEx("Data Matrix Inverse")]
        public string STR_DataMatrixInverse { get; set; }
        [DefaultValueEx("Decode Mirror Image")]
        public string STR_MirrorImages { get; set; }
        [DefaultValueEx("Never")]
        public string STR_Never { get; set; }
        [DefaultValueEx("Always")]
        public string STR_Always { get; set; }

        /// <summary>
        /// EAN labels: the ISBN format heading with its 10- and 13-digit choices, then ISSN,
        /// Bookland and the EAN-8 extend/convert options.
        /// </summary>
        [DefaultValueEx("Bookland ISBN Format")]
        public string STR_Ean13IsbnFormat { get; set; }
        [DefaultValueEx("Bookland ISBN-10")]
        public string STR_Ean13Isbn10 { get; set; }
        [DefaultValueEx("Bookland ISBN-13")]
        public string STR_Ean13Isbn13 { get; set; }
        [DefaultValueEx("ISSN EAN")]
        public string STR_EanIssn { get; set; }
        [DefaultValueEx("Bookland EAN")]
        public string STR_Bookland { get; set; }
        [DefaultValueEx("EAN-8 Extend")]
        public string STR_Ean8Extend { get; set; }
        [DefaultValueEx("Convert to EAN-13")]
        public string STR_ConvertEan13 { get; set; }

        /// <summary>
        /// Check-digit and algorithm labels for several linear codes, plus inverse labels for QR
        /// Code, Aztec and 1D.
        /// </summary>
        [DefaultValueEx("USS Check Digit")]
        public string STR_UssCheckDigit { get; set; }
        [DefaultValueEx("OPCC Check Digit")]
        public string STR_OpccCheckDigit { get; set; }
        [DefaultValueEx("Modulo 10")]
        public string STR_Modulo10 { get; set; }
        [DefaultValueEx("French CIP HR")]
        public string STR_French { get; set; }
        [DefaultValueEx("Concatenation")]
        public string STR_Concatenation { get; set; }
        [DefaultValueEx("Concatenation Redundancy")]
        public string STR_ConcatenationRedundancy { get; set; }
        [DefaultValueEx("Code 128 Emulation")]
        public string STR_Code128Emulation { get; set; }
        [DefaultValueEx("Algorithm")]
        public string STR_Algorithm { get; set; }
        [DefaultValueEx("Modulo 10/Modulo 11")]
        public string STR_Modulo10And11 { get; set; }
        [DefaultValueEx("Double Modulo 10")]
        public string STR_DoubleModulo10 { get; set; }
        [DefaultValueEx("US Postal Check Digit")]
        public string STR_USPostalCheckDigit { get; set; }
        [DefaultValueEx("UK Postal Check Digit")]
        public string STR_UKPostalCheckDigit { get; set; }
        [DefaultValueEx("QR Code Inverse")]
        public string STR_QRCodeInverse { get; set; }
        [DefaultValueEx("Aztec Inverse")]
        public string STR_AztecInverse { get; set; }
        [DefaultValueEx("Inverse 1D")]
        public string STR_Inverse1D { get; set; }
        [DefaultValueEx("Convert to UPC-A")]
        public string STR_ConvertUpcA { get; set; }


        /// <summary>
        /// UPC coupon, addon and composite labels. CompositeModeItem1 and Item2 are the
        /// never-linked and always-linked choices under STR_CompositeMode.
        /// </summary>
        [DefaultValueEx("Support Coupon Code")]
        public string STR_CouponCode { get; set; }
        [DefaultValueEx("Addon Option")]
        public string STR_AddonOption { get; set; }
        [DefaultValueEx("Addon Redundancy")]
        public string STR_AddonRedundancy { get; set; }
        [DefaultValueEx("UPC Composite Mode")]
        public string STR_CompositeMode { get; set; }
        [DefaultValueEx("Beep Mode")]
        public string STR_CompositeBeepMode { get; set; }
        [DefaultValueEx("UPC never linked")]
        public string STR_CompositeModeItem1 { get; set; }
        [DefaultValueEx("UPC always linked")]
        public string STR_CompositeModeItem2 { get; set; }
        [DefaultValueEx("GS1-128 Emulation Mode")]
        public string STR_CompositeEmulationMode { get; set; }

        /// <summary>
        /// Notification labels. The vibrate and beep texts end in a colon while the LED text does
        /// not, and translations should keep that punctuation as it stands.
        /// </summary>
        [DefaultValueEx("Visual Indicator")]
        public string STR_VisualIndicator { get; set; }
        [DefaultValueEx("Vibrator")]
        public string STR_Vibrator { get; set; }
        [DefaultValueEx("Beeper")]
        public string STR_Beeper { get; set; }
        [DefaultValueEx("Enable LED when good read")]
        public string STR_LEDContent { get; set; }
        [DefaultValueEx("Vibrate when good read:")]
        public string STR_VibratorContent { get; set; }
        [DefaultValueEx("Beep when good read:")]
        public string STR_BeeperContent { get; set; }
        /// <summary>
        /// Ten beep choices: Mute followed by Sound 1 through Sound 9, each as its own property.
        /// </summary>
        [DefaultValueEx("Mute")]
        public string STR_Mute { get; set; }
        [DefaultValueEx("Sound 1")]
        public string STR_Sound1 { get; set; }
        [DefaultValueEx("Sound 2")]
        public string STR_Sound2 { get; set; }
        [DefaultValueEx("Sound 3")]
        public string STR_Sound3 { get; set; }
        [DefaultValueEx("Sound 4")]
        public string STR_Sound4 { get; set; }
        [DefaultValueEx("Sound 5")]
        public string STR_Sound5 { get; set; }
        [DefaultValueEx("Sound 6")]
        public string STR_Sound6 { get; set; }
        [DefaultValueEx("Sound 7")]
        public string STR_Sound7 { get; set; }
        [DefaultValueEx("Sound 8")]
        public string STR_Sound8 { get; set; }
        [DefaultValueEx("Sound 9")]
        public string STR_Sound9 { get; set; }

        /// <summary>
        /// Separator-character labels. The note after them lists the symbologies it covers.
        /// </summary>
        [DefaultValueEx("Enable separator char")]
        public string STR_EnableSeparator { get; set; }
        [DefaultValueEx("Separator char replace by")]
        public string STR_SeparatorReplaceBy { get; set; }
        /// <summary>
        /// The note is a single string, and the commas inside it are part of the displayed text.
        /// </summary>
        [DefaultValueEx("Note: EAN-128 / GS1-128, Coupon Code, GS1 DataBar,Composite Component")]
        public string STR_SeparatorNote { get; set; }

        /// <summary>
        /// Unlike MSG_CharacterLimit below, this text has no placeholder and points the user to
        /// Menu, then Clear All.
        /// </summary>
        [DefaultValueEx("The maximum character limit reached! Please open Menu and select Clear All.")]
        public string MSG_CharacterMaxLimit { get; set; }
        /// <summary>
        /// {0} is a composite-format placeholder. Passed to string.Format with 20, this text reads
        /// "The maximum character limit reached! Up to 20 chars allowed." A translation must keep
        /// {0}: dropping it hides the number, and a higher index or a stray brace makes
        /// string.Format throw FormatException when given one argument.
        /// </summary>
        [DefaultValueEx("The maximum character limit reached! Up to {0} chars allowed.")]
        public string MSG_CharacterLimit { get; set; }
        /// <summary>
        /// Fixed-wording variant for fields that accept a single character, so it takes no
        /// argument.
        /// </summary>
        [DefaultValueEx("The maximum character limit reached! Only one char allowed.")]
        public string MSG_CharacterOneLimit { get; set; }
        /// <summary>
        /// Reader start-up error texts. Each is a complete sentence, and none has a placeholder.
        /// </summary>
        [DefaultValueEx("Please update the Hidden Partition.")]
        public string MSG_CabFileNotFound { get; set; }
        [DefaultValueEx("Cannot run the program! Failed to initialize reader!")]
        public string MSG_ReaderInitializeFailed { get; set; }
        [DefaultValueEx("Please update the Hidden Partition. Reader ID V0.0.2.9 and Reader DLL V0.0.1.7 required.")]
        public string MSG_ErrorDllVersion { get; set; }
        [DefaultValueEx("Unknown reader! Failed to initialize reader!")]
        public string MSG_ReaderUnknown { get; set; }

        /// <summary>
        /// Prompt used when no separator character has been chosen.
        /// </summary>
        [DefaultValueEx("Please select a character.")]
        public string MSG_SeparatorCharEmpty { get; set; }

        /// <summary>
        /// Names of 2D symbologies. They are mostly proper names, so a translation usually keeps
        /// them unchanged.
        /// </summary>
        [DefaultValueEx("Aztec")]
        public string STR_Aztec { get; set; }
        [DefaultValueEx("Data Matrix")]
        public string STR_DataMatrix { get; set; }
        [DefaultValueEx("MaxiCode")]
        public string STR_MaxiCode { get; set; }
        [DefaultValueEx("MicroPDF417")]
        public string STR_MicroPDF417 { get; set; }
        [DefaultValueEx("MicroQR")]
        public string STR_MicroQR { get; set; }
        [DefaultValueEx("PDF417")]
        public string STR_PDF417 { get; set; }
	    [DefaultValueEx("QR code")]
        public string STR_QRcode { get; set; }

	    /// <summary>
	    /// Names of linear symbologies, followed by the Code 128 family preference heading.
	    /// </summary>
	    [DefaultValueEx("Codabar")]
        public string STR_Codabar { get; set; }
	    [DefaultValueEx("Code 11")]
        public string STR_Code11 { get; set; }
	    [DefaultValueEx("Code 39")]
        public string STR_Code39 { get; set; }
	    [DefaultValueEx("Code 93")]
        public string STR_Code93 { get; set; }
	    [DefaultValueEx("Code 128")]
        public string STR_Code128 { get; set; }
	    [DefaultValueEx("GS1-128")]
        public string STR_GS1128 { get; set; }
	    [DefaultValueEx("ISBT 128")]
        public string STR_ISBT128 { get; set; }
	    [DefaultValueEx("Code 128 / GS1-128 / ISBT 128 Preference")]
        public string STR_Code128GeneralPreference { get; set; }

	    /// <summary>
	    /// The 2-of-5 family names.
	    /// </summary>
	    [DefaultValueEx("Chinese 25")]
        public string STR_Chinese25 { get; set; }
	    [DefaultValueEx("Discrete 25")]
        public string STR_Discrete25 { get; set; }
	    [DefaultValueEx("Matrix 25")]
        public string STR_Matrix25 { get; set; }
	    [DefaultValueEx("Interleaved 25")]
        public string STR_Interleaved25 { get; set; }

        /// <summary>
        /// GS1 DataBar names, the convert-to-UPC/EAN option and the family preference heading.
        /// </summary>
        [DefaultValueEx("GS1 DataBar-14")]
        public string STR_GS1DataBar14 { get; set; }
        [DefaultValueEx("GS1 DataBar Limited")]
        public string STR_GS1DataBarLimited { get; set; }
	    [DefaultValueEx("GS1 DataBar Expanded")]
        public string STR_GS1DataBarExpanded { get; set; }
        [DefaultValueEx("Convert to UPC/EAN")]
        public string STR_GS1DataBarConvertUPC { get; set; }
        [DefaultValueEx("GS1 DataBar General Preference")]
        public string STR_GS1DataBarGeneralPreference { get; set; }

        [DefaultValueEx("MSI")]
        public string STR_MSI { get; set; }

	    /// <summary>
	    /// EAN/UPC names and the family preference heading.
	    /// </summary>
	    [DefaultValueEx("EAN/UPC")]
        public string STR_EANUPC { get; set; }
	    [DefaultValueEx("EAN-8")]
        public string STR_EAN8 { get; set; }
	    [DefaultValueEx("EAN-13")]
        public string STR_EAN13 { get; set; }
	    [DefaultValueEx("UPC-A")]
        public string STR_UPCA { get; set; }
	    [DefaultValueEx("UPC-E")]
        public string STR_UPCE { get; set; }
	    [DefaultValueEx("UPC-E1")]
        public string STR_UPCE1 { get; set; }
        [DefaultValueEx("UPC/EAN General Preference")]
        public string STR_UPCGeneralPreference { get; set; }

        [DefaultValueEx("Separator Character (FNC1)")]
        public string STR_SeparatorCharacter { get; set; }

        /// <summary>
        /// Composite component names and their preference heading.
        /// </summary>
        [DefaultValueEx("Composite CC-A/B")]
        public string STR_CompositeAB { get; set; }
        [DefaultValueEx("Composite CC-C")]
        public string STR_CompositeC { get; set; }
        [DefaultValueEx("Composite TLC 39")]
        public string STR_CompositeTLC39 { get; set; }
        [DefaultValueEx("Composite General Preference")]
        public string STR_CompositeGeneralPreference { get; set; }

        [DefaultValueEx("Korean 3 of 5")]
        public string STR_Korean35 { get; set; }

	    /// <summary>
	    /// Postal symbology names and the postal preference heading, with Plessey and Telepen
	    /// listed among them.
	    /// </summary>
	    [DefaultValueEx("Australian Postal")]
        public string STR_AustralianPostal { get; set; }
	    [DefaultValueEx("Japan Postal")]
        public string STR_JapanPostal { get; set; }
	    [DefaultValueEx("Netherlands KIX Code")]
        public string STR_NetherlandsKIXCode { get; set; }
	    [DefaultValueEx("US Postnet")]
        public string STR_USPostnet { get; set; }
	    [DefaultValueEx("US Planet")]
        public string STR_USPlanet { get; set; }
	    [DefaultValueEx("UK Postal")]
        public string STR_UKPostal { get; set; }
        [DefaultValueEx("Plessey")]
        public string STR_Plessey { get; set; }
        [DefaultValueEx("Telepen")]
        public string STR_Telepen { get; set; }
        [DefaultValueEx("Postal General Preference")]
        public string STR_PostalGeneralPreference { get; set; }

        /// <summary>
        /// NOTIS choices. Each default is one display string, and its commas and slash are part of
        /// the text rather than list separators.
        /// </summary>
        [DefaultValueEx("Not transmitted")]
        public string STR_NotisItem1 { get; set; }
        [DefaultValueEx("a,b,c,d")]
        public string STR_NotisItem2 { get; set; }
        [DefaultValueEx("A,B,C,D")]
        public string STR_NotisItem3 { get; set; }
        [DefaultValueEx("a,b,c,d/t,n,*,e")]
        public string STR_NotisItem4 { get; set; }
        [DefaultValueEx("DC1,DC2,DC3,DC4")]
        public string STR_NotisItem5 { get; set; }
        /// <summary>
        /// Warning text shown when an AIM Code ID entry repeats one already present.
        /// </summary>
        [DefaultValueEx("Duplicate AIM Code ID.")]
        public string MSG_DuplicateItem { get; set; }

        /// <summary>
        /// Aimer settings. Item1 to Item3 are the three aimer-mode choices, ordered from the
        /// typical aimer to aiming and reading on separate trigger pulls.
        /// </summary>
        [DefaultValueEx("Aimer Mode")]
        public string STR_AimerMode { get; set; }
        [DefaultValueEx("Aim Mode Timeout")]
        public string STR_AimerTimeout { get; set; }
        [DefaultValueEx("Adaptive Scanning")]
        public string STR_AdaptiveScanning { get; set; }
        [DefaultValueEx("Typical aimer")]
        public string STR_AimerItem1 { get; set; }
        [DefaultValueEx("One pull aim and read")]
        public string STR_AimerItem2 { get; set; }
        [DefaultValueEx("One pull aim, second pull read")]
        public string STR_AimerItem3 { get; set; }

        /// <summary>
        /// The tolerance label and the enable-center-decoding label go together.
        /// </summary>
        [DefaultValueEx("Center Decoding Tolerance")]
        public string STR_DecodingTolerance { get; set; }
        [DefaultValueEx("Enable Center Decoding")]
        public string STR_CenterDecoding { get; set; }

        [DefaultValueEx("Illumination Power Level")]
        public string STR_IlluminationPowerLevel { get; set; }
        [DefaultValueEx("Code 128 / GS1-128 / ISBT 128")]
        public string STR_Code128Collection { get; set; }

        /// <summary>
        /// Quiet-zone heading and its level label.
        /// </summary>
        [DefaultValueEx("Quiet Zone")]
        public string STR_QuietZone { get; set; }
        [DefaultValueEx("Quiet Zone Level")]
        public string STR_QuietZoneLevel { get; set; }

        [DefaultValueEx("Execution")]
        public string STR_Execution { get; set; }
        [DefaultValueEx("AIM Code ID")]
        public string STR_AIMCodeID { get; set; }

        /// <summary>
        /// Labels for managing modifier characters, with Add and Remove as the two actions.
        /// </summary>
        [DefaultValueEx("Modifier Characters")]
        public string STR_ModifierChar { get; set; }
        [DefaultValueEx("Add")]
        public string STR_Add { get; set; }
        [DefaultValueEx("Remove")]
        public string STR_Remove { get; set; }


        /// <summary>
        /// The bracketed value at the start of each option text is part of the displayed string
        /// itself. The values skip numbers (Code 39 runs 0, 1, 3, 4, 5, 7), so a property's Option
        /// suffix is not its bracketed value: STR_Code39Option3 shows [3], but STR_Code39Option6
        /// shows [7].
        /// </summary>
        [DefaultValueEx("[0] Always transmit 0")]
        public string STR_GeneralOption { get; set; }
        [DefaultValueEx("[0] All data txmitted as decoded")]
        public string STR_Code39Option1 { get; set; }
        [DefaultValueEx("[1] Check char validated")]
        public string STR_Code39Option2 { get; set; }
        [DefaultValueEx("[3] Check char validated & stripped")]
        public string STR_Code39Option3 { get; set; }
        [DefaultValueEx("[4] Full ASCII conver. performed")]
        public string STR_Code39Option4 { get; set; }
        [DefaultValueEx("[5] Result of option values 1 & 4")]
        public string STR_Code39Option5 { get; set; }
        [DefaultValueEx("[7] Result of option values 3 & 4")]
        public string STR_Code39Option6 { get; set; }

        /// <summary>
        /// The escaped quotes put literal quote marks in the text, so the first option shows as:
        /// [0] Std Data Packet. No "FNC1". A translation stored outside C# needs the quotes written
        /// in that format's own escaping.
        /// </summary>
        [DefaultValueEx("[0] Std Data Packet. No \"FNC1\"")]
        public string STR_Code128lOption1 { get; set; }
        [DefaultValueEx("[1] \"FNC1\" in the first char pos")]
        public string STR_Code128lOption2 { get; set; }
        [DefaultValueEx("[2] \"FNC2\" in the 2nd char pos")]
        public string STR_Code128lOption3 { get; set; }

        /// <summary>
        /// The same English wording can carry different bracketed values in different symbologies.
        /// "Check char validated" is [1] here but [0] for MSI below, so translate each property on
        /// its own rather than sharing texts by wording.
        /// </summary>
        [DefaultValueEx("[0] No check character validation")]
        public string STR_Interleaved25Option1 { get; set; }
        [DefaultValueEx("[1] Check char validated")]
        public string STR_Interleaved25Option2 { get; set; }
        [DefaultValueEx("[3] Check char validated & stripped")]
        public string STR_Interleaved25Option3 { get; set; }

        [DefaultValueEx("[0] No special processing")]
        public string STR_CodabarOption { get; set; }

        [DefaultValueEx("[0] Check char validated")]
        public string STR_MSIOption1 { get; set; }
        [DefaultValueEx("[1] Check char validated & stripped")]
        public string STR_MSIOption2 { get; set; }

        /// <summary>
        /// UPC option texts, with the same leading-bracket convention as the groups above.
        /// </summary>
        [DefaultValueEx("[0] Std data in full EAN format")]
        public string STR_UPCOption1 { get; set; }
        [DefaultValueEx("[3] Data with Addon-2, Addon-5")]
        public string STR_UPCOption2 { get; set; }
        [DefaultValueEx("[4] EAN-8 data packet")]
        public string STR_UPCOption3 { get; set; }


        /// <summary>
        /// Imager decode mode heading and four choices: 1D alone, then 1D and 2D for standard,
        /// bright and reflective conditions.
        /// </summary>
        [DefaultValueEx("Imager Decode Mode")]
        public string STR_ImagerDecodeMode { get; set; }
        [DefaultValueEx("1D")]
        public string STR_DecodeModeItem1 { get; set; }
        [DefaultValueEx("1D and 2D standard")]
        public string STR_DecodeModeItem2 { get; set; }
        [DefaultValueEx("1D and 2D bright environment")]
        public string STR_DecodeModeItem3 { get; set; }
        [DefaultValueEx("1D and 2D reflective surface")]
        public string STR_DecodeModeItem4 { get; set; }

        /// <summary>
        /// Search-area heading and five region choices, numbered 1 to 5 by suffix.
        /// </summary>
        [DefaultValueEx("Initial 1D Search Area")]
        public string STR_SearchArea { get; set; }
        [DefaultValueEx("Center")]
        public string STR_SearchAreaItem1 { get; set; }
        [DefaultValueEx("Upper half")]
        public string STR_SearchAreaItem2 { get; set; }
        [DefaultValueEx("Lower half")]
        public string STR_SearchAreaItem3 { get; set; }
        [DefaultValueEx("Full")]
        public string STR_SearchAreaItem4 { get; set; }
        [DefaultValueEx("Smart raster")]
        public string STR_SearchAreaItem5 { get; set; }


        /// <summary>
        /// Format heading with ASCII and Numeric choices, plus the unconventional stop label.
        /// </summary>
        [DefaultValueEx("Format")]
        public string STR_Format { get; set; }
        [DefaultValueEx("ASCII")]
        public string STR_Ascii { get; set; }
        [DefaultValueEx("Numeric")]
        public string STR_Numeric { get; set; }
        [DefaultValueEx("Unconventional Stop")]
        public string STR_UnconventionalStop { get; set; }

        /// <summary>
        /// Named STR_EnableFormatting, but its text reads "Enable App ID Separator". The left and
        /// right separator labels after it are named Mark1 and Mark2.
        /// </summary>
        [DefaultValueEx("Enable App ID Separator")]
        public string STR_EnableFormatting { get; set; }
        [DefaultValueEx("Left Separator")]
        public string STR_Mark1 { get; set; }
        [DefaultValueEx("Right Separator")]
        public string STR_Mark2 { get; set; }
        [DefaultValueEx("Duplicate warning")]
        public string STR_DataRepeat { get; set; }

        /// <summary>
        /// Wav path label. MSG_WavEmpty below is the matching complaint when that path is left
        /// blank.
        /// </summary>
        [DefaultValueEx("Wav path")]
        public string STR_WavPath { get; set; }
        [DefaultValueEx("Inter Character Delay")]
        public string STR_InterCharacterDelay { get; set; }


        [DefaultValueEx("Wav path is empty!")]
        public string MSG_WavEmpty { get; set; }
        /// <summary>
        /// Label for the language choice. The choice itself is read from ReaderConfigSetting in the
        /// constructor, not from this text.
        /// </summary>
        [DefaultValueEx("Language")]
        public string STR_Language { get; set; }

        
        [DefaultValueEx("Trigger")]
        public string STR_Trigger { get; set; }

        [DefaultValueEx("Empty")]
        public string STR_Empty { get; set; }
        [DefaultValueEx("Delete")]
        public string STR_Delete { get; set; }

        
        /// <summary>
        /// User-profile labels and prompts. The MSG_ and STR_ prefixes do not sort texts strictly,
        /// because the delete and overwrite questions here carry STR_ although they are prompts.
        /// </summary>
        [DefaultValueEx("User Profile")]
        public string STR_UserProfile { get; set; }
        [DefaultValueEx("Profile Name")]
        public string STR_ProfileName { get; set; }
        /// <summary>
        /// The placeholder sits inside angle brackets. With a profile named Shift1, string.Format
        /// gives "Are you sure you want to delete &lt;Shift1&gt;?" A translation must keep {0} and
        /// may move the brackets.
        /// </summary>
        [DefaultValueEx("Are you sure you want to delete <{0}>?")]
        public string STR_ConfirmDeleteFile { get; set; }
        [DefaultValueEx("Profile name required!")]
        public string MSG_NameRequired { get; set; }
        /// <summary>
        /// This text and STR_ConfirmOverWrite both describe an existing profile name. This one asks
        /// the user to choose another name, while the next one asks whether to overwrite, so the
        /// two must stay worded differently.
        /// </summary>
        [DefaultValueEx("Profile with the same name already exists. Please specify a different name.")]
        public string MSG_ChangeName { get; set; }
        [DefaultValueEx("Profile with the same name already exists. Do you want to overwrite?")]
        public string STR_ConfirmOverWrite { get; set; }


        #endregion
    }
}
