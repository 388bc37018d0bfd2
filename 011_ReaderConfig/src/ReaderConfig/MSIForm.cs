/*
 * Builds and runs a Windows Forms dialog that shows and edits the MSI barcode settings of the
 * reader held by the shared ReaderManager. The constructor creates the menu, then lays out the
 * settings controls top to bottom in code. The algorithm combo and its labels are added only when
 * the device module is not IntermecEX25. The Load handler creates an MSI object, reads its values
 * and fills the controls, while control events keep the length boxes and algorithm combo enabled
 * to match the current choices. Apply copies the controls back into the same MSI object and calls
 * WriteValue; Cancel closes without writing.
 */
#region ---Human Const Area---
#endregion

#region ---Import Namespace---
using System;
using System.Drawing;
using System.Windows.Forms;

using TaltaTo.Reader.Barcode;
using TaltaTo.Mobile.Utility;
using TaltaTo.Mobile.Controls;
#endregion

namespace ReaderConfig
{
    /// <summary>
    /// Summary description for MSIForm.
    /// </summary>
    public class MSIForm : System.Windows.Forms.Form
    {
        #region ---Private Variable Area---
        /// <summary>
        /// Localized text for every label, combo item and menu caption comes from this shared
        /// instance.
        /// </summary>
        private Setting.LanguageSetting language = Setting.LanguageSetting.GetInstance();
        /// <summary>
        /// Static, so all MSIForm instances use the one ReaderManager; its device module decides
        /// which controls are built and how check digit values are encoded.
        /// </summary>
        private static ReaderManager mManager = ReaderManager.getInstance();
        /// <summary>
        /// Created and filled in MSIForm_Load and written back by mnu_apply_Click, so it is null
        /// until the form has loaded.
        /// </summary>
        private MSI mMSIObject;

        private TaltaTo.Mobile.Controls.SimpleCheckBox chk_enable;
        private TaltaTo.Mobile.Controls.SimpleCheckBox chk_transmit;
        /// <summary>
        /// Index 0 is one fixed length, 1 two discrete lengths, 2 a range and 3 any length,
        /// following the order of the four items added in InitializeUIConrols.
        /// </summary>
        private System.Windows.Forms.ComboBox cbo_option;
        private System.Windows.Forms.ComboBox cbo_checkdigit;
        /// <summary>
        /// Stays null on an IntermecEX25 module, because InitializeUIConrols creates it only for
        /// other modules; every use outside the non-IntermecEX25 branch of MSIForm_Load checks for
        /// null first.
        /// </summary>
        private System.Windows.Forms.ComboBox cbo_algorithm;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// numericUpDown1 and numericUpDown2 hold the two MSI length values; which of them is
        /// enabled follows the cbo_option selection.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.NumericUpDown numericUpDown2;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        #region ---Public Function Area---
        /// <summary>
        /// InitializeComponent runs first so the menu exists; the controls built by
        /// InitializeUIConrols are filled later in MSIForm_Load, which needs them already created.
        /// </summary>
        public MSIForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            InitializeUIConrols();
        }
        #endregion

        #region ---Override Function Area---
        #endregion

