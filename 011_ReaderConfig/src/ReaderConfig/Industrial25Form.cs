/*
 * Lets the user view and change the Industrial2Of5 reader settings: whether it is enabled, and how
 * the decoded length is limited. The constructor builds the menu and then the controls. On Load
 * the form creates an Industrial2Of5 over the shared ReaderManager, reads its values and maps the
 * two stored lengths onto one of four combo options. The checkbox and combo handlers keep each
 * spinner enabled only when the current option uses it. Apply turns the spinner values back into
 * Length1/Length2 for that option, sets Enable, calls WriteValue and closes with OK; Cancel closes
 * without writing anything.
 */
namespace ReaderConfig
{
    #region Using Directives

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Microsoft.WindowsCE.Forms;
    using ReaderConfig.Setting;
    using TaltaTo.Mobile.Controls;
    using TaltaTo.Mobile.Utility;
    using TaltaTo.Reader.Barcode;

    #endregion
    public class Industrial25Form : Form
    {
        public Industrial25Form()
        {
            // InitializeComponent must run first because it builds the menu and form settings. The
            // Load event it wires fires later, after InitializeUIConrols has created the controls
            // that Load fills in.
            this.InitializeComponent();
            this.InitializeUIConrols();
        }
        /// <summary>
        /// One ReaderManager is fetched once for the type and handed to each Industrial2Of5 this
        /// form creates.
        /// </summary>
        private static ReaderManager mManager = ReaderManager.getInstance();
        /// <summary>
        /// Assigned only in Industrial25Form_Load; mnu_apply_Click dereferences it, so Apply
        /// depends on Load having run.
        /// </summary>
        private Industrial2Of5 mIndustrial2Of5Object;

