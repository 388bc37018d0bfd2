using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using MobileDeployment.Helper.File;
using AppIcon;

namespace MobileDeployment.Control
{
    /// <summary>
    /// Interaction logic for AppLockViewPage.xaml: the programs of AppLock_Applications.xml
    /// (Global's ProgramContainer2): the launcher's Applications and Settings lists, in the order
    /// they show on the device. Programs are added, edited (title, path, arguments, visibility),
    /// removed and moved in the detail panel; icons are those the device read brought into the
    /// project (CYVATRAImgPath). The lists are edited as copies and written back by SaveData.
    /// </summary>
    public partial class AppLockViewPage : UserControl
    {
        private Global CYVATRAHelper = Global.getInstance();
        private ObservableCollection<ProgramInfo> applications = new ObservableCollection<ProgramInfo>();
        private ObservableCollection<ProgramInfo> settings = new ObservableCollection<ProgramInfo>();
        /// <summary>The program the detail panel edits; null when it adds a new one.</summary>
        private ProgramInfo editing;
        private bool loaded;

        public AppLockViewPage()
        {
            InitializeComponent();
            ApplicationList.ItemsSource = applications;
            SettingList.ItemsSource = settings;
        }

        /// <summary>
        /// Closes the detail panel without applying it and clears the selections, so a reset or a
        /// device read does not leave the panel editing a program of the replaced lists.
        /// </summary>
        public void RestoreDisplay()
        {
            DetailPanel.Visibility = Visibility.Collapsed;
            editing = null;
            txt_title.Style = txt_path.Style = Application.Current.TryFindResource("CYVATRATextBoxStyle") as Style;
            ApplicationList.SelectedIndex = -1;
            SettingList.SelectedIndex = -1;
            UpdateButtons();
        }

        /// <summary>Writes both lists into Global's ProgramContainer2.</summary>
        public bool SaveData()
        {
            return SettingForm.Save(() =>
            {
                ProgramContainer2 container = CYVATRAHelper.GetAppLockProgram();
                if (!loaded || container == null)
                {
                    return;
                }
                container.Applications = new List<ProgramInfo>(applications);
                container.Settings = new List<ProgramInfo>(settings);
            });
        }

        /// <summary>Shows empty lists, as a new project has; saved by SaveData.</summary>
        public void ResetData()
        {
            SetControlValue(new ProgramContainer2());
        }

        /// <summary>
        /// Shows the lists read from the device (their icons already copied into the project); may
        /// be called from a worker thread.
        /// </summary>
        public void SetSyncList(ProgramContainer2 container)
        {
            SettingForm.Sync(Dispatcher, "AppLockViewPage", () => container, sync =>
            {
                RestoreDisplay();
                SetControlValue(sync);
            });
        }

        private void SetControlValue(ProgramContainer2 container)
        {
            applications.Clear();
            settings.Clear();
            if (container.Applications != null)
            {
                foreach (ProgramInfo info in container.Applications)
                {
                    applications.Add(Copy(info));
                }
            }
            if (container.Settings != null)
            {
                foreach (ProgramInfo info in container.Settings)
                {
                    settings.Add(Copy(info));
                }
            }
            loaded = true;
            UpdateButtons();
        }

        /// <summary>A copy of a program, so edits reach Global only through SaveData.</summary>
        private static ProgramInfo Copy(ProgramInfo info)
        {
            return new ProgramInfo
            {
                Title = info.Title,
                Path = info.Path,
                Args = info.Args,
                ImgType = info.ImgType,
                ImgIndex = info.ImgIndex,
                ImgPath = info.ImgPath,
                Delay = info.Delay,
                AutoRunIndex = info.AutoRunIndex,
                Removable = info.Removable,
                VisibleToUser = info.VisibleToUser,
                CYVATRAImgPath = info.CYVATRAImgPath,
            };
        }

        /// <summary>The list of the tab shown, and its items.</summary>
        private ListView CurrentList
        {
            get { return tab_lists.SelectedItem == tab_settings ? SettingList : ApplicationList; }
        }

        private ObservableCollection<ProgramInfo> CurrentItems
        {
            get { return tab_lists.SelectedItem == tab_settings ? settings : applications; }
        }

