/*
 * Shows a settings form for a 2D barcode reader, with controls in one scrolling column that load
 * from the reader and write back to it. The constructor builds the menu, reads the extended
 * settings into mExtend and lays out every control. The Load handler creates and reads mModule,
 * then fills the controls from both objects. Apply copies the controls back, writes mModule before
 * mExtend and closes the form. Cancel closes without writing. Both configuration objects are built
 * on the one static ReaderManager, and text comes from the LanguageSetting singleton.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TaltaTo.Mobile.Controls;
using TaltaTo.Mobile.Utility;
using TaltaTo.Reader.Barcode;

namespace ReaderConfig {
	public class ScanSettingEX25Form : System.Windows.Forms.Form {
		private System.ComponentModel.IContainer components;

		private MainMenu mainMenu1;
		private MenuItem mnu_apply;
		private MenuItem mnu_cancel;
		/// <summary>
		/// One manager instance shared by every ScanSettingEX25Form; both ConfigureModule_2D and
		/// ConfigureExtend are created on it.
		/// </summary>
		private static ReaderManager mManager = ReaderManager.getInstance();

		/// <summary>
		/// Created and read only in the Load handler, so Apply depends on Load having run first.
		/// </summary>
		private ConfigureModule_2D mModule;
		/// <summary>
		/// Created and read in the constructor, earlier than mModule, so its values are ready when
		/// Load fills the decode-mode and search-area boxes.
		/// </summary>
		private ConfigureExtend mExtend;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label6;
		private Label label7;
		private Label label8;
		private Label label9;
		private ComboBox cbo_timeout;
		private ComboBox cbo_mode;
		private ComboBox cbo_aimmode;
		private ComboBox cbo_imagerdecodemode;
		private ComboBox cbo_searcharea;
		private SimpleCheckBox chk_enable_center;
		private NumericUpDown numericUpDown1;
		private NumericUpDown numericUpDown2;
		private ReaderConfig.Setting.LanguageSetting language
				= ReaderConfig.Setting.LanguageSetting.GetInstance();
		private SimpleCheckBox chk_illumination;

		/// <summary>
		/// Disposes the designer container, if one was created, before the base form releases its
		/// own resources.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets up the menu, form size and Load event. The visible controls are created in
		/// InitializeUIConrols. The English menu texts here are replaced by language strings in the
		/// Load handler.
		/// </summary>
		private void InitializeComponent() {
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
			this.mnu_cancel.Text = "Cancel";
			this.mnu_cancel.Click += new System.EventHandler(this.mnu_cancel_Click);
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			// ScanSettingEX25Form
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Menu = this.mainMenu1;
			this.Name = "ScanSettingEX25Form";
			this.Load += new System.EventHandler(this.ScanSettingEX25Form_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Order matters: the menu must exist before the controls are added, and mExtend is read
		/// here so its values are in place before Load runs.
		/// </summary>
		public ScanSettingEX25Form() {
			InitializeComponent();

			mExtend = new ConfigureExtend(mManager);
			mExtend.ReadValue();
			this.InitializeUIConrols();

		}

		/// <summary>
		/// Stacks each label and input at x = 5, moving pos_y down by l.Space per row, so rows keep
		/// their order and spacing whatever the layout's sizes are.
		/// </summary>
		public void InitializeUIConrols() {
			Platform.PlatformID id = Platform.GetID();
			Platform.GetModelID();
			ReaderLayout l = Global.getInstance().GetLayout;
			// On CE 5, 6 and 7 the form is maximized and the column starts lower, for example with
			// Ratio 2 at 10 + 29 * 2 = 68 instead of 10.
			int pos_y = 10;
			if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 ||
					id == Platform.PlatformID.PID_CE_7) {
				WindowState = FormWindowState.Maximized;
				pos_y = pos_y + 29 * l.Ratio;
			}
			label1 = new Label();
			label1.Font = new Font("Tahoma", 10, FontStyle.Bold);
			label1.Location = new Point(5, pos_y);
			label1.Name = "label1";
			label1.Size = l.Label;
			label1.Text = language.STR_ScanMode;
			this.Controls.Add(label1);
			//Y
			pos_y = pos_y + l.Space;
			cbo_mode = new ComboBox();
			cbo_mode.Location = new Point(5, pos_y);
			cbo_mode.Name = "cbo_mode";
			cbo_mode.Size = l.Label;
			cbo_mode.TabIndex = 0;
			// The handler is attached before any index is set, so setting the index in Load also
			// sets the enabled state of the dependent controls.
			cbo_mode.SelectedIndexChanged += new EventHandler(cbo_mode_SelectedIndexChanged);
			this.Controls.Add(cbo_mode);
			// Index 0 is the level mode and index 1 the presentation mode; Apply and Load map
			// these to ScanMode 0 and 7.
			cbo_mode.Items.Add(language.STR_Level);
			cbo_mode.Items.Add(language.STR_Presentation);
			//Y
			pos_y = pos_y + l.Space;
			label2 = new Label();
			label2.Font = new Font("Tahoma", 10, FontStyle.Bold);
			label2.Location = new Point(5, pos_y);
			label2.Name = "label2";
			label2.Size = l.Label;
			label2.Text = language.STR_TimeoutSymbols;
			this.Controls.Add(label2);
			//Y
			pos_y = pos_y + l.Space;
			cbo_timeout = new ComboBox();
			cbo_timeout.Location = new Point(5, pos_y);
			cbo_timeout.Name = "cbo_timeout";
			cbo_timeout.Size = l.Label;
			cbo_timeout.TabIndex = 1;
			this.Controls.Add(cbo_timeout);
			// Nine entries; index i stands for LaserTime (i + 1) * 10, so index 0 gives 10 and
			// index 8 gives 90.
			cbo_timeout.Items.Add(language.STR_Second1);
			cbo_timeout.Items.Add(language.STR_Second2);
			cbo_timeout.Items.Add(language.STR_Second3);
			cbo_timeout.Items.Add(language.STR_Second4);
			cbo_timeout.Items.Add(language.STR_Second5);
			cbo_timeout.Items.Add(language.STR_Second6);
			cbo_timeout.Items.Add(language.STR_Second7);
			cbo_timeout.Items.Add(language.STR_Second8);
			cbo_timeout.Items.Add(language.STR_Second9);
			//Y
			pos_y = pos_y + l.Space;
			label3 = new Label();
			label3.Font = new Font("Tahoma", 10, FontStyle.Bold);
			label3.Location = new Point(5, pos_y);
			label3.Name = "label3";
			label3.Size = l.Label;
			label3.Text = language.STR_PreventiveDoubleScan;
			this.Controls.Add(label3);
			//Y
			pos_y = pos_y + l.Space;
			numericUpDown1 = new NumericUpDown();
			numericUpDown1.Location = new Point(5, pos_y);
			// The double-scan timeout is limited to 0 to 25, in units of 100 ms as label4 shows,
			// so 25 means 2.5 seconds.
			numericUpDown1.Maximum = 25;
			numericUpDown1.Name = "numericUpDown1";
			numericUpDown1.Size = new Size(120 * l.Ratio, l.Height);
			numericUpDown1.TabIndex = 2;
			numericUpDown1.KeyUp += new KeyEventHandler(numericUpDown_KeyUp);
			numericUpDown1.KeyPress += new KeyPressEventHandler(numericUpDown_KeyPress);
			this.Controls.Add(numericUpDown1);
			label4 = new Label();
			// Placed right after the numeric box on the same row by using its width as the x
			// position.
			label4.Location = new Point(numericUpDown1.Width, pos_y);
			label4.Name = "label4";
			label4.Size = new Size(80 * l.Ratio, l.Height);
			label4.Text = "( x 100 ms)";
			this.Controls.Add(label4);
			//Y
			pos_y = pos_y + l.Space;
			label5 = new Label();
			label5.Font = new Font("Tahoma", 10, FontStyle.Bold);
			label5.Location = new Point(5, pos_y);
			label5.Name = "label5";
			label5.Size = l.Label;
			label5.Text = language.STR_AimerMode;
			this.Controls.Add(label5);
			//Y
			pos_y = pos_y + l.Space;
			cbo_aimmode = new ComboBox();
			cbo_aimmode.Location = new Point(5, pos_y);
			cbo_aimmode.Name = "cbo_aimmode";
			cbo_aimmode.Size = l.Label;
			cbo_aimmode.TabIndex = 3;
			this.Controls.Add(cbo_aimmode);
			cbo_aimmode.Items.Add(language.STR_AimerItem1);
			cbo_aimmode.Items.Add(language.STR_AimerItem2);
			cbo_aimmode.Items.Add(language.STR_AimerItem3);
			//Y
			pos_y = pos_y + l.Space;
			chk_enable_center = new SimpleCheckBox();
			chk_enable_center.Font = new Font("Tahoma", 10, FontStyle.Bold);
			chk_enable_center.Location = new Point(5, pos_y);
			chk_enable_center.Name = "chk_enable_center";
			chk_enable_center.Size = l.Label;
			chk_enable_center.TabIndex = 4;
			chk_enable_center.Text = language.STR_CenterDecoding;
			this.Controls.Add(chk_enable_center);
			//Y
			pos_y = pos_y + l.Space;
			label6 = new Label();
			label6.Font = new Font("Tahoma", 10, FontStyle.Bold);
			label6.Location = new Point(5, pos_y);
			label6.Name = "label6";
			label6.Size = l.Label;
			label6.Text = language.STR_DecodingTolerance;
			this.Controls.Add(label6);
			//Y
			pos_y = pos_y + l.Space;
			numericUpDown2 = new NumericUpDown();
			numericUpDown2.Location = new Point(5, pos_y);
			numericUpDown2.Name = "numericUpDown2";
			numericUpDown2.Size = new Size(120 * l.Ratio, l.Height);
			numericUpDown2.TabIndex = 5;
			numericUpDown2.KeyUp += new KeyEventHandler(numericUpDown_KeyUp);
			numericUpDown2.KeyPress += new KeyPressEventHandler(numericUpDown_KeyPress);
			this.Controls.Add(numericUpDown2);
			//Y
			pos_y = pos_y + l.Space;
			chk_illumination = new SimpleCheckBox();
			chk_illumination.Font = new Font("Tahoma", 10, FontStyle.Bold);
			chk_illumination.Location = new Point(5, pos_y);
			chk_illumination.Name = "chk_illumination";
			chk_illumination.Size = l.Label;
			chk_illumination.TabIndex = 6;
			chk_illumination.Text = language.STR_DecodingIllumination;
			this.Controls.Add(chk_illumination);
			//Y
			pos_y = pos_y + l.Space;
			label7 = new Label();
			label7.Font = new Font("Tahoma", 10, FontStyle.Bold);
			label7.Location = new Point(5, pos_y);
			label7.Name = "label7";
			label7.Size = l.Label;
			label7.Text = language.STR_ImagerDecodeMode;
			this.Controls.Add(label7);
			//Y
			pos_y = pos_y + l.Space;
			cbo_imagerdecodemode = new ComboBox();
			cbo_imagerdecodemode.Location = new Point(5, pos_y);
			cbo_imagerdecodemode.Name = "cbo_imagerdecodemode";
			cbo_imagerdecodemode.Size = l.Label;
			cbo_imagerdecodemode.TabIndex = 3;
			this.Controls.Add(cbo_imagerdecodemode);
			cbo_imagerdecodemode.Items.Add(language.STR_DecodeModeItem1);
			cbo_imagerdecodemode.Items.Add(language.STR_DecodeModeItem2);
			cbo_imagerdecodemode.Items.Add(language.STR_DecodeModeItem3);
			cbo_imagerdecodemode.Items.Add(language.STR_DecodeModeItem4);
			//Y
			pos_y = pos_y + l.Space;
			label8 = new Label();
			label8.Font = new Font("Tahoma", 10, FontStyle.Bold);
			label8.Location = new Point(5, pos_y);
			label8.Name = "label8";
			label8.Size = l.Label;
			label8.Text = language.STR_SearchArea;
			this.Controls.Add(label8);
			//Y
			pos_y = pos_y + l.Space;
			cbo_searcharea = new ComboBox();
			cbo_searcharea.Location = new Point(5, pos_y);
			cbo_searcharea.Name = "cbo_searcharea";
			cbo_searcharea.Size = l.Label;
			cbo_searcharea.TabIndex = 3;
			this.Controls.Add(cbo_searcharea);
			cbo_searcharea.Items.Add(language.STR_SearchAreaItem1);
			cbo_searcharea.Items.Add(language.STR_SearchAreaItem2);
			cbo_searcharea.Items.Add(language.STR_SearchAreaItem3);
			cbo_searcharea.Items.Add(language.STR_SearchAreaItem4);
			cbo_searcharea.Items.Add(language.STR_SearchAreaItem5);
			//Y
			pos_y = pos_y + l.Space;
			label9 = new Label();
			label9.Font = new Font("Tahoma", 10, FontStyle.Bold);
			label9.Location = new Point(5, pos_y);
			label9.Name = "label9";
			label9.Size = l.Label;
			this.Controls.Add(label9);
		}

		/// <summary>
		/// Level mode (0) turns off the timeout box and turns on aimer, tolerance and center
		/// decoding. Presentation mode (1) does the reverse. With no selection (-1) nothing
		/// changes.
		/// </summary>
		private void cbo_mode_SelectedIndexChanged(object sender, EventArgs e) {
			ComboBox cb = (ComboBox)sender;
			int index = cb.SelectedIndex;
			switch (index) {
				case 0:
					cbo_timeout.Enabled = false;
					this.cbo_aimmode.Enabled = this.numericUpDown2.Enabled =
							this.chk_enable_center.Enabled = true;
					break;
				case 1:
					cbo_timeout.Enabled = true;
					this.cbo_aimmode.Enabled = this.numericUpDown2.Enabled =
							this.chk_enable_center.Enabled = false;
					break;
			}
		}

		private void mnu_apply_Click(System.Object sender, System.EventArgs e) {
			Cursor.Current = Cursors.WaitCursor;
			// Reverses the Load mapping: selected index 2 writes LaserTime 30. With no selection
			// (-1) this writes 0.
			mModule.LaserTime = (cbo_timeout.SelectedIndex + 1) * 10;
			// With no selection ScanMode keeps the value read in Load.
			switch (cbo_mode.SelectedIndex) {
				case 0:
					mModule.ScanMode = 0;
					break;
				case 1:
					mModule.ScanMode = 7;
					break;
			}
			// The aimer index is written unchanged, so list positions must match the reader's
			// aim-mode numbers.
			mModule.AimMode = cbo_aimmode.SelectedIndex;
			if (chk_enable_center.Checked == true) {
				mModule.CenterDecodingEnable = TaltaTo.Reader.Barcode.Enable_State.TRUE;
			} else {
				mModule.CenterDecodingEnable = TaltaTo.Reader.Barcode.Enable_State.FLASE;
			}
			mModule.TimeoutBetweenSameSymbol = Convert.ToInt32(numericUpDown1.Value);
			mModule.Tolerance = Convert.ToInt32(numericUpDown2.Value);
			mModule.DecodingIllumination = chk_illumination.Checked;
			// mModule is written first. The illumination power below is taken from the checkbox
			// value just stored in mModule: 100 when it is checked, 0 when it is not.
			mModule.WriteValue();
			if (mModule.DecodingIllumination) {
				mExtend.IlluminationPowerLevel = 100;
			} else {
				mExtend.IlluminationPowerLevel = 0;
			}
			// As with the aimer, the selected index is written directly as the decode mode and the
			// search area.
			mExtend.DecodeMode = cbo_imagerdecodemode.SelectedIndex;
			mExtend.SearchArea = cbo_searcharea.SelectedIndex;
			mExtend.WriteValue();
			// Restores the cursor set at the start of Apply.
			Cursor.Current = Cursors.Default;
			this.Close();
		}

		private void mnu_cancel_Click(System.Object sender, System.EventArgs e) {
			this.Close();
		}

		private void ScanSettingEX25Form_Load(object sender, EventArgs e) {
			Cursor.Current = Cursors.WaitCursor;
			this.Text = language.AppName;
			mnu_apply.Text = language.STR_Apply;
			mnu_cancel.Text = language.STR_Cancel;

			mModule = new ConfigureModule_2D(mManager);
			mModule.ReadValue();
			// Integer division maps a LaserTime of 30 to index 2, and 35 to index 2 as well. A
			// LaserTime below 10 gives -1, which leaves the box empty.
			cbo_timeout.SelectedIndex = (mModule.LaserTime / 10) - 1;
			cbo_aimmode.SelectedIndex = mModule.AimMode;
			if (mModule.CenterDecodingEnable == TaltaTo.Reader.Barcode.Enable_State.TRUE) {
				chk_enable_center.Checked = true;
			} else {
				chk_enable_center.Checked = false;
			}
			numericUpDown1.Value = mModule.TimeoutBetweenSameSymbol;
			numericUpDown2.Value = mModule.Tolerance;
			// A ScanMode of 7 selects presentation. Every other value, including unknown ones,
			// falls back to level mode. This also fires cbo_mode_SelectedIndexChanged.
			switch (mModule.ScanMode) {
				case 7:
					cbo_mode.SelectedIndex = 1;
					break;
				case 0:
				default:
					cbo_mode.SelectedIndex = 0;
					break;
			}
			chk_illumination.Checked = mModule.DecodingIllumination;
			// Zero or negative stored values select the first entry; positive values are used as
			// the index directly.
			if (mExtend.DecodeMode > 0) {
				cbo_imagerdecodemode.SelectedIndex = mExtend.DecodeMode;
			} else {
				cbo_imagerdecodemode.SelectedIndex = 0;
			}
			if (mExtend.SearchArea > 0) {
				cbo_searcharea.SelectedIndex = mExtend.SearchArea;
			} else {
				cbo_searcharea.SelectedIndex = 0;
			}
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Clamps a value typed from the keyboard to the box's range after each key release. For
		/// example, 40 typed into numericUpDown1 becomes 25.
		/// </summary>
		private void numericUpDown_KeyUp(object sender, KeyEventArgs e) {
			NumericUpDown num = (NumericUpDown)sender;
			if (num.Value > num.Maximum) {
				num.Value = num.Maximum;
			}
			if (num.Value < num.Minimum) {
				num.Value = num.Minimum;
			}
		}

		/// <summary>
		/// Lets only digits and backspace through. Setting Handled to true drops any other
		/// character, such as '-' or '.', so only whole non-negative numbers can be typed.
		/// </summary>
		private void numericUpDown_KeyPress(object sender, KeyPressEventArgs e) {
			// Backspace(0x08), '0', '1', '2', '3', '4', '5', '6', '7', '8', '9'
			switch (e.KeyChar) {
				case (char)0x08:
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
					e.Handled = false;
					break;
				default:
					e.Handled = true;
					break;
			}
		}

	}
}
