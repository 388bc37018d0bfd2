/*
 * A WinForms control that draws an image button with double buffering. Each paint composes a
 * centered image and an optional pressed overlay into an offscreen bitmap, then copies that bitmap
 * to the screen. Mouse down and mouse up set a pushed flag and force a repaint. That flag decides
 * the fill color, a one-pixel image offset and whether PressImage is drawn.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;


namespace PowerManager
{
    /// <summary>
    /// Summary description for ImageButton.
    /// </summary>
    public class ImageButton : System.Windows.Forms.Control
    {

        private bool bPushed;
        /// <summary>
        /// Created on the first paint at the client size of that moment, then reused for every
        /// later paint.
        /// </summary>
        private Bitmap m_bmpOffscreen;
  
        private Image image;
        public Image Image
        {
            get  {return image;}
            set { image=value;}
        }


        private Image press;
        public Image PressImage
        {
            get {return press;}
            set {press=value;}
        }



        public ImageButton()
        {
            bPushed = false;           
            this.Size=new Size(42,42);
        }
        

        protected override void OnPaint(PaintEventArgs e)
        {
     
            if(m_bmpOffscreen==null)
            {
                m_bmpOffscreen=new Bitmap(this.ClientSize.Width,this.ClientSize.Height);
            }
 
            Graphics gdi=Graphics.FromImage(m_bmpOffscreen);
            
            gdi.Clear(BackColor);
 

            Rectangle rectangle;
            Brush brush;
            if ( bPushed == false )
            {
                // When released, the button takes its parent's background color, so a parent must
                // be set before it paints; when pushed, it turns light gray.
                brush = new SolidBrush(this.Parent.BackColor);
            }
            else
            {
                brush = new SolidBrush(Color.LightGray);
            }
            gdi.FillRectangle( brush, this.ClientRectangle );
            
            if (image!= null)
            {
              
                // Centers the image, and a push shifts it one pixel right and down: a 32x32 image
                // in the default 42x42 control sits at (5,5), or at (6,6) while pushed.
                int iLeft = ( this.Width - image.Width ) / 2;
                int iTop = ( this.Height - image.Height ) / 2;
                if ( bPushed == false )
                {
                    rectangle = new Rectangle(iLeft,iTop,image.Width, image.Height);
                }
           
                else
                {
                    rectangle = new Rectangle( iLeft + 1, iTop + 1, image.Width, image.Height );
                }
        
                ImageAttributes imgAttr = new ImageAttributes();
                // Using the image's top-left pixel as both ends of the color key makes exactly
                // that color transparent, so those pixels show the fill beneath.
                imgAttr.SetColorKey(this.BackgroundImageColor(image),this.BackgroundImageColor(image));
                
               gdi.DrawImage(image, rectangle, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imgAttr);
         
            }

            
            // PressImage is drawn last, at the origin and unscaled, over everything else while the
            // button is pushed.
            if (bPushed && press!= null)
            {
                gdi.DrawImage(press,0,0);
            }
            
            
            e.Graphics.DrawImage(m_bmpOffscreen,0,0);
            gdi.Dispose();
            
            base.OnPaint (e);
        }

        /// <summary>
        /// Left empty because OnPaint covers the whole client area from its buffer, so erasing
        /// first would only add a flash.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

  
        protected override void OnMouseDown(MouseEventArgs e)
        {
            
            bPushed = true;
            this.Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            bPushed = false;
         
            this.Invalidate();
        }
        private Color BackgroundImageColor(Image image)
        {
          
           using (Bitmap bit = new Bitmap(image))

            return bit.GetPixel(0,0);  

        }
        
    }
}
