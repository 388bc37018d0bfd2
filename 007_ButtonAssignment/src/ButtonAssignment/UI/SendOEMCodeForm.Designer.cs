using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Helper.Attribut;

namespace ButtonAssignment.UI
{
    public partial class SendOEMCodeForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()

        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendOEMCodeForm));
            this.mImgsToolbar32 = new System.Windows.Forms.ImageList();
            this.mImgsToolbar16 = new System.Windows.Forms.ImageList();
            this.chkSendBlueOEMCode = new System.Windows.Forms.CheckBox();
            this.chkSendOrangeOEMCode = new System.Windows.Forms.CheckBox();
            this.toolBarMain = new System.Windows.Forms.ToolBar();
            this.btnOK = new System.Windows.Forms.ToolBarButton();
            this.btnCancel = new System.Windows.Forms.ToolBarButton();
            this.SuspendLayout();
            // 
            // mImgsToolbar32
            // 
            this.mImgsToolbar32.ImageSize = new System.Drawing.Size(32, 32);
            this.mImgsToolbar32.Images.Clear();
            this.mImgsToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
            this.mImgsToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource1"))));
            // 
            // mImgsToolbar16
            // 
            this.mImgsToolbar16.Images.Clear();
            this.mImgsToolbar16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource2"))));
            this.mImgsToolbar16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource3"))));
            // 
            // chkSendBlueOEMCode
            // 
            this.chkSendBlueOEMCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | 
                System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.chkSendBlueOEMCode.Checked = true;
            this.chkSendBlueOEMCode.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSendBlueOEMCode.Location = new System.Drawing.Point(4, 36);
            this.chkSendBlueOEMCode.Name = "chkSendBlueOEMCode";
            this.chkSendBlueOEMCode.Size = new System.Drawing.Size(233, 20);
            this.chkSendBlueOEMCode.TabIndex = 16;
            this.chkSendBlueOEMCode.Text = "Send Blue-key OEM code";
            // 
            // chkSendOrangeOEMCode
            // 
            this.chkSendOrangeOEMCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | 
                System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.chkSendOrangeOEMCode.Checked = true;
            this.chkSendOrangeOEMCode.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSendOrangeOEMCode.Location = new System.Drawing.Point(4, 61);
            this.chkSendOrangeOEMCode.Name = "chkSendOrangeOEMCode";
            this.chkSendOrangeOEMCode.Size = new System.Drawing.Size(233, 20);
            this.chkSendOrangeOEMCode.TabIndex = 17;
            this.chkSendOrangeOEMCode.Text = "Send Orange-key OEM code";
            // 
            // toolBarMain
            // 
            this.toolBarMain.Buttons.Add(this.btnOK);
            this.toolBarMain.Buttons.Add(this.btnCancel);
            this.toolBarMain.ImageList = this.mImgsToolbar16;
            this.toolBarMain.Name = "toolBarMain";
            this.toolBarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMain_ButtonClick);
            // 
            // btnOK
            // 
            this.btnOK.ImageIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.ImageIndex = 1;
            // 
            // SendOEMCodeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.toolBarMain);
            this.Controls.Add(this.chkSendOrangeOEMCode);
            this.Controls.Add(this.chkSendBlueOEMCode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "SendOEMCodeForm";
            this.Text = "Send OEM Code";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
        }
        #endregion

        private ImageList mImgsToolbar32;
        private ImageList mImgsToolbar16;
        private CheckBox chkSendBlueOEMCode;
        private CheckBox chkSendOrangeOEMCode;
        private ToolBar toolBarMain;
        private ToolBarButton btnOK;
        private ToolBarButton btnCancel;
    }
}
