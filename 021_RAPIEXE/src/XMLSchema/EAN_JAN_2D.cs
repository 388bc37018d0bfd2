using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader EAN_JAN_2D Setting
    /// </summary>
    public class EAN_JAN_2D
    {
        /// <summary>
        /// Enable EAN-8/JAN-8,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int EnableEAN8_JAN8 { get; set; }
        /// <summary>
        /// Enable EAN-13/JAN-13,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int EnableEAN13_JAN13 { get; set; }
        /// <summary>
        /// Enable Bookland EAN,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int EnableBooklandEAN { get; set; }
        /// <summary>
        /// UPC/EAN/JAN Decode Supplementals,
        /// Range { 0=Ignore Supplementals,
        ///         1=Autodiscriminate Supplementals,
        ///         2=Decode Only UPC/EAN/JAN with Supplementals,
        ///         3=Enable UPC/EAN/JAN Supplemental Redundancy }
        /// </summary>
        public int UPC_EAN_JAN_decodeSupplementals { get; set; }
        /// <summary>
        /// UPC/EAN/JAN Supplemental Redundancy‡,
        /// Range { 2, 5, 7=Off }
        /// </summary>
        public int UPC_EAN_JAN_supplementalsRedundancy { get; set; }
        /// <summary>
        /// EAN-8/JAN-8 Extend†,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int EAN8_JAN8_Extend { get; set; }
        /// <summary>
        /// UCC Coupon Extended Code,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int UccCouponExtendedCode { get; set; }
        /// <summary>
        /// Bookland ISBN Format,
        /// Range { 10=ISBN-10, 11=ISBN-13, 12=Auto }
        /// </summary>
        public int BooklandIsbnFormat { get; set; }
        /// <summary>
        /// Enable ISSN-EAN,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int EnableIssnEan { get; set; }
        /// <summary>
        /// Transmit EAN-13 Check Digit,
        /// Range { 0=Disable ,1=Enable }
        /// </summary>
        public int TransmitEAN13CheckDigit { get; set; }

        /// <summary>
        /// ProductName is the only member given a value; every int setting stays at 0.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// UPC_EAN_JAN_supplementalsRedundancy lists 2, 5 and 7, one value more than EAN_JAN_1D
        /// allows. BooklandIsbnFormat lists 10 to 12. Both start at 0, which is not a listed value.
        /// EnableIssnEan exists only in this 2D class, and this class has no security level
        /// setting.
        /// </summary>
        public EAN_JAN_2D()
        {
            ProductName = string.Empty;
        }

    }
}
