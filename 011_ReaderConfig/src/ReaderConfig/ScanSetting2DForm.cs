/*
 * Lets the user view and change a 2D barcode reader module's scan settings through a form built in
 * code. The constructor reads the extended settings first, because their IlluminationPowerLevel
 * decides whether illumination is shown as a checkbox or as a power trackbar. It then stacks
 * labels, combo boxes and checkboxes down one column. The Load handler reads the module settings
 * and turns stored values into list indexes and check states. The Apply menu turns them back,
 * writes the extended settings when the trackbar exists, writes the module and closes, using the
 * module object that Load creates, so Load must have run first.
 */
using System;
using ReaderConfig.Properties;
using System.Drawing;
using System.Windows.Forms;
using TaltaTo.Reader.Barcode;
using TaltaTo.Mobile.Controls;

namespace ReaderConfig
{
    /// <summary>
    /// Keeps two settings objects for the life of the form: mExtend, made in the constructor, and
    /// mModule, made in the Load handler; both are built on the shared static reader manager.
    /// </summary>
    public class ScanSetting2DForm : Form
    {
        /// <summary>
        /// Nothing in this class assigns it, so Dispose only reaches the base call, which disposes
        /// the controls held in Controls.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private MainMenu mainMenu1;
        private MenuItem mnu_apply;
        private MenuItem mnu_cancel;