        #region ---Private Function Area---
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem mnu_apply;
        private System.Windows.Forms.MenuItem mnu_cancel;
        /// <summary>
        /// Lays out the controls in one column at x = 5, raising Position by Layout.Space before
        /// each control after the first, so insertion order is the visual order; every control
        /// takes the Layout.Label size.
        /// </summary>
        public void InitializeUIConrols()
        {
            int Position = 10;
            Platform.GetModelID();
            ReaderLayout Layout = Global.getInstance().GetLayout;
            // On CE 5, 6 and 7 the form is maximized and the first row moves down by 20 *
            // Layout.Ratio; for example a Ratio of 2 starts the column at 10 + 40 = 50.
            if (Platform.GetID() == Platform.PlatformID.PID_CE_5 || 
                Platform.GetID() == Platform.PlatformID.PID_CE_6 || 
                Platform.GetID() == Platform.PlatformID.PID_CE_7)
            {
                this.WindowState = FormWindowState.Maximized;
                Position += 20 * Layout.Ratio;
            }

            chk_enable = new TaltaTo.Mobile.Controls.SimpleCheckBox();
            this.chk_enable.Font = new System.Drawing.Font("Tahoma", 10.0F, System.Drawing.FontStyle.Bold);
            this.chk_enable.Location = new System.Drawing.Point(5, Position);
            this.chk_enable.Name = "chk_enable";
            this.chk_enable.Size = Layout.Label;
            this.chk_enable.TabIndex = 0;
            this.chk_enable.Text = language.STR_MSI;
            this.chk_enable.CheckStateChanged += new System.EventHandler(this.chk_enable_CheckStateChanged);
            this.Controls.Add(chk_enable);

            Position += Layout.Space;
            label1 = new System.Windows.Forms.Label();
            this.label1.Font = new System.Drawing.Font("Tahoma", 10.0F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(5, Position);
            this.label1.Name = "label1";
            this.label1.Size = Layout.Label;
            this.label1.Text = language.STR_LengthOption;
            this.Controls.Add(label1);

            Position += Layout.Space;
            this.cbo_option = new System.Windows.Forms.ComboBox();
            this.cbo_option.Location = new System.Drawing.Point(5, Position);
            this.cbo_option.Name = "cbo_option";
            this.cbo_option.Size = Layout.Label;
            this.cbo_option.TabIndex = 1;
            this.cbo_option.SelectedIndexChanged += new System.EventHandler(this.cbo_option_SelectedIndexChanged);
            this.Controls.Add(cbo_option);
            // The order of these items must match the index cases in
            // cbo_option_SelectedIndexChanged, Control_CheckState, MSIForm_Load and
            // mnu_apply_Click.
            cbo_option.Items.Add(language.STR_LengthOptionItem1);
            cbo_option.Items.Add(language.STR_LengthOptionItem2);
            cbo_option.Items.Add(language.STR_LengthOptionItem3);
            cbo_option.Items.Add(language.STR_LengthOptionItem4);

            Position += Layout.Space;
            this.label2 = new System.Windows.Forms.Label();
            this.label2.Font = new System.Drawing.Font("Tahoma", 10.0F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(5, Position);
            this.label2.Name = "label2";
            this.label2.Size = Layout.Label;
            this.label2.Text = "Length 1 (Min)";
            this.Controls.Add(label2);

            Position += Layout.Space;
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown1.Location = new System.Drawing.Point(5, Position);
            // Initial limit of 255; MSIForm_Load narrows both boxes to 0–55 after assigning the
            // stored values.
            this.numericUpDown1.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = Layout.Label;
            this.numericUpDown1.TabIndex = 2;
            // Both length boxes share the same two key handlers, which cast sender, so any control
            // hooked to them must be a NumericUpDown.
            this.numericUpDown1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDown_KeyUp);
            this.numericUpDown1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            this.Controls.Add(numericUpDown1);

            Position += Layout.Space;
            this.label3 = new System.Windows.Forms.Label();
            this.label3.Font = new System.Drawing.Font("Tahoma", 10.0F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(5, Position);
            this.label3.Name = "label3";
            this.label3.Size = Layout.Label;
            this.label3.Text = "Length 2 (Max)";
            this.Controls.Add(label3);

            Position += Layout.Space;
            this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown2.Location = new System.Drawing.Point(5, Position);
            this.numericUpDown2.Maximum = new decimal(new int[] { 255, 0, 0, 0});
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.Size = Layout.Label;
            this.numericUpDown2.TabIndex = 3;
            this.numericUpDown2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDown_KeyUp);
            this.numericUpDown2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            this.Controls.Add(numericUpDown2);

            Position += Layout.Space;
            this.label4 = new System.Windows.Forms.Label();
            this.label4.Font = new System.Drawing.Font("Tahoma", 10.0F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(5, Position);
            this.label4.Name = "label4";
            this.label4.Size = Layout.Label;
            this.label4.Text = language.STR_CheckDigitOption;
            this.Controls.Add(label4);

            Position += Layout.Space;
            this.cbo_checkdigit = new System.Windows.Forms.ComboBox();
            this.cbo_checkdigit.Location = new System.Drawing.Point(5, Position);
            this.cbo_checkdigit.Name = "cbo_checkdigit";
            this.cbo_checkdigit.Size = Layout.Label;
            this.cbo_checkdigit.TabIndex = 4;
            this.cbo_checkdigit.SelectedIndexChanged += new System.EventHandler(this.cbo_checkdigit_SelectedIndexChanged);
            this.Controls.Add(cbo_checkdigit);
            // Index 0 is one check digit and 1 two; how an index maps to the stored
            // VerifyCheckDigit value depends on the module, see MSIForm_Load and mnu_apply_Click.
            cbo_checkdigit.Items.Add(language.STR_OneCheckDigit);
            cbo_checkdigit.Items.Add(language.STR_TwoCheckDigit);

            Position += Layout.Space;
            chk_transmit = new TaltaTo.Mobile.Controls.SimpleCheckBox();
            this.chk_transmit.Font = new System.Drawing.Font("Tahoma", 10.0F, System.Drawing.FontStyle.Bold);
            this.chk_transmit.Location = new System.Drawing.Point(5, Position);
            this.chk_transmit.Name = "chk_transmit";
            this.chk_transmit.Size = Layout.Label;
            this.chk_transmit.TabIndex = 5;
            this.chk_transmit.Text = language.STR_TransmitCheckDigit;
            this.Controls.Add(chk_transmit);

            // Only non-IntermecEX25 modules get the algorithm label and combo; on IntermecEX25,
            // cbo_algorithm, label7 and label8 remain null.
            if (mManager.getDeviceModule != ReaderModule.IntermecEX25)
            {
                Position += Layout.Space;
                this.label7 = new System.Windows.Forms.Label();
                this.label7.Font = new System.Drawing.Font("Tahoma", 10.0F, System.Drawing.FontStyle.Bold);
                this.label7.Location = new System.Drawing.Point(5, Position);
                this.label7.Name = "label5";
                this.label7.Size = Layout.Label;
                this.label7.Text = language.STR_Algorithm;
                this.Controls.Add(label7);

                Position += Layout.Space;
                this.cbo_algorithm = new System.Windows.Forms.ComboBox();
                this.cbo_algorithm.Location = new System.Drawing.Point(5, Position);
                this.cbo_algorithm.Name = "cbo_algorithm";
                this.cbo_algorithm.Size = Layout.Label;
                this.cbo_algorithm.TabIndex = 19;
                this.Controls.Add(cbo_algorithm);
                // Index 0 and 1 are written directly as CheckDigitAlgorithm 0 and 1 in
                // mnu_apply_Click, and read back the same way in MSIForm_Load.
                cbo_algorithm.Items.Add(language.STR_Modulo10And11);
                cbo_algorithm.Items.Add(language.STR_DoubleModulo10);

                Position += Layout.Space;
                this.label8 = new System.Windows.Forms.Label();
                this.label8.Location = new System.Drawing.Point(5, Position);
                this.label8.Name = "label8";
                this.label8.Size = Layout.Label;
                this.Controls.Add(label8);
            }
        }

        /// <summary>
        /// Closes with DialogResult.Cancel without calling WriteValue, so edits made in the
        /// controls are dropped and the reader settings stay as read.
        /// </summary>
        private void mnu_cancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Copies every control into mMSIObject, writes it with one WriteValue call and closes with
        /// DialogResult.OK. A setting whose combo has no selection keeps the value read in
        /// MSIForm_Load, except VerifyCheckDigit on non-IntermecEX25 modules, which is written from
        /// the index as it is.
        /// </summary>
        private void mnu_apply_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            
            int Length1 = Convert.ToInt32(this.numericUpDown1.Value);
            int Length2 = Convert.ToInt32(this.numericUpDown2.Value);
            int Selected = this.cbo_option.SelectedIndex;
            // Maps the length option to the pair stored in the MSI object; the order chosen here
            // is what MSIForm_Load relies on to recover the option on the next read.
            switch (Selected)
            {
                case 0:
                    // One fixed length gives both values from the first box, e.g. 12 stores 12/12.
                    // A 0 here stores 0/0, which MSIForm_Load reads back as option 3.
                    this.mMSIObject.Length1 = this.mMSIObject.Length2 = Length1;
                    break;
                case 1:
                    // Two discrete lengths are stored larger first, e.g. boxes 8 and 14 store
                    // Length1 = 14 and Length2 = 8, so Length1 > Length2 reloads as option 1;
                    // equal boxes store equal values and reload as option 0.
                    if (Length1 < Length2)
                    {
                        this.mMSIObject.Length1 = Length2;
                        this.mMSIObject.Length2 = Length1;
                    }
                    else
                    {
                        this.mMSIObject.Length1 = Length1;
                        this.mMSIObject.Length2 = Length2;
                    }
                    break;
                case 2:
                    // A range is stored smaller first, e.g. boxes 30 and 6 store 6 and 30, so
                    // Length1 < Length2 reloads as option 2.
                    if (Length1 < Length2)
                    {
                        this.mMSIObject.Length1 = Length1;
                        this.mMSIObject.Length2 = Length2;
                    }
                    else
                    {
                        this.mMSIObject.Length1 = Length2;
                        this.mMSIObject.Length2 = Length1;
                    }
                    break;
                case 3:
                    // Any length is encoded as 0/0, whatever the boxes hold.
                    this.mMSIObject.Length1 = 0;
                    this.mMSIObject.Length2 = 0;
                    break;
            }
            
            if (this.chk_enable.Checked)
                this.mMSIObject.Enable = Enable_State.TRUE;
            else
                this.mMSIObject.Enable = Enable_State.FLASE;
            
            this.mMSIObject.TransmitCheckDigit = this.chk_transmit.Checked;
            // cbo_algorithm exists only for non-IntermecEX25 modules, so this test picks the
            // module's encoding: those modules store the check digit index as is, while
            // IntermecEX25 stores index + 1.
            if (cbo_algorithm != null)
            {
                Selected = this.cbo_algorithm.SelectedIndex;
                // Indices other than 0 and 1, including no selection, leave CheckDigitAlgorithm as
                // read.
                switch (Selected)
                {
                    case 0:
                        this.mMSIObject.CheckDigitAlgorithm = 0;
                        break;
                    case 1:
                        this.mMSIObject.CheckDigitAlgorithm = 1;
                        break;
                    default:
                        break;
                }
                this.mMSIObject.VerifyCheckDigit = this.cbo_checkdigit.SelectedIndex;
            }
            else
            {
                // IntermecEX25 encoding: index 0 writes 1 and index 1 writes 2, the reverse of the
                // mapping in MSIForm_Load; no selection keeps the read value.
                switch (this.cbo_checkdigit.SelectedIndex)
                {
                    case 0:
                        this.mMSIObject.VerifyCheckDigit = 1;
                        break;
                    case 1:
                        this.mMSIObject.VerifyCheckDigit = 2;
                        break;
                    default:
                        break;
                }
            }

            // Changes reach the reader only through this single call; the wait cursor set at the
            // start is restored after it returns.
            this.mMSIObject.WriteValue();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Runs when the form is first shown: reads the current settings into a new MSI object and
        /// fills the controls. Setting the check box and combo selections here fires their change
        /// handlers, which toggle the other controls.
        /// </summary>
        private void MSIForm_Load(object sender, System.EventArgs e)
        {
            this.mMSIObject = new MSI(mManager);
            this.mMSIObject.ReadValue();
            this.Text = language.AppName;
            // Replaces the fixed Apply and Cancel captions set in InitializeComponent with
            // localized text.
            this.mnu_apply.Text = language.STR_Apply;
            this.mnu_cancel.Text = language.STR_Cancel;
            if (mMSIObject.Enable == Enable_State.TRUE)
                this.chk_enable.Checked = true;
            else
                this.chk_enable.Checked = false;
            this.chk_transmit.Checked = this.mMSIObject.TransmitCheckDigit;
            // For IntermecEX25, stored values 1 and 2 select index 0 and 1, and any other value
            // leaves no selection. Other modules use the stored value directly as the index;
            // cbo_algorithm exists in that branch because it was built under the same module test.
            if (mManager.getDeviceModule == ReaderModule.IntermecEX25)
            {
                switch (this.mMSIObject.VerifyCheckDigit)
                {
                    case 1:
                        this.cbo_checkdigit.SelectedIndex = 0;
                        break;
                    case 2:
                        this.cbo_checkdigit.SelectedIndex = 1;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                this.cbo_checkdigit.SelectedIndex = this.mMSIObject.VerifyCheckDigit;
                this.cbo_algorithm.SelectedIndex = this.mMSIObject.CheckDigitAlgorithm;
            }

            int Length1 = (int)this.mMSIObject.Length1;
            int Length2 = (int)this.mMSIObject.Length2;

            // Recovers the option from the pair, e.g. 0/0 gives 3, 10/10 gives 0, 14/8 gives 1 and
            // 6/30 gives 2, matching how mnu_apply_Click orders the pair.
            if (Length1 == 0 && Length2 == 0)
                this.cbo_option.SelectedIndex = 3; // One discrete length: ANY 
            else if (Length1 == Length2)
                this.cbo_option.SelectedIndex = 0; // One discrete length: LENGTH
            else if (Length1 > Length2)
                this.cbo_option.SelectedIndex = 1; // Two discrete lengths: LENGTH1 AND LENGTH2
            else
                this.cbo_option.SelectedIndex = 2; // Length within range: LENGTH1 TO LENGTH2

            // The values are assigned while the 255 limit from InitializeUIConrols is still in
            // force, and only then are both ranges narrowed to 0–55.
            this.numericUpDown1.Value = Length1;
            this.numericUpDown2.Value = Length2;
            this.numericUpDown1.Maximum = this.numericUpDown2.Maximum = new decimal(new int[] { 55, 0, 0, 0 });
            this.numericUpDown1.Minimum = this.numericUpDown2.Minimum = new decimal(new int[] { 0, 0, 0, 0 });            

            // Must follow the cbo_option selection above: that selection fires
            // cbo_option_SelectedIndexChanged, which enables length boxes regardless of
            // chk_enable, so a disabled setting is re-applied here to grey everything out.
            if (!this.chk_enable.Checked)
            {
                Control_CheckState(false);
            }
        }

        /// <summary>
        /// Enables or disables the editing controls as a group; when enabling, the length boxes
        /// follow the cbo_option index, and with no selection they keep their current state.
        /// </summary>
        private void Control_CheckState(bool enable)
        {
            this.cbo_option.Enabled = enable;
            this.cbo_checkdigit.Enabled = enable;
            this.chk_transmit.Enabled = enable;
            if (this.cbo_algorithm != null)
            {
                this.cbo_algorithm.Enabled = enable;
            }

            if (!enable)
            {
                this.numericUpDown1.Enabled = false;
                this.numericUpDown2.Enabled = false;
            }
            else
            {
                switch (this.cbo_option.SelectedIndex)
                {
                    case 0://LENGTH
                        this.numericUpDown1.Enabled = true;
                        this.numericUpDown2.Enabled = false;
                        break;
                    case 1://LENGTH1, LENGTH2
                    case 2://LENGTH1 ~ LENGTH2
                        this.numericUpDown1.Enabled = true;
                        this.numericUpDown2.Enabled = true;
                        break;
                    case 3://ANY
                        this.numericUpDown1.Enabled = false;
                        this.numericUpDown2.Enabled = false;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Casts sender, so it must be attached only to a SimpleCheckBox; here that is chk_enable.
        /// </summary>
        private void chk_enable_CheckStateChanged(object sender, System.EventArgs e)
        {
            TaltaTo.Mobile.Controls.SimpleCheckBox Object = (TaltaTo.Mobile.Controls.SimpleCheckBox)sender;
            Control_CheckState(Object.Checked);
        }

        /// <summary>
        /// Pulls a typed value back into Minimum–Maximum after each key release, e.g. typing 99
        /// under the 0–55 range set in MSIForm_Load leaves 55.
        /// </summary>
        private void numericUpDown_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            System.Windows.Forms.NumericUpDown Object = (System.Windows.Forms.NumericUpDown)sender;
            if (Object.Value > Object.Maximum)
                Object.Value = Object.Maximum;
            if (Object.Value < Object.Minimum)
                Object.Value = Object.Minimum;
        }

        /// <summary>
        /// Lets only digits and Backspace through by marking every other character as handled, so
        /// the boxes cannot receive signs, separators or letters.
        /// </summary>
        private void numericUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case (char)Keys.Back:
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
        /// Enables the boxes each option needs and relabels them: option 0 uses only the first box,
        /// 1 and 2 use both, 3 uses neither. Only the range option switches the labels to minimum
        /// and maximum text. It does not consult chk_enable.
        /// </summary>
        private void cbo_option_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            switch (this.cbo_option.SelectedIndex)
            {
                case 0://LENGTH
                    this.numericUpDown1.Enabled = true;
                    this.numericUpDown2.Enabled = false;
                    
                    label2.Text = language.STR_Length1;
                    label3.Text = language.STR_Length2;

                    break;
                case 1://LENGTH1, LENGTH2
                    this.numericUpDown1.Enabled = true;
                    this.numericUpDown2.Enabled = true;
                    
                    label2.Text = language.STR_Length1;
                    label3.Text = language.STR_Length2;

                    break;
                case 2://LENGTH1 ~ LENGTH2
                    this.numericUpDown1.Enabled = true;
                    this.numericUpDown2.Enabled = true;

                    label2.Text = language.STR_MinLength;
                    label3.Text = language.STR_MaxLength;

                    break;
                case 3://ANY
                    this.numericUpDown1.Enabled = false;
                    this.numericUpDown2.Enabled = false;

                    label2.Text = language.STR_Length1;
                    label3.Text = language.STR_Length2;

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// With one check digit selected (index 0) the algorithm combo is disabled, otherwise
        /// enabled; nothing happens on IntermecEX25, where the combo is absent.
        /// </summary>
        private void cbo_checkdigit_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.cbo_algorithm != null)
            {
                if (this.cbo_checkdigit.SelectedIndex == 0)
                {
                    this.cbo_algorithm.Enabled = false;
                }
                else
                {
                    this.cbo_algorithm.Enabled = true;
                }
            }
        }
        #endregion

        #region ---Event Handling Function Area---
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// base.Dispose also disposes the controls in the Controls collection, which include those
        /// created in InitializeUIConrols.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds only the Apply/Cancel menu and the form properties and hooks MSIForm_Load; the
        /// settings controls are created separately in InitializeUIConrols.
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
            // MSIForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "MSIForm";
            this.Load += new System.EventHandler(this.MSIForm_Load);
            this.ResumeLayout(false);
            
        }
        #endregion
    }
}
