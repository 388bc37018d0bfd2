/*
 * Hosts the calibration window. The constructor saves the G-sensor's auto-suspend and orientation
 * settings, sets both to 0 and fixes the screen at Angle0, and Form1_Closed writes the saved
 * values back. On load, each sensor the device reports is built into tabControl1 and powered
 * through Open. The title is then replaced with a localized one when SensorCalibrationNet.xml
 * exists. The device query that decides the sensor set depends on the product series.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Reflection;
using ShareDLL;
namespace SensorCalibrationNet
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Filled only on the path for series other than TAURUS and CP60_WINCE in Form1_Load, and
        /// read again on that same path in Form1_Closed.
        /// </summary>
        private DEVICE_ID_INFO deviceInfo;
        private string m_CurrentFolder = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);

        private gSensor m_GSensor = null;
        private eCompass m_ECompass = null;
        private gyroscope m_Gyroscope = null;
        /// <summary>
        /// Auto-suspend and orientation values as found at start-up; Form1_Closed writes them back
        /// through warpAPI.
        /// </summary>
        private uint m_SuspState;
        private uint m_OritState;
        public Form1()
        {
            
            // These reads must come before the two Set calls below, or the saved values would be
            // the zeros written here and closing would not bring back the earlier settings.
            warpAPI.GetGSensorAutoSuspend(ref m_SuspState);
            warpAPI.GetGSensorOrientation(ref m_OritState);

            warpAPI.SetGSensorOrientation(0);
            warpAPI.SetGSensorAutoSuspend(0);

            Microsoft.WindowsCE.Forms.SystemSettings.ScreenOrientation = Microsoft.WindowsCE.Forms.ScreenOrientation.Angle0;
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            checkResolution();
            // On these two series, each sensor is chosen by a positive count from
            // GetDeviceIdItemNum for the id paired with it here (21, 24 or 25). Other series use
            // the DEVICE_ID_INFO fields instead.
            if (Common.GetProductSeries() == PRODUCT_SERIES.TAURUS || Common.GetProductSeries() == PRODUCT_SERIES.CP60_WINCE)
            {
                if (ShareDLL.Win32.P_Invoke.GetDeviceIdItemNum(21) > 0)
                {
                    m_GSensor = new gSensor(this.tabControl1);
                    m_GSensor.Open();
                }

                if (ShareDLL.Win32.P_Invoke.GetDeviceIdItemNum(24) > 0)
                {
                    // eCompass adds its own tab page in its constructor, so tabs appear in the
                    // order the sensors are created here. Open then switches the compass power on.
                    m_ECompass = new eCompass(this.tabControl1);
                    m_ECompass.Open();
                }

                if (ShareDLL.Win32.P_Invoke.GetDeviceIdItemNum(25) > 0)
                {
                    m_Gyroscope = new gyroscope(this.tabControl1);
                    m_Gyroscope.Open();
                }
            }
            else
            {
                deviceInfo = new DEVICE_ID_INFO();
                if (!Common.GetDeviceID(ref deviceInfo))
                {
                    this.Close();
                }
                checkResolution();

                if (deviceInfo.G_Sensor > 0)
                {
                    m_GSensor = new gSensor(this.tabControl1);
                    m_GSensor.Open();
                }

                if (deviceInfo.E_Compass > 0)
                {
                    m_ECompass = new eCompass(this.tabControl1);
                    m_ECompass.Open();
                }

                if (deviceInfo.Gyroscope > 0)
                {
                    m_Gyroscope = new gyroscope(this.tabControl1);
                    m_Gyroscope.Open();
                }
            }

            FileInfo LangFileInfo = new FileInfo(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\SensorCalibrationNet.xml");
            if (LangFileInfo.Exists)
            {
                XmlDocument xmldoc = new XmlDocument();//创建XmlDocument对象               
                xmldoc.Load(LangFileInfo.FullName);//加载Xml文件  
                // Formats the LCID as four uppercase hex digits, so 1033 becomes "0409" and the
                // node looked up is Lan_0409. When the file has no node for the current culture,
                // the 0409 node is used instead.
                string languageO = String.Format("{0:X4}", System.Globalization.CultureInfo.CurrentCulture.LCID);
                XmlNode xn = xmldoc.SelectSingleNode("//Form//Lan_" + languageO);
                if (xn == null)
                {
                    languageO = "0409";
                }
                XmlNode xnl = xmldoc.SelectSingleNode("//Form//Lan_" + languageO + "//Form1//Text");
                this.Text = xnl.InnerText;
            }
        }

        private void Form1_Closed(object sender, EventArgs e)
        {
            warpAPI.SetGSensorOrientation(m_OritState);
            warpAPI.SetGSensorAutoSuspend(m_SuspState);

            // TAURUS and CP60_WINCE use the id-number check here, as in Form1_Load. The G-sensor
            // is not closed in either branch.
            if (Common.GetProductSeries() == PRODUCT_SERIES.TAURUS || Common.GetProductSeries() == PRODUCT_SERIES.CP60_WINCE)
            {
                if (ShareDLL.Win32.P_Invoke.GetDeviceIdItemNum(24) > 0)
                {
                    m_ECompass.Close();
                }

                if (ShareDLL.Win32.P_Invoke.GetDeviceIdItemNum(25) > 0)
                {
                    m_Gyroscope.Close();
                }
            }
            else
            {
                if (deviceInfo.E_Compass == 1)
                {
                    m_ECompass.Close();
                }

                if (deviceInfo.Gyroscope == 1)
                {
                    m_Gyroscope.Close();
                }
            }
        }

        /// <summary>
        /// Fits the form to the primary screen's working area and lets the tab control fill it. On
        /// OS major version 6 the main menu is disposed first.
        /// </summary>
        private void checkResolution()
        {
            OperatingSystem m_OperateSystem = System.Environment.OSVersion;
            System.Version m_Version = m_OperateSystem.Version;
            if (m_Version.Major == 6)
            {
                this.mainMenu1.Dispose();
            }
            this.Size = Screen.PrimaryScreen.WorkingArea.Size;
            this.tabControl1.Dock = DockStyle.Fill;
        }
    }
}
