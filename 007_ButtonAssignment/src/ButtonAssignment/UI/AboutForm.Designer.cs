using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Helper.Attribut;

namespace ButtonAssignment.UI
{
    public partial class AboutForm : System.Windows.Forms.Form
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
            this.labAppInfo = new System.Windows.Forms.Label();
            this.labCompany = new System.Windows.Forms.Label();
            this.mPictureBox = new System.Windows.Forms.PictureBox();
            this.labURL = new System.Windows.Forms.Label();
            this.mToolBar = new System.Windows.Forms.ToolBar();
            this.btnCancel = new System.Windows.Forms.ToolBarButton();
            this.mImgsToolbar16 = new System.Windows.Forms.ImageList();
            this.mImgsToolbar32 = new System.Windows.Forms.ImageList();
            this.SuspendLayout();
            // 
            // labAppInfo
            // 
            this.labAppInfo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labAppInfo.Location = new System.Drawing.Point(10, 93);
            this.labAppInfo.Name = "labAppInfo";
            this.labAppInfo.Size = new System.Drawing.Size(230, 28);
            this.labAppInfo.Text = "ButtonAssignment";
            // 
            // labCompany
            // 
            this.labCompany.Location = new System.Drawing.Point(10, 143);
            this.labCompany.Name = "labCompany";
            this.labCompany.Size = new System.Drawing.Size(195, 20);
            this.labCompany.Text = "Copyright © TalvaVel Co., Ltd.";
            // 
            // mPictureBox
            // 
            this.mPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("mPictureBox.Image")));
            this.mPictureBox.Location = new System.Drawing.Point(0, 20);
            this.mPictureBox.Name = "mPictureBox";
            this.mPictureBox.Size = new System.Drawing.Size(238, 70);
            this.mPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // labURL
            // 
            this.labURL.Location = new System.Drawing.Point(10, 163);
            this.labURL.Name = "labURL";
            this.labURL.Size = new System.Drawing.Size(197, 20);
            this.labURL.Text = "http://www.talvavel.com";
            // 
            // mToolBar
            // 
            this.mToolBar.Buttons.Add(this.btnCancel);
            this.mToolBar.ImageList = this.mImgsToolbar16;
            this.mToolBar.Name = "mToolBar";
            this.mToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
            // 
            // btnCancel
            // 
            this.btnCancel.ImageIndex = 0;
            // 
            // mImgsToolbar16
            // 
            this.mImgsToolbar16.Images.Clear();
            this.mImgsToolbar16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
            // 
            // mImgsToolbar32
            // 
            this.mImgsToolbar32.ImageSize = new System.Drawing.Size(32, 32);
            this.mImgsToolbar32.Images.Clear();
            this.mImgsToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource1"))));
            // 
            // AboutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.mToolBar);
            this.Controls.Add(this.labURL);
            this.Controls.Add(this.mPictureBox);
            this.Controls.Add(this.labCompany);
            this.Controls.Add(this.labAppInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.Text = "About";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.AboutForm_Load);
            this.ResumeLayout(false);

        }
        #endregion

        private Label labAppInfo;
        private Label labCompany;
        private PictureBox mPictureBox;
        private Label labURL;
        private ToolBar mToolBar;
        private ToolBarButton btnCancel;
        private ImageList mImgsToolbar16;
        private ImageList mImgsToolbar32;
    }
}
