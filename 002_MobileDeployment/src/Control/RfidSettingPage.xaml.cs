/*
 * Lets the user edit the RFID login key and key type, held in the RfidDefinition that Global
 * returns when the control loads. A host calls PreCheck before SaveData. SaveData copies the text
 * box and combo values into that object's mSetting, while ResetData and SyncDeviceData only
 * repaint the controls. A failed check gives the key box an error style, and a repaint or a
 * non-empty edit restores the normal style.
 */
using MobileDeployment.Helper.File;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MobileDeployment.Control
{
    /// <summary>
    /// Interaction logic for RfidSettingPage.xaml
    /// </summary>
    public partial class RfidSettingPage : UserControl
    {
        /// <summary>
        /// Set in UserControl_Loaded from Global.GetRfid and written by SaveData; stays null if
        /// that call returns null.
        /// </summary>
        private RfidDefinition RfidData;
        private Global CYVATRAHelper = Global.getInstance();

        /// <summary>
        /// Constructor
        /// </summary>
        public RfidSettingPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 1. Check control value.
        /// </summary>
        public CYVATRAErr PreCheck()
        {
            /// Check Login Key.Must input.
            /// Check Login Key.Must the length is at least 12 characters.
            if (string.IsNullOrEmpty(txt_key.Text))
            {
                Style style = Application.Current.FindResource("CYVATRATextBoxErrorStyle") as Style;
                txt_key.Style = style;
                
                // Emptiness is tested first, so an empty box reports RFID_KEY_EMPTY rather than
                // RFID_KEY_LENGTH.
                return CYVATRAErr.RFID_KEY_EMPTY;
            }

            // Counts characters: an 11-character key such as 0123456789A returns RFID_KEY_LENGTH,
            // while 12 or more passes; no upper bound is enforced here.
            if (txt_key.Text.Length < 12)
            {
                Style style = Application.Current.FindResource("CYVATRATextBoxErrorStyle") as Style;
                txt_key.Style = style;

                return CYVATRAErr.RFID_KEY_LENGTH;
            }

            return CYVATRAErr.NONE;
        }

        /// <summary>
        /// 1. Save user control value to file.
        /// </summary>
        public bool SaveData()
        {
            try
            {
                // If RfidData is null this access throws, and the catch below logs the message,
                // shows it and returns false.
                RfidData.mSetting.LoginKey = txt_key.Text;
                // Index 0 maps to KeyType 0 and every other index, including -1 when nothing is
                // selected, maps to 1.
                if (cbo_key.SelectedIndex == 0)
                {
                    RfidData.mSetting.KeyType = 0;
                }
                else
                {
                    RfidData.mSetting.KeyType = 1;
                }

                return true;
            }
            catch (Exception ex)
            {
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, ex.Message);

                MessageBox.Show(ex.Message, (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);

                return false;
            }
        }

        /// <summary>
        /// Reset the control value
        /// </summary>
        public void ResetData()
        {
            // Repaints the controls from a freshly constructed RfidSetting; RfidData keeps its
            // values until SaveData runs.
            SetControlValue(new RfidSetting());
        }

        /// <summary>
        /// Get the value from RFIDs
        /// </summary>
        public void SyncDeviceData()
        {
            // Invoke runs the update on the UI thread and blocks the caller until it finishes, so
            // this can be called from a worker thread.
            Dispatcher.Invoke(new Action(() =>
            {
                // RfidData is not replaced, so a later SaveData stores these values into the
                // object from GetRfid.
                SetControlValue(CYVATRAHelper.GetSyncRfid().mSetting);

                Logger.WriteToLogFile(CYVATRAHelper.LogFile, "RfidSettingPage update ok");
            }));
        }

        /// <summary>
        /// Set the control value base on CYVATRA
        /// </summary>
        private void SetControlValue(RfidSetting setting)
        {
            Style style = Application.Current.FindResource("CYVATRATextBoxStyle") as Style;
            txt_key.Style = style;

            // KeyType is used directly as the combo index, the inverse of the mapping in SaveData.
            cbo_key.SelectedIndex = setting.KeyType;
            txt_key.Text = setting.LoginKey;
        }

        /// <summary>
        /// Keyboard restrict : HEX data can only be entered.
        /// </summary>
        private void txt_key_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Back, the digit row, number pad digits and A to F get through; every other key
            // is marked handled so the box ignores it.
            switch (e.Key)
            {
                case Key.Back:
                case Key.D0:
                case Key.D1:
                case Key.D2:
                case Key.D3:
                case Key.D4:
                case Key.D5:
                case Key.D6:
                case Key.D7:
                case Key.D8:
                case Key.D9:
                case Key.A:
                case Key.B:
                case Key.C:
                case Key.D:
                case Key.E:
                case Key.F:
                case Key.NumPad0:
                case Key.NumPad1:
                case Key.NumPad2:
                case Key.NumPad3:
                case Key.NumPad4:
                case Key.NumPad5:
                case Key.NumPad6:
                case Key.NumPad7:
                case Key.NumPad8:
                case Key.NumPad9:
                    e.Handled = false;
                    break;

                default:
                    e.Handled = true;
                    break;
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            //get CYVATRA from global space
            RfidData = CYVATRAHelper.GetRfid();
            //set control value
            if (RfidData != null)
            {
                SetControlValue(RfidData.mSetting);
            }
        }

        private void txt_key_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox _sender = (TextBox)sender;
            // Any non-empty text restores the normal style, even if it is still shorter than the
            // 12 characters PreCheck requires.
            if (_sender != null && 0 < _sender.Text.Length)
            {
                Style style = Application.Current.FindResource("CYVATRATextBoxStyle") as Style;
                _sender.Style = style;
            }
        }
    }
}
