
namespace MobileDeployment
{
    /// <summary>
    /// Default RFID read settings; every field is set in the constructor.
    /// </summary>
    public class RfidSetting
    {
        /// <summary>
        /// 傳送UID
        /// </summary>
        public bool ReadUID { get; set; }
        /// <summary>
        /// 傳送區塊資料
        /// </summary>
        public bool ReadUserData { get; set; }
        /// <summary>
        /// 傳送限制，禁止傳送區塊資料
        /// </summary>
        public int StartByte { get; set; }
        /// <summary>
        /// 區塊資料長度
        /// </summary>
        public int UserdataLen { get; set; }
        /// <summary>
        /// 分隔符號
        /// </summary>
        public byte Delim { get; set; }
        /// <summary>
        /// 連續感應延遲時間
        /// </summary>
        public int Timeout { get; set; }
        /// <summary>
        /// 密碼
        /// </summary>
        public string LoginKey { get; set; }
        /// <summary>
        /// 密碼變數
        /// 0=KeyA , 1=KeyB
        /// </summary>
        public int KeyType { get; set; }

        public RfidSetting()
        {
            ReadUID = true;
            ReadUserData = false;
            // -1 is the default start byte, and ReadUserData is off by default.
            StartByte = -1;
            UserdataLen = 10;
            // 44 is the ASCII code for a comma, so fields are comma-separated by default.
            Delim = 44;
            Timeout = 3;
            // Twelve hex digits, that is six bytes; KeyType 0 means KeyA as the property comment
            // says.
            LoginKey    =   "FFFFFFFFFFFF";
            KeyType     =   0;
        }
    }

    /// <summary>
    /// Output defaults; all three integer switches start at 1, and prefix and suffix start empty
    /// rather than null.
    /// </summary>
    public class RfidOutput
    {
        /// <summary>
        /// 傳送方式
        /// </summary>
        public int Keyboard { get; set; }
        /// <summary>
        /// 傳送新行控制碼
        /// </summary>
        public int AutoEnter { get; set; }
        /// <summary>
        /// 傳送新行控制碼
        /// </summary>
        public int AutoEnterChar { get; set; }
        /// <summary>
        /// 文字前碼
        /// </summary>
        public string Prefix { get; set; }
        /// <summary>
        /// 文字後碼
        /// </summary>
        public string Suffix { get; set; }

        public RfidOutput()
        {
            Keyboard = 1;
            AutoEnter = 1;
            AutoEnterChar = 1;
            Prefix = string.Empty;
            Suffix = string.Empty;
        }
    }

    public class RfidDefinition
    {
        /// <summary>
        /// 資料傳送設定
        /// </summary>
        public RfidOutput mOutput { get; set; }

        /// <summary>
        /// 錯誤通知設定
        /// </summary>
        public TalvaVelNotification mNotification { get; set; }

        /// <summary>
        /// 讀取設定
        /// </summary>
        public RfidSetting mSetting { get; set; }

        /// <summary>
        /// Every part is created up front so a new definition never holds null sections.
        /// </summary>
        public RfidDefinition()
        {
            mOutput = new RfidOutput();
            mNotification = new TalvaVelNotification();
            mSetting = new RfidSetting();
        }
    }
}
