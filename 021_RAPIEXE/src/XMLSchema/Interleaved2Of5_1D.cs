using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader Interleaved2Of5_1D Settings
    /// </summary>
    public class Interleaved2Of5_1D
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
        /// ProductName is the only member given a value; every int setting stays at 0.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// CheckDigitVerification starts at 0, which means None, so TransmitCheckDigit has no
        /// checked digit to send until verification is set to 1 or 2. ConvertToEan13 also starts
        /// disabled.
        /// </summary>
        public Interleaved2Of5_1D()
        {
            ProductName = string.Empty;
        }
    }
}
