/*
 * Shows a settings dialog for GS1-128 barcode reading and writes the user's choices back to the
 * reader. The constructor reads the current Code128 values and the GS1-128 prefix/suffix record
 * before building any controls, because which controls exist depends on those reads. The Load
 * handler then copies the stored values into the controls and into private byte-array working
 * copies. The symbol-editor buttons replace those copies, and only the Apply menu item pushes them
 * to Code128 and Affix. Cancel closes without writing anything.
 */
namespace ReaderConfig
{
    using Helper.File.Setting;
    using Microsoft.WindowsCE.Forms;
    using ReaderConfig.Setting;
    using TaltaTo.Mobile.Controls;
    using TaltaTo.Mobile.Utility;
    using TaltaTo.Reader.Barcode;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class GS1Form : Form
    {
        /// <summary>
        /// Static, so every GS1Form instance shares the one reader manager; each instance passes it
        /// to its Code128 object.
        /// </summary>
        private static ReaderManager mManager = ReaderManager.getInstance();
        /// <summary>
        /// Source and sink for the GS1-128 enable flag, the formatting flag and both separators:
        /// ReadValue fills it in the constructor and WriteValue stores it in mnu_apply_Click.
        /// </summary>
        private Code128 mCode128Object;
        private SimpleCheckBox chk_enable;
        private SimpleCheckBox chk_format;
        private System.ComponentModel.IContainer components;
        private ImageButton btn_suffix;
        private ImageButton btn_prefix;
        private ImageButton btn_Separator1;
        private ImageButton btn_Separator2;
        private LanguageSetting language;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private MainMenu mainMenu1;
        private MenuItem mnu_apply;
        private MenuItem mnu_cancel;
        private SymbolTable table;
        private TextBox txt_prefix;
        private TextBox txt_suffix;
        private TextBox txt_Separator1;
        private TextBox txt_Separator2;
        /// <summary>
        /// Working copies of the four byte sequences, with null meaning none is set. They are
        /// filled in GS1Form_Load, replaced only when a symbol dialog returns Yes, and reach
        /// storage only through mnu_apply_Click.
        /// </summary>
        private byte[] strPrefix;
        private byte[] strSuffix;
        private byte[] strSeparator1;
        private byte[] strSeparator2;
        /// <summary>
        /// Prefix/suffix record for the GS1-128 symbology, read in the constructor and written on
        /// Apply when display is true.
        /// </summary>
        private Affix localized;
        /// <summary>
        /// Result of localized.Read(). When false, the prefix and suffix labels, boxes and buttons
        /// are never created and stay null, so every use of them is guarded by this flag.
        /// </summary>
        private bool display;

        /// <summary>
        /// Order matters: Code128 must be read and Affix.Read() called before InitializeUIConrols,
        /// since that method decides from GS1128EnableFormat and display which controls to create.
        /// </summary>
        public GS1Form()
        {
            this.language = AbstractXMLSetting<LanguageSetting>.GetInstance();
            this.table = SymbolTable.getInstance();
            this.InitializeComponent();
            this.mCode128Object = new Code128(mManager);
            this.mCode128Object.ReadValue();
            this.localized = new Affix(SymbologyType.SYM_GS1128);
            this.display = this.localized.Read();
            this.InitializeUIConrols();
        }

        /// <summary>
        /// Adds controls top to bottom, keeping the next row's top edge in y and advancing it by
        /// layout.Space per row. Only the enable check box is always created; the prefix/suffix
        /// block and the formatting block are each optional.
        /// </summary>
        public void InitializeUIConrols()
        {
            TaltaTo.Mobile.Utility.Platform.PlatformID pid = TaltaTo.Mobile.Utility.Platform.GetID();
            TaltaTo.Mobile.Utility.Platform.GetModelID();
            ReaderLayout layout = Global.getInstance().GetLayout;
            int y = 10;
            // On the listed platforms the form is maximized and content shifts down, e.g. with
            // Ratio 2, y goes from 10 to 10 + 20 × 2 = 50.
            if (((pid == TaltaTo.Mobile.Utility.Platform.PlatformID.PID_CE_5) || (pid == TaltaTo.Mobile.Utility.Platform.PlatformID.PID_CE_6)) || (pid == TaltaTo.Mobile.Utility.Platform.PlatformID.PID_CE_7))
            {
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                y += 20 * layout.Ratio;
            }
            this.chk_enable = new SimpleCheckBox();
            this.chk_enable.Font = new Font("Tahoma", 10f, FontStyle.Bold);
            this.chk_enable.Location = new Point(5, y);
            this.chk_enable.Name = "chk_enable";
            this.chk_enable.Size = layout.Label;
            this.chk_enable.TabIndex = 0;
            this.chk_enable.Text = this.language.STR_GS1128;
            this.chk_enable.CheckStateChanged += new EventHandler(this.chk_enable_CheckStateChanged);
            base.Controls.Add(this.chk_enable);
            // The prefix/suffix rows exist only when the Affix record was read successfully.
            if (this.display)
            {
                y += layout.Space;
                this.label5 = new Label();
                this.label5.Font = new Font("Tahoma", 10f, FontStyle.Bold);
                this.label5.Location = new Point(5, y);
                this.label5.Name = "label5";
                this.label5.Size = layout.Label;
                this.label5.Text = this.language.STR_Prefix;
                base.Controls.Add(this.label5);
                y += layout.Space;
                this.txt_prefix = new TextBox();
                this.txt_prefix.BackColor = Color.White;
                // The text boxes are disabled, so their text changes only through code:
                // GS1Form_Load and the symbol dialogs.
                this.txt_prefix.Enabled = false;
                this.txt_prefix.Location = new Point(5, y);
                this.txt_prefix.MaxLength = 0x40;
                this.txt_prefix.Name = "txt_prefix";
                this.txt_prefix.Size = layout.Label2;
                this.txt_prefix.TabIndex = 7;
                base.Controls.Add(this.txt_prefix);
                this.btn_prefix = new ImageButton();
                this.btn_prefix.BackColor = Color.White;
                // Places the edit button just right of the text box: its x is the box width plus
                // 10.
                this.btn_prefix.Location = new Point(this.txt_prefix.Width + 10, y);
                this.btn_prefix.Name = "btn_prefix";
                this.btn_prefix.Size = layout.Button2;
                this.btn_prefix.TabIndex = 8;
                this.btn_prefix.Click += new EventHandler(this.btn_prefix_Click);
                base.Controls.Add(this.btn_prefix);
                y += layout.Space;
                this.label6 = new Label();
                this.label6.Font = new Font("Tahoma", 10f, FontStyle.Bold);
                this.label6.Location = new Point(5, y);
                this.label6.Name = "label6";
                this.label6.Size = layout.Label;
                this.label6.Text = this.language.STR_Suffix;
                base.Controls.Add(this.label6);
                y += layout.Space;
                this.txt_suffix = new TextBox();
                this.txt_suffix.BackColor = Color.White;
                this.txt_suffix.Enabled = false;
                this.txt_suffix.Location = new Point(5, y);
                this.txt_suffix.MaxLength = 0x40;
                this.txt_suffix.Name = "txt_suffix";
                this.txt_suffix.Size = layout.Label2;
                this.txt_suffix.TabIndex = 9;
                base.Controls.Add(this.txt_suffix);
                this.btn_suffix = new ImageButton();
                this.btn_suffix.BackColor = Color.White;
                this.btn_suffix.Location = new Point(this.txt_suffix.Width + 10, y);
                this.btn_suffix.Name = "btn_suffix";
                this.btn_suffix.Size = layout.Button2;
                this.btn_suffix.TabIndex = 10;
                this.btn_suffix.Click += new EventHandler(this.btn_suffix_Click);
                base.Controls.Add(this.btn_suffix);
                // Both buttons get the same display type, chosen by whether the layout is at scale
                // 1.
                if (layout.Ratio == 1)
                {
                    this.btn_prefix.SetDisplayType = this.btn_suffix.SetDisplayType = ImageButton.DisplayType.Half16Bit;
                }
                else
                {
                    this.btn_prefix.SetDisplayType = this.btn_suffix.SetDisplayType = ImageButton.DisplayType.Bilinear16Bit;
                }
            }
            // The formatting check box and the two separator rows exist only when the reader
            // reports formatting support; elsewhere a null chk_format is the test for that case.
            if (this.mCode128Object.GS1128EnableFormat != Enable_State.NotSupport)
            {
                y += layout.Space;
                this.chk_format = new SimpleCheckBox();
                this.chk_format.Font = new Font("Tahoma", 10f, FontStyle.Bold);
                this.chk_format.Location = new Point(5, y);
                this.chk_format.Name = "chk_format";
                this.chk_format.Size = layout.Label;
                this.chk_format.TabIndex = 11;
                this.chk_format.Text = this.language.STR_EnableFormatting;
                this.chk_format.CheckStateChanged += new EventHandler(this.chk_format_CheckStateChanged);
                base.Controls.Add(this.chk_format);
                y += layout.Space;
                this.label7 = new Label();
                this.label7.Font = new Font("Tahoma", 10f, FontStyle.Bold);
                this.label7.Location = new Point(5, y);
                this.label7.Name = "label7";
                this.label7.Size = layout.Label;
                this.label7.Text = this.language.STR_Mark1;
                base.Controls.Add(this.label7);
                y += layout.Space;
                this.txt_Separator1 = new TextBox();
                this.txt_Separator1.BackColor = Color.White;
                this.txt_Separator1.Enabled = false;
                this.txt_Separator1.Location = new Point(5, y);
                this.txt_Separator1.MaxLength = 0x40;
                this.txt_Separator1.Name = "txt_Separator1";
                // Separator boxes are narrower than prefix/suffix boxes. With Ratio 2 the box
                // spans x 5 to 155, and its button sits at a fixed 90 × 2 = 180, not at box width
                // plus 10.
                this.txt_Separator1.Size = new Size(0x4b * layout.Ratio, layout.Height);
                this.txt_Separator1.TabIndex = 12;
                base.Controls.Add(this.txt_Separator1);
                this.btn_Separator1 = new ImageButton();
                this.btn_Separator1.BackColor = Color.White;
                this.btn_Separator1.Location = new Point(90 * layout.Ratio, y);
                this.btn_Separator1.Name = "btn_Separator1";
                this.btn_Separator1.Size = layout.Button2;
                this.btn_Separator1.TabIndex = 13;
                this.btn_Separator1.Click += new EventHandler(this.btn_mark1_Click);
                base.Controls.Add(this.btn_Separator1);
                y += layout.Space;
                this.label8 = new Label();
                this.label8.Font = new Font("Tahoma", 10f, FontStyle.Bold);
                this.label8.Location = new Point(5, y);
                this.label8.Name = "label8";
                this.label8.Size = layout.Label;
                this.label8.Text = this.language.STR_Mark2;
                base.Controls.Add(this.label8);
                y += layout.Space;
                this.txt_Separator2 = new TextBox();
                this.txt_Separator2.BackColor = Color.White;
                this.txt_Separator2.Enabled = false;
                this.txt_Separator2.Location = new Point(5, y);
                this.txt_Separator2.MaxLength = 0x40;
                this.txt_Separator2.Name = "txt_Separator2";
                this.txt_Separator2.Size = new Size(0x4b * layout.Ratio, layout.Height);
                this.txt_Separator2.TabIndex = 14;
                base.Controls.Add(this.txt_Separator2);
                this.btn_Separator2 = new ImageButton();
                this.btn_Separator2.BackColor = Color.White;
                this.btn_Separator2.Location = new Point(90 * layout.Ratio, y);
                this.btn_Separator2.Name = "btn_Separator2";
                this.btn_Separator2.Size = layout.Button2;
                this.btn_Separator2.TabIndex = 15;
                this.btn_Separator2.Click += new EventHandler(this.btn_mark2_Click);
                base.Controls.Add(this.btn_Separator2);
                if (layout.Ratio == 1)
                {
                    this.btn_Separator1.SetDisplayType = this.btn_Separator2.SetDisplayType = ImageButton.DisplayType.Half16Bit;
                }
                else
                {
                    this.btn_Separator1.SetDisplayType = this.btn_Separator2.SetDisplayType = ImageButton.DisplayType.Bilinear16Bit;
                }
            }
        }

        /// <summary>
        /// Copies check box states and working byte arrays into Code128 and stores them with one
        /// WriteValue, then writes prefix/suffix through Affix. The wait cursor covers both writes.
        /// </summary>
        private void mnu_apply_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (this.chk_enable.Checked)
            {
                this.mCode128Object.GS1128Enable = Enable_State.TRUE;
            }
            else
            {
                this.mCode128Object.GS1128Enable = Enable_State.FLASE;
            }
            // Formatting and separator values are assigned only when their controls exist, so
            // unsupported readers keep whatever Code128 read.
            if (this.chk_format != null)
            {
                if (this.chk_format.Checked)
                {
                    this.mCode128Object.GS1128EnableFormat = Enable_State.TRUE;
                }
                else
                {
                    this.mCode128Object.GS1128EnableFormat = Enable_State.FLASE;
                }
                this.mCode128Object.LeftSeparator = this.strSeparator1;
                this.mCode128Object.RightSeparator = this.strSeparator2;
            }
            this.mCode128Object.WriteValue();
            // Prefix and suffix are written only if their controls were built; otherwise strPrefix
            // and strSuffix were never loaded.
            if (this.display)
            {
                this.localized.Prefix = this.strPrefix;
                this.localized.Suffix = this.strSuffix;
                this.localized.Write();
            }
            Cursor.Current = Cursors.Default;
            // OK tells the caller that settings were saved.
            base.DialogResult = System.Windows.Forms.DialogResult.OK;
            base.Close();
        }

