/*
 * Keeps a list of .cab files chosen on the PC for installation, shown in the InstallList ListView,
 * and keeps the shared record list from GetTotalRecord in step with it. UserControl_Loaded must
 * run first: it sets the accepted extensions and the dialog filter, and it fills the list from the
 * saved InstallationList. Files added by drag and drop or through the open dialog become list
 * items and also FROM_INSTALL records. Each such record's FilePath is the install folder plus the
 * file name, and its Memo is the PC path. Delete and delete-all remove matching records along with
 * the items, the up and down buttons reorder the ListView, and SaveData rewrites the saved
 * InstallationList in the current display order.
 */
using MobileDeployment.Helper.Inner;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;


namespace MobileDeployment.Control
{
    /// <summary>
    /// Interaction logic for InstallationPage.xaml
    /// </summary>
    public partial class InstallationPage : UserControl
    {
        ConnectManager Mgr = ConnectManager.getInstance();
        Global CYVATRAHelper = Global.getInstance();
        Description description;

        /// <summary>
        /// Set in UserControl_Loaded; both the drop and the add handlers compare with ==, so only
        /// these exact spellings are accepted.
        /// </summary>
        private string _extension1;
        private string _extension2;
        private string _filter;

        /// <summary>
        /// Shared list from Global.GetInstallation, taken in UserControl_Loaded and null until
        /// then; SaveData clears and refills it.
        /// </summary>
        private InstallationList InstallationData;

        public InstallationPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds fresh CYVATRAFileInfo copies holding only Name and PCLocation, in the current list
        /// order, so callers can change the result without touching the ListView items.
        /// </summary>
        public CYVATRAFileList GetCabList()
        {
            CYVATRAFileList mfl = new CYVATRAFileList();
            CYVATRAFileInfo mf;
            foreach (CYVATRAFileInfo mmf in InstallList.Items)
            {
                mf = new CYVATRAFileInfo();

                mf.Name = mmf.Name;
                mf.PCLocation = mmf.PCLocation;

                mfl.Add(mf);
            }
            return mfl;
        }

