namespace ReaderConfig
{
    partial class AboutForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lbl_app;
        private System.Windows.Forms.Label lbl_dll;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbl_app_ver;
        private System.Windows.Forms.Label lbl_dll_ver;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl_id_ver;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbl_type;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.lbl_app = new System.Windows.Forms.Label();
            this.lbl_dll = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbl_app_ver = new System.Windows.Forms.Label();
            this.lbl_dll_ver = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lbl_id_ver = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbl_type = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbl_app
            // 
            this.lbl_app.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbl_app.Location = new System.Drawing.Point(10, 75);
            this.lbl_app.Name = "lbl_app";
            this.lbl_app.Size = new System.Drawing.Size(95, 20);
            // 
            // lbl_dll
            // 
            this.lbl_dll.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbl_dll.Location = new System.Drawing.Point(10, 125);
            this.lbl_dll.Name = "lbl_dll";
            this.lbl_dll.Size = new System.Drawing.Size(95, 20);
            this.lbl_dll.Text = "Reader DLL";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(10, 175);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(220, 20);
            this.label3.Text = "Copyright © Vendor Co., Ltd.";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(10, 200);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(220, 20);
            this.label4.Text = "http://www.vendor.example";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(240, 60);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // lbl_app_ver
            // 
            this.lbl_app_ver.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbl_app_ver.Location = new System.Drawing.Point(100, 75);
            this.lbl_app_ver.Name = "lbl_app_ver";
            this.lbl_app_ver.Size = new System.Drawing.Size(100, 20);
            // 
            // lbl_dll_ver
            // 
            this.lbl_dll_ver.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbl_dll_ver.Location = new System.Drawing.Point(100, 125);
            this.lbl_dll_ver.Name = "lbl_dll_ver";
            this.lbl_dll_ver.Size = new System.Drawing.Size(100, 20);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(10, 100);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.Text = "Reader ID";
            // 
            // lbl_id_ver
            // 
            this.lbl_id_ver.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbl_id_ver.Location = new System.Drawing.Point(100, 100);
            this.lbl_id_ver.Name = "lbl_id_ver";
            this.lbl_id_ver.Size = new System.Drawing.Size(100, 20);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(10, 150);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 20);
            this.label2.Text = "Reader Type";
            // 
            // lbl_type
            // 
            this.lbl_type.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbl_type.Location = new System.Drawing.Point(100, 150);
            this.lbl_type.Name = "lbl_type";
            this.lbl_type.Size = new System.Drawing.Size(100, 20);
            // 
            // AboutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.lbl_type);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lbl_id_ver);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbl_dll_ver);
            this.Controls.Add(this.lbl_app_ver);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lbl_dll);
            this.Controls.Add(this.lbl_app);
            this.Controls.Add(this.pictureBox1);
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
        }
    }
}
