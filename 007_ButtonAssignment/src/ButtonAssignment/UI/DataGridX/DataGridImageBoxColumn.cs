/*
 * Draws each grid row's image value centred in its cell, at half size on QVGA screens, with pink
 * pixels left undrawn.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using Helper.Platform;

namespace ButtonAssignment.UI.DataGridX
{
    class DataGridImageBoxColumn : CfDataGridColumnStyle
    {
        private DataGridUserControl Parent;

        public DataGridImageBoxColumn(DataGridUserControl parent)
        {
            this.Parent = parent;
        }
        protected override void  Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            // A null value, or a value that is not an Image, leaves the cell unpainted, background
            // included.
            Object obj = base.PropertyDescriptor.GetValue(source.List[rowNum]);
            if (obj == null)
            {
                return;
            }
            Image image = null;
            try
            {
                image = (Image)obj;
            }
            catch
            {
            }
            if (image == null)
            {
                return;
            }
            g.FillRectangle(backBrush, bounds);

            int iWidth = 0;
            int iHeigth = 0;

            EVGA_Type vgaType = PlatformInfoHelper.GetVGAType();

            // On QVGA the image is drawn at half size, so a 32x32 image in a 40x40 cell at (0,0)
            // becomes 16x16 placed at (12,12).
            if (vgaType == EVGA_Type.QVGA)
            {
                iWidth = image.Width / 2;
                iHeigth = image.Height / 2;
            }
            else
            {
                iWidth = image.Width;
                iHeigth = image.Height;
            }
            int iLeft = bounds.Left + (bounds.Width - iWidth) / 2;
            int iTop = bounds.Top + (bounds.Height - iHeigth) / 2;            
            
            ImageAttributes imgAttributes = new ImageAttributes();
            // Pixels that are exactly Color.Pink are skipped, so the filled background shows
            // through them.
            imgAttributes.SetColorKey(Color.Pink, Color.Pink);
            Rectangle rect = new Rectangle(iLeft, iTop, iWidth + 2, iHeigth + 2);
            
            g.DrawImage(image, rect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imgAttributes);

        }

        private Color BackgroundImageColor(Image image)
        {
            Bitmap bitmap = new Bitmap(image);
            return bitmap.GetPixel(1,1);
        }
    }
}
