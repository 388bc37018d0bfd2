using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader ImageOptions_2D Setting
    /// </summary>
    public class ImageOptions_2D
    {
        /// <summary>
        /// Enable Image,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int Enable { get; set; }
        /// <summary>
        /// Decoding Illumination,
        /// Range { 0=Off, 1=On }
        /// </summary>
        public int DecodingIllumination { get; set; }
        /// <summary>
        /// Decode Aiming Pattern,
        /// Range { 0=Off, 1=On }
        /// </summary>
        public int DecodeAimingPattern { get; set; }

        /// <summary>
        /// ProductName is the only member given a value; every int setting stays at 0.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// A new instance has imaging disabled, with illumination and the aiming pattern both Off.
        /// </summary>
        public ImageOptions_2D()
        {
            ProductName = string.Empty;
        }
    }
}
