/*
 * Builds a settings screen that turns the Data Matrix barcode type on or off and picks its inverse
 * and mirror-image decoding modes, then writes the choices back through a Symbologies_2D object
 * tied to the shared ReaderManager. The constructor runs InitializeComponent first, which creates
 * the Apply and Cancel menu, and then InitializeUIConrols, which lays out the other controls from
 * top to bottom. Load reads the current reader values into the controls, and Apply copies them
 * back and calls WriteValue. The inverse label and combo box exist only when the device module is
 * not IntermecEX25, so every later use of cbo_inverse checks it for null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Helper;
using Helper.File.Setting;
using Microsoft.WindowsCE.Forms;
using ReaderConfig.Setting;
using TaltaTo.Mobile.Controls;
using TaltaTo.Mobile.Utility;
using TaltaTo.Reader.Barcode;

namespace ReaderConfig
{
    public class DataMatrixForm : Form
    {       
        #region "Private"
        /// <summary>
        /// Static, so every instance of this form shares the one ReaderManager returned by
        /// getInstance.
        /// </summary>
        private static ReaderManager mManager = ReaderManager.getInstance();
        /// <summary>
        /// Created in the Load handler, not the constructor, so the Apply handler depends on Load
        /// having run before it.
        /// </summary>
        private Symbologies_2D mSymbologies2DObject;
        LanguageSetting language =
            (LanguageSetting)AbstractXMLSetting<LanguageSetting>.GetInstance();        
        #endregion

        #region "Components Initializing"
        TaltaTo.Mobile.Controls.SimpleCheckBox chk_enable;
        System.Windows.Forms.ComboBox cbo_inverse;
        System.Windows.Forms.ComboBox cbo_mirror;
        System.Windows.Forms.Label label1;
        System.Windows.Forms.Label label2;                

        private System.ComponentModel.IContainer components;
        private MainMenu mainMenu1;
        private MenuItem mnu_apply;
        private MenuItem mnu_cancel;
        #endregion

        #region "Constructure"
        public DataMatrixForm()
        {
            InitializeComponent();
            InitializeUIConrols();
        }
        #endregion

        #region "Public"
        /// <summary>
        /// Controls are stacked vertically: iTop starts at 10 and grows by readerLayout.Space
        /// before each new control. With a Space of 30 and the inverse block shown, the mirror
        /// combo sits at 130; without that block it moves up to 70.
        /// </summary>
        public void InitializeUIConrols()
        {
            Platform.PlatformID platform = Platform.GetID();
            DeviceModel modelID = Platform.GetModelID();
            ReaderLayout readerLayout = Global.getInstance().GetLayout;

            int iTop = 10;
            // On CE 5, 6 and 7 the form is maximized and the first row is pushed down by 20 times
            // readerLayout.Ratio, so a Ratio of 2 starts the check box at 50.
            if (platform == Platform.PlatformID.PID_CE_5 || 
                platform == Platform.PlatformID.PID_CE_6 || 
                platform == Platform.PlatformID.PID_CE_7)
            {
                this.WindowState = FormWindowState.Maximized;
                iTop += 20 * readerLayout.Ratio;
            }

            chk_enable = new TaltaTo.Mobile.Controls.SimpleCheckBox();
            chk_enable.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            chk_enable.Location = new System.Drawing.Point(5, iTop);
            chk_enable.Name = "chk_enable";            
            chk_enable.Size = readerLayout.Label;
            chk_enable.TabIndex = 0;
            chk_enable.Text = language.STR_DataMatrix;
            chk_enable.CheckStateChanged += new EventHandler(chk_enable_CheckStateChanged);
            this.Controls.Add(chk_enable);

            if (mManager.getDeviceModule != ReaderModule.IntermecEX25)
            {
                iTop += readerLayout.Space;
                label1 = new Label();
                label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
                label1.Location = new System.Drawing.Point(5, iTop);
                label1.Name = "label1";                
                label1.Size = readerLayout.Label;
                label1.Text = language.STR_DataMatrixInverse;
                this.Controls.Add(label1);

                iTop += readerLayout.Space;
                cbo_inverse = new ComboBox();
                cbo_inverse.Location = new System.Drawing.Point(5, iTop);
                cbo_inverse.Name = "cbo_inverse";
                cbo_inverse.Size = readerLayout.Label;
                cbo_inverse.TabIndex = 1;
                this.Controls.Add(cbo_inverse);
                // The position of each item is the number exchanged with GetInverse and SetInverse
                // through SelectedIndex, so reordering these lines changes what gets written.
                cbo_inverse.Items.Add(language.STR_RegularOnly);
                cbo_inverse.Items.Add(language.STR_InverseOnly);
                cbo_inverse.Items.Add(language.STR_InverseAutodetect);
            }

            iTop += readerLayout.Space;
            label2 = new Label();
            label2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            label2.Location = new System.Drawing.Point(5, iTop);
            label2.Name = "label2";            
            label2.Size = readerLayout.Label;
            label2.Text = language.STR_MirrorImages;
            this.Controls.Add(label2);

            iTop += readerLayout.Space;
            cbo_mirror = new ComboBox();
            cbo_mirror.Location = new System.Drawing.Point(5, iTop);
            cbo_mirror.Name = "cbo_mirror";
            cbo_mirror.Size = readerLayout.Label;
            cbo_mirror.TabIndex = 4;
            this.Controls.Add(cbo_mirror);
            // As with the inverse list, an item's index is the value stored in DecodeMirrorImages.
            cbo_mirror.Items.Add(language.STR_Never);
            cbo_mirror.Items.Add(language.STR_Always);
            cbo_mirror.Items.Add(language.STR_Auto);            
        }                
        #endregion

        #region "Event"
        void DataMatrixForm_Load(object sender, EventArgs e)
        {
            // A fresh Symbologies_2D object is built on each load so that the controls show what
            // the reader currently holds.
            mSymbologies2DObject = new Symbologies_2D(mManager);
            mSymbologies2DObject.ReadValue();
            this.Text = language.AppName;

            mnu_apply.Text = language.STR_Apply;
            mnu_cancel.Text = language.STR_Cancel;

            // Any state other than TRUE, including unsupported states, shows the box unchecked.
            if (mSymbologies2DObject.DataMatrixEnable == Enable_State.TRUE)
            {
                chk_enable.Checked = true;
            }
            else
            {
                chk_enable.Checked = false;
            }

            if (cbo_inverse != null)
            {
                // The stored value must be 0 to 2, because SelectedIndex rejects an index beyond
                // the three items.
                cbo_inverse.SelectedIndex = mSymbologies2DObject.GetInverse(Symbologies_2D.SymbologyType.Barcode_dataMatrix);
            }
            cbo_mirror.SelectedIndex = mSymbologies2DObject.DecodeMirrorImages;

            // Runs after the check box and combo boxes are filled, so the combos' enabled state
            // matches the loaded enable flag.
            UpdateControlState();
        }

        /// <summary>
        /// The combo boxes can be edited only while the Data Matrix check box is ticked.
        /// </summary>
        private void UpdateControlState()
        {
            cbo_mirror.Enabled = chk_enable.Checked;
            if (cbo_inverse != null)
            {
                cbo_inverse.Enabled = chk_enable.Checked;
            }
        }

        private void mnu_cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void mnu_apply_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            if (chk_enable.Checked)
            {
                mSymbologies2DObject.DataMatrixEnable = Enable_State.TRUE;
                // The Yes or No result set here is replaced by OK before the form closes, so a
                // caller sees OK whenever Apply is used.
                this.DialogResult = DialogResult.Yes;
            }
            else
            {
                mSymbologies2DObject.DataMatrixEnable = Enable_State.FLASE;
                this.DialogResult = DialogResult.No;
            }

            if (cbo_inverse != null)
            {
                mSymbologies2DObject.SetInverse(
                    Symbologies_2D.SymbologyType.Barcode_dataMatrix, cbo_inverse.SelectedIndex);
            }

            mSymbologies2DObject.DecodeMirrorImages = cbo_mirror.SelectedIndex;
            
            // All properties are assigned first, and then one WriteValue call sends them to the
            // reader. The wait cursor stays up until that call returns.
            mSymbologies2DObject.WriteValue();
            Cursor.Current = Cursors.Default;
            this.DialogResult = DialogResult.OK;
            this.Close();
            return;
        }

        private void chk_enable_CheckStateChanged(object sender, EventArgs e)
        {            
            UpdateControlState();
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnu_apply = new System.Windows.Forms.MenuItem();
            this.mnu_cancel = new System.Windows.Forms.MenuItem();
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
            this.mnu_apply.Click += new System.EventHandler(this.mnu_apply_Click);
            // 
            // mnu_cancel
            // 
            this.mnu_cancel.Text = "Cancel";
            this.mnu_cancel.Click += new System.EventHandler(this.mnu_cancel_Click);
            // 
            // DataMatrixForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "DataMatrixForm";
            this.Load += new System.EventHandler(this.DataMatrixForm_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
