/*
 * Shows a form for turning check-digit transmission on or off for US and UK postal codes on the
 * barcode reader. The constructor lays out the controls in code. The Load handler reads the
 * current settings into a PostalCode object and fills the check boxes. Apply writes the box states
 * back through that object and closes with OK. The UK box exists only on some reader modules, so
 * every access to it checks for null first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TaltaTo.Reader.Barcode;
using TaltaTo.Mobile.Utility;
using ReaderConfig.Setting;
using TaltaTo.Mobile.Controls;

namespace ReaderConfig
{
    /// <summary>
    /// 功能:郵遞區號
    /// </summary>
    public class PostalGeneralForm : Form
    {
        /// <summary>
        /// Shared by every instance of the form; PostalCode reads and writes its settings through
        /// this manager.
        /// </summary>
        private static ReaderManager mManager = ReaderManager.getInstance();

        /// <summary>
        /// Created in the Load handler, so Apply depends on Load having run first.
        /// </summary>
        private PostalCode mPostalCodeObject;

        private Label label1;
        private SimpleCheckBox chk_us;
        private SimpleCheckBox chk_uk;

        private System.ComponentModel.IContainer components = null;
        private MainMenu mainMenu1;
        private MenuItem mnu_apply;
        private MenuItem mnu_cancel;

        private LanguageSetting language = LanguageSetting.GetInstance();

        public PostalGeneralForm()
        {
            InitializeComponent();
            InitializeUIConrols();
        }

        public void InitializeUIConrols()
        {
            Platform.PlatformID pid = Platform.GetID();
            Platform.GetModelID();

            ReaderLayout layout = Global.getInstance().GetLayout;

            int sY = 0;

            // On CE 5, 6 and 7 the form is maximized and the controls start lower by 29 scaled by
            // layout.Ratio, e.g. 58 when Ratio is 2.
            if (pid == Platform.PlatformID.PID_CE_5 || pid == Platform.PlatformID.PID_CE_6
                 || pid == Platform.PlatformID.PID_CE_7)
            {
                WindowState = FormWindowState.Maximized;
                sY += (29 * layout.Ratio);
            }

            //功能:啟/關代馬驗查碼
            label1 = new Label();
            label1.BackColor = SystemColors.ControlDark;
            label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            label1.Location = new System.Drawing.Point(2, sY);
            label1.Name = "label1";
            label1.Size = layout.Title;
            label1.Text = language.STR_TransmitCheckDigit;
            this.Controls.Add(label1);

            // Each control is placed layout.Space below the previous one, so rows stack downward
            // from sY.
            sY += layout.Space;
            chk_us = new SimpleCheckBox();
            chk_us.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            chk_us.Location = new System.Drawing.Point(5, sY);
            chk_us.Name = "chk_us";
            chk_us.Size = layout.Label;
            chk_us.TabIndex = 0;
            chk_us.Text = language.STR_USPostalCheckDigit;
            this.Controls.Add(chk_us);

            // chk_uk stays null on the one module excluded below, which is why Apply and Load test
            // it before use.
            ReaderModule Module = mManager.getDeviceModule;
            //只有1850不支援UKI7 Code啟/關設定
            if (Module != ReaderModule.IntermecEX25)
            {
                sY += layout.Space;
                chk_uk = new SimpleCheckBox();
                chk_uk.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
                chk_uk.Location = new System.Drawing.Point(5, sY);
                chk_uk.Name = "chk_uk";
                chk_uk.Size = layout.Label;
                chk_uk.TabIndex = 1;
                chk_uk.Text = language.STR_UKPostalCheckDigit;
                this.Controls.Add(chk_uk);
            }
        }

        /// <summary>
        /// Cancel closes without calling WriteValue, so nothing is written back.
        /// </summary>
        private void mnu_cancel_Click(object sender, EventArgs e)
        {
            //不改變設定值並離開
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void mnu_apply_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (chk_us != null)
            {
                // Both flags are set on the object before the single WriteValue call that follows.
                mPostalCodeObject.setTransmitCheckDigit(PostalCode.PostalType.US_Postnet
                    , chk_us.Checked);
            }

            if (chk_uk != null)
            {
                mPostalCodeObject.setTransmitCheckDigit(PostalCode.PostalType.UK_Postal
                    , chk_uk.Checked);
            }
            mPostalCodeObject.WriteValue();
            Cursor.Current = Cursors.Default;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void PostalGeneralForm_Load(object sender, EventArgs e)
        {
            mPostalCodeObject = new PostalCode(mManager);
            // ReadValue runs before the getters so the boxes reflect what it loaded.
            mPostalCodeObject.ReadValue();
            if (chk_us != null)
            {
                chk_us.Checked = mPostalCodeObject.getTransmitCheckDigit(PostalCode.PostalType.US_Postnet);
            }

            if (chk_uk != null)
            {
                chk_uk.Checked = mPostalCodeObject.getTransmitCheckDigit(PostalCode.PostalType.UK_Postal);
            }

            // Title and menu texts are replaced with localized strings here, overriding the
            // English text set in InitializeComponent.
            this.Text = language.AppName;
            mnu_apply.Text = language.STR_Apply;
            mnu_cancel.Text = language.STR_Cancel;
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
            this.mnu_apply = new System.Windows.Forms.MenuItem();
            this.mnu_cancel = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.mnu_apply);
            this.mainMenu1.MenuItems.Add(this.mnu_cancel);
            // 
            // mnu_apply
            // 
            this.mnu_apply.Text = "Apply";
            this.mnu_apply.Click += new System.EventHandler(this.mnu_apply_Click);
            // 
            // mnu_cancel
            // 
            this.mnu_cancel.Text = "Cancel";
            this.mnu_cancel.Click += new System.EventHandler(this.mnu_cancel_Click);
            // 
            // PostalGeneralForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "PostalGeneralForm";
            this.Load += new System.EventHandler(this.PostalGeneralForm_Load);
            this.ResumeLayout(false);
        }
    }
}
