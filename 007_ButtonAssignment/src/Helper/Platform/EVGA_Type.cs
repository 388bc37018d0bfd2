namespace Helper.Platform
{
  /// <summary>
  /// 机型屏幕类型
  /// </summary>
  public enum EVGA_Type
  {
      /// <summary>
      /// 未知机型
      /// </summary>
      UnKnow,

      /// <summary>
      /// QVGA (240x320) 
      /// </summary>
      QVGA,
      /// <summary>
      /// VGA(480x640)
      /// </summary>
      VGA
  }
}
