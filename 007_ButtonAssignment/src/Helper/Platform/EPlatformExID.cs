namespace Helper.Platform
{
  /// <summary>
  /// 扩展机型ID枚举
  /// </summary>
  public enum EPlatformExID
  {
      /// <summary>
      /// 未知机型
      /// </summary>
      UnKnow,

      /// <summary>
      /// Windows CE 5.0
      /// </summary>
      CE_5_0,
      /// <summary>
      /// Windows CE 6.0
      /// </summary>
      CE_6_0,
      /// <summary>
      /// Windows CE 7.0
      /// </summary>
      CE_7_0,
      /// <summary>
      /// Windows Mobile 6.1
      /// </summary>
      WM_6_1,
      /// <summary>
      /// Windows Mobile 6.5
      /// </summary>
      WM_6_5,
  }
}
