/*
 * Builds a list of the 1D symbologies that the connected reader supports and lets the user switch
 * each one on or off or open its settings page. On load, the form creates one reader object per
 * symbology family from the shared ReaderManager, reads its current state and adds a BarcodeInfo
 * row for each symbology that does not report as unsupported. A single click on a row flips that
 * row's flag and writes it back to the reader. A double click opens a modal detail or preferences
 * form, then re-reads the reader to refresh the row. Both handlers use the reader objects created
 * in Load, so they rely on Load having run first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TaltaTo.Reader.Barcode;
using DataGridX;
using ReaderConfig.Setting;
using TaltaTo.Mobile.Utility;
using Helper.File.Setting;

namespace ReaderConfig
{
    public partial class Barcode1D : Form
    {
        /// <summary>
        /// Tags each grid row so the click and double-click handlers know which reader object and
        /// which flag the row stands for. Values count up from 0 in declaration order, and the //0,
        /// //5 markers mark every fifth member. The grid shows rows in the order Load adds them,
        /// not in this order. Members ending in _General, plus Barcode_Inverse and
        /// Barcode_SeparatorChar, tag rows that only open a settings form and have no on/off flag
        /// of their own.
        /// </summary>
        private enum BarcodeType
        {
            //0
            Barcode_CodaBar,
            /// <summary>
            /// Rows tagged with this value come from the Code11 object, which reports support
            /// through the ClResult of ReadValue rather than through an Enable state.
            /// </summary>
            Barcode_Code11,
            Barcode_Code39,
            Barcode_Code93,
            /// <summary>
            /// Code128, GS1128, ISBT128 and Code128_General all map to the one mCode128Object, each
            /// through a different property of that object.
            /// </summary>
            Barcode_Code128,

            //5
            Barcode_GS1128,
            /// <summary>
            /// The ISBT 128 row opens a detail form only when the Code128 object reports an ISBT
            /// concatenation value other than -1.
            /// </summary>
            Barcode_ISBT128,
            Barcode_Code128_General,
            Barcode_Chinese25,
            /// <summary>
            /// Discrete25 rows are backed by the Industrial2Of5 object. The enum name and the
            /// object name differ, but both the click handler and the double-click handler use this
            /// tag for that object.
            /// </summary>
            Barcode_Discrete25,

            //10
            Barcode_Interleaved25,  
            Barcode_Matrix25,
            /// <summary>
            /// CompositeAB, CompositeC and CompositeTLC39 all map to flags on the single
            /// mCompositeObject, and Composite_General opens that family's preferences form.
            /// </summary>
            Barcode_CompositeAB,
            Barcode_CompositeC,
            Barcode_CompositeTLC39,

            //15
            Barcode_Composite_General,
            /// <summary>
            /// The three GS1 DataBar members map to EnableOmndirectional, EnableLimited and
            /// EnableExpanded on the one GS1_DataBar object.
            /// </summary>
            Barcode_GS1DataBar14,
            Barcode_GS1DataBarLimited,
            Barcode_GS1DataBarExpanded,
            Barcode_GS1DataBar_General,

            //20
            Barcode_Inverse,
            Barcode_Korean3of5,
            /// <summary>
            /// MSI rows get a detail icon, so a double click opens MSIForm and re-reads the MSI
            /// object afterwards.
            /// </summary>
            Barcode_MSI,
            /// <summary>
            /// The postal members through Barcode_UKPostal map to separate flags on the one
            /// PostalCode object. Barcode_Postal_General opens the shared postal preferences form.
            /// </summary>
            Barcode_AustralianPostal,
            Barcode_JapanPostal,

            //25
            Barcode_NetherlandsKIXCode,
            Barcode_USPostnet,
            Barcode_USPlanet,
            Barcode_UKPostal,
            Barcode_Postal_General,

            //30
            Barcode_EAN8,
            /// <summary>
            /// EAN8 and EAN13 both map to the one Ean object, through its Ean8Enable and
            /// Ean13Enable properties.
            /// </summary>
            Barcode_EAN13,
            Barcode_UPC_A,
            Barcode_UPC_E,
            /// <summary>
            /// UPC_A, UPC_E and UPC_E1 map to flags on the one UPC object. UPC_E1 gets a row only
            /// on modules other than the one checked in Load.
            /// </summary>
            Barcode_UPC_E1,

            //35
            Barcode_UPC_EAN_General,
            Barcode_SeparatorChar,
            /// <summary>
            /// Plessey and Telepen rows are added only on one reader module, so their tags reach
            /// the handlers only there.
            /// </summary>
            Barcode_Plessey,
            Barcode_Telepen,
        };

        /// <summary>
        /// One row of the grid. Type picks the reader object and flag behind the row, and Name is
        /// the localized label. Enable is 1 when the row shows the flag as on, 0 when it shows it
        /// as off, and 2 for settings-only rows. Img decides whether a double click does anything:
        /// a null Img makes the double-click handler return at once.
        /// </summary>
        private class BarcodeInfo
        {
            #region Fields
            public BarcodeType Type { get; set; }
            public String Name { get; set; }
            /// <summary>
            /// Load sets only the values 0, 1 and 2. The click handler writes only 0 or 1, and it
            /// never reaches a row holding 2, because every type whose row is given 2 returns from
            /// the switch before the row is updated.
            /// </summary>
            public Int32 Enable { get; set; }
            /// <summary>
            /// A non-null icon means the row has a detail or preferences form. Load gives null to
            /// rows whose only action is the on/off toggle.
            /// </summary>
            public Icon Img { get; set; }
            #endregion
        }

        #region Fields
        /// <summary>
        /// One ReaderManager obtained from getInstance and shared by every reader object built in
        /// Load. Because the field is static, it is set once for the type, and every Barcode1D
        /// instance uses the same manager.
        /// </summary>
        private static ReaderManager mManager = ReaderManager.getInstance();

        /// <summary>
        /// The reader objects below are assigned in Load and read by both grid handlers. A row
        /// exists only if its object was created and did not report as unsupported, so a handler
        /// reaches an object only through a row that Load added for it.
        /// </summary>
        private CodaBar mCodaBarObject;
        private Code11 mCode11Object;
        private Code39 mCode39Object;
        private Code93 mCode93Object;
        /// <summary>
        /// Backs four rows: Code 128, GS1-128, ISBT 128 and the Code 128 preferences row. It uses
        /// ReadSegment and WriteSegment instead of ReadValue and WriteValue.
        /// </summary>
        private Code128 mCode128Object;
        /// <summary>
        /// Backs the GS1 DataBar-14, Limited and Expanded rows and is re-read before each toggle,
        /// because all three flags live on this one object.
        /// </summary>
        private GS1_DataBar mGS1DataBarObject;
        private Chinese2Of5 mChinese25Object;
        private Industrial2Of5 mIndustrial2Of5Object;
        private Interleaved2Of5 mInterleaved2Of5Object;
        private MSI mMSIObject;
        private Ean mEanJanObject;
        private UPC mUPCObject;
        private Matrix2Of5 mMatrix25Object;
        /// <summary>
        /// Backs up to six postal toggle rows and the postal preferences row. Every toggle re-reads
        /// it before writing, because all the postal flags share this one object.
        /// </summary>
        private PostalCode mPostalCodeObject;
        /// <summary>
        /// Backs the Composite AB, C and TLC39 rows. The TLC39 row and the composite preferences
        /// row are added only when EnableTlc39 is not NotSupport.
        /// </summary>
        private Composite mCompositeObject;
        private Korean3Of5 mKorean35Object;
        private Inverse mInverseObject;
        /// <summary>
        /// Telepen and Plessey are created only on one reader module in Load, and on other modules
        /// these fields stay null. Their rows, and so their handler cases, exist only on that
        /// module.
        /// </summary>
        private Telepen mTelepenObject;
        private Plessey mPlesseyObject;

        /// <summary>
        /// The source of the window title and every row label, so the grid shows text in the
        /// language this instance selects.
        /// </summary>
        private LanguageSetting language = LanguageSetting.GetInstance();
        #endregion

        #region Init
        /// <summary>
        /// Only builds the designer controls here. All reader access happens in Barcode1D_Load, so
        /// creating the form does not touch the reader.
        /// </summary>
        public Barcode1D()
        {
            InitializeComponent();
            // Removes the maximize box so the user cannot maximize the window. On Windows CE, Load
            // still maximizes it in code through WindowState.
            MaximizeBox = false;
        }

        #region Barcode1D_Load
        /// <summary>
        /// Runs when the form loads. It first sizes the grid for the platform and the screen width,
        /// then queries each reader family in a fixed order and adds rows. The order of the AddItem
        /// calls below is the order the rows appear in, so moving a block reorders the list.
        /// </summary>
        private void Barcode1D_Load(object sender, EventArgs e)
        {
            // windows language setting
            Text = language.AppName;

            // Used only to tell the Windows CE platforms, PID_CE_5, PID_CE_6 and PID_CE_7, apart
            // from everything else.
            Platform.PlatformID id = Platform.GetID();
            // Shows the wait cursor while the reader objects are read one after another. The
            // cursor is set back to Default as the last step of Load.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;            

            // full screen pc
            int screenHeight = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
            // Only the screen width picks the layout below. The height is used only in the Windows
            // CE branch, to size the grid.
            int screenWidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;

            // Check platform not WIN32
            if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
            {
                // On Windows CE the form is maximized, and the menu is removed further down. The
                // column layout is changed only when the screen is 480 or 640 pixels wide; other
                // widths keep the grid's existing sizes.
                WindowState = FormWindowState.Maximized;
                // if screen 480x640 or 640x480
                if (screenWidth == 640 || screenWidth == 480)
                {
                    // Column widths 280 + 90 + 90 = 460; the grid narrows the first beside its scroll bar.
                    dataGridCtrl.Width = 480;
                    dataGridCtrl.ColumnWidth1 = 280;
                    dataGridCtrl.ColumnWidth2 = 90;
                    dataGridCtrl.ColumnWidth3 = 90;
                    // The grid height follows the screen. For example, a 640-pixel-high screen
                    // gives 640 - 50 = 590, and a 480-pixel-high screen gives 430.
                    dataGridCtrl.Height = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - 50;
                    
                    
                }
                // CE main menu is diable
                Menu = null;
            }
            else
            {
                // Outside Windows CE the designer menu is attached again, because the CE branch is
                // the only one that clears it.
                Menu = mainMenu1;
                // if scree 480x640 or 640x480
                if (screenWidth == 640 || screenWidth == 480)
                {
                    // Columns of 290 + 80 + 70 = 440 pixels with 60-pixel rows, applied only when
                    // the screen width is 480 or 640. Unlike the CE branch, the grid's own width
                    // and height are left as the designer set them.
                    dataGridCtrl.ColumnWidth1 = 290;
                    dataGridCtrl.ColumnWidth2 = 80;
                    dataGridCtrl.ColumnWidth3 = 70;
                    dataGridCtrl.PreferredRowHeight = 60;                                       
                }
            }

            // Runs after every column width and row height change above and before the first
            // AddItem, so those sizes are in place before any row is added.
            dataGridCtrl.InitDataGridTableStyle();
            // Each row below gets its own new BarcodeInfo, and the variable is set to null after
            // every AddItem. This way no BarcodeInfo object is shared between two rows, and the
            // handlers can change one row's object without affecting another.
            BarcodeInfo barcodeInfomation = new BarcodeInfo();

            // 1D : CodaBar
            mCodaBarObject = new CodaBar(mManager);
            // ReadValue's result is not used here. Support is judged from the Enable state after
            // the read instead: NotSupport means no row, TRUE gives 1, and any other state gives
            // 0.
            mCodaBarObject.ReadValue();
            if (mCodaBarObject.Enable != Enable_State.NotSupport)
            {
                barcodeInfomation = new BarcodeInfo();
                barcodeInfomation.Type = BarcodeType.Barcode_CodaBar;
                barcodeInfomation.Name = language.STR_Codabar;
                // This TRUE-to-1, otherwise-0 mapping repeats for every toggle row below, so a
                // reader state other than TRUE or NotSupport shows as off.
                if (mCodaBarObject.Enable == Enable_State.TRUE)
                {
                    barcodeInfomation.Enable = 1;
                }
                else
                {
                    barcodeInfomation.Enable = 0;
                }
                // The detail icon is what lets a double click open CodaBarForm for this row.
                barcodeInfomation.Img = ReaderConfig.Properties.Resources.SettingsDetail_32;
                dataGridCtrl.AddItem(barcodeInfomation);
                barcodeInfomation = null;
            }

            // 1D : Code11
            mCode11Object = new Code11(mManager);
            // Code11 reports support through the returned ClResult: only Err_NotSupport leaves it
            // out. Its Enable state is then mapped to 1 or 0 as above.
            ClResult code11ResultRead = mCode11Object.ReadValue();            
            if (code11ResultRead != ClResult.Err_NotSupport)
            {
                barcodeInfomation = new BarcodeInfo();
                barcodeInfomation.Type = BarcodeType.Barcode_Code11;
                barcodeInfomation.Name = language.STR_Code11;
                if (mCode11Object.Enable == Enable_State.TRUE)
                {
                    barcodeInfomation.Enable = 1;
                }
                else
                {
                    barcodeInfomation.Enable = 0;
                }
                barcodeInfomation.Img = ReaderConfig.Properties.Resources.SettingsDetail_32;
                dataGridCtrl.AddItem(barcodeInfomation);
                barcodeInfomation = null;
            }


            // 1D : Code39
            mCode39Object = new Code39(mManager);
            // Code39 is judged like CodaBar, by the Enable state after ReadValue and not by the
            // call's result.
            mCode39Object.ReadValue();
            if (mCode39Object.Enable != Enable_State.NotSupport)
            {
                barcodeInfomation = new BarcodeInfo();
                barcodeInfomation.Type = BarcodeType.Barcode_Code39;
                barcodeInfomation.Name = language.STR_Code39;
                if (mCode39Object.Enable == Enable_State.TRUE)
                {
                    barcodeInfomation.Enable = 1;
                }
                else
                {
                    barcodeInfomation.Enable = 0;
                }
                barcodeInfomation.Img = ReaderConfig.Properties.Resources.SettingsDetail_32;
                dataGridCtrl.AddItem(barcodeInfomation);
                barcodeInfomation = null;

            }

            // 1D : Code93
            mCode93Object = new Code93(mManager);
            // Code93 also uses the Enable state after ReadValue to decide whether to add its row.
            mCode93Object.ReadValue();
            if (mCode93Object.Enable != Enable_State.NotSupport)
            {
                barcodeInfomation = new BarcodeInfo();
                barcodeInfomation.Type = BarcodeType.Barcode_Code93;
                barcodeInfomation.Name = language.STR_Code93;
                if (mCode93Object.Enable == Enable_State.TRUE)
                {
                    barcodeInfomation.Enable = 1;
                }
                else
                {
                    barcodeInfomation.Enable = 0;
                }
                barcodeInfomation.Img = ReaderConfig.Properties.Resources.SettingsDetail_32;
                dataGridCtrl.AddItem(barcodeInfomation);
                barcodeInfomation = null;
            }

            // 1D : Code128
            mCode128Object = new Code128(mManager);
            // Code128 reads its whole segment once. The Code 128, GS1-128 and ISBT 128 flags are
            // then checked against NotSupport one by one, so the GS1-128 or ISBT row can appear
            // even when the Code 128 row does not.
            mCode128Object.ReadSegment();
            if (mCode128Object.Code128Enable != Enable_State.NotSupport)
            {
                barcodeInfomation = new BarcodeInfo();
                barcodeInfomation.Type = BarcodeType.Barcode_Code128;
                barcodeInfomation.Name = language.STR_Code128;
                if (mCode128Object.Code128Enable == Enable_State.TRUE)
                {
                    barcodeInfomation.Enable = 1;
                }
                else
                {
                    barcodeInfomation.Enable = 0;
                }
                barcodeInfomation.Img = ReaderConfig.Properties.Resources.SettingsDetail_32;
                dataGridCtrl.AddItem(barcodeInfomation);
                barcodeInfomation = null;
            }

            // GS1-128
            if (mCode128Object.GS1128Enable != Enable_State.NotSupport)
            {
                // GS1-128 is a second row on the same Code128 object, and it uses the GS1128Enable
                // flag from the segment read above.
                barcodeInfomation = new BarcodeInfo();
                barcodeInfomation.Type = BarcodeType.Barcode_GS1128;
                barcodeInfomation.Name = language.STR_GS1128;
                if (mCode128Object.GS1128Enable == Enable_State.TRUE)
                {
                    barcodeInfomation.Enable = 1;
                }
                else
                {
                    barcodeInfomation.Enable = 0;
                }
                barcodeInfomation.Img = ReaderConfig.Properties.Resources.SettingsDetail_32;
                dataGridCtrl.AddItem(barcodeInfomation);
                barcodeInfomation = null;
            }

            // ISBT 128
            if (mCode128Object.ISBT128Enable != Enable_State.NotSupport)
            {
                // ISBT 128 is the third row from the same segment read. Whether it gets an icon
                // depends on a separate value, checked below.
                barcodeInfomation = new BarcodeInfo();
                barcodeInfomation.Type = BarcodeType.Barcode_ISBT128;
                barcodeInfomation.Name = language.STR_ISBT128;
                if (mCode128Object.ISBT128Enable == Enable_State.TRUE)
                {
                    barcodeInfomation.Enable = 1;
                }
                else
                {
                    barcodeInfomation.Enable = 0;
                }
                // An ISBTConcatenation of -1 leaves Img null, so on such readers the ISBT row can
                // be toggled, but a double click returns without opening ISBT128Form.
                if (mCode128Object.ISBTConcatenation != -1)
                {
                    barcodeInfomation.Img = ReaderConfig.Properties.Resources.SettingsDetail_32;
                }
                else
                {
                    barcodeInfomation.Img = null;
                }
                dataGridCtrl.AddItem(barcodeInfomation);
                barcodeInfomation = null;
            }


            // Preferences
            if (mCode128Object.Length1 != -1 && mCode128Object.Length2 != -1)
            {
                // The preferences row is added when both Length1 and Length2 are not -1. This test
                // does not depend on any of the three Code128 flags, so the row can appear even if
                // none of them was listed.
                barcodeInfomation = new BarcodeInfo();
                barcodeInfomation.Type = BarcodeType.Barcode_Code128_General;
                barcodeInfomation.Name = language.STR_Code128GeneralPreference;
                // A value of 2 marks a row with no flag. The click handler returns early for this
                // type, so a click never changes it into a toggle value.
                barcodeInfomation.Enable = 2;
                barcodeInfomation.Img = ReaderConfig.Properties.Resources.SettingsDetail_32;
                dataGridCtrl.AddItem(barcodeInfomation);
                barcodeInfomation = null;
            }

            // Chinese 2 of 5
            mChinese25Object = new Chinese2Of5(mManager);
            // Chinese 2 of 5 rows get no icon. They can only be toggled, and a double click on
            // them does nothing.
            ClResult chineseResultRead = mChinese25Object.ReadValue();
            if (chineseResultRead != ClResult.Err_NotSupport)
            {
                barcodeInfomation = new BarcodeInfo();
                barcodeInfomation.Type = BarcodeType.Barcode_Chinese25;
                barcodeInfomation.Name = language.STR_Chinese25;
                if (mChinese25Object.Enable == Enable_State.TRUE)
                {
                    barcodeInfomation.Enable = 1;
                }
                else
                {
                    barcodeInfomation.Enable = 0;
                }
                // A null Img makes the double-click handler return before its switch.
                barcodeInfomation.Img = null;
                dataGridCtrl.AddItem(barcodeInfomation);
                barcodeInfomation = null;
            }

            // Industry 2 of 5
            mIndustrial2Of5Object = new Industrial2Of5(mManager);
            // Shown under the Discrete25 tag and name, but backed by the Industrial2Of5 object.
            // Both handlers use that object for this tag.
            ClResult industrialResultRead = mIndustrial2Of5Object.ReadValue();
            if (industrialResultRead != ClResult.Err_NotSupport)
            {
                barcodeInfomation = new BarcodeInfo();
                barcodeInfomation.Type = BarcodeType.Barcode_Discrete25;
                barcodeInfomation.Name = language.STR_Discrete25;
                if (mIndustrial2Of5Object.Enable == Enable_State.TRUE)
                {
                    barcodeInfomation.Enable = 1;
                }
                else
                {
                    barcodeInfomation.Enable = 0;
                }
                barcodeInfomation.Img = ReaderConfig.Properties.Resources.SettingsDetail_32;
                dataGridCtrl.AddItem(barcodeInfomation);
                barcodeInfomation = null;
            }

            // Interleave 2 of 5
            mInterleaved2Of5Object = new Interleaved2Of5(mManager);
            // Interleaved 2 of 5 follows the ClResult pattern, and its row gets an icon that opens
            // Interleaved25Form.
            ClResult interleavedResultRead = mInterleaved2Of5Object.ReadValue();
            if (interleavedResultRead != ClResult.Err_NotSupport)
            {
                barcodeInfomation = new BarcodeInfo();
                barcodeInfomation.Type = BarcodeType.Barcode_Interleaved25;
                barcodeInfomation.Name = language.STR_Interleaved25;
                if (mInterleaved2Of5Object.Enable == Enable_State.TRUE)
                {
                    barcodeInfomation.Enable = 1;
                }
                else
                {
                    barcodeInfomation.Enable = 0;
                }
                barcodeInfomation.Img = ReaderConfig.Properties.Resources.SettingsDetail_32;
                dataGridCtrl.AddItem(barcodeInfomation);
                barcodeInfomation = null;
            }

            mMatrix25Object = new Matrix2Of5(mManager);
            // Matrix 2 of 5 follows the same pattern: skipped on Err_NotSupport, and otherwise a
            // toggle row with a detail icon.
            ClResult matrixResult = mMatrix25Object.ReadValue();
            if (matrixResult != ClResult.Err_NotSupport)
            {
                barcodeInfomation = new BarcodeInfo();
                barcodeInfomation.Type = BarcodeType.Barcode_Matrix25;
                barcodeInfomation.Name = language.STR_Matrix25;
                if (mMatrix25Object.Enable == Enable_State.TRUE)
                {
                    barcodeInfomation.Enable = 1;
                }
                else
                {
                    barcodeInfomation.Enable = 0;
                }
                barcodeInfomation.Img = ReaderConfig.Properties.Resources.SettingsDetail_32;
                dataGridCtrl.AddItem(barcodeInfomation);
                barcodeInfomation = null;
            }

            mCompositeObject = new Composite(mManager);
            ClResult compositeResult = mCompositeObject.ReadValue();
            // Once the Composite object reads as supported, the AB and C rows are always added.
            // The TLC39 row and the composite preferences row are added only if EnableTlc39 is not
            // NotSupport, so without TLC39 the preferences form cannot be reached from this list.
            if (compositeResult != ClResult.Err_NotSupport)
            {
                // Composite AB
                barcodeInfomation = new BarcodeInfo();
                barcodeInfomation.Type = BarcodeType.Barcode_CompositeAB;
                barcodeInfomation.Name = language.STR_CompositeAB;
                if (mCompositeObject.EnableCc_AB == Enable_State.TRUE)
                {
                    barcodeInfomation.Enable = 1;
                }
                else
                {
                    barcodeInfomation.Enable = 0;
                }
                // The composite toggle rows all have a null Img, so a double click on any of them
                // is ignored. Their settings are reached through the composite preferences row
                // instead.
                barcodeInfomation.Img = null;
                dataGridCtrl.AddItem(barcodeInfomation);
                barcodeInfomation = null;


                // Composite C
                barcodeInfomation = new BarcodeInfo();
                barcodeInfomation.Type = BarcodeType.Barcode_CompositeC;
                barcodeInfomation.Name = language.STR_CompositeC;
                if (mCompositeObject.EnableCc_C == Enable_State.TRUE)
                {
                    barcodeInfomation.Enable = 1;
                }
                else
                {
                    barcodeInfomation.Enable = 0;
                }
                barcodeInfomation.Img = null;
                dataGridCtrl.AddItem(barcodeInfomation);
                barcodeInfomation = null;

                // Composite TLC39
                if (mCompositeObject.EnableTlc39 != Enable_State.NotSupport)
                {
                    barcodeInfomation = new BarcodeInfo();
                    barcodeInfomation.Type = BarcodeType.Barcode_CompositeTLC39;
                    barcodeInfomation.Name = language.STR_CompositeTLC39;
                    if (mCompositeObject.EnableTlc39 == Enable_State.TRUE)
                    {
                        barcodeInfomation.Enable = 1;
                    }
                    else
                    {
                        barcodeInfomation.Enable = 0;
                    }
                    barcodeInfomation.Img = null;
                    dataGridCtrl.AddItem(barcodeInfomation);
                    barcodeInfomation = null;

                    // Composite Preferences
                    barcodeInfomation = new BarcodeInfo();
                    // The composite preferences row sits inside the TLC39 check, so it appears
                    // only together with the TLC39 row.
                    barcodeInfomation.Type = BarcodeType.Barcode_Composite_General;
                    barcodeInfomation.Name = language.STR_CompositeGeneralPreference;
                    barcodeInfomation.Enable = 2;
                    barcodeInfomation.Img = ReaderConfig.Properties.Resources.SettingsDetail_32;
                    dataGridCtrl.AddItem(barcodeInfomation);
                    barcodeInfomation = null;
                }
            }

            // RSS Series
            // RSS - 14
            mGS1DataBarObject = new GS1_DataBar(mManager);
            // When GS1 DataBar is supported, the DataBar-14, Limited and Expanded rows are always
            // added together from one read, all without icons.
            ClResult gs1DataBarResult = mGS1DataBarObject.ReadValue();
            if (gs1DataBarResult != ClResult.Err_NotSupport)
            {
                barcodeInfomation = new BarcodeInfo();
                barcodeInfomation.Type = BarcodeType.Barcode_GS1DataBar14;
                barcodeInfomation.Name = language.STR_GS1DataBar14;
                // DataBar-14 is read from the EnableOmndirectional property, using the name as it
                // is spelled on the object.
                if (mGS1DataBarObject.EnableOmndirectional == Enable_State.TRUE)
                {
                    barcodeInfomation.Enable = 1;
                }
                else
                {
                    barcodeInfomation.Enable = 0;
                }
                barcodeInfomation.Img = null;
                dataGridCtrl.AddItem(barcodeInfomation);
                barcodeInfomation = null;

                // RSS - Limited
                barcodeInfomation = new BarcodeInfo();
                barcodeInfomation.Type = BarcodeType.Barcode_GS1DataBarLimited;
                barcodeInfomation.Name = language.STR_GS1DataBarLimited;
                if (mGS1DataBarObject.EnableLimited == Enable_State.TRUE)
                {
                    barcodeInfomation.Enable = 1;
                }
                else
                {
                    barcodeInfomation.Enable = 0;
                }
                barcodeInfomation.Img = null;
                dataGridCtrl.AddItem(barcodeInfomation);
                barcodeInfomation = null;

                // RSS - Expanded
                barcodeInfomation = new BarcodeInfo();
                barcodeInfomation.Type = BarcodeType.Barcode_GS1DataBarExpanded;
                barcodeInfomation.Name = language.STR_GS1DataBarExpanded;
                if (mGS1DataBarObject.EnableExpanded == Enable_State.TRUE)
                {
                    barcodeInfomation.Enable = 1;
                }
                else
                {
                    barcodeInfomation.Enable = 0;
                }
                barcodeInfomation.Img = null;
                dataGridCtrl.AddItem(barcodeInfomation);
                barcodeInfomation = null;

                // The DataBar preferences row is added only for the reader modules listed in these
                // cases. On any other module the three toggle rows appear without a preferences
                // row.
                switch (mManager.getDeviceModule)
                {
                    case ReaderModule.MotoSE955:
                    case ReaderModule.MotoSE965:                  
                    case ReaderModule.MotoSE965_I:
                    case ReaderModule.MotoSE965_E:
                    case ReaderModule.MotoSE4500:
                    case ReaderModule.MotoSE4507:                   
                    case ReaderModule.MotoMR4750:
                    {                        
                        // RSS - Preferences
                        barcodeInfomation = new BarcodeInfo();
                        barcodeInfomation.Type = BarcodeType.Barcode_GS1DataBar_General;
                        barcodeInfomation.Name = language.STR_GS1DataBarGeneralPreference;
                        barcodeInfomation.Enable = 2;
                        barcodeInfomation.Img = ReaderConfig.Properties.Resources.SettingsDetail_32;
                        dataGridCtrl.AddItem(barcodeInfomation);
                        barcodeInfomation = null;
                    }
                        break;

                    default:
                        break;
                }    
            }
            

            // 1D : Korean 3 of 5
            mKorean35Object = new Korean3Of5(mManager);
            // Korean 3 of 5 is skipped only on Err_NotSupport. Its row has no icon, so it can only
            // be toggled.
            ClResult korean35Readresult = mKorean35Object.ReadValue();
            

            if (korean35Readresult != ClResult.Err_NotSupport)
            {
                barcodeInfomation = new BarcodeInfo();

                barcodeInfomation.Type = BarcodeType.Barcode_Korean3of5;
                barcodeInfomation.Name = language.STR_Korean35;
                if (mKorean35Object.Enable == Enable_State.TRUE)
                {
                    barcodeInfomation.Enable = 1;
                }
                else
                {
                    barcodeInfomation.Enable = 0;
                }
                barcodeInfomation.Img = null;
                dataGridCtrl.AddItem(barcodeInfomation);
                barcodeInfomation = null;
            }

            // 1D : MSI
            mMSIObject = new MSI(mManager);
            // MSI is judged by its ClResult, and its row gets an icon that opens MSIForm.
            ClResult msiResultRead = mMSIObject.ReadValue();
            if (msiResultRead != ClResult.Err_NotSupport)
            {
                barcodeInfomation = new BarcodeInfo();

                barcodeInfomation.Type = BarcodeType.Barcode_MSI;
                barcodeInfomation.Name = language.STR_MSI;
                if (mMSIObject.Enable == Enable_State.TRUE)
                {
                    barcodeInfomation.Enable = 1;
                }
                else
                {
                    barcodeInfomation.Enable = 0;
                }
                barcodeInfomation.Img = ReaderConfig.Properties.Resources.SettingsDetail_32;
                dataGridCtrl.AddItem(barcodeInfomation);
                barcodeInfomation = null;

            }

            // Postal Code
            mPostalCodeObject = new PostalCode(mManager);
            ClResult postalCodeResult = mPostalCodeObject.ReadValue();
            // When postal codes are supported, the Australian, Japan, KIX, Postnet and Planet rows
            // are always added, the UK row only if its flag is not NotSupport, and the postal
            // preferences row last. All postal toggle rows have a null Img.
            if (postalCodeResult != ClResult.Err_NotSupport)
            {
                // Australian Postal
                barcodeInfomation = new BarcodeInfo();
                barcodeInfomation.Type = BarcodeType.Barcode_AustralianPostal;
                barcodeInfomation.Name = language.STR_AustralianPostal;
                if (mPostalCodeObject.EnableAustralianPostal == Enable_State.TRUE)
                {
                    barcodeInfomation.Enable = 1;
                }
                else
                {
                    barcodeInfomation.Enable = 0;
                }
                barcodeInfomation.Img = null;
                dataGridCtrl.AddItem(barcodeInfomation);
                barcodeInfomation = null;

                // Japan Postal
                barcodeInfomation = new BarcodeInfo();
                barcodeInfomation.Type = BarcodeType.Barcode_JapanPostal;
                barcodeInfomation.Name = language.STR_JapanPostal;
                if (mPostalCodeObject.EnableJapanPostal == Enable_State.TRUE)
                {
                    barcodeInfomation.Enable = 1;
                }
                else
                {
                    barcodeInfomation.Enable = 0;
                }
                barcodeInfomation.Img = null;
                dataGridCtrl.AddItem(barcodeInfomation);
                barcodeInfomation = null;

                // Netherlands KIX Code
                barcodeInfomation = new BarcodeInfo();
                barcodeInfomation.Type = BarcodeType.Barcode_NetherlandsKIXCode;
                barcodeInfomation.Name = language.STR_NetherlandsKIXCode;
                // The Netherlands KIX row reads and writes the EnableDutchPostal flag.
                if (mPostalCodeObject.EnableDutchPostal == Enable_State.TRUE)
                {
                    barcodeInfomation.Enable = 1;
                }
                else
                {
                    barcodeInfomation.Enable = 0;
                }
                barcodeInfomation.Img = null;
                dataGridCtrl.AddItem(barcodeInfomation);
                barcodeInfomation = null;

                // US Postnet
                barcodeInfomation = new BarcodeInfo();
                barcodeInfomation.Type = BarcodeType.Barcode_USPostnet;
                barcodeInfomation.Name = language.STR_USPostnet;
                if (mPostalCodeObject.EnableUSPostnet == Enable_State.TRUE)
                {
                    barcodeInfomation.Enable = 1;
                }
                else
                {
                    barcodeInfomation.Enable = 0;
                }
                barcodeInfomation.Img = null;
                dataGridCtrl.AddItem(barcodeInfomation);
                barcodeInfomation = null;

                // US Planet
                barcodeInfomation = new BarcodeInfo();
                barcodeInfomation.Type = BarcodeType.Barcode_USPlanet;
                barcodeInfomation.Name = language.STR_USPlanet;
                if (mPostalCodeObject.EnableUSPlanet == Enable_State.TRUE)
                {
                    barcodeInfomation.Enable = 1;
                }
                else
                {
                    barcodeInfomation.Enable = 0;
                }
                barcodeInfomation.Img = null;
                dataGridCtrl.AddItem(barcodeInfomation);
                barcodeInfomation = null;

                // UK Postal
                if (mPostalCodeObject.EnableUKPostal != Enable_State.NotSupport)
                { 
                    barcodeInfomation = new BarcodeInfo();
                    barcodeInfomation.Type = BarcodeType.Barcode_UKPostal;
                    barcodeInfomation.Name = language.STR_UKPostal;
                    if (mPostalCodeObject.EnableUKPostal == Enable_State.TRUE)
                    {
                        barcodeInfomation.Enable = 1;
                    }
                    else
                    {
                        barcodeInfomation.Enable = 0;
                    }
                    barcodeInfomation.Img = null;
                    dataGridCtrl.AddItem(barcodeInfomation);
                    barcodeInfomation = null;
                }

                // Preferences
                barcodeInfomation = new BarcodeInfo();
                // The postal preferences row is always added when postal codes are supported. It
                // carries Enable 2 and the icon that opens PostalGeneralForm.
                barcodeInfomation.Type = BarcodeType.Barcode_Postal_General;
                barcodeInfomation.Name = language.STR_PostalGeneralPreference;
                barcodeInfomation.Enable = 2;
                barcodeInfomation.Img = ReaderConfig.Properties.Resources.SettingsDetail_32;
                dataGridCtrl.AddItem(barcodeInfomation);
                barcodeInfomation = null;
            }



            // 1D - EAN UPC Pariions

            // 1D : EAN 8 EAN 13
            mEanJanObject = new Ean(mManager);
            // One ReadValue fills both the EAN-8 and the EAN-13 flags, and both rows are added
            // whenever the Ean object is supported.
            ClResult eanResult = mEanJanObject.ReadValue();
            if (eanResult != ClResult.Err_NotSupport)
            {
                barcodeInfomation = new BarcodeInfo();
                barcodeInfomation.Type = BarcodeType.Barcode_EAN8;
                barcodeInfomation.Name = language.STR_EAN8;
                if (mEanJanObject.Ean8Enable == Enable_State.TRUE)
                {
                    barcodeInfomation.Enable = 1;
                }
                else
                {
                    barcodeInfomation.Enable = 0;
                }
                // On this one reader module the EAN-8 row gets no icon, so a double click cannot
                // open Ean8Form there. On every other module the icon is set.
                if (mManager.getDeviceModule == ReaderModule.IntermecEX25)
                {
                    barcodeInfomation.Img = null;
                }
                else
                {
                    barcodeInfomation.Img = ReaderConfig.Properties.Resources.SettingsDetail_32;
                }
                dataGridCtrl.AddItem(barcodeInfomation);
                barcodeInfomation = null;

                barcodeInfomation = new BarcodeInfo();
                barcodeInfomation.Type = BarcodeType.Barcode_EAN13;
                barcodeInfomation.Name = language.STR_EAN13;
                if (mEanJanObject.Ean13Enable == Enable_State.TRUE)
                {
                    barcodeInfomation.Enable = 1;
                }
                else
                {
                    barcodeInfomation.Enable = 0;
                }
                // EAN-13 always gets the detail icon, whatever the module.
                barcodeInfomation.Img = ReaderConfig.Properties.Resources.SettingsDetail_32;
                dataGridCtrl.AddItem(barcodeInfomation);
                barcodeInfomation = null;
            }

            // 1D : UPC A, UPC E, UPC EAN Preferences
            mUPCObject = new UPC(mManager);
            ClResult upcResult = mUPCObject.ReadValue();
            if (upcResult != ClResult.Err_NotSupport)
            {
                // Unlike EAN, UPC-A and UPC-E are each checked for NotSupport, so either row can
                // be missing while the other is shown.
                if (mUPCObject.EnableUpcA != Enable_State.NotSupport)
                {
                    barcodeInfomation = new BarcodeInfo();
                    barcodeInfomation.Type = BarcodeType.Barcode_UPC_A;
                    barcodeInfomation.Name = language.STR_UPCA;
                    if (mUPCObject.EnableUpcA == Enable_State.TRUE)
                    {
                        barcodeInfomation.Enable = 1;
                    }
                    else
                    {
                        barcodeInfomation.Enable = 0;
                    }
                    barcodeInfomation.Img = ReaderConfig.Properties.Resources.SettingsDetail_32;
                    dataGridCtrl.AddItem(barcodeInfomation);
                    barcodeInfomation = null;
                }

                if (mUPCObject.EnableUpcE != Enable_State.NotSupport)
                {
                    barcodeInfomation = new BarcodeInfo();
                    barcodeInfomation.Type = BarcodeType.Barcode_UPC_E;
                    barcodeInfomation.Name = language.STR_UPCE;
                    if (mUPCObject.EnableUpcE == Enable_State.TRUE)
                    {
                        barcodeInfomation.Enable = 1;
                    }
                    else
                    {
                        barcodeInfomation.Enable = 0;
                    }
                    barcodeInfomation.Img = ReaderConfig.Properties.Resources.SettingsDetail_32;
                    dataGridCtrl.AddItem(barcodeInfomation);
                    barcodeInfomation = null;
                }


                // On every module except the one checked here, the UPC-E1 row and the UPC/EAN
                // preferences row are added. UPC-E1 is not checked for NotSupport, so any state
                // other than TRUE shows as 0.
                if (mManager.getDeviceModule != ReaderModule.IntermecEX25)
                {
                    // UPC E_1
                    barcodeInfomation = new BarcodeInfo();
                    barcodeInfomation.Type = BarcodeType.Barcode_UPC_E1;
                    barcodeInfomation.Name = language.STR_UPCE1;
                    if (mUPCObject.EnableUpcE1 == Enable_State.TRUE)
                    {
                        barcodeInfomation.Enable = 1;
                    }
                    else
                    {
                        barcodeInfomation.Enable = 0;
                    }
                    barcodeInfomation.Img = ReaderConfig.Properties.Resources.SettingsDetail_32;
                    dataGridCtrl.AddItem(barcodeInfomation);
                    barcodeInfomation = null;

                    // Preferences
                    barcodeInfomation = new BarcodeInfo();
                    // The shared UPC/EAN preferences row is added only inside this module check,
                    // so on the excluded module UpcEanGeneralForm cannot be reached from this
                    // list.
                    barcodeInfomation.Type = BarcodeType.Barcode_UPC_EAN_General;
                    barcodeInfomation.Name = language.STR_UPCGeneralPreference;
                    barcodeInfomation.Enable = 2;
                    barcodeInfomation.Img = ReaderConfig.Properties.Resources.SettingsDetail_32;
                    dataGridCtrl.AddItem(barcodeInfomation);
                    barcodeInfomation = null;
                }

               
              
            }

            // 1D : Inverse
            mInverseObject = new Inverse(mManager);
            // Inverse gets only a settings row with Enable 2. No flag of the object is shown, and
            // the click handler returns for this tag.
            ClResult inverseResult = mInverseObject.ReadValue();
            if (inverseResult != ClResult.Err_NotSupport)
            {                
                barcodeInfomation = new BarcodeInfo();
                barcodeInfomation.Type = BarcodeType.Barcode_Inverse;
                barcodeInfomation.Name = language.STR_Inverse1D;
                barcodeInfomation.Enable = 2;
                barcodeInfomation.Img = ReaderConfig.Properties.Resources.SettingsDetail_32;
                dataGridCtrl.AddItem(barcodeInfomation);
                barcodeInfomation = null;
            }

            // Telepen and Plessey are created and probed only on this one reader module. On any
            // other module their fields stay null, and no row refers to them.
            switch (mManager.getDeviceModule)
            {
                case ReaderModule.IntermecEX25:
                    {
                        mTelepenObject = new Telepen(mManager);

                        // The Telepen row is added only if the read does not return
                        // Err_NotSupport, and it then gets the icon for TelepenForm.
                        ClResult telepenResult = mTelepenObject.ReadValue();
                        if (telepenResult != ClResult.Err_NotSupport)
                        {
                            // Telepen
                            barcodeInfomation = new BarcodeInfo();
                            barcodeInfomation.Type = BarcodeType.Barcode_Telepen;
                            barcodeInfomation.Name = language.STR_Telepen;
                            if (mTelepenObject.Enable == Enable_State.TRUE)
                            {
                                barcodeInfomation.Enable = 1;
                            }
                            else
                            {
                                barcodeInfomation.Enable = 0;
                            }
                            barcodeInfomation.Img = ReaderConfig.Properties.Resources.SettingsDetail_32;
                            dataGridCtrl.AddItem(barcodeInfomation);
                            barcodeInfomation = null;
                        }

                        mPlesseyObject = new Plessey(mManager);

                        // Plessey follows the same pattern as Telepen, inside the same module
                        // case.
                        ClResult plesseyResult = mPlesseyObject.ReadValue();
                        if (plesseyResult != ClResult.Err_NotSupport)
                        {
                            // Plessey
                            barcodeInfomation = new BarcodeInfo();
                            barcodeInfomation.Type = BarcodeType.Barcode_Plessey;
                            barcodeInfomation.Name = language.STR_Plessey;
                            if (mPlesseyObject.Enable == Enable_State.TRUE)
                            {
                                barcodeInfomation.Enable = 1;
                            }
                            else
                            {
                                barcodeInfomation.Enable = 0;
                            }
                            barcodeInfomation.Img = ReaderConfig.Properties.Resources.SettingsDetail_32;
                            dataGridCtrl.AddItem(barcodeInfomation);
                            barcodeInfomation = null;
                        }                        
                    }

                    break;

                default:
                    break;
            }

            // Separator Character
            SeparatorChar separatorCharObject = new SeparatorChar(mManager);
            // The separator object is a local variable. Its row is settings-only, so neither
            // handler needs the object after this support check.
            ClResult separatorCharResult = separatorCharObject.ReadValue();
            if (separatorCharResult != ClResult.Err_NotSupport)
            {
                barcodeInfomation = new BarcodeInfo();
                barcodeInfomation.Type = BarcodeType.Barcode_SeparatorChar;
                barcodeInfomation.Name = language.STR_SeparatorCharacter;
                barcodeInfomation.Enable = 2;
                barcodeInfomation.Img = ReaderConfig.Properties.Resources.SettingsDetail_32;
                dataGridCtrl.AddItem(barcodeInfomation);
                barcodeInfomation = null;
            }

            			
			// Restores the normal cursor after the last row has been added. Until this line the
			// wait cursor set at the start of Load stays on.
			System.Windows.Forms.Cursor.Current = Cursors.Default;
        }
        #endregion

        #endregion

        #region Event Methods
        /// <summary>
        /// Toggles one flag per click. The row's Enable decides the direction: 0 turns the flag on,
        /// and 1 turns it off. For example, a Code39 row showing 1 sets Enable to FLASE, writes the
        /// value and ends showing 0. Settings-only rows return before anything is written.
        /// </summary>
        private void dataGridCtrl_DataGridClick(object sender, EventArgs e)
        {
            // The sender is cast to the grid control because both the current item and the later
            // SetItem call go through it.
            DataGridUserControl control = (DataGridUserControl)sender;
            BarcodeInfo currentValue = (BarcodeInfo)control.GetCurrentItem();

            // True only when the row currently shows 0. A row showing 1 therefore turns off, and
            // rows showing 2 would too, except that their cases return first.
            bool isEnableValue = false;
            if (currentValue.Enable == 0)
            {
                isEnableValue = true;
            }

            // Each case sets one Enable_State on the object that backs the row and writes it back.
            // Objects holding several flags are read again first, so they hold the reader's
            // current values before one flag changes.
            switch (currentValue.Type)
            {
                case BarcodeType.Barcode_CodaBar:
                    if (isEnableValue)
                    {
                        // FLASE and TRUE are the Enable_State members used for off and on. The
                        // single-flag objects like CodaBar are written without reading them again
                        // first.
                        mCodaBarObject.Enable = Enable_State.TRUE;                        
                    }
                    else
                    {
                        mCodaBarObject.Enable = Enable_State.FLASE;
                    }
                    // Sends the changed CodaBar state to the reader through the object's
                    // WriteValue.
                    mCodaBarObject.WriteValue();
                    break;

                case BarcodeType.Barcode_Code11:
                    if (isEnableValue)
                    {
                        mCode11Object.Enable = Enable_State.TRUE;                        
                    }
                    else
                    {
                        mCode11Object.Enable = Enable_State.FLASE;
                    }
                    mCode11Object.WriteValue();
                    break;

                case BarcodeType.Barcode_Code39:
                    if (isEnableValue)
                    {
                        mCode39Object.Enable = Enable_State.TRUE;                        
                    }
                    else
                    {
                        mCode39Object.Enable = Enable_State.FLASE;
                    }
                    mCode39Object.WriteValue();
                    break;

                case BarcodeType.Barcode_Code93:
                    if (isEnableValue)
                    {
                        mCode93Object.Enable = Enable_State.TRUE;                        
                    }
                    else
                    {
                        mCode93Object.Enable = Enable_State.FLASE;
                    }
                    mCode93Object.WriteValue();
                    break;

                case BarcodeType.Barcode_Code128:
                    // Reads the whole Code128 segment first, because the Code 128, GS1-128 and
                    // ISBT flags share it and WriteSegment writes the object back as one unit.
                    mCode128Object.ReadSegment();
                    if (isEnableValue)
                    {
                        mCode128Object.Code128Enable = Enable_State.TRUE;                        
                    }
                    else
                    {
                        mCode128Object.Code128Enable = Enable_State.FLASE;
                    }
                    // Writes the segment with only the Code 128 flag changed from what ReadSegment
                    // just returned.
                    mCode128Object.WriteSegment();
                    break;

                case BarcodeType.Barcode_GS1128:
                    mCode128Object.ReadSegment();
                    if (isEnableValue)
                    {
                        mCode128Object.GS1128Enable = Enable_State.TRUE;                        
                    }
                    else
                    {
                        mCode128Object.GS1128Enable = Enable_State.FLASE;
                    }
                    mCode128Object.WriteSegment();
                    break;

                case BarcodeType.Barcode_ISBT128:
                    mCode128Object.ReadSegment();
                    if (isEnableValue)
                    {
                        mCode128Object.ISBT128Enable = Enable_State.TRUE;                        
                    }
                    else
                    {
                        mCode128Object.ISBT128Enable = Enable_State.FLASE;
                    }
                    mCode128Object.WriteSegment();
                    break;

                case BarcodeType.Barcode_Code128_General:
                    // Returning here skips the row update at the end, so the preferences row keeps
                    // Enable 2 and nothing is written to the reader.
                    return;

                case BarcodeType.Barcode_Chinese25:
                    if (isEnableValue)
                    {
                        mChinese25Object.Enable = Enable_State.TRUE;                        
                    }
                    else
                    {
                        mChinese25Object.Enable = Enable_State.FLASE;
                    }
                    // Chinese 2 of 5 is written straight from the object kept since Load, without
                    // a new read.
                    mChinese25Object.WriteValue();

                    break;

                case BarcodeType.Barcode_Discrete25:
                    if (isEnableValue)
                    {
                        mIndustrial2Of5Object.Enable = Enable_State.TRUE;                        
                    }
                    else
                    {
                        mIndustrial2Of5Object.Enable = Enable_State.FLASE;
                    }
                    mIndustrial2Of5Object.WriteValue();
                    break;

                case BarcodeType.Barcode_Interleaved25:
                    if (isEnableValue)
                    {
                        mInterleaved2Of5Object.Enable = Enable_State.TRUE;                        
                    }
                    else
                    {
                        mInterleaved2Of5Object.Enable = Enable_State.FLASE;
                    }
                    mInterleaved2Of5Object.WriteValue();
                    break;

                case BarcodeType.Barcode_Matrix25:
                    if (isEnableValue)
                    {
                        mMatrix25Object.Enable = Enable_State.TRUE;                        
                    }
                    else
                    {
                        mMatrix25Object.Enable = Enable_State.FLASE;
                    }
                    mMatrix25Object.WriteValue();
                    break;

                case BarcodeType.Barcode_CompositeAB:
                    // The AB, C and TLC39 flags share the Composite object, so it is read again
                    // before only the AB flag is changed and written.
                    mCompositeObject.ReadValue();
                    if (isEnableValue)
                    {
                        mCompositeObject.EnableCc_AB = Enable_State.TRUE;                        
                    }
                    else
                    {
                        mCompositeObject.EnableCc_AB = Enable_State.FLASE;
                    }
                    mCompositeObject.WriteValue();
                    break;

                case BarcodeType.Barcode_CompositeC:
                    mCompositeObject.ReadValue();
                    if (isEnableValue)
                    {
                        mCompositeObject.EnableCc_C = Enable_State.TRUE;                        
                    }
                    else
                    {
                        mCompositeObject.EnableCc_C = Enable_State.FLASE;
                    }
                    mCompositeObject.WriteValue();
                    break;

                case BarcodeType.Barcode_CompositeTLC39:
                    mCompositeObject.ReadValue();
                    if (isEnableValue)
                    {
                        mCompositeObject.EnableTlc39 = Enable_State.TRUE;                        
                    }
                    else
                    {
                        mCompositeObject.EnableTlc39 = Enable_State.FLASE;
                    }
                    mCompositeObject.WriteValue();
                    break;

                case BarcodeType.Barcode_Composite_General:                   
                    // Like the other settings-only tags, this returns without writing anything or
                    // changing the row.
                    return;

                case BarcodeType.Barcode_GS1DataBar14:
                    // The three DataBar flags share one object, so it is read again before the
                    // Omnidirectional flag is changed and written.
                    mGS1DataBarObject.ReadValue();
                    if (isEnableValue)
                    {
                        mGS1DataBarObject.EnableOmndirectional = Enable_State.TRUE;                       
                    }
                    else
                    {
                        mGS1DataBarObject.EnableOmndirectional = Enable_State.FLASE;
                    }
                    mGS1DataBarObject.WriteValue();
                    break;

                case BarcodeType.Barcode_GS1DataBarExpanded:                   
                    mGS1DataBarObject.ReadValue();
                    if (isEnableValue)
                    {
                        mGS1DataBarObject.EnableExpanded = Enable_State.TRUE;                        
                    }
                    else
                    {
                        mGS1DataBarObject.EnableExpanded = Enable_State.FLASE;
                    }
                    mGS1DataBarObject.WriteValue();

                    break;

                case BarcodeType.Barcode_GS1DataBarLimited:                    
                    // The Limited toggle follows the same read, set, write order as the other two
                    // DataBar flags.
                    mGS1DataBarObject.ReadValue();
                    if (isEnableValue)
                    {
                        mGS1DataBarObject.EnableLimited = Enable_State.TRUE;                        
                    }
                    else
                    {
                        mGS1DataBarObject.EnableLimited = Enable_State.FLASE;
                    }
                    mGS1DataBarObject.WriteValue();

                    break;

                case BarcodeType.Barcode_GS1DataBar_General:
                    return;

                case BarcodeType.Barcode_Korean3of5:
                    if (isEnableValue)
                    {
                        mKorean35Object.Enable = Enable_State.TRUE;                        
                    }
                    else
                    {
                        mKorean35Object.Enable = Enable_State.FLASE;
                    }
                    // Korean 3 of 5 is written from the object kept since Load, without a new
                    // read.
                    mKorean35Object.WriteValue();

                    break;

                case BarcodeType.Barcode_MSI:
                    if (isEnableValue)
                    {
                        mMSIObject.Enable = Enable_State.TRUE;                        
                    }
                    else
                    {
                        mMSIObject.Enable = Enable_State.FLASE;
                    }
                    mMSIObject.WriteValue();

                    break;

                case BarcodeType.Barcode_AustralianPostal:
                    // Every postal toggle reads the PostalCode object again first, because all the
                    // postal flags are written back together through WriteValue.
                    mPostalCodeObject.ReadValue();
                    if (isEnableValue)
                    {
                        mPostalCodeObject.EnableAustralianPostal = Enable_State.TRUE;                        
                    }
                    else
                    {
                        mPostalCodeObject.EnableAustralianPostal = Enable_State.FLASE;
                    }
                    mPostalCodeObject.WriteValue();
                    break;

                case BarcodeType.Barcode_JapanPostal:
                    mPostalCodeObject.ReadValue();
                    if (isEnableValue)
                    {
                        mPostalCodeObject.EnableJapanPostal = Enable_State.TRUE;                        
                    }
                    else
                    {
                        mPostalCodeObject.EnableJapanPostal = Enable_State.FLASE;
                    }
                    mPostalCodeObject.WriteValue();
                    break;

                case BarcodeType.Barcode_NetherlandsKIXCode:
                    // The KIX row changes EnableDutchPostal, the same flag Load used to show it.
                    mPostalCodeObject.ReadValue();
                    if (isEnableValue)
                    {
                        mPostalCodeObject.EnableDutchPostal = Enable_State.TRUE;
                    }
                    else
                    {
                        mPostalCodeObject.EnableDutchPostal = Enable_State.FLASE;
                    }
                    mPostalCodeObject.WriteValue();
                    break;

                case BarcodeType.Barcode_USPlanet:
                    mPostalCodeObject.ReadValue();
                    if (isEnableValue)
                    {
                        mPostalCodeObject.EnableUSPlanet = Enable_State.TRUE;                        
                    }
                    else
                    {
                        mPostalCodeObject.EnableUSPlanet = Enable_State.FLASE;
                    }
                    mPostalCodeObject.WriteValue();

                    break;

                case BarcodeType.Barcode_USPostnet:
                    mPostalCodeObject.ReadValue();
                    if (isEnableValue)
                    {
                        mPostalCodeObject.EnableUSPostnet = Enable_State.TRUE;                        
                    }
                    else
                    {
                        mPostalCodeObject.EnableUSPostnet = Enable_State.FLASE;
                    }
                    mPostalCodeObject.WriteValue();
                    break;

                case BarcodeType.Barcode_UKPostal:
                    mPostalCodeObject.ReadValue();
                    if (isEnableValue)
                    {
                        mPostalCodeObject.EnableUKPostal = Enable_State.TRUE;                        
                    }
                    else
                    {
                        mPostalCodeObject.EnableUKPostal = Enable_State.FLASE;
                    }
                    mPostalCodeObject.WriteValue();

                    break;

                case BarcodeType.Barcode_Postal_General:                    
                    return;

                case BarcodeType.Barcode_EAN8:
                    // EAN and UPC are re-read before each write, so changes made since on a
                    // detail or preferences page are kept.
                    mEanJanObject.ReadValue();
                    if (isEnableValue)
                    {
                        mEanJanObject.Ean8Enable = Enable_State.TRUE;                        
                    }
                    else
                    {
                        mEanJanObject.Ean8Enable = Enable_State.FLASE;
                    }
                    mEanJanObject.WriteValue();
                    break;

                case BarcodeType.Barcode_EAN13:
                    mEanJanObject.ReadValue();
                    if (isEnableValue)
                    {
                        mEanJanObject.Ean13Enable = Enable_State.TRUE;                    
                    }
                    else
                    {
                        mEanJanObject.Ean13Enable = Enable_State.FLASE;
                    }
                    mEanJanObject.WriteValue();
                    break;

                case BarcodeType.Barcode_UPC_A:
                    // The UPC-A, UPC-E and UPC-E1 flags share the UPC object, so each toggle reads
                    // it again before changing one flag.
                    mUPCObject.ReadValue();
                    if (isEnableValue)
                    {
                        mUPCObject.EnableUpcA = Enable_State.TRUE;                        
                    }
                    else
                    {
                        mUPCObject.EnableUpcA = Enable_State.FLASE;
                    }
                    mUPCObject.WriteValue();
                    break;

                case BarcodeType.Barcode_UPC_E:
                    mUPCObject.ReadValue();
                    if (isEnableValue)
                    {
                        mUPCObject.EnableUpcE = Enable_State.TRUE;                        
                    }
                    else
                    {
                        mUPCObject.EnableUpcE = Enable_State.FLASE;
                    }
                    mUPCObject.WriteValue();

                    break;

                case BarcodeType.Barcode_UPC_E1:
                    mUPCObject.ReadValue();
                    if (isEnableValue)
                    {
                        mUPCObject.EnableUpcE1 = Enable_State.TRUE;                        
                    }
                    else
                    {
                        mUPCObject.EnableUpcE1 = Enable_State.FLASE;
                    }
                    mUPCObject.WriteValue();

                    break;

                case BarcodeType.Barcode_UPC_EAN_General:
                    
                    // The UPC/EAN preferences row has no flag, so it returns before the shared row
                    // update.
                    return;

                case BarcodeType.Barcode_SeparatorChar:
                    
                    // The separator row has no object field to write. Returning keeps its Enable
                    // at 2.
                    return;

                case BarcodeType.Barcode_Inverse:
                    
                    // The Inverse row only opens InverseForm on a double click, and a single click
                    // does nothing.
                    return;

                case BarcodeType.Barcode_Plessey:

                    // Plessey is toggled without a new read. This case is reachable only on the
                    // module where Load created mPlesseyObject.
                    if (isEnableValue)
                    {
                        mPlesseyObject.Enable = Enable_State.TRUE;                        
                    }
                    else
                    {
                        mPlesseyObject.Enable = Enable_State.FLASE;
                    }
                    mPlesseyObject.WriteValue();
                    break;

                case BarcodeType.Barcode_Telepen:
                    // Telepen is likewise reachable only on the module where Load created
                    // mTelepenObject.
                    if (isEnableValue)
                    {
                        mTelepenObject.Enable = Enable_State.TRUE;                        
                    }
                    else
                    {
                        mTelepenObject.Enable = Enable_State.FLASE;
                    }
                    mTelepenObject.WriteValue();
                    break;

                default:
                    break;
            }
            // The row is set from the chosen direction, not from a new read of the reader. The
            // result of the write is not checked here. A tag that hits default also falls through
            // to this update.
            if (isEnableValue)
            {                
                currentValue.Enable = 1;                                
            }
            else
            {                
                currentValue.Enable = 0;                               
            }
            // Hands the changed BarcodeInfo back to the grid so the shown Enable value matches the
            // state that was just written.
            control.SetItem(currentValue);
        }

        /// <summary>
        /// Opens the detail or preferences form for the selected row as a modal dialog. For toggle
        /// families whose dialog closes with OK, it reads the reader object again and refreshes the
        /// row's Enable. Preferences forms are shown without any refresh afterwards.
        /// </summary>
        private void dataGridCtrl_DataGridDoubleClick(object sender, EventArgs e)
        {
            DataGridUserControl control = (DataGridUserControl)sender;
            BarcodeInfo currentValue = (BarcodeInfo)control.GetCurrentItem();
            // Rows that Load added with a null Img have no form, so they return here before the
            // switch. This includes all the composite, DataBar and postal toggle rows.
            if (currentValue.Img == null)
            {
                return;
            }

            switch (currentValue.Type)
            {
                case BarcodeType.Barcode_CodaBar:

                    // Each dialog has this form set as its Owner and is shown with ShowDialog, so
                    // the code below runs only after the dialog closes.
                    CodaBarForm codaBarFormObject = new CodaBarForm();
                    codaBarFormObject.Owner = this;
                    codaBarFormObject.ShowDialog();
                    // Only an OK result reads the object again. Any other result leaves both the
                    // object and the row as they were before the dialog opened.
                    if (codaBarFormObject.DialogResult == DialogResult.OK)
                    {
                        mCodaBarObject.ReadValue();
                        // This FLASE test shows 1 for every state other than FLASE, while the
                        // cases from Discrete25 on test for TRUE and show 0 for every state other
                        // than TRUE.
                        currentValue.Enable = (mCodaBarObject.Enable == Enable_State.FLASE) ? 0 : 1;
                        control.SetItem(currentValue);
                    }

                    break;

                case BarcodeType.Barcode_Code11:
                    Code11Form code11FormObject = new Code11Form();
                    code11FormObject.Owner = this;
                    code11FormObject.ShowDialog();
                    if (code11FormObject.DialogResult == DialogResult.OK)
                    {
                        mCode11Object.ReadValue();
                        currentValue.Enable = (mCode11Object.Enable == Enable_State.FLASE) ? 0 : 1;
                        control.SetItem(currentValue);
                    }
                    
                    break;

                case BarcodeType.Barcode_Code39:
                    Code39Form code39FormObject = new Code39Form();
                    code39FormObject.Owner = this;
                    code39FormObject.ShowDialog();
                    if (code39FormObject.DialogResult == DialogResult.OK)
                    {
                        mCode39Object.ReadValue();
                        currentValue.Enable = (mCode39Object.Enable == Enable_State.FLASE) ? 0 : 1;
                        control.SetItem(currentValue);
                    }
                    
                    break;

                case BarcodeType.Barcode_Code93:

                    Code93Form code93FormObject = new Code93Form();
                    code93FormObject.Owner = this;
                    code93FormObject.ShowDialog();
                    if (code93FormObject.DialogResult == DialogResult.OK)
                    {
                        mCode93Object.ReadValue();
                        currentValue.Enable = (mCode93Object.Enable == Enable_State.FLASE) ? 0 : 1;
                        control.SetItem(currentValue);
                    }
                    break;

                case BarcodeType.Barcode_Code128:

                    Code128Form code128FormObject = new Code128Form();
                    code128FormObject.Owner = this;
                    code128FormObject.ShowDialog();
                    if (code128FormObject.DialogResult == DialogResult.OK)
                    {
                        // After Code128Form closes with OK, ReadSegment refreshes all three
                        // Code128 flags, but only this row is updated from them.
                        mCode128Object.ReadSegment();
                        currentValue.Enable = (mCode128Object.Code128Enable == Enable_State.FLASE) ? 0 : 1;
                        control.SetItem(currentValue);
                    }
                    break;

                case BarcodeType.Barcode_GS1128:

                    GS1Form gs1128FormObject = new GS1Form();
                    gs1128FormObject.Owner = this;
                    gs1128FormObject.ShowDialog();
                    if (gs1128FormObject.DialogResult == DialogResult.OK)
                    {
                        mCode128Object.ReadSegment();
                        // The GS1-128 row is refreshed from GS1128Enable, using the same FLASE
                        // test as the Code 128 row.
                        currentValue.Enable = (mCode128Object.GS1128Enable == Enable_State.FLASE) ? 0 : 1;
                        control.SetItem(currentValue);
                    }
                    break;

                case BarcodeType.Barcode_ISBT128:

                    ISBT128Form isbtFormObject = new ISBT128Form();
                    isbtFormObject.Owner = this;
                    isbtFormObject.ShowDialog();
                    if (isbtFormObject.DialogResult == DialogResult.OK)
                    {
                        mCode128Object.ReadSegment();
                        // The ISBT row is refreshed from ISBT128Enable. This case is reached only
                        // when Load gave the row an icon, that is when ISBTConcatenation was not
                        // -1.
                        currentValue.Enable = (mCode128Object.ISBT128Enable == Enable_State.FLASE) ? 0 : 1;
                        control.SetItem(currentValue);
                    }

                    break;

                case BarcodeType.Barcode_Code128_General:

                    // The Code128 preferences form is shown without checking its result. The row
                    // keeps Enable 2, so nothing needs refreshing.
                    Code128GeneralForm general128FormObject = new Code128GeneralForm();
                    general128FormObject.Owner = this;
                    general128FormObject.ShowDialog();
                   
                    break;


                case BarcodeType.Barcode_Discrete25:

                    Industrial25Form industry25FormObject = new Industrial25Form();
                    industry25FormObject.Owner = this;
                    industry25FormObject.ShowDialog();
                    if (industry25FormObject.DialogResult == DialogResult.OK)
                    {
                        mIndustrial2Of5Object.ReadValue();
                        // From here on, each case maps the new read with TRUE giving 1 and every
                        // other state giving 0.
                        if (mIndustrial2Of5Object.Enable == Enable_State.TRUE)
                        {
                            currentValue.Enable = 1;
                        }
                        else
                        {
                            currentValue.Enable = 0;
                        }
                        control.SetItem(currentValue);
                    }
                    

                    break;

                case BarcodeType.Barcode_Interleaved25:

                    Interleaved25Form interleaved25FormObject = new Interleaved25Form();
                    interleaved25FormObject.Owner = this;
                    interleaved25FormObject.ShowDialog();
                    if (interleaved25FormObject.DialogResult == DialogResult.OK)
                    {
                        mInterleaved2Of5Object.ReadValue();
                        if (mInterleaved2Of5Object.Enable == Enable_State.TRUE)
                        {
                            currentValue.Enable = 1;
                        }
                        else
                        {
                            currentValue.Enable = 0;
                        }
                        control.SetItem(currentValue);
                    }
                       

                    break;

                case BarcodeType.Barcode_Matrix25:

                    Matrix25Form matrix25FormObject = new Matrix25Form();
                    matrix25FormObject.Owner = this;
                    matrix25FormObject.ShowDialog();
                    if (matrix25FormObject.DialogResult == DialogResult.OK)
                    {
                        mMatrix25Object.ReadValue();
                        if (mMatrix25Object.Enable == Enable_State.TRUE)
                        {
                            currentValue.Enable = 1;
                        }
                        else
                        {
                            currentValue.Enable = 0;
                        }
                        control.SetItem(currentValue);
                    }
                    
                    break;

                case BarcodeType.Barcode_Composite_General:

                    // The composite preferences form is shown without reading anything again,
                    // because its row has no flag to refresh.
                    CompositeGeneralForm generalFormObject = new CompositeGeneralForm();
                    generalFormObject.Owner = this;
                    generalFormObject.ShowDialog();
                    
                    break;

                case BarcodeType.Barcode_GS1DataBar_General:

                    // The DataBar preferences row exists only on the modules listed in Load, so
                    // this case is reachable only there.
                    GS1DataBarGeneralForm gs1General = new GS1DataBarGeneralForm();
                    gs1General.Owner = this;
                    gs1General.ShowDialog();

                    break;

                case BarcodeType.Barcode_Inverse:

                    // Inverse settings are shown modally, and the row stays at Enable 2 whatever
                    // the dialog result.
                    InverseForm invertFormObject = new InverseForm();
                    invertFormObject.Owner = this;                    
                    invertFormObject.ShowDialog();
                    
                    break;

                case BarcodeType.Barcode_MSI:

                    MSIForm msiFormObject = new MSIForm();
                    msiFormObject.Owner = this;
                    msiFormObject.ShowDialog();
                    if (msiFormObject.DialogResult == DialogResult.OK)
                    {
                        mMSIObject.ReadValue();
                        if (mMSIObject.Enable == Enable_State.TRUE)
                        {
                            currentValue.Enable = 1;
                        }
                        else
                        {
                            currentValue.Enable = 0;
                        }
                        control.SetItem(currentValue);
                    }

                    break;

                case BarcodeType.Barcode_Postal_General:

                    // The postal preferences dialog does not refresh any of the postal toggle
                    // rows, even if the postal flags are read again elsewhere.
                    PostalGeneralForm postalGeneralFormObject = new PostalGeneralForm();
                    postalGeneralFormObject.Owner = this;
                    postalGeneralFormObject.ShowDialog();
                    
                    break;

                case BarcodeType.Barcode_EAN8:

                    // Reachable only on modules where Load gave the EAN-8 row an icon. After OK,
                    // the Ean object is read again and only the EAN-8 row is refreshed.
                    Ean8Form ean8FormObject = new Ean8Form();
                    ean8FormObject.Owner = this;
                    ean8FormObject.ShowDialog();
                    if (ean8FormObject.DialogResult == DialogResult.OK)
                    {
                        mEanJanObject.ReadValue();
                        if (mEanJanObject.Ean8Enable == Enable_State.TRUE)
                        {
                            currentValue.Enable = 1;
                        }
                        else
                        {
                            currentValue.Enable = 0;
                        }
                        control.SetItem(currentValue);
                    }
                    

                    break;

                case BarcodeType.Barcode_EAN13:

                    Ean13Form ean13FormObject = new Ean13Form();
                    ean13FormObject.Owner = this;
                    ean13FormObject.ShowDialog();
                    if (ean13FormObject.DialogResult == DialogResult.OK)
                    {
                        mEanJanObject.ReadValue();
                        if (mEanJanObject.Ean13Enable == Enable_State.TRUE)
                        {
                            currentValue.Enable = 1;
                        }
                        else
                        {
                            currentValue.Enable = 0;
                        }
                        control.SetItem(currentValue);
                    }
                    

                    break;

                case BarcodeType.Barcode_UPC_A:

                    // After UpcAForm closes with OK, the UPC object is read again, and only the
                    // UPC-A row takes the new state.
                    UpcAForm upcAFormObject = new UpcAForm();
                    upcAFormObject.Owner = this;
                    upcAFormObject.ShowDialog();
                    if (upcAFormObject.DialogResult == DialogResult.OK)
                    {
                        mUPCObject.ReadValue();
                        if (mUPCObject.EnableUpcA == Enable_State.TRUE)
                        {
                            currentValue.Enable = 1;
                        }
                        else
                        {
                            currentValue.Enable = 0;
                        }
                        control.SetItem(currentValue);
                    }
                    break;

                case BarcodeType.Barcode_UPC_E:

                    UpcEForm upcEFormObject = new UpcEForm();
                    upcEFormObject.Owner = this;
                    upcEFormObject.ShowDialog();
                    if (upcEFormObject.DialogResult == DialogResult.OK)
                    {
                        mUPCObject.ReadValue();
                        if (mUPCObject.EnableUpcE == Enable_State.TRUE)
                        {
                            currentValue.Enable = 1;
                        }
                        else
                        {
                            currentValue.Enable = 0;
                        }
                        control.SetItem(currentValue);
                    }
                    break;

                case BarcodeType.Barcode_UPC_E1:

                    // The UPC-E1 form is reachable only where Load added the UPC-E1 row, which is
                    // every module except the excluded one.
                    UpcE1Form upcE1FormObject = new UpcE1Form();
                    upcE1FormObject.Owner = this;
                    upcE1FormObject.ShowDialog();
                    if (upcE1FormObject.DialogResult == DialogResult.OK)
                    {
                        mUPCObject.ReadValue();
                        if (mUPCObject.EnableUpcE1 == Enable_State.TRUE)
                        {
                            currentValue.Enable = 1;
                        }
                        else
                        {
                            currentValue.Enable = 0;
                        }
                        control.SetItem(currentValue);
                    }
                    
                    break;

                case BarcodeType.Barcode_UPC_EAN_General:

                    // The shared UPC/EAN preferences form does not refresh the EAN or UPC rows.
                    // Their shown values change only when those rows are clicked or their own
                    // forms close with OK.
                    UpcEanGeneralForm upcEanGeneralForm = new UpcEanGeneralForm();
                    upcEanGeneralForm.Owner = this;
                    upcEanGeneralForm.ShowDialog();
                    
                    break;

                case BarcodeType.Barcode_SeparatorChar:

                    // The separator form works without a reader object kept by this form, because
                    // Load used its SeparatorChar object only as a local variable.
                    SeparatorForm separatorChar = new SeparatorForm();
                    separatorChar.Owner = this;
                    separatorChar.ShowDialog();
                    
                    break;

                case BarcodeType.Barcode_Plessey:

                    // The Plessey and Telepen forms are reachable only on the module where Load
                    // created these objects, and after OK each is read again through its own
                    // field.
                    PlesseyForm plesseyFormObject = new PlesseyForm();
                    plesseyFormObject.Owner = this;
                    plesseyFormObject.ShowDialog();
                    if (plesseyFormObject.DialogResult == DialogResult.OK)
                    {
                        mPlesseyObject.ReadValue();
                        if (mPlesseyObject.Enable == Enable_State.TRUE)
                        {
                            currentValue.Enable = 1;
                        }
                        else
                        {
                            currentValue.Enable = 0;
                        }
                        control.SetItem(currentValue);
                    }
                    break;
                   
                case BarcodeType.Barcode_Telepen:

                    TelepenForm telepenFormObject = new TelepenForm();
                    telepenFormObject.Owner = this;
                    telepenFormObject.ShowDialog();
                    if (telepenFormObject.DialogResult == DialogResult.OK)
                    {
                        mTelepenObject.ReadValue();
                        if (mTelepenObject.Enable == Enable_State.TRUE)
                        {
                            currentValue.Enable = 1;
                        }
                        else
                        {
                            currentValue.Enable = 0;
                        }
                        control.SetItem(currentValue);
                    }
                    break;
            }
        }	
        #endregion                
    }
}
