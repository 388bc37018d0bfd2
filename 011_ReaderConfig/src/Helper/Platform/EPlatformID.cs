namespace Helper.Platform
{
    /// <summary>
    /// プラットフォーム型番
    /// </summary>
    public enum EPlatformID
    {
        /// <summary>
        ///  不明なプラットフォーム
        /// </summary>
        UnKnow = 0,
        /// <summary>
        ///  Windows CE
        /// </summary>
        CE = 1,
        /// <summary>
        ///  Windows Mobile
        /// </summary>
        WM = 2
    }
}
