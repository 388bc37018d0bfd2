/*
 * Lets the user build a short byte sequence by tapping cells in a 16-row ASCII grid. Each tapped
 * cell maps to one code, and EditText shows the display form of the whole sequence. The caller
 * seeds the form through LimitLength and EditArray, shows it, and reads EditArray back when the
 * result is Yes. The toolbar can delete the last code or clear them all. The Load handler sizes
 * the grid for the platform and screen width, then builds the table and column styles that give
 * each cell its code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using TaltaTo.Mobile.Controls;
using TaltaTo.Mobile.Utility;
using ReaderConfig.Setting;
using System.Drawing;

namespace ReaderConfig
{
    public class SymbolForm : Form
    {
        #region Declare

        private System.ComponentModel.IContainer components;
        private DataGrid dataGrid1;
        private TextBox txt_input;
        private ImageList imageList16;
        private ImageList imageList32;
        private ToolBar toolBar1;
        private ToolBarButton BtnOK;
        private ToolBarButton BtnCancel;
        private ToolBarButton BtnSeparator;
        private ToolBarButton BtnDelete;
        private ToolBarButton BtnClear;
        
        private int _limitation = 0;

        /// <summary>
        /// Row i lists the row label and then eight cells. Row i, column c (c ≥ 1) is the character
        /// with code (c − 1) × 16 + i, so "A" at row 1, column 5 is 65.
        /// </summary>
        public static string[,] ASCIIText = new string[16, 9]
        {
   {"00",  "", "DLE", "Space", "0", "@", "P", "`", "p" },
   {"01", "SOH", "DC1", "!", "1", "A", "Q", "a", "q" },
   {"02", "STX", "DC2", "\"", "2", "B", "R", "b", "r" },
   {"03", "ETX", "DC3", "#", "3", "C", "S", "c", "s" },
   {"04", "EOT", "DC4", "$", "4", "D", "T", "d", "t" },
   {"05", "ENQ", "NAK", "%", "5", "E", "U", "e", "u" },
   {"06", "ACK", "SYN", "&", "6", "F", "V", "f", "v" },
   {"07", "BEL", "ETB", "\'", "7", "G", "W", "g", "w" },
   {"08", "BS",  "CAN", "(", "8", "H", "X", "h", "x" },
   {"09", "HT",  "EM" , ")", "9", "I", "Y", "i", "y" },
   {"0A", "LF",  "SUB", "*", ":", "J", "Z", "j", "z" },
   {"0B", "VT",  "ESC", "+", ";", "K", "[", "k", "{" },
   {"0C", "FF",  "FS" , ",", "<", "L", "\\", "l", "|" },
   {"0D", "CR",  "GS" , "-", "=", "M", "]", "m", "}" },
   {"0E", "SO",  "RS" , ".", ">", "N", "^", "n", "~" },
   {"0F", "SI",  "US" , "/", "?", "O", "_", "o", "DEL" },
   };

        public string EditText
        {
            get { return txt_input.Text; }
        }

        public int LimitLength
        {
            set
            {
                _limitation = value;
            }
        }
        /// <summary>
        /// Returns null rather than an empty array when no codes are held.
        /// </summary>
        public byte[] EditArray
        {
            get
            {
                if (keyCodes.Count != 0)
                    return keyCodes.ToArray();
                else
                    return null;
            }
            set
            {
                // A limit of 0 is treated as unset and becomes 10. If LimitLength was never
                // called, the setter still applies a limit of 10.
                if (_limitation == 0)
                    _limitation = 10;
                keyCodes.Clear();
                if (value != null)
                {
                    foreach (byte code in value)
                        keyCodes.Add(code);
                    txt_input.Text = table.ConvertToDisplayString(value);
                }
                else
                    txt_input.Text = "";
            }
        }

        /// <summary>
        /// Static, so the sequence is shared by every SymbolForm instance and outlives a closed
        /// form. The EditArray setter and Clear are the only steps that empty it.
        /// </summary>
        private static List<byte> keyCodes = new List<byte>();
        private int column_width = 35;
        private SymbolTable table = SymbolTable.getInstance();
        LanguageSetting language = LanguageSetting.GetInstance();
        #endregion

        #region Constructor
        public SymbolForm()
        {
            InitializeComponent();
            this.MaximizeBox = false;
            this.dataGrid1.RowHeadersVisible = false;
        }
        #endregion

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbolForm));
            this.dataGrid1 = new DataGrid();
            this.txt_input = new TextBox();
            this.imageList16 = new ImageList();
            this.imageList32 = new ImageList();
            this.toolBar1 = new ToolBar();
            this.BtnOK = new ToolBarButton();
            this.BtnCancel = new ToolBarButton();
            this.BtnSeparator = new ToolBarButton();
            this.BtnDelete = new ToolBarButton();
            this.BtnClear = new ToolBarButton();
            this.SuspendLayout();
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackColor = Color.White;
            this.dataGrid1.BackgroundColor = Color.FromArgb(128, 128, 128);
            this.dataGrid1.Location = new Point(0, 33);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.RowHeadersVisible = false;
            this.dataGrid1.Size = new Size(240, 235);
            this.dataGrid1.TabIndex = 0;
            this.dataGrid1.Click += new EventHandler(this.dataGrid1_Click);
            // 
            // txt_input
            // 
            this.txt_input.BackColor = Color.White;
            this.txt_input.Location = new Point(5, 5);
            this.txt_input.MaxLength = 56;
            this.txt_input.Name = "txt_input";
            this.txt_input.ReadOnly = true;
            this.txt_input.ScrollBars = ScrollBars.Horizontal;
            this.txt_input.Size = new Size(220, 21);
            this.txt_input.TabIndex = 2;
            // 
            // imageList16
            // 
            this.imageList16.Images.Clear();
            this.imageList16.Images.Add((Icon)resources.GetObject("resource"));
            this.imageList16.Images.Add((Icon)resources.GetObject("resource1"));
            this.imageList16.Images.Add((Icon)resources.GetObject("resource2"));
            this.imageList16.Images.Add((Icon)resources.GetObject("resource3"));
            // 
            // imageList32
            // 
            this.imageList32.ImageSize = new Size(32, 32);
            this.imageList32.Images.Clear();
            this.imageList32.Images.Add((Icon)resources.GetObject("resource4"));
            this.imageList32.Images.Add((Icon)resources.GetObject("resource5"));
            this.imageList32.Images.Add((Icon)resources.GetObject("resource6"));
            this.imageList32.Images.Add((Icon)resources.GetObject("resource7"));
            // 
            // toolBar1
            // 
            this.toolBar1.Buttons.Add(this.BtnOK);
            this.toolBar1.Buttons.Add(this.BtnCancel);
            this.toolBar1.Buttons.Add(this.BtnSeparator);
            this.toolBar1.Buttons.Add(this.BtnDelete);
            this.toolBar1.Buttons.Add(this.BtnClear);
            this.toolBar1.ImageList = this.imageList16;
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ButtonClick += new ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // BtnOK
            // 
            this.BtnOK.ImageIndex = 0;
            // 
            // BtnCancel
            // 
            this.BtnCancel.ImageIndex = 1;
            // 
            // BtnSeparator
            // 
            this.BtnSeparator.Style = ToolBarButtonStyle.Separator;
            // 
            // BtnDelete
            // 
            this.BtnDelete.ImageIndex = 2;
            // 
            // BtnClear
            // 
            this.BtnClear.ImageIndex = 3;
            // 
            // SymbolForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.ClientSize = new Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.toolBar1);
            this.Controls.Add(this.txt_input);
            this.Controls.Add(this.dataGrid1);
            this.MinimizeBox = false;
            this.Name = "SymbolForm";
            this.Load += new EventHandler(this.SymbolForm_Load);
            this.ResumeLayout(false);
        }
        #endregion

        #region Event
        private void dataGrid1_Click(object sender, EventArgs e)
        {
            DataGridCell cCell = this.dataGrid1.CurrentCell;
            int column_click = cCell.ColumnNumber;
            // Column 0 only holds the row labels and produces no code.
            if (column_click == 0)
                return;
            int row_click = this.dataGrid1.CurrentCell.RowNumber;
            // Column 1, row 0 is the cell for code 0, which has empty text in ASCIIText and is
            // ignored.
            if (column_click == 1 && row_click == 0)
                return;

            // If _limitation is still 0, neither LimitLength nor EditArray's setter has run. In
            // that case every tap falls through to the limit message.
            if (keyCodes.Count < _limitation)
            {
                // Inverts the ASCIIText layout. For example, column 5, row 1 gives (5 − 1) × 16 +
                // 1 = 65. The largest value, column 8, row 15, is 127, so the byte cast never
                // overflows.
                int cmd = ((column_click - 1) * 16 + row_click);
                txt_input.Text += table.ConvertToDisplayChar(cmd);
                keyCodes.Add((byte)cmd);
            }
            else
            {
                if (_limitation == 1)
                    MessageBox.Show(language.MSG_CharacterOneLimit);
                else
                    MessageBox.Show(string.Format(language.MSG_CharacterLimit, _limitation));
            }
        }
     
        private void SymbolForm_Load(object sender, EventArgs e)
        {
            #region Multi-Language support
            this.Text = language.AppName;
            BtnOK.ToolTipText = language.STR_Apply;
            BtnCancel.ToolTipText = language.STR_Cancel;
            BtnDelete.ToolTipText = language.STR_Delete;
            BtnClear.ToolTipText = language.STR_Clear;
            #endregion
            
            
            Rectangle s = Screen.PrimaryScreen.Bounds;
            int screen_height = s.Height;
            int screen_width = Screen.PrimaryScreen.Bounds.Width;
            Platform.PlatformID id = Platform.GetID();

          if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
            {
                this.WindowState = FormWindowState.Maximized;

                // Narrow 240- or 320-pixel screens keep 16-pixel icons and shrink the grid. The
                // grid loses more height when the toolbar is not visible. Every control then moves
                // down by 25.
                if (screen_width == 240 || screen_width == 320)
                {
                    this.WindowState = FormWindowState.Maximized;
					this.dataGrid1.Width -= 15;	
					if (Platform.CheckToolbarVisible()) 
						this.dataGrid1.Height -= 3;
					else
						this.dataGrid1.Height -= 24;
                    for (int i = 0; i < this.Controls.Count; i++)
                        this.Controls[i].Top += 25;
                    toolBar1.ImageList = this.imageList16;

                }
                else
                {
                    // Wider CE screens move controls down by 40, widen the grid and text box to
                    // 440, double the grid height and switch to 32-pixel toolbar icons.
                    for (int i = 0; i < this.Controls.Count; i++)
                        this.Controls[i].Top += 40;
                    this.dataGrid1.Width = 440;
                    this.dataGrid1.Height = this.dataGrid1.Height * 2;
                    this.txt_input.Width = 440;
                    toolBar1.ImageList = this.imageList32;
                }
            }
          else if (id == Platform.PlatformID.PID_WM_6_1 || id == Platform.PlatformID.PID_WM_6_5 )
          {
            if (screen_width == 240 || screen_width == 320)
                {
                    column_width = 35;
                }
                else
                {
                    // column_width has to be set here, before the column styles below read it.
                    column_width = 70;
                }
                toolBar1.ImageList = this.imageList16;
            }

            

            DataTable patientsTable = new DataTable("patients");

            patientsTable.Columns.Add(" ");
            patientsTable.Columns.Add("00");
            patientsTable.Columns.Add("10");
            patientsTable.Columns.Add("20");
            patientsTable.Columns.Add("30");
            patientsTable.Columns.Add("40");
            patientsTable.Columns.Add("50");
            patientsTable.Columns.Add("60");
            patientsTable.Columns.Add("70");

            DataGridTableStyle openRowMainTableStyle = new DataGridTableStyle();
            // The table style only applies because its MappingName equals the DataTable's name,
            // and each column style's MappingName must equal a DataTable column name.
            openRowMainTableStyle.MappingName = patientsTable.TableName;
            GridColumnStylesCollection columnDisplay = openRowMainTableStyle.GridColumnStyles;
            DataGridTextBoxColumn firstColumn = new DataGridTextBoxColumn();
            firstColumn.MappingName = " ";
            firstColumn.HeaderText = " ";
            firstColumn.Width = column_width;
            
            columnDisplay.Add(firstColumn);

            for (int i = 0; i < 8; i++)
            {
                DataGridTextBoxColumn column = new DataGridTextBoxColumn();
                // Produces "00", "10" … "70" for i = 0 … 7, matching the column names added to
                // patientsTable.
                column.MappingName = column.HeaderText = (i * 10).ToString("00");
                column.Width = column_width;
                columnDisplay.Add(column);
            }

            for (int i = 0; i < 16; i++)
            {
                patientsTable.Rows.Add(new object[]          
                       {ASCIIText[i, 0],                                                        
                        ASCIIText[i, 1],                        
                        ASCIIText[i, 2],
                        ASCIIText[i, 3],                        
                        ASCIIText[i, 4],
                        ASCIIText[i, 5],                        
                        ASCIIText[i, 6],
                        ASCIIText[i, 7],                        
                        ASCIIText[i, 8],
                        });
            }


            GridTableStylesCollection tablestyle = this.dataGrid1.TableStyles;
            tablestyle.Add(openRowMainTableStyle);

            dataGrid1.DataSource = patientsTable;
        }

        private void toolBar1_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            if (e.Button == this.BtnOK)
                this.DialogResult = DialogResult.Yes;
            else if (e.Button == this.BtnCancel)
            {
                this.DialogResult = DialogResult.No;
                this.Close();
            }
            else if (e.Button == this.BtnDelete)
            {
                int count = keyCodes.Count;

                if (count > 0)
                {
                    keyCodes.RemoveAt(count - 1);
                    // Rebuilds the text from the remaining codes rather than trimming characters,
                    // so the text stays in step with keyCodes however many characters each code
                    // displays as.
                    txt_input.Text = table.ConvertToDisplayString(keyCodes.ToArray());
                }
            }
            else if (e.Button == this.BtnClear)
            {
                txt_input.Text = string.Empty;
                keyCodes.Clear();
            }
        }

    
        #endregion

    }
}
