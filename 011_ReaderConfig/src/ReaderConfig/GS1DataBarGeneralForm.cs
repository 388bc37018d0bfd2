/*
 * Shows a dialog with a single check box that edits the ConvertUpcEan setting of a GS1_DataBar
 * object. The constructor builds the menu, then the check box through InitializeUIConrols, and
 * turns off the maximize box. Load creates the object on the shared ReaderManager, reads it and
 * shows the value. Apply stores the check state, writes it and closes with Yes, while Cancel
 * closes with No without writing anything.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using TaltaTo.Reader.Barcode;
using TaltaTo.Mobile.Utility;
using TaltaTo.Mobile.Controls;

namespace ReaderConfig
{
    /// <summary>
    /// Summary description for GS1DataBarGeneralForm.
    /// </summary>
    public class GS1DataBarGeneralForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem mnu_apply;
        private System.Windows.Forms.MenuItem mnu_cancel;
        Setting.LanguageSetting language = Helper.File.Setting.AbstractXMLSetting<Setting.LanguageSetting>.GetInstance();

        //--------Add control for Symbology---------
        private GS1_DataBar mGS1DataBarObject;
        static ReaderManager mManager = ReaderManager.getInstance();

        //------------------------------------------
        private SimpleCheckBox chk_convert;

        public GS1DataBarGeneralForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            InitializeUIConrols();
            // This is set after InitializeUIConrols, which may already have maximised the form on
            // CE 5 to 7.
            base.MaximizeBox = false;
        }

        #region "Event Function"
        private void GS1DataBarGeneralForm_Load(object sender, EventArgs e)
        {
            //---------Add code section for Symbology------
            this.Text = language.AppName;
            mnu_apply.Text = language.STR_Apply;
            mnu_cancel.Text = language.STR_Cancel;

            mGS1DataBarObject = new GS1_DataBar(mManager);
            // ReadValue loads the current reader setting before the setting is shown in the check
            // box.
            mGS1DataBarObject.ReadValue();

            chk_convert.Checked = mGS1DataBarObject.ConvertUpcEan;

            //-------------------------------------------
        }

        private void mnu_apply_Click(object sender, EventArgs e)
        {
            mGS1DataBarObject.ConvertUpcEan = chk_convert.Checked;
            mGS1DataBarObject.WriteValue();

            // This form returns Yes and No rather than OK and Cancel, so a caller has to test for
            // Yes to learn that the setting was written.
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void mnu_cancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves the reader untouched; the value read on Load is discarded.
            DialogResult = DialogResult.No;
            Close();
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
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
            // GS1DataBarGeneralForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "GS1DataBarGeneralForm";
            this.Load += new System.EventHandler(this.GS1DataBarGeneralForm_Load);
            this.ResumeLayout(false);
        }
        #endregion
        /// <summary>
        /// Builds the only check box at x = 5, using the shared layout size and placed below any
        /// offset applied for CE.
        /// </summary>
        public void InitializeUIConrols()
        {
            //WindowsMobile for Landsape layout
            Platform.PlatformID platformID = Platform.GetID();
            DeviceModel ModelID = Platform.GetModelID();

            ReaderLayout layout = Global.getInstance().GetLayout;
            int top = 10;

            if ((platformID == Platform.PlatformID.PID_CE_5) ||
                (platformID == Platform.PlatformID.PID_CE_6) ||
                (platformID == Platform.PlatformID.PID_CE_7))
            {
                //VGA.
                this.WindowState = FormWindowState.Maximized;
                // On CE 5, 6 and 7 the check box starts 20 times layout.Ratio pixels lower. With a
                // Ratio of 1 it starts at 10 + 20 = 30.
                top = top + (20 * layout.Ratio);
            }

            //Symbology
            chk_convert = new TaltaTo.Mobile.Controls.SimpleCheckBox();
            chk_convert.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            chk_convert.Location = new System.Drawing.Point(5, top);
            chk_convert.Name = "chk_convert";
            chk_convert.Size = layout.Label;
            chk_convert.TabIndex = 0;
            chk_convert.Text = language.STR_GS1DataBarConvertUPC;
            this.Controls.Add(chk_convert);
        }
    }
}
