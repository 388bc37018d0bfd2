/*
 * Shows the saved profile XML files in the user profile folder and lets the user choose one to
 * auto-run, save the current configuration as a new profile, or delete, import and export
 * profiles. The constructor builds the controls and then fills the list from the folder. The
 * toolbar handler then runs the action for whichever button was pressed. After every change to the
 * list, CheckListBoxWithEmpty restores the placeholder entry and the button states. On load, the
 * layout and toolbar icon size are adjusted to the platform and screen type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Microsoft.WindowsCE.Forms;
using TaltaTo.Mobile.Controls;
using TaltaTo.Mobile.Utility;

using ReaderConfig.Setting;
using ReaderConfig.UI;

namespace ReaderConfig
{
    public class UserProfileForm : Form
    {
        private System.ComponentModel.IContainer components;

        private ToolBar toolBarMain;
        private ToolBarButton btnOK;
        private ToolBarButton btnCancel;
        private ImageList imageListToolbar16;
        private ImageList imageListToolbar32;
        private ToolBarButton btnSeparator;
        private ToolBarButton btnDel;
        private ToolBarButton btnImport;
        private ToolBarButton btnExport;
        private ListBox listBoxProfile;
        private Panel panList;
        private ToolBarButton btnSave;

        /// <summary>
        /// Localized strings used for every message box text and for the empty-list placeholder.
        /// </summary>
        private LanguageSetting language = Helper.File.Setting.AbstractXMLSetting<LanguageSetting>.GetInstance();

        public UserProfileForm()
        {
            InitializeComponent();
            
            // Must run after InitializeComponent, because filling the list also selects an item
            // and enables or disables toolbar buttons, and those controls must already exist.
            InitListBox();
        }

        public string SelectName
        {
            get
            {
                // The item text is used as the file name. For example, the item "Shop" gives
                // UserProfilePath combined with "Shop.xml".
                string str_name = (string)listBoxProfile.SelectedItem;
                return Path.Combine(Info.UserProfilePath, str_name +".xml");
            }
        }

        private void toolBarMain_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            if (e.Button == btnOK)
            {
                // OK stores the selected name as the profile to auto-run and persists the setting.
                // Setting DialogResult then ends the modal dialog.
                string str_name = (string)listBoxProfile.SelectedItem;
                if (!string.IsNullOrEmpty(str_name))
                {
                    ReaderConfigSetting setting = ReaderConfigSetting.GetInstance();
                    setting.AutoRun = true;
                    setting.ProfileNmae = str_name;
                    setting.Save(true);
                }
                DialogResult = DialogResult.OK;

            }
            else if (e.Button == btnCancel)
            {
                // Close is called explicitly here, while OK relies on DialogResult alone.
                DialogResult = DialogResult.Cancel;
                Close();
            }
            else if (e.Button == btnSave)
            {
                // The input dialog is owned by this form. A Yes result means the user confirmed a
                // profile name to save under.
                InputForm frm = new InputForm();
                frm.Owner = this;
                DialogResult res = frm.ShowDialog();

                // Repaints this form after the input dialog closes, before the wait cursor and the
                // export run.
                Refresh();

                if (res == DialogResult.Yes)//save
                {
                    // The folder may not exist yet, which InitListBox also allows for, so it is
                    // created on demand here.
                    if (!Directory.Exists(Info.UserProfilePath))
                    {
                        Directory.CreateDirectory(Info.UserProfilePath);
                    }
                    string filename = Path.Combine(Info.UserProfilePath, frm.ProfileName + ".xml");

                    Cursor.Current = Cursors.WaitCursor;

                    //save to a new profile
                    if(InnerProcess.Export(filename))
                    {
                        // The name is added only when Export reports success.
                        // CheckListBoxWithEmpty(0) then removes any placeholder, selects the first
                        // item and enables the buttons.
                        listBoxProfile.Items.Add(frm.ProfileName);
                        CheckListBoxWithEmpty(0);
                    } 

                    Cursor.Current = Cursors.Default;
                }
            }
            else if (e.Button == btnDel)
            {
                // Delete acts on the selected name. The button is disabled while only the
                // placeholder is shown.
                string str_name = (string)listBoxProfile.SelectedItem;

                DialogResult res = MessageBox.Show(String.Format(language.STR_ConfirmDeleteFile, str_name),
                    language.STR_Message, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (res == DialogResult.Yes)
                {
                    string file_name = Path.Combine(Info.UserProfilePath, str_name + ".xml");
                    if (File.Exists(file_name))
                    {
                        //delete ---> set default
                        ReaderConfigSetting setting = ReaderConfigSetting.GetInstance();
                        // If the profile being deleted is the one set to auto-run, auto-run is
                        // cleared so the setting no longer names a missing file.
                        if (String.Compare(setting.ProfileNmae, str_name) == 0)
                        {
                            setting.AutoRun = false;
                            setting.ProfileNmae = "";
                            setting.Save(true);
                        }

                        // The list entry is removed only after File.Delete succeeds, so on failure
                        // the list still matches the folder. If the file is already gone, nothing
                        // is removed.
                        try
                        {
                            File.Delete(file_name);
                            listBoxProfile.Items.Remove(str_name);
                            CheckListBoxWithEmpty(0);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.ToString());
                        }
                    }
                }
            }
            else if (e.Button == btnImport)
            {
                // Import copies the chosen file into the profile folder, keeping its file name.
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "xml files (*.xml)|*.xml";

                DialogResult res = ofd.ShowDialog();
                if (res != DialogResult.OK) return;

                if (File.Exists(ofd.FileName))
                {
                    string new_name = Path.GetFileName(ofd.FileName);
                    string dest_name = Path.Combine(Info.UserProfilePath, new_name);

                    // When a file of that name is already in the folder, the user must confirm the
                    // overwrite. No new list entry is added on this path.
                    if (File.Exists(dest_name))
                    {
                        DialogResult res1 = MessageBox.Show(String.Format(language.STR_ConfirmOverWrite, new_name),
                            language.STR_Message, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (res1 == DialogResult.Yes)
                        {
                            try
                            {
                                File.Copy(ofd.FileName, dest_name, true);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.ToString());
                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            // A successful copy is confirmed to the user. A failure shows the
                            // import error and returns before the list is touched.
                            File.Copy(ofd.FileName, dest_name, true);
                            MessageBox.Show(language.STR_ImportSuccessfully, language.STR_Message, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        }
                        catch (Exception)
                        {
                            MessageBox.Show(language.STR_ImportError, language.STR_Message, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            return;
                        }

                        // The list shows names without the extension. For example, a chosen file
                        // "\Storage Card\Shop.xml" is listed as "Shop".
                        listBoxProfile.Items.Add(Path.GetFileNameWithoutExtension(ofd.FileName));
                        CheckListBoxWithEmpty(0);
                    }
                }

            }
            else if (e.Button == btnExport)
            {
                // Export copies the selected profile to the location the user picks.
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "xml files (*.xml)|*.xml";

                DialogResult res = sfd.ShowDialog();
                if (res != DialogResult.OK) return;

                //读取数据

                string str_name = (string)listBoxProfile.SelectedItem;
                string file_name = Path.Combine(Info.UserProfilePath, str_name + ".xml");

                try
                {
                    // ".xml" is appended to the dialog's file name. For example, "\My
                    // Documents\backup" becomes "\My Documents\backup.xml". The copy overwrites an
                    // existing file.
                    File.Copy(file_name, sfd.FileName + ".xml", true);
                    MessageBox.Show(language.STR_ExportSuccessfully, language.STR_Message, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
                catch (Exception)
                {
                    MessageBox.Show(language.STR_ExportError, language.STR_Message, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
        }

        private void EditProfileForm_Load(object sender, EventArgs e)
        {
            // On WM 6.1 and 6.5, the list is undocked and placed over the panel, 25 pixels taller
            // than it. Other platforms keep the Fill docking.
            switch (Helper.Platform.PlatformInfoHelper.GetPlatformExID())
            {
                case Helper.Platform.EPlatformExID.WM_6_1:
                case Helper.Platform.EPlatformExID.WM_6_5:
                    listBoxProfile.Dock = DockStyle.None;
                    listBoxProfile.Location = panList.Location;
                    listBoxProfile.Width = panList.Width;
                    listBoxProfile.Height = panList.Height + 25;
                    break;
            }
            // VGA screens get the 32-pixel icons, and QVGA or unknown screens get the 16-pixel
            // ones. Any other value keeps the designer's 16-pixel list.
            switch (Helper.Platform.PlatformInfoHelper.GetVGAType())
            {
                case Helper.Platform.EVGA_Type.VGA:
                    toolBarMain.ImageList = imageListToolbar32;
                    break;
                case Helper.Platform.EVGA_Type.QVGA:
                case Helper.Platform.EVGA_Type.UnKnow:
                    toolBarMain.ImageList = imageListToolbar16;
                    break;
            }
        }

        private void InitListBox()
        {
            int index = 0;
            listBoxProfile.Items.Clear();
			// A missing folder is not an error. The list just shows the placeholder.
			if (!Directory.Exists(Info.UserProfilePath))
			{
				CheckListBoxWithEmpty(0);
				return;
			}
            string[] filelist = Directory.GetFiles(Info.UserProfilePath);
            foreach(string name in filelist)
            {
                string ext = Path.GetExtension(name);
                // String.Compare here is case-sensitive, so only files whose extension is exactly
                // ".xml" are listed.
                if (String.Compare(ext, ".xml") == 0)
                {
                    listBoxProfile.Items.Add(Path.GetFileNameWithoutExtension(name));
                }
            }

            ReaderConfigSetting setting = ReaderConfigSetting.GetInstance();
            // When auto-run is on, the profile it names is preselected; otherwise the first item
            // is. For example, with items "A" and "B" and the profile "B", index is 1.
            if (setting.AutoRun)
            {
                int i = 0;
                foreach (string str in listBoxProfile.Items)
                {
                    if (String.Compare(setting.ProfileNmae, str) == 0)
                    {
                        index = i;
                        break;
                    }
                    i++;
                }
            }

            CheckListBoxWithEmpty(index);
        }

        /// <summary>
        /// Keeps the list and buttons consistent. The placeholder "&lt;" + STR_Empty + "&gt;" is
        /// removed first so it is never counted as a profile. If nothing remains, it is added back
        /// and selected, and Delete, OK and Export are disabled so their handlers never act on it.
        /// </summary>
        private void CheckListBoxWithEmpty(int def_index)
        {
            string str_empty = "<" + language.STR_Empty + ">";
            int index = listBoxProfile.Items.IndexOf(str_empty);
            if (index >= 0)
            {
                listBoxProfile.Items.Remove(str_empty);
            }

            int count = listBoxProfile.Items.Count;
            if (count <= 0)
            {
                listBoxProfile.Items.Add(str_empty);

                listBoxProfile.SelectedIndex = 0;
                btnDel.Enabled = false;
                btnOK.Enabled = false;
                btnExport.Enabled = false;
            }
            else
            {
                try
                {
                    // An index outside the list makes SelectedIndex throw, and the catch falls
                    // back to the first item. For example, with three items and def_index 5, item
                    // 0 is selected.
                    listBoxProfile.SelectedIndex = def_index;
                }
                catch
                {
                    listBoxProfile.SelectedIndex = 0;
                }
                btnDel.Enabled = true;
                btnOK.Enabled = true;
                btnExport.Enabled = true;
            }
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The component container is disposed only on an explicit Dispose, not from
            // finalization.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        /// <summary>
        /// Each button's ImageIndex refers to a slot, and both image lists hold six icons in the
        /// same order. Swapping lists in the Load handler therefore keeps every button's icon.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserProfileForm));
            this.toolBarMain = new System.Windows.Forms.ToolBar();
            this.btnOK = new System.Windows.Forms.ToolBarButton();
            this.btnCancel = new System.Windows.Forms.ToolBarButton();
            this.btnSeparator = new System.Windows.Forms.ToolBarButton();
            this.btnSave = new System.Windows.Forms.ToolBarButton();
            this.btnDel = new System.Windows.Forms.ToolBarButton();
            this.btnImport = new System.Windows.Forms.ToolBarButton();
            this.btnExport = new System.Windows.Forms.ToolBarButton();
            this.imageListToolbar16 = new System.Windows.Forms.ImageList();
            this.imageListToolbar32 = new System.Windows.Forms.ImageList();
            this.listBoxProfile = new System.Windows.Forms.ListBox();
            this.panList = new System.Windows.Forms.Panel();
            this.panList.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBarMain
            // 
            this.toolBarMain.Buttons.Add(this.btnOK);
            this.toolBarMain.Buttons.Add(this.btnCancel);
            this.toolBarMain.Buttons.Add(this.btnSeparator);
            this.toolBarMain.Buttons.Add(this.btnSave);
            this.toolBarMain.Buttons.Add(this.btnDel);
            this.toolBarMain.Buttons.Add(this.btnImport);
            this.toolBarMain.Buttons.Add(this.btnExport);
            this.toolBarMain.ImageList = this.imageListToolbar16;
            this.toolBarMain.Name = "toolBarMain";
            this.toolBarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMain_ButtonClick);
            // 
            // btnOK
            // 
            this.btnOK.ImageIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.ImageIndex = 1;
            // 
            // btnSeparator
            // 
            this.btnSeparator.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // btnSave
            // 
            this.btnSave.ImageIndex = 2;
            // 
            // btnDel
            // 
            this.btnDel.ImageIndex = 3;
            // 
            // btnImport
            // 
            this.btnImport.ImageIndex = 4;
            // 
            // btnExport
            // 
            this.btnExport.ImageIndex = 5;
            // 
            // imageListToolbar16
            // 
            this.imageListToolbar16.Images.Clear();
            this.imageListToolbar16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
            this.imageListToolbar16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource1"))));
            this.imageListToolbar16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource2"))));
            this.imageListToolbar16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource3"))));
            this.imageListToolbar16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource4"))));
            this.imageListToolbar16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource5"))));
            // 
            // imageListToolbar32
            // 
            this.imageListToolbar32.ImageSize = new System.Drawing.Size(32, 32);
            this.imageListToolbar32.Images.Clear();
            this.imageListToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource6"))));
            this.imageListToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource7"))));
            this.imageListToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource8"))));
            this.imageListToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource9"))));
            this.imageListToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource10"))));
            this.imageListToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource11"))));
            // 
            // listBoxProfile
            // 
            this.listBoxProfile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxProfile.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.listBoxProfile.Location = new System.Drawing.Point(0, 0);
            this.listBoxProfile.Name = "listBoxProfile";
            this.listBoxProfile.Size = new System.Drawing.Size(240, 278);
            this.listBoxProfile.TabIndex = 1;
            // 
            // panList
            // 
            this.panList.BackColor = System.Drawing.SystemColors.HighlightText;
            this.panList.Controls.Add(this.listBoxProfile);
            this.panList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panList.Location = new System.Drawing.Point(0, 0);
            this.panList.Name = "panList";
            this.panList.Size = new System.Drawing.Size(240, 294);
            // 
            // UserProfileForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.panList);
            this.Controls.Add(this.toolBarMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "UserProfileForm";
            this.Text = "User Profile";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.EditProfileForm_Load);
            this.panList.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
