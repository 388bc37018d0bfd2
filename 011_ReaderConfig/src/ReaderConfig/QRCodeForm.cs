/*
 * Shows and edits the reader's QR code settings: whether QR decoding is enabled and which inverse
 * mode it uses. The constructor builds the controls. The Load handler reads the current values
 * through a Symbologies_2D object built on the shared ReaderManager and copies them into the
 * controls. Apply writes them back and persists them with WriteValue. The inverse combo box's item
 * order must match the index that GetInverse returns and SetInverse takes.
 */
using System;
using System.Windows.Forms;

using TaltaTo.Mobile.Utility;
using TaltaTo.Mobile.Controls;
using TaltaTo.Reader.Barcode;
using ReaderConfig.Setting;

namespace ReaderConfig
{
    public class QRCodeForm : Form
    {
        #region Declare
        /// <summary>
        /// Static, so every QRCodeForm uses the one ReaderManager fetched when the type is first
        /// used.
        /// </summary>
        static private ReaderManager mManager = ReaderManager.getInstance();
        /// <summary>
        /// Created in the Load handler and kept for Apply, so Apply writes through the same object
        /// whose values were read.
        /// </summary>
        private Symbologies_2D mSymbologies2DObject;
        private SimpleCheckBox chk_enable;
        private ComboBox cbo_inverse;
        private Label label1;
        private System.ComponentModel.IContainer components;
        private MainMenu mainMenu1;
        private MenuItem mnu_apply;
        private MenuItem mnu_cancel;
        LanguageSetting language = LanguageSetting.GetInstance();


        #endregion

        #region Constructor

        public QRCodeForm()
        {
            InitializeComponent();
            // Must run in the constructor, before Load, because the Load handler assigns to
            // chk_enable and cbo_inverse.
            InitializeUIConrols();
        }

        public void InitializeUIConrols()
        {
            Platform.PlatformID PlatformType = Platform.GetID();
            DeviceModel ModelNumber = Platform.GetModelID();
            ReaderLayout layout = Global.getInstance().GetLayout;

            // Running vertical position: each control is placed at lbl_y, and lbl_y then grows by
            // layout.Space, so the controls stack from the top.
            int lbl_y = 10;

            #region Set UI for different device platform.
            if (PlatformType == Platform.PlatformID.PID_CE_5 || PlatformType == Platform.PlatformID.PID_CE_6 || PlatformType == Platform.PlatformID.PID_CE_7)
            {
                this.WindowState = FormWindowState.Maximized;
                // On CE 5, 6 and 7 the form is maximized and everything moves down by 20 units
                // scaled by layout.Ratio, e.g. 10 + 20 × 2 = 50 when Ratio is 2.
                lbl_y += 20 * layout.Ratio;
            }
            #endregion
            chk_enable = new SimpleCheckBox();
            chk_enable.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            chk_enable.Location = new System.Drawing.Point(5, lbl_y);
            chk_enable.Name = "chk_enable";
            chk_enable.Size = layout.Label;
            chk_enable.TabIndex = 0;
            chk_enable.Text = language.STR_QRcode;
            chk_enable.CheckStateChanged += new EventHandler(chk_enable_CheckStateChanged);
            this.Controls.Add(chk_enable);
            lbl_y += layout.Space;

            label1 = new System.Windows.Forms.Label();
            label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            label1.Location = new System.Drawing.Point(5, lbl_y);
            label1.Name = "label1";
            label1.Size = layout.Label;
            label1.Text = language.STR_QRCodeInverse;
            this.Controls.Add(label1);
            lbl_y += layout.Space;

            this.cbo_inverse = new System.Windows.Forms.ComboBox();
            this.cbo_inverse.Location = new System.Drawing.Point(5, lbl_y);
            this.cbo_inverse.Name = "cbo_inverse";
            this.cbo_inverse.Size = layout.Label;
            this.cbo_inverse.TabIndex = 1;
            this.Controls.Add(this.cbo_inverse);
            // Items are added in index order: 0 regular only, 1 inverse only, 2 inverse
            // autodetect. Load and Apply pass these indexes straight to GetInverse and SetInverse.
            this.cbo_inverse.Items.Add(language.STR_RegularOnly);
            this.cbo_inverse.Items.Add(language.STR_InverseOnly);
            this.cbo_inverse.Items.Add(language.STR_InverseAutodetect);

        }

        #endregion

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mainMenu1 = new MainMenu();
            this.mnu_apply = new MenuItem();
            this.mnu_cancel = new MenuItem();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.mnu_apply);
            this.mainMenu1.MenuItems.Add(this.mnu_cancel);
            // 
            // mnu_apply
            // 
            this.mnu_apply.Text = "Apply";
            this.mnu_apply.Click += new EventHandler(this.mnu_apply_Click);
            // 
            // mnu_cancel
            // 
            this.mnu_cancel.Text = "Cancel";
            this.mnu_cancel.Click += new EventHandler(this.mnu_cancel_Click);
            // 
            // QRCodeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "QRCodeForm";
            this.Load += new EventHandler(this.QRCodeForm_Load);
            this.ResumeLayout(false);
        }
        #endregion

        #region Events
        private void QRCodeForm_Load(object sender, EventArgs e)
        {
            this.mSymbologies2DObject = new Symbologies_2D(mManager);
            // Loads the stored symbology values before any property below is read.
            this.mSymbologies2DObject.ReadValue();


            #region Multi-Language support
            this.Text = language.AppName;
            this.mnu_apply.Text = language.STR_Apply;
            this.mnu_cancel.Text = language.STR_Cancel;
            #endregion




            if (mSymbologies2DObject.QRCodeEnable == Enable_State.TRUE)
                this.chk_enable.Checked = true;
            else
                this.chk_enable.Checked = false;

            cbo_inverse.SelectedIndex = mSymbologies2DObject.GetInverse(Symbologies_2D.SymbologyType.Barcode_qrCode);
            // The inverse choice can only be changed while QR code is enabled;
            // chk_enable_CheckStateChanged keeps this in step afterwards.
            cbo_inverse.Enabled = this.chk_enable.Checked;


        }

        private void chk_enable_CheckStateChanged(object sender, EventArgs e)
        {
            cbo_inverse.Enabled = this.chk_enable.Checked;
        }

        private void mnu_cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        private void mnu_apply_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            if (this.chk_enable.Checked)
            {
                this.mSymbologies2DObject.QRCodeEnable = Enable_State.TRUE;
                this.DialogResult = DialogResult.Yes;
            }
            else
            {
                mSymbologies2DObject.QRCodeEnable = Enable_State.FLASE;
                this.DialogResult = DialogResult.No;
            }

            // The inverse index is saved whether or not QR code is enabled, and WriteValue then
            // persists both settings together.
            mSymbologies2DObject.SetInverse(Symbologies_2D.SymbologyType.Barcode_qrCode, this.cbo_inverse.SelectedIndex);
            mSymbologies2DObject.WriteValue();

            Cursor.Current = Cursors.Default;
            // This final assignment is the result the caller sees, replacing the Yes or No set
            // above.
            this.DialogResult = DialogResult.OK;
            this.Close();

        }
        #endregion

    }
}
