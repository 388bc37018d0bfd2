/*
 * Builds a settings form for the 1D reader symbologies, then moves values between it and the
 * reader definition's mSymbology. The constructor adds every row, keyed by the name of a
 * ReaderSymbology property, to one SettingForm placed over Client. The Loaded handler shows the
 * stored values. ResetData shows a new ReaderSymbology built for the project's reader ID, and
 * SyncDeviceData shows the device's values. SaveData writes the rows back through the same
 * mSymbology selector. PreCheck checks only the separator pair, and only after the form reports it
 * has loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MobileDeployment.Helper.File;

namespace MobileDeployment.Control
{
    /// <summary>
    /// Interaction logic for Symbology1DPage.xaml: the 1D symbologies of BarcodeReader.xml
    /// (Global's ReaderDefinition, mSymbology), one group per code family; the 2D codes are
    /// Symbology2DPage's. Lengths are the pair of length limits; prefixes, suffixes and the GS1-128
    /// masks are the hex strings the device agent decodes (HexToString).
    /// </summary>
    public partial class Symbology1DPage : UserControl
    {
        /// <summary>
        /// Upper bound of every Length 1 and Length 2 row made through Lengths, whose lower bound
        /// is 0; changing it changes the range of all eleven families' length pairs at once.
        /// </summary>
        private const int MaxLength = 255;
        /// <summary>
        /// Shared Global instance; ResetData reads the project's ReaderID from its GetDescribe().
        /// </summary>
        private Global CYVATRAHelper = Global.getInstance();
        /// <summary>
        /// Created once in the constructor; every row, the PreCheck lookups and the show, store and
        /// sync calls go through this one instance.
        /// </summary>
        private SettingForm form;

        public Symbology1DPage()
        {
            // InitializeComponent assigns the XAML-named fields, so it must come first; before it
            // runs, Client would still be null when it is handed to SettingForm.
            InitializeComponent();
            // Every row of the page is placed inside the Client element.
            form = new SettingForm(Client);
            form.Group("Codabar");
            // Keys are built with nameof, so renaming a ReaderSymbology property breaks the build
            // instead of silently pointing a row at a missing member.
            form.Bool(nameof(ReaderSymbology.CodaBarEnable), "Enable");
            Lengths(nameof(ReaderSymbology.CodaBarLength1), nameof(ReaderSymbology.CodaBarLength2));
            form.Bool(nameof(ReaderSymbology.CodaBarClsiEditing), "CLSI Editing");
            // NOTIS Editing is a two-way Choice rather than a Bool, offering 0 as Disable and 1 as
            // Enable. OffOn is a static field declared below; static initializers run before any
            // instance is constructed, so it is already filled here.
            form.Choice(nameof(ReaderSymbology.CodaBarNotisEditing), "NOTIS Editing", OffOn, OffOnLabels);

            form.Group("Code 11");
            form.Bool(nameof(ReaderSymbology.Code11Enable), "Enable");
            // Values and labels pair by position: 0 is Disable, 1 is One and 2 is Two check
            // digits.
            form.Choice(nameof(ReaderSymbology.Code11NumberOfCheckDigits), "Check Digits",
                new int[] { 0, 1, 2 }, new string[] { "Disable", "One", "Two" });
            form.Bool(nameof(ReaderSymbology.Code11TransmitCheckDigit), "Transmit Check Digit");
            Lengths(nameof(ReaderSymbology.Code11Length1), nameof(ReaderSymbology.Code11Length2));

            form.Group("Code 39");
            form.Bool(nameof(ReaderSymbology.Code39Enable), "Enable");
            form.Bool(nameof(ReaderSymbology.Code39Trioptic), "Trioptic Code 39");
            form.Bool(nameof(ReaderSymbology.Code39ToCode32), "Convert to Code 32");
            form.Bool(nameof(ReaderSymbology.Code39Code32Prefix), "Code 32 Prefix");
            form.Bool(nameof(ReaderSymbology.Code39CheckDigitVerification), "Check Digit Verification");
            form.Bool(nameof(ReaderSymbology.Code39TransmitCheckDigit), "Transmit Check Digit");
            form.Bool(nameof(ReaderSymbology.Code39FullASCII), "Full ASCII");
            form.Bool(nameof(ReaderSymbology.Code39QuietZone), "Quiet Zone");
            Lengths(nameof(ReaderSymbology.Code39Length1), nameof(ReaderSymbology.Code39Length2));

            form.Group("Code 93");
            form.Bool(nameof(ReaderSymbology.Code93Enable), "Enable");
            Lengths(nameof(ReaderSymbology.Code93Length1), nameof(ReaderSymbology.Code93Length2));

            form.Group("Code 128");
            form.Bool(nameof(ReaderSymbology.Code128Enable), "Enable");
            form.Text(nameof(ReaderSymbology.Code128Prefix), "Prefix (hex)", 0);
            form.Text(nameof(ReaderSymbology.Code128Suffix), "Suffix (hex)", 0);
            form.Bool(nameof(ReaderSymbology.Code128QuietZone), "Quiet Zone");
            Lengths(nameof(ReaderSymbology.Code128Length1), nameof(ReaderSymbology.Code128Length2));
            // The GS1-128 rows sit inside the Code 128 group, next to the Code 128 rows that share
            // its name.
            form.Bool(nameof(ReaderSymbology.GS1128Enable), "GS1-128");
            form.Text(nameof(ReaderSymbology.GS1128Prefix), "GS1-128 Prefix (hex)", 0);
            form.Text(nameof(ReaderSymbology.GS1128Suffix), "GS1-128 Suffix (hex)", 0);
            form.Bool(nameof(ReaderSymbology.GS1128EnableFormat), "GS1-128 Formatting");
            form.Text(nameof(ReaderSymbology.GS1128LeftMask), "GS1-128 Left Mask (hex)", 0);
            form.Text(nameof(ReaderSymbology.GS1128RightMask), "GS1-128 Right Mask (hex)", 0);
            form.Bool(nameof(ReaderSymbology.ISBT128Enable), "ISBT 128");
            // Concatenation accepts 0 to 2, and redundancy accepts 0 to 20.
            form.Number(nameof(ReaderSymbology.ISBT128Concatenation), "ISBT 128 Concatenation", 0, 2);
            form.Number(nameof(ReaderSymbology.ISBT128Redundancy), "ISBT 128 Concatenation Redundancy", 0, 20);

            form.Group("Chinese 2 of 5");
            form.Bool(nameof(ReaderSymbology.Chinese25Enable), "Enable");

            form.Group("Composite");
            form.Bool(nameof(ReaderSymbology.CompositeCEnable), "Composite CC-C");
            form.Bool(nameof(ReaderSymbology.CompositeABEnable), "Composite CC-A/B");
            form.Bool(nameof(ReaderSymbology.CompositeTLC39Enable), "Composite TLC-39");
            form.Choice(nameof(ReaderSymbology.CompositeUpcMode), "UPC Composite Mode",
                new int[] { 0, 1, 2 }, new string[] { "UPC never linked", "UPC always linked", "Autodiscriminate" });
            form.Bool(nameof(ReaderSymbology.CompositeEmulationMode), "GS1-128 Emulation Mode");

            form.Group("EAN");
            form.Bool(nameof(ReaderSymbology.Ean8Enable), "EAN-8");
            form.Bool(nameof(ReaderSymbology.Ean8Extend), "Report EAN-8 as EAN-13");
            form.Bool(nameof(ReaderSymbology.Ean13Enable), "EAN-13");
            form.Bool(nameof(ReaderSymbology.Ean13TransmitCheckDigit), "Transmit EAN-13 Check Digit");
            form.Bool(nameof(ReaderSymbology.BooklandEanEnable), "Bookland EAN");
            form.Choice(nameof(ReaderSymbology.EanBooklandISBNFormat), "Bookland ISBN Format",
                new int[] { 0, 1 }, new string[] { "ISBN-10", "ISBN-13" });
            form.Bool(nameof(ReaderSymbology.IssnEanEnable), "ISSN EAN");
            form.Bool(nameof(ReaderSymbology.EanCouponExtendedCode), "Coupon Extended Code");
            // Supplementals and their redundancy use the same 0 to 255 range as the length rows.
            form.Number(nameof(ReaderSymbology.EanDecodeSupplementals), "Decode Supplementals", 0, 255);
            form.Number(nameof(ReaderSymbology.EanSupplementalsRedundancy), "Supplementals Redundancy", 0, 255);
            // This row shares SecurityLevels and SecurityLabels with the UPC security row, so
            // editing those arrays changes both lists.
            form.Choice(nameof(ReaderSymbology.EanSecurityLevel), "Security Level", SecurityLevels, SecurityLabels);

            form.Group("GS1 DataBar");
            form.Bool(nameof(ReaderSymbology.GS1DataBarEnableOmndirectional), "Omnidirectional");
            form.Bool(nameof(ReaderSymbology.GS1DataBarEnableLimited), "Limited");
            form.Bool(nameof(ReaderSymbology.GS1DataBarEnableExpanded), "Expanded");
            form.Bool(nameof(ReaderSymbology.GS1DataBarConvertToUpcEan), "Convert to UPC/EAN");

            form.Group("Industrial 2 of 5");
            form.Bool(nameof(ReaderSymbology.Industrial25Enable), "Enable");
            Lengths(nameof(ReaderSymbology.Industrial25Length1), nameof(ReaderSymbology.Industrial25Length2));

            form.Group("Interleaved 2 of 5");
            form.Bool(nameof(ReaderSymbology.Interleaved25Enable), "Enable");
            Lengths(nameof(ReaderSymbology.Interleaved25Length1), nameof(ReaderSymbology.Interleaved25Length2));
            form.Choice(nameof(ReaderSymbology.Interleaved25CheckDigitVerification), "Check Digit Verification",
                new int[] { 0, 1, 2 }, new string[] { "Disable", "USS", "OPCC" });
            form.Bool(nameof(ReaderSymbology.Interleaved25TransmitCheckDigit), "Transmit Check Digit");
            form.Bool(nameof(ReaderSymbology.Interleaved25ConvertToEAN13), "Convert to EAN-13");
            form.Bool(nameof(ReaderSymbology.Interleaved25QuietZone), "Quiet Zone");
            // Interleaved 2 of 5 uses its own two-level list, not the shared four-level one: 0 is
            // One scan and 1 is Double scan.
            form.Choice(nameof(ReaderSymbology.Interleaved25SecurityLevel), "Security Level",
                new int[] { 0, 1 }, new string[] { "One scan", "Double scan" });

            form.Group("Matrix 2 of 5");
            form.Bool(nameof(ReaderSymbology.Matrix25Enable), "Enable");
            Lengths(nameof(ReaderSymbology.Matrix25Length1), nameof(ReaderSymbology.Matrix25Length2));
            form.Bool(nameof(ReaderSymbology.Matrix25Redundancy), "Redundancy");
            form.Bool(nameof(ReaderSymbology.Matrix25CheckDigitVerification), "Check Digit Verification");
            form.Bool(nameof(ReaderSymbology.Matrix25TransmitCheckDigit), "Transmit Check Digit");

            form.Group("MSI");
            form.Bool(nameof(ReaderSymbology.MSIEnable), "Enable");
            Lengths(nameof(ReaderSymbology.MSILength1), nameof(ReaderSymbology.MSILength2));
            // Here the stored value is one less than the digit count. For example, picking "Two"
            // stores 1 and picking "One" stores 0.
            form.Choice(nameof(ReaderSymbology.MSICheckDigitVerification), "Check Digits",
                new int[] { 0, 1 }, new string[] { "One", "Two" });
            form.Bool(nameof(ReaderSymbology.MSITransmitCheckDigit), "Transmit Check Digit");
            // 0 selects Mod 10/Mod 11 and 1 selects Mod 10/Mod 10.
            form.Choice(nameof(ReaderSymbology.MSICheckDigitAlgorithm), "Check Digit Algorithm",
                new int[] { 0, 1 }, new string[] { "Mod 10/Mod 11", "Mod 10/Mod 10" });

            form.Group("Postal Codes");
            form.Bool(nameof(ReaderSymbology.PostalCodeUsPostnetEnable), "US Postnet");
            form.Bool(nameof(ReaderSymbology.PostalCodeUsPlanetEnable), "US Planet");
            form.Bool(nameof(ReaderSymbology.PostalCodeTransmitUsCheckDigit), "Transmit US Postal Check Digit");
            form.Bool(nameof(ReaderSymbology.PostalCodeUkPostalEnable), "UK Postal");
            form.Bool(nameof(ReaderSymbology.PostalCodeTransmitUkCheckDigit), "Transmit UK Postal Check Digit");
            form.Bool(nameof(ReaderSymbology.PostalCodeJapanPostalEnable), "Japan Postal");
            form.Bool(nameof(ReaderSymbology.PostalCodeAustralianPostalEnable), "Australian Postal");
            form.Bool(nameof(ReaderSymbology.PostalCodeDutchPostalEnable), "Dutch Postal");

            form.Group("UPC");
            form.Bool(nameof(ReaderSymbology.UpcAEnable), "UPC-A");
            form.Bool(nameof(ReaderSymbology.UpcATransmitCheckDigit), "Transmit UPC-A Check Digit");
            // The UPC-A, UPC-E and UPC-E1 preamble rows share the Preambles and PreambleLabels
            // arrays.
            form.Choice(nameof(ReaderSymbology.UpcAPreamble), "UPC-A Preamble", Preambles, PreambleLabels);
            form.Bool(nameof(ReaderSymbology.UpcEEnable), "UPC-E");
            form.Bool(nameof(ReaderSymbology.UpcETransmitCheckDigit), "Transmit UPC-E Check Digit");
            form.Choice(nameof(ReaderSymbology.UpcEPreamble), "UPC-E Preamble", Preambles, PreambleLabels);
            form.Bool(nameof(ReaderSymbology.UpcConvertUPCEtoA), "Convert UPC-E to UPC-A");
            form.Bool(nameof(ReaderSymbology.UpcE1Enable), "UPC-E1");
            form.Bool(nameof(ReaderSymbology.UpcE1TransmitCheckDigit), "Transmit UPC-E1 Check Digit");
            form.Choice(nameof(ReaderSymbology.UpcE1Preamble), "UPC-E1 Preamble", Preambles, PreambleLabels);
            form.Bool(nameof(ReaderSymbology.UpcConvertUPCE1ToA), "Convert UPC-E1 to UPC-A");
            form.Bool(nameof(ReaderSymbology.UpcConvertUpcAToEan13), "Convert UPC-A to EAN-13");
            form.Bool(nameof(ReaderSymbology.UpcCouponExtendedCode), "Coupon Extended Code");
            form.Bool(nameof(ReaderSymbology.UpcQuietZone), "Quiet Zone");
            form.Number(nameof(ReaderSymbology.UpcDecodeSupplementals), "Decode Supplementals", 0, 255);
            form.Number(nameof(ReaderSymbology.UpcSupplementalsRedundancy), "Supplementals Redundancy", 0, 255);
            form.Choice(nameof(ReaderSymbology.UpcEanSecurityLevel), "Security Level", SecurityLevels, SecurityLabels);

            form.Group("Korean 3 of 5");
            form.Bool(nameof(ReaderSymbology.Korean3Of5Enable), "Enable");

            form.Group("Plessey");
            form.Bool(nameof(ReaderSymbology.PlesseyEnable), "Enable");
            form.Bool(nameof(ReaderSymbology.PlesseyUnconventionalStop), "Unconventional Stop");
            form.Bool(nameof(ReaderSymbology.PlesseyTransmitCheckDigit), "Transmit Check Digit");
            Lengths(nameof(ReaderSymbology.PlesseyLength1), nameof(ReaderSymbology.PlesseyLength2));

            form.Group("Telepen");
            form.Bool(nameof(ReaderSymbology.TelepenEnable), "Enable");
            form.Bool(nameof(ReaderSymbology.TelepenUnconventionalStop), "Unconventional Stop");
            Lengths(nameof(ReaderSymbology.TelepenLength1), nameof(ReaderSymbology.TelepenLength2));
            form.Number(nameof(ReaderSymbology.TelepenFormat), "Format", 0, 255);

            form.Group("Other");
            // 0 reads regular codes only, 1 inverse only and 2 detects both.
            form.Choice(nameof(ReaderSymbology.InverseEnable), "Inverse 1D",
                new int[] { 0, 1, 2 }, new string[] { "Regular only", "Inverse only", "Autodetect" });
            form.Bool(nameof(ReaderSymbology.SeparatorEnable), "Separator");
            // PreCheck finds this row by the same key and casts it to TextBox, so it must remain a
            // text-box row.
            form.Char(nameof(ReaderSymbology.SeparatorReplaceChar), "Separator Replacement Character");
        }

        /// <summary>
        /// Each value array is read with the label array that follows it, by position. Keep each
        /// pair the same length, and keep each value next to its label.
        /// </summary>
        private static readonly int[] OffOn = { 0, 1 };
        private static readonly string[] OffOnLabels = { "Disable", "Enable" };
        private static readonly int[] SecurityLevels = { 0, 1, 2, 3 };
        private static readonly string[] SecurityLabels = { "Level 0", "Level 1", "Level 2", "Level 3" };
        private static readonly int[] Preambles = { 0, 1, 2 };
        private static readonly string[] PreambleLabels = { "No preamble", "System character", "System character and country code" };

        /// <summary>
        /// Adds the two limit rows of one family with fixed labels and the range 0..MaxLength. The
        /// two limits are bounded separately; nothing here checks one against the other.
        /// </summary>
        private void Lengths(string length1, string length2)
        {
            form.Number(length1, "Length 1", 0, MaxLength);
            form.Number(length2, "Length 2", 0, MaxLength);
        }

        /// <summary>
        /// With the separator on, its replacement character must be given (READER_SEPARATOR_EMPTY;
        /// ConfigWindow then selects this page).
        /// </summary>
        public CYVATRAErr PreCheck()
        {
            // Before the form has loaded there are no values to check, so NONE is returned and the
            // page does not block the other pages' checks.
            if (!form.Loaded)
            {
                return CYVATRAErr.NONE;
            }
            // The casts depend on the separator switch being built as a CheckBox and its character
            // as a TextBox. Any other control type for these keys throws InvalidCastException.
            CheckBox separator = (CheckBox)form.Find(nameof(ReaderSymbology.SeparatorEnable));
            TextBox replace = (TextBox)form.Find(nameof(ReaderSymbology.SeparatorReplaceChar));
            // IsChecked is a bool?, and comparing with true treats an indeterminate null the same
            // as unchecked.
            if (separator.IsChecked == true && string.IsNullOrEmpty(replace.Text))
            {
                // When the resource is missing, TryFindResource returns null and the box falls
                // back to its default style instead of throwing.
                replace.Style = Application.Current.TryFindResource("CYVATRATextBoxErrorStyle") as Style;
                return CYVATRAErr.READER_SEPARATOR_EMPTY;
            }
            // Restoring the normal style on every successful pass clears a highlight left by an
            // earlier failed check.
            replace.Style = Application.Current.TryFindResource("CYVATRATextBoxStyle") as Style;
            return CYVATRAErr.NONE;
        }

        /// <summary>Writes the rows into Global's reader symbologies.</summary>
        public bool SaveData()
        {
            // Returns StoreReader's result, which tells the caller whether storing the rows into
            // mSymbology succeeded.
            return form.StoreReader(definition => definition.mSymbology);
        }

        /// <summary>Shows the defaults of the project's reader; saved by SaveData.</summary>
        public void ResetData()
        {
            // The new ReaderSymbology is only shown here. Global's definition keeps its old values
            // until SaveData stores the rows.
            form.Show(new ReaderSymbology(CYVATRAHelper.GetDescribe().ReaderID));
        }

        /// <summary>Shows the symbologies read from the device; may be called from a worker thread.</summary>
        public void SyncDeviceData()
        {
            // Passes this control's Dispatcher along with the page name, and the same mSymbology
            // selector that the show and store calls use.
            form.SyncReader(Dispatcher, "Symbology1DPage", definition => definition.mSymbology);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // WPF can raise Loaded more than once, for example when the control is added back to
            // the visual tree. Each time, the stored values replace whatever is on screen.
            form.ShowReader(definition => definition.mSymbology);
        }
    }
}
