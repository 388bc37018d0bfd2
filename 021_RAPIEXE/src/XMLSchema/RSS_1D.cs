using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader RSS_1D Setting
    /// </summary>
    public class RSS_1D
    {
        /// <summary>
        /// Enable RSS-14,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int Rss14 { get; set; }
        /// <summary>
        /// Enable RSS-Limited,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int RssUmited { get; set; }
        /// <summary>
        /// Enable RSS-Expanded,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int RssExpanded { get; set; }
        /// <summary>
        /// Convert To UPC/EAN,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int ConvertToUPC_EAN { get; set; }

        /// <summary>
        /// ProductName is the only member given a value; every int setting stays at 0.
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// A new instance has all three RSS variants and the UPC/EAN conversion disabled.
        /// </summary>
        public RSS_1D()
        {
            ProductName = string.Empty;
        }
    }
}
