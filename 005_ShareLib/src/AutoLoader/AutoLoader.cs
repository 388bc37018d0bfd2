using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using ShareLib;

namespace AutoLoader
{
    /// <summary>
    /// The loader screen of the hotfix partition (HP) update. The updaters copy the HP packages to
    /// \CAB\Default and AutoLoader.exe with LoaderBackground.png to \CAB, then start it as "Direct"
    /// or "Normal" (with "CYVATRA" after it when the CYVATRA agent starts it and waits for its
    /// end). It installs the packages (*.cab) of \CAB\Default one at a time with wceload, as the
    /// agent's own auto-installation does, hides the CAB and SYSTEM partitions again (the desktop's
    /// partition update leaves that to it) and closes.
    /// </summary>
    public class AutoLoader : Form
    {
        const string PackageFolder = @"\CAB\Default";
        const string BackgroundFile = @"\CAB\LoaderBackground.png";
        const string Installer = @"\Windows\wceload.exe";

        readonly string[] m_Args;
        readonly Log m_Log = new Log("AutoLoader");
        Label statusLabel;
        ProgressBar progressBar;

        public AutoLoader(string[] args)
        {
            m_Args = args;
            InitializeComponent();
        }

        void InitializeComponent()
        {
            statusLabel = new Label();
            progressBar = new ProgressBar();
            SuspendLayout();
            statusLabel.Name = "statusLabel";
            statusLabel.BackColor = Color.Transparent;
            statusLabel.Location = new Point(10, 230);
            statusLabel.Size = new Size(220, 40);
            statusLabel.Text = "Loading...";
            progressBar.Name = "progressBar";
            progressBar.Location = new Point(10, 275);
            progressBar.Size = new Size(220, 20);
            Name = "AutoLoader";
            Text = "AutoLoader";
            FormBorderStyle = FormBorderStyle.None;
            WindowState = FormWindowState.Maximized;
            ClientSize = new Size(240, 320);
            if (File.Exists(BackgroundFile))
            {
                BackgroundImage = Image.FromFile(Path.GetFullPath(BackgroundFile));
                BackgroundImageLayout = ImageLayout.Stretch;
            }
            Controls.Add(statusLabel);
            Controls.Add(progressBar);
            ResumeLayout(false);
        }

        /// <summary>"Direct" or "Normal" as the first argument; anything else closes at once.</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            m_Log.Writeln("Start " + string.Join(" ", m_Args));
            if (m_Args[0] != "Direct" && m_Args[0] != "Normal")
            {
                // closed once shown: a form closed while it loads cannot be shown by Application.Run
                BeginInvoke((Action)Close);
                return;
            }
            new Thread(Install) { IsBackground = true }.Start();
        }

        void Install()
        {
            string[] packages = Directory.Exists(PackageFolder) ? Directory.GetFiles(PackageFolder, "*.cab") : new string[0];
            Array.Sort(packages, StringComparer.OrdinalIgnoreCase);
            Invoke((Action)(() => progressBar.Maximum = Math.Max(packages.Length, 1)));
            for (int i = 0; i < packages.Length; i++)
            {
                string name = Path.GetFileName(packages[i]);
                string path = PackageFolder + @"\" + name;
                Invoke((Action)(() => statusLabel.Text = string.Format("Installing {0} ({1}/{2})", name, i + 1, packages.Length)));
                // waits for each install to end before the next
                bool started = Utilities.ExecuteFile(Installer, "/delete 0 /noui \"" + path + "\"");
                m_Log.Writeln(string.Format("Install {0} {1}", name, started ? "done" : "fail"));
                Invoke((Action)(() => progressBar.Value = i + 1));
            }
            Invoke((Action)(() => statusLabel.Text = "Finished"));
            DeviceUtilities.EnablePartition(false);
            Invoke((Action)Close);
        }
    }
}
