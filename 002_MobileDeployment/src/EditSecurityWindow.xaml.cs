/*
 * Lets the user set, change or clear a password and choose which of seven protected items it
 * guards, all kept in application settings. On load, the boxes and checkboxes show the saved
 * state. Typing in the new-password box enables or disables the confirm box and the checkboxes
 * together, and the confirm box returns to its normal style once text is typed in it. Saving
 * writes the settings and closes the window only when the two passwords match or both are empty.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace MobileDeployment
{
    /// <summary>
    /// EditSecurityWindow.xaml 的互動邏輯
    /// </summary>
    public partial class EditSecurityWindow : Window
    {
        public EditSecurityWindow()
        {
            this.InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // When a password is saved, both boxes are prefilled with the value from
            // SecurityWindow.StoredPassword, so saving without edits stores the same password
            // again.
            if (Properties.Settings.Default.IsHasPassword)
            {
                this.password_new.Password = this.password_confirm.Password = SecurityWindow.StoredPassword();
                this.password_confirm.IsEnabled =
                    chk_item1.IsEnabled = chk_item2.IsEnabled = chk_item3.IsEnabled = chk_item4.IsEnabled =
                    chk_item5.IsEnabled = chk_item6.IsEnabled = chk_item7.IsEnabled = true;
            }
            else
            {
                this.password_confirm.IsEnabled =
                    chk_item1.IsEnabled = chk_item2.IsEnabled = chk_item3.IsEnabled = chk_item4.IsEnabled =
                    chk_item5.IsEnabled = chk_item6.IsEnabled = chk_item7.IsEnabled = false;
            }

            // Checkbox states load whether or not a password exists, so disabled checkboxes still
            // show their saved choices.
            this.chk_item1.IsChecked = Properties.Settings.Default.ProtectedItem1;
            this.chk_item2.IsChecked = Properties.Settings.Default.ProtectedItem2;
            this.chk_item3.IsChecked = Properties.Settings.Default.ProtectedItem3;
            this.chk_item4.IsChecked = Properties.Settings.Default.ProtectedItem4;
            this.chk_item5.IsChecked = Properties.Settings.Default.ProtectedItem5;
            this.chk_item6.IsChecked = Properties.Settings.Default.ProtectedItem6;
            this.chk_item7.IsChecked = Properties.Settings.Default.ProtectedItem7;

        }

        /// <summary>
        /// Only clears the two boxes; saving afterwards goes through the both-empty path and turns
        /// the password off.
        /// </summary>
        private void BtnReset_Click(object sender, RoutedEventArgs e)
        {
            this.password_new.Password = string.Empty;
            this.password_confirm.Password = string.Empty;

        }

        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {

            // Both boxes empty means no password: IsHasPassword becomes false, while
            // CurrentPassword is left untouched.
            if (string.IsNullOrEmpty(password_new.Password) &&
                string.IsNullOrEmpty(password_confirm.Password)
                )
            {
                Properties.Settings.Default.IsHasPassword = false;
            }
            else
            {
                // On a mismatch such as "abc" against "abd", the confirm box gets the error style
                // and the method returns before any setting is written. Checkbox changes are
                // therefore not saved either, and the window stays open.
                if (string.Compare(password_new.Password, password_confirm.Password) != 0)
                {
                    Style style = Application.Current.FindResource("CYVATRAPasswordBoxErrorStyle") as Style;
                    this.password_confirm.Style = style;

                    return;
                }

                Properties.Settings.Default.IsHasPassword = true;
                // The password is encrypted with Windows DPAPI in CurrentUser scope and stored as
                // Base64, so only the same Windows account can decrypt it.
                Properties.Settings.Default.CurrentPassword = Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(password_new.Password), null, DataProtectionScope.CurrentUser));
            }

            Properties.Settings.Default.ProtectedItem1 = this.chk_item1.IsChecked.Value;
            Properties.Settings.Default.ProtectedItem2 = this.chk_item2.IsChecked.Value;
            Properties.Settings.Default.ProtectedItem3 = this.chk_item3.IsChecked.Value;
            Properties.Settings.Default.ProtectedItem4 = this.chk_item4.IsChecked.Value;
            Properties.Settings.Default.ProtectedItem5 = this.chk_item5.IsChecked.Value;
            Properties.Settings.Default.ProtectedItem6 = this.chk_item6.IsChecked.Value;
            Properties.Settings.Default.ProtectedItem7 = this.chk_item7.IsChecked.Value; 

          

            // Persists every setting assigned above in one call; without it the changes would not
            // be written to storage.
            Properties.Settings.Default.Save();

            this.Close();
        }

        private void password_new_PasswordChanged(object sender, RoutedEventArgs e)
        {

            PasswordBox passwordbox = (PasswordBox)sender;

            if (passwordbox != null)
            {
                // Emptying the new password also clears the confirm box. It disables the confirm
                // box and all seven checkboxes, and removes any error style, since there is
                // nothing left to confirm.
                if (passwordbox.Password.Length == 0)
                {
                    this.password_confirm.Password = string.Empty;
                    this.password_confirm.IsEnabled =
                        chk_item1.IsEnabled = chk_item2.IsEnabled = chk_item3.IsEnabled = chk_item4.IsEnabled =
                        chk_item5.IsEnabled = chk_item6.IsEnabled = chk_item7.IsEnabled = false;

                    Style style = Application.Current.FindResource("CYVATRAPasswordBoxStyle") as Style;
                    this.password_confirm.Style = style;
                }
                else
                {

                    this.password_confirm.IsEnabled =
                        chk_item1.IsEnabled = chk_item2.IsEnabled = chk_item3.IsEnabled = chk_item4.IsEnabled =
                        chk_item5.IsEnabled = chk_item6.IsEnabled = chk_item7.IsEnabled = true;
                }
            }
        }

        private void password_confirm_PasswordChanged(object sender, RoutedEventArgs e)
        {
            PasswordBox passwordbox = (PasswordBox)sender;
             
            if (passwordbox != null)
            {
                // Only non-empty input restores the normal style, so an error mark on the confirm
                // box stays until the user types into it.
                if (passwordbox.Password.Length != 0 )
                {
                    Style style = Application.Current.FindResource("CYVATRAPasswordBoxStyle") as Style;
                    passwordbox.Style = style;
                }
            }
        }
    }
}
