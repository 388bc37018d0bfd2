/*
 * Holds an LCD level and a keypad level; BacklightSetting keeps one per ambient band.
 */
namespace MobileDeployment
{
    public class AmbientDetail
    {
        public int LCDLevel { get; set; }
        public int KeypadLevel { get; set; }
    }
}
