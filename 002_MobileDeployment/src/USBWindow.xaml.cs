/*
 * Dialog that lists removable drives and lets the user pick one, which SelectPath returns after a
 * true dialog result. The constructor builds the list, and a window-message hook rebuilds it when
 * the checked message and wParam values arrive. Apply is disabled when no drives are found and is
 * enabled again only once an item is selected. Double-clicking a selected item also confirms the
 * dialog.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using MobileDeployment;

namespace MobileDeployment
{
    /// <summary>
    /// Interaction logic for USBWindow.xaml
    /// </summary>
    public partial class USBWindow : Window
    {
        /// <summary>
        /// Returns the selected drive name, such as "E:\". Returns null when the list is empty or
        /// when drives are listed but none is selected.
        /// </summary>
        public string SelectPath
        {
            get
            {
                if (DiskList.Items.Count > 0)
                {
                    return (string)DiskList.SelectedItem;
                }
                return null;
            }
        }

        public USBWindow()
        {
            InitializeComponent();
            DeviceChange();
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // The window handle exists only from this point, so the hook cannot be added in the
            // constructor.
            HwndSource hwndSource = (HwndSource)PresentationSource.FromVisual((Visual)this);
            hwndSource.AddHook(new HwndSourceHook(WndProc));
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            try
            {
                // Other messages are ignored and none is marked handled, so default processing
                // still runs. Exceptions during the refresh are swallowed.
                if (msg == 537)
                {
                    int num = (int)wParam;
                    if (num == 32768 || num == 32772)
                    {
                        DeviceChange();
                    }
                }
            }
            catch
            {
            }
            return IntPtr.Zero;
        }

        private void DeviceChange()
        {
            // Clearing the list drops any selection, so the user must pick again after a device
            // change. Apply keeps its previous enabled state when drives remain.
            DiskList.Items.Clear();
            foreach (DriveInfo driveInfo in DriveInfo.GetDrives())
            {
                if (driveInfo.DriveType == DriveType.Removable)
                {
                    DiskList.Items.Add((object)driveInfo.Name);
                }
            }
            if (DiskList.Items.Count == 0)
            {
                btn_STR_Apply.IsEnabled = false;
                lbl_title.Content = (object)(string)Application.Current.FindResource("MSG_SDNotFound");
            }
            else
            {
                lbl_title.Content = (object)(string)Application.Current.FindResource("MSG_SelectSD");
            }
        }

        private void btn_Apply_Click(object sender, RoutedEventArgs e)
        {
            // A true DialogResult tells the ShowDialog caller to read SelectPath.
            DialogResult = (bool?)new bool?(true);
            this.Close();
        }

        private void DiskList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ListBox listBox = (ListBox)sender;
            if (listBox.SelectedIndex != -1)
            {
                DialogResult = (bool?)new bool?(true);
                this.Close();
            }
        }

        private void DiskList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBox listBox = (ListBox)sender;
            if (listBox.SelectedIndex != -1)
            {
                btn_STR_Apply.IsEnabled = true;
            }
        }
    }
}
