/*
 * Holds per-device defaults for idle power saving and for LCD and keypad backlight behaviour, all
 * grouped under SystemSetting. SystemSetting's constructor builds one ScreenRotation, one
 * PowerSaving and one BacklightSetting. BacklightSetting's constructor in turn builds its seven
 * nested detail objects, so the whole tree exists before any value is written. Defaults are filled
 * in only when a caller passes an os value and a device model to PowerSaving.InitialValue and
 * BacklightSetting.InitialValue; each method writes a fixed set of numbers for the matched pair
 * and leaves everything else untouched. Neither constructor calls InitialValue, so a fresh
 * SystemSetting holds false and zero until those calls are made.
 */
using System.Xml.Serialization;

namespace MobileDeployment
{
    /// <summary>
    /// Idle-timeout settings for battery and external power; InitialValue fills the four idle
    /// fields but never touches the two UnattendedMode flags, which keep whatever value was last
    /// assigned.
    /// </summary>
    public class PowerSaving
    {
        public bool BatteryIdleEnable { get; set; }
        public int BatteryIdleTime { get; set; }
        public bool ExternalIdleEnable { get; set; }
        public int ExternalIdleTime { get; set; }
        public bool UnattendedModeEnable { get; set; }
        public bool UnattendedModeWithWiFiConnect { get; set; }

        /// <summary>
        /// Selects defaults by os and then by model through nested switches. Only os 1 and 2 are
        /// handled, and only the listed models within each; any other combination returns with the
        /// properties unchanged, which for a new object means false and 0. In every matched case
        /// BatteryIdleEnable becomes true and ExternalIdleEnable false, so the cases differ only in
        /// the two times. Nothing is reset first, so calling it on an already configured object
        /// changes only these four idle fields.
        /// </summary>
        public void InitialValue(int os, Helper.File.DeviceModel model)
        {
            if (os == 1)
            {
                // os 1 covers four models. For example, os 1 with TalvaVel_CP55 sets
                // BatteryIdleTime to 1 and ExternalIdleTime to 5, while TalvaVel_9200 gets 3 and
                // 5.
                switch (model)
                {
                    case Helper.File.DeviceModel.TalvaVel_9200:
                        this.BatteryIdleEnable = true;
                        this.BatteryIdleTime = 3;
                        this.ExternalIdleEnable = false;
                        this.ExternalIdleTime = 5;
                        break;
                    case Helper.File.DeviceModel.TalvaVel_CP60:
                        this.BatteryIdleEnable = true;
                        this.BatteryIdleTime = 2;
                        this.ExternalIdleEnable = false;
                        this.ExternalIdleTime = 5;
                        break;
                    case Helper.File.DeviceModel.TalvaVel_CP55:
                        this.BatteryIdleEnable = true;
                        this.BatteryIdleTime = 1;
                        this.ExternalIdleEnable = false;
                        this.ExternalIdleTime = 5;
                        break;
                    case Helper.File.DeviceModel.TalvaVel_9700:
                        this.BatteryIdleEnable = true;
                        this.BatteryIdleTime = 2;
                        this.ExternalIdleEnable = false;
                        this.ExternalIdleTime = 5;
                        break;
                }
                return;
            }
            else if (os == 2)
            {
                // os 2 has no TalvaVel_9200 case, so under os 2 that model keeps its prior values.
                // For example, TalvaVel_CP55 here gets BatteryIdleTime 3 and ExternalIdleTime 0,
                // unlike its 1 and 5 under os 1.
                switch (model)
                {
                    case Helper.File.DeviceModel.TalvaVel_CP60:
                        this.BatteryIdleEnable = true;
                        this.BatteryIdleTime = 3;
                        this.ExternalIdleEnable = false;
                        this.ExternalIdleTime = 5;
                        break;
                    case Helper.File.DeviceModel.TalvaVel_CP55:
                        this.BatteryIdleEnable = true;
                        this.BatteryIdleTime = 3;
                        this.ExternalIdleEnable = false;
                        this.ExternalIdleTime = 0;
                        break;
                    case Helper.File.DeviceModel.TalvaVel_9700:
                        this.BatteryIdleEnable = true;
                        this.BatteryIdleTime = 3;
                        this.ExternalIdleEnable = false;
                        this.ExternalIdleTime = 5;
                        break;
                }
                return;
            }
        }
    }

