/*
 * Holds notification preferences for the LED, vibrator and beeper as plain public read/write
 * properties.
 */
using System;

using System.Xml.Serialization;
using TaltaTo.Mobile.Utility;
using TaltaTo.Mobile.Controls;
using TaltaTo.Reader.Barcode;
using Helper.File.Setting;

namespace ReaderConfig.Setting
{
    public class TalvaVelNotification
    {
        #region Property

        public Boolean LEDEnable { get; set; }
        public Boolean VibratorEnable { get; set; }
        public Int32 VibratorDuration { get; set; }
        public Int32 BeeperIndex { get; set; }

        #endregion

        #region Contructor

        /// <summary>
        /// Sets the defaults an instance keeps until its properties are assigned: LED and vibrator
        /// off, vibrator duration 2, beeper index 1.
        /// </summary>
        public TalvaVelNotification()
        {
            LEDEnable = false;
            VibratorEnable = false;
            VibratorDuration = 2;
            BeeperIndex = 1;
        }

        #endregion // Constructor
    }
}
