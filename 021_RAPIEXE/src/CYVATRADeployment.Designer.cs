namespace RAPI_EXE
{
    partial class CYVATRADeployment
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label errorFound_lb;
        private System.Windows.Forms.Label error_item_lb;
        private System.Windows.Forms.Label warning_lb;
        private System.Windows.Forms.Button cancel_btn;
        private System.Windows.Forms.ProgressBar countdown_pr;
        private System.Windows.Forms.Label count_lb;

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
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.errorFound_lb = new System.Windows.Forms.Label();
            this.error_item_lb = new System.Windows.Forms.Label();
            this.warning_lb = new System.Windows.Forms.Label();
            this.cancel_btn = new System.Windows.Forms.Button();
            this.countdown_pr = new System.Windows.Forms.ProgressBar();
            this.count_lb = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(26, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(195, 20);
            this.label1.Text = "The system is updating...";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(22, 215);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(195, 20);
            this.label2.Text = "label2";
            this.label2.Visible = false;
            // 
            // errorFound_lb
            // 
            this.errorFound_lb.Location = new System.Drawing.Point(26, 52);
            this.errorFound_lb.Name = "errorFound_lb";
            this.errorFound_lb.Size = new System.Drawing.Size(100, 20);
            this.errorFound_lb.Text = "Errors Found:";
            this.errorFound_lb.Visible = false;
            // 
            // error_item_lb
            // 
            this.error_item_lb.Location = new System.Drawing.Point(35, 72);
            this.error_item_lb.Name = "error_item_lb";
            this.error_item_lb.Size = new System.Drawing.Size(167, 104);
            this.error_item_lb.Visible = false;
            // 
            // warning_lb
            // 
            this.warning_lb.Location = new System.Drawing.Point(26, 172);
            this.warning_lb.Name = "warning_lb";
            this.warning_lb.Size = new System.Drawing.Size(176, 43);
            this.warning_lb.Text = "Please connect the device to \r\ncheck the settings and the log";
            this.warning_lb.Visible = false;
            // 
            // cancel_btn
            // 
            this.cancel_btn.Location = new System.Drawing.Point(53, 218);
            this.cancel_btn.Name = "cancel_btn";
            this.cancel_btn.Size = new System.Drawing.Size(124, 31);
            this.cancel_btn.TabIndex = 5;
            this.cancel_btn.Text = "Cancel Reboot";
            this.cancel_btn.Visible = false;
            this.cancel_btn.Click += new System.EventHandler(this.cancel_btn_Click);
            // 
            // countdown_pr
            // 
            this.countdown_pr.Location = new System.Drawing.Point(22, 239);
            this.countdown_pr.Name = "countdown_pr";
            this.countdown_pr.Size = new System.Drawing.Size(195, 20);
            this.countdown_pr.Visible = false;
            // 
            // count_lb
            // 
            this.count_lb.Location = new System.Drawing.Point(53, 264);
            this.count_lb.Name = "count_lb";
            this.count_lb.Size = new System.Drawing.Size(124, 20);
            this.count_lb.Text = "label3";
            this.count_lb.Visible = false;
            // 
            // CYVATRADeployment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.count_lb);
            this.Controls.Add(this.countdown_pr);
            this.Controls.Add(this.cancel_btn);
            this.Controls.Add(this.warning_lb);
            this.Controls.Add(this.error_item_lb);
            this.Controls.Add(this.errorFound_lb);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "CYVATRADeployment";
            this.Text = "CYVATRA Deployment";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.CYVATRADeployment_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.CYVATRADeployment_Closing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CYVATRADeployment_KeyDown);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
