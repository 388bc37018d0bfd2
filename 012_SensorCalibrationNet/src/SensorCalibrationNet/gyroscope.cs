/*
 * Runs the gyroscope tab. The constructor adds a label, a picture box showing the disabled base
 * image and a calibrate button, doubles the sizes on a 480-wide screen, and applies localized text
 * when the XML file exists. Open powers the gyroscope and creates a one-second timer without
 * starting it. A calibration click requests calibration; only if that succeeds and the timer
 * exists does it disable the button and start the timer. The ticks then show four scan images and
 * then the enabled image, stop the timer and re-enable the button. Close only powers the gyroscope
 * off.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Xml;
using System.Globalization;
using ShareDLL;
using ShareDLL.Win32;

namespace SensorCalibrationNet
{
    public class gyroscope : sensorBase
    {
        private Timer m_Timer;
        private Size m_CurentSize;
        /// <summary>
        /// Animation step from 0 to 4. It returns to 0 on the last step, so the next calibration
        /// starts from the first scan image.
        /// </summary>
        private int m_CurrentStep;
        /// <summary>
        /// The button that raised the click, kept so the last tick can re-enable that same button.
        /// </summary>
        private Button bt_Calibration;
        public void XmlLang()
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(lang_f.FullName);
            // The LCID as four hex digits, with a fallback to the "0409" section when the XML has
            // none for it. A missing text node makes its InnerText read throw.
            string language = string.Format("{0:X4}", CultureInfo.CurrentCulture.LCID);
            XmlNode langRoot = xmldoc.SelectSingleNode("//Form//Lan_" + language);
            if (langRoot == null)
            {
                language = "0409";
            }
            XmlNode textList;
            textList = xmldoc.SelectSingleNode("//Form//Lan_" + language + "//Form1//TabControl//tabControl1//gyroscope_page");
            m_TabePage.Text = textList.InnerText;
            textList = xmldoc.SelectSingleNode("//Form//Lan_" + language + "//Form1//Label//m_lb_Description_gyroscope");
            m_lb_Description.Text = textList.InnerText;
            textList = xmldoc.SelectSingleNode("//Form//Lan_" + language + "//Form1//Button//m_bt_Calibration_gyroscope");
            m_bt_Calibration.Text = textList.InnerText;
        }
        private FileInfo lang_f = new FileInfo(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\SensorCalibrationNet.xml");
        public gyroscope(TabControl tabCtrl)
        {
            m_TabePage = new TabPage();
            m_TabePage.Name = "gyroscope_page";
            m_TabePage.Text = "Gyroscope";
            tabCtrl.TabPages.Add(m_TabePage);

            m_lb_Description.Name = "m_lb_Description_gyroscope";
            m_lb_Description.Text = "Please put device on a level surface. Press calibrate to start.";
            m_lb_Description.Size = new Size(184, 31);
            m_TabePage.Controls.Add(m_lb_Description);

            m_pb_Base.Name = "m_pb_Base_gyroscope";
            m_TabePage.Controls.Add(m_pb_Base);

            m_bt_Calibration.Name = "m_bt_Calibration_gyroscope";
            m_TabePage.Controls.Add(m_bt_Calibration);


            m_CurentSize = new Size(150, 150);

            // At width 480 the base image is 300x300 and the label 368x62, twice the defaults.
            if (m_ScreenBound.Width == 480)
            {
                m_CurentSize = new Size(300, 300);
                m_lb_Description.Size = new Size(368, 62);
            }

            Point descriptionPos = new Point((m_TabePage.Width - m_lb_Description.Width) / 2, 5);
            m_lb_Description.Location = descriptionPos;

            m_pb_Base.Size = m_CurentSize;
            m_pb_Base.Location = new Point((m_TabePage.Width - m_pb_Base.Width) / 2, (m_TabePage.Height - m_pb_Base.Height) / 2);
            m_bt_Calibration.Location = new Point((m_TabePage.Width - m_bt_Calibration.Width) / 2, m_pb_Base.Bottom + 15);

            m_pb_Base.Image = changeSize(SensorCalibrationNet.Properties.Resources.GyroscopeBaseDisable, m_CurentSize);

            m_TabePage.BackColor = BackgroundImageColor(m_pb_Base.Image);

            if (lang_f.Exists == true)
            {
                XmlLang();
            }
        }
        public override void Open()
        {
            if (checkSuccess(warpAPI.SetGyroscopePower(1), "SetGyroscopePower") == false)
            {
                // On failure m_Timer stays unset, so a later calibration click shows no animation.
                return;
            }

            m_Timer = new Timer();
            // The timer stays disabled until a calibration click succeeds.
            m_Timer.Interval = 1000;
            m_Timer.Tick += m_Timer_Tick;
        }
        public override void Close()
        {
            checkSuccess(warpAPI.SetGyroscopePower(0), "SetGyroscopePower");
        }
        public override void onCalibrationClick(object sender, EventArgs e)
        {
            bt_Calibration = (Button)sender;
            // The || stops at the first true test: a failed calibration request returns at once.
            // The timer check only applies after a successful request, and in that case the button
            // stays enabled.
            if (checkSuccess(warpAPI.CalibrateGyroscope(), "CalibrateGyroscope") == false || m_Timer == null)
            {
                return;
            }
            bt_Calibration.Enabled = false;
            m_Timer.Enabled = true;
        }
        void m_Timer_Tick(object sender, EventArgs e)
        {
            // Five ticks make one run. Steps 0 to 3 show scan images A to D, and step 4 shows the
            // enabled image, which stays until the next run, then stops the timer.
            switch (m_CurrentStep)
            {
                case 0:
                    m_pb_Base.Image = changeSize(SensorCalibrationNet.Properties.Resources.GyroscopeBaseScaneA, m_CurentSize);
                    m_CurrentStep++;
                    break;
                case 1:
                    m_pb_Base.Image = changeSize(SensorCalibrationNet.Properties.Resources.GyroscopeBaseScaneB, m_CurentSize);
                    m_CurrentStep++;
                    break;
                case 2:
                    m_pb_Base.Image = changeSize(SensorCalibrationNet.Properties.Resources.GyroscopeBaseScaneC, m_CurentSize);
                    m_CurrentStep++;
                    break;
                case 3:
                    m_pb_Base.Image = changeSize(SensorCalibrationNet.Properties.Resources.GyroscopeBaseScaneD, m_CurentSize);
                    m_CurrentStep++;
                    break;
                case 4:
                    m_pb_Base.Image = changeSize(SensorCalibrationNet.Properties.Resources.GyroscopeBaseEnable, m_CurentSize);
                    m_CurrentStep = 0;
                    bt_Calibration.Enabled = true;
                    m_Timer.Enabled = false;
                    break;
                default:
                    break;
            }
        }
    }
}
