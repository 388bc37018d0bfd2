/*
 * Edits the notification settings of a reader definition: LED, vibrator, beeper, duplicate
 * warning, and a WAV sound path on both the PC and the device. On Loaded it takes the definition
 * from the shared Global instance and fills the controls through SetControlValue. SaveData later
 * writes the controls back into that same definition's mNotification object. ResetData and
 * SyncDeviceData refill the controls from a new TalvaVelNotification or from GetSyncReader, and
 * PreCheck marks an empty device path as an error while the warning box is checked.
 */
using Microsoft.Win32;

using MobileDeployment.Helper;
using MobileDeployment.Helper.File;

using System;
using System.Windows;
using System.Windows.Controls;

namespace MobileDeployment.Control
{
    /// <summary>
    /// Interaction logic for NotificationPage.xaml
    /// </summary>
    public partial class NotificationPage : UserControl
    {
        #region Members

        // CYVATRA Helper.
        private Global CYVATRAHelper = Global.getInstance();

        // Definition.
        private ReaderDefinition definition = null;

        #endregion

        #region Constructor

        public NotificationPage()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        public Boolean SaveData()
        {
            Boolean result = false;

            // definition is set only in the Loaded handler, so saving before the page has loaded,
            // or when GetReader returned null, returns false here.
            if (definition == null)
                return result;

            definition.mNotification.DuplicateWarning = chk_warning.IsChecked.Value;

            definition.mNotification.CYVATRAWavPath = txt_path_pc.Text;

            // An empty device path leaves WavPath unchanged. Otherwise the PC file name is looked
            // for in the device text. With PC "C:\snd\beep.wav" and device "\Storage", it is
            // absent, so WavPath becomes "\Storage\beep.wav". With device "\Storage\beep.wav" it
            // is found and the text is kept. An empty PC path yields file name "", which IndexOf
            // finds at 0, so the device text is kept.
            if (!String.IsNullOrEmpty(txt_path_device.Text))
            {
                String fileName = System.IO.Path.GetFileName(txt_path_pc.Text);
                Int32 startIndex = txt_path_device.Text.IndexOf(fileName);
                if (startIndex < 0)
                {
                    definition.mNotification.WavPath = System.IO.Path.Combine(txt_path_device.Text, fileName);
                }
                else
                {
                    definition.mNotification.WavPath = txt_path_device.Text;
                }
            }

            try
            {
                definition.mNotification.LEDEnable = chk_led.IsChecked.Value;

                // Index 0 of the vibrator list means off; any other index is stored directly as
                // the duration (index 3 gives VibratorDuration 3), and SetControlValue maps it
                // back the same way.
                if (cbo_vibrator.SelectedIndex == 0)
                {
                    definition.mNotification.VibratorEnable = false;
                    definition.mNotification.VibratorDuration = 0;
                }
                else
                {
                    definition.mNotification.VibratorEnable = true;
                    definition.mNotification.VibratorDuration = cbo_vibrator.SelectedIndex;
                }

                // The beeper index is stored unchanged, so it is -1 when nothing is selected.
                definition.mNotification.BeeperIndex = cbo_beeper.SelectedIndex;

                result = true;
            }
            catch (Exception e)
            {
                // LOG error messages.
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, e.Message);

                // Report error messages.
                MessageBox.Show(e.Message, (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);

                result = false;
            }

            return result;
        }

        public void ResetData()
        {
            Style textBoxStyle = null;

            textBoxStyle = Application.Current.FindResource("CYVATRATextBoxStyle") as Style;
            txt_path_device.Style = textBoxStyle;

            // Only the controls take the default values; the definition itself changes only on the
            // next SaveData.
            SetControlValue(new TalvaVelNotification());
        }
        public void SyncDeviceData()
        {
            // Invoke runs the refresh on the UI thread and blocks the caller until it finishes, so
            // this can be called from a worker thread.
            this.Dispatcher.Invoke((Action)(() =>
            {
                try
                {
                    SetControlValue(CYVATRAHelper.GetSyncReader().mNotification);
                    Logger.WriteToLogFile(CYVATRAHelper.LogFile, "NotificationPage update ok");
                }
                catch (Exception e)
                {
                    // LOG error messages.
                    Logger.WriteToLogFile(CYVATRAHelper.LogFile, e.Message);

                    // Report error messages.
                    MessageBox.Show(e.Message, (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }));

        }
        /// <summary>
        /// Restores the normal text box style, which clears any error style set by PreCheck, then
        /// fills each control with the inverse of the mapping SaveData uses.
        /// </summary>
        private void SetControlValue(TalvaVelNotification notify)
        {
            Style textBoxStyle = null;

            textBoxStyle = Application.Current.FindResource("CYVATRATextBoxStyle") as Style;
            txt_path_device.Style = textBoxStyle;

            chk_led.IsChecked = notify.LEDEnable;
            if (!notify.VibratorEnable)
                cbo_vibrator.SelectedIndex = 0;
            else
                cbo_vibrator.SelectedIndex = notify.VibratorDuration;
            cbo_beeper.SelectedIndex = notify.BeeperIndex;
            chk_warning.IsChecked = notify.DuplicateWarning;

            txt_path_pc.Text = notify.CYVATRAWavPath;
            txt_path_device.Text = notify.WavPath;
        }

        #endregion

        #region EventHandlerse

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // SaveData writes into the object stored here, so each Loaded event replaces the
                // definition being edited.
                definition = CYVATRAHelper.GetReader();

                if (definition != null)
                    SetControlValue(definition.mNotification);
            }
            catch (Exception ce)
            {
                // LOG error messages.
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, ce.Message);

                // Report error messages.
                MessageBox.Show(ce.Message, (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void btn_path_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.AddExtension = true;
            openFileDialog.CheckFileExists = true;
            openFileDialog.FileName = txt_path_pc.Text;
            openFileDialog.Filter = "WAV file|*.wav";

            Nullable<Boolean> dialogResult = openFileDialog.ShowDialog();
            // ShowDialog returns false or null when the dialog is cancelled, so only a confirmed
            // choice updates the paths.
            if (dialogResult.GetValueOrDefault() && dialogResult.HasValue)
            {
                txt_path_pc.Text = openFileDialog.FileName;
                // A newly chosen PC file clears the device path. If the warning box is checked,
                // PreCheck will then report the path as missing until the user enters it again.
                txt_path_device.Text = String.Empty;
            }
        }
        /// <summary>
        /// Returns READER_WAV_PATH_EMPTY and shows the error style only when the device path is
        /// empty and the warning box is checked. In every other case it returns NONE.
        /// </summary>
        public CYVATRAErr PreCheck()
        {
            if (String.IsNullOrEmpty(txt_path_device.Text))
            {
                Style textBoxStyle = null;

                if (chk_warning.IsChecked.GetValueOrDefault() && chk_warning.IsChecked.HasValue)
                {
                    textBoxStyle = Application.Current.FindResource("CYVATRATextBoxErrorStyle") as Style;
                    txt_path_device.Style = textBoxStyle;

                    return CYVATRAErr.READER_WAV_PATH_EMPTY;
                }
            }
            return CYVATRAErr.NONE;
        }

        private void txt_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textBox = sender as TextBox;

            if (textBox != null)
            {
                // Typing any text restores the normal style. Emptying the box does not bring the
                // error style back; only PreCheck sets it.
                if (textBox.Text.Length > 0)
                {
                    Style textBoxStyle = null;

                    textBoxStyle = Application.Current.FindResource("CYVATRATextBoxStyle") as Style;
                    textBox.Style = textBoxStyle;
                }
            }
        }
        #endregion
    }
}
