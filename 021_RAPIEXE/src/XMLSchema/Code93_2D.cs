using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader  Code93_2D Setting
    /// </summary>
    public class Code93_2D
    {
        /// <summary>
        /// Enable Code93,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int Enable { get; set; }
        /// <summary>
        /// Decode Max DataLength
        /// </summary>
        public int Length1 { get; set; }
        /// <summary>
        /// Decode Min DataLength
        /// </summary>
        public int Length2 { get; set; }

        /// <summary>
        /// ProductName is the only member given a value; Enable, Length1 and Length2 stay at 0.
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// A new instance has Code93 disabled and both length limits at 0.
        /// </summary>
        public Code93_2D()
        {
            ProductName = string.Empty;
        }
    }
}