        /// <summary>
        /// Returns No and drops every edit made in the symbol dialogs, since nothing has been
        /// written yet.
        /// </summary>
        private void mnu_cancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = System.Windows.Forms.DialogResult.No;
            base.Close();
        }

        /// <summary>
        /// Turning GS1-128 on or off enables or disables every dependent button.
        /// </summary>
        private void chk_enable_CheckStateChanged(object sender, EventArgs e)
        {
            CheckBox chk = (CheckBox) sender;
            this.Control_CheckState(chk.Checked);
        }

        /// <summary>
        /// Runs after the constructor, so all optional controls already exist. It sets localized
        /// captions, then fills controls and working copies from the values read at construction.
        /// </summary>
        private void GS1Form_Load(object sender, EventArgs e)
        {
            this.Text = this.language.AppName;
            this.mnu_apply.Text = this.language.STR_Apply;
            this.mnu_cancel.Text = this.language.STR_Cancel;
            // Values other than TRUE and FLASE leave the check box in its current state.
            switch (this.mCode128Object.GS1128Enable)
            {
                case Enable_State.FLASE:
                    this.chk_enable.Checked = false;
                    break;

                case Enable_State.TRUE:
                    this.chk_enable.Checked = true;
                    break;
            }
            if (this.display)
            {
                // The byte array is kept as the working copy, and a display string made by
                // SymbolTable is shown in the disabled box.
                if (this.localized.Prefix != null)
                {
                    this.txt_prefix.Text = this.table.ConvertToDisplayString(this.localized.Prefix);
                    this.strPrefix = this.localized.Prefix;
                }
                else
                {
                    this.txt_prefix.Text = "";
                    this.strPrefix = null;
                }
                if (this.localized.Suffix != null)
                {
                    this.txt_suffix.Text = this.table.ConvertToDisplayString(this.localized.Suffix);
                    this.strSuffix = this.localized.Suffix;
                }
                else
                {
                    this.txt_suffix.Text = "";
                    this.strSuffix = null;
                }
            }
            // An unset format flag of any value other than TRUE shows as unchecked.
            if (this.chk_format != null)
            {
                if (this.mCode128Object.GS1128EnableFormat == Enable_State.TRUE)
                {
                    this.chk_format.Checked = true;
                }
                else
                {
                    this.chk_format.Checked = false;
                }
                if (this.mCode128Object.LeftSeparator != null)
                {
                    this.txt_Separator1.Text = this.table.ConvertToDisplayString(this.mCode128Object.LeftSeparator);
                    this.strSeparator1 = this.mCode128Object.LeftSeparator;
                }
                else
                {
                    this.txt_Separator1.Text = "";
                    this.strSeparator1 = null;
                }
                if (this.mCode128Object.RightSeparator != null)
                {
                    this.txt_Separator2.Text = this.table.ConvertToDisplayString(this.mCode128Object.RightSeparator);
                    this.strSeparator2 = this.mCode128Object.RightSeparator;
                }
                else
                {
                    this.txt_Separator2.Text = "";
                    this.strSeparator2 = null;
                }
            }
            // Only the off case needs an explicit call. In the on case the buttons are left
            // enabled, as they were created.
            if (!this.chk_enable.Checked)
            {
                this.Control_CheckState(false);
            }
        }

        /// <summary>
        /// Enables or disables the dependent buttons for the GS1-128 switch. Separator buttons
        /// follow the switch only while formatting is checked; otherwise they stay disabled, e.g.
        /// enable = true with formatting unchecked still leaves both disabled.
        /// </summary>
        private void Control_CheckState(bool enable)
        {
            if (this.display)
            {
                this.btn_prefix.Enabled = this.btn_suffix.Enabled = enable;
                // Invalidate forces the ImageButtons to repaint in their new enabled state.
                this.btn_prefix.Invalidate();
                this.btn_suffix.Invalidate();
            }
            if (this.chk_format != null)
            {
                this.chk_format.Enabled = enable;
                if (this.chk_format.Checked)
                {
                    this.btn_Separator1.Enabled = this.btn_Separator2.Enabled = enable;
                }
                else
                {
                    this.btn_Separator1.Enabled = this.btn_Separator2.Enabled = false;
                }
                this.btn_Separator1.Invalidate();
                this.btn_Separator2.Invalidate();
            }
        }

        /// <summary>
        /// Opens the symbol editor on the current prefix bytes. LimitLength 0x10 caps prefix and
        /// suffix length, while the separators below are capped at 1.
        /// </summary>
        private void btn_prefix_Click(object sender, EventArgs e)
        {
            SymbolForm form = new SymbolForm();
            form.Owner = this;
            form.LimitLength = 0x10;
            form.EditArray = this.strPrefix;
            DialogResult result = form.ShowDialog();
            // Only a Yes result commits; any other result keeps the previous bytes and text.
            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                this.txt_prefix.Text = form.EditText;
                this.strPrefix = form.EditArray;
            }
        }

        private void btn_suffix_Click(object sender, EventArgs e)
        {
            SymbolForm form = new SymbolForm();
            form.Owner = this;
            form.LimitLength = 0x10;
            form.EditArray = this.strSuffix;
            DialogResult result = form.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                this.txt_suffix.Text = form.EditText;
                this.strSuffix = form.EditArray;
            }
        }

        /// <summary>
        /// Each separator is limited to a single symbol; the dialog shows its own display text,
        /// which is copied into the box.
        /// </summary>
        private void btn_mark1_Click(object sender, EventArgs e)
        {
            SymbolForm form = new SymbolForm();
            form.Owner = this;
            form.LimitLength = 1;
            form.EditArray = this.strSeparator1;
            DialogResult result = form.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                this.txt_Separator1.Text = form.EditText;
                this.strSeparator1 = form.EditArray;
            }
        }

        private void btn_mark2_Click(object sender, EventArgs e)
        {
            SymbolForm form = new SymbolForm();
            form.Owner = this;
            form.LimitLength = 1;
            form.EditArray = this.strSeparator2;
            DialogResult result = form.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                this.txt_Separator2.Text = form.EditText;
                this.strSeparator2 = form.EditArray;
            }
        }

        /// <summary>
        /// Enables both separator buttons exactly when formatting is checked.
        /// </summary>
        private void chk_format_CheckStateChanged(object sender, EventArgs e)
        {
            SimpleCheckBox chk = (SimpleCheckBox) sender;
            if (chk != null)
            {
                this.btn_Separator1.Enabled = this.btn_Separator2.Enabled = chk.Checked;
                this.btn_Separator1.Invalidate();
                this.btn_Separator2.Invalidate();
            }
        }

        /// <summary>
        /// Disposes the designer container when called from Dispose(), then lets Form release the
        /// remaining resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds only the menu with Apply and Cancel, applies resources for the form, and hooks
        /// Load. It runs before InitializeUIConrols adds the rest of the controls.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GS1Form));
            this.mainMenu1 = new MainMenu();
            this.mnu_apply = new MenuItem();
            this.mnu_cancel = new MenuItem();
            base.SuspendLayout();
            this.mainMenu1.MenuItems.Add(this.mnu_apply);
            this.mainMenu1.MenuItems.Add(this.mnu_cancel);
            resources.ApplyResources(this.mnu_apply, "mnu_apply");
            this.mnu_apply.Click += new EventHandler(this.mnu_apply_Click);
            resources.ApplyResources(this.mnu_cancel, "mnu_cancel");
            this.mnu_cancel.Click += new EventHandler(this.mnu_cancel_Click);
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.BackColor = Color.White;
            this.ControlBox = false;
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            base.Name = "GS1Form";
            base.Load += new EventHandler(this.GS1Form_Load);
            base.ResumeLayout(false);
        }
    }
}
