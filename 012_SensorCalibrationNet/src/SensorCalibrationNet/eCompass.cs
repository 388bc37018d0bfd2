/*
 * Builds the e-compass tab and runs its calibration as a four-click sequence. The constructor
 * places the label, picture box and button from sensorBase on a new tab page and sizes them for
 * the screen. It also swaps in localized captions when SensorCalibrationNet.xml exists. Open and
 * Close switch the compass power. Each button click advances m_CurrentStep: the first starts
 * native calibration, the next two only change the guide picture, and the fourth ends calibration
 * and returns to step 0.
 */
using System;
using System.Windows.Forms;
using SensorCalibrationNet.Properties;
using System.Drawing;
using System.Threading;
using System.Xml;
using System.IO;
using System.Reflection;

namespace SensorCalibrationNet
{
    public class eCompass:sensorBase
    {
        private System.IO.FileInfo lang_f = new System.IO.FileInfo(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\SensorCalibrationNet.xml");
        private Size m_CurentSize;

        /// <summary>
        /// Position in the click sequence, from 0 to 3. Each click handles the current value, and
        /// step 3 resets it to 0, so it never leaves that range.
        /// </summary>
        private int m_CurrentStep = 0;

        /// <summary>
        /// Button captions kept by XmlLang for later clicks: calibrate is used at the start and end
        /// of the sequence, next in between.
        /// </summary>
        private string calibrate = string.Empty;
        private string next = string.Empty;

        /// <summary>
        /// Reads captions for the current culture, falling back to the 0409 node as Form1 does, and
        /// sets the tab title, the description and the first button caption.
        /// </summary>
        public void XmlLang()
        {
            XmlDocument xmldoc = new XmlDocument();//创建XmlDocument对象
            xmldoc.Load(lang_f.FullName);//加载Xml文件  
            string languageO = String.Format("{0:X4}", System.Globalization.CultureInfo.CurrentCulture.LCID);
            XmlNode xn = xmldoc.SelectSingleNode("//Form//Lan_" + languageO);
            if (xn == null)
            {
                languageO = "0409";
            }
            XmlNode xnl = xmldoc.SelectSingleNode("//Form//Lan_" + languageO + "//Form1//TabControl//tabControl1//e_compass_page");
            m_TabePage.Text = xnl.InnerText;

            xnl = xmldoc.SelectSingleNode("//Form//Lan_" + languageO + "//Form1//Label//m_lb_Description_eCompass");
            m_lb_Description.Text = xnl.InnerText; 

            xnl = xmldoc.SelectSingleNode("//Form//Lan_" + languageO + "//Form1//Button//m_bt_Calibration_eCompass//calibrate");
            calibrate = xnl.InnerText;
            m_bt_Calibration.Text = calibrate; 

            xnl = xmldoc.SelectSingleNode("//Form//Lan_" + languageO + "//Form1//Button//m_bt_Calibration_eCompass//next");
            next = xnl.InnerText;
        }

        public eCompass(TabControl tabCtrl)
        {
            m_TabePage = new TabPage();
            m_TabePage.Name = "e_compass_page";
            m_TabePage.Text = "E-Compass";
      
            tabCtrl.TabPages.Add(m_TabePage);

            m_lb_Description.Name = "m_lb_Description_eCompass";
            m_lb_Description.Text = "After pressing calibrate , rotate device in three directions as shown to calibrate";
            m_lb_Description.Size = new Size(211, 34);

            m_TabePage.Controls.Add(m_lb_Description);

            m_pb_Base.Name = "m_pb_Base_eCompass";
            m_TabePage.Controls.Add(m_pb_Base);

            m_bt_Calibration.Name = "m_bt_Calibration_eCompass";
            m_TabePage.Controls.Add(m_bt_Calibration);


            #region 布局
            // Default sizes for any screen width other than 480. At 480 the picture becomes
            // 146x250 and the label 422x68.
            m_CurentSize = new Size(83, 143);

            if (m_ScreenBound.Width == 480)
            {
                m_CurentSize = new Size(146, 250);
                m_lb_Description.Size = new Size(422, 68);
            }

            // Centres with integer division: a 211-wide label on a 240-wide page gets x = (240 -
            // 211) / 2 = 14.
            Point pt = new Point((m_TabePage.Width - m_lb_Description.Width) / 2, 5);

            m_lb_Description.Location = pt;
            m_pb_Base.Size = m_CurentSize;

            m_pb_Base.Location = new Point((m_TabePage.Width - m_pb_Base.Width) / 2
                                                              , (m_TabePage.Height - m_pb_Base.Height) / 2);

            m_bt_Calibration.Location = new Point((m_TabePage.Width - m_bt_Calibration.Width) / 2, m_pb_Base.Bottom + 15);
            #endregion
            
            // Scales the picture to m_CurentSize, then takes the page colour from the image's
            // top-left pixel so the page matches the picture's edge.
            m_pb_Base.Image = changeSize(Resources.EcompassCalibration,m_CurentSize);

            m_TabePage.BackColor = BackgroundImageColor(m_pb_Base.Image);

            if (lang_f.Exists)
            {
                XmlLang();
            }
        }

        public override void Open()
        {
            checkSuccess(warpAPI.SetECompassPower(1), "SetECompassPower");
        }

        public override void Close()
        {
            checkSuccess(warpAPI.SetECompassPower(0), "SetECompassPower");
        }

        public override void onCalibrationClick(object sender, EventArgs e)
        {
            Button bt = (Button)sender;

            switch (m_CurrentStep)
            {
                case 0:
                    bt.Text = next;
                    m_pb_Base.Image =changeSize( Resources.EcompassCalibrationXdirection,m_CurentSize);

                    // Calibration mode is switched on at the first click. The X, Y and Z pictures
                    // of steps 0 to 2 then guide the user's rotations until step 3 switches it
                    // off.
                    checkSuccess(warpAPI.CalibrateECompass(1), "CalibrateECompass");

                    // Advances whatever CalibrateECompass returns; a non-zero code only shows
                    // checkSuccess's message box.
                    m_CurrentStep++;
                    break;
                case 1:
                    bt.Text = next;
                    m_pb_Base.Image = changeSize(Resources.EcompassCalibrationYdirection,m_CurentSize);
                  
                    m_CurrentStep++;
                    break;
                case 2:
                    bt.Text = next;
                    m_pb_Base.Image = changeSize(Resources.EcompassCalibrationZdirection,m_CurentSize);

                    m_CurrentStep++;
                    break;
                case 3:
                    bt.Enabled = false;
                    // Ends calibration, then blocks the UI thread for 1.5 seconds with a wait
                    // cursor and the button disabled, before showing the finished picture and
                    // resetting to step 0.
                    checkSuccess(warpAPI.CalibrateECompass(0), "CalibrateECompass");

                    Cursor.Current = Cursors.WaitCursor;
                    Thread.Sleep(1500);
                    Cursor.Current = Cursors.Default;
                    bt.Enabled = true;

                    bt.Text = calibrate;
                    m_pb_Base.Image =changeSize( Resources.EcompassEnable,m_CurentSize);
                    m_CurrentStep = 0;
                    break;
            }

        }
    }
}
