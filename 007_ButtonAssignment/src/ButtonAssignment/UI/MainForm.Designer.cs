namespace ButtonAssignment.UI
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.toolBarMain = new System.Windows.Forms.ToolBar();
            this.btnMenu = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.btnOK = new System.Windows.Forms.ToolBarButton();
            this.btnRefresh = new System.Windows.Forms.ToolBarButton();
            this.imageListToolbar16 = new System.Windows.Forms.ImageList();
            this.panelTitle = new System.Windows.Forms.Panel();
            this.labProfileName = new System.Windows.Forms.Label();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageNormalMode = new System.Windows.Forms.TabPage();
            this.imageListButton = new System.Windows.Forms.ImageList();
            this.tabPageFunctionMode = new System.Windows.Forms.TabPage();
            this.imageListToolbar32 = new System.Windows.Forms.ImageList();
            this.contextMenu = new System.Windows.Forms.ContextMenu();
            this.muiSecurity = new System.Windows.Forms.MenuItem();
            this.muiInuptPassword = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.muiImport = new System.Windows.Forms.MenuItem();
            this.muiExport = new System.Windows.Forms.MenuItem();
            this.muiLanguage = new System.Windows.Forms.MenuItem();
            this.muiUserProfile = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.muiReadFromDevice = new System.Windows.Forms.MenuItem();
            this.muiWrite2Device = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.muiSendOEMCode = new System.Windows.Forms.MenuItem();
            this.muiRest2Default = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.muiAbout = new System.Windows.Forms.MenuItem();
            this.muiExit = new System.Windows.Forms.MenuItem();
            this.dataGridNormalMode = new ButtonAssignment.UI.DataGridX.DataGridUserControl();
            this.dataGridFunctionMode = new ButtonAssignment.UI.DataGridX.DataGridUserControl();
            this.panelTitle.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageNormalMode.SuspendLayout();
            this.tabPageFunctionMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBarMain
            // 
            this.toolBarMain.Buttons.Add(this.btnMenu);
            this.toolBarMain.Buttons.Add(this.toolBarButton1);
            this.toolBarMain.Buttons.Add(this.btnOK);
            this.toolBarMain.Buttons.Add(this.btnRefresh);
            this.toolBarMain.ImageList = this.imageListToolbar16;
            this.toolBarMain.Name = "toolBarMain";
            this.toolBarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMain_ButtonClick);
            // 
            // btnMenu
            // 
            this.btnMenu.ImageIndex = 0;
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // btnOK
            // 
            this.btnOK.ImageIndex = 1;
            // 
            // btnRefresh
            // 
            this.btnRefresh.ImageIndex = 2;
            // 
            // imageListToolbar16
            // 
            this.imageListToolbar16.Images.Clear();
            this.imageListToolbar16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
            this.imageListToolbar16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource1"))));
            this.imageListToolbar16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource2"))));
            // 
            // panelTitle
            // 
            this.panelTitle.Controls.Add(this.labProfileName);
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitle.Location = new System.Drawing.Point(0, 0);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(240, 20);
            // 
            // labProfileName
            // 
            this.labProfileName.Location = new System.Drawing.Point(4, 1);
            this.labProfileName.Name = "labProfileName";
            this.labProfileName.Size = new System.Drawing.Size(233, 16);
            this.labProfileName.Text = "Device Setting";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageNormalMode);
            this.tabControl.Controls.Add(this.tabPageFunctionMode);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 20);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(240, 274);
            this.tabControl.TabIndex = 3;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabPageNormalMode
            // 
            this.tabPageNormalMode.Controls.Add(this.dataGridNormalMode);
            this.tabPageNormalMode.Location = new System.Drawing.Point(0, 0);
            this.tabPageNormalMode.Name = "tabPageNormalMode";
            this.tabPageNormalMode.Size = new System.Drawing.Size(240, 251);
            this.tabPageNormalMode.Text = "Normal Mode";
            // 
            // imageListButton
            // 
            this.imageListButton.ImageSize = new System.Drawing.Size(48, 48);
            this.imageListButton.Images.Clear();
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource4"))));
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource5"))));
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource6"))));
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource7"))));
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource8"))));
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource9"))));
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource10"))));
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource11"))));
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource12"))));
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource13"))));
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource14"))));
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource15"))));
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource16"))));
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource17"))));
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource18"))));
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource19"))));
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource20"))));
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource21"))));
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource22"))));
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource23"))));
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource24"))));
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource25"))));
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource26"))));
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource27"))));
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource28"))));
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource29"))));
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource30"))));
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource31"))));
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource32"))));
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource33"))));
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource34"))));
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource35"))));
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource36"))));
            this.imageListButton.Images.Add(((System.Drawing.Image)(resources.GetObject("resource37"))));
            // 
            // tabPageFunctionMode
            // 
            this.tabPageFunctionMode.Controls.Add(this.dataGridFunctionMode);
            this.tabPageFunctionMode.Location = new System.Drawing.Point(0, 0);
            this.tabPageFunctionMode.Name = "tabPageFunctionMode";
            this.tabPageFunctionMode.Size = new System.Drawing.Size(232, 248);
            this.tabPageFunctionMode.Text = "Function Mode";
            // 
            // imageListToolbar32
            // 
            this.imageListToolbar32.ImageSize = new System.Drawing.Size(32, 32);
            this.imageListToolbar32.Images.Clear();
            this.imageListToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource38"))));
            this.imageListToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource39"))));
            this.imageListToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource40"))));
            // 
            // contextMenu
            // 
            this.contextMenu.MenuItems.Add(this.muiSecurity);
            this.contextMenu.MenuItems.Add(this.muiLanguage);
            this.contextMenu.MenuItems.Add(this.muiUserProfile);
            this.contextMenu.MenuItems.Add(this.menuItem2);
            this.contextMenu.MenuItems.Add(this.muiReadFromDevice);
            this.contextMenu.MenuItems.Add(this.muiWrite2Device);
            this.contextMenu.MenuItems.Add(this.menuItem1);
            this.contextMenu.MenuItems.Add(this.muiSendOEMCode);
            this.contextMenu.MenuItems.Add(this.muiRest2Default);
            this.contextMenu.MenuItems.Add(this.menuItem5);
            this.contextMenu.MenuItems.Add(this.muiAbout);
            this.contextMenu.MenuItems.Add(this.muiExit);
            // 
            // muiSecurity
            // 
            this.muiSecurity.Enabled = false;
            this.muiSecurity.MenuItems.Add(this.muiInuptPassword);
            this.muiSecurity.MenuItems.Add(this.menuItem4);
            this.muiSecurity.MenuItems.Add(this.muiImport);
            this.muiSecurity.MenuItems.Add(this.muiExport);
            this.muiSecurity.Text = "Security";
            // 
            // muiInuptPassword
            // 
            this.muiInuptPassword.Text = "Input password";
            this.muiInuptPassword.Click += new System.EventHandler(this.muiInuptPassword_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "-";
            // 
            // muiImport
            // 
            this.muiImport.Text = "Import";
            this.muiImport.Click += new System.EventHandler(this.muiImport_Click);
            // 
            // muiExport
            // 
            this.muiExport.Text = "Export";
            this.muiExport.Click += new System.EventHandler(this.muiExport_Click);
            // 
            // muiLanguage
            // 
            this.muiLanguage.Text = "Language";
            // 
            // muiUserProfile
            // 
            this.muiUserProfile.Text = "User Profile";
            this.muiUserProfile.Click += new System.EventHandler(this.muiUserProfile_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "-";
            // 
            // muiReadFromDevice
            // 
            this.muiReadFromDevice.Text = "Read from Device";
            this.muiReadFromDevice.Click += new System.EventHandler(this.muiReadFromDevice_Click);
            // 
            // muiWrite2Device
            // 
            this.muiWrite2Device.Text = "Write to device";
            this.muiWrite2Device.Click += new System.EventHandler(this.muiWrite2Device_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "-";
            // 
            // muiSendOEMCode
            // 
            this.muiSendOEMCode.Text = "Send OEM code";
            this.muiSendOEMCode.Click += new System.EventHandler(this.muiSendOEMCode_Click);
            // 
            // muiRest2Default
            // 
            this.muiRest2Default.Text = "Reset to defaults";
            this.muiRest2Default.Click += new System.EventHandler(this.muiRest2Default_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Text = "-";
            // 
            // muiAbout
            // 
            this.muiAbout.Text = "About";
            this.muiAbout.Click += new System.EventHandler(this.muiAbout_Click);
            // 
            // muiExit
            // 
            this.muiExit.Text = "Exit";
            this.muiExit.Click += new System.EventHandler(this.muiExit_Click);
            // 
            // dataGridNormalMode
            // 
            this.dataGridNormalMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridNormalMode.ImageList = this.imageListButton;
            this.dataGridNormalMode.Location = new System.Drawing.Point(0, 0);
            this.dataGridNormalMode.Name = "dataGridNormalMode";
            this.dataGridNormalMode.Size = new System.Drawing.Size(240, 251);
            this.dataGridNormalMode.TabIndex = 0;
            this.dataGridNormalMode.DataGridClick += new System.EventHandler(this.dataGridNormalMode_DataGridClick);
            this.dataGridNormalMode.DataGridDoubleClick += new System.EventHandler(this.DataGridDoubleClick);
            this.dataGridNormalMode.DataGridKeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DataGridKeyPress);
            // 
            // dataGridFunctionMode
            // 
            this.dataGridFunctionMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridFunctionMode.ImageList = this.imageListButton;
            this.dataGridFunctionMode.Location = new System.Drawing.Point(0, 0);
            this.dataGridFunctionMode.Name = "dataGridFunctionMode";
            this.dataGridFunctionMode.Size = new System.Drawing.Size(232, 248);
            this.dataGridFunctionMode.TabIndex = 1;
            this.dataGridFunctionMode.DataGridClick += new System.EventHandler(this.dataGridFunctionMode_DataGridClick);
            this.dataGridFunctionMode.DataGridDoubleClick += new System.EventHandler(this.DataGridDoubleClick);
            this.dataGridFunctionMode.DataGridKeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DataGridKeyPress);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.panelTitle);
            this.Controls.Add(this.toolBarMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.Text = "Button Assignment";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Closed += new System.EventHandler(this.MainForm_Closed);
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.panelTitle.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPageNormalMode.ResumeLayout(false);
            this.tabPageFunctionMode.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolBar toolBarMain;
        private System.Windows.Forms.ToolBarButton btnOK;
        private System.Windows.Forms.ImageList imageListToolbar16;
        private System.Windows.Forms.Panel panelTitle;
        private System.Windows.Forms.Label labProfileName;
        private System.Windows.Forms.ToolBarButton btnRefresh;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageNormalMode;
        private System.Windows.Forms.TabPage tabPageFunctionMode;
        private System.Windows.Forms.ImageList imageListToolbar32;
        private System.Windows.Forms.ImageList imageListButton;
        private ButtonAssignment.UI.DataGridX.DataGridUserControl dataGridNormalMode;
        private ButtonAssignment.UI.DataGridX.DataGridUserControl dataGridFunctionMode;
        private System.Windows.Forms.ContextMenu contextMenu;
        private System.Windows.Forms.MenuItem muiUserProfile;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem muiRest2Default;
        private System.Windows.Forms.MenuItem muiWrite2Device;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem muiExit;
        private System.Windows.Forms.ToolBarButton btnMenu;
        private System.Windows.Forms.MenuItem muiReadFromDevice;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem muiAbout;
        private System.Windows.Forms.MenuItem muiSecurity;
        private System.Windows.Forms.MenuItem muiInuptPassword;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem muiImport;
        private System.Windows.Forms.MenuItem muiExport;
        private System.Windows.Forms.ToolBarButton toolBarButton1;
        private System.Windows.Forms.MenuItem muiLanguage;
        private System.Windows.Forms.MenuItem muiSendOEMCode;
    }
}
