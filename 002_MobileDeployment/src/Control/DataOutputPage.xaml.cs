/*
 * Edits the output settings of a reader definition. When the page loads, it fetches the definition
 * from the shared Global instance and copies its ReaderOutput fields into combo boxes, check
 * boxes, a slider and two text boxes. SaveData copies those control values back into the same
 * definition. The prefix and suffix are held as byte arrays in fields, edited through SymbolWindow
 * dialogs, shown through SymbolTable and stored in the definition as hex strings. SaveData writes
 * into the definition fetched at load, so UserControl_Loaded must run first. ResetData and
 * SyncDeviceData refresh only the controls.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MobileDeployment;
using ReaderConfig;

namespace MobileDeployment.Control
{
    /// <summary>
    /// Interaction logic for DataOutputPage.xaml
    /// </summary>
    public partial class DataOutputPage : UserControl
    {
        /// <summary>
        /// Shared application helper that supplies the reader, the synchronised reader and the log
        /// file path.
        /// </summary>
        private Global CYVATRAHelper = Global.getInstance();
        private SymbolTable table = SymbolTable.getInstance();
        /// <summary>
        /// Prefix bytes being edited. Null means no prefix, and SaveData stores it as an empty
        /// string.
        /// </summary>
        private byte[] strPrefix;
        private byte[] strSuffix;
        /// <summary>
        /// Set in UserControl_Loaded and written by SaveData. It stays null if GetReader returned
        /// null.
        /// </summary>
        private ReaderDefinition definition;

        public DataOutputPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the control values into definition.mOutput and returns true. Any exception is
        /// logged, shown in a message box and returned as false.
        /// </summary>
        public bool SaveData()
        {
            try
            {
                if (strPrefix == null)
                {
                    definition.mOutput.Prefix = string.Empty;
                }
                else
                {
                    definition.mOutput.Prefix = table.ByteArrayToHexString(strPrefix);
                }
                if (strSuffix == null)
                {
                    definition.mOutput.Suffix = string.Empty;
                }
                else
                {
                    definition.mOutput.Suffix = table.ByteArrayToHexString(strSuffix);
                }
                // SetControlValue reads these same indexes back, so the stored values are
                // positions in these lists.
                definition.mOutput.Keyboard = cbo_key.SelectedIndex;
                definition.mOutput.AutoEnter = cbo_enter.SelectedIndex;
                definition.mOutput.AutoEnterChar = cbo_char.SelectedIndex;
                definition.mOutput.CodeType = (bool)chk_type.IsChecked;
                definition.mOutput.CodeLength = (bool)chk_length.IsChecked;
                // Convert.ToInt32 rounds half to even, so a slider value of 2.5 is stored as 2 and
                // 3.5 as 4.
                definition.mOutput.InterCharacterDelay = Convert.ToInt32(slider_delay.Value);
                // Index 0 stores 0 for no delimiter. Any index outside 0 to 3 leaves Delim
                // unchanged.
                switch (cbo_delimiter.SelectedIndex)
                {
                    case 0:
                        definition.mOutput.Delim = 0;
                        break;
                    case 1:
                        definition.mOutput.Delim = (byte)',';
                        break;
                    case 2:
                        definition.mOutput.Delim = (byte)';';
                        break;
                    case 3:
                        definition.mOutput.Delim = (byte)'.';
                        break;
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, ex.Message);
                MessageBox.Show(ex.Message, (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
        }

        /// <summary>
        /// Refills the controls from a new ReaderOutput. The definition is untouched until SaveData
        /// runs.
        /// </summary>
        public void ResetData()
        {
            this.SetControlValue(new ReaderOutput());
        }

        public void SyncDeviceData()
        {
            // Invoke runs the update on the UI thread and blocks the caller until it finishes, so
            // this can be called from a worker thread. It refreshes only the controls, not the
            // definition that SaveData writes to.
            Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    ReaderDefinition syncReader = this.CYVATRAHelper.GetSyncReader();
                    if (syncReader != null)
                    {
                        this.SetControlValue(syncReader.mOutput);
                        Logger.WriteToLogFile(this.CYVATRAHelper.LogFile, "DataOutputPage update ok");
                    }
                }
                catch (Exception ex)
                {
                    Logger.WriteToLogFile(this.CYVATRAHelper.LogFile, ex.Message);
                    MessageBox.Show(ex.Message, (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }), new object[0]);
        }

        /// <summary>
        /// Shared by load, reset and sync to push a ReaderOutput into the controls and the prefix
        /// and suffix fields.
        /// </summary>
        private void SetControlValue(ReaderOutput output)
        {
            // When this changes the index, cbo_key_SelectionChanged fires and sets whether the
            // delay slider is enabled.
            cbo_key.SelectedIndex = output.Keyboard;
            cbo_enter.SelectedIndex = output.AutoEnter;
            cbo_char.SelectedIndex = output.AutoEnterChar;
            chk_type.IsChecked = (bool?)output.CodeType;
            chk_length.IsChecked = (bool?)output.CodeLength;
            slider_delay.Value = output.InterCharacterDelay;
            // An empty hex string maps back to a null byte array, which matches how SaveData
            // writes a null prefix.
            if (string.IsNullOrEmpty(output.Prefix))
            {
                strPrefix = null;
                txt_prefix.Text = string.Empty;
            }
            else
            {
                strPrefix = table.HexStringToByteArray(output.Prefix);
                txt_prefix.Text = table.ConvertToDisplayString(strPrefix);
            }
            if (string.IsNullOrEmpty(output.Suffix))
            {
                strSuffix = null;
                txt_suffix.Text = string.Empty;
            }
            else
            {
                strSuffix = table.HexStringToByteArray(output.Suffix);
                txt_suffix.Text = table.ConvertToDisplayString(strSuffix);
            }
            // Reverses the SaveData mapping. 44, 59 and 46 are the byte codes of ',', ';' and '.',
            // while 0 and every other value, 45 included, select index 0.
            switch (output.Delim)
            {
                case 0:
                    cbo_delimiter.SelectedIndex = 0;
                    return;
                case 44:
                    cbo_delimiter.SelectedIndex = 1;
                    return;
                case 45:
                    cbo_delimiter.SelectedIndex = 0;
                    return;
                case 46:
                    cbo_delimiter.SelectedIndex = 3;
                    return;
                default:
                    if (output.Delim != 59)
                    {
                        cbo_delimiter.SelectedIndex = 0;
                        return;
                    }
                    cbo_delimiter.SelectedIndex = 2;
                    break;
            }
        }

        private void btn_prefix_Click(object sender, RoutedEventArgs e)
        {
            // The dialog starts from the current bytes if there are any and accepts at most 10.
            // Cancelling keeps the previous prefix and text.
            SymbolWindow symbolWindow = new SymbolWindow((string)Application.Current.FindResource("STR_Prefix"));
            if (strPrefix != null)
            {
                symbolWindow.EditData = strPrefix;
            }
            symbolWindow.LimitLength = 10;
            bool? showDialog = symbolWindow.ShowDialog();
            if (showDialog.HasValue && showDialog.Value)
            {
                strPrefix = symbolWindow.EditData;
                txt_prefix.Text = this.table.ConvertToDisplayString(strPrefix);
            }
        }

        private void btn_suffix_Click(object sender, RoutedEventArgs e)
        {
            // Follows the same flow as the prefix button, applied to the suffix bytes.
            SymbolWindow symbolWindow = new SymbolWindow((string)Application.Current.FindResource("STR_Suffix"));
            if (strSuffix != null)
            {
                symbolWindow.EditData = strSuffix;
            }
            symbolWindow.LimitLength = 10;
            bool? showDialog = symbolWindow.ShowDialog();
            if (showDialog.HasValue && showDialog.Value)
            {
                strSuffix = symbolWindow.EditData;
                txt_suffix.Text = this.table.ConvertToDisplayString(strSuffix);
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // A null result leaves the controls on their XAML defaults.
                definition = CYVATRAHelper.GetReader();
                if (definition != null)
                {
                    this.SetControlValue(definition.mOutput);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, ex.Message);
                MessageBox.Show(ex.Message, (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        private void slider_delay_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Slider slider = (Slider)sender;
            if (slider != null)
            {
                // Uses the same rounding as SaveData, so the label shows the value that will be
                // stored.
                int num = Convert.ToInt32(slider.Value);
                lbl_value.Content = (object)Convert.ToString(num);
            }
        }

        private void cbo_key_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            if (comboBox != null)
            {
                int selectedIndex = comboBox.SelectedIndex;
                // Only keyboard option index 3 makes the inter-character delay editable. Every
                // other index, including -1 for no selection, disables the slider.
                if (selectedIndex == 3)
                {
                    slider_delay.IsEnabled = true;
                    return;
                }
                slider_delay.IsEnabled = false;
            }
        }
    }
}
