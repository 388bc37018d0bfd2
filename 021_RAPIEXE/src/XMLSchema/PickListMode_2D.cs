using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader PickListMode_2D Setting
    /// </summary>
    public class PickListMode_2D
    {
        /// <summary>
        /// Enable Pricklist,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int Enable { get; set; }

        /// <summary>
        /// ProductName is the only member given a value; Enable stays at 0.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// A new instance has pick list mode disabled.
        /// </summary>
        public PickListMode_2D()
        {
            ProductName = string.Empty;
        }
    }
}
