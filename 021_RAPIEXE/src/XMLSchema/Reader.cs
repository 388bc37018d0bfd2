namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Root of the settings tree. It holds one public instance of every settings group, each field
    /// named after its own type, so a single Reader carries a complete configuration for both 1D
    /// and 2D readers.
    /// </summary>
    public class Reader
    {
        #region

        //Other Setting
        public int emulateKeyboardInput { get; set; }

        /// <summary>
        /// ProductName here belongs to the root object. Every group also has its own ProductName,
        /// and this class does not keep them in step.
        /// </summary>
        public string ProductName { get; set; }

        #endregion

        //宣告 GENERAL 類別給 GENERAL 類別參考
        public GENERAL GENERAL;
        //宣告 GS1_128_Formatting 類別給 GS1_128_Formatting 類別參考
        public GS1_128_Formatting GS1_128_Formatting;
        //宣告 NotificationSound 類別給 NotificationSound 類別參考
        public NotificationSound NotificationSound;
        //宣告 SymbologiesPrefixSuffix 類別給 SymbologiesPrefixSuffix 類別參考
        public SymbologiesPrefixSuffix SymbologiesPrefixSuffix;
        //宣告 Code11_1D 類別給 Code11_1D 類別參考
        public Code11_1D Code11_1D;
        //宣告 Code39_1D 類別給Code39_1D 類別參考
        public Code39_1D Code39_1D;
        //宣告 Code93_1D 類別給Code93_1D 類別參考
        public Code93_1D Code93_1D;
        //宣告 Code128_1D 類別給 Code128_1D 類別參考
        public Code128_1D Code128_1D;
        //宣告 Codabar_1D 類別給 Codabar_1D 類別參考
        public Codabar_1D Codabar_1D;
        //宣告 Discrete2Of5_1D 類別給 Discrete2Of5_1D 類別參考
        public Discrete2Of5_1D Discrete2Of5_1D;
        //宣告 Interleaved2Of5_1D 類別給 Interleaved2Of5_1D 類別參考
        public Interleaved2Of5_1D Interleaved2Of5_1D;
        //宣告 Msi_1D 類別給 Msi_1D 類別參考
        public Msi_1D Msi_1D;
        //宣告 Chinese2of5_1D 類別給Chinese2of5_1D 類別參考
        public Chinese2of5_1D Chinese2of5_1D;
        //宣告 EAN_JAN_1D 類別給 EAN_JAN_1D 類別參考
        public EAN_JAN_1D EAN_JAN_1D;
        //宣告 MiscellaneousOption_1D 類別給 MiscellaneousOption_1D 類別參考
        public MiscellaneousOption_1D MiscellaneousOption_1D;
        //宣告 RSS_1D 類別給 RSS_1D 類別參考
        public RSS_1D RSS_1D;
        //宣告 UPC_1D 類別給 UPC_1D 類別參考
        public UPC_1D UPC_1D;
        //宣告 UserPreferences_1D 類別給 UserPreferences_1D 類別參考
        public UserPreferences_1D UserPreferences_1D;
        //宣告 AimMode_1D 類別給 AimMode_1D 類別參考
        public AimMode_1D AimMode_1D;
        //宣告 AdaptiveScanning_1D 類別給 AdaptiveScanning_1D 類別參考
        public AdaptiveScanning_1D AdaptiveScanning_1D;
        //宣告 QuietZone_1D 類別給 QuietZone_1D 類別參考
        public QuietZone_1D QuietZone_1D;
        //宣告 Code11_2D 類別給 Code11_2D 類別參考
        public Code11_2D Code11_2D;
        //宣告 Code39_2D 類別給 Code39_2D 類別參考
        public Code39_2D Code39_2D;
        //宣告 Code93_2D 類別給 Code93_2D 類別參考
        public Code93_2D Code93_2D;
        //宣告 Code128_2D 類別給 Code128_2D 類別參考
        public Code128_2D Code128_2D;
        //宣告 Codabar_2D 類別給 Codabar_2D 類別參考
        public Codabar_2D Codabar_2D;
        //宣告 Composite_2D 類別給 Composite_2D 類別參考
        public Composite_2D Composite_2D;
        //宣告 Discrete2Of5_2D 類別給 Discrete2Of5_2D 類別參考
        public Discrete2Of5_2D Discrete2Of5_2D;
        //宣告 EAN_JAN_2D 類別給 EAN_JAN_2D 類別參考
        public EAN_JAN_2D EAN_JAN_2D;
        //宣告 Interleaved2Of5_2D 類別給 Interleaved2Of5_2D 類別參考
        public Interleaved2Of5_2D Interleaved2Of5_2D;
        //宣告 MiscellaneousOption_2D 類別給 MiscellaneousOption_2D 類別參考
        public MiscellaneousOption_2D MiscellaneousOption_2D;
        //宣告 Msi_2D 類別給 Msi_2D 類別參考
        public Msi_2D Msi_2D;
        //宣告 PostalCode_2D 類別給 PostalCode_2D 類別參考
        public PostalCode_2D PostalCode_2D;
        //宣告 RSS_2D 類別給 RSS_2D 類別參考
        public RSS_2D RSS_2D;
        //宣告 UPC_2D 類別給 UPC_2D 類別參考
        public UPC_2D UPC_2D;
        //宣告 Matrix2Of5_2D 類別給 Matrix2Of5_2D 類別參考
        public Matrix2Of5_2D Matrix2Of5_2D;
        //宣告 Chinese2of5_2D 類別給 Chinese2of5_2D 類別參考
        public Chinese2of5_2D Chinese2of5_2D;
        //宣告 Symbologies_2D 類別給 Symbologies_2D 類別參考
        public Symbologies_2D Symbologies_2D;
        //宣告 SysbologySecurityLevel_2D 類別給 SysbologySecurityLevel_2D 類別參考
        public SysbologySecurityLevel_2D SysbologySecurityLevel_2D;
        //宣告 UserPreferences_2D 類別給 UserPreferences_2D 類別參考
        public UserPreferences_2D UserPreferences_2D;
        //宣告 AimMode_2D 類別給 AimMode_2D 類別參考
        public AimMode_2D AimMode_2D;
        //宣告 Korean3Of5_2D 類別給Korean3Of5_2D 類別參考
        public Korean3Of5_2D Korean3Of5_2D;
        //宣告 Inverse1D_2D 類別給 Inverse1D_2D 類別參考
        public Inverse1D_2D Inverse1D_2D;
        //宣告 ImageOptions_2D 類別給 ImageOptions_2D 類別參考
        public ImageOptions_2D ImageOptions_2D;
        //宣告 PickListMode_2D 類別給 PickListMode_2D 類別參考
        public PickListMode_2D PickListMode_2D;
        //宣告 DisplayMode_2D 類別給 DisplayMode_2D 類別參考
        public DisplayMode_2D DisplayMode_2D;
        //宣告 CenterDecoding_2D 類別給 CenterDecoding_2D 類別參考
        public CenterDecoding_2D CenterDecoding_2D;
        //宣告 Plessey_2D 類別給 Plessey_2D 類別參考
        public Plessey_2D Plessey_2D;
        //宣告 Telepen_2D 類別給 Telepen_2D 類別參考
        public Telepen_2D Telepen_2D;
        //宣告 UserPreferences_Extend_2D 類別給 UserPreferences_Extend_2D 類別參考
        public UserPreferences_Extend_2D UserPreferences_Extend_2D;

        /// <summary>
        /// Every group is created here, so no group field is null right after construction. Code
        /// that walks the groups can rely on that only as long as nothing later assigns null to
        /// these public fields. Any new group field needs its own line below, or it stays null.
        /// </summary>
        public Reader()
        {
            // ProductName starts empty, not null, and emulateKeyboardInput starts at 0.
            ProductName = string.Empty;
            emulateKeyboardInput = 0;
            // Each new group brings its own constructor defaults, so a fresh Reader holds empty
            // strings, a baud rate of 115200, and 0 in every other int setting.
            this.GENERAL = new GENERAL();        //初始化 GENERAL 
            this.GS1_128_Formatting = new GS1_128_Formatting();      //初始化 GS1_128_Formatting 
            this.NotificationSound = new NotificationSound();       //初始化 NotificationSound 
            this.SymbologiesPrefixSuffix = new SymbologiesPrefixSuffix();     //初始化 SymbologiesPrefixSuffix 
            this.Code11_1D = new Code11_1D();       //初始化 Code11_1D 
            this.Code39_1D = new Code39_1D();       //初始化 Code39_1D 
            this.Code93_1D = new Code93_1D();       //初始化 Code93_1D 
            this.Code128_1D = new Code128_1D();      //初始化 Code128_1D 
            this.Codabar_1D = new Codabar_1D();       //初始化 Codabar_1D 
            this.Discrete2Of5_1D = new Discrete2Of5_1D();       //初始化 Discrete2Of5_1D 
            this.Interleaved2Of5_1D = new Interleaved2Of5_1D();       //初始化 Interleaved2Of5_1D 
            this.Msi_1D = new Msi_1D();       //初始化 Msi_1D 
            this.Chinese2of5_1D = new Chinese2of5_1D();       //初始化 Chinese2of5_1D 
            this.EAN_JAN_1D = new EAN_JAN_1D();       //初始化 EAN_JAN_1D 
            this.MiscellaneousOption_1D = new MiscellaneousOption_1D();            //初始化 MiscellaneousOption_1D 
            this.RSS_1D = new RSS_1D();       //初始化 RSS_1D 
            this.UPC_1D = new UPC_1D();       //初始化 UPC_1D 
            this.UserPreferences_1D = new UserPreferences_1D();            //初始化 UserPreferences_1D 
            this.AimMode_1D = new AimMode_1D();       //初始化 AimMode_1D 
            this.AdaptiveScanning_1D = new AdaptiveScanning_1D();            //初始化 AdaptiveScanning_1D 
            this.QuietZone_1D = new QuietZone_1D();        //初始化 QuietZone_1D 
            this.Code11_2D = new Code11_2D();       //初始化 Code11_2D 
            this.Code39_2D = new Code39_2D();       //初始化 Code39_2D 
            this.Code93_2D = new Code93_2D();       //初始化 Code93_2D 
            this.Code128_2D = new Code128_2D();      //初始化 Code128_2D 
            this.Codabar_2D = new Codabar_2D();       //初始化 Codabar_2D 
            this.Composite_2D = new Composite_2D();         //初始化 Composite_2D 
            this.Discrete2Of5_2D = new Discrete2Of5_2D();    //初始化 Discrete2Of5_2D 
            this.EAN_JAN_2D = new EAN_JAN_2D();       //初始化 EAN_JAN_2D 
            this.Interleaved2Of5_2D = new Interleaved2Of5_2D();      //初始化 Interleaved2Of5_2D 
            this.MiscellaneousOption_2D = new MiscellaneousOption_2D();       //初始化 MiscellaneousOption_2D 
            this.Msi_2D = new Msi_2D();       //初始化 Msi_2D 
            this.PostalCode_2D = new PostalCode_2D();       //初始化 PostalCode_2D 
            this.RSS_2D = new RSS_2D();        //初始化 RSS_2D 
            this.UPC_2D = new UPC_2D();       //初始化 UPC_2D 
            this.Matrix2Of5_2D = new Matrix2Of5_2D();      //初始化 Matrix2Of5_2D 
            this.Chinese2of5_2D = new Chinese2of5_2D();       //初始化 Chinese2of5_2D 
            this.Symbologies_2D = new Symbologies_2D();        //初始化 Symbologies_2D 
            this.SysbologySecurityLevel_2D = new SysbologySecurityLevel_2D();    //初始化 SysbologySecurityLevel_2D 
            this.UserPreferences_2D = new UserPreferences_2D();       //初始化 UserPreferences_2D 
            this.AimMode_2D = new AimMode_2D();     //初始化 AimMode_2D 
            this.Korean3Of5_2D = new Korean3Of5_2D();      //初始化 Korean3Of5_2D 
            this.Inverse1D_2D = new Inverse1D_2D();      //初始化 Inverse1D_2D 
            this.ImageOptions_2D = new ImageOptions_2D();      //初始化 ImageOptions_2D 
            this.PickListMode_2D = new PickListMode_2D();      //初始化 PickListMode_2D 
            this.DisplayMode_2D = new DisplayMode_2D();   //初始化 DisplayMode_2D 
            this.CenterDecoding_2D = new CenterDecoding_2D();        //初始化 CenterDecoding_2D 
            this.Plessey_2D = new Plessey_2D();      //初始化 Plessey_2D 
            this.Telepen_2D = new Telepen_2D();     //初始化 Telepen_2D 
            this.UserPreferences_Extend_2D = new UserPreferences_Extend_2D();      //初始化 UserPreferences_Extend_2D 
        }
    }
}
