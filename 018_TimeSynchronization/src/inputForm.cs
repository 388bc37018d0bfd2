/*
 * A small dialog lets the user type an NTP server name and appends it to a combo box owned by the
 * caller. On load it replaces its caption, label and button texts with strings from
 * TimeSynchronization.xml beside the executable, chosen by the current culture. OK adds the text
 * as the last item and selects it, while Cancel just closes the dialog. Closing also disables the
 * soft input panel.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Microsoft.WindowsCE.Forms;
using System.ComponentModel;
using System.Globalization;

namespace TimeSynchronization
{
    public class inputForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

		private Label enterLabel;
		private TextBox input_text;
		private Button okButton; 
		private Button cancelButton;
        /// <summary>
        /// The software keyboard is enabled while the dialog is shown, so text can be typed into
        /// the box.
        /// </summary>
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        private ComboBox sntp_combobox;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
			if (disposing)
			{
				if (components!=null)
				{
					components.Dispose();
				}
			}
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
            this.enterLabel = new Label();
            this.input_text = new TextBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.inputPanel1 = new InputPanel(this.components);
            this.SuspendLayout();
            // 
            // enterLabel
            // 
            this.enterLabel.Location = new System.Drawing.Point(8, 9);
            this.enterLabel.Name = "enterLabel";
            this.enterLabel.Size = new System.Drawing.Size(203, 25);
            this.enterLabel.Text = "Enter NTP server:";
            // 
            // input_text
            // 
            this.input_text.Location = new System.Drawing.Point(7, 37);
            this.input_text.Name = "input_text";
            this.input_text.Size = new System.Drawing.Size(204, 23);
            this.input_text.TabIndex = 1;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(13, 76);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(71, 20);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.ok_Button_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(135, 76);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(71, 20);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancel_Button_Click);
            // 
            // inputPanel1
            // 
            this.inputPanel1.Enabled = true;
            // 
            // inputForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(220, 106);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.input_text);
            this.Controls.Add(this.enterLabel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "inputForm";
            this.Text = "NTP Server";
            this.Load += new System.EventHandler(this.inputForm_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.inputForm_Closing);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// pf is the combo box that receives the entered server; the form keeps a reference to it
		/// and does not dispose it.
		/// </summary>
		public inputForm(ComboBox pf)
		{
			InitializeComponent();
            this.sntp_combobox = pf;
		}

		private void inputForm_Load(object sender, EventArgs e)
		{
			LoadXML();
		}

        private void LoadXML()
        {
            XmlDocument doc = new XmlDocument();

            string configPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\TimeSynchronization.xml";
            // Without the file, the texts set in InitializeComponent stay in place.
            if (!File.Exists(configPath))
            {
                return;
            }

            doc.Load(configPath);
            int Culture = CultureInfo.CurrentCulture.LCID;

            try
            {
                XmlNode xmlNode = null;

                // Each section name is the culture LCID in hex, e.g. 1028 is 0x0404 and 2052 is
                // 0x0804; any other culture falls back to Lan_0409.
                if (Culture == 1028)
                {
                    xmlNode = doc.SelectSingleNode("//Lan_0404//inputForm");
                }
                else if (Culture == 1049)
                {
                    xmlNode = doc.SelectSingleNode("//Lan_0419//inputForm");
                }
                else if (Culture == 2052)
                {
                    xmlNode = doc.SelectSingleNode("//Lan_0804//inputForm");
                }
                else if (Culture == 1042)
                {
                    xmlNode = doc.SelectSingleNode("//Lan_0412//inputForm");
                }
                else if (Culture == 1036)
                {
                    xmlNode = doc.SelectSingleNode("//Lan_040c//inputForm");
                }
                else
                {
                    xmlNode = doc.SelectSingleNode("//Lan_0409//inputForm");
                }

                if (xmlNode != null)
                {
                    this.Text = xmlNode.SelectSingleNode("Text").InnerText;
                }

                // If no section matched, xmlNode is null, this call throws into the empty catch,
                // and the remaining texts stay unchanged.
                XmlNode Labelnode = xmlNode.SelectSingleNode("Label");
                if (Labelnode != null)
                {
                    this.enterLabel.Text = Labelnode.SelectSingleNode("enterLabel").InnerText;
                }

                XmlNode Buttonnode = xmlNode.SelectSingleNode("Button");
                if (Buttonnode != null)
                {
                    this.okButton.Text = Buttonnode.SelectSingleNode("okButton").InnerText;
                }
                if (Buttonnode != null)
                {
                   this.cancelButton.Text = Buttonnode.SelectSingleNode("cancelButton").InnerText;
                }
            }
            catch
            { }
        }

        private void ok_Button_Click(object sender, EventArgs e)
        {
            this.sntp_combobox.Items.Add(input_text.Text);
            // Selects the item just added, which is the last one, e.g. index 3 when the list now
            // holds four items.
            this.sntp_combobox.SelectedIndex = this.sntp_combobox.Items.Count - 1;
            this.Close();
        }

        private void cancel_Button_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void inputForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Disabling the panel on close hides the software keyboard that was shown for the text
            // box.
            inputPanel1.Enabled = false;
        }
    }
}
