/*
 * Runs the G-sensor tab. The constructor builds a description label, a picture box and a calibrate
 * button, places them, doubles every size and radius on a 480-wide screen, and applies localized
 * text when the XML file exists. Open powers the sensor and starts a 100 ms timer. On each tick
 * the marker image is drawn off the picture box centre by the X and Y readings scaled by
 * m_MaxRadius. A calibration click sets m_Is_Calibration, and the ticks then move the marker three
 * times around a precomputed circle before live readings resume. Each frame is composed in an
 * off-screen bitmap and copied through the picture box's Graphics, which Close disposes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Globalization;

namespace SensorCalibrationNet
{
    public class gSensor : sensorBase
    {

        private Timer m_Timer;
        private Bitmap m_BackgroundImg;
        private Bitmap m_CenterImg;
        private Graphics m_Graphic;

        private Size m_Size_Base;
        private Size m_Size_Center;
        private Size m_Size_Description;
        /// <summary>
        /// Pixels of marker offset per unit of sensor reading: 35, or 70 on the doubled layout.
        /// </summary>
        private int m_MaxRadius = 35;
        /// <summary>
        /// Radius in pixels of the circle the marker follows during calibration: 20, or 40 on the
        /// doubled layout.
        /// </summary>
        private int m_CircleRadius = 20;

        private bool m_Is_Calibration;

        /// <summary>
        /// Circle offsets, built on the first calibration and reused by later ones.
        /// </summary>
        private List<Point> pathPoints = new List<Point>();
        /// <summary>
        /// Frames drawn in the current calibration animation; reset to 0 when the animation
        /// finishes.
        /// </summary>
        private int m_Count;
        private int sliceCircle = 10;
        private Bitmap m_MixBackgroundImg;

        public void XmlLang()
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(lang_f.FullName);
            // The culture's LCID as four hex digits, so 1033 becomes "0409". When the XML has no
            // Lan_ element for that code, the "0409" section is used.
            string language = string.Format("{0:X4}", CultureInfo.CurrentCulture.LCID);
            XmlNode langRoot = xmldoc.SelectSingleNode("//Form//Lan_" + language);
            if (langRoot == null)
            {
                language = "0409";
            }
            XmlNode textList;
            // Each of the three lookups expects its node under the chosen language; a missing node
            // leaves textList null, and the InnerText read then throws.
            textList = xmldoc.SelectSingleNode("//Form//Lan_" + language + "//Form1//TabControl//tabControl1//g_sensor_page");
            m_TabePage.Text = textList.InnerText;
            textList = xmldoc.SelectSingleNode("//Form//Lan_" + language + "//Form1//Label//m_lb_Description_gSensor");
            m_lb_Description.Text = textList.InnerText;
            textList = xmldoc.SelectSingleNode("//Form//Lan_" + language + "//Form1//Button//m_bt_Calibration_gSensor");
            m_bt_Calibration.Text = textList.InnerText;
        }
        private FileInfo lang_f = new FileInfo(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\SensorCalibrationNet.xml");
        public gSensor(TabControl tabCtrl)
        {
            m_TabePage = new TabPage();
            m_TabePage.Name = "g_sensor_page";
            m_TabePage.Text = "G-Sensor";
            tabCtrl.TabPages.Add(m_TabePage);

            m_lb_Description.Name = "m_lb_Description_gSensor";
            m_lb_Description.Text = "Please put device on a level surface. Press calibrate to start.";
            m_TabePage.Controls.Add(m_lb_Description);

            m_pb_Base.Name = "m_pb_Base_gSensor";
            m_TabePage.Controls.Add(m_pb_Base);

            m_bt_Calibration.Name = "m_bt_Calibration_gSensor";
            m_TabePage.Controls.Add(m_bt_Calibration);

            m_Size_Base = new Size(150, 150);
            m_Size_Center = new Size(26, 26);
            m_Size_Description = new Size(184, 31);

            // At width 480 every size and radius is doubled, so the 150x150 base becomes 300x300
            // and m_MaxRadius becomes 70.
            if (m_ScreenBound.Width == 480)
            {
                m_Size_Base = new Size(m_Size_Base.Width * 2, m_Size_Base.Height * 2);
                m_Size_Center = new Size(m_Size_Center.Width * 2, m_Size_Center.Height * 2);
                m_Size_Description = new Size(m_Size_Description.Width * 2, m_Size_Description.Height * 2);
                m_MaxRadius = m_MaxRadius * 2;
                m_CircleRadius = m_CircleRadius * 2;
            }

            m_pb_Base.Size = m_Size_Base;
            m_lb_Description.Size = m_Size_Description;
            m_BackgroundImg = changeSize(SensorCalibrationNet.Properties.Resources.GsensorBackground, m_Size_Base);
            m_MixBackgroundImg = new Bitmap(m_BackgroundImg);
            m_CenterImg = changeSize(SensorCalibrationNet.Properties.Resources.GsensorCenterDisable, m_Size_Center);

            // Positions come from the tab page's size at construction time: the label, picture box
            // and button are centred horizontally, and the picture box also vertically.
            Point descriptionPos = new Point((m_TabePage.Width - m_Size_Description.Width) / 2, 5);
            m_lb_Description.Location = descriptionPos;

            Point posPb = new Point((m_TabePage.Width - m_Size_Base.Width) / 2, (m_TabePage.Height - m_Size_Base.Height) / 2);
            m_pb_Base.Location = posPb;

            Point calibrateBtPos = new Point((m_TabePage.Width - m_bt_Calibration.Width) / 2, m_pb_Base.Bottom + 15);
            m_bt_Calibration.Location = calibrateBtPos;

            m_TabePage.BackColor = BackgroundImageColor(m_BackgroundImg);
            // This Graphics is reused by every DrawCenter call until Close disposes it.
            m_Graphic = m_pb_Base.CreateGraphics();

            if (lang_f.Exists == true)
            {
                XmlLang();
            }
        }

        public override void Open()
        {
            if (checkSuccess(warpAPI.SetGSensorPower(1), "SetGSensorPower") == false)
            {
                return;
            }

            m_Timer = new Timer();
            m_Timer.Tick += m_Timer_Tick;
            // The 100 ms interval paces both live updates and the calibration animation.
            m_Timer.Interval = 100;
            m_Timer.Enabled = true;
        }
        public override void Close()
        {
            if (checkSuccess(warpAPI.SetGSensorPower(0), "SetGSensorPower") == false)
            {
                return;
            }

            m_Timer.Enabled = false;
            if (m_Graphic != null)
            {
                m_Graphic.Dispose();
            }
        }
        public override void onCalibrationClick(object sender, EventArgs e)
        {
            // The button is disabled before the call and enabled again if the calibration
            // request fails.
            m_bt_Calibration.Enabled = false;
            if (checkSuccess(warpAPI.CalibrateGSensor(), "CalibrateGSensor") == false)
            {
                m_bt_Calibration.Enabled = true;
                return;
            }
            // From here the ticks run the circle animation instead of reading the sensor, and the
            // button stays disabled until RunCircle finishes.
            m_Is_Calibration = true;
        }

        void m_Timer_Tick(object sender, EventArgs e)
        {
            if (m_Is_Calibration == false)
            {
                float[] gData = new float[3];
                checkSuccess(warpAPI.GetGSensorData(gData), "GetGSensorData");
                // Readings are scaled by m_MaxRadius and floored. With radius 35, an X of 0.5
                // gives 17 and a Y of -0.21 gives floor(-7.35) = -8.
                Point pos = new Point(Convert.ToInt32(Math.Floor(gData[0] * m_MaxRadius)), Convert.ToInt32(Math.Floor(gData[1] * m_MaxRadius)));
                DrawCenter(pos.X, pos.Y);
            }
            else
            {
                RunCircle();
            }
        }
        private void DrawCenter(int offsetX, int offsetY)
        {
            // Top-left corner that centres the marker: (150 - 26) / 2 = 62 on the normal layout.
            Point posBasePb = new Point((m_Size_Base.Width - m_Size_Center.Width) / 2, (m_Size_Base.Height - m_Size_Center.Height) / 2);
            // Y is subtracted because screen Y grows downward, so a positive reading moves the
            // marker up.
            Point pos = new Point(posBasePb.X + offsetX, posBasePb.Y - offsetY);

            using (Graphics graph = Graphics.FromImage(m_MixBackgroundImg))
            {
                // The clean background is painted first so the marker from the previous frame is
                // erased.
                graph.DrawImage(m_BackgroundImg, new Rectangle(0, 0, m_Size_Base.Width, m_Size_Base.Height), new Rectangle(0, 0, m_pb_Base.Width, m_pb_Base.Height), GraphicsUnit.Pixel);
                System.Drawing.Imaging.ImageAttributes imgAttribute = new System.Drawing.Imaging.ImageAttributes();
                // Pure green pixels in the marker image are treated as transparent, so the
                // background shows through them.
                imgAttribute.SetColorKey(Color.FromArgb(0, 255, 0), Color.FromArgb(0, 255, 0));
                graph.DrawImage(m_CenterImg, new Rectangle(pos.X, pos.Y, m_Size_Center.Width, m_Size_Center.Height), 0, 0, m_Size_Center.Width, m_Size_Center.Height, GraphicsUnit.Pixel, imgAttribute);
            }
            m_Graphic.DrawImage(m_MixBackgroundImg, new Rectangle(0, 0, m_MixBackgroundImg.Width, m_MixBackgroundImg.Height), new Rectangle(0, 0, m_MixBackgroundImg.Width, m_MixBackgroundImg.Height), GraphicsUnit.Pixel);
        }

        private void RunCircle()
        {
            if (pathPoints.Count == 0)
            {
                GetCirclePath();
            }

            // Three full laps end the animation: 10 points times 3 is 30 ticks, about three
            // seconds at 100 ms.
            if (m_Count == pathPoints.Count * 3)
            {
                m_bt_Calibration.Enabled = true;
                m_Is_Calibration = false;
                m_Count = 0;
                return;
            }

            // The modulo wraps the frame count onto the path, so counts 10 to 29 replay it.
            Point pos = pathPoints[m_Count % pathPoints.Count];
            DrawCenter(pos.X, pos.Y);
            m_Count++;
        }
        private void GetCirclePath()
        {
            // Starting at 2π is the same angle as 0, and each step adds 2π / 10, which is 36
            // degrees. With radius 20 the first two points round to (20, 0) and (16, 12), from
            // 16.18 and 11.76. Because DrawCenter inverts Y, the marker starts right of centre and
            // turns counterclockwise.
            double rad = (2 * Math.PI);
            for (int i = 0; i < sliceCircle; i++)
            {
                double X = m_CircleRadius * Math.Cos(rad);
                double Y = m_CircleRadius * Math.Sin(rad);
                pathPoints.Add(new Point(Convert.ToInt32(X), Convert.ToInt32(Y)));
                rad = rad + ((2 * Math.PI) / sliceCircle);
            }
        }
    }
}
