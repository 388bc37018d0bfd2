/*
 * Startup dialog that lists existing projects and reports which of three actions the user picked
 * through Type. It also exposes SourcePath from the list selection and, for copying,
 * DestinationPath from a USBWindow. Every action handler stores Type, sets DialogResult to true
 * and closes, so a caller reads these properties only after ShowDialog returns true.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using MobileDeployment.Helper;
using MobileDeployment.Properties;

namespace MobileDeployment
{
    /// <summary>
    /// WizardWindow.xaml 的互動邏輯
    /// </summary>
    public partial class WizardWindow : Window
    {
        private string _destination;
        /// <summary>
        /// Stays 0 until one of the action handlers runs.
        /// </summary>
        private int _type;

        /// <summary>
        /// 目前要設定的專案路徑
        /// </summary>
        public string SourcePath 
        {
            get{
                // Returns null both when no projects were loaded and when none is selected; the
                // items are the CYVATRAFileInfo objects bound in Window_Loaded, so the cast relies
                // on that binding.
                if(list_project.Items.Count > 0)
                {
                    CYVATRAFileInfo file = (CYVATRAFileInfo)this.list_project.SelectedItem;
                    if(file != null)
                        return file.PCLocation;
                    return null;
                }
                return null;
            }
        }

        public string DestinationPath
        {
            get { return _destination; }
        }

        /// <summary>
        /// 1 new project
        /// 2 copy to usb/sd
        /// 3 open
        /// </summary>
        public int Type
        {
            get { return _type; }
        }

        public WizardWindow()
        {
            this.InitializeComponent();
        }

        #region Event
        private void btn_new_Click(object sender, RoutedEventArgs e)
        {
            _type = 1;
            DialogResult = true;
            Close();
        }

        private void btn_copy_Click(object sender, RoutedEventArgs e)
        {
            if (this.list_project.SelectedIndex != -1)
            {
                // Copy needs a selected project and a destination; if the USB dialog is cancelled,
                // nothing is stored and the wizard stays open.
                USBWindow window = new USBWindow();
                window.Owner = this;
                if (window.ShowDialog() == true)
                {
                    _destination = window.SelectPath;
                    _type = 2;
                    DialogResult = true;
                    Close();
                }
            }
        }

        private void btn_open_Click(object sender, RoutedEventArgs e)
        {
            if (this.list_project.SelectedItem != null)
            {
                _type = 3;
                DialogResult = true;
                Close();
            }
        }

        private void chk_startup_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            // Persists the startup preference immediately through Settings.Default, so it survives
            // even if the wizard is then cancelled.
            Settings.Default.QuickMenu = (bool)chk.IsChecked;
            Settings.Default.Save();
        }

        //Auto load project in My Project folder
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.chk_startup.IsChecked = Settings.Default.QuickMenu;

            List<CYVATRAFileInfo> fileCollection = App.FolderCollection();
            // With no projects, copy and open are disabled and the list is left without an
            // ItemsSource, so SourcePath stays null.
            if ((fileCollection == null) || (fileCollection.Count == 0))
            {
                this.btn_copy.IsEnabled = this.btn_open.IsEnabled = false;
                return;
            }
            this.list_project.ItemsSource = fileCollection;
        }

        #endregion

        #region List_Project
        private void list_project_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ListView list = (ListView)sender;
            if (list.SelectedIndex != -1)
            {
                _type = 3;
                DialogResult = true;
                Close();
            }
        }

        private void list_project_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.list_project.SelectedIndex != -1)
            {
                // The buttons are only ever enabled here, never disabled, which is why the click
                // handlers check the selection again.
                this.btn_copy.IsEnabled = this.btn_open.IsEnabled = true;
            }
        }

        #endregion
    }
}
