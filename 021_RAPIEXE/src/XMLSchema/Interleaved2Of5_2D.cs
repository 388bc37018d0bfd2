using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader Interleaved2Of5_2D Setting
    /// </summary>
    public class Interleaved2Of5_2D
    {
        /// <summary>
        /// Enable Interleaved 2_Of_5,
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
        /// Check Digit Verification,
        /// Range { 0=None 
        ///         1= 1 Digit,
        ///         2= 2 Digit }
        /// </summary>
        public int CheckDigitVerification { get; set; }
        /// <summary>
        /// Transmit Check Digit,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int TransmitCheckDigit { get; set; }
        /// <summary>
        /// Convert To Ean-13,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int ConvertToEan13 { get; set; }
        /// <summary>
        /// Interleaved 2of5 Security Level,
        /// Range { 0=Don't check absent IC, 1=Require a feasible number of IC Symbols,
        ///         2=Require an exact match of the number of IC Symbols encoded }
        /// </summary>
        public int SecurityLevel { get; set; }

        /// <summary>
        /// ProductName is the only member given a value; every int setting stays at 0.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// SecurityLevel exists only in this 2D class and starts at 0, which means absent IC
        /// symbols are not checked. CheckDigitVerification starts at None and ConvertToEan13 starts
        /// disabled. Both length limits start at 0.
        /// </summary>
        public Interleaved2Of5_2D()
        {
            ProductName = string.Empty;
        }
    }
}
