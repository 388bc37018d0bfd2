/*
 * Shows a fixed dialog with a label giving the program name and the running assembly's version,
 * and an OK button that closes it. The protected constructor takes the client size and font size,
 * and every bound is derived from that size, so a subclass only passes its own screen size.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace SignatureOnNet
{
    /// <summary>The about box: the program's name and version; OK closes it.</summary>
    public class AboutForm : Form
    {
        public Label labAppInfo;
        public Button okButton;

        public AboutForm() : this(new Size(240, 140), 9f) { }

        protected AboutForm(Size size, float fontSize)
        {
            Text = "About";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ClientSize = size;
            Font = new Font(FontFamily.GenericSansSerif, fontSize);
            labAppInfo = new Label
            {
                Name = "labAppInfo",
                Text = "SignatureOnNet v" + Assembly.GetExecutingAssembly().GetName().Version,
                TextAlign = ContentAlignment.MiddleCenter,
                Bounds = new Rectangle(10, 10, size.Width - 20, size.Height / 2),
            };
            // With 240 × 140 the button is 80 × 28 at x = (240 − 80) / 2 = 80 and y = 140 − 28 −
            // 10 = 102. The label fills 10, 10, 220 × 70 above it.
            okButton = new Button { Name = "okButton", Text = "OK", Size = new Size(size.Width / 3, size.Height / 5) };
            okButton.Location = new Point((size.Width - okButton.Width) / 2, size.Height - okButton.Height - 10);
            okButton.Click += new EventHandler(okButton_Click);
            Controls.Add(labAppInfo);
            Controls.Add(okButton);
        }

        void okButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
