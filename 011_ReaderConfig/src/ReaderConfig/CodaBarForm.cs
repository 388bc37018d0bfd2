/*
 * Shows and edits the reader's Codabar settings through a CodaBar object built on the shared
 * ReaderManager. The constructor runs InitializeComponent for the menu and form properties, then
 * InitializeUIConrols, which stacks the controls top to bottom and picks a NOTIS combo box or a
 * NOTIS checkbox by device module. Load creates mCodaBarObject, calls ReadValue and copies its
 * values onto the controls. Apply copies them back, calls WriteValue and closes with OK, while
 * Cancel closes without writing. The enable checkbox and the length option combo decide which
 * inputs are editable.
 */
using TaltaTo.Reader.Barcode;
using System;
using System.Windows.Forms;
using ReaderConfig.Setting;

namespace ReaderConfig
{
    public class CodaBarForm : Form
    {
        #region -- Designer Variable --
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem mnu_apply;
        private System.Windows.Forms.MenuItem mnu_cancel;
        private TaltaTo.Mobile.Controls.SimpleCheckBox chk_enable;
        private System.Windows.Forms.ComboBox cbo_option;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.NumericUpDown numericUpDown2;
        private TaltaTo.Mobile.Controls.SimpleCheckBox chk_clsi;
        private TaltaTo.Mobile.Controls.SimpleCheckBox chk_notis;
        private System.Windows.Forms.ComboBox cbo_notis;
        #endregion

        #region -- Private Variable --
        /// <summary>
        /// Static, so every CodaBarForm instance shares this manager. Its getDeviceModule result
        /// decides which NOTIS controls get built. Load, Apply and Control_CheckState repeat the
        /// same test, and it must give the same answer there as at construction, because only one
        /// set of NOTIS controls exists.
        /// </summary>
        private static ReaderManager mManager = ReaderManager.getInstance();
        LanguageSetting language = LanguageSetting.GetInstance();
        #endregion
        #region -- CodaBar Form Constructor --

        public CodaBarForm()
        {
            // Builds the menu and form properties and hooks the Load handler. The data controls
            // are added afterwards by InitializeUIConrols, so they exist before Load fills them.
            InitializeComponent();

            InitializeUIConrols();
        }
        #endregion

        #region -- Designer Method --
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
            this.mainMenu1.MenuItems.Add(this.mnu_apply);
            this.mainMenu1.MenuItems.Add(this.mnu_cancel);
            this.mnu_apply.Text = "Apply";
            this.mnu_apply.Click += new System.EventHandler(this.mnu_apply_Click);
            this.mnu_cancel.Text = "Cancel";
            this.mnu_cancel.Click += new System.EventHandler(this.mnu_cancel_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "CodaBarForm";
            this.Load += new System.EventHandler(this.CodaBarForm_Load);
            this.ResumeLayout(false);
        }
        #endregion

