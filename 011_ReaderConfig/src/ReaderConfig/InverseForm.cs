/*
 * Lets the user pick how the barcode reader treats inverse (light-on-dark) 1D codes: regular only,
 * inverse only, or auto-detect. The constructor builds the menu and then the label and combo box.
 * The Load handler reads the current setting through an Inverse object bound to the shared
 * ReaderManager. Apply writes the chosen combo index back as the setting's Enable value and closes
 * the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TaltaTo.Mobile.Utility;
using TaltaTo.Reader.Barcode;

namespace ReaderConfig
{
	public class InverseForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Language strings for every caption, taken from the shared XML-backed settings instance.
		/// </summary>
		private ReaderConfig.Setting.LanguageSetting language = Helper.File.Setting.AbstractXMLSetting<ReaderConfig.Setting.LanguageSetting>.GetInstance();

		/// <summary>
		/// Static, so every InverseForm uses the same reader manager.
		/// </summary>
		private static ReaderManager mManager = ReaderManager.getInstance();
	
		/// <summary>
		/// Created in Load, so the Apply handler depends on Load having run first.
		/// </summary>
		private TaltaTo.Reader.Barcode.Inverse mInverseObject;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbo_inverse;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private MainMenu mainMenu1;
		private MenuItem mnu_apply;
		private MenuItem mnu_cancel;

		public InverseForm()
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
			
			// On CE 5, 6 and 7 the form is maximized and the controls move down by 20*Ratio. For
			// example, with Ratio 2, cursor_Y starts at 50 instead of 10.
			if (platform_ID == Platform.PlatformID.PID_CE_5 || platform_ID == Platform.PlatformID.PID_CE_6 || platform_ID == Platform.PlatformID.PID_CE_7)
			{
				WindowState = FormWindowState.Maximized;
				cursor_Y = cursor_Y + 20*layout.Ratio;
			}

			label1 = new System.Windows.Forms.Label();
			label1.Font = new System.Drawing.Font("Tahoma", 10, FontStyle.Bold);
			label1.Location = new System.Drawing.Point(5, cursor_Y);
			label1.Name = "label1";
			label1.Size = layout.Label;
			label1.Text = language.STR_Inverse1D;
			this.Controls.Add(this.label1);

			cursor_Y = cursor_Y + layout.Space;
		
			this.cbo_inverse = new System.Windows.Forms.ComboBox();
			this.cbo_inverse.Location = new System.Drawing.Point(5, cursor_Y);
			this.cbo_inverse.Name = "cbo_inverse";
			this.cbo_inverse.Size = layout.Label;
			this.cbo_inverse.TabIndex = 0;
			this.Controls.Add(this.cbo_inverse);
			
			// The order of these items matters because the selected index is stored directly as
			// Enable: 0 regular only, 1 inverse only, 2 auto-detect.
			cbo_inverse.Items.Add(language.STR_RegularOnly);
			cbo_inverse.Items.Add(language.STR_InverseOnly);
			cbo_inverse.Items.Add(language.STR_InverseAutodetect);
		}


		private void InverseForm_Load(object sender, System.EventArgs e)
		{
			this.Text = language.AppName;
			mnu_apply.Text = language.STR_Apply;
			mnu_cancel.Text = language.STR_Cancel;

			mInverseObject = new Inverse(mManager);
			mInverseObject.ReadValue();
			
			// A stored Enable outside 0..2 other than -1 makes this setter throw
			// ArgumentOutOfRangeException.
			cbo_inverse.SelectedIndex = mInverseObject.Enable;
		}
		private void mnu_cancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void mnu_apply_Click(object sender, System.EventArgs e)
		{
			mInverseObject.Enable = cbo_inverse.SelectedIndex;
			mInverseObject.WriteValue();
			this.Close();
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
			// InverseForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Menu = this.mainMenu1;
			this.Name = "InverseForm";
			this.Load += new System.EventHandler(this.InverseForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
