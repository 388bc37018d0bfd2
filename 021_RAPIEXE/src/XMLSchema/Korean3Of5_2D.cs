using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader Korean3Of5_2D Setting
    /// </summary>
    public class Korean3Of5_2D
    {
        /// <summary>
        /// Korean3of5 Enable,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int Enable { get; set; }

        /// <summary>
        /// ProductName is the only member given a value; Enable stays at 0.
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// A new instance has Korean 3 of 5 disabled.
        /// </summary>
        public Korean3Of5_2D()
        {
            ProductName = string.Empty;
        }
    }
}
