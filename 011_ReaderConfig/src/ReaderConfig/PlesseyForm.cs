using System;
using System.Drawing;
using System.Windows.Forms;
using TaltaTo.Mobile.Controls;
using TaltaTo.Mobile.Utility;
using TaltaTo.Reader.Barcode;
using ReaderConfig.Setting;
using Helper.File.Setting;

namespace ReaderConfig
{
    /// <summary>
    /// Form that reads the Plessey settings from the scanner on load, lets the user edit enable
    /// state, length rule, check-digit and stop options, and writes them back on Apply.
    /// </summary>
    public class PlesseyForm : Form
    {
        static ReaderManager mManager = ReaderManager.getInstance();
        private System.ComponentModel.IContainer components;

        private MainMenu mainMenu1;
        private MenuItem mnu_apply;
        private MenuItem mnu_cancel;

        private Plessey mPlesseyObject;
        private SimpleCheckBox chk_enable;
        private ComboBox cbo_option;
        private Label label1;
        private Label label2;
        private Label label3;
        private NumericUpDown numericUpDown1;
        private NumericUpDown numericUpDown2;
        private SimpleCheckBox chk_transmit;
        private SimpleCheckBox chk_unconventional;
        private LanguageSetting language = AbstractXMLSetting<LanguageSetting>.GetInstance();
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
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
            // PlesseyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Menu = this.mainMenu1;
            this.Name = "PlesseyForm";
            this.Text = "Plessey";
            this.Load += new System.EventHandler(this.PlesseyForm_Load);
            this.ResumeLayout(false);

        }
        #endregion Windows Form

        public PlesseyForm()
        {
            InitializeComponent();
            InitializeUIConrols();
        }

        public void InitializeUIConrols()
        {
            Platform.PlatformID platform = Platform.GetID();
            DeviceModel model = Platform.GetModelID();
            ReaderLayout mLayout = Global.getInstance().GetLayout;
            
            int intX = 10;
            // On these platforms the form is maximized and the first control is moved down by 20
            // layout units scaled by Ratio.
            if (platform == Platform.PlatformID.PID_CE_5 ||
                platform == Platform.PlatformID.PID_CE_6 ||
                platform == Platform.PlatformID.PID_CE_7)
            {
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                intX += 20 * mLayout.Ratio;
            }

            chk_enable = new SimpleCheckBox();
            this.chk_enable.Font = new System.Drawing.Font("Tahoma", 10F, FontStyle.Bold);
            this.chk_enable.Location = new System.Drawing.Point(5, intX);
            this.chk_enable.Name = "chk_enable";
            this.chk_enable.Size = mLayout.Label;
            this.chk_enable.TabIndex = 0;
            this.chk_enable.Text = language.STR_Plessey;
            this.chk_enable.CheckStateChanged += new EventHandler(chk_enable_CheckStateChanged);
            this.Controls.Add(chk_enable);

            // Each control sits one layout step below the one before, so the order of these blocks
            // is the order on screen.
            intX += mLayout.Space;
            label1 = new Label();
            this.label1.Font = new System.Drawing.Font("Tahoma", 10F, FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(5, intX);
            this.label1.Name = "label1";
            this.label1.Size = mLayout.Label;
            this.label1.Text = language.STR_LengthOption;
            this.Controls.Add(label1);

            intX += mLayout.Space;
            cbo_option = new ComboBox();
            this.cbo_option.Location = new System.Drawing.Point(5, intX);
            this.cbo_option.Name = "cbo_option";
            this.cbo_option.Size = mLayout.Label;
            this.cbo_option.TabIndex = 1;
            this.cbo_option.SelectedIndexChanged += new EventHandler(this.cbo_option_SelectedIndexChanged);
            this.Controls.Add(cbo_option);

            cbo_option.Items.Add(language.STR_LengthOptionItem1);
            cbo_option.Items.Add(language.STR_LengthOptionItem2);
            cbo_option.Items.Add(language.STR_LengthOptionItem3);
            cbo_option.Items.Add(language.STR_LengthOptionItem4);

            intX += mLayout.Space;
            label2 = new Label();
            this.label2.Font = new System.Drawing.Font("Tahoma", 10F, FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(5, intX);
            this.label2.Name = "label2";
            this.label2.Size = mLayout.Label;
            this.label2.Text = "Length 1 (Min)";
            this.Controls.Add(label2);

            intX += mLayout.Space;
            numericUpDown1 = new NumericUpDown();
            this.numericUpDown1.Location = new System.Drawing.Point(5, intX);
            this.numericUpDown1.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = mLayout.Label;
            this.numericUpDown1.TabIndex = 2;
            this.numericUpDown1.KeyUp += new KeyEventHandler(numericUpDown_KeyUp);
            this.numericUpDown1.KeyPress += new KeyPressEventHandler(numericUpDown_KeyPress);
            this.Controls.Add(numericUpDown1);

            intX += mLayout.Space;
            label3 = new Label();
            this.label3.Font = new System.Drawing.Font("Tahoma", 10F, FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(5, intX);
            this.label3.Name = "label3";
            this.label3.Size = mLayout.Label;
            this.label3.Text = "Length 2 (Max)";
            this.Controls.Add(label3);

            intX += mLayout.Space;
            numericUpDown2 = new NumericUpDown();
            this.numericUpDown2.Location = new System.Drawing.Point(5, intX);
            this.numericUpDown2.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.Size = mLayout.Label;
            this.numericUpDown2.TabIndex = 3;
            this.numericUpDown2.KeyUp += new KeyEventHandler(numericUpDown_KeyUp);
            this.numericUpDown2.KeyPress += new KeyPressEventHandler(numericUpDown_KeyPress);
            this.Controls.Add(numericUpDown2);

            intX += mLayout.Space;
            chk_transmit = new SimpleCheckBox();
            this.chk_transmit.Font = new System.Drawing.Font("Tahoma", 10F, FontStyle.Bold);
            this.chk_transmit.Location = new System.Drawing.Point(5, intX);
            this.chk_transmit.Name = "chk_transmit";
            this.chk_transmit.Size = mLayout.Label;
            this.chk_transmit.TabIndex = 4;
            this.chk_transmit.Text = language.STR_TransmitCheckDigit;
            this.Controls.Add(chk_transmit);

            intX += mLayout.Space;
            chk_unconventional = new SimpleCheckBox();
            this.chk_unconventional.Font = new System.Drawing.Font("Tahoma", 10F, FontStyle.Bold);
            this.chk_unconventional.Location = new System.Drawing.Point(5, intX);
            this.chk_unconventional.Name = "chk_unconventional";
            this.chk_unconventional.Size = mLayout.Label;
            this.chk_unconventional.TabIndex = 5;
            this.chk_unconventional.Text = language.STR_UnconventionalStop;
            this.Controls.Add(chk_unconventional);

        }

        private void cbo_option_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cbo_option.SelectedIndex)
            {
                case 0: //Option 1
                    numericUpDown1.Enabled = true;
                    numericUpDown2.Enabled = false;
                    label2.Text = language.STR_Length1;
                    label3.Text = language.STR_Length2;
                    break;

                case 1: //Option 2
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

                case 3: //Any Length
                    numericUpDown1.Enabled = false;
                    numericUpDown2.Enabled = false;
                    label2.Text = language.STR_Length1;
                    label3.Text = language.STR_Length2;
                    break;
            }
        }

        private void chk_enable_CheckStateChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            Control_CheckState(cb.Checked);
        }

