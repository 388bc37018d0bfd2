/*
 * Dialog for viewing and changing the UPC-E1 settings of the barcode reader through a UPC object
 * built on the shared ReaderManager. The constructor builds the menu and then lays out the
 * controls in code. The Load handler creates the UPC object, reads its current values and copies
 * them into the controls with DataDisplay. Apply copies the controls back with DataUpdate, writes
 * the values to the reader and closes with OK, while Cancel closes without writing. The enable box
 * gates the other three controls, both when values are displayed and whenever the box changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TaltaTo.Reader.Barcode;
using TaltaTo.Mobile.Utility;


namespace ReaderConfig
{
	/// <summary>
	/// Summary description for UpcE1Form.
	/// </summary>
	public class UpcE1Form : System.Windows.Forms.Form
	{

        /// <summary>
        /// Shared reader manager. It is passed to the UPC object and also decides which preamble
        /// choices the combo box offers.
        /// </summary>
        private static ReaderManager mManager = ReaderManager.getInstance();

        
        /// <summary>
        /// Localized strings for the caption, the menu and the control texts, taken from the shared
        /// settings instance.
        /// </summary>
        private ReaderConfig.Setting.LanguageSetting language =
                 Helper.File.Setting.AbstractXMLSetting<ReaderConfig.Setting.LanguageSetting>.GetInstance();
        

        #region forms UI
        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnu_apply;
		private System.Windows.Forms.MenuItem mnu_cancel;
#endregion

        #region controls
        private TaltaTo.Mobile.Controls.SimpleCheckBox chk_enable;
        private TaltaTo.Mobile.Controls.SimpleCheckBox chk_convert;
        private TaltaTo.Mobile.Controls.SimpleCheckBox chk_transmit;
        private System.Windows.Forms.ComboBox cbo_preamble;
        private System.Windows.Forms.Label label1;
        #endregion

        #region datasets
        /// <summary>
        /// Created in the Load handler, so it is null until the form has loaded; Apply relies on
        /// that having happened.
        /// </summary>
        private UPC mUPCObject;
#endregion

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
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
            // mainMenu1
            this.mainMenu1.MenuItems.Add(this.mnu_apply);
            this.mainMenu1.MenuItems.Add(this.mnu_cancel);
            // mnu_apply
            this.mnu_apply.Text = "Apply";
            this.mnu_apply.Click += new System.EventHandler(this.mnu_apply_Click);
            // mnu_cancel
            this.mnu_cancel.Text = "Cancel";
            this.mnu_cancel.Click += new System.EventHandler(this.mnu_cancel_Click);
            // UpcE1Form
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "UpcE1Form";
            this.Load += new System.EventHandler(this.UpcE1Form_Load);
            this.ResumeLayout(false);

        }
		#endregion

        #region Initialize UI
        /// <summary>
        /// Builds the controls as a vertical stack: each row is placed at controlLocationY, which
        /// then advances by layout.Space. On CE 5, 6 and 7 the form is maximized and the stack
        /// starts 20 units lower, scaled by layout.Ratio. For example, with a Ratio of 2 the first
        /// row sits at 10 + 40 = 50.
        /// </summary>
        public void InitializeUIConrols()
        {
            Platform.PlatformID id = Platform.GetID();
            DeviceModel modelid = Platform.GetModelID();
            ReaderLayout layout = Global.getInstance().GetLayout;

            int controlLocationY = 10;
            if (id == Platform.PlatformID.PID_CE_5 ||
                id == Platform.PlatformID.PID_CE_6 ||
                id == Platform.PlatformID.PID_CE_7)
            {
                this.WindowState = FormWindowState.Maximized;
                controlLocationY = controlLocationY + 20 * layout.Ratio;
            }

            // enable
            {
                this.chk_enable = new TaltaTo.Mobile.Controls.SimpleCheckBox();
                this.chk_enable.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
                this.chk_enable.Location = new System.Drawing.Point(5, controlLocationY);
                this.chk_enable.Name = "chk_enable";
                this.chk_enable.Size = layout.Label;
                this.chk_enable.TabIndex = 0;
                this.chk_enable.Text = this.language.STR_UPCE1;

                // Keeps the other three controls enabled only while this box is checked, so their
                // settings cannot be edited while UPC-E1 is switched off.
                this.chk_enable.CheckStateChanged += new EventHandler(chk_enable_CheckStateChanged);

                this.Controls.Add(this.chk_enable); 
                controlLocationY += layout.Space;
            }
            //  prambe
            {
                label1 = new Label();
                this.label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
                this.label1.Location = new System.Drawing.Point(5, controlLocationY);
                this.label1.Name = "label1";
                this.label1.Size = layout.Label;
                this.label1.Text = this.language.STR_Preamble;
                this.Controls.Add(this.label1);
                controlLocationY += layout.Space;

                this.cbo_preamble = new System.Windows.Forms.ComboBox();
                this.cbo_preamble.Location = new System.Drawing.Point(5, controlLocationY);
                this.cbo_preamble.Name = "cbo_preamble";
                this.cbo_preamble.Size = layout.Label;
                this.cbo_preamble.TabIndex = 3;
                this.Controls.Add(this.cbo_preamble);
                // The item list decides which indexes DataUpdate can map. For the ReaderModule
                // value checked here there are two items, so only index 0 or 1 can be chosen;
                // other modules get three.
                if (mManager.getDeviceModule == ReaderModule.IntermecEX25)
                {
                    this.cbo_preamble.Items.Add(this.language.STR_Disable);
                    this.cbo_preamble.Items.Add(this.language.STR_Enable);
                }
                else
                {
                    this.cbo_preamble.Items.Add(this.language.STR_PreambleItem1);
                    this.cbo_preamble.Items.Add(this.language.STR_PreambleItem2);
                    this.cbo_preamble.Items.Add(this.language.STR_PreambleItem3);
                }

                controlLocationY += layout.Space;
            }
            // convert to upca
            {
                this.chk_convert = new TaltaTo.Mobile.Controls.SimpleCheckBox();
                this.chk_convert.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
                this.chk_convert.Location = new System.Drawing.Point(5, controlLocationY);
                this.chk_convert.Name = "chk_convert";
                this.chk_convert.Size = layout.Label;
                this.chk_convert.TabIndex = 4;
                this.chk_convert.Text = this.language.STR_ConvertUpcA;
                this.Controls.Add(this.chk_convert);
                controlLocationY += layout.Space;
            }
            // transmit
            {
                this.chk_transmit = new TaltaTo.Mobile.Controls.SimpleCheckBox();
                this.chk_transmit.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
                this.chk_transmit.Location = new System.Drawing.Point(5, controlLocationY);
                this.chk_transmit.Name = "chk_transmit";
                this.chk_transmit.Size = layout.Label;
                this.chk_transmit.TabIndex = 5;
                this.chk_transmit.Text = this.language.STR_TransmitCheckDigit;
                this.Controls.Add(this.chk_transmit);
                
            }
        }
        #endregion

        public UpcE1Form()
		{

			InitializeComponent();
            // Runs after InitializeComponent, so the controls exist before the Load handler fills
            // them from the reader.
            InitializeUIConrols();
		}

        #region events

		private void mnu_cancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void mnu_apply_Click(object sender, System.EventArgs e)
		{
            // The controls are copied into the UPC object before WriteValue, so the values written
            // are the ones shown on screen.
            Cursor.Current = Cursors.WaitCursor;
			this.DataUpdate();
            mUPCObject.WriteValue();
			Cursor.Current = Cursors.Default;
			DialogResult = DialogResult.OK;
			Close();
		}

        private void UpcE1Form_Load(object sender, EventArgs e)
        {
            // A fresh UPC object is read each time the form loads, so the controls show the
            // reader's current values.
            this.mUPCObject = new UPC(mManager);
            // read upc information
            this.mUPCObject.ReadValue();
            this.Text = this.language.AppName;
            this.mnu_apply.Text = this.language.STR_Apply;
            this.mnu_cancel.Text = this.language.STR_Cancel;
            // DataDisplay comes last because it needs both the values just read and the controls
            // created in the constructor.
            this.DataDisplay();
        }

        #endregion
        #region private function

        private void DataUpdate()
		{
            // get other symbology parameter
            // UPC-E-1
			if(this.chk_enable.Checked)
			{
                mUPCObject.EnableUpcE1 = Enable_State.TRUE;
                // DataUpdate sets DialogResult to Yes or No from the enable box; the Apply handler
                // then sets it to OK.
                DialogResult = DialogResult.Yes;
            }
			else
			{
                mUPCObject.EnableUpcE1 = Enable_State.FLASE;
                DialogResult = DialogResult.No;
            }

			// Each index selects a preamble constant: 0 is UPC.None, 1 is SystemNumber and 2 is
			// SystemNumberAndCountryCode. An index of -1, meaning nothing is selected, matches no
			// case and leaves the stored preamble as it was read.
			int iSelection = cbo_preamble.SelectedIndex;
			switch(iSelection)
			{
				case 0:
					{
                        this.mUPCObject.setPreamble(UPC.UpcType.UPC_E1, (int)UPC.None);
					}
					break;
				case 1:
					{
                        this.mUPCObject.setPreamble(UPC.UpcType.UPC_E1, (int)UPC.SystemNumber);
					}
					break;
				case 2:
                    {
                        this.mUPCObject.setPreamble(UPC.UpcType.UPC_E1, (int)UPC.SystemNumberAndCountryCode);
					}
					break;
			}

            // The check-digit and UPC-A conversion settings are taken from the boxes even when the
            // enable box is cleared, because disabled boxes keep their checked state.
            this.mUPCObject.setTransmitCheckDigit(UPC.UpcType.UPC_E1, this.chk_transmit.Checked);
            this.mUPCObject.SupportUpcE1ConvertToA = this.chk_convert.Checked;
			
		}

		private void DataDisplay()
		{
            // upc -e-1
            if (this.mUPCObject.EnableUpcE1 == Enable_State.TRUE)
			{
				this.chk_enable.Checked = true;
			}
			else
			{
				this.chk_enable.Checked = false;
			}
            // The stored preamble value is used directly as the list index. One at or above the
            // item count leaves nothing selected.
            int preamble = this.mUPCObject.getPreamble(UPC.UpcType.UPC_E1);
            if (preamble >= 0 && preamble < this.cbo_preamble.Items.Count)
                this.cbo_preamble.SelectedIndex = preamble;

            this.chk_convert.Checked = this.mUPCObject.SupportUpcE1ConvertToA;
            this.chk_transmit.Checked = this.mUPCObject.getTransmitCheckDigit(UPC.UpcType.UPC_E1);

            // The enable state is applied directly here rather than left to the CheckStateChanged
            // handler. This way the three controls match the enable box whatever state the box had
            // before.
            this.chk_transmit.Enabled = this.cbo_preamble.Enabled = this.chk_convert.Enabled = this.chk_enable.Checked;
		}

        private void chk_enable_CheckStateChanged(object sender, EventArgs e)
        {
            this.chk_transmit.Enabled = this.cbo_preamble.Enabled = this.chk_convert.Enabled = this.chk_enable.Checked;
        }
        #endregion

	}
}
