/*
 * Shows and edits the UPC-E barcode settings of the reader. The constructor builds the enable box,
 * preamble list and two option boxes in code and stacks them down the form; which preamble choices
 * appear depends on the reader module. On load the form creates a UPC settings object over the
 * shared reader manager, reads the stored values and copies them into the controls. Apply copies
 * the control values back and writes them, and Cancel closes without writing. The preamble list
 * and both option boxes are enabled only while the enable box is checked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TaltaTo.Mobile.Controls;

namespace ReaderConfig
{
	public class UpcEForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Supplies every caption and menu text shown on this form; it is fetched once when the
        /// form is created.
        /// </summary>
        private ReaderConfig.Setting.LanguageSetting language = Helper.File.Setting.AbstractXMLSetting<ReaderConfig.Setting.LanguageSetting>.GetInstance();

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem mnu_apply;
        private System.Windows.Forms.MenuItem mnu_cancel;
        /// <summary>
        /// Created and filled in UpcEForm_Load, so Apply relies on Load having run first; it holds
        /// the values read from the reader until WriteValue sends the edited ones back.
        /// </summary>
        private TaltaTo.Reader.Barcode.UPC mUPCObject;
        /// <summary>
        /// Static, so every instance of this form works through the same reader manager; it also
        /// decides which preamble choices are offered.
        /// </summary>
        private static TaltaTo.Reader.Barcode.ReaderManager mManager = TaltaTo.Reader.Barcode.ReaderManager.getInstance();

        private TaltaTo.Mobile.Controls.SimpleCheckBox chk_enable;
		private TaltaTo.Mobile.Controls.SimpleCheckBox chk_convert;
		private TaltaTo.Mobile.Controls.SimpleCheckBox chk_transmit;
		private System.Windows.Forms.ComboBox cbo_preamble;
		private System.Windows.Forms.Label label1;
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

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
            // UpcEForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "UpcEForm";
            this.Load += new System.EventHandler(this.UpcEForm_Load);
            this.ResumeLayout(false);

        }
        #endregion
		public UpcEForm()
		{
			InitializeComponent();
			// Runs after InitializeComponent, so the menu and form settings exist before the
			// controls are added; it must also run before Load, which fills these controls.
			InitializeUIConrols();
		}
		public void InitializeUIConrols()
		{
		
            TaltaTo.Mobile.Utility.Platform.PlatformID platform = TaltaTo.Mobile.Utility.Platform.GetID();
            TaltaTo.Mobile.Utility.DeviceModel model = TaltaTo.Mobile.Utility.Platform.GetModelID();

            ReaderLayout layout = Global.getInstance().GetLayout;

            // Vertical offset of the next control; each row below adds layout.Space.
            int position = 10;
            // On these platforms the form is maximized and the first row moves down by 20 per
            // layout ratio step; with Ratio 2 the enable box sits at 10 + 40 = 50.
            if(platform == TaltaTo.Mobile.Utility.Platform.PlatformID.PID_CE_5  ||
                platform == TaltaTo.Mobile.Utility.Platform.PlatformID.PID_CE_6 ||
                platform == TaltaTo.Mobile.Utility.Platform.PlatformID.PID_CE_7)
            {
                WindowState = FormWindowState.Maximized;
                position = position + 20 * layout.Ratio;
            }

            chk_enable = new TaltaTo.Mobile.Controls.SimpleCheckBox();
            chk_enable.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            chk_enable.Location = new System.Drawing.Point(5, position);
            chk_enable.Name = "chk_enable";
            chk_enable.Size = layout.Label;
            chk_enable.TabIndex = 0;
            chk_enable.Text = language.STR_UPCE;
            chk_enable.CheckStateChanged += new System.EventHandler(this.chk_enable_CheckStateChanged);
            this.Controls.Add(chk_enable);

            position += layout.Space;
            this.label1 = new System.Windows.Forms.Label();
            this.label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(5, position);
            this.label1.Name = "label1";
            this.label1.Size = layout.Label;
            this.label1.Text = language.STR_Preamble;
            this.Controls.Add(this.label1);

            position += layout.Space;
            this.cbo_preamble = new System.Windows.Forms.ComboBox();
            this.cbo_preamble.Location = new System.Drawing.Point(5, position);
            this.cbo_preamble.Name = "cbo_preamble";
            this.cbo_preamble.Size = layout.Label;
            this.cbo_preamble.TabIndex = 3;
            this.Controls.Add(this.cbo_preamble);

            // The list order matters because the selected index is stored as the preamble value.
            // This module offers two entries, so only values 0 and 1 can be chosen; the other
            // modules offer 0 to 2.
            if (mManager.getDeviceModule == TaltaTo.Reader.Barcode.ReaderModule.IntermecEX25){
                this.cbo_preamble.Items.Add(language.STR_Disable);
                this.cbo_preamble.Items.Add(language.STR_Enable);
            }else{
                this.cbo_preamble.Items.Add(language.STR_PreambleItem1);
                this.cbo_preamble.Items.Add(language.STR_PreambleItem2);
                this.cbo_preamble.Items.Add(language.STR_PreambleItem3);
            }

            position += layout.Space;
            chk_convert = new TaltaTo.Mobile.Controls.SimpleCheckBox();
            chk_convert.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            chk_convert.Location = new System.Drawing.Point(5, position);
            chk_convert.Name = "chk_convert";
            chk_convert.Size = layout.Label;
            chk_convert.TabIndex = 4;
            chk_convert.Text = language.STR_ConvertUpcA;
            this.Controls.Add(chk_convert);

            position += layout.Space;
            chk_transmit = new TaltaTo.Mobile.Controls.SimpleCheckBox();
            chk_transmit.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            chk_transmit.Location = new System.Drawing.Point(5, position);
            chk_transmit.Name = "chk_transmit";
            chk_transmit.Size = layout.Label;
            chk_transmit.TabIndex = 5;
            chk_transmit.Text = language.STR_TransmitCheckDigit;
            this.Controls.Add(chk_transmit);
		}

        private void mnu_cancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void mnu_apply_Click(object sender, System.EventArgs e)
        {

            // The wait cursor stays up until WriteValue returns, since writing to the reader can
            // take a moment.
            Cursor.Current = Cursors.WaitCursor;
            if (chk_enable.Checked)
            {
                mUPCObject.EnableUpcE = TaltaTo.Reader.Barcode.Enable_State.TRUE;
                this.DialogResult = System.Windows.Forms.DialogResult.Yes;
            }
            else
            {
                mUPCObject.EnableUpcE = TaltaTo.Reader.Barcode.Enable_State.FLASE;
                this.DialogResult = System.Windows.Forms.DialogResult.No;
            }

            // The selected index is passed straight through as the preamble value. When nothing is
            // selected the index is -1, no case matches, and the preamble held by mUPCObject is
            // left at the value read on load.
            switch (cbo_preamble.SelectedIndex)
            {
                case 0:
                    mUPCObject.setPreamble(TaltaTo.Reader.Barcode.UPC.UpcType.UPC_E, 0);
                    break;
                case 1:
                    mUPCObject.setPreamble(TaltaTo.Reader.Barcode.UPC.UpcType.UPC_E, 1);
                    break;
                case 2:
                    mUPCObject.setPreamble(TaltaTo.Reader.Barcode.UPC.UpcType.UPC_E, 2);
                    break;
            }

            mUPCObject.setTransmitCheckDigit(TaltaTo.Reader.Barcode.UPC.UpcType.UPC_E, chk_transmit.Checked);
            mUPCObject.SupportUpcEConvertToA = chk_convert.Checked;

            // Sends every value set above to the reader in one step; nothing reaches the reader
            // before this call.
            mUPCObject.WriteValue();
            Cursor.Current = Cursors.Default;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void UpcEForm_Load(object sender, System.EventArgs e)
        {
            // A new settings object is built each time the form loads, so the controls always show
            // what the reader holds now, not earlier edits.
            mUPCObject = new TaltaTo.Reader.Barcode.UPC(mManager);
            mUPCObject.ReadValue();

            // Captions are set here because InitializeComponent gives the menu items fixed text.
            this.Text = language.AppName;

            mnu_apply.Text = language.STR_Apply;
            mnu_cancel.Text = language.STR_Cancel;

            if (mUPCObject.EnableUpcE == TaltaTo.Reader.Barcode.Enable_State.TRUE)
            {
                chk_enable.Checked = true;
            }
            else
            {
                chk_enable.Checked = false;
            }

            // A stored preamble outside the items added, for example a value of 2 on MP7001,
            // leaves nothing selected.
            int preamble = mUPCObject.getPreamble(TaltaTo.Reader.Barcode.UPC.UpcType.UPC_E);
            // For example, a stored value of -1 also fails this check, and the list then keeps its
            // default of no selection.
            if (preamble >= 0 && preamble < cbo_preamble.Items.Count)
                cbo_preamble.SelectedIndex = preamble;
            chk_convert.Checked = mUPCObject.SupportUpcEConvertToA;
            chk_transmit.Checked = mUPCObject.getTransmitCheckDigit(TaltaTo.Reader.Barcode.UPC.UpcType.UPC_E);

            // Sets the dependent controls directly so that they match the loaded enable state,
            // whether or not the assignment to Checked above raised the change event.
            chk_transmit.Enabled = cbo_preamble.Enabled = chk_convert.Enabled = chk_enable.Checked;

        }

        private void chk_enable_CheckStateChanged(object sender, System.EventArgs e)
        {
            // Keeps the three dependent controls in step while the user toggles the box. Disabled
            // controls still keep their values, and Apply writes them either way.
            chk_transmit.Enabled = cbo_preamble.Enabled = chk_convert.Enabled = chk_enable.Checked;
        }

    }
}
