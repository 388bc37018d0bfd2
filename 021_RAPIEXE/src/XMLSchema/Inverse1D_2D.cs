using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader Inverse1D_2D Setting
    /// </summary>
    public class Inverse1D_2D
    {
        /// <summary>
        /// Enable 1D Inverse,
        /// Range  { 0=Disable
        ///          1=Enable, Regular Priority
        ///          2=Inverse Autodect Priority  }
        /// </summary>
        public int Enable1DInverse { get; set; }

        /// <summary>
        /// ProductName is the only member given a value; Enable1DInverse stays at 0.
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// Enable1DInverse starts at 0, which means Disable. It has three states, 0, 1 and 2, so it
        /// is not a plain on/off switch.
        /// </summary>
        public Inverse1D_2D()
        {
            ProductName = string.Empty;
        }
    }
}
