using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using TaltaTo.Mobile.Utility;
using TaltaTo.Mobile.Controls;
using TaltaTo.Reader.Barcode;

namespace ReaderConfig
{
    public partial class Interleaved25Form : Form
    {
        #region Private Variable Definition

        /// <summary>
        /// reader setting management class, it is a singleton object
        /// </summary>
        private static ReaderManager mManager = ReaderManager.getInstance();
        /// <summary>
        /// A class serve as parent class to accommodate the Interleave 2 of 5 barcode symbology should be configured.
        /// </summary>
        private Interleaved2Of5 mInterleaved2Of5Object = null;


        private ReaderConfig.Setting.LanguageSetting language = ReaderConfig.Setting.LanguageSetting.GetInstance();


        SimpleCheckBox chk_enable;
        ComboBox cbo_option;
        Label label1;
        Label label2;
        Label label3;
        Label label4;

        ComboBox cbo_verify;

        SimpleCheckBox chk_transmit;
        SimpleCheckBox chk_convert;// convert to EAN-13

        Label label5;
        ComboBox cbo_security;
        Label label6;

        NumericUpDown numericUpDown1;
        NumericUpDown numericUpDown2;  

        #endregion

        public Interleaved25Form()
        {
            InitializeComponent();
            // The stored values are read before the controls are built. They are copied into the
            // controls only in Load, because the controls that exist depend on the reader module.
            mInterleaved2Of5Object = new Interleaved2Of5(mManager);
            mInterleaved2Of5Object.ReadValue();
            InitializeUIConrols();
        }