        /// <summary>
        /// Lays out a single column of controls at x = 5, advancing y by layout.Space after each
        /// row so they stack from top to bottom.
        /// </summary>
        public void InitializeUIConrols()
        {
            Platform.PlatformID platform_id = Platform.GetID();
            DeviceModel _Model_ID = Platform.GetModelID();
            ReaderLayout layout = Global.getInstance().GetLayout;
            int y = 10;
            //To adjest verticle position to form height is more then > 240 resolution
            if (platform_id == Platform.PlatformID.PID_CE_5 || platform_id == Platform.PlatformID.PID_CE_6 || platform_id == Platform.PlatformID.PID_CE_7)
            {
                this.WindowState = FormWindowState.Maximized;
                // On CE 5, 6 and 7 the first row is pushed down by 20 × Ratio; for example, Ratio
                // 2 moves the start from 10 to 50.
                y = y + 20 * layout.Ratio;
            }
            chk_enable = new SimpleCheckBox();
            chk_enable.Font = new Font("Tahoma", 10, FontStyle.Bold);
            chk_enable.Location = new Point(5, y);
            chk_enable.Name = "chk_enable";
            // Every control in the column shares the layout.Label size, so all rows have the same
            // width.
            chk_enable.Size = layout.Label;
            chk_enable.TabIndex = 0;
            chk_enable.Text = language.STR_Discrete25;
            // This handler also fires when Load sets Checked from the stored value, not only on
            // user clicks.
            chk_enable.CheckStateChanged += new System.EventHandler(this.chk_enable_CheckStateChanged);
            this.Controls.Add(chk_enable);
            y += layout.Space;
            //
            // label1
            //
            this.label1 = new System.Windows.Forms.Label();
            this.label1.Font = new Font("Tahoma", 10, FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(5, y);
            this.label1.Name = "label1";
            this.label1.Size = layout.Label;
            this.label1.Text = language.STR_LengthOption;
            this.Controls.Add(this.label1);
            y += layout.Space;
            //
            // cbo_option
            //
            this.cbo_option = new System.Windows.Forms.ComboBox();
            this.cbo_option.Location = new System.Drawing.Point(5, y);
            this.cbo_option.Name = "cbo_option";
            this.cbo_option.Size = layout.Label;
            this.cbo_option.TabIndex = 1;
            this.cbo_option.SelectedIndexChanged += new System.EventHandler(this.cbo_option_SelectedIndexChanged);
            this.Controls.Add(this.cbo_option);
            // The item order defines the indexes 0 to 3 (one fixed length, two fixed lengths,
            // range, any length). The switches in Apply, Load and both handlers rely on that
            // order.
            this.cbo_option.Items.Add(language.STR_LengthOptionItem1);
            this.cbo_option.Items.Add(language.STR_LengthOptionItem2);
            this.cbo_option.Items.Add(language.STR_LengthOptionItem3);
            this.cbo_option.Items.Add(language.STR_LengthOptionItem4);
            y += layout.Space;
            //
            // label2
            //
            this.label2 = new System.Windows.Forms.Label();
            this.label2.Font = new Font("Tahoma", 10, FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(5, y);
            this.label2.Name = "label2";
            this.label2.Size = layout.Label;
            // This placeholder text is replaced by cbo_option_SelectedIndexChanged as soon as Load
            // selects an option.
            this.label2.Text = "Length 1 (Min)";
            this.Controls.Add(this.label2);
            y += layout.Space;
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown1.Location = new System.Drawing.Point(5, y);
            // The ceiling set here is temporary; Load lowers both spinners to a maximum of 55
            // after loading the stored values.
            this.numericUpDown1.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = layout.Label;
            this.numericUpDown1.TabIndex = 2;
            // Both spinners share the same KeyUp and KeyPress handlers, which find the spinner
            // through sender.
            this.numericUpDown1.KeyUp += new KeyEventHandler(this.numericUpDown_KeyUp);
            this.numericUpDown1.KeyPress += new KeyPressEventHandler(this.numericUpDown_KeyPress);
            this.Controls.Add(this.numericUpDown1);
            y += layout.Space;
            //
            // label3
            //
            this.label3 = new System.Windows.Forms.Label();
            this.label3.Font = new Font("Tahoma", 10, FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(5, y);
            this.label3.Name = "label3";
            this.label3.Size = layout.Label;
            this.label3.Text = "Length 2 (Max)";
            this.Controls.Add(this.label3);
            y += layout.Space;
            //
            // numericUpDown2
            //
            this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown2.Location = new System.Drawing.Point(5, y);
            this.numericUpDown2.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.Size = layout.Label;
            this.numericUpDown2.TabIndex = 3;
            this.numericUpDown2.KeyUp += new KeyEventHandler(this.numericUpDown_KeyUp);
            this.numericUpDown2.KeyPress += new KeyPressEventHandler(this.numericUpDown_KeyPress);
            this.Controls.Add(this.numericUpDown2);
        }

        private void mnu_cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void mnu_apply_Click(object sender, EventArgs e)
        {
            // The wait cursor stays on until after WriteValue, then it is reset just before the
            // form closes.
            Cursor.Current = Cursors.WaitCursor;
            int value1 = Convert.ToInt32(this.numericUpDown1.Value);
            int value2 = Convert.ToInt32(this.numericUpDown2.Value);
            int index = cbo_option.SelectedIndex;
            switch (index)
            {
                case 0:
                    // One fixed length stores value1 in both fields and ignores the second
                    // spinner. For example, 12 becomes 12/12, which Load reads back as option 0.
                    mIndustrial2Of5Object.Length1 = mIndustrial2Of5Object.Length2 = value1;
                    break;
                case 1:
                    // Two fixed lengths always stores the larger value in Length1. For example, 8
                    // and 14 become Length1 14 and Length2 8, so Load sees length1 > length2 and
                    // reselects option 1. Equal values are stored equal and come back as option 0.
                    if (value1 < value2)
                    {
                        mIndustrial2Of5Object.Length1 = value2;
                        mIndustrial2Of5Object.Length2 = value1;
                    }
                    else
                    {
                        mIndustrial2Of5Object.Length1 = value1;
                        mIndustrial2Of5Object.Length2 = value2;
                    }
                    break;
                case 2:   //Length Within Range
                    // A range stores the smaller value in Length1. For example, 14 and 8 become
                    // Length1 8 and Length2 14, so Load sees length1 < length2 and reselects
                    // option 2.
                    if (value1 < value2)
                    {
                        mIndustrial2Of5Object.Length1 = value1;
                        mIndustrial2Of5Object.Length2 = value2;
                    }
                    else
                    {
                        mIndustrial2Of5Object.Length1 = value2;
                        mIndustrial2Of5Object.Length2 = value1;
                    }
                    break;
                case 3:   //Any Length
                    // Zero in both fields is the pair that Load reads as Any Length.
                    mIndustrial2Of5Object.Length1 = 0;
                    mIndustrial2Of5Object.Length2 = 0;
                    break;
                // With no selection (index -1), the lengths keep the values read in Load.
                default:
                    break;
            }
            // Default enable setting
            if (chk_enable.Checked)
            {
                mIndustrial2Of5Object.Enable = Enable_State.TRUE;
            }
            else
            {
                mIndustrial2Of5Object.Enable = Enable_State.FLASE;
            }
            // Settings reach the reader only here; mnu_cancel_Click closes without calling
            // WriteValue, so every edit is discarded.
            mIndustrial2Of5Object.WriteValue();
            //
            Cursor.Current = Cursors.Default;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void Industrial25Form_Load(object sender, EventArgs e)
        {
            // A new object is created on each load, and ReadValue fills its fields before anything
            // below reads them.
            mIndustrial2Of5Object = new Industrial2Of5(mManager);
            //
            mIndustrial2Of5Object.ReadValue();
            this.Text = language.AppName;
            this.mnu_apply.Text = language.STR_Apply;
            this.mnu_cancel.Text = language.STR_Cancel;
            // Default - enable or disable undefined
            if (mIndustrial2Of5Object.Enable == Enable_State.TRUE)
            {
                chk_enable.Checked = true;
            }
            else
            {
                chk_enable.Checked = false;
            }
            int length1 = mIndustrial2Of5Object.Length1;
            int length2 = mIndustrial2Of5Object.Length2;
            // Reverses the encoding used by Apply: 0/0 means Any Length, equal values mean one
            // fixed length, a larger first value means two fixed lengths, and a smaller first
            // value means a range.
            if ((length1 == 0) && (length2 == 0))
            {
                this.cbo_option.SelectedIndex = 3;   //Any Length
            }
            else
            {
                if (length1 == length2)
                    this.cbo_option.SelectedIndex = 0;   //One Fixed Length
                else if (length1 > length2)
                    this.cbo_option.SelectedIndex = 1;   //Two Fixed Lengths
                else
                    this.cbo_option.SelectedIndex = 2;   //Length Within Range
            }
            // The values are assigned while the spinners still have the ceiling of 255 set in
            // InitializeUIConrols; the ceiling is lowered to 55 only afterwards.
            this.numericUpDown1.Value = length1;
            this.numericUpDown2.Value = length2;
            this.numericUpDown1.Maximum = this.numericUpDown2.Maximum = 55; 
            this.numericUpDown1.Minimum = this.numericUpDown2.Minimum = 0;
            // Setting SelectedIndex above raises cbo_option_SelectedIndexChanged, which enables
            // spinners. This block runs last so that an unchecked box leaves the combo and both
            // spinners disabled.
            cbo_option.Enabled = chk_enable.Checked;
            if (false == chk_enable.Checked)
            {
                numericUpDown1.Enabled = false;
                numericUpDown2.Enabled = false;
            }
        }


        /// <summary>
        /// Enabling restores the spinner state that matches the current option, the same as in
        /// cbo_option_SelectedIndexChanged, but leaves the labels unchanged. Disabling turns off
        /// the combo and both spinners.
        /// </summary>
        private void chk_enable_CheckStateChanged(object sender, System.EventArgs e)
        {
            cbo_option.Enabled = chk_enable.Checked;
            if (false == chk_enable.Checked)
            {
                numericUpDown1.Enabled = false;
                numericUpDown2.Enabled = false;
            }
            else
            {
                // When Load sets Checked before any option is selected, the index is -1 and the
                // default case leaves the spinners as they are.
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
                    default:
                        break;
                }
            }
        }
        
        /// <summary>
        /// Pulls the value back into [Minimum, Maximum] after each key release. For example, with
        /// Maximum 55 a typed 80 becomes 55.
        /// </summary>
        private void numericUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            NumericUpDown n = (NumericUpDown)sender;
            if (n.Value > n.Maximum)
            {
                n.Value = n.Maximum;
            }
            if (n.Value < n.Minimum)
            {
                n.Value = n.Minimum;
            }
            return;
        }

        /// <summary>
        /// Field initializers run before the constructor body, so this instance is already
        /// available when InitializeUIConrols reads its strings.
        /// </summary>
        private ReaderConfig.Setting.LanguageSetting language = ReaderConfig.Setting.LanguageSetting.GetInstance();

        /// <summary>
        /// Only backspace (8) and the digits 0 to 9 get through. Setting Handled to true drops
        /// every other character, such as '-' or '.', so only non-negative whole numbers can be
        /// typed.
        /// </summary>
        private void numericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            int KeyChar = Convert.ToChar(e.KeyChar);
            switch (KeyChar)
            {
                case 8:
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
            return;
        }

        /// <summary>
        /// Besides enabling only the spinners the option uses, it relabels them. Only the range
        /// option shows min/max captions; the other options show Length 1/Length 2.
        /// </summary>
        private void cbo_option_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            switch (cbo_option.SelectedIndex)
            {
                case 0:   //One Fixed Length
                    numericUpDown1.Enabled = true;
                    numericUpDown2.Enabled = false;
                    label2.Text = language.STR_Length1;
                    label3.Text = language.STR_Length2;
                    break;
                case 1:   //Two Fixed Lengths
                    numericUpDown1.Enabled = true;
                    numericUpDown2.Enabled = true;
                    label2.Text = language.STR_Length1;
                    label3.Text = language.STR_Length2;
                    break;
                case 2:   //Length Within Range
                    numericUpDown1.Enabled = true;
                    numericUpDown2.Enabled = true;
                    label2.Text = language.STR_MinLength;
                    label3.Text = language.STR_MaxLength;
                    break;
                case 3:   //Any Length
                    numericUpDown1.Enabled = false;
                    numericUpDown2.Enabled = false;
                    label2.Text = language.STR_Length1;
                    label3.Text = language.STR_Length2;
                    break;
                default:
                    break;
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

        /// <summary>
        /// Builds the Apply/Cancel menu and the form frame. AutoScroll lets the control column
        /// scroll when it is taller than the 240×268 client area.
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
            // Industrial25Form
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "Industrial25Form";
            this.Load += new System.EventHandler(this.Industrial25Form_Load);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem mnu_apply;
        private System.Windows.Forms.MenuItem mnu_cancel;
        private TaltaTo.Mobile.Controls.SimpleCheckBox chk_enable;
        private System.Windows.Forms.ComboBox cbo_option;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.NumericUpDown numericUpDown2;
    }
}
