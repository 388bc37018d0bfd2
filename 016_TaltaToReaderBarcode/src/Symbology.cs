using System;

using TaltaTo.Mobile.Utility;

namespace TaltaTo.Reader.Barcode
{
    public class Symbology
    {
        /// <summary>
        /// Read and Write are the opcodes handed to the driver calls as the io argument and printed
        /// in hex in the log lines, so Read logs as 0x72 and Write as 0x77.
        /// </summary>
        public const int Read = 0x72, Write = 0x77;

        protected string _logFile;
        protected ReaderModule mModule = ReaderModule.MotoSE955;
        protected Platform.PlatformID id;

        public Symbology()
        {
        }

        public virtual ClResult ReadValue()
        {
            return ClResult.S_OK;
        }

        public virtual ClResult WriteValue()
        {
            return ClResult.S_OK;
        }
    }
}
