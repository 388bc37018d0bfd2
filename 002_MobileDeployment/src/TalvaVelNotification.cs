/*
 * Holds notification settings: LED and vibrator switches, a vibrator duration, a beeper index, a
 * duplicate warning flag and two wave file paths. The constructor gives every one of them a fixed
 * default.
 */
using System;

namespace MobileDeployment
{
    public class TalvaVelNotification
    {
        public bool  LEDEnable { get; set; }

        public bool  VibratorEnable { get; set; }

        public int   VibratorDuration { get; set; }

        public int   BeeperIndex { get; set; }

        public bool  DuplicateWarning { get; set; }

        public string WavPath { get; set; }

        public string CYVATRAWavPath { get; set; }

        public TalvaVelNotification() 
        {
            LEDEnable           = false;
            VibratorEnable      = false;
            // The duration starts at 2 and the beeper index at 1. Both switches and the duplicate
            // warning start off, and both paths start empty rather than null.
            VibratorDuration    = 2;
            BeeperIndex         = 1;
            DuplicateWarning    = false;
            WavPath             = String.Empty;
            CYVATRAWavPath          = String.Empty;
        }
    } // End of TalvaVelNotification.cs
}
