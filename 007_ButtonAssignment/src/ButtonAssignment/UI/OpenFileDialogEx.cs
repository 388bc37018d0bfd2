/*
 * Shows a full-screen file-open form on the Windows CE platform: the caller sets InitialDirectory
 * and Filter, then ShowDialog fills the type combo and lists the starting folder. dir does every
 * listing, filling the folder combo with sorted subfolders plus a "..." parent entry and filling
 * the list view with files that match the pattern taken from the selected type, each with a shell
 * icon from coredll. mSelectPath holds the folder last listed and is shared by folder navigation,
 * type changes and building the chosen path. The result is OK only after the OK button or an item
 * activation picks a file, and FileName then yields it if the file still exists.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using Helper.Platform;
using System.Windows.Forms;
using System.IO;
using Helper.File;
using Helper.GUI;
using Helper;
using System.Runtime.InteropServices;
using ButtonAssignment.Setting;

namespace ButtonAssignment.UI
{
    public class OpenFileDialogEx : System.Windows.Forms.Form
    {
        /// <summary>
        /// The layout mirrors the native shell structure, with the display and type names marshaled
        /// as inline character buffers of 260 and 80 chars.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,CharSet=CharSet.Auto)]
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public IntPtr iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }
       

        [DllImport("coredll.dll", EntryPoint = "SHGetFileInfo")]
        public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);

        [DllImport("coredll.dll", EntryPoint = "DestroyIcon")]
        private static extern bool DestroyIcon(IntPtr hIcon);


        /// <summary>
        /// GetSmallIconFormFile adds flags, 0x100 + 0x1 = 0x101; large icons use SHGFI_ICON alone,
        /// since SHGFI_LARGEICON is zero.
        /// </summary>
        private const uint SHGFI_ICON = 0x100; // get icon    
        private const uint SHGFI_LARGEICON = 0x0; // get large icon    
        private const uint SHGFI_SMALLICON = 0x1; // get small icon  

        /// <summary>
        /// Starts as Cancel; only the OK path in toolBar_ButtonClick changes it, and ShowDialog
        /// returns it.
        /// </summary>
        private System.Windows.Forms.DialogResult result = System.Windows.Forms.DialogResult.Cancel;
        /// <summary>
        /// Holds only the display half of each filter pair; dir reads the pattern back from inside
        /// its parentheses.
        /// </summary>
        private System.Collections.ArrayList mFilter = new System.Collections.ArrayList();
        private string mInitialDirectory;
        /// <summary>
        /// The current folder: "\\" for the root, otherwise a path with no trailing backslash, such
        /// as "\\My Documents".
        /// </summary>
        private string mSelectPath;
        /// <summary>
        /// Full path of the chosen file, set by the initial preselection, the OK path and Closing,
        /// and cleared when dir finds no folder.
        /// </summary>
        private string mSelectFileName;

        private System.ComponentModel.IContainer components;
        private ImageList mImageListView16;
        private ImageList imageListToolbar16;
        private ToolBar toolBarMain;
        private ToolBarButton btnOk;
        private ToolBarButton btnCancel;
        private ImageList imageListToolbar32;
        private Panel panelOption;
        private ComboBox cobTypeList;
        private Label labType;
        private ComboBox cobFolderList;
        private Label labFolder;
        private Panel panel1;
        private ListView listView;

        public OpenFileDialogEx()
        {
            InitializeComponent();

            InitLanguage();
         
            //改变Icon的大小
           EVGA_Type vgaType= PlatformInfoHelper.GetVGAType();
           // InitializeComponent leaves the file image list at 32x32; only a VGA screen on the WM
           // platform keeps that size, and every other case uses 16x16.
           if (vgaType == EVGA_Type.VGA)
           {
               EPlatformID platformID = PlatformInfoHelper.GetPlatformID();
               if (platformID == EPlatformID.WM)
               {
                   mImageListView16.ImageSize = new System.Drawing.Size(32, 32);
               }
               else
               {
                   mImageListView16.ImageSize = new System.Drawing.Size(16, 16);
               }
           }
           else
           {
               mImageListView16.ImageSize = new System.Drawing.Size(16, 16);
           }
        }

        /// <summary>
        /// Also fills the column header texts that InitListColumns reads on every listing, so it
        /// must run before the first dir.
        /// </summary>
        void InitLanguage()
        {
            LanguageSetting setting = LanguageSetting.GetInstance();

            Title = StringHelper.ToString(setting.OpenFileDialog_OpenFile);
            FolderText = StringHelper.ToString(setting.OpenFileDialog_Folder);
            TypeText = StringHelper.ToString(setting.OpenFileDialog_Type);

            ColumnNameText = StringHelper.ToString(setting.OpenFileDialog_ColumnName);
            ColumnFolderText = StringHelper.ToString(setting.OpenFileDialog_ColumnFolder);
            ColumnDateText = StringHelper.ToString(setting.OpenFileDialog_ColumnDate);
        }

        public string InitialDirectory
        {
            set
            {
                mInitialDirectory = value;
            }
        }

        public string Filter
        {
            set
            {
                // Null or blank input adds nothing, and init_OpenFileDialog then offers the single
                // all-files entry.
                if (value == null || value.Trim().Length == 0)
                {
                    value = "All file (*.*)";
                    return;
                }

                // Only even-indexed parts are kept, and each set appends: "Text (*.txt)|*.txt|All
                // (*.*)|*.*" adds "Text (*.txt)" and "All (*.*)".
                string[] filterList = value.Split(new Char[] { '|' });
                int count = filterList.Length;
                for (int i = 0; i < count; i += 2)
                {
                    string str = filterList[i];

                    mFilter.Add(str);
                }
            }
        }

        /// <summary>
        /// Returns null when no file was chosen or when the chosen file no longer exists.
        /// </summary>
        public string FileName
        {
            get
            {
                if (mSelectFileName == null)
                {
                    return null;
                }
                FileInfo info = new FileInfo(mSelectFileName);

                if (!info.Exists)
                {
                    return null;
                }

                return mSelectFileName;
            }
        }

        /// <summary>
        /// Filter and InitialDirectory must be set before this call, because init_OpenFileDialog
        /// reads them here; the base result is ignored in favor of the result field.
        /// </summary>
        public DialogResult ShowDialog()
        {
            init_OpenFileDialog();

            base.ShowDialog();

            return result;
        }

        #region Properties
        public string Title
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        public string FolderText
        {
            get { return this.labFolder.Text; }
            set { this.labFolder.Text = value; }
        }

        public string TypeText
        {
            get { return this.labType.Text; }
            set { this.labType.Text = value; }
        }

        /// <summary>
        /// Column header texts, read by InitListColumns each time dir rebuilds the list.
        /// </summary>
        public string ColumnNameText
        {
            get;
            set;
        }
        public string ColumnFolderText
        {
            get;
            set;
        }
        public string ColumnDateText
        {
            get;
            set;
        }
        #endregion


        private void init_OpenFileDialog()
        {
            //Type
            if (mFilter == null || mFilter.Count == 0)
            {
                cobTypeList.Items.Add("All file (*.*)");
            }
            else
            {
                foreach (string filter in mFilter)
                {
                    cobTypeList.Items.Add(filter);
                }
            }

            // Selecting before the handler is attached keeps this line from starting a listing;
            // the first listing is the explicit dir call below.
            cobTypeList.SelectedIndex = 0;

            cobTypeList.SelectedIndexChanged += new EventHandler(cobTypeList_SelectedIndexChanged);
            dir(mInitialDirectory, (string)cobTypeList.Items[0]);
            // Preselects the first listed file so that OK works without a tap.
            SetSelectViewItem();
            // Attached only after dir has filled the folder combo, so that fill does not start a
            // navigation.
            cobFolderList.SelectedIndexChanged += new EventHandler(cobFolderList_SelectedIndexChanged);
        }

        private bool dir(string path, string type)
        {
            // A null or empty path lists the root.
            if (path == null || path.Length == 0)
            {
                path = "\\";
            }

            DirectoryInfo info = new DirectoryInfo(path);
            // A missing folder empties the list and the chosen file, keeps the folder combo and
            // mSelectPath, and returns false.
            if (!info.Exists)
            {
                InitListColumns();
                mSelectFileName = null;
                return false;
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            System.Windows.Forms.Cursor.Show();
            //Folder
            cobFolderList.Items.Clear();
            // The root has no parent, so it gets no "..." entry.
            if (!path.Equals("\\"))
            {
                cobFolderList.Items.Add("...");
            }

            DirectoryInfo[] subDirectory = info.GetDirectories();
            if (subDirectory != null && subDirectory.Length > 0)
            {
                ArrayList sortList = new ArrayList();
                foreach (DirectoryInfo subInfo in subDirectory)
                {
                    sortList.Add(subInfo.Name);
                }

                // Subfolder names are sorted as strings with the default comparer before they are
                // shown.
                sortList.Sort();

                foreach (string str in sortList)
                {
                    cobFolderList.Items.Add(str);
                }

                sortList.Clear();
                sortList = null;
            }

            InitListColumns();

            if (type == null || type.Trim().Length == 0)
            {
                type = "*.*";
            }
            else
            {
                // Example: "Images (*.bmp;*.jpg)" has "(" at 7 and ")" at 19, so Substring(8, 11)
                // gives "*.bmp;*.jpg". Text without both parentheses falls back to "*.*".
                int indexOfS = type.IndexOf("(");
                int indexOfE = type.IndexOf(")");
                if (indexOfS < 0 || indexOfE < 0)
                {
                    type = "*.*";
                }
                else
                {
                    type = type.Trim().Substring(indexOfS + 1, indexOfE - indexOfS - 1);
                }
            }

            ArrayList fileInfoList = new ArrayList();
            // Each semicolon-separated pattern gets its own GetFiles call, and the results are
            // gathered in pattern order.
            string[] typeList = type.Split(new Char[] { ';' });
            foreach (string str in typeList)
            {
                foreach (FileInfo subInfo in info.GetFiles(str))
                {
                    fileInfoList.Add(subInfo);
                }
            }

            foreach (FileInfo subInfo in fileInfoList)
            {
                string fileName = subInfo.Name;
                string fileFullName;
                // Avoids a doubled separator at the root: "\\" + "a.txt", but "\\Docs" + "\\" +
                // "a.txt".
                if (path.Equals("\\"))
                {
                    fileFullName = path + fileName;
                }
                else
                {
                    fileFullName = path + "\\" + fileName;
                }
                ListViewItem item = new ListViewItem(fileName);
                // Sub-items follow the column order set by InitListColumns: folder first, then
                // creation time.
                item.SubItems.Add(path);
                item.SubItems.Add(subInfo.CreationTime.ToString());

                Icon iconSmall = null;
                GetSmallIconFormFile(fileFullName, ref iconSmall);

                // Images are only ever appended, never removed, so the image list grows with every
                // listing. Each item's ImageIndex points at the last image added.
                // The shell may give no icon (the stand-in device has none): the item gets none.
                if (iconSmall != null)
                    mImageListView16.Images.Add(iconSmall);

                item.ImageIndex = mImageListView16.Images.Count - 1;

                listView.Items.Add(item);
            }

            // Set only after a successful listing, so navigation and type changes work from the
            // last folder that existed.
            mSelectPath = path;

            listView.Update();

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            System.Windows.Forms.Cursor.Hide(); 

            return true;
        }

        void cobFolderList_SelectedIndexChanged(object sender, EventArgs e)
        {
            string path = null;
            string value = (string)cobFolderList.SelectedItem;
            if (value == null)
            {
                return;
            }
            // Example: from "\\Docs\\Pics", "..." cuts at the last backslash to give "\\Docs";
            // from "\\Docs" that backslash is at 0, so the parent is "\\".
            if (value.Equals("..."))
            {
                if (mSelectPath.Equals("\\"))
                {
                    return;
                }
                else
                {
                    int index = mSelectPath.LastIndexOf("\\");
                    if (index > 0)
                    {
                        path = mSelectPath.Substring(0, index);
                    }
                    else
                    {
                        path = "\\";
                    }
                }
            }
            else
            {
                // Entering a subfolder joins it to the current path, such as "\\" + "Pics" or
                // "\\Docs" + "\\" + "Pics".
                if (mSelectPath.Equals("\\"))
                {
                    path = mSelectPath + value;
                }
                else
                {
                    path = mSelectPath + "\\" + value;
                }
            }

            dir(path, (string)cobTypeList.SelectedItem);
        }

        private void cobTypeList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Relists the current folder with the newly chosen pattern.
            dir(mSelectPath, (string)cobTypeList.SelectedItem);
        }

        /// <summary>
        /// Runs the VGA layout helper against the main form and picks between the 16 and 32 pixel
        /// toolbar image lists.
        /// </summary>
        private void VOpenFileDialog_Load(object sender, EventArgs e)
        {
            //VGA UI update
            VGAUIHelper.UpdateDlgItemForVGA(Program._MainForm, this);

            //Toolbar
            MobileUIHelper.SetToolbarIconSize(toolBarMain, imageListToolbar16, imageListToolbar32);
        }

        /// <summary>
        /// Runs on every close, Cancel included, and records the highlighted item; result still
        /// decides whether the caller sees OK. With nothing highlighted, the earlier choice stays.
        /// </summary>
        private void OpenFileDialog_Closing(object sender, CancelEventArgs e)
        {
            ListView.SelectedIndexCollection indics = listView.SelectedIndices;
            if (indics == null || indics.Count == 0)
            {
                return;
            }

            int index = indics[0];

            ListViewItem item = listView.Items[index];

            if (mSelectPath=="\\")
            {
                mSelectFileName = "\\" + item.Text;
            }
            else
            {
                mSelectFileName = mSelectPath + "\\" + item.Text;
            }
        }

        private void OpenFileDialog2_KeyDown(object sender, KeyEventArgs e)
        {
        }


        private void toolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // Every button other than Cancel is handled as OK.
            if (e.Button == btnCancel)
            {
                Close();
                return;
            }

            ListView.SelectedIndexCollection selectIndics = listView.SelectedIndices;
            // With nothing selected, the dialog stays open.
            if (selectIndics == null || selectIndics.Count == 0)
            {
                return;
            }

            int index = selectIndics[0];

            ListViewItem item = listView.Items[index];

            if (mSelectPath == "\\")
            {
                mSelectFileName = "\\" + item.Text;
            }
            else
            {
                mSelectFileName = mSelectPath + "\\" + item.Text;
            }

            result = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The return value is always 1; on failure the icon stays null and dir adds no image for
        /// it.
        /// </summary>
        public uint GetSmallIconFormFile(string filename , ref Icon large_icon)
        {
            uint uFlag = SHGFI_ICON + SHGFI_SMALLICON;
            GetIconsFormFile(filename , uFlag,ref large_icon);

            return 1;
        }

        /// <summary>
        /// Works like the small variant but without SHGFI_SMALLICON; the return is likewise always
        /// 1.
        /// </summary>
        public uint GetLargeIconFormFile(string filename , ref Icon large_icon)
        {
            uint uFlag =SHGFI_ICON ;
            GetIconsFormFile(filename, uFlag, ref large_icon);

            return 1;
        }


        /// <summary>
        /// Returns 0 and leaves icon unchanged when SHGetFileInfo fails. The icon is a copy, and the
        /// shell handle is destroyed.
        /// </summary>
        private uint GetIconsFormFile(string filename,uint uFlags,ref Icon icon)
        {
            SHFILEINFO si;
            si = new SHFILEINFO();

            // The struct size tells the shell how much it may write; a zero return is treated as
            // failure.
            IntPtr hI = SHGetFileInfo(filename,0,ref si,(uint)Marshal.SizeOf(si),uFlags);

            if (hI == IntPtr.Zero)
            {
                return 0;
            }

            // Clone must come before DestroyIcon, because the FromHandle wrapper refers to the
            // native handle that is destroyed next.
            icon = (Icon)Icon.FromHandle(si.hIcon).Clone();
            DestroyIcon(si.hIcon);
          
            return 1;
        }

        void InitListColumns()
        {
            // Clear removes both the items and the columns, so the columns are re-added on every
            // listing.
            listView.Clear();

            string columnName = ColumnNameText;
            string columnFolder = ColumnFolderText;
            string columnDate = ColumnDateText;

            int widthName=120;
            int widthFolder=80;
            EVGA_Type type = PlatformInfoHelper.GetVGAType();
            if (type == EVGA_Type.VGA)
            {
                widthName *= 2;
            }

            // The date column takes the rest of the screen width: on a 240-pixel screen it is 240
            // - (120 + 80) = 40, and on VGA the name column doubles to 240.
            int widthData = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - (widthName + widthFolder);

            listView.Columns.Add(columnName, widthName, HorizontalAlignment.Center);
            listView.Columns.Add(columnFolder, widthFolder, HorizontalAlignment.Center);
            listView.Columns.Add(columnDate, widthData, HorizontalAlignment.Center);

        }

        void SetSelectViewItem()
        {
            // Stops at the first item whose file exists, selecting it and recording its path.
            foreach (ListViewItem Item in listView.Items)
            {
                String Text = Item.Text;
                FileInfo info = new FileInfo(mSelectPath + "\\" + Text);
                if (info.Exists)
                {
                    Item.Selected = true;

                    mSelectFileName = mSelectPath + "\\" + Text;
                    break;
                }
            }
        }

        private void listView_ItemActivate(object sender, EventArgs e)
        {
            // A double tap (TwoClick activation) acts as a press of OK; the null sender is never
            // read.
            ToolBarButtonClickEventArgs eventArgs = new ToolBarButtonClickEventArgs(btnOk);
            this.toolBar_ButtonClick(null, eventArgs);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the list view uses mImageListView16 for both small and large images,
        /// and the Load, Closing and toolbar handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpenFileDialogEx));
            this.mImageListView16 = new System.Windows.Forms.ImageList();
            this.imageListToolbar16 = new System.Windows.Forms.ImageList();
            this.toolBarMain = new System.Windows.Forms.ToolBar();
            this.btnOk = new System.Windows.Forms.ToolBarButton();
            this.btnCancel = new System.Windows.Forms.ToolBarButton();
            this.imageListToolbar32 = new System.Windows.Forms.ImageList();
            this.panelOption = new System.Windows.Forms.Panel();
            this.cobTypeList = new System.Windows.Forms.ComboBox();
            this.labType = new System.Windows.Forms.Label();
            this.cobFolderList = new System.Windows.Forms.ComboBox();
            this.labFolder = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.listView = new System.Windows.Forms.ListView();
            this.panelOption.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mImageListView16
            // 
            this.mImageListView16.ImageSize = new System.Drawing.Size(32, 32);
            // 
            // imageListToolbar16
            // 
            this.imageListToolbar16.Images.Clear();
            this.imageListToolbar16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
            this.imageListToolbar16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource1"))));
            // 
            // toolBarMain
            // 
            this.toolBarMain.Buttons.Add(this.btnOk);
            this.toolBarMain.Buttons.Add(this.btnCancel);
            this.toolBarMain.ImageList = this.imageListToolbar16;
            this.toolBarMain.Name = "toolBarMain";
            this.toolBarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
            // 
            // btnOk
            // 
            this.btnOk.ImageIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.ImageIndex = 1;
            // 
            // imageListToolbar32
            // 
            this.imageListToolbar32.ImageSize = new System.Drawing.Size(32, 32);
            this.imageListToolbar32.Images.Clear();
            this.imageListToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource2"))));
            this.imageListToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource3"))));
            // 
            // panelOption
            // 
            this.panelOption.Controls.Add(this.cobTypeList);
            this.panelOption.Controls.Add(this.labType);
            this.panelOption.Controls.Add(this.cobFolderList);
            this.panelOption.Controls.Add(this.labFolder);
            this.panelOption.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOption.Location = new System.Drawing.Point(0, 0);
            this.panelOption.Name = "panelOption";
            this.panelOption.Size = new System.Drawing.Size(240, 66);
            // 
            // cobTypeList
            // 
            this.cobTypeList.Location = new System.Drawing.Point(47, 34);
            this.cobTypeList.Name = "cobTypeList";
            this.cobTypeList.Size = new System.Drawing.Size(177, 22);
            this.cobTypeList.TabIndex = 6;
            // 
            // labType
            // 
            this.labType.Location = new System.Drawing.Point(3, 37);
            this.labType.Name = "labType";
            this.labType.Size = new System.Drawing.Size(44, 20);
            this.labType.Text = "Type";
            // 
            // cobFolderList
            // 
            this.cobFolderList.Location = new System.Drawing.Point(48, 7);
            this.cobFolderList.Name = "cobFolderList";
            this.cobFolderList.Size = new System.Drawing.Size(176, 22);
            this.cobFolderList.TabIndex = 5;
            // 
            // labFolder
            // 
            this.labFolder.Location = new System.Drawing.Point(2, 11);
            this.labFolder.Name = "labFolder";
            this.labFolder.Size = new System.Drawing.Size(44, 20);
            this.labFolder.Text = "Folder";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listView);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 66);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 228);
            // 
            // listView
            // 
            this.listView.Activation = System.Windows.Forms.ItemActivation.TwoClick;
            this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView.FullRowSelect = true;
            this.listView.LargeImageList = this.mImageListView16;
            this.listView.Location = new System.Drawing.Point(0, 0);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(240, 228);
            this.listView.SmallImageList = this.mImageListView16;
            this.listView.TabIndex = 4;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.ItemActivate += new System.EventHandler(this.listView_ItemActivate);
            // 
            // OpenFileDialogEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelOption);
            this.Controls.Add(this.toolBarMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OpenFileDialogEx";
            this.Text = "Open File";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.VOpenFileDialog_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.OpenFileDialog_Closing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OpenFileDialog2_KeyDown);
            this.panelOption.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }

}