    /// <summary>
    /// Timeout behaviour of one backlight (LCD or keypad) on one power source; BacklightSetting
    /// holds four of these.
    /// </summary>
    public class BacklightDetail
    {
        public bool Enable { get; set; }
        public int TurnOffTime { get; set; }
        public bool TurnOnByPressed { get; set; }
    }

    /// <summary>
    /// Pair of LCD and keypad levels used for each of the Dark, Bright and Brightest entries in
    /// BacklightSetting.
    /// </summary>
    public class AmbientDetail
    {
        public int LCDLevel { get; set; }
        public int KeypadLevel { get; set; }
    }

    public class BacklightSetting
    {
        /// <summary>
        /// Manual, ManualLCDLevel and ManualKeypadLevel are separate from the ambient entries;
        /// InitialValue sets Manual to true only for TalvaVel_CP55 and never sets it back to false.
        /// </summary>
        public bool Manual { get; set; }
        public int ManualLCDLevel { get; set; }
        public int ManualKeypadLevel { get; set; }

        public BacklightDetail LCDBattery { get; set; }
        public BacklightDetail KeypadBattery { get; set; }
        public BacklightDetail LCDExternal { get; set; }
        public BacklightDetail KeypadExternal { get; set; }
        public AmbientDetail Dark { get; set; }
        public AmbientDetail Bright { get; set; }
        public AmbientDetail Brightest { get; set; }

        /// <summary>
        /// Creates every nested detail object up front because InitialValue writes straight into
        /// their properties with no null checks. If any of them is later set to null through its
        /// public setter, InitialValue throws NullReferenceException for the models that write to
        /// it.
        /// </summary>
        public BacklightSetting()
        {
            this.LCDBattery = new BacklightDetail();
            this.KeypadBattery = new BacklightDetail();
            this.LCDExternal = new BacklightDetail();
            this.KeypadExternal = new BacklightDetail();
            this.Dark = new AmbientDetail();
            this.Bright = new AmbientDetail();
            this.Brightest = new AmbientDetail();
        }
        
