/*
 * Two custom data-grid column styles that draw cell values as pictures instead of text. The image
 * column reads the bound value as an index into the parent control's ImageList and draws that
 * image scaled inside the cell, using the colour of the pixel at (1,1) as transparent. The check
 * column draws an enable or disable icon, 32 or 16 pixels depending on the VGA type, centered in
 * the cell. In both, a null value, a conversion failure or a missing image leaves the cell
 * unpainted, background included.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace ButtonAssignment.UI.DataGridX
{
	class DataGridImageListBoxColumn : CfDataGridColumnStyle
	{
        /// <summary>
        /// Held only to reach the parent's ImageList when painting.
        /// </summary>
        DataGridUserControl Parent;

        public DataGridImageListBoxColumn(DataGridUserControl parent)
            :base()
		{
            Parent = parent;
		}

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, 
            int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			object value = this.PropertyDescriptor.GetValue(source.List[rowNum]);
			if(value == null)
				return;

            Image im = null;
			try
			{
				// A value that cannot be converted, or an index outside the ImageList, throws and
				// is caught, so the cell is left unpainted.
				int index = Convert.ToInt32(value);

                im = Parent.ImageList.Images[index];
			}
			catch
			{
				return;
			}
            if (im == null)
                return;

			// Fill background color
			g.FillRectangle(backBrush, bounds);
            ImageAttributes imageAttr = new ImageAttributes();
            // The low and high keys are the same colour, so only pixels exactly matching the
            // sampled colour become transparent.
            imageAttr.SetColorKey(BackgroundImageColor(im), BackgroundImageColor(im));
            // Keeps a 2-pixel margin on every side: a 100x40 cell gives a 96x36 target starting 2
            // pixels in from its top-left corner.
            Rectangle destRect = new Rectangle(bounds.Left + 2, bounds.Top + 2, bounds.Width - 4, bounds.Height - 4);
            g.DrawImage(im, destRect, 0, 0, im.Width, im.Height, GraphicsUnit.Pixel, imageAttr);
		}

        private Color BackgroundImageColor(Image image)
        {
            // The image is copied into a Bitmap because GetPixel works only on a Bitmap; reading
            // (1,1) needs an image at least 2x2, and Paint calls this twice, making two copies per
            // cell.
            using (Bitmap bmp = new Bitmap(image))
            {
                Color color = bmp.GetPixel(1, 1);
                return color;
            }
        }
	}

    class DataGridCheckBoxColumn : CfDataGridColumnStyle
    {
        DataGridUserControl Parent;

        public DataGridCheckBoxColumn(DataGridUserControl parent)
        {
            Parent = parent;
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, 
            int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            object value = this.PropertyDescriptor.GetValue(source.List[rowNum]);
            if (value == null)
                return;

            // VGA screens get the 32-pixel icons and every other VGA type gets the 16-pixel ones.
            global::Helper.Platform.EVGA_Type vgaType = global::Helper.Platform.PlatformInfoHelper.GetVGAType();
            Icon icon = null;
            try
            {
                // True shows the Disable icon and false shows the Enable icon.
                bool status = Convert.ToBoolean(value);
                if (status)
                {
                    if (vgaType == global::Helper.Platform.EVGA_Type.VGA)
                        icon = Properties.Resources.Disable32;
                    else
                        icon = Properties.Resources.Disable16;
                }
                else
                {
                    if (vgaType == global::Helper.Platform.EVGA_Type.VGA)
                        icon = Properties.Resources.Enable32;
                    else
                        icon = Properties.Resources.Enable16;
                }
            }
            catch
            {
                return;
            }
            if (icon == null)
                return;

            // Fill background color
            g.FillRectangle(backBrush, bounds);
            // Centers the icon: in a 40-pixel-wide cell a 32-pixel icon starts 4 pixels from the
            // left; an icon wider than the cell gets a negative offset and is clipped.
            int startX = bounds.Left + (bounds.Width - icon.Width) / 2;
            int startY = bounds.Top + (bounds.Height - icon.Height) / 2;
            g.DrawIcon(icon, startX, startY);
        }
    }
}
