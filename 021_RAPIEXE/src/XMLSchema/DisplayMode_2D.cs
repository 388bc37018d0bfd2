using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader DisplayMode_2D Setting
    /// </summary>
    public class DisplayMode_2D
    {
        /// <summary>
        /// Enable Display Mode,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int Enable { get; set; }

        /// <summary>
        /// ProductName is the only member given a value; Enable stays at 0.
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// A new instance has display mode disabled.
        /// </summary>
        public DisplayMode_2D()
        {
            ProductName = string.Empty;
        }
    }
}
