/*
 * Lets the user pick foreground and background colors on a sample text box and returns them as RGB
 * int arrays. The caller seeds EditForeground and EditBackground, shows the window, and reads both
 * back after btn_save sets DialogResult true; palette buttons copy their own Background brush onto
 * the sample.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MobileDeployment
{
    public partial class ColorWindow : Window
    {
        public ColorWindow()
        {
            InitializeComponent();
        }

        private void btn_save_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult to true lets a ShowDialog caller tell a save apart from a plain
            // close.
            DialogResult = true;
            Close();
        }

        public int[] EditForeground
        {
            get
            {
                return ToRgb(txt_sample.Foreground);
            }
            set
            {
                // Each int is cast to byte, so values above 255 wrap: 256 becomes 0. Only the
                // first three entries are read.
                txt_sample.Foreground = new SolidColorBrush(Color.FromRgb((byte)value[0], (byte)value[1], (byte)value[2]));
            }
        }

        public int[] EditBackground
        {
            get
            {
                return ToRgb(txt_sample.Background);
            }
            set
            {
                Brush brush = new SolidColorBrush(Color.FromRgb((byte)value[0], (byte)value[1], (byte)value[2]));
                grid_display.Background = brush;
                txt_sample.Background = brush;
            }
        }

        /// <summary>
        /// Reads the brush's Color and drops alpha, so an opaque red brush gives {255, 0, 0}.
        /// </summary>
        private static int[] ToRgb(Brush brush)
        {
            Color color = (Color)brush.GetValue(SolidColorBrush.ColorProperty);
            return new int[] { color.R, color.G, color.B };
        }

        private void Btn_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            if (btn == null)
            {
                return;
            }

            // IsChecked is bool?, so comparing with true treats null as unchecked and sends the
            // color to the background.
            if (Btn_foreground.IsChecked == true)
            {
                txt_sample.Foreground = btn.Background;
            }
            else
            {
                txt_sample.Background = grid_display.Background = btn.Background;
            }
        }
    }
}
