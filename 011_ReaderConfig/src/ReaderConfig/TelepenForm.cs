/*
 * Builds, in code, a settings screen for the Telepen barcode symbology and moves its values
 * between the screen and a Telepen object tied to the shared ReaderManager. The constructor
 * creates and places the controls, Load reads the reader's current values into them, and Apply
 * writes them back. Apply relies on Load having run first, because the Telepen object is only
 * created there. Two numeric boxes and a length option together encode two stored lengths, Length1
 * and Length2, and Load and Apply convert between the two forms.
 */
using System;
using System.Windows.Forms;
using TaltaTo.Mobile.Utility;
using TaltaTo.Reader.Barcode;

using ReaderConfig.Setting;
using Helper.File.Setting;

namespace ReaderConfig
{
	public partial class TelepenForm : Form
	{
		/// <summary>
		/// Static, so every instance of this form uses the same manager object returned by
		/// getInstance.
		/// </summary>
		private static ReaderManager mManager = ReaderManager.getInstance();

		/// <summary>
		/// Created and read in Load; Apply changes this same object and writes it back.
		/// </summary>
		private Telepen mTelepenObject;
		LanguageSetting language = LanguageSetting.GetInstance();
		public TelepenForm()
		{
			InitializeComponent();
			// Runs after InitializeComponent, so the controls built in code are added after the
			// designer's menu is set up.
			InitializeUIConrols();
		}

