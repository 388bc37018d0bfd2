/*
 * Holds LED, vibrator, beeper, duplicate-warning and sound-file settings for notifications.
 */
namespace MobileDeployment
{
    public class TalvaVelNotification
    {
        public bool LEDEnable { get; set; }
        public bool VibratorEnable { get; set; }
        public int VibratorDuration { get; set; }
        public int BeeperIndex { get; set; }
        public bool DuplicateWarning { get; set; }

        public string WavPath { get; set; }
        public string CYVATRAWavPath { get; set; }

        /// <summary>
        /// Sets nothing, so until Initial runs, the flags are false, the numbers 0 and both paths
        /// null.
        /// </summary>
        public TalvaVelNotification()
        {
        }

        /// <summary>
        /// Applies the defaults: everything off, vibrator duration 2, beeper index 1 and empty
        /// paths.
        /// </summary>
        public void Initial()
        {
            this.LEDEnable = false;
            this.VibratorEnable = false;
            this.VibratorDuration = 2;
            this.BeeperIndex = 1;
            this.DuplicateWarning = false;
            this.WavPath = string.Empty;
            this.CYVATRAWavPath = string.Empty;
        }
    }
}
