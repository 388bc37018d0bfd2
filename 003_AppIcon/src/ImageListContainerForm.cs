/*
 * Designer-built form whose content is a 32 by 32 ImageList filled from the form's resources: 45
 * images in order, so entry 0 is "resource" and entry N is resourceN.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;

namespace AppIcon
{
    public class ImageListContainerForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.ImageList iconList;

        public ImageListContainerForm() {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageListContainerForm));
            this.iconList = new System.Windows.Forms.ImageList();
            this.SuspendLayout();
            // 
            // iconList
            // 
            this.iconList.ImageSize = new System.Drawing.Size(32, 32);
            this.iconList.Images.Clear();
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource4"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource5"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource6"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource7"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource8"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource9"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource10"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource11"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource12"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource13"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource14"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource15"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource16"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource17"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource18"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource19"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource20"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource21"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource22"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource23"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource24"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource25"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource26"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource27"))));
            this.iconList.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource28"))));
            this.iconList.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource29"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource30"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource31"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource32"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource33"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource34"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource35"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource36"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource37"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource38"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource39"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource40"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource41"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource42"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource43"))));
            this.iconList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource44"))));
            // 
            // ImageListContainerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "ImageListContainerForm";
            this.Text = "ImageListContainerForm";
            this.ResumeLayout(false);
        }

    }
}
