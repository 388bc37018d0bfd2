/*
 * Builds the Code 11 settings page. The constructor lays the controls out in one column. Load
 * reads the reader's current values through a Code11 object and fills the controls. Apply turns
 * the controls back into Code11 fields and sends them all in a single WriteValue call. The four
 * length options are not stored as a field: Apply encodes them in how Length1 and Length2 compare,
 * and Load decodes the same comparison, so a saved choice shows up again on the next open. Changes
 * to the enable box or either list run Control_CheckState, and Cancel closes without writing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ReaderConfig.Setting;
using TaltaTo.Mobile.Controls;
using TaltaTo.Mobile.Utility;
using TaltaTo.Reader.Barcode;

namespace ReaderConfig
{
    /// <summary>
    /// Code 11 detail page of the 1D list: enable, check digit verification (none, one, two),
    /// transmit check digit and the length option with its two lengths (as Code 93). Apply writes
    /// them to the reader (Code11.WriteValue) and closes with OK.
    /// </summary>
    public class Code11Form : Form
    {
        /// <summary>
        /// Static, so every Code11Form shares one manager; each page builds its own Code11 from it
        /// on Load.
        /// </summary>
        private static ReaderManager mManager = ReaderManager.getInstance();
        /// <summary>
        /// Created only in Code11Form_Load, so Apply depends on Load having run first.
        /// </summary>
        private Code11 mCode11Object;
        private SimpleCheckBox chk_enable;
        private SimpleCheckBox chk_transmit;
        private ComboBox cbo_verify;
        private ComboBox cbo_option;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private NumericUpDown numericUpDown1;
        private NumericUpDown numericUpDown2;
        private MainMenu mainMenu1;
        private MenuItem mnu_apply;
        private MenuItem mnu_cancel;

        private LanguageSetting language = LanguageSetting.GetInstance();

        public Code11Form()
        {
            InitializeComponent();
            InitializeUIConrols();
        }

        public void InitializeUIConrols()
        {
            // Controls stack from the top: each one sits layout.Space below the one before it,
            // starting from height.
            Platform.PlatformID id = Platform.GetID();
            ReaderLayout layout = Global.getInstance().GetLayout;
            int height = 10;

            // On these CE versions the form is maximized, and the column starts 20 * Ratio further
            // down, for example 10 + 20 * 2 = 50 when Ratio is 2.
            if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
            {
                this.WindowState = FormWindowState.Maximized;
                height += 20 * layout.Ratio;
            }

            chk_enable = new SimpleCheckBox();
            chk_enable.Font = new Font("Tahoma", 10, FontStyle.Bold);
            chk_enable.Location = new Point(5, height);
            chk_enable.Name = "chk_enable";
            chk_enable.Size = layout.Label;
            chk_enable.TabIndex = 0;
            chk_enable.Text = language.STR_Code11;
            chk_enable.CheckStateChanged += new EventHandler(this.chk_enable_CheckStateChanged);
            this.Controls.Add(chk_enable);

            height += layout.Space;
            label4 = new Label();
            label4.Font = new Font("Tahoma", 10, FontStyle.Bold);
            label4.Location = new Point(5, height);
            label4.Name = "label4";
            label4.Size = layout.Label;
            label4.Text = language.STR_VerifyCheckDigit;
            this.Controls.Add(label4);

            height += layout.Space;
            cbo_verify = new ComboBox();
            cbo_verify.Location = new Point(5, height);
            cbo_verify.Name = "cbo_verify";
            cbo_verify.Size = layout.Label;
            cbo_verify.TabIndex = 1;
            cbo_verify.SelectedIndexChanged += new EventHandler(this.cbo_verify_SelectedIndexChanged);
            this.Controls.Add(cbo_verify);
            // the index is the number of check digits
            cbo_verify.Items.Add(language.STR_Disable);
            cbo_verify.Items.Add(language.STR_OneCheckDigit);
            cbo_verify.Items.Add(language.STR_TwoCheckDigit);

            height += layout.Space;
            chk_transmit = new SimpleCheckBox();
            chk_transmit.Font = new Font("Tahoma", 10, FontStyle.Bold);
            chk_transmit.Location = new Point(5, height);
            chk_transmit.Name = "chk_transmit";
            chk_transmit.Size = layout.Label;
            chk_transmit.TabIndex = 2;
            chk_transmit.Text = language.STR_TransmitCheckDigit;
            this.Controls.Add(chk_transmit);

            height += layout.Space;
            label1 = new Label();
            label1.Font = new Font("Tahoma", 10, FontStyle.Bold);
            label1.Location = new Point(5, height);
            label1.Name = "label1";
            label1.Size = layout.Label;
            label1.Text = language.STR_LengthOption;
            this.Controls.Add(label1);

            height += layout.Space;
            cbo_option = new ComboBox();
            cbo_option.Location = new Point(5, height);
            cbo_option.Name = "cbo_option";
            cbo_option.Size = layout.Label;
            cbo_option.TabIndex = 3;
            cbo_option.SelectedIndexChanged += new EventHandler(this.cbo_option_SelectedIndexChanged);
            this.Controls.Add(cbo_option);
            // 0: one discrete length, 1: two discrete lengths, 2: length within range, 3: any length
            cbo_option.Items.Add(language.STR_LengthOptionItem1);
            cbo_option.Items.Add(language.STR_LengthOptionItem2);
            cbo_option.Items.Add(language.STR_LengthOptionItem3);
            cbo_option.Items.Add(language.STR_LengthOptionItem4);

            height += layout.Space;
            label2 = new Label();
            label2.Font = new Font("Tahoma", 10, FontStyle.Bold);
            label2.Location = new Point(5, height);
            label2.Name = "label2";
            label2.Size = layout.Label;
            label2.Text = language.STR_Length1;
            this.Controls.Add(label2);

            height += layout.Space;
            numericUpDown1 = new NumericUpDown();
            numericUpDown1.Location = new Point(5, height);
            // The upper limit of 55 is also the clamp Load applies before it sets Value.
            numericUpDown1.Maximum = 55;
            numericUpDown1.Name = "numericUpDown1";
            numericUpDown1.Size = layout.Label;
            numericUpDown1.TabIndex = 4;
            this.Controls.Add(numericUpDown1);

            height += layout.Space;
            label3 = new Label();
            label3.Font = new Font("Tahoma", 10, FontStyle.Bold);
            label3.Location = new Point(5, height);
            label3.Name = "label3";
            label3.Size = layout.Label;
            label3.Text = language.STR_Length2;
            this.Controls.Add(label3);

            height += layout.Space;
            numericUpDown2 = new NumericUpDown();
            numericUpDown2.Location = new Point(5, height);
            numericUpDown2.Maximum = 55;
            numericUpDown2.Name = "numericUpDown2";
            numericUpDown2.Size = layout.Label;
            numericUpDown2.TabIndex = 5;
            this.Controls.Add(numericUpDown2);
        }

        /// <summary>
        /// Runs after the constructor has built every control, so the handlers fired by setting
        /// Checked and SelectedIndex below find all controls present.
        /// </summary>
        private void Code11Form_Load(object sender, EventArgs e)
        {
            mCode11Object = new Code11(mManager);
            mCode11Object.ReadValue();

            this.Text = language.AppName;
            mnu_apply.Text = language.STR_Apply;
            mnu_cancel.Text = language.STR_Cancel;

            // With NotSupport the box keeps its default unchecked state and is greyed out, so
            // Control_CheckState also disables everything that follows it.
            switch (mCode11Object.Enable)
            {
                case Enable_State.FLASE:
                    chk_enable.Checked = false;
                    break;
                case Enable_State.TRUE:
                    chk_enable.Checked = true;
                    break;
                case Enable_State.NotSupport:
                    chk_enable.Enabled = false;
                    break;
            }

            int verify = mCode11Object.VerifyCheckDigit;
            // A value outside 0..2 is shown as Disable; it is written back as 0 only if the user
            // presses Apply.
            cbo_verify.SelectedIndex = (verify >= 0 && verify <= 2) ? verify : 0;
            chk_transmit.Checked = mCode11Object.TransmitCheckDigit;

            int min = mCode11Object.Length1;
            int max = mCode11Object.Length2;
            // Decodes the option from the stored pair. Both 0 means any length. Equal values mean
            // one length. Length1 greater than Length2 means two discrete lengths (for example 10
            // and 4). Otherwise it is a range (for example 4 and 10).
            if (min == 0 && max == 0)
                cbo_option.SelectedIndex = 3;
            else if (min == max)
                cbo_option.SelectedIndex = 0;
            else if (min > max)
                cbo_option.SelectedIndex = 1;
            else
                cbo_option.SelectedIndex = 2;
            // Setting NumericUpDown.Value outside Minimum (0) to Maximum (55) throws, so stored
            // lengths are clamped first.
            numericUpDown1.Value = Math.Max(0, Math.Min(55, min));
            numericUpDown2.Value = Math.Max(0, Math.Min(55, max));

            // The events raised while filling the controls ran with only some values set; this
            // call settles all enabled states from the final values.
            Control_CheckState();
        }

        private void mnu_apply_Click(object sender, EventArgs e)
        {
            // WriteValue can take a while on the reader, so the wait cursor shows until the write
            // returns.
            Cursor.Current = Cursors.WaitCursor;

            int val1 = Convert.ToInt32(numericUpDown1.Value);
            int val2 = Convert.ToInt32(numericUpDown2.Value);
            // Encodes the option so that Load reads it back. Option 1 with boxes 4 and 10 writes
            // Length1 10 and Length2 4; option 2 with the same boxes writes 4 and 10.
            switch (cbo_option.SelectedIndex)
            {
                // Only the first box counts here. A single length of 0 writes 0 and 0, which the
                // next Load shows as any length.
                case 0:
                    mCode11Object.Length1 = mCode11Object.Length2 = val1;
                    break;
                case 1:
                    // two discrete lengths: the longer one first
                    mCode11Object.Length1 = Math.Max(val1, val2);
                    mCode11Object.Length2 = Math.Min(val1, val2);
                    break;
                // If both boxes hold the same value, the pair is equal, and the next Load shows it
                // as one discrete length.
                case 2:
                    mCode11Object.Length1 = Math.Min(val1, val2);
                    mCode11Object.Length2 = Math.Max(val1, val2);
                    break;
                // Zero for both lengths is the pair that Load takes as any length.
                case 3:
                    mCode11Object.Length1 = 0;
                    mCode11Object.Length2 = 0;
                    break;
            }

            // The list index is written directly as the number of check digits to verify.
            mCode11Object.VerifyCheckDigit = cbo_verify.SelectedIndex;
            // The check box state is written even while the box is disabled because no check digit
            // is verified.
            mCode11Object.TransmitCheckDigit = chk_transmit.Checked;
            mCode11Object.Enable = chk_enable.Checked ? Enable_State.TRUE : Enable_State.FLASE;
            mCode11Object.WriteValue();

            Cursor.Current = Cursors.Default;
            // Setting OK after the write lets the caller know the reader settings changed.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void mnu_cancel_Click(object sender, EventArgs e)
        {
            // The values read on Load are left untouched, and nothing is sent to the reader.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void chk_enable_CheckStateChanged(object sender, EventArgs e)
        {
            Control_CheckState();
        }

        private void cbo_verify_SelectedIndexChanged(object sender, EventArgs e)
        {
            Control_CheckState();
        }

        private void cbo_option_SelectedIndexChanged(object sender, EventArgs e)
        {
            // a range names its ends minimum and maximum
            if (cbo_option.SelectedIndex == 2)
            {
                label2.Text = language.STR_MinLength;
                label3.Text = language.STR_MaxLength;
            }
            else
            {
                label2.Text = language.STR_Length1;
                label3.Text = language.STR_Length2;
            }
            // Selecting an option also changes which length boxes are enabled.
            Control_CheckState();
        }

        /// <summary>
        /// Everything follows the enable box; the check digit is sent only when one is verified,
        /// the second length is used by the two-length and range options, no length by "any".
        /// </summary>
        private void Control_CheckState()
        {
            bool enable = chk_enable.Checked;
            cbo_verify.Enabled = cbo_option.Enabled = enable;
            // A check digit can only be transmitted when at least one is verified, so the box is
            // enabled only for verify index 1 or 2.
            chk_transmit.Enabled = enable && cbo_verify.SelectedIndex > 0;
            int option = cbo_option.SelectedIndex;
            // The first box serves one, two and range options, and it stays disabled while no
            // option is selected (index -1).
            numericUpDown1.Enabled = enable && option >= 0 && option <= 2;
            numericUpDown2.Enabled = enable && (option == 1 || option == 2);
        }

        /// <summary>
        /// With ControlBox off, the Apply and Cancel menu items are the only way to close the page.
        /// AutoScroll lets the column reach below the 268-pixel client height.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new MainMenu();
            this.mnu_apply = new MenuItem();
            this.mnu_cancel = new MenuItem();
            this.SuspendLayout();
            this.mainMenu1.MenuItems.Add(this.mnu_apply);
            this.mainMenu1.MenuItems.Add(this.mnu_cancel);
            this.mnu_apply.Text = "Apply";
            this.mnu_apply.Click += new EventHandler(this.mnu_apply_Click);
            this.mnu_cancel.Text = "Cancel";
            this.mnu_cancel.Click += new EventHandler(this.mnu_cancel_Click);
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.ClientSize = new Size(240, 268);
            this.ControlBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "Code11Form";
            this.Load += new EventHandler(this.Code11Form_Load);
            this.ResumeLayout(false);
        }
    }
}
