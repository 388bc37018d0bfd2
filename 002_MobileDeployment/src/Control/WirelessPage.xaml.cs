/*
 * Shows WiFi, Bluetooth and cellular toggles plus a btn_all master toggle, and copies their states
 * into a Wireless object. UserControl_Loaded takes that object from the shared Global instance and
 * fills the controls. SaveData later writes the toggles back into the same object, and
 * SyncDeviceData refreshes only the controls from GetSyncWireless. The event handlers keep btn_all
 * in step with the single toggles, and on DeviceModel.TalvaVel_9700 cellular is left out of those
 * rules and its area is hidden.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using MobileDeployment.Control;
using MobileDeployment.Helper;
using MobileDeployment.Helper.File;

namespace MobileDeployment.Control
{
    /// <summary>
    /// WirelessPage.xaml 的互動邏輯
    /// </summary>
    public partial class WirelessPage : UserControl
    {
        /// <summary>
        /// Set in UserControl_Loaded and written by SaveData; if load left it null, SaveData lands
        /// in its catch block and returns false.
        /// </summary>
        private Wireless WirelessData;
        /// <summary>
        /// Shared Global instance that supplies the log file path, the model ID and the Wireless
        /// data.
        /// </summary>
        private Global CYVATRAHelper = Global.getInstance();

        public WirelessPage()
        {
            InitializeComponent();
        }

        public Boolean SaveData()
        {
            try
            {
                // IsChecked.Value throws when a toggle is in the null state; that, like any other
                // exception here, is logged, shown in a message box and turned into a false
                // result.
                WirelessData.WiFi = btn_wifi.IsChecked.Value;
                WirelessData.Bluetooth = btn_bt.IsChecked.Value;
                WirelessData.Cellular = btn_cellular.IsChecked.Value;
                return true;
            }
            catch(Exception ex)
            {
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, ex.Message);
                MessageBox.Show(ex.Message, (string)Application.Current.FindResource("STR_AppName"),
                                    MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
        }

        public void ResetData()
        {
            // Clears only the controls; WirelessData keeps its values until SaveData runs.
            btn_all.IsChecked = btn_wifi.IsChecked = btn_bt.IsChecked = btn_cellular.IsChecked = false;
        }

        public void SyncDeviceData()
        {
            // Invoke runs the body on the UI thread and blocks the caller until it finishes, so
            // this can be called from a worker thread; errors are caught inside and never reach
            // the caller.
            this.Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    Wireless wl = CYVATRAHelper.GetSyncWireless();
                    // A null result leaves the controls untouched. WirelessData is not replaced
                    // here, so a later SaveData writes into the object loaded at start.
                    if (wl != null)
                    {
                        SetControlValue(wl);
                        Logger.WriteToLogFile(CYVATRAHelper.LogFile, "WiFiPage update ok");

                    }
                }
                catch (Exception ex)
                {
                    Logger.WriteToLogFile(CYVATRAHelper.LogFile, ex.Message);
                    MessageBox.Show(ex.Message, (string)Application.Current.FindResource("STR_AppName"),
                                    MessageBoxButton.OK, MessageBoxImage.Error);
                }

            }));
        }

        #region "Control Event"
        private void btn_allon_Checked(object sender, RoutedEventArgs e)
        {
            // The model is asked for on every event rather than cached.
            if (CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_9700)
            {
                // Cellular is not touched on this model, whose cellular area is hidden in
                // SetControlValue.
                btn_wifi.IsChecked = btn_bt.IsChecked = true;
            }
            else
            {
                btn_wifi.IsChecked = btn_bt.IsChecked = btn_cellular.IsChecked = true;
            }
        }

        private void btn_alloff_Checked(object sender, RoutedEventArgs e)
        {
            if (CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_9700)
            {
                btn_wifi.IsChecked = btn_bt.IsChecked = false;
            }
            else
            {
                btn_wifi.IsChecked = btn_bt.IsChecked = btn_cellular.IsChecked = false;
            }
        }

        private void btn_single_Checked(object sender, RoutedEventArgs e)
        {
            if (CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_9700)
            {
                // Only when every toggle counted for the model is on does btn_all get checked; on
                // this model that means WiFi and Bluetooth.
                if (btn_wifi.IsChecked == true && btn_bt.IsChecked == true)
                {
                    btn_all.IsChecked = true;
                }
            }
            else
            {
                if (btn_wifi.IsChecked == true && btn_bt.IsChecked == true && btn_cellular.IsChecked == true)
                {
                    btn_all.IsChecked = true;
                }
            }
        }

        private void btn_single_Unchecked(object sender, RoutedEventArgs e)
        {
            if (CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_9700)
            {
                // Mirror of the checked rule: btn_all clears only once all counted toggles are
                // off.
                if (btn_wifi.IsChecked == false && btn_bt.IsChecked == false)
                {
                    btn_all.IsChecked = false;
                }
            }
            else
            {
                if (btn_wifi.IsChecked == false && btn_bt.IsChecked == false && btn_cellular.IsChecked == false)
                {
                    btn_all.IsChecked = false;
                }
            }
        }
        #endregion

        #region "Common Function"

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                WirelessData = CYVATRAHelper.GetWireless();
                if (WirelessData != null)
                {
                    SetControlValue(WirelessData);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, ex.Message);
                MessageBox.Show(ex.Message, (string)Application.Current.FindResource("STR_AppName"),
                                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void SetControlValue(Wireless current)
        {
            if (CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_9700)
            {
                // btn_all is set first and the singles after, so the singles end at the device's
                // values even if handlers on btn_all changed them.
                if (current.WiFi && current.Bluetooth)
                {
                    btn_all.IsChecked = true;
                }
                else
                {
                    btn_all.IsChecked = false;
                }
                btn_wifi.IsChecked = current.WiFi;
                btn_bt.IsChecked = current.Bluetooth;
                area3.Visibility = Visibility.Hidden;
            }
            else
            {
                if (current.WiFi && current.Bluetooth && current.Cellular)
                {
                    btn_all.IsChecked = true;
                }
                else
                {
                    btn_all.IsChecked = false;
                }
                btn_wifi.IsChecked = current.WiFi;
                btn_bt.IsChecked = current.Bluetooth;
                btn_cellular.IsChecked = current.Cellular;
            }          
        }

        private void btn_wifi_Unchecked(object sender, RoutedEventArgs e)
        {
            if (btn_all.IsChecked == true)
            {
                if (CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_9700)
                {
                    // The other states are saved before btn_all is cleared and written back after,
                    // so a handler that clears every toggle when btn_all changes, as
                    // btn_alloff_Checked does, leaves only WiFi off. Example: all on, WiFi
                    // unchecked gives btn_all off with Bluetooth still on.
                    bool btBtnStatus = btn_bt.IsChecked.Value;

                    btn_all.IsChecked = false;
                    btn_bt.IsChecked = btBtnStatus;
                }
                else
                {
                    bool btBtnStatus = btn_bt.IsChecked.Value;
                    bool cellBtnStatus = btn_cellular.IsChecked.Value;

                    btn_all.IsChecked = false;
                    btn_bt.IsChecked = btBtnStatus;
                    btn_cellular.IsChecked = cellBtnStatus;
                }

            }
        }

        private void btn_bt_Unchecked(object sender, RoutedEventArgs e)
        {
            if (btn_all.IsChecked == true)
            {
                if (CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_9700)
                {
                    bool wifiBtnStatus = btn_wifi.IsChecked.Value;

                    btn_all.IsChecked = false;
                    btn_wifi.IsChecked = wifiBtnStatus;
                }
                else
                {
                    bool wifiBtnStatus = btn_wifi.IsChecked.Value;
                    bool cellBtnStatus = btn_cellular.IsChecked.Value;

                    btn_all.IsChecked = false;
                    btn_wifi.IsChecked = wifiBtnStatus;
                    btn_cellular.IsChecked = cellBtnStatus;
                }

            }
        }

        private void btn_cellular_Unchecked(object sender, RoutedEventArgs e)
        {
            // Same capture-and-restore as the WiFi and Bluetooth handlers, with no model branch.
            if (btn_all.IsChecked == true)
            {
                bool btBtnStatus = btn_bt.IsChecked.Value;
                bool wifiBtnStatus = btn_wifi.IsChecked.Value;

                btn_all.IsChecked = false;
                btn_bt.IsChecked = btBtnStatus;
                btn_wifi.IsChecked = wifiBtnStatus;
            }
        }

        #endregion
       
    }
}
