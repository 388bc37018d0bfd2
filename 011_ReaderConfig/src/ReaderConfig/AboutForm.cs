/*
 * Fills the About dialog when it loads: the application name and assembly version, the reader
 * library version from the shared reader manager, the reader ID version, and a short name for the
 * detected scanner module. On Windows CE 5, 6 or 7 the form is maximized and its menu removed,
 * while on other platforms the designer's menu is kept.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using TaltaTo.Mobile.Controls;
using TaltaTo.Mobile.Utility;
using TaltaTo.Reader.Barcode;

using Helper.File.Setting;

namespace ReaderConfig
{
    public partial class AboutForm : Form
    {
        /// <summary>
        /// One reader manager instance from getInstance, held in a static field, supplies both the
        /// library version and the module type read in the Load handler.
        /// </summary>
        private static ReaderManager mManager = ReaderManager.getInstance();

        public AboutForm()
        {
            InitializeComponent();            
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            ReaderConfig.Setting.LanguageSetting language = ReaderConfig.Setting.LanguageSetting.GetInstance();
            
            this.Text = language.AppName;
           
            //Read the build version number.           
            lbl_app.Text = language.AppName;
            lbl_app_ver.Text = "V" + assembly.GetName().Version.ToString();
            // The V prefix is added only when the reported version has no V anywhere in it, so
            // "V2.1" stays as it is and "2.1" becomes "V2.1".
            if (mManager.Version.IndexOf("V") != -1)
            {
                lbl_dll_ver.Text = mManager.Version;
            }
            else 
            {
                lbl_dll_ver.Text = "V" + mManager.Version;
            }

            //Read reader id version.
            Version version = new Version();
            // An empty reader ID is shown as N/A rather than as a bare V.
            if (version.GetReaderID() != string.Empty)
            {
                lbl_id_ver.Text = "V" + version.GetReaderID();
            }
            else
            {
                lbl_id_ver.Text = "N/A";
            }

            // Maps each listed module value to its display name, and any value not listed shows
            // Unknown.
            switch (mManager.getDeviceModule)
            {
                case ReaderModule.MotoSE955:
                    lbl_type.Text = "SE955";
                    break;
                case ReaderModule.MotoSE965:
                    lbl_type.Text = " SE965";
                    break;
                case ReaderModule.MotoSE965_I:
                    lbl_type.Text = "SE965-I";
                    break;
                case ReaderModule.MotoSE965_E:
                    lbl_type.Text = "SE965-E";
                    break;
                case ReaderModule.TalvaVelSM1:
                    lbl_type.Text = "SM1";
                    break;
                case ReaderModule.MotoSE1524:
                    lbl_type.Text = "SE1524";
                    break;
                case ReaderModule.MotoSE4500:
                    lbl_type.Text = "SE4500";
                    break;
                case ReaderModule.MotoSE4507:
                    lbl_type.Text = "SE4507";
                    break;
                case ReaderModule.MotoSR4750:
                    lbl_type.Text = "SR4750";
                    break;
                case ReaderModule.MotoMR4750:
                    lbl_type.Text = "MR4750";
                    break;
                case ReaderModule.IntermecEX25:
                    lbl_type.Text = "EX25";
                    break;
                default:
                    lbl_type.Text = "Unknown";
                    break;
            }

            Platform.PlatformID PlatformType = Platform.GetID();
            // CE 5, 6 and 7 show the form full screen without the menu bar, and any other platform
            // reattaches mainMenu1, which the designer had already assigned.
            if (PlatformType == Platform.PlatformID.PID_CE_5 || PlatformType == Platform.PlatformID.PID_CE_6 ||
                PlatformType == Platform.PlatformID.PID_CE_7)
            {
                this.WindowState = FormWindowState.Maximized;
                this.Menu = null;
            }
            else
            {
                this.Menu = mainMenu1;
            }
        }
    }
}
