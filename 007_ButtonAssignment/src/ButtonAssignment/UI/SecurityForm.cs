/*
 * Shows a full-screen password dialog with a password box and a confirmation box. It loads the
 * stored password from ButtonAssignmentSetting and saves it back when OK is pressed. Every text
 * change in either box reruns UpdateUI, which enables or disables Confirm, Clean and OK from the
 * two values. OK is usable only when the boxes match or are both empty. One handler routes all
 * toolbar clicks to save, cancel or clear.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ButtonAssignment.Setting;
using Helper.GUI;
using Helper.File.Setting;

namespace ButtonAssignment.UI
{
    public class SecurityForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private ImageList mImgsToolbar32;
        private ImageList mImgsToolbar16;
        private ToolBar mToolBar;		
        private ToolBarButton btnOK;
        private ToolBarButton btnCancel;		
		private TextBox txtPassword;
		private Label labPassword;
        private TextBox txtConfirm;
        private Label labConfirm;
        private ToolBarButton btnClean;
        private ToolBarButton toolBarButton1;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ButtonAssignment.UI.SecurityForm));
            this.mImgsToolbar32 = new System.Windows.Forms.ImageList();
            this.mImgsToolbar16 = new System.Windows.Forms.ImageList();
            this.mToolBar = new System.Windows.Forms.ToolBar();
            this.btnOK = new System.Windows.Forms.ToolBarButton();
            this.btnCancel = new System.Windows.Forms.ToolBarButton();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.labPassword = new System.Windows.Forms.Label();
            this.txtConfirm = new System.Windows.Forms.TextBox();
            this.labConfirm = new System.Windows.Forms.Label();
            this.btnClean = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.SuspendLayout();
            // 
            // mImgsToolbar32
            // 
            this.mImgsToolbar32.ImageSize = new System.Drawing.Size(32, 32);
            this.mImgsToolbar32.Images.Clear();
            this.mImgsToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
            this.mImgsToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource1"))));
            this.mImgsToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource2"))));
            // 
            // mImgsToolbar16
            // 
            this.mImgsToolbar16.Images.Clear();
            this.mImgsToolbar16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource3"))));
            this.mImgsToolbar16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource4"))));
            this.mImgsToolbar16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource5"))));
            // 
            // mToolBar
            // 
            this.mToolBar.Buttons.Add(this.btnOK);
            this.mToolBar.Buttons.Add(this.btnCancel);
            this.mToolBar.Buttons.Add(this.toolBarButton1);
            this.mToolBar.Buttons.Add(this.btnClean);
            this.mToolBar.ImageList = this.mImgsToolbar16;
            this.mToolBar.Name = "mToolBar";
            this.mToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMain_ButtonClick);
            // 
            // btnOK
            // 
            this.btnOK.ImageIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.ImageIndex = 1;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(18, 42);
            this.txtPassword.MaxLength = 20;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(143, 21);
            this.txtPassword.TabIndex = 4;
            this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
            // 
            // labPassword
            // 
            this.labPassword.Location = new System.Drawing.Point(18, 22);
            this.labPassword.Name = "labPassword";
            this.labPassword.Size = new System.Drawing.Size(100, 20);
            this.labPassword.Text = "Password:";
            // 
            // txtConfirm
            // 
            this.txtConfirm.Location = new System.Drawing.Point(17, 93);
            this.txtConfirm.MaxLength = 20;
            this.txtConfirm.Name = "txtConfirm";
            this.txtConfirm.PasswordChar = '*';
            this.txtConfirm.Size = new System.Drawing.Size(143, 21);
            this.txtConfirm.TabIndex = 7;
            this.txtConfirm.TextChanged += new System.EventHandler(this.txtConfirm_TextChanged);
            // 
            // labConfirm
            // 
            this.labConfirm.Location = new System.Drawing.Point(17, 75);
            this.labConfirm.Name = "labConfirm";
            this.labConfirm.Size = new System.Drawing.Size(100, 20);
            this.labConfirm.Text = "Confirm:";
            // 
            // btnClean
            // 
            this.btnClean.ImageIndex = 2;
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // SecurityForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.txtConfirm);
            this.Controls.Add(this.labConfirm);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.labPassword);
            this.Controls.Add(this.mToolBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "SecurityForm";
            this.Text = "Security";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.SecurityForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SecurityForm_KeyDown);
            this.ResumeLayout(false);

        }

        public SecurityForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Must come after InitializeComponent, because it writes into the text boxes created
			// there.
			init_UI();
			init_language();
		}

		private void init_UI()
		{
            ButtonAssignmentSetting s = ButtonAssignmentSetting.GetInstance();
            // Assigning Text raises TextChanged, so UpdateUI already runs here while Confirm is
            // still empty; filling Confirm with the same value then moves the state to the
            // matching case.
            this.txtPassword.Text = s.Password;
            this.txtConfirm.Text = s.Password;

			UpdateUI();
		}

		/// <summary>
		/// Worked states: "" and "" turn Confirm and Clean off and OK on, so an empty password can
		/// be saved; "ab" and "" turn OK off; "ab" and "ab" turn OK on; "ab" and "ac", or "" and
		/// "ab", turn OK off. The matching branch leaves Confirm's Enabled as it was.
		/// </summary>
		private void UpdateUI()
		{
			string password = this.txtPassword.Text;
			string confirm = this.txtConfirm.Text;
			if(password.Length == 0 && confirm.Length == 0)
			{
				this.txtConfirm.Enabled = false;
				this.btnClean.Enabled = false;
				this.btnOK.Enabled = true;
			}
			else if(password.Length > 0 && confirm.Length == 0)
			{
				this.txtConfirm.Enabled = true;
				this.btnClean.Enabled = true;
				this.btnOK.Enabled = false;			
			}
			else if(password.Length > 0 && confirm.Length > 0 && password == confirm)
			{
				this.btnClean.Enabled = true;
				this.btnOK.Enabled = true;
			}
			else
			{
				this.btnClean.Enabled = true;
				this.btnOK.Enabled = false;			
			}
		}

        #region Initialize Language
        /// <summary>
        /// 初始化UI
        /// </summary>
        public void init_language()
        {
            LanguageSetting s = LanguageSetting.GetInstance();
            this.Text = "ButtonAssignment";
            labPassword.Text = global::Helper.StringHelper.ToString(s.Security_Password);
            labConfirm.Text = global::Helper.StringHelper.ToString(s.Security_Confirmation);
        }
        #endregion

        /// <summary>
        /// Stores only the first box's text, relying on UpdateUI keeping OK disabled unless both
        /// boxes agree or are empty; Save is called with false before the form closes.
        /// </summary>
        private void doOk()
        {
            ButtonAssignmentSetting s = ButtonAssignmentSetting.GetInstance();
            s.Password = this.txtPassword.Text;
            s.Save(false);

            Close();
        }
		
        private void toolBarMain_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if(e.Button == btnOK)
			{
				doOk();				
			}
			else if(e.Button == btnCancel)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				this.Close();
			}
			else if(e.Button == btnClean)
			{
				// Each assignment fires TextChanged, so after both, UpdateUI lands in the
				// both-empty state: Confirm and Clean off, OK on.
				this.txtPassword.Text = "";
				this.txtConfirm.Text = "";
			}
		}

        private void SecurityForm_Load(object sender, EventArgs e)
        {
            global::Helper.GUI.VGAUIHelper.UpdateDlgItemForVGA(Program._MainForm, this);
            global::Helper.GUI.MobileUIHelper.SetToolbarIconSize(this.mToolBar, this.mImgsToolbar16, this.mImgsToolbar32);
        }

        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void txtConfirm_TextChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void SecurityForm_KeyDown(object sender, KeyEventArgs e)
        {
        }
	}
}
