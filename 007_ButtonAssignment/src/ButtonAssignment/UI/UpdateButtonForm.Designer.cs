namespace ButtonAssignment.UI
{
    partial class UpdateButtonForm
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 設計工具支援所需的方法 - 請勿使用程式碼編輯器修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateButtonForm));
			this.imageListToolbar32 = new System.Windows.Forms.ImageList();
			this.imageListToolbar16 = new System.Windows.Forms.ImageList();
			this.toolBarMain = new System.Windows.Forms.ToolBar();
			this.butOK = new System.Windows.Forms.ToolBarButton();
			this.btnCancel = new System.Windows.Forms.ToolBarButton();
			this.panelSetting = new System.Windows.Forms.Panel();
			this.imageDefault = new System.Windows.Forms.PictureBox();
			this.user_define_lb = new System.Windows.Forms.Label();
			this.txtUserDefine = new System.Windows.Forms.TextBox();
			this.comboKeyAssignment = new System.Windows.Forms.ComboBox();
			this.btnBrowseApplication = new System.Windows.Forms.Button();
			this.txtBroadcastEvent = new System.Windows.Forms.TextBox();
			this.txtLaunchApplication = new System.Windows.Forms.TextBox();
			this.radioBroadcastEvent = new System.Windows.Forms.RadioButton();
			this.radioLaunchApplication = new System.Windows.Forms.RadioButton();
			this.radioKeyAssignment = new System.Windows.Forms.RadioButton();
			this.txtDefaultSetting = new System.Windows.Forms.TextBox();
			this.radioDefaultSetting = new System.Windows.Forms.RadioButton();
			this.panelSetting.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageListToolbar32
			// 
			this.imageListToolbar32.ImageSize = new System.Drawing.Size(32, 32);
			this.imageListToolbar32.Images.Clear();
			this.imageListToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
			this.imageListToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource1"))));
			// 
			// imageListToolbar16
			// 
			this.imageListToolbar16.Images.Clear();
			this.imageListToolbar16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource2"))));
			this.imageListToolbar16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource3"))));
			// 
			// toolBarMain
			// 
			this.toolBarMain.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.butOK,
            this.btnCancel});
			this.toolBarMain.ImageList = this.imageListToolbar16;
			this.toolBarMain.Name = "toolBarMain";
			this.toolBarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMain_ButtonClick);
			// 
			// butOK
			// 
			this.butOK.ImageIndex = 0;
			// 
			// btnCancel
			// 
			this.btnCancel.ImageIndex = 1;
			// 
			// panelSetting
			// 
			this.panelSetting.Controls.Add(this.imageDefault);
			this.panelSetting.Controls.Add(this.user_define_lb);
			this.panelSetting.Controls.Add(this.txtUserDefine);
			this.panelSetting.Controls.Add(this.comboKeyAssignment);
			this.panelSetting.Controls.Add(this.btnBrowseApplication);
			this.panelSetting.Controls.Add(this.txtBroadcastEvent);
			this.panelSetting.Controls.Add(this.txtLaunchApplication);
			this.panelSetting.Controls.Add(this.radioBroadcastEvent);
			this.panelSetting.Controls.Add(this.radioLaunchApplication);
			this.panelSetting.Controls.Add(this.radioKeyAssignment);
			this.panelSetting.Controls.Add(this.txtDefaultSetting);
			this.panelSetting.Controls.Add(this.radioDefaultSetting);
			this.panelSetting.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelSetting.Location = new System.Drawing.Point(0, 0);
			this.panelSetting.Name = "panelSetting";
			this.panelSetting.Size = new System.Drawing.Size(240, 294);
			// 
			// imageDefault
			// 
			this.imageDefault.Location = new System.Drawing.Point(184, 8);
			this.imageDefault.Name = "imageDefault";
			this.imageDefault.Size = new System.Drawing.Size(46, 46);
			this.imageDefault.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// user_define_lb
			// 
			this.user_define_lb.Location = new System.Drawing.Point(179, 85);
			this.user_define_lb.Name = "user_define_lb";
			this.user_define_lb.Size = new System.Drawing.Size(18, 20);
			this.user_define_lb.Text = "0x";
			// 
			// txtUserDefine
			// 
			this.txtUserDefine.Location = new System.Drawing.Point(197, 82);
			this.txtUserDefine.MaxLength = 2;
			this.txtUserDefine.Name = "txtUserDefine";
			this.txtUserDefine.Size = new System.Drawing.Size(22, 21);
			this.txtUserDefine.TabIndex = 6;
			// 
			// comboKeyAssignment
			// 
			this.comboKeyAssignment.Location = new System.Drawing.Point(32, 81);
			this.comboKeyAssignment.Name = "comboKeyAssignment";
			this.comboKeyAssignment.Size = new System.Drawing.Size(142, 22);
			this.comboKeyAssignment.TabIndex = 5;
			this.comboKeyAssignment.SelectedIndexChanged += new System.EventHandler(this.comboKeyAssignment_SelectedIndexChanged);
			// 
			// btnBrowseApplication
			// 
			this.btnBrowseApplication.Location = new System.Drawing.Point(198, 134);
			this.btnBrowseApplication.Name = "btnBrowseApplication";
			this.btnBrowseApplication.Size = new System.Drawing.Size(23, 23);
			this.btnBrowseApplication.TabIndex = 7;
			this.btnBrowseApplication.Text = "...";
			this.btnBrowseApplication.Click += new System.EventHandler(this.btnBrowseApplication_Click);
			// 
			// txtBroadcastEvent
			// 
			this.txtBroadcastEvent.Location = new System.Drawing.Point(32, 191);
			this.txtBroadcastEvent.MaxLength = 32;
			this.txtBroadcastEvent.Name = "txtBroadcastEvent";
			this.txtBroadcastEvent.Size = new System.Drawing.Size(142, 21);
			this.txtBroadcastEvent.TabIndex = 8;
			// 
			// txtLaunchApplication
			// 
			this.txtLaunchApplication.Location = new System.Drawing.Point(32, 136);
			this.txtLaunchApplication.MaxLength = 100;
			this.txtLaunchApplication.Name = "txtLaunchApplication";
			this.txtLaunchApplication.ReadOnly = true;
			this.txtLaunchApplication.Size = new System.Drawing.Size(142, 21);
			this.txtLaunchApplication.TabIndex = 18;
			this.txtLaunchApplication.TabStop = false;
			// 
			// radioBroadcastEvent
			// 
			this.radioBroadcastEvent.Location = new System.Drawing.Point(11, 171);
			this.radioBroadcastEvent.Name = "radioBroadcastEvent";
			this.radioBroadcastEvent.Size = new System.Drawing.Size(123, 20);
			this.radioBroadcastEvent.TabIndex = 4;
			this.radioBroadcastEvent.TabStop = false;
			this.radioBroadcastEvent.Text = "Broadcast Event";
			this.radioBroadcastEvent.Click += new System.EventHandler(this.radioBroadcastEvent_Click);
			// 
			// radioLaunchApplication
			// 
			this.radioLaunchApplication.Location = new System.Drawing.Point(11, 116);
			this.radioLaunchApplication.Name = "radioLaunchApplication";
			this.radioLaunchApplication.Size = new System.Drawing.Size(146, 20);
			this.radioLaunchApplication.TabIndex = 3;
			this.radioLaunchApplication.TabStop = false;
			this.radioLaunchApplication.Text = "Launch Application";
			this.radioLaunchApplication.Click += new System.EventHandler(this.radioLaunchApplication_Click);
			// 
			// radioKeyAssignment
			// 
			this.radioKeyAssignment.Location = new System.Drawing.Point(11, 61);
			this.radioKeyAssignment.Name = "radioKeyAssignment";
			this.radioKeyAssignment.Size = new System.Drawing.Size(133, 20);
			this.radioKeyAssignment.TabIndex = 2;
			this.radioKeyAssignment.TabStop = false;
			this.radioKeyAssignment.Text = "Custom";
			this.radioKeyAssignment.Click += new System.EventHandler(this.radioKeyAssignment_Click);
			// 
			// txtDefaultSetting
			// 
			this.txtDefaultSetting.Location = new System.Drawing.Point(32, 33);
			this.txtDefaultSetting.MaxLength = 30;
			this.txtDefaultSetting.Name = "txtDefaultSetting";
			this.txtDefaultSetting.ReadOnly = true;
			this.txtDefaultSetting.Size = new System.Drawing.Size(142, 21);
			this.txtDefaultSetting.TabIndex = 18;
			this.txtDefaultSetting.TabStop = false;
			this.txtDefaultSetting.Text = "123456789012345678";
			// 
			// radioDefaultSetting
			// 
			this.radioDefaultSetting.Location = new System.Drawing.Point(11, 13);
			this.radioDefaultSetting.Name = "radioDefaultSetting";
			this.radioDefaultSetting.Size = new System.Drawing.Size(123, 20);
			this.radioDefaultSetting.TabIndex = 1;
			this.radioDefaultSetting.TabStop = false;
			this.radioDefaultSetting.Text = "Default Setting";
			this.radioDefaultSetting.Click += new System.EventHandler(this.radioDefaultSetting_Click);
			// 
			// UpdateButtonForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.panelSetting);
			this.Controls.Add(this.toolBarMain);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Location = new System.Drawing.Point(0, 0);
			this.MinimizeBox = false;
			this.Name = "UpdateButtonForm";
			this.Text = "Button Setting";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.ButtonSettingForm_Load);
			this.panelSetting.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.ImageList imageListToolbar32;
		private System.Windows.Forms.ImageList imageListToolbar16;
		private System.Windows.Forms.ToolBar toolBarMain;
		private System.Windows.Forms.ToolBarButton butOK;
		private System.Windows.Forms.ToolBarButton btnCancel;
		private System.Windows.Forms.Panel panelSetting;
		private System.Windows.Forms.Label user_define_lb;
		public System.Windows.Forms.TextBox txtUserDefine;
		public System.Windows.Forms.ComboBox comboKeyAssignment;
		private System.Windows.Forms.Button btnBrowseApplication;
		public System.Windows.Forms.TextBox txtBroadcastEvent;
		public System.Windows.Forms.TextBox txtLaunchApplication;
		public System.Windows.Forms.RadioButton radioBroadcastEvent;
		public System.Windows.Forms.RadioButton radioLaunchApplication;
		public System.Windows.Forms.RadioButton radioKeyAssignment;
		public System.Windows.Forms.TextBox txtDefaultSetting;
		public System.Windows.Forms.RadioButton radioDefaultSetting;
		public System.Windows.Forms.PictureBox imageDefault;
	}
}