        /// <summary>
        /// Initialize the controls on the form
        /// </summary>
        public void InitializeUIConrols()
        {
            int top = 10;
            Platform.PlatformID myPlatform = Platform.GetID();
            DeviceModel myModelID = Platform.GetModelID();

            ReaderLayout rLayout = Global.getInstance().GetLayout;

            // On these platforms the form is maximized and its controls are moved down by 20 times
            // the layout ratio. The other platforms start at 10.
            if (myPlatform == Platform.PlatformID.PID_CE_5 ||
                myPlatform == Platform.PlatformID.PID_CE_6 ||
                myPlatform == Platform.PlatformID.PID_CE_7)
            {
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                top = top + 20 * rLayout.Ratio;
            }

            #region chk_enable initialization

            chk_enable = new SimpleCheckBox();
            chk_enable.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            chk_enable.Location = new Point(5, top);
            chk_enable.Name = "chk_enable";
            chk_enable.Size = rLayout.Label;
            chk_enable.TabIndex = 0;
            chk_enable.Text = this.language.STR_Interleaved25;
            chk_enable.CheckStateChanged += new System.EventHandler(this.chk_enable_CheckStateChanged);
            this.Controls.Add(chk_enable);
            #endregion chk_enable intialization

            // Every row is placed one rLayout.Space below the previous one. Rows skipped for a
            // module leave no gap.
            top += rLayout.Space;

            #region label1 initialization
            label1 = new Label();
            label1.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            label1.Location = new Point(5, top);
            label1.Name = "label1";
            label1.Size = rLayout.Label;
            label1.Text = this.language.STR_LengthOption;
            this.Controls.Add(label1);
            #endregion label1 intialization

            top += rLayout.Space;

            #region cbo_option initialization
            cbo_option = new ComboBox();
            cbo_option.Location = new Point(5, top);
            cbo_option.Name = "cbo_option";
            cbo_option.Size = rLayout.Label;
            cbo_option.TabIndex = 1;
            cbo_option.SelectedIndexChanged += new EventHandler(cbo_option_SelectedIndexChanged);
            this.Controls.Add(cbo_option);

            cbo_option.Items.Add(this.language.STR_LengthOptionItem1);
            cbo_option.Items.Add(this.language.STR_LengthOptionItem2);
            cbo_option.Items.Add(this.language.STR_LengthOptionItem3);
            cbo_option.Items.Add(this.language.STR_LengthOptionItem4);

            #endregion combo box cbo_option intialization

            top += rLayout.Space;

            #region label2 initialization
            label2 = new Label();
            label2.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            label2.Location = new Point(5, top);
            label2.Name = "label2";
            label2.Size = rLayout.Label;
            label2.Text = "Length 1 (Min)";
            this.Controls.Add(label2);
            #endregion label2 intialization

            top += rLayout.Space;

            #region numericUpDown1 initialization
            numericUpDown1 = new NumericUpDown();
            numericUpDown1.Location = new Point(5, top);
            numericUpDown1.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            numericUpDown1.Name = "numericUpDown1";
            numericUpDown1.Size = rLayout.Label;
            numericUpDown1.TabIndex = 2;
            numericUpDown1.KeyUp += new KeyEventHandler(numericUpDown_KeyUp);
            numericUpDown1.KeyPress += new KeyPressEventHandler(numericUpDown_KeyPress);
            this.Controls.Add(numericUpDown1);
            #endregion numericUpDown1 intialization

            top += rLayout.Space;

            #region label3 initialization
            label3 = new Label();
            label3.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            label3.Location = new Point(5, top);
            label3.Name = "label3";
            label3.Size = rLayout.Label;
            label3.Text = "Length 2 (Max)";
            this.Controls.Add(label3);
            #endregion label3 intialization

            top += rLayout.Space;

            #region numericUpDown2 initialization
            numericUpDown2 = new NumericUpDown();
            numericUpDown2.Location = new Point(5, top);
            numericUpDown2.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            numericUpDown2.Name = "numericUpDown2";
            numericUpDown2.Size = rLayout.Label;
            numericUpDown2.TabIndex = 3;
            numericUpDown2.KeyUp += new KeyEventHandler(numericUpDown_KeyUp);
            numericUpDown2.KeyPress += new KeyPressEventHandler(numericUpDown_KeyPress);
            this.Controls.Add(numericUpDown2);
            #endregion numericUpDown2 intialization

            top += rLayout.Space;

            #region label4 initialization
            label4 = new Label();
            label4.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            label4.Location = new Point(5, top);
            label4.Name = "label4";
            label4.Size = rLayout.Label;
            label4.Text = this.language.STR_VerifyCheckDigit;
            this.Controls.Add(label4);
            #endregion label4 intialization

            top += rLayout.Space;

            #region combo box cbo_verify initialization

            cbo_verify = new ComboBox();
            cbo_verify.Location = new Point(5, top);
            cbo_verify.Name = "cbo_verify";
            cbo_verify.Size = rLayout.Label;
            cbo_verify.TabIndex = 4;
            this.Controls.Add(cbo_verify);

            cbo_verify.Items.Add(this.language.STR_Disable);
            // The MR7200 shows different names for the two check-digit methods, but each stays at
            // the same index as on other modules.
            if (mManager.getDeviceModule == ReaderModule.IntermecEX25)
            {
                cbo_verify.Items.Add(this.language.STR_Modulo10);
                cbo_verify.Items.Add(this.language.STR_French);
            }
            else
            {
                cbo_verify.Items.Add(this.language.STR_UssCheckDigit);
                cbo_verify.Items.Add(this.language.STR_OpccCheckDigit);
            }

            #endregion combo box cbo_verify intialization

            top += rLayout.Space;

            #region chk_transmit initialization

            chk_transmit = new SimpleCheckBox();
            chk_transmit.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            chk_transmit.Location = new Point(5, top);
            chk_transmit.Name = "chk_transmit";
            chk_transmit.Size = rLayout.Label;
            chk_transmit.TabIndex = 5;
            chk_transmit.Text = this.language.STR_TransmitCheckDigit;
            this.Controls.Add(chk_transmit);
            #endregion chk_transmit intialization

            // chk_convert exists only on modules other than MR7200 and SE1200HP. Everywhere else
            // in this form, the null checks rely on it staying null on those two modules.
            switch (mManager.getDeviceModule)
            {
                case ReaderModule.IntermecEX25:
                case ReaderModule.TalvaVelSM1:
                    break;
                default:
                    top += rLayout.Space;

                    #region chk_convert initialization

                    chk_convert = new SimpleCheckBox();
                    chk_convert.Font = new Font("Tahoma", 10F, FontStyle.Bold);
                    chk_convert.Location = new Point(5, top);
                    chk_convert.Name = "chk_convert";
                    chk_convert.Size = rLayout.Label;
                    chk_convert.TabIndex = 6;
                    chk_convert.Text = this.language.STR_ConvertEan13;
                    this.Controls.Add(chk_convert);
                    #endregion chk_convert intialization
                    break;
            }

            // cbo_security and label6 exist only for MR7100, SE900 and LR7400. On other modules
            // they stay null, and the security level is then neither read nor written.
            switch (mManager.getDeviceModule)
            {
                case ReaderModule.MotoSE4500:
                case ReaderModule.MotoSE4507:
                case ReaderModule.MotoMR4750:
                    top += rLayout.Space;

                    #region label5 initialization
                    label5 = new Label();
                    label5.Font = new Font("Tahoma", 10F, FontStyle.Bold);
                    label5.Location = new Point(5, top);
                    label5.Name = "label5";
                    label5.Size = rLayout.Label;
                    label5.Text = this.language.STR_SecurityLevel;
                    this.Controls.Add(label5);
                    #endregion label5 intialization

                    top += rLayout.Space;

                    #region combo box cbo_security initialization

                    cbo_security = new ComboBox();
                    cbo_security.Location = new Point(5, top);
                    cbo_security.Name = "cbo_security";
                    cbo_security.Size = rLayout.Label;
                    // TabIndex 7 is not used, so the security list follows the conversion box in
                    // tab order.
                    cbo_security.TabIndex = 8;
                    this.Controls.Add(cbo_security);

                    cbo_security.Items.Add(this.language.STR_Level0);
                    cbo_security.Items.Add(this.language.STR_Level1);
                    cbo_security.Items.Add(this.language.STR_Level2);
                    cbo_security.Items.Add(this.language.STR_Level3);
                    top += rLayout.Space;
                    // label6 is never given text. It only adds one more row below the security
                    // list.
                    label6 = new Label();
                    label6.Font = new Font("Tahoma", 10F, FontStyle.Bold);
                    label6.Location = new Point(5, top);
                    label6.Name = "label6";
                    label6.Size = rLayout.Label;
                    this.Controls.Add(label6);                          

                    #endregion combo box cbo_security intialization
                    break;
                case ReaderModule.MotoSR4750:
                    break;
            }

        }

