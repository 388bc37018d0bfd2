using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader AimMode_2D Setting
    /// </summary>
    public class AimMode_2D
    {
        /// <summary>
        /// Aim Mode,
        /// Range  { 0=Continuous
        ///          1=Continuous Restarts After Good Decode
        ///          2=Enhanced Single-Read
        ///          3=Enhanced-Continue
        ///          4=Normal
        ///          5=Normal Display Restarts After Good Decode
        ///          6=Continue Restarts After Good Decode (Bar Code)
        ///          7=Single-Read }
        /// </summary>
        public int AimMode { get; set; }
        /// <summary>
        /// 2D Aiming Duration ,
        /// Range { 0-30000 }
        /// </summary>
        public int AimingDuration { get; set; }

        /// <summary>
        /// ProductName is the only member given a value; the other settings stay at 0.
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// AimMode starts at 0, which means Continuous. AimingDuration starts at 0, the bottom of
        /// its range of 0 to 30000. The mode codes match those in AimMode_1D.
        /// </summary>
        public AimMode_2D()
        {
            ProductName = string.Empty;
        }
    }
}
