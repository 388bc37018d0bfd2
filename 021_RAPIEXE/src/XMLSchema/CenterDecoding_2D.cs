using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader CenterDecoding_2D
    /// </summary>
    public class CenterDecoding_2D
    {
        /// <summary>
        /// Enable Center Decoding,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int Enable { get; set; }
        /// <summary>
        /// Center Mode,
        /// Range  { 0=Normal, 1=Center Line Indication, 2=GCL Indication }
        /// </summary>
        public int CenterMode { get; set; }
        /// <summary>
        /// Center Decoding Tolerance,
        /// Range { 0=Narrow, 2, 3=Normal, 4, 5=Wide }
        /// </summary>
        public int CenterDecodingTolerance { get; set; }

        /// <summary>
        /// ProductName is the only member given a value; every int setting stays at 0.
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// Center decoding starts disabled with CenterMode at Normal. CenterDecodingTolerance
        /// starts at 0, which means Narrow, not Normal, since Normal is 3.
        /// </summary>
        public CenterDecoding_2D()
        {
            ProductName = string.Empty;
        }
    }
}
