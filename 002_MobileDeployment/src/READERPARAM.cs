/*
 * A serializable settings record for a scanner reader. It holds escape strings that switch the
 * scanner on and off, plus sound paths, vibration times, texts and type codes for good-read and
 * error feedback. The constructor fills in defaults.
 */
using System.Runtime.Serialization; 

namespace MobileDeployment
{
    [DataContract] 
    public class READERPARAM
    {
        [DataMember] 
        public bool isEnableScannerByESCCmd { get; set; } 
        
        [DataMember] 
        public string scannerEnableESC { get; set; } 

        [DataMember]
        public string scannerDisableESC { get; set; } 

        [DataMember]
        public string goodFeedBackESC { get; set; } 

        [DataMember]
        public string goodFeedBackSoundPath { get; set; }

        [DataMember]
        public int goodFeedVibrationTime { get; set; } 

        [DataMember]
        public string errorFeedBackESC { get; set; } 

        [DataMember]
        public string errorFeedBackSoundPath { get; set; } 

        [DataMember]
        public int errorFeedVibrationTime { get; set; } 

        [DataMember]
        public string cmdScannerSoundPath { get; set; } 

        [DataMember]
        public int cmdScannerVibrationTime { get; set; } 

        [DataMember]
        public string goodFeedBackText { get; set; } 

        [DataMember]
        public string errorFeedBackText { get; set; } 

        [DataMember]
        public int goodFeedBackType { get; set; } 

        [DataMember]
        public int errorFeedBackType { get; set; 
        }

        /// <summary>
        /// Turns on escape-command scanner control, sets the enable and disable sequences, and
        /// empties every path and text. The two feedback type codes are not assigned, so they keep
        /// their int default of 0. DataContractSerializer does not run constructors when it
        /// deserializes, so these defaults do not fill in members that are missing from the
        /// incoming data.
        /// </summary>
        public READERPARAM()
        {
            this.isEnableScannerByESCCmd = true;
            this.scannerEnableESC = "\x1b[99h";
            this.scannerDisableESC = "\x1b[99l";
            this.goodFeedBackESC = System.String.Empty; 
            this.goodFeedBackSoundPath = System.String.Empty; 
            this.errorFeedBackESC = System.String.Empty; 
            this.errorFeedBackSoundPath = System.String.Empty; 
            this.cmdScannerSoundPath = System.String.Empty; 
            this.goodFeedBackText = System.String.Empty; 
            this.errorFeedBackText = System.String.Empty; 
            // The chained assignment gives all three vibration durations the value 0.
            this.goodFeedVibrationTime = this.errorFeedVibrationTime = this.cmdScannerVibrationTime = 0; 
        } 
    }
}
