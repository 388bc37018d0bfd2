/*
 * Edits the barcode separator replacement: whether it is on, and which one or more characters
 * replace it. Load reads a SeparatorChar through the shared ReaderManager and fills strTemp and
 * the read-only text box. The button opens SymbolForm to edit strTemp. Apply turns strTemp into
 * Enable 0 (off), 1 (one character in Character) or 2 (several bytes in CharacterGroup) and writes
 * it. The form closes with DialogResult OK on apply and Cancel on cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using TaltaTo.Mobile.Utility;
using TaltaTo.Reader.Barcode;

namespace ReaderConfig
{
	public class SeparatorForm : System.Windows.Forms.Form
	{
		private ReaderConfig.Setting.LanguageSetting language = Helper.File.Setting.AbstractXMLSetting<ReaderConfig.Setting.LanguageSetting>.GetInstance();

		private TaltaTo.Mobile.Controls.SimpleCheckBox chk_enable;
		private Label label1;
		private Label label2;
		private TaltaTo.Mobile.Controls.ImageButton btn_separator;
		
		private TextBox txt_separator;

		private TaltaTo.Reader.Barcode.SeparatorChar SeparatorObj;
		
		private static ReaderManager mManager = ReaderManager.getInstance();

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private MainMenu mainMenu1;
		private MenuItem mnu_apply;
		private MenuItem mnu_cancel;

		/// <summary>
		/// Bytes of the chosen separator, or null when none is set. It is filled by Load or by an
		/// accepted SymbolForm edit and read by Apply.
		/// </summary>
		private byte[] strTemp; 
		private SymbolTable table = SymbolTable.getInstance();
		/// <summary>
		/// Maximum length passed to SymbolForm. Load sets it to 8 when the reader reports Exist,
		/// otherwise to 1.
		/// </summary>
		private int LimitLength = 1;

		public SeparatorForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			InitializeUIConrols();
		}

		public void InitializeUIConrols()
		{
			Platform.PlatformID platform_ID = Platform.GetID();
			DeviceModel model_ID = Platform.GetModelID();
			ReaderLayout layout = Global.getInstance().GetLayout;

			int cursor_Y = 10;
			
			if (platform_ID == Platform.PlatformID.PID_CE_5 || platform_ID == Platform.PlatformID.PID_CE_6 || platform_ID == Platform.PlatformID.PID_CE_7)
			{
				WindowState = FormWindowState.Maximized;
				cursor_Y = cursor_Y + 20*layout.Ratio;
			}
	
			chk_enable = new TaltaTo.Mobile.Controls.SimpleCheckBox();
			chk_enable.Font = new Font("Tahoma", 10, FontStyle.Bold);
			chk_enable.Location = new System.Drawing.Point(5, cursor_Y);
			chk_enable.Name = "chk_enable";
			chk_enable.Size = layout.Label;
			chk_enable.TabIndex = 0;
			chk_enable.Text = language.STR_EnableSeparator;
			chk_enable.CheckStateChanged += new System.EventHandler(this.chk_enable_CheckStateChanged);
			this.Controls.Add(chk_enable);

			cursor_Y = cursor_Y + layout.Space;
			
			this.label1 = new System.Windows.Forms.Label();
			this.label1.Font = new System.Drawing.Font("Tahoma", 8, FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(5, cursor_Y);
			this.label1.Name = "label1";
			this.label1.Size = new Size(layout.Label.Width, 35*layout.Ratio);
			this.label1.Text = language.STR_SeparatorNote;
			this.Controls.Add(this.label1);

			// The extra 10*Ratio leaves room for the note label, which is 35*Ratio tall, or more
			// than one row.
			cursor_Y = cursor_Y + layout.Space + 10*layout.Ratio;
			
			this.label2 = new System.Windows.Forms.Label();
			this.label2.Font = new System.Drawing.Font("Tahoma", 9, FontStyle.Bold);
			this.label2.Location = new System.Drawing.Point(5, cursor_Y);
			this.label2.Name = "label2";
			this.label2.Size = layout.Label;
			this.label2.Text = language.STR_SeparatorReplaceBy;
			this.Controls.Add(this.label2);

			cursor_Y = cursor_Y + layout.Space;
			
			this.txt_separator = new System.Windows.Forms.TextBox();
			this.txt_separator.BackColor = Color.White;
			// Display only: the text changes only through the button's SymbolForm dialog, together
			// with strTemp.
			this.txt_separator.Enabled = false;
			this.txt_separator.Location = new System.Drawing.Point(5, cursor_Y);
			this.txt_separator.MaxLength = 16;
			this.txt_separator.Name = "txt_separator";
			this.txt_separator.Size = new Size(layout.Label.Width/2, layout.Height);
			this.txt_separator.TabIndex = 1;
			this.Controls.Add(this.txt_separator);

			btn_separator = new TaltaTo.Mobile.Controls.ImageButton();
			btn_separator.BackColor = Color.White;
			// Places the button just right of the half-width text box.
			btn_separator.Location = new System.Drawing.Point(txt_separator.Width+10, cursor_Y);
			btn_separator.Name = "btn_separator";
			btn_separator.Size = layout.Button2;
            		btn_separator.TabIndex = 2;
			btn_separator.Click += new System.EventHandler(this.btn_separator_Click);
			this.Controls.Add(btn_separator);
			
			if (layout.Ratio == 1)
				btn_separator.SetDisplayType = 3;
			else
				btn_separator.SetDisplayType = 4;

		}


		private void mnu_apply_Click(object sender, System.EventArgs e)
		{
			string Text = txt_separator.Text;
			// With no separator text, Apply stays open and warns if the feature is checked.
			// Otherwise it clears Character to 0 and writes the setting.
			if (String.IsNullOrEmpty(Text) == true)
			{
				if (chk_enable.Checked == true)
				{
					MessageBox.Show(language.MSG_SeparatorCharEmpty, language.STR_Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					return;
				}

				if (chk_enable.Checked == true)
					SeparatorObj.Enable = 1;
				else
					SeparatorObj.Enable = 0;

				SeparatorObj.Character = 0x00;
				SeparatorObj.WriteValue();
			
				DialogResult = DialogResult.OK;
				this.Close();
				return;
			}
			
			// The wait cursor covers the write to the reader and is reset before closing.
			Cursor.Current = Cursors.WaitCursor;

			// When disabled, only Enable is changed. Character and CharacterGroup keep the values
			// read in Load.
			if (chk_enable.Checked == false)
			{
				SeparatorObj.Enable = 0;
				SeparatorObj.WriteValue();
			}
			else
			{
				if (strTemp != null)
				{
					// One byte is stored as Character. For example, strTemp {0x2C} gives Enable 1
					// and Character 44. Longer input is stored as CharacterGroup with Enable 2,
					// and Character is zeroed.
					if (strTemp.Length == 1)
					{
						SeparatorObj.Enable = 1;
						SeparatorObj.Character = System.Convert.ToInt32(strTemp[0]);
						SeparatorObj.CharacterGroup = null;
					}
					else
					{
						SeparatorObj.Enable = 2;
						SeparatorObj.Character = 0x00;
						SeparatorObj.CharacterGroup = strTemp;
					}
					SeparatorObj.WriteValue();
				}
			}

			Cursor.Current = Cursors.Default;
			
			DialogResult = DialogResult.OK;
			this.Close();
		}

		private void mnu_cancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void btn_separator_Click(object sender, System.EventArgs e)
		{
			//Please input the character to replace 
			SymbolForm frm_symbol = new SymbolForm();
			frm_symbol.Owner = this;
			frm_symbol.LimitLength = LimitLength;
			// Hands the current bytes to SymbolForm so editing starts from the existing separator.
			frm_symbol.EditArray = strTemp;
			DialogResult result = frm_symbol.ShowDialog();
			// Only DialogResult.Yes is accepted. Any other result leaves the text and strTemp
			// unchanged.
			if (result == DialogResult.Yes)
			{
				txt_separator.Text = frm_symbol.EditText;
				strTemp = frm_symbol.EditArray;
			}
		}

		private void SeparatorForm_Load(object sender, System.EventArgs e)
		{
			
			SeparatorObj = new TaltaTo.Reader.Barcode.SeparatorChar(mManager);
			SeparatorObj.ReadValue();
			
			// A stored Character of 0 is treated as "no single-character separator".
			if (SeparatorObj.Character != 0x00)
			{
				byte[] element = new byte[1];
				element[0] = System.Convert.ToByte(SeparatorObj.Character);
				txt_separator.Text = table.ConvertToDisplayString(element);

				strTemp = element;
			}
			else
			{
				txt_separator.Text = "";
				strTemp = null;
			}

			// For Enable 2 the group replaces any single character loaded above. Values other than
			// 0, 1 and 2 leave the checkbox as it was.
			switch(SeparatorObj.Enable)
			{
				case 0:
					chk_enable.Checked = false;
					break;
				
				case 1:
					chk_enable.Checked = true;
					break;
				
				case 2:
					//multiple characters
					chk_enable.Checked = true;
					if (SeparatorObj.CharacterGroup != null)
					{
						strTemp = SeparatorObj.CharacterGroup;
						txt_separator.Text = table.ConvertToDisplayString(strTemp);
					}
					break;
			}

			if (SeparatorObj.Exist == true)
			{
				LimitLength = 8;
			}
			else
			{
				LimitLength = 1;
			}
			
			// Keeps the button enabled only while the feature is checked, as the CheckStateChanged
			// handler does afterward.
			if (chk_enable.Checked == false)
				btn_separator.Enabled = false;

			// Replaces the designer's fixed "Apply"/"Cancel" captions with localized text.
			this.Text = language.AppName;
			mnu_apply.Text = language.STR_Apply;
			mnu_cancel.Text = language.STR_Cancel;

		}

	
		private void chk_enable_CheckStateChanged(object sender, System.EventArgs e)
		{
			// The cast requires the sender to be a CheckBox. The button follows the checkbox's
			// checked state and is redrawn to show the change.
			System.Windows.Forms.CheckBox chk = (System.Windows.Forms.CheckBox) sender;
			btn_separator.Enabled = chk.Checked;
			btn_separator.Invalidate();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			// SeparatorForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "SeparatorForm";
			this.Load += new System.EventHandler(this.SeparatorForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

}

}
