/*
 * Edits screen and power settings kept in the shared Global instance. On load it uses the device
 * model and OS type to choose which idle-time lists fill the battery and external combo boxes, and
 * which rows stay visible. It then shows the stored SystemSetting. Combo items carry a minute
 * value, and selections are matched by that value rather than by position. SaveData writes the
 * controls back into the same SystemSetting object loaded earlier. ResetData and SyncDeviceData
 * only refresh the controls, and nothing is stored until SaveData runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MobileDeployment.Helper.File;


namespace MobileDeployment.Control
{
    /// <summary>
    /// SettingPage.xaml 的互動邏輯
    /// </summary>
    public partial class SettingPage : UserControl
    {
        private Global CYVATRAHelper = Global.getInstance();
        /// <summary>
        /// Assigned in UserControl_Loaded; SaveData writes into it without a null check, so it
        /// throws if Loaded did not run or Global returned null.
        /// </summary>
        private SystemSetting Settings;

        public SettingPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Static initializers run on first use of the type and call FindResource, so application
        /// resources must already be loaded; the same item objects are shared by every page
        /// instance.
        /// </summary>
        public static CustomDefineItem[] CP55_CE_BatteryChoice =
        {
            new CustomDefineItem { Text = (string)Application.Current.FindResource("STR_Minute_1"), Value = 1 },
            new CustomDefineItem { Text = (string)Application.Current.FindResource("STR_Minute_2"), Value = 2 },
            new CustomDefineItem { Text = (string)Application.Current.FindResource("STR_Minute_3"), Value = 3 },
            new CustomDefineItem { Text = (string)Application.Current.FindResource("STR_Minute_4"), Value = 4 },
            new CustomDefineItem { Text = (string)Application.Current.FindResource("STR_Minute_5"), Value = 5 },
            new CustomDefineItem { Text = (string)Application.Current.FindResource("STR_Minute_10"), Value = 10 },
            new CustomDefineItem { Text = (string)Application.Current.FindResource("STR_Minute_30"), Value = 30 },
            new CustomDefineItem { Text = (string)Application.Current.FindResource("STR_Never"), Value = 0 }
        };

        /// <summary>
        /// Same as the battery list plus a 15 minute entry.
        /// </summary>
        public static CustomDefineItem[] CP55_CE_ExternalChoice =
        {
            new CustomDefineItem { Text = (string)Application.Current.FindResource("STR_Minute_1"), Value = 1 },
            new CustomDefineItem { Text = (string)Application.Current.FindResource("STR_Minute_2"), Value = 2 },
            new CustomDefineItem { Text = (string)Application.Current.FindResource("STR_Minute_3"), Value = 3 },
            new CustomDefineItem { Text = (string)Application.Current.FindResource("STR_Minute_4"), Value = 4 },
            new CustomDefineItem { Text = (string)Application.Current.FindResource("STR_Minute_5"), Value = 5 },
            new CustomDefineItem { Text = (string)Application.Current.FindResource("STR_Minute_10"), Value = 10 },
            new CustomDefineItem { Text = (string)Application.Current.FindResource("STR_Minute_15"), Value = 15 },
            new CustomDefineItem { Text = (string)Application.Current.FindResource("STR_Minute_30"), Value = 30 },
            new CustomDefineItem { Text = (string)Application.Current.FindResource("STR_Never"), Value = 0 }
        };

        /// <summary>
        /// The WM lists have no Never (0) entry, so a stored 0 matches nothing and leaves the box
        /// unselected.
        /// </summary>
        public static CustomDefineItem[] CP55_WM_BatteryChoice =
        {
            new CustomDefineItem { Text = (string)Application.Current.FindResource("STR_Minute_1"), Value = 1 },
            new CustomDefineItem { Text = (string)Application.Current.FindResource("STR_Minute_2"), Value = 2 },
            new CustomDefineItem { Text = (string)Application.Current.FindResource("STR_Minute_3"), Value = 3 },
            new CustomDefineItem { Text = (string)Application.Current.FindResource("STR_Minute_4"), Value = 4 },
            new CustomDefineItem { Text = (string)Application.Current.FindResource("STR_Minute_5"), Value = 5 }
        };

        /// <summary>
        /// Unlike the battery list, this one skips 3 and 4 minutes and goes up to 30.
        /// </summary>
        public static CustomDefineItem[] CP55_WM_ExternalChoice =
        {
            new CustomDefineItem { Text = (string)Application.Current.FindResource("STR_Minute_1"), Value = 1 },
            new CustomDefineItem { Text = (string)Application.Current.FindResource("STR_Minute_2"), Value = 2 },
            new CustomDefineItem { Text = (string)Application.Current.FindResource("STR_Minute_5"), Value = 5 },
            new CustomDefineItem { Text = (string)Application.Current.FindResource("STR_Minute_10"), Value = 10 },
            new CustomDefineItem { Text = (string)Application.Current.FindResource("STR_Minute_15"), Value = 15 },
            new CustomDefineItem { Text = (string)Application.Current.FindResource("STR_Minute_30"), Value = 30 }
        };

        public class CustomDefineItem
        {
            public string Text { get; set; }
            public int Value { get; set; }
            /// <summary>
            /// The combo boxes get these objects as items directly, so the displayed text comes
            /// from this override.
            /// </summary>
            public override string ToString()
            {
                return Text;
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            int os = CYVATRAHelper.GetDescribe().DeviceOSType;

            // Each load gives Client a new Expander2DList as its data context.
            Client.DataContext = new Expander2DList();

            // Clearing first stops a second Loaded event from adding the entries twice.
            cbo_battery.Items.Clear();
            cbo_external.Items.Clear();

            DeviceModel model = CYVATRAHelper.GetModelID();
            // Setting rows 2 and 3 to zero height hides the unattended options; any model not
            // listed gets empty combo boxes, and SaveData keeps the stored times.
            switch (model)
            {
                case DeviceModel.TalvaVel_9200:
                    // The 9200 also hides the rotation expander.
                    exp_rotation.Visibility = Visibility.Collapsed;
                    grid_power.RowDefinitions[2].Height = new GridLength(0.0);
                    grid_power.RowDefinitions[3].Height = new GridLength(0.0);
                    foreach (CustomDefineItem Item in CP55_WM_BatteryChoice)
                        cbo_battery.Items.Add(Item);
                    foreach (CustomDefineItem Item in CP55_WM_ExternalChoice)
                        cbo_external.Items.Add(Item);
                    break;
                case DeviceModel.TalvaVel_CP55:
                    // A CP55 on PLATFORM_MOBILE gets the WM lists with rows 2 and 3 hidden; any
                    // other OS gets the CE lists with the rows shown.
                    if (os == Connector.PLATFORM_MOBILE)
                    {
                        grid_power.RowDefinitions[2].Height = new GridLength(0.0);
                        grid_power.RowDefinitions[3].Height = new GridLength(0.0);
                        foreach (CustomDefineItem Item in CP55_WM_BatteryChoice)
                            cbo_battery.Items.Add(Item);
                        foreach (CustomDefineItem Item in CP55_WM_ExternalChoice)
                            cbo_external.Items.Add(Item);
                    }
                    else
                    {
                        foreach (CustomDefineItem Item in CP55_CE_BatteryChoice)
                            cbo_battery.Items.Add(Item);
                        foreach (CustomDefineItem Item in CP55_CE_ExternalChoice)
                            cbo_external.Items.Add(Item);
                    }
                    break;
                case DeviceModel.TalvaVel_9700:
                    // The 9700 always uses the WM lists; its rows are hidden only on
                    // PLATFORM_MOBILE.
                    if (os == Connector.PLATFORM_MOBILE)
                    {
                        grid_power.RowDefinitions[2].Height = new GridLength(0.0);
                        grid_power.RowDefinitions[3].Height = new GridLength(0.0);
                    }
                    foreach (CustomDefineItem Item in CP55_WM_BatteryChoice)
                        cbo_battery.Items.Add(Item);
                    foreach (CustomDefineItem Item in CP55_WM_ExternalChoice)
                        cbo_external.Items.Add(Item);
                    break;
                case DeviceModel.TalvaVel_CP60:
                    grid_power.RowDefinitions[2].Height = new GridLength(0.0);
                    grid_power.RowDefinitions[3].Height = new GridLength(0.0);
                    foreach (CustomDefineItem Item in CP55_WM_BatteryChoice)
                        cbo_battery.Items.Add(Item);
                    foreach (CustomDefineItem Item in CP55_WM_ExternalChoice)
                        cbo_external.Items.Add(Item);
                    break;
            }
            
            // This must come after the combo boxes are filled, because SetControlValue looks up
            // the stored times among their items.
            Settings = CYVATRAHelper.GetSettings();
            if (Settings != null)
                SetControlValue(Settings);
        }

        /// <summary>
        /// When no item matches, count equals the item count and the combo box is left with no
        /// selection; SaveData then keeps the stored time.
        /// </summary>
        private void SetControlValue(SystemSetting current)
        {            
            btn_portrait.IsChecked = current.Screen.Portrait;
            btn_landscape.IsChecked = current.Screen.Landscape;
            btn_signature.IsChecked = current.Screen.Signature;
            btn_suspend.IsChecked = current.Screen.Suspend;
            chk_battery.IsChecked = current.Power.BatteryIdleEnable;
            chk_external.IsChecked = current.Power.ExternalIdleEnable;
            // With WM external items 1,2,5,10,15,30 and a stored 5, the loop stops at count 2,
            // which becomes the selected index.
            int count = 0;
            foreach (CustomDefineItem Item in cbo_battery.Items)
            {
                if (Item.Value == current.Power.BatteryIdleTime)
                    break;
                count++;
            }

            cbo_battery.SelectedIndex = count < cbo_battery.Items.Count ? count : -1;
            count = 0;
            foreach (CustomDefineItem Item in cbo_external.Items)
            {
                if (Item.Value == current.Power.ExternalIdleTime)
                    break;
                count++;
            }
            cbo_external.SelectedIndex = count < cbo_external.Items.Count ? count : -1;
            chk_unattended.IsChecked = current.Power.UnattendedModeEnable;
            chk_Unattended_wifi.IsChecked = current.Power.UnattendedModeWithWiFiConnect;
        }

        /// <summary>
        /// Always returns NONE; the page has nothing to check before saving.
        /// </summary>
        public CYVATRAErr PreCheck()
        {
            // Setting Page 暫無前置檢查項目
            return CYVATRAErr.NONE;
        }

        /// <summary>
        /// The (bool) casts throw on an indeterminate check box and nothing here catches it;
        /// otherwise it always returns true.
        /// </summary>
        public bool SaveData()
        {
            Settings.Screen.Portrait = (bool)btn_portrait.IsChecked;
            Settings.Screen.Landscape = (bool)btn_landscape.IsChecked;
            Settings.Screen.Signature = (bool)btn_signature.IsChecked;
            Settings.Screen.Suspend = (bool)btn_suspend.IsChecked;
            Settings.Power.BatteryIdleEnable = (bool)chk_battery.IsChecked;
            Settings.Power.ExternalIdleEnable = (bool)chk_external.IsChecked;
            CustomDefineItem current_battery = cbo_battery.SelectedItem as CustomDefineItem;
            // No selection keeps the stored time, which keeps an unmatched value intact.
            if (current_battery != null) Settings.Power.BatteryIdleTime = current_battery.Value;
            CustomDefineItem current_external = cbo_external.SelectedItem as CustomDefineItem;
            if (current_external != null) Settings.Power.ExternalIdleTime = current_external.Value;
            Settings.Power.UnattendedModeEnable = (bool)chk_unattended.IsChecked;
            Settings.Power.UnattendedModeWithWiFiConnect = (bool)chk_Unattended_wifi.IsChecked;

            return true;
        }

        /// <summary>
        /// Builds defaults for the current OS and model and only shows them; Settings is unchanged
        /// until SaveData copies the controls into it.
        /// </summary>
        public void ResetData()
        {
            DeviceModel device = CYVATRAHelper.GetModelID();
            int os = CYVATRAHelper.GetDescribe().DeviceOSType;
            SystemSetting ResetValue = new SystemSetting();
            ResetValue.Power.InitialValue(os, device);
            SetControlValue(ResetValue);
        }

        public void SyncDeviceData()
        {
            // 本控制項與設備端資料同步.
            this.Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    SystemSetting current = CYVATRAHelper.GetSyncSetting();
                    // A null sync result leaves the controls as they are; the Settings field is
                    // never replaced, so SaveData still writes into the object loaded earlier.
                    if (current != null)
                    {
                        SetControlValue(current);
                        Logger.WriteToLogFile(CYVATRAHelper.LogFile, "SettingPage update ok");
                    }                        
                }
                catch (Exception ex)
                {
                    Logger.WriteToLogFile(CYVATRAHelper.LogFile, ex.Message);
                    MessageBox.Show(ex.Message, (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }));      
        }

        /// <summary>
        /// Holds whatever object is assigned to SelectedExpander; nothing in this class sets it.
        /// </summary>
        private class Expander2DList
        {
            public object SelectedExpander { get; set; }
        }

    }
}
