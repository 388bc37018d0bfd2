/*
 * Edits an ordered list of cellular connection entries shown in the wanlist ListView. Add and
 * Update build new Cellular objects from the form fields, and selecting a row copies its values
 * back into the form. Up and Down reorder the rows, and Delete moves the selection to a
 * neighbouring row. UserControl_Loaded fills the list from the shared Global instance, and
 * SaveData later writes the displayed order back into the same CellularData object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.XPath;

namespace MobileDeployment
{
    /// <summary>
    /// CellularPage.xaml 的互動邏輯
    /// </summary>
    public partial class CellularPage : UserControl
    {
        Global CYVATRAHelper = Global.getInstance();

        /// <summary>
        /// Collection taken from CYVATRAHelper in UserControl_Loaded; SaveData refills it in place.
        /// </summary>
        private CellularList CellularData;

        public CellularPage()
        {
            InitializeComponent();
        }

        private void btn_add_Click(object sender, RoutedEventArgs e)
        {
            // Only the entry name is required; the other fields may be empty, and duplicate
            // entries are accepted.
            if (String.IsNullOrEmpty(txt_entry.Text))
            {
                MessageBox.Show((string)Application.Current.FindResource("MSG_InputEntryName"), (string)Application.Current.FindResource("STR_AppName"),
                   MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK);
                return;
            }
            Cellular data = new Cellular();
            data.EntryName = this.txt_entry.Text;
            data.UserName = this.txt_user.Text;
            data.Password = this.password_user.Password;
            data.AccessPoint = this.txt_accesspoint.Text;
            data.Domain = this.txt_domain.Text;

            wanlist.Items.Add(data);
            // Clears the selection so the cleared form starts a new entry instead of showing the
            // added one. ClearField then disables the buttons that need a selection.
            wanlist.SelectedIndex = -1;
            ClearField();
        }

        /// <summary>
        /// With no selection, the form values are discarded.
        /// </summary>
        private void btn_update_Click(object sender, RoutedEventArgs e)
        {
            int index = wanlist.SelectedIndex;
            if (index != -1)
            {
                int selectedindex = wanlist.SelectedIndex;
                Cellular data = (Cellular)wanlist.SelectedItem;
                // Removing the row raises SelectionChanged with index -1, which that handler
                // ignores, so the form keeps the edited values.
                wanlist.Items.Remove(data);
                Cellular data2 = new Cellular();
                data2.EntryName = this.txt_entry.Text;
                data2.UserName = this.txt_user.Text;
                data2.Password = this.password_user.Password;
                data2.AccessPoint = this.txt_accesspoint.Text;
                data2.Domain = this.txt_domain.Text;

                // A new object is inserted at the old position rather than editing the old one, so
                // the ListView shows the new values without a refresh. Reselecting the row loads
                // the same values back into the form.
                wanlist.Items.Insert(selectedindex, data2);
                wanlist.SelectedIndex = selectedindex;
            }
        }

        private void btn_del_Click(object sender, RoutedEventArgs e)
        {
            if (wanlist.SelectedIndex != -1)
            {
                int selectedindex = wanlist.SelectedIndex;
                Cellular data = (Cellular)wanlist.SelectedItem;
                wanlist.Items.Remove(data);
                if (wanlist.Items.Count == 0)
                {
                    ClearField();
                    return;
                }

                // The selection keeps the same index, so the row that slid up takes the place of
                // the deleted one. For example, with 3 rows and index 2 deleted, 2 rows remain; 2
                // > 1, so index 1, the new last row, is selected.
                if (selectedindex <= wanlist.Items.Count - 1)
                    wanlist.SelectedIndex = selectedindex;
                else if (selectedindex > wanlist.Items.Count - 1)
                    wanlist.SelectedIndex = wanlist.Items.Count - 1;
                else
                    wanlist.SelectedIndex = 0;
            }
        }

        private void wanlist_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListView l = (ListView)sender;
            // A cleared selection (-1) leaves the form and buttons as they are.
            if (l.SelectedIndex != -1)
            {
                Cellular data = (Cellular)l.SelectedItem;
                this.txt_entry.Text = data.EntryName;
                this.txt_user.Text = data.UserName;
                this.password_user.Password = data.Password;
                this.txt_accesspoint.Text = data.AccessPoint;
                this.txt_domain.Text = data.Domain;

                this.btn_up.IsEnabled = this.btn_down.IsEnabled = this.btn_update.IsEnabled = this.btn_del.IsEnabled = true;
            }
        }

        private void ClearField()
        {
            txt_entry.Text = txt_user.Text = password_user.Password = txt_accesspoint.Text = txt_domain.Text = String.Empty;

            // These buttons act on the selected row, so they stay disabled until a row is selected
            // again.
            this.btn_up.IsEnabled = this.btn_down.IsEnabled = this.btn_update.IsEnabled = this.btn_del.IsEnabled = false;
        }

        /// <summary>
        /// Only the page is emptied; CellularData keeps its entries until SaveData runs.
        /// </summary>
        public void ResetData()
        {
            ClearField();
            wanlist.Items.Clear();
        }

        /// <summary>
        /// Copies the list back into CellularData in display order, so the order set with Up and
        /// Down is what gets kept. CellularData is null before UserControl_Loaded or if
        /// GetCellular returned null; the cellular module is then created with its defaults and
        /// the list is kept in it.
        /// </summary>
        public bool SaveData()
        {
            try
            {
                int count = wanlist.Items.Count;

                if (CellularData == null)
                {
                    CYVATRAHelper.InitialModule(Global.XML_CELLULAR);
                    CellularData = CYVATRAHelper.GetCellular();
                }
                else CellularData.Clear();
                // Entries are re-added from wanlist in display order, so the saved list matches
                // the screen without duplicates.
                for (int i = 0; i < count; i++)
                {
                    Cellular data = (Cellular)wanlist.Items[i];
                    CellularData.Add(data);
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, ex.Message);
                MessageBox.Show(ex.Message, (string)Application.Current.FindResource("STR_AppName"),
                    MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
        }

        private void btn_up_Click(object sender, RoutedEventArgs e)
        {
            int index = wanlist.SelectedIndex;
            // Row 0 cannot move up, and -1 (no selection) also fails this test.
            if (index > 0)
            {
                object swap_item = wanlist.Items[index];
                wanlist.Items.RemoveAt(index);
                wanlist.Items.Insert(index - 1, swap_item);
                // The moved row stays selected, so repeated clicks keep moving it. For example,
                // selecting index 3 and clicking Up twice leaves it at index 1.
                wanlist.SelectedIndex = index - 1;
                wanlist.Items.Refresh();
            }
        }

        private void btn_down_Click(object sender, RoutedEventArgs e)
        {
            int index = wanlist.SelectedIndex;
            // An index of -1 means nothing is selected, so nothing is moved.
            if (index != -1 && index + 1 < wanlist.Items.Count)
            {
                object swap_item = wanlist.Items[index];
                wanlist.Items.RemoveAt(index);
                wanlist.Items.Insert(index + 1, swap_item);
                wanlist.SelectedIndex = index + 1;
                wanlist.Items.Refresh();
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                CellularData = CYVATRAHelper.GetCellular();
                // A null result leaves the list empty, and SaveData then sets up the cellular
                // module itself.
                if (CellularData != null)
                {
                    foreach (Cellular data in CellularData)
                    {
                        wanlist.Items.Add(data);
                    }
                }
            }
            catch (Exception ex)
            {
                // A load failure is logged and shown, but the page stays usable with whatever rows
                // were added before the error.
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, ex.Message);
                MessageBox.Show(ex.Message, (string)Application.Current.FindResource("STR_AppName"),
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

    }
}
