namespace Reader
{
    /// <summary>
    /// Parameters of UserPreferences_Extend: iVersion and iSize (bytes) say which of the values
    /// follow (version 3, 24 bytes: all four). The layout of the reader DLL's structure, as
    /// TaltaTo.Reader.Barcode.UserPreferencesParameters (016) has it.
    /// </summary>
    public struct UserPreferencesParameters
    {
        public int iVersion;
        public int iSize;
        public int iIlluminationPowerLevel;
        public int iAdaptiveScanning;
        public int iPredefinedImagerSettings;
        public int iInitial1DSearchArea;
    }
}