        private void UpdateButtons()
        {
            if (ApplicationList == null || SettingList == null || btn_down == null)
            {
                return;
            }
            int index = CurrentList.SelectedIndex;
            btn_edit.IsEnabled = btn_del.IsEnabled = index >= 0;
            btn_up.IsEnabled = index > 0;
            btn_down.IsEnabled = index >= 0 && index < CurrentItems.Count - 1;
        }

        private void ShowDetail(ProgramInfo info)
        {
            editing = info;
            txt_title.Text = info == null ? string.Empty : info.Title;
            txt_path.Text = info == null ? string.Empty : info.Path;
            txt_args.Text = info == null ? string.Empty : info.Args;
            chk_visible.IsChecked = info == null ? true : info.VisibleToUser;
            txt_title.Style = txt_path.Style = Application.Current.TryFindResource("CYVATRATextBoxStyle") as Style;
            DetailPanel.Visibility = Visibility.Visible;
        }

        private void btn_add_Click(object sender, RoutedEventArgs e)
        {
            ShowDetail(null);
        }

        private void btn_edit_Click(object sender, RoutedEventArgs e)
        {
            ProgramInfo info = CurrentList.SelectedItem as ProgramInfo;
            if (info != null)
            {
                ShowDetail(info);
            }
        }

        /// <summary>
        /// Applies the panel: title and path are needed (else they get the error style and the
        /// panel stays open). A new program goes to the end of the list shown, with no image of
        /// its own (the device takes the program's icon).
        /// </summary>
        private void btn_apply_Click(object sender, RoutedEventArgs e)
        {
            Style error = Application.Current.TryFindResource("CYVATRATextBoxErrorStyle") as Style;
            bool ok = true;
            if (string.IsNullOrEmpty(txt_title.Text.Trim()))
            {
                txt_title.Style = error;
                ok = false;
            }
            if (string.IsNullOrEmpty(txt_path.Text.Trim()))
            {
                txt_path.Style = error;
                ok = false;
            }
            if (!ok)
            {
                return;
            }
            ProgramInfo info = editing;
            if (info == null)
            {
                info = new ProgramInfo();
                info.ImgPath = string.Empty;
                info.CYVATRAImgPath = string.Empty;
                CurrentItems.Add(info);
            }
            info.Title = txt_title.Text.Trim();
            info.Path = txt_path.Text.Trim();
            info.Args = txt_args.Text.Trim();
            info.VisibleToUser = chk_visible.IsChecked == true;
            CurrentList.Items.Refresh();
            CurrentList.SelectedItem = info;
            DetailPanel.Visibility = Visibility.Collapsed;
            editing = null;
        }

        private void btn_cancel_Click(object sender, RoutedEventArgs e)
        {
            DetailPanel.Visibility = Visibility.Collapsed;
            editing = null;
        }

        private void btn_del_Click(object sender, RoutedEventArgs e)
        {
            int index = CurrentList.SelectedIndex;
            if (index >= 0)
            {
                if (CurrentItems[index] == editing)
                {
                    RestoreDisplay();
                }
                CurrentItems.RemoveAt(index);
                CurrentList.SelectedIndex = Math.Min(index, CurrentItems.Count - 1);
            }
        }

        private void btn_up_Click(object sender, RoutedEventArgs e)
        {
            int index = CurrentList.SelectedIndex;
            if (index > 0)
            {
                CurrentItems.Move(index, index - 1);
                CurrentList.SelectedIndex = index - 1;
            }
        }

        private void btn_down_Click(object sender, RoutedEventArgs e)
        {
            int index = CurrentList.SelectedIndex;
            if (index >= 0 && index < CurrentItems.Count - 1)
            {
                CurrentItems.Move(index, index + 1);
                CurrentList.SelectedIndex = index + 1;
            }
        }

        private void List_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateButtons();
            // The event bubbles to the TabControl too; only the list's own change is handled.
            e.Handled = true;
        }

        private void tab_lists_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.OriginalSource == tab_lists)
            {
                UpdateButtons();
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ProgramContainer2 container = CYVATRAHelper.GetAppLockProgram();
            if (container != null)
            {
                SetControlValue(container);
            }
        }
    }
}
