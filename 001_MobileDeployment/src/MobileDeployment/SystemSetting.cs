/*
 * Bundles screen, power-saving and backlight settings, all created by the constructor, so none is
 * null initially.
 */
namespace MobileDeployment
{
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
