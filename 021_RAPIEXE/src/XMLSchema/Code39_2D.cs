using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader Code39_2D Setting
    /// </summary>
    public class Code39_2D
    {
        /// <summary>
        /// Enable Code39,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int Enable { get; set; }
        /// <summary>
        /// Trioptic,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int Trioptic { get; set; }
        /// <summary>
        /// Convert Code39 To Code32,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int Code39ToCode32 { get; set; }
        /// <summary>
        /// Decode Code32 Prefix,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int Code32Prefix { get; set; }
        /// <summary>
        /// Check Digit Verification,
        /// Range { 0= None, 1= Code39, 2= Code32 }
        /// </summary>
        public int CheckDigitVerification { get; set; }
        /// <summary>
        /// Transmit Check Digit,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int TransmitCheckDigit { get; set; }
        /// <summary>
        /// Full ASCII,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int FullASCII { get; set; }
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
        /// Every switch starts disabled. CheckDigitVerification starts at 0, which means None, so
        /// TransmitCheckDigit has no checked digit to send. Length1, the maximum, and Length2, the
        /// minimum, both start at 0 and need real values before decoding lengths mean anything.
        /// </summary>
        public Code39_2D()
        {
            ProductName = string.Empty;
        }
    }
}
