/*
 * Holds the enable flag, turn-off time and wake-on-press flag for one backlight under one power
 * source.
 */
namespace MobileDeployment
{
    public class BacklightDetail
    {
        public bool Enable { get; set; }
        public int TurnOffTime { get; set; }
        public bool TurnOnByPressed { get; set; }
    }
}
