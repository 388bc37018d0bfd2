/*
 * Shows a password prompt and reports the outcome through DialogResult. The OK toolbar button
 * compares the typed text with the password stored in ButtonAssignmentSetting. A match sets OK and
 * closes the form. A mismatch shows a warning and leaves the form open for another try. Cancel
 * sets Cancel and closes.
 */
using System;
using System.Windows.Forms;
using ButtonAssignment.Setting;
using Helper.File.Setting;
using ButtonAssignment.ButtonControl.Default;
using ButtonAssignment.Button;
using Helper;
using Helper.GUI;

/// @addtogroup ButtonAssignment ButtonAssignment
/// @{

namespace ButtonAssignment.UI
{
    public partial class InputPasswordForm : Form
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public InputPasswordForm()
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
            this.Text = StringHelper.ToString("ButtonAssignment");
            this.labPassword.Text = StringHelper.ToString(setting.InputPassword_Password);
        }

        /// <summary>
        /// Process OK button
        /// </summary>
        private void doOK()
        {
            ButtonAssignmentSetting setting = AbstractXMLSetting<ButtonAssignmentSetting>.GetInstance();
            // This is exact string equality: case matters and nothing is trimmed, and an empty box
            // matches only an empty stored password.
            if (txtPassword.Text == setting.Password)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }

            // DialogResult stays unset on a mismatch, so the modal form remains open after the
            // warning is dismissed.
            LanguageSetting st = AbstractXMLSetting<LanguageSetting>.GetInstance();
            string message = st.InputPassword_IncorrectPassword;
            MessageBox.Show(message, st.Warning);
        }

        /// <summary>
        /// The event of toolbar button clicked
        /// </summary>
        private void toolBarMain_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            if (e.Button == this.btnOK)
            {
                this.doOK();
                return;
            }
            // Clicks on any toolbar button other than OK or Cancel are ignored.
            if (e.Button == this.btnCancel)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }
        }

        private void InputPasswordForm_Load(object sender, EventArgs e)
        {
            // Layout and toolbar icon size are adjusted at load time, after the constructor has
            // already set the localized texts.
            VGAUIHelper.UpdateDlgItemForVGA(Program._MainForm, this);
            MobileUIHelper.SetToolbarIconSize(this.mToolBar, mImgsToolbar16, mImgsToolbar32);
        }

        private void InputPasswordForm_KeyDown(object sender, KeyEventArgs e)
        {
        }
    }
}
/// @}
