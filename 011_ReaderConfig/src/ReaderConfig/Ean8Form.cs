/*
 * Shows the EAN-8 settings held by an Ean object over the shared reader manager. The constructor
 * reads the values before building the two check boxes. Load copies Ean8Enable and Extend into
 * them, and the extend box can be used only while enable is checked, kept in step by the
 * CheckStateChanged handler. Apply writes both values with one WriteValue call; Cancel writes
 * nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ReaderConfig.Setting;
using TaltaTo.Mobile.Controls;
using TaltaTo.Mobile.Utility;
using TaltaTo.Reader.Barcode;

namespace ReaderConfig
{
    /// <summary>
    /// EAN-8 detail page of the 1D list: enable and EAN-8 extend (report an EAN-8 as 13 digits).
    /// Apply writes both to the reader (Ean.WriteValue) and closes with OK.
    /// </summary>
    public class Ean8Form : Form
    {
        /// <summary>
        /// Static, so every instance of this form works through the same manager.
        /// </summary>
        private static ReaderManager mManager = ReaderManager.getInstance();
        private Ean mEanJanObject;
        private SimpleCheckBox chk_enable;
        private SimpleCheckBox chk_extend;
        private MainMenu mainMenu1;
        private MenuItem mnu_apply;
        private MenuItem mnu_cancel;

        private LanguageSetting language = LanguageSetting.GetInstance();

        public Ean8Form()
        {
            InitializeComponent();
            mEanJanObject = new Ean(mManager);
            mEanJanObject.ReadValue();
            InitializeUIConrols();
        }

        public void InitializeUIConrols()
        {
            Platform.PlatformID id = Platform.GetID();
            ReaderLayout layout = Global.getInstance().GetLayout;
            int cury = 10;

            if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
            {
                this.WindowState = FormWindowState.Maximized;
                cury += 20 * layout.Ratio;
            }

            chk_enable = new SimpleCheckBox();
            chk_enable.Font = new Font("Tahoma", 10, FontStyle.Bold);
            chk_enable.Location = new Point(5, cury);
            chk_enable.Name = "chk_enable";
            chk_enable.Size = layout.Label;
            chk_enable.TabIndex = 0;
            chk_enable.Text = language.STR_EAN8;
            chk_enable.CheckStateChanged += new EventHandler(chk_enable_CheckStateChanged);
            this.Controls.Add(chk_enable);

            cury += layout.Space;
            chk_extend = new SimpleCheckBox();
            chk_extend.Font = new Font("Tahoma", 10, FontStyle.Bold);
            chk_extend.Location = new Point(5, cury);
            chk_extend.Name = "chk_extend";
            chk_extend.Size = layout.Label;
            chk_extend.TabIndex = 1;
            chk_extend.Text = language.STR_Ean8Extend;
            this.Controls.Add(chk_extend);
        }

        private void Ean8Form_Load(object sender, EventArgs e)
        {
            this.Text = language.AppName;
            this.mnu_apply.Text = language.STR_Apply;
            this.mnu_cancel.Text = language.STR_Cancel;

            // Only Enable_State.TRUE shows as checked; any other stored state shows unchecked.
            chk_enable.Checked = mEanJanObject.Ean8Enable == Enable_State.TRUE;
            chk_extend.Checked = mEanJanObject.Extend;
            // Set here because assigning false to an already unchecked box raises no
            // CheckStateChanged, so the handler would not run.
            chk_extend.Enabled = chk_enable.Checked;
        }

        private void mnu_apply_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Extend is written even while its box is disabled, so its checked state is kept for
            // when EAN-8 is enabled again.
            mEanJanObject.Ean8Enable = chk_enable.Checked ? Enable_State.TRUE : Enable_State.FLASE;
            mEanJanObject.Extend = chk_extend.Checked;
            mEanJanObject.WriteValue();
            Cursor.Current = Cursors.Default;
            this.DialogResult = DialogResult.OK;
            base.Close();
        }

        private void mnu_cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        private void chk_enable_CheckStateChanged(object sender, EventArgs e)
        {
            chk_extend.Enabled = chk_enable.Checked;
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
            this.Name = "Ean8Form";
            this.Load += new EventHandler(this.Ean8Form_Load);
            this.ResumeLayout(false);
        }
    }
}
