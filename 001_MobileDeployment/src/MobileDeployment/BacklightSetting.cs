/*
 * Groups backlight configuration: manual LCD and keypad levels, on and off timing for the LCD and
 * keypad on battery and on external power, and levels for three ambient bands. The constructor
 * creates every nested object, so none is null after construction, and fills them with defaults.
 */
namespace MobileDeployment
{
    public class BacklightSetting
    {
        /// <summary>
        /// Manual is left false by default, and ManualLCDLevel and ManualKeypadLevel sit beside it,
        /// each starting at 1.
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

        public BacklightSetting()
        {
            this.ManualLCDLevel = 1;
            this.ManualKeypadLevel = 1;

            // Battery defaults use shorter turn-off times than external defaults: the LCD gets 120
            // against 600 and the keypad 10 against 60.
            this.LCDBattery = new BacklightDetail();
            this.LCDBattery.Enable = true;
            this.LCDBattery.TurnOnByPressed = true;
            this.LCDBattery.TurnOffTime = 120;

            this.KeypadBattery = new BacklightDetail();
            this.KeypadBattery.Enable = true;
            this.KeypadBattery.TurnOnByPressed = true;
            this.KeypadBattery.TurnOffTime = 10;

            this.LCDExternal = new BacklightDetail();
            // External-power backlights start disabled, unlike the battery ones, while
            // TurnOnByPressed starts true for all four.
            this.LCDExternal.Enable = false;
            this.LCDExternal.TurnOnByPressed = true;
            this.LCDExternal.TurnOffTime = 600;

            this.KeypadExternal = new BacklightDetail();
            this.KeypadExternal.Enable = false;
            this.KeypadExternal.TurnOnByPressed = true;
            this.KeypadExternal.TurnOffTime = 60;

            // Ambient defaults move in opposite directions from Dark to Brightest: the LCD level
            // rises 0, 1, 2 while the keypad level falls 4, 1, 0.
            this.Dark = new AmbientDetail();
            this.Dark.LCDLevel = 0;
            this.Dark.KeypadLevel = 4;

            this.Bright = new AmbientDetail();
            this.Bright.LCDLevel = 1;
            this.Bright.KeypadLevel = 1;

            this.Brightest = new AmbientDetail();
            this.Brightest.LCDLevel = 2;
            this.Brightest.KeypadLevel = 0;
        }
    }
}
