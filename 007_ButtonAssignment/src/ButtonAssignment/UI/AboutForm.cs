using System;
using System.Windows.Forms;
using Helper.SystemEx;
using Helper.File.Setting;
using ButtonAssignment.Setting;
using Helper.Info;
using Helper.Platform;
using Helper;
using Helper.GUI;

/// @addtogroup ButtonAssignment ButtonAssignment
/// @{

namespace ButtonAssignment.UI
{
    public partial class AboutForm : Form
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AboutForm()
        {
            InitializeComponent();

            init_language();
        }

        /// <summary>
        /// Initializes all language related to UI
        /// </summary>
        public void init_language()
        {
            LanguageSetting setting = AbstractXMLSetting<LanguageSetting>.GetInstance();
            // The title and app name are fixed text. Only the version, from AppInfo.AppVersion,
            // varies.
            this.Text = StringHelper.ToString("ButtonAssignment");

            this.labAppInfo.Text = StringHelper.ToString("ButtonAssignment") + " v" + AppInfo.AppVersion;
        }

        /// <summary>
        /// The event of URL label clicked
        /// </summary>
        /// <param name="sender">Instance of Form</param>
        /// <param name="e">event</param>
        private void labURL_Click(object sender, EventArgs e)
        {
            string exe = "iesample.exe";
            string arguments = this.labURL.Text;
            ProcessHelper.createApplication(this, exe, arguments);
        }

        /// <summary>
        /// The event of UI load.
        /// </summary>
        /// <param name="sender">Instance of Form</param>
        /// <param name="e">event</param>
        private void AboutForm_Load(object sender, EventArgs e)
        {
            VGAUIHelper.UpdateDlgItemForVGA(Program._MainForm, this);
            // Both image lists are handed over, although only the 16-pixel list is attached to the
            // toolbar by the designer.
            MobileUIHelper.SetToolbarIconSize(this.mToolBar, mImgsToolbar16, mImgsToolbar32);
        }

        /// <summary>
        /// Display Dialog
        /// </summary>
        public DialogResult ShowDialog()
        {
            // Always returns OK, whatever closed the form, so callers cannot tell how it was
            // dismissed.
            base.ShowDialog();
            return DialogResult.OK;
        }

        private void toolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // The toolbar holds only one button, so any click closes the form.
            this.Close();
        }
    }
}
/// @}