        #region mnu_cancel & mnu_apply Button Event Handling

        /// <summary>
        /// Cancel all the changes user did
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnu_cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Apply all the changes user did
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnu_apply_Click(object sender, EventArgs e)
        {
            // Decimal values from the boxes fit Int32, because the boxes never go above 255.
            Int32 Length1Value = Convert.ToInt32(numericUpDown1.Value);
            Int32 Length2Value = Convert.ToInt32(numericUpDown2.Value);


            // The wait cursor covers the write to the reader. It is reset only on the normal path
            // before the form closes.
            Cursor.Current = Cursors.WaitCursor;

            int index = cbo_option.SelectedIndex;


            switch (index)
            {

                case 0:	/// One Length
                    // Both lengths get the same value, so the pair reloads as One Length. Length2
                    // on screen is ignored here.
                    mInterleaved2Of5Object.Length1 = mInterleaved2Of5Object.Length2 = Length1Value;
                    break;

                case 1:	/// Specific Length
                    // The larger value goes to Length1, so 10 and 14 are saved as Length1=14 and
                    // Length2=10, and on load min>max selects this mode again. Two equal values
                    // are saved equal and reload as One Length.
                    if (Length1Value < Length2Value)
                    {
                        mInterleaved2Of5Object.Length1 = Length2Value;
                        mInterleaved2Of5Object.Length2 = Length1Value;
                    }
                    else
                    {
                        mInterleaved2Of5Object.Length1 = Length1Value;
                        mInterleaved2Of5Object.Length2 = Length2Value;
                    }
                    break;

                case 2:	/// Length is within a Range
                    // The smaller value goes to Length1, so 20 and 6 are saved as 6/20, and on
                    // load min<max selects Range again. Two equal values reload as One Length.
                    if (Length1Value < Length2Value)
                    {
                        mInterleaved2Of5Object.Length1 = Length1Value;
                        mInterleaved2Of5Object.Length2 = Length2Value;
                    }
                    else
                    {
                        mInterleaved2Of5Object.Length1 = Length2Value;
                        mInterleaved2Of5Object.Length2 = Length1Value;
                    }
                    break;

                case 3:	/// Any Length
                    mInterleaved2Of5Object.Length1 = 0;
                    mInterleaved2Of5Object.Length2 = 0;
                    break;

                // With no mode selected (index -1), the stored lengths are left as they were.
                default:

                    break;
            }
            if (chk_enable.Checked == true)
                mInterleaved2Of5Object.Enable = Enable_State.TRUE;
            else
                mInterleaved2Of5Object.Enable = Enable_State.FLASE;

            // The list index is the stored code (0, 1 or 2). Only the item text differs by module,
            // and the codes do not. With no selection, VerifyCheckDigit keeps its loaded value.
            switch (cbo_verify.SelectedIndex)
            {
                case 0:
                    mInterleaved2Of5Object.VerifyCheckDigit = 0;
                    break;
                case 1:
                    mInterleaved2Of5Object.VerifyCheckDigit = 1;
                    break;
                case 2:
                    mInterleaved2Of5Object.VerifyCheckDigit = 2;
                    break;
            }

            // The transmit setting is written even when verification is disabled.
            mInterleaved2Of5Object.TransmitCheckDigit = chk_transmit.Checked;

            // A null reference means this module has no EAN-13 conversion control, and
            // ConvertEAN13 is not written.
            if (chk_convert != null)
            {
                mInterleaved2Of5Object.ConvertEAN13 = chk_convert.Checked;
            }

            if (cbo_security != null)
            {
                mInterleaved2Of5Object.SecurityLevel = cbo_security.SelectedIndex;
            }

            mInterleaved2Of5Object.WriteValue();

            // Closing with OK tells the caller that WriteValue has run. Cancel skips WriteValue,
            // so the reader keeps its values.
            Cursor.Current = Cursors.Default;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #endregion

        #region Form Load

        /// <summary>
        /// Run when the Form is shown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Interleaved25Form_Load(object sender, EventArgs e)
        {
            Int32 min;
            Int32 max;

            /// Set Language with language file
            this.Text = this.language.AppName;
            mnu_apply.Text = this.language.STR_Apply;
            mnu_cancel.Text = this.language.STR_Cancel;

            // Setting Checked to true raises CheckStateChanged before cbo_option has a selection.
            // Control_CheckState then leaves the numeric boxes alone, and the cbo_option
            // assignment below sets them.
            if (mInterleaved2Of5Object.Enable == Enable_State.TRUE)
            {
                chk_enable.Checked = true;
            }
            else
            {
                chk_enable.Checked = false;
            }

            // The stored code is used as the list index, so it must be 0, 1 or 2. Every module's
            // list has exactly three items.
            cbo_verify.SelectedIndex = (int)mInterleaved2Of5Object.VerifyCheckDigit;

            // This order maps the stored pair back to a mode, and Apply writes each mode so that
            // it reloads the same way. 0/0 means Any Length. Equal values mean One Length. Length1
            // greater than Length2 means two specific lengths. Length1 less than Length2 means a
            // range. Entering 0 under One Length saves 0/0, which reloads as Any Length.
            min = (Int32)mInterleaved2Of5Object.Length1;
            max = (Int32)mInterleaved2Of5Object.Length2;

            if ((min == 0) && (max == 0))
            {
                cbo_option.SelectedIndex = 3;	/// Any Length
            }
            else if (min == max)
            {
                cbo_option.SelectedIndex = 0;	/// One Specific Length
            }
            else if (min > max)
            {
                cbo_option.SelectedIndex = 1;	/// Two Specific Length
            }
            else
            {
                cbo_option.SelectedIndex = 2;	/// Length within a Range
            }


            // The values are assigned while each box still has the 0..255 range set at
            // construction. The 0..55 range is applied only after the stored lengths are loaded.
            numericUpDown1.Value = (decimal)min;
            numericUpDown2.Value = (decimal)max;
            numericUpDown1.Maximum = numericUpDown2.Maximum = (decimal)55;
            numericUpDown1.Minimum = numericUpDown2.Minimum = (decimal)0;

            chk_transmit.Checked = mInterleaved2Of5Object.TransmitCheckDigit;

            if (chk_convert != null)
            {
                chk_convert.Checked = mInterleaved2Of5Object.ConvertEAN13;
            }

            if (cbo_security != null)
            {
                // Negative levels are shown as Level 0. Levels above 3 have no matching item.
                if (mInterleaved2Of5Object.SecurityLevel <= 0)
                {
                    cbo_security.SelectedIndex = 0;
                }
                else
                {
                    cbo_security.SelectedIndex = mInterleaved2Of5Object.SecurityLevel;
                }
            }

            // A box that is already unchecked does not raise CheckStateChanged when set to false
            // again. This explicit call is therefore the only thing that greys out the controls
            // for a disabled symbology.
            if (chk_enable.Checked == false)
            {
                Control_CheckState(false);
            }
        }
        #endregion

        /// <summary>
        /// control the location of the controls on the form
        /// </summary>
        /// <param name="enable"></param>
        private void Control_CheckState(bool enable)
        {
            cbo_option.Enabled = enable;
            cbo_verify.Enabled = enable;

            chk_transmit.Enabled = enable;

            if (chk_convert != null)
            {
                chk_convert.Enabled = enable;
            }

            if (cbo_security != null)
            {
                cbo_security.Enabled = enable;
            }

            if (enable == false)
            {
                numericUpDown1.Enabled = false;
                numericUpDown2.Enabled = false;
            }
            else
            {
                // Whether the numeric boxes are enabled comes from the length mode, not from
                // enable alone. Otherwise re-enabling the symbology would turn on boxes that the
                // mode keeps off.
                switch (cbo_option.SelectedIndex)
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
        /// Change Check State by Component´s Apperance
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_enable_CheckStateChanged(object sender, EventArgs e)
        {
            // This handler is attached only to chk_enable.
            CheckBox chk = (CheckBox)sender;
            Control_CheckState(chk.Checked);
        }

        /// <summary>
        /// Limit the input of the max and min value of  the numeric up down
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            // Typed digits bypass the up/down range, so after each key release the value is
            // clamped into Minimum..Maximum (0..55 after load).
            NumericUpDown nu = (NumericUpDown)sender;

            if (nu.Value > nu.Maximum)
            {
                nu.Value = nu.Maximum;
            }

            if (nu.Value < nu.Minimum)
            {
                nu.Value = nu.Minimum;
            }
        }

        /// <summary>
        /// Only Input number
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                // Backspace (8) is allowed together with the digits. All other keys, including
                // minus and the decimal point, are swallowed.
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
        /// Only the mode decides whether the numeric boxes are enabled. The enable checkbox is not
        /// checked here, so a mode change while the symbology is disabled can turn the boxes back
        /// on.
        /// </summary>
        private void cbo_option_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cbo_option.SelectedIndex)
            {
                case 0://One length
                    numericUpDown1.Enabled = true;
                    numericUpDown2.Enabled = false;
                    label2.Text = this.language.STR_Length1;
                    label3.Text = this.language.STR_Length2;
                    break;
                case 1://Specific length,
                    numericUpDown1.Enabled = true;
                    numericUpDown2.Enabled = true;
                    label2.Text = this.language.STR_Length1;
                    label3.Text = this.language.STR_Length2;
                    break;
                case 2://Within length
                    numericUpDown1.Enabled = true;
                    numericUpDown2.Enabled = true;
                    label2.Text = this.language.STR_MinLength;
                    label3.Text = this.language.STR_MaxLength;
                    break;
                case 3://Any length
                    numericUpDown1.Enabled = false;
                    numericUpDown2.Enabled = false;
                    label2.Text = this.language.STR_Length1;
                    label3.Text = this.language.STR_Length2;
                    break;
                default:
                    break;
            }
        }
    }
}
