using System.Windows;
using System.Windows.Controls;

namespace TalvaVelConrols
{
    /// <summary>
    /// A password field whose text can be shown: a PasswordBox and a TextBox holding the same
    /// text, one of them visible, switched by the "Show" check box. Text reads and writes the
    /// password whichever box is visible.
    /// </summary>
    public class PasswordAdvance : UserControl
    {
        private readonly PasswordBox password = new PasswordBox();
        private readonly TextBox plain = new TextBox();
        private readonly CheckBox show = new CheckBox();
        private bool syncing;

        public PasswordAdvance()
        {
            Grid grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            plain.Visibility = Visibility.Collapsed;
            show.Content = "Show";
            show.Margin = new Thickness(6, 0, 0, 0);
            show.VerticalAlignment = VerticalAlignment.Center;

            Grid.SetColumn(password, 0);
            Grid.SetColumn(plain, 0);
            Grid.SetColumn(show, 1);
            grid.Children.Add(password);
            grid.Children.Add(plain);
            grid.Children.Add(show);
            Content = grid;

            // Each box copies its text to the other, so both always hold the password.
            password.PasswordChanged += (s, e) => { if (!syncing) { syncing = true; plain.Text = password.Password; syncing = false; } };
            plain.TextChanged += (s, e) => { if (!syncing) { syncing = true; password.Password = plain.Text; syncing = false; } };
            show.Checked += (s, e) => ShowPlain(true);
            show.Unchecked += (s, e) => ShowPlain(false);
        }

        /// <summary>The password; null is stored as an empty string.</summary>
        public string Text
        {
            get { return password.Password; }
            set { password.Password = value ?? string.Empty; }
        }

        /// <summary>True while the password is shown as plain text.</summary>
        public bool ShowPassword
        {
            get { return show.IsChecked == true; }
            set { show.IsChecked = value; }
        }

        private void ShowPlain(bool visible)
        {
            plain.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
            password.Visibility = visible ? Visibility.Collapsed : Visibility.Visible;
        }
    }
}
