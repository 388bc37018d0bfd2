/*
 * Pairs a barcode's content string with an integer code length.
 */
using TaltaTo.Mobile.Utility;

namespace ReaderConfig
{
    public class BarcodeData
    {
        public string Content { get; set; }
        public int CodeLength { get; set; }
    }
}
