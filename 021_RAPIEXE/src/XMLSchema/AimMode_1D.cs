using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader AimMode_1D Setting
    /// </summary>
    public class AimMode_1D
    {
        /// <summary>
        /// Aim Mode,
        /// Range { 0=Continuous, 1=Continuous Restarts After Good Read,
        ///         2=Enhanced Single-Read, 3=Enhanced-Continue, 4=Normal,
        ///         5=Normal Display Restarts After Good Read,
        ///         6=Continue Restarts After Good Read (Bar Code), 7=Single-Read }
        /// </summary>
        public int AimMode { get; set; }
        /// <summary>
        /// Aiming Timeout,
        /// Range { 0 - 30000 }
        /// </summary>
        public int AimingTimeout { get; set; }

        /// <summary>
        /// ProductName is the only member given a value; the other settings stay at 0.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// AimMode starts at 0, which means Continuous. AimingTimeout starts at 0, the bottom of
        /// its range of 0 to 30000.
        /// </summary>
        public AimMode_1D()
        {
            ProductName = string.Empty;
        }
    }
}
