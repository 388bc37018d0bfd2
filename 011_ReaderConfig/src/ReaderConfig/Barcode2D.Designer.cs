namespace ReaderConfig
{
    partial class Barcode2D
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DataGridX.DataGridUserControl dataGridCtrl;
        private System.Windows.Forms.MainMenu mainMenu1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.dataGridCtrl = new DataGridX.DataGridUserControl();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.SuspendLayout();
            // 
            // dataGridCtrl
            // 
            this.dataGridCtrl.AutoScroll = true;
            this.dataGridCtrl.Location = new System.Drawing.Point(0, 0);
            this.dataGridCtrl.Name = "dataGridCtrl";
            this.dataGridCtrl.Size = new System.Drawing.Size(240, 268);
            this.dataGridCtrl.TabIndex = 0;
            this.dataGridCtrl.DataGridClick += new System.EventHandler(this.dataGridCtrl_DataGridClick);
            this.dataGridCtrl.DataGridDoubleClick += new System.EventHandler(this.dataGridCtrl_DataGridDoubleClick);
            // 
            // Barcode2D
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.dataGridCtrl);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "Barcode2D";
            this.Load += new System.EventHandler(this.Barcode2D_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
