namespace Helper.Platform
{
  /// <summary>
  /// 机型ID枚举
  /// </summary>
  public enum EPlatformID
  {
      /// <summary>
      /// 未知机型
      /// </summary>
      UnKnow,

      /// <summary>
      /// Windows CE相关机型
      /// </summary>
      CE,
      /// <summary>
      /// Windows Mobile相关机型
      /// </summary>
      WM,
  }

}
