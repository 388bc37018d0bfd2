/*
 * Edits the reader's Matrix 2 of 5 settings: an enable flag, a length option with two lengths,
 * and, on modules other than IntermecEX25, the redundancy, verify and transmit check digit flags.
 * InitializeUIConrols builds every control from the constructor. It leaves the three flag check
 * boxes null on IntermecEX25, which is why every use of them is null-checked. Load reads a
 * Matrix2Of5 object from the shared ReaderManager and derives the length option from the two
 * stored lengths. Apply turns the option and spinner values back into Length1 and Length2, writes
 * everything and closes with OK. Control_CheckState, the enable handler and the option handler
 * keep the spinners' enabled state in step with the current choices.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using TaltaTo.Reader.Barcode;
using TaltaTo.Mobile.Utility;
using TaltaTo.Mobile.Controls;

namespace ReaderConfig
{
    /// <summary>
    /// Summary description for Matrix25Form.
    /// </summary>
    public class Matrix25Form : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem mnu_apply;
        private System.Windows.Forms.MenuItem mnu_cancel;

        //--------Add control for Symbology---------
        private Matrix2Of5 mMatrix25Object;
        /// <summary>
        /// This is a field initializer, so the strings are ready when the constructor calls
        /// InitializeUIConrols.
        /// </summary>
        Setting.LanguageSetting language = Helper.File.Setting.AbstractXMLSetting<Setting.LanguageSetting>.GetInstance();

        /// <summary>
        /// Shared by all instances; InitializeUIConrols also asks it for the device module.
        /// </summary>
        static ReaderManager mManager = ReaderManager.getInstance();
        private SimpleCheckBox chk_enable;
        private ComboBox cbo_option;
        private Label label1;
        private Label label2;
        private Label label3;
        private NumericUpDown numericUpDown1;
        private NumericUpDown numericUpDown2;
        private SimpleCheckBox chk_redundancy;
        private SimpleCheckBox chk_verify;
        private SimpleCheckBox chk_transmit;

        //------------------------------------------

        public Matrix25Form()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            InitializeUIConrols();
        }

        #region "Event Function"
        private void Matrix25Form_Load(object sender, EventArgs e)
        {
            //--------Add code section for Symbology-----
            mMatrix25Object = new Matrix2Of5(mManager);
            mMatrix25Object.ReadValue();

            this.Text = language.AppName;
            mnu_apply.Text = language.STR_Apply;
            mnu_cancel.Text = language.STR_Cancel;

            if (mMatrix25Object.Enable == Enable_State.TRUE)
                chk_enable.Checked = true;
            else
                chk_enable.Checked = false;

            int len1 = mMatrix25Object.Length1;
            int len2 = mMatrix25Object.Length2;

            // The option comes from the stored lengths: both 0 gives index 3, equal gives 0, a
            // larger Length1 gives 1 and a smaller Length1 gives 2. The zero test comes first so
            // that 0 and 0 are not shown as option 0. For example, lengths 4 and 20 select index
            // 2.
            if ((len1 == 0) && (len2 == 0))
            {
                cbo_option.SelectedIndex = 3;
            }
            else if (len1 == len2)
            {
                cbo_option.SelectedIndex = 0;
            }
            else if (len1 > len2)
            {
                cbo_option.SelectedIndex = 1;
            }
            else
            {
                cbo_option.SelectedIndex = 2;
            }

            numericUpDown1.Value = len1;
            numericUpDown2.Value = len2;
            // These limits are set after the values are assigned and replace the 255 maximum given
            // in InitializeUIConrols; from here on, spun or typed values are held to 0 to 55.
            numericUpDown1.Maximum = numericUpDown2.Maximum = 55;
            numericUpDown1.Minimum = numericUpDown2.Minimum = 0;

            if (chk_verify != null)
                chk_verify.Checked = mMatrix25Object.VerifyCheckDigit;

            if (chk_transmit != null)
                chk_transmit.Checked = mMatrix25Object.TransmitCheckDigit;

            if (chk_redundancy != null)
                chk_redundancy.Checked = mMatrix25Object.Redundancy;

            // This must come after SelectedIndex is set. Changing the index runs
            // cbo_option_SelectedIndexChanged, which enables spinners, so a disabled symbology
            // would otherwise show editable lengths.
            if (!chk_enable.Checked)
                Control_CheckState(false);

            //-------------------------------------------
        }

        private void mnu_cancel_Click(object sender, EventArgs e)
        {
            // Cancel writes nothing; the values read on Load are simply discarded.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void mnu_apply_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            //--------Add code section for Symbology-----
            int len1 = Convert.ToInt32(numericUpDown1.Value);
            int len2 = Convert.ToInt32(numericUpDown2.Value);
            int index = cbo_option.SelectedIndex;

            // If nothing is selected, no case runs and the lengths read on Load are written back
            // unchanged.
            switch (index)
            {
                case 0:
                    // Option 0 uses one length for both, taken from the first spinner because the
                    // second one is disabled under this option.
                    mMatrix25Object.Length1 = mMatrix25Object.Length2 = len1;
                    break;
                case 1:
                    // Option 1 stores the larger value in Length1, whichever spinner it was typed
                    // in: with 10 and 20, Length1 = 20 and Length2 = 10. Equal values give two
                    // equal lengths, which Load then shows as option 0.
                    if (len1 < len2)
                    {
                        mMatrix25Object.Length1 = len2;
                        mMatrix25Object.Length2 = len1;
                    }
                    else
                    {
                        mMatrix25Object.Length1 = len1;
                        mMatrix25Object.Length2 = len2;
                    }
                    break;
                case 2:
                    // Option 2 is the reverse and puts the smaller value in Length1: 20 and 10
                    // become Length1 = 10 and Length2 = 20, which Load shows as option 2 again.
                    if (len1 < len2)
                    {
                        mMatrix25Object.Length1 = len1;
                        mMatrix25Object.Length2 = len2;
                    }
                    else
                    {
                        mMatrix25Object.Length1 = len2;
                        mMatrix25Object.Length2 = len1;
                    }
                    break;
                case 3:
                    // Option 3 stores zero for both lengths, the pair that Load reads back as
                    // option 3; the spinner values are ignored.
                    mMatrix25Object.Length1 = 0;
                    mMatrix25Object.Length2 = 0;
                    break;
            }

            if (chk_enable.Checked)
                mMatrix25Object.Enable = Enable_State.TRUE;
            else
                mMatrix25Object.Enable = Enable_State.FLASE;

            // Each flag is written only when its check box exists, so on IntermecEX25 the object
            // keeps the values it read.
            if (chk_redundancy != null)
                mMatrix25Object.Redundancy = chk_redundancy.Checked;

            if (chk_verify != null)
                mMatrix25Object.VerifyCheckDigit = chk_verify.Checked;

            if (chk_transmit != null)
                mMatrix25Object.TransmitCheckDigit = chk_transmit.Checked;

            // Nothing reaches the reader until this write, which runs after every property is set.
            mMatrix25Object.WriteValue();
            //-------------------------------------------

            Cursor.Current = Cursors.Default;

            DialogResult = DialogResult.OK;
            Close();
        }

        
        #endregion

        #region "Utility Function"
        /// <summary>
        /// Enables or disables all option controls together. When enabling, the spinners follow the
        /// current length option: only the first for option 0, both for options 1 and 2, and
        /// neither for option 3. With no selection, both spinners keep their current state.
        /// </summary>
        private void Control_CheckState(bool enable)
        {
            if (chk_redundancy != null)
                chk_redundancy.Enabled = enable;

            if (chk_verify != null)
                chk_verify.Enabled = enable;

            if (chk_transmit != null)
                chk_transmit.Enabled = enable;

            cbo_option.Enabled = enable;

            // Returning early keeps both spinners off whatever option is selected.
            if (!enable)
            {
                numericUpDown1.Enabled = false;
                numericUpDown2.Enabled = false;
                return;
            }

            int index = cbo_option.SelectedIndex;
            switch (index)
            {
                case 0:
                    numericUpDown1.Enabled = true;
                    numericUpDown2.Enabled = false;
                    break;
                case 1:
                case 2:
                    numericUpDown1.Enabled = true;
                    numericUpDown2.Enabled = true;
                    break;
                case 3:
                    numericUpDown1.Enabled = false;
                    numericUpDown2.Enabled = false;
                    break;
            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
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
            // Matrix25Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "Matrix25Form";
            this.Load += new System.EventHandler(this.Matrix25Form_Load);
            this.ResumeLayout(false);
        }
        #endregion
        /// <summary>
        /// Builds the controls in a column at x = 5, adding layout.Space to top after each one so
        /// that rows never overlap. The handlers wired here drive the enabled states and the key
        /// filtering.
        /// </summary>
        public void InitializeUIConrols()
        {
            //WindowsMobile for Landsape layout
            Platform.PlatformID platformID = Platform.GetID();
            DeviceModel ModelID = Platform.GetModelID();

            ReaderLayout layout = Global.getInstance().GetLayout;
            int top = 10;

            if ((platformID == Platform.PlatformID.PID_CE_5) ||
                (platformID == Platform.PlatformID.PID_CE_6) ||
                (platformID == Platform.PlatformID.PID_CE_7))
            {
                //VGA.
                this.WindowState = FormWindowState.Maximized;
                // On CE 5, 6 and 7 the form is maximised and every row moves down by 20 times
                // layout.Ratio. With a Ratio of 2, the first row starts at 50.
                top = top + (20 * layout.Ratio);
            }

            //Symbology
            //enable
            chk_enable = new TaltaTo.Mobile.Controls.SimpleCheckBox();
            chk_enable.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            chk_enable.Location = new System.Drawing.Point(5, top);
            chk_enable.Name = "chk_enable";
            chk_enable.Size = layout.Label;
            chk_enable.TabIndex = 0;
            chk_enable.Text = language.STR_Matrix25;
            chk_enable.CheckStateChanged += new EventHandler(this.chk_enable_CheckStateChanged);
            this.Controls.Add(chk_enable);

            top = top + layout.Space;

            //length option
            label1 = new System.Windows.Forms.Label();
            label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            label1.Location = new System.Drawing.Point(5, top);
            label1.Name = "label1";
            label1.Size = layout.Label;
            label1.Text = language.STR_LengthOption;
            this.Controls.Add(label1);

            top = top + layout.Space;

            cbo_option = new System.Windows.Forms.ComboBox();
            cbo_option.Location = new System.Drawing.Point(5, top);
            cbo_option.Name = "cbo_option";
            cbo_option.Size = layout.Label;
            cbo_option.TabIndex = 1;
            cbo_option.SelectedIndexChanged += new EventHandler(this.cbo_option_SelectedIndexChanged);
            this.Controls.Add(cbo_option);

            cbo_option.Items.Add(language.STR_LengthOptionItem1);
            cbo_option.Items.Add(language.STR_LengthOptionItem2);
            cbo_option.Items.Add(language.STR_LengthOptionItem3);
            cbo_option.Items.Add(language.STR_LengthOptionItem4);

            top = top + layout.Space;

            //Length 1
            label2 = new System.Windows.Forms.Label();
            label2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            label2.Location = new System.Drawing.Point(5, top);
            label2.Name = "label2";
            label2.Size = layout.Label;
            // Placeholder text; cbo_option_SelectedIndexChanged replaces it with a language string
            // once an option is selected.
            label2.Text = "Length 1 (Min)";
            this.Controls.Add(label2);

            top = top + layout.Space;

            numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            numericUpDown1.Location = new System.Drawing.Point(5, top);
            numericUpDown1.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            numericUpDown1.Name = "numericUpDown1";
            numericUpDown1.Size = layout.Label;
            numericUpDown1.TabIndex = 2;
            // Both spinners share these key handlers, which cast sender back to the spinner that
            // raised the event.
            numericUpDown1.KeyUp += new KeyEventHandler(this.numericUpDown_KeyUp);
            numericUpDown1.KeyPress += new KeyPressEventHandler(this.numericUpDown_KeyPress);
            this.Controls.Add(numericUpDown1);


            top = top + layout.Space;

            //Length 2
            label3 = new System.Windows.Forms.Label();
            label3.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            label3.Location = new System.Drawing.Point(5, top);
            label3.Name = "label3";
            label3.Size = layout.Label;
            label3.Text = "Length 2 (Max)";
            this.Controls.Add(label3);

            top = top + layout.Space;

            numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            numericUpDown2.Location = new System.Drawing.Point(5, top);
            numericUpDown2.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            numericUpDown2.Name = "numericUpDown2";
            numericUpDown2.Size = layout.Label;
            numericUpDown2.TabIndex = 3;
            numericUpDown2.KeyUp += new KeyEventHandler(this.numericUpDown_KeyUp);
            numericUpDown2.KeyPress += new KeyPressEventHandler(this.numericUpDown_KeyPress);
            this.Controls.Add(numericUpDown2);

            ReaderModule module = mManager.getDeviceModule;
           // The three flag check boxes, and the rows they would take, are left out for this
           // module.
           if (module != ReaderModule.IntermecEX25)
           {
                top = top + layout.Space;

                //redundancy
                chk_redundancy = new TaltaTo.Mobile.Controls.SimpleCheckBox();
                chk_redundancy.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
                chk_redundancy.Location = new System.Drawing.Point(5, top);
                chk_redundancy.Name = "chk_redundancy";
                chk_redundancy.Size = layout.Label;
                chk_redundancy.TabIndex = 4;
                chk_redundancy.Text = language.STR_Redunancy;
                this.Controls.Add(chk_redundancy);

                top = top + layout.Space;

                //VerifyCheckDigit
                chk_verify = new TaltaTo.Mobile.Controls.SimpleCheckBox();
                chk_verify.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
                chk_verify.Location = new System.Drawing.Point(5, top);
                chk_verify.Name = "chk_verify";
                chk_verify.Size = layout.Label;
                chk_verify.TabIndex = 5;
                chk_verify.Text = language.STR_VerifyCheckDigit;
                this.Controls.Add(chk_verify);

                top = top + layout.Space;

                //TransmitCheckDigit
                chk_transmit = new TaltaTo.Mobile.Controls.SimpleCheckBox();
                chk_transmit.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
                chk_transmit.Location = new System.Drawing.Point(5, top);
                chk_transmit.Name = "chk_transmit";
                chk_transmit.Size = layout.Label;
                chk_transmit.TabIndex = 6;
                chk_transmit.Text = language.STR_TransmitCheckDigit;
                this.Controls.Add(chk_transmit);
            }
        }

        private void chk_enable_CheckStateChanged(object sender, EventArgs e)
        {
            // The handler relies on being attached only to a SimpleCheckBox; the cast fails for
            // any other sender.
            TaltaTo.Mobile.Controls.SimpleCheckBox check = (TaltaTo.Mobile.Controls.SimpleCheckBox)sender;
            Control_CheckState(check.Checked);
        }

        /// <summary>
        /// Clamps a typed value into the spinner's range once the key is released. With a maximum
        /// of 55, typing 70 leaves 55.
        /// </summary>
        private void numericUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            NumericUpDown option = (NumericUpDown)sender;
            if (option.Value > option.Maximum)
                option.Value = option.Maximum;

            if (option.Value < option.Minimum)
                option.Value = option.Minimum;
        }

        private void numericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and backspace (character 8) reach the spinner. Every other key is marked
            // handled and dropped, so minus signs and decimal points cannot be typed.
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

        /// <summary>
        /// Besides enabling the spinners, this relabels them: option 2 uses the min and max length
        /// captions, and the other options use the Length 1 and Length 2 captions. It ignores
        /// chk_enable, so Control_CheckState must run after it whenever the symbology is off.
        /// </summary>
        private void cbo_option_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = cbo_option.SelectedIndex;

            switch (index)
            {
                case 0:
                    numericUpDown1.Enabled = true;
                    numericUpDown2.Enabled = false;
                    label2.Text = language.STR_Length1;
                    label3.Text = language.STR_Length2;
                    break;
                case 1:
                    numericUpDown1.Enabled = true;
                    numericUpDown2.Enabled = true;
                    label2.Text = language.STR_Length1;
                    label3.Text = language.STR_Length2;
                    break;
                case 2:
                    numericUpDown1.Enabled = true;
                    numericUpDown2.Enabled = true;
                    label2.Text = language.STR_MinLength;
                    label3.Text = language.STR_MaxLength;
                    break;
                case 3:
                    numericUpDown1.Enabled = false;
                    numericUpDown2.Enabled = false;
                    label2.Text = language.STR_Length1;
                    label3.Text = language.STR_Length2;
                    break;
            }
        }
    }
}