		public void InitializeUIConrols()
		{
			Platform.PlatformID mPlatformID = Platform.GetID();
			DeviceModel mModelID = Platform.GetModelID();
			ReaderLayout mLayout = Global.getInstance().GetLayout;
			// The top position moves down by one layout Space per row; on CE 5, 6 and 7 it starts
			// 20 × Ratio lower, so a Ratio of 2 gives a first row at 10 + 40 = 50.
			int iTop = 10;
			if (mPlatformID == Platform.PlatformID.PID_CE_5 ||
				mPlatformID == Platform.PlatformID.PID_CE_6 ||
				mPlatformID == Platform.PlatformID.PID_CE_7)
			{
				WindowState = FormWindowState.Maximized;
				iTop += 20 * mLayout.Ratio;
			}

			chk_enable = new	TaltaTo.Mobile.Controls.SimpleCheckBox();
			chk_enable.Font		= new System.Drawing.Font("Tahoma",10F,System.Drawing.FontStyle.Bold);
			chk_enable.Location	= new System.Drawing.Point(5, iTop);
			chk_enable.Name		= "chk_enable";
			// The row advance is on the same line as Size, so the next label starts one Space
			// below the checkbox.
			chk_enable.Size		= mLayout.Label; iTop += mLayout.Space;
			chk_enable.TabIndex = 0;
			chk_enable.Text		= language.STR_Telepen;
			chk_enable.CheckStateChanged += new System.EventHandler(this.chk_enable_CheckStateChanged);
			this.Controls.Add(chk_enable);

			label1					= new System.Windows.Forms.Label();
			label1.Font				= new System.Drawing.Font("Tahoma",10F,System.Drawing.FontStyle.Bold);
			label1.Location			= new System.Drawing.Point(5, iTop);
			label1.Name				= "label1";
			label1.Size				= mLayout.Label;
			label1.Text				= language.STR_LengthOption;
			this.Controls.Add(label1); iTop += mLayout.Space;

			cbo_option				= new System.Windows.Forms.ComboBox() ;
			cbo_option.Location		= new System.Drawing.Point(5, iTop);
			cbo_option.Name = "cbo_option";
			cbo_option.Size = mLayout.Label;
			cbo_option.TabIndex = 1;
			cbo_option.SelectedIndexChanged	+= new System.EventHandler(this.cbo_option_SelectedIndexChanged);
			this.Controls.Add(cbo_option);
			// The item order must stay fixed, because indexes 0 to 3 are matched in the option
			// handler, Control_CheckState, Apply and Load.
			cbo_option.Items.Add((string)language.STR_LengthOptionItem1);
			cbo_option.Items.Add((string)language.STR_LengthOptionItem2);
			cbo_option.Items.Add((string)language.STR_LengthOptionItem3);
			cbo_option.Items.Add((string)language.STR_LengthOptionItem4);
			iTop += mLayout.Space;

			label2				= new System.Windows.Forms.Label();
			label2.Font			= new System.Drawing.Font("Tahoma",10F,System.Drawing.FontStyle.Bold);
			label2.Location		= new System.Drawing.Point(5, iTop);
			label2.Name			= "label2";
			label2.Size			= mLayout.Label;
			label2.Text			= "Length 1 (Min)";
			this.Controls.Add(label2); iTop += mLayout.Space;

			numericUpDown1		= new System.Windows.Forms.NumericUpDown();
			numericUpDown1.Location = new System.Drawing.Point(5, iTop);
			numericUpDown1.Maximum = new decimal(new int[] {
                                                            255,
                                                            0,
                                                            0,
                                                            0});
			numericUpDown1.Name = "numericUpDown1";
			numericUpDown1.Size = mLayout.Label;
			numericUpDown1.TabIndex = 2;
			numericUpDown1.KeyUp	+= new System.Windows.Forms.KeyEventHandler(this.numericUpDown_KeyUp);
			numericUpDown1.KeyPress	+= new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
			this.Controls.Add(numericUpDown1);
			iTop += mLayout.Space;

			label3			= new System.Windows.Forms.Label();
			label3.Font		= new System.Drawing.Font("Tahoma",10F,System.Drawing.FontStyle.Bold);
			label3.Location = new System.Drawing.Point(5, iTop);
			label3.Name = "label3";
			label3.Size = mLayout.Label;
			label3.Text = "Length 2 (Max)";
			this.Controls.Add(label3);
			iTop += mLayout.Space;

			numericUpDown2 = new System.Windows.Forms.NumericUpDown();
			numericUpDown2.Location = new System.Drawing.Point(5, iTop);
			numericUpDown2.Maximum = new decimal(new int[] {
                                                            255,
                                                            0,
                                                            0,
                                                            0});
			numericUpDown2.Name = "numericUpDown2";
			numericUpDown2.Size = mLayout.Label;
			numericUpDown2.TabIndex = 3;
			numericUpDown2.KeyUp	+= new System.Windows.Forms.KeyEventHandler(this.numericUpDown_KeyUp);
			numericUpDown2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
			this.Controls.Add(numericUpDown2);
			iTop += mLayout.Space;

			label4			= new System.Windows.Forms.Label();
			label4.Font		= new System.Drawing.Font("Tahoma",10F,System.Drawing.FontStyle.Bold);
			label4.Location = new System.Drawing.Point(5, iTop);
			label4.Name = "label4";
			label4.Size = mLayout.Label;
			label4.Text = language.STR_Format;
			this.Controls.Add(label4);
			iTop += mLayout.Space;

			cbo_format = new System.Windows.Forms.ComboBox();
			cbo_format.Location = new System.Drawing.Point(5, iTop);
			cbo_format.Name = "cbo_format";
			cbo_format.Size = mLayout.Label;
			cbo_format.TabIndex = 4;
			this.Controls.Add(cbo_format);
			// Apply stores the selected index as Format and Load selects by it, so index 0 and
			// index 1 are the stored format values.
			cbo_format.Items.Add((string)language.STR_Ascii);
			cbo_format.Items.Add((string)language.STR_Numeric);
		}

