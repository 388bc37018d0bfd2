using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader Symbologies_2D Setting
    /// </summary>
    public class Symbologies_2D
    {
        /// <summary>
        /// Enable PDF417,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int PDF417 { get; set; }
        /// <summary>
        /// Enable Micro PDF417,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int MicroPDF417 { get; set; }
        /// <summary>
        /// Enable Code128 Emulation,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int Code128Emulation { get; set; }
        /// <summary>
        /// Enable DataMatrix,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int DataMatrix { get; set; }
        /// <summary>
        /// DataMatrix Inverse,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int DataMatrixInverse { get; set; }
        /// <summary>
        /// Decode Mirror Image,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int DecodeMirrorImage { get; set; }
        /// <summary>
        /// Enable MaxiCode,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int MaxiCode { get; set; }
        /// <summary>
        /// Enable QR Code,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int QRCode { get; set; }
        /// <summary>
        /// Enable QR Inverse,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int QRCodeInverse { get; set; }
        /// <summary>
        /// Enable Micro QR,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int MicroQR { get; set; }
        /// <summary>
        /// Enable Aztec,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int AzTech { get; set; }
        /// <summary>
        /// Aztec Inverse,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int AzTechInverse { get; set; }

        /// <summary>
        /// ProductName is the only member given a value; every int setting stays at 0.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// Every symbology switch starts disabled. The inverse switches, DataMatrixInverse,
        /// QRCodeInverse and AzTechInverse, sit next to their base symbologies DataMatrix, QRCode
        /// and AzTech. Nothing in this class ties an inverse switch to its base switch; each is
        /// stored as its own value. DecodeMirrorImage and Code128Emulation are not tied to any
        /// single symbology in this class.
        /// </summary>
        public Symbologies_2D()
        {
            ProductName = string.Empty;
        }
    }
}
