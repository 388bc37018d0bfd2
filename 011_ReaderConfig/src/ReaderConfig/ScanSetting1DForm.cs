/*
 * Shows and edits the settings of the reader's 1D scan engine. The constructor reads the current
 * values into mModule and mExtend, then builds the controls in code, picking which rows to add
 * from the module type that mManager reports. The Load handler then copies the read values into
 * those controls. Apply turns the chosen combo indexes back into device values and calls
 * WriteValue; Cancel just closes. Controls made only for some modules (cbo_angle, chk_adaptive,
 * cbo_aim, num_timeout) stay null on other modules, so Load and Apply test for null before using
 * them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using TaltaTo.Reader.Barcode;
using TaltaTo.Mobile.Controls;
using TaltaTo.Mobile.Utility;

namespace ReaderConfig
{
    /// <summary>
    /// Form that allows 1D Scanning configuration.
    /// </summary>
    public class ScanSetting1DForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Engine settings read once in the constructor, changed by Apply and sent to the reader by
        /// WriteValue; Load and Apply both convert between its raw values and combo indexes.
        /// </summary>
        private TaltaTo.Reader.Barcode.ConfigureModule_1D mModule;
        /// <summary>
        /// Extended settings, of which only AdaptiveScanning is used here; it is written back only
        /// when chk_adaptive was created.
        /// </summary>
        private TaltaTo.Reader.Barcode.ConfigureExtend mExtend;
        /// <summary>
        /// Shared static manager from getInstance; both configuration objects are built on it, and
        /// its getDeviceModule value decides the layout and the meaning of the angle indexes.
        /// </summary>
        private static TaltaTo.Reader.Barcode.ReaderManager mManager = ReaderManager.getInstance();
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Although labelled with the decode timeout caption, this combo is read and written as
        /// LaserSustaining: index i stands for the value (i + 1) * 10.
        /// </summary>
        private System.Windows.Forms.ComboBox cbo_laser;
        private System.Windows.Forms.ComboBox cbo_redundancy;
        /// <summary>
        /// Created only when the module is neither MotoSE1524 nor TalvaVelSM1; otherwise it stays
        /// null.
        /// </summary>
        private System.Windows.Forms.ComboBox cbo_angle;
        private System.Windows.Forms.ComboBox cbo_mode;
        private System.Windows.Forms.ComboBox cbo_timeout;
        /// <summary>
        /// Created only for MotoSE965, and only when AdaptiveScanning is not NotSupport.
        /// </summary>
        private TaltaTo.Mobile.Controls.SimpleCheckBox chk_adaptive;
        /// <summary>
        /// Created only for MotoSE1524; its index is stored directly as AimMode.
        /// </summary>
        private System.Windows.Forms.ComboBox cbo_aim;
        /// <summary>
        /// Created together with cbo_aim; holds the aimer timeout, limited to 1 through 255.
        /// </summary>
        private System.Windows.Forms.NumericUpDown num_timeout;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem mnu_apply;
        private System.Windows.Forms.MenuItem mnu_cancel;
        /// <summary>
        /// Source of every localized caption and list item shown on the form.
        /// </summary>
        private ReaderConfig.Setting.LanguageSetting language = Helper.File.Setting.AbstractXMLSetting<ReaderConfig.Setting.LanguageSetting>.GetInstance();

        #region Windows Form Designer generated code

        /// <summary>
        /// Constructor.
        /// </summary>
        public ScanSetting1DForm()
        {
            // The designer part runs first, so the menu items exist before Load sets their
            // localized text.
            InitializeComponent();
            mModule = new ConfigureModule_1D(mManager);
            // Both ReadValue calls must come before InitializeUIConrols, because that method
            // checks mExtend.AdaptiveScanning to decide whether to create chk_adaptive.
            mModule.ReadValue();
            mExtend = new TaltaTo.Reader.Barcode.ConfigureExtend(mManager);
            mExtend.ReadValue();

            InitializeUIConrols();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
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
            // ScanSetting1DForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "ScanSetting1DForm";
            this.Load += new System.EventHandler(this.ScanSetting1DForm_Load);
            this.ResumeLayout(false);
        }
        #endregion

        #region UI
        /// <summary>
        /// Initialize the UI controls
        /// </summary>
        public void InitializeUIConrols()
        {
            // The platform ID decides only whether the form is maximized and whether the first row
            // is pushed down.
            Platform.PlatformID OSID = Platform.GetID();
            Platform.GetModelID();
            // Layout supplies the scale Ratio, the row step Space and the Label size that every
            // control is given.
            ReaderLayout Setting_Screen = Global.getInstance().GetLayout;

            // ypos is the running top edge of the next row; each label or control adds
            // Setting_Screen.Space first, so rows stack in the order they are created and a
            // skipped section leaves no gap.
            int ypos = 10;

            // On CE 5, 6 and 7 the form is maximized and the first row starts lower; for example,
            // a Ratio of 2 moves it from 10 to 10 + 20 * 2 = 50.
            if( OSID == Platform.PlatformID.PID_CE_5 || OSID == Platform.PlatformID.PID_CE_6 || OSID == Platform.PlatformID.PID_CE_7 )
            {
                WindowState = FormWindowState.Maximized;
                ypos += 20 *Setting_Screen.Ratio; 
            }

            label1 = new System.Windows.Forms.Label();
            label1.Font = new Font("Tahoma", 10, FontStyle.Bold);
            label1.Location = new System.Drawing.Point(5, ypos);
            label1.Name = "label1";
            label1.Size = Setting_Screen.Label;
            label1.Text = language.STR_DecodeTimeout;
            Controls.Add(label1);

            ypos +=Setting_Screen.Space;
            cbo_laser = new System.Windows.Forms.ComboBox();
            cbo_laser.Location = new System.Drawing.Point(5, ypos);
            cbo_laser.Name = "cbo_laser";
            cbo_laser.Size = Setting_Screen.Label;
            cbo_laser.TabIndex = 0;
            Controls.Add(cbo_laser);

            // Nine items in order, at indexes 0 to 8; Apply stores (index + 1) * 10, so index 2 is
            // written as 30.
            cbo_laser.Items.Add(language.STR_Second1);
            cbo_laser.Items.Add(language.STR_Second2);
            cbo_laser.Items.Add(language.STR_Second3);
            cbo_laser.Items.Add(language.STR_Second4);
            cbo_laser.Items.Add(language.STR_Second5);
            cbo_laser.Items.Add(language.STR_Second6);
            cbo_laser.Items.Add(language.STR_Second7);
            cbo_laser.Items.Add(language.STR_Second8);
            cbo_laser.Items.Add(language.STR_Second9);

            ypos += Setting_Screen.Space;
            label2 = new System.Windows.Forms.Label();
            label2.Font = new Font("Tahoma", 10, FontStyle.Bold);
            label2.Location = new System.Drawing.Point(5, ypos);
            label2.Name = "label2";
            label2.Size = Setting_Screen.Label;
            label2.Text = language.STR_RedundancyLevel;
            Controls.Add( label2);

            ypos += Setting_Screen.Space;
            cbo_redundancy = new System.Windows.Forms.ComboBox();
            cbo_redundancy.Location = new System.Drawing.Point(5, ypos);
            cbo_redundancy.Name = "cbo_redundancy";
            cbo_redundancy.Size = Setting_Screen.Label;
            cbo_redundancy.TabIndex = 1;
            Controls.Add(cbo_redundancy);

            // Indexes 0 to 3 match redundancy levels 1 to 4 in both Load and Apply.
            cbo_redundancy.Items.Add(language.STR_Level1);
            cbo_redundancy.Items.Add(language.STR_Level2);
            cbo_redundancy.Items.Add(language.STR_Level3);
            cbo_redundancy.Items.Add(language.STR_Level4);

            ReaderModule DevModule = mManager.getDeviceModule;
            // The scan angle label and combo are skipped for these two modules, so cbo_angle stays
            // null and Apply leaves ScanAngle as it was read.
            if (DevModule != ReaderModule.MotoSE1524 && DevModule != ReaderModule.TalvaVelSM1)
            {
                ypos += Setting_Screen.Space;
                label3 = new System.Windows.Forms.Label();
                label3.Font = new Font("Tahoma", 10, FontStyle.Bold);
                label3.Location = new System.Drawing.Point(5, ypos);
                label3.Name = "label3";
                label3.Size = Setting_Screen.Label;
                label3.Text = language.STR_ScanAngle;
                Controls.Add(label3);

                ypos += Setting_Screen.Space;
                cbo_angle = new System.Windows.Forms.ComboBox();
                cbo_angle.Location = new System.Drawing.Point(5, ypos);
                cbo_angle.Name = "cbo_angle";
                cbo_angle.Size = Setting_Screen.Label;
                cbo_angle.TabIndex = 2;
                Controls.Add(cbo_angle);

                // MotoSE955 and both MotoSE965 variants get a two-item list; every other module
                // gets three items with the medium angle in the middle. Load and Apply repeat this
                // same module test, so each index means the same angle code in both.
                if (mManager.getDeviceModule == ReaderModule.MotoSE955 || mManager.getDeviceModule == ReaderModule.MotoSE965_I
                    || mManager.getDeviceModule == ReaderModule.MotoSE965_E)
                {

                    cbo_angle.Items.Add(language.STR_NarrowAngle);
                    cbo_angle.Items.Add(language.STR_WideAngle);
                }
                else
                {
                    cbo_angle.Items.Add(language.STR_NarrowAngle);
                    cbo_angle.Items.Add(language.STR_MediumAngle);
                    cbo_angle.Items.Add(language.STR_WideAngle);
                }
            }

            ypos += Setting_Screen.Space;
            label4 = new System.Windows.Forms.Label();
            label4.Font = new Font("Tahoma", 10, FontStyle.Bold);
            label4.Location = new System.Drawing.Point(5, ypos);
            label4.Name = "label4";
            label4.Size = Setting_Screen.Label;
            label4.Text = language.STR_ScanMode;
            Controls.Add(label4);

            ypos += Setting_Screen.Space;
            cbo_mode = new System.Windows.Forms.ComboBox();
            cbo_mode.Location = new System.Drawing.Point(5, ypos);
            cbo_mode.Name = "cbo_mode";
            cbo_mode.Size = Setting_Screen.Label;
            cbo_mode.TabIndex = 3;
            // The handler is attached before Load sets SelectedIndex, so the assignment in Load
            // also sets whether cbo_timeout starts enabled.
            cbo_mode.SelectedIndexChanged += new System.EventHandler(this.cbo_mode_SelectedIndexChanged);
            Controls.Add(cbo_mode);

            // Index 0 (continuous) maps to TriggerMode 4 and index 1 maps to TriggerMode 8.
            cbo_mode.Items.Add(language.STR_Continue);
            cbo_mode.Items.Add(language.STR_Level);

            ypos += Setting_Screen.Space;
            label5 = new System.Windows.Forms.Label();
            label5.Font = new Font("Tahoma", 10, FontStyle.Bold);
            label5.Location = new System.Drawing.Point(5, ypos);
            label5.Name = "label5";
            label5.Size = Setting_Screen.Label;
            label5.Text = language.STR_TimeoutSymbols;
            Controls.Add(label5);

            ypos += Setting_Screen.Space;
            cbo_timeout = new System.Windows.Forms.ComboBox();
            cbo_timeout.Location = new System.Drawing.Point(5, ypos);
            cbo_timeout.Name = "cbo_timeout";
            cbo_timeout.Size = Setting_Screen.Label;
            cbo_timeout.TabIndex = 4;
            Controls.Add(cbo_timeout);

            // Same nine items and the same (index + 1) * 10 mapping as cbo_laser, but stored as
            // Timeout.
            cbo_timeout.Items.Add(language.STR_Second1);
            cbo_timeout.Items.Add(language.STR_Second2);
            cbo_timeout.Items.Add(language.STR_Second3);
            cbo_timeout.Items.Add(language.STR_Second4);
            cbo_timeout.Items.Add(language.STR_Second5);
            cbo_timeout.Items.Add(language.STR_Second6);
            cbo_timeout.Items.Add(language.STR_Second7);
            cbo_timeout.Items.Add(language.STR_Second8);
            cbo_timeout.Items.Add(language.STR_Second9);

            // Adds rows that only some modules get; any module not listed here gets no further
            // rows. chk_adaptive and cbo_aim share TabIndex 5, but no module creates both.
            switch (mManager.getDeviceModule)
            {
                case ReaderModule.MotoSE965:
                    // If the engine reports NotSupport, no check box is made, but the empty label9
                    // row below is still added.
                    if (mExtend.AdaptiveScanning != Enable_State.NotSupport)
                    {
                        ypos += Setting_Screen.Space;
                        chk_adaptive = new TaltaTo.Mobile.Controls.SimpleCheckBox();
                        chk_adaptive.Font = new Font("Tahoma", 10, FontStyle.Bold);
                        chk_adaptive.Location = new System.Drawing.Point(5, ypos);
                        chk_adaptive.Name = "chk_adaptive";
                        chk_adaptive.Size = Setting_Screen.Label;
                        chk_adaptive.TabIndex = 5;
                        chk_adaptive.Text = language.STR_AdaptiveScanning;
                        Controls.Add(chk_adaptive);
                    }
                    ypos += Setting_Screen.Space;
                    // label9 has no text, so it only adds one more row of height below the last
                    // control.
                    label9 = new System.Windows.Forms.Label();
                    label9.Location = new System.Drawing.Point(5, ypos);
                    label9.Name = "label9";
                    label9.Size = Setting_Screen.Label;
                    Controls.Add(label9);
                    break;

                case ReaderModule.MotoSE1524:
                    ypos += Setting_Screen.Space;
                    label6 = new System.Windows.Forms.Label();
                    label6.Font = new Font("Tahoma", 10, FontStyle.Bold);
                    label6.Location = new System.Drawing.Point(5, ypos);
                    label6.Name = "label6";
                    label6.Size = Setting_Screen.Label;
                    label6.Text = language.STR_AimerMode;
                    Controls.Add(label6);

                    ypos += Setting_Screen.Space;
                    cbo_aim = new System.Windows.Forms.ComboBox();
                    cbo_aim.Location = new System.Drawing.Point(5, ypos);
                    cbo_aim.Name = "cbo_aim";
                    cbo_aim.Size = Setting_Screen.Label;
                    cbo_aim.TabIndex = 5;
                    // Setting cbo_aim.SelectedIndex in Load raises this handler, which enables
                    // num_timeout only for index 1.
                    cbo_aim.SelectedIndexChanged += new System.EventHandler(this.cbo_aim_SelectedIndexChanged);
                    Controls.Add(cbo_aim);

                    // Index 0 is disable, 1 is enable and 2 is trigger; the index is written
                    // unchanged as AimMode.
                    cbo_aim.Items.Add(language.STR_Disable);
                    cbo_aim.Items.Add(language.STR_Enable);
                    cbo_aim.Items.Add(language.STR_Trigger);

                    ypos += Setting_Screen.Space;
                    label7 = new System.Windows.Forms.Label();
                    label7.Font = new Font("Tahoma", 10, FontStyle.Bold);
                    label7.Location = new System.Drawing.Point(5, ypos);
                    label7.Name = "label7";
                    label7.Size = Setting_Screen.Label;
                    label7.Text = language.STR_AimerTimeout;
                    Controls.Add(label7);

                    ypos += Setting_Screen.Space;
                    num_timeout = new System.Windows.Forms.NumericUpDown();
                    num_timeout.Location = new System.Drawing.Point(5, ypos);
                    // The decimal(int[]) constructor takes low, middle and high 32-bit words plus
                    // a flags word, so {255, 0, 0, 0} is 255 and the range is 1 to 255.
                    num_timeout.Maximum = new decimal(new int[] {
                                                                    255,
                                                                    0,
                                                                    0,
                                                                    0});
                    num_timeout.Minimum = new decimal(new int[] {
                                                                    1,
                                                                    0,
                                                                    0,
                                                                    0});
                    num_timeout.Name = "num_timeout";
                    num_timeout.Size = Setting_Screen.Label;
                    num_timeout.TabIndex = 6;
                    // Starts at 3, but Load overwrites it with the device's AimModeTimeout.
                    num_timeout.Value = new decimal(new int[] {
                                                                  3,
                                                                  0,
                                                                  0,
                                                                  0});
                    // KeyPress lets through only digits and backspace, and KeyUp pulls the typed
                    // value back into the allowed range.
                    num_timeout.KeyUp += new KeyEventHandler(numericUpDown_KeyUp);
                    num_timeout.KeyPress += new KeyPressEventHandler(numericUpDown_KeyPress);
                    Controls.Add(num_timeout);

                    ypos += Setting_Screen.Space;
                    label8 = new System.Windows.Forms.Label();
                    label8.Location = new System.Drawing.Point(5, ypos);
                    label8.Name = "label8";
                    label8.Size = Setting_Screen.Label;
                    Controls.Add(label8);
                    break;

                case ReaderModule.MotoSE965_I:
                case ReaderModule.MotoSE965_E:
                    ypos += Setting_Screen.Space;
                    // These two modules get only the empty spacer row.
                    label8 = new System.Windows.Forms.Label();
                    label8.Location = new System.Drawing.Point(5, ypos);
                    label8.Name = "label8";
                    label8.Size = Setting_Screen.Label;
                    Controls.Add(label8);
                    break;
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Cancel button is clicked by the user. Close dynamically created Form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnu_cancel_Click(object sender, EventArgs e)
        {
            // Closes without calling WriteValue, so the values read in the constructor are
            // discarded.
            Close();
        }

        /// <summary>
        /// Apply button is clicked by the user. apply the confirmd changes and close dynamically created Form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnu_apply_Click(object sender, EventArgs e)
        {
            // The wait cursor stays on while both WriteValue calls talk to the reader and is reset
            // just before Close.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // With nothing selected (index -1) both results would be 0; index 4 gives 50.
            mModule.LaserSustaining = (cbo_laser.SelectedIndex + 1) * 10;
            mModule.Timeout = (cbo_timeout.SelectedIndex + 1) * 10;

            // Any index outside 0 to 3, including -1 when nothing is selected, matches no case and
            // leaves RedundancyLevel as read.
            switch (cbo_redundancy.SelectedIndex)
            {
                case 0:
                    {
                        mModule.RedundancyLevel = 1;
                        break;
                    }
                case 1:
                    {
                        mModule.RedundancyLevel = 2;
                        break;
                    }
                case 2:
                    {
                        mModule.RedundancyLevel = 3;
                        break;
                    }
                case 3:
                    {
                        mModule.RedundancyLevel = 4;
                        break;
                    }
            }

            // A null cbo_angle means the module had no angle row, so ScanAngle is not changed.
            if (cbo_angle != null)
            {
                if (mManager.getDeviceModule == ReaderModule.MotoSE955 || mManager.getDeviceModule  == ReaderModule.MotoSE965_I 
                    || mManager.getDeviceModule  == ReaderModule.MotoSE965_E)
                {
                    // Two-item list: narrow writes 5 and wide writes 6.
                    switch (cbo_angle.SelectedIndex)
                    {
                        case 0:
                            {
                                mModule.ScanAngle = 5;

                                break;
                            }
                        case 1:
                            {
                                mModule.ScanAngle = 6;

                                break;
                            }
                    }
                }
                else
                {
                    // Three-item list: narrow writes 5, medium writes 7 and wide writes 6, so wide
                    // is 6 in both lists.
                    switch (cbo_angle.SelectedIndex)
                    {
                        case 0:
                            {
                                mModule.ScanAngle = 5;

                                break;
                            }
                        case 1:
                            {
                                mModule.ScanAngle = 7;

                                break;
                            }
                        case 2:
                            {
                                mModule.ScanAngle = 6;

                                break;
                            }
                    }
                }
            }
            // Only index 0 gives 4; every other index, including -1, writes 8.
            if (cbo_mode.SelectedIndex == 0)
            {
                mModule.TriggerMode = 4;
            }
            else
            {
                mModule.TriggerMode = 8;
            }

            // The extended settings are written here, separately from mModule and before it, and
            // only when the check box exists.
            if (chk_adaptive != null)
            {
                if (chk_adaptive.Checked)
                {
                    // The enum member names are used exactly as declared.
                    mExtend.AdaptiveScanning = Enable_State.TRUE;
                }
                else
                {
                    mExtend.AdaptiveScanning = Enable_State.FLASE;
                }
                mExtend.WriteValue();
            }

            if (cbo_aim != null)
            {
                // The timeout is written even when num_timeout is disabled; Convert.ToInt32 turns
                // the decimal value, which is within 1 to 255, into an int.
                mModule.AimMode = cbo_aim.SelectedIndex;
                mModule.AimModeTimeout = System.Convert.ToInt32(num_timeout.Value);
            }

            // mModule is written once, after every property has been set.
            mModule.WriteValue();

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            Close();
        }

        /// <summary>
        /// OnLoad event Handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScanSetting1DForm_Load(object sender, EventArgs e)
        {
            // Replaces the fixed English menu captions from the designer part with localized text.
            this.Text   = language.AppName;
            mnu_apply.Text = language.STR_Apply;
            mnu_cancel.Text = language.STR_Cancel;

            // Values of 5 or less pick the first item; otherwise integer division picks the item.
            // For example, 35 gives 35 / 10 - 1 = 2, and Apply would then write back 30, so values
            // round down to a multiple of 10.
            if (mModule.LaserSustaining <= 5)
            {
                cbo_laser.SelectedIndex = 0;
            }
            else
            {
                cbo_laser.SelectedIndex = mModule.LaserSustaining / 10 - 1;
            }

            // Levels other than 2, 3 or 4 show as the first item, so Apply would write 1.
            switch (mModule.RedundancyLevel)
            {
                case 1:
                default:
                    {
                        cbo_redundancy.SelectedIndex = 0;
                        break;
                    }
                case 2:
                    {
                        cbo_redundancy.SelectedIndex = 1;
                        break;
                    }
                case 3:
                    {
                        cbo_redundancy.SelectedIndex = 2;
                        break;
                    }
                case 4:
                    {
                        cbo_redundancy.SelectedIndex = 3;
                        break;
                    }
            }

            if (cbo_angle != null)
            {
                if (mManager.getDeviceModule == ReaderModule.MotoSE955 || mManager.getDeviceModule == ReaderModule.MotoSE965_I 
                    || mManager.getDeviceModule  == ReaderModule.MotoSE965_E)
                {
                    // An angle code not in the active list leaves the combo with no selection;
                    // Apply then matches no case and keeps the code as read.
                    switch (mModule.ScanAngle)
                    {
                        case 5:
                            {
                                cbo_angle.SelectedIndex = 0;
                                break;
                            }
                        case 6:
                            {
                                cbo_angle.SelectedIndex = 1;
                                break;
                            }
                    }
                }
                else
                {
                    switch (mModule.ScanAngle)
                    {
                        case 5:
                            {
                                cbo_angle.SelectedIndex = 0;
                                break;
                            }
                        case 7:
                            {
                                cbo_angle.SelectedIndex = 1;
                                break;
                            }
                        case 6:
                            {
                                cbo_angle.SelectedIndex = 2;
                                break;
                            }
                    }
                }
            }

            // Any TriggerMode other than 4 shows as the second item, and Apply would then write 8.
            if (mModule.TriggerMode == 4)
            {
                cbo_mode.SelectedIndex = 0;
            }
            else
            {
                cbo_mode.SelectedIndex = 1;
            }


            // The threshold here is 10 rather than 5 as for the laser; for example, 90 gives 90 /
            // 10 - 1 = 8, the last item.
            if (mModule.Timeout < 10)
            {
                cbo_timeout.SelectedIndex = 0;
            }
            else
            {
                cbo_timeout.SelectedIndex = mModule.Timeout / 10 - 1;
            }

            // NotSupport greys out the check box instead of setting it; the other two states set
            // Checked to match.
            if (chk_adaptive != null)
            {
                switch( mExtend.AdaptiveScanning)
                {
                    case Enable_State.NotSupport:
                        {
                            chk_adaptive.Enabled = false;
                            break;
                        }
                    case Enable_State.TRUE:
                        {
                            chk_adaptive.Checked = true;
                            break;
                        }
                    case Enable_State.FLASE:
                        {
                            chk_adaptive.Checked = false;
                            break;
                        }
                }
            }

            if (cbo_aim != null)
            {
                // AimMode is used directly as the index. The assignment raises
                // cbo_aim_SelectedIndexChanged, and the switch below repeats the same enable rule.
                cbo_aim.SelectedIndex = mModule.AimMode;

                switch (cbo_aim.SelectedIndex)
                {
                    case 0:
                    default:
                        {
                            num_timeout.Enabled = false;
                            break;
                        }
                    case 1:
                        {
                            num_timeout.Enabled = true;
                            break;
                        }
                    case 2:
                        {
                            num_timeout.Enabled = false;
                            break;
                        }
                }

                // Stored timeouts of 1 or less show as 1, the control's minimum.
                if (mModule.AimModeTimeout > 1)
                    num_timeout.Value = mModule.AimModeTimeout;
                else
                    num_timeout.Value = 1;
            }
        }

        /// <summary>
        /// OnSelectedIndexChanged event Handler of cbo_mode
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbo_mode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The symbol timeout combo is usable only in continuous mode (index 0) and is greyed
            // out for any other index.
            ComboBox combo = sender as ComboBox;
            if (combo != null)
            {
                if (combo.SelectedIndex == 0)
                {
                    cbo_timeout.Enabled = true;
                }
                else
                {
                    cbo_timeout.Enabled = false;
                }
            }
        }

        /// <summary>
        /// OnSelectedIndexChanged event Handler of cbo_aim
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbo_aim_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox combo = sender as ComboBox;
            if (combo != null)
            {
                // Only index 1 (enable) lets the user edit the aimer timeout; disable, trigger and
                // no selection grey it out.
                switch (combo.SelectedIndex)
                {
                    case 0:
                    default:
                        {
                            num_timeout.Enabled = false;
                            break;
                        }
                    case 1:
                        {
                            num_timeout.Enabled = true;
                            break;
                        }
                    case 2:
                        {
                            num_timeout.Enabled = false;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// OnKeyUp event Handler of num_timeout
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            // The direct cast means this handler expects a NumericUpDown sender; after each key
            // release the value is clamped, for example 300 becomes 255 and 0 becomes 1.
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
        /// OnKeyPress event Handler of num_timeout
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 8 is backspace and 48 to 57 are the characters '0' to '9'; every other key is marked
            // handled and not entered, so a minus sign or decimal point cannot be typed.
            if (e.KeyChar == 8 || (48 <= e.KeyChar && e.KeyChar <= 57))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Ties num_timeout's Enabled state to the sender's Checked state; the direct cast means
        /// sender must be a CheckBox or null.
        /// </summary>
        private void chk_aim_CheckStateChanged(object sender, EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            if (chk != null)
            {
                num_timeout.Enabled = chk.Checked;
            }
        }
        #endregion
    }
}
