using System.Windows;

namespace MobileDeployment
{
    /// <summary>
    /// Asks for the password before a protected job (Settings.IsHasPassword with the job's
    /// ProtectedItem on): DialogResult is true only when it equals Settings.CurrentPassword; a wrong
    /// one marks the box and keeps the window open.
    /// </summary>
    public partial class SecurityWindow : Window
    {
        public SecurityWindow()
        {
            this.InitializeComponent();
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            if (string.CompareOrdinal(password.Password, Properties.Settings.Default.CurrentPassword) == 0)
            {
                this.DialogResult = true;
                return;
            }

            password.Style = Application.Current.FindResource("CYVATRAPasswordBoxErrorStyle") as Style;
            password.Clear();
            password.Focus();
        }
    }
}
