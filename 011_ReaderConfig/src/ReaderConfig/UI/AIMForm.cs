/*
 * Lets the user choose how the reader transmits AIM code identifiers: for all symbologies, or only
 * for a list of three-character identifier strings. The constructor runs InitializeComponent,
 * which builds only the menu and wires Load, and then InitializeUIConrols creates every other
 * control. Load reads a MiscellaneousOption through the shared ReaderManager, splits its
 * CustomCodeId into list entries and sets the mode from TransmitCodeID. Choosing a symbology
 * refills the modifier combo from the matching static array, and Add and Remove edit the list.
 * Apply joins the list back into one string and writes the option; Cancel closes without writing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TaltaTo.Reader.Barcode;
using TaltaTo.Mobile.Controls;
using TaltaTo.Mobile.Utility;

namespace ReaderConfig.UI
{
    public partial class AIMForm : Form
    {
        /// <summary>
        /// Static, so every AIMForm uses the same manager object, which Load passes to
        /// MiscellaneousOption for reading and writing the settings.
        /// </summary>
        private static ReaderManager mManager = ReaderManager.getInstance();
        /// <summary>
        /// Must stay declared above the choice arrays. Static initializers run in textual order and
        /// the arrays read this field for their captions, so moving it below them would leave it
        /// null while they are built.
        /// </summary>
        private static Setting.LanguageSetting language = Helper.File.Setting.AbstractXMLSetting<Setting.LanguageSetting>.GetInstance();
        /// <summary>
        /// Each symbology's modifier choices. Text is the localized caption that cbo_char shows
        /// through ToString, and Value is the string stored in list_white. Every Value is exactly
        /// three characters long, which Load depends on when it cuts CustomCodeId into
        /// three-character pieces.
        /// </summary>
        private static CustomDefineItem[] Code39Choice = {
            new CustomDefineItem() { Text = language.STR_Code39Option1, Value = "]A0"},
            new CustomDefineItem() { Text = language.STR_Code39Option2, Value = "]A1"},
            new CustomDefineItem() { Text = language.STR_Code39Option3, Value = "]A3"},
            new CustomDefineItem() { Text = language.STR_Code39Option4, Value = "]A4"},
            new CustomDefineItem() { Text = language.STR_Code39Option5, Value = "]A5"},
            new CustomDefineItem() { Text = language.STR_Code39Option6, Value = "]A7"},
        };
        /// <summary>
        /// Shares the value "]X0" with BooklandEANChoice, so once either of them is in the list,
        /// adding the other is reported as a duplicate.
        /// </summary>
        private static CustomDefineItem[] TriopticCode39Choice = {
            new CustomDefineItem() { Text = language.STR_GeneralOption, Value = "]X0"},
        };
        private static CustomDefineItem[] Code93Choice = {
            new CustomDefineItem() { Text = language.STR_GeneralOption, Value = "]G0"},
        };
        private static CustomDefineItem[] Code128Choice = {
            new CustomDefineItem() { Text = language.STR_Code128lOption1, Value = "]C0"},
            new CustomDefineItem() { Text = language.STR_Code128lOption2, Value = "]C1"},
            new CustomDefineItem() { Text = language.STR_Code128lOption3, Value = "]C2"},
        };
        private static CustomDefineItem[] Interleaved25Choice = {
            new CustomDefineItem() { Text = language.STR_Interleaved25Option1, Value = "]I0"},
            new CustomDefineItem() { Text = language.STR_Interleaved25Option2, Value = "]I1"},
            new CustomDefineItem() { Text = language.STR_Interleaved25Option3, Value = "]I3"},
        };
        private static CustomDefineItem[] Discrete25Choice = {
             new CustomDefineItem() { Text = language.STR_GeneralOption, Value = "]S0"},
        };
        private static CustomDefineItem[] CodabarChoice = {
             new CustomDefineItem() { Text = language.STR_CodabarOption, Value = "]F0"},
        };
        /// <summary>
        /// One array serves all three GS1 DataBar entries of cbo_symbology.
        /// </summary>
        private static CustomDefineItem[] GS1DataBarChoice = {
            new CustomDefineItem() { Text = language.STR_GeneralOption , Value = "]e0"},
        };
        private static CustomDefineItem[] MSIChoice = {
            new CustomDefineItem() { Text = language.STR_MSIOption1, Value = "]M0"},
            new CustomDefineItem() { Text = language.STR_MSIOption2, Value = "]M1"},
        };
        private static CustomDefineItem[] UPCChoice = {
            new CustomDefineItem() { Text = language.STR_UPCOption1, Value = "]E0"},
            new CustomDefineItem() { Text = language.STR_UPCOption2, Value = "]E3"},
            new CustomDefineItem() { Text = language.STR_UPCOption3, Value = "]E4"},
        };
        private static CustomDefineItem[] BooklandEANChoice = {
            new CustomDefineItem() { Text = language.STR_GeneralOption, Value = "]X0"},
        };

        /// <summary>
        /// Null until Load creates it; Apply reads and writes the settings through this instance.
        /// </summary>
        private MiscellaneousOption mOption;

        public AIMForm()
        {
            InitializeComponent();

            // UI controls design
            this.InitializeUIConrols();
        }

        /// <summary>
        /// Builds the rows top to bottom, advancing startY by layout.Space after each row; the Add
        /// and Remove buttons share one row. Sizes scale with layout.Ratio: with Ratio 2 each
        /// button is 144 wide and Remove starts at x 170.
        /// </summary>
        public void InitializeUIConrols()
        {
            // Define the platform and layout setting
            Platform.PlatformID pid = Platform.GetID();
            Platform.GetModelID();
            ReaderLayout layout = Global.getInstance().GetLayout;
            int startY = 10;

            // Define the layout location
            if (pid == Platform.PlatformID.PID_CE_5 || pid == Platform.PlatformID.PID_CE_6 || pid == Platform.PlatformID.PID_CE_7)
            {
                // With Ratio 2 the first row starts at 10 + 40 = 50 instead of 10.
                startY += 20 * layout.Ratio; // config bar height
                this.WindowState = FormWindowState.Maximized;
            }
            
            // Define the controls
            this.lbl_title01 = new System.Windows.Forms.Label();
            this.lbl_title01.Font = new System.Drawing.Font("Tahoma", 10, System.Drawing.FontStyle.Bold);
            this.lbl_title01.Location = new System.Drawing.Point(5, startY);
            this.lbl_title01.Name = "lbl_title01";
            this.lbl_title01.Size = layout.Label;
            this.lbl_title01.Text = language.STR_Execution;
            this.Controls.Add(this.lbl_title01);

            startY += layout.Space;

            this.cbo_mode = new System.Windows.Forms.ComboBox();
            this.cbo_mode.Location = new System.Drawing.Point(5, startY);
            this.cbo_mode.Name = "cbo_mode";
            this.cbo_mode.Size = layout.Label;
            this.cbo_mode.TabIndex = 0;
            this.cbo_mode.SelectedIndexChanged += new EventHandler(cbo_mode_SelectedIndexChanged);
            this.Controls.Add(this.cbo_mode);
            // Item order must match the ExecutionChoice values that Load, Apply and the mode
            // handler compare SelectedIndex against.
            this.cbo_mode.Items.Add(language.STR_AllSymbology);
            this.cbo_mode.Items.Add(language.STR_Customize);

            startY += layout.Space;

            // Label 1
            this.lbl_title02 = new System.Windows.Forms.Label();
            this.lbl_title02.Font = new System.Drawing.Font("Tahoma", 10, System.Drawing.FontStyle.Bold);
            this.lbl_title02.Location = new System.Drawing.Point(5, startY);
            this.lbl_title02.Name = "lbl_title02";
            this.lbl_title02.Size = layout.Label;
            this.lbl_title02.Text = language.STR_AIMCodeID;
            this.Controls.Add(this.lbl_title02);

            startY += layout.Space;
            
            // Combo Box 1
            this.cbo_symbology = new System.Windows.Forms.ComboBox();
            this.cbo_symbology.Location = new System.Drawing.Point(5, startY);
            this.cbo_symbology.Name = "cbo_symbology";
            this.cbo_symbology.Size = layout.Label;
            this.cbo_symbology.TabIndex = 1;
            this.cbo_symbology.SelectedIndexChanged += new System.EventHandler(this.cbo_symbology_SelectedIndexChanged);
            this.Controls.Add(this.cbo_symbology);
            // Item order must match the Symbology values, because the symbology handler compares
            // the selected index with them to pick a choice array. Inserting an item here without
            // changing the enum would shift every later symbology onto the wrong choices.
            this.cbo_symbology.Items.Add(language.STR_Codabar);
            this.cbo_symbology.Items.Add(language.STR_Code39);
            this.cbo_symbology.Items.Add(language.STR_Trioptic);
            this.cbo_symbology.Items.Add(language.STR_Code93);
            this.cbo_symbology.Items.Add(language.STR_Code128Collection);
            this.cbo_symbology.Items.Add(language.STR_Interleaved25);
            this.cbo_symbology.Items.Add(language.STR_Discrete25);
            this.cbo_symbology.Items.Add(language.STR_GS1DataBar14);
            this.cbo_symbology.Items.Add(language.STR_GS1DataBarLimited);
            this.cbo_symbology.Items.Add(language.STR_GS1DataBarExpanded);
            this.cbo_symbology.Items.Add(language.STR_MSI);
            this.cbo_symbology.Items.Add(language.STR_EANUPC);
            this.cbo_symbology.Items.Add(language.STR_Bookland);

            startY += layout.Space;

            // Label 2
            this.lbl_title03 = new System.Windows.Forms.Label();
            this.lbl_title03.Font = new System.Drawing.Font("Tahoma", 10, System.Drawing.FontStyle.Bold);
            this.lbl_title03.Location = new System.Drawing.Point(5, startY);
            this.lbl_title03.Name = "lbl_title03";
            this.lbl_title03.Size = layout.Label;
            this.lbl_title03.Text = language.STR_ModifierChar;
            this.Controls.Add(this.lbl_title03);

            startY += layout.Space;

            // Combo Box 2
            this.cbo_char = new System.Windows.Forms.ComboBox();
            // cbo_char starts empty; cbo_symbology_SelectedIndexChanged fills it.
            this.cbo_char.Location = new System.Drawing.Point(5, startY);
            this.cbo_char.Name = "cbo_char";
            this.cbo_char.Size = layout.Label;
            this.cbo_char.TabIndex = 2;
            this.Controls.Add(this.cbo_char);

            startY += layout.Space;

            // Btn 1
            this.btn_add = new System.Windows.Forms.Button();
            this.btn_add.Location = new System.Drawing.Point(5, startY);
            this.btn_add.Name = "btn_add";
            this.btn_add.Size = new System.Drawing.Size(72 * layout.Ratio, layout.Height);
            this.btn_add.TabIndex = 3;
            this.btn_add.Text = language.STR_Add;
            this.btn_add.Click += new System.EventHandler(this.btn_add_Click);
            this.Controls.Add(this.btn_add);

            // Btn 2
            this.btn_del = new System.Windows.Forms.Button();
            // Stays disabled until the list raises a selection change.
            this.btn_del.Enabled = false;
            this.btn_del.Location = new System.Drawing.Point(85 * layout.Ratio, startY);
            this.btn_del.Name = "btn_del";
            this.btn_del.Size = new System.Drawing.Size(72 * layout.Ratio, layout.Height);
            this.btn_del.TabIndex = 4;
            this.btn_del.Text = language.STR_Remove;
            this.btn_del.Click += new System.EventHandler(this.btn_del_Click);
            this.Controls.Add(this.btn_del);

            startY += layout.Space;

            // Lst
            this.list_white = new System.Windows.Forms.ListBox();
            this.list_white.Location = new System.Drawing.Point(5, startY);            
            this.list_white.Name = "list_white";            
            this.list_white.Size = new System.Drawing.Size(layout.Label.Width, 72 * layout.Ratio);
            this.list_white.TabIndex = 5;
            this.list_white.SelectedIndexChanged += new System.EventHandler(this.list_white_SelectedIndexChanged);
            this.Controls.Add(this.list_white);
        }

        private void AIMForm_Load(object sender, EventArgs e)
        {            
            // read option
            mOption = new MiscellaneousOption(mManager);
            // Must run before CustomCodeId and TransmitCodeID are read below.
            mOption.ReadValue();

            // display current custom code list
            for (int i = 0; i < mOption.CustomCodeId.Length; i += 3)
            {
                string it = mOption.CustomCodeId.Substring(i, 3);
                this.list_white.Items.Add(it);
            }

            this.Text = language.AppName;
            this.mnu_apply.Text = language.STR_Apply;
            this.mnu_cancel.Text = language.STR_Cancel;

            // set combobox which symbology
            switch (mOption.TransmitCodeID)
            {
                // Both AIM choices display as All, and Apply writes 1 for All, so whichever of the
                // two was stored, applying the form stores 1.
                case (byte)AimCodeChoice.AIMCodeID:
                case (byte)AimCodeChoice.AIMShortCode:
                    this.cbo_mode.SelectedIndex = (int)ExecutionChoice.All;
                    break;
                case 2: // Custom code list                                
                    this.cbo_mode.SelectedIndex = (int)ExecutionChoice.Customize;
                    break;
                default:
                    break;
            }

            // always select first item from symbology
            this.cbo_symbology.SelectedIndex = 0;
        }

        /// <summary>
        /// Writes the mode, resets the list type and stores the whole list as one string, then
        /// closes with OK.
        /// </summary>
        private void mnu_apply_Click(object sender, EventArgs e)
        {
            string customize = string.Empty;

            // Customize becomes 2; every other index becomes 1, including -1 when no mode is
            // selected.
            switch (this.cbo_mode.SelectedIndex)
            {
                case (int)ExecutionChoice.Customize:
                    mOption.TransmitCodeID = 2; // Custom code list
                    break;
                default:
                    mOption.TransmitCodeID = 1;
                    break;
            }
            // Reset to 0 on every Apply, whatever value Load read.
            mOption.CustomListType = (byte)0; // default select option

            // Joins entries in list order with no separator, so "]A0" and "]C1" become "]A0]C1",
            // the form that Load splits again. An empty list stores an empty string. The list is
            // stored in both modes.
            if (this.list_white.Items.Count != 0)
            {
                foreach (string str in this.list_white.Items)
                    customize += str;
            }
            mOption.CustomCodeId = customize;
            mOption.WriteValue();


            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Closes without calling WriteValue, so any mode or list edits made on the form are
        /// discarded.
        /// </summary>
        private void mnu_cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Clears cbo_char and refills it from the array matching the selected index, then selects
        /// the first entry so Add has an item. A SelectedIndex of -1 leaves cbo_char unchanged.
        /// </summary>
        private void cbo_symbology_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cmb = sender as ComboBox;

            if (cmb.SelectedIndex != -1)
            {
                // clear all sub items
                this.cbo_char.Items.Clear();

                // re-update
                int selIndex = cmb.SelectedIndex;
                switch (selIndex)
                {
                    case (int)Symbology.Codabar:
                        foreach (var it in CodabarChoice)
                            this.cbo_char.Items.Add(it);
                        this.cbo_char.SelectedIndex = 0;
                        break;
                    case (int)Symbology.Code39:
                        foreach (var it in Code39Choice)
                            this.cbo_char.Items.Add(it);
                        this.cbo_char.SelectedIndex = 0;
                        break;
                    case (int)Symbology.Trioptic:
                        foreach (var it in TriopticCode39Choice)
                            this.cbo_char.Items.Add(it);
                        this.cbo_char.SelectedIndex = 0;
                        break;
                    case (int)Symbology.Code93:
                        foreach (var it in Code93Choice)
                            this.cbo_char.Items.Add(it);
                        this.cbo_char.SelectedIndex = 0;
                        break;
                    case (int)Symbology.Code128Family:
                        foreach (var it in Code128Choice)
                            this.cbo_char.Items.Add(it);
                        this.cbo_char.SelectedIndex = 0;
                        break;
                    case (int)Symbology.Interleaved25:
                        foreach (var it in Interleaved25Choice)
                            this.cbo_char.Items.Add(it);
                        this.cbo_char.SelectedIndex = 0;
                        break;
                    case (int)Symbology.Discrete25:
                        foreach (var it in Discrete25Choice)
                            this.cbo_char.Items.Add(it);
                        this.cbo_char.SelectedIndex = 0;
                        break;
                    case (int)Symbology.GS1DataBar14:
                    case (int)Symbology.GS1DataBarLimited:
                    case (int)Symbology.GS1DataBarExpanded:
                        foreach (var it in GS1DataBarChoice)
                            this.cbo_char.Items.Add(it);
                        this.cbo_char.SelectedIndex = 0;
                        break;
                    case (int)Symbology.MSI:
                        foreach (var it in MSIChoice)
                            this.cbo_char.Items.Add(it);
                        this.cbo_char.SelectedIndex = 0;
                        break;
                    case (int)Symbology.EANUPC:
                        foreach (var it in UPCChoice)
                            this.cbo_char.Items.Add(it);
                        this.cbo_char.SelectedIndex = 0;
                        break;
                    case (int)Symbology.Bookland:
                        foreach (var it in BooklandEANChoice)
                            this.cbo_char.Items.Add(it);
                        this.cbo_char.SelectedIndex = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Adds the selected choice's three-character Value, not its caption. Items.Contains
        /// compares the strings, so a Value already in the list is rejected with a message instead
        /// of being added twice.
        /// </summary>
        private void btn_add_Click(object sender, EventArgs e)
        {
            CustomDefineItem it = this.cbo_char.SelectedItem as CustomDefineItem;

            if (it != null)
            {
                if (!this.list_white.Items.Contains(it.Value))
                {
                    this.list_white.Items.Add(it.Value);
                }
                else
                {
                    MessageBox.Show(language.MSG_DuplicateItem);
                }
            }

        }

        private void btn_del_Click(object sender, EventArgs e)
        {
            if (this.list_white.SelectedIndex != -1)
            {
                int sel = this.list_white.SelectedIndex; // Remember selected item, because after SelectedItem been removed the selectedIndex always reset to zero
                this.list_white.Items.Remove(this.list_white.SelectedItem);
                // Once the list is empty, Remove is disabled because nothing is left to select.
                if (this.list_white.Items.Count == 0)
                {
                    this.btn_del.Enabled = false;
                    return;
                }

                // Keeps the selection at the same position, or moves it to the new last item when
                // the last one was removed. With three items, removing index 2 selects index 1,
                // and removing index 0 selects index 0, which now holds the former second item.
                if (sel <= this.list_white.Items.Count - 1)
                {
                    this.list_white.SelectedIndex = sel;
                }
                else if (sel > this.list_white.Items.Count - 1)
                {
                    this.list_white.SelectedIndex = this.list_white.Items.Count - 1;
                }
                else
                {
                    this.list_white.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Any selection change enables Remove; btn_del_Click does nothing when SelectedIndex is
        /// -1.
        /// </summary>
        private void list_white_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.btn_del.Enabled = true;
        }

        private void cbo_mode_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cmb = sender as ComboBox;

            // All, and any lower index including -1, disables the symbology, modifier, Add, Remove
            // and list controls together. Customize enables all of them, Remove included, whatever
            // the list holds.
            if (cmb.SelectedIndex <= (int)ExecutionChoice.All)
            {
                this.cbo_symbology.Enabled = this.cbo_char.Enabled = this.btn_add.Enabled = this.btn_del.Enabled = this.list_white.Enabled = false;
            }
            else
            {
                this.cbo_symbology.Enabled = this.cbo_char.Enabled = this.btn_add.Enabled = this.btn_del.Enabled = this.list_white.Enabled = true;
            }
        }

        /// <summary>
        /// Combo item whose ToString returns Text, so cbo_char shows the localized caption while
        /// btn_add_Click reads Value.
        /// </summary>
        private class CustomDefineItem
        {
            public string Text { get; set; }
            public string Value { get; set; }
            public override string ToString()
            {
                return this.Text;
            }
        }
    }
}
