using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader Discrete2Of5_1D Setting
    /// </summary>
    public class Discrete2Of5_1D
    {
        /// <summary>
        /// Enable Discrete 2_Of_5,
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
        /// ProductName is the only member given a value; the other settings stay at 0.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// A new instance has Discrete 2 of 5 disabled and both length limits at 0.
        /// </summary>
        public Discrete2Of5_1D()
        {
            ProductName = string.Empty;
        }
    }
}
