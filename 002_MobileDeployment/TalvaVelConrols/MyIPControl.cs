using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TalvaVelConrols
{
    /// <summary>
    /// An IPv4 address entry: four boxes of one octet each (digits only, 0 to 255), separated by
    /// dots. getIP gives "a.b.c.d", or an empty string when any box is empty (the form the
    /// settings files keep for "no address"); setIP fills the boxes from such a string.
    /// </summary>
    public class MyIPControl : UserControl
    {
        private readonly TextBox[] octets = new TextBox[4];

        public MyIPControl()
        {
            StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal };
            for (int i = 0; i < 4; i++)
            {
                if (i > 0)
                {
                    panel.Children.Add(new TextBlock { Text = ".", VerticalAlignment = VerticalAlignment.Bottom, Margin = new Thickness(2, 0, 2, 0) });
                }
                TextBox box = new TextBox { Width = 36, MaxLength = 3, HorizontalContentAlignment = HorizontalAlignment.Center };
                box.PreviewTextInput += Octet_PreviewTextInput;
                box.TextChanged += Octet_TextChanged;
                DataObject.AddPastingHandler(box, Octet_Pasting);
                octets[i] = box;
                panel.Children.Add(box);
            }
            Content = panel;
        }

        /// <summary>The address typed, or an empty string when it is incomplete.</summary>
        public string getIP()
        {
            string[] parts = new string[4];
            for (int i = 0; i < 4; i++)
            {
                if (string.IsNullOrEmpty(octets[i].Text))
                {
                    return string.Empty;
                }
                parts[i] = int.Parse(octets[i].Text).ToString();
            }
            return string.Join(".", parts);
        }

        /// <summary>
        /// Shows an address "a.b.c.d". Anything that is not four octets of 0 to 255 (null, empty,
        /// a name) clears the boxes.
        /// </summary>
        public void setIP(string ip)
        {
            ClearIP();
            if (string.IsNullOrEmpty(ip))
            {
                return;
            }
            string[] parts = ip.Trim().Split('.');
            if (parts.Length != 4)
            {
                return;
            }
            foreach (string part in parts)
            {
                int value;
                if (!int.TryParse(part, out value) || value < 0 || value > 255 || !IsDigits(part))
                {
                    return;
                }
            }
            for (int i = 0; i < 4; i++)
            {
                octets[i].Text = int.Parse(parts[i]).ToString();
            }
        }

        /// <summary>Empties the four boxes.</summary>
        public void ClearIP()
        {
            foreach (TextBox box in octets)
            {
                box.Text = string.Empty;
            }
        }

        private static bool IsDigits(string text)
        {
            foreach (char c in text)
            {
                if (c < '0' || c > '9')
                {
                    return false;
                }
            }
            return text.Length > 0;
        }

        private void Octet_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            TextBox box = (TextBox)sender;
            int index = System.Array.IndexOf(octets, box);
            // A dot moves on to the next octet; other characters than digits are refused.
            if (e.Text == ".")
            {
                if (index < 3 && box.Text.Length > 0)
                {
                    octets[index + 1].Focus();
                    octets[index + 1].SelectAll();
                }
                e.Handled = true;
                return;
            }
            e.Handled = !IsDigits(e.Text);
        }

        private void Octet_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            string text = e.DataObject.GetData(typeof(string)) as string;
            if (text == null || !IsDigits(text))
            {
                e.CancelCommand();
            }
        }

        /// <summary>
        /// Keeps each octet within 0 to 255 (a larger number becomes 255) and moves on to the next
        /// box once three digits are typed.
        /// </summary>
        private void Octet_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox box = (TextBox)sender;
            int value;
            if (box.Text.Length > 0 && int.TryParse(box.Text, out value) && value > 255)
            {
                box.Text = "255";
                box.CaretIndex = box.Text.Length;
            }
            int index = System.Array.IndexOf(octets, box);
            if (box.IsKeyboardFocused && box.Text.Length == 3 && index < 3)
            {
                octets[index + 1].Focus();
                octets[index + 1].SelectAll();
            }
        }
    }
}
