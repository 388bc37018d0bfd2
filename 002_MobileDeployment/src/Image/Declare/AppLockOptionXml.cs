namespace  MobileDeployment.Image.Declare
{
    /// <summary>
    /// Default app-lock launcher options; the constructor fixes the starting value of each one.
    /// </summary>
    public class AppLockOptionXml
    {
        /// <summary>
        /// 顯示工作欄
        /// </summary>
        public bool ShowTaskbar { get; set; }
        /// <summary>
        /// 使用自定工具列
        /// </summary>
        public bool EnableTaskbar { get; set; }
        /// <summary>
        /// 自動啟動 APP
        /// </summary>
        public bool EnableAutoUsbConnection { get; set; }
        /// <summary>
        /// 使用背景圖片
        /// </summary>
        public bool EnableBackgroundImage { get; set; }
        /// <summary>
        /// 背景圖片路徑
        /// </summary>
        public string BackgroundImagePath { get; set; }
        /// <summary>
        /// 背景圖片路徑
        /// </summary>
        public string CYVATRABackgroundImagePath { get; set; }
        /// <summary>
        /// 使用公司圖示
        /// </summary>
        public bool EnableLogoImage { get; set; }
        /// <summary>
        /// 公司圖示路徑
        /// </summary>
        public string LogoImagePath { get; set; }
        /// <summary>
        /// 公司圖示路徑
        /// </summary>
        public string CYVATRALogoImagePath { get; set; }
        /// <summary>
        /// 公司圖示高度
        /// </summary>
        public int LogoImageHeight { get; set; }
        /// <summary>
        /// 直向顯示
        /// </summary>
        public bool EnableVerticalPanel { get; set; }
        /// <summary>
        /// 應用程式路徑
        /// </summary>
        public string ProgramsPath { get; set; }
        /// <summary>
        /// 登入名稱
        /// </summary>
        public string LoginName { get; set; }
        /// <summary>
        /// 登入密碼
        /// </summary>
        public string LoginPWD { get; set; }
        /// <summary>
        /// 顯示登入密碼
        /// </summary>
        public bool ShowPWD { get; set; }
        /// <summary>
        /// 啟動自動啟動APP
        /// </summary>
        public bool StartAppLockOnStartup { get; set; }
        /// <summary>
        /// 退出啟動登入畫面
        /// </summary>
        public bool LoginOnExit { get; set; }
        /// <summary>
        /// 自動排列APP
        /// </summary>
        public bool SortViewItems { get; set; }
        /// <summary>
        /// 顯示電池指示燈
        /// </summary>
        public bool ShowBatteryIndicator { get; set; }
        /// <summary>
        /// 啟用電池更新間隔
        /// </summary>
        public bool EnableBatteryStatusUpdateInterval { get; set; }
        /// <summary>
        /// 電池更新間隔
        /// </summary>
        public int BatteryStatusUpdateInterval { get; set; }
        /// <summary>
        /// 啟用電池低電量警示
        /// </summary>
        public bool EnableLowBatteryAlert { get; set; }
        /// <summary>
        /// 電池低電量警示程度
        /// </summary>
        public int LowBatteryAlertAtPercent { get; set; }
        /// <summary>
        /// 顯示WiFi訊號指示燈
        /// </summary>
        public bool ShowWiFiIndicator { get; set; }
        /// <summary>
        /// 啟用WiFi更新間隔
        /// </summary>
        public bool EnableWiFiStatusUpdateInterval { get; set; }
        /// <summary>
        /// WiFi更新間隔
        /// </summary>
        public int WiFiStatusUpdateInterval { get; set; }
        /// <summary>
        /// 啟用WiFi低訊號警示
        /// </summary>
        public bool EnableLowWiFiSignalAlert { get; set; }
        /// <summary>
        /// WiFi低訊號警示程度
        /// </summary>
        public int LowWiFiSignalAlertAtPercent { get; set; }
        /// <summary>
        /// 啟動碼
        /// </summary>
        public string ActivationKey { get; set; }
        /// <summary>
        /// 控制台
        /// </summary>
        public bool EnableControlPanel { get; set; }
        /// <summary>
        /// 語言檔
        /// </summary>
        public string LangFile { get; set; }

        /// <summary>
        /// Some paths are set to null and later to string.Empty; the last assignment wins, so both
        /// image paths start empty. CYVATRABackgroundImagePath, CYVATRALogoImagePath and ShowPWD are not
        /// set here and keep null or false.
        /// </summary>
        public AppLockOptionXml()
        {
            ShowTaskbar                         = true;
            EnableTaskbar                       = false;
            StartAppLockOnStartup               = true;
            EnableBackgroundImage               = false;
            BackgroundImagePath                 = null;
            EnableLogoImage                     = false;
            LogoImagePath                       = null;
            // Logo height and the update intervals are plain ints with no range check here.
            LogoImageHeight                     = 60;

            SortViewItems                       = true; 
            EnableAutoUsbConnection             = true; // 自動啟動APP
            // Control panel stays enabled whatever the user picks, per the existing note.
            EnableControlPanel                  = true; // 本次發布不做EnableControlPanel管控
            ShowBatteryIndicator                = false;
            EnableBatteryStatusUpdateInterval   = false;
            BatteryStatusUpdateInterval         = 3;

            EnableLowBatteryAlert               = false;
            // 60 percent is the default threshold for both battery and WiFi alerts, and each alert
            // starts disabled.
            LowBatteryAlertAtPercent            = 60;
            ShowWiFiIndicator                   = false;
            EnableWiFiStatusUpdateInterval      = false;
            WiFiStatusUpdateInterval            = 3;

            EnableLowWiFiSignalAlert            = false;
            LowWiFiSignalAlertAtPercent         = 60;
            BackgroundImagePath                 = string.Empty;
            LogoImagePath                       = string.Empty;
            LoginName                           = string.Empty;

            LoginPWD                            = string.Empty;
            ActivationKey                       = string.Empty;
            // The file name is relative; a non-empty default means a language file is always
            // named.
            LangFile                            = "DefaultLanguage.xml";
        }
    }
}
