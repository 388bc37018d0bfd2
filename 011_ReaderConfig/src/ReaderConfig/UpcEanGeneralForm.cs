/*
 * Builds and runs a settings dialog for the add-on, redundancy, coupon and security options shared
 * by the EAN and UPC barcode settings. The constructor loads both setting objects through the
 * shared reader manager, then lays out the controls in code. The coupon box, redundancy spinner
 * and security combo are created only for reader modules that support them. The Load handler
 * copies current values into whichever controls exist, and Apply writes the same values into both
 * objects before saving each. Controls that were never created stay null, so every read and write
 * of them is guarded.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using TaltaTo.Reader.Barcode;
using TaltaTo.Mobile.Utility;
using ReaderConfig.Setting;
using Helper.File.Setting;

namespace ReaderConfig
{
	/// <summary>
	/// Summary description for UpcEanGeneralForm.
	/// </summary>
	public class UpcEanGeneralForm : System.Windows.Forms.Form
	{
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem mnu_apply;
        private System.Windows.Forms.MenuItem mnu_cancel;
        /// <summary>
        /// Localized strings for the title, menu, labels and combo items; the order of the combo
        /// items matters because the selected index is stored as the option value.
        /// </summary>
        LanguageSetting language = LanguageSetting.GetInstance();

        /// <summary>
        /// Static, so every instance of the form shares it; it is passed to both setting objects so
        /// they act on the same reader.
        /// </summary>
        private static ReaderManager mManager = ReaderManager.getInstance();
        /// <summary>
        /// Besides its own settings, this object supplies the add-on, redundancy and security
        /// values shown on Load; the UPC object's values are read there only for the coupon box.
        /// </summary>
        private Ean mEanJanObject;
        private UPC mUPCObject;

        /// <summary>
        /// Created only for modules other than the two named in the first switch of
        /// InitializeUIConrols; when it is null, Apply leaves the coupon settings as they were
        /// read.
        /// </summary>
        private TaltaTo.Mobile.Controls.SimpleCheckBox chk_coupon;

        private Label label1;
        private Label label2;
        private Label label3;
        private Label lbl_classify1;
        private ComboBox cbo_security;
        private ComboBox cbo_addon;
        /// <summary>
        /// Null for one module, in which case Apply does not write redundancy.
        /// </summary>
        NumericUpDown num_redundancy;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnu_apply = new System.Windows.Forms.MenuItem();
            this.mnu_cancel = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();

            this.mainMenu1.MenuItems.Add(this.mnu_apply);
            this.mainMenu1.MenuItems.Add(this.mnu_cancel);

            this.mnu_apply.Text = "Apply";
            this.mnu_apply.Click += new System.EventHandler(this.mnu_apply_Click);
            this.mnu_cancel.Text = "Cancel";
            this.mnu_cancel.Click += new System.EventHandler(this.mnu_cancel_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "UpcEanGeneralForm";
            this.Load += new System.EventHandler(this.UpcEanGeneralForm_Load);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// ReadValue must run before the Load event, because the Load handler shows the values
		/// these calls loaded; the controls are built after InitializeComponent so they join the
		/// form before it is first shown.
		/// </summary>
		public UpcEanGeneralForm()
		{

			InitializeComponent();
            mEanJanObject = new Ean(mManager);
            mEanJanObject.ReadValue();
            mUPCObject = new UPC(mManager);
            mUPCObject.ReadValue();
            InitializeUIConrols();
		}

        /// <summary>
        /// Stacks the controls top to bottom, using addHeight as a running y offset that grows by
        /// _readerLayout.Space after each row. For example, with a Ratio of 1 on CE 5, 6 or 7, the
        /// offset starts at 10 + 29 = 39. For one of the two modules in the first switch it then
        /// drops to 29, and the header lands there.
        /// </summary>
        public void InitializeUIConrols()
        {
            Platform.PlatformID id = Platform.GetID();
            // The returned model ID is discarded.
            Platform.GetModelID();
            ReaderLayout _readerLayout = Global.getInstance().GetLayout;
            int addHeight = 10;
            if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
            {
                this.WindowState = FormWindowState.Maximized;
                // The extra offset is scaled by the layout ratio so the first row stays clear of
                // the top area at higher resolutions.
                addHeight += (29 * _readerLayout.Ratio);
            }

            switch (mManager.getDeviceModule)
            {
                case ReaderModule.IntermecEX25:
                case ReaderModule.TalvaVelSM1:
                    // These modules get no coupon row, so the offset shrinks by 10; on other
                    // platforms the header then starts at y = 0.
                    addHeight -= 10;
                    break;
                default:

                    chk_coupon = new TaltaTo.Mobile.Controls.SimpleCheckBox();
                    chk_coupon.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
                    chk_coupon.Location = new System.Drawing.Point(5, addHeight);
                    chk_coupon.Name = "chk_coupon";
                    chk_coupon.Size = _readerLayout.Label;
                    chk_coupon.TabIndex = 0;
                    chk_coupon.Text = language.STR_CouponCode;
                    this.Controls.Add(chk_coupon);
                    addHeight += _readerLayout.Space;
                    break;
            }
            this.lbl_classify1 = new Label();
            this.lbl_classify1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lbl_classify1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbl_classify1.Location = new Point(2, addHeight);
            this.lbl_classify1.Name = "lbl_classify1";
            // The width of 235 is scaled by Ratio so the header band nearly spans the 240-wide
            // base client area.
            this.lbl_classify1.Size = new Size(235 * _readerLayout.Ratio, _readerLayout.Height);
            this.lbl_classify1.Text = "EAN/UPC";

            this.Controls.Add(lbl_classify1);
            addHeight += _readerLayout.Space;

            this.label1 = new Label();
            this.label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new Point(5, addHeight);
            this.label1.Name = "label1";
            this.label1.Size = _readerLayout.Label;
            this.label1.Text = language.STR_AddonOption;
            this.Controls.Add(label1);
            addHeight += _readerLayout.Space;
            this.cbo_addon = new ComboBox();
            this.cbo_addon.Location = new System.Drawing.Point(5,addHeight);
            this.cbo_addon.Name = "cbo_addon";
            this.cbo_addon.Size = _readerLayout.Label;
            this.cbo_addon.TabIndex = 1;
            this.Controls.Add(cbo_addon);
            // Index order must match AddonOption values 0 to 4, because Apply stores the index and
            // Load sets SelectedIndex straight from AddonOption.
            this.cbo_addon.Items.Add(language.STR_IgnoreAddon);
            this.cbo_addon.Items.Add(language.STR_DecodeWithAddonAll);
            this.cbo_addon.Items.Add(language.STR_Auto);
            this.cbo_addon.Items.Add(language.STR_DecodeWithAddon2);
            this.cbo_addon.Items.Add(language.STR_DecodeWithAddon5);

            if (mManager.getDeviceModule != ReaderModule.IntermecEX25)
            {
                addHeight += _readerLayout.Space;
                this.label2 = new Label();
                this.label2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
                this.label2.Location = new Point(5, addHeight);
                this.label2.Name = "label2";
                this.label2.Size = _readerLayout.Label;
                this.label2.Text = language.STR_AddonRedundancy;
                this.Controls.Add(label2);
                addHeight += _readerLayout.Space;
                num_redundancy = new NumericUpDown();
                this.num_redundancy.Location = new System.Drawing.Point(5, addHeight);
                // The range of 2 to 30 matches the clamp in the Load handler and the checks in the
                // KeyUp handler.
                this.num_redundancy.Maximum = 30;
                this.num_redundancy.Minimum = 2;
                this.num_redundancy.Name = "num_redundancy";
                this.num_redundancy.Size = _readerLayout.Label;
                this.num_redundancy.TabIndex = 2;
                this.num_redundancy.Value = 2;
                num_redundancy.KeyUp += new KeyEventHandler(numericUpDown_KeyUp);
                num_redundancy.KeyPress += new KeyPressEventHandler(numericUpDown_KeyPress);
                this.Controls.Add(num_redundancy);
            }

            // The security row is left out for the listed modules, so cbo_security stays null and
            // Apply skips security.
            switch (mManager.getDeviceModule)
            {
                case (ReaderModule)3:
                case (ReaderModule)5:
                case ReaderModule.IntermecEX25:
                case ReaderModule.TalvaVelSM1:
                case (ReaderModule)10:
                case (ReaderModule)11:
                    break;
                default:
                    addHeight += _readerLayout.Space;
                    this.label3 = new Label();
                    this.label3.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
                    this.label3.Location = new Point(5, addHeight);
                    this.label3.Name = "label3";
                    this.label3.Size = _readerLayout.Label;
                    this.label3.Text = language.STR_SecurityLevel;
                    this.Controls.Add(label3);
                    addHeight += _readerLayout.Space;
                    this.cbo_security = new ComboBox();
                    this.cbo_security.Location = new System.Drawing.Point(5,addHeight);
                    this.cbo_security.Name = "cbo_security";
                    this.cbo_security.Size = _readerLayout.Label;
                    this.cbo_security.TabIndex = 3;
                    this.Controls.Add(cbo_security);
                    // The index of each item is written directly as SecurityLevel, so the items
                    // map to levels 0 to 3.
                    this.cbo_security.Items.Add(language.STR_Level0);
                    this.cbo_security.Items.Add(language.STR_Level1);
                    this.cbo_security.Items.Add(language.STR_Level2);
                    this.cbo_security.Items.Add(language.STR_Level3);
                    break;
           }
        }

        private void mnu_cancel_Click(object sender, EventArgs e)
        {
            // Nothing is written; the values read in the constructor stay only in memory.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Copies every control that exists into both setting objects, so EAN and UPC always
        /// receive the same values, and then saves both.
        /// </summary>
        private void mnu_apply_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            // Each index 0 to 4 maps to the same number. A SelectedIndex of -1, meaning nothing is
            // selected, matches no case, so both AddonOption values keep what was read.
            int index = cbo_addon.SelectedIndex;
            switch (index)
            {
                case 0:
                    mEanJanObject.AddonOption = mUPCObject.AddonOption = 0;
                    break;
                case 1:
                    mEanJanObject.AddonOption = mUPCObject.AddonOption = 1;
                    break;
                case 2:
                    mEanJanObject.AddonOption = mUPCObject.AddonOption = 2;
                    break;
                case 3:
                    mEanJanObject.AddonOption = mUPCObject.AddonOption = 3;
                    break;
                case 4:
                    mEanJanObject.AddonOption = mUPCObject.AddonOption = 4;
                    break;
            }
            if (this.num_redundancy != null)
                mUPCObject.Redundancy = mEanJanObject.Redundancy = Convert.ToInt32(this.num_redundancy.Value);

            if (chk_coupon != null)
            {
                if (chk_coupon.Checked == true)
                {
                    mEanJanObject.CouponExtend = true;
                    mUPCObject.CouponExtend = true;
                }
                else
                {
                    mEanJanObject.CouponExtend = false;
                    mUPCObject.CouponExtend = false;
                }
            }

            if (this.cbo_security != null)
                mUPCObject.SecurityLevel = mEanJanObject.SecurityLevel = this.cbo_security.SelectedIndex;

            mUPCObject.WriteValue();
            mEanJanObject.WriteValue();
            
            Cursor.Current = Cursors.Default;
            // OK tells the caller that the settings were written.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void UpcEanGeneralForm_Load(object sender, EventArgs e)
        {
            // Replaces the English menu texts set in InitializeComponent with localized ones.
            this.Text = language.AppName;
            mnu_apply.Text = language.STR_Apply;
            mnu_cancel.Text = language.STR_Cancel;

            if (chk_coupon != null)
            {
                // The box is checked if either object has coupon extension on. Apply then sets
                // both to the box's state, so differing values become the same once Apply is used.
                if (mEanJanObject.CouponExtend == true || mUPCObject.CouponExtend == true)                
                    chk_coupon.Checked = true;
                else                
                    chk_coupon.Checked = false;
                
            }
            if (cbo_addon != null)
                this.cbo_addon.SelectedIndex = mEanJanObject.AddonOption;

            if (num_redundancy != null)
            {
                // Setting Value outside Minimum to Maximum would throw, so the stored value is
                // clamped first. For example, a stored 0 shows as 2 and a stored 45 shows as 30.
                if (mEanJanObject.Redundancy < 2)
                    num_redundancy.Value = 2;
                else if (mEanJanObject.Redundancy > 30)
                    num_redundancy.Value = 30;
                else
                    num_redundancy.Value = (decimal)mEanJanObject.Redundancy;
            }

            if (cbo_security != null)
                cbo_security.SelectedIndex = mEanJanObject.SecurityLevel;

        }

        /// <summary>
        /// After each key release, pulls a typed value back into the spinner's range, for example
        /// 99 becomes 30 and 1 becomes 2.
        /// </summary>
        private void numericUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            NumericUpDown num = (NumericUpDown)sender;
            if (num.Value > num.Maximum)
                num.Value = num.Maximum;

            if (num.Value < num.Minimum)
                num.Value = num.Minimum;
        }

        private void numericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and backspace (character 8) get through. Every other key is marked
            // handled and dropped, so signs and decimal points cannot be typed.
            switch (e.KeyChar)
            {
                case (char)8:
                case '0':
                case '1':
                case '2':
                case '3':
                case '4':
                case '5':
                case '6':
                case '7':
                case '8':
                case '9':
                    e.Handled = false;
                    break;
                default:
                    e.Handled = true;
                    break;
            }
        }

    }
}