        /// <summary>
        /// Fills backlight defaults for one os and model pair, checking os 2 before os 1; other os
        /// values and unlisted models return without changes. Nothing is reset before writing, so a
        /// property that a case skips keeps its earlier value, and calling this twice with
        /// different models can leave a mix of both.
        /// </summary>
        public void InitialValue(int os, Helper.File.DeviceModel model)
        {
            if (os == 2)
            {
                switch (model)
                {
                    case Helper.File.DeviceModel.TalvaVel_CP60:
                        this.ManualLCDLevel = 1;
                        this.ManualKeypadLevel = 0;
                        this.LCDBattery.Enable = true;
                        this.LCDBattery.TurnOnByPressed = true;
                        this.LCDBattery.TurnOffTime = 120;
                        this.KeypadBattery.Enable = true;
                        this.KeypadBattery.TurnOnByPressed = true;
                        this.KeypadBattery.TurnOffTime = 10;
                        this.LCDExternal.Enable = false;
                        this.LCDExternal.TurnOnByPressed = true;
                        this.LCDExternal.TurnOffTime = 600;
                        this.KeypadExternal.Enable = false;
                        this.KeypadExternal.TurnOnByPressed = true;
                        this.KeypadExternal.TurnOffTime = 60;
                        this.Dark.LCDLevel = 0;
                        this.Dark.KeypadLevel = 0;
                        this.Bright.LCDLevel = 2;
                        this.Bright.KeypadLevel = 1;
                        this.Brightest.LCDLevel = 4;
                        this.Brightest.KeypadLevel = 4;
                        break;
                    case Helper.File.DeviceModel.TalvaVel_CP55:
                        // TalvaVel_CP55 is the only case that turns Manual on, and it sets no
                        // keypad level at all: ManualKeypadLevel and the three ambient KeypadLevel
                        // values stay as they were.
                        this.Manual = true;
                        this.ManualLCDLevel = 3;
                        this.LCDBattery.Enable = true;
                        this.LCDBattery.TurnOnByPressed = true;
                        this.LCDBattery.TurnOffTime = 60;
                        this.KeypadBattery.Enable = true;
                        this.KeypadBattery.TurnOnByPressed = true;
                        this.KeypadBattery.TurnOffTime = 5;
                        this.LCDExternal.Enable = true;
                        this.LCDExternal.TurnOnByPressed = true;
                        this.LCDExternal.TurnOffTime = 600;
                        this.KeypadExternal.Enable = true;
                        this.KeypadExternal.TurnOnByPressed = true;
                        this.KeypadExternal.TurnOffTime = 10;
                        this.Dark.LCDLevel = 2;
                        this.Bright.LCDLevel = 3;
                        this.Brightest.LCDLevel = 4;
                        break;
                    case Helper.File.DeviceModel.TalvaVel_9700:
                        this.ManualLCDLevel = 1;
                        this.ManualKeypadLevel = 1;
                        this.LCDBattery.Enable = true;
                        this.LCDBattery.TurnOnByPressed = true;
                        this.LCDBattery.TurnOffTime = 120;
                        this.KeypadBattery.Enable = true;
                        this.KeypadBattery.TurnOnByPressed = true;
                        this.KeypadBattery.TurnOffTime = 10;
                        this.LCDExternal.Enable = false;
                        this.LCDExternal.TurnOnByPressed = true;
                        this.LCDExternal.TurnOffTime = 600;
                        this.KeypadExternal.Enable = false;
                        this.KeypadExternal.TurnOnByPressed = true;
                        this.KeypadExternal.TurnOffTime = 60;
                        this.Dark.LCDLevel = 0;
                        this.Dark.KeypadLevel = 4;
                        this.Bright.LCDLevel = 2;
                        this.Bright.KeypadLevel = 1;
                        this.Brightest.LCDLevel = 4;
                        this.Brightest.KeypadLevel = 0;
                        break;
                }
                return;
            }
            else if (os == 1)
            {
                // Under os 1, TalvaVel_CP60 and TalvaVel_9700 receive identical values. Compared
                // with os 2, their LCDExternal differs: os 2 with TalvaVel_CP60 gives
                // LCDExternal.Enable false and TurnOffTime 600, while os 1 gives true and 120.
                switch (model)
                {
                    case Helper.File.DeviceModel.TalvaVel_CP60:
                        this.ManualLCDLevel = 1;
                        this.ManualKeypadLevel = 0;
                        this.LCDBattery.Enable = true;
                        this.LCDBattery.TurnOnByPressed = true;
                        this.LCDBattery.TurnOffTime = 120;
                        this.KeypadBattery.Enable = true;
                        this.KeypadBattery.TurnOnByPressed = true;
                        this.KeypadBattery.TurnOffTime = 10;
                        this.LCDExternal.Enable = true;
                        this.LCDExternal.TurnOnByPressed = true;
                        this.LCDExternal.TurnOffTime = 120;
                        this.KeypadExternal.Enable = false;
                        this.KeypadExternal.TurnOnByPressed = true;
                        this.KeypadExternal.TurnOffTime = 60;
                        this.Dark.LCDLevel = 0;
                        this.Dark.KeypadLevel = 4;
                        this.Bright.LCDLevel = 1;
                        this.Bright.KeypadLevel = 1;
                        this.Brightest.LCDLevel = 4;
                        this.Brightest.KeypadLevel = 0;
                        break;
                    case Helper.File.DeviceModel.TalvaVel_CP55:
                        this.Manual = true;
                        this.ManualLCDLevel = 3;
                        this.LCDBattery.Enable = true;
                        this.LCDBattery.TurnOnByPressed = true;
                        this.LCDBattery.TurnOffTime = 60;
                        this.KeypadBattery.Enable = true;
                        this.KeypadBattery.TurnOnByPressed = true;
                        this.KeypadBattery.TurnOffTime = 5;
                        this.LCDExternal.Enable = true;
                        this.LCDExternal.TurnOnByPressed = true;
                        // LCDExternal.TurnOffTime is 180 here, against 600 for the same model
                        // under os 2; every other TalvaVel_CP55 value matches.
                        this.LCDExternal.TurnOffTime = 180;
                        this.KeypadExternal.Enable = true;
                        this.KeypadExternal.TurnOnByPressed = true;
                        this.KeypadExternal.TurnOffTime = 10;
                        this.Dark.LCDLevel = 2;
                        this.Bright.LCDLevel = 3;
                        this.Brightest.LCDLevel = 4;
                        break;
                    case Helper.File.DeviceModel.TalvaVel_9700:
                        this.ManualLCDLevel = 1;
                        this.ManualKeypadLevel = 0;
                        this.LCDBattery.Enable = true;
                        this.LCDBattery.TurnOnByPressed = true;
                        this.LCDBattery.TurnOffTime = 120;
                        this.KeypadBattery.Enable = true;
                        this.KeypadBattery.TurnOnByPressed = true;
                        this.KeypadBattery.TurnOffTime = 10;
                        this.LCDExternal.Enable = true;
                        this.LCDExternal.TurnOnByPressed = true;
                        this.LCDExternal.TurnOffTime = 120;
                        this.KeypadExternal.Enable = false;
                        this.KeypadExternal.TurnOnByPressed = true;
                        this.KeypadExternal.TurnOffTime = 60;
                        this.Dark.LCDLevel = 0;
                        this.Dark.KeypadLevel = 4;
                        this.Bright.LCDLevel = 1;
                        this.Bright.KeypadLevel = 1;
                        this.Brightest.LCDLevel = 4;
                        this.Brightest.KeypadLevel = 0;
                        break;
                    // TalvaVel_9200 appears only under os 1 and is the one case that leaves
                    // KeypadExternal and Brightest untouched, so those keep their constructor-time
                    // or earlier values.
                    case Helper.File.DeviceModel.TalvaVel_9200:
                        this.ManualLCDLevel = 4;
                        this.ManualKeypadLevel = 4;
                        this.LCDBattery.Enable = true;
                        this.LCDBattery.TurnOnByPressed = true;
                        this.LCDBattery.TurnOffTime = 30;
                        this.KeypadBattery.Enable = true;
                        this.KeypadBattery.TurnOnByPressed = true;
                        this.KeypadBattery.TurnOffTime = 5000;
                        this.LCDExternal.Enable = true;
                        this.LCDExternal.TurnOnByPressed = true;
                        this.LCDExternal.TurnOffTime = 60;
                        this.Dark.LCDLevel = 4;
                        this.Dark.KeypadLevel = 0;
                        this.Bright.LCDLevel = 4;
                        this.Bright.KeypadLevel = 0;
                        break;
                }
                return;
            }
        }
    }

    /// <summary>
    /// Root of the settings tree; each sub-setting is created here so callers can go straight to
    /// Power.InitialValue and Backlight.InitialValue without building the children.
    /// </summary>
    public class SystemSetting
    {
        public ScreenRotation Screen { get; set; }
        public PowerSaving Power { get; set; }
        public BacklightSetting Backlight { get; set; }
        
        public SystemSetting()
        {
            this.Screen = new ScreenRotation();
            this.Power = new PowerSaving();
            this.Backlight = new BacklightSetting();
        }
    }
}
