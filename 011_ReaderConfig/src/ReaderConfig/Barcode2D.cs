/*
 * Lists the 2D barcode symbologies the reader supports in a grid and lets the user change them.
 * Load creates the shared Symbologies_2D object, reads its state and adds one row per symbology
 * that is not NotSupport, laid out for the platform and screen width. A single click flips a row's
 * enable flag and writes the whole object back through WriteValue. A double click on a row that
 * has a detail icon opens that symbology's dialog; on OK it re-reads the object so the row matches
 * what is now stored. Both click handlers use mSymbologies2DObject, which is only created in Load,
 * so they depend on Load having run first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DataGridX;
using System.IO;
using ReaderConfig.Setting;
using TaltaTo.Mobile.Utility;
using TaltaTo.Reader.Barcode;



namespace ReaderConfig
{
    public partial class Barcode2D : Form
    {
        /// <summary>
        /// One static manager shared by every Barcode2D instance. It is handed to Symbologies_2D
        /// when that object is first built.
        /// </summary>
        private static ReaderManager mManager = ReaderManager.getInstance();
        /// <summary>
        /// Supplies the window title and the row names, so the grid text follows the language
        /// setting.
        /// </summary>
        private LanguageSetting language =
            Helper.File.Setting.AbstractXMLSetting<LanguageSetting>.GetInstance();

        /// <summary>
        /// Holds the 2D symbology state for this form. It stays null until Load builds it, and
        /// every handler reads and writes it afterwards.
        /// </summary>
        private Symbologies_2D mSymbologies2DObject;

        // Initializes a new instance of the Barcode2D class.
        public Barcode2D()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            MaximizeBox = false;
        }


        // barcode info
        class BarcodeInfo
        {
            public BarcodeType Type { get; set; }
            public string Name { get; set; }
            /// <summary>
            /// 1 means enabled and 0 means disabled. The click handler treats any value other than
            /// 0 as enabled.
            /// </summary>
            public int Enable { get; set; }
            /// <summary>
            /// A non-null icon marks a row that has a detail dialog. The double-click handler
            /// ignores any row whose Img is null.
            /// </summary>
            public Icon Img { get; set; }

        }

        /// <summary>
        /// Tags each grid row so the handlers can pick the matching Symbologies_2D property. The
        /// members are in the same order as the rows Load adds.
        /// </summary>
        enum BarcodeType
        { 
            Barcode_Aztec,	
            Barcode_Datamatrix,	
            Barcode_Maxicode,	
            Barcode_Micropdf417,	
            Barcode_Microqr,	
            Barcode_Pdf417,	
            Barcode_Qrcode
        }

        /// <summary>
        /// Toggles the clicked row. Example: a QR Code row with Enable 0 sets open to true, so
        /// QRCodeEnable becomes TRUE, WriteValue runs, the row gets Enable 1 and SetItem redraws
        /// it.
        /// </summary>
        private void dataGridCtrl_DataGridClick(object sender, EventArgs e)
        {

            DataGridUserControl dg = (DataGridUserControl)sender;
            BarcodeInfo info = (BarcodeInfo)dg.GetCurrentItem();

            bool open = false;

            // The new state is the opposite of what the row shows, not of what the reader reports.
            // Rows that are out of step with the reader are corrected only by a reload or a
            // dialog.
            if (info.Enable == 0)
            {
                open = true;
            }


            switch (info.Type)
            {
                case BarcodeType.Barcode_Aztec:
                    if (open)
                    {
                        mSymbologies2DObject.AztecEnable = Enable_State.TRUE;
                    }
                    else
                    {
                        mSymbologies2DObject.AztecEnable = Enable_State.FLASE;
                    }
                    // Each case writes the whole object right away, so the change is stored on the
                    // reader before the row is updated.
                    mSymbologies2DObject.WriteValue();
                    break;

                case BarcodeType.Barcode_Datamatrix:
                    if (open)
                    {
                        mSymbologies2DObject.DataMatrixEnable = Enable_State.TRUE;
                    }
                    else
                    {
                        mSymbologies2DObject.DataMatrixEnable = Enable_State.FLASE;
                    }
                    mSymbologies2DObject.WriteValue();
                    break;

                case BarcodeType.Barcode_Maxicode:
                    if (open)
                    {
                        mSymbologies2DObject.MaxiCodeEnable = Enable_State.TRUE;
                    }
                    else
                    {
                        mSymbologies2DObject.MaxiCodeEnable = Enable_State.FLASE;
                    }
                    mSymbologies2DObject.WriteValue();
                    break;

                case BarcodeType.Barcode_Micropdf417:
                    if (open)
                    {
                        mSymbologies2DObject.MicroPDF417Enable = Enable_State.TRUE;
                    }
                    else
                    {
                        mSymbologies2DObject.MicroPDF417Enable = Enable_State.FLASE;
                    }
                    mSymbologies2DObject.WriteValue();
                    break;

                case BarcodeType.Barcode_Microqr:
                    if (open)
                    {
                        mSymbologies2DObject.MicroQREnable = Enable_State.TRUE;
                    }
                    else
                    {
                        mSymbologies2DObject.MicroQREnable = Enable_State.FLASE;
                    }
                    mSymbologies2DObject.WriteValue();
                    break;

                case BarcodeType.Barcode_Pdf417:
                    if (open)
                    {
                        mSymbologies2DObject.PDF417Enable = Enable_State.TRUE;
                    }
                    else
                    {
                        mSymbologies2DObject.PDF417Enable = Enable_State.FLASE;
                    }
                    mSymbologies2DObject.WriteValue();
                    break;

                case BarcodeType.Barcode_Qrcode:
                    if (open)
                    {
                        mSymbologies2DObject.QRCodeEnable = Enable_State.TRUE;
                    }
                    else
                    {
                        mSymbologies2DObject.QRCodeEnable = Enable_State.FLASE;
                    }
                    mSymbologies2DObject.WriteValue();
                    break;
            }

            // Mirrors the state just written into the row, so the grid stays in step with
            // mSymbologies2DObject without calling ReadValue again.
            if (open)
            {
                info.Enable = 1;
            }
            else
            {
                info.Enable = 0;
            }

            // Puts the changed info back into the current row so the new enable column is shown.
            dg.SetItem(info);
            
        }

        /// <summary>
        /// Opens the detail dialog for the current row. The dialog is modal and owned by this form,
        /// so the code after ShowDialog runs only once it has closed.
        /// </summary>
        private void dataGridCtrl_DataGridDoubleClick(object sender, EventArgs e)
        {

            DataGridUserControl dg = (DataGridUserControl)sender;
            BarcodeInfo info = (BarcodeInfo)dg.GetCurrentItem();

            // not detail info
            if (info.Img == null)
            {
                return;
            }

            // Only Aztec, Data Matrix, MicroPDF417 and QR Code have cases here. Load never gives
            // the other three rows an icon, so the null-Img check above already stops them.
            switch (info.Type)
            {

                case BarcodeType.Barcode_Aztec:
                    AztecForm aztec = new AztecForm();
                    aztec.Owner = this;
                    aztec.ShowDialog();

                    if (aztec.DialogResult == DialogResult.OK)
                    {
                        // The dialog may have changed the enable setting, so the object is read
                        // again before the row's flag is set. On Cancel the row is left unchanged.
                        mSymbologies2DObject.ReadValue();
                        
                        if (mSymbologies2DObject.AztecEnable == Enable_State.TRUE)
                        {
                            info.Enable = 1;
                        }
                        else
                        {
                            info.Enable = 0;
                        }
                        dg.SetItem(info);
                    }
                    break;

                case BarcodeType.Barcode_Datamatrix:
                    DataMatrixForm dataMatrix = new DataMatrixForm();
                    dataMatrix.Owner = this;
                    dataMatrix.ShowDialog();

                    if (dataMatrix.DialogResult == DialogResult.OK)
                    {
                        mSymbologies2DObject.ReadValue();
                        
                        if (mSymbologies2DObject.DataMatrixEnable == Enable_State.TRUE)
                        {
                            info.Enable = 1;
                        }
                        else
                        {
                            info.Enable = 0;
                        }
                        dg.SetItem(info);
                    }
                    break;


                case BarcodeType.Barcode_Micropdf417:
                    MicroPDF417Form microPDF417 = new MicroPDF417Form();
                    microPDF417.Owner = this;
                    microPDF417.ShowDialog();

                    if (microPDF417.DialogResult == DialogResult.OK)
                    {
                        mSymbologies2DObject.ReadValue();
                        
                        if (mSymbologies2DObject.MicroPDF417Enable == Enable_State.TRUE)
                        {
                            info.Enable = 1;
                        }
                        else
                        {
                            info.Enable = 0;
                        }
                        dg.SetItem(info);
                    }
                    break;


                case BarcodeType.Barcode_Qrcode:
                    QRCodeForm qrCode = new QRCodeForm();
                    qrCode.Owner = this;
                    qrCode.ShowDialog();

                    if (qrCode.DialogResult == DialogResult.OK)
                    {
                        mSymbologies2DObject.ReadValue();
                        
                        if (mSymbologies2DObject.QRCodeEnable == Enable_State.TRUE)
                        {
                            info.Enable = 1;
                        }
                        else
                        {
                            info.Enable = 0;
                        }
                        dg.SetItem(info);
                    }
                    break;

            }
        }

        /// <summary>
        /// Sizes the grid for the device and fills it from the reader's current 2D settings.
        /// </summary>
        private void Barcode2D_Load(object sender, EventArgs e)
        {
            this.Text = language.AppName;

            Platform.PlatformID id = Platform.GetID();
            Cursor.Current = Cursors.WaitCursor;

            Rectangle rectScreen = Screen.PrimaryScreen.Bounds;
            int sh = rectScreen.Width;

            // On Windows CE 5, 6 and 7 the form is maximized and runs without the menu bar.
            if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
            {
                WindowState = FormWindowState.Maximized;

                // Screens 640 or 480 pixels wide get wider columns. Here the three columns add up
                // to 460 of the grid's 480 pixels.
                if (sh == 640 || sh == 480)
                {
                    dataGridCtrl.Width = 480;
                    dataGridCtrl.ColumnWidth1 = 280;
                    dataGridCtrl.ColumnWidth2 = 90;
                    dataGridCtrl.ColumnWidth3 = 90;
                    // Leaves 50 pixels of the screen height below the grid.
                    dataGridCtrl.Height = Screen.PrimaryScreen.Bounds.Height-50;
                }

                // turn off PPC menu
                Menu = null;
            }
            else
            {
                // On other platforms the designer's menu stays. For 640- or 480-pixel widths the
                // columns total 440 pixels and the rows are taller, at 60 pixels.
                Menu = mainMenu1;
                if (sh == 640 || sh == 480)
                {
                    dataGridCtrl.ColumnWidth1 = 290;
                    dataGridCtrl.ColumnWidth2 = 80;
                    dataGridCtrl.ColumnWidth3 = 70;
                    dataGridCtrl.PreferredRowHeight = 60;
                }
            }


            // The table style is built after the widths and row height above have been set.
            dataGridCtrl.InitDataGridTableStyle();


            // basic setting
            if (mSymbologies2DObject == null)
            {
                // Built only on the first load, so loading again reuses the same object and
                // manager.
                mSymbologies2DObject = new Symbologies_2D(mManager);
            }

            // Reads the current state before any row is built. Every Enable value below comes from
            // this read.
            mSymbologies2DObject.ReadValue();

            // The first row uses this object. Each later row creates a fresh one, and info is
            // cleared after every AddItem.
            BarcodeInfo info = new BarcodeInfo();

            // Aztec
            if (mSymbologies2DObject.AztecEnable != Enable_State.NotSupport)
            {
                info.Type = BarcodeType.Barcode_Aztec;
                info.Name = language.STR_Aztec;

                if (mSymbologies2DObject.AztecEnable == Enable_State.TRUE)
                {
                    info.Enable = 1;
                }
                else
                {
                    info.Enable = 0;
                }

                // RVS inverse
                if(mSymbologies2DObject.GetInverse(Symbologies_2D.SymbologyType.Barcode_azTech) == -1)
                {
                    // When GetInverse returns -1, the row gets no icon, so a double click on it
                    // does nothing.
                    info.Img = null;    // no image
                }
                else
                {
                    info.Img = Properties.Resources.SettingsDetail_32;
                }

                dataGridCtrl.AddItem(info);
                // Cleared so the next supported symbology starts from a new BarcodeInfo rather
                // than the one just added.
                info = null;

            }


            // DataMatrix
            if (mSymbologies2DObject.DataMatrixEnable != Enable_State.NotSupport)
            {


                info = new BarcodeInfo();
                info.Type = BarcodeType.Barcode_Datamatrix;
                info.Name = language.STR_DataMatrix;

                if (mSymbologies2DObject.DataMatrixEnable == Enable_State.TRUE)
                {
                    info.Enable = 1;
                }
                else
                {
                    info.Enable = 0;
                }


                // RVS inverse
                if (mSymbologies2DObject.GetInverse(
                    Symbologies_2D.SymbologyType.Barcode_dataMatrix) == -1)
                {
                    info.Img = null;    // no image
                }
                else
                {
                    info.Img = Properties.Resources.SettingsDetail_32;
                }

                dataGridCtrl.AddItem(info);
                info = null;

            }

            // MaxiCode
            if (mSymbologies2DObject.MaxiCodeEnable != Enable_State.NotSupport)
            {


                info = new BarcodeInfo();
                info.Type = BarcodeType.Barcode_Maxicode;
                info.Name = language.STR_MaxiCode;

                if (mSymbologies2DObject.MaxiCodeEnable == Enable_State.TRUE)
                {
                    info.Enable = 1;
                }
                else
                {
                    info.Enable = 0;
                }

                // MaxiCode never gets an icon, so it has no detail dialog.
                info.Img = null;    // no image

                dataGridCtrl.AddItem(info);
                info = null;

            }

            

            //MicroPDF417
            if (mSymbologies2DObject.MicroPDF417Enable != Enable_State.NotSupport)
            {


                info = new BarcodeInfo();
                info.Type = BarcodeType.Barcode_Micropdf417;
                info.Name = language.STR_MicroPDF417;

                if (mSymbologies2DObject.MicroPDF417Enable == Enable_State.TRUE)
                {
                    info.Enable = 1;
                }
                else
                {
                    info.Enable = 0;
                }

                // MicroPDF417 always gets the detail icon, with no GetInverse check, unlike Aztec,
                // Data Matrix and QR Code.
                info.Img = Properties.Resources.SettingsDetail_32;

                dataGridCtrl.AddItem(info);
                info = null;

            }

            // MicroQR
            if (mSymbologies2DObject.MicroQREnable != Enable_State.NotSupport)
            {


                info = new BarcodeInfo();
                info.Type = BarcodeType.Barcode_Microqr;
                info.Name = language.STR_MicroQR;

                if (mSymbologies2DObject.MicroQREnable == Enable_State.TRUE)
                {
                    info.Enable = 1;
                }
                else
                {
                    info.Enable = 0;
                }

                info.Img = null;    // no image

                dataGridCtrl.AddItem(info);
                info = null;

            }

            // PDF417
            if (mSymbologies2DObject.PDF417Enable != Enable_State.NotSupport)
            {


                info = new BarcodeInfo();
                info.Type = BarcodeType.Barcode_Pdf417;
                info.Name = language.STR_PDF417;

                if (mSymbologies2DObject.PDF417Enable == Enable_State.TRUE)
                {
                    info.Enable = 1;
                }
                else
                {
                    info.Enable = 0;
                }

                info.Img = null;    // no image

                dataGridCtrl.AddItem(info);
                info = null;

            }

            // QRCode
            if (mSymbologies2DObject.QRCodeEnable != Enable_State.NotSupport)
            {


                info = new BarcodeInfo();
                info.Type = BarcodeType.Barcode_Qrcode;
                info.Name = language.STR_QRcode;

                if (mSymbologies2DObject.QRCodeEnable == Enable_State.TRUE)
                {
                    info.Enable = 1;
                }
                else
                {
                    info.Enable = 0;
                }

                // RVS inverse
                if (mSymbologies2DObject.GetInverse(
                    Symbologies_2D.SymbologyType.Barcode_qrCode) == -1)
                {
                    info.Img = null;    // no image
                }
                else
                {
                    info.Img = Properties.Resources.SettingsDetail_32;
                }

                dataGridCtrl.AddItem(info);
                info = null;

            }


            // Puts back the normal cursor that was swapped for the wait cursor near the start of
            // Load.
            Cursor.Current = Cursors.Default;
        }
    }
}
