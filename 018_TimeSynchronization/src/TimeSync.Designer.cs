namespace TimeSynchronization
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    partial class TimeSync
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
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
        /// </summary>
        private void InitializeComponent()
        {
			this.tabControl = new System.Windows.Forms.TabControl();
			this.SNTPPage = new System.Windows.Forms.TabPage();
			this.SNTPPeriodCheckBox = new System.Windows.Forms.CheckBox();
			this.deleteServerButton = new System.Windows.Forms.Button();
			this.serverLabel = new System.Windows.Forms.Label();
			this.newServerButton = new System.Windows.Forms.Button();
			this.SNTPComboBox = new System.Windows.Forms.ComboBox();
			this.SNTPSyncButton = new System.Windows.Forms.Button();
			this.SNTPLabel = new System.Windows.Forms.Label();
			this.SNTPPeriodComboBox = new System.Windows.Forms.ComboBox();
			this.GPSPage = new System.Windows.Forms.TabPage();
			this.GPSPeriodCheckBox = new System.Windows.Forms.CheckBox();
			this.GPSstateLabel = new System.Windows.Forms.Label();
			this.GPSSyncButton = new System.Windows.Forms.Button();
			this.GPSLabel = new System.Windows.Forms.Label();
			this.GPSPeriodComboBox = new System.Windows.Forms.ComboBox();
			this.timer1 = new System.Windows.Forms.Timer();
			this.tabControl.SuspendLayout();
			this.SNTPPage.SuspendLayout();
			this.GPSPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.SNTPPage);
			this.tabControl.Controls.Add(this.GPSPage);
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(238, 268);
			this.tabControl.TabIndex = 17;
			// 
			// SNTPPage
			// 
			this.SNTPPage.Controls.Add(this.SNTPPeriodCheckBox);
			this.SNTPPage.Controls.Add(this.deleteServerButton);
			this.SNTPPage.Controls.Add(this.serverLabel);
			this.SNTPPage.Controls.Add(this.newServerButton);
			this.SNTPPage.Controls.Add(this.SNTPComboBox);
			this.SNTPPage.Controls.Add(this.SNTPSyncButton);
			this.SNTPPage.Controls.Add(this.SNTPLabel);
			this.SNTPPage.Controls.Add(this.SNTPPeriodComboBox);
			this.SNTPPage.Location = new System.Drawing.Point(4, 25);
			this.SNTPPage.Name = "SNTPPage";
			this.SNTPPage.Size = new System.Drawing.Size(230, 239);
			this.SNTPPage.Text = "SNTP";
			// 
			// SNTPPeriodCheckBox
			// 
			this.SNTPPeriodCheckBox.Location = new System.Drawing.Point(10, 13);
			this.SNTPPeriodCheckBox.Name = "SNTPPeriodCheckBox";
			this.SNTPPeriodCheckBox.Size = new System.Drawing.Size(69, 23);
			this.SNTPPeriodCheckBox.TabIndex = 25;
			this.SNTPPeriodCheckBox.Text = "Period";
			this.SNTPPeriodCheckBox.CheckStateChanged += new System.EventHandler(this.SNTPPeriod_CheckBox_CheckStateChanged);
			// 
			// deleteServerButton
			// 
			this.deleteServerButton.Location = new System.Drawing.Point(127, 100);
			this.deleteServerButton.Name = "deleteServerButton";
			this.deleteServerButton.Size = new System.Drawing.Size(64, 26);
			this.deleteServerButton.TabIndex = 22;
			this.deleteServerButton.Text = "Delete";
			this.deleteServerButton.Click += new System.EventHandler(this.deleteServer_Button_Click);
			// 
			// serverLabel
			// 
			this.serverLabel.Location = new System.Drawing.Point(9, 51);
			this.serverLabel.Name = "serverLabel";
			this.serverLabel.Size = new System.Drawing.Size(98, 17);
			this.serverLabel.Text = "Server:";
			// 
			// newServerButton
			// 
			this.newServerButton.Location = new System.Drawing.Point(39, 100);
			this.newServerButton.Name = "newServerButton";
			this.newServerButton.Size = new System.Drawing.Size(64, 26);
			this.newServerButton.TabIndex = 19;
			this.newServerButton.Text = "New";
			this.newServerButton.Click += new System.EventHandler(this.newServer_Button_Click);
			// 
			// SNTPComboBox
			// 
			this.SNTPComboBox.Location = new System.Drawing.Point(9, 71);
			this.SNTPComboBox.Name = "SNTPComboBox";
			this.SNTPComboBox.Size = new System.Drawing.Size(217, 23);
			this.SNTPComboBox.TabIndex = 18;
			this.SNTPComboBox.SelectedIndexChanged += new System.EventHandler(this.SNTP_ComboBox_SelectedIndexChanged);
			// 
			// SNTPSyncButton
			// 
			this.SNTPSyncButton.Location = new System.Drawing.Point(54, 197);
			this.SNTPSyncButton.Name = "SNTPSyncButton";
			this.SNTPSyncButton.Size = new System.Drawing.Size(123, 30);
			this.SNTPSyncButton.TabIndex = 13;
			this.SNTPSyncButton.Text = "Sync Time";
			this.SNTPSyncButton.Click += new System.EventHandler(this.SNTPSync_Button_Click);
			// 
			// SNTPLabel
			// 
			this.SNTPLabel.Location = new System.Drawing.Point(-1, 155);
			this.SNTPLabel.Name = "SNTPLabel";
			this.SNTPLabel.Size = new System.Drawing.Size(232, 39);
			this.SNTPLabel.Text = "label";
			this.SNTPLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// SNTPPeriodComboBox
			// 
			this.SNTPPeriodComboBox.Items.Add("1 Day");
			this.SNTPPeriodComboBox.Items.Add("3 Days");
			this.SNTPPeriodComboBox.Items.Add("7 Days");
			this.SNTPPeriodComboBox.Location = new System.Drawing.Point(109, 13);
			this.SNTPPeriodComboBox.Name = "SNTPPeriodComboBox";
			this.SNTPPeriodComboBox.Size = new System.Drawing.Size(117, 23);
			this.SNTPPeriodComboBox.TabIndex = 16;
			// 
			// GPSPage
			// 
			this.GPSPage.Controls.Add(this.GPSPeriodCheckBox);
			this.GPSPage.Controls.Add(this.GPSstateLabel);
			this.GPSPage.Controls.Add(this.GPSSyncButton);
			this.GPSPage.Controls.Add(this.GPSLabel);
			this.GPSPage.Controls.Add(this.GPSPeriodComboBox);
			this.GPSPage.Location = new System.Drawing.Point(4, 25);
			this.GPSPage.Name = "GPSPage";
			this.GPSPage.Size = new System.Drawing.Size(230, 239);
			this.GPSPage.Text = "GPS";
			// 
			// GPSPeriodCheckBox
			// 
			this.GPSPeriodCheckBox.Location = new System.Drawing.Point(10, 13);
			this.GPSPeriodCheckBox.Name = "GPSPeriodCheckBox";
			this.GPSPeriodCheckBox.Size = new System.Drawing.Size(69, 23);
			this.GPSPeriodCheckBox.TabIndex = 23;
			this.GPSPeriodCheckBox.Text = "Period";
			this.GPSPeriodCheckBox.CheckStateChanged += new System.EventHandler(this.GPSPeriod_CheckBox_CheckStateChanged);
			// 
			// GPSstateLabel
			// 
			this.GPSstateLabel.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
			this.GPSstateLabel.Location = new System.Drawing.Point(4, 82);
			this.GPSstateLabel.Name = "GPSstateLabel";
			this.GPSstateLabel.Size = new System.Drawing.Size(222, 57);
			this.GPSstateLabel.Text = "state";
			this.GPSstateLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// GPSSyncButton
			// 
			this.GPSSyncButton.Location = new System.Drawing.Point(54, 197);
			this.GPSSyncButton.Name = "GPSSyncButton";
			this.GPSSyncButton.Size = new System.Drawing.Size(123, 30);
			this.GPSSyncButton.TabIndex = 13;
			this.GPSSyncButton.Text = "Sync Time";
			this.GPSSyncButton.Click += new System.EventHandler(this.GPSSync_Button_Click);
			// 
			// GPSLabel
			// 
			this.GPSLabel.Location = new System.Drawing.Point(-1, 155);
			this.GPSLabel.Name = "GPSLabel";
			this.GPSLabel.Size = new System.Drawing.Size(232, 39);
			this.GPSLabel.Text = "label";
			this.GPSLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// GPSPeriodComboBox
			// 
			this.GPSPeriodComboBox.Items.Add("1 Day");
			this.GPSPeriodComboBox.Items.Add("3 Days");
			this.GPSPeriodComboBox.Items.Add("7 Days");
			this.GPSPeriodComboBox.Location = new System.Drawing.Point(94, 13);
			this.GPSPeriodComboBox.Name = "GPSPeriodComboBox";
			this.GPSPeriodComboBox.Size = new System.Drawing.Size(132, 23);
			this.GPSPeriodComboBox.TabIndex = 16;
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// TimeSync
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(238, 268);
			this.Controls.Add(this.tabControl);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TimeSync";
			this.Text = "TimeSynchronization";
			this.Load += new System.EventHandler(this.mainForm_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.mainForm_Closing);
			this.tabControl.ResumeLayout(false);
			this.SNTPPage.ResumeLayout(false);
			this.GPSPage.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

        private Timer timer1;
		private TabControl tabControl;
		private TabPage SNTPPage;
		private TabPage GPSPage;
		private Button SNTPSyncButton;
		private Label SNTPLabel;
		private ComboBox SNTPPeriodComboBox;
		private Button GPSSyncButton;
		private Label GPSLabel;
		private ComboBox GPSPeriodComboBox;
		private ComboBox SNTPComboBox;
		private Button newServerButton;
		private Label serverLabel;
		private Button deleteServerButton;
		private Label GPSstateLabel;
		private CheckBox GPSPeriodCheckBox;
		private CheckBox SNTPPeriodCheckBox;
    }
}
