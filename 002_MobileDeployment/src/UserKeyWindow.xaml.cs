/*
 * Collects a key name, passphrase and key file in a dialog. The browse button fills the file path
 * and records which filter was chosen. The load button closes the window with DialogResult true
 * only when both the name and the file path are non-empty. The caller then reads the values
 * through the read-only properties.
 */
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MobileDeployment
{
    public partial class UserKeyWindow : Window
    {
        private Global CYVATRAHelper = Global.getInstance();
        private int index;

        /// <summary>
        /// Constructor
        /// </summary>
        public UserKeyWindow()
        {
            InitializeComponent();
        }

        #region Property binding
        public string KeyName
        {
            get { return txt_keyname.Text; }
        }

        public string Passphrase
        {
            get { return txt_passphrase.Text; }
        }

        public string KeyFile
        {
            get { return txt_keyfile.Text; }
        }

        /// <summary>
        /// Returns the zero-based filter as text: 0 for the .pem entry and 1 for .ppk; if no file
        /// was picked by browsing it stays 0.
        /// </summary>
        public string FilterIndex
        {
            get { return string.Format("{0}", index); }
        }
        #endregion

        /// <summary>
        /// Search the user key file
        /// </summary>
        private void btn_browse_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new OpenFileDialog();
            dialog.AddExtension = true;
            dialog.CheckFileExists = true;
            dialog.Filter = "OpenSSH Files (*.pem)|*.pem|Putty Files (*.ppk)|*.ppk";

            if (dialog.ShowDialog() == true)
            {
                this.txt_keyfile.Text = dialog.FileName;
                // FilterIndex is one-based, so choosing the Putty filter (2) stores 1.
                index = dialog.FilterIndex - 1;
            }
        }

        private void btn_load_Click(object sender, RoutedEventArgs e)
        {
            //Alert : Must type Key name
            if (string.IsNullOrEmpty(txt_keyname.Text))
            {
                // Only emptiness is checked: the passphrase may be blank and the file path is not
                // tested for existence here.
                MessageBox.Show(this, (string)Application.Current.FindResource("MSG_SpecifyKeyName"), (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK);
                return;
            }

            //Alert : Must type Key file
            if (string.IsNullOrEmpty(txt_keyfile.Text))
            {
                MessageBox.Show(this,(string)Application.Current.FindResource("MSG_FileNotExist"), (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK);
                return;
            }

            this.DialogResult = true;
            this.Close();
        }

    }
}
