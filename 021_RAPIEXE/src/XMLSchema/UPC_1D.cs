using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader UPC_1D Setting
    /// </summary>
    public class UPC_1D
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
        /// Range { 0=Ignore Supplementals, 1=Autodiscriminate Supplementals,
        ///         2=Decode Only UPC/EAN/JAN with Supplementals, 3=Enable UPC/EAN/JAN Supplemental Redundancy }
        /// </summary>
        public int UPC_EAN_JAN_DecodeSupplementals { get; set; }
        /// <summary>
        /// UPC/EAN/JAN Supplemental Redundancy‡,
        /// Range { 2,7=Off }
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
        /// UPC-E1Preamble,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int PreambleUPC_E1 { get; set; }
        /// <summary>
        /// Convert UPC-E To UPC-A,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int ConvertUPC_EtoA { get; set; }
        /// <summary>
        /// Convert UPC-E1To UPC-A,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int ConvertUPC_E1ToA { get; set; }
        /// <summary>
        /// UCC Coupon Extended Code,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int UccCouponExtendedCode { get; set; }
        /// <summary>
        /// Linear Decode†,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int LinearDecode { get; set; }
        /// <summary>
        /// UPC/EAN Security Level,
        /// Range { 10=Level 0 (Default), 11=Level 1, 12=Level 2, 13=Level 3 }
        /// </summary>
        public int UpcEanSecurityLevel { get; set; }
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
        /// UPC_EAN_JAN_SupplementalsRedundancy lists only 2 and 7, and UpcEanSecurityLevel lists
        /// only 10 to 13. Both start at 0, which is outside their lists, so they need a real value
        /// before use. UPC_EAN_JAN_DecodeSupplementals starts at 0, which means Ignore
        /// Supplementals. Every enable, transmit, preamble and convert switch starts disabled.
        /// </summary>
        public UPC_1D()
        {
            ProductName = string.Empty;
        }
    }
}
