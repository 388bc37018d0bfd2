/*
 * Edits the Code 128 setting. The constructor reads the current enable state from the reader
 * through a Code128 object and the stored prefix and suffix through an Affix object, and the
 * result of Affix.Read decides whether the prefix and suffix controls are created at all. The
 * controls are built in code, then the Load handler copies the values into them. Prefix and suffix
 * are edited as byte arrays in a modal SymbolForm and held until Apply writes the enable state to
 * the reader and, when the affix controls exist, the prefix and suffix through Affix.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using TaltaTo.Mobile.Controls;
using TaltaTo.Mobile.Utility;
using TaltaTo.Reader.Barcode;

using Helper.File.Setting;

namespace ReaderConfig
{
    public partial class Code128Form : Form
    {
        /// <summary>
        /// Shared reader manager, passed to the Code128 object so that it can read and write the
        /// reader's setting.
        /// </summary>
        private static ReaderManager mManager = ReaderManager.getInstance();

        #region Initialization

        private ReaderConfig.Setting.LanguageSetting language = ReaderConfig.Setting.LanguageSetting.GetInstance();

        /// <summary>
        /// Holds the enable state read from the reader in the constructor, which Apply changes and
        /// then writes back with WriteValue.
        /// </summary>
        private Code128 mCode128Object;
        /// <summary>
        /// Converts stored affix bytes into readable text for the text boxes.
        /// </summary>
        private SymbolTable table = SymbolTable.getInstance();

        public Code128Form()
        {
            InitializeComponent();
            mCode128Object = new Code128(mManager);
            // ReadValue must run before the form loads, because Code128Form_Load reads
            // Code128Enable to set the check box.
            mCode128Object.ReadValue();

            localized = new Affix(SymbologyType.SYM_Code128);
            // display must be known before InitializeUIConrols runs, because the prefix and suffix
            // controls are created only when it is true; when it is false those fields stay null
            // and each later use is guarded by display.
            display = localized.Read();

            InitializeUIConrols();
        }

        public void InitializeUIConrols()
        {
            TaltaTo.Mobile.Utility.Platform.PlatformID platformType = TaltaTo.Mobile.Utility.Platform.GetID();
            TaltaTo.Mobile.Utility.DeviceModel platformModelType = TaltaTo.Mobile.Utility.Platform.GetModelID();
            ReaderLayout layout = Global.getInstance().GetLayout;
            // topY is the running vertical position, and each row adds layout.Space to it before
            // placing its control.
            int topY = 10;

            if (platformType == TaltaTo.Mobile.Utility.Platform.PlatformID.PID_CE_5 || platformType == TaltaTo.Mobile.Utility.Platform.PlatformID.PID_CE_6 ||
                platformType == TaltaTo.Mobile.Utility.Platform.PlatformID.PID_CE_7)
            {
                this.WindowState = FormWindowState.Maximized;
                // On CE 5, 6 and 7 the content starts 20 pixels per layout ratio lower, so at
                // ratio 2 the first row sits at 50 instead of 10.
                topY += 20 * layout.Ratio;
            }

            this.chk_enable = new TaltaTo.Mobile.Controls.SimpleCheckBox();
            this.chk_enable.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.chk_enable.Location = new System.Drawing.Point(5, topY);
            this.chk_enable.Name = "chk_enable";
            this.chk_enable.Size = layout.Label;
            this.chk_enable.TabIndex = 0;
            this.chk_enable.Text = language.STR_Code128;
            // Toggling the check box enables or disables the prefix and suffix buttons through
            // Control_CheckState.
            this.chk_enable.CheckStateChanged += new EventHandler(chk_enable_CheckStateChanged);
            this.Controls.Add(this.chk_enable);

            ReaderModule module = mManager.getDeviceModule;
            if (display)
            {
                #region prefix

                topY += layout.Space;
                this.label5 = new System.Windows.Forms.Label();
                this.label5.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
                this.label5.Location = new System.Drawing.Point(5, topY);
                this.label5.Name = "label5";
                this.label5.Size = layout.Label;
                this.label5.Text = language.STR_Prefix;

                this.Controls.Add(this.label5);

                topY += layout.Space;
                this.txt_prefix = new System.Windows.Forms.TextBox();
                this.txt_prefix.BackColor = System.Drawing.Color.White;
                // The text box is never editable by the user, and its text is set only from the
                // stored prefix or from the SymbolForm result.
                this.txt_prefix.Enabled = false;
                this.txt_prefix.Location = new System.Drawing.Point(5, topY);
                this.txt_prefix.MaxLength = 64;
                this.txt_prefix.Name = "txt_prefix";
                this.txt_prefix.Size = layout.Label2;
                this.txt_prefix.TabIndex = 7;

                this.Controls.Add(this.txt_prefix);

                this.btn_prefix = new ImageButton();
                this.btn_prefix.BackColor = System.Drawing.Color.White;
                // The button sits to the right of the text box, 10 pixels past its width.
                this.btn_prefix.Location = new System.Drawing.Point(this.txt_prefix.Width + 10, topY);
                this.btn_prefix.Name = "btn_prefix";
                this.btn_prefix.Size = layout.Button2;
                this.btn_prefix.TabIndex = 8;
                this.btn_prefix.Click += new EventHandler(btn_prefix_Click);

                this.Controls.Add(this.btn_prefix);

                #endregion

                #region suffix

                topY += layout.Space;
                this.label6 = new System.Windows.Forms.Label();
                this.label6.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
                this.label6.Location = new System.Drawing.Point(5, topY);
                this.label6.Name = "label6";
                this.label6.Size = layout.Label;
                this.label6.Text = language.STR_Suffix;

                this.Controls.Add(this.label6);

                topY += layout.Space;
                this.txt_suffix = new System.Windows.Forms.TextBox();
                this.txt_suffix.BackColor = System.Drawing.Color.White;
                this.txt_suffix.Enabled = false;
                this.txt_suffix.Location = new System.Drawing.Point(5, topY);
                this.txt_suffix.MaxLength = 64;
                this.txt_suffix.Name = "txt_suffix";
                this.txt_suffix.Size = layout.Label2;
                this.txt_suffix.TabIndex = 9;

                this.Controls.Add(this.txt_suffix);

                this.btn_suffix = new ImageButton();
                this.btn_suffix.BackColor = System.Drawing.Color.White;
                this.btn_suffix.Location = new System.Drawing.Point(this.txt_prefix.Width + 10, topY);
                this.btn_suffix.Name = "btn_suffix";
                this.btn_suffix.Size = layout.Button2;
                this.btn_suffix.TabIndex = 10;
                this.btn_suffix.Click += new EventHandler(btn_suffix_Click);

                this.Controls.Add(this.btn_suffix);

                // At layout ratio 1 both buttons use Half16Bit display, and at any other ratio
                // they use Bilinear16Bit.
                if (layout.Ratio == 1)
                    this.btn_prefix.SetDisplayType = this.btn_suffix.SetDisplayType = ImageButton.DisplayType.Half16Bit;
                else
                    this.btn_prefix.SetDisplayType = this.btn_suffix.SetDisplayType = ImageButton.DisplayType.Bilinear16Bit;
            }

            #endregion         
        }

        #endregion

        #region Method

        private void chk_enable_CheckStateChanged(object sender, EventArgs e)
        {
            CheckBox box = (CheckBox)sender;
            Control_CheckState(box.Checked);
        }

        /// <summary>
        /// Only the buttons are toggled, and the text boxes stay disabled either way. Nothing
        /// happens when display is false, because the buttons were never created.
        /// </summary>
        private void Control_CheckState(bool enable)
        {
            if (display)
            {
                this.btn_prefix.Enabled = this.btn_suffix.Enabled = enable;
                // Redraw the transparent buttons so that they show their new state.
                this.btn_prefix.Invalidate();
                this.btn_suffix.Invalidate();
            }
        }
        #endregion

        #region Dialog
        /// <summary>
        /// Opens SymbolForm seeded with the current prefix bytes and capped at 16. Only a Yes
        /// result replaces both the shown text and strPrefix, and any other result leaves the held
        /// prefix unchanged.
        /// </summary>
        private void btn_prefix_Click(object sender, EventArgs e)
        {
            SymbolForm form = new SymbolForm();
            form.Owner = this;
            form.LimitLength = 16;
            form.EditArray = strPrefix;
            DialogResult result = form.ShowDialog();

            if (result == DialogResult.Yes)
            {
                this.txt_prefix.Text = form.EditText;
                strPrefix = form.EditArray;
            }
        }

        /// <summary>
        /// Same flow as btn_prefix_Click, applied to the suffix.
        /// </summary>
        private void btn_suffix_Click(object sender, EventArgs e)
        {
            SymbolForm form = new SymbolForm();
            form.Owner = this;
            form.LimitLength = 16;
            form.EditArray = strSuffix;
            DialogResult result = form.ShowDialog();

            if (result == DialogResult.Yes)
            {
                this.txt_suffix.Text = form.EditText;
                strSuffix = form.EditArray;
            }
        }

        #endregion

        /// <summary>
        /// Held prefix and suffix bytes, null when there are none. They are set at load and by the
        /// dialogs, and are passed to Affix only in mnu_apply_Click.
        /// </summary>
        private byte[] strPrefix;
        private byte[] strSuffix;

        #region Affix
        private Affix localized;
        private bool display;
        #endregion

        private void Code128Form_Load(object sender, EventArgs e)
        {
            this.Text = language.AppName;
            mnu_apply.Text = language.STR_Apply;
            mnu_cancel.Text = language.STR_Cancel;

            // Set the State of CheckBox
            switch (mCode128Object.Code128Enable)
            {
                // An Enable_State other than these two cases leaves the check box untouched.
                case Enable_State.FLASE:
                    this.chk_enable.Checked = false;
                    break;
                case Enable_State.TRUE:
                    this.chk_enable.Checked = true;
                    break;
            }

            if (display)
            {
                // Prefix
                if (localized.Prefix != null)
                {
                    // A null stored prefix gives an empty text box and null held bytes, so Apply
                    // writes null back for it.
                    txt_prefix.Text = table.ConvertToDisplayString(localized.Prefix);
                    strPrefix = localized.Prefix;
                }
                else
                {
                    txt_prefix.Text = "";
                    strPrefix = null;
                }

                // Suffix.
                if (localized.Suffix != null)
                {
                    txt_suffix.Text = table.ConvertToDisplayString(localized.Suffix);
                    strSuffix = localized.Suffix;
                }
                else
                {
                    txt_suffix.Text = "";
                    strSuffix = null;
                }
            }

            //Check Enable 
            if (!this.chk_enable.Checked)
            {
                // Applies the unchecked state to the buttons whether or not setting Checked above
                // raised a state-change event.
                Control_CheckState(false);
            }
        }

        #region Menu Event
        private void mnu_apply_Click(object sender, EventArgs e)
        {
            // The wait cursor covers the reader write and the affix write, and is restored before
            // the form closes.
            Cursor.Current = Cursors.WaitCursor;

            if (this.chk_enable.Checked)
                mCode128Object.Code128Enable = Enable_State.TRUE;
            else
                mCode128Object.Code128Enable = Enable_State.FLASE;

            // The enable state is written first. The affix is written only when its controls
            // exist, so with display false the stored prefix and suffix are left untouched.
            mCode128Object.WriteValue();

            if (display)
            {
                localized.Prefix = strPrefix;
                localized.Suffix = strSuffix;
                localized.Write();
            }

            Cursor.Current = Cursors.Default;
            // OK tells the caller that the settings were applied.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void mnu_cancel_Click(object sender, EventArgs e)
        {
            // Closes without writing anything, so changes to the check box, strPrefix or strSuffix
            // are discarded.
            this.Close();
        }

        #endregion
    }
}
