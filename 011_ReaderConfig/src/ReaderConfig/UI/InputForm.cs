/*
 * Asks for a new profile name in a single text box built in code, shifted down on Windows CE 5, 6
 * and 7. Apply returns Yes only when the name is not empty, has no invalid file-name characters,
 * and no file named after it with an .xml extension exists yet in the user profile folder. The
 * caller reads the accepted name through ProfileName, and Cancel returns No.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Helper.File.Setting;

namespace ReaderConfig.UI
{
    public partial class InputForm : Form
    {
        #region Initialization
        private ReaderConfig.Setting.LanguageSetting language = ReaderConfig.Setting.LanguageSetting.GetInstance();

        public InputForm()
        {
            InitializeComponent();
            this.MaximizeBox = false;

            InitializeUIConrols();
        }

        public void InitializeUIConrols()
        {
            TaltaTo.Mobile.Utility.Platform.PlatformID platformType = TaltaTo.Mobile.Utility.Platform.GetID();
            TaltaTo.Mobile.Utility.DeviceModel platformModelType = TaltaTo.Mobile.Utility.Platform.GetModelID();
            ReaderLayout layout = Global.getInstance().GetLayout;
            int topY = 10;

            if (platformType == TaltaTo.Mobile.Utility.Platform.PlatformID.PID_CE_5 || platformType == TaltaTo.Mobile.Utility.Platform.PlatformID.PID_CE_6 ||
                platformType == TaltaTo.Mobile.Utility.Platform.PlatformID.PID_CE_7)
            {
                this.WindowState = FormWindowState.Maximized;
                // On CE 5 to 7 the content starts 20 pixels per layout ratio lower, so at ratio 1
                // the label sits at 30.
                topY += 20 * layout.Ratio;
            }

            #region ProfileName

            this.label1 = new System.Windows.Forms.Label();
            this.label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(5, topY);
            this.label1.Name = "label1";
            this.label1.Size = layout.Label;
            this.label1.Text = language.STR_ProfileName;

            this.Controls.Add(label1);

            // The text box goes one layout.Space below the label.
            topY += layout.Space;

            this.txt_name = new System.Windows.Forms.TextBox();
            this.txt_name.BackColor = System.Drawing.Color.White;
            this.txt_name.Location = new System.Drawing.Point(5, topY);
            this.txt_name.MaxLength = 64;
            this.txt_name.Name = "txt_suffix";
            this.txt_name.Size = layout.Label2;
            this.txt_name.TabIndex = 9;

            this.Controls.Add(this.txt_name);

            #endregion
        }

        #endregion

        #region Properties

        /// <summary>
        /// Reads and writes the text box directly. Because the controls are created in the
        /// constructor, a name can be preset before the dialog is shown and read back after it
        /// returns Yes.
        /// </summary>
        public string ProfileName
        {
            get
            {
                return this.txt_name.Text;
            }
            set
            {
                this.txt_name.Text = value;
            }
        }

        #endregion

        // Event //

        #region Menu Event       

        private void mnu_apply_Click(object sender, EventArgs e)
        {
            // Each failed check shows a warning and returns, leaving the dialog open for another
            // try.
            if (string.IsNullOrEmpty(this.txt_name.Text))
            {
                MessageBox.Show(language.MSG_NameRequired, language.STR_Message, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            // Characters not allowed in a file name are rejected, because the name becomes part of
            // the file path below. The same message is shown as for a name that already exists.
            if (this.txt_name.Text.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                MessageBox.Show(language.MSG_ChangeName, language.STR_Message, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            // For the name "Store" the path is Info.UserProfilePath combined with "Store.xml". An
            // existing file at that path is refused rather than overwritten.
            string filename = Path.Combine(Info.UserProfilePath, this.txt_name.Text + ".xml");

            if (System.IO.File.Exists(filename))
            {
                MessageBox.Show(language.MSG_ChangeName, language.STR_Message, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            // Acceptance is reported as Yes and cancelling as No, so the caller has to test for
            // Yes.
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void mnu_cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }
        #endregion

        private void InputForm_Load(object sender, EventArgs e)
        {
            // The caption and menu texts are replaced with the current language strings when the
            // form loads.
            this.Text = language.AppName;
            mnu_apply.Text = language.STR_Apply;
            mnu_cancel.Text = language.STR_Cancel;
        }

    }
}
