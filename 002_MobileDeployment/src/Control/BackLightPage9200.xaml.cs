using System;
using System.Windows;
using System.Windows.Controls;
using MobileDeployment.Helper.File;

namespace MobileDeployment.Control
{
    /// <summary>
    /// Interaction logic for BackLightPage9200.xaml: the backlight part of SystemSetting.xml
    /// (Global's SystemSetting, Backlight) for the 9200, which has no light sensor page: the LCD
    /// and keypad levels and, on battery and on external power, their turn-off timers and
    /// turn-on-by-touch/key. These are the fields the device agent sends to SetBacklightCTL and
    /// SetKeyBacklightCTL. The LCD timers are seconds and offered as on BackLightPage; the keypad
    /// timers keep the device's own timer value (the 9200 default is 5000), so they are numbers.
    /// </summary>
    public partial class BackLightPage9200 : UserControl
    {
        private Global CYVATRAHelper = Global.getInstance();
        private bool loaded;

        public BackLightPage9200()
        {
            InitializeComponent();
            SettingForm.DigitsOnly(txt_battery_keypad);
            SettingForm.DigitsOnly(txt_external_keypad);
        }

        /// <summary>Nothing on this page is checked before saving.</summary>
        public CYVATRAErr PreCheck()
        {
            return CYVATRAErr.NONE;
        }

        /// <summary>Writes the controls into Global's backlight settings.</summary>
        public bool SaveData()
        {
            return SettingForm.Save(() =>
            {
                SystemSetting settings = CYVATRAHelper.GetSettings();
                if (!loaded || settings == null)
                {
                    return;
                }
                BacklightSetting light = settings.Backlight;
                light.ManualLCDLevel = Convert.ToInt32(slider_lcd.Value);
                light.ManualKeypadLevel = Convert.ToInt32(slider_keypad.Value);
                light.LCDBattery.Enable = chk_battery_lcd_turnoff.IsChecked == true;
                light.LCDBattery.TurnOffTime = SelectedSeconds(cbo_battery_lcd, light.LCDBattery.TurnOffTime);
                light.LCDBattery.TurnOnByPressed = chk_battery_lcd_turnon.IsChecked == true;
                light.LCDExternal.Enable = chk_external_lcd_turnoff.IsChecked == true;
                light.LCDExternal.TurnOffTime = SelectedSeconds(cbo_external_lcd, light.LCDExternal.TurnOffTime);
                light.LCDExternal.TurnOnByPressed = chk_external_lcd_turnon.IsChecked == true;
                light.KeypadBattery.Enable = chk_battery_keypad_turnoff.IsChecked == true;
                light.KeypadBattery.TurnOffTime = SettingForm.ToInt(txt_battery_keypad.Text, 0, int.MaxValue);
                light.KeypadBattery.TurnOnByPressed = chk_battery_keypad_turnon.IsChecked == true;
                light.KeypadExternal.Enable = chk_external_keypad_turnoff.IsChecked == true;
                light.KeypadExternal.TurnOffTime = SettingForm.ToInt(txt_external_keypad.Text, 0, int.MaxValue);
                light.KeypadExternal.TurnOnByPressed = chk_external_keypad_turnon.IsChecked == true;
            });
        }

        /// <summary>Shows the model's default backlight (BacklightSetting.InitialValue); saved by SaveData.</summary>
        public void ResetData()
        {
            SystemSetting current = new SystemSetting();
            current.Backlight.InitialValue(CYVATRAHelper.GetDescribe().DeviceOSType, CYVATRAHelper.GetModelID());
            SetControlValue(current);
        }

        /// <summary>Shows the backlight read from the device; may be called from a worker thread.</summary>
        public void SyncDeviceData()
        {
            SettingForm.Sync(Dispatcher, "BackLightPage9200", CYVATRAHelper.GetSyncSetting, SetControlValue);
        }

        private void SetControlValue(SystemSetting current)
        {
            BacklightSetting light = current.Backlight;
            slider_lcd.Value = light.ManualLCDLevel;
            slider_keypad.Value = light.ManualKeypadLevel;
            chk_battery_lcd_turnoff.IsChecked = light.LCDBattery.Enable;
            SelectSeconds(cbo_battery_lcd, BackLightPage.CP55BatteryLCDChoice, light.LCDBattery.TurnOffTime);
            chk_battery_lcd_turnon.IsChecked = light.LCDBattery.TurnOnByPressed;
            chk_external_lcd_turnoff.IsChecked = light.LCDExternal.Enable;
            SelectSeconds(cbo_external_lcd, BackLightPage.CP55ExternalLCDChoice, light.LCDExternal.TurnOffTime);
            chk_external_lcd_turnon.IsChecked = light.LCDExternal.TurnOnByPressed;
            chk_battery_keypad_turnoff.IsChecked = light.KeypadBattery.Enable;
            txt_battery_keypad.Text = Convert.ToString(light.KeypadBattery.TurnOffTime);
            chk_battery_keypad_turnon.IsChecked = light.KeypadBattery.TurnOnByPressed;
            chk_external_keypad_turnoff.IsChecked = light.KeypadExternal.Enable;
            txt_external_keypad.Text = Convert.ToString(light.KeypadExternal.TurnOffTime);
            chk_external_keypad_turnon.IsChecked = light.KeypadExternal.TurnOnByPressed;
            loaded = true;
        }

        /// <summary>
        /// Offers the timeouts of the list (values in seconds, labels from the resources); a
        /// stored time the list lacks is offered as its number of seconds.
        /// </summary>
        private static void SelectSeconds(ComboBox box, BackLightPage.CustomDefineItem[] choices, int seconds)
        {
            int[] values = new int[choices.Length];
            string[] labels = new string[choices.Length];
            for (int i = 0; i < choices.Length; i++)
            {
                values[i] = choices[i].Value;
                labels[i] = choices[i].Text;
            }
            SettingForm.Fill(box, values, labels);
            SettingForm.Select(box, seconds);
        }

        private static int SelectedSeconds(ComboBox box, int fallback)
        {
            return SettingForm.SelectedValue(box, fallback);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            SystemSetting settings = CYVATRAHelper.GetSettings();
            if (settings != null)
            {
                SetControlValue(settings);
            }
        }
    }
}
