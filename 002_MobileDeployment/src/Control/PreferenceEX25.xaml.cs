using System;
using System.Windows;
using System.Windows.Controls;

namespace MobileDeployment.Control
{
    /// <summary>
    /// Interaction logic for PreferenceEX25.xaml: the scanner preferences of the EX25 imager
    /// (ReaderID 7), part of BarcodeReader.xml (Global's ReaderDefinition, mPreference). The rows
    /// are the imager preferences the device agent sends (021 SetSettings: user preferences,
    /// symbology security/gap, image options, aim mode, center decoding, the imager block) and
    /// ReaderPreference(7) gives defaults for; the scan modes are those Preference2D offers.
    /// </summary>
    public partial class PreferenceEX25 : UserControl
    {
        private Global CYVATRAHelper = Global.getInstance();
        private SettingForm form;

        public PreferenceEX25()
        {
            InitializeComponent();
            form = new SettingForm(Client);
            form.Group("Decoding");
            form.Number(nameof(ReaderPreference.DecodeTimeout), "Decode Timeout", 0, 255);
            form.Number(nameof(ReaderPreference.TimeoutBetweenSameSymbol), "Timeout Between Same Symbol", 0, 250);
            form.Choice(nameof(ReaderPreference.ScanMode), "Scan Mode",
                new int[] { 0, 7, 9 }, new string[] { "Continuous", "Alternate Flash", "Mode 9" });
            form.Choice(nameof(ReaderPreference.InterCharGap), "Inter-Character Gap",
                new int[] { 6, 10 }, new string[] { "0", "+4" });
            form.Choice(nameof(ReaderPreference.ImagerDecodeMode), "Imager Decode Mode",
                new int[] { 0, 1, 2, 3 }, new string[] { "Disable", "Normal", "Slow decode", "Fast decode" });
            form.Choice(nameof(ReaderPreference.Initial1DSearchArea), "Initial 1D Search Area",
                new int[] { 0, 1, 3, 4 }, new string[] { "0", "1", "3", "4" });
            form.Bool(nameof(ReaderPreference.AdaptiveScanning), "Adaptive Scanning");
            form.Group("Aiming and illumination");
            form.Bool(nameof(ReaderPreference.DecodingAimingPattern), "Aiming Pattern");
            form.Bool(nameof(ReaderPreference.DecodingIllumination), "Illumination");
            form.Number(nameof(ReaderPreference.IIlluminationPowerLevel), "Illumination Power Level", 0, 10);
            form.Choice(nameof(ReaderPreference.AimMode), "Aim Mode", new int[] { 0, 1, 2 }, new string[] { "0", "1", "2" });
            form.Bool(nameof(ReaderPreference.CenterDecodingEnable), "Center Decoding");
            form.Number(nameof(ReaderPreference.Tolerance), "Decode/Aim Position Tolerance", 0, 255);
            form.Group("Code ID");
            form.Bool(nameof(ReaderPreference.AIMCodeID), "AIM Symbol ID");
            form.Bool(nameof(ReaderPreference.CustomizeCodeID), "Customize Symbol ID");
            form.Text(nameof(ReaderPreference.ModifierChar), "Modifier Character", 1);
        }

        /// <summary>Writes the rows into Global's reader preferences.</summary>
        public bool SaveData()
        {
            return form.StoreReader(definition => definition.mPreference);
        }

        /// <summary>Shows the defaults of the project's reader; saved by SaveData.</summary>
        public void ResetData()
        {
            form.Show(new ReaderPreference(CYVATRAHelper.GetDescribe().ReaderID));
        }

        /// <summary>Shows the preferences read from the device; may be called from a worker thread.</summary>
        public void SyncDeviceData()
        {
            form.SyncReader(Dispatcher, "PreferenceEX25", definition => definition.mPreference);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            form.ShowReader(definition => definition.mPreference);
        }
    }
}