        #region -- UI Control Initialize --
        /// <summary>
        /// Creates every data control in code. Each one is placed at x=5 and at a running y that
        /// grows by layout.Space after each control.
        /// </summary>
        public void InitializeUIConrols()
        {
            TaltaTo.Mobile.Utility.Platform.PlatformID platformID = TaltaTo.Mobile.Utility.Platform.GetID();
            TaltaTo.Mobile.Utility.DeviceModel deviceModel = TaltaTo.Mobile.Utility.Platform.GetModelID();
            ReaderLayout layout = Global.getInstance().GetLayout;

            int location = 10;
            // On Windows CE 5, 6 or 7 the form is maximized and the first row moves down by 20
            // scaled by layout.Ratio. With a Ratio of 2, the first control sits at y=50 instead of
            // 10.
            if (platformID == TaltaTo.Mobile.Utility.Platform.PlatformID.PID_CE_5 || platformID == TaltaTo.Mobile.Utility.Platform.PlatformID.PID_CE_6 || platformID == TaltaTo.Mobile.Utility.Platform.PlatformID.PID_CE_7)
            {
                this.WindowState = FormWindowState.Maximized;
                location += 20 * layout.Ratio;
            }
            
            chk_enable = new TaltaTo.Mobile.Controls.SimpleCheckBox();
            chk_enable.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            chk_enable.Location = new System.Drawing.Point(5, location);
            chk_enable.Name = "chk_enable";
            chk_enable.Size = layout.Label;
            chk_enable.TabIndex = 0;
            chk_enable.Text = language.STR_Codabar;
            // Toggling this box runs Control_CheckState, which enables or disables all the other
            // inputs together.
            chk_enable.CheckStateChanged += new System.EventHandler(this.chk_enable_CheckStateChanged);
            this.Controls.Add(chk_enable);
            location += (layout.Space);

            label1 = new System.Windows.Forms.Label();
            label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            label1.Location = new System.Drawing.Point(5, location);
            label1.Name = "label1";
            label1.Size = layout.Label;
            label1.Text = language.STR_LengthOption;
            this.Controls.Add(label1);
            location += (layout.Space);

            cbo_option = new ComboBox();
            cbo_option.Location = new System.Drawing.Point(5, location);
            cbo_option.Name = "cbo_option";
            cbo_option.Size = layout.Label;
            cbo_option.TabIndex = 1;
            cbo_option.SelectedIndexChanged += new System.EventHandler(this.cbo_option_SelectedIndexChanged);
            this.Controls.Add(cbo_option);
            // The item order matters to Load and Apply. Index 0 is one fixed length, indexes 1 and
            // 2 are two lengths with the larger or the smaller value stored in Length1, and index
            // 3 is both lengths zero.
            this.cbo_option.Items.Add(language.STR_LengthOptionItem1);
            this.cbo_option.Items.Add(language.STR_LengthOptionItem2);
            this.cbo_option.Items.Add(language.STR_LengthOptionItem3);
            this.cbo_option.Items.Add(language.STR_LengthOptionItem4);
            location += (layout.Space);

            label2 = new System.Windows.Forms.Label();
            label2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            label2.Location = new System.Drawing.Point(5, location);
            label2.Name = "label2";
            label2.Size = layout.Label;
            // Placeholder caption. cbo_option_SelectedIndexChanged replaces both length captions
            // once Load selects an option.
            label2.Text = "Length 1 (Min)";
            this.Controls.Add(label2);
            location += (layout.Space);

            numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            numericUpDown1.Location = new System.Drawing.Point(5, location);
            // The upper bound stays 255 until Load narrows both boxes to 0..55, after the stored
            // lengths have been assigned.
            numericUpDown1.Maximum = new decimal(new int[] {255,0,0,0});
            numericUpDown1.Name = "numericUpDown1";
            numericUpDown1.Size = layout.Label;
            numericUpDown1.TabIndex = 2;
            // Both boxes share these handlers. KeyUp clamps the value to the current range, and
            // KeyPress drops anything but digits and Backspace.
            numericUpDown1.KeyUp += new KeyEventHandler(numericUpDown_KeyUp);            
            numericUpDown1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            this.Controls.Add(numericUpDown1);
            location += (layout.Space);

            label3 = new System.Windows.Forms.Label();
            label3.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            label3.Location = new System.Drawing.Point(5, location);
            label3.Name = "label3";
            label3.Size = layout.Label;
            label3.Text = "Length 2 (Max)";
            this.Controls.Add(label3);
            location += (layout.Space);

            numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            numericUpDown2.Location = new System.Drawing.Point(5, location);
            numericUpDown2.Maximum = new decimal(new int[] {255,0,0,0});
            numericUpDown2.Name = "numericUpDown2";
            numericUpDown2.Size = layout.Label;
            numericUpDown2.TabIndex = 3;
            numericUpDown2.KeyUp += new KeyEventHandler(numericUpDown_KeyUp);         
            numericUpDown2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown_KeyPress);
            this.Controls.Add(numericUpDown2);
            location += (layout.Space);

