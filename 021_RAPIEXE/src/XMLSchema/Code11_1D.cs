using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader Code11_1D Setting
    /// </summary>
    public class Code11_1D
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
        ///         2= 2 Digit }
        /// </summary>
        public int CheckDigitVerification { get; set; }
        /// <summary>
        /// Transmit Check Digit,
        /// Range { 0=Disable,
        ///         1=Enable }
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
        /// ProductName is the only member given a value here; every int setting stays at its
        /// default of 0.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// Length1 and Length2 are both left at 0 here, so a new instance carries 0 for both the
        /// maximum and the minimum length until they are filled in.
        /// </summary>
        public Code11_1D()
        {
            ProductName = string.Empty;
        }
    }
}
