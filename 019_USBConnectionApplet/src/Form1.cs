/*
 * Lets the user choose which USB function client driver the device uses (serial, mass storage or
 * RNDIS) and applies that choice when the form closes. Form1_Load adapts the layout to the OS
 * version and screen width, takes labels from an XML file beside the executable if one exists,
 * then reads the current driver name from the registry and checks the matching radio button. Each
 * radio handler stores its driver name in newUSB_str. On close, a name that differs from the
 * loaded usb_str is written back to the registry and passed to LoadFnDriver, which opens the USB
 * function controller through GetUfnController and sends it the name with DeviceIoControl. A
 * MessageWindow refits the form whenever a settings-change message arrives.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Win32;
using System.Runtime.InteropServices;
using Microsoft.WindowsCE.Forms;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Globalization;

namespace USBConnectionApplet
{
	//--------------------------------------------------------------------------
	// Class Form1
	//--------------------------------------------------------------------------
	public class Form1 : System.Windows.Forms.Form
	{
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        //--------------------------------------------------------------------------
        //
        //--------------------------------------------------------------------------

        public class MSGPlayer : MessageWindow
        {
            /// <summary>
            /// Message number of WM_SETTINGCHANGE, which the system broadcasts when settings
            /// change, screen orientation among them.
            /// </summary>
            private const int WM_SETTINGCHANGE = 0x1A;
            private Form1 parentForm = null;

            /// <summary>
            /// Keeps the form so that WndProc can call back into it.
            /// </summary>
            public MSGPlayer(Form1 form)
            {
                this.parentForm = form;
            }

            /// <summary>
            /// Every message is still passed to the base handler, so handling the settings change
            /// does not swallow it.
            /// </summary>
            protected override void WndProc(ref Microsoft.WindowsCE.Forms.Message m)
            {
                switch (m.Msg)
                {
                    case WM_SETTINGCHANGE:
                        // Refits the form to the new working area; RotateForm leaves it unchanged
                        // for screen widths it does not list.
                        this.parentForm.RotateForm();                        
                        break;
                }

                base.WndProc(ref m);
            }
        }

        //--------------------------------------------------------------------------
        //
        //--------------------------------------------------------------------------
        [DllImport("coredll.dll", EntryPoint = "FindClose", SetLastError = true)]
        static extern bool FindClose(IntPtr hObject);
        //--------------------------------------------------------------------------
        //
        //--------------------------------------------------------------------------
        [DllImport("aygshell.dll", EntryPoint = "SHDoneButton")]
        public static extern bool SHDoneButton(IntPtr hWnd, UInt32 dwState);

        //--------------------------------------------------------------------------
        //
        //--------------------------------------------------------------------------
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct DEVMGR_DEVICE_INFORMATION
        {
            /// <summary>
            /// Set to the marshalled size before FindFirstDevice is called; the ByValTStr sizes
            /// below fix the field layout that this size reflects.
            /// </summary>
            public uint dwSize;
            public IntPtr hDevice;
            public IntPtr hParentDevice;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string szLegacyName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDeviceKey;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDeviceName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szBusName;
        }
        //--------------------------------------------------------------------------
        //
        //--------------------------------------------------------------------------        
        [DllImport("coredll.dll", EntryPoint = "DeviceIoControl", SetLastError = true)]
        public static extern int DeviceIoControl(
            IntPtr hDevice, 
            uint dwIoControlCode,
            IntPtr lpInBuffer, 
            uint nInBufferSize, 
            byte[] lpOutBuffer,
            uint nOutBufferSize, 
            ref int lpBytesReturned, 
            IntPtr lpOverlapped);

        //--------------------------------------------------------------------------
        //
        //--------------------------------------------------------------------------   
        public enum DeviceSearchType
        {
            /// <summary>
            /// Members keep their default values 0 to 4, and FindFirstDevice receives them as those
            /// numbers.
            /// </summary>
            DeviceSearchByLegacyName,
            DeviceSearchByDeviceName,
            DeviceSearchByBusName,
            DeviceSearchByGuid,
            DeviceSearchByParent
        }

        //--------------------------------------------------------------------------
        //
        //--------------------------------------------------------------------------        
        [DllImport("coredll.dll", EntryPoint = "FindFirstDevice", SetLastError = true)]
        public static extern IntPtr FindFirstDevice(
            DeviceSearchType searchType,
            IntPtr searchParam,
            ref DEVMGR_DEVICE_INFORMATION pdi);

        //--------------------------------------------------------------------------
        //
        //--------------------------------------------------------------------------
        [StructLayout(LayoutKind.Sequential)]
        private struct _GUID
        {
            /// <summary>
            /// Parsed by CLSIDFromString, then copied to unmanaged memory as FindFirstDevice's
            /// search parameter.
            /// </summary>
            private uint Data1;
            private uint Data2;
            private uint Data3;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            private byte[] Data4;
        }

        //--------------------------------------------------------------------------
        //
        //--------------------------------------------------------------------------
        [DllImport("ole32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern int CLSIDFromString(string lpsz, ref _GUID guid);

        const uint FILE_DEVICE_HAL = 0x0101;
        const uint METHOD_BUFFERED = 0x0000;
        const uint FILE_ANY_ACCESS = 0x0000;
        const uint FILE_DEVICE_UNKNOWN = 0x00000022;
        const int INVALID_HANDLE_VALUE = -1;
        const uint OPEN_EXISTING = 3;
        const uint GENERIC_READ = 0x80000000;
        const uint GENERIC_WRITE = 0x40000000;
        const uint GENERIC_EXECUTE = 0x20000000;
        const uint GENERIC_ALL = 0x10000000;
        const uint FILE_ATTRIBUTE_NORMAL = 0x80;

        const uint SHDB_SHOW = 0x0001;

        //--------------------------------------------------------------------------
        //
        //--------------------------------------------------------------------------        
        [DllImport("coredll", EntryPoint = "CreateFile", SetLastError = true)]
        public static extern IntPtr CreateFile(
            string lpFileName,
            uint dwDesiredAccess,
            uint dwShareMode,
            IntPtr lpSecurityAttributes,
            uint dwCreationDisposition,
            uint dwFlagsAndAttributes,
            IntPtr hTemplateFile);

        //--------------------------------------------------------------------------
        //
        //--------------------------------------------------------------------------
        [DllImport("coredll.dll", EntryPoint = "StringCchCopy", SetLastError = true)]
        public static extern IntPtr StringCchCopy(byte[] tarStr, uint len, string sourceStr);
        
        //--------------------------------------------------------------------------
        //
        //--------------------------------------------------------------------------
        [DllImport("coredll.dll", EntryPoint = "CloseHandle", SetLastError = true)]
        static extern Boolean CloseHandle(IntPtr hObject);

        //--------------------------------------------------------------------------
        //
        //--------------------------------------------------------------------------
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct UFN_CLIENT_NAME
        {
            /// <summary>
            /// With the Ansi layout each of the 128 chars marshals as one byte, so the block passed
            /// to DeviceIoControl is 128 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]

            public char[] szName;
        };        


        //--------------------------------------------------------------------------
        //
        //--------------------------------------------------------------------------
        string newUSB_str = string.Empty;
        /// <summary>
        /// Driver name read from the registry at load; Form1_Closed compares it with newUSB_str and
        /// writes only when they differ.
        /// </summary>
        string usb_str = string.Empty;
        private System.Windows.Forms.MainMenu mainMenu1;
        /// <summary>
        /// The language file is looked up in the executable's own directory, so renaming or moving
        /// it turns localization off.
        /// </summary>
        FileInfo lang_f = new FileInfo(Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase) + @"\USBConnectionApplet.xml"); 
        private System.Windows.Forms.RadioButton network_rb;
        private System.Windows.Forms.RadioButton serial_rb;
        private System.Windows.Forms.RadioButton storage_rb;
        /// <summary>
        /// Kept in a field so the message window stays referenced for the life of the form.
        /// </summary>
        MSGPlayer msgPump;
        private uint IOCTL_UFN_CHANGE_CURRENT_CLIENT;

		public Form1()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
            // The message window is created after InitializeComponent, so the controls exist
            // before any settings-change message can reach RotateForm.
            msgPump = new MSGPlayer(this);
            msgPump.Text = "USBConnection";
		}
		
        /// <summary>
        /// 使用されているすべてのリソースをクリーンアップします。
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.network_rb = new System.Windows.Forms.RadioButton();
            this.serial_rb = new System.Windows.Forms.RadioButton();
            this.storage_rb = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // network_rb
            // 
            this.network_rb.Location = new System.Drawing.Point(15, 30);
            this.network_rb.Name = "network_rb";
            this.network_rb.Size = new System.Drawing.Size(220, 20);
            this.network_rb.TabIndex = 0;
            this.network_rb.Text = "ActiveSync Advance Network Mode";
            this.network_rb.CheckedChanged += new System.EventHandler(this.network_rb_CheckedChanged);
            // 
            // serial_rb
            // 
            this.serial_rb.Location = new System.Drawing.Point(15, 80);
            this.serial_rb.Name = "serial_rb";
            this.serial_rb.Size = new System.Drawing.Size(220, 20);
            this.serial_rb.TabIndex = 1;
            this.serial_rb.Text = "ActiveSync Serial Mode";
            this.serial_rb.CheckedChanged += new System.EventHandler(this.serial_rb_CheckedChanged);
            // 
            // storage_rb
            // 
            this.storage_rb.Location = new System.Drawing.Point(15, 130);
            this.storage_rb.Name = "storage_rb";
            this.storage_rb.Size = new System.Drawing.Size(220, 20);
            this.storage_rb.TabIndex = 2;
            this.storage_rb.Text = "Mass Storage - SD Card";
            this.storage_rb.CheckedChanged += new System.EventHandler(this.storage_rb_CheckedChanged);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.storage_rb);
            this.Controls.Add(this.serial_rb);
            this.Controls.Add(this.network_rb);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.Text = "USB Connection";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Closed += new System.EventHandler(this.Form1_Closed);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
            this.ResumeLayout(false);

		}
		#endregion

        //--------------------------------------------------------------------------
        //
        //--------------------------------------------------------------------------
        public static uint CTL_CODE(uint DeviceType,uint Function,uint Method,uint Access)
        {
            // Packs a Windows control code; for example CTL_CODE(0x22, 4, 0, 0) = 0x220000 | 0x10
            // = 0x220010, the code LoadFnDriver sends.
            return (((DeviceType) << 16) | ((Access) << 14) | ((Function) << 2) | (Method));
        }
        

        //--------------------------------------------------------------------------
        //
        //--------------------------------------------------------------------------
		private void Form1_Load(object sender, System.EventArgs e)
		{
            // Only the major version matters below: a value above 5 selects the layout without a
            // menu that shows a Done button.
            OperatingSystem os = new OperatingSystem(
                Environment.OSVersion.Platform, Environment.OSVersion.Version);
            PlatformID pid = os.Platform;
            Version v = os.Version;

            if (v.Major > 5)
            {
                this.mainMenu1.Dispose();
                this.ControlBox = false;
                // The Done button takes the place of the hidden control box as the way to close
                // the form, which is what starts Form1_Closed.
                SHDoneButton(this.Handle, SHDB_SHOW);
                // At widths 480 and 640 resize doubles every control's geometry and font; at 240
                // and 320 the form is only fitted to the working area.
                if (Screen.PrimaryScreen.Bounds.Width == 480)
                {
                    this.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
                    resize(this);
                }
                else if (Screen.PrimaryScreen.Bounds.Width == 640)
                {
                    this.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
                    resize(this);
                }
                else if (Screen.PrimaryScreen.Bounds.Width == 240)
                {
                    this.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
                }
                else if (Screen.PrimaryScreen.Bounds.Width == 320)
                {
                    this.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
                }
                // The network option is hidden on this branch. Storage must take serial's location
                // before serial moves, or both would land on one spot. After resize, storage moves
                // to (30,160) and serial to (30,60).
                network_rb.Visible = false;
                storage_rb.Location = serial_rb.Location;
                serial_rb.Location = network_rb.Location;
            }
            // Runs after the resize above, so translated texts are applied to controls that
            // already have their final size.
            if (this.lang_f.Exists)
            {
                XmlLang();
            }

            RegistryKey baseKey = null;
            RegistryKey subKey = null;
            baseKey = Registry.LocalMachine;
            // Opened writable although it is only read here; Form1_Closed opens the same key again
            // to write.
            subKey = baseKey.OpenSubKey(@"Drivers\USB\FunctionDrivers", true);
            // Both fields start equal, so the form counts as unchanged until the user picks
            // another option.
            usb_str = subKey.GetValue("DefaultClientDriver").ToString();
            newUSB_str = usb_str;
            subKey.Close();
         
            // Setting Checked raises the handler, which sets newUSB_str to the same name and so
            // leaves it equal to usb_str. An unknown name checks no button, and the stored value
            // stays unless the user picks one.
            if (usb_str == "Serial_Class")
            {
                serial_rb.Checked = true;
            }
            else if (usb_str == "Mass_Storage_Class")
            {
                storage_rb.Checked = true;
            }
            else if (usb_str == "RNDIS")
            {
                network_rb.Checked = true;
            }
            
           
        }

        //--------------------------------------------------------------------------
        //
        //--------------------------------------------------------------------------
        private void Form1_Closed(object sender, EventArgs e)
        {
            // Nothing is written, and the driver is not switched, when the user closed without
            // changing the selection.
            if (newUSB_str != usb_str)
            {
                RegistryKey baseKey = null;
                RegistryKey subKey = null;
                baseKey = Registry.LocalMachine;
                subKey = baseKey.OpenSubKey(@"Drivers\USB\FunctionDrivers", true);
                subKey.SetValue("DefaultClientDriver", newUSB_str, RegistryValueKind.String);

                // Flushed so the new default is committed to the registry.
                subKey.Flush();
                baseKey.Flush();

                subKey.Close();
                baseKey.Close();

                // Beyond storing the default, the running controller is asked to switch to the new
                // client at once.
                LoadFnDriver(newUSB_str);
            }
        }

        //--------------------------------------------------------------------------
        //
        //--------------------------------------------------------------------------
        private void serial_rb_CheckedChanged(object sender, System.EventArgs e)
        {
            // A handler also fires when its button is unchecked; the Checked test lets only the
            // newly selected button set the name.
            if (serial_rb.Checked)
            {
                newUSB_str = "Serial_Class";
            }
        }

        //--------------------------------------------------------------------------
        //
        //--------------------------------------------------------------------------
        private void storage_rb_CheckedChanged(object sender, System.EventArgs e)
        {
            if (storage_rb.Checked)
            {
                newUSB_str = "Mass_Storage_Class";
            }
        }

        //--------------------------------------------------------------------------
        //
        //--------------------------------------------------------------------------
        private void network_rb_CheckedChanged(object sender, System.EventArgs e)
        {
            if (network_rb.Checked)
            {
                newUSB_str = "RNDIS";
            }
        }

        //--------------------------------------------------------------------------
        //
        //--------------------------------------------------------------------------        
        public static int GetUfnController(ref IntPtr hUfn)
        {
            // Finds the USB function controller by its device interface GUID and opens its bus
            // name. The handle is returned through hUfn, or INVALID_HANDLE_VALUE if no device is
            // found. The return value is the CLSIDFromString result, not the outcome of the open.
            _GUID guid = new _GUID();
            DEVMGR_DEVICE_INFORMATION devMngrInfo = new DEVMGR_DEVICE_INFORMATION();
            int hr = 0;

            hr = CLSIDFromString("{E2BDC372-598F-4619-BC50-54B3F7848D35}", ref guid);
            // FindFirstDevice expects a pointer to the GUID, so the struct is copied into
            // unmanaged memory, which is freed after the search.
            IntPtr pbuf = Marshal.AllocHGlobal(Marshal.SizeOf(guid));
            Marshal.StructureToPtr(guid, pbuf, false);

            // Tells the device manager how large the structure it must fill is.
            devMngrInfo.dwSize = (uint)Marshal.SizeOf(typeof(DEVMGR_DEVICE_INFORMATION));

            IntPtr deviceHandle = FindFirstDevice(DeviceSearchType.DeviceSearchByGuid, pbuf, ref devMngrInfo);

            if (deviceHandle != (IntPtr)INVALID_HANDLE_VALUE)
            {
                // The bus name filled in by FindFirstDevice is the path that is opened, for read
                // access with share mode 1.
                hUfn = CreateFile(devMngrInfo.szBusName,
                                    GENERIC_READ,
                                    1, 
                                    IntPtr.Zero, 
                                    OPEN_EXISTING, 
                                    0, IntPtr.Zero);
            }
            else
            {
                hUfn = (IntPtr)INVALID_HANDLE_VALUE;
            }

            Marshal.FreeHGlobal(pbuf);
            FindClose(deviceHandle);
            return hr;
        }

        //--------------------------------------------------------------------------
        //
        //--------------------------------------------------------------------------
        public static int LoadFnDriver(string newUSB_str)
        {
            // Receives the byte count from DeviceIoControl; it is not read afterwards.
            Int32 ret = 0;
            UFN_CLIENT_NAME ufnClientName = new UFN_CLIENT_NAME();
            // Characters beyond the name stay '\0', because a new char array is zero-filled.
            ufnClientName.szName = new char[128];
            char[] tmpChars = new char[128];

            // The 128-element array above is replaced by the string's own array; only the first
            // Length characters are copied into szName.
            tmpChars = newUSB_str.ToCharArray();

            for (int i = 0; i < newUSB_str.Length; i++)
                ufnClientName.szName[i] = tmpChars[i];

            // Evaluates to 0x220010 (see CTL_CODE). The local hides the field of the same name,
            // which is never set.
            uint IOCTL_UFN_CHANGE_CURRENT_CLIENT = CTL_CODE(FILE_DEVICE_UNKNOWN,
                                    4, METHOD_BUFFERED, FILE_ANY_ACCESS);

            IntPtr hUfn = IntPtr.Zero;

            // The controller handle comes back through hUfn; the method's return value is ignored.
            GetUfnController(ref hUfn);

            // One block sized to the marshalled struct serves as both input buffer and input
            // length for the IOCTL.
            IntPtr inbuf = Marshal.AllocHGlobal(Marshal.SizeOf(ufnClientName));
            // The buffer is cleared first: the marshalled name brings no terminator of its own.
            Marshal.Copy(new byte[Marshal.SizeOf(ufnClientName)], 0, inbuf, Marshal.SizeOf(ufnClientName));
            Marshal.StructureToPtr(ufnClientName, inbuf, false);

            // Only input is sent: no output buffer is given and the output size is 0.
            DeviceIoControl(hUfn, IOCTL_UFN_CHANGE_CURRENT_CLIENT,
                                inbuf,
                                (uint)Marshal.SizeOf(ufnClientName),
                                null,
                                0,
                                ref ret,//out buf
                                IntPtr.Zero);

            CloseHandle(hUfn);
            Marshal.FreeHGlobal(inbuf);

            // Returns 0 whatever DeviceIoControl reported.
            return 0;
        }

        //--------------------------------------------------------------------------
        //
        //--------------------------------------------------------------------------
        public void XmlLang()
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(lang_f.FullName);
            // The current LCID as four uppercase hex digits selects the language element; for
            // example LCID 1041 gives "Lan_0411" and 1033 gives "Lan_0409".
            string culture = string.Format("{0:X4}", CultureInfo.CurrentCulture.LCID);
            // "//" matches at any depth, so the nodes may sit anywhere below Form. A node that is
            // not found leaves the designer text in place.
            XmlNode nd = xml.SelectSingleNode("//Form//Lan_" + culture + "//Form1//Text");
            if (nd != null)
                this.Text = nd.InnerText;
            nd = xml.SelectSingleNode("//Form//Lan_" + culture + "//Form1//RadioButton//network_rb");
            if (nd != null)
            {
                network_rb.Text = nd.InnerText;
            }

            nd = xml.SelectSingleNode("//Form//Lan_" + culture + "//Form1//RadioButton//serial_rb");
            if (nd != null)
            {
                serial_rb.Text = nd.InnerText;
            }

            nd = xml.SelectSingleNode("//Form//Lan_" + culture + "//Form1//RadioButton//storage_rb");
            if (nd != null)
            {
                storage_rb.Text = nd.InnerText;
            }
        }

        //--------------------------------------------------------------------------
        //
        //--------------------------------------------------------------------------
        private void resize(Control temp)
        {
            // Doubles the position and size of every child, then recurses into it. For example,
            // network_rb at (15,30) sized 220x20 becomes (30,60) sized 440x40. Calling it twice
            // would quadruple these values.
            foreach (Control ctrl in temp.Controls)
            {
                ctrl.Size = new System.Drawing.Size(ctrl.Size.Width * 2, ctrl.Size.Height * 2);
                ctrl.Left = ctrl.Left * 2;
                ctrl.Top = ctrl.Top * 2;
                // Only these control types get the 18-point font; any other type keeps its font
                // and is only rescaled.
                if (ctrl is Label)
                {
                    ctrl.Font = new Font("Tahoma", 18, FontStyle.Regular);
                }
                else if (ctrl is TabControl)
                {
                    ctrl.Font = new Font("Tahoma", 18, FontStyle.Regular);
                }
                else if (ctrl is Button)
                {
                    ctrl.Font = new Font("Tahoma", 18, FontStyle.Regular);
                }
                else if (ctrl is ComboBox)
                {
                    ctrl.Font = new Font("Tahoma", 18, FontStyle.Regular);
                }
                else if (ctrl is DataGrid)
                {
                    ctrl.Font = new Font("Tahoma", 18, FontStyle.Regular);
                }
                else if (ctrl is RadioButton)
                {
                    ctrl.Font = new Font("Tahoma", 18, FontStyle.Regular);
                }
                // The recursive call reaches each nested container, so grandchildren are scaled as
                // well.
                if (temp.Controls != null)
                    resize(ctrl);
            }
        }

        //--------------------------------------------------------------------------
        //
        //--------------------------------------------------------------------------     
        public void RotateForm()
        {
            // Only fits the form to the working area; controls are not scaled again, so the
            // doubling from load is kept.
            if (Screen.PrimaryScreen.Bounds.Width == 320)
            {
                this.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
            }
            else if (Screen.PrimaryScreen.Bounds.Width == 240)
            {
                this.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
            }
            else if (Screen.PrimaryScreen.Bounds.Width == 640)
            {
                this.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
            }
            else if (Screen.PrimaryScreen.Bounds.Width == 480)
            {
                this.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
            }
        }

        private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

    }

}
