using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader Chinese2of5_2D Setting
    /// </summary>
    public class Chinese2of5_2D
    {
        /// <summary>
        /// Enable Chinese 2_of_5,
        /// Range { 0=Disable,
        ///         1=Enable }
        /// </summary>
        public int Enable { get; set; }

        /// <summary>
        /// ProductName is the only member given a value besides Enable.
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// Enable is set to 0 explicitly, which an int already defaults to, so the result matches
        /// Chinese2of5_1D.
        /// </summary>
        public Chinese2of5_2D()
        {
            Enable = 0;
            ProductName = string.Empty;
        }
    }
}
