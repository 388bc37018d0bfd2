namespace Helper.Platform
{
    /// <summary>
    /// プラットフォーム型番(拡張用)
    /// </summary>
    public enum EPlatformExID
    {
        /// <summary>
        /// 不明なプラットフォーム
        /// </summary>
        UnKnow = 0,
        /// <summary>
        /// Windows CE 5.0
        /// </summary>
        CE_5_0 = 1,
        /// <summary>
        /// Windows CE 6.0
        /// </summary>
        CE_6_0 = 2,
        /// <summary>
        /// Windows CE 7.0
        /// </summary>
        CE_7_0 = 3,
        /// <summary>
        /// Windows Mobile 6.1
        /// </summary>
        WM_6_1 = 4,
        /// <summary>
        /// Windows Mobile 6.5
        /// </summary>
        WM_6_5 = 5,
    }
}
