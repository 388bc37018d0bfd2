/*
 * Lets the user build an ordered run list from three pools of file records: install records in
 * ListFromCab, device records in ListFromSync and rows typed by the user in ListFromInput, with
 * cbo_source choosing which pool is shown. The add and remove handlers move the same record
 * objects between the chosen pool and AutoRunList, setting Selected to true on the way in and
 * false on the way out. The Load helpers rebuild each list by filtering the shared record list on
 * Selected and CurrentID. SaveData turns AutoRunList's order into the autorun operation list,
 * writes each matching record's Number and stores the delay, and UserControl_Loaded reads Number
 * and the delay back, so the two form a round trip. CtrlJoinArea and CtrlWeedOutArea switch the
 * add buttons and the reorder-and-remove buttons as lists fill or empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using MobileDeployment.Helper.Inner;

namespace MobileDeployment.Control
{
    public partial class RunPage : UserControl
    {
        /// <summary>
        /// Every list on this page shows CyvatraFileRecord objects taken from this shared instance's
        /// records. Moving an item between lists moves the same object, so setting Selected or
        /// Number changes the shared record too.
        /// </summary>
        private Global CYVATRAHelper = Global.getInstance();

        public RunPage()
        {
            InitializeComponent();
        }

        #region Public function
        /// <summary>
        /// Commits the page into the shared state and reports success; on any exception it logs,
        /// shows the message and returns false, and any steps that already ran stay applied.
        /// </summary>
        public bool SaveData()
        {

            try
            {
                CyvatraFileRecordList Records = CYVATRAHelper.GetTotalRecord();
                // Rows typed on the input page but never moved to the run list are kept in the
                // shared records so they reappear on the next load. Rows with an empty Filename
                // are dropped, and a row whose Filename and LocalPath already match a stored
                // record is not added twice.
                foreach (CyvatraFileRecord record in ListFromInput.Items)      //add datagrid's item to record
                {
                    if ( (!string.IsNullOrEmpty(record.Filename)) &&
                         (!CheckItemExist(record.Filename,record.LocalPath)) )
                    {
                        // Selected is cleared so LoadItemFromInput shows the row in the input pool
                        // again, rather than LoadItemToList placing it in the run list.
                        record.Selected = false;
                        Records.Add(record);
                    }
                }

                //fix update status for each item if they exit both cab and input
                foreach (CyvatraFileRecord item in ListFromCab.Items)
                {
                    // For each row still sitting in the install pool, the first shared record with
                    // the same Filename and CurrentID is marked unselected, so the flag agrees
                    // with the pool the user left it in.
                    foreach (CyvatraFileRecord record in Records)
                    {
                        if ((string.Compare(record.Filename, item.Filename) == 0 ) && 
                            (record.CurrentID == item.CurrentID)            )
                        {
                            record.Selected = false;
                            break;
                        }
                    }
                }
            
                //reset operation data
                OperationDefinition autorun = CYVATRAHelper.GetAutorun();
                // The file list is rebuilt from scratch, so operations from an earlier save do not
                // linger after their rows left the run list.
                autorun.FileList.Clear();

                // Numbers follow the run list's on-screen order starting at 0: a run list of A, B,
                // C yields operations numbered 0, 1 and 2.
                int sequence = 0;
                foreach (CyvatraFileRecord record in AutoRunList.Items)
                {
                    Operation op = new Operation();
                    op.Number = sequence++;
                    op.Filename = record.Filename;
                    op.FilePath = record.LocalPath;
                    autorun.FileList.Add(op);

                    // The position is written back to the first shared record with the same
                    // Filename and LocalPath; LoadItemToList later sorts selected records by this
                    // Number to restore the order.
                    foreach (CyvatraFileRecord record_ref in Records)
                    {
                        if ((String.Compare(record_ref.Filename, record.Filename) == 0) &&
                            (String.Compare(record_ref.LocalPath, record.LocalPath) == 0))
                        {
                            record_ref.Number = op.Number;
                            break;
                        }
                    }
                }
                // The delay is the combo box index times 500, so index 3 stores 1500;
                // UserControl_Loaded divides by 500 to reselect the entry.
                autorun.Delay = this.cbo_delay.SelectedIndex * 500;
                return true;
            }
            catch (Exception ex)
            {
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, ex.Message);
                MessageBox.Show(ex.Message, (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
           
        }
        #endregion

        #region Button Event
        /// <summary>
        /// Moves every row of the pool chosen in cbo_source into the run list, marks each one
        /// Selected, and then disables the add buttons because that pool is now empty.
        /// </summary>
        private void btn_addall_Click(object sender, RoutedEventArgs e)
        {
            // Index 0, 1 and 2 choose the install, device and typed-input pools; any other index
            // does nothing.
            switch (this.cbo_source.SelectedIndex)
            {
                case 0:
                    //add to list_autorun
                    if (this.ListFromCab.Items.Count > 0)
                    {
                        // All rows are checked before any is moved, so one row without a LocalPath
                        // stops the whole transfer and leaves both lists unchanged.
                        foreach (CyvatraFileRecord record in ListFromCab.Items)
                        {
                            if (string.IsNullOrEmpty(record.LocalPath))
                            {
                                MessageBox.Show((string)Application.Current.FindResource("MSG_InputPathEmpty"), (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
                                return;
                            }
                        }
                        // Walking from the end lets rows be removed without shifting the ones
                        // still to visit. It also appends them in reverse, so a pool of A, B, C
                        // lands in the run list as C, B, A.
                        for (int index = ListFromCab.Items.Count - 1; index >= 0; index--)  
                        {
                            CyvatraFileRecord record = (CyvatraFileRecord)ListFromCab.Items[index];
                            record.Selected = true;
                            AutoRunList.Items.Add(record);
                            ListFromCab.Items.Remove(record);
                        }
                        // Selecting the first row raises AutoRunList_SelectionChanged when the
                        // selection changes, and that handler turns on the reorder and remove
                        // buttons.
                        AutoRunList.SelectedIndex = 0;
                        AutoRunList.Focus();
                        CtrlJoinArea(false);                        
                    }
                    break;
                case 1:
                    // Device rows need no path check. This branch walks forward and clears the
                    // pool afterwards, so the rows keep their order in the run list.
                    if (this.ListFromSync.Items.Count > 0)
                    {
                        foreach (CyvatraFileRecord record in ListFromSync.Items)
                        {
                            record.Selected = true;
                            AutoRunList.Items.Add(record);
                        }
                        ListFromSync.Items.Clear();
                        AutoRunList.SelectedIndex = 0;
                        AutoRunList.Focus();
                        CtrlJoinArea(false);
                    }
                    break;
                case 2:
                    if (this.ListFromInput.Items.Count > 0)
                    {
                        // Typed rows need both a Filename and a LocalPath; the first empty field
                        // found aborts the whole move with a message naming which field is
                        // missing.
                        foreach (CyvatraFileRecord record in ListFromInput.Items)
                        {
                            if (string.IsNullOrEmpty(record.Filename))
                            {
                                MessageBox.Show((string)Application.Current.FindResource("MSG_InputNameEmpty"), (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
                                return;
                            }
                            if (string.IsNullOrEmpty(record.LocalPath))
                            {
                                MessageBox.Show((string)Application.Current.FindResource("MSG_InputPathEmpty"), (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
                                return;
                            }
                        }
                        for (int index = ListFromInput.Items.Count - 1; index >= 0; index--)  
                        {
                            CyvatraFileRecord record = (CyvatraFileRecord)ListFromInput.Items[index];
                            record.Selected = true;
                            AutoRunList.Items.Add(record);

                            // A typed row joins the shared records the first time it is moved. The
                            // Filename plus LocalPath check stops a repeat move, or a move after
                            // SaveData, from adding it twice.
                            if (!CheckItemExist(record.Filename, record.LocalPath)) //just check for from input
                            {
                                CyvatraFileRecordList Records = CYVATRAHelper.GetTotalRecord();
                                Records.Add(record);
                            }
                            ListFromInput.Items.Remove(record);
                        }
                        AutoRunList.SelectedIndex = 0;
                        AutoRunList.Focus();
                        CtrlJoinArea(false);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Moves only the selected row of the visible pool into the run list, with the same checks
        /// as the add-all branches. It then keeps a row selected in the pool, so repeated clicks
        /// walk down the list.
        /// </summary>
        private void btn_add_Click(object sender, RoutedEventArgs e)
        {
            switch (this.cbo_source.SelectedIndex)
            {
                case 0:
                    // Nothing happens when the pool has no selected row.
                    if (ListFromCab.SelectedIndex != -1)
                    {
                        int index = ListFromCab.SelectedIndex;
                        CyvatraFileRecord record = (CyvatraFileRecord)ListFromCab.SelectedItem;
                        if (string.IsNullOrEmpty(record.LocalPath))
                        {
                            MessageBox.Show((string)Application.Current.FindResource("MSG_InputPathEmpty"), (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
                            return;
                        }
                        record.Selected = true;
                        AutoRunList.Items.Add(record);
                        ListFromCab.Items.Remove(record);
                        if (ListFromCab.Items.Count == 0)
                        {
                            CtrlJoinArea(false);
                        }
                        else
                        {
                            // The old index now points at the row that followed the moved one; if
                            // the moved row was last, the new last row is chosen. With three rows
                            // and index 2 moved, two rows remain and index 1 is selected.
                            if (index <= ListFromCab.Items.Count - 1)
                            {
                                ListFromCab.SelectedIndex = index;
                            }
                            else if(index > ListFromCab.Items.Count - 1 )
                            {
                                ListFromCab.SelectedIndex = ListFromCab.Items.Count - 1; 
                            }
                            else
                            {
                                ListFromCab.SelectedIndex = 0;
                            }
                        }
                        AutoRunList.SelectedIndex = 0;
                        AutoRunList.Focus();
                    }
                    break;
                case 1:
                    if (ListFromSync.SelectedIndex != -1)
                    {
                        int index = ListFromSync.SelectedIndex;
                        CyvatraFileRecord record = (CyvatraFileRecord)ListFromSync.SelectedItem;
                        // Device rows move without any path or name check.
                        record.Selected = true;
                        AutoRunList.Items.Add(record);
                        ListFromSync.Items.Remove(record);
                        if (ListFromSync.Items.Count == 0)
                        {
                            CtrlJoinArea(false);
                        }
                        else
                        {
                            if (index <= ListFromSync.Items.Count - 1)
                            {
                                ListFromSync.SelectedIndex = index;
                            }
                            else if (index > ListFromSync.Items.Count - 1)
                            {
                                ListFromSync.SelectedIndex = ListFromSync.Items.Count - 1;
                            }
                            else
                            {
                                ListFromSync.SelectedIndex = 0;
                            }
                        }
                        AutoRunList.SelectedIndex = 0;
                        AutoRunList.Focus();
                    }
                    break;
                case 2:
                    if (ListFromInput.SelectedIndex != -1)
                    {
                        int index = ListFromInput.SelectedIndex;
                        CyvatraFileRecord record = (CyvatraFileRecord)ListFromInput.SelectedItem;
                        if (string.IsNullOrEmpty(record.Filename))
                        {
                            MessageBox.Show((string)Application.Current.FindResource("MSG_InputNameEmpty"), (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
                            return;
                        }
                        if (string.IsNullOrEmpty(record.LocalPath))
                        {
                            MessageBox.Show((string)Application.Current.FindResource("MSG_InputPathEmpty"), (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
                            return;
                        }

                        record.Selected = true;
                        AutoRunList.Items.Add(record);
                        // As in add-all, a typed row is added to the shared records only if no
                        // record with the same Filename and LocalPath exists yet.
                        if (!CheckItemExist(record.Filename, record.LocalPath))
                        {
                            CyvatraFileRecordList Records = CYVATRAHelper.GetTotalRecord();
                            Records.Add(record);
                        }
                        ListFromInput.Items.Remove(record);
                        if (ListFromInput.Items.Count == 0)
                        {
                            CtrlJoinArea(false);
                        }
                        else
                        {
                            if (index <= ListFromInput.Items.Count - 1)
                            {
                                ListFromInput.SelectedIndex = index;
                            }
                            else if (index > ListFromInput.Items.Count - 1)
                            {
                                ListFromInput.SelectedIndex = ListFromInput.Items.Count - 1;
                            }
                            else
                            {
                                ListFromInput.SelectedIndex = 0;
                            }
                        }
                        AutoRunList.SelectedIndex = 0;
                        AutoRunList.Focus();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns the selected run-list row to the pool that matches its CurrentID and clears its
        /// Selected flag, then removes it from the run list. With no row selected it shows the
        /// SelectItem message instead.
        /// </summary>
        private void btn_del_Click(object sender, RoutedEventArgs e)
        {
            if (AutoRunList.SelectedIndex != -1)
            {
                int index = AutoRunList.SelectedIndex;
                CyvatraFileRecord record = (CyvatraFileRecord)AutoRunList.SelectedItem;
                // CurrentID decides the destination, so a row goes back to the pool it came from
                // whichever pool cbo_source shows; a row with any other CurrentID only leaves the
                // run list.
                switch (record.CurrentID)
                {
                    case RecordSourceId.FROM_INSTALL:
                        record.Selected = false;
                        ListFromCab.Items.Add(record);
                        // The returned row is appended at the end of the pool, while the selection
                        // moves to the pool's first row.
                        ListFromCab.SelectedIndex = 0;
                        ListFromCab.Focus();
                        if (ListFromCab.Items.Count == 0)
                        {
                            CtrlJoinArea(false);
                        }
                        else
                        {
                            CtrlJoinArea(true);
                        }
                        break;
                    case RecordSourceId.FROM_DEVICE:
                        record.Selected = false;
                        ListFromSync.Items.Add(record);
                        ListFromSync.SelectedIndex = 0;
                        ListFromSync.Focus();
                        if (ListFromSync.Items.Count == 0)
                        {
                            CtrlJoinArea(false);    
                        }
                        else
                        {
                            CtrlJoinArea(true);
                        }                        
                        break;
                    case RecordSourceId.FROM_INPUT:
                        record.Selected = false;
                        ListFromInput.Items.Add(record);
                        ListFromInput.SelectedIndex = 0;
                        ListFromInput.Focus();
                        if (ListFromInput.Items.Count == 0)
                        {
                            CtrlJoinArea(false);
                        }
                        else
                        {
                            CtrlJoinArea(true);
                        }
                        break;
                    default:
                        break;
                }
                // Removal comes after the row was placed in its pool, so the object is held by a
                // list at every step.
                AutoRunList.Items.Remove(record);
                // An empty run list leaves nothing to reorder or remove, so those buttons are
                // disabled and the add buttons are enabled.
                if (AutoRunList.Items.Count == 0)
                {
                    CtrlJoinArea(true);
                    CtrlWeedOutArea(false);
                }
                else
                {
                    // The selection stays at the same position where possible, so after the last
                    // row is removed the new last row is chosen.
                    if (index <= AutoRunList.Items.Count - 1)
                    {
                        AutoRunList.SelectedIndex = index;
                    }
                    else if (index > AutoRunList.Items.Count - 1)
                    {
                        AutoRunList.SelectedIndex = AutoRunList.Items.Count - 1;
                    }
                    else
                    {
                        AutoRunList.SelectedIndex = 0;
                    }
                }
            }
            else
            {
                MessageBox.Show((string)Application.Current.FindResource("SelectItem"));
            }
        }

        /// <summary>
        /// Sends every run-list row back to the pool that matches its CurrentID. It selects and
        /// focuses a pool's first row only when cbo_source shows that pool, then empties the run
        /// list in one step.
        /// </summary>
        private void btn_delall_Click(object sender, RoutedEventArgs e)
        {
            // The loop only reads AutoRunList and writes to the pools. The run list is cleared
            // after the loop rather than row by row, because removing rows inside it would change
            // the collection being enumerated.
            foreach (CyvatraFileRecord record in AutoRunList.Items)
            {
                switch (record.CurrentID)
                {
                    case RecordSourceId.FROM_INSTALL:
                        record.Selected = false;
                        ListFromCab.Items.Add(record);
                        if (cbo_source.SelectedIndex == 0)
                        {
                            ListFromCab.SelectedIndex = 0;
                            ListFromCab.Focus();
                        }
                        // The add buttons are enabled as soon as any returned row reaches a pool,
                        // even one that is not currently shown.
                        if (ListFromCab.Items.Count != 0)
                        {
                            CtrlJoinArea(true);
                        }
                        break;
                    case RecordSourceId.FROM_DEVICE:
                        record.Selected = false;
                        ListFromSync.Items.Add(record);
                        if (cbo_source.SelectedIndex == 1)
                        {
                            ListFromSync.SelectedIndex = 0;
                            ListFromSync.Focus();
                        }
                        if (ListFromSync.Items.Count != 0)
                        {
                            CtrlJoinArea(true);
                        }
                        break;
                    case RecordSourceId.FROM_INPUT:
                        record.Selected = false;
                        ListFromInput.Items.Add(record);
                        if (cbo_source.SelectedIndex == 2)
                        {
                            ListFromInput.SelectedIndex = 0;
                            ListFromInput.Focus();
                        }
                        if (ListFromInput.Items.Count != 0)
                        {
                            CtrlJoinArea(true);
                        }
                        break;
                    default:
                        break;
                }
            }
            AutoRunList.Items.Clear();
            CtrlWeedOutArea(false);
        }

        /// <summary>
        /// Moves the selected row one place toward the top by removing it and reinserting it one
        /// index earlier. Row 0 and no selection (-1) both fail the index &gt; 0 test.
        /// </summary>
        private void btn_up_Click(object sender, RoutedEventArgs e)
        {
            int index = AutoRunList.SelectedIndex;
            if (index > 0)
            {
                object item = AutoRunList.Items[index];
                AutoRunList.Items.RemoveAt(index); 
                AutoRunList.Items.Insert(index - 1, item); 
                AutoRunList.SelectedIndex = index - 1; 
                // Refresh redraws the list so the new order shows; SaveData numbers the operations
                // in this order.
                AutoRunList.Items.Refresh();
            }
        }

        private void btn_down_Click(object sender, RoutedEventArgs e)
        {
            int index = AutoRunList.SelectedIndex;
            // With no selection, index is -1, and the index >= 0 test stops the move.
            // The last row does nothing.
            if (index >= 0 && index + 1 < AutoRunList.Items.Count)
            {
                object item = AutoRunList.Items[index]; // remember current item 
                AutoRunList.Items.RemoveAt(index);// remove current item from list 
                AutoRunList.Items.Insert(index + 1, item);// insert current item again 
                AutoRunList.SelectedIndex = index + 1; // Select moved item 
                AutoRunList.Items.Refresh();
            }
        }
        #endregion

        #region Button Status Function
        /// <summary>
        /// Asks the helper to reset its records, empties all four lists, then refills only the
        /// device pool from the shared records. CtrlButtonStatus then sets the add buttons from the
        /// row count of the visible pool.
        /// </summary>
        public void ResetAllData()
        {
            CYVATRAHelper.ResetFileRecord();

            ListFromCab.Items.Clear();
            ListFromSync.Items.Clear();
            ListFromInput.Items.Clear();
            AutoRunList.Items.Clear();

            CyvatraFileRecordList Records = CYVATRAHelper.GetTotalRecord();
            LoadItemFromDevice(ref Records);

            CtrlButtonStatus();
            CtrlWeedOutArea(false);
        }
        /// <summary>
        /// Undoes the user's choices: install records lose their LocalPath, device records go back
        /// to their pool, typed records are deleted, and the lists are rebuilt.
        /// </summary>
        public void ResetData()
        {
            CyvatraFileRecordList Records = CYVATRAHelper.GetTotalRecord(); 

            // The walk runs from the end because typed records are removed in place. Going
            // forward, removing the first of two adjacent typed records would shift the second
            // into the slot already visited and skip it.
            for (int index = Records.Count - 1; index >= 0 ; index--)  
            {
                CyvatraFileRecord record = Records[index];
                switch (record.CurrentID)
                {
                    case RecordSourceId.FROM_INSTALL:
                        record.LocalPath = string.Empty;
                        record.Selected = false;
                        // Setting Selected to false and Number to 0 sends the record back to its
                        // pool on the next load and drops its place in the run order.
                        record.Number = 0;
                        break;
                    case RecordSourceId.FROM_DEVICE:
                        record.Selected = false;
                        record.Number = 0;
                        break;
                    case RecordSourceId.FROM_INPUT:
                        Records.Remove(record);
                        break;
                    default:
                        break;
                }
            }
            // The lists reload after the records are reset, so the Selected and CurrentID filters
            // see the new values. The input pool and the run list are just cleared, since every
            // install, device and typed record has now been unselected or removed.
            LoadItemFromCab(ref Records);
            LoadItemFromDevice(ref Records);
            ListFromInput.Items.Clear();
            AutoRunList.Items.Clear();

            CtrlButtonStatus();
            CtrlWeedOutArea(false);
        }

        /// <summary>
        /// Enables the add buttons exactly when the pool chosen in cbo_source has rows; an index
        /// outside 0 to 2 leaves them as they are.
        /// </summary>
        private void CtrlButtonStatus()
        {
            switch (cbo_source.SelectedIndex)
            {
                case 0:
                    if (ListFromCab.Items.Count == 0)
                    {
                        CtrlJoinArea(false);
                    }
                    else
                    {
                        CtrlJoinArea(true);
                    }
                    break;
                case 1:
                    if (ListFromSync.Items.Count == 0)
                    {
                        CtrlJoinArea(false);
                    }
                    else
                    {
                        CtrlJoinArea(true);
                    }
                    break;
                case 2:
                    if (ListFromInput.Items.Count == 0)
                    {
                        CtrlJoinArea(false);
                    }
                    else
                    {
                        CtrlJoinArea(true);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Reloads the device pool from the shared records. Dispatcher.Invoke runs the work
        /// synchronously on the control's UI thread, so this can be called from another thread and
        /// returns once the lists are updated.
        /// </summary>
        public void SetSyncList()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                CyvatraFileRecordList Records = CYVATRAHelper.GetTotalRecord();
                LoadItemFromDevice(ref Records);

                ListFromSync.Items.Refresh();

                // This step only enables the add buttons when the visible pool has rows; it never
                // disables them.
                switch (cbo_source.SelectedIndex)
                {
                    case 0:
                        if (ListFromCab.Items.Count != 0)
                        {
                            CtrlJoinArea(true);
                        }
                        break;
                    case 1:
                        if (ListFromSync.Items.Count != 0)
                        {
                            CtrlJoinArea(true);
                        }
                        break;
                    case 2:
                        if (ListFromInput.Items.Count != 0)
                        {
                            CtrlJoinArea(true);
                        }
                        break;
                    default:
                        break;
                }
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, "RunPage update ok"); 
            }));
        }
        #endregion

        #region SourceSelect
        /// <summary>
        /// Shows only the pool chosen in the combo box, shows the create and delete buttons only
        /// for typed input, and sets the add buttons from that pool's row count. The handler runs
        /// on the UI thread, so each Dispatcher.Invoke block runs at once.
        /// </summary>
        private void cbo_source_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cbo = sender as ComboBox;
            switch (cbo.SelectedIndex)
            {
                case 0:
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        ListFromCab.Visibility = Visibility.Visible;
                        ListFromSync.Visibility = Visibility.Hidden;
                        ListFromInput.Visibility = Visibility.Hidden;
                        btn_create.Visibility = Visibility.Hidden;
                        btn_delete.Visibility = Visibility.Hidden;

                        if (ListFromCab.Items.Count == 0)
                        {
                            CtrlJoinArea(false);
                        }
                        else
                        {
                            CtrlJoinArea(true);
                        }
                    }));
                    break;
                case 1:
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        ListFromCab.Visibility = Visibility.Hidden;
                        ListFromSync.Visibility = Visibility.Visible;
                        ListFromInput.Visibility = Visibility.Hidden;
                        btn_create.Visibility = Visibility.Hidden;
                        btn_delete.Visibility = Visibility.Hidden;

                        if (ListFromSync.Items.Count == 0)
                        {
                            CtrlJoinArea(false);
                        }
                        else
                        {
                            CtrlJoinArea(true);
                        }
                    }));
                    break;
                case 2:
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        ListFromCab.Visibility = Visibility.Hidden;
                        ListFromSync.Visibility = Visibility.Hidden;
                        ListFromInput.Visibility = Visibility.Visible;
                        btn_create.Visibility = Visibility.Visible;
                        btn_delete.Visibility = Visibility.Visible;

                        if (ListFromInput.Items.Count == 0)
                        {
                            CtrlJoinArea(false);
                        }
                        else
                        {
                            CtrlJoinArea(true);
                        }
                    }));
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region Text Focus
        /// <summary>
        /// Selects the install-pool row whose Filename matches the record bound to the focused text
        /// box, so editing a row's field also selects that row for the add button. Matching is by
        /// Filename only, so with two rows of the same name the first one is selected.
        /// </summary>
        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb != null)
            {
                CyvatraFileRecord record = tb.DataContext as CyvatraFileRecord;
                int index = 0;
                // record is not tested for null, so a text box without an CyvatraFileRecord data
                // context throws here.
                foreach (CyvatraFileRecord item in ListFromCab.Items)
                {
                    if (string.Compare(item.Filename, record.Filename) == 0)
                    {
                        break;
                    }
                    index++;
                }
                // Without a match the loop ends with index equal to the row count, one past the
                // last row.
                ListFromCab.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Adds a blank typed row, with only CurrentID set, to the input pool and selects it for
        /// editing. It enters the shared records only when it is moved to the run list or saved.
        /// </summary>
        private void btn_create_Click(object sender, RoutedEventArgs e)
        {
            CyvatraFileRecord record = new CyvatraFileRecord();
            record.CurrentID = RecordSourceId.FROM_INPUT;
            ListFromInput.Items.Add(record);
            ListFromInput.SelectedIndex = ListFromInput.Items.Count - 1;
            ListFromInput.Focus();
            CtrlJoinArea(true);
        }

        /// <summary>
        /// Removes the selected typed row from both the input pool and the shared records, then
        /// keeps a row selected near the old position, as the add handlers do.
        /// </summary>
        private void btn_delete_Click(object sender, RoutedEventArgs e)
        {
            int index = ListFromInput.SelectedIndex;
            CyvatraFileRecord record = (CyvatraFileRecord)ListFromInput.SelectedItem;
            ListFromInput.Items.Remove(record);  

            //remove data
            CyvatraFileRecordList Records = CYVATRAHelper.GetTotalRecord();
            Records.Remove(record);
            if (ListFromInput.Items.Count == 0)
            {
                CtrlJoinArea(false);
            }
            else
            {
                if (index <= ListFromInput.Items.Count - 1)
                {
                    ListFromInput.SelectedIndex = index;
                }
                else if (index > ListFromInput.Items.Count - 1)
                {
                    ListFromInput.SelectedIndex = ListFromInput.Items.Count - 1;
                }
                else
                {
                    ListFromInput.SelectedIndex = 0;
                }
            }
            ListFromInput.Focus();
        }

        /// <summary>
        /// Selects the input-pool row bound to the focused text box, matching by Filename. The
        /// first row with an empty Filename also stops the search, so with rows named A, a blank
        /// row and B, focusing B's box selects index 1.
        /// </summary>
        private void TextBox_GotFocus_1(object sender, RoutedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            CyvatraFileRecord record = tb.DataContext as CyvatraFileRecord;
            int index = 0;
            foreach (CyvatraFileRecord item in ListFromInput.Items)
            {
                if (string.IsNullOrEmpty(item.Filename) || string.Compare(item.Filename, record.Filename) == 0)
                {
                    break;
                }
                index++;
            }
            ListFromInput.SelectedIndex = index;
        }

        /// <summary>
        /// An empty box gets the error style, and typing any character brings back the normal
        /// style, matching the add handlers, which reject empty names and paths.
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox != null)
            {
                if (textBox.Text.Length != 0)
                {
                    Style style = Application.Current.FindResource("CYVATRATextBoxStyle") as Style;
                    textBox.Style = style;
                }
                else
                {
                    Style style = Application.Current.FindResource("CYVATRATextBoxErrorStyle") as Style;
                    textBox.Style = style;
                }
            }
        }  
        #endregion

        /// <summary>
        /// Any selection in the run list enables the reorder and remove buttons. Losing the
        /// selection does not disable them; btn_del and btn_delall do that when the list empties.
        /// </summary>
        private void AutoRunList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListView list_selected = (ListView)sender;
            if (list_selected.SelectedIndex != -1)
            {
                CtrlWeedOutArea(true);
            }
        }

        /// <summary>
        /// Builds all four lists from the shared records, then restores the delay combo box and
        /// shows the install pool. Errors are logged and shown rather than thrown.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                CyvatraFileRecordList Records = CYVATRAHelper.GetTotalRecord();

                LoadItemFromCab(ref Records);
                LoadItemFromDevice(ref Records);
                LoadItemFromInput(ref Records);
                // The run list takes every Selected record in the Number order that SaveData
                // wrote, so the saved sequence comes back.
                LoadItemToList(ref Records);
             
                //System operation
                OperationDefinition autorun = CYVATRAHelper.GetAutorun();
                // Integer division reverses SaveData: a stored 1500 selects index 3, and a value
                // that is not a multiple of 500, such as 1700, also selects 3.
                this.cbo_delay.SelectedIndex = autorun.Delay / 500;

                // When this changes the index, it raises cbo_source_SelectionChanged, which shows
                // the install pool and sets the add buttons.
                this.cbo_source.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, ex.Message); 
                MessageBox.Show(ex.Message, (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        #region common function
        /// <summary>
        /// Reports whether any shared record has exactly this Filename and LocalPath. string.Equals
        /// is ordinal and case-sensitive, so names or paths that differ only in case count as
        /// different.
        /// </summary>
        private bool CheckItemExist(string name, string packagename)
        {
            CyvatraFileRecordList Records = CYVATRAHelper.GetTotalRecord();
            List<CyvatraFileRecord> records = Records.FindAll(delegate(CyvatraFileRecord e)
            {
                return (e.Filename.Equals(name) && e.LocalPath.Equals (packagename));
            });
            if (records.Count == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Refills the install pool with unselected install records in the shared list's order,
        /// selects the first one, and enables the add buttons only if any exist.
        /// </summary>
        private void LoadItemFromCab(ref CyvatraFileRecordList dictionary)
        {
            //load data from cab
            List<CyvatraFileRecord> records = dictionary.FindAll(delegate(CyvatraFileRecord e)
            {
                return (!e.Selected && e.CurrentID == RecordSourceId.FROM_INSTALL);
            });
            ListFromCab.Items.Clear();
            foreach (CyvatraFileRecord record in records)
            {
                ListFromCab.Items.Add(record);
            }
            if (ListFromCab.Items.Count != 0)
            {
                CtrlJoinArea(true);
                ListFromCab.SelectedIndex = 0;
                ListFromCab.Items.Refresh();
            }
            else
            {
                CtrlJoinArea(false);
            }
            records = null;
        }

        /// <summary>
        /// Refills the device pool with unselected device records sorted by Filename with the
        /// culture-aware CompareTo. Unlike the install loader, it leaves the add buttons alone.
        /// </summary>
        private void LoadItemFromDevice(ref CyvatraFileRecordList dictionary)
        {
            List<CyvatraFileRecord> records = dictionary.FindAll(delegate(CyvatraFileRecord e)
            {
                return (!e.Selected && e.CurrentID == RecordSourceId.FROM_DEVICE);
            });
            records.Sort(delegate(CyvatraFileRecord x, CyvatraFileRecord y)
            {
                return x.Filename.CompareTo(y.Filename);
            });
            ListFromSync.Items.Clear();
            foreach (CyvatraFileRecord record in records)
            {
                ListFromSync.Items.Add(record);
            }
            if (ListFromSync.Items.Count != 0)
            {
                ListFromSync.SelectedIndex = 0;
            }
            records = null;
        }

        /// <summary>
        /// Refills the input pool with unselected typed records in their stored order and selects
        /// the first one.
        /// </summary>
        private void LoadItemFromInput(ref CyvatraFileRecordList dictionary)
        {
            //load data from Input
            List<CyvatraFileRecord> records = dictionary.FindAll(delegate(CyvatraFileRecord e)
            {
                return (!e.Selected && e.CurrentID == RecordSourceId.FROM_INPUT);
            });
            ListFromInput.Items.Clear();
            foreach (CyvatraFileRecord record in records)
            {
                ListFromInput.Items.Add(record);
            }
            if (ListFromInput.Items.Count != 0)
            {
                ListFromInput.SelectedIndex = 0;
            }
            records = null;
        }

        /// <summary>
        /// Fills the run list with every Selected record, from any source, in ascending Number
        /// order. List.Sort is unstable, so records with equal Numbers, such as the default 0, may
        /// not keep their stored order.
        /// </summary>
        private void LoadItemToList(ref CyvatraFileRecordList dictionary)
        {
            //load data to list
            List<CyvatraFileRecord> records = dictionary.FindAll(delegate(CyvatraFileRecord e)
            {
                return (e.Selected);
            });
            records.Sort(delegate(CyvatraFileRecord x, CyvatraFileRecord y)
            {
                return x.Number.CompareTo(y.Number);
            });
            AutoRunList.Items.Clear();
            foreach (CyvatraFileRecord record in records)
            {
                AutoRunList.Items.Add(record);
            }
            if (AutoRunList.Items.Count != 0)
            {
                AutoRunList.SelectedIndex = 0;
            }
            records = null;
        }
        #endregion

        /// <summary>
        /// Each time the page becomes visible, it matches the install pool and the run list to the
        /// shared records, which may have changed while the page was hidden. It edits the lists in
        /// place instead of rebuilding them, so selection and run order survive.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            bool bValue = (bool)e.NewValue;
            if (bValue)
            {
                //left pane
                bool flag = false;

                CyvatraFileRecordList dictionary = CYVATRAHelper.GetTotalRecord();
                List<CyvatraFileRecord> records = dictionary.FindAll(delegate(CyvatraFileRecord ee)
                {
                    return (!ee.Selected && ee.CurrentID == RecordSourceId.FROM_INSTALL);
                });
                // When no unselected install record is left, the pool is emptied; the add buttons
                // are not touched on this path.
                if (records.Count == 0)
                {
                    ListFromCab.Items.Clear();
                }
                else
                {
                    // Rows whose Filename no longer appears among the unselected install records
                    // are dropped, walking backward so that removals do not skip rows.
                    for (int index = ListFromCab.Items.Count - 1; index >= 0; index--)
                    {
                        CyvatraFileRecord info = (CyvatraFileRecord)ListFromCab.Items[index];
                        bool bExist = records.Exists(delegate(CyvatraFileRecord x)
                        {
                            return x.Filename == info.Filename;
                        });

                        if (!bExist)
                        {
                            ListFromCab.Items.Remove(info);
                        }
                    }
                    // Records whose Filename is not yet in the pool are appended. Matching is by
                    // Filename only, so an existing pool row keeps its own object even if the
                    // shared record with that name is a different one.
                    foreach (CyvatraFileRecord record in records)
                    {
                        flag = false;
                        foreach (CyvatraFileRecord item in ListFromCab.Items)
                        {
                            if (string.Compare(record.Filename, item.Filename) == 0)
                            {
                                flag = true;
                                break;
                            }
                        }
                        if (!flag)
                        {
                            ListFromCab.Items.Add(record);
                        }
                    }

                    if (cbo_source.SelectedIndex == 0)
                    {
                        if (ListFromCab.Items.Count != 0)
                        {
                            CtrlJoinArea(true);
                        }
                        else
                        {
                            CtrlJoinArea(false);
                        }
                    }
                }
                records = null;

                //right pane
                records = dictionary.FindAll(delegate(CyvatraFileRecord ee)
                {
                    return (ee.Selected);
                });
                // Only run-list rows from the install source are checked; such a row is removed
                // when no Selected record shares its Filename, while device and typed rows stay as
                // they are.
                for (int index = AutoRunList.Items.Count - 1; index >= 0; index--)
                {
                    CyvatraFileRecord info = (CyvatraFileRecord)AutoRunList.Items[index];
                    if (info.CurrentID == RecordSourceId.FROM_INSTALL)
                    {
                        flag = false;
                        foreach (CyvatraFileRecord item in records)
                        {
                            if (string.Compare(item.Filename, info.Filename) == 0)
                            {

                                flag = true;
                                break;
                            }
                        }

                        if (!flag)
                            AutoRunList.Items.Remove(info);
                    }
                }
                if (AutoRunList.Items.Count == 0)
                {
                    CtrlWeedOutArea(false);
                }
                else
                {
                    CtrlWeedOutArea(true);
                }
            }
        }

        #region Show Control
        /// <summary>
        /// Sets the enabled state of the run-list buttons: up, down, remove and remove all.
        /// </summary>
        private void CtrlWeedOutArea(bool flag)
        {
            btn_up.IsEnabled = btn_down.IsEnabled = btn_del.IsEnabled = btn_delall.IsEnabled = flag;
        }
        /// <summary>
        /// Sets the enabled state of the add and add-all buttons, which move rows from the visible
        /// pool into the run list.
        /// </summary>
        private void CtrlJoinArea(bool flag)
        {
            btn_addall.IsEnabled = btn_add.IsEnabled = flag;
        }
        #endregion
    }
}
