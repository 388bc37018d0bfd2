using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Helper.Attribut;

namespace ButtonAssignment.UI
{
    public partial class InputPasswordForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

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

        private void InitializeComponent()

        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputPasswordForm));
            this.mImgsToolbar32 = new System.Windows.Forms.ImageList();
            this.mImgsToolbar16 = new System.Windows.Forms.ImageList();
            this.mToolBar = new System.Windows.Forms.ToolBar();
            this.btnOK = new System.Windows.Forms.ToolBarButton();
            this.btnCancel = new System.Windows.Forms.ToolBarButton();
            this.labPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // mImgsToolbar32
            // 
            this.mImgsToolbar32.ImageSize = new System.Drawing.Size(32, 32);
            this.mImgsToolbar32.Images.Clear();
            this.mImgsToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
            this.mImgsToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource1"))));
            // 
            // mImgsToolbar16
            // 
            this.mImgsToolbar16.Images.Clear();
            this.mImgsToolbar16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource2"))));
            this.mImgsToolbar16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource3"))));
            // 
            // mToolBar
            // 
            this.mToolBar.Buttons.Add(this.btnOK);
            this.mToolBar.Buttons.Add(this.btnCancel);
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
            // labPassword
            // 
            this.labPassword.Location = new System.Drawing.Point(18, 22);
            this.labPassword.Name = "labPassword";
            this.labPassword.Size = new System.Drawing.Size(100, 20);
            this.labPassword.Text = "Password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(18, 44);
            this.txtPassword.MaxLength = 20;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(143, 21);
            this.txtPassword.TabIndex = 2;
            // 
            // InputPasswordForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.labPassword);
            this.Controls.Add(this.mToolBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "InputPasswordForm";
            this.Text = "Input Password";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.InputPasswordForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.InputPasswordForm_KeyDown);
            this.ResumeLayout(false);
        }
        #endregion

        private ImageList mImgsToolbar32;
        private ImageList mImgsToolbar16;
        private ToolBar mToolBar;
        private ToolBarButton btnOK;
        private ToolBarButton btnCancel;
        private Label labPassword;
        private TextBox txtPassword;
    }
}
