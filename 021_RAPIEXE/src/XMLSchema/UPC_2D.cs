using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader UPC_2D Setting
    /// </summary>
    public class UPC_2D
    {
        /// <summary>
        /// Enable UPC-A,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int EnableUPC_A { get; set; }
        /// <summary>
        /// Enable UPC-E0,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int EnableUPC_E { get; set; }
        /// <summary>
        /// Enable UPC-E1,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int EnableUPC_E1 { get; set; }
        /// <summary>
        /// UPC/EAN/JAN Decode Supplementals,
        /// Range { 0=Ignore Supplementals,
        ///         1=Autodiscriminate Supplementals,
        ///         2=Decode Only UPC/EAN/JAN with Supplementals,
        ///         3=Enable UPC/EAN/JAN Supplemental Redundancy }
        /// </summary>
        public int UPC_EAN_JAN_DecodeSupplementals { get; set; }
        /// <summary>
        /// UPC/EAN/JAN Supplemental Redundancy‡,
        /// Range { 2, 5, 7=Off }
        /// </summary>
        public int UPC_EAN_JAN_SupplementalsRedundancy { get; set; }
        /// <summary>
        /// Transmit UPC-A Check Digit,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int TransmitUPC_AcheckDigit { get; set; }
        /// <summary>
        /// Transmit UPC-E Check Digit,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int TransmitUPC_EcheckDigit { get; set; }
        /// <summary>
        /// Transmit UPC-E1 Check Digit,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int TransmitUPC_E1checkDigit { get; set; }
        /// <summary>
        /// UPC-A Preamble,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int PreambleUPC_A { get; set; }
        /// <summary>
        /// UPC-E Preamble,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int PreambleUPC_E { get; set; }
        /// <summary>
        /// UPC-E1 Preamble,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int PreambleUPC_E1 { get; set; }
        /// <summary>
        /// Convert UPC-E To UPC-A,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int ConvertUPC_EtoA { get; set; }
        /// <summary>
        /// Convert UPC-E1 To UPC-A,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int ConvertUPC_E1ToA { get; set; }
        /// <summary>
        /// UCC Coupon Extended Code,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int UccCouponExtendedCode { get; set; }
        /// <summary>
        /// Convert UPC-A To Ean-13,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int ConvertUpcAToEan13 { get; set; }

        /// <summary>
        /// ProductName is the only member given a value; every int setting stays at 0.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// UPC_EAN_JAN_SupplementalsRedundancy accepts 2, 5 and 7 here, while UPC_1D lists only 2
        /// and 7. It starts at 0, which is outside both lists. This class has no LinearDecode or
        /// UpcEanSecurityLevel setting. Every switch starts disabled, and the supplementals setting
        /// starts at Ignore.
        /// </summary>
        public UPC_2D()
        {
            ProductName = string.Empty;
        }
    }
}
