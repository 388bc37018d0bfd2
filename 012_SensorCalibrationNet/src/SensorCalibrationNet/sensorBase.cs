/*
 * Holds the pieces the sensor tabs share. The constructor records the screen bounds and OS version
 * and creates a styled label, a picture box and a calibrate button. The button's click goes to the
 * virtual onCalibrationClick, so a subclass such as eCompass only places these controls and
 * overrides Open, Close and the click handler. Helpers scale bitmaps, report native return codes
 * and sample a background colour.
 */
using System;
using Microsoft.Win32;
using System.Drawing;
using System.Windows.Forms;

namespace SensorCalibrationNet
{
    public class sensorBase
    {
        protected Rectangle m_ScreenBound;
        protected System.Version m_Version;
        protected int iRet;
        protected TabPage m_TabePage;
        protected Button m_bt_Calibration;
        protected PictureBox m_pb_Base;
        protected Label m_lb_Description;

        /// <summary>
        /// Runs before the subclass constructor, so m_ScreenBound and the controls already exist
        /// when eCompass lays them out.
        /// </summary>
        public sensorBase()
        {
            m_ScreenBound = Screen.PrimaryScreen.Bounds;
            OperatingSystem m_OperateSystem = System.Environment.OSVersion;
            
            m_Version = m_OperateSystem.Version;

            m_lb_Description = new Label();
            m_lb_Description.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            m_lb_Description.ForeColor = System.Drawing.Color.White;
            m_lb_Description.Font = new Font("Tahoma", 8, FontStyle.Regular);
            

            m_pb_Base = new PictureBox();
            m_bt_Calibration = new Button();
            m_bt_Calibration.Size = new Size(72, 20);
            m_bt_Calibration.Text = "Calibrate";
            // The delegate binds the virtual method, so a click runs the subclass override.
            m_bt_Calibration.Click += new EventHandler(onCalibrationClick);

            if (m_ScreenBound.Width == 480)
            {
                m_bt_Calibration.Size = new Size(144, 40);
            }
        }

        public virtual void Open()
        { 
        }

        public virtual void Close()
        { 
        }

        public virtual void onCalibrationClick(object sender, EventArgs e)
        { 
        }

        /// <summary>
        /// Returns a new bitmap of the given size with the whole source stretched into it, for
        /// example any source drawn into 83x143. The source bitmap itself is left as it was.
        /// </summary>
        protected Bitmap changeSize(Bitmap source, Size size)
        {
            Bitmap backgroundBitmap = new Bitmap(size.Width, size.Height);

            using (Graphics gr = Graphics.FromImage(backgroundBitmap))
            {
                gr.DrawImage(source, new Rectangle(0, 0,backgroundBitmap.Width, backgroundBitmap.Height),
                                                                       new Rectangle(0, 0, source.Width, source.Height),
                                                                       GraphicsUnit.Pixel);
            }
            return backgroundBitmap;
        }

        /// <summary>
        /// Native calls return 0 for success. Any other value shows "&lt;funName&gt; fail.." and
        /// yields false.
        /// </summary>
        protected bool checkSuccess(int ret, string funName)
        {
            if (ret != 0)
            {
                string sMsg = string.Format("{0} fail..", funName);
                MessageBox.Show(sMsg, "error");
                
            }
          
             return (ret == 0) ? true : false;
        }

        /// <summary>
        /// Samples the top-left pixel of a copy of the image.
        /// </summary>
        protected Color BackgroundImageColor(Image image)
        {
            Bitmap bitmap = new Bitmap(image);
            return bitmap.GetPixel(0, 0);
        }
    }
}
