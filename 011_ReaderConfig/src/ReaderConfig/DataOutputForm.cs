/*
 * Builds the data output page in code, fills it from the reader and writes the edited values back.
 * The constructor must call ReadValue before InitializeUIConrols, because whether the delay row is
 * built at all depends on the InterCharacterDelay just read. Load then copies mOutput into the
 * controls, and Control_CheckState decides which controls can be used. Prefix and suffix bytes
 * live in strPrefix and strSuffix, which the SymbolForm editors replace. Apply copies everything
 * into mOutput and makes one WriteValue call; Cancel writes nothing.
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
    /// Data output page of the list screen: keyboard emulation mode, auto enter (way and
    /// character), code type and code length display, prefix and suffix (edited in SymbolForm),
    /// the field delimiter and, where the reader has it, the inter-character delay of the
    /// character mode. Apply writes them to the reader (DataOutput.WriteValue) and closes with OK.
    /// </summary>
    public class DataOutputForm : Form
    {
        /// <summary>The delimiter list: none, comma, semicolon, full stop (the byte sent).</summary>
        private static readonly int[] Delimiters = { 0, ',', ';', '.' };

        /// <summary>
        /// Read once in the constructor and shared by Load and Apply. Apply overwrites only the
        /// fields that have a selection, so the rest go back to the reader as they were read.
        /// </summary>
        private DataOutput mOutput;
        private SymbolTable table = SymbolTable.getInstance();
        private LanguageSetting language = LanguageSetting.GetInstance();

        /// <summary>The raw prefix and suffix bytes as last edited; null means none.</summary>
        private byte[] strPrefix;
        private byte[] strSuffix;

        /// <summary>
        /// label7 stays null when the reader has no inter-character delay.
        /// </summary>
        private Label label1, label2, label3, label4, label5, label6, label7;
        private ComboBox cbo_key;
        private ComboBox cbo_enter;
        private ComboBox cbo_char;
        private ComboBox cbo_delimiter;
        private SimpleCheckBox chk_type;
        private SimpleCheckBox chk_length;
        private TextBox txt_prefix;
        private TextBox txt_suffix;
        private ImageButton btn_prefix;
        private ImageButton btn_suffix;
        /// <summary>
        /// Null unless the reader reports a delay other than -1, so every use checks for null
        /// first.
        /// </summary>
        private NumericUpDown num_delay;
        private MainMenu mainMenu1;
        private MenuItem mnu_apply;
        private MenuItem mnu_cancel;

        public DataOutputForm()
        {
            InitializeComponent();
            mOutput = new DataOutput();
            mOutput.ReadValue();
            InitializeUIConrols();
        }

        /// <summary>
        /// Each label spans the full row width (layout.Label) at x = 5, and the caller advances y.
        /// </summary>
        private Label AddLabel(string name, string text, ReaderLayout layout, int y)
        {
            Label label = new Label();
            label.Font = new Font("Tahoma", 10, FontStyle.Bold);
            label.Location = new Point(5, y);
            label.Name = name;
            label.Size = layout.Label;
            label.Text = text;
            this.Controls.Add(label);
            return label;
        }

        /// <summary>
        /// DropDownList allows only the listed items, so the item order alone gives each index its
        /// meaning to the reader.
        /// </summary>
        private ComboBox AddCombo(string name, ReaderLayout layout, int y, int tab, params string[] items)
        {
            ComboBox combo = new ComboBox();
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.Location = new Point(5, y);
            combo.Name = name;
            combo.Size = layout.Label;
            combo.TabIndex = tab;
            combo.Items.AddRange(items);
            this.Controls.Add(combo);
            return combo;
        }

        /// <summary>
        /// The text box gets tab index tab and the button tab + 1, which is why prefix takes 5 and
        /// suffix takes 7. The button sits 10 pixels right of the text box. A layout ratio of 1
        /// picks display type 3 (8 pt glyph); any other ratio picks 4 (14 pt glyph).
        /// </summary>
        private ImageButton AddAffix(string name, ReaderLayout layout, int y, int tab, out TextBox text, EventHandler click)
        {
            text = new TextBox();
            text.BackColor = Color.White;
            // the text box only shows the bytes; they are edited through the button
            text.Enabled = false;
            text.Location = new Point(5, y);
            text.Name = "txt_" + name;
            text.Size = layout.Label2;
            text.TabIndex = tab;
            this.Controls.Add(text);

            ImageButton button = new ImageButton();
            button.BackColor = Color.White;
            button.Location = new Point(text.Width + 10, y);
            button.Name = "btn_" + name;
            button.Size = layout.Button2;
            button.TabIndex = tab + 1;
            button.SetDisplayType = layout.Ratio == 1 ? ImageButton.DisplayType.Half16Bit : ImageButton.DisplayType.Bilinear16Bit;
            button.Click += click;
            this.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Each setting is a label row and a control row, and y grows by layout.Space before every
        /// row. The tab indexes run 0 to 10 down the page.
        /// </summary>
        public void InitializeUIConrols()
        {
            Platform.PlatformID id = Platform.GetID();
            ReaderLayout layout = Global.getInstance().GetLayout;
            int y = 10;

            // On these platform IDs the form is maximized and the first row moves down by 20 per
            // ratio unit. For example, ratio 2 starts at 10 + 40 = 50 instead of 10.
            if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
            {
                this.WindowState = FormWindowState.Maximized;
                y += 20 * layout.Ratio;
            }

            label1 = AddLabel("label1", language.STR_KeyboardEmulation, layout, y);
            y += layout.Space;
            // the index is the mode: DataOutput.Disable .. DataOutput.CopyAndPaste
            cbo_key = AddCombo("cbo_key", layout, y, 0, language.STR_Disable, language.STR_StringMode,
                               language.STR_RDPMode, language.STR_CharacterMode, language.STR_CopyPaste);
            cbo_key.SelectedIndexChanged += new EventHandler(cbo_key_SelectedIndexChanged);

            y += layout.Space;
            label2 = AddLabel("label2", language.STR_AutoEnter, layout, y);
            y += layout.Space;
            // Disable, DataOutput.DataAndEnterChar, DataOutput.EnterCharAndData
            cbo_enter = AddCombo("cbo_enter", layout, y, 1, language.STR_Disable, language.STR_EnterItem1, language.STR_EnterItem2);
            cbo_enter.SelectedIndexChanged += new EventHandler(cbo_enter_SelectedIndexChanged);

            y += layout.Space;
            label3 = AddLabel("label3", language.STR_AutoEnterChar, layout, y);
            y += layout.Space;
            // DataOutput.CharNone .. DataOutput.CharSemicolon
            cbo_char = AddCombo("cbo_char", layout, y, 2, language.STR_None, language.STR_CarriageReturn,
                                language.STR_Tab, language.STR_Space, language.STR_Comma, language.STR_Semicolon);

            y += layout.Space;
            chk_type = new SimpleCheckBox();
            chk_type.Font = new Font("Tahoma", 10, FontStyle.Bold);
            chk_type.Location = new Point(5, y);
            chk_type.Name = "chk_type";
            chk_type.Size = layout.Label;
            chk_type.TabIndex = 3;
            chk_type.Text = language.STR_CodeType;
            this.Controls.Add(chk_type);

            y += layout.Space;
            chk_length = new SimpleCheckBox();
            chk_length.Font = new Font("Tahoma", 10, FontStyle.Bold);
            chk_length.Location = new Point(5, y);
            chk_length.Name = "chk_length";
            chk_length.Size = layout.Label;
            chk_length.TabIndex = 4;
            chk_length.Text = language.STR_CodeLength;
            this.Controls.Add(chk_length);

            y += layout.Space;
            label4 = AddLabel("label4", language.STR_Prefix, layout, y);
            y += layout.Space;
            btn_prefix = AddAffix("prefix", layout, y, 5, out txt_prefix, new EventHandler(btn_prefix_Click));

            y += layout.Space;
            label5 = AddLabel("label5", language.STR_Suffix, layout, y);
            y += layout.Space;
            btn_suffix = AddAffix("suffix", layout, y, 7, out txt_suffix, new EventHandler(btn_suffix_Click));

            y += layout.Space;
            label6 = AddLabel("label6", language.STR_FieldDelimiter, layout, y);
            y += layout.Space;
            cbo_delimiter = AddCombo("cbo_delimiter", layout, y, 9, language.STR_None, language.STR_Comma,
                                     language.STR_Semicolon, language.STR_FullStop);

            // the inter-character delay (ms) only where the reader has it
            if (mOutput.InterCharacterDelay != -1)
            {
                y += layout.Space;
                label7 = AddLabel("label7", language.STR_InterCharacterDelay, layout, y);
                y += layout.Space;
                num_delay = new NumericUpDown();
                num_delay.Location = new Point(5, y);
                // Load clamps the reader's value into this same 0 to 5000 range.
                num_delay.Maximum = 5000;
                num_delay.Minimum = 0;
                num_delay.Name = "num_delay";
                num_delay.Size = layout.Label;
                num_delay.TabIndex = 10;
                this.Controls.Add(num_delay);
            }
        }

        /// <summary>
        /// Runs after the constructor and sets the localized texts and every selection from
        /// mOutput. Setting cbo_key fires Control_CheckState while cbo_enter still has no
        /// selection, so the states are only final after the last call. A delimiter byte of ',' is
        /// found at index 1; a byte not in Delimiters gives -1, which Math.Max turns into 0 (none).
        /// </summary>
        private void DataOutputForm_Load(object sender, EventArgs e)
        {
            this.Text = language.AppName;
            mnu_apply.Text = language.STR_Apply;
            mnu_cancel.Text = language.STR_Cancel;

            // Index turns a stored mode outside the list into -1, so no item is shown selected.
            cbo_key.SelectedIndex = Index(mOutput.Emulation, cbo_key);
            cbo_enter.SelectedIndex = Index(mOutput.EnterWay, cbo_enter);
            cbo_char.SelectedIndex = Index(mOutput.EnterChar, cbo_char);
            chk_type.Checked = mOutput.CodeType;
            chk_length.Checked = mOutput.CodeLength;

            strPrefix = mOutput.Prefix;
            // A null prefix shows as an empty box; otherwise the bytes are turned into display
            // text by the symbol table.
            txt_prefix.Text = strPrefix != null ? table.ConvertToDisplayString(strPrefix) : "";
            strSuffix = mOutput.Suffix;
            txt_suffix.Text = strSuffix != null ? table.ConvertToDisplayString(strSuffix) : "";

            // an unknown delimiter shows as none
            cbo_delimiter.SelectedIndex = Math.Max(0, Array.IndexOf(Delimiters, mOutput.Delim));

            // NumericUpDown throws on a Value outside Minimum to Maximum, so a reader value of
            // 6000 is shown as 5000 and a negative one as 0.
            if (num_delay != null)
                num_delay.Value = Math.Max(0, Math.Min(5000, mOutput.InterCharacterDelay));

            // Needed because assignments that leave an index unchanged raise no event. Without it
            // the enable states could reflect the half-filled form.
            Control_CheckState();
        }

        /// <summary>A stored value outside the list leaves the list without a selection.</summary>
        private static int Index(int value, ComboBox combo)
        {
            // With five items, values 0 to 4 are kept, while 5 or -3 both give -1.
            return value >= 0 && value < combo.Items.Count ? value : -1;
        }

        /// <summary>
        /// The prefix and suffix are copied as they stand, null included. The wait cursor covers
        /// the write to the reader, and the OK result tells the caller that the values were
        /// applied.
        /// </summary>
        private void mnu_apply_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            // A -1 selection is skipped, so a stored value that Load could not show is kept rather
            // than replaced.
            if (cbo_key.SelectedIndex >= 0) mOutput.Emulation = cbo_key.SelectedIndex;
            if (cbo_enter.SelectedIndex >= 0) mOutput.EnterWay = cbo_enter.SelectedIndex;
            if (cbo_char.SelectedIndex >= 0) mOutput.EnterChar = cbo_char.SelectedIndex;
            mOutput.CodeType = chk_type.Checked;
            mOutput.CodeLength = chk_length.Checked;
            mOutput.Prefix = strPrefix;
            mOutput.Suffix = strSuffix;
            // The index maps back to the byte sent: index 2 gives Delimiters[2], the ';' character
            // (59).
            if (cbo_delimiter.SelectedIndex >= 0) mOutput.Delim = Delimiters[cbo_delimiter.SelectedIndex];
            if (num_delay != null) mOutput.InterCharacterDelay = Convert.ToInt32(num_delay.Value);
            // One write after all fields are set, so the reader receives the settings together.
            mOutput.WriteValue();

            Cursor.Current = Cursors.Default;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Closes without writing. The edits, including prefix and suffix bytes returned by
        /// SymbolForm, are dropped.
        /// </summary>
        private void mnu_cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void cbo_key_SelectedIndexChanged(object sender, EventArgs e)
        {
            Control_CheckState();
        }

        private void cbo_enter_SelectedIndexChanged(object sender, EventArgs e)
        {
            Control_CheckState();
        }

        /// <summary>
        /// With the keyboard emulation off the reader sends nothing to the keyboard, so the other
        /// output options are off too; the enter character needs auto enter; the delay applies
        /// to the character mode only.
        /// </summary>
        private void Control_CheckState()
        {
            // Index 0 is the Disable mode, so that mode and a missing selection (-1) both disable
            // every other output control.
            bool output = cbo_key.SelectedIndex > DataOutput.Disable;
            cbo_enter.Enabled = chk_type.Enabled = chk_length.Enabled = cbo_delimiter.Enabled = output;
            btn_prefix.Enabled = btn_suffix.Enabled = output;
            // The enter character is usable only while output is on and auto enter is not Disable.
            // For example, character mode with cbo_enter at 0 keeps cbo_char off.
            cbo_char.Enabled = output && cbo_enter.SelectedIndex > 0;
            if (num_delay != null)
                num_delay.Enabled = cbo_key.SelectedIndex == DataOutput.CharacterMode;
        }

        /// <summary>
        /// The editor starts from the current bytes and is limited to 10 (LimitLength). Only a Yes
        /// result replaces the text and bytes; any other result leaves both unchanged.
        /// </summary>
        private void btn_prefix_Click(object sender, EventArgs e)
        {
            SymbolForm form = new SymbolForm();
            form.Owner = this;
            form.LimitLength = 10;
            form.EditArray = strPrefix;
            if (form.ShowDialog() == DialogResult.Yes)
            {
                // The shown text is taken from the editor rather than converted here, so it
                // matches what the editor displayed.
                txt_prefix.Text = form.EditText;
                strPrefix = form.EditArray;
            }
        }

        /// <summary>
        /// Same flow as the prefix, working on strSuffix and txt_suffix.
        /// </summary>
        private void btn_suffix_Click(object sender, EventArgs e)
        {
            SymbolForm form = new SymbolForm();
            form.Owner = this;
            form.LimitLength = 10;
            form.EditArray = strSuffix;
            if (form.ShowDialog() == DialogResult.Yes)
            {
                txt_suffix.Text = form.EditText;
                strSuffix = form.EditArray;
            }
        }

        /// <summary>
        /// Creates only the menu and the form settings; the setting rows are added by
        /// InitializeUIConrols. AutoScroll lets the rows run past the 268-pixel base height.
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
            this.Name = "DataOutputForm";
            this.Load += new EventHandler(this.DataOutputForm_Load);
            this.ResumeLayout(false);
        }
    }
}
