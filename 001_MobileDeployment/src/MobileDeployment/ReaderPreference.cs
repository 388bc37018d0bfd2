/*
 * Holds barcode reader tuning values. The parameterless constructor sets a full default set. The
 * ID constructor sets only scan mode and timeouts per ID plus a shared group, so the rest keep
 * type defaults.
 */
namespace MobileDeployment
{
    public class ReaderPreference
    {
        public int DecodeTimeout { get; set; }
        public int Redundancy { get; set; }
        public int Security { get; set; }
        public int InterCharGap { get; set; }
        public int ScanMode { get; set; }
        public int ScanAngle { get; set; }
        public int TimeoutBetweenSameSymbol { get; set; }
        public bool PicklistMode { get; set; }
        public bool DisplayMode { get; set; }
        public bool DecodingAimingPattern { get; set; }
        public bool DecodingIllumination { get; set; }

        public bool AIMCodeID { get; set; }
        public bool CustomizeCodeID { get; set; }

        public string ModifierChar { get; set; }

        public int AimMode { get; set; }
        public int Tolerance { get; set; }
        public bool CenterDecodingEnable { get; set; }
        public int IIlluminationPowerLevel { get; set; }
        public int AimModeTimeout { get; set; }
        public bool AdaptiveScanning { get; set; }
        public int QuietZoneLevel { get; set; }
        public int ImagerDecodeMode { get; set; }
        public int Initial1DSearchArea { get; set; }

        /// <summary>
        /// Sets every property except DisplayMode, which stays false.
        /// </summary>
        public ReaderPreference()
        {
            this.DecodeTimeout = 30;
            this.Redundancy = 1;
            this.Security = 0;
            this.InterCharGap = 6;
            this.ScanMode = 0;
            this.ScanAngle = 6;
            this.PicklistMode = false;
            this.DecodingAimingPattern = true;
            this.DecodingIllumination = true;
            this.TimeoutBetweenSameSymbol = 10;
            this.AIMCodeID = false;
            this.CustomizeCodeID = false;
            this.ModifierChar = string.Empty;

            this.AimMode = 0;
            this.Tolerance = 0;
            this.CenterDecodingEnable = false;
            this.IIlluminationPowerLevel = 10;
            this.AimModeTimeout = 1;
            this.AdaptiveScanning = true;
            this.QuietZoneLevel = 1;
            this.ImagerDecodeMode = 1;
            this.Initial1DSearchArea = 4;
        }

        /// <summary>
        /// Does not chain to the parameterless constructor, so unset values keep type defaults. For
        /// ID 1, IIlluminationPowerLevel, ImagerDecodeMode and AimModeTimeout are 0 and
        /// AdaptiveScanning is false, rather than 10, 1, 1 and true. An ID matching no case, such
        /// as 6, also leaves ScanMode, DecodeTimeout and TimeoutBetweenSameSymbol at 0.
        /// </summary>
        public ReaderPreference(int ID)
        {
            switch (ID)
            {
                case 1:
                case 2:
                case 4:
                case 8:
                case 9:
                    // This group alone uses ScanMode 8; the other cases use 0.
                    this.ScanMode = 8;
                    this.DecodeTimeout = 30;
                    this.TimeoutBetweenSameSymbol = 10;
                    break;
                case 3:
                case 5:
                case 11:
                    this.ScanMode = 0;
                    this.DecodeTimeout = 30;
                    this.TimeoutBetweenSameSymbol = 10;
                    // This group also sets illumination power to 10, which the other groups leave
                    // at 0.
                    this.IIlluminationPowerLevel = 10;
                    break;
                // ID 7 uses shorter timeouts, 20 and 3 against 30 and 10, and is the only case
                // setting ImagerDecodeMode and Initial1DSearchArea.
                case 7:
                    this.ScanMode = 0;
                    this.DecodeTimeout = 20;
                    this.TimeoutBetweenSameSymbol = 3;
                    this.ImagerDecodeMode = 1;
                    this.Initial1DSearchArea = 4;
                    break;
            }

            // Applied after the switch for every ID, these match the parameterless defaults.
            this.Redundancy = 1;
            this.Security = 0;
            this.InterCharGap = 6;
            this.ScanAngle = 6;
            this.PicklistMode = false;
            this.DecodingAimingPattern = true;
            this.DecodingIllumination = true;
            this.AIMCodeID = false;
            this.CustomizeCodeID = false;
            this.ModifierChar = string.Empty;
        }
    }
}
