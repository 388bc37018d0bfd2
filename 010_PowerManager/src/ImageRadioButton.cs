/*
 * A WinForms toggle control that shows Image0 when off and Image1 when on, double buffered like
 * ImageButton. A mouse down flips the checked state at once and picks a transition overlay, either
 * Image0To1 or Image1To0. That overlay is drawn only while the button stays pushed, and mouse up
 * clears the pushed flag and repaints. Checked can also be set from code, which repaints without
 * showing a transition.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
namespace PowerManager
{
    /// <summary>
    /// Summary description for ImageRadioButton.
    /// </summary>
    public class ImageRadioButton : System.Windows.Forms.Control
    {

        /// <summary>
        /// Records which of the two state images the last paint drew; OnMouseDown compares against
        /// it to decide which way to flip.
        /// </summary>
        private Image currentImage;
        private bool bPushed;
        /// <summary>
        /// A value of 2 means the last press went from off to on, and 3 means it went from on to
        /// off. It starts at 0, and mouse up leaves it unchanged.
        /// </summary>
        private int state;
        private Bitmap m_bmpOffscreen;
        
        private Image image1;
        public Image Image1
        {
            get  {return image1;}
            set { image1=value;}
        }

        private Image image0;
        public Image Image0
        {
            get {return image0;}
            set {image0 =value;}
        }        
        
        private Image image0To1;
        public Image Image0To1
        {
            get {return image0To1;}
            set {image0To1 =value;}
        }  
        
        private Image image1To0;
        public Image Image1To0
        {
            get {return image1To0;}
            set {image1To0 =value;}
        }  
        private bool onOff;
        public bool Checked
        {
            get {return onOff;}
            set{onOff = value;
                // Repaints so that a state set from code appears at once.
                this.Invalidate();
            }
        }

        public ImageRadioButton()
        {
            bPushed = false;
            onOff = false;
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
                brush = new SolidBrush(this.Parent.BackColor);
            }
            else
            {
                brush = new SolidBrush(Color.LightGray);
            }
            gdi.FillRectangle( brush, this.ClientRectangle );                       

            // Nothing but the fill is drawn unless both state images are set. The target rectangle
            // takes Image0's size and centering, and DrawImage scales the current image into it,
            // so Image1 is stretched to Image0's size if the two differ.
            if (image0!= null && image1!=null)
            {
                int iLeft = ( this.Width - image0.Width ) / 2;
                int iTop = ( this.Height - image0.Height ) / 2;
                if ( bPushed == false )
                {
                    rectangle = new Rectangle(iLeft,iTop,image0.Width, image0.Height);
                }           
                else
                {
                    rectangle = new Rectangle( iLeft + 1, iTop + 1, image0.Width, image0.Height );
                }

                if (onOff == false)
                {
                    currentImage = image0;
                }
                else if (onOff == true)
                {
                    currentImage = image1;
                }
                gdi.DrawImage(currentImage,rectangle,new Rectangle(0,0,currentImage.Width,currentImage.Height),GraphicsUnit.Pixel);
             }



            // The overlay needs both transition images to be set, and it is drawn at the origin
            // without scaling.
            if (bPushed && image0To1!= null && image1To0 != null)
            {
                if(state == 2)
                {
                    gdi.DrawImage(image0To1,0,0);
                }
                else if(state == 3)
                {
                    gdi.DrawImage(image1To0,0,0);
                }
             }
            e.Graphics.DrawImage(m_bmpOffscreen,0,0);            
            gdi.Dispose();
            base.OnPaint (e);          
        }       
      

        protected override void OnPaintBackground(PaintEventArgs e)
        {
 
        }

         /// <summary>
         /// The flip is decided from currentImage rather than onOff, so it follows the image last
         /// painted. After a paint that drew Image0, a press sets onOff to true and state to 2, and
         /// the repaint then shows Image1 with the Image0To1 overlay.
         /// </summary>
         protected override void OnMouseDown(MouseEventArgs e)
        {
            
            bPushed = true;
            if(  currentImage == image0)
            {
                state = 2;
                onOff = true;
            }
            else if ( currentImage == image1)
            {
                state = 3;  
                onOff = false;              
            }
                this.Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            bPushed = false;
           
            this.Invalidate();
        }
        /// <summary>
        /// Returns the color of the top-left pixel of a bitmap copy of the image.
        /// </summary>
        private Color BackgroundImageColor(Image image)
        {
          
            Bitmap bit = new Bitmap(image);

            return bit.GetPixel(0,0);  

        }
    }
}