        /// <summary>
        /// Created and filled in ScanSettingForm_Load, not in the constructor; mnu_apply_Click
        /// writes through it, so it is null until the form has loaded.
        /// </summary>
        private ConfigureModule_2D mModule;
        /// <summary>
        /// Read in the constructor so that InitializeUIConrols can use IlluminationPowerLevel to
        /// choose the illumination controls; written back only when the power trackbar exists.
        /// </summary>
        private ConfigureExtend mExtend;

        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private ComboBox cbo_laser;
        private ComboBox cbo_redundancy;
        private ComboBox cbo_security;
        private ComboBox cbo_interchar;
        private ComboBox cbo_mode;
        private SimpleCheckBox chk_picklist;
        /// <summary>
        /// Built only when IlluminationPowerLevel is -1 and otherwise left null; Load and Apply
        /// test it for null.
        /// </summary>
        private SimpleCheckBox chk_illumination;
        private SimpleCheckBox chk_AimingPattern;
        private SimpleCheckBox chk_display;
        /// <summary>
        /// Built together with label6 and label7 only when IlluminationPowerLevel is 0 or more;
        /// Load and Apply test it before the checkbox, so it takes priority.
        /// </summary>
        private TrackBar track_power;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds only the two-item menu and the form properties; the setting controls come later
        /// from InitializeUIConrols, and the Load handler replaces these menu texts with language
        /// strings.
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
            this.Name = "ScanSetting2DForm";
            this.Load += new EventHandler(this.ScanSettingForm_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// As a field initializer it is set before the constructor body runs, so
        /// InitializeUIConrols can already read the localized strings.
        /// </summary>
        Setting.LanguageSetting language = Setting.LanguageSetting.GetInstance();

        /// <summary>
        /// Static, so one reader manager is fetched once for the type and shared by every form
        /// instance and by both settings objects.
        /// </summary>
        static ReaderManager mManager = ReaderManager.getInstance();
        public ScanSetting2DForm()
        {
            // Runs first so the menu and form size exist before the setting controls are added.
            InitializeComponent();

            mExtend = new ConfigureExtend(mManager);
            // Must come before InitializeUIConrols, which reads IlluminationPowerLevel to decide
            // which illumination controls to build.
            mExtend.ReadValue();

            InitializeUIConrols();
        }

        /// <summary>
        /// Lays controls out top to bottom in one column at x 5. heightPosition is the y of the
        /// next control and grows by layout.Space after each one, so block order here is the order
        /// on screen, and moving or removing a block shifts every block after it.
        /// </summary>
        public void InitializeUIConrols()
        {
            var type = TaltaTo.Mobile.Utility.Platform.GetID();
            var model = TaltaTo.Mobile.Utility.Platform.GetModelID();
            var layout = Global.getInstance().GetLayout;

            int heightPosition = 10;
            // On these platform IDs the form is maximized and the column starts lower by 20 times
            // the layout ratio, e.g. 10 + 20 × 2 = 50 with a ratio of 2.
            if (type == TaltaTo.Mobile.Utility.Platform.PlatformID.PID_CE_5 || type == TaltaTo.Mobile.Utility.Platform.PlatformID.PID_CE_6 || type == TaltaTo.Mobile.Utility.Platform.PlatformID.PID_CE_7)
            {
                WindowState = FormWindowState.Maximized;
                heightPosition = heightPosition + (20 * layout.Ratio);
            }

            //	Laser Time
            label1 = new Label();
            label1.Font = new Font("Tahoma", 10, FontStyle.Bold);
            label1.Location = new Point(5, heightPosition);
            label1.Name = "label1";
            label1.Size = layout.Label;
            label1.Text = language.STR_DecodeTimeout;
            Controls.Add(label1);

            heightPosition = heightPosition + layout.Space;
            //	Laser Time
            this.cbo_laser = new ComboBox();
            this.cbo_laser.Location = new Point(5, heightPosition);
            this.cbo_laser.Name = "cbo_laser";
            this.cbo_laser.Size = layout.Label;
            this.cbo_laser.TabIndex = 0;
            Controls.Add(this.cbo_laser);
            // Nine entries: Apply stores (index + 1) × 10 and Load reverses it, so entry 0 means
            // 10 and entry 8 means 90.
            cbo_laser.Items.Add(language.STR_Second1);
            cbo_laser.Items.Add(language.STR_Second2);
            cbo_laser.Items.Add(language.STR_Second3);
            cbo_laser.Items.Add(language.STR_Second4);
            cbo_laser.Items.Add(language.STR_Second5);
            cbo_laser.Items.Add(language.STR_Second6);
            cbo_laser.Items.Add(language.STR_Second7);
            cbo_laser.Items.Add(language.STR_Second8);
            cbo_laser.Items.Add(language.STR_Second9);

            heightPosition = heightPosition + layout.Space;
            //	Redundancy Level
            this.label2 = new Label();
            this.label2.Font = new Font("Tahoma", 10, FontStyle.Bold);
            this.label2.Location = new Point(5, heightPosition);
            this.label2.Name = "label2";
            this.label2.Size = layout.Label;
            this.label2.Text = language.STR_RedundancyLevel;
            Controls.Add(this.label2);

            heightPosition = heightPosition + layout.Space;
            //	Redundancy Level
            this.cbo_redundancy = new ComboBox();
            this.cbo_redundancy.Location = new Point(5, heightPosition);
            this.cbo_redundancy.Name = "cbo_redundancy";
            this.cbo_redundancy.Size = layout.Label;
            this.cbo_redundancy.TabIndex = 1;
            Controls.Add(this.cbo_redundancy);
            // Entry n stands for redundancy level n + 1, so the four entries cover levels 1 to 4.
            cbo_redundancy.Items.Add(language.STR_Level1);
            cbo_redundancy.Items.Add(language.STR_Level2);
            cbo_redundancy.Items.Add(language.STR_Level3);
            cbo_redundancy.Items.Add(language.STR_Level4);

            heightPosition = heightPosition + layout.Space;
            //	Security Level
            this.label3 = new Label();
            this.label3.Font = new Font("Tahoma", 10, FontStyle.Bold);
            this.label3.Location = new Point(5, heightPosition);
            this.label3.Name = "label3";
            this.label3.Size = layout.Label;
            this.label3.Text = language.STR_SecurityLevel;
            Controls.Add(this.label3);

            heightPosition = heightPosition + layout.Space;
            //	Security Level
            this.cbo_security = new ComboBox();
            this.cbo_security.Location = new Point(5, heightPosition);
            this.cbo_security.Name = "cbo_security";
            this.cbo_security.Size = layout.Label;
            this.cbo_security.TabIndex = 2;
            Controls.Add(this.cbo_security);
            // Entry n stands for security level n, covering levels 0 to 3.
            cbo_security.Items.Add(language.STR_Level0);
            cbo_security.Items.Add(language.STR_Level1);
            cbo_security.Items.Add(language.STR_Level2);
            cbo_security.Items.Add(language.STR_Level3);

            heightPosition = heightPosition + layout.Space;
            //	Character Gap Size
            this.label4 = new Label();
            this.label4.Font = new Font("Tahoma", 10, FontStyle.Bold);
            this.label4.Location = new Point(5, heightPosition);
            this.label4.Name = "label4";
            this.label4.Size = layout.Label;
            this.label4.Text = language.STR_CharGapSize;
            Controls.Add(this.label4);

            heightPosition = heightPosition + layout.Space;
            this.cbo_interchar = new ComboBox();
            this.cbo_interchar.Location = new Point(5, heightPosition);
            this.cbo_interchar.Name = "cbo_interchar";
            this.cbo_interchar.Size = layout.Label;
            this.cbo_interchar.TabIndex = 3;
            Controls.Add(this.cbo_interchar);
            //	Character Gap Size
            cbo_interchar.Items.Add(language.STR_Normal);
            cbo_interchar.Items.Add(language.STR_Large);

            heightPosition = heightPosition + layout.Space;
            //	Scan Mode
            this.label5 = new Label();
            this.label5.Font = new Font("Tahoma", 10, FontStyle.Bold);
            this.label5.Location = new Point(5, heightPosition);
            this.label5.Name = "label5";
            this.label5.Size = layout.Label;
            this.label5.Text = language.STR_ScanMode;
            Controls.Add(this.label5);

            heightPosition = heightPosition + layout.Space;
            this.cbo_mode = new ComboBox();
            this.cbo_mode.Location = new Point(5, heightPosition);
            this.cbo_mode.Name = "cbo_mode";
            this.cbo_mode.Size = layout.Label;
            this.cbo_mode.TabIndex = 3;
            Controls.Add(this.cbo_mode);
            //	Scan Mode
            cbo_mode.Items.Add(language.STR_Level);
            cbo_mode.Items.Add(language.STR_Presentation);

            // A level of -1 puts an on/off illumination checkbox in this slot; a level of 0 or
            // more instead adds the power trackbar at the end of the column.
            if (mExtend.IlluminationPowerLevel == -1)
            {
                heightPosition = heightPosition + layout.Space;
                //	Decoding Illumination
                this.chk_illumination = new SimpleCheckBox();
                chk_illumination.Font = new Font("Tahoma", 10, FontStyle.Bold);
                chk_illumination.Location = new Point(5, heightPosition);
                chk_illumination.Name = "chk_illumination";
                chk_illumination.Size = layout.Label;
                chk_illumination.TabIndex = 5;
                chk_illumination.Text = language.STR_DecodingIllumination;
                Controls.Add(chk_illumination);
            }

            heightPosition = heightPosition + layout.Space;
            //	Decoding Aiming Pattern
            this.chk_AimingPattern = new SimpleCheckBox();
            chk_AimingPattern.Font = new Font("Tahoma", 10, FontStyle.Bold);
            chk_AimingPattern.Location = new Point(5, heightPosition);
            chk_AimingPattern.Name = "chk_AimingPattern";
            chk_AimingPattern.Size = layout.Label;
            chk_AimingPattern.TabIndex = 6;
            chk_AimingPattern.Text = language.STR_DecodingAimingPattern;
            Controls.Add(chk_AimingPattern);

            heightPosition = heightPosition + layout.Space;
            //	Picklist Mode
            this.chk_picklist = new SimpleCheckBox();
            chk_picklist.Font = new Font("Tahoma", 10, FontStyle.Bold);
            chk_picklist.Location = new Point(5, heightPosition);
            chk_picklist.Name = "chk_picklist";
            chk_picklist.Size = layout.Label;
            chk_picklist.TabIndex = 7;
            chk_picklist.Text = language.STR_PicklistMode;
            // Subscribed so that turning picklist on also checks the aiming pattern box.
            chk_picklist.CheckStateChanged += new EventHandler(chk_picklist_CheckStateChanged);
            Controls.Add(chk_picklist);

            heightPosition = heightPosition + layout.Space;

            //	Display Mode
            this.chk_display = new SimpleCheckBox();
            chk_display.Font = new Font("Tahoma", 10, FontStyle.Bold);
            chk_display.Location = new Point(5, heightPosition);
            chk_display.Name = "chk_display";
            chk_display.Size = layout.Label;
            chk_display.TabIndex = 14;
            chk_display.Text = language.STR_DisplayMode;
            Controls.Add(chk_display);

            #region Illumination Powe Level
            // Adds three rows: a heading, label7 showing the trackbar's current number, and the
            // trackbar itself, which is 45 × ratio high.
            if (mExtend.IlluminationPowerLevel >= 0)
            {
                heightPosition = heightPosition + layout.Space;

                this.label6 = new Label();
                this.label6.Font = new Font("Tahoma", 10, FontStyle.Bold);
                this.label6.Location = new Point(5, heightPosition);
                this.label6.Name = "label6";
                this.label6.Size = layout.Label;
                this.label6.Text = language.STR_IlluminationPowerLevel;
                Controls.Add(this.label6);

                heightPosition = heightPosition + layout.Space;
                this.label7 = new Label();
                // Placed at x 105 × ratio, to the right of the column start, in the row between
                // the heading and the trackbar.
                this.label7.Location = new Point(105 * layout.Ratio, heightPosition);
                this.label7.Name = "label7";
                this.label7.Size = new Size(60 * layout.Ratio, layout.Height);
                Controls.Add(this.label7);

                heightPosition = heightPosition + layout.Space;

                this.track_power = new TrackBar();
                this.track_power.Location = new Point(5, heightPosition);
                this.track_power.Name = "track_power";
                this.track_power.Size = new Size(layout.Label.Width, 45 * layout.Ratio);
                this.track_power.TabIndex = 42;
                this.track_power.LargeChange = 2;
                // Keeps label7 in step with the slider while the user drags it.
                this.track_power.ValueChanged += new EventHandler(track_power_ValueChanged);
                Controls.Add(this.track_power);
            }
            #endregion
        }
        private void mnu_cancel_Click(object sender, EventArgs e)
        {
            // Closes without writing, so the values already read into mModule and mExtend are
            // dropped.
            Close();
        }
        /// <summary>
        /// Copies every control into mModule and writes it back in one call at the end; mExtend is
        /// written earlier and separately, only in the trackbar case.
        /// </summary>
        private void mnu_apply_Click(object sender, EventArgs e)
        {
            // The wait cursor covers the writes below and is reset just before the form closes.
            Cursor.Current = Cursors.WaitCursor;

            //	Module properties
            mModule.LaserTime = ((this.cbo_laser.SelectedIndex+1) * 10);
            int i = this.cbo_mode.SelectedIndex;

            // Index 0 gives mode 0 and index 1 gives mode 7; with no selection (-1) the default
            // case leaves ScanMode as Load read it.
            switch (i)
            {
                case 0:
                    mModule.ScanMode = 0;
                    break;
                case 1:
                    mModule.ScanMode = 7;
                    break;
                case 2:
                    mModule.ScanMode = 9;
                    break;
                default:
                    break;
            }

            int r = this.cbo_redundancy.SelectedIndex;
            // Stores index + 1, so index 2 becomes level 3; with no selection the value read in
            // Load stays.
            switch (r)
            {
                case 0:
                    mModule.RedundancyLevel = 1;
                    break;
                case 1:
                    mModule.RedundancyLevel = 2;
                    break;
                case 2:
                    mModule.RedundancyLevel = 3;
                    break;
                case 3:
                    mModule.RedundancyLevel = 4;
                    break;
                default:
                    break;
            }

            // Stores the index itself as the level, 0 to 3.
            switch (cbo_security.SelectedIndex)
            {
                case 0:
                    mModule.SecurityLevel = 0;
                    break;
                case 1:
                    mModule.SecurityLevel = 1;
                    break;
                case 2:
                    mModule.SecurityLevel = 2;
                    break;
                case 3:
                    mModule.SecurityLevel = 3;
                    break;
                default:
                    break;
            }

            // Any index other than 0, including no selection, stores 10.
            if (cbo_interchar.SelectedIndex == 0)
            {
                mModule.InterCharGap = 6;
            }
            else
            {
                mModule.InterCharGap = 10;
            }

            // Picklist forces DecodeAimingPattern on whatever its checkbox shows; the checkbox's
            // own state counts only when picklist is off.
            if (chk_picklist.Checked)
            {
                mModule.PicklistEnable = true;
                mModule.DecodeAimingPattern = true;
            }
            else
            {
                mModule.PicklistEnable = false;
                mModule.DecodeAimingPattern = chk_AimingPattern.Checked;
            }
            mModule.DisplayEnable = chk_display.Checked;

            // In the trackbar case mExtend is written before mModule and the on/off flag comes
            // from the level: 0 turns illumination off, while 3, for example, turns it on. With
            // neither control built, DecodingIllumination keeps its value from Load.
            if (track_power != null)
            {
                mExtend.IlluminationPowerLevel = System.Convert.ToInt32(track_power.Value);
                mExtend.WriteValue();

                if (mExtend.IlluminationPowerLevel == 0)
                    mModule.DecodingIllumination = false;
                else
                    mModule.DecodingIllumination = true;
            }
            else if (chk_illumination != null)
            {
                mModule.DecodingIllumination = chk_illumination.Checked;
            }
            // This single write carries every module change made above.
            mModule.WriteValue();

            Cursor.Current = Cursors.Default;
            this.Close();
        }
        /// <summary>
        /// Reads the module settings and maps each stored value to a control state; the switches
        /// have no default, so a stored value outside the listed cases leaves that combo box with
        /// no selection.
        /// </summary>
        private void ScanSettingForm_Load(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            Text = language.AppName;

            mnu_apply.Text = language.STR_Apply;
            mnu_cancel.Text = language.STR_Cancel;

            // Created here, after the constructor has built the controls, so each setting can be
            // copied straight into them.
            mModule = new ConfigureModule_2D(mManager);
            mModule.ReadValue();

            // Inverse of Apply: a LaserTime of 30 gives (30 / 10) - 1 = 2, the third entry; only
            // values from 10 to 90 in steps of 10 land on the nine entries.
            cbo_laser.SelectedIndex = (mModule.LaserTime / 10) - 1;

            int iConfidence = mModule.RedundancyLevel;
            switch (iConfidence)
            {
                case 1:
                    cbo_redundancy.SelectedIndex = 0;
                    break;
                case 2:
                    cbo_redundancy.SelectedIndex = 1;
                    break;
                case 3:
                    cbo_redundancy.SelectedIndex = 2;
                    break;
                case 4:
                    cbo_redundancy.SelectedIndex = 3;
                    break;
            }

            int iSecurity = mModule.SecurityLevel;
            switch (iSecurity)
            {

                case 0:
                    cbo_security.SelectedIndex = 0;
                    break;
                case 1:
                    cbo_security.SelectedIndex = 1;
                    break;
                case 2:
                    cbo_security.SelectedIndex = 2;
                    break;
                case 3:
                    cbo_security.SelectedIndex = 3;
                    break;
            }

            // Only 6 counts as Normal; any other stored gap shows as Large and Apply writes it
            // back as 10.
            if (mModule.InterCharGap == 6)
            {
                cbo_interchar.SelectedIndex = 0;
            }
            else
            {
                cbo_interchar.SelectedIndex = 1;
            }

            // Both 7 and 9 show as entry 1, and Apply writes 7 for that entry, so a stored 9
            // becomes 7 after Apply.
            switch (mModule.ScanMode)
            {
                case 0:
                    cbo_mode.SelectedIndex = 0;
                    break;
                case 7:
                case 9:
                    cbo_mode.SelectedIndex = 1;
                    break;
            }

            // Aiming is set before picklist, so when the picklist handler fires, the aiming box
            // ends up checked whenever picklist is on.
            chk_AimingPattern.Checked = mModule.DecodeAimingPattern;
            chk_picklist.Checked = mModule.PicklistEnable;
            chk_display.Checked = mModule.DisplayEnable;

            if (track_power != null)
            {
                // The trackbar takes the level read from mExtend in the constructor, and label7 is
                // filled here as well.
                track_power.Value  = mExtend.IlluminationPowerLevel;
                label7.Text = System.Convert.ToString(track_power.Value);
            }
            else if (chk_illumination != null)
            {
                // In the checkbox case, shows the module's own DecodingIllumination flag.
                chk_illumination.Checked = mModule.DecodingIllumination;
            }

            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Only turns the aiming box on; unchecking picklist leaves it checked. This matches Apply,
        /// which ignores the aiming box while picklist is on.
        /// </summary>
        private void chk_picklist_CheckStateChanged(object sender, EventArgs e)
        {
            if (chk_picklist.Checked && !chk_AimingPattern.Checked)
                chk_AimingPattern.Checked = true;
        }

        //	Prevent invalid input
        private void numericUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            NumericUpDown temp = (NumericUpDown)sender;
            if (temp.Value > temp.Maximum)
                temp.Value = temp.Maximum;
            if (temp.Value < temp.Minimum)
                temp.Value = temp.Minimum;
        }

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

        private void track_power_ValueChanged(object sender, EventArgs e)
        {
            // The sender is the power trackbar, the only control subscribed here, so label7 shows
            // its new value.
            TrackBar track = (TrackBar)sender;
            if (track != null)
            {
                label7.Text = System.Convert.ToString(track.Value);
            }
        }
    }
}
