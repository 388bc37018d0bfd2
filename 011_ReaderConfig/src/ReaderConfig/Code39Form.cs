/*
 * Shows and edits a barcode reader's Code 39 settings through a Code39 object bound to the shared
 * ReaderManager. The constructor reads the current values, then builds the controls in code,
 * stacking them down the form; some checkboxes are left out on particular reader modules and their
 * fields stay null. Load copies the object's values into the controls and infers the length mode
 * from the two stored lengths. Apply copies the controls back, orders the two lengths to suit the
 * chosen mode, calls WriteValue and closes with OK. The checkbox and combo handlers keep dependent
 * controls enabled or disabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TaltaTo.Mobile.Controls;
using TaltaTo.Mobile.Utility;

using TaltaTo.Reader.Barcode;

using ReaderConfig.Setting;

namespace ReaderConfig
{
	/// <summary>
	/// Summary description for Code39Form.
	/// </summary>
	public class Code39Form : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnu_apply;
		private System.Windows.Forms.MenuItem mnu_cancel;
		private System.Windows.Forms.MainMenu mainMenu2;
		/// <summary>
		/// Holds the settings read at construction; Load reads from it and Apply writes into it
		/// before WriteValue.
		/// </summary>
		private Code39 mCode39Object;
		private SimpleCheckBox chk_enable;
		private System.Windows.Forms.ComboBox cbo_option;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.NumericUpDown numericUpDown2;
		/// <summary>
		/// chk_trioptic, chk_convert32, chk_prefix32 and label7 may stay null depending on the
		/// reader module, so code checks chk_trioptic and chk_convert32 before use; chk_prefix32 is
		/// created only together with chk_convert32, so it relies on that check.
		/// </summary>
		private SimpleCheckBox chk_trioptic;
		private SimpleCheckBox chk_convert32;
		private SimpleCheckBox chk_prefix32;
		private SimpleCheckBox chk_verify;
		private SimpleCheckBox chk_transmit;
		private SimpleCheckBox chk_full;
		private System.Windows.Forms.Label label7;
		/// <summary>
		/// Static, so every instance of the form shares one manager.
		/// </summary>
		private static ReaderManager mManager = ReaderManager.getInstance();

		private LanguageSetting language = LanguageSetting.GetInstance();

		public Code39Form()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			mCode39Object = new Code39(mManager);
			// ReadValue fills the object before Load copies its values into the controls.
			mCode39Object.ReadValue();
			InitializeUIConrols();
		}
		/// <summary>
		/// y is a running vertical offset: each control is placed at the current y, then y grows by
		/// layout.Space for the next row. For example, with layout.Space of 25 on a non-CE
		/// platform, chk_enable sits at 10 and chk_trioptic at 35.
		/// </summary>
		public void InitializeUIConrols()
		{
			Platform.PlatformID platformID = Platform.GetID();
			DeviceModel model = Platform.GetModelID();
			ReaderLayout layout = Global.getInstance().GetLayout;
			int y = 10;
			// On CE 5, 6 and 7 the form is maximized and the first row moves down by 20 times the
			// layout ratio, e.g. ratio 2 puts chk_enable at y = 50.
			if (platformID == Platform.PlatformID.PID_CE_5 ||
				platformID == Platform.PlatformID.PID_CE_6 ||
				platformID == Platform.PlatformID.PID_CE_7)
			{
				this.WindowState = FormWindowState.Maximized;
				y += 20 * layout.Ratio;
			}
			//
			// chk_enable
			//
			this.chk_enable = new SimpleCheckBox();
			this.chk_enable.Font = new Font("Tahoma",10F,FontStyle.Bold);
			this.chk_enable.Location = new Point(5,y);
			this.chk_enable.Name = "chk_enable";
			this.chk_enable.Size = layout.Label;
			this.chk_enable.TabIndex = 0;
			this.chk_enable.Text = language.STR_Code39;
			this.chk_enable.CheckStateChanged+=new EventHandler(chk_enable_CheckStateChanged);
			this.Controls.Add(this.chk_enable);
			//
			// chk_trioptic
			//
			ReaderModule module = mManager.getDeviceModule;
			// The trioptic option is not built for the TalvaVelSM1 module, so chk_trioptic stays
			// null there.
			if(module != ReaderModule.TalvaVelSM1)
			{
				y += layout.Space;
				this.chk_trioptic = new SimpleCheckBox();
				this.chk_trioptic.Font = new Font("Tahoma",10F,FontStyle.Bold);
				this.chk_trioptic.Location = new Point(5,y);
				this.chk_trioptic.Name = "chk_trioptic";
				this.chk_trioptic.Size = layout.Label;
				this.chk_trioptic.TabIndex = 1;
				this.chk_trioptic.Text = language.STR_Trioptic;
				this.Controls.Add(chk_trioptic);
			}

			//
			// chk_convert32
			//
			module = mManager.getDeviceModule;
			// The Code 32 pair is not built for the IntermecEX25 module; chk_prefix32 is created
			// only inside this block, so it is non-null exactly when chk_convert32 is.
			if(module != ReaderModule.IntermecEX25)
			{
				y += layout.Space;
				this.chk_convert32 = new SimpleCheckBox();
				this.chk_convert32.Font = new Font("Tahoma",10F,FontStyle.Bold);
				this.chk_convert32.Location = new Point(5,y);
				this.chk_convert32.Name = "chk_convert32";
				this.chk_convert32.Size = layout.Label;
				this.chk_convert32.TabIndex = 2;
				this.chk_convert32.Text = language.STR_ConvertCode32;
				this.chk_convert32.CheckStateChanged += new EventHandler(chk_convert32_CheckStateChanged);
				this.Controls.Add(this.chk_convert32);
			

				//
				// chk_prefix32
				//
				y += layout.Space;
				this.chk_prefix32 = new SimpleCheckBox();
				this.chk_prefix32.Font = new Font("Tahoma",10F,FontStyle.Bold);
				this.chk_prefix32.Location = new Point(5,y);
				this.chk_prefix32.Name = "chk_prefix32";
				this.chk_prefix32.Size = layout.Label;
				this.chk_prefix32.TabIndex = 3;
				this.chk_prefix32.Text = language.STR_Code32Prefix;
				this.Controls.Add(this.chk_prefix32);
			}
			//
			// chk_verify
			//
			y += layout.Space;
			this.chk_verify = new SimpleCheckBox();
			this.chk_verify.Font = new Font("Tahoma",10F,FontStyle.Bold);
			this.chk_verify.Location = new Point(5,y);
			this.chk_verify.Name = "chk_verify";
			this.chk_verify.Size = layout.Label;
			this.chk_verify.TabIndex = 4;
			this.chk_verify.Text = language.STR_VerifyCheckDigit;
			this.chk_verify.CheckStateChanged += new EventHandler(chk_verify_CheckStateChanged);
			this.Controls.Add(this.chk_verify);
			//
			// chk_transmit
			//
			y += layout.Space;
			this.chk_transmit = new SimpleCheckBox();
			this.chk_transmit.Font = new Font("Tahoma",10F,FontStyle.Bold);
			this.chk_transmit.Location = new Point(5,y);
			this.chk_transmit.Name = "chk_transmit";
			this.chk_transmit.Size = layout.Label;
			this.chk_transmit.TabIndex = 5;
			this.chk_transmit.Text = language.STR_TransmitCheckDigit;
			this.Controls.Add(this.chk_transmit);
			//
			// chk_full
			//
			y += layout.Space;
			this.chk_full = new SimpleCheckBox();
			this.chk_full.Font = new Font("Tahoma",10F,FontStyle.Bold);
			this.chk_full.Location = new Point(5,y);
			this.chk_full.Name = "chk_full";
			this.chk_full.Size = layout.Label;
			this.chk_full.TabIndex = 6;
			this.chk_full.Text = language.STR_SupportFullASCII;
			this.Controls.Add(this.chk_full);
			//
			// label1
			//
			y += layout.Space;
			this.label1 = new Label();
			this.label1.Font = new Font("Tahoma",10F,FontStyle.Bold);
			this.label1.Location = new Point(5,y);
			this.label1.Name = "label1";
			this.label1.Size = layout.Label;
			this.label1.Text = language.STR_LengthOption;
			this.Controls.Add(this.label1);
			//
			// cbo_option
			//
			y += layout.Space;
			this.cbo_option = new ComboBox();
			this.cbo_option.Location = new Point(5,y);
			this.cbo_option.Name = "cbo_option";
			this.cbo_option.Size = layout.Label;
			this.cbo_option.TabIndex = 1;
			this.cbo_option.SelectedIndexChanged += new EventHandler(cbo_option_SelectedIndexChanged);
			this.Controls.Add(this.cbo_option);
			//
			// Item
			//
			this.cbo_option.Items.Add(language.STR_LengthOptionItem1);
			this.cbo_option.Items.Add(language.STR_LengthOptionItem2);
			this.cbo_option.Items.Add(language.STR_LengthOptionItem3);
			this.cbo_option.Items.Add(language.STR_LengthOptionItem4);
			//
			// label2
			//
			y += layout.Space;
			this.label2 = new Label();
			this.label2.Font = new Font("Tahoma",10F,FontStyle.Bold);
			this.label2.Location = new Point(5,y);
			this.label2.Name = "label2";
			this.label2.Size = layout.Label;
			// This text is replaced with localized labels once Load sets a combo index and the
			// selection handler runs.
			this.label2.Text = "Length 1 (Min)";
			this.Controls.Add(this.label2);
			//
			// numericUpDown1
			//
			y += layout.Space;
			this.numericUpDown1 = new NumericUpDown();
			this.numericUpDown1.Location = new Point(5,y);
			// The four-int Decimal constructor takes low, middle and high words plus flags, so
			// this is 255; Load lowers it to 55 later.
			this.numericUpDown1.Maximum = new Decimal(new int[] {
										   255,
										   0,
										   0,
										   0});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = layout.Label;
			this.numericUpDown1.TabIndex = 2;
			//
			// Event
			//
			this.numericUpDown1.KeyUp += new KeyEventHandler(numericUpDown_KeyUp);
			this.numericUpDown1.KeyPress += new KeyPressEventHandler(numericUpDown_KeyPress);
			this.Controls.Add(this.numericUpDown1);
			//
			// label3
			//
			y += layout.Space;
			this.label3 = new Label();
			this.label3.Font = new Font("Tahoma",10F,FontStyle.Bold);
			this.label3.Location = new Point(5,y);
			this.label3.Name = "label3";
			this.label3.Size = layout.Label;
			this.label3.Text = "Length 2 (Max)";
			this.Controls.Add(this.label3);
			//
			// numericUpDown2
			//
			y += layout.Space;
			this.numericUpDown2 = new NumericUpDown();
			this.numericUpDown2.Location = new Point(5,y);
			this.numericUpDown2.Maximum = new Decimal(new int[] {
										   255,
										   0,
										   0,
										   0});
			this.numericUpDown2.Name = "numericUpDown2";
			this.numericUpDown2.Size = layout.Label;
			this.numericUpDown2.TabIndex = 3;
			this.numericUpDown2.KeyUp += new KeyEventHandler(numericUpDown_KeyUp);
			this.numericUpDown2.KeyPress += new KeyPressEventHandler(numericUpDown_KeyPress);
			this.Controls.Add(this.numericUpDown2);
			//
			// lable7
			//
			module = mManager.getDeviceModule;
			// label7 is given no text here; it only adds a row below the last spinner.
			if(module != ReaderModule.IntermecEX25)
			{
				y += layout.Space;
				this.label7 = new Label();
				this.label7.Location = new Point(5,y);
				this.label7.Name = "label7";
				this.label7.Size = layout.Label;
				this.Controls.Add(this.label7);
			}
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Frees the designer container when it is set, then lets the base form release its own
			// resources.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mnu_apply = new System.Windows.Forms.MenuItem();
			this.mnu_cancel = new System.Windows.Forms.MenuItem();
			this.mainMenu2 = new System.Windows.Forms.MainMenu();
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
			// Code39Form
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "Code39Form";
			this.Load += new System.EventHandler(this.Code39Form_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void mnu_cancel_Click(object sender, System.EventArgs e)
		{
			// Closes without calling WriteValue, so nothing on the reader changes.
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void mnu_apply_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			int length1 = Convert.ToInt32(numericUpDown1.Value);
			int length2 = Convert.ToInt32(numericUpDown2.Value);
			int option = cbo_option.SelectedIndex;
			// Case 0 is a single fixed length taken from the first spinner. Case 1 stores the
			// larger value in Length1 (8 and 12 give Length1 12, Length2 8). Case 2 stores the
			// smaller one first (12 and 8 give 8 and 12). Case 3 stores 0 and 0. Load maps the
			// stored order back to the same index, but equal values in case 1 or 2 reopen as case
			// 0. With no selection, the lengths are left as read.
			switch(option)
			{
				case 0:
					mCode39Object.Length1 = 
					mCode39Object.Length2 = length1;
					break;
				case 1:
					if(length1 < length2)
					{
						mCode39Object.Length1 = length2;
						mCode39Object.Length2 = length1;
					}
					else
					{
						mCode39Object.Length1 = length1;
						mCode39Object.Length2 = length2;
					}
					break;
				case 2:
					if(length1 < length2)
					{
						mCode39Object.Length1 = length1;
						mCode39Object.Length2 = length2;
					}
					else
					{
						mCode39Object.Length1 = length2;
						mCode39Object.Length2 = length1;
					}
					break;
				case 3 :
					mCode39Object.Length1 = 0;
					mCode39Object.Length2 = 0;
					break;
				default:
					break;
			}
			if(chk_enable.Checked)
				mCode39Object.Enable = Enable_State.TRUE;
			else
				mCode39Object.Enable = Enable_State.FLASE;
			if(chk_trioptic != null)
			{
				if(chk_trioptic.Checked)
					mCode39Object.EnableTrioptic = Enable_State.TRUE;
				else
					mCode39Object.EnableTrioptic = Enable_State.FLASE;

			}
			// Both Code 32 values are written only when their checkboxes were created.
			if(chk_convert32 != null)
			{

				mCode39Object.ConvertCode32 = chk_convert32.Checked;
				mCode39Object.Code32Prefix = chk_prefix32.Checked;
			}
			mCode39Object.VerifyCheckDigit = chk_verify.Checked;
			mCode39Object.TransmitCheckDigit = chk_transmit.Checked;
			mCode39Object.SupportFullAscii = chk_full.Checked;

			// Called once, after every property is set; the wait cursor is cleared only after it
			// returns.
			mCode39Object.WriteValue();

			Cursor.Current = Cursors.Default;
			
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Runs after the constructor, so every control that will exist is already built.
		/// </summary>
		private void Code39Form_Load(object sender, System.EventArgs e)	
		{
			this.Text = language.AppName;
			mnu_apply.Text = language.STR_Apply;
			mnu_cancel.Text = language.STR_Cancel;
			if(chk_trioptic != null)
			{
				// Setting these checkboxes fires their CheckStateChanged handlers, which enable
				// chk_prefix32 and chk_transmit from their own state alone; the Control_CheckState
				// call at the end corrects this when the symbology is off.
				if(mCode39Object.EnableTrioptic == Enable_State.TRUE)
					chk_trioptic.Checked = true;
				else
					chk_trioptic.Checked = false;

			}
			if(chk_convert32 != null)
			{
				chk_convert32.Checked = mCode39Object.ConvertCode32;
				chk_prefix32.Checked = mCode39Object.Code32Prefix;
			}
			chk_verify.Checked = mCode39Object.VerifyCheckDigit;
			chk_transmit.Checked = mCode39Object.TransmitCheckDigit;
			chk_full.Checked = mCode39Object.SupportFullAscii;

			Enable_State enableState = (mCode39Object.Enable);
			// NotSupport leaves chk_enable unchecked and greys it out so the user cannot turn it
			// on.
			switch(enableState)
			{
				case Enable_State.FLASE:
					chk_enable.Checked = false;
					break;
				case Enable_State.TRUE:
					chk_enable.Checked = true;
					break;
				case Enable_State.NotSupport:
					chk_enable.Enabled = false;
					break;
			}

			int length1,length2;
			length1 = mCode39Object.Length1;
			length2 = mCode39Object.Length2;

		
			// Infers the mode from the stored lengths: 0 and 0 give 3, 10 and 10 give 0, 12 and 8
			// give 1, 8 and 12 give 2. Setting the index raises SelectedIndexChanged, which
			// enables the spinners and sets the labels.
			if(length1 == 0 && length2 == 0)
				cbo_option.SelectedIndex = 3;
			else if(length1 == length2)
				cbo_option.SelectedIndex = 0;
			else if(length1 > length2)
				cbo_option.SelectedIndex = 1;
			else
				cbo_option.SelectedIndex = 2;

			// Values are assigned while the maximum is still 255, before it is lowered to 55.
			numericUpDown1.Value = length1;
			numericUpDown2.Value = length2;

			numericUpDown1.Maximum =  55;
			numericUpDown2.Maximum =  55;
			numericUpDown1.Minimum =  0;
			numericUpDown2.Minimum =  0;
			// Setting Checked to false on an unchecked box raises no event, so the disabled state
			// is applied here. When enabled, the combo handler has already set the spinners.
			if(!chk_enable.Checked)
				Control_CheckState(false);
		}

		/// <summary>
		/// chk_prefix32 and chk_transmit follow their parent checkbox and chk_enable.Checked, not
		/// the enable argument. The spinners follow the length mode only when enabling; an index of
		/// -1 leaves them as they are.
		/// </summary>
		private void Control_CheckState(bool enable)
		{
			if(chk_trioptic != null)
				chk_trioptic.Enabled = enable;
			if(chk_convert32 != null)
			{
				chk_convert32.Enabled = enable;
				if(chk_convert32.Checked && chk_enable.Checked)
					chk_prefix32.Enabled = true;
				else
					chk_prefix32.Enabled = false;
			}
			chk_verify.Enabled = enable;
			if(chk_verify.Checked && chk_enable.Checked)
				chk_transmit.Enabled = true;
			else
				chk_transmit.Enabled = false;
			chk_full.Enabled = enable;
			cbo_option.Enabled = enable;
			if(enable)
			{

				switch(cbo_option.SelectedIndex)
				{
					case 0:
						numericUpDown1.Enabled = true;
						numericUpDown2.Enabled = false;
						break;
					case 1:
					case 2:
						numericUpDown1.Enabled = true;
						numericUpDown2.Enabled = true;
						break;
					case 3:
						numericUpDown1.Enabled = false;
						numericUpDown2.Enabled = false;
						break;
					default:
						break;
				}
			}
			else
			{
				numericUpDown1.Enabled = false;
				numericUpDown2.Enabled = false;
			}
		}

		private void chk_enable_CheckStateChanged(object sender, System.EventArgs e)
		{
			CheckBox chk = (CheckBox)sender;
			// Re-applies the enabled state of every dependent control whenever the master checkbox
			// flips.
			Control_CheckState(chk.Checked);
			
		}

		/// <summary>
		/// Clamps a typed value back into range, e.g. typing 99 with a maximum of 55 leaves 55.
		/// </summary>
		private void numericUpDown_KeyUp(object sender, KeyEventArgs e)
		{
			NumericUpDown n = (NumericUpDown)sender;
			if(n.Value > n.Maximum)
				n.Value = n.Maximum;
			if(n.Value < n.Minimum)
				n.Value = n.Minimum;
		}

		/// <summary>
		/// Only digits and backspace (char 8) get through; any other key, including minus or a
		/// decimal point, is marked handled and dropped.
		/// </summary>
		private void numericUpDown_KeyPress(object sender, KeyPressEventArgs e)
		{
			char ch = e.KeyChar;
			switch(ch)
			{
				case '0':
				case '1':
				case '2':
				case '3':
				case '4':
				case '5':
				case '6':
				case '7':
				case '8':
				case '9':
				case (char)8:		// Back Space
					e.Handled = false;
					break;
				default:
					e.Handled = true;
					break;
			}
		}

		/// <summary>
		/// Only mode 2 uses the min/max labels; the other modes show the plain length labels. Mode
		/// 0 turns off the second spinner because Apply ignores it there.
		/// </summary>
		private void cbo_option_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int index = cbo_option.SelectedIndex;
			switch(index)
			{
				case 0:
					numericUpDown1.Enabled = true;
					numericUpDown2.Enabled = false;
					label2.Text = language.STR_Length1;
					label3.Text = language.STR_Length2;
					break;
				case 1:
					numericUpDown1.Enabled = true;
					numericUpDown2.Enabled = true;
					label2.Text = language.STR_Length1;
					label3.Text = language.STR_Length2;
					break;
				case 2:
					numericUpDown1.Enabled = true;
					numericUpDown2.Enabled = true;
					label2.Text = language.STR_MinLength;
					label3.Text = language.STR_MaxLength;
					break;
				case 3:
					numericUpDown1.Enabled = false;
					numericUpDown2.Enabled = false;
					label2.Text = language.STR_Length1;
					label3.Text = language.STR_Length2;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Unlike Control_CheckState, this checks only chk_convert32, not chk_enable.
		/// </summary>
		private void chk_convert32_CheckStateChanged(object sender, System.EventArgs e)
		{
			if(chk_convert32.Checked)
				chk_prefix32.Enabled = true;
			else
				chk_prefix32.Enabled = false;
		}

		private void chk_verify_CheckStateChanged(object sender, System.EventArgs e)
		{
			// Mirrors the Code 32 rule: the transmit option is usable only while verification is
			// checked.
			if(chk_verify.Checked)
				chk_transmit.Enabled = true;
			else
				chk_transmit.Enabled = false;
		}

	}
}
