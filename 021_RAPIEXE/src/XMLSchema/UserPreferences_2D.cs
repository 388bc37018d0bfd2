using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader UserPreferences_2D Setting
    /// </summary>
    public class UserPreferences_2D
    {
        /// <summary>
        /// Decode Session Timeout,
        /// Range { 2000 - 60000 }
        /// </summary>
        public int DecodeSessionTimeout { get; set; }
        /// <summary>
        /// Timeout Between Same Symbol,
        /// Range { 100 - 2550 }
        /// </summary>
        public int TimeoutBetweenSameSymbol { get; set; }
        /// <summary>
        /// Trigger Mode,
        /// Range { 0=Disable, 1=Enable, 2=Host Trigger, 3=Level Trigger, 4=Pulse }
        /// </summary>
        public int TriggerMode { get; set; }

        /// <summary>
        /// ProductName is the only member given a value; every int setting stays at 0.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// DecodeSessionTimeout has a range of 2000 to 60000 and TimeoutBetweenSameSymbol a range
        /// of 100 to 2550. Both start at 0, below their ranges. TriggerMode starts at Disable.
        /// </summary>
        public UserPreferences_2D()
        {
            ProductName = string.Empty;
        }
    }
}
