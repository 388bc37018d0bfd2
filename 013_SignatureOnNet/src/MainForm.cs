/*
 * Hosts a full-screen signature capture window. On load the form sizes itself to the screen's
 * working area, asks the Member API to create a signature area over it, and exposes New, Save,
 * Load, Option, About and Exit through a drop-down toolbar menu. Pen width, pen color and
 * background color live in this form's fields and are pushed to the signature area through Member
 * setters whenever they change. One OptionForm is created in the constructor and reused, so
 * readConfig can prefill its controls at load and option can read the user's choices after each
 * dialog.
 */
namespace SignatureOnNet 
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Reflection ;
    using System.Resources ;
    using System.Windows.Forms;
	
    using Talvavel.DrawPanelAPI ;
    using Helper ;
    using Helper.Platform ;

    public class MainForm : System.Windows.Forms.Form
    {
	    private System.ComponentModel.IContainer components;
        private OpenFileDialog loadFileDialog;
        private SaveFileDialog saveFileDialog;
        private MenuItem menuItem1;
        private MenuItem menuItem_File;
        private MenuItem ClearSigArea;
        private MenuItem SaveSigImage;
        private MenuItem LoadSigImage;
        private MenuItem menuItem_Option;
        private MenuItem menuItem_Line;
        private MenuItem menuItem_About;
        private MenuItem menuItemClose;
        private ImageList imageList1;
        private ToolBar toolBar1;
        private ToolBarButton toolBarButton1;
        private ContextMenu contextMenu1;
        private MenuItem menuItem_Exit;
        private Panel panel1;
        private OptionForm optionForm ;
        
        /// <summary>
        /// Current background color of the signature area. It changes only in readConfig or after a
        /// confirmed background change in option, and getBgColor returns it so option can detect a
        /// change.
        /// </summary>
        public Color bgColor = Color.White;                     // background color
        public Color penColor = Color.Black;                    // pen color
        /// <summary>
        /// Pen width passed to SetSigLineWidth. readConfig maps it to the width combo box as index
        /// penLine - 1, so the default 1 matches index 0.
        /// </summary>
        private int penLine = 1 ;                               // thickness of pen
        /// <summary>
        /// Set only in mainFormLoad. toolBar1_ButtonClick reads it to decide where the menu pops
        /// up.
        /// </summary>
        private bool isWinCE;                                   // if the platform is WinCE

        public MainForm()
        {
            InitializeComponent();
            // The form must exist before Load fires, because readConfig writes straight into its
            // combo boxes and new* fields.
            optionForm = new OptionForm(this) ;
            optionForm.Width= Screen.PrimaryScreen.WorkingArea.Width;
            optionForm.Height = Screen.PrimaryScreen.WorkingArea.Height;
        }
        
        #region Windows Form Designer generated code

        /// <summary>
        /// Disposing the container releases the components registered in it before the base form
        /// cleans up its own resources.
        /// </summary>
        protected override void Dispose(bool disposing) 
        {
            if (disposing)
            {
                if(components!=null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Both file dialogs share one three-entry filter list, and saveImage relies on its order
        /// (BMP, JPG, Locus) for FilterIndex 1 to 3. All commands sit in contextMenu1, which opens
        /// from the single drop-down toolbar button. That button's icon is the seventh image in
        /// imageList1. The form has no border, control box, minimize or maximize box.
        /// </summary>
        private void InitializeComponent() 
        {
		    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.loadFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem_File = new System.Windows.Forms.MenuItem();
			this.ClearSigArea = new System.Windows.Forms.MenuItem();
			this.SaveSigImage = new System.Windows.Forms.MenuItem();
			this.LoadSigImage = new System.Windows.Forms.MenuItem();
			this.menuItem_Option = new System.Windows.Forms.MenuItem();
			this.menuItem_Line = new System.Windows.Forms.MenuItem();
			this.menuItem_About = new System.Windows.Forms.MenuItem();
			this.menuItemClose = new System.Windows.Forms.MenuItem();
			this.imageList1 = new System.Windows.Forms.ImageList();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItem_Exit = new System.Windows.Forms.MenuItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// loadFileDialog
			// 
			this.loadFileDialog.Filter = "Bmp Files (*.bmp)|*.bmp|JPG Files (*.jpg)|*.jpg|Locus Files (*.locus)|*.locus||";
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.Filter = "Bmp Files (*.bmp)|*.bmp|JPG Files (*.jpg)|*.jpg|Locus Files (*.locus)|*.locus||";
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "";
			// 
			// menuItem_File
			// 
			this.menuItem_File.MenuItems.Add(this.ClearSigArea);
			this.menuItem_File.MenuItems.Add(this.SaveSigImage);
			this.menuItem_File.MenuItems.Add(this.LoadSigImage);
			this.menuItem_File.Text = "File";
			// 
			// ClearSigArea
			// 
			this.ClearSigArea.Text = "New";
			this.ClearSigArea.Click += new System.EventHandler(this.PaintClear);
			// 
			// SaveSigImage
			// 
			this.SaveSigImage.Text = "Save";
			this.SaveSigImage.Click += new System.EventHandler(this.saveImage);
			// 
			// LoadSigImage
			// 
			this.LoadSigImage.Text = "Load";
			this.LoadSigImage.Click += new System.EventHandler(this.loadImage);
			// 
			// menuItem_Option
			// 
			this.menuItem_Option.Text = "Option";
			this.menuItem_Option.Click += new System.EventHandler(this.option);
			// 
			// menuItem_Line
			// 
			this.menuItem_Line.Text = "-";
			// 
			// menuItem_About
			// 
			this.menuItem_About.Text = "About";
			this.menuItem_About.Click += new System.EventHandler(this.menuItemAbout_Click);
			// 
			// menuItemClose
			// 
			this.menuItemClose.Text = "";
			// 
			// imageList1
			// 
			this.imageList1.Images.Clear();
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource4"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource5"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource6"))));
			// 
			// toolBar1
			// 
			this.toolBar1.Buttons.Add(this.toolBarButton1);
			this.toolBar1.ImageList = this.imageList1;
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.DropDownMenu = this.contextMenu1;
			this.toolBarButton1.ImageIndex = 6;
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.Add(this.menuItem_File);
			this.contextMenu1.MenuItems.Add(this.menuItem_Option);
			this.contextMenu1.MenuItems.Add(this.menuItem_About);
			this.contextMenu1.MenuItems.Add(this.menuItem_Line);
			this.contextMenu1.MenuItems.Add(this.menuItem_Exit);
			// 
			// menuItem_Exit
			// 
			this.menuItem_Exit.Text = "Exit";
			this.menuItem_Exit.Click += new System.EventHandler(this.menuItem_Exit_Click);
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 24);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(278, 335);
			this.panel1.Visible = false;
			this.panel1.GotFocus += new System.EventHandler(this.panel1_GotFocus);
			// 
			// MainForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.ClientSize = new System.Drawing.Size(278, 359);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolBar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MainForm";
			this.Text = "Signature";
			this.Load += new System.EventHandler(this.mainFormLoad);
			this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// The form is stretched to the full working area before the signature area is created, so
        /// the area covers the whole form.
        /// </summary>
        private void mainFormLoad(object sender, System.EventArgs e)
        {
            this.Width = Screen.PrimaryScreen.WorkingArea.Width;
            this.Height = Screen.PrimaryScreen.WorkingArea.Height;

            // isWinCE stays false on any other platform.
            if (PlatformInfoHelper.GetPlatformID()==EPlatformID.CE)
            {
                isWinCE = true;
            }

            // Only a return of exactly 1 counts as success. Any other value shows the error
            // message, and the form is disposed once the user presses OK.
            bool initSigResult = Member.InitSigScreen(0, 0, this.Width, this.Height, this) == 1;

            if (!initSigResult)
            {
                DialogResult tmp = MessageBox.Show( GetResourceString("STR_ERROR_SIGN_AREA"));
                if (tmp.Equals(DialogResult.OK))
                {
                    this.Dispose(true);
                }
            }
            else
            {
                // The area is shown and then enabled so it accepts strokes straight away.
                Member.ShowSigScreen(1);
                Member.EnableSigScreen(1);
            }

            // This runs even when initialization failed. With no readable config file, the default
            // field values stay in effect.
            readConfig();
        }

        /// <summary>
        /// Writes seven length-prefixed strings in this order: pen width, pen R, G, B, then
        /// background R, G, B. readConfig must read them back in exactly this order. Example: width
        /// 2 with a black pen on white writes "2","0","0","0","255","255","255". Any failure, such
        /// as a missing folder, is swallowed and nothing is reported.
        /// </summary>
        private void saveConfig()
        {
            FileStream fileStream = null;
            try
            {
                fileStream = File.OpenWrite("\\Program Files\\SignatureDotNet\\config.ini");
                BinaryWriter writer = new BinaryWriter(fileStream);
                writer.Write(Convert.ToString(penLine));
                writer.Write(Convert.ToString(penColor.R));
                writer.Write(Convert.ToString(penColor.G));
                writer.Write(Convert.ToString(penColor.B));
                writer.Write(Convert.ToString(bgColor.R));
                writer.Write(Convert.ToString(bgColor.G));
                writer.Write(Convert.ToString(bgColor.B));
            }
            catch { }
            finally
            {
                // Closing the stream also flushes whatever the writer put into it.
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
        }

        /// <summary>
        /// Each string is parsed with Convert.ToInt16, and the values update the OptionForm
        /// controls, this form's fields and the signature area. If a read or parse throws, the
        /// remaining steps are skipped silently. Assignments made before the failure stay in place.
        /// </summary>
        private void readConfig()
        {
            FileStream fileStream = null;
            try
            {
                fileStream = new FileStream("\\Program Files\\SignatureDotNet\\config.ini", FileMode.Open);
                BinaryReader reader = new BinaryReader(fileStream);
                int line = Convert.ToInt16(reader.ReadString());
                int rPen = Convert.ToInt16(reader.ReadString());
                int gPen = Convert.ToInt16(reader.ReadString());
                int bPen = Convert.ToInt16(reader.ReadString());
                int rBg = Convert.ToInt16(reader.ReadString());
                int gBg = Convert.ToInt16(reader.ReadString());
                int bBg = Convert.ToInt16(reader.ReadString());
                // Width 3 selects combo index 2. The color combo boxes are selected by item value,
                // not by index.
                optionForm.penWidthComboBox.SelectedIndex = line - 1;
                optionForm.newPenLine = line;
                optionForm.rPenColorComboBox.SelectedItem = rPen;
                optionForm.gPenColorComboBox.SelectedItem = gPen;
                optionForm.bPenColorComboBox.SelectedItem = bPen;
                optionForm.newPenColor = Color.FromArgb(rPen, gPen, bPen);
                optionForm.rBgColorComboBox.SelectedItem = rBg;
                optionForm.gBgColorComboBox.SelectedItem = gBg;
                optionForm.bBgColorComboBox.SelectedItem = bBg;
                optionForm.newBgColor = Color.FromArgb(rBg, gBg, bBg);
                penLine = line;
                penColor = optionForm.newPenColor;
                bgColor = optionForm.newBgColor;
                Member.SetSigLineWidth(line);
                Member.SetSigLineColor(rPen, gPen, bPen);
                Member.SetSigBgColor(rBg, gBg, bBg);
            }
            catch (Exception)
            {
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
        }

        /// <summary>
        /// Save image to a file
        /// </summary>
        private void saveImage(object sender, System.EventArgs e)
        {
            // Cancelling the dialog saves nothing.
            DialogResult dr = saveFileDialog.ShowDialog();
            if (dr.Equals(DialogResult.OK))
            {
                int idx = saveFileDialog.FilterIndex;
                if (idx == 1)
                {
                    // The file name's extension is replaced with one built from the chosen filter.
                    // For example "\My.Docs\sig.jpg" with filter 1 becomes "\My.Docs\sig.BMP".
                    // Filter indices are 1-based: 1 is BMP, 2 is JPG, 3 is LOCUS.
                    Member.SaveSigImage(CipherImageFormat.BMP, Path.ChangeExtension(saveFileDialog.FileName, "." + CipherImageFormat.BMP));
                }
                else if (idx == 2)
                {
                    Member.SaveSigImage(CipherImageFormat.JPG, Path.ChangeExtension(saveFileDialog.FileName, "." + CipherImageFormat.JPG));
                }
                else if (idx == 3)
                {
                    Member.SaveSigImage(CipherImageFormat.LOCUS, Path.ChangeExtension(saveFileDialog.FileName, "." + CipherImageFormat.LOCUS));
                }
            }

            // Only when called with menuItemClose as sender does a confirmed save also close the
            // form.
            if (sender.Equals(menuItemClose))
            {
                if (dr.Equals(DialogResult.OK))
                {
                    Dispose();
                }
            }
        }

        /// <summary>
        /// Clear the signature area
        /// </summary>
        private void PaintClear(object sender, System.EventArgs e)
        {
            // Re-enabling after clearing undoes the read-only state that loadImage sets when the
            // user answers No.
            Member.ClearSigArea();
            Member.EnableSigScreen(1);
        }

        /// <summary>
        /// Load file on signature area
        /// </summary>
        private void loadImage(object sender, System.EventArgs e)
        {
            DialogResult dr = loadFileDialog.ShowDialog();
            if (dr.Equals(DialogResult.OK))
            {
                // The answer decides whether the loaded image can be drawn on. Yes enables the
                // area, and No (the default button) disables it. The mode is set before
                // LoadSigImage runs.
                DialogResult result = MessageBox.Show( GetResourceString("STR_DOYOU_MODIFY"), "Warning",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                if (result.Equals(DialogResult.Yes))
                {
                    Member.EnableSigScreen(1);
                }
                else
                {
                    Member.EnableSigScreen(0);
                }
                Member.LoadSigImage(loadFileDialog.FileName);
            }
        }

        /// <summary>
        /// Display option form
        /// </summary>
        private void option(object sender, System.EventArgs e)
        {
            // Pen width and color take effect only when the dialog returns OK.
            DialogResult result = optionForm.ShowDialog();
            bool optionEnter = result.Equals(DialogResult.OK) ? true : false;
            if (optionEnter)
            {
                Member.SetSigLineWidth(optionForm.newPenLine);
                Member.SetSigLineColor(optionForm.newPenColor.R,optionForm.newPenColor.G,optionForm.newPenColor.B);
                penLine = optionForm.newPenLine;
                penColor = optionForm.newPenColor;
            }

            // A background change needs OK and then a Yes in a second prompt. Otherwise bgColor
            // and the area keep the old color, while optionForm.newBgColor keeps the new one.
            if (!getBgColor().Equals(optionForm.newBgColor))
            {
                if (optionEnter)
                {
                    string context = GetResourceString("STR_DOYOU_SAVE1");
                    DialogResult tmp = MessageBox.Show(context, "Warning",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
                    if (tmp.Equals(DialogResult.Yes))
                    {
                        Member.SetSigBgColor(optionForm.newBgColor.R,optionForm.newBgColor.G,optionForm.newBgColor.B);
                        bgColor = optionForm.newBgColor;
                    }                   
                }
            }
        }

        /// <summary>
        /// Display CP60 about form
        /// </summary>
        private void menuItemAbout_Click(object sender, System.EventArgs e)
        {
            string verStr = "";
            // The version string is fetched into verStr before either about form opens.
            Member.GetSigNetDllVer(ref verStr);

            // A working area exactly 480 pixels wide selects the CP60 about form, and any other
            // width gets AboutForm. Both are shown modeless.
            if (Screen.PrimaryScreen.WorkingArea.Width == 480)
            {
                new CP60AboutForm().Show();
            }
            else
            {
                new AboutForm().Show();
            }

        }

        /// <summary>
        /// Used by option to compare the current background with the one chosen in OptionForm.
        /// </summary>
        public Color getBgColor()
        {
            return bgColor;
        }

        /// <summary>
        /// Exit app
        /// </summary>
        private void menuItem_Exit_Click(object sender, System.EventArgs e)
        {
            // Yes saves the image, then the settings, then closes. No saves only the settings and
            // closes. Cancel leaves the app running. The image save goes through saveImage with
            // the exit item as sender, so cancelling its file dialog still continues on to
            // saveConfig and Dispose.
            DialogResult result = MessageBox.Show( GetResourceString("STR_DOYOU_SAVE_EXIT")
                                                  , GetResourceString("APP_NAME")
                                                  , MessageBoxButtons.YesNoCancel
                                                  , MessageBoxIcon.Question
                                                  , MessageBoxDefaultButton.Button1);
            if (result.Equals(DialogResult.Yes))
            {
                saveImage(sender, null);//save sginature image
                saveConfig();           //save pen and background color
                Dispose();              //exit
            }
            else if (result.Equals(DialogResult.No))
            {
                saveConfig();
                Dispose();
            }
        }

        /// <summary>
        /// Popup menu
        /// </summary>
        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            // On Windows CE the menu opens at a fixed point 22 pixels down from the form's
            // top-left corner. Elsewhere it opens at the current mouse position.
            if (isWinCE)
            {
                contextMenu1.Show(this, new System.Drawing.Point(0, 22));
            }
            else
            {
                contextMenu1.Show(this, MousePosition);
            }
        }

        /// <summary>
        /// Get string from resource.resx
        /// </summary>
        private string GetResourceString(string Id)
        {
            // A new ResourceManager for "<assembly name>.Resources.Strings" is built on every
            // call.
            string Result = "";

            Assembly ThisAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            string AssemblyName = ThisAssembly.GetName().Name;
            System.Resources.ResourceManager MyResourceManager = new System.Resources.ResourceManager(
                AssemblyName + ".Resources.Strings", ThisAssembly);
            Result = MyResourceManager.GetString(Id);
            // Strings stored with the literal characters backslash r backslash n become real CR LF
            // line breaks, so message boxes show multiple lines.
            Result = Result.Replace(@"\r\n", "\r\n");		//	\r\n Carriage Return + Line Feed
            return Result;
		}

        private void panel1_GotFocus(object sender, System.EventArgs e)
        {            
        }

    }



}
