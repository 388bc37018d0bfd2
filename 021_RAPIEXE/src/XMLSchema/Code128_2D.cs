using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader Code128_2D Setting
    /// </summary>
    public class Code128_2D
    {
        /// <summary>
        /// Enable Code128,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int Enable { get; set; }
        /// <summary>
        /// UCC EAN-128,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int UccEan128 { get; set; }
        /// <summary>
        /// ISBT-128,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int Isbt128 { get; set; }
        /// <summary>
        /// Enable ISBT Concatenation,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int EnableIsbtConcatenation { get; set; }
        /// <summary>
        /// ISBT Concatenation Redundancy,
        /// Range { 0=1 Times, 1=2 Times, 2=3 Times }
        /// </summary>
        public int IsbtConcatenationRedundancy { get; set; }
        /// <summary>
        /// Decode Max DataLength
        /// </summary>
        public int Length1 { get; set; }
        /// <summary>
        /// Decode Min DataLength
        /// </summary>
        public int Length2 { get; set; }

        /// <summary>
        /// ProductName is the only member given a value; every int setting stays at 0.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// Unlike Code128_1D, this class also carries Length1 and Length2, which start at 0.
        /// IsbtConcatenationRedundancy starts at 0, which means 1 time.
        /// </summary>
        public Code128_2D()
        {
            ProductName = string.Empty;
        }
    }
}
