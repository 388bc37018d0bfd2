using System;
using System.Security.Cryptography;
using System.Text;
using System.Windows;

namespace MobileDeployment
{
    /// <summary>
    /// Asks for the password before a protected job (Settings.IsHasPassword with the job's
    /// ProtectedItem on): DialogResult is true only when it equals the password kept in
    /// Settings.CurrentPassword; a wrong one marks the box and keeps the window open.
    /// </summary>
    public partial class SecurityWindow : Window
    {
        public SecurityWindow()
        {
            this.InitializeComponent();
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            if (string.CompareOrdinal(password.Password, StoredPassword()) == 0)
            {
                this.DialogResult = true;
                return;
            }

            password.Style = Application.Current.FindResource("CYVATRAPasswordBoxErrorStyle") as Style;
            password.Clear();
            password.Focus();
        }

        /// <summary>
        /// Settings.CurrentPassword holds the password protected for the current user (DPAPI, in
        /// Base64); a value saved in plain text before is returned as it is.
        /// </summary>
        internal static string StoredPassword()
        {
            string stored = Properties.Settings.Default.CurrentPassword;
            try
            {
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(stored), null, DataProtectionScope.CurrentUser));
            }
            catch (Exception)
            {
                return stored;
            }
        }
    }
}
