namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader NotificationSound Setting
    /// </summary>
    public class NotificationSound
    {
        /// <summary>
        /// Enable Compare Data
        /// </summary>
        public int EnableCompareData { get; set; }
        /// <summary>
        /// Enable Same Data Reader Good Read Beep
        /// </summary>
        public int SameDataGoodReadBeep { get; set; }
        /// <summary>
        /// Enable Reader Same Data Wave Compare Data
        /// </summary>
        public string SameDataWavePath { get; set; }

        /// <summary>
        /// ProductName starts empty, not null, like SameDataWavePath.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// Both switches start at 0, and the wave path is an empty string, so code that uses the
        /// path gets a string rather than null.
        /// </summary>
        public NotificationSound()
        {
            EnableCompareData = 0;
            SameDataGoodReadBeep = 0;
            SameDataWavePath = string.Empty;
            ProductName = string.Empty;
        }

    }
}
