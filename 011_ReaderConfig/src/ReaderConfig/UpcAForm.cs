/*
 * A dialog that edits a barcode reader's UPC-A options. The constructor reads the current values
 * into a UPC object and then builds the controls in code. The Load handler copies those values and
 * the localized texts into the controls, the enable checkbox toggles the dependent controls, and
 * Apply writes the control states back through the UPC object before closing, while Cancel closes
 * without writing. The EAN-13 conversion checkbox is created only when the reader reports that
 * option as supported, so it may be null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TaltaTo.Reader.Barcode;
using TaltaTo.Mobile.Controls;
using TaltaTo.Mobile.Utility;
using ReaderConfig;
using ReaderConfig.Setting;

namespace ReaderConfig
{
	public class UpcAForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared by every instance of this form and fetched once, when the class is first used.
		/// </summary>
		private static ReaderManager mManager = ReaderManager.getInstance();
		private UPC mUPCObject;

		private ReaderConfig.Setting.LanguageSetting language = ReaderConfig.Setting.LanguageSetting.GetInstance();
		private SimpleCheckBox chk_enable;
		private SimpleCheckBox chk_transmit;
		private SimpleCheckBox chk_convert;
		ComboBox cbo_preamble;
		private Label label1;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnu_apply;
		private System.Windows.Forms.MenuItem mnu_cancel;

		/// <summary>
		// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public UpcAForm()
		{
			InitializeComponent();
			// ReadValue must run before InitializeUIConrols, because whether chk_convert is
			// created depends on the UpcAConvertToEan13 value it loads.
			mUPCObject = new UPC(mManager);
			mUPCObject.ReadValue();
			InitializeUIConrols();
		}

		public void InitializeUIConrols()
		{
			Platform.PlatformID dType= Platform.GetID();
			DeviceModel mType= Platform.GetModelID();
			
			ReaderLayout mLayout =  Global.getInstance().GetLayout;
			// Running y position for the next control. On CE 5, 6 and 7 it starts lower: with
			// Ratio 2, for example, the first control sits at 10 + 20*2 = 50, and each later
			// control adds mLayout.Space.
			int i=10;

			if (dType==Platform.PlatformID.PID_CE_5 || dType==Platform.PlatformID.PID_CE_6 || 
				dType==Platform.PlatformID.PID_CE_7)
			{
				this.WindowState=FormWindowState.Maximized;
				i+=20*mLayout.Ratio;
			}

			chk_enable=new SimpleCheckBox();
			chk_enable.Font=new Font("Tahoma",10,FontStyle.Bold);
			chk_enable.Location = new Point(5,i);
			chk_enable.Name="chk_enable";
			chk_enable.Size=mLayout.Label;
			chk_enable.TabIndex=0;
			chk_enable.Text=language.STR_UPCA;
			chk_enable.CheckStateChanged+=new EventHandler(chk_enable_CheckStateChanged);
			this.Controls.Add(chk_enable);

			i+=mLayout.Space;
			label1 = new Label();
			label1.Font=new Font("Tahoma",10,FontStyle.Bold);
			label1.Location = new Point(5,i);
			label1.Name="label1";
			label1.Size=mLayout.Label;
			label1.Text=language.STR_Preamble;
			this.Controls.Add(label1);

			i+=mLayout.Space;
			cbo_preamble=new ComboBox();
			cbo_preamble.Location=new Point(5,i);
			cbo_preamble.Name="cbo_preamble";
			cbo_preamble.Size=mLayout.Label;
			cbo_preamble.TabIndex=3;
			this.Controls.Add(cbo_preamble);
			
			// EX25 offers two preamble choices and other modules three; the selected index is what
			// Apply passes to setPreamble.
			if(mManager.getDeviceModule == ReaderModule.IntermecEX25)
			{
				cbo_preamble.Items.Add(language.STR_Disable);
				cbo_preamble.Items.Add(language.STR_Enable);
			}
			else
			{
				cbo_preamble.Items.Add(language.STR_PreambleItem1);
				cbo_preamble.Items.Add(language.STR_PreambleItem2);
				cbo_preamble.Items.Add(language.STR_PreambleItem3);
			}

			i+=mLayout.Space;
			chk_transmit=new SimpleCheckBox();
			chk_transmit.Font=new Font("Tahoma",10,FontStyle.Bold);
			chk_transmit.Location = new Point(5,i);
			chk_transmit.Name="chk_transmit";
			chk_transmit.Size=mLayout.Label;
			chk_transmit.TabIndex=5;
			chk_transmit.Text=language.STR_TransmitCheckDigit;
			this.Controls.Add(chk_transmit);

			if (mUPCObject.UpcAConvertToEan13!=Enable_State.NotSupport)
			{
				i+=mLayout.Space;
				chk_convert=new SimpleCheckBox();
				chk_convert.Font=new Font("Tahoma",10,FontStyle.Bold);
				chk_convert.Location = new Point(5,i);
				chk_convert.Name="chk_convert";
				chk_convert.Size=mLayout.Label;
				chk_convert.TabIndex=6;
				chk_convert.Text=language.STR_ConvertEan13;
				this.Controls.Add(chk_convert);
			}
		}

		#region OnAction

		private void mnu_cancel_Click(object sender, System.EventArgs e)
		{
			// Closes without calling WriteValue, so nothing edited in the form is applied.
			this.DialogResult=DialogResult.Cancel;
			this.Close();
		}
		
		private void mnu_apply_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			
			if (this.chk_enable.Checked)
			{
				mUPCObject.EnableUpcA=Enable_State.TRUE;
				this.DialogResult=DialogResult.Yes;
			}
			else
			{
				mUPCObject.EnableUpcA=Enable_State.FLASE;
				this.DialogResult=DialogResult.No;
			}
		
			// Indexes 0 to 2 are passed unchanged as the preamble value. With nothing selected
			// (-1), setPreamble is not called and the value read at construction is left as it
			// was.
			switch (cbo_preamble.SelectedIndex)
			{
				case 0:
					mUPCObject.setPreamble(UPC.UpcType.UPC_A,0);
					break;
				case 1:
					mUPCObject.setPreamble(UPC.UpcType.UPC_A,1);
					break;
				case 2:
					mUPCObject.setPreamble(UPC.UpcType.UPC_A,2);
					break;
			}

			// The check-digit flag is always set, while the conversion flag is set only when its
			// checkbox was created.
			mUPCObject.setTransmitCheckDigit(UPC.UpcType.UPC_A,chk_transmit.Checked);

			if (chk_convert!=null)
			{
				if (chk_convert.Checked)
				{
					mUPCObject.UpcAConvertToEan13=Enable_State.TRUE;
				}
				else
				{
					mUPCObject.UpcAConvertToEan13=Enable_State.FLASE;
				}
			}

			mUPCObject.WriteValue();
			
			Cursor.Current = Cursors.Default;
			this.DialogResult=DialogResult.OK;
			this.Close();
		}

		private void UpcAForm_Load(object sender, System.EventArgs e)
		{
			this.Text=language.AppName;

			mnu_apply.Text=language.STR_Apply;
			mnu_cancel.Text=language.STR_Cancel;

			if (mUPCObject.EnableUpcA==Enable_State.TRUE)
			{
				chk_enable.Checked=true;
			}
			else
			{
				chk_enable.Checked=false;
			}
			// A stored preamble outside the items added above, for example 2 on EX25, leaves
			// nothing selected.
			int preamble=mUPCObject.getPreamble(UPC.UpcType.UPC_A);
			if (preamble>=0 && preamble<cbo_preamble.Items.Count)
				cbo_preamble.SelectedIndex=preamble;

			chk_transmit.Checked=mUPCObject.getTransmitCheckDigit(UPC.UpcType.UPC_A);
			if (chk_convert!=null)
			{
				if (mUPCObject.UpcAConvertToEan13==Enable_State.TRUE)
				{
					chk_convert.Checked=true;
				}
				else
				{
					chk_convert.Checked=false;
				}
				chk_convert.Enabled=chk_enable.Checked;
			}

			// Set directly rather than left to chk_enable_CheckStateChanged, since assigning the
			// Checked value the box already has may not raise that event; chk_convert is handled
			// above.
			chk_transmit.Enabled=cbo_preamble.Enabled=chk_enable.Checked;
		}

		private void chk_enable_CheckStateChanged(object sender, EventArgs e)
		{
			// Disabling the dependent controls keeps their values, and Apply still writes them
			// even when UPC-A is turned off.
			chk_transmit.Enabled=cbo_preamble.Enabled=chk_enable.Checked;
			if (chk_convert!=null)
			{
				chk_convert.Enabled=chk_enable.Checked;
			}
		}

		#endregion

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null ) components.Dispose();
			}
			base.Dispose( disposing );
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
			// UpcAForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "UpcAForm";
			this.Load += new System.EventHandler(this.UpcAForm_Load);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
