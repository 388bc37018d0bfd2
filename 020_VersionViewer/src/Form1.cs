/*
 * Lists drivers, services and control panel items found in the registry on three tabs, each row
 * pairing a file name with a version read from the file's version resource, with a fallback to a
 * registry value or the managed assembly version. The constructor builds the controls and then
 * takes the title, tab names and column headers from versionview.xml through MultiLan, using
 * English defaults when a text is empty or loading throws. Form1_Load adapts the form to the OS
 * version and screen width, fills the three list views through ShowDriver, ShowService and
 * ShowCPL, and finally calls RotateForm to size the tabs, lists and columns. Each fill method
 * opens one registry key per subkey and closes it in a finally block, and frees its unmanaged
 * version buffer the same way.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;
using SystemInformation;
using Win32 = ReaderConfig.Version;

namespace VersionViewer
{
	public class Form1 : System.Windows.Forms.Form
	{
		MsgWindow MsgWin;
		#region windows form code
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Set as the form's menu in InitializeComponent; Form1_Load disposes it when the OS major
		/// version is above 5.
		/// </summary>
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ListView listView2;
        private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.ListView listView3;

        #region 語系化-將顯示文字外部化
        /// <summary>
        /// Titles come from fixed XML paths, and any title that comes back empty is replaced by its
        /// English default.
        /// </summary>
        public void XmlLang()
        {

            MultiLan Xmlfile = new MultiLan("versionview.xml");
            this.Text = Xmlfile.GetNodeText("Form1/Text");
            this.tabPage1.Text = Xmlfile.GetNodeText("Form1/TabControls/tabControl1/tabPage1");
            this.tabPage2.Text = Xmlfile.GetNodeText("Form1/TabControls/tabControl1/tabPage2");
            this.tabPage3.Text = Xmlfile.GetNodeText("Form1/TabControls/tabControl1/tabPage3");

            if (this.Text == "")
                this.Text = "Version Viewer";
            if (this.tabPage1.Text == "")
                this.tabPage1.Text = "Driver";
            if (this.tabPage2.Text == "")
                this.tabPage2.Text = "Service";
            if (this.tabPage3.Text == "")
                this.tabPage3.Text = "Control Panel";


            // When listView1 has no configured headers, the default Name/Version pair is added to
            // all three list views, so the later Count checks for listView2 and listView3 find
            // columns already present. Configured headers for listView1 each get 31.25% of its
            // width.
            List<string> ColumnsText = Xmlfile.GetNodeTexts("Form1/ListView/listView1");
            if (ColumnsText.Count == 0)
            {
                // At the designer width of 228 pixels this gives Name 137 pixels (136.8 rounded)
                // and Version 71 (71.25 rounded), leaving 20 pixels of the list unused.
                this.listView1.Columns.Add("Name", Convert.ToInt32(this.listView1.Width * 0.60), HorizontalAlignment.Center);
                this.listView1.Columns.Add("Version", Convert.ToInt32(this.listView1.Width * 0.3125), HorizontalAlignment.Center);
                this.listView2.Columns.Add("Name", Convert.ToInt32(this.listView2.Width * 0.60), HorizontalAlignment.Center);
                this.listView2.Columns.Add("Version", Convert.ToInt32(this.listView2.Width * 0.3125), HorizontalAlignment.Center);
                this.listView3.Columns.Add("Name", Convert.ToInt32(this.listView3.Width * 0.60), HorizontalAlignment.Center);
                this.listView3.Columns.Add("Version", Convert.ToInt32(this.listView3.Width * 0.3125), HorizontalAlignment.Center);
            }
            else
            {
                for (int i = 0; i < ColumnsText.Count; i++)
                {
                    this.listView1.Columns.Add(ColumnsText[i].ToString(), Convert.ToInt32(this.listView1.Width * 0.3125), HorizontalAlignment.Center);
                }
            }

            // Configured headers for listView2 are added first; the defaults follow only if no
            // column exists by then.
            ColumnsText = Xmlfile.GetNodeTexts("Form1/ListView/listView2");
            for (int i = 0; i < ColumnsText.Count; i++)
            {
                this.listView2.Columns.Add(ColumnsText[i].ToString(), Convert.ToInt32(this.listView1.Width * 0.3125), HorizontalAlignment.Center);
            }
            if (this.listView2.Columns.Count == 0)
            {
                this.listView2.Columns.Add("Name", Convert.ToInt32(this.listView2.Width * 0.60), HorizontalAlignment.Center);
                this.listView2.Columns.Add("Version", Convert.ToInt32(this.listView2.Width * 0.3125), HorizontalAlignment.Center);
            }

            // Same scheme as listView2: configured headers first, defaults only when the list
            // still has no column.
            ColumnsText = Xmlfile.GetNodeTexts("Form1/ListView/listView3");
            for (int i = 0; i < ColumnsText.Count; i++)
            {
                this.listView3.Columns.Add(ColumnsText[i].ToString(), Convert.ToInt32(this.listView1.Width * 0.3125), HorizontalAlignment.Center);
            }
            if (this.listView3.Columns.Count == 0)
            {
                this.listView3.Columns.Add("Name", Convert.ToInt32(this.listView3.Width * 0.60), HorizontalAlignment.Center);
                this.listView3.Columns.Add("Version", Convert.ToInt32(this.listView3.Width * 0.3125), HorizontalAlignment.Center);
            }


        }
        #endregion

		/// <summary>
		/// XmlLang must run after InitializeComponent because it writes to the tab pages and list
		/// views that InitializeComponent creates.
		/// </summary>
		public Form1()
		{
			
			MsgWin=new MsgWindow(this);
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            #region 語系化
            // Any exception thrown while reading or applying the XML texts switches to the
            // built-in English title, tab names and default columns.
            try
            {
                XmlLang();
            }
            catch
            {
                this.Text = "Version Viewer";
                this.tabPage1.Text = "Driver";
                this.tabPage2.Text = "Service";
                this.tabPage3.Text = "Control Panel";

                this.listView1.Columns.Add("Name", Convert.ToInt32(this.listView1.Width * 0.60), HorizontalAlignment.Center);
                this.listView1.Columns.Add("Version", Convert.ToInt32(this.listView1.Width * 0.3125), HorizontalAlignment.Center);
                this.listView2.Columns.Add("Name", Convert.ToInt32(this.listView2.Width * 0.60), HorizontalAlignment.Center);
                this.listView2.Columns.Add("Version", Convert.ToInt32(this.listView2.Width * 0.3125), HorizontalAlignment.Center);
                this.listView3.Columns.Add("Name", Convert.ToInt32(this.listView3.Width * 0.60), HorizontalAlignment.Center);
                this.listView3.Columns.Add("Version", Convert.ToInt32(this.listView3.Width * 0.3125), HorizontalAlignment.Center);
            }
            #endregion
		}

		/// <summary>
		/// Only primary screen widths of 240, 320, 480 and 640 are handled; any other width leaves
		/// the layout unchanged. Each case sizes the form to the working area, the tab control to
		/// the form's client area and each list view to its tab page, then resets the first two
		/// column widths to 60% and 31.25% of the list width. Every list view must have at least
		/// two columns, or the Columns[1] index throws.
		/// </summary>
		public void RotateForm()
		{
			switch(Screen.PrimaryScreen.Bounds.Width)
			{
				case 240:
					this.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width,Screen.PrimaryScreen.WorkingArea.Height);
					this.tabControl1.Size = new Size(238, 269);
					this.tabControl1.Size = this.ClientSize;
			
					this.listView1.Size = this.listView1.Parent.ClientSize;
					this.listView2.Size = this.listView2.Parent.ClientSize;
					this.listView3.Size = this.listView3.Parent.ClientSize;

					// Convert.ToInt32 rounds to the nearest integer with halves going to the even
					// neighbour, so a 232-pixel list gives 139 and 72 (139.2 and 72.5).
					this.listView1.Columns[0].Width = Convert.ToInt32(this.listView1.Width * 0.60);
					this.listView1.Columns[1].Width = Convert.ToInt32(this.listView1.Width * 0.3125);
					this.listView2.Columns[0].Width=Convert.ToInt32(this.listView2.Width*0.60);
					this.listView2.Columns[1].Width=Convert.ToInt32(this.listView2.Width*0.3125);
					this.listView3.Columns[0].Width=Convert.ToInt32(this.listView3.Width*0.60);
					this.listView3.Columns[1].Width=Convert.ToInt32(this.listView3.Width*0.3125);
					break;
				
				case 320:
					this.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width,Screen.PrimaryScreen.WorkingArea.Height);
					this.tabControl1.Size = new Size(318, 189);
					this.tabControl1.Size = this.ClientSize;
			
					this.listView1.Size = this.listView1.Parent.ClientSize;
					this.listView2.Size = this.listView2.Parent.ClientSize;
					this.listView3.Size = this.listView3.Parent.ClientSize;

					this.listView1.Columns[0].Width = Convert.ToInt32(this.listView1.Width * 0.60);
					this.listView1.Columns[1].Width = Convert.ToInt32(this.listView1.Width * 0.3125);
					this.listView2.Columns[0].Width=Convert.ToInt32(this.listView2.Width*0.60);
					this.listView2.Columns[1].Width=Convert.ToInt32(this.listView2.Width*0.3125);
					this.listView3.Columns[0].Width=Convert.ToInt32(this.listView3.Width*0.60);
					this.listView3.Columns[1].Width=Convert.ToInt32(this.listView3.Width*0.3125);
					break;
				
				case 480:
					this.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width,Screen.PrimaryScreen.WorkingArea.Height);
					this.tabControl1.Size = this.ClientSize;
			
					this.listView1.Size = this.listView1.Parent.ClientSize;
					this.listView2.Size = this.listView2.Parent.ClientSize;
					this.listView3.Size = this.listView3.Parent.ClientSize;

					this.listView1.Columns[0].Width = Convert.ToInt32(this.listView1.Width * 0.60);
					this.listView1.Columns[1].Width = Convert.ToInt32(this.listView1.Width * 0.3125 );
					this.listView2.Columns[0].Width=Convert.ToInt32(this.listView2.Width*0.60);
					this.listView2.Columns[1].Width=Convert.ToInt32(this.listView2.Width*0.3125);
					this.listView3.Columns[0].Width=Convert.ToInt32(this.listView3.Width*0.60);
					this.listView3.Columns[1].Width=Convert.ToInt32(this.listView3.Width*0.3125);
					break;

				case 640:
					this.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width,Screen.PrimaryScreen.WorkingArea.Height);
					this.tabControl1.Size = this.ClientSize;
			
					this.listView1.Size = this.listView1.Parent.ClientSize;
					this.listView2.Size = this.listView2.Parent.ClientSize;
					this.listView3.Size = this.listView3.Parent.ClientSize;
					
					this.listView1.Columns[0].Width = Convert.ToInt32(this.listView1.Width * 0.60 );
					this.listView1.Columns[1].Width = Convert.ToInt32(this.listView1.Width * 0.3125 );
					this.listView2.Columns[0].Width=Convert.ToInt32(this.listView2.Width*0.60);
					this.listView2.Columns[1].Width=Convert.ToInt32(this.listView2.Width*0.3125);
					this.listView3.Columns[0].Width=Convert.ToInt32(this.listView3.Width*0.60);
					this.listView3.Columns[1].Width=Convert.ToInt32(this.listView3.Width*0.3125);
					break;
			}
		}

		/// <summary>
		/// Above OS major version 5 the menu is disposed, both caption boxes are turned off and the
		/// form fills the working area; on 480- or 640-pixel-wide screens every control is also
		/// scaled by resize. RotateForm runs last and resets the tab control and list view sizes,
		/// so for those controls the lasting effect of resize is the larger font. An exception from
		/// a fill method leaves this handler, and RotateForm is not reached.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			OperatingSystem os = new OperatingSystem(Environment.OSVersion.Platform, Environment.OSVersion.Version); 
			Version ver = os.Version;
			if (ver.Major>5)
			{
				mainMenu1.Dispose();
				this.MaximizeBox=false;
				this.MinimizeBox=false;

				this.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width,Screen.PrimaryScreen.WorkingArea.Height);
				if(Screen.PrimaryScreen.Bounds.Width == 480 || Screen.PrimaryScreen.Bounds.Width == 640 )
				{
					resize(this);
				}
			}
			
			ShowDriver();
			ShowService();
			ShowCPL();
			RotateForm();
		}
        /// <summary>
        /// Recursively doubles the size and position of every descendant of temp, not temp itself,
        /// and gives the listed control types an 18-point font that keeps the old name and style.
        /// Example: a tab page at (4, 25) sized 228×227 becomes (8, 50) sized 456×454.
        /// </summary>
        private void resize(Control temp)
        {
            foreach (Control C in temp.Controls)
            {
                C.Size = new Size(C.Size.Width * 2, C.Size.Height * 2);
                C.Left = C.Left * 2;
                C.Top = C.Top * 2;
                if (C is Label || C is TabControl || C is Button || C is ComboBox || C is DataGrid || C is RadioButton || C is TreeView || C is ListView)
                {
                    C.Font = new Font(C.Font.Name, 18, C.Font.Style);
                }

                // Recursing into C scales each child's own children in turn, down the whole
                // control tree.
                if (temp.Controls != null)
                    resize(C);
            }
        }
		/// <summary>
		/// Fills listView1 from the subkeys of HKLM Drivers\BuiltIn. A subkey adds a row only when
		/// it has a C_BuiltIn value; a true value names the DLL directly in Dll, a false one points
		/// through C_PATH1 and C_DLL1 to another key that holds the DLL name. The DLL is looked up
		/// under \Windows\, and when it has no version data the subkey's Version value, or N/A, is
		/// shown.
		/// </summary>
		public void ShowDriver()
		{
			string FileVersion="N/A",FileName="";
			int size=0;

			RegistryKey rkBuildIns=Registry.LocalMachine.OpenSubKey("Drivers\\BuiltIn\\");
			
			if (rkBuildIns!=null) 
			{
				foreach( string rkName in rkBuildIns.GetSubKeyNames() )
				{
					RegistryKey  rk=rkBuildIns.OpenSubKey(rkName);
					try
					{
						ListViewItem item=new ListViewItem();
						item.Text="N/A";
						// FileVersion is shared across iterations, so it is reset here before each
						// subkey.
						FileVersion="N/A";
						object oBuildIn=rk.GetValue("C_BuiltIn");
						if (oBuildIn!=null)
						{
							// Convert.ToBoolean maps a DWORD 0 to false and any other number to
							// true; a string must read True or False, or a FormatException is
							// thrown.
							bool IsBuildIn=System.Convert.ToBoolean(oBuildIn);
							if (IsBuildIn)
							{
								// A missing Dll value makes ToString throw; rk is still closed by
								// the finally block and the exception leaves the method.
								item.Text=rk.GetValue("Dll").ToString();
								FileName="\\Windows\\"+rk.GetValue("Dll").ToString();

								IntPtr hVersion;
								// A zero size is taken as no version data and sends the code to
								// the registry fallback below.
								size = Win32.GetFileVersionInfoSize(FileName, out hVersion);
								if (size != 0)
								{
									// The buffer is freed in the finally block even when
									// GetFileVersionInfo fails and a Win32Exception is thrown,
									// which nothing in this method catches.
									IntPtr pInfo = Marshal.AllocHGlobal(size);
									try 
									{
										if (!Win32.GetFileVersionInfo(FileName, hVersion, size, pInfo))
											throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
										int VersionValueSize;
										IntPtr pVersionValue;
										// The "\\" query selects the root block of the version
										// data. pVersionValue points into pInfo, so PtrToStructure
										// copies the structure out before the buffer is freed.
										Win32.VerQueryValue(pInfo, "\\", out pVersionValue, out VersionValueSize);
										Win32.VS_FIXEDFILEINFO FileInfo = (Win32.VS_FIXEDFILEINFO)Marshal.PtrToStructure(pVersionValue, typeof(Win32.VS_FIXEDFILEINFO));
										FileVersion = (FileInfo.dwFileVersionMS >> 16) + "." + (FileInfo.dwFileVersionMS & 0xFFFF) + "." + (FileInfo.dwFileVersionLS >> 16) + "." + (FileInfo.dwFileVersionLS & 0xFFFF);
									}
									finally
									{
										Marshal.FreeHGlobal(pInfo);
									}
								}
								else
								{
									if (rk.GetValue("Version") != null)
										FileVersion = rk.GetValue("Version").ToString();
									else
										FileVersion = "N/A";
								}
							}
							else
							{
								// C_PATH1 loses its first 19 characters and the remainder is
								// opened as a subkey of HKLM; a value shorter than 19 characters
								// throws. C_DLL1 names the value in that key that holds the DLL
								// file name.
								string PATH1=rk.GetValue("C_PATH1").ToString().Substring(19);
								string DLL1=rk.GetValue("C_DLL1").ToString();
								RegistryKey  CERegkey=Registry.LocalMachine.OpenSubKey(PATH1);
								// When that key cannot be opened, the try block is skipped and the
								// row is still added with N/A as both name and version.
								if (CERegkey!=null)
								try
								{
									item.Text=CERegkey.GetValue(DLL1).ToString();
									FileName="\\Windows\\"+CERegkey.GetValue(DLL1).ToString();

									IntPtr hVersion;
									size = Win32.GetFileVersionInfoSize(FileName, out hVersion);
									if (size != 0)
									{
										IntPtr pInfo = Marshal.AllocHGlobal(size);
										try 
										{
											if (!Win32.GetFileVersionInfo(FileName, hVersion, size, pInfo))
												throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
											int VersionValueSize;
											IntPtr pVersionValue;
											Win32.VerQueryValue(pInfo, "\\", out pVersionValue, out VersionValueSize);
											Win32.VS_FIXEDFILEINFO FileInfo = (Win32.VS_FIXEDFILEINFO)Marshal.PtrToStructure(pVersionValue, typeof(Win32.VS_FIXEDFILEINFO));
											FileVersion = (FileInfo.dwFileVersionMS >> 16) + "." + (FileInfo.dwFileVersionMS & 0xFFFF) + "." + (FileInfo.dwFileVersionLS >> 16) + "." + (FileInfo.dwFileVersionLS & 0xFFFF);
										}
										finally
										{
											Marshal.FreeHGlobal(pInfo);
										}
									}
									else
									{
										// The fallback reads Version from the Drivers\BuiltIn
										// subkey, not from the key reached through C_PATH1.
										if (rk.GetValue("Version") != null)
											FileVersion = rk.GetValue("Version").ToString();
										else
											FileVersion = "N/A";
									}
								}
								finally
								{
									if (CERegkey!=null)
										CERegkey.Close();
								}
							}
							
							// The row is added only inside the C_BuiltIn check, so subkeys without
							// that value leave no trace in the list.
							item.SubItems.Add(FileVersion);
							listView1.Items.Add(item);
						}
					}
					finally 
					{
						if (rk!=null)
							rk.Close();
					}
				}									
			}
		}
		/// <summary>
		/// Lists the subkeys under HKCU SOFTWARE\TalvaVel\Service. Each subkey yields one row: the
		/// file name from "Path", and its Win32 file version or assembly version.
		/// </summary>
		public void ShowService()
		{
			string FileVersion="N/A",FileName="N/A";
			RegistryKey rkService=Registry.CurrentUser.OpenSubKey("SOFTWARE\\TalvaVel\\Service\\");
			if (rkService!=null)
			{
				foreach( string rkName in rkService.GetSubKeyNames() )
				{
					RegistryKey  rk=rkService.OpenSubKey(rkName);
					try 
					{
						ListViewItem item=new ListViewItem();
						item.Text="N/A";
						FileVersion="N/A";
						object oPath=rk.GetValue("Path");
						if (oPath!=null)
						{
							// The row shows only the file name part of Path, while the lookup
							// prefixes \Windows\ to the whole stored value: Path "Svc\a.dll" shows
							// a.dll and reads \Windows\Svc\a.dll.
							item.Text=Path.GetFileName(oPath.ToString());
							FileName="\\Windows\\"+Convert.ToString(oPath);
							// A file that does not exist keeps the version at N/A without raising
							// an error.
							if (File.Exists(FileName))
							{
								IntPtr hVersion;
								int size = Win32.GetFileVersionInfoSize(FileName, out hVersion);
								if (size != 0)
								{
									IntPtr pInfo = Marshal.AllocHGlobal(size);
									try 
									{
										// A Win32Exception thrown here is not caught in this
										// method; rk is closed by the outer finally block.
										if (!Win32.GetFileVersionInfo(FileName, hVersion, size, pInfo))
											throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
										int VersionValueSize;
										IntPtr pVersionValue;
										Win32.VerQueryValue(pInfo, "\\", out pVersionValue, out VersionValueSize);
										Win32.VS_FIXEDFILEINFO FileInfo = (Win32.VS_FIXEDFILEINFO)Marshal.PtrToStructure(pVersionValue, typeof(Win32.VS_FIXEDFILEINFO));
										FileVersion = (FileInfo.dwFileVersionMS >> 16) + "." + (FileInfo.dwFileVersionMS & 0xFFFF) + "." + (FileInfo.dwFileVersionLS >> 16) + "." + (FileInfo.dwFileVersionLS & 0xFFFF);
									}
									finally
									{
										Marshal.FreeHGlobal(pInfo);
									}
								}
								else
								{					
									// Files without a Win32 version resource are tried as managed
									// assemblies; any failure to load them or read their name
									// gives N/A.
									try
									{
										#region LoadAssemble
										FileVersion=Assembly.LoadFrom(FileName).GetName().Version.ToString();
										#endregion
									}
									catch(Exception )
									{
										FileVersion="N/A";
									}
								}
							}
						}
						item.SubItems.Add(FileVersion);
						listView2.Items.Add(item);
					}
					finally 
					{
						if (rk!=null)
							rk.Close();
					}
				}
			}
		}
		/// <summary>
		/// Same scheme as ShowService, but reads the "File" value under SOFTWARE\TalvaVel\CPL and
		/// shows the stored name unchanged.
		/// </summary>
		public void ShowCPL()
		{
			string FileVersion="N/A",FileName="N/A";

			RegistryKey rkCPL=Registry.CurrentUser.OpenSubKey("SOFTWARE\\TalvaVel\\CPL\\");
			if (rkCPL!=null) 
			{
				foreach( string rkName in rkCPL.GetSubKeyNames() )
				{
					RegistryKey  rk=rkCPL.OpenSubKey(rkName);
					try 
					{
						ListViewItem  item=new ListViewItem();
						item.Text="N/A";
						FileVersion="N/A";
						object oFile=rk.GetValue("File");
						if (oFile!=null)
						{
							// Unlike ShowService, the full stored value is shown and also appended
							// to \Windows\ for the lookup.
							item.Text=Convert.ToString(oFile);
							FileName="\\Windows\\"+Convert.ToString(oFile);
							// As in ShowService, a missing file keeps the version at N/A.
							if(File.Exists(FileName))
							{
								IntPtr hVersion;
								int size = Win32.GetFileVersionInfoSize(FileName, out hVersion);
								if (size != 0)
								{
									IntPtr pInfo = Marshal.AllocHGlobal(size);
									try
									{
										if (!Win32.GetFileVersionInfo(FileName, hVersion, size, pInfo))
											throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
										int VersionValueSize;
										IntPtr pVersionValue;
										Win32.VerQueryValue(pInfo, "\\", out pVersionValue, out VersionValueSize);
										Win32.VS_FIXEDFILEINFO FileInfo = (Win32.VS_FIXEDFILEINFO)Marshal.PtrToStructure(pVersionValue, typeof(Win32.VS_FIXEDFILEINFO));
										FileVersion = (FileInfo.dwFileVersionMS >> 16) + "." + (FileInfo.dwFileVersionMS & 0xFFFF) + "." + (FileInfo.dwFileVersionLS >> 16) + "." + (FileInfo.dwFileVersionLS & 0xFFFF);
									}
									finally
									{
										Marshal.FreeHGlobal(pInfo);
									}
								}
								else
								{
									//CAB publish may lead win32 API failed.
									try
									{
										FileVersion=Assembly.LoadFrom(FileName).GetName().Version.ToString();
									}
									catch(Exception )
									{
										FileVersion="N/A";
									}
								}
							}
						}
						item.SubItems.Add(FileVersion);
						listView3.Items.Add(item);
					}
					finally 
					{
						if (rk!=null)
							rk.Close();
					}
				}
			}
		}

		/// <summary>
		/// Empty handler wired to Closed in InitializeComponent.
		/// </summary>
		private void Form1_Closed(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Empty handler wired to Closing; it never sets Cancel, so closing always proceeds.
		/// </summary>
		private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Contained components are released only on an explicit Dispose call (disposing is
			// true), not from the finalizer path.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Designer code: a tab control with three pages, each holding one Details-view list view
		/// of 228×227 pixels, plus the menu and the Load, Closed and Closing handlers. No columns
		/// are created here; XmlLang or the constructor's fallback adds them.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.listView1 = new System.Windows.Forms.ListView();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.listView2 = new System.Windows.Forms.ListView();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.listView3 = new System.Windows.Forms.ListView();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(236, 256);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.listView1);
			this.tabPage1.Location = new System.Drawing.Point(4, 25);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(228, 227);
			this.tabPage1.Text = "tabPage1";
			// 
			// listView1
			// 
			this.listView1.Location = new System.Drawing.Point(0, 0);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(228, 227);
			this.listView1.TabIndex = 0;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.listView2);
			this.tabPage2.Location = new System.Drawing.Point(4, 25);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(228, 227);
			this.tabPage2.Text = "tabPage2";
			// 
			// listView2
			// 
			this.listView2.Location = new System.Drawing.Point(0, 0);
			this.listView2.Name = "listView2";
			this.listView2.Size = new System.Drawing.Size(228, 227);
			this.listView2.TabIndex = 0;
			this.listView2.View = System.Windows.Forms.View.Details;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.listView3);
			this.tabPage3.Location = new System.Drawing.Point(4, 25);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(228, 227);
			this.tabPage3.Text = "tabPage3";
			// 
			// listView3
			// 
			this.listView3.Location = new System.Drawing.Point(0, 0);
			this.listView3.Name = "listView3";
			this.listView3.Size = new System.Drawing.Size(228, 227);
			this.listView3.TabIndex = 1;
			this.listView3.View = System.Windows.Forms.View.Details;
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(239, 261);
			this.Controls.Add(this.tabControl1);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "Form1";
			this.Text = "Version Viewer";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Closed += new System.EventHandler(this.Form1_Closed);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