		/// <summary>
		/// Sets which length boxes can be edited and relabels them: 0 uses only the first box, 1
		/// and 2 use both, and 3 uses neither. Case 2 shows min/max labels. Any other index, such
		/// as -1, changes nothing.
		/// </summary>
		private void cbo_option_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch (cbo_option.SelectedIndex)
			{
				case 0:
					{
						numericUpDown1.Enabled = true;
						numericUpDown2.Enabled = false;
						label2.Text = (string)language.STR_Length1;
						label3.Text = (string)language.STR_Length2;
						break;
					}
				case 1:
					{
						numericUpDown1.Enabled = true;
						numericUpDown2.Enabled = true;
						label2.Text = (string)language.STR_Length1;
						label3.Text = (string)language.STR_Length2;
						break;
					}
				case 2:
					{
						numericUpDown1.Enabled = true;
						numericUpDown2.Enabled = true;
						label2.Text = (string)language.STR_MinLength;
						label3.Text = (string)language.STR_MaxLength;
						break;
					}
				case 3:
					{
						numericUpDown1.Enabled = false;
						numericUpDown2.Enabled = false;
						label2.Text = (string)language.STR_Length1;
						label3.Text = (string)language.STR_Length2;
						break;
					}
			}
		}


		private void chk_enable_CheckStateChanged(object sender, System.EventArgs e)
		{
			System.Windows.Forms.CheckBox chkObject = (System.Windows.Forms.CheckBox)sender;
			Control_CheckState(chkObject.Checked);
		}

