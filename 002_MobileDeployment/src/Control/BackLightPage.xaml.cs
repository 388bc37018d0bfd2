/*
 * Shows and edits the device backlight settings on a WPF page. When the page loads, it fills four
 * turn-off-time combo boxes with choices that depend on the model reported by the shared Global
 * instance, and hides some grid rows for the CP55. It then copies a SystemSetting into checkboxes,
 * sliders and combo selections. SaveData writes the controls back into the Settings object fetched
 * on load, so UserControl_Loaded must run before SaveData. ResetData and SyncDeviceData only
 * refresh the controls, from freshly initialised defaults or from the synced device settings
 * respectively.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MobileDeployment.Helper.File;

namespace MobileDeployment.Control
{
    /// <summary>
    /// Interaction logic for BackLightPage.xaml
    /// </summary>
    public partial class BackLightPage : UserControl
    {
        /// <summary>
        /// Shared helper used for the model ID, the stored and synced settings, the device OS type
        /// and the log file path.
        /// </summary>
        private Global CYVATRAHelper = Global.getInstance();
        public BackLightPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the combo lists and reloads the values each time the control is loaded. The
        /// Items.Clear calls stop WPF's repeated Loaded events from appending duplicate choices.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            cbo_battery_lcd.Items.Clear();
            cbo_battery_keypad.Items.Clear();
            cbo_external_lcd.Items.Clear();
            cbo_external_keypad.Items.Clear();
            DeviceModel model = CYVATRAHelper.GetModelID();
            // For TalvaVel_9200 and any model not listed, all four combo boxes stay empty, so
            // SetControlValue ends up giving each of them SelectedIndex -1.
            switch (model)
            {
                case DeviceModel.TalvaVel_CP55:
                    // Setting a row height to zero hides that row's controls without removing
                    // them. They still receive values in SetControlValue and are still read back
                    // in SaveData.
                    grid_area1.RowDefinitions[2].Height = new GridLength(0);
                    grid_area4.RowDefinitions[2].Height = new GridLength(0);
                    grid_area4.RowDefinitions[5].Height = new GridLength(0);
                    grid_area4.RowDefinitions[8].Height = new GridLength(0);
                    foreach (CustomDefineItem item in CP55BatteryLCDChoice)
                    {
                        cbo_battery_lcd.Items.Add(item);
                    }

                    foreach (CustomDefineItem item in CP55BatterykeypadChoice)
                    {
                        cbo_battery_keypad.Items.Add(item);
                    }

                    foreach (CustomDefineItem item in CP55ExternalLCDChoice)
                    {
                        cbo_external_lcd.Items.Add(item);
                    }

                    foreach (CustomDefineItem item in CP55ExternalkeypadChoice)
                    {
                        cbo_external_keypad.Items.Add(item);
                    }
                    break;
                // For CP60 and 9700, the battery LCD combo reuses the CP55 battery LCD list, and
                // both external combos get CP55ExternalLCDChoice. This means the external keypad
                // choices start at one minute here.
                case DeviceModel.TalvaVel_CP60:
                case DeviceModel.TalvaVel_9700:
                    foreach (CustomDefineItem item in CP55BatteryLCDChoice)
                    {
                        cbo_battery_lcd.Items.Add(item);
                    }

                    foreach (CustomDefineItem item in CTP9700BatterykeypadChoice)
                    {
                        cbo_battery_keypad.Items.Add(item);
                    }

                    foreach (CustomDefineItem item in CP55ExternalLCDChoice)
                    {
                        cbo_external_lcd.Items.Add(item);
                    }

                    foreach (CustomDefineItem item in CP55ExternalLCDChoice)
                    {
                        cbo_external_keypad.Items.Add(item);
                    }
                    break;
                case DeviceModel.TalvaVel_9200:
                    break;
            }
            // Settings is assigned only here. If GetSettings returns null, the controls keep their
            // XAML defaults and Settings stays null for SaveData.
            Settings = CYVATRAHelper.GetSettings();
            if (Settings != null)
            {
                SetControlValue(Settings);
            }
        }

        /// <summary>
        /// The choice tables are static, so they are built once, when the class is first used.
        /// Every FindResource key must exist in the application resources by then, or WPF throws
        /// during type initialisation. Each Value is compared against a TurnOffTime, and each label
        /// pairs with its Value, for example STR_Minute_2 with 120.
        /// </summary>
        public static CustomDefineItem[] CP55BatteryLCDChoice = new CustomDefineItem[]{
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Second10"), Value = 10 },
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Second30"), Value = 30 },
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Minute_1"), Value = 60 },
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Minute_2"), Value = 120 },
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Minute_3"), Value = 180 },
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Minute_4"), Value = 240 },
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Minute_5"), Value = 300 },
            };

        /// <summary>
        /// Same as the battery LCD table, with an extra 5 entry at the front.
        /// </summary>
        public static CustomDefineItem[] CP55BatterykeypadChoice = new CustomDefineItem[]{
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Second5"), Value = 5 },
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Second10"), Value = 10 },
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Second30"), Value = 30 },
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Minute_1"), Value = 60 },
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Minute_2"), Value = 120 },
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Minute_3"), Value = 180 },
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Minute_4"), Value = 240 },
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Minute_5"), Value = 300 },
            };

        /// <summary>
        /// This list runs from 60 to 600 and skips 240, 360 and 480.
        /// </summary>
        public static CustomDefineItem[] CP55ExternalLCDChoice = new CustomDefineItem[]{
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Minute_1"), Value = 60 },
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Minute_2"), Value = 120 },
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Minute_3"), Value = 180 },
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Minute_5"), Value = 300 },
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Minute_7"), Value = 420 },
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Minute_9"), Value = 540 },
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Minute_10"), Value = 600 },
            };

        /// <summary>
        /// This is the external LCD list with a 10 entry added in front.
        /// </summary>
        public static CustomDefineItem[] CP55ExternalkeypadChoice = new CustomDefineItem[]{
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Second10"), Value = 10 },
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Minute_1"), Value = 60 },
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Minute_2"), Value = 120 },
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Minute_3"), Value = 180 },
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Minute_5"), Value = 300 },
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Minute_7"), Value = 420 },
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Minute_9"), Value = 540 },
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Minute_10"), Value = 600 },
            };

        /// <summary>
        /// Holds the same seven entries as CP55BatteryLCDChoice, in the same order.
        /// </summary>
        public static CustomDefineItem[] CTP9700BatterykeypadChoice = new CustomDefineItem[]{
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Second10"), Value = 10 },
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Second30"), Value = 30 },
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Minute_1"), Value = 60 },
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Minute_2"), Value = 120 },
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Minute_3"), Value = 180 },
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Minute_4"), Value = 240 },
                new CustomDefineItem(){Text = (string)Application.Current.FindResource("STR_Minute_5"), Value = 300 },
            };

        /// <summary>
        /// Pairs a localised label with the number stored in the settings. The combo boxes hold
        /// these objects directly, so SelectedItem can be cast back to read Value.
        /// </summary>
        public class CustomDefineItem
        {
            public string Text
            {
                get;
                set;
            }
            public int Value
            {
                get;
                set;
            }

            /// <summary>
            /// The combo boxes show plain objects through ToString, which makes the localised Text
            /// the visible label.
            /// </summary>
            public override string ToString()
            {
                return Text;
            }
        }

        /// <summary>
        /// This is the settings object that SaveData writes into. It is null until
        /// UserControl_Loaded has got a non-null result.
        /// </summary>
        private SystemSetting Settings;
        /// <summary>
        /// Pushes a SystemSetting into every control without keeping a reference to it. The caller
        /// decides whether Settings is updated later, through SaveData.
        /// </summary>
        private void SetControlValue(SystemSetting current)
        {
            chk_manual.IsChecked = current.Backlight.Manual;
            slider_lcd.Value = (double)current.Backlight.ManualLCDLevel;
            slider_keypad.Value = (double)current.Backlight.ManualKeypadLevel;
            // Finds the index of the first item whose Value equals the stored time. For example,
            // with a CP55 battery LCD time of 120, the loop stops at index 3 and item 3 is
            // selected. A time of 45 matches nothing, so loop_count reaches Count (7) and the
            // selection is cleared to -1.
            int loop_count = 0;
            foreach (CustomDefineItem item in cbo_battery_lcd.Items)
            {
                if (item.Value == current.Backlight.LCDBattery.TurnOffTime) break;
                loop_count++;
            }
            cbo_battery_lcd.SelectedIndex = loop_count < cbo_battery_lcd.Items.Count ? loop_count : -1;
            loop_count = 0;
            foreach (CustomDefineItem item in cbo_battery_keypad.Items)
            {
                if (item.Value == current.Backlight.KeypadBattery.TurnOffTime) break;
                loop_count++;
            }
            cbo_battery_keypad.SelectedIndex = loop_count < cbo_battery_keypad.Items.Count ? loop_count : -1;
            chk_battery_lcd_turnoff.IsChecked = current.Backlight.LCDBattery.Enable;
            chk_battery_lcd_turnon.IsChecked = current.Backlight.LCDBattery.TurnOnByPressed;
            chk_battery_keypad_turnoff.IsChecked = current.Backlight.KeypadBattery.Enable;
            chk_battery_keypad_turnon.IsChecked = current.Backlight.KeypadBattery.TurnOnByPressed;

            // The external combos use the same index search as the battery ones, against the
            // LCDExternal and KeypadExternal times.
            loop_count = 0;
            foreach (CustomDefineItem item in cbo_external_lcd.Items)
            {
                if (item.Value == current.Backlight.LCDExternal.TurnOffTime) break;
                loop_count++;
            }
            cbo_external_lcd.SelectedIndex = loop_count < cbo_external_lcd.Items.Count ? loop_count : -1;
            loop_count = 0;
            foreach (CustomDefineItem item in cbo_external_keypad.Items)
            {
                if (item.Value == current.Backlight.KeypadExternal.TurnOffTime) break;
                loop_count++;
            }
            cbo_external_keypad.SelectedIndex = loop_count < cbo_external_keypad.Items.Count ? loop_count : -1;
            chk_external_lcd_turnoff.IsChecked = current.Backlight.LCDExternal.Enable;
            chk_external_lcd_turnon.IsChecked = current.Backlight.LCDExternal.TurnOnByPressed;
            chk_external_keypad_turnoff.IsChecked = current.Backlight.KeypadExternal.Enable;
            chk_external_keypad_turnon.IsChecked = current.Backlight.KeypadExternal.TurnOnByPressed;

            // Fills the three preset brightness pairs, Dark, Bright and Brightest. The integers
            // are cast to double because Slider.Value is a double.
            slider_dark_lcd.Value = (double)current.Backlight.Dark.LCDLevel;
            slider_dark_keypad.Value = (double)current.Backlight.Dark.KeypadLevel;
            slider_bright_lcd.Value = (double)current.Backlight.Bright.LCDLevel;
            slider_bright_keypad.Value = (double)current.Backlight.Bright.KeypadLevel;
            slider_brightest_lcd.Value = (double)current.Backlight.Brightest.LCDLevel;
            slider_brightest_keypad.Value = (double)current.Backlight.Brightest.KeypadLevel;
        }

        /// <summary>
        /// Nothing on this page is checked before saving, so this always reports CYVATRAErr.NONE.
        /// </summary>
        public CYVATRAErr PreCheck()
        {
            return CYVATRAErr.NONE;
        }
        /// <summary>
        /// Copies the control state into the in-memory Settings and always returns true. It does
        /// not validate or send anything itself.
        /// </summary>
        public bool SaveData()
        {

            Settings.Backlight.Manual = (bool)chk_manual.IsChecked;
            Settings.Backlight.ManualLCDLevel = System.Convert.ToInt32(slider_lcd.Value);
            Settings.Backlight.ManualKeypadLevel = System.Convert.ToInt32(slider_keypad.Value);
            // A combo with no selection leaves the earlier TurnOffTime in Settings unchanged, for
            // example when the stored time matched no choice.
            CustomDefineItem lcd_battery_item = (CustomDefineItem)cbo_battery_lcd.SelectedItem;
            if (lcd_battery_item != null) Settings.Backlight.LCDBattery.TurnOffTime = lcd_battery_item.Value;
            CustomDefineItem keypad_battery_item = (CustomDefineItem)cbo_battery_keypad.SelectedItem;
            if (keypad_battery_item != null) Settings.Backlight.KeypadBattery.TurnOffTime = keypad_battery_item.Value;
            CustomDefineItem lcd_external_item = (CustomDefineItem)cbo_external_lcd.SelectedItem;
            if (lcd_external_item != null) Settings.Backlight.LCDExternal.TurnOffTime = lcd_external_item.Value;
            CustomDefineItem keypad_external_item = (CustomDefineItem)cbo_external_keypad.SelectedItem;
            if (keypad_external_item != null) Settings.Backlight.KeypadExternal.TurnOffTime = keypad_external_item.Value;
            // The casts from bool? assume each checkbox holds true or false, not null.
            Settings.Backlight.LCDBattery.Enable = (bool)chk_battery_lcd_turnoff.IsChecked;
            Settings.Backlight.LCDBattery.TurnOnByPressed = (bool)chk_battery_lcd_turnon.IsChecked;
            Settings.Backlight.KeypadBattery.Enable = (bool)chk_battery_keypad_turnoff.IsChecked;
            Settings.Backlight.KeypadBattery.TurnOnByPressed = (bool)chk_battery_keypad_turnon.IsChecked;
            Settings.Backlight.LCDExternal.Enable = (bool)chk_external_lcd_turnoff.IsChecked;
            Settings.Backlight.LCDExternal.TurnOnByPressed = (bool)chk_external_lcd_turnon.IsChecked;
            Settings.Backlight.KeypadExternal.Enable = (bool)chk_external_keypad_turnoff.IsChecked;
            Settings.Backlight.KeypadExternal.TurnOnByPressed = (bool)chk_external_keypad_turnon.IsChecked;
            
            // Convert.ToInt32 rounds a slider's double to the nearest whole number, sending halves
            // to the even neighbour: 2.5 becomes 2 and 3.5 becomes 4.
            Settings.Backlight.Dark.LCDLevel = System.Convert.ToInt32(slider_dark_lcd.Value);
            Settings.Backlight.Dark.KeypadLevel = System.Convert.ToInt32(slider_dark_keypad.Value);
            Settings.Backlight.Bright.LCDLevel = System.Convert.ToInt32(slider_bright_lcd.Value);
            Settings.Backlight.Bright.KeypadLevel = System.Convert.ToInt32(slider_bright_keypad.Value);
            Settings.Backlight.Brightest.LCDLevel = System.Convert.ToInt32(slider_brightest_lcd.Value);
            Settings.Backlight.Brightest.KeypadLevel = System.Convert.ToInt32(slider_brightest_keypad.Value);
            return true;
        }

        /// <summary>
        /// Shows factory defaults for the current model and device OS type by initialising a new
        /// SystemSetting's Backlight. Settings itself only changes when SaveData runs afterwards.
        /// </summary>
        public void ResetData()
        {
            DeviceModel model = CYVATRAHelper.GetModelID();
            int OSType = CYVATRAHelper.GetDescribe().DeviceOSType;
            SystemSetting current = new SystemSetting();
            current.Backlight.InitialValue(OSType,model);
            SetControlValue(current);
        }

        /// <summary>
        /// Runs through Dispatcher.Invoke so callers on a worker thread can update the controls.
        /// Invoke blocks the caller until the UI thread has finished.
        /// </summary>
        public void SyncDeviceData()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    // A null sync result leaves the controls as they are and writes no log entry.
                    SystemSetting current = CYVATRAHelper.GetSyncSetting();
                    if (current != null)
                    {
                        SetControlValue(current);
                        Logger.WriteToLogFile(CYVATRAHelper.LogFile, "BackLightPage update ok");
                    }
                }
                catch (Exception e)
                {
                    Logger.WriteToLogFile(CYVATRAHelper.LogFile, e.Message);
                    MessageBox.Show(e.Message, (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }));
        }

        /// <summary>
        /// On CP55 only, clearing the battery keypad turn-on-by-press box also clears the battery
        /// keypad turn-off box. Other models leave the turn-off box alone.
        /// </summary>
        private void chk_battery_keypad_turnon_Unchecked(object sender, RoutedEventArgs e)
        {
            CheckBox chk = (sender as CheckBox);
            if (chk != null)
            {
                if (CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_CP55)
                {
                    if (chk.IsChecked == false && chk.IsChecked != null)
                    {
                        if (chk_battery_keypad_turnoff.IsChecked == true && chk_battery_keypad_turnoff.IsChecked != null)
                        {
                            chk_battery_keypad_turnoff.IsChecked = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same CP55-only rule to the external keypad: clearing turn-on-by-press also
        /// clears the external keypad turn-off box.
        /// </summary>
        private void chk_external_keypad_turnon_Unchecked(object sender, RoutedEventArgs e)
        {
            CheckBox chk = (sender as CheckBox);
            if (chk != null)
            {
                if (CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_CP55)
                {
                    if (chk.IsChecked == false && chk.IsChecked != null)
                    {
                        if (chk_external_keypad_turnoff.IsChecked == true && chk_external_keypad_turnoff.IsChecked != null)
                        {
                            chk_external_keypad_turnoff.IsChecked = false;
                        }
                    }
                }
            }
        }
    }
}
