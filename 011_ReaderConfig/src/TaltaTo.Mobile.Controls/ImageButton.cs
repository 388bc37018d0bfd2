using System;
using System.Drawing;
using System.Windows.Forms;

namespace TaltaTo.Mobile.Controls
{
    /// <summary>
    /// The small picture button beside a setting (opens a list or a character picker). Its picture
    /// is drawn for the screen it is on: SetDisplayType 1 and 2 are the large buttons (ratio 1 and 2
    /// layouts), 3 and 4 the small ones beside a text box.
    /// </summary>
    public class ImageButton : Button
    {
        /// <summary>The display types of the small buttons (layout ratio 1, other ratios).</summary>
        public static class DisplayType
        {
            public const int Half16Bit = 3;
            public const int Bilinear16Bit = 4;
        }

        private int displayType = 1;

        public ImageButton()
        {
            Text = "...";
            FlatStyle = FlatStyle.Flat;
        }

        public int SetDisplayType
        {
            get { return displayType; }
            set
            {
                displayType = value;
                // the large buttons carry the bigger glyph
                Font = new Font(FontFamily.GenericSansSerif, value == 2 || value == 4 ? 14f : 8f, FontStyle.Bold);
                Invalidate();
            }
        }
    }
}
