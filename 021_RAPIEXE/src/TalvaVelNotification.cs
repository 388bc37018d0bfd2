using System;

namespace RAPI_EXE
{
    /// <summary>
    /// define the single beep sound
    /// </summary>
    public class TalvaVelNotification
    {
        #region Properties

        /// <summary>
        /// Value that indicate enable of LED flash
        /// </summary>
        public bool LEDEnable
        {
            get;
            set;
        }

        /// <summary>
        /// Value that indicate enable of Vibrator
        /// </summary>
        public bool VibratorEnable
        {
            get;
            set;
        }

        /// <summary>
        /// Value that indicate qunatity of seconds that Vibrator runs
        /// </summary>
        public int VibratorDuration
        {
            get;
            set;
        }

        /// <summary>
        /// Value that presenting beeper index from 0 ~ 7.
        /// </summary>
        public int BeeperIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Value that presenting input duplication
        /// </summary>
        public bool DuplicateWarning
        {
            get;
            set;
        }

        /// <summary>
        /// Wav file path that is used as single beep sound.
        /// </summary>
        public string WavPath
        {
            get;
            set;
        }

        public string CYVATRAWavPath
        {
            get;
            set;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor of TalvaVelNotification
        /// </summary>
        public TalvaVelNotification()
        {
            this.LEDEnable = false;
            this.VibratorEnable = false;
            this.VibratorDuration = 2;
            this.BeeperIndex = 1;
            this.DuplicateWarning = false;
            this.WavPath = String.Empty;
            this.CYVATRAWavPath = String.Empty;
        }

        #endregion
    }
}
