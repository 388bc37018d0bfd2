using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader Msi_2D Setting
    /// </summary>
    public class Msi_2D
    {
        /// <summary>
        /// Enable MSI,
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
        /// Range { 0=Disable
        ///         1=Enable }
        /// </summary>
        public int CheckDigitVerification { get; set; }
        /// <summary>
        /// Transmit Check Digit,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int TransmitCheckDigit { get; set; }
        /// <summary>
        /// Check Digit Algorithm,
        /// Range { 10=Mod10, 11=Mod11, 12=Mod11_Mod10 }
        /// </summary>
        public int CheckDigitAlgorithm { get; set; }

        /// <summary>
        /// ProductName is the only member given a value; every int setting stays at 0.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// CheckDigitAlgorithm starts at 0, which is outside its listed values 10 to 12, so it must
        /// be set before the value is stored. The switches start disabled.
        /// </summary>
        public Msi_2D()
        {
            ProductName = string.Empty;
        }

    }
}
