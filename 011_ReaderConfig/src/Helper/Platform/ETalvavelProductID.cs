namespace Helper.Platform
{
    /// <summary>
    /// TalvaVel産品型番
    /// </summary>
    public enum ETalvavelProductID
    { 
        /// <summary>
        /// 産品型番無し（型番取得出来ない場合等）
        /// </summary>
        UnKnow = 0,
        /// <summary>
        ///  CPT 9500CE
        /// </summary>
        CPT9500CE = 1,
        /// <summary>
        ///  CPT 9400CE
        /// </summary>
        CPT9400CE = 2,
        /// <summary>
        ///  CPT 9600CE
        /// </summary>
        CPT9600CE = 3,
        /// <summary>
        ///  CPT 9300CE
        /// </summary>
        CPT9300CE  = 4,
        /// <summary>
        ///  CP30v
        /// </summary>
        CP30 = 5,
        /// <summary>
        ///  CP50
        /// </summary>
        CP50 = 6,
        /// <summary>
        ///  CP60WM
        /// </summary>
        CP60WM = 7,
        /// <summary>
        ///  CP60CE
        /// </summary>
        CP60CE = 8,
        /// <summary>
        ///  CP60CE　ハミングバード
        /// </summary>
        HummingBird = 9,
        /// <summary>
        ///  CP55
        /// </summary>
        CP55 = 10,
        /// <summary>
        ///  CP50　WM TAURUS
        /// </summary>
        Taurus = 11,
        /// <summary>
        ///  CP55　WM
        /// </summary>
        CP55WM = 12,
        /// <summary>
        ///  TAURUS　ハウジング　WM  hgw71na, hgw71a
        /// </summary>
        TaurusWM =13
    }
}
