/*
 * Backs a list of Transfer rows in which the user picks files to copy, with each row's LocalPath,
 * Filename and DestinationPath shown in the TransferList view. UserControl_Loaded must run first:
 * it fetches the shared transfer list and the project description from the Global singleton, then
 * tags rows whose file name matches a system file with a nonzero Status. Users add files by dialog
 * or drag and drop, with duplicate local paths skipped, and can reorder or delete rows with Status
 * 0. Callers run PreCheck to validate destination paths, then SaveData to write Status 0 rows back
 * into the shared list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using Microsoft.Win32;

using MobileDeployment.Helper.File;

namespace MobileDeployment.Control
{
    public partial class TransferPage : UserControl
    {
        /// <summary>
        /// Project description read in UserControl_Loaded; only its ProjectName is used, to build
        /// the local path of a Telnet.xml row.
        /// </summary>
        private Description          description;
        /// <summary>
        /// Shared list from CYVATRAHelper.GetFileTransfer, assigned in UserControl_Loaded. SaveData
        /// empties and refills it, so SaveData fails before Loaded has run.
        /// </summary>
        private TransferList         FileTransferData;
        private ConnectManager       Mgr = ConnectManager.getInstance();
        private Global               CYVATRAHelper = Global.getInstance();

        public TransferPage()
        {
            InitializeComponent();
        }

        private void btn_add_Click(object sender, RoutedEventArgs e)
        {
            // CheckFileExists makes the dialog accept only an existing file. The filter shows
            // every extension.
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.AddExtension = true;
            dlg.CheckFileExists = true;
            dlg.Filter = "All file|*.*";
            if (dlg.ShowDialog() == true)
            {
                FileInfo fi = new FileInfo(dlg.FileName);
                // Rows are compared by full local path, so the same file name from two folders
                // gives two rows.
                bool isRepeatFile = false;

                if (this.TransferList.Items.Count > 0)
                {
                    for (int i = 0; i < this.TransferList.Items.Count; i++)
                    {
                        Transfer element = this.TransferList.Items[i] as Transfer;
                        if (element.LocalPath == fi.FullName)
                        {
                            isRepeatFile = true;
                            break;
                        }
                    }
                }

                if (!isRepeatFile)
                {
                    Transfer item = new Transfer();
                    item.LocalPath = dlg.FileName;
                    item.Filename = fi.Name;

                    this.TransferList.Items.Add(item);
                }
                // The list is refreshed whether or not a row was added.
                this.Dispatcher.Invoke(() => { this.TransferList.Items.Refresh(); });
            }
        }

        /// <summary>
        /// Only reachable while btn_del is enabled, and TransferList_SelectionChanged disables it
        /// for rows with Status above 0.
        /// </summary>
        private void btn_del_Click(object sender, RoutedEventArgs e)
        {
            int index = this.TransferList.SelectedIndex;

            if (index != -1)
            {
                this.TransferList.Items.Remove(this.TransferList.SelectedItem as Transfer);

                if (0 == this.TransferList.Items.Count)
                {
					btn_up.IsEnabled = btn_down.IsEnabled = btn_del.IsEnabled = btn_delall.IsEnabled = false;
                }
                else
                {
                    // Keeps the same index, which now holds the row after the deleted one.
                    // Example: with 3 rows, deleting index 1 selects the old index 2 at index 1.
                    // Deleting index 2 leaves 2 rows, so the second branch selects index 1, the
                    // new last row.
                    if (index <= this.TransferList.Items.Count - 1)
                    {
                        this.TransferList.SelectedIndex = index;
                    }
                    else if (index > this.TransferList.Items.Count - 1)
                    {
                        this.TransferList.SelectedIndex = this.TransferList.Items.Count - 1;
                    }
                    else
                    {
                        this.TransferList.SelectedIndex = 0;
                    }

                    this.TransferList.Items.Refresh();
                }
            }
        }

        private void btn_delall_Click(object sender, RoutedEventArgs e)
        {
            if (this.TransferList.Items.Count > 0)
            {
                // Walks backwards so that removing a row does not shift the rows still to be
                // visited.
                for (int i = this.TransferList.Items.Count - 1; i >= 0; i--)
                {
                    Transfer element = this.TransferList.Items[i] as Transfer;
                    // Only Status 0 rows are removed, so system rows stay in the list.
                    if (element.Status == 0)
                    {
                        this.TransferList.Items.Remove(element);
                    }
                }
                // The buttons are disabled even when system rows remain.
                btn_up.IsEnabled = btn_down.IsEnabled = btn_del.IsEnabled = btn_delall.IsEnabled = false;
            }
        }

        /// <summary>
        /// Returns the first error found, in list order. Only Status 0 rows are checked, and for
        /// each one an empty path is reported before an illegal one.
        /// </summary>
        public CYVATRAErr PreCheck()
        {
            // set focus to control for data save
            btn_add.Focus();

            // Define path
            for (int i = 0; i < this.TransferList.Items.Count; i++)
            {
                Transfer item = this.TransferList.Items[i] as Transfer;

                // A null or empty path returns TRANSFER_PATH_EMPTY before CheckIllegalPath can see
                // it.
                if (string.IsNullOrEmpty(item.DestinationPath) && item.Status == 0)
                {
                    return CYVATRAErr.TRANSFER_PATH_EMPTY;
                }

                if (App.CheckIllegalPath(item.DestinationPath) && item.Status == 0)
                {
                    return CYVATRAErr.TRANSFER_PATH_ILLEGAL;
                }
            }
            return CYVATRAErr.NONE;
        }

        /// <summary>
        /// Returns false after logging and showing the exception message. This happens when
        /// FileTransferData is still null, or when a Status 0 row has a null DestinationPath,
        /// because Trim then throws. PreCheck rejects both null and empty paths first.
        /// </summary>
        public bool SaveData()
        {
            try
            {
                // Clear first
                FileTransferData.Clear();

                // Add transfer item into file, telnet is not included.
                foreach (Transfer item in this.TransferList.Items)
                {
                    // Rows with a nonzero Status are not written back, so the system rows tagged
                    // in UserControl_Loaded leave FileTransferData after a save.
                    if (item.Status == 0)
                    {
                        item.DestinationPath = item.DestinationPath.Trim();
                        // Every saved row gets the same source folder, whatever source it had
                        // before.
                        item.SourcePath = CYVATRAHelper.GetFolderLocation(3004, false);
                        FileTransferData.Add(item);
                    }
                }
                return true;
            }
            catch (Exception exc)
            {
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, exc.Message);
                MessageBox.Show(exc.Message, App.Current.FindResource("STR_AppName").ToString(), MessageBoxButton.OK, MessageBoxImage.Error);

                return false;
            }
        }

        /// <summary>
        /// Empties only the view. FileTransferData keeps its rows until the next SaveData.
        /// </summary>
        public void ResetData()
        {
            this.TransferList.Items.Clear();
            btn_up.IsEnabled = btn_down.IsEnabled = btn_del.IsEnabled = btn_delall.IsEnabled = false;
        }

		private void listView1_PreviewDragEnter(object sender, DragEventArgs e)
        {
            // Stays true when the data holds no file drop.
            bool flag = true;

            if (e.Data.GetDataPresent(DataFormats.FileDrop, true))
            {
                string[] fileName = (string[])e.Data.GetData(DataFormats.FileDrop, true);
                foreach (string file in fileName)
                {
                    // Check whether is file or folder
                    if (!File.Exists(file))
                    {
                        flag = false;
                        break;
                    }
                }
            }

            if (flag)
            {
                e.Effects = DragDropEffects.All;
            }
            else
            {
                e.Effects = DragDropEffects.None;
            }

            e.Handled = true;
        }

		private void listView1_PreviewDrop(object sender, DragEventArgs e)
		{
			ListView view = sender as ListView;
			if (null != view && e.Data.GetDataPresent(DataFormats.FileDrop, true))
			{
				string[] fileName = (string[])e.Data.GetData(DataFormats.FileDrop, true);
				foreach (string file in fileName)
				{
					FileInfo fi = new FileInfo(file);
					bool isRepeatFile = false;

					// Each dropped path is also checked against rows added earlier in the same
					// drop, so a path repeated in one drop is added once.
					for (int i = 0; i < this.TransferList.Items.Count; i++)
					{
						Transfer element = this.TransferList.Items[i] as Transfer;
						if (element.LocalPath == fi.FullName)
						{
							isRepeatFile = true;
							break;
						}
					}

					if (!isRepeatFile)
					{
						Transfer item = new Transfer();
						item.LocalPath = fi.FullName;
						// Dropped rows start with an empty destination, which PreCheck reports
						// until the user fills it in.
						item.DestinationPath = string.Empty;
						item.Filename = fi.Name;

						this.TransferList.Items.Add(item);
					}
				}

                this.Dispatcher.Invoke(() => { this.TransferList.Items.Refresh(); });
			}
		}

        /// <summary>
        /// Selects the row whose text box took focus so that the delete and move buttons act on
        /// that row. The match is by Filename, so when two rows share a name the first of them is
        /// selected.
        /// </summary>
        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            TextBox txt = sender as TextBox;
            Transfer st = txt.DataContext as Transfer;
            int index = 0;

            for (int i = 0; i < this.TransferList.Items.Count; i++)
            {
                Transfer element = this.TransferList.Items[i] as Transfer;
                if (string.Compare(element.Filename, st.Filename) == 0)
                {
                    break;
                }
                index++;
            }

            this.TransferList.SelectedIndex = index;
        }

        private void btn_up_Click(object sender, RoutedEventArgs e)
        {
            int index = this.TransferList.SelectedIndex;

            if (index > 0)
            {
                // Removing the row and inserting it one place higher swaps it with its neighbour.
                // Example: the row at index 2 moves to index 1 and stays selected.
                Object obj = this.TransferList.Items[index];
                this.TransferList.Items.RemoveAt(index);
                this.TransferList.Items.Insert(index - 1, obj);

                this.TransferList.SelectedIndex = index - 1;

                this.TransferList.Items.Refresh();
            }
        }

        private void btn_down_Click(object sender, RoutedEventArgs e)
        {
            int index = this.TransferList.SelectedIndex;

            // The bound index + 1 < Count keeps the last row from moving down.
            if (index != -1 && index + 1 < this.TransferList.Items.Count)
            {
                Object obj = this.TransferList.Items[index];
                this.TransferList.Items.RemoveAt(index);
                this.TransferList.Items.Insert(index + 1, obj);

                this.TransferList.SelectedIndex = index + 1;

                this.TransferList.Items.Refresh();
            }
        }

        private void TransferList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListView lv = (ListView)sender;

            if (lv.SelectedIndex != -1)
            {
                Transfer element = (Transfer)lv.SelectedItem;
                // Just system page can not delete
                if (element.Status > 0)
                {
                    // Only delete is disabled. The other buttons keep whatever state they had
                    // before.
                    btn_del.IsEnabled = false;
                }
                else
                {
                    btn_up.IsEnabled = btn_down.IsEnabled = btn_del.IsEnabled = btn_delall.IsEnabled = true;
                }
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            description = CYVATRAHelper.GetDescribe();

            FileTransferData = CYVATRAHelper.GetFileTransfer();

            if (FileTransferData != null)
            {
                String Filename_telnet = CYVATRAHelper.GetFilename(16);
                
                String Filename_mm = CYVATRAHelper.GetFilename(14);
                String Filename_reg = CYVATRAHelper.GetFilename(13);
                String Filename_harf = CYVATRAHelper.GetFilename(12);

                int counter = 0;

                // Rows are appended to the view in the shared list's order. The checks are tried
                // in sequence, so a row named literally "Telnet.xml" is handled by the first
                // branch only.
                foreach (Transfer ft in FileTransferData)
                {
                    if (0 == string.Compare("Telnet.xml", ft.Filename))
                    {
                        // A Telnet.xml row is rewritten completely: its name comes from
                        // GetFilename(16), its source and destination from folder locations 3004
                        // and 3009, and its local path is StoredPath\ProjectName\name.
                        ft.Filename = Filename_telnet;
                        ft.SourcePath = CYVATRAHelper.GetFolderLocation(3004, false);
                        ft.DestinationPath = CYVATRAHelper.GetFolderLocation(3009, false);
                        ft.LocalPath = Properties.Settings.Default.StoredPath + "\\" + description.ProjectName + "\\" + Filename_telnet;
                        ft.Status = (int)TransferSysState.TELENT;
                    }
                    else if (0 == string.Compare(Filename_telnet, ft.Filename))
                    {
                        // A system file name changes Status only while Status is still NORMAL, so
                        // a status already set is kept.
                        if (ft.Status == (int)TransferSysState.NORMAL)
                        {
                            ft.Status = (int)TransferSysState.TELENT;
                        }
                    }
                    else if (0 == string.Compare(Filename_mm, ft.Filename))
                    {
                        if (ft.Status == (int)TransferSysState.NORMAL)
                        {
                            ft.Status = (int)TransferSysState.MM;
                        }
                    }                    
                    else if (0 == string.Compare(Filename_reg, ft.Filename))
                    {
                        if (ft.Status == (int)TransferSysState.NORMAL)
                        {
                            ft.Status = (int)TransferSysState.REG;
                        }
                    }
                    else if (0 == string.Compare(Filename_harf, ft.Filename))
                    {
                        if (ft.Status == (int)TransferSysState.NORMAL)
                        {
                            ft.Status = (int)TransferSysState.HARD_FLASH_DATA;
                        }
                    }

                    // counter counts rows that are not NORMAL, which is every row that is tagged
                    // or was already tagged.
                    if (ft.Status != (int)TransferSysState.NORMAL)
                    {
                        counter++;
                    }
                    this.TransferList.Items.Add(ft);
                }
                
                // Delete all is disabled when every row is a system row, and also when the list is
                // empty, since 0 equals 0. Example: 4 rows with 1 tagged give 1 ≠ 4, so the button
                // is enabled.
                if (counter == this.TransferList.Items.Count)
                {
                    btn_delall.IsEnabled = false;
                }
                else
                {
                    if (this.TransferList.Items.Count > 0)
                    {
                        btn_delall.IsEnabled = true;
                    }
                }
            }
        }
    } // End of TransferPage.xaml.cs
}
