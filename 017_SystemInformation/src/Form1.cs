/*
 * Gathers hardware, firmware and radio details from native helper routines, the processor IOCTL,
 * the radio interface layer, the registry, a mounted version XML file and a module query, then
 * shows them in a two-level TreeView. The constructor decides whether a WWAN device exists and
 * opens a RIL handle if so. It then calls Loadsysinfo to fill the string fields and InitialUI to
 * build the tree with labels read from SystemInformation.xml; if either throws, defaultinfo builds
 * the same tree with fixed English labels. Radio queries are asynchronous: each request returns a
 * command id, rilResultCallback matches the reply to it, fills a shared field and signals
 * waithandle, and Loadsysinfo waits up to one second per request. Form1_Load fits the layout to
 * the screen width, and closing the form releases the RIL handle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.IO;  //for check filepath
using System.Text;

using System.Xml;

namespace SystemInformation
{
    /// <summary>
    /// Summary description for Form1.
    /// </summary>
    public class Form1 : System.Windows.Forms.Form
    {
        
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private TreeView treeView1;
	    /// <summary>
	    /// Item number passed to GetDeviceIdItemNum. The resulting WWAN_id decides whether RIL is
	    /// initialized and whether a WWAN node appears in the tree.
	    /// </summary>
	    private const int DEVICE_ID_WWAN = 7;
        /// <summary>
        /// Filled by rilResultCallback from a successful equipment-info reply. Loadsysinfo reads
        /// its szRevision only after waithandle has been signalled.
        /// </summary>
        public static RIL.RILEQUIPMENTINFO _equipmentInfo = new RIL.RILEQUIPMENTINFO();
        public static IntPtr cmdId = IntPtr.Zero;  // global command identity
        public static uint g_dwCode = 0;           // global return code
        public static IntPtr outputdata = IntPtr.Zero;
        /// <summary>
        /// One auto-reset event shared by all three RIL requests. Each successful reply Sets it
        /// once, and each WaitOne consumes one signal. The requests are sent one at a time, each
        /// followed by its own wait.
        /// </summary>
        public static AutoResetEvent waithandle = new AutoResetEvent(false);
		/// <summary>
		/// These public strings are filled by Loadsysinfo and mostly replaced by "N/A" when empty.
		/// InitialUI or defaultinfo then copy their current values into leaf nodes, so later
		/// changes to a field do not update the tree.
		/// </summary>
		public string DevDesc = string.Empty;
		public string DevCFG = string.Empty;
		public string SerialNum = string.Empty;
		public string SerialNumReadOnly = string.Empty;
		public string SerialNumPCBA = string.Empty;
		public string Manufactory = string.Empty;
		public string ManuDate = string.Empty;
		public string OsVer = string.Empty;
		public string BootloaderVer = string.Empty;
		public string MicroPVer = string.Empty;
		public string BTAddress = string.Empty;
		public string WiFiAddress = string.Empty;
		public string IMEI = string.Empty;
	    public string suuid = string.Empty;
        public string FlashSize = string.Empty;
        public string RAMSize = string.Empty;
        public string BTVersion = string.Empty;
        public string szProcessorSpeed = string.Empty;
        public string szProcessorName = string.Empty;
        public IntPtr hRil = IntPtr.Zero;
        /// <summary>
        /// A delegate handed to native code only as an argument may be garbage collected while the
        /// native side still calls it, so it is held in this field.
        /// </summary>
        RIL.RILRESULTCALLBACK resultCallback;   // kept referenced while hRil is open
        /// <summary>
        /// Command ids returned by the three RIL requests. They stay IntPtr.Zero until a request is
        /// sent, and rilResultCallback compares each reply's hrCmdID against them to decide which
        /// field the reply fills.
        /// </summary>
        IntPtr GetEquipmentInfoResult = IntPtr.Zero;
        IntPtr GetUserIdentityResult = IntPtr.Zero;
        IntPtr GetPhoneLockedStateResult = IntPtr.Zero;
        /// <summary>
        /// Receives exactly 15 bytes from the user-identity reply; Loadsysinfo decodes them as
        /// ASCII into imsi.
        /// </summary>
        byte[] pdata = new byte[15];
        /// <summary>
        /// Set only by the phone-locked-state reply. Loadsysinfo forces it to 0 on timeout, and
        /// only the value 1 leads to the IMSI request.
        /// </summary>
        UInt32 SIMState;
        public string imsi=string.Empty;
        public string radio = string.Empty;
        public string OSP=string.Empty;
	    string moduleVersion;
	    /// <summary>
	    /// Fixed text shown under the WWAN Mode label; nothing in this class assigns it again.
	    /// </summary>
	    public string wwan_mode="WCDMA";
        MsgWindow MsgWin;
		/// <summary>
		/// A major version above 5 selects the Function helpers over the MobileFunction helpers and
		/// also changes the menu and resize handling.
		/// </summary>
		Version osVersion;
		PlatformID platform;
	    /// <summary>
	    /// Zero means no WWAN device. Any other value opens RIL in the constructor and adds the
	    /// WWAN branch to the tree.
	    /// </summary>
	    int WWAN_id;
        private class LanType
        {
            public const string CHINESE = "Lan_0404";
            public const string SIMPLE_CHINESE = "Lan_0804";
            public const string ENG = "Lan_0409";
            public const string RUS = "Lan_0419";
        }

	    /// <summary>
	    /// The order of steps matters here. WWAN_id must be known before RIL is opened and before
	    /// the tree is built. The RIL handle must exist before Loadsysinfo, because Loadsysinfo
	    /// sends its radio requests on hRil.
	    /// </summary>
	    public Form1()
		{
            MsgWin = new MsgWindow(this);
            // Rebuilds an OperatingSystem from Environment.OSVersion; only its platform and
            // version are kept.
            OperatingSystem os = new OperatingSystem(Environment.OSVersion.Platform, Environment.OSVersion.Version);
            platform = os.Platform;
            osVersion = os.Version;

		    // On a major version above 5, Function supplies the WWAN item. Otherwise
		    // MobileFunction is tried, and any exception from it falls back to 1.
		    if (osVersion.Major > 5)
		    {
		        this.WWAN_id = Function.GetDeviceIdItemNum(DEVICE_ID_WWAN);
		    }
		    else
		    {
		        try
		        {
		            this.WWAN_id = MobileFunction.GetDeviceIdItemNum(DEVICE_ID_WWAN);
		        }
		        catch
		        {
                    // A nonzero fallback, so a failed lookup still opens RIL and shows the WWAN
                    // node.
                    this.WWAN_id = 1;
		        }
		    }

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // The delegate is stored in resultCallback within the same expression that passes it.
            // The return code is not checked. Later RIL calls are guarded by hRil != IntPtr.Zero,
            // so the radio queries are skipped when no handle was produced.
            if (WWAN_id != 0)
            {
                uint ret = (uint)RIL.RIL_Initialize(1, resultCallback = new RIL.RILRESULTCALLBACK(rilResultCallback), null, 0, 0, out hRil);
            }
            try
            {
                // Loadsysinfo must run first, because InitialUI copies the field values into nodes
                // at the moment it adds them.
                Loadsysinfo();
                InitialUI();
            }
            catch (Exception ex)
            {
                // Builds the tree with hard-coded English labels instead of the XML labels. Fields
                // that Loadsysinfo had not reached before the exception keep their initial values.
                defaultinfo();
            }

            // In both branches, a primary screen 320, 240, 640 or 480 pixels wide makes the form
            // fill the working area. Any other width keeps the designer's 240x268 client size. A
            // major version above 5 also disposes the main menu and turns off the minimize and
            // maximize boxes.
            if (osVersion.Major > 5)
            {
                mainMenu1.Dispose();
                this.MaximizeBox = false;
                this.MinimizeBox = false;

                if (Screen.PrimaryScreen.Bounds.Width == 320)
                {
                    this.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
                }
                else if (Screen.PrimaryScreen.Bounds.Width == 240)
                {
                    this.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
                }
                else if (Screen.PrimaryScreen.Bounds.Width == 640)
                {
                    this.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
                }
                else if (Screen.PrimaryScreen.Bounds.Width == 480)
                {
                    this.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
                }
            }
            else
            {
                if (Screen.PrimaryScreen.Bounds.Width == 320)
                {
                    this.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
                }
                else if (Screen.PrimaryScreen.Bounds.Width == 240)
                {
                    this.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
                }
                else if (Screen.PrimaryScreen.Bounds.Width == 640)
                {
                    this.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
                }
                else if (Screen.PrimaryScreen.Bounds.Width == 480)
                {
                    this.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
                }
            }
            
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only designer components are released here; the RIL handle is released separately in
			// Form1_Closed.
			if( disposing )
			{
				if(components != null)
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
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Location = new System.Drawing.Point(3, 3);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(234, 262);
            this.treeView1.TabIndex = 0;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.treeView1);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.Text = "System Information";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Closed += new System.EventHandler(this.Form1_Closed);
            this.ResumeLayout(false);
		}
		#endregion
		
        /// <summary>
        /// Cuts the string at its first NUL character, for example "ABC\0\0" becomes "ABC". A
        /// string with no NUL is left unchanged, and an empty string stays empty. It is used on
        /// fixed-width ASCII fields decoded from native buffers.
        /// </summary>
        private static void getsubstring(ref string gstr)
        {
            for (int i = 0; i < gstr.Length; i++)
            {
                if (gstr.Substring(i, 1) == "\0")
                {
                    gstr = gstr.Substring(0, i);
                    return;
                }
            }
        }

        /// <summary>
        /// Loads display labels from SystemInformation.xml into the static MsgString. The "item"
        /// and "MAC" lists are mapped by position, so their order in the file decides which label
        /// each category gets. The file needs at least nine item nodes and two MAC nodes; fewer
        /// throws, and the constructor then falls back to defaultinfo.
        /// </summary>
        private void GetXml()
        {
            MultiLan multilan = new MultiLan("SystemInformation.xml");
            //Modify the string of treeView here		    
            MsgString.Title = multilan.GetNodeText("Form1/Text");
            MsgString.ModelName = multilan.GetNodeText("Form1/TreeView/ModelName");
            MsgString.DeviceID = multilan.GetNodeText("Form1/TreeView/DeviceID");
            MsgString.UUID = multilan.GetNodeText("Form1/TreeView/UUID");
            MsgString.CPUModelName = multilan.GetNodeText("Form1/TreeView/CPUModelName");
            MsgString.Frequency = multilan.GetNodeText("Form1/TreeView/Frequency");
            MsgString.Flash = multilan.GetNodeText("Form1/TreeView/Flash");
            MsgString.RAM = multilan.GetNodeText("Form1/TreeView/RAM");
            MsgString.PCBANumber = multilan.GetNodeText("Form1/TreeView/PCBANumber");
            MsgString.ShippingNumber = multilan.GetNodeText("Form1/TreeView/ShippingNumber");
            MsgString.Manufacturer = multilan.GetNodeText("Form1/TreeView/Manufacturer");
            MsgString.ManufactureDate = multilan.GetNodeText("Form1/TreeView/ManufactureDate");
            MsgString.Version = multilan.GetNodeText("Form1/TreeView/Version");
            MsgString.Mode = multilan.GetNodeText("Form1/TreeView/Mode");
            MsgString.IMEI = multilan.GetNodeText("Form1/TreeView/IMEI");
            MsgString.IMSI = multilan.GetNodeText("Form1/TreeView/IMSI");
            MsgString.OS = multilan.GetNodeText("Form1/TreeView/OS");
            MsgString.MicroP = multilan.GetNodeText("Form1/TreeView/MicroP");
            MsgString.Radio = multilan.GetNodeText("Form1/TreeView/Radio");
            MsgString.Bootloader = multilan.GetNodeText("Form1/TreeView/Bootloader");
            MsgString.ServicePack = multilan.GetNodeText("Form1/TreeView/ServicePack");
            MsgString.HiddenPartitionVersion = multilan.GetNodeText("Form1/TreeView/HiddenPartitionVersion");
            MsgString.ReaderVersion = multilan.GetNodeText("Form1/TreeView/ReaderVersion");
            System.Collections.Generic.List<string> list_nodes;
            list_nodes = multilan.GetNodesTexts("Form1/TreeView/item");
            // Item positions 0 to 8 map to the top-level categories in the order InitialUI adds
            // them.
            MsgString.DeviceConfiguration=list_nodes[0];
            MsgString.CPU = list_nodes[1];
            MsgString.Memory = list_nodes[2];
            MsgString.ManufactureInfo = list_nodes[3];           
            MsgString.BT = list_nodes[4];
            MsgString.WiFi = list_nodes[5];           
            MsgString.WWAN = list_nodes[6];           
            // This overwrites the value read from TreeView/Version above. The same text therefore
            // labels the top-level Version node and the Version children under BT and UHF.
            MsgString.Version=list_nodes[7];
            MsgString.UHF=list_nodes[8];
            list_nodes = multilan.GetNodesTexts("Form1/TreeView/MAC");
            // MAC position 0 labels the Bluetooth address and position 1 labels the Wi-Fi address.
            MsgString.BTMAC=list_nodes[0];
            MsgString.WiFiMAC=list_nodes[1];
        }

		/// <summary>
		/// Adds the top-level categories in a fixed order, then walks them and picks a branch by
		/// comparing each node's text with the MsgString labels. If two category labels share the
		/// same text, the first matching branch in the chain fills both. Every label child receives
		/// exactly one value leaf, apart from the HP node.
		/// </summary>
		public void InitialUI()
		{
		    GetXml();
            this.Text = MsgString.Title;
            treeView1.Nodes.Add(MsgString.DeviceConfiguration);
            treeView1.Nodes.Add(MsgString.CPU);
            treeView1.Nodes.Add(MsgString.Memory);
            treeView1.Nodes.Add(MsgString.ManufactureInfo);
            treeView1.Nodes.Add(MsgString.BT);
            treeView1.Nodes.Add(MsgString.WiFi);
            // Without a WWAN device the WWAN category is never added, so its branch below never
            // matches.
            if (this.WWAN_id != 0)
            {
                treeView1.Nodes.Add(MsgString.WWAN);
            }
            treeView1.Nodes.Add(MsgString.Version);
            treeView1.Nodes.Add(MsgString.UHF);

            // Each category starts with no children, so Nodes[k] is always the k-th label added
            // just before it. Reordering the Add calls means the indexes must be changed too.
            for (int i = 0; i < treeView1.Nodes.Count; i++)
            {
                if (treeView1.Nodes[i].Text == MsgString.DeviceConfiguration)
                {
                    treeView1.Nodes[i].Nodes.Add(MsgString.ModelName);
                    treeView1.Nodes[i].Nodes[0].Nodes.Add(DevDesc);
                    treeView1.Nodes[i].Nodes.Add(MsgString.DeviceID);
                    treeView1.Nodes[i].Nodes[1].Nodes.Add(DevCFG);
                    treeView1.Nodes[i].Nodes.Add(MsgString.UUID);
                    treeView1.Nodes[i].Nodes[2].Nodes.Add(suuid);
                }
                else if (treeView1.Nodes[i].Text == MsgString.CPU)
                {
                    treeView1.Nodes[i].Nodes.Add(MsgString.ModelName);//Model Name
                    treeView1.Nodes[i].Nodes[0].Nodes.Add(szProcessorName);
                    treeView1.Nodes[i].Nodes.Add(MsgString.Frequency);//Frequency
                    treeView1.Nodes[i].Nodes[1].Nodes.Add(szProcessorSpeed);
                }
                else if (treeView1.Nodes[i].Text == MsgString.Memory)
                {
                    treeView1.Nodes[i].Nodes.Add(MsgString.Flash);//Flash
                    treeView1.Nodes[i].Nodes[0].Nodes.Add(FlashSize);
                    treeView1.Nodes[i].Nodes.Add(MsgString.RAM);//RAM
                    treeView1.Nodes[i].Nodes[1].Nodes.Add(RAMSize);
                }
                else if (treeView1.Nodes[i].Text == MsgString.ManufactureInfo)
                {
                    treeView1.Nodes[i].Nodes.Add(MsgString.PCBANumber);//PCBA NUMBER
                    treeView1.Nodes[i].Nodes[0].Nodes.Add(SerialNumPCBA);
                    treeView1.Nodes[i].Nodes.Add(MsgString.ShippingNumber);//Shipping Number
                    treeView1.Nodes[i].Nodes[1].Nodes.Add(SerialNum);
                    treeView1.Nodes[i].Nodes.Add(MsgString.Manufacturer);//Manufacturer
                    treeView1.Nodes[i].Nodes[2].Nodes.Add(Manufactory);
                    treeView1.Nodes[i].Nodes.Add(MsgString.ManufactureDate);//Manufactured Date
                    treeView1.Nodes[i].Nodes[3].Nodes.Add(ManuDate);
                }
                else if (treeView1.Nodes[i].Text == MsgString.BT)
                {
                    treeView1.Nodes[i].Nodes.Add(MsgString.BTMAC);
                    treeView1.Nodes[i].Nodes[0].Nodes.Add(BTAddress);
                    treeView1.Nodes[i].Nodes.Add(MsgString.Version);
                    treeView1.Nodes[i].Nodes[1].Nodes.Add(BTVersion);
                }
                else if (treeView1.Nodes[i].Text == MsgString.WiFi)
                {
                    treeView1.Nodes[i].Nodes.Add(MsgString.WiFiMAC);
                    treeView1.Nodes[i].Nodes[0].Nodes.Add(WiFiAddress);
                }
                else if (treeView1.Nodes[i].Text == MsgString.WWAN)
                {
                    treeView1.Nodes[i].Nodes.Add(MsgString.Mode);//Mode
                    treeView1.Nodes[i].Nodes[0].Nodes.Add(wwan_mode);//WCDMA
                    treeView1.Nodes[i].Nodes.Add(MsgString.IMEI);//IMEI
                    treeView1.Nodes[i].Nodes[1].Nodes.Add(IMEI);//IMEI
                    treeView1.Nodes[i].Nodes.Add(MsgString.IMSI);//IMSI
                    treeView1.Nodes[i].Nodes[2].Nodes.Add(imsi);//IMSI
                }
                else if (treeView1.Nodes[i].Text == MsgString.Version)
                {
                    treeView1.Nodes[i].Nodes.Add(MsgString.OS);//OS
                    treeView1.Nodes[i].Nodes[0].Nodes.Add(OsVer);
                    
                    treeView1.Nodes[i].Nodes.Add(MsgString.MicroP);//MicroP
                    treeView1.Nodes[i].Nodes[1].Nodes.Add(MicroPVer);
                    
                    treeView1.Nodes[i].Nodes.Add(MsgString.Radio);//Radio
                    treeView1.Nodes[i].Nodes[2].Nodes.Add(radio);
                    
                    treeView1.Nodes[i].Nodes.Add(MsgString.Bootloader);//Bootloader
                    treeView1.Nodes[i].Nodes[3].Nodes.Add(BootloaderVer);
                    
                    treeView1.Nodes[i].Nodes.Add(MsgString.ServicePack);//Service Pack
                    treeView1.Nodes[i].Nodes[4].Nodes.Add(OSP);
                    
		    // Five labels precede this node, so it sits at index 5. Its text puts "HP-" back in
		    // front of the version that GetHpInfor stripped it from. Its four leaves are the
		    // component strings, each already holding a value or its own "-N/A" form.
		    treeView1.Nodes[i].Nodes.Add("HP-"+hpInfo.hpvr);
		    treeView1.Nodes[i].Nodes[5].Nodes.Add(hpInfo.Service);//Service
                    treeView1.Nodes[i].Nodes[5].Nodes.Add(hpInfo.API);//API
                    treeView1.Nodes[i].Nodes[5].Nodes.Add(hpInfo.Utility);//Utility
                    treeView1.Nodes[i].Nodes[5].Nodes.Add(hpInfo.TaltaTo);//TaltaTo
                }
                else if (treeView1.Nodes[i].Text == MsgString.UHF)
                {
                    // Index 0 is correct here, because UHF gets only one label, whose text is the
                    // same as the top-level Version label.
                    treeView1.Nodes[i].Nodes.Add(MsgString.Version);
                    treeView1.Nodes[i].Nodes[0].Nodes.Add(moduleVersion);
                }
            }

		}
        
        /// <summary>
        /// Fills the display fields from several sources in sequence: UUID, processor IOCTL,
        /// other-info, system-info, three RIL requests, registry, HP version file and module
        /// version. Most fields end as "N/A" when their source gives nothing. Each RIL step can
        /// block for up to one second, and GetHpInfor can block for several seconds more.
        /// </summary>
        public void Loadsysinfo()
        {
            Guid guUuid;
            // The Guid starts as all zeros and is filled by reference from the platform-specific
            // helper.
            if (osVersion.Major > 5)
            {
                guUuid = new Guid();
                Function.GetHALUUID(ref guUuid);
            }
            else
            {
                guUuid = new Guid();
                MobileFunction.GetHALUUID(ref guUuid);
            }

            suuid = guUuid.ToString();
            if (suuid == String.Empty)
            {
                suuid = "N/A";
            }
            // A 576-byte output buffer. The code reads the processor name from bytes 84 to 163 and
            // the speed from the UInt32 at offset 572, which takes the buffer's last four bytes.
            byte[] outbuf = new byte[576];

            UInt32 outsize = 0;
            UInt32 bResult = Win32.KernelIoControl(Win32.IOCTL_PROCESSOR_INFORMATION, IntPtr.Zero, 0,
                outbuf, (UInt32)outbuf.Length, ref outsize);
            // A zero return is treated as failure. A warning box is shown and szProcessorSpeed
            // stays empty, because no "N/A" fallback is applied to it below.
            if (bResult == 0)
            {
                MessageBox.Show("KernelIoControl Error","Error",MessageBoxButtons.OK,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
            }
            else
            {
                // Takes one byte of each two-byte pair for 40 pairs, for example bytes 'A',0,'R',0
                // give "AR". NUL bytes inside that range are appended as characters too, since
                // this string is not passed through getsubstring.
                for (int i = 84; i < 164; i += 2)
                    szProcessorName += System.Text.Encoding.ASCII.GetString(outbuf, i, 1);
                // Reads four bytes in the machine's byte order, so a value of 806 becomes
                // "806MHz".
                szProcessorSpeed = System.BitConverter.ToUInt32(outbuf, 572).ToString() + "MHz";
            }
            if (szProcessorName == String.Empty)
            {
                szProcessorName = "N/A";
            }
            uint dwResult = 0;
            // A nonzero result is treated as failure. The message box is shown and the three
            // fields stay empty, then become "N/A" below. On success, the first 16 bytes of each
            // array are decoded and cut at the first NUL.
            DataType.OTHERINFO otherinfo = new DataType.OTHERINFO();
            if (osVersion.Major > 5)
            {
                dwResult = (uint)Function.GetOtherInfo(ref otherinfo);
                if (dwResult != 0)
                {
                    MessageBox.Show("GetOtherInfo fail");
                }
                else
                {
                    FlashSize = Encoding.ASCII.GetString(otherinfo.FlashSize, 0, 16);
                    getsubstring(ref FlashSize);
                    RAMSize = Encoding.ASCII.GetString(otherinfo.RAMSize, 0, 16);
                    getsubstring(ref RAMSize);
                    BTVersion = Encoding.ASCII.GetString(otherinfo.BTVersion, 0, 16);
                    getsubstring(ref BTVersion);
                }
            }
            else
            {
                dwResult = (uint)MobileFunction.GetOtherInfo(ref otherinfo);
                if (dwResult != 0)
                {
                    MessageBox.Show("GetOtherInfo fail");
                }
                else
                {
                    FlashSize = Encoding.ASCII.GetString(otherinfo.FlashSize, 0, 16);
                    getsubstring(ref FlashSize);
                    RAMSize = Encoding.ASCII.GetString(otherinfo.RAMSize, 0, 16);
                    getsubstring(ref RAMSize);
                    BTVersion = Encoding.ASCII.GetString(otherinfo.BTVersion, 0, 16);
                    getsubstring(ref BTVersion);
                }
            }
            
            if (FlashSize == String.Empty)
            {
                FlashSize = "N/A";
            }
            if (RAMSize == String.Empty)
            {
                RAMSize = "N/A";
            }
            if(BTVersion == String.Empty)
            {
                BTVersion = "N/A";
            }
            // A result of 0 means success. Each field is decoded from a fixed width of 16 or 32
            // bytes and cut at the first NUL. On failure every field stays empty and is replaced
            // by "N/A" below.
            DataType.SYSINFO sysinfo = new DataType.SYSINFO();
            int result = 0;
            if (osVersion.Major > 5)
            {
                result = Function.GetSysInfo(ref sysinfo);
            }
            else
            {
                result = MobileFunction.GetSysInfo(ref sysinfo);
            }
            if (result == 0)
            {
                DevDesc = Encoding.ASCII.GetString(sysinfo.DevDesc, 0, 16);
                getsubstring(ref DevDesc);
                DevCFG = Encoding.ASCII.GetString(sysinfo.DevCFG, 0, 16);
                getsubstring(ref DevCFG);
                SerialNum = Encoding.ASCII.GetString(sysinfo.SerialNum, 0, 16);
                getsubstring(ref SerialNum);
                SerialNumReadOnly = Encoding.ASCII.GetString(sysinfo.SerialNumReadOnly, 0, 16);
                getsubstring(ref SerialNumReadOnly);
                SerialNumPCBA = Encoding.ASCII.GetString(sysinfo.SerialNumPCBA, 0, 16);
                getsubstring(ref SerialNumPCBA);
                Manufactory = Encoding.ASCII.GetString(sysinfo.Manufactory, 0, 32);
                getsubstring(ref Manufactory);
                ManuDate = Encoding.ASCII.GetString(sysinfo.ManuDate, 0, 16);
                getsubstring(ref ManuDate);
                OsVer = Encoding.ASCII.GetString(sysinfo.OsVer, 0, 32);
                getsubstring(ref OsVer);
                BootloaderVer = Encoding.ASCII.GetString(sysinfo.BootloaderVer, 0, 32);
                getsubstring(ref BootloaderVer);
                MicroPVer = Encoding.ASCII.GetString(sysinfo.MicroPVer, 0, 32);
                getsubstring(ref MicroPVer);
                // Splits the first 12 ASCII characters into six pairs joined by colons, for
                // example "0011AABBCCDD" becomes "00:11:AA:BB:CC:DD". The result always contains
                // colons, so the empty check below only applies when GetSysInfo failed.
                BTAddress = String.Format("{0}:{1}:{2}:{3}:{4}:{5}",
                Encoding.ASCII.GetString(sysinfo.BTAddress, 0, 2),
                Encoding.ASCII.GetString(sysinfo.BTAddress, 2, 2),
                Encoding.ASCII.GetString(sysinfo.BTAddress, 4, 2),
                Encoding.ASCII.GetString(sysinfo.BTAddress, 6, 2),
                Encoding.ASCII.GetString(sysinfo.BTAddress, 8, 2),
                Encoding.ASCII.GetString(sysinfo.BTAddress, 10, 2));
                WiFiAddress = String.Format("{0}:{1}:{2}:{3}:{4}:{5}",
                Encoding.ASCII.GetString(sysinfo.WiFiAddress, 0, 2),
                Encoding.ASCII.GetString(sysinfo.WiFiAddress, 2, 2),
                Encoding.ASCII.GetString(sysinfo.WiFiAddress, 4, 2),
                Encoding.ASCII.GetString(sysinfo.WiFiAddress, 6, 2),
                Encoding.ASCII.GetString(sysinfo.WiFiAddress, 8, 2),
                Encoding.ASCII.GetString(sysinfo.WiFiAddress, 10, 2));
                IMEI = Encoding.ASCII.GetString(sysinfo.IMEI, 0, 32);
                getsubstring(ref IMEI);
            }
            if (DevDesc == String.Empty)
            {
                DevDesc = "N/A";
            }
            // A DevCFG made of eleven '0' characters is shown as "N/A", just like an empty one.
            if (DevCFG == String.Empty || DevCFG=="00000000000")
            {
                DevCFG = "N/A";
            }
            if (SerialNum == String.Empty)
            {
                SerialNum = "N/A";
            }
            if (SerialNumReadOnly == String.Empty)
            {
                SerialNumReadOnly = "N/A";
            }
            if (SerialNumPCBA == String.Empty)
            {
                SerialNumPCBA = "N/A";
            }
            if (Manufactory == String.Empty)
            {
                Manufactory = "N/A";
            }
            if (ManuDate == String.Empty)
            {
                ManuDate = "N/A";
            }
            if (OsVer == String.Empty)
            {
                OsVer = "N/A";
            }
            if (BootloaderVer == String.Empty)
            {
                BootloaderVer = "N/A";
            }
            if (MicroPVer == String.Empty)
            {
                MicroPVer = "N/A";
            }
            if (BTAddress == String.Empty)
            {
                BTAddress = "N/A";
            }
            if (WiFiAddress == String.Empty)
            {
                WiFiAddress = "N/A";
            }
            if (IMEI == String.Empty)
            {
                IMEI = "N/A";
            }
            

            // Each RIL step follows the same pattern. A positive return is kept as the command id
            // so the callback can match its reply, and the code then waits up to 1000 ms for the
            // callback's Set. With no handle the id stays zero, the > 0 test fails, and no wait
            // happens.
            if(hRil!=IntPtr.Zero)
            {
                GetEquipmentInfoResult = RIL.RIL_GetEquipmentInfo(hRil);
            }
            if (((int)GetEquipmentInfoResult) > 0)
            {
                if (waithandle.WaitOne(1000,false))
                {
                    // Decodes the whole revision array and removes every NUL, not only trailing
                    // ones.
                    radio = System.Text.Encoding.ASCII.GetString(_equipmentInfo.szRevision, 0, _equipmentInfo.szRevision.Length);
                    radio = radio.Replace("\0", "");
                }
            }

            if (radio == String.Empty)
            {
                radio = "N/A";
            }

            if(hRil!=IntPtr.Zero)
            {
                GetPhoneLockedStateResult = RIL.RIL_GetPhoneLockedState(hRil);
            }
            // On timeout SIMState is forced to 0 so no IMSI request follows. On success the
            // callback has already stored the state.
            if (((int)GetPhoneLockedStateResult) > 0)
            {
                if (waithandle.WaitOne(1000,false))
                {

                }
                else
                {
                    SIMState = 0;
                }
            }

            // Only a state of 1 triggers the IMSI request. Any other state shows "N/A".
            if (SIMState == 1)
            {
                GetUserIdentityResult = RIL.RIL_GetUserIdentity(hRil);
                if (((int)GetUserIdentityResult) > 0)
                {
                    if (waithandle.WaitOne(1000,false))
                    {
                        // Decodes the 15 bytes copied by the callback and removes every NUL. On
                        // timeout imsi keeps its earlier value, since no "N/A" fallback applies in
                        // this branch.
                        imsi = System.Text.Encoding.ASCII.GetString(pdata, 0, 15);
                        imsi = imsi.Replace("\0", "");
                    }
                }
            }
            else
            {
                imsi = "N/A";
            }

	    // The service pack text comes from the Version value under a CurrentUser subkey. A missing
	    // key or value gives "N/A", and Convert.ToString turns a numeric value such as 3 into "3".
	    RegistryKey reg;
            reg = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\TalvaVel\OSP");
            if (reg != null)
            {
                if (reg.GetValue("Version") != null)
                {
                    OSP = Convert.ToString(reg.GetValue("Version"));
                }
                else
                {
                    OSP = "N/A";
                }
            }
            else
            {
                OSP = "N/A";
            }
	    
		// Mounts, reads and unmounts the version data. This can block for up to about 7.5 seconds
		// if the mount never appears.
		GetHpInfor();

            try
            {
                // Asks for up to 512 bytes and decodes rLength of them. Text before the first "||"
                // is kept, for example "V1.2||x" becomes "V1.2". A nonzero return or any exception
                // gives "N/A".
                int nLength = 512;
                int rLength = 0;
                byte[] data = new byte[nLength];
                int retVal = GeneralFuntion.GetModuleVersion(data, nLength, ref rLength);

                if (retVal == 0)
                {
                    string str = System.Text.Encoding.ASCII.GetString(data, 0, rLength);
                    int index = str.IndexOf("||");
                    if (index != -1)
                    {
                        moduleVersion = str.Substring(0, index);
                    }
                    else
                    {
                        moduleVersion = str;
                    }
                }
                else
                {
                    moduleVersion = "N/A";
                }
            }
            catch
            {
                moduleVersion = "N/A";
            }
         }
        
        /// <summary>
        /// Routes each RIL reply by comparing hrCmdID with the stored command ids. Only dwCode 1 is
        /// handled as success: the data is copied and waithandle is Set. Any other code leaves the
        /// waiting call in Loadsysinfo to time out.
        /// </summary>
        public void rilResultCallback(uint dwCode, IntPtr hrCmdID, IntPtr lpData, uint cbData, uint dwParam)
        {
            if ((int)hrCmdID == (int)GetEquipmentInfoResult)
            {
                if (dwCode == 1)
                {
                    // PtrToStructure copies the reply into a managed struct, so the data stays
                    // usable after the callback returns.
                    _equipmentInfo = (RIL.RILEQUIPMENTINFO)System.Runtime.InteropServices.Marshal.PtrToStructure(lpData, typeof(RIL.RILEQUIPMENTINFO));
                    waithandle.Set();
                }
            }
            else if ((int)hrCmdID == (int)GetUserIdentityResult)
            {
                if (dwCode == 1)
                {
                    // Copies exactly pdata.Length bytes, which is 15, whatever cbData reports.
                    System.Runtime.InteropServices.Marshal.Copy(lpData, pdata, 0, pdata.Length);
                    waithandle.Set();
                }
            }
            else if((int)hrCmdID == (int)GetPhoneLockedStateResult)
            {
                
                if (dwCode == 1)
                {
                    // Reads the first four bytes of the reply as the locked-state value.
                    SIMState = (UInt32)System.Runtime.InteropServices.Marshal.PtrToStructure(lpData, typeof(UInt32));
                    waithandle.Set();
                }
            }
        }
        /// <summary>
        /// Signals the shared event for any notification, which releases one pending or future
        /// WaitOne.
        /// </summary>
        public static void rilNotifyCallback(uint dwCode, IntPtr lpData,uint cbData, uint dwParam)
        {
            waithandle.Set();
        }
		/// <summary>
		/// Five display strings filled by GetHpInfor. They are null until it runs.
		/// </summary>
		struct HpInfo
		{
			public string hpvr;
			public string Service;
			public string API;
			public string Utility;
			public string TaltaTo;
		}
		HpInfo hpInfo;
		/// <summary>
		/// Runs Unlock.exe with "MOUNT CAB" up to five times, sleeping 1.5 s after each run and
		/// stopping as soon as \CAB exists, so the worst case is 7.5 s. It then reads four
		/// component versions and the root version from Version.xml, and any missing or empty value
		/// becomes a "-N/A" form. Any exception sets all five to their "N/A" forms. The unmount is
		/// requested afterwards on every path.
		/// </summary>
		private void GetHpInfor()
		{
			int count = 5;
			do
			{
				ExecuteFile(@"\Windows\Unlock.exe", "MOUNT CAB");
				Thread.Sleep(1500);
				// Checked after the sleep because ExecuteFile starts the process without waiting
				// for it to finish.
				if(Directory.Exists(@"\CAB")){break;}
				count--;
			}
			while(count>0);
			// This path is only valid after the mount above has created \CAB.
			string URL = "\\CAB\\Default\\Version.xml";
			try
			{
				XmlDocument xmldoc= new XmlDocument();
				xmldoc.Load(URL);
				XmlNode xmlnode=xmldoc.SelectSingleNode("/HP/API/version");

				if(xmlnode != null)
				{
					hpInfo.API = xmlnode.InnerText;
					if(hpInfo.API == ""||hpInfo.API==String.Empty)
					{
						hpInfo.API ="API-N/A";
					}
				}
				else
				{
					hpInfo.API = "API-N/A";
				}

				xmlnode = xmldoc.SelectSingleNode("/HP/Utility/version");

				if(xmlnode != null)
				{
					hpInfo.Utility = xmlnode.InnerText;
					if(hpInfo.Utility =="" ||hpInfo.Utility==String.Empty)
					{
						hpInfo.Utility ="Utility-N/A";
					}
				}
				else
				{
					hpInfo.Utility = "Utility-N/A";
				}

				xmlnode = xmldoc.SelectSingleNode("/HP/Service/version");
				if(xmlnode != null)
				{
					hpInfo.Service = xmlnode.InnerText;
					if(hpInfo.Service=="" ||hpInfo.Service==String.Empty)
					{
						hpInfo.Service ="Service-N/A";
					}
				}
				else
				{
					hpInfo.Service = "Service-N/A";
				}
				
				xmlnode = xmldoc.SelectSingleNode("/HP/TaltaTo/version");
				if(xmlnode != null)
				{
					hpInfo.TaltaTo = xmlnode.InnerText;
					if(hpInfo.TaltaTo == "" ||hpInfo.TaltaTo==String.Empty)
					{
						hpInfo.TaltaTo ="TaltaTo-N/A";
					}
				}
				else
				{
					hpInfo.TaltaTo = "TaltaTo-N/A";
				}
				
				xmlnode = xmldoc.SelectSingleNode("/HP/version");
				if(xmlnode != null)
				{
					// Removes every "HP-" occurrence, so "HP-2.1" becomes "2.1" and the tree shows
					// it again as "HP-2.1".
					hpInfo.hpvr = Convert.ToString(xmlnode.InnerText.ToString().Replace("HP-",""));
					if(hpInfo.hpvr == "" ||hpInfo.hpvr==String.Empty)
					{
						hpInfo.hpvr ="N/A";
					}
				}
				else
				{
					hpInfo.hpvr = "N/A";
				}

			}
			catch(Exception)
			{
				hpInfo.API = "API-N/A";
				hpInfo.Service = "Service-N/A";
				hpInfo.TaltaTo ="TaltaTo-N/A";
				hpInfo.Utility ="Utility-N/A";

				hpInfo.hpvr = "N/A";
			}
			ExecuteFile(@"\Windows\Unlock.exe", "UNMOUNT CAB");
		}
		/// <summary>
		/// Starts the executable only when the file exists, runs it directly instead of through the
		/// shell, and does not wait for it to exit.
		/// </summary>
		private void ExecuteFile(string filePath,string arg)
		{
			if(File.Exists(filePath))
			{
				System.Diagnostics.Process pr=new System.Diagnostics.Process();
				System.Diagnostics.ProcessStartInfo pri=new System.Diagnostics.ProcessStartInfo();
				pr.StartInfo.FileName = Path.GetFullPath(filePath);
				pr.StartInfo.UseShellExecute= false;
				pr.StartInfo.Arguments=arg;
				pr.Start();
			}
		}
    /// <summary>
    /// Builds the same tree layout as InitialUI with fixed English labels. It is used when
    /// Loadsysinfo or InitialUI throws in the constructor. Values still hold whatever state the
    /// fields reached before the exception.
    /// </summary>
    public void defaultinfo()
    {
            treeView1.Nodes.Add("Device Configuration");
            treeView1.Nodes.Add("CPU");
            treeView1.Nodes.Add("Memory");
            treeView1.Nodes.Add("Manufacture Info");
            treeView1.Nodes.Add("BT");
            treeView1.Nodes.Add("Wi-Fi");
            if (this.WWAN_id != 0)
            {
                treeView1.Nodes.Add("WWAN");
            }
            treeView1.Nodes.Add("Version");
            treeView1.Nodes.Add("UHF");

            for (int i = 0; i < treeView1.Nodes.Count; i++)
            {
                if (treeView1.Nodes[i].Text == "Device Configuration")
                {
                    treeView1.Nodes[i].Nodes.Add("Model Name");
                    treeView1.Nodes[i].Nodes[0].Nodes.Add(DevDesc);
                    treeView1.Nodes[i].Nodes.Add("Device ID");
                    treeView1.Nodes[i].Nodes[1].Nodes.Add(DevCFG);
                    treeView1.Nodes[i].Nodes.Add("UUID");
                    treeView1.Nodes[i].Nodes[2].Nodes.Add(suuid);
                }
                else if (treeView1.Nodes[i].Text == "CPU")
                {
                    treeView1.Nodes[i].Nodes.Add("Model Name");//Model Name
                    treeView1.Nodes[i].Nodes[0].Nodes.Add(szProcessorName);
                    treeView1.Nodes[i].Nodes.Add("Frequency");//Frequency
                    treeView1.Nodes[i].Nodes[1].Nodes.Add(szProcessorSpeed);
                }
                else if (treeView1.Nodes[i].Text == "Memory")
                {
                    treeView1.Nodes[i].Nodes.Add("Flash");//Flash
                    treeView1.Nodes[i].Nodes[0].Nodes.Add(FlashSize);
                    treeView1.Nodes[i].Nodes.Add("RAM");//RAM
                    treeView1.Nodes[i].Nodes[1].Nodes.Add(RAMSize);
                }
                else if (treeView1.Nodes[i].Text == "Manufacture Info")
                {
                    treeView1.Nodes[i].Nodes.Add("PCBA Number");//PCBA NUMBER
                    treeView1.Nodes[i].Nodes[0].Nodes.Add(SerialNumPCBA);
                    treeView1.Nodes[i].Nodes.Add("Shipping Number");//Shipping Number
                    treeView1.Nodes[i].Nodes[1].Nodes.Add(SerialNum);
                    treeView1.Nodes[i].Nodes.Add("Manufacturer");//Manufacturer
                    treeView1.Nodes[i].Nodes[2].Nodes.Add(Manufactory);
                    treeView1.Nodes[i].Nodes.Add("Manufacture Date");//Manufactured Date
                    treeView1.Nodes[i].Nodes[3].Nodes.Add(ManuDate);
                }
                else if (treeView1.Nodes[i].Text == "BT")
                {
                    treeView1.Nodes[i].Nodes.Add("MAC");
                    treeView1.Nodes[i].Nodes[0].Nodes.Add(BTAddress);
                    treeView1.Nodes[i].Nodes.Add("Version");
                    treeView1.Nodes[i].Nodes[1].Nodes.Add(BTVersion);
                }
                else if (treeView1.Nodes[i].Text == "Wi-Fi")
                {
                    treeView1.Nodes[i].Nodes.Add("MAC");
                    treeView1.Nodes[i].Nodes[0].Nodes.Add(WiFiAddress);
                }
                else if (treeView1.Nodes[i].Text == "WWAN")
                {
                    treeView1.Nodes[i].Nodes.Add("Mode");//Mode
                    treeView1.Nodes[i].Nodes[0].Nodes.Add(wwan_mode);//WCDMA
                    treeView1.Nodes[i].Nodes.Add("IMEI");//IMEI
                    treeView1.Nodes[i].Nodes[1].Nodes.Add(IMEI);//IMEI
                    treeView1.Nodes[i].Nodes.Add("IMSI");//IMSI
                    treeView1.Nodes[i].Nodes[2].Nodes.Add(imsi);//IMSI
                }
                else if (treeView1.Nodes[i].Text == "Version")
                {
                    treeView1.Nodes[i].Nodes.Add("OS");//OS
                    treeView1.Nodes[i].Nodes[0].Nodes.Add(OsVer);

                    treeView1.Nodes[i].Nodes.Add("MicroP");//MicroP
                    treeView1.Nodes[i].Nodes[1].Nodes.Add(MicroPVer);

                    treeView1.Nodes[i].Nodes.Add("Radio");//Radio
                    treeView1.Nodes[i].Nodes[2].Nodes.Add(radio);

                    treeView1.Nodes[i].Nodes.Add("Bootloader");//Bootloader
                    treeView1.Nodes[i].Nodes[3].Nodes.Add(BootloaderVer);

                    treeView1.Nodes[i].Nodes.Add("Service Pack");//Service Pack
                    treeView1.Nodes[i].Nodes[4].Nodes.Add(OSP);

                    // Same HP layout as InitialUI: the label at index 5 and four component leaves
                    // beneath it.
                    treeView1.Nodes[i].Nodes.Add("HP-" + hpInfo.hpvr);
                    treeView1.Nodes[i].Nodes[5].Nodes.Add(hpInfo.Service);//Service
                    treeView1.Nodes[i].Nodes[5].Nodes.Add(hpInfo.API);//API
                    treeView1.Nodes[i].Nodes[5].Nodes.Add(hpInfo.Utility);//Utility
                    treeView1.Nodes[i].Nodes[5].Nodes.Add(hpInfo.TaltaTo);//TaltaTo
                }
                else if (treeView1.Nodes[i].Text == "UHF")
                {
                    treeView1.Nodes[i].Nodes.Add("Version");
                    treeView1.Nodes[i].Nodes[0].Nodes.Add(moduleVersion);
                }
            }
    }
       /// <summary>
       /// Copies the first Marshal.SizeOf(SYSINFO1) bytes into a temporary unmanaged block,
       /// marshals them into the struct and frees the block in finally. An array shorter than the
       /// struct makes Marshal.Copy throw; the error message is shown and null is returned. On
       /// success the struct is returned boxed as object.
       /// </summary>
       public static object ByteToSYSINFO1Struct(byte[] bytes)
        {
            DataType.SYSINFO1 mclass = new DataType.SYSINFO1();
            try
            {
                int ssize = Marshal.SizeOf(mclass);
                IntPtr structPtr = Marshal.AllocHGlobal(ssize);
                try
                {
                    //Copys the byte buffer to the client
                    Marshal.Copy(bytes, 0, structPtr, ssize);
                    mclass = (DataType.SYSINFO1)Marshal.PtrToStructure(structPtr, typeof(DataType.SYSINFO1));
                    return mclass;
                }
                finally
                {
                    //free the client
                    Marshal.FreeHGlobal(structPtr);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return null;
            }
        }
        /// <summary>
        /// Releases the RIL handle opened in the constructor, if one was produced.
        /// </summary>
        private void Form1_Closed(object sender, EventArgs e)
        {
            if (hRil != IntPtr.Zero)
            {
                RIL.RIL_Deinitialize(hRil);
            }
        }

		/// <summary>
		/// Recursively doubles the size and position of every child control. Labels, tab controls,
		/// buttons, combo boxes, grids, radio buttons, tree views and list views also get an
		/// 18-point font in their existing family and style.
		/// </summary>
		private void resize(System.Windows.Forms.Control temp)
		{
		
			foreach(System.Windows.Forms.Control c in temp.Controls)
			{
				c.Size = new Size(c.Size.Width*2,c.Size.Height*2);
				c.Left = c.Left*2;
				c.Top = c.Top*2;
				if(c is System.Windows.Forms.Label || c is System.Windows.Forms.TabControl || c is System.Windows.Forms.Button ||
					c is System.Windows.Forms.ComboBox || c is System.Windows.Forms.DataGrid || c is System.Windows.Forms.RadioButton
					|| c is System.Windows.Forms.TreeView || c is System.Windows.Forms.ListView)
				{
					c.Font = new Font(c.Font.Name,18,c.Font.Style);
				}
				if(temp.Controls != null)
					resize(c);

			}		
			                      
                              
		}
        /// <summary>
        /// deviceHeight actually holds the primary screen's width. For widths of 240, 320, 480 and
        /// 640 the form fills the working area and the tree gets a fixed size; any other width
        /// changes nothing.
        /// </summary>
        public void RotateForm()
        {
            int deviceHeight=Screen.PrimaryScreen.Bounds.Width;
            switch(deviceHeight)
            {
                case 240:
                    //form Width
                    this.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
                    //treeView height Width
                    treeView1.Height = 262;
                    // These values match the designer size, so at width 240 the tree keeps its
                    // original dimensions.
                    treeView1.Width = 234;
                    break;
                case 320:
                    this.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
                    treeView1.Height=185;
                    treeView1.Width=314;
                    break;
                case 480:
                    this.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
                    treeView1.Height=524;
                    treeView1.Width=468;
                    break;
                case 640:
                    this.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
                    treeView1.Height=370;
                    treeView1.Width=628;
                    break;
            }
        }

        /// <summary>
        /// Runs after the constructor and repeats its menu and box settings on a major version
        /// above 5. On 480- and 640-pixel screens, resize runs before RotateForm, so the doubled
        /// position and font remain while RotateForm sets the tree's final size. For example, the
        /// tree moves from (3,3) to (6,6) and doubles to 468x524, which RotateForm keeps at width
        /// 480 and changes to 628x370 at width 640.
        /// </summary>
        private void Form1_Load(object sender, System.EventArgs e)
        {
            if (osVersion.Major > 5)
            {
                mainMenu1.Dispose();
                this.MaximizeBox = false;
                this.MinimizeBox = false;

                if (Screen.PrimaryScreen.Bounds.Width == 480 || Screen.PrimaryScreen.Bounds.Width == 640)
                {
                    resize(this);
                }
                RotateForm();
            }
            else
            {
                RotateForm();
            }
        }
	}
}
