using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader PostalCode_2D Setting
    /// </summary>
    public class PostalCode_2D
    {
        /// <summary>
        /// US Postnet,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int UsPostnet { get; set; }
        /// <summary>
        /// US Planet,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int UsPlanet { get; set; }
        /// <summary>
        /// Transmit US Check Digit,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int TransmitUSCheckDigit { get; set; }
        /// <summary>
        /// UK Postal,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int UkPostal { get; set; }
        /// <summary>
        /// Transmit UK Check Digit, 
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int TransmitUKCheckDigit { get; set; }
        /// <summary>
        /// Japan Postal,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int JapanPostal { get; set; }
        /// <summary>
        /// Australian Postal Code,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int AustralianPostal { get; set; }
        /// <summary>
        /// Dutch Postal Code,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int DutchPostal { get; set; }

        /// <summary>
        /// ProductName is the only member given a value; every int setting stays at 0.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// Every postal code and transmit switch starts disabled. TransmitUSCheckDigit applies to
        /// both US Postnet and US Planet, while TransmitUKCheckDigit applies to UK Postal only.
        /// Japan, Australian and Dutch postal codes have no transmit switch in this class.
        /// </summary>
        public PostalCode_2D()
        {
            ProductName = string.Empty;
        }
    }
}
