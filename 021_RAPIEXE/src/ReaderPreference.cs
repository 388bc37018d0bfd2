/*
 * Plain data holder for reader preferences. The parameterless constructor assigns defaults to
 * every property except DisplayMode. The ID constructor sets only the scan-mode and timing values
 * that differ by ID, then the shared flags. Any property that neither constructor assigns keeps
 * the .NET default: 0, false or null.
 */
using System.Xml.Serialization;

namespace RAPI_EXE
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
        /// Assigns defaults to every property except DisplayMode, which stays false.
        /// </summary>
        public ReaderPreference()
        {
            DecodeTimeout = 30;
            Redundancy = 1;
            Security = 0;
            InterCharGap = 6;
            ScanMode = 0;
            ScanAngle = 6;
            PicklistMode = false;
            DecodingAimingPattern = true;
            DecodingIllumination = true;
            TimeoutBetweenSameSymbol = 10;
            AIMCodeID = false;
            CustomizeCodeID = false;
            ModifierChar = string.Empty;

            AimMode = 0;
            Tolerance = 0;
            CenterDecodingEnable = false;
           
            IIlluminationPowerLevel = 10;
            AimModeTimeout = 1;

            AdaptiveScanning = true;
            QuietZoneLevel = 1;
            ImagerDecodeMode = 1;
            Initial1DSearchArea = 4;
        }
        public ReaderPreference(int ID)
        {
            // Properties such as AimMode, Tolerance, AimModeTimeout, AdaptiveScanning and
            // QuietZoneLevel are never assigned in this constructor, so they stay at 0 or false.
            // For IDs outside the listed cases, ScanMode and both timeouts also stay 0.
            // IIlluminationPowerLevel is set only for IDs 3, 5 and 11, so for ID 1 it remains 0.
            switch (ID)
            {
                // IDs 1, 2, 4, 8 and 9 get ScanMode 8, while the other listed IDs get ScanMode 0.
                case 1:
                case 2:
                case 4:
                case 8:
                case 9:
                     ScanMode = 8;
                     DecodeTimeout = 30;
                     TimeoutBetweenSameSymbol = 10;
                     break;
                case 3:
                case 5:
                case 11:
                     ScanMode = 0;
                     DecodeTimeout = 30;
                     TimeoutBetweenSameSymbol = 10;
                     IIlluminationPowerLevel = 10;
                     break;
                // Only ID 7 gets the shorter timeouts, 20 and 3, and only ID 7 sets
                // ImagerDecodeMode and Initial1DSearchArea.
                case 7:
                    ScanMode = 0;
                    DecodeTimeout = 20;
                    TimeoutBetweenSameSymbol = 3;
                    ImagerDecodeMode = 1; 
                    Initial1DSearchArea = 4;
                    break;
                default:
                    break;
            }
            // These shared values are applied after the switch for every ID, including IDs not
            // listed in it.
            Redundancy = 1;
            Security = 0;
            InterCharGap = 6;
            ScanAngle = 6;
            PicklistMode = false;
            DecodingAimingPattern = true;
            DecodingIllumination = true;
            AIMCodeID = false;
            CustomizeCodeID = false;
            ModifierChar = string.Empty;
        }
    }
}
