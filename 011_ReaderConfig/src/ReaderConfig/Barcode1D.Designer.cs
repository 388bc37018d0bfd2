namespace ReaderConfig
{
    partial class Barcode1D
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.dataGridCtrl = new DataGridX.DataGridUserControl();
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
            // Barcode1D
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.dataGridCtrl);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "Barcode1D";
            this.Load += new System.EventHandler(this.Barcode1D_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.MainMenu mainMenu1;
        private DataGridX.DataGridUserControl dataGridCtrl;
    }
}
