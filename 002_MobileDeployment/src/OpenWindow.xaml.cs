/*
 * Lets the user pick or delete a saved project folder from a list. On load the list is filled from
 * App.FolderCollection; selecting an item enables both buttons. The Open button or a double-click
 * closes the window with DialogResult true, after which the caller reads SelectPath. Delete asks
 * for confirmation, refuses the project named in Global's description, removes the folder from
 * disk, and then moves the selection to a nearby item.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MobileDeployment
{
    public partial class OpenWindow : Window
    {
        private int _type;

        public OpenWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Write-only mode switch: 1 turns the window into a browse dialog with an OK button and no
        /// delete button, while 0 and any other value keep the layout defined in XAML.
        /// </summary>
        public int displayType
        {
            set
            {
                _type = value;
                switch (_type)
                {
                    case 0: break;
                    case 1:
                        Title = (string)Application.Current.FindResource("STR_BrowseProject");
                        btn_open.Content = (string)Application.Current.FindResource("STR_OK");
                        btn_del.Visibility = Visibility.Hidden;
                        break;
                }
            }
        }

        public string SelectPath
        {
            get
            {
                // An empty list yields null; otherwise the path comes from the selected item, so
                // it is read after the dialog has closed with a selection.
                if (list_project.Items.Count > 0)
                {
                    CYVATRAFileInfo selectedItem = (CYVATRAFileInfo)list_project.SelectedItem;
                    return selectedItem.PCLocation;
                }
                return null;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            List<CYVATRAFileInfo> collection = App.FolderCollection();
            // A null or empty collection leaves both buttons disabled, since there is nothing to
            // open or delete.
            if (collection == null || collection.Count == 0)
            {
                btn_del.IsEnabled = btn_open.IsEnabled = false;
                return;
            }
            foreach (CYVATRAFileInfo i in collection)
            {
                list_project.Items.Add(i);
            }
        }

        private void btn_open_Click(object sender, RoutedEventArgs e)
        {
            // With no selection the click is ignored and the dialog stays open.
            if (list_project.SelectedIndex != -1)
            {
                this.DialogResult = true;
                this.Close();
            }
        }

        private void btn_del_Click(object sender, RoutedEventArgs e)
        {
            Global global = Global.getInstance();
            Description description = global.GetDescribe();

            CYVATRAFileInfo selectedItem = (CYVATRAFileInfo)list_project.SelectedItem;
            if (selectedItem == null)
            {
                return;
            }
            // Case-sensitive name match against the currently described project blocks deleting
            // the project that is in use.
            if (string.Compare(selectedItem.Name, description.ProjectName) == 0)
            {
                MessageBox.Show((string)Application.Current.FindResource("MSG_DeleteProjectFail"), (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            int currentSelect = list_project.SelectedIndex;
            //if select any items, delete them
            if (currentSelect != -1)
            {
                MessageBoxResult result = MessageBox.Show(this, (string)Application.Current.FindResource("MSG_ConfirmDeleteProject"), (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No);
                if (result == MessageBoxResult.Yes)
                {
                    try
                    {
                        // If the folder is already gone, nothing is deleted and the list entry
                        // stays.
                        if (Directory.Exists(selectedItem.PCLocation))
                        {

                            Logger.WriteToLogFile(global.LogFile, string.Format("[Delete Project] {0}", selectedItem.PCLocation));
                            // Recursive delete; the list entry is removed only if this succeeds.
                            Directory.Delete(selectedItem.PCLocation, true);
                            //delete file entity in collection
                            list_project.Items.Remove(selectedItem);
                        }
                    }
                    catch (IOException ex)
                    {
                        // Failures are only logged, so the item stays in the list and the same
                        // index is reselected below.
                        Logger.WriteToLogFile(global.LogFile, string.Format("[Delete Project] Error={0}", ex.Message));
                    }
                    catch (System.UnauthorizedAccessException ex)
                    {
                        Logger.WriteToLogFile(global.LogFile, string.Format("[Delete Project] Error={0}", ex.Message));
                    }

                    // Keeps the selection at the same position when it still exists. For example,
                    // deleting index 2 of 4 leaves 3 items, so index 2 (the next item) is
                    // selected. Deleting index 3 of 4 leaves 3 items, so the last index, 2, is
                    // selected.
                    if (list_project.Items.Count == 0)
                    {
                        btn_del.IsEnabled = btn_open.IsEnabled = false;
                        return;
                    }
                    else if (currentSelect <= list_project.Items.Count - 1)
                    {
                        list_project.SelectedIndex = currentSelect;
                    }
                    else if (currentSelect > list_project.Items.Count - 1)
                    {
                        list_project.SelectedIndex = list_project.Items.Count - 1;
                    }
                    else
                    {
                        list_project.SelectedIndex = 0;
                    }
                    list_project.Items.Refresh();
                }
            }
        }

        /// <summary>
        /// A double-click on a selected row acts like the Open button.
        /// </summary>
        private void list_project_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ListView item = (ListView)sender;

            if (item.SelectedIndex != -1)
            {
                this.DialogResult = true;
                this.Close();
            }
        }

        private void list_project_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only enables the buttons; they are disabled on load when the list is empty or after
            // the last item is deleted.
            if (list_project.SelectedIndex != -1)
            {
                btn_del.IsEnabled = btn_open.IsEnabled = true;
            }
        }
    }
}
