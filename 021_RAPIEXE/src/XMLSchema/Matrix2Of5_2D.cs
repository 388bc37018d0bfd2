using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader Matrix2Of5_2D Setting
    /// </summary>
    public class Matrix2Of5_2D
    {
        /// <summary>
        /// Enable Matrix 2_Of_5,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int Enable { get; set; }
        /// <summary>
        /// Decode Max DataLength
        /// </summary>
        public int Length1 { get; set; }
        /// <summary>
        /// Decode Min DataLength
        /// </summary>
        public int Length2 { get; set; }
        /// <summary>
        /// Matrix 2_Of_5 Reduncancy,
        /// Range { 0=Standard Redundancy
        ///         1=Increased Redundancy}
        /// </summary>
        public int Redundancy { get; set; }
        /// <summary>
        /// Check Digit Verification,
        /// Range  { 0=Disable
        ///          1=Enable }
        /// </summary>
        public int CheckDigitVerification { get; set; }
        /// <summary>
        /// Transmit Check Digit,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int TransmitCheckDigit { get; set; }

        /// <summary>
        /// ProductName is the only member given a value; every int setting stays at 0.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// Redundancy starts at 0, which means Standard Redundancy. CheckDigitVerification starts
        /// disabled, so TransmitCheckDigit has no checked digit to send. Both length limits start
        /// at 0.
        /// </summary>
        public Matrix2Of5_2D()
        {
            ProductName = string.Empty;
        }
    }
}