		/// <summary>
		/// Limits the typed value to the box's Minimum..Maximum after each key is released, because
		/// typed text can go beyond the limits that the arrows keep.
		/// </summary>
		private void numericUpDown_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			NumericUpDown mUpDown = (NumericUpDown)sender;
			if (mUpDown.Value > mUpDown.Maximum)
				mUpDown.Value = mUpDown.Maximum;
			if (mUpDown.Value < mUpDown.Minimum)
				mUpDown.Value = mUpDown.Minimum;
		}

		/// <summary>
		/// Keeps only Backspace and the characters '0' to '9'. Setting Handled drops every other
		/// character, including a minus sign and a decimal point.
		/// </summary>
		private void numericUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			switch(e.KeyChar)
			{
				case (char)Keys.Back:
				case (char)Keys.D0:
				case (char)Keys.D1:
				case (char)Keys.D2:
				case (char)Keys.D3:
				case (char)Keys.D4:
				case (char)Keys.D5:
				case (char)Keys.D6:
				case (char)Keys.D7:
				case (char)Keys.D8:
				case (char)Keys.D9:
					e.Handled = false; break;
				default:
					e.Handled = true; break;
			}
		}

		/// <summary>
		/// Sets the same enabled state of the boxes as the option handler, but leaves the labels
		/// alone. If the reader is disabled, all inputs are turned off whatever option is selected.
		/// </summary>
		private void Control_CheckState(bool enable)
		{
			cbo_format.Enabled = enable;
			cbo_option.Enabled = enable;
			if (!enable)
			{
				numericUpDown1.Enabled = false;
				numericUpDown2.Enabled = false;
			}
			else
			{
				switch (cbo_option.SelectedIndex)
				{
					case 0:
						{
							numericUpDown1.Enabled = true;
							numericUpDown2.Enabled = false;
							break;
						}
					case 1:
					case 2:
						{
							numericUpDown1.Enabled = true;
							numericUpDown2.Enabled = true;
							break;
						}
					case 3:
						{
							numericUpDown1.Enabled = false;
							numericUpDown2.Enabled = false;
							break;
						}
				}
			}
		}

		#region Menu Event
		private void mnu_cancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void mnu_apply_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			// Only TRUE or FLASE is written here, so a NotSupport state read in Load is replaced
			// by FLASE.
			if (chk_enable.Checked == true)
				mTelepenObject.Enable = Enable_State.TRUE;
			else
				mTelepenObject.Enable = Enable_State.FLASE;

			int iValue1;
			int iValue2;
			int iOption;

			iValue1 = Convert.ToInt32(numericUpDown1.Value);
			iValue2 = Convert.ToInt32(numericUpDown2.Value);
			iOption = cbo_option.SelectedIndex;
			switch (iOption)
			{
				case 0:
					{
						// A single fixed length is stored as two equal values, which Load detects
						// as option 0.
						mTelepenObject.Length1 = mTelepenObject.Length2 = iValue1;
						break;
					}
				case 1:
					{
						// Two discrete lengths are stored larger-first. Entering 8 and 12 stores
						// Length1 = 12 and Length2 = 8, and Load maps that back to option 1. Equal
						// values reload as option 0.
						if (iValue1 < iValue2)
						{
							mTelepenObject.Length1 = iValue2;
							mTelepenObject.Length2 = iValue1;
						}
						else
						{
							mTelepenObject.Length1 = iValue1;
							mTelepenObject.Length2 = iValue2;
						}
						break;
					}
				case 2:
					{
						// A range is stored smaller-first. Entering 12 and 8 stores Length1 = 8
						// and Length2 = 12, and Load maps that back to option 2.
						if (iValue1 < iValue2)
						{
							mTelepenObject.Length1 = iValue1;
							mTelepenObject.Length2 = iValue2;
						}
						else
						{
							mTelepenObject.Length1 = iValue2;
							mTelepenObject.Length2 = iValue1;
						}
						break;
					}
				case 3:
					{
						// Both lengths at zero is the form that Load reads as option 3. Option 0
						// with a value of 0 also gives 0/0 and reloads as option 3.
						mTelepenObject.Length1 = 0;
						mTelepenObject.Length2 = 0;
						break;
					}
			}


			mTelepenObject.Format = cbo_format.SelectedIndex;

			// The reader gets the new values only through this call; the property assignments
			// above change only the object.
			mTelepenObject.WriteValue();

			Cursor.Current = Cursors.Default;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		#endregion

		#region Form Event
		private void TelepenForm_Load(object sender, System.EventArgs e)
		{
			// Creates the object that Apply depends on, and fills it from the reader before any
			// control is set.
			mTelepenObject = new Telepen(mManager);
			mTelepenObject.ReadValue();
			this.Text = (string)language.AppName;
			mnu_apply.Text	= (string)language.STR_Apply;
			mnu_cancel.Text = (string)language.STR_Cancel;

			// Setting Checked fires CheckStateChanged. In the NotSupport case the checkbox is only
			// disabled and its check state is not changed here.
			switch (mTelepenObject.Enable)
			{
				case Enable_State.FLASE:
					chk_enable.Checked = false;
					chk_enable.Enabled = true;
					break;
				case Enable_State.TRUE:
					chk_enable.Checked = true;
					chk_enable.Enabled = true;
					break;
				case Enable_State.NotSupport:
					{
						chk_enable.Enabled = false;
						break;
					}
			}

			int iLength1 = mTelepenObject.Length1;
			int iLength2 = mTelepenObject.Length2;

			// Reverses Apply's encoding: 0/0 → option 3, equal → option 0, larger-first → option
			// 1, smaller-first → option 2. Setting SelectedIndex fires the option handler, which
			// enables the boxes.
			if (iLength1 == 0 && iLength2 == 0)
			{
				cbo_option.SelectedIndex = 3;
			}
			else if (iLength1 == iLength2)
			{
				cbo_option.SelectedIndex = 0;
			}
			else if (iLength1 > iLength2)
			{
				cbo_option.SelectedIndex = 1;
			}
			else
			{
				cbo_option.SelectedIndex = 2;
			}

			numericUpDown1.Value = iLength1;
			numericUpDown2.Value = iLength2;

			// Until here the limit is the 255 set during layout. From here on both boxes are held
			// to 0..55, which the KeyUp handler enforces when typing.
			numericUpDown1.Maximum = numericUpDown2.Maximum = new decimal(55);
			numericUpDown1.Minimum = numericUpDown2.Minimum = new decimal(0);

			cbo_format.SelectedIndex = mTelepenObject.Format;


			// Needed because selecting an option above may have enabled the length boxes. This
			// turns every input off when the reader is disabled or not supported.
			if (!chk_enable.Checked)
				Control_CheckState(false);

		}
		#endregion

	}
}
