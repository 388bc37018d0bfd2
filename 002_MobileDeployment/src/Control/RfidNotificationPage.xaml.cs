/*
 * Binds the notification part of an RFID configuration to an LED checkbox and to vibrator and
 * beeper combo boxes. When the control loads, it takes the configuration object from the shared
 * Global instance and fills the controls. SaveData later writes the controls back into that same
 * object, so Loaded has to run first. ResetData and SyncDeviceData only change what the controls
 * show, until SaveData is called. Errors are written to the global log file and shown in a message
 * box.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace MobileDeployment.Control
{
    public partial class RfidNotificationPage : UserControl
    {
        private Global CYVATRAHelper = Global.getInstance();
        /// <summary>
        /// Held by reference from GetRfid, and SaveData writes into it. It is null until Loaded has
        /// run, and stays null if GetRfid returned null.
        /// </summary>
        private RfidDefinition RfidData;

        public RfidNotificationPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the controls into RfidData and returns true. On any exception, including a null
        /// RfidData, it logs the error, shows the message and returns false.
        /// </summary>
        public bool SaveData()
        {
            bool bRet = false;
            try
            {
                RfidData.mNotification.LEDEnable = chk_led.IsChecked.Value;
                // Combo index 0 means the vibrator is off. Any other index is stored directly as
                // the duration, e.g. index 3 gives VibratorEnable true with duration 3.
                // SetControlValue applies the same mapping in reverse.
                if (cbo_vibrator.SelectedIndex == 0)
                {
                    RfidData.mNotification.VibratorEnable = false;
                    RfidData.mNotification.VibratorDuration = 0;
                }
                else
                {
                    RfidData.mNotification.VibratorEnable = true;
                    RfidData.mNotification.VibratorDuration = cbo_vibrator.SelectedIndex;
                }
                RfidData.mNotification.BeeperIndex = cbo_beeper.SelectedIndex;
                bRet = true;
            }
            catch (Exception ex)
            {
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, ex.Message);
                MessageBox.Show(ex.Message, System.Windows.Application.Current.FindResource("STR_AppName") as string, MessageBoxButton.OK, MessageBoxImage.Error);
                bRet = false;
            }
            return bRet;
        }

        public void ResetData()
        {
            // Shows the values of a freshly constructed notification object; RfidData itself is
            // untouched.
            SetControlValue(new TalvaVelNotification());
        }

        public void SyncDeviceData()
        {
            // Invoke runs the update on the control's UI thread, so callers on other threads can
            // use this method. The call blocks until the update finishes.
            this.Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    SetControlValue(CYVATRAHelper.GetSyncRfid().mNotification);
                    Logger.WriteToLogFile(CYVATRAHelper.LogFile, "RfidNotificationPage update ok");
                }
                catch (Exception ex)
                {
                    Logger.WriteToLogFile(CYVATRAHelper.LogFile, ex.Message);
                    MessageBox.Show(ex.Message, System.Windows.Application.Current.FindResource("STR_AppName") as string, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }));
        }

        private void SetControlValue(TalvaVelNotification notify)
        {
            chk_led.IsChecked = notify.LEDEnable;            
            if (notify.VibratorEnable == false)
            {
                cbo_vibrator.SelectedIndex = 0;                
            }
            else
            {
                cbo_vibrator.SelectedIndex = notify.VibratorDuration;
            }
            cbo_beeper.SelectedIndex = notify.BeeperIndex;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                RfidData = CYVATRAHelper.GetRfid();
                if (null != RfidData)
                {
                    SetControlValue(RfidData.mNotification);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, ex.Message);
                MessageBox.Show(ex.Message, System.Windows.Application.Current.FindResource("STR_AppName") as string, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
