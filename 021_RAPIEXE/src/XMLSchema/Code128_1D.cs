using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader Code128_1D Setting
    /// </summary>
    public class Code128_1D
    {
        /// <summary>
        /// Enable Code128,
        /// Range { 0=Disable,
        ///         1=Enable }
        /// </summary>
        public int Enable { get; set; }
        /// <summary>
        /// UCC EAN-128,
        /// Range { 0=Disable,
        ///         1=Enable }
        /// </summary>
        public int UccEan128 { get; set; }
        /// <summary>
        /// ISBT-128,
        /// Range { 0=Disable,
        ///         1=Enable }
        /// </summary>
        public int Isbt128 { get; set; }
        /// <summary>
        /// Enable ISBT Concatenation,
        /// Range { 0=Disable,
        ///         1=Enable }
        /// </summary>
        public int EnableIsbtConcatenation { get; set; }
        /// <summary>
        /// ISBT Concatenation Redundancy,
        /// Range { 0=1 Times,
        ///         1=2 Times,
        ///         2=3 Times }
        /// </summary>
        public int IsbtConcatenationRedundancy { get; set; }

        /// <summary>
        /// ProductName is the only member given a value; every int setting stays at 0.
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// IsbtConcatenationRedundancy starts at 0, which in its range means 1 time rather than
        /// off. The other switches start at 0, which means Disable.
        /// </summary>
        public Code128_1D()
        {
            ProductName = string.Empty;
        }
    }
}
