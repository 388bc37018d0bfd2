namespace ReaderConfig.UI
{
    partial class AIMForm
    {
        /// <summary>The symbology list of cbo_symbology, in the order of its items.</summary>
        private enum Symbology
        {
            Codabar, Code39, Trioptic, Code93, Code128Family, Interleaved25, Discrete25,
            GS1DataBar14, GS1DataBarLimited, GS1DataBarExpanded, MSI, EANUPC, Bookland
        }

        /// <summary>The reader's code ID modes (MiscellaneousOption.TransmitCodeID) shown as "all
        /// symbologies"; 0 is off and 2 the custom code list.</summary>
        private enum AimCodeChoice : byte
        {
            AIMCodeID = 1,
            AIMShortCode = 3
        }

        /// <summary>The items of cbo_mode.</summary>
        private enum ExecutionChoice
        {
            All,
            Customize
        }
    }
}
