using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader AdaptiveScanning_1D Setting
    /// </summary>
    public class AdaptiveScanning_1D
    {
        /// <summary>
        /// Advanced Scan Mode,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int Enable { get; set; }

        /// <summary>
        /// ProductName is the only member given a value; Enable stays at 0.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// A new instance has advanced scan mode disabled.
        /// </summary>
        public AdaptiveScanning_1D()
        {
            ProductName = string.Empty;
        }
    }
}
