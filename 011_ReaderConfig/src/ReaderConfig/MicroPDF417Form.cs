/*
 * Edits the MicroPDF417 enable flag and its Code 128 emulation option through a Symbologies_2D
 * object on the shared ReaderManager. The constructor builds the menu and then the two checkboxes.
 * Load reads the object and fills the boxes, Apply writes both values back with WriteValue and
 * closes, and Cancel closes without writing. The emulation box is editable only while the enable
 * box is checked.
 */
using TaltaTo.Reader.Barcode;
using System;
using System.Windows.Forms;
using ReaderConfig.Setting;

namespace ReaderConfig
{
    public class MicroPDF417Form : Form
    {
        #region -- Designer Variable --
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem mnu_apply;
        private System.Windows.Forms.MenuItem mnu_cancel;
        /// <summary>
        /// Created in Load, so Apply depends on Load having run first.
        /// </summary>
        private Symbologies_2D mSymbologies2DObject;
        private TaltaTo.Mobile.Controls.SimpleCheckBox chk_enable;
        private TaltaTo.Mobile.Controls.SimpleCheckBox chk_emulation;
        #endregion

        #region -- Private Variable --
        /// <summary>
        /// Static, so every MicroPDF417Form instance shares this one manager.
        /// </summary>
        private static ReaderManager mManager = ReaderManager.getInstance();
        LanguageSetting language = LanguageSetting.GetInstance();
        #endregion

        #region -- MicroPDF417 Constructor --
        public MicroPDF417Form()
        {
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
            this.Name = "MicroPDF417Form";
            this.Load += new System.EventHandler(this.MicroPDF417Form_Load);
            this.ResumeLayout(false);
        }
        #endregion

        #region -- UI Control Initialize --
        public void InitializeUIConrols()
        {
            TaltaTo.Mobile.Utility.Platform.PlatformID platformID = TaltaTo.Mobile.Utility.Platform.GetID();
            TaltaTo.Mobile.Utility.DeviceModel deviceModel = TaltaTo.Mobile.Utility.Platform.GetModelID();
            ReaderLayout layout = Global.getInstance().GetLayout;

            int location = 10;

            // On Windows CE 5, 6 or 7 the form is maximized and the first row moves down by 20
            // times layout.Ratio. For example, a Ratio of 2 starts the rows at y=50.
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
            chk_enable.Text = language.STR_MicroPDF417;
            // Keeps chk_emulation editable only while this box is checked.
            chk_enable.CheckStateChanged += new System.EventHandler(this.chk_enable_CheckStateChanged);
            this.Controls.Add(chk_enable);
            location += (layout.Space);

            chk_emulation = new TaltaTo.Mobile.Controls.SimpleCheckBox();
            chk_emulation.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            chk_emulation.Location = new System.Drawing.Point(5, location);
            chk_emulation.Name = "chk_emulation";
            chk_emulation.Size = layout.Label;
            chk_emulation.TabIndex = 2;
            chk_emulation.Text = language.STR_Code128Emulation;
            this.Controls.Add(chk_emulation);
        }
        #endregion

        #region -- MicroPDF417 Form Events --
        private void MicroPDF417Form_Load(object sender, EventArgs e)
        {
            mSymbologies2DObject = new Symbologies_2D(mManager);
            mSymbologies2DObject.ReadValue();

            this.Text = language.AppName;
            mnu_apply.Text = language.STR_Apply;
            mnu_cancel.Text = language.STR_Cancel;

            // Only TRUE checks the box. FLASE and any other state, such as NotSupport, leave it
            // unchecked.
            if (mSymbologies2DObject.MicroPDF417Enable == Enable_State.TRUE)
            {
                this.chk_enable.Checked = true;
            }
            else
            {
                this.chk_enable.Checked = false;
            }

            this.chk_emulation.Checked = mSymbologies2DObject.EmulationCode128;
            // Set here as well because assigning Checked a value it already holds may raise no
            // CheckStateChanged, and then the handler alone would not set the emulation box's
            // state.
            this.chk_emulation.Enabled = this.chk_enable.Checked;
        }

        #region -- Cancel Click Event --
        /// <summary>
        /// Closes without calling WriteValue, so nothing changed in the dialog is stored.
        /// </summary>
        private void mnu_cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion

        #region -- Apply Click Event --
        /// <summary>
        /// Copies both checkboxes into mSymbologies2DObject and stores them with one WriteValue
        /// call under the wait cursor.
        /// </summary>
        private void mnu_apply_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            if (this.chk_enable.Checked)
            {
                this.mSymbologies2DObject.MicroPDF417Enable = Enable_State.TRUE;
                this.DialogResult = DialogResult.Yes;
            }
            else
            {
                this.mSymbologies2DObject.MicroPDF417Enable = Enable_State.FLASE;
                this.DialogResult = DialogResult.No;
            }

            // The emulation flag is stored even while its box is disabled, keeping whatever value
            // it showed.
            this.mSymbologies2DObject.EmulationCode128 = this.chk_emulation.Checked;

            this.mSymbologies2DObject.WriteValue();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion

        #region -- Enable CheckBox CheckState Changed --

        private void chk_enable_CheckStateChanged(object sender, EventArgs e)
        {
            this.chk_emulation.Enabled = this.chk_enable.Checked;
        }
        #endregion
        #endregion
    }
}
