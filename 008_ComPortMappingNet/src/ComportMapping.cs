using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using RAPI_EXE;

namespace ComPortMappingNet
{
    /// <summary>
    /// Shows which peripheral each port COM1..COM9 is mapped to (from the device registry), lets
    /// the user map the peripherals of this device to other ports and writes the mapping to the
    /// registry. The drivers take a new mapping at the next start, so after a change the device
    /// can be soft-reset from here.
    /// </summary>
    public class ComportMapping : Form
    {
        const string NotMapped = "N/A";
        const int PortCount = 9;

        MSGPlayer msgPlayer;
        ComboBox[] portBoxes = new ComboBox[PortCount];
        Button apply_btn, reset_btn;
        Label status_lbl;
        List<string> shown = new List<string>();
        bool filling;

        public ComportMapping()
        {
            InitializeComponent();
            Icon = Properties.Resources.ComportMapping;
            msgPlayer = new MSGPlayer(this);
            msgPlayer.Text = "ComportMapping";
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            for (int i = 0; i < PortCount; i++)
            {
                Label l = new Label();
                l.Name = "com" + (i + 1) + "_lbl";
                l.Text = "COM" + (i + 1);
                l.Location = new Point(8, 10 + i * 26);
                l.Size = new Size(50, 20);
                Controls.Add(l);

                ComboBox box = new ComboBox();
                box.Name = "com" + (i + 1) + "_cbo";
                box.DropDownStyle = ComboBoxStyle.DropDownList;
                box.Location = new Point(64, 8 + i * 26);
                box.Size = new Size(150, 22);
                box.SelectedIndexChanged += new EventHandler(port_SelectedIndexChanged);
                Controls.Add(box);
                portBoxes[i] = box;
            }
            apply_btn = new Button();
            apply_btn.Name = "apply_btn";
            apply_btn.Text = "Apply";
            apply_btn.Location = new Point(8, 246);
            apply_btn.Size = new Size(100, 24);
            apply_btn.Click += new EventHandler(apply_btn_Click);
            reset_btn = new Button();
            reset_btn.Name = "reset_btn";
            reset_btn.Text = "Soft Reset";
            reset_btn.Location = new Point(114, 246);
            reset_btn.Size = new Size(100, 24);
            reset_btn.Enabled = false;
            reset_btn.Click += new EventHandler(reset_btn_Click);
            status_lbl = new Label();
            status_lbl.Name = "status_lbl";
            status_lbl.Location = new Point(8, 274);
            status_lbl.Size = new Size(224, 34);
            Controls.Add(apply_btn);
            Controls.Add(reset_btn);
            Controls.Add(status_lbl);

            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(240, 310);
            MinimizeBox = false;
            Name = "ComportMapping";
            Text = "COM Port Mapping";
            Load += new EventHandler(ComportMapping_Load);
            ResumeLayout(false);
        }

        private void ComportMapping_Load(object sender, EventArgs e)
        {
            if (Environment.OSVersion.Version.Major > 5)
            {
                Win32.SHDoneButton(Handle, Win32.SHDB_SHOW);
            }
            RotateForm();
            ShowMapping();
        }

        /// <summary>
        /// Called on WM_SETTINGCHANGE (MSGPlayer): the form takes the working area of the screen,
        /// which changes with the orientation.
        /// </summary>
        public void RotateForm()
        {
            Size = Screen.PrimaryScreen.WorkingArea.Size;
        }

        /// <summary>
        /// Reads the mapping from the registry; each port offers N/A, the peripherals this device
        /// has, and what the port holds now.
        /// </summary>
        private void ShowMapping()
        {
            ComMapping cm = new ComMapping();
            cm.Initial_CP60_ComPort();
            RAPI_EXE.Program.RegistryToArray(ref cm);
            shown = cm.Comport;

            List<string> peripherals = Peripherals();
            filling = true;
            for (int i = 0; i < PortCount; i++)
            {
                ComboBox box = portBoxes[i];
                box.Items.Clear();
                box.Items.Add(NotMapped);
                foreach (string p in peripherals) box.Items.Add(p);
                if (!box.Items.Contains(shown[i])) box.Items.Add(shown[i]);
                box.SelectedItem = shown[i];
            }
            filling = false;
        }

        /// <summary>
        /// The peripherals that can be moved to a port, as RegistryToArray finds them from the
        /// device configuration (DevCFG digits: 0 scanner, 1 RFID, 2 Bluetooth, 8 GPS; UART3 is
        /// always there, named by its driver).
        /// </summary>
        private static List<string> Peripherals()
        {
            string cfg = RAPI_EXE.Program.GetDeviceId();
            List<string> list = new List<string>();
            if (Convert.ToInt32(cfg[0].ToString(), 16) > 0) list.Add("Scanner");
            if (Convert.ToInt32(cfg[2].ToString()) > 0) list.Add("Bluetooth");
            list.Add(Uart3Name());
            if (Convert.ToInt32(cfg[1].ToString()) > 0) list.Add("RFID");
            if (Convert.ToInt32(cfg[8].ToString()) > 0) list.Add("GPS");
            return list;
        }

        /// <summary>
        /// The function of UART3 by its driver dll, named as RegistryToArray names it.
        /// </summary>
        private static string Uart3Name()
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Drivers\BuiltIn\UART3");
            string dll = key == null ? "uart.dll" : Convert.ToString(key.GetValue("Dll", "uart.dll"));
            switch (dll)
            {
                case "ms2_irda.dll": return "IRDA";
                case "ms2_cir.dll": return "CIR";
                case "ms2_fir.dll": return "FIR";
                default: return "EXTUART";
            }
        }

        /// <summary>
        /// A peripheral sits on one port: picking it for a port clears it from the port that had
        /// it.
        /// </summary>
        private void port_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (filling) return;
            ComboBox box = (ComboBox)sender;
            string name = (string)box.SelectedItem;
            if (name == NotMapped) return;
            filling = true;
            foreach (ComboBox other in portBoxes)
            {
                if (other != box && (string)other.SelectedItem == name) other.SelectedItem = NotMapped;
            }
            filling = false;
        }

        /// <summary>
        /// Writes the mapping chosen to the registry and reads it back; when it changed, the soft
        /// reset is offered.
        /// </summary>
        private void apply_btn_Click(object sender, EventArgs e)
        {
            List<string> mapping = new List<string>();
            foreach (ComboBox box in portBoxes) mapping.Add((string)box.SelectedItem);
            SetSettings.RegMapping(mapping);

            List<string> before = shown;
            ShowMapping();
            for (int i = 0; i < PortCount; i++)
            {
                if (before[i] != shown[i])
                {
                    reset_btn.Enabled = true;
                    status_lbl.Text = "Soft reset the device to use the new mapping.";
                    break;
                }
            }
        }

        private void reset_btn_Click(object sender, EventArgs e)
        {
            if (Member.SystemSoftReset() == 0)
            {
                status_lbl.Text = "Soft reset failed.";
            }
        }
    }
}
