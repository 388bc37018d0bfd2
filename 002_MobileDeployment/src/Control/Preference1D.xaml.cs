using System;
using System.Windows;
using System.Windows.Controls;

namespace MobileDeployment.Control
{
    /// <summary>
    /// Interaction logic for Preference1D.xaml: the scanner preferences of the 1D readers
    /// (ReaderID 1, 4, 8, 9, 12, 13), part of BarcodeReader.xml (Global's ReaderDefinition,
    /// mPreference). The rows are the preferences the device agent sends to a 1D engine (021
    /// SetSettings: UserPreferences_1D, AimMode_1D, QuietZone, code ID options, and the imager
    /// block of DevCFG 4); the values follow the tables beside ReaderPreference's properties.
    /// </summary>
    public partial class Preference1D : UserControl
    {
        private Global CYVATRAHelper = Global.getInstance();
        private SettingForm form;

        public Preference1D()
        {
            InitializeComponent();
            form = new SettingForm(Client);
            form.Group("Decoding");
            form.Number(nameof(ReaderPreference.DecodeTimeout), "Decode Timeout", 0, 255);
            form.Number(nameof(ReaderPreference.TimeoutBetweenSameSymbol), "Timeout Between Same Symbol", 0, 250);
            form.Choice(nameof(ReaderPreference.Redundancy), "Redundancy",
                new int[] { 1, 2, 3, 4 }, new string[] { "Level 1", "Level 2", "Level 3", "Level 4" });
            form.Choice(nameof(ReaderPreference.Security), "Security Level",
                new int[] { 0, 1, 2, 3 }, new string[] { "Disable", "Level 1", "Level 2", "Level 3" });
            form.Choice(nameof(ReaderPreference.ScanMode), "Scan Mode",
                new int[] { 0, 1, 2, 4, 5, 7, 8 },
                new string[] { "Continuous", "Level", "Pulse", "Sense", "LED On Time", "Alternate Flash", "Two Flash" });
            form.Number(nameof(ReaderPreference.ScanAngle), "Scan Angle", 0, 255);
            form.Number(nameof(ReaderPreference.QuietZoneLevel), "Quiet Zone Level", 0, 10);
            form.Group("Aiming");
            form.Choice(nameof(ReaderPreference.AimMode), "Aim Mode", new int[] { 0, 1, 2 }, new string[] { "0", "1", "2" });
            form.Number(nameof(ReaderPreference.AimModeTimeout), "Aim Mode Timeout", 0, 255);
            form.Group("Code ID");
            form.Bool(nameof(ReaderPreference.AIMCodeID), "AIM Symbol ID");
            form.Bool(nameof(ReaderPreference.CustomizeCodeID), "Customize Symbol ID");
            form.Text(nameof(ReaderPreference.ModifierChar), "Modifier Character", 1);
            form.Group("Imager");
            form.Number(nameof(ReaderPreference.IIlluminationPowerLevel), "Illumination Power Level", 0, 10);
            form.Bool(nameof(ReaderPreference.AdaptiveScanning), "Adaptive Scanning");
            form.Choice(nameof(ReaderPreference.ImagerDecodeMode), "Imager Decode Mode",
                new int[] { 0, 2, 3 }, new string[] { "Disable", "Slow decode", "Fast decode" });
            form.Choice(nameof(ReaderPreference.Initial1DSearchArea), "Initial 1D Search Area",
                new int[] { 0, 1, 3, 4 }, new string[] { "0", "1", "3", "4" });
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
            form.SyncReader(Dispatcher, "Preference1D", definition => definition.mPreference);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            form.ShowReader(definition => definition.mPreference);
        }
    }
}
