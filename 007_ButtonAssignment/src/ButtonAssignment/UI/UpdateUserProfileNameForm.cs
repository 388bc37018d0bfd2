/*
 * Shows a full-screen, borderless dialog that collects a new profile name. The constructor builds
 * the controls, then replaces their text with strings from the LanguageSetting singleton. On load,
 * the layout is adjusted against Program._MainForm and the toolbar icon size is chosen. A toolbar
 * click either cancels or accepts a non-blank name, and callers then read ProfileName.
 */
namespace ButtonAssignment.UI
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
using ButtonAssignment.Setting;
using global::Helper.GUI;

    public class UpdateUserProfileNameForm : Form
    {
        private IContainer components;
        public TextBox txtNewProfileName;
        private Label labProfileName;
        private ImageList imageListToolbar32;
        private ImageList imageListToolbar16;
        private ToolBar toolBarMain;
        private ToolBarButton btnOK;
        private ToolBarButton btnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateUserProfileNameForm));
            this.txtNewProfileName = new System.Windows.Forms.TextBox();
            this.labProfileName = new System.Windows.Forms.Label();
            this.imageListToolbar32 = new System.Windows.Forms.ImageList();
            this.imageListToolbar16 = new System.Windows.Forms.ImageList();
            this.toolBarMain = new System.Windows.Forms.ToolBar();
            this.btnOK = new System.Windows.Forms.ToolBarButton();
            this.btnCancel = new System.Windows.Forms.ToolBarButton();
            this.SuspendLayout();

            this.txtNewProfileName.Location = new System.Drawing.Point(18, 42);
            this.txtNewProfileName.MaxLength = 20;
            this.txtNewProfileName.Name = "txtNewProfileName";
            this.txtNewProfileName.Size = new System.Drawing.Size(158, 21);
            this.txtNewProfileName.TabIndex = 1;

            this.labProfileName.Location = new System.Drawing.Point(18, 22);
            this.labProfileName.Name = "labProfileName";
            this.labProfileName.Size = new System.Drawing.Size(148, 20);
            this.labProfileName.Text = "Profile Name :";

            this.imageListToolbar32.ImageSize = new System.Drawing.Size(32, 32);
            this.imageListToolbar32.Images.Clear();
            this.imageListToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
            this.imageListToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource1"))));

            this.imageListToolbar16.Images.Clear();
            this.imageListToolbar16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource2"))));
            this.imageListToolbar16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource3"))));

            this.toolBarMain.Buttons.Add(this.btnOK);
            this.toolBarMain.Buttons.Add(this.btnCancel);
            this.toolBarMain.ImageList = this.imageListToolbar16;
            this.toolBarMain.Name = "toolBarMain";
            this.toolBarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMain_ButtonClick);

            this.btnOK.ImageIndex = 0;
            this.btnCancel.ImageIndex = 1;

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.toolBarMain);
            this.Controls.Add(this.labProfileName);
            this.Controls.Add(this.txtNewProfileName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "UpdateUserProfileNameForm";
            this.Text = "Add Profile";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.AddingForm_Load);

            this.ResumeLayout(false);
        }

        public UpdateUserProfileNameForm()
        {
            this.InitializeComponent();
            // This must run after InitializeComponent, because it overwrites the designer's "Add
            // Profile" and "Profile Name :" text on controls that only exist afterwards.
            this.InitLanguage();
        }

        public string ProfileName
        {
            get
            {
                // The text is returned untrimmed, so "  Home " comes back with its spaces, even
                // though validation trims.
                return this.txtNewProfileName.Text;
            }
        }

        private void InitLanguage()
        {
            LanguageSetting setting = LanguageSetting.GetInstance();

            this.Text = global::Helper.StringHelper.ToString(setting.Profile_Title);
            this.labProfileName.Text = global::Helper.StringHelper.ToString(setting.Profile_Name);
        }

        private void AddingForm_Load(object sender, EventArgs e)
        {
            VGAUIHelper.UpdateDlgItemForVGA(Program._MainForm, this);
            // Both the 16 and 32 pixel image lists are handed over, so the helper can swap which
            // one the toolbar uses.
            MobileUIHelper.SetToolbarIconSize(this.toolBarMain, this.imageListToolbar16, this.imageListToolbar32);
        }

        private void toolBarMain_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            if (e.Button == this.btnCancel)
            {
                // The cancel path skips validation entirely.
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }

            // Whitespace-only input such as "   " trims to length 0, so a warning is shown and
            // DialogResult stays unset, which keeps the dialog open.
            if (this.txtNewProfileName.Text.Trim().Length <= 0)
            {
                var info = ButtonAssignment.Setting.LanguageSetting.GetInstance().Profile_PleaseInputAProfileName;
                MessageBox.Show(info, ButtonAssignment.Setting.LanguageSetting.GetInstance().Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            else
            {
                // Setting DialogResult on a modal form closes it, so no Close call is needed here,
                // unlike the cancel path.
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