        #region numericUpDown1 Event
        private void numericUpDown_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            NumericUpDown numericUpDown = (NumericUpDown)sender;
            // Typed digits can leave the value outside the allowed range, so it is clamped back
            // into Minimum..Maximum after every key.
            if (numericUpDown.Value > numericUpDown.Maximum)
            {
                numericUpDown.Value = numericUpDown.Maximum;
            }
            if (numericUpDown.Value < numericUpDown.Minimum)
            {
                numericUpDown.Value = numericUpDown.Minimum;
            }
        }

        private void numericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                // Only backspace and the digits get through; minus signs, decimal points and other
                // characters are dropped before the control sees them.
                case (char)8: // Back key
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
        #endregion

        private void Control_CheckState(bool enable)
        {
            chk_transmit.Enabled = enable;
            chk_unconventional.Enabled = enable;
            cbo_option.Enabled = enable;

            // With the symbology off both length boxes are disabled whatever the length option,
            // then the method returns before the option switch.
            if (!enable)
            {
                numericUpDown1.Enabled = false;
                numericUpDown2.Enabled = false;
                return;
            }
            // Must match the per-option enabling in cbo_option_SelectedIndexChanged so turning the
            // symbology back on restores the same state.
            switch (cbo_option.SelectedIndex)
            {
                case 0: //Option 1
                    numericUpDown1.Enabled = true;
                    numericUpDown2.Enabled = false;
                    break;

                case 1: //Option 2
                case 2:
                    numericUpDown1.Enabled = true;
                    numericUpDown2.Enabled = true;
                    break;

                case 3: //Any Length
                    numericUpDown1.Enabled = false;
                    numericUpDown2.Enabled = false;
                    break;
            }
        }

        private void mnu_cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void mnu_apply_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (chk_enable.Checked)
            {
                mPlesseyObject.Enable = Enable_State.TRUE;
            }
            else
            {
                mPlesseyObject.Enable = Enable_State.FLASE;
            }
            int length1 = Convert.ToInt32(numericUpDown1.Value);
            int length2 = Convert.ToInt32(numericUpDown2.Value);
            // SelectedIndex is -1 if nothing is selected; no case matches then and the stored
            // lengths keep the values read on load.
            int option = cbo_option.SelectedIndex;

            switch (option)
            {
                case 0: //Option 1
                    // Fixed length is stored by putting the same value in both fields; Load reads
                    // equal nonzero lengths back as this option.
                    mPlesseyObject.Length1 = mPlesseyObject.Length2 = length1;
                    break;

                // Two allowed lengths are stored larger first, so Load can tell this option from a
                // range by Length1 > Length2. For example 8 and 12 are saved as Length1 = 12,
                // Length2 = 8.
                case 1: //Option 2
                    if (length1 < length2)
                    {
                        mPlesseyObject.Length1 = length2;
                        mPlesseyObject.Length2 = length1;
                    }
                    else
                    {
                        mPlesseyObject.Length1 = length1;
                        mPlesseyObject.Length2 = length2;
                    }
                    break;

                // A range is stored smaller first, the opposite of the two-lengths option. Equal
                // inputs give Length1 == Length2, which Load then shows as a fixed length.
                case 2:
                    if (length1 < length2)
                    {
                        mPlesseyObject.Length1 = length1;
                        mPlesseyObject.Length2 = length2;
                    }
                    else
                    {
                        mPlesseyObject.Length1 = length2;
                        mPlesseyObject.Length2 = length1;
                    }
                    break;

                // Both lengths zero marks "any length"; Load maps 0/0 back to index 3, so a fixed
                // length of 0 cannot be told apart from this option.
                case 3: //Any Length
                    mPlesseyObject.Length1 = 0;
                    mPlesseyObject.Length2 = 0;
                    break;
            }
            mPlesseyObject.TransmitCheckDigit = chk_transmit.Checked;
            mPlesseyObject.UnconventionalStop = chk_unconventional.Checked;

            // Every field is set before this single write; leaving the form without Apply writes
            // nothing.
            mPlesseyObject.WriteValue();
            Cursor.Current = Cursors.Default;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void PlesseyForm_Load(object sender, EventArgs e)
        {
            mPlesseyObject = new Plessey(mManager);
            mPlesseyObject.ReadValue();
            this.Text = language.AppName;
            this.mnu_apply.Text = language.STR_Apply;
            this.mnu_cancel.Text = language.STR_Cancel;

            int length1;
            int length2;

            //enable
            Enable_State eState = mPlesseyObject.Enable;
            switch (eState)
            {
                case Enable_State.FLASE:
                    chk_enable.Checked = false;
                    chk_enable.Enabled = true;
                    break;
                case Enable_State.TRUE:
                    chk_enable.Checked = true;
                    chk_enable.Enabled = true;
                    break;
                // An unknown state leaves Checked at its default, so the block below also disables
                // the other controls.
                case Enable_State.NotSupport:
                    chk_enable.Enabled = false;
                    break;
            }

            length1 = mPlesseyObject.Length1;
            length2 = mPlesseyObject.Length2;
            // The stored lengths decide the combo option by the same rules Apply writes them with:
            // 0/0 is any length, equal is fixed, larger first is two lengths, smaller first is a
            // range.
            if (length1 == 0 && length2 == 0)
            {
                // Setting SelectedIndex raises SelectedIndexChanged, which enables the length
                // boxes and relabels them before the values are filled in.
                this.cbo_option.SelectedIndex = 3;
            }
            else
            {
                if (length1 == length2)
                {
                    this.cbo_option.SelectedIndex = 0;
                }
                else if (length1 > length2)
                {
                    this.cbo_option.SelectedIndex = 1;
                }
                else
                {
                    this.cbo_option.SelectedIndex = 2;
                }
            }
            // Values are set while Maximum is still 255 from construction, so a stored length from
            // 56 to 255 is accepted here before the maximum drops to 55.
            this.numericUpDown1.Value = length1;
            this.numericUpDown2.Value = length2;
            // Lowering Maximum below the current Value makes the control clamp the value down to
            // 55.
            numericUpDown1.Maximum = numericUpDown2.Maximum = new decimal(55);
            numericUpDown1.Minimum = numericUpDown2.Minimum = new decimal(0);
            chk_transmit.Checked = mPlesseyObject.TransmitCheckDigit;
            chk_unconventional.Checked = mPlesseyObject.UnconventionalStop;

            // Needed because setting SelectedIndex above re-enabled the length boxes even when the
            // symbology is off.
            if (!chk_enable.Checked)
                Control_CheckState(false);
        }

    }
}
