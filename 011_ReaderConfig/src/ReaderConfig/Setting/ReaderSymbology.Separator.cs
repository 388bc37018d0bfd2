namespace MobileDeployment
{
    /// <summary>
    /// The GS1-128 separator as ReaderConfig's profiles (ParserVersion 5) carry it, beside the
    /// shared SeparatorEnable/SeparatorReplaceChar: the reader's separator mode (0 off, 1 one
    /// replacement character, 2 a character group) and the character group itself.
    /// </summary>
    public partial class ReaderSymbology
    {
        public int SeparatorMode { get; set; }
        public byte[] SeparatorReplaceString { get; set; }
    }
}
