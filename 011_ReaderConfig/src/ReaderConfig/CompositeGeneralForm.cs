/*
 * Shows a dialog for the reader's composite barcode settings: a drop-down for the UPC composite
 * mode and a check box for emulation mode. The constructor builds the menu through
 * InitializeComponent and then the other controls through InitializeUIConrols, stacking them down
 * the form from a running top offset. On Load a Composite object bound to the shared ReaderManager
 * reads the current values into the controls. Apply copies them back, writes them and closes with
 * OK, while Cancel closes with Cancel and writes nothing.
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
    /// Summary description for CompositeGeneralForm.
    /// </summary>
    public class CompositeGeneralForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem mnu_apply;
        private System.Windows.Forms.MenuItem mnu_cancel;
        /// <summary>
        /// This is a field initializer, so the language strings are ready before the constructor
        /// body and InitializeUIConrols can read its labels from it.
        /// </summary>
        Setting.LanguageSetting language = Helper.File.Setting.AbstractXMLSetting<Setting.LanguageSetting>.GetInstance();

        //--------Add control for Symbology---------
        private Composite mCompositeObject;
        /// <summary>
        /// Static, so every instance of this form uses the same ReaderManager.
        /// </summary>
        static ReaderManager mManager = ReaderManager.getInstance();

        private Label label1;
        private ComboBox cbo_upc_composite;
        private SimpleCheckBox chk_emulation;

        //------------------------------------------

        public CompositeGeneralForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The controls that Load and Apply use are created here rather than in
            // InitializeComponent, so this call must stay in the constructor, before the form is
            // shown.
            InitializeUIConrols();
        }

        #region "Event Function"
        private void CompositeGeneralForm_Load(object sender, EventArgs e)
        {
            //---------Add code section for Symbology------
            mCompositeObject = new Composite(mManager);
            // ReadValue fills the object from the reader before its properties are copied into the
            // controls below.
            mCompositeObject.ReadValue();

            this.Text = language.AppName;
            mnu_apply.Text = language.STR_Apply;
            mnu_cancel.Text = language.STR_Cancel;

            // The three items are added in mode order, so UpcMode doubles as the list index; any
            // value outside -1 to 2 is out of range for the combo box.
            cbo_upc_composite.SelectedIndex = mCompositeObject.UpcMode;
            chk_emulation.Checked = mCompositeObject.EmulationMode;
            //----------------------------------------------
        }

        private void mnu_cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void mnu_apply_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            //---------Add code section for Symbology------
            switch (cbo_upc_composite.SelectedIndex)
            {
                // Each index maps to the same UpcMode value. When nothing is selected (index -1),
                // no case matches and the mode read on Load is kept.
                case 0:
                    mCompositeObject.UpcMode = 0;
                    break;
                case 1:
                    mCompositeObject.UpcMode = 1;
                    break;
                case 2:
                    mCompositeObject.UpcMode = 2;
                    break;
            }

            mCompositeObject.EmulationMode = chk_emulation.Checked;

            // Nothing reaches the reader until this write, which runs only after both properties
            // are set; the wait cursor covers it.
            mCompositeObject.WriteValue();
            //----------------------------------------------

            Cursor.Current = Cursors.Default;

            DialogResult = DialogResult.OK;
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
            // CompositeGeneralForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F,96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "CompositeGeneralForm";
            this.Load += new System.EventHandler(this.CompositeGeneralForm_Load);
            this.ResumeLayout(false);
        }
        #endregion
        /// <summary>
        /// Lays out the label, combo box and check box in a column at x = 5, adding layout.Space to
        /// top after each row.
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
                // On CE 5, 6 and 7 the form is maximised and the first row moves down by 20 times
                // layout.Ratio. With a Ratio of 2, top becomes 10 + 40 = 50.
                top = top + (20 * layout.Ratio);
            }

            //Symbology
            //composite mode
            label1 = new System.Windows.Forms.Label();
            label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            label1.Location = new System.Drawing.Point(5, top);
            label1.Name = "label1";
            label1.Size = layout.Title;
            label1.Text = language.STR_CompositeMode;
            this.Controls.Add(label1);

            top = top + layout.Space;

            cbo_upc_composite = new System.Windows.Forms.ComboBox();
            cbo_upc_composite.Location = new System.Drawing.Point(5, top);
            cbo_upc_composite.Name = "cbo_upc_composite";
            cbo_upc_composite.Size = layout.Label;
            cbo_upc_composite.TabIndex = 0;
            this.Controls.Add(cbo_upc_composite);

            // The order of these items fixes what each index means: 0 and 1 are the two listed
            // modes and 2 is Auto.
            cbo_upc_composite.Items.Add(language.STR_CompositeModeItem1);
            cbo_upc_composite.Items.Add(language.STR_CompositeModeItem2);
            cbo_upc_composite.Items.Add(language.STR_Auto);

            top = top + layout.Space;

            //Composite Emulation Mode
            chk_emulation = new TaltaTo.Mobile.Controls.SimpleCheckBox();
            chk_emulation.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            chk_emulation.Location = new System.Drawing.Point(5, top);
            chk_emulation.Name = "chk_emulation";
            chk_emulation.Size = layout.Label;
            chk_emulation.TabIndex = 1;
            chk_emulation.Text = language.STR_CompositeEmulationMode;
            this.Controls.Add(chk_emulation);
        }

    }
}
