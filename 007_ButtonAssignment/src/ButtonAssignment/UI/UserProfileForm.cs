/*
 * Lists the user profiles known to ButtonSettingControl and lets the user pick one, delete one,
 * import an XML file into the profile store, or export the selected profile to an XML file. The
 * list is filled at construction and leaves out the name LanguageSetting.GetFileName returns.
 * After every change, CheckListBoxWithEmpty keeps the list and buttons consistent: a bracketed
 * placeholder stands in when no profile remains, and Delete, OK and Export are disabled while it
 * shows. File and profile errors are caught and shown in message boxes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;

using ButtonAssignment.Setting;
using Helper;
using Helper.File.Setting;
using Helper.Platform;
using Helper.GUI;

namespace ButtonAssignment.UI
{
	public partial class UserProfileForm : System.Windows.Forms.Form
	{
		public UserProfileForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			init_language();
            InitListBox();
		}

        #region Initialize Language
        /// <summary>
        /// 初始化UI
        /// </summary>
        public void init_language()
        {
            LanguageSetting s = LanguageSetting.GetInstance();
            Text = StringHelper.ToString(s.UserProfile_Title);
        }
        #endregion

        /// <summary>
        /// Returns the selected list entry as a string; while the placeholder is shown this is the
        /// placeholder text, but OK, Delete and Export are disabled then.
        /// </summary>
        public string ProfileName
        {
            get
            {
                return (string)listBoxProfile.SelectedItem;
            }
        }

        private void toolBarMain_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if(e.Button == btnOK)
			{
				// When the form is shown with ShowDialog, setting DialogResult closes it; the
				// caller then reads the chosen name through ProfileName.
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
			}
			else if(e.Button == btnCancel)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				this.Close();
			}
            else if (e.Button == btnDel)
            {
                string name = (string)listBoxProfile.SelectedItem;
                LanguageSetting l = LanguageSetting.GetInstance();
                string msg = string.Format(l.UserProfile_AreYouSureYouWantToDeleteIt, name);
                DialogResult dr = MessageBox.Show(msg, l.Confirmation, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dr == DialogResult.Yes)
                {
                    try
                    {
                        // The stored profile is deleted before the list entry is removed, so a
                        // failing delete leaves the list unchanged and goes to the catch.
                        ButtonSettingControl.GetInstance().DeleteUserProfile(name);
                        listBoxProfile.Items.Remove(name);

                        // Selects the first remaining profile, or adds the placeholder if none
                        // remain.
                        CheckListBoxWithEmpty(0);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.ToString());
                    }
                }
            }
            else if (e.Button == btnImport)
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = "xml files (*.xml)|*.xml";
                DialogResult dr = dlg.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    try
                    {
                        string inPath = dlg.FileName;

                        FileInfo fi = new FileInfo(inPath);
                        if (fi.Exists)
                        {
                            // A file that fails the format check is skipped with no change to the
                            // list.
                            bool bFormatPass = ButtonSettingControl.CheckProfileFormat(inPath);
                            if (!bFormatPass)
                            {
                                return;
                            }

                            string Name = fi.Name;
                            // For "office.xml" the profile name becomes "office"; every ".xml" in
                            // the name is removed, not just the ending.
                            Name = Name.Replace(".xml", "");
                            string newPath = ButtonSettingControl.GetUserProfilePathName(Name);

                            // A same-named profile is overwritten: its file is deleted first
                            // because FileInfo.CopyTo without overwrite throws when the target
                            // exists; only a newly created file adds its name to the list.
                            if (File.Exists(newPath))
                            {
                                File.Delete(newPath);
                                Thread.Sleep(10);
                                fi.CopyTo(newPath);
                            }
                            else
                            {
                                fi.CopyTo(newPath);

                                listBoxProfile.Items.Add(Name);
                            }

                            // Example: if the list held only the placeholder, adding "office"
                            // gives index 1; CheckListBoxWithEmpty removes the placeholder, index
                            // 1 is then out of range, and its catch selects index 0, which is
                            // "office".
                            int index = listBoxProfile.Items.IndexOf(Name);
                            CheckListBoxWithEmpty(index);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.ToString());
                    }
                }
            }
            else if (e.Button == btnExport)
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = "xml files (*.xml)|*.xml";
                // Suggests the selected profile's name as the default file name.
                dlg.FileName = ProfileName + ".xml";
                DialogResult dr = dlg.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    try
                    {
                        string path = ButtonSettingControl.GetUserProfilePathName(ProfileName);
                        FileInfo fi = new FileInfo(path);
                        // Nothing is written if the stored profile file does not exist.
                        if (fi.Exists)
                        {
                            string inPath = dlg.FileName;

                            // Appends ".xml" only when the chosen path contains no ".xml"
                            // anywhere: "backup" becomes "backup.xml", while "a.xml.old" stays as
                            // typed.
                            int nIndex = inPath.LastIndexOf(".xml");
                            if (nIndex < 0)
                            {
                                inPath += ".xml";
                            }

                            // The destination is removed first, since CopyTo would throw on an
                            // existing file.
                            if (File.Exists(inPath))
                            {
                                File.Delete(inPath);
                            }

                            fi.CopyTo(inPath);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.ToString());
                    }
                }
            }
		}

		private void EditProfileForm_Load(object sender, EventArgs e)
		{
			// Only on Windows Mobile 6.1 and 6.5 is the list undocked and placed at the panel's
			// position and width, with 25 pixels of extra height; other platforms keep
			// DockStyle.Fill.
			switch(PlatformInfoHelper.GetPlatformExID())
			{
				case EPlatformExID.WM_6_1:
				case EPlatformExID.WM_6_5:
					listBoxProfile.Dock = System.Windows.Forms.DockStyle.None;
					listBoxProfile.Location = panList.Location;
					listBoxProfile.Width = panList.Width;
					listBoxProfile.Height = panList.Height + 25;
					break;
			}
			
			VGAUIHelper.UpdateDlgItemForVGA(Program._MainForm, this);			
			MobileUIHelper.SetToolbarIconSize(toolBarMain, imageListToolbar16, imageListToolbar32);
		}


        #region Init ListBox
        private void InitListBox()
        {
            listBoxProfile.Items.Clear();

            // A profile whose name equals this file name is kept out of the list.
            string strDefault = LanguageSetting.GetInstance().GetFileName();
            string[] strs = ButtonSettingControl.GetUserProfileNameList();
            // A null or empty result leaves the list empty, and the call below then shows the
            // placeholder.
            if (strs != null && strs.Length > 0)
            {
                foreach (string s in strs)
                {
                    if (s == strDefault)
                        continue;

                    listBoxProfile.Items.Add(s);
                }
            }
            
            CheckListBoxWithEmpty(0);
        }

        /// <summary>
        /// def_index picks the entry to select when real profiles exist; an index past the end
        /// throws and falls back to 0. The placeholder is removed first so that Count reflects only
        /// real profiles.
        /// </summary>
        private void CheckListBoxWithEmpty(int def_index)
        {
            string sEmpty = "<" + LanguageSetting.GetInstance().UserProfile_Empty + ">";
            int rem_idx = listBoxProfile.Items.IndexOf(sEmpty);
            if (rem_idx >= 0)
            {
                listBoxProfile.Items.Remove(sEmpty);
            }

            int count = listBoxProfile.Items.Count;
            if (count <= 0)
            {
                listBoxProfile.Items.Add(sEmpty);
                listBoxProfile.SelectedIndex = 0;

                btnDel.Enabled = false;
                btnOK.Enabled = false;
                btnExport.Enabled = false;
            }
            else
            {
                try
                {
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
        #endregion
	}
}
