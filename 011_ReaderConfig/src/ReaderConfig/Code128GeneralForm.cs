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
    /// Form for the Code 128 length rule only: reads the lengths on load and writes them back on
    /// Apply.
    /// </summary>
    public class Code128GeneralForm : Form
    {
        static ReaderManager mManager = ReaderManager.getInstance();
        private System.ComponentModel.IContainer components;

        private MainMenu mainMenu1;
        private MenuItem mnu_apply;
        private MenuItem mnu_cancel;
        private Code128 mCode128Object;
        private ComboBox cbo_option;
        private Label label1;
        private Label label2;
        private Label label3;
        private NumericUpDown numericUpDown1;
        private NumericUpDown numericUpDown2;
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
            // Code128GeneralForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Menu = this.mainMenu1;
            this.Name = "Code128GeneralForm";
            this.Text = "Code128GeneralForm";
            this.Load += new System.EventHandler(this.Code128GeneralForm_Load);
            this.ResumeLayout(false);
        }
        #endregion Windows Form

        public Code128GeneralForm()
        {
            InitializeComponent();
            InitializeUIConrols();
        }

        #region Control Setting
        public void InitializeUIConrols()
        {
            Platform.PlatformID platform = Platform.GetID();
            DeviceModel model = Platform.GetModelID();
            ReaderLayout mLayout = Global.getInstance().GetLayout;

            int intX = 10;
            if (platform == Platform.PlatformID.PID_CE_5 ||
                platform == Platform.PlatformID.PID_CE_6 ||
                platform == Platform.PlatformID.PID_CE_7)
            {
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                intX += 20 * mLayout.Ratio;
            }
            label1 = new Label();
            this.label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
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
            this.label2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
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
            this.label3.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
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
        }

        #region numericUpDown1 Event
        /// <summary>
        /// Keeps typed values within Minimum..Maximum after each key.
        /// </summary>
        private void numericUpDown_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            NumericUpDown numericUpDown = (NumericUpDown)sender;
            if (numericUpDown.Value > numericUpDown.Maximum)
            {
                numericUpDown.Value = numericUpDown.Maximum;
            }
            if (numericUpDown.Value < numericUpDown.Minimum)
            {
                numericUpDown.Value = numericUpDown.Minimum;
            }
        }

        /// <summary>
        /// Only backspace and the digits 0 to 9 reach the control; every other character is
        /// swallowed.
        /// </summary>
        private void numericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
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

        #region _MenuEvent
        private void mnu_apply_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            int length1 = Convert.ToInt32(numericUpDown1.Value);
            int length2 = Convert.ToInt32(numericUpDown2.Value);
            // SelectedIndex is -1 when the controls were disabled on load; no case matches and the
            // lengths read on load are written back unchanged.
            int option = cbo_option.SelectedIndex;

            switch (option)
            {
                case 0: //Option 1
                    mCode128Object.Length1 = mCode128Object.Length2 = length1;
                    break;

                // Stored larger first so Load shows this as two lengths; for 10 and 20 the saved
                // pair is Length1 = 20, Length2 = 10.
                case 1: //Option 2
                    if (length1 < length2)
                    {
                        mCode128Object.Length1 = length2;
                        mCode128Object.Length2 = length1;
                    }
                    else
                    {
                        mCode128Object.Length1 = length1;
                        mCode128Object.Length2 = length2;
                    }
                    break;

                // Stored smaller first so Load shows this as a range; equal inputs are saved as a
                // fixed length.
                case 2:
                    if (length1 < length2)
                    {
                        mCode128Object.Length1 = length1;
                        mCode128Object.Length2 = length2;
                    }
                    else
                    {
                        mCode128Object.Length1 = length2;
                        mCode128Object.Length2 = length1;
                    }
                    break;

                // Zero in both fields is read back as "any length".
                case 3: //Any Length
                    mCode128Object.Length1 = 0;
                    mCode128Object.Length2 = 0;
                    break;
            }

            mCode128Object.WriteValue();
            Cursor.Current = Cursors.Default;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void mnu_cancel_Click(object sender, EventArgs e)
        {
            // Closing without Apply writes nothing to the scanner.
            this.Close();
        }
        #endregion

        private void Code128GeneralForm_Load(object sender, EventArgs e)
        {
            mCode128Object = new Code128(mManager);

            mCode128Object.ReadValue();
            this.Text = language.AppName;
            this.mnu_apply.Text = language.STR_Apply;
            this.mnu_cancel.Text = language.STR_Cancel;

            int length1 = mCode128Object.Length1;
            int length2 = mCode128Object.Length2;
            // These sentinel values disable the length controls; the option is then never selected
            // and the boxes keep their construction defaults.
            if (length1 == -1 || length2 == -2)
            {
                this.cbo_option.Enabled = this.numericUpDown1.Enabled = this.numericUpDown2.Enabled = false;
            }
            else
            {
                // The rules here mirror how Apply stores each option, so a saved setting reopens
                // with the same option selected.
                if (length1 == 0 && length2 == 0)
                {
                    this.cbo_option.SelectedIndex = 3;
                }
                else if (length1 == length2)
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
                // Values are set while Maximum is still 255, so a stored length from 56 to 255 is
                // accepted before the maximum is lowered.
                this.numericUpDown1.Value = length1;
                this.numericUpDown2.Value = length2;
                // The control clamps a current Value above 55 down to 55 when Maximum drops.
                numericUpDown1.Maximum = numericUpDown2.Maximum = new decimal(55);
                numericUpDown1.Minimum = numericUpDown2.Minimum = new decimal(0);
            }
        }

        #endregion
    }
}
