using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader Code11_2D Setting
    /// </summary>
    public class Code11_2D
    {
        /// <summary>
        /// Enable Code11,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int Enable { get; set; }
        /// <summary>
        /// Check Digit Verification,
        /// Range { 0= None,
        ///         1= 1 Digit,
        ///         2=2 Digit }
        /// </summary>
        public int CheckDigitVerification { get; set; }
        /// <summary>
        /// Transmit Check Digit,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int TransmitCheckDigit { get; set; }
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
        /// A new instance has Code11 disabled with check digit verification set to None, so
        /// TransmitCheckDigit has no checked digit to send. Both length limits start at 0.
        /// </summary>
        public Code11_2D()
        {
            ProductName = string.Empty;
        }
    }
}
