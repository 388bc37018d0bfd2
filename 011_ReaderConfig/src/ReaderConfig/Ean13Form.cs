/*
 * Shows and edits the reader's EAN-13 barcode settings in a form whose controls depend on the
 * attached reader module. The constructor loads the current values into an Ean object bound to the
 * shared ReaderManager and builds the controls, and the Load handler then copies those values into
 * them. Controls the module does not support are never created and stay null, which is why every
 * later use checks them first. Apply copies the control states back into the Ean object and calls
 * WriteValue once; Cancel closes without writing.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using TaltaTo.Reader.Barcode;
using TaltaTo.Mobile.Controls;
using TaltaTo.Mobile.Utility;

namespace ReaderConfig
{
    public class Ean13Form : Form
    {
        /// <summary>
        /// Localized texts for the title, menus and control captions, taken from a shared settings
        /// instance.
        /// </summary>
        private ReaderConfig.Setting.LanguageSetting language = Helper.File.Setting.AbstractXMLSetting<ReaderConfig.Setting.LanguageSetting>.GetInstance();

        private IContainer components;

        private MainMenu mainMenu1;

        private MenuItem mnu_apply;

        private MenuItem mnu_cancel;

        private Ean mEanJanObject;
        /// <summary>
        /// Static, so every instance of this form works with the same manager.
        /// </summary>
        private static ReaderManager mManager = ReaderManager.getInstance();

        /// <summary>
        /// Set by the KeyDown handler and read by KeyPress to decide whether a typed character is
        /// accepted.
        /// </summary>
        private bool flag;
        private SimpleCheckBox chk_enable;
        private SimpleCheckBox chk_bookland;
        private SimpleCheckBox chk_issn;
        private SimpleCheckBox chk_transmit;
        private ComboBox cbo_format;
        private Label label1;

        public Ean13Form()
        {
            InitializeComponent();
            // The values read here are what Ean13Form_Load later shows; the controls are created
            // right after, before Load runs.
            mEanJanObject = new Ean(mManager);
            mEanJanObject.ReadValue();
            InitializeUIConrols();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            this.Name = "Ean13Form";
            this.Load += new EventHandler(this.Ean13Form_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Stacks the controls top to bottom at x = 5, advancing cury by Layout.Space before each
        /// control after the first.
        /// </summary>
        public void InitializeUIConrols()
        {
            Platform.PlatformID id = Platform.GetID();
            DeviceModel modelID = Platform.GetModelID();

            ReaderLayout Layout = Global.getInstance().GetLayout;
            int cury = 10;

            // On these platforms the form fills the screen and the first row moves down by 20 *
            // Ratio; with a Ratio of 2, cury goes from 10 to 50.
            if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 ||
                id == Platform.PlatformID.PID_CE_7)
            {
                this.WindowState = FormWindowState.Maximized;
                cury += 20 * Layout.Ratio;
            }
            chk_enable = new SimpleCheckBox();
            chk_enable.Font = new Font("Tahoma", 10, FontStyle.Bold);
            chk_enable.Location = new Point(5, cury);
            chk_enable.Name = "chk_enable";
            chk_enable.Size = Layout.Label;
            chk_enable.TabIndex = 0;
            chk_enable.Text = language.STR_EAN13;
            chk_enable.CheckStateChanged += new EventHandler(chk_enable_CheckStateChanged);
            this.Controls.Add(chk_enable);

            cury += Layout.Space;
            chk_bookland = new SimpleCheckBox();
            chk_bookland.Font = new Font("Tahoma", 10, FontStyle.Bold);
            chk_bookland.Location = new Point(5, cury);
            chk_bookland.Name = "chk_bookland";
            chk_bookland.Size = Layout.Label;
            chk_bookland.TabIndex = 1;
            chk_bookland.Text = "Bookland EAN";

            chk_bookland.CheckStateChanged += new EventHandler(chk_bookland_CheckStateChanged);
            this.Controls.Add(chk_bookland);
            
            // IntermecEX25 and MotoSE1524 get no ISBN format row, leaving label1 and cbo_format
            // null and the rows below two Space steps higher.
            switch (mManager.getDeviceModule)
            {
                case ReaderModule.IntermecEX25:
                case ReaderModule.MotoSE1524:
                    break;
                default:
                    cury += Layout.Space;
                    this.label1 = new Label();
                    this.label1.Font = new Font("Tahoma", 10, FontStyle.Bold);
                    this.label1.Location = new Point(5, cury);
                    this.label1.Name = "label1";
                    this.label1.Size = Layout.Label;
                    this.label1.Text = language.STR_Bookland;
                    this.Controls.Add(label1);

                    cury += Layout.Space;
                    cbo_format = new ComboBox();
                    // Starts disabled; it is enabled only while Bookland EAN is checked and the
                    // EAN-13 box is on.
                    cbo_format.Enabled = false;
                    cbo_format.Location = new Point(5, cury);
                    cbo_format.Name = "cbo_format";
                    cbo_format.Size = Layout.Label;
                    cbo_format.TabIndex = 7;
                    this.Controls.Add(cbo_format);

                    cbo_format.Items.Add(language.STR_Ean13Isbn10);
                    cbo_format.Items.Add(language.STR_Ean13Isbn13);

                    break;
            }

            cury += Layout.Space;
            chk_transmit = new SimpleCheckBox();
            // Created disabled; Control_CheckState enables it once the EAN-13 box is checked.
            chk_transmit.Enabled = false;
            chk_transmit.Font = new Font("Tahoma", 10, FontStyle.Bold);
            chk_transmit.Location = new Point(5, cury);
            chk_transmit.Name = "chk_transmit";
            chk_transmit.Size = Layout.Label;
            chk_transmit.TabIndex = 9;
            chk_transmit.Text = language.STR_TransmitCheckDigit;
            this.Controls.Add(chk_transmit);

            // These six modules get no ISSN option, so chk_issn stays null for them.
            switch (mManager.getDeviceModule)
            {
                case ReaderModule.MotoSE955:
                case ReaderModule.MotoSE965:
                case ReaderModule.MotoSE1524:
                case ReaderModule.TalvaVelSM1:
                case ReaderModule.MotoSE965_I:
                case ReaderModule.MotoSE965_E:
                    break;
                default:
                    cury += Layout.Space;
                    chk_issn = new SimpleCheckBox();
                    chk_issn.Enabled = false;
                    chk_issn.Font = new Font("Tahoma", 10, FontStyle.Bold);
                    chk_issn.Location = new Point(5, cury);
                    chk_issn.Name = "chk_issn";
                    chk_issn.Size = Layout.Label;
                    chk_issn.TabIndex = 6;
                    chk_issn.Text = language.STR_EanIssn;
                    this.Controls.Add(chk_issn);
                    break;
            }
        }

        /// <summary>
        /// Runs after the constructor, so every control the module allows already exists here.
        /// </summary>
        private void Ean13Form_Load(object sender, EventArgs e)
        {
            this.Text = language.AppName;
            // Replaces the fixed Apply and Cancel captions set in InitializeComponent with
            // localized texts.
            this.mnu_apply.Text = language.STR_Apply;
            this.mnu_cancel.Text = language.STR_Cancel;

            // Checking chk_enable raises its change handler, which enables the dependent controls
            // before their own values are loaded; bookland is still unchecked at that point, so
            // cbo_format stays disabled until chk_bookland is checked below.
            if (mEanJanObject.Ean13Enable == Enable_State.TRUE)
            {
                chk_enable.Checked = true;
            }
            else
            {
                chk_enable.Checked = false;
            }

            if (chk_bookland != null)
            {
                // Any other Enable_State value leaves the box in its default unchecked state.
                switch (mEanJanObject.BooklandEnable)
                {
                    case Enable_State.FLASE:
                        chk_bookland.Checked = false;
                        break;
                    case Enable_State.TRUE:
                        chk_bookland.Checked = true;
                        break;
                }
            }

            if (cbo_format != null)
            {
                // The box holds two items, so ISBNFormat has to be 0 or 1, or -1 for no selection.
                cbo_format.SelectedIndex = mEanJanObject.ISBNFormat;
            }

            if (chk_transmit != null)
            {
                chk_transmit.Checked = mEanJanObject.Ean13TransmitCheckDigit;
            }

            if (chk_issn != null)
            {
                chk_issn.Checked = mEanJanObject.EnableIssnEan;
            }

            // A box that stays unchecked raises no change event, so the dependent controls are
            // disabled here explicitly; this also disables cbo_format after a checked bookland box
            // enabled it above.
            if (!chk_enable.Checked)
            {
                Control_CheckState(false);
            }
        }

        private void mnu_apply_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (chk_enable.Checked)
            {
                mEanJanObject.Ean13Enable = Enable_State.TRUE;
                this.DialogResult = DialogResult.Yes;
            }
            else
            {
                mEanJanObject.Ean13Enable = Enable_State.FLASE;
                this.DialogResult = DialogResult.No;
            }
            if (chk_bookland.Checked)
            {
                mEanJanObject.BooklandEnable = Enable_State.TRUE;
            }
            else
            {
                mEanJanObject.BooklandEnable = Enable_State.FLASE;
            }

            if (cbo_format != null)
            {
                // Any other index, such as -1 when nothing is selected, leaves ISBNFormat
                // unchanged.
                switch (cbo_format.SelectedIndex)
                {
                    case 0:
                        mEanJanObject.ISBNFormat = 0;
                        break;
                    case 1:
                        mEanJanObject.ISBNFormat = 1;
                        break;
                }
            }

            if (chk_transmit != null)
                mEanJanObject.Ean13TransmitCheckDigit = chk_transmit.Checked;

            if (chk_issn != null)
                mEanJanObject.EnableIssnEan = chk_issn.Checked;

            // All fields are set first and then pushed together; anything not assigned above keeps
            // the value ReadValue loaded.
            mEanJanObject.WriteValue();

            Cursor.Current = Cursors.Default;
            this.DialogResult = DialogResult.OK;
            base.Close();
        }

        private void mnu_cancel_Click(object sender, EventArgs e)
        {
            // Closes without calling WriteValue, so the edits made in the form are not written.
            this.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        /// <summary>
        /// Enables or disables every option below the EAN-13 box; cbo_format also needs Bookland
        /// EAN checked, so enable true with bookland unchecked still leaves it disabled.
        /// </summary>
        private void Control_CheckState(bool enable)
        {
            chk_bookland.Enabled = enable;
            if (cbo_format != null)
            {
                if (enable && chk_bookland.Checked)
                {
                    cbo_format.Enabled = true;
                }
                else
                {
                    cbo_format.Enabled = false;
                }
            }
            if (chk_transmit != null)
                chk_transmit.Enabled = enable;

            if (chk_issn != null)
                chk_issn.Enabled = enable;
        }

        private void chk_enable_CheckStateChanged(object sender, EventArgs e)
        {
            CheckBox cbox = (CheckBox)sender;
            Control_CheckState(cbox.Checked);
        }
        /// <summary>
        /// Allows a keystroke when it is Backspace or Delete or when the text has at most one
        /// character; for text "12" and key 3 the flag goes false and KeyPress drops the character.
        /// KeyData includes modifiers, so Shift+Back does not match.
        /// </summary>
        private void numericUpDown_KeyDown(object sender, KeyEventArgs e)
        {
            NumericUpDown numeric = (NumericUpDown)sender;
            if (e.KeyData == Keys.Back || e.KeyData == Keys.Delete)
            {
                this.flag = true;
            }
            else if (numeric.Text.Length <= 1)
            {
                this.flag = true;
            }
            else
            {
                this.flag = false;
            }
        }

        private void numericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!this.flag)
            {
                // Marking the event handled keeps the character out of the control.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Keeps the format box usable only while Bookland EAN is checked.
        /// </summary>
        private void chk_bookland_CheckStateChanged(object sender, EventArgs e)
        {
            if (cbo_format != null)
            {
                cbo_format.Enabled = chk_bookland.Checked;
            }
        }
    }
}