            chk_clsi = new TaltaTo.Mobile.Controls.SimpleCheckBox();
            chk_clsi.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            chk_clsi.Location = new System.Drawing.Point(5, location);
            chk_clsi.Name = "chk_clsi";
            chk_clsi.Size = layout.Label;    
            chk_clsi.TabIndex = 4;
            chk_clsi.Text = language.STR_CLSIEditing;
            this.Controls.Add(chk_clsi);
            location += (layout.Space);

            // EX25 modules get a caption plus a five-entry NOTIS combo box whose index is the
            // stored value. Other modules get a single on/off checkbox.
            if (mManager.getDeviceModule == ReaderModule.IntermecEX25)
            {
                label4 = new System.Windows.Forms.Label();
                label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
                label4.Location = new System.Drawing.Point(5, location);
                label4.Name = "label4";
                label4.Size = layout.Label;
                label4.Text = language.STR_NOTISEditing;
                this.Controls.Add(label4);
                location += (layout.Space);

                cbo_notis = new ComboBox();
                cbo_notis.Location = new System.Drawing.Point(5, location);
                cbo_notis.Name = "cbo_notis";
                cbo_notis.Size = layout.Label;
                cbo_notis.TabIndex = 5;
                this.Controls.Add(cbo_notis);
                location += (layout.Space);
    
                label7 = new System.Windows.Forms.Label();
                label7.Location = new System.Drawing.Point(5, location);
                label7.Name = "label7";
                label7.Size = layout.Label;
                this.Controls.Add(label7);
            }
            else
            {
                // Only this branch creates chk_notis, so on EX25 modules it stays null and each
                // use of it sits behind the same module test.
                chk_notis = new TaltaTo.Mobile.Controls.SimpleCheckBox();
                chk_notis.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
                chk_notis.Location = new System.Drawing.Point(5, location);
                chk_notis.Name = "chk_clsi";
                chk_notis.Size = layout.Label;
                chk_notis.TabIndex = 5;
                chk_notis.Text = language.STR_NOTISEditing;
                this.Controls.Add(chk_notis);
            }

        }
        #endregion

        #region -- CodaBar Form Event --

        #region -- CodaBar Form Load --
        /// <summary>
        /// Reads the current settings into a new CodaBar object and copies them onto the controls.
        /// mCodaBarObject is created only here, so Apply relies on Load having run.
        /// </summary>
        private void CodaBarForm_Load(object sender, EventArgs e)
        {
            this.Text = language.AppName;
            mnu_apply.Text = language.STR_Apply;
            mnu_cancel.Text = language.STR_Cancel;

            mCodaBarObject = new CodaBar(mManager);
            mCodaBarObject.ReadValue();

            Enable_State enable = mCodaBarObject.Enable;
            // NotSupport leaves the box disabled. The check at the end of Load then turns every
            // other input off as well.
            switch (enable)
            {
                case Enable_State.FLASE:
                    this.chk_enable.Checked = false;
                    this.chk_enable.Enabled = true;
                    break;
                case Enable_State.TRUE:
                    this.chk_enable.Checked = true;
                    this.chk_enable.Enabled = true;
                    break;
                case Enable_State.NotSupport:
                    this.chk_enable.Enabled = false;
                    break;
            }
            
            this.chk_clsi.Checked = mCodaBarObject.CLSIEditing;

            if (mManager.getDeviceModule == ReaderModule.IntermecEX25)
            {
                this.cbo_notis.Items.Clear();
                this.cbo_notis.Items.Add(language.STR_NotisItem1);
                this.cbo_notis.Items.Add(language.STR_NotisItem2);
                this.cbo_notis.Items.Add(language.STR_NotisItem3);
                this.cbo_notis.Items.Add(language.STR_NotisItem4);
                this.cbo_notis.Items.Add(language.STR_NotisItem5);

                // NOTISEditing is used directly as the list index, so it has to fall in 0..4 to
                // match the five entries added above.
                this.cbo_notis.SelectedIndex = mCodaBarObject.NOTISEditing;
            }
            else
            {
                // Any nonzero stored value shows as checked, and Apply writes back 1. A stored 3
                // therefore becomes 1 after Apply on these modules.
                if (mCodaBarObject.NOTISEditing == 0)
                {
                    chk_notis.Checked = false;
                }
                else
                {
                    chk_notis.Checked = true;
                }
            }

            int len1 = mCodaBarObject.Length1;
            int len2 = mCodaBarObject.Length2;

            // The option is derived from the stored lengths: 0 and 0 gives index 3, equal lengths
            // give 0, a larger Length1 gives 1 and a smaller one gives 2. For example, 4 and 10
            // select index 2. Setting SelectedIndex fires cbo_option_SelectedIndexChanged, which
            // sets the captions and enables the length boxes.
            if (len1 == 0 && len2 == 0)
            {
                this.cbo_option.SelectedIndex = 3;
            }
            else if (len1 == len2)
            {
                this.cbo_option.SelectedIndex = 0;
            }
            else if (len1 > len2)
            {
                this.cbo_option.SelectedIndex = 1;
            }
            else
            {
                this.cbo_option.SelectedIndex = 2;
            }

            // The values are assigned while the maximum is still 255 from InitializeUIConrols; the
            // 0..55 range applies from the next line on.
            numericUpDown1.Value = len1;
            numericUpDown2.Value = len2;

            numericUpDown1.Maximum = numericUpDown2.Maximum = new decimal(55);
            numericUpDown1.Minimum = numericUpDown2.Minimum = new decimal(0);

            // The option handler above enables the length boxes without regard to chk_enable, and
            // it ran after chk_enable was set. This call turns the inputs back off when Codabar is
            // off or unsupported.
            if (!chk_enable.Checked)
            {
                Control_CheckState(false);
            }
        }
        #endregion

