/*
 * Edits a barcode reader's decoding preferences kept in the shared Global instance. On load it
 * takes the reader definition from Global and fills the controls. SaveData writes control state
 * back into that definition's mPreference, ResetData shows a freshly constructed ReaderPreference,
 * and SyncDeviceData shows the synced reader's preferences on the UI thread. Combo box positions
 * translate to device values: scan mode 0/1/2 to 0/7/9, gap 0/1 to 6/10, redundancy index plus
 * one, and timeout (index+1)*10. Errors are logged and shown in a message box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MobileDeployment.Helper.File;

namespace MobileDeployment.Control
{
    /// <summary>
    /// Interaction logic for Preference2D.xaml
    /// </summary>
    public partial class Preference2D : UserControl
    {
        private Global CYVATRAHelper = Global.getInstance();
        private Description description;
        /// <summary>
        /// Set only in UserControl_Loaded; if it is still null, SaveData throws, then logs, shows
        /// the error and returns false.
        /// </summary>
        private ReaderDefinition definition;

        public Preference2D()
        {
            InitializeComponent();
        }

        public bool SaveData()
        {
            // The (bool) casts on nullable IsChecked throw if a box is indeterminate; that lands
            // in the catch below.
            try
            {
                // Basic parameters              
                definition.mPreference.PicklistMode = (bool)chk_picklist.IsChecked;
                definition.mPreference.DisplayMode = (bool)chk_display.IsChecked;
                definition.mPreference.DecodingAimingPattern = (bool)chk_aimingpattern.IsChecked;

                // Any other index, such as -1 for no selection, leaves ScanMode as it was.
                switch (cbo_mode.SelectedIndex)
                { 
                    case 0: definition.mPreference.ScanMode = 0; break;
                    case 1: definition.mPreference.ScanMode = 7; break;
                    case 2: definition.mPreference.ScanMode = 9; break;
                }

                // Every index other than 0 gives 10, including no selection.
                if (cbo_gap.SelectedIndex == 0)
                    definition.mPreference.InterCharGap = 6;
                else
                    definition.mPreference.InterCharGap = 10;
                
                definition.mPreference.Security = cbo_security.SelectedIndex;
                definition.mPreference.Redundancy = cbo_redundancy.SelectedIndex + 1;
                // Index 2 stores (2+1)*10 = 30; SetControlValue reverses this with 30/10-1 = 2.
                definition.mPreference.DecodeTimeout = (cbo_timeout.SelectedIndex + 1) * 10;

                // Convert.ToInt32 rounds the slider's double to the nearest whole number, and a
                // level of 0 doubles as turning illumination off.
                definition.mPreference.IIlluminationPowerLevel = Convert.ToInt32(slider_power.Value);
                if (definition.mPreference.IIlluminationPowerLevel == 0)
                    definition.mPreference.DecodingIllumination = false;
                else
                    definition.mPreference.DecodingIllumination = true;

                return true;
            }
            catch (Exception ex)
            {
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, ex.Message);
                MessageBox.Show(ex.Message, (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
        }

        public void ResetData()
        {
            SetControlValue(new ReaderPreference());
        }

        /// <summary>
        /// Dispatcher.Invoke runs the block on the UI thread and blocks the caller until it
        /// finishes, so this may be called from a worker thread.
        /// </summary>
        public void SyncDeviceData()
        {
            // 本控制項與設備端資料同步.
            this.Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    SetControlValue(CYVATRAHelper.GetSyncReader().mPreference);
                    Logger.WriteToLogFile(CYVATRAHelper.LogFile, "Preference2D update ok");
                }
                catch (Exception ex)
                {
                    Logger.WriteToLogFile(CYVATRAHelper.LogFile, ex.Message);
                    MessageBox.Show(ex.Message, (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }));
        }

        private void SetControlValue(ReaderPreference preference)
        {
            // Integer division: a stored 25 gives 25/10-1 = 1, so the box shows the 20 entry, and
            // saving writes 20.
            cbo_timeout.SelectedIndex = preference.DecodeTimeout / 10 - 1;
            cbo_redundancy.SelectedIndex = preference.Redundancy - 1;
            cbo_security.SelectedIndex = preference.Security;

            switch (preference.ScanMode)
            {
                case 0: cbo_mode.SelectedIndex = 0; break;
                // Both 4 and 7 land on index 1, and SaveData writes 7 back, so a stored 4 becomes
                // 7 after a save.
                case 4: case 7: cbo_mode.SelectedIndex = 1; break;
                case 9: cbo_mode.SelectedIndex = 2; break;
                // Unknown modes show index 0, which SaveData saves as mode 0.
                default: cbo_mode.SelectedIndex = 0; break;
            }

            // Other gap values leave the previous selection in place.
            switch (preference.InterCharGap)
            {
                case 6: cbo_gap.SelectedIndex = 0; break;
                case 10: cbo_gap.SelectedIndex = 1; break;
            }

            chk_aimingpattern.IsChecked = preference.DecodingAimingPattern;
            chk_picklist.IsChecked = preference.PicklistMode;
            chk_display.IsChecked = preference.DisplayMode;

            // With illumination off, the slider shows 0 whatever the stored power level is; a
            // negative level also shows 0.
            if ( !preference.DecodingIllumination )
            {
                slider_power.Value = 0;
                // The label is set directly because ValueChanged fires only when the slider value
                // actually changes.
                lbl_value.Content = "0";
            } else {
                if(preference.IIlluminationPowerLevel >= 0)                  
                {
                    slider_power.Value = preference.IIlluminationPowerLevel;
                    lbl_value.Content = Convert.ToString(preference.IIlluminationPowerLevel);
                }
                else
                {
                    slider_power.Value = 0;
                    lbl_value.Content = "0";
                }
            }
        }

        /// <summary>
        /// Checking pick list also forces aiming pattern on; unchecking pick list changes nothing
        /// here.
        /// </summary>
        private void chk_picklist_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox cb_picklist = sender as CheckBox;
            if (cb_picklist.IsChecked == true && chk_aimingpattern.IsChecked == false)
            {
                chk_aimingpattern.IsChecked = true;
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                description = CYVATRAHelper.GetDescribe(); 
                definition  = CYVATRAHelper.GetReader();
                // With no reader definition the controls keep their XAML defaults.
                if (definition != null)
                    SetControlValue(definition.mPreference);
            }
            catch (Exception ex)
            {
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, ex.Message);
                MessageBox.Show(ex.Message, (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void slider_power_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Slider slider_Temp = (Slider)sender; //弄一個slider來抓出摸到的slider
            if (slider_Temp != null)
            {
                // The label tracks the slider rounded to a whole number, the same rounding
                // SaveData uses.
                int value = Convert.ToInt32(slider_Temp.Value);
                lbl_value.Content = Convert.ToString(value);
            }
        }
    }
}
