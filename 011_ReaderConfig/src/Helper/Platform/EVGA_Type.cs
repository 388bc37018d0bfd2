namespace Helper.Platform
{
    /// <summary>
    /// VGA型番,UIレイアウト情報から取得
    /// </summary>
    public enum EVGA_Type
    {
        /// <summary>
        /// VGA型番無し
        /// </summary>
        UnKnow = 0,
        /// <summary>
        /// QVGA
        /// </summary>
        QVGA = 1,
        /// <summary>
        /// VGA
        /// </summary>
        VGA = 2,

    }
}
