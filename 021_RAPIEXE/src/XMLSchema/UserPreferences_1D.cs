using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader UserPreferences_1D Setting
    /// </summary>
    public class UserPreferences_1D
    {
        /// <summary>
        /// Laser On Time
        /// Range { 100 - 20000 }
        /// </summary>
        public int LaserOnTime { get; set; }
        /// <summary>
        /// Scan Angle_SE955
        /// Range  { 0=Standard, 1=Wide }
        /// </summary>
        public int ScanAngle_SE955 { get; set; }
        /// <summary>
        /// Scan Angle_SE965
        /// Range  { 0=Narrow, 1=Standard, 2=Wide }
        /// </summary>
        public int ScanAngle_SE965 { get; set; }
        /// <summary>
        /// Timeout Between Same Symbol,
        /// Range { 100 - 2550 }
        /// </summary>
        public int TimeoutBetweenSameSymbol { get; set; }
        /// <summary>
        /// Linear Code Type Security Levels,
        /// Range  { 0=Lowest Security, 1, 2, 3=Highest Security }
        /// </summary>
        public int LinearCodeTypeSecurityLevels { get; set; }
        /// <summary>
        /// Bidirectional Redundancy,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int BidirectionalRedundancy { get; set; }
        /// <summary>
        /// Trigger Mode
        /// Range  { 0=Disable, 1=Enable, 2=Host Trigger,
        ///          3=Level Trigger, 4=Pulse }
        /// </summary>
        public int TriggerMode { get; set; }

        /// <summary>
        /// ProductName is the only member given a value; every int setting stays at 0.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// LaserOnTime has a range of 100 to 20000 and TimeoutBetweenSameSymbol a range of 100 to
        /// 2550. Both start at 0, below their ranges, so they must be set before the settings are
        /// stored. ScanAngle_SE955 starts at 0, which means Standard, while ScanAngle_SE965 starts
        /// at 0, which means Narrow. TriggerMode starts at 0, which means Disable.
        /// </summary>
        public UserPreferences_1D()
        {
            ProductName = string.Empty;
        }
    }
}
