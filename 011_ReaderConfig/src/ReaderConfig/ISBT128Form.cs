/*
 * Builds a settings screen for ISBT 128 handling within Code 128. It sets the enable flag, the
 * concatenation mode and the concatenation redundancy count, and reads and writes them through a
 * Code128 object tied to the shared ReaderManager. The constructor runs InitializeComponent for
 * the Apply and Cancel menu, then InitializeUIConrols to stack the controls. Load copies reader
 * values into them, and Apply copies them back and calls WriteValue. The redundancy label and
 * NumericUpDown are created only when the device module is not IntermecEX25, so numericUpDown1 is
 * checked for null wherever it is used. Its key handlers let only digits and backspace through and
 * clamp the value to 2 through 20.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Helper;
using Helper.File.Setting;
using Microsoft.WindowsCE.Forms;
using ReaderConfig.Setting;
using TaltaTo.Mobile.Controls;
using TaltaTo.Mobile.Utility;
using TaltaTo.Reader.Barcode;

namespace ReaderConfig
{
    public class ISBT128Form : Form
    {       
        #region "Private"
        /// <summary>
        /// Static, so every instance of this form shares the ReaderManager returned by getInstance.
        /// </summary>
        private static ReaderManager mManager = ReaderManager.getInstance();
        /// <summary>
        /// Assigned in the Load handler, so the Apply handler depends on Load having run before it.
        /// </summary>
        private Code128 mCode128Object;
        LanguageSetting language =
            (LanguageSetting)AbstractXMLSetting<LanguageSetting>.GetInstance();        
        #endregion

        #region "Components Initializing"
        TaltaTo.Mobile.Controls.SimpleCheckBox chk_enable;
        System.Windows.Forms.ComboBox cbo_concatenation;
        System.Windows.Forms.Label label1;
        System.Windows.Forms.Label label2;
        System.Windows.Forms.NumericUpDown numericUpDown1;

        private System.ComponentModel.IContainer components;
        private MainMenu mainMenu1;
        private MenuItem mnu_apply;
        private MenuItem mnu_cancel;
        #endregion

        #region "Constructure"
        public ISBT128Form()
        {
            InitializeComponent();
            InitializeUIConrols();
        }
        #endregion

        #region "Public"
        /// <summary>
        /// Each control is placed readerLayout.Space below the previous one, starting at iTop 10.
        /// With a Space of 30, the check box sits at 10, the concatenation combo at 70 and the
        /// redundancy box at 130.
        /// </summary>
        public void InitializeUIConrols()
        {
            Platform.PlatformID platform = Platform.GetID();
            DeviceModel modelID = Platform.GetModelID();
            ReaderLayout readerLayout = Global.getInstance().GetLayout;

            int iTop = 10;
            // On CE 5, 6 and 7 the form is maximized and the first row moves down by 20 times
            // readerLayout.Ratio.
            if (platform == Platform.PlatformID.PID_CE_5 || 
                platform == Platform.PlatformID.PID_CE_6 || 
                platform == Platform.PlatformID.PID_CE_7)
            {
                this.WindowState = FormWindowState.Maximized;
                iTop += 20 * readerLayout.Ratio;
            }

            chk_enable = new TaltaTo.Mobile.Controls.SimpleCheckBox();
            chk_enable.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            chk_enable.Location = new System.Drawing.Point(5, iTop);
            chk_enable.Name = "chk_enable";            
            chk_enable.Size = readerLayout.Label;
            chk_enable.TabIndex = 0;
            chk_enable.Text = language.STR_ISBT128;
            chk_enable.CheckStateChanged += new EventHandler(chk_enable_CheckStateChanged);
            this.Controls.Add(chk_enable);

            iTop += readerLayout.Space;
            label1 = new Label();
            label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            label1.Location = new System.Drawing.Point(5, iTop);
            label1.Name = "label1";            
            label1.Size = readerLayout.Label;
            label1.Text = language.STR_Concatenation;
            this.Controls.Add(label1);

            iTop += readerLayout.Space;
            cbo_concatenation = new ComboBox();
            cbo_concatenation.Location = new System.Drawing.Point(5, iTop);
            cbo_concatenation.Name = "cbo_concatenation";
            cbo_concatenation.Size = readerLayout.Label;
            cbo_concatenation.TabIndex = 1;
            this.Controls.Add(cbo_concatenation);
            // The index of each item is the value stored in ISBTConcatenation, so 0 is disable, 1
            // is enable and 2 is auto.
            cbo_concatenation.Items.Add(language.STR_Disable);
            cbo_concatenation.Items.Add(language.STR_Enable);
            cbo_concatenation.Items.Add(language.STR_Auto);

            // On IntermecEX25 modules the redundancy label and input are never created and stay
            // null.
            if (mManager.getDeviceModule != ReaderModule.IntermecEX25)
            {
                iTop += readerLayout.Space;
                label2 = new Label();
                label2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
                label2.Location = new System.Drawing.Point(5, iTop);
                label2.Name = "label2";                
                label2.Size = readerLayout.Label;
                label2.Text = language.STR_ConcatenationRedundancy;
                this.Controls.Add(label2);

                iTop += readerLayout.Space;
                numericUpDown1 = new System.Windows.Forms.NumericUpDown();
                numericUpDown1.Location = new System.Drawing.Point(5, iTop);
                // The decimal(int[]) form takes the low, middle and high 32-bit parts followed by
                // the flags, so these arrays give the whole numbers 20, 2 and 2. The allowed range
                // is therefore 2 to 20, starting at 2.
                numericUpDown1.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
                numericUpDown1.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
                numericUpDown1.Name = "numericUpDown1";
                numericUpDown1.Size = readerLayout.Label;
                numericUpDown1.TabIndex = 2;
                numericUpDown1.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
                numericUpDown1.KeyUp += new KeyEventHandler(numericUpDown_KeyUp);
                numericUpDown1.KeyPress += new KeyPressEventHandler(numericUpDown_KeyPress);
                this.Controls.Add(numericUpDown1);
            }
        }
        #endregion

        #region "Event"
        void ISBT128Form_Load(object sender, EventArgs e)
        {
            // A fresh Code128 object is built on each load so the form shows the reader's current
            // ISBT settings.
            mCode128Object = new Code128(mManager);
            mCode128Object.ReadValue();
            this.Text = language.AppName;

            mnu_apply.Text = language.STR_Apply;
            mnu_cancel.Text = language.STR_Cancel;
            
            // For NotSupport the check box is left as created. Apply later writes TRUE or FLASE
            // regardless, never NotSupport.
            switch (mCode128Object.ISBT128Enable)
            {
                case Enable_State.FLASE:
                    chk_enable.Checked = false;
                    break;
                
                case Enable_State.TRUE:
                    chk_enable.Checked = true;
                    break;

                case Enable_State.NotSupport:
                    break;
            }

            if (cbo_concatenation != null)
            {                
                cbo_concatenation.SelectedIndex = mCode128Object.ISBTConcatenation;
            }

            if (numericUpDown1 != null)
            {                                
                // A stored redundancy of zero or less is shown as the minimum of 2. Values above
                // 20 would be rejected by the control, whose Value must stay within Minimum and
                // Maximum.
                if (mCode128Object.ISBTRedundancy <= 0)
                {
                    numericUpDown1.Value = 2;
                }
                else 
                {
                    numericUpDown1.Value = (decimal)mCode128Object.ISBTRedundancy;
                }
            }

            // Controls are created enabled, so they only need disabling here when the feature is
            // off.
            if (!chk_enable.Checked)
            {
                Control_CheckState(false);
            }
        }

        /// <summary>
        /// Sets the enabled state of whichever dependent controls exist on this device.
        /// </summary>
        private void Control_CheckState(bool enable)
        {                        
            if (cbo_concatenation != null)
            {
                cbo_concatenation.Enabled = enable;
            }

            if (numericUpDown1 != null)
            {
                numericUpDown1.Enabled = enable;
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
                mCode128Object.ISBT128Enable = Enable_State.TRUE;                
            }
            else 
            {                
                mCode128Object.ISBT128Enable = Enable_State.FLASE;                
            }

            if (cbo_concatenation != null)
            {
                mCode128Object.ISBTConcatenation = cbo_concatenation.SelectedIndex;
            }

            if (numericUpDown1 != null)
            {
                // The control only holds whole numbers from 2 to 20, so the conversion to int
                // loses nothing.
                mCode128Object.ISBTRedundancy = Convert.ToInt32(numericUpDown1.Value);
            }

            mCode128Object.WriteValue();
            Cursor.Current = Cursors.Default;
            this.DialogResult = DialogResult.OK;
            this.Close();
            return;
        }

        private void chk_enable_CheckStateChanged(object sender, EventArgs e)
        {
            // Assumes the sender is a CheckBox; this handler is wired only to chk_enable, so
            // SimpleCheckBox must be assignable to CheckBox or the cast throws.
            CheckBox checkBox = (CheckBox)sender;
            Control_CheckState(checkBox.Checked);
        }

        /// <summary>
        /// After each key is released, a Value above Maximum or below Minimum is pulled back to
        /// that limit. For example, 35 becomes 20 and 1 becomes 2.
        /// </summary>
        private void numericUpDown_KeyUp(object sender, KeyEventArgs e)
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
        /// Only backspace (char 8) and the digits 0 to 9 pass through. Setting Handled to true
        /// drops every other key, such as a minus sign or letters, so negative or non-numeric text
        /// cannot be typed.
        /// </summary>
        private void numericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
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

        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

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
            // ISBT128Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "ISBT128Form";
            this.Load += new System.EventHandler(this.ISBT128Form_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
