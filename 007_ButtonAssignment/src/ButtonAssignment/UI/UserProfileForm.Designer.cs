using System.Windows.Forms;

namespace ButtonAssignment.UI
{
    partial class UserProfileForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserProfileForm));
            this.toolBarMain = new System.Windows.Forms.ToolBar();
            this.btnOK = new System.Windows.Forms.ToolBarButton();
            this.btnCancel = new System.Windows.Forms.ToolBarButton();
            this.btnSeparator = new System.Windows.Forms.ToolBarButton();
            this.btnDel = new System.Windows.Forms.ToolBarButton();
            this.btnImport = new System.Windows.Forms.ToolBarButton();
            this.btnExport = new System.Windows.Forms.ToolBarButton();
            this.imageListToolbar16 = new System.Windows.Forms.ImageList();
            this.imageListToolbar32 = new System.Windows.Forms.ImageList();
            this.listBoxProfile = new System.Windows.Forms.ListBox();
            this.panList = new System.Windows.Forms.Panel();
            this.panList.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBarMain
            // 
            this.toolBarMain.Buttons.Add(this.btnOK);
            this.toolBarMain.Buttons.Add(this.btnCancel);
            this.toolBarMain.Buttons.Add(this.btnSeparator);
            this.toolBarMain.Buttons.Add(this.btnDel);
            this.toolBarMain.Buttons.Add(this.btnImport);
            this.toolBarMain.Buttons.Add(this.btnExport);
            this.toolBarMain.ImageList = this.imageListToolbar16;
            this.toolBarMain.Name = "toolBarMain";
            this.toolBarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMain_ButtonClick);
            // 
            // btnOK
            // 
            this.btnOK.ImageIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.ImageIndex = 1;
            // 
            // btnSeparator
            // 
            this.btnSeparator.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // btnDel
            // 
            this.btnDel.ImageIndex = 2;
            // 
            // btnImport
            // 
            this.btnImport.ImageIndex = 3;
            // 
            // btnExport
            // 
            this.btnExport.ImageIndex = 4;
            // 
            // imageListToolbar16
            // 
            this.imageListToolbar16.Images.Clear();
            this.imageListToolbar16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
            this.imageListToolbar16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource1"))));
            this.imageListToolbar16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource2"))));
            this.imageListToolbar16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource3"))));
            this.imageListToolbar16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource4"))));
            // 
            // imageListToolbar32
            // 
            this.imageListToolbar32.ImageSize = new System.Drawing.Size(32, 32);
            this.imageListToolbar32.Images.Clear();
            this.imageListToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource5"))));
            this.imageListToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource6"))));
            this.imageListToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource7"))));
            this.imageListToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource8"))));
            this.imageListToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource9"))));
            // 
            // listBoxProfile
            // 
            this.listBoxProfile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxProfile.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.listBoxProfile.Location = new System.Drawing.Point(0, 0);
            this.listBoxProfile.Name = "listBoxProfile";
            this.listBoxProfile.Size = new System.Drawing.Size(240, 278);
            this.listBoxProfile.TabIndex = 1;
            // 
            // panList
            // 
            this.panList.BackColor = System.Drawing.SystemColors.HighlightText;
            this.panList.Controls.Add(this.listBoxProfile);
            this.panList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panList.Location = new System.Drawing.Point(0, 0);
            this.panList.Name = "panList";
            this.panList.Size = new System.Drawing.Size(240, 294);
            // 
            // UserProfileForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.panList);
            this.Controls.Add(this.toolBarMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "UserProfileForm";
            this.Text = "User Profile";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.EditProfileForm_Load);
            this.panList.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ToolBar toolBarMain;
        private ToolBarButton btnOK;
        private ToolBarButton btnCancel;
        private ImageList imageListToolbar16;
        private ImageList imageListToolbar32;
        private ToolBarButton btnSeparator;
        private ToolBarButton btnDel;
        private ToolBarButton btnImport;
        private ToolBarButton btnExport;
        private ListBox listBoxProfile;
        private Panel panList;
    }
}
