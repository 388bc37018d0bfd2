/*
 * Shows two OEM button options as the check boxes chk_blue and chk_orange, and moves them to and
 * from the ButtonOEMCodeInfo entries of a ButtonSetting. The check boxes are filled from one of
 * three sources: the stored setting on load, the hub's default codes on ResetData, or the
 * device-synced setting on SyncDeviceData. All three use SetControlValue. SaveData goes the other
 * way: it writes the box states into the entries that GetButtonSetting returns.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using ButtonAssignment.ButtonControl;
using ButtonAssignment.Setting;

namespace MobileDeployment.Control
{
    /// <summary>
    /// ButtonOEMPage.xaml 的互動邏輯
    /// </summary>
    public partial class ButtonOEMPage : UserControl
    {
        /// <summary>
        /// Every read on this page goes through this shared instance, as does the log file path.
        /// That covers the settings, the device description and the default codes.
        /// </summary>
        private Global CYVATRAHelper    =   Global.getInstance();
        /// <summary>
        /// Holds the setting read at load. SaveData fetches its own copy and does not use this
        /// field.
        /// </summary>
        private ButtonSetting ButtonData;
        public ButtonOEMPage()
        {
            this.InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {            
                ButtonData = CYVATRAHelper.GetButtonSetting();

                // A null setting leaves the check boxes unchanged.
                if (ButtonData != null)
                {
                    SetControlValue(ButtonData.ButtonOEMCodes);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, ex.Message);
                MessageBox.Show(ex.Message, (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Maps each entry by Key: 1 drives chk_blue, 2 drives chk_orange, and any other key is
        /// ignored. Mode 0 clears a box; any other Mode, for example 2, checks it. If a key
        /// repeats, the last entry wins. Every element must be a ButtonOEMCodeInfo, or the foreach
        /// cast throws.
        /// </summary>
        private void SetControlValue(ArrayList ButtonOEMCodes)
        {
            Description describe;

            foreach (ButtonOEMCodeInfo oemcode in ButtonOEMCodes)
            {
                switch (oemcode.Key)
                {
                    case 1:

                        if (oemcode.Mode == 0)
                            this.chk_blue.IsChecked = false;
                        else
                            this.chk_blue.IsChecked = true;

                        break;

                    case 2:
                        describe  = CYVATRAHelper.GetDescribe();

                        //EDA52-I 沒有橘色按鍵,將按鍵顏色藍色重新定義
                        if (describe.KeypadType == 5)
                        {
                            // Keypad type 5 collapses the second grid row instead of setting the
                            // orange box, so that box keeps whatever state it had.
                            this.grid_key.RowDefinitions[1].Height = new GridLength(0);
                        }
                        else
                        {
                            if (oemcode.Mode == 0)
                                this.chk_orange.IsChecked = false;
                            else
                                this.chk_orange.IsChecked = true;
                        }
                        break;

                    default:
                        break;
                }
            }
        }

        public void ResetData()
        {
            IButtonAssignamentHub btnAssHub = CYVATRAHelper.GetButtonInstance();
            // Copies the defaults into an ArrayList so SetControlValue can take them. There is no
            // try here, so any error reaches the caller.
            ArrayList ButtonOEMCodes        = new ArrayList(btnAssHub.LoadDefaultButtonOEMCodes());

            SetControlValue(ButtonOEMCodes);
        }

        public void SyncDeviceData()
        {
            // Invoke runs the update synchronously on the UI thread, so this can be called from
            // another thread. The caller waits until the boxes are set.
            this.Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        ButtonSetting buttondata = CYVATRAHelper.GetSyncButtonSetting();

                        if (buttondata != null)
                        {
                            SetControlValue(buttondata.ButtonOEMCodes);
                            Logger.WriteToLogFile(CYVATRAHelper.LogFile, "ButtonOEMPage update ok");
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteToLogFile(CYVATRAHelper.LogFile, ex.Message);
                        MessageBox.Show(ex.Message, (String)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }) );
        }

        /// <summary>
        /// Writes each box state back as Mode 0 or 1 into the ButtonOEMCodeInfo objects returned by
        /// GetButtonSetting, then returns true. A null setting throws inside the try, which logs,
        /// shows the message and returns false.
        /// </summary>
        public bool SaveData()
        {
            ButtonSetting ButtonData;

            try
            {
                ButtonData = CYVATRAHelper.GetButtonSetting();

                foreach (ButtonOEMCodeInfo OEMCodeData in ButtonData.ButtonOEMCodes)
                {
                    switch (OEMCodeData.Key)
                    {
                        case 1:

                            // IsChecked is a nullable bool, so only false gives 0; true and null
                            // both give 1.
                            if (this.chk_blue.IsChecked == false)
                                OEMCodeData.Mode = 0;
                            else
                                OEMCodeData.Mode = 1;
                            break;

                        case 2:

                            if (this.chk_orange.IsChecked == false)
                                OEMCodeData.Mode = 0;
                            else
                                OEMCodeData.Mode = 1;
                            break;

                        default:
                            break;
                    }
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
    }
}
