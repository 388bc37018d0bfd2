/*
 * Runs an on-device updater that installs OS files and HP files from an SD card, in a full-screen
 * form laid out for 240x320. On load it works out the device kind, loads display texts from an
 * optional XML file, finds the SD card folder through the registry and picks normal or CYVATRA
 * mode. GetUpdateInfo then compares device and card versions and chooses which buttons to show and
 * where. The update handlers mount the SYSTEM and CAB partitions through Unlock.exe, check the OS
 * file list with UpdateFile and copy files in chunks with FileCopy, with a progress bar driven by
 * totals shared across calls. OS updates end in CreateFlag, which unmounts and cold-boots; CYVATRA
 * mode also copies setting folders, calls SetSettings in CYVATRAClient.dll and closes once the
 * deployment window is gone. The copy counters and size totals are form fields, so their values
 * carry over from one call to the next.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Text;

using Microsoft.WindowsCE.Forms;
using Microsoft.Win32;
using CYVATRA;

namespace UpdateAgent
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{


        #region Declaration -------------------------------------------------------------------

        // CYVATRAClient.dll整数值的定义
        public const int NORMAL_MODE     = 1;
        /// <summary>
        /// iUpdateMode holds either NORMAL_MODE or CYVATRA_MODE, and modeButton_Click switches only
        /// between these two values.
        /// </summary>
        public const int CYVATRA_MODE        = 68;
        /// <summary>
        /// After CheckOS, deviceType is either MOBILE_DEVICE or WINCE_DEVICE. TAURUS_DEVICE and
        /// TAURUS_MOBILE are used only as values of the local deviceStyle in UpdateFile.
        /// </summary>
        public const int MOBILE_DEVICE   = 48;
        public const int WINCE_DEVICE    = 150;
        public const int TAURUS_DEVICE   = 151;
        public const int TAURUS_MOBILE   = 0x9700;

        // 比较中使用的字符串
        private string sUpdate           = "UPDATE";
        /// <summary>
        /// TransferHPFile shows this text in msgLabel when it finishes. LoadXML can replace this
        /// text and the texts beside it.
        /// </summary>
        private string sFinish           = "FINISH";
        /// <summary>
        /// Shown in the title on load, and again when modeButton switches back to normal mode.
        /// </summary>
        private string sWaitUpdate       = "Update OS from SD card";
        /// <summary>
        /// Shown as the device version when the CYVATRA description turns off the OS part or the HP
        /// part.
        /// </summary>
        private string sNoOperation      = "No operation setting";

        // 设备我是使用的标签
        private bool bChangeFlash        = false;
        /// <summary>
        /// Stays null until LoadSDCard finds the registry value. Every card path is built as a
        /// backslash followed by this folder name.
        /// </summary>
        private string SDPath            = null;                // 获取SD卡的盘符
        /// <summary>
        /// Form1_Load sets this to CYVATRA_MODE only when IsCYVATRAMode finds both required files.
        /// </summary>
        private int iUpdateMode          = NORMAL_MODE;         // 判断MDS模式
        /// <summary>
        /// Set by CheckOS. It decides the key-assignment call, the full-screen overload, and which
        /// image files UpdateFile accepts.
        /// </summary>
        internal int deviceType          = MOBILE_DEVICE;       // 判断设备类型

        // byte计数
        private const int BUFFER_SIZE    = 40960;
        /// <summary>
        /// Set after the first TransferHPFile run and never cleared, so HP files are transferred at
        /// most once per form instance.
        /// </summary>
        private bool onceBool            = false;
        /// <summary>
        /// Index into fileArray used by TransferHPFile. It only ever increases.
        /// </summary>
        private int TransferNum          = 0;

        // 文件
        List<string> fileArray           = new List<string>();
        /// <summary>
        /// Buttons that GetUpdateInfo decides to show, in display order. Its count selects the
        /// ObjectMover overload.
        /// </summary>
        List<Control> ctlList            = new List<Control>();
        /// <summary>
        /// The CYVATRA description read by GetUpdateInfo. Its UpdateOS and UpdatePartition flags
        /// steer cyvatraButton_Click.
        /// </summary>
        private CYVATRA.Description describe = null;
        /// <summary>
        /// File names read from the card's FL list by UpdateFile. Later lines append to this list;
        /// they never clear it.
        /// </summary>
        private List<string> fileList    = new List<string>();
        /// <summary>
        /// Byte total of the current copy batch and the denominator of the progress percentage.
        /// UpdateFile and CopyHPFile add to it, and the handlers reset it before an HP batch.
        /// </summary>
        private long fileTotalSize       = 0;
        /// <summary>
        /// Bytes copied so far in the current batch. FileCopy adds to it after each read.
        /// </summary>
        private long readPosition        = 0;
        /// <summary>
        /// Index into fileList. FileCopy advances it on each call.
        /// </summary>
        private int iTransNumber         = 0;
        /// <summary>
        /// Rebuilt on every FileCopy call, sized either to BUFFER_SIZE or to the length of a small
        /// file.
        /// </summary>
        private byte[] buffer            = null;
        /// <summary>
        /// Kept as fields so FileCopy can close any stream left over from an earlier call before it
        /// opens new ones.
        /// </summary>
        private FileStream fileWriteStream;
        private FileStream fileReadStream;
        #endregion

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// All setup of state happens in Form1_Load; the constructor only builds the controls.
        /// </summary>
        public Form1()
		{
            InitializeComponent();
        }

        #region API --------------------------------------------------------------

        /// <summary>
        /// Called once, from cyvatraButton_Click, with an ASCII input buffer in unmanaged memory. A
        /// return of zero is treated there as success.
        /// </summary>
        [DllImport("CYVATRAClient.dll", EntryPoint = "SetSettings"
              , CharSet = CharSet.Unicode, SetLastError = true)]
        static internal extern Int32 SetSettings(UInt32 cbInput,
                                    IntPtr pInput, out UInt32 pcbOutput,
                                    out IntPtr ppOutput, IntPtr ppIRAPIStream, UInt32 dwReserved);

        /// <summary>
        /// WaitThread passes null and then a window title. The native function takes the class name
        /// first and the window name second, so the title is matched as the window name.
        /// </summary>
        [DllImport("coredll.dll")] 
        private static extern IntPtr FindWindow(String lpWindowName, String lpClassName);
#endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button exitButton;
        private System.Windows.Forms.Button updateButton;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.ProgressBar update_progressBar;
        private System.Windows.Forms.Label msgLabel;
        private System.Windows.Forms.Label dOSLabel;
        private System.Windows.Forms.Label uOSLabel;
        private System.Windows.Forms.Label deviceOSLabel;
        private System.Windows.Forms.Label updateOSLabel;
        private System.Windows.Forms.Label updateHPLabel;
        private System.Windows.Forms.Label deviceHPLabel;
        private System.Windows.Forms.Label uHPLabel;
        private System.Windows.Forms.Label dHPLabel;
        private System.Windows.Forms.Button osButton;
        private System.Windows.Forms.Button hpButton;
        private System.Windows.Forms.Button splashButton;
        private System.Windows.Forms.Button cyvatraButton;
        private System.Windows.Forms.Button modeButton;
        private System.Windows.Forms.Label versionLabel;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Only the designer container is released here. The stream fields are closed by
			// FileCopy itself.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.exitButton = new System.Windows.Forms.Button();
            this.updateButton = new System.Windows.Forms.Button();
            this.titleLabel = new System.Windows.Forms.Label();
            this.update_progressBar = new System.Windows.Forms.ProgressBar();
            this.msgLabel = new System.Windows.Forms.Label();
            this.dOSLabel = new System.Windows.Forms.Label();
            this.uOSLabel = new System.Windows.Forms.Label();
            this.deviceOSLabel = new System.Windows.Forms.Label();
            this.updateOSLabel = new System.Windows.Forms.Label();
            this.updateHPLabel = new System.Windows.Forms.Label();
            this.deviceHPLabel = new System.Windows.Forms.Label();
            this.uHPLabel = new System.Windows.Forms.Label();
            this.dHPLabel = new System.Windows.Forms.Label();
            this.osButton = new System.Windows.Forms.Button();
            this.hpButton = new System.Windows.Forms.Button();
            this.splashButton = new System.Windows.Forms.Button();
            this.cyvatraButton = new System.Windows.Forms.Button();
            this.modeButton = new System.Windows.Forms.Button();
            this.versionLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // exitButton
            // 
            this.exitButton.Location = new System.Drawing.Point(136, 244);
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new System.Drawing.Size(75, 33);
            this.exitButton.TabIndex = 4;
            this.exitButton.Text = "Close";
            this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // updateButton
            // 
            this.updateButton.Location = new System.Drawing.Point(23, 244);
            this.updateButton.Name = "updateButton";
            this.updateButton.Size = new System.Drawing.Size(75, 33);
            this.updateButton.TabIndex = 3;
            this.updateButton.Text = "Full update";
            this.updateButton.Click += new System.EventHandler(this.updateButton_Click);
            // 
            // titleLabel
            // 
            this.titleLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.titleLabel.ForeColor = System.Drawing.Color.DimGray;
            this.titleLabel.Location = new System.Drawing.Point(13, 13);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(214, 19);
            this.titleLabel.Text = "Update Image?";
            this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // update_progressBar
            // 
            this.update_progressBar.Location = new System.Drawing.Point(13, 240);
            this.update_progressBar.Name = "update_progressBar";
            this.update_progressBar.Size = new System.Drawing.Size(214, 26);
            // 
            // msgLabel
            // 
            this.msgLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.msgLabel.ForeColor = System.Drawing.Color.DimGray;
            this.msgLabel.Location = new System.Drawing.Point(13, 211);
            this.msgLabel.Name = "msgLabel";
            this.msgLabel.Size = new System.Drawing.Size(214, 26);
            this.msgLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dOSLabel
            // 
            this.dOSLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.dOSLabel.Location = new System.Drawing.Point(13, 38);
            this.dOSLabel.Name = "dOSLabel";
            this.dOSLabel.Size = new System.Drawing.Size(74, 20);
            this.dOSLabel.Text = "Device OS:";
            // 
            // uOSLabel
            // 
            this.uOSLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.uOSLabel.Location = new System.Drawing.Point(13, 76);
            this.uOSLabel.Name = "uOSLabel";
            this.uOSLabel.Size = new System.Drawing.Size(84, 20);
            this.uOSLabel.Text = "Update OS:";
            // 
            // deviceOSLabel
            // 
            this.deviceOSLabel.ForeColor = System.Drawing.Color.Blue;
            this.deviceOSLabel.Location = new System.Drawing.Point(13, 56);
            this.deviceOSLabel.Name = "deviceOSLabel";
            this.deviceOSLabel.Size = new System.Drawing.Size(214, 21);
            // 
            // updateOSLabel
            // 
            this.updateOSLabel.ForeColor = System.Drawing.Color.Red;
            this.updateOSLabel.Location = new System.Drawing.Point(13, 96);
            this.updateOSLabel.Name = "updateOSLabel";
            this.updateOSLabel.Size = new System.Drawing.Size(214, 21);
            // 
            // updateHPLabel
            // 
            this.updateHPLabel.ForeColor = System.Drawing.Color.Red;
            this.updateHPLabel.Location = new System.Drawing.Point(13, 178);
            this.updateHPLabel.Name = "updateHPLabel";
            this.updateHPLabel.Size = new System.Drawing.Size(214, 21);
            // 
            // deviceHPLabel
            // 
            this.deviceHPLabel.ForeColor = System.Drawing.Color.Blue;
            this.deviceHPLabel.Location = new System.Drawing.Point(13, 137);
            this.deviceHPLabel.Name = "deviceHPLabel";
            this.deviceHPLabel.Size = new System.Drawing.Size(214, 21);
            // 
            // uHPLabel
            // 
            this.uHPLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.uHPLabel.Location = new System.Drawing.Point(13, 158);
            this.uHPLabel.Name = "uHPLabel";
            this.uHPLabel.Size = new System.Drawing.Size(104, 20);
            this.uHPLabel.Text = "Update HP:";
            // 
            // dHPLabel
            // 
            this.dHPLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.dHPLabel.Location = new System.Drawing.Point(13, 117);
            this.dHPLabel.Name = "dHPLabel";
            this.dHPLabel.Size = new System.Drawing.Size(84, 20);
            this.dHPLabel.Text = "Device HP:";
            // 
            // osButton
            // 
            this.osButton.Location = new System.Drawing.Point(2, 200);
            this.osButton.Name = "osButton";
            this.osButton.Size = new System.Drawing.Size(75, 33);
            this.osButton.TabIndex = 11;
            this.osButton.Text = "OS update";
            this.osButton.Click += new System.EventHandler(this.osButton_Click);
            // 
            // hpButton
            // 
            this.hpButton.Location = new System.Drawing.Point(162, 200);
            this.hpButton.Name = "hpButton";
            this.hpButton.Size = new System.Drawing.Size(75, 33);
            this.hpButton.TabIndex = 12;
            this.hpButton.Text = "HP update";
            this.hpButton.Click += new System.EventHandler(this.hpButton_Click);
            // 
            // splashButton
            // 
            this.splashButton.Location = new System.Drawing.Point(84, 200);
            this.splashButton.Name = "splashButton";
            this.splashButton.Size = new System.Drawing.Size(75, 33);
            this.splashButton.TabIndex = 24;
            this.splashButton.Text = "Splash";
            this.splashButton.Click += new System.EventHandler(this.splashButton_Click);
            // 
            // cyvatraButton
            // 
            this.cyvatraButton.Location = new System.Drawing.Point(158, 178);
            this.cyvatraButton.Name = "cyvatraButton";
            this.cyvatraButton.Size = new System.Drawing.Size(75, 33);
            this.cyvatraButton.TabIndex = 36;
            this.cyvatraButton.Text = "Update";
            this.cyvatraButton.Click += new System.EventHandler(this.cyvatraButton_Click);
            // 
            // modeButton
            // 
            this.modeButton.Location = new System.Drawing.Point(75, 175);
            this.modeButton.Name = "modeButton";
            this.modeButton.Size = new System.Drawing.Size(75, 33);
            this.modeButton.TabIndex = 48;
            this.modeButton.Text = "Normal";
            this.modeButton.Click += new System.EventHandler(this.modeButton_Click);
            // 
            // versionLabel
            // 
            this.versionLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.versionLabel.ForeColor = System.Drawing.Color.Black;
            this.versionLabel.Location = new System.Drawing.Point(16, 278);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(211, 16);
            this.versionLabel.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.versionLabel);
            this.Controls.Add(this.modeButton);
            this.Controls.Add(this.cyvatraButton);
            this.Controls.Add(this.splashButton);
            this.Controls.Add(this.hpButton);
            this.Controls.Add(this.osButton);
            this.Controls.Add(this.exitButton);
            this.Controls.Add(this.updateButton);
            this.Controls.Add(this.updateHPLabel);
            this.Controls.Add(this.deviceHPLabel);
            this.Controls.Add(this.uHPLabel);
            this.Controls.Add(this.dHPLabel);
            this.Controls.Add(this.updateOSLabel);
            this.Controls.Add(this.deviceOSLabel);
            this.Controls.Add(this.uOSLabel);
            this.Controls.Add(this.dOSLabel);
            this.Controls.Add(this.msgLabel);
            this.Controls.Add(this.update_progressBar);
            this.Controls.Add(this.titleLabel);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Form1";
            this.Text = "UpdateAgent";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
            this.ResumeLayout(false);

		}
        #endregion

        #endregion

        #region ---- FormEvent -------------------------------------------------
        /// <summary>
        /// Starts with every control except exitButton hidden, so that GetUpdateInfo can show only
        /// the buttons that apply.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            updateOSLabel.Hide();   updateHPLabel.Hide();
            uOSLabel.Hide();        uHPLabel.Hide();
            update_progressBar.Hide();
            HideButton();
            exitButton.Show();

            // CheckOS must run first, because the key assignment, the full-screen call and
            // UpdateFile all branch on deviceType.
            CheckOS();    // 判断设备类型
            // 设置按键
            if (deviceType == MOBILE_DEVICE)
                WMfn.SetButtonAssignment(27, 997, IntPtr.Zero);
            else if (deviceType == WINCE_DEVICE)
                CEfn.SetButtonAssignment(27, 997, IntPtr.Zero);

            // WinCE devices use the FullScreenClass overload that takes a rectangle; all other
            // devices use the one-argument form.
            Rectangle rect = new Rectangle();
            if (deviceType == WINCE_DEVICE)
                FullScreenClass.SetFullScreen(true, ref rect);
            else 
                FullScreenClass.SetFullScreen(true);

            LoadXML();
            // Set after LoadXML so that a text supplied by the XML file is used. If the file gave
            // none, the built-in text stays.
            titleLabel.Text = sWaitUpdate; // 以防XML档读不到
            // LoadSDCard must come before IsCYVATRAMode and GetUpdateInfo, because both build
            // their paths from SDPath.
            LoadSDCard();
            if (IsCYVATRAMode())
                iUpdateMode = CYVATRA_MODE;
            GetUpdateInfo();

            // 顯示程式版本於畫面上
            String sAsseblyName;
            sAsseblyName = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            versionLabel.Text = "Ver: " + sAsseblyName;
        }
        private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Reverses the load-time setup: it restores the key assignment and leaves full screen,
            // using the same device-type branches.
            UnlockKeypad();
            Rectangle rect = new Rectangle();
            if (deviceType == WINCE_DEVICE)
                FullScreenClass.SetFullScreen(false, ref rect);
            else 
                FullScreenClass.SetFullScreen(false);
        }
        private void UnlockKeypad()
        {
            // Makes the same call as Form1_Load but with 998 instead of 997. It runs on close and
            // when the CYVATRA update finishes.
            if (deviceType == MOBILE_DEVICE)
                WMfn.SetButtonAssignment(27, 998, IntPtr.Zero);
            else if (deviceType == WINCE_DEVICE)
                CEfn.SetButtonAssignment(27, 998, IntPtr.Zero);
        }
        #endregion

        #region ---- Button Function -------------------------------------------

        /// <summary>
        /// 关闭
        /// </summary>
        private void exitButton_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        
        /// <summary>
        /// 隐藏所有按钮
        /// </summary>
        private void HideButton()
        {
            // Hides all seven buttons, including exitButton. Each handler that calls this decides
            // which buttons come back.
            updateButton.Hide();    exitButton.Hide();
            osButton.Hide();        hpButton.Hide();
            splashButton.Hide();
            cyvatraButton.Hide();       modeButton.Hide();  
        }

        /// <summary>
        /// Full update
        /// 若檢測到ＳＤ卡上存在ＯＳ和ＨＰ檔，選擇此項會自動升級
        /// </summary>
        private void updateButton_Click(object sender, System.EventArgs e)
        {           
            // Full update: check and copy the OS files, copy the HP files if the card has an HP
            // folder, then CreateFlag unmounts and cold-boots.
            HideButton();

            titleLabel.Text = "Update OS...";
            update_progressBar.Show();
            // Repaints now, because the copying below runs on the UI thread and would otherwise
            // block painting.
            this.Refresh();

            // Mounts SYSTEM and CAB so that the destination folders below exist.
            UnlockPartition();

            // When the image is rejected, both partitions are unmounted and the form closes
            // without copying anything.
            if (!UpdateFile()) {
                MountPartition("UNMOUNT SYSTEM");
                MountPartition("UNMOUNT CAB");
                MessageBox.Show("Unavailable Image.");
                this.Close();
                return;
            }
            // The loop counter is not the index. FileCopy increments iTransNumber on each call, so
            // each pass copies the next entry, starting from iTransNumber's current value (0 on a
            // fresh form).
            for (int i = 0; i < fileList.Count; i++)
                FileCopy(@"\" + SDPath + @"\_TALVAVEL_\OS\" + fileList[iTransNumber],
                    @"\SYSTEM\" + fileList[iTransNumber]);
                    
            if (Directory.Exists(@"\" + SDPath + @"\_TALVAVEL_\HP"))
            {
                titleLabel.Text = "Update HP...";
                update_progressBar.Value = 0;
                this.Refresh();
                // The totals restart at zero so the HP progress runs from 0 to 100 on its own
                // instead of continuing the OS total.
                fileTotalSize = 0;
                readPosition = 0;
                CopyHPFile(@"\" + SDPath + @"\_TALVAVEL_\HP");
            }

            CreateFlag();
        }

        /// <summary>
        /// OS update
        /// 檢測到OS存在後可以選此項，只升級OS
        /// </summary>
        private void osButton_Click(object sender, System.EventArgs e)
        {
            // OS-only update: the same checks and copies as the full update, without the HP step.
            HideButton();

            titleLabel.Text = "Update OS...";
            update_progressBar.Show();
            this.Refresh();   

            UnlockPartition();

            if(!UpdateFile()){ 
                MountPartition("UNMOUNT SYSTEM");
                MountPartition("UNMOUNT CAB");
                MessageBox.Show("Unavailable Image");
                this.Close();
                return ;
            }
            for (int i = 0; i < fileList.Count; i++)
                FileCopy(@"\" + SDPath + @"\_TALVAVEL_\OS\" + fileList[iTransNumber],
                    @"\SYSTEM\" + fileList[iTransNumber]);
                
            CreateFlag();
        }

        /// <summary>
        /// HP update
        /// 偵測到HP存在後可以選此項，只升級HP
        /// </summary>
        private void hpButton_Click(object sender, System.EventArgs e)
        {      
            // HP-only update: no UpdateFile check and no cold boot. The HP files go to CAB, and
            // then AutoLoader.exe is launched.
            HideButton();
            titleLabel.Text = "Update HP...";
            update_progressBar.Show();
            update_progressBar.Value = 0;
            this.Refresh();

            UnlockPartition();
            fileTotalSize = 0;
            readPosition = 0;
            CopyHPFile(@"\" + SDPath + @"\_TALVAVEL_\HP");

            // Runs only if the copy placed AutoLoader.exe in the CAB root; it is started with the
            // Direct argument.
            ExecuteFile(@"\CAB\AutoLoader.exe", "Direct");
        }

        /// <summary>
        /// Splash
        /// 檢查SD卡上是否存在Logo檔案，若存在則更新裝置的啟動畫面
        /// </summary>
        private void splashButton_Click(object sender, EventArgs e)
        {
            // Copies only VLOGO.bmp and leaves the other buttons visible, so further actions stay
            // possible afterwards.
            titleLabel.Text = "Update Splash";

            Cursor.Current = Cursors.WaitCursor;

            // MountPartition returns once Unlock.exe has started, not once the mount is done. The
            // loop therefore checks every second until \SYSTEM appears, with no time limit.
            MountPartition("MOUNT SYSTEM");
            while (true)
            {
                if (Directory.Exists(@"\SYSTEM"))
                    break;
                Thread.Sleep(1000);
            }
            // Overwrites any existing logo in SYSTEM. SYSTEM is unmounted again right after.
            File.Copy(@"\" + SDPath + @"\_TALVAVEL_\OS\VLOGO.bmp", @"\SYSTEM\VLOGO.bmp", true);
            MountPartition("UNMOUNT SYSTEM");

            titleLabel.Text = "Update Splash success";

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// CYVATRA update
        /// 偵測到MDS模式便會存在此按鈕，可一同升級OS和HP
        /// </summary>
        private void cyvatraButton_Click(object sender, System.EventArgs e)
        {
            // describe is set by GetUpdateInfo, the only place that adds cyvatraButton to the
            // visible list, so it is loaded whenever this button can be clicked.
            HideButton();
            update_progressBar.Show();
            this.Refresh();

            //若有OS.cip檔可進行OS升級
            if (describe.UpdateOS)
            {
                // The OS part runs only when the description's UpdateOS flag is set. It uses the
                // same checks as the OS-only update.
                titleLabel.Text = "Update OS...";
                UnlockPartition();

                if (!UpdateFile())
                {
                    MountPartition("UNMOUNT SYSTEM");
                    MountPartition("UNMOUNT CAB");
                    MessageBox.Show("Unavailable Image.");
                    this.Close();
                }
                else
                {
                    // Uses the same iTransNumber-driven indexing as updateButton_Click.
                    for (int i = 0; i < fileList.Count; i++) 
                        FileCopy(@"\" + SDPath + @"\_TALVAVEL_\OS\" + fileList[iTransNumber],
                            @"\SYSTEM\" + fileList[iTransNumber]);
                }
            }
            //若有HP檔可進行HP升級
            if (describe.UpdatePartition
                && Directory.Exists(@"\" + SDPath + @"\_TALVAVEL_\HP"))
            {
                // CAB is mounted again and given a second before the HP copy, because
                // MountPartition does not wait for Unlock.exe.
                MountPartition("MOUNT CAB");
                Thread.Sleep(1000);

                titleLabel.Text = "Update HP...";
                update_progressBar.Value = 0;
                this.Refresh();

                // The HP progress starts from zero, separate from any OS copy above.
                fileTotalSize = 0;
                readPosition = 0;
                CopyHPFile(@"\" + SDPath + @"\_TALVAVEL_\HP");
            }
            // Copies the card's CYVATRA folder and all its subfolders into USER_DATA, overwriting
            // existing files. DirectoryCopy throws if the source folder is missing.
            DirectoryCopy(@"\" + SDPath + @"\CYVATRA", @"\USER_DATA\CYVATRA", true);
            // The OEM File folder is copied only when it exists on the card.
            if (Directory.Exists(@"\" + SDPath + @"\OEM\File"))
                DirectoryCopy(@"\" + SDPath + @"\OEM\File", @"\USER_DATA\OEM\File", true);

            int ret = 0;
            UInt32 cbInput = 0;
            IntPtr pInput = IntPtr.Zero;

            // The input is the three ASCII bytes of "All", with no terminating zero, so cbInput is
            // 3. They are copied into unmanaged memory, which is freed right after the call.
            byte[] byteInput = System.Text.Encoding.ASCII.GetBytes("All");
            cbInput = (UInt32)byteInput.Length;
            pInput = Marshal.AllocHGlobal((int)cbInput);
            Marshal.Copy(byteInput, 0, pInput, byteInput.Length);

            UInt32 pcbOutput = 0;
            IntPtr ppOutput = IntPtr.Zero;
            IntPtr ppIRAPIStream = IntPtr.Zero;
            ret = SetSettings(cbInput, pInput, out pcbOutput, out ppOutput, ppIRAPIStream, 0);
            Marshal.FreeHGlobal(pInput);

            // On a nonzero result the partitions are unmounted and the code is shown in a message
            // box. The finishing steps below run in both cases.
            if (ret != 0)
            {
                MountPartition("UNMOUNT SYSTEM");
                MountPartition("UNMOUNT CAB");
                MessageBox.Show("Can't use CYVATRA: " + ret.ToString());
            }

            // The keypad is unlocked and exitButton shown, so the user can also close the form by
            // hand.
            titleLabel.Text = "Update finish";
            UnlockKeypad();
            update_progressBar.Hide();
            exitButton.Show();

            // Closing is handed to a background thread, so the UI stays responsive while the
            // deployment window is open.
            Thread thread = new Thread(WaitThread);
            thread.Start();
        }
        private void WaitThread()
        {
            // Gives the deployment window 2 seconds to appear, then checks every 100 ms until no
            // window with that title exists.
            Thread.Sleep(2000);
            while (true)
            {
                IntPtr ptAppFound = FindWindow(null, "CYVATRA Deployment");

                if (ptAppFound == IntPtr.Zero)
                {
                    break;
                }
                Thread.Sleep(100);
            }
            // Close must run on the UI thread, so this worker thread marshals it through Invoke.
            this.Invoke(new InvokeClose(this.Close));
        }
        private delegate void InvokeClose();

        /// <summary>
        /// Normal <-> CYVATRA
        /// 轉換MDS模式和正常模式
        /// </summary>
        private void modeButton_Click(object sender, System.EventArgs e)
        {
            // The button text names the mode the next click switches to. For example, leaving
            // CYVATRA mode sets the text to CYVATRA.
            if (iUpdateMode == CYVATRA_MODE)
            {
                titleLabel.Text = sWaitUpdate;
                modeButton.Text = "CYVATRA";
                iUpdateMode = NORMAL_MODE;
            }
            else if (iUpdateMode == NORMAL_MODE)
            {
                modeButton.Text = "Normal";
                iUpdateMode = CYVATRA_MODE;
            }

            HideButton();
            // ctlList must be cleared first, because GetUpdateInfo appends to it and lays out the
            // buttons by its count.
            ctlList.Clear();
            GetUpdateInfo();
        }

        #endregion

        #region ---- Function ----------------------------------------------------------

        #region ----- CopyHPFile -------------------------------------------------------

        /// <summary>
        /// 拷貝資料夾
        /// </summary>
        /// <param name="filePath">來源路徑</param>
        public delegate void InvokeProgress(int value);

        /// <summary>
        /// Walks the folder depth-first, handling subfolders before files, and adds each file's
        /// size to fileTotalSize and its path to fileArray. TransferHPFile runs from the first call
        /// that gets past its file loop, and onceBool blocks any later run. When the HP folder has
        /// no subfolders, that first call is the top-level one, after all files are listed.
        /// </summary>
        private void CopyHPFile(string filePath)
        {
            int i;
            string[] dirs = Directory.GetDirectories(filePath);
            for (i = 0; i < dirs.Length; i++) 
                CopyHPFile(dirs[i]);
            
            string[] files = Directory.GetFiles(filePath);
            FileStream fs;
            for (i = 0; i < files.Length; i++)
            {
                // Each file is opened only to read its length for the progress total.
                fs = new FileStream(files[i], FileMode.Open, FileAccess.Read);
                fileTotalSize += fs.Length; fs.Close();
                fileArray.Add(files[i]);
            }
            if (!onceBool)
            {
                TransferHPFile();
                onceBool = true;
            }
        }
        private void TransferHPFile()
        {
            // Copies files flat into CAB by file name alone: AutoLoader.exe and
            // LoaderBackground.png go to the CAB root, everything else to CAB\Default, which is
            // created if missing.
            if (Directory.Exists(@"\CAB"))
            {
                if (!Directory.Exists(@"\CAB\Default"))
                    Directory.CreateDirectory(@"\CAB\Default");
            }
            else
            {
                // Without \CAB nothing is copied and msgLabel is not updated.
                MessageBox.Show("CAB not found");
                return;
            }

            for (int i = 0; i < fileArray.Count; i++)
            {
                // TransferNum, not i, selects the entry. It starts at 0 and grows by one per file,
                // so on a fresh form it matches i.
                string tmp = Path.GetFileName(fileArray[TransferNum]);
                if (tmp != "AutoLoader.exe" && tmp != "LoaderBackground.png")
                    FileCopy(fileArray[TransferNum], @"\CAB\Default\" + tmp);
                else
                    FileCopy(fileArray[TransferNum], @"\CAB\" + tmp);

                TransferNum++;
            }
            // Shows the completion text, either the built-in FINISH or the text from the XML file.
            msgLabel.Text = sFinish;
        }

        #endregion

        /// <summary>
        /// 從系統取得設備類型
        /// </summary>
        private void CheckOS()
        {
            // Only the platform name decides the result. Names that sort after WinCE, such as
            // WinCEGeneric, give WINCE_DEVICE; names such as PocketPC or Smartphone sort before it
            // and give MOBILE_DEVICE.
            OperatingSystem osInfo = new OperatingSystem(Environment.OSVersion.Platform, 
                Environment.OSVersion.Version);
            PlatformID osType = osInfo.Platform;
            Version version = osInfo.Version;
            string machineName = SystemSettings.Platform.ToString();
            if (machineName.CompareTo("WinCE") > 0)
                deviceType = WINCE_DEVICE; 
            else
                deviceType = MOBILE_DEVICE;
        }
        
        #region ---- LoadXML ---------------------------------------

        /// <summary>
        /// 讀取 UpdateAgent.exe 的語系設定
        /// </summary>
        private void LoadXML()
        {
           
            // If UpdateAgent.xml is not beside the executable, all default texts stay. XmlResolver
            // is null, so no external references in the file are resolved.
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            if (!File.Exists(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\UpdateAgent.xml"))
                return;
            xmldoc.Load(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\UpdateAgent.xml");
            // A missing node makes SelectSingleNode return null, and the next InnerText then
            // throws. The empty catch keeps the texts set before that point and the defaults for
            // the rest.
            try
            {
                // Expects a mainForm element under Form with Text, Label and Button children. The
                // msgLabel element holds Update and Finish children.
                XmlNode root = xmldoc.SelectSingleNode("//Form//mainForm");
                this.Text = root.SelectSingleNode("Text").InnerText;

                XmlNode labelNode = root.SelectSingleNode("Label");
                sWaitUpdate = labelNode.SelectSingleNode("titleLabel").InnerText;
                sUpdate = labelNode.SelectSingleNode("msgLabel//Update").InnerText;
                sFinish = labelNode.SelectSingleNode("msgLabel//Finish").InnerText;
                dOSLabel.Text = labelNode.SelectSingleNode("dOSLabel").InnerText;
                dHPLabel.Text = labelNode.SelectSingleNode("dHPLabel").InnerText;
                uOSLabel.Text = labelNode.SelectSingleNode("uOSLabel").InnerText;
                uHPLabel.Text = labelNode.SelectSingleNode("uHPLabel").InnerText;
                
                XmlNode buttonNode = root.SelectSingleNode("Button");
                updateButton.Text = buttonNode.SelectSingleNode("updateButton").InnerText;
                exitButton.Text = buttonNode.SelectSingleNode("exitButton").InnerText;
                osButton.Text = buttonNode.SelectSingleNode("osButton").InnerText;
                hpButton.Text = buttonNode.SelectSingleNode("hpButton").InnerText;
                splashButton.Text = buttonNode.SelectSingleNode("splashButton").InnerText;
            }
            catch
            {
            }
        }

        #endregion

        #region ---- CYVATRA ---------------------------------------
        /// <summary>
        /// 取得SD卡所代表的字元
        /// </summary>
        private void LoadSDCard()
        {
            // Reads the Folder value of the SDMemory storage profile. If the key is absent, SDPath
            // stays null.
            RegistryKey FHKLM = null, FHSTKEY = null;
            FHKLM = Registry.LocalMachine;
            FHSTKEY = FHKLM.OpenSubKey(@"System\StorageManager\Profiles\SDMemory",true);

            if (FHSTKEY != null) {
                SDPath = FHSTKEY.GetValue("Folder").ToString();
                FHSTKEY.Close();
            }
            FHKLM.Close();
        }

        // MDS模式的判斷方式
        private bool IsCYVATRAMode()
        {
            // Both files must exist: the description file on the card and CYVATRAClient.dll in
            // \Windows.
            if (File.Exists(@"\" + SDPath + @"\CYVATRA\Settings\Description.xml")
                && File.Exists(@"\Windows\CYVATRAClient.dll"))
                return true;

            return false;
        }

        /// <summary>
        /// 取得升級檔案與系統版本之間的差異
        /// 顯示按鈕
        /// </summary>
        private void GetUpdateInfo()
        {            
            // Mounts both partitions, fills the version labels and ctlList for the current mode,
            // and places the buttons with the ObjectMover overload that matches the list's count.
            // It then unmounts the partitions. ctlList should be empty on entry.
            Cursor.Current = Cursors.WaitCursor;

            UnlockPartition();        

            // MDS模式
            if (iUpdateMode == CYVATRA_MODE)
            {
                // CYVATRA mode always lists cyvatraButton, modeButton and exitButton, in that
                // order, so it always uses the three-button row.
                ctlList.Add(cyvatraButton);
                describe = new CYVATRA.Description();
                // The result of XmlTool.Read replaces the object created on the line above.
                describe = (CYVATRA.Description)XmlTool.Read<CYVATRA.Description>(@"\" 
                    + SDPath + @"\CYVATRA\Settings\Description.xml");

                titleLabel.Text = "CYVATRA:" + describe.ProjectName;

                // For version files, only the first line is read, and only its first
                // space-separated token is shown. For example, the line "2.10 A" shows 2.10.
                if (describe.UpdateOS)
                {                   
                    if (File.Exists(@"\SYSTEM\version.cip"))
                    {
                        StreamReader sr = File.OpenText(@"\SYSTEM\version.cip");
                        string tmpVer = sr.ReadLine(); sr.Close();

                        string[] osVersionStr = tmpVer.Split(' ');
                        deviceOSLabel.Text = osVersionStr[0];
                    }
                    if (File.Exists(@"\" + SDPath + @"\_TALVAVEL_\OS\version.cip"))
                    {
                        StreamReader sr = File.OpenText(@"\" + SDPath + @"\_TALVAVEL_\OS\version.cip");
                        string tmpVer = sr.ReadLine(); sr.Close();

                        string[] osVersionStr = tmpVer.Split(' ');
                        updateOSLabel.Text = osVersionStr[0];
                        updateOSLabel.Show(); uOSLabel.Show();
                    }
                }
                else
                {
                    deviceOSLabel.Text = sNoOperation;
                    uOSLabel.Hide(); updateOSLabel.Hide();
                }

                if (describe.UpdatePartition)
                {                    
                    // The device HP version comes from the version element of Version.xml under an
                    // HP root. If that file is absent, it comes from the first line of HPVer.txt.
                    if (File.Exists(@"\CAB\Default\Version.xml"))
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.Load(@"\CAB\Default\Version.xml");
                        XmlNode root = doc.SelectSingleNode("HP");

                        string tmpVer = root.SelectSingleNode("version").InnerText;
                        deviceHPLabel.Text = tmpVer;
                    }
                    else if (File.Exists(@"\CAB\Default\HPVer.txt"))
                    {
                        StreamReader sr = new StreamReader(@"\CAB\Default\HPVer.txt");
                        string tmpVer = sr.ReadLine(); sr.Close();

                        deviceHPLabel.Text = tmpVer;
                    }
                    if (File.Exists(@"\" + SDPath + @"\_TALVAVEL_\HP\Version.xml"))
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.Load(@"\" + SDPath + @"\_TALVAVEL_\HP\Version.xml");
                        XmlNode root = doc.SelectSingleNode("HP");

                        string tmpVer = root.SelectSingleNode("version").InnerText;
                        updateHPLabel.Text = tmpVer;
                        updateHPLabel.Show(); uHPLabel.Show();
                    }
                    else if (File.Exists(@"\" + SDPath + @"\_TALVAVEL_\HP\HPVer.txt"))
                    {
                        StreamReader sr = new StreamReader(@"\" + SDPath + @"\_TALVAVEL_\HP\HPVer.txt");
                        string tmpVer = sr.ReadLine(); sr.Close();

                        updateHPLabel.Text = tmpVer;
                        updateHPLabel.Show(); uHPLabel.Show();
                    }
                }
                else
                {
                    deviceHPLabel.Text = sNoOperation;
                    updateHPLabel.Hide(); uHPLabel.Hide();
                }
                ctlList.Add(modeButton);
            }


            // 正常模式
            else
            {
                // Normal mode adds one button per update found: osButton for an OS version file,
                // hpButton for an HP version file, updateButton when both are found, splashButton
                // for VLOGO.bmp, and modeButton when CYVATRA is available.
                if (File.Exists(@"\SYSTEM\version.cip"))
                {
                    StreamReader sr = File.OpenText(@"\SYSTEM\version.cip");
                    string tmpVer = sr.ReadLine(); sr.Close();

                    string[] osVersionStr = tmpVer.Split(' ');
                    deviceOSLabel.Text = osVersionStr[0];
                }

                if (File.Exists(@"\CAB\Default\Version.xml"))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(@"\CAB\Default\Version.xml");
                    XmlNode root = doc.SelectSingleNode("HP");

                    string tmpVer = root.SelectSingleNode("version").InnerText;
                    deviceHPLabel.Text = tmpVer;
                }
                else if (File.Exists(@"\CAB\Default\HPVer.txt"))
                {
                    StreamReader sr = new StreamReader(@"\CAB\Default\HPVer.txt");
                    string tmpVer = sr.ReadLine(); sr.Close();

                    deviceHPLabel.Text = tmpVer;
                }

                if (File.Exists(@"\" + SDPath + @"\_TALVAVEL_\OS\version.cip"))
                {
                    StreamReader sr = File.OpenText(@"\" + SDPath + @"\_TALVAVEL_\OS\version.cip");
                    string tmpVer = sr.ReadLine(); sr.Close();

                    string[] osVersionStr = tmpVer.Split(' ');
                    updateOSLabel.Text = osVersionStr[0];
                    updateOSLabel.Show(); uOSLabel.Show();
                    ctlList.Add(osButton);
                }
                if (File.Exists(@"\" + SDPath + @"\_TALVAVEL_\HP\Version.xml"))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(@"\" + SDPath + @"\_TALVAVEL_\HP\Version.xml");
                    XmlNode root = doc.SelectSingleNode("HP");

                    string tmpVer = root.SelectSingleNode("version").InnerText;
                    updateHPLabel.Text = tmpVer;
                    updateHPLabel.Show(); uHPLabel.Show();
                    ctlList.Add(hpButton);
                }
                else if (File.Exists(@"\" + SDPath + @"\_TALVAVEL_\HP\HPVer.txt"))
                {
                    StreamReader sr = new StreamReader(@"\" + SDPath + @"\_TALVAVEL_\HP\HPVer.txt");
                    string tmpVer = sr.ReadLine(); sr.Close();

                    updateHPLabel.Text = tmpVer;
                    updateHPLabel.Show(); uHPLabel.Show();
                    ctlList.Add(hpButton);
                }
                // InitializeComponent leaves both update labels empty, so text in both here means
                // both card versions were read.
                if (updateHPLabel.Text != "" && updateOSLabel.Text != "")
                {
                    ctlList.Add(updateButton);
                }

                if (File.Exists(@"\" + SDPath + @"\_TALVAVEL_\OS\VLOGO.bmp"))
                {
                    ctlList.Add(splashButton);
                }
                if (IsCYVATRAMode())
                {
                    ctlList.Add(modeButton);
                }
            }

            // exitButton always comes last, so the list holds one to six buttons. For example,
            // finding OS and HP without a logo or CYVATRA gives os, hp, update and exit, which
            // uses the 2x2 layout.
            ctlList.Add(exitButton);

            switch (ctlList.Count)
            {
                case 1:
                    ObjectMover(ctlList[0]);
                    break;
                case 2:
                    ObjectMover(ctlList[0], ctlList[1]);
                    break;
                case 3:
                    ObjectMover(ctlList[0], ctlList[1], ctlList[2]);
                    break;
                case 4:
                    ObjectMover(ctlList[0], ctlList[1], ctlList[2], ctlList[3]);
                    break;
                case 5:
                    ObjectMover(ctlList[0], ctlList[1], ctlList[2], ctlList[3], ctlList[4]);
                    break;
                case 6:
                    ObjectMover(ctlList[0], ctlList[1], ctlList[2], ctlList[3], ctlList[4], ctlList[5]);
                    break;
            }

            // Partitions are unmounted even in CYVATRA mode. The handlers that need them mount
            // them again.
            MountPartition("UNMOUNT SYSTEM");
            MountPartition("UNMOUNT CAB");

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// 升級OS前需執行此Function
        /// 判斷待升級檔案是否支援此裝置的其硬體規格或OS
        /// </summary>
        private bool UpdateFile()
        {
            // 檢測FL檔是否存在
            if (!File.Exists(@"\" + SDPath + @"\_TALVAVEL_\OS\FL"))
                return false;

            // Returns true only when the FL list and the version file exist, the image matches
            // this device and platform, and every listed name is a plain name present on the card.
            // On success it adds the sizes of all listed files to fileTotalSize.
            int deviceStyle = 0;
            try{
                StreamReader sr = File.OpenText(@"\" + SDPath + @"\_TALVAVEL_\OS\version.cip");
                string line = sr.ReadLine();
                string[] verSplit = line.Split('.');

                // The fourth dot-separated field of the first version line picks the image family:
                // 60 gives WINCE_DEVICE, 97 gives TAURUS_DEVICE, and anything else leaves 0. If
                // the file is missing or the line has fewer than four fields, the method throws
                // and returns false.
                if (verSplit[3] == "60")
                    deviceStyle = WINCE_DEVICE;
                else if (verSplit[3] == "97")
                    deviceStyle = TAURUS_DEVICE;

                sr.Close();
            }catch{
                return false;
            }
            
            // Each line of FL is one file name to copy from the card's OS folder into \SYSTEM.
            StreamReader reader = File.OpenText(@"\" + SDPath + @"\_TALVAVEL_\OS\FL");

            while (!reader.EndOfStream)
                fileList.Add(reader.ReadLine());
            // 檢查OS轉換型態是否一致
            for (int i = 0; i < fileList.Count; i++)
            {
                // A listed FLASH.bin moves the family to its mobile variant: WINCE_DEVICE becomes
                // MOBILE_DEVICE and TAURUS_DEVICE becomes TAURUS_MOBILE. FLASH.bin is accepted
                // only on a running MOBILE_DEVICE, and NK.bin only on a WINCE_DEVICE.
                if (fileList[i] == "FLASH.bin")
                    if (deviceStyle == WINCE_DEVICE)
                        deviceStyle = MOBILE_DEVICE;
                    else if (deviceStyle == TAURUS_DEVICE)
                        deviceStyle = TAURUS_MOBILE;
                if (fileList[i] == "FLASH.bin" && deviceType != MOBILE_DEVICE)
                    return false;
                else if (fileList[i] == "NK.bin" && deviceType != WINCE_DEVICE)
                    return false;
            }

            RegistryKey FHKLM = null, FHSTKEY = null, FHKEY = null;

            // Reads the Platform value under Windows CE Tools and OrigName under Ident, both from
            // HKLM.
            FHKLM = Registry.LocalMachine;
            FHSTKEY = FHKLM.OpenSubKey(@"Windows CE Tools", true);
            string platform = (string)FHSTKEY.GetValue("Platform");
            FHKEY = FHKLM.OpenSubKey(@"Ident", true);           
            string oldName = (string)FHKEY.GetValue("OrigName");
            FHSTKEY.Close();

            // Example for the checks below: a fourth field of 60 with NK.bin listed keeps
            // WINCE_DEVICE and passes under the first GUID. A fourth field of 60 with FLASH.bin
            // listed becomes MOBILE_DEVICE and is refused under that GUID.
            FHKLM.Close();

            // 不同設備不可升版
            if (platform == "{733fbced-d7f5-46db-99d5-b96a8a7efdb8}" /*CE*/ && deviceStyle != WINCE_DEVICE)
                return false;
            else if (platform == "{8007c3cf-78a8-44bf-99d0-d26980477a1a}" /*Mobile*/ && deviceStyle != TAURUS_DEVICE)
                return false;
            else if (oldName == "CP60" && deviceStyle != WINCE_DEVICE && deviceStyle != MOBILE_DEVICE)
                return false;

            
            // bChangeFlash records that FLASH.bin or NK.bin is part of the update, so CreateFlag
            // will write the flag file.
            for (int i = 0; i < fileList.Count; i++)
            {
                if (fileList[i] == "FLASH.bin" || fileList[i] == "NK.bin")
                    bChangeFlash = true;
                // Names with folder parts are refused, so every source stays inside the card's OS
                // folder and every copy lands directly in \SYSTEM.
                if (!IsPlainFileName(fileList[i]))
                    return false;
                if (!File.Exists(@"\" + SDPath + @"\_TALVAVEL_\OS\" + fileList[i]))
                    return false;
            }

            // The sizes are added to any amount already in fileTotalSize, and that sum drives the
            // OS progress bar.
            foreach (string str in fileList.ToArray())
            {
                FileStream fs = new FileStream(@"\" + SDPath + @"\_TALVAVEL_\OS\" + str, FileMode.Open, FileAccess.Read);
                fileTotalSize += fs.Length;
                fs.Close();
            }
            
            return true;
        }

        /// <summary>
        /// 判斷FL清單中的名稱是否為單純檔名（不含路徑）
        /// </summary>
        private static bool IsPlainFileName(string name)
        {
            // NK.bin passes. sub\NK.bin fails, because Path.GetFileName returns NK.bin, which
            // differs from the input. An empty name, "." and ".." fail, and a name that makes
            // GetFileName throw ArgumentException returns false.
            try
            {
                return name.Length > 0 && name != "." && name != ".."
                    && Path.GetFileName(name) == name;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        /// <summary>
        /// 用於升級檔案拷貝
        /// </summary>
        /// <param name="fileFullPath">來源路徑與檔名</param>
        /// <param name="destFullPath">目的路徑與檔名</param>
        private void FileCopy(string fileFullPath, string destFullPath)
        {
            // Advancing iTransNumber first is what moves the callers' loops on to the next
            // fileList entry.
            iTransNumber++;

            // Closes streams left from a previous call. The destination file is then created or
            // truncated.
            if (fileReadStream != null)
                fileReadStream.Close();
            
            fileReadStream = new FileStream(fileFullPath, FileMode.Open, FileAccess.Read);
            
            if (fileWriteStream != null)
                fileWriteStream.Close();
            
            fileWriteStream = new FileStream(destFullPath, FileMode.Create, FileAccess.Write);

            long len = fileReadStream.Length;
            // Files larger than BUFFER_SIZE are copied in 40960-byte chunks, with a progress
            // update after each chunk. For example, 100000 bytes go as 40960, 40960 and 18080.
            if (len > BUFFER_SIZE)
            {
                buffer = new byte[BUFFER_SIZE];
                int readByte = 0; long bufferPos = 0;

                while (bufferPos < len)
                {
                    readByte = fileReadStream.Read(buffer, 0, BUFFER_SIZE);
                    fileWriteStream.Write(buffer, 0, readByte);

                    bufferPos += readByte;
                    readPosition += readByte;

                    // 計算比例後更新進度
                    InvokeProgress hander = new InvokeProgress(this.SynchProgressBar);
                    // Progress is readPosition as a percentage of fileTotalSize; for example,
                    // 61440 of 245760 bytes gives 25. This needs fileTotalSize to already hold the
                    // batch total. The call happens on the UI thread, so Invoke runs the update at
                    // once.
                    base.Invoke(hander, new object[] { (int)((readPosition * 100) / fileTotalSize) });
                }
            }
            else
            {
                // Smaller files are read in one call into a buffer of exactly their length. A
                // zero-length file still creates an empty destination file.
                buffer = new byte[len];
                int readByte = fileReadStream.Read(buffer, 0, (int)len);
                fileWriteStream.Write(buffer, 0, readByte);
                readPosition += readByte;

                InvokeProgress hander = new InvokeProgress(this.SynchProgressBar);
                base.Invoke(hander, new object[] { (int)((readPosition * 100) / fileTotalSize) });
            }
           
            fileReadStream.Close();
            fileWriteStream.Close();            
        }

        /// <summary>
        /// 若有不存在的區塊進行開啟
        /// </summary>
        private void UnlockPartition()
        {
            // 若未掛載則進行掛載
            if (!Directory.Exists(@"\SYSTEM"))
                MountPartition("MOUNT SYSTEM");
            if (!Directory.Exists(@"\CAB"))
                MountPartition("MOUNT CAB");

            // Waits one second in every case, because MountPartition does not wait for Unlock.exe
            // to finish.
            Thread.Sleep(1000);
        }
        /// <summary>
        /// 執行Unlock.exe
        /// </summary>
        private bool MountPartition(string arg)
        {
            // Starts Unlock.exe with the given command and returns whether the process started,
            // without waiting for it to exit. The commands used here are MOUNT and UNMOUNT for
            // SYSTEM and CAB, and COLDBOOT.
            Process myProcess = new Process();
            myProcess.StartInfo.FileName = "Unlock.exe";
            myProcess.StartInfo.Arguments = arg;
            myProcess.StartInfo.UseShellExecute = false;
            bool result = myProcess.Start();
            return result;
        }

        private void ExecuteFile(string filePath, string arg)
        {
            // Does nothing when the file is missing. Otherwise it starts the file with the
            // argument and returns without waiting.
            if (File.Exists(filePath))
            {
                Process myProcess = new Process();
                ProcessStartInfo myStartInfo = new ProcessStartInfo();

                myProcess.StartInfo.FileName = Path.GetFullPath(filePath);
                myProcess.StartInfo.UseShellExecute = false;
                myProcess.StartInfo.Arguments = arg;
                myProcess.Start();
            }
        }

        /// <summary>
        /// 複製資料夾（可含子資料夾）
        /// </summary>
        /// <param name="sourceDirName">來源路徑</param>
        /// <param name="destDirName">目的路徑</param>
        /// <param name="copySubDirs">是否複製子資料夾</param>
        private void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            // Copies the folder's files, overwriting existing ones and creating the destination
            // folder as needed. When copySubDirs is true it then recurses into each subfolder.
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            DirectoryInfo[] dirs = dir.GetDirectories();

            if (!dir.Exists)
                throw new DirectoryNotFoundException(
                    "Source directory does not exist or could not be found: " + sourceDirName);

            if (!Directory.Exists(destDirName))
                Directory.CreateDirectory(destDirName);

            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                string destPath = Path.Combine(destDirName, file.Name);
                file.CopyTo(destPath, true);
            }

            if (copySubDirs)
            {
                foreach (DirectoryInfo subDir in dirs)
                {
                    string destPath = Path.Combine(destDirName, subDir.Name);
                    DirectoryCopy(subDir.FullName, destPath, copySubDirs);
                }
            }
        }

        #endregion
       
        #region ---- UtilityFunction ------------------------------------------------------

        public void SynchProgressBar(int value)
        {
            // Invoke target for FileCopy. The value is a percentage within the bar's default range
            // of 0 to 100.
            update_progressBar.Value = value;
        }

        /// <summary>
        /// 升級OS時需要更動Flag，利用此Function產生
        /// </summary>
        private void CreateFlag()
        {
            // CP60
            if (bChangeFlash)
            {
                // Writes the empty file \SYSTEM\CP60Flag.111 only when the list had FLASH.bin or
                // NK.bin, and resets the flag so a later call does not write the file again.
                bChangeFlash = false;
                FileStream fs = File.Create(@"\SYSTEM\CP60Flag.111");
                fs.Close();
            }

            // 正常掛載需要執行，但有時會發生錯誤導致Crash出現Exception Dialog 
            // 進而無法冷開機
            try
            {
                MountPartition("UNMOUNT SYSTEM");
                MountPartition("UNMOUNT CAB");
            }
            catch { }
            // COLDBOOT is sent last, after the unmount requests, whatever their outcome.
            MountPartition("COLDBOOT");
        }

        /// <summary>
        /// 依照顯示按鈕的數量以及位置設定按鈕位置（複數按鈕表排排坐）
        /// </summary>
        private void ObjectMover(Control ctl1)
        {
            // Positions are for the 240x320 layout. times doubles them on portrait screens that
            // are not 320 high and stays 1 on landscape or square screens. For example, a 480x640
            // screen puts the single button at (272, 488).
            int height, width, times = 1;
            Rectangle rc = Screen.PrimaryScreen.Bounds;
            height = rc.Height;
            width = Screen.PrimaryScreen.Bounds.Width;
            if (height > width)
            {
                if (height == 320)
                    times = 1;
                else
                    times = 2;
            }
            ctl1.Location = new Point(136 * times, 244 * times);
            ctl1.Show();        
        }
        /// <summary>
        /// Two buttons side by side in the bottom row, in the same places as updateButton and
        /// exitButton in the designer.
        /// </summary>
        private void ObjectMover(Control ctl1, Control ctl2)
        {
            int height, width, times = 1;
            Rectangle rc = Screen.PrimaryScreen.Bounds;
            height = rc.Height;
            width = Screen.PrimaryScreen.Bounds.Width;
            if (height > width)
            {
                if (height == 320)
                    times = 1;
                else
                    times = 2;
            }
            ctl1.Location = new Point(23 * times, 244 * times);
            ctl2.Location = new Point(136 * times, 244 * times);
            ctl1.Show();
            ctl2.Show(); 
        }
        /// <summary>
        /// Three buttons in the bottom row at x 2, 81 and 159.
        /// </summary>
        private void ObjectMover(Control ctl1, Control ctl2, Control ctl3)
        {
            int height, width, times = 1;
            Rectangle rc = Screen.PrimaryScreen.Bounds;
            height = rc.Height;
            width = Screen.PrimaryScreen.Bounds.Width;
            if (height > width)
            {
                if (height == 320)
                    times = 1;
                else
                    times = 2;
            }
            ctl1.Location = new Point( 2 * times, 244  * times);
            ctl2.Location = new Point(81 * times, 244 * times);
            ctl3.Location = new Point(159 * times, 244 * times);
            ctl1.Show();    
            ctl2.Show();    
            ctl3.Show(); 
        }
        /// <summary>
        /// Four buttons in a 2x2 grid, with rows at y 200 and 244 and columns at x 23 and 136.
        /// </summary>
        private void ObjectMover(Control ctl1, Control ctl2, Control ctl3, Control ctl4)
        {
            int height, width, times = 1;
            Rectangle rc = Screen.PrimaryScreen.Bounds;
            height = rc.Height;
            width = Screen.PrimaryScreen.Bounds.Width;
            if (height > width)
            {
                if (height == 320)
                    times = 1;
                else
                    times = 2;
            }
            ctl1.Location = new Point(23 * times, 200 * times);
            ctl2.Location = new Point(136 * times, 200 * times);
            ctl3.Location = new Point(23 * times, 244 * times);
            ctl4.Location = new Point(136 * times, 244 * times);
            ctl1.Show();
            ctl2.Show();
            ctl3.Show();
            ctl4.Show();
        }
        /// <summary>
        /// Three buttons on the upper row and the last two centred on the bottom row. In normal
        /// mode, exitButton always ends up bottom right.
        /// </summary>
        private void ObjectMover(Control ctl1, Control ctl2, Control ctl3, Control ctl4, Control ctl5)
        {
            int height, width, times = 1;
            Rectangle rc = Screen.PrimaryScreen.Bounds;
            height = rc.Height;
            width = Screen.PrimaryScreen.Bounds.Width;
            if (height > width)
            {
                if (height == 320)
                    times = 1;
                else
                    times = 2;
            }
            ctl1.Location = new Point(2 * times, 200 * times);
            ctl2.Location = new Point(81 * times, 200 * times);
            ctl3.Location = new Point(159 * times, 200 * times);
            ctl4.Location = new Point(23 * times, 244 * times);
            ctl5.Location = new Point(136 * times, 244 * times);
            ctl1.Show();
            ctl2.Show();
            ctl3.Show();
            ctl4.Show();
            ctl5.Show();
        }
        /// <summary>
        /// Two rows of three buttons. This is the maximum normal mode can produce.
        /// </summary>
        private void ObjectMover(Control ctl1, Control ctl2, Control ctl3, Control ctl4, Control ctl5, Control ctl6)
        {
            int height, width, times = 1;
            Rectangle rc = Screen.PrimaryScreen.Bounds;
            height = rc.Height;
            width = Screen.PrimaryScreen.Bounds.Width;
            if (height > width)
            {
                if (height == 320)
                    times = 1;
                else
                    times = 2;
            }
            ctl1.Location = new Point(2 * times, 200  * times);
            ctl2.Location = new Point(81 * times, 200 * times);
            ctl3.Location = new Point(159 * times, 200 * times);
            ctl4.Location = new Point(2 * times, 244 * times);
            ctl5.Location = new Point(81 * times, 244 * times);
            ctl6.Location = new Point(159 * times, 244 * times);
            ctl1.Show();
            ctl2.Show();
            ctl3.Show();
            ctl4.Show();
            ctl5.Show();
            ctl6.Show();
        }

        #endregion

        #endregion
    }
}
