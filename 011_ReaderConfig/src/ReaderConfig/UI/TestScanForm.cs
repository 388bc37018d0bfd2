/*
 * Displays scanned barcode text in a read-only text box so decoding and settings can be tested,
 * and can save that text to a file. Each read arrives through a callback that the constructor
 * registers on a _BarcodeMessage object and that is removed when the form closes. The callback
 * marshals to the UI thread with Invoke before the text box is touched. Save stays disabled until
 * the first read and is disabled again by Clear All.
 */
using System;
using System.Windows.Forms;
using System.IO;
using TaltaTo.Reader.Barcode;
using TaltaTo.Mobile.Utility;
using ReaderConfig.Setting;

namespace ReaderConfig.UI
{
    /// <summary>
    ///  功能:掃瞄窗,測試解碼及參數是否設定   
    /// </summary>
    public class TestScanForm : Form
    {
        private _BarcodeMessage msg;

        private System.ComponentModel.IContainer components = null;
        private MainMenu mainMenu1;
        private MenuItem mnu_menu;
        private TextBox txt_scan;
        private MenuItem mnu_save;
        private MenuItem menuItem2;
        private MenuItem mnu_clear;
        private MenuItem mnu_exit;
        private SaveFileDialog saveFileDialog;

        private LanguageSetting language = LanguageSetting.GetInstance();

        public delegate void SetStatusDelegate(BarcodeData data);

        public TestScanForm()
        {
            InitializeComponent();
            this.MaximizeBox = false;
            msg = new _BarcodeMessage();
            msg.DataDelegate += new _BarcodeMessage.BarcodeDataCallBack(OnReadBarcode);
        }

        /// <summary>
        /// Invoke blocks until updateText has run on the UI thread, since controls may only be
        /// changed from the thread that created them.
        /// </summary>
        public void OnReadBarcode(BarcodeData data)
        {
            SetStatusDelegate dl = new SetStatusDelegate(updateText);
            this.Invoke(dl, new object[] { data });
        }

        private void updateText(BarcodeData data)
        {
            if (!mnu_save.Enabled)
            {
                mnu_save.Enabled = true;
            }

            // A read is appended with a newline only if the current text plus the new content
            // stays within MaxLength minus one; e.g. with MaxLength 100 and 90 characters shown, a
            // 9-character code is added but a 10-character one brings up the limit message.
            if (txt_scan.Text.Length + data.Content.Length <= txt_scan.MaxLength - 1)
            {
                txt_scan.Text = txt_scan.Text + data.Content + Environment.NewLine;
                txt_scan.SelectionStart = txt_scan.Text.Length;
                txt_scan.ScrollToCaret();
            }
            else
            {
                MessageBox.Show(language.MSG_CharacterMaxLimit);
            }
        }

        private void TestScanForm_Closed(object sender, EventArgs e)
        {
            // Removing a fresh delegate works because delegates compare equal by target and
            // method, so this detaches the handler added in the constructor.
            msg.DataDelegate -= new _BarcodeMessage.BarcodeDataCallBack(OnReadBarcode);
        }

        private void mnu_exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void mnu_save_Click(object sender, EventArgs e)
        {
            saveFileDialog.Filter = "TXT file|*.txt";
            if (saveFileDialog.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(saveFileDialog.FileName))
            {
                string pathName;
                // Any name containing .txt anywhere is kept as is; otherwise the extension is
                // added, so scan becomes scan.txt.
                if (!saveFileDialog.FileName.Contains(".txt"))
                {
                    pathName = saveFileDialog.FileName + ".txt";
                }
                else
                {
                    pathName = saveFileDialog.FileName;
                }
                // CreateText overwrites an existing file of that name.
                using (StreamWriter sw = System.IO.File.CreateText(pathName))
                {
                    sw.WriteLine(txt_scan.Text);
                    sw.Flush();
                    sw.Close();
                }
            }
        }

        private void mnu_clear_Click(object sender, EventArgs e)
        {
            txt_scan.Text = string.Empty;
            mnu_save.Enabled = false;
        }

        private void TestScanForm_Load(object sender, EventArgs e)
        {
            this.Text = language.AppName;
            mnu_menu.Text = language.STR_Menu;
            mnu_save.Text = language.STR_Save;
            mnu_clear.Text = language.STR_ClearAll;
            mnu_exit.Text = language.STR_Exit;

            Platform.PlatformID pid = Platform.GetID();
            if (pid == Platform.PlatformID.PID_CE_5 || pid == Platform.PlatformID.PID_CE_6
                 || pid == Platform.PlatformID.PID_CE_7)
            {
                WindowState = FormWindowState.Maximized;
            }
        }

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
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnu_menu = new System.Windows.Forms.MenuItem();
            this.mnu_save = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.mnu_clear = new System.Windows.Forms.MenuItem();
            this.mnu_exit = new System.Windows.Forms.MenuItem();
            this.txt_scan = new System.Windows.Forms.TextBox();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.mnu_menu);
            // 
            // mnu_menu
            // 
            this.mnu_menu.MenuItems.Add(this.mnu_save);
            this.mnu_menu.MenuItems.Add(this.menuItem2);
            this.mnu_menu.MenuItems.Add(this.mnu_clear);
            this.mnu_menu.MenuItems.Add(this.mnu_exit);
            this.mnu_menu.Text = "Menu";
            // 
            // mnu_save
            // 
            this.mnu_save.Enabled = false;
            this.mnu_save.Text = "Save";
            this.mnu_save.Click += new System.EventHandler(this.mnu_save_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "-";
            // 
            // mnu_clear
            // 
            this.mnu_clear.Text = "Clear All";
            this.mnu_clear.Click += new System.EventHandler(this.mnu_clear_Click);
            // 
            // mnu_exit
            // 
            this.mnu_exit.Text = "Exit";
            this.mnu_exit.Click += new System.EventHandler(this.mnu_exit_Click);
            // 
            // txt_scan
            // 
            this.txt_scan.BackColor = System.Drawing.Color.White;
            this.txt_scan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_scan.Location = new System.Drawing.Point(0, 0);
            this.txt_scan.Multiline = true;
            this.txt_scan.Name = "txt_scan";
            this.txt_scan.ReadOnly = true;
            this.txt_scan.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_scan.Size = new System.Drawing.Size(240, 268);
            this.txt_scan.TabIndex = 1;
            // 
            // TestScanForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.txt_scan);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "TestScanForm";
            this.Load += new System.EventHandler(this.TestScanForm_Load);
            this.Closed += new System.EventHandler(this.TestScanForm_Closed);
            this.ResumeLayout(false);
        }
    }
}