        #region -- CodaBar Form Cancel --
        /// <summary>
        /// Closes without calling WriteValue, so any edits stay only in the controls.
        /// </summary>
        private void mnu_cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion

        #region -- CodaBar Form Apply --
        /// <summary>
        /// Copies the controls back into mCodaBarObject and writes them in one WriteValue call,
        /// showing the wait cursor meanwhile.
        /// </summary>
        private void mnu_apply_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            int i1 = Convert.ToInt32(numericUpDown1.Value), i2 = Convert.ToInt32(numericUpDown2.Value);
            int option = cbo_option.SelectedIndex;

            // This is the inverse of the mapping in Load. Option 0 stores i1 twice, 1 puts the
            // larger value in Length1, 2 puts the smaller value there, and 3 zeros both. For
            // example, option 1 with 3 and 8 stores Length1=8 and Length2=3. Any other index
            // matches no case and leaves the read lengths as they were. Option 0 with 0 reloads
            // next time as option 3, and option 1 with equal values reloads as option 0.
            switch (option)
            {
                case 0:
                    mCodaBarObject.Length1 = mCodaBarObject.Length2 = i1;
                    break;
                case 1:
                    if (i1 < i2)
                    {
                        mCodaBarObject.Length1 = i2;
                        mCodaBarObject.Length2 = i1;
                    }
                    else
                    {
                        mCodaBarObject.Length1 = i1;
                        mCodaBarObject.Length2 = i2;
                    }
                    break;
                case 2:

                    if (i1 < i2)
                    {
                        mCodaBarObject.Length1 = i1;
                        mCodaBarObject.Length2 = i2;
                    }
                    else
                    {
                        mCodaBarObject.Length1 = i2;
                        mCodaBarObject.Length2 = i1;
                    }
                    break;
                case 3:
                    mCodaBarObject.Length1 = 0;
                    mCodaBarObject.Length2 = 0;
                    break;
            }

            if (chk_enable.Checked)
            {
                this.mCodaBarObject.Enable = Enable_State.TRUE;
            }
            else
            {
                this.mCodaBarObject.Enable = Enable_State.FLASE;
            }

            this.mCodaBarObject.CLSIEditing = chk_clsi.Checked;
            
            // Same module test as in InitializeUIConrols. The combo index goes straight into
            // NOTISEditing, while the checkbox maps to 0 or 1.
            if (mManager.getDeviceModule == ReaderModule.IntermecEX25)
            {
                this.mCodaBarObject.NOTISEditing = cbo_notis.SelectedIndex;
            }
            else
            {
                if (chk_notis.Checked == false)
                {
                    mCodaBarObject.NOTISEditing = 0;
                }
                else
                {
                    mCodaBarObject.NOTISEditing = 1;
                }
            }

