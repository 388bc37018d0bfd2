using System;
using System.Windows;
using System.Windows.Controls;
using MobileDeployment.Helper.File;
using ReaderConfig;

namespace MobileDeployment.Control
{
    /// <summary>
    /// Interaction logic for RfidDataOutputPage.xaml: the data output of RFIDReader.xml (Global's
    /// RfidDefinition, mOutput), which the device agent sends to the RFID reader's
    /// DataOutputSettings (keyboard output, auto enter and its character, prefix and suffix). As on
    /// the barcode DataOutputPage, prefix and suffix are edited in SymbolWindow as bytes and kept
    /// as hex strings.
    /// </summary>
    public partial class RfidDataOutputPage : UserControl
    {
        private Global CYVATRAHelper = Global.getInstance();
        private SymbolTable table = SymbolTable.getInstance();
        private byte[] strPrefix;
        private byte[] strSuffix;
        private bool loaded;

        public RfidDataOutputPage()
        {
            InitializeComponent();
            SettingForm.Fill(cbo_key, new int[] { 0, 1 }, new string[] { "Disable", "Keyboard emulation" });
            SettingForm.Fill(cbo_enter, new int[] { 0, 1 }, new string[] { "Disable", "Enable" });
            SettingForm.Fill(cbo_char, new int[] { 1, 2, 3 }, new string[] { "Enter", "Tab", "Down arrow" });
        }

        /// <summary>Writes the controls into Global's RFID output settings.</summary>
        public bool SaveData()
        {
            return SettingForm.Save(() =>
            {
                RfidDefinition definition = CYVATRAHelper.GetRfid();
                if (!loaded || definition == null)
                {
                    return;
                }
                RfidOutput output = definition.mOutput;
                output.Keyboard = SettingForm.SelectedValue(cbo_key, output.Keyboard);
                output.AutoEnter = SettingForm.SelectedValue(cbo_enter, output.AutoEnter);
                output.AutoEnterChar = SettingForm.SelectedValue(cbo_char, output.AutoEnterChar);
                // No bytes is saved as an empty string, as SetControlValue reads it.
                output.Prefix = strPrefix == null ? string.Empty : table.ByteArrayToHexString(strPrefix);
                output.Suffix = strSuffix == null ? string.Empty : table.ByteArrayToHexString(strSuffix);
            });
        }

        /// <summary>Shows a default RfidOutput; saved by SaveData.</summary>
        public void ResetData()
        {
            SetControlValue(new RfidOutput());
        }

        /// <summary>Shows the output settings read from the device; may be called from a worker thread.</summary>
        public void SyncDeviceData()
        {
            SettingForm.Sync(Dispatcher, "RfidDataOutputPage", CYVATRAHelper.GetSyncRfid, sync => SetControlValue(sync.mOutput));
        }

        private void SetControlValue(RfidOutput output)
        {
            SettingForm.Select(cbo_key, output.Keyboard);
            SettingForm.Select(cbo_enter, output.AutoEnter);
            SettingForm.Select(cbo_char, output.AutoEnterChar);
            strPrefix = string.IsNullOrEmpty(output.Prefix) ? null : table.HexStringToByteArray(output.Prefix);
            txt_prefix.Text = strPrefix == null ? string.Empty : table.ConvertToDisplayString(strPrefix);
            strSuffix = string.IsNullOrEmpty(output.Suffix) ? null : table.HexStringToByteArray(output.Suffix);
            txt_suffix.Text = strSuffix == null ? string.Empty : table.ConvertToDisplayString(strSuffix);
            loaded = true;
        }

        /// <summary>Edits prefix or suffix bytes in SymbolWindow (at most 10 symbols); OK replaces them.</summary>
        private byte[] EditSymbols(string titleKey, byte[] current, TextBox display)
        {
            SymbolWindow window = new SymbolWindow((string)Application.Current.FindResource(titleKey));
            if (current != null)
            {
                window.EditData = current;
            }
            window.LimitLength = 10;
            if (window.ShowDialog() == true)
            {
                current = window.EditData;
                display.Text = table.ConvertToDisplayString(current);
            }
            return current;
        }

        private void btn_prefix_Click(object sender, RoutedEventArgs e)
        {
            strPrefix = EditSymbols("STR_Prefix", strPrefix, txt_prefix);
        }

        private void btn_suffix_Click(object sender, RoutedEventArgs e)
        {
            strSuffix = EditSymbols("STR_Suffix", strSuffix, txt_suffix);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            RfidDefinition definition = CYVATRAHelper.GetRfid();
            if (definition != null)
            {
                SetControlValue(definition.mOutput);
            }
        }
    }
}
