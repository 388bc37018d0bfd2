namespace TaltaTo.Reader.Barcode
{
    /// <summary>
    /// The rw codes of the reader DLL's settings calls (Read=0x72, Write=0x77, as in Symbology).
    /// </summary>
    internal static class TagValue
    {
        public const int IOCTL_READ = 0x72;
        public const int IOCTL_WRITE = 0x77;
        public const int IOCTL_DATAOUTPUT_READ = 0x72;
        public const int IOCTL_DATAOUTPUT_WRITE = 0x77;
    }
}