            mCodaBarObject.WriteValue();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion
        
        #region -- Enable CheckBox CheckState Changed --
        /// <summary>
        /// Enables or disables the option combo, the CLSI box and whichever NOTIS control exists.
        /// When enabling, the length boxes follow the selected option the same way
        /// cbo_option_SelectedIndexChanged sets them: index 0 leaves only the first box editable,
        /// and index 3 leaves neither editable.
        /// </summary>
        private void Control_CheckState(bool enable)
        {
            cbo_option.Enabled = chk_clsi.Enabled = enable;

            // label4 and cbo_notis exist only on EX25 modules and chk_notis only on others, so
            // this branch has to mirror the one that built them.
            if (mManager.getDeviceModule == ReaderModule.IntermecEX25)
            {
                label4.Enabled =  cbo_notis.Enabled = enable;
            }
            else
            {
                chk_notis.Enabled = enable;
            }

            if (!enable)
            {
                numericUpDown1.Enabled = numericUpDown2.Enabled = false;
            }
            else
            {
                int option = cbo_option.SelectedIndex;

                switch (option)
                {
                    case 0:
                        numericUpDown1.Enabled = true;
                        numericUpDown2.Enabled = false;
                        break;
                    case 1:
                    case 2:
                        numericUpDown1.Enabled = numericUpDown2.Enabled = true;
                        break;
                    case 3:
                        numericUpDown1.Enabled = numericUpDown2.Enabled = false;
                        break;
                }
            }
        }
        
        private void chk_enable_CheckStateChanged(object sender, EventArgs e)
        {
            // The sender is cast to CheckBox, so this handler relies on SimpleCheckBox deriving
            // from CheckBox.
            CheckBox checkBox = (CheckBox)sender;
            Control_CheckState(checkBox.Checked);
        }
        #endregion
        
        #region --NumericUpDown Key_Up--

        /// <summary>
        /// Pulls the value back into Minimum..Maximum after each key release. After Load that range
        /// is 0..55, so a value of 99 is reset to 55.
        /// </summary>
        void numericUpDown_KeyUp(object sender, KeyEventArgs e)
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
        /// Accepts only Backspace (8) and the digits 0 to 9 (48 to 57). Setting Handled to true
        /// drops every other character, including a minus sign, so a negative value cannot be
        /// typed.
        /// </summary>
        private void numericUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // 0~9,Backspace 可接受，其他鍵1被處理 
            if ((e.KeyChar == (char)8) || //Backspace鍵 
             (e.KeyChar == (char)48) || //0 
             (e.KeyChar == (char)49) || //1 
             (e.KeyChar == (char)50) || //2 
             (e.KeyChar == (char)51) || //3 
             (e.KeyChar == (char)52) || //4 
             (e.KeyChar == (char)53) || //5 
             (e.KeyChar == (char)54) || //6 
             (e.KeyChar == (char)55) || //7 
             (e.KeyChar == (char)56) || //8 
             (e.KeyChar == (char)57))   //9 
            { e.Handled = false; } //引發KeyPress的控制項項可繼續使用 
            else
            {
                //非數值關閉KeyPress事件
                e.Handled = true;
            }
        }
        #endregion
        #region -- Option Combo Box Event --
        /// <summary>
        /// Sets which length boxes are editable and relabels them. Only index 2 uses the minimum
        /// and maximum captions, matching Apply, which stores the smaller value in Length1 for that
        /// option.
        /// </summary>
        private void cbo_option_SelectedIndexChanged(object sender, EventArgs e)
        {
            int option = cbo_option.SelectedIndex;

            switch (option)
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
        #endregion
        #endregion
        #region -- CodaBar Object --
        /// <summary>
        /// Created in Load and used by Apply. It holds the values between ReadValue and WriteValue.
        /// </summary>
        private CodaBar mCodaBarObject;
        #endregion
    }
}