        /// <summary>
        /// Rewrites InstallationData from the ListView in display order and returns true; any
        /// exception is logged, shown in a message box and gives false.
        /// </summary>
        public bool SaveData()
        {
            Installation install;

            try
            {
                // Clearing first makes the saved list mirror the ListView, with removed entries
                // gone; if a later step throws, only the entries added before it remain.
                InstallationData.Clear();

                foreach (CYVATRAFileInfo mif in InstallList.Items)
                {
                    install = new Installation();
                    install.Filename = mif.Name;
                    // The device-side path is the install folder location joined with the bare
                    // file name, so Setup.cab from any PC folder maps to that folder plus
                    // Setup.cab.
                    install.FilePath = Path.Combine(CYVATRAHelper.GetFolderLocation((int)RecordSourceId.FROM_INSTALL, false), mif.Name);
                    install.LocalPath = mif.PCLocation;
                    InstallationData.Add(install);
                }

                return true;
            }
            catch (Exception e)
            {
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, e.Message);
                MessageBox.Show(e.Message, (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
        }

        /// <summary>
        /// Sets the drag cursor. Every path through the loop breaks, so only the first dropped path
        /// decides: it must exist and end in .cab or .CAB; Setup.Cab, for instance, is refused.
        /// </summary>
        private void listView1_PreviewDragEnter(object sender, DragEventArgs e)
        {
            var can_drop = true;
            if (e.Data.GetDataPresent(DataFormats.FileDrop, true) == true)
            {
                var drags = (string[])e.Data.GetData(DataFormats.FileDrop, true);
                foreach (var file in drags)
                {
                    if (!File.Exists(file))
                    {
                        can_drop = false;
                        break;
                    }
                    var path = new FileInfo(file);
                    if (path.Extension == _extension1 || path.Extension == _extension2)
                    {
                        can_drop = true;
                        break;
                    }
                    can_drop = false;
                    break;
                }
            }
            if (can_drop)
            {
                e.Effects = DragDropEffects.All;
            }
            else
            {
                e.Effects = DragDropEffects.None;
            }
            // Marking the event handled stops the ListView's own drag handling from overriding
            // Effects.
            e.Handled = true;
        }

        /// <summary>
        /// Adds each dropped .cab or .CAB file not already listed, and for each one also adds a
        /// FROM_INSTALL record to the shared record list, so both lists grow together.
        /// </summary>
        private void listView1_PreviewDrop(object sender, DragEventArgs e)
        {
            var listView = sender as ListView;
            if (listView != null && e.Data.GetDataPresent(DataFormats.FileDrop, true))
            {
                var drags = (string[])e.Data.GetData(DataFormats.FileDrop, true);
                foreach (var file in drags)
                {
                    var path = new FileInfo(file);
                    if (path.Extension == _extension1 || path.Extension == _extension2)
                    {
                        // Duplicates are found by exact string match on the full PC path, so the
                        // same file reached through a path differing only in letter case counts as
                        // new.
                        bool hasExist = false;
                        for (int i = 0; i < InstallList.Items.Count; i++)
                        {
                            CYVATRAFileInfo mi = InstallList.Items[i] as CYVATRAFileInfo;
                            if (mi.PCLocation == path.FullName)
                            {
                                hasExist = true;
                                break;
                            }
                        }
                        if (!hasExist)
                        {
                            CYVATRAFileInfo mf = new CYVATRAFileInfo();
                            mf.PCLocation = path.FullName;
                            mf.Name = path.Name;
                            mf.FileSize = path.Length;
                            this.InstallList.Items.Add(mf);
                            CyvatraFileRecordList mrl = CYVATRAHelper.GetTotalRecord() as CyvatraFileRecordList;
                            CyvatraFileRecord mr = new CyvatraFileRecord();
                            mr.Filename = path.Name;
                            mr.FilePath = Path.Combine(CYVATRAHelper.GetFolderLocation((int)RecordSourceId.FROM_INSTALL, false), path.Name);
                            // Memo holds the PC path; btn_del_Click matches on it to find this
                            // record again.
                            mr.Memo = path.FullName;
                            mr.Selected = false;
                            mr.CurrentID = RecordSourceId.FROM_INSTALL;
                            mrl.Add(mr);
                        }
                    }
                }

                // Invoke on the page's own Dispatcher runs the refresh before the handler returns,
                // after all dropped files are in.
                Dispatcher.Invoke(new Action(() =>
                {
                    InstallList.Items.Refresh();
                }));
            }
        }

        /// <summary>
        /// Same flow as the drop handler for one file picked in the dialog: extension check,
        /// duplicate check on the full path, then a list item plus a FROM_INSTALL record.
        /// </summary>
        private void btn_add_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.AddExtension = true;
            openFileDialog.CheckFileExists = true;
            openFileDialog.Filter = _filter;
            if (openFileDialog.ShowDialog() == true)
            {
                FileInfo fi = new FileInfo(openFileDialog.FileName);
                // Only the two exact spellings pass here, whatever the dialog filter let through;
                // a picked file that fails is silently not added.
                if (fi.Extension == _extension1 || fi.Extension == _extension2)
                {
                    bool hasExist = false;
                    for (int i = 0; i < InstallList.Items.Count; i++)
                    {
                        CYVATRAFileInfo mii = InstallList.Items[i] as CYVATRAFileInfo;
                        if (mii.PCLocation == fi.FullName)
                        {
                            hasExist = true;
                            break;
                        }
                    }
                    if (!hasExist)
                    {
                        CYVATRAFileInfo mf = new CYVATRAFileInfo();
                        mf.PCLocation = openFileDialog.FileName;
                        mf.Name = fi.Name;
                        mf.FileSize = fi.Length;
                        this.InstallList.Items.Add(mf);
                        CyvatraFileRecordList mrl = CYVATRAHelper.GetTotalRecord() as CyvatraFileRecordList;
                        CyvatraFileRecord mr = new CyvatraFileRecord();
                        mr.Filename = fi.Name;
                        mr.FilePath = Path.Combine(CYVATRAHelper.GetFolderLocation((int)RecordSourceId.FROM_INSTALL, false), fi.Name);
                        mr.Memo = openFileDialog.FileName;
                        mr.Selected = false;
                        mr.CurrentID = RecordSourceId.FROM_INSTALL;
                        mrl.Add(mr);
                    }
                }

                Dispatcher.Invoke(new Action(() =>
                {
                    InstallList.Items.Refresh();
                }));
            }
        }

        /// <summary>
        /// Removes the selected entry and its matching FROM_INSTALL shared records, then moves
        /// the selection to the same index, or to the last item when the removed entry was last.
        /// </summary>
        private void btn_del_Click(object sender, RoutedEventArgs e)
        {
            if (InstallList.SelectedIndex != -1)
            {
                // The index is kept before removal because removing the selected item clears
                // SelectedIndex.
                int iReset = InstallList.SelectedIndex;

                CYVATRAFileInfo rm = (CYVATRAFileInfo)InstallList.SelectedItem;

                CyvatraFileRecordList mrl = CYVATRAHelper.GetTotalRecord();
                // RemoveAll drops the matched records themselves; Remove would drop the first record
                // with the same Filename, as Equals compares Filename only.
                mrl.RemoveAll(
                    delegate(CyvatraFileRecord ee)
                    {
                        // Matches only FROM_INSTALL records that point to this entry's PC file: Memo
                        // when added on this page, LocalPath when built from the saved list.
                        return ee.CurrentID == RecordSourceId.FROM_INSTALL && ee.Filename.Equals(rm.Name) && (ee.Memo == rm.PCLocation || ee.LocalPath == rm.PCLocation);
                    }
                 );

                this.InstallList.Items.Remove(rm);

                if (InstallList.Items.Count == 0)
                {
                    // An empty list has nothing to select, so all four buttons are turned off.
                    btn_up.IsEnabled = btn_down.IsEnabled = btn_del.IsEnabled = btn_delall.IsEnabled = false;
                }
                else if (iReset <= (InstallList.Items.Count - 1))
                {
                    InstallList.SelectedIndex = iReset;
                }
                else if (iReset > (InstallList.Items.Count - 1))
                {
                    // Example: removing index 2 of three items leaves two, so index 1, the new
                    // last item, is selected.
                    InstallList.SelectedIndex = InstallList.Items.Count - 1;
                }
                else
                {
                    InstallList.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Goes through ResetData, which also drops the shared FROM_INSTALL records.
        /// </summary>
        private void btn_delall_Click(object sender, RoutedEventArgs e)
        {
            ResetData();
        }

        /// <summary>
        /// Runs only when the page becomes visible (NewValue true), redrawing the items from their
        /// current property values; hiding does nothing.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                InstallList.Items.Refresh();
            }
        }

        public void ResetData()
        {
            // Every FROM_INSTALL record is removed, even when the ListView is already empty;
            // InstallationData keeps its entries until SaveData runs.
            CyvatraFileRecordList mrl = CYVATRAHelper.GetTotalRecord();
            mrl.RemoveAll(
                delegate(CyvatraFileRecord ee)
                {
                    return ee.CurrentID == RecordSourceId.FROM_INSTALL;
                }
             );

            if (InstallList.Items.Count > 0)
            {
                InstallList.Items.Clear();
                InstallList.Items.Refresh();
                // Buttons are disabled only when items were removed; with an already empty list
                // they keep their current state.
                btn_up.IsEnabled = btn_down.IsEnabled = btn_del.IsEnabled = btn_delall.IsEnabled = false;
            }
        }

        /// <summary>
        /// Moves the selected item one place up by removing and reinserting it, then reselects it,
        /// e.g. index 2 becomes 1. The check i &gt; 0 skips both no selection (-1) and the first
        /// item.
        /// </summary>
        private void btn_up_Click(object sender, RoutedEventArgs e)
        {
            int i = InstallList.SelectedIndex;
            if (i > 0)
            {
                var item = InstallList.Items[i];
                InstallList.Items.RemoveAt(i);
                InstallList.Items.Insert(i - 1, item);
                InstallList.SelectedIndex = i - 1;
                InstallList.Items.Refresh();
            }
        }

        private void btn_down_Click(object sender, RoutedEventArgs e)
        {
            int i = InstallList.SelectedIndex;
            // With no selection, i is -1 and nothing moves. The last item
            // is excluded by the upper bound.
            if (i >= 0 && (i + 1) < InstallList.Items.Count)
            {
                var item = InstallList.Items[i];
                InstallList.Items.RemoveAt(i);
                InstallList.Items.Insert(i + 1, item);
                InstallList.SelectedIndex = i + 1;
                InstallList.Items.Refresh();
            }
        }

        /// <summary>
        /// Enables the buttons whenever something is selected. They are turned off only when the
        /// list empties in btn_del_Click or ResetData, so up and down stay enabled at the list ends
        /// and rely on their own index checks.
        /// </summary>
        private void InstallList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListView listView = (ListView)sender;
            if (listView.SelectedIndex != -1)
            {
                btn_up.IsEnabled = btn_down.IsEnabled = btn_del.IsEnabled = btn_delall.IsEnabled = true;
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            description = CYVATRAHelper.GetDescribe();
            // The reference to the shared list is kept so SaveData refills that same object.
            InstallationData = CYVATRAHelper.GetInstallation();

            _extension1 = ".cab";
            _extension2 = ".CAB";
            _filter = "CAB file" + "|*.cab";

            try
            {
                // Restored items carry only Name and PCLocation, with no FileSize, and no shared
                // records are added for them here.
                foreach (Installation install in InstallationData)
                {
                    CYVATRAFileInfo mi = new CYVATRAFileInfo();
                    mi.Name = install.Filename;
                    mi.PCLocation = install.LocalPath;

                    this.InstallList.Items.Add(mi);
                }
            }
            catch (Exception err)
            {
                // A failure stops the loop, and items added before it stay in the list.
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, err.Message);
                MessageBox.Show(err.Message, (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
