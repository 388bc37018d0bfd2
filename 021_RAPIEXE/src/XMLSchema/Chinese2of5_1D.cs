using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader Chinese2of5_1D Setting
    /// </summary>
    public class Chinese2of5_1D
    {
        /// <summary>
        /// Enable Chinese 2_of_5,
        /// Range { 0=Disable,
        ///         1=Enable }
        /// </summary>
        public int Enable { get; set; }

        /// <summary>
        /// ProductName is the only member given a value; Enable stays at 0.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// A new instance has Chinese 2 of 5 disabled.
        /// </summary>
        public Chinese2of5_1D()
        {
            ProductName = string.Empty;
        }
    }
}
