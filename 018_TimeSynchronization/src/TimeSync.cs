/*
 * Main form that sets the device clock from an SNTP server or a GPS receiver and can schedule
 * itself to run again after 1, 3 or 7 days. The constructor detects the device type and reads
 * synctime.ini into the server list and the saved page, period and server; Load then applies XML
 * text, a layout for the screen size, and the saved state. Sync buttons start worker threads that
 * fill the shared sysTime, then Invoke SetSystemTime or ShowSyncState on the UI thread to write
 * the clock and update labels. Most setting changes rewrite the ini at once, and FastSync is a
 * separate unattended path that syncs, reschedules and closes.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Microsoft.WindowsCE.Forms;
using System.Globalization;
using System.Xml;

namespace TimeSynchronization
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public partial class TimeSync : System.Windows.Forms.Form 
	{
		/// <summary>
		/// Set by CheckOS; Load and RotateForm branch on them.
		/// </summary>
		public const int MOBILE_DEVICE = 48; 
		public const int WINCE_DEVICE = 150; 
		public const int TAURUS_TARGET = 151;

        /// <summary>
        /// Status codes returned by the GPS, NITZ and SNTP helpers and switched on in
        /// ShowSyncState.
        /// </summary>
        public const int SUCCESS = 0;
		public const int FAILTOGETDATA = 10;
		public const int FAILTOWRITERTC = 20;

		/// <summary>
		/// Tab indices, also used to index the label, button, checkbox and combo arrays in
		/// ShowSyncState and ShowIniInfo; the ini stores them plus one.
		/// </summary>
		private const int SNTPPAGE = 0;
		private const int GPSPAGE = 1;

		/// <summary>
		/// Day counts passed to ExecuteApp; SetCountdown maps period combo index 0, 1 or 2 to
		/// these.
		/// </summary>
		private const int ONEDAY = 1;
		private const int THREEDAY = 3;
		private const int SEVENDAY = 7;
		private const int NOPERIOD = 99;

		/// <summary>
		/// Stays MOBILE_DEVICE unless CheckOS matches one of its two registry values.
		/// </summary>
		internal int deviceType = MOBILE_DEVICE;

		// warning message
		private string sSNTPSyncSuccess = "Synchronize with server successfully";
		/// <summary>
		/// These English defaults stay in force unless LoadXML finds the matching node.
		/// </summary>
		private string sGPSSyncSuccess = "Synchronize with GPS successfully";

		private string sSNTPWriteFail = "Cannot update system time";
		private string sGPSWriteFail = "Cannot update system time";

		private string sSNTPGetFail = "Cannot get time information through SNTP";
		private string sGPSGetFail = "Cannot get time information through GPS";

		private string sSNTPConnect = "Server connect...";
		private string sGPSConnect = "Obtain GPS time...";

		private string sGPSTracking = "GPS Tracking...";
		private string sGPSReady = "GPS is ready";
		private string sGPSFail = "GPS can't receive";

		private string sMsgTitle = "Delete item";
		private string sMsgRemove = "Remove ";

		/// <summary>
		/// Shared with the GPS reader thread, which writes its public fields while timer1_Tick
		/// reads m_PositionState.
		/// </summary>
		private GPSControl gps = new GPSControl();
		private NITZControl nitz = new NITZControl();

		private SNTPClient sntpclient = new SNTPClient();
		/// <summary>
		/// Filled on a worker thread and read by SetSystemTime on the UI thread; Invoke waits for
		/// that call, so the write comes first. Fields the helpers never set, such as wDayOfWeek
		/// and wMilliseconds, stay zero.
		/// </summary>
		private SYSTEMTIME sysTime = new SYSTEMTIME();
		private System.Threading.Thread gpsThread = null;

		/// <summary>
		/// -1 means nothing read. iniPage is the stored page minus one, so 0 (none) gives -1, 1
		/// gives SNTPPAGE and 2 gives GPSPAGE.
		/// </summary>
		private int iniPage = -1;
		private int iniDays = -1;
		private int iniServer = -1;

		/// <summary>
		/// Server names in ini file order, so FastSync can index them with iniServer without the
		/// combo box.
		/// </summary>
		private List<string> iniStr = new List<string>();
		MSGPlayer msgPump = null;
		/// <summary>
		/// Set by the SNTP button and cleared by SNTPTime after Connect; while true timer1_Tick
		/// keeps the SNTP button disabled.
		/// </summary>
		private bool bSyncing = false;

		public TimeSync()
		{
			// Must run before ReadIni, which adds server lines to SNTPComboBox.
			InitializeComponent();

			CheckOS();	// check for CE device

			ReadIni();	// read .ini file

			msgPump = new MSGPlayer(this);
			msgPump.Text = "TimeSync";
		}

		// check which operating system
		private void CheckOS()
		{
			OperatingSystem os = Environment.OSVersion;
			PlatformID pid = os.Platform;
			Version ver = os.Version;

			string platform = SystemSettings.Platform.ToString();
			// For windows CE .NET
			RegistryKey OSkey = null;
			OSkey = Registry.LocalMachine;

			// CreateSubKey opens the key or creates it empty; GetValue then gives null, no value
			// below matches, and deviceType keeps its default.
			RegistryKey key = OSkey.CreateSubKey("Windows CE Tools");
			String strSubKeys = (String)key.GetValue("Platform");

			// CompareTo is an ordering test, true only for platform names that sort after "WinCE";
			// the exact name "WinCE" takes the else branch.
			if ( platform.CompareTo("WinCE") > 0 ) 
			{
				// Exact match against two fixed registry values; any other value leaves deviceType
				// unchanged.
				if( strSubKeys == "{733fbced-d7f5-46db-99d5-b96a8a7efdb8}" )
				{
					this.deviceType = WINCE_DEVICE;
				}
				else if( strSubKeys == "{8007c3cf-78a8-44bf-99d0-d26980477a1a}" )
				{
					this.deviceType = TAURUS_TARGET;
				}
			}
			else
			{
				this.deviceType = MOBILE_DEVICE;
			}

			key.Close();
			OSkey.Close();
			
		}

		private void mainForm_Load(object sender, System.EventArgs e)
		{
			if( deviceType == TAURUS_TARGET)
			{
				// On this target a zero from device-id item 8 (GPS) removes the GPS tab; after that,
				// tab index GPSPAGE no longer exists.
				int GPSFlag = GetDeviceIdItemNum(8);
				if( GPSFlag == 0 )
				{
					this.tabControl.TabPages.RemoveAt(GPSPAGE);
				}
			}

			// Attached here, after any GPS tab removal, and before ShowIniInfo, so restoring
			// GPSPAGE from the ini fires it and opens the GPS port, while restoring page 0 when it
			// is already selected fires nothing.
			tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);

			if ( deviceType == MOBILE_DEVICE )
				this.Menu = new MainMenu();

			// Order matters: LoadXML replaces the period items before Form_default selects index 0
			// and hooks the period handlers, and ShowIniInfo runs last so its selections fire
			// those handlers, which schedule a run and rewrite the ini.
			LoadXML();	// load interface text file
			Form_default();
			RotateForm();
			ShowIniInfo();
		}

		// load string resource
		private void LoadXML()
		{
			XmlDocument xmlDoc = new XmlDocument();

			string appPath = System.IO.Path.GetDirectoryName( Assembly.GetExecutingAssembly().Location );
			// Without the XML file all text keeps the designer and field defaults.
			if ( System.IO.File.Exists( appPath + "\\TimeSynchronization.xml") == false )
				return;

			xmlDoc.Load( appPath + "\\TimeSynchronization.xml");

			// The node name is the LCID in hex, e.g. 1028 = 0x0404 gives Lan_0404; any LCID not
			// listed uses Lan_0409.
			int LCID = CultureInfo.CurrentCulture.LCID;
			try
			{
				XmlNode xmlObj = null;
				if ( LCID == 1028 )
				{
					xmlObj = xmlDoc.SelectSingleNode("//Lan_0404//mainForm");
				}
				else if ( LCID == 1049 )
				{
					xmlObj = xmlDoc.SelectSingleNode("//Lan_0419//mainForm");
				}
				else if ( LCID == 2052 )
				{
					xmlObj = xmlDoc.SelectSingleNode("//Lan_0804//mainForm");
				}
				else if ( LCID == 1042 )
				{
					xmlObj = xmlDoc.SelectSingleNode("//Lan_0412//mainForm");
				}
				else if ( LCID == 1036 )
				{
					xmlObj = xmlDoc.SelectSingleNode("//Lan_040c//mainForm");
				}
				else
				{
					xmlObj = xmlDoc.SelectSingleNode("//Lan_0409//mainForm");
				}

				if ( xmlObj != null )
				{
					this.Text = xmlObj.SelectSingleNode("Text").InnerText;
				}

				// When xmlObj is null this line throws and the empty catch skips all remaining
				// text; likewise a missing child node throws at InnerText, keeping earlier
				// assignments and skipping later ones.
				XmlNode xmlLabel = xmlObj.SelectSingleNode("Label");
				if ( xmlLabel != null )
				{
					this.serverLabel.Text = xmlLabel.SelectSingleNode("serverLabel").InnerText;
				}
				if ( xmlLabel != null )
				{
					this.sSNTPConnect = xmlLabel.SelectSingleNode("SNTPLabel//Connect").InnerText;
				}
				if ( xmlLabel != null )
				{
					this.sSNTPSyncSuccess = xmlLabel.SelectSingleNode("SNTPLabel//Success").InnerText;
				}
				if ( xmlLabel != null )
				{
					this.sSNTPWriteFail = xmlLabel.SelectSingleNode("SNTPLabel//FailToWrite").InnerText;
				}
				if ( xmlLabel != null )
				{
					this.sSNTPGetFail = xmlLabel.SelectSingleNode("SNTPLabel//FailToGet").InnerText;
				}
				if ( xmlLabel != null )
				{
					this.sGPSConnect = xmlLabel.SelectSingleNode("GPSLabel//Connect").InnerText;
				}
				if ( xmlLabel != null )
				{
					this.sGPSSyncSuccess = xmlLabel.SelectSingleNode("GPSLabel//Success").InnerText;
				}
				if ( xmlLabel != null )
				{
					this.sGPSWriteFail = xmlLabel.SelectSingleNode("GPSLabel//FailToWrite").InnerText;
				}
				if ( xmlLabel != null )
				{
					this.sGPSGetFail = xmlLabel.SelectSingleNode("GPSLabel//FailToGet").InnerText;
				}
				if ( xmlLabel != null )
				{
					this.sGPSReady = xmlLabel.SelectSingleNode("GPSstateLabel//GPSReady").InnerText;
				}
				if ( xmlLabel != null )
				{
					this.sGPSFail = xmlLabel.SelectSingleNode("GPSstateLabel//GPSFail").InnerText;
				}
				if ( xmlLabel != null )
				{
					this.sGPSTracking = xmlLabel.SelectSingleNode("GPSstateLabel//GPSTracking").InnerText;
				}

				
				XmlNode xmlButton = xmlObj.SelectSingleNode("Button");
				if ( xmlButton != null )
				{
					this.newServerButton.Text = xmlButton.SelectSingleNode("newServerButton").InnerText;
				}
				if ( xmlButton != null )
				{
					this.deleteServerButton.Text = xmlButton.SelectSingleNode("deleteServerButton").InnerText;
				}
				if ( xmlButton != null )
				{
					this.SNTPSyncButton.Text = xmlButton.SelectSingleNode("SNTPSyncButton").InnerText;
				}
				if ( xmlButton != null )
				{
					this.GPSSyncButton.Text = xmlButton.SelectSingleNode("GPSSyncButton").InnerText;
				}
				
				XmlNode xmlCheckBox = xmlObj.SelectSingleNode("CheckBox");
				if ( xmlCheckBox != null )
				{
					this.SNTPPeriodCheckBox.Text = xmlCheckBox.SelectSingleNode("SNTPPeriodCheckBox").InnerText;
				}
				if ( xmlCheckBox != null )
				{
					this.GPSPeriodCheckBox.Text = xmlCheckBox.SelectSingleNode("GPSPeriodCheckBox").InnerText;
				}

				XmlNode xmlComboBox = xmlObj.SelectSingleNode("ComboBox");
				// If the ComboBox node is missing this throws before Clear, so the designer items
				// stay; if it has no Item nodes the combo ends empty and Form_default selects
				// nothing.
				XmlNodeList xmlItemList = xmlComboBox.SelectNodes("SNTPPeriodComboBox//Item");
				this.SNTPPeriodComboBox.Items.Clear();
				for ( int idx = 0; idx < xmlItemList.Count ; idx++ )
				{
					if ( xmlItemList != null )
					{
						this.SNTPPeriodComboBox.Items.Add( xmlItemList[idx].InnerText );
					}
				}
				XmlNodeList xmlGPSItemList = xmlComboBox.SelectNodes("GPSPeriodComboBox//Item");
				this.GPSPeriodComboBox.Items.Clear();
				for ( int idx = 0; idx < xmlGPSItemList.Count ; idx++ )
				{
					if ( xmlGPSItemList != null )
					{
						this.GPSPeriodComboBox.Items.Add( xmlGPSItemList[idx].InnerText );
					}
				}

				XmlNode xmlMessageBox = xmlObj.SelectSingleNode("MessageBox");
				if ( xmlMessageBox != null )
				{
					this.sMsgTitle = xmlMessageBox.SelectSingleNode("Title").InnerText;
				}
				if ( xmlMessageBox != null )
				{
					this.sMsgRemove = xmlMessageBox.SelectSingleNode("Remove").InnerText;
				}

			}
			catch
			{
			}
		}

		#region .Net CF relation to the screen resolution
		public void RotateForm()
		{
			// Each type sets fixed sizes and positions; only type 3 on WINCE_DEVICE or
			// TAURUS_TARGET also changes fonts, and types 3 and 4 leave the form size as it is.
			int type = CheckScreen();

			// 240*320
			if ( type == 1 )
			{
				this.Size = new System.Drawing.Size( 240, 320 );

				this.tabControl.Size = new System.Drawing.Size( 238, 268 );

				this.SNTPPeriodCheckBox.Size = new System.Drawing.Size( 90, 23 );
				this.SNTPPeriodCheckBox.Location = new Point( 10, 13 );
				this.SNTPPeriodComboBox.Size = new System.Drawing.Size( 117, 23 );
				this.SNTPPeriodComboBox.Location = new Point( 109, 13 );
				this.serverLabel.Size = new System.Drawing.Size( 98, 17 );
				this.serverLabel.Location = new Point( 9, 51 );
				this.SNTPComboBox.Size = new System.Drawing.Size( 217, 23 );
				this.SNTPComboBox.Location = new Point( 9, 71 );
				this.newServerButton.Size = new System.Drawing.Size( 64, 26 );
				this.newServerButton.Location = new Point( 39, 100 );
				this.deleteServerButton.Size = new System.Drawing.Size( 64, 26 );
				this.deleteServerButton.Location = new Point( 127, 100 );
				this.SNTPLabel.Size = new System.Drawing.Size( 232, 39 );
				this.SNTPLabel.Location = new Point( 0, 155 );
				this.SNTPSyncButton.Size = new System.Drawing.Size( 123, 30 );
				this.SNTPSyncButton.Location = new Point( 54, 197 );

				this.GPSPeriodCheckBox.Size = new System.Drawing.Size( 90, 23 );
				this.GPSPeriodCheckBox.Location = new Point( 10, 13 );
				this.GPSPeriodComboBox.Size = new System.Drawing.Size( 117, 23 );
				this.GPSPeriodComboBox.Location = new Point( 109, 13 );
				this.GPSstateLabel.Size = new System.Drawing.Size( 222, 57 );
				this.GPSstateLabel.Location = new Point( 4, 82 );
				this.GPSLabel.Size = new System.Drawing.Size( 232, 39 );
				this.GPSLabel.Location = new Point( 0, 155 );
				this.GPSSyncButton.Size = new System.Drawing.Size( 123, 30 );
				this.GPSSyncButton.Location = new Point( 54, 197 );
			}
			// 320*240
			else if (type == 2)
			{
				this.Size = new System.Drawing.Size( 320, 240 );

				this.tabControl.Size = new System.Drawing.Size( 320, 188 );

				this.SNTPPeriodCheckBox.Size = new System.Drawing.Size( 90, 23 );
				this.SNTPPeriodCheckBox.Location = new Point( 10, 3 );
				this.SNTPPeriodComboBox.Size = new System.Drawing.Size( 167, 17 );
				this.SNTPPeriodComboBox.Location = new Point( 109, 3 );
				this.serverLabel.Size = new System.Drawing.Size( 88, 17 );
				this.serverLabel.Location = new Point( 9, 26 );
				this.SNTPComboBox.Size = new System.Drawing.Size( 267, 17 );
				this.SNTPComboBox.Location = new Point( 9, 46 );
				this.newServerButton.Size = new System.Drawing.Size( 64, 26 );
				this.newServerButton.Location = new Point( 39, 75 );
				this.deleteServerButton.Size = new System.Drawing.Size( 64, 26 );
				this.deleteServerButton.Location = new Point( 177, 75 );
				this.SNTPLabel.Size = new System.Drawing.Size( 282, 39 );
				this.SNTPLabel.Location = new Point( 0, 105 );
				this.SNTPSyncButton.Size = new System.Drawing.Size( 123, 30 );
				this.SNTPSyncButton.Location = new Point( 79, 125 );

				this.GPSPeriodCheckBox.Size = new System.Drawing.Size( 90, 23 );
				this.GPSPeriodCheckBox.Location = new Point( 10, 3 );
				this.GPSPeriodComboBox.Size = new System.Drawing.Size( 160, 17 );
				this.GPSPeriodComboBox.Location = new Point( 109, 3 );
				this.GPSstateLabel.Size = new System.Drawing.Size( 222, 30 );
				this.GPSstateLabel.Location = new Point( 29, 42 );
				this.GPSLabel.Size = new System.Drawing.Size( 282, 25 );
				this.GPSLabel.Location = new Point( 0, 90 );
				this.GPSSyncButton.Size = new System.Drawing.Size( 123, 30 );
				this.GPSSyncButton.Location = new Point( 79, 125 );
			}
			// 480*640
			else if (type == 3)
			{
				if ( this.deviceType == WINCE_DEVICE || this.deviceType == TAURUS_TARGET)
				{
					this.tabControl.Font = new Font("Tahoma", 16F, FontStyle.Regular);
					this.SNTPPeriodCheckBox.Font = new Font("Tahoma", 16F, FontStyle.Regular);
					this.SNTPPeriodComboBox.Font = new Font("Tahoma", 16F, FontStyle.Regular);
					this.serverLabel.Font = new Font("Tahoma", 16F, FontStyle.Regular);
					this.SNTPComboBox.Font = new Font("Tahoma", 16F, FontStyle.Regular);
					this.newServerButton.Font = new Font("Tahoma", 16F, FontStyle.Regular);
					this.deleteServerButton.Font = new Font("Tahoma", 16F, FontStyle.Regular);
					this.SNTPLabel.Font = new Font("Tahoma", 16F, FontStyle.Regular);
					this.SNTPSyncButton.Font = new Font("Tahoma", 16F, FontStyle.Regular);

					this.GPSPeriodCheckBox.Font = new Font("Tahoma", 16F, FontStyle.Regular);
					this.GPSPeriodComboBox.Font = new Font("Tahoma", 16F, FontStyle.Regular);
					this.GPSstateLabel.Font = new Font("Tahoma", 28F, FontStyle.Regular);
					this.GPSLabel.Font = new Font("Tahoma", 16F, FontStyle.Regular);
					this.GPSSyncButton.Font = new Font("Tahoma", 16F, FontStyle.Regular);

					this.Size = new System.Drawing.Size( 480, 620  );

                    this.tabControl.Size = new System.Drawing.Size(476, 586);

                    this.SNTPPeriodCheckBox.Size = new Size(178, 46);
					this.SNTPPeriodCheckBox.Location = new Point( 20, 26 );
					this.SNTPPeriodComboBox.Size = new Size(224, 35);
					this.SNTPPeriodComboBox.Location = new Point( 228, 26 );
					this.serverLabel.Size = new Size( 196, 34 );
					this.serverLabel.Location = new Point( 18, 102);
					this.SNTPComboBox.Size = new Size( 434, 35 );
					this.SNTPComboBox.Location = new Point( 18, 142);
					this.newServerButton.Size = new Size(128, 52);
					this.newServerButton.Location = new Point( 78, 200 );
					this.deleteServerButton.Size = new Size(128, 52);
					this.deleteServerButton.Location = new Point( 254, 200 );
					this.SNTPLabel.Size = new Size( 464, 78 );
					this.SNTPLabel.Location = new Point( 0, 310 );
					this.SNTPSyncButton.Size = new System.Drawing.Size( 246, 60 );
					this.SNTPSyncButton.Location = new Point( 108, 394 );

					this.GPSPeriodCheckBox.Size = new Size(178, 46);
					this.GPSPeriodCheckBox.Location = new Point( 20, 26 );
					this.GPSPeriodComboBox.Size = new Size(224, 35);
					this.GPSPeriodComboBox.Location = new Point( 228, 26 );
					this.GPSstateLabel.Size = new Size( 444, 114 );
					this.GPSstateLabel.Location = new Point( 8, 164);
					this.GPSLabel.Size = new Size( 464, 78 );
					this.GPSLabel.Location = new Point( 0, 310);
					this.GPSSyncButton.Size = new System.Drawing.Size( 246, 60 );
					this.GPSSyncButton.Location = new Point( 108, 394);
				}
				else
				{
                    this.tabControl.Size = new System.Drawing.Size(476, 536);
                    this.SNTPPeriodCheckBox.Size = new System.Drawing.Size( 160, 46 );
					this.SNTPPeriodCheckBox.Location = new Point( 20, 26 );
					this.SNTPPeriodComboBox.Size = new System.Drawing.Size( 224, 35 );
					this.SNTPPeriodComboBox.Location = new Point( 228, 26 );
					this.serverLabel.Size = new System.Drawing.Size( 196, 34 );
					this.serverLabel.Location = new Point( 18, 102);
					this.SNTPComboBox.Size = new System.Drawing.Size( 434, 35 );
					this.SNTPComboBox.Location = new Point( 18, 142);
					this.newServerButton.Size = new System.Drawing.Size( 128, 52 );
					this.newServerButton.Location = new Point( 78, 200 );
					this.deleteServerButton.Size = new System.Drawing.Size( 128, 52 );
					this.deleteServerButton.Location = new Point( 254, 200 );
					this.SNTPLabel.Size = new System.Drawing.Size( 464, 78 );
					this.SNTPLabel.Location = new Point( 0, 310 );
					this.SNTPSyncButton.Size = new System.Drawing.Size( 246, 60 );
					this.SNTPSyncButton.Location = new Point( 108, 394);

					this.GPSPeriodCheckBox.Size = new System.Drawing.Size( 160, 46 );
					this.GPSPeriodCheckBox.Location = new Point( 20, 26 );
					this.GPSPeriodComboBox.Size = new System.Drawing.Size( 224, 35 );
					this.GPSPeriodComboBox.Location = new Point( 228, 26 );
					this.GPSstateLabel.Size = new System.Drawing.Size( 444, 114 );
					this.GPSstateLabel.Location = new Point( 8, 164);
					this.GPSLabel.Size = new System.Drawing.Size( 464, 78 );
					this.GPSLabel.Location = new Point( 0, 310 );
					this.GPSSyncButton.Size = new System.Drawing.Size( 246, 60 );
					this.GPSSyncButton.Location = new Point( 108, 394 );
				}
			}
			// 640*480
			else if ( type == 4 )
			{
                this.tabControl.Size = new System.Drawing.Size(536, 376);

                this.SNTPPeriodCheckBox.Size = new System.Drawing.Size( 160, 46 );
				this.SNTPPeriodCheckBox.Location = new Point( 20, 26 );
				this.SNTPPeriodComboBox.Size = new System.Drawing.Size( 344, 35 );
				this.SNTPPeriodComboBox.Location = new Point( 208, 26 );
				this.serverLabel.Size = new System.Drawing.Size( 196, 34 );
				this.serverLabel.Location = new Point( 18, 72);
				this.SNTPComboBox.Size = new System.Drawing.Size( 534, 35 );
				this.SNTPComboBox.Location = new Point( 18, 112);
				this.newServerButton.Size = new System.Drawing.Size( 128, 52 );
				this.newServerButton.Location = new Point( 78, 170 );
				this.deleteServerButton.Size = new System.Drawing.Size( 128, 52 );
				this.deleteServerButton.Location = new Point( 354, 170 );
				this.SNTPLabel.Size = new System.Drawing.Size( 564, 78 );
				this.SNTPLabel.Location = new Point( 0, 230 );
				this.SNTPSyncButton.Size = new System.Drawing.Size( 246, 60 );
				this.SNTPSyncButton.Location = new Point( 158, 270 );

				this.GPSPeriodCheckBox.Size = new System.Drawing.Size( 160, 46 );
				this.GPSPeriodCheckBox.Location = new Point( 20, 26 );
				this.GPSPeriodComboBox.Size = new System.Drawing.Size( 344, 35 );
				this.GPSPeriodComboBox.Location = new Point( 208, 26 );
				this.GPSstateLabel.Size = new System.Drawing.Size( 444, 60 );
				this.GPSstateLabel.Location = new Point( 58, 104 );
				this.GPSLabel.Size = new System.Drawing.Size( 564, 78 );
				this.GPSLabel.Location = new Point( 0, 200 );
				this.GPSSyncButton.Size = new System.Drawing.Size( 246, 60 );
				this.GPSSyncButton.Location = new Point( 158, 270 );
			}
		}

		// check the screen resolution
		// 1: 240*320
		// 2: 320*240
		// 3: 480*640
		// 4: 640*480
		private int CheckScreen()
		{
			int screenHeight, screenWidth;
			
			screenHeight = Screen.PrimaryScreen.Bounds.Height;
			screenWidth = Screen.PrimaryScreen.Bounds.Width;

			// Portrait screens give 1 only at an exact height of 320, else 3; landscape and square
			// screens give 2 only at an exact height of 240, else 4, e.g. 800 wide by 480 high
			// gives 4.
			if( screenHeight > screenWidth )
			{
				if (screenHeight == 320)
					return 1;
				else
					return 3;
			}
			else
			{
				if( screenHeight == 240 )
					return 2;
				else
					return 4;
			}
		}

		#endregion

		private void Form_default()
		{
			// Index 0 is selected before the handlers are attached, so this default neither
			// schedules a run nor writes the ini.
			if( GPSPeriodComboBox.Items.Count > 0 )
				GPSPeriodComboBox.SelectedIndex = 0;
			GPSPeriodComboBox.SelectedIndexChanged += new EventHandler(GPSPeriod_ComboBox_SelectedIndexChanged);

			if( SNTPPeriodComboBox.Items.Count > 0 )
				SNTPPeriodComboBox.SelectedIndex = 0;
			SNTPPeriodComboBox.SelectedIndexChanged += new EventHandler(SNTPPeriod_ComboBox_SelectedIndexChanged);

			GPSLabel.Text = "";
			SNTPLabel.Text = "";
			GPSstateLabel.Text = "";

			// Each period combo stays disabled until its Period checkbox is checked.
			SNTPPeriodComboBox.Enabled = false;
			GPSPeriodComboBox.Enabled = false;
		}

		#region About Ini file
		// write .ini file
		private void WriteIni()
		{
			string appPath = System.IO.Path.GetDirectoryName( Assembly.GetExecutingAssembly().Location );
			// FileMode.Create truncates, so each call replaces the whole file.
			System.IO.FileStream stream = new System.IO.FileStream( appPath + "\\synctime.ini", System.IO.FileMode.Create);

			System.IO.StreamWriter sw = new System.IO.StreamWriter(stream);

			int page = 0;	// 0: none  	1: SNTP  	2: GPS
			int period = 0;
			int server = -1;
			
			// SNTP wins if both boxes are checked. With neither, page and period stay 0; e.g. SNTP
			// checked with index 1 and server index 2 writes "1,1,2".
			if ( SNTPPeriodCheckBox.Checked == true )
			{
				page = 1;
				period = SNTPPeriodComboBox.SelectedIndex;
			}
			else if ( GPSPeriodCheckBox.Checked == true )
			{
				page = 2;
				period = GPSPeriodComboBox.SelectedIndex;
			}
			// -1 when no server is selected, which ShowIniInfo later restores as no selection.
			server = SNTPComboBox.SelectedIndex;
			
			sw.WriteLine("[SYNC PERIOD]");
			sw.WriteLine( page + "," + period + "," + server );

			sw.WriteLine("[TIME SERVER]");
			for (int idx = 0; idx < SNTPComboBox.Items.Count; idx++ )
			{
				sw.WriteLine( SNTPComboBox.Items[idx] );
			}

			sw.Close();
		}

		// read .ini file
		public void ReadIni()
		{
			string appPath = System.IO.Path.GetDirectoryName( Assembly.GetExecutingAssembly().Location );
			// OpenOrCreate makes a missing file an empty one, so the loop reads nothing and the -1
			// defaults remain.
			System.IO.FileStream stream = new System.IO.FileStream( appPath + "\\synctime.ini", System.IO.FileMode.OpenOrCreate);

			System.IO.StreamReader sr = new System.IO.StreamReader(stream, System.Text.Encoding.Default);

			string str = "";

			bool bPeriod = false;
			bool bServer = false;

			// Peek returns -1 at end of stream, which stops the loop.
			while(sr.Peek() > 0)
			{
				str = sr.ReadLine();
				if ( str == "[SYNC PERIOD]" )
				{
					bPeriod = true;
					bServer = false;
				}
				else if ( str == "[TIME SERVER]" )
				{
					bServer = true;
					bPeriod = false;
				}
				else
				{
					// Lines before any section header are ignored, and a later period line
					// overwrites an earlier one.
					if( bPeriod == true )
					{
						char[] delimiterChars = {','};

						string[] words = str.Split( delimiterChars );
						iniPage = Convert.ToInt16( words[0] ) - 1;
						iniDays = Convert.ToInt16( words[1] );
						iniServer = Convert.ToInt16( words[2] );
					}
					if( bServer == true )
					{
						// Each call appends, so a second ReadIni, as FastSync does, adds the
						// servers again; indices below the first count still name the same
						// servers.
						iniStr.Add( str );
						SNTPComboBox.Items.Add( str );
					}
				}
			}

			sr.Close();
		}

		#endregion 
		
		private void ShowIniInfo()
		{
			CheckBox[] checkBox = new CheckBox[]{ SNTPPeriodCheckBox, GPSPeriodCheckBox };
			ComboBox[] period = new ComboBox[]{ SNTPPeriodComboBox, GPSPeriodComboBox };
			// iniPage 0 or 1 picks the SNTP or GPS controls and tab. Setting the checkbox fires
			// its handler, which rewrites the ini before the period and server are restored; the
			// later assignments rewrite it again, so the file ends up matching the final state.
			if ( iniPage >= 0 )
			{
				checkBox[iniPage].CheckState = CheckState.Checked;
				period[iniPage].SelectedIndex = iniDays;
				tabControl.SelectedIndex = iniPage;
			}
			else
			{
				tabControl.SelectedIndex = 0;
			}
			if ( SNTPComboBox.Items.Count > 0 )
			{
				// iniServer -1 leaves the server combo with no selection.
				SNTPComboBox.SelectedIndex = iniServer;
			}
		}

		#region Sync time function
		private void GPSTime()
		{
			// Runs on a worker thread and reads fields the GPS reader thread writes; results go
			// back to the UI thread through Invoke, and Invoke failures are swallowed.
			int state = gps.GetGPSTime( ref sysTime );
			if ( state == SUCCESS )
			{
				try
				{
					base.Invoke(new InvokeSetTime(SetSystemTime), new object[1] { GPSPAGE } );
				}
				catch{}
			}
			else if ( state == FAILTOGETDATA )
			{
				try
				{
					base.Invoke(new InvokeMsg(this.ShowSyncState), new object[2] { FAILTOGETDATA, GPSPAGE } );
				}
				catch{}
			}
		}

		private void GetServer( ref string server )
		{
			// Runs on the UI thread through Invoke; SNTPTime reads the result back from
			// parameter[0].
			server = SNTPComboBox.Text;
		}
		private void SNTPTime()
		{
			string server = "";
			object[] parameter = new object[] { server };
			try
			{
				base.Invoke(new InvokeGetServer(GetServer), parameter );
			}
			catch{ MessageBox.Show("1" ); return; }

			// SNTPClient.Connect returns SUCCESS without using the server string.
			int result = sntpclient.Connect( (string)parameter[0] );

			// Cleared before the result is handled, so the next timer tick can enable the SNTP
			// button again.
			bSyncing = false;
			if ( result == SUCCESS )
			{
				sntpclient.GetSNTPTime( ref sysTime );
				try
				{
					base.Invoke(new InvokeSetTime(SetSystemTime), new object[1] { SNTPPAGE });
				}
				catch{}
				return;
			}
			else if ( result == FAILTOGETDATA )
			{
				try
				{
					base.Invoke(new InvokeMsg(this.ShowSyncState), new object[2] { FAILTOGETDATA, SNTPPAGE } );
				}
				catch{}
			}
		}
		#endregion

		public void FastSync()
		{
			// Waits 3 s, then reloads the ini because this path takes its page, period and server
			// from the file and not from the form.
			System.Threading.Thread.Sleep(3000);

			ReadIni();

			if( iniPage == SNTPPAGE )
			{
				if ( iniServer >= 0 )
				{
					// Up to 10 attempts, 3 s apart; SNTP is tried only when a server index was
					// saved, and with none no new run is scheduled.
					for ( int i = 0; i < 10; i++ )
					{
						int result = sntpclient.Connect( iniStr[iniServer] );
						if( result == SUCCESS )
						{
							sntpclient.GetSNTPTime( ref sysTime );

							// Writes the clock directly without ShowSyncState, so no label changes
							// on this path.
							SetLocalTime(ref sysTime);
							break;
						}

						System.Threading.Thread.Sleep(3000);
					}

					// Reschedules whether or not a sync succeeded; iniDays 0, 1 or 2 gives 1, 3 or
					// 7 days, and any other value schedules nothing.
					SetCountdown(iniDays);
				}
			}
			else if( iniPage == GPSPAGE )
			{
				// The return of Open is not checked; the reader gets 5 s to parse sentences, then
				// up to 10 polls 3 s apart give at most about 35 s in all.
				gps.Open();
				gpsThread = new System.Threading.Thread(new ThreadStart(gps.GetGPS));
				gpsThread.Start();

				System.Threading.Thread.Sleep(5000);
				for ( int i = 0; i < 10; i++ )
				{
					int state = gps.GetGPSTime( ref sysTime );
					if ( state == SUCCESS )
					{
						SetLocalTime(ref sysTime);
						break;
					}
					System.Threading.Thread.Sleep(3000);
				}
				gps.bCloseForm = true;
				// Closing the port is what ends the reader, since GetGPS stops on any exception.
				gps.Close();
				
				SetCountdown(iniDays);
			}

			this.Close();
		}

		private void SetSystemTime( int page )
		{
			// Runs on the UI thread via Invoke after a worker has filled sysTime; a false from
			// SetLocalTime is reported as FAILTOWRITERTC.
			bool result = SetLocalTime(ref sysTime);
			if ( result == false )
			{
				ShowSyncState(FAILTOWRITERTC, page );
				return;
			}

			ShowSyncState(SUCCESS, page);
		}

		// show the sync time state
		private void ShowSyncState( int state, int page)
		{
			Label[] label = new Label[] {SNTPLabel, GPSLabel};
			Button[] button = new Button[] { SNTPSyncButton, GPSSyncButton };
			// The sync button for the page is re-enabled whatever the outcome.
			button[page].Enabled = true;
			switch (state)
			{
				case SUCCESS:
					// success
					if ( page == SNTPPAGE )
					{
						// Uses the period combo's index whether or not the Period box is checked;
						// with index 0 a successful sync schedules a run one day later.
						SetCountdown(SNTPPeriodComboBox.SelectedIndex);
						label[page].Text = sSNTPSyncSuccess;
					}
					else
					{
						SetCountdown(GPSPeriodComboBox.SelectedIndex);
						label[page].Text = sGPSSyncSuccess;
					}
					break;
				case FAILTOWRITERTC:
					// fail to write RTC
					if ( page == SNTPPAGE )
						label[page].Text = sSNTPWriteFail;
					else
						label[page].Text = sGPSWriteFail;
					break;
				case FAILTOGETDATA:
					// fail to get data
					if ( page == SNTPPAGE )
						label[page].Text = sSNTPGetFail;
					else
						label[page].Text = sGPSGetFail;
					break;
			}
		}

		private void TimeSyncFunction()
		{
			// SNTP takes precedence; the checkbox handlers keep at most one of the two boxes
			// checked.
			if( SNTPPeriodCheckBox.Checked == true )
			{
				SNTPSync_Button_Click( this, null );
			}
			else if( GPSPeriodCheckBox.Checked == true )
			{
				GPSSync_Button_Click( this, null );
			}
		}

		#region Start specific time to execute application

		/// <summary>
		/// Win32 SetLocalTime treats the struct as local time.
		/// </summary>
		[DllImport("coredll.dll")]
		private static extern bool SetLocalTime(ref SYSTEMTIME time);

		[DllImport("CoreDLL.dll")]
		public static extern bool CeRunAppAtTime(string pwszAppName,
			SystemTime lpTime);
		[DllImport("CoreDLL.dll")]
		public static extern bool CeRunAppAtTime(string pwszAppName,
			IntPtr lpTime);
		[DllImport("CoreDLL.dll")]
		public static extern int FileTimeToSystemTime(ref long lpFileTime,
			SystemTime lpSystemTime);
		[DllImport("CoreDLL.dll")]
		public static extern int FileTimeToLocalFileTime(ref long lpFileTime,
			ref long lpLocalFileTime);

		/// <summary>
		/// Load calls this with item 8; a zero result removes the GPS tab.
		/// </summary>
		[DllImport("systemCE.dll")]
		public static extern int GetDeviceIdItemNum(int DeviceIdItem);

		/// <summary>
		/// A class with sequential layout, so the same instance is passed where the native side
		/// takes a pointer, and FileTimeToSystemTime fills it.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class SystemTime
		{
			public ushort wYear;
			public ushort wMonth;
			public ushort wDayOfWeek;
			public ushort wDay;
			public ushort wHour;
			public ushort wMinute;
			public ushort wSecond;
			public ushort wMilliseconds;
		}

		private void RunAppAtTime(string s, DateTime Dt)
		{
			SystemTime st = new SystemTime();
			CeRunAppAtTime(s, st);
			// ToFileTime gives UTC file time for a local DateTime; FileTimeToLocalFileTime
			// converts it back to local before it becomes the scheduled time.
			long ftime = Dt.ToFileTime();
			long localtime = 0;
			FileTimeToLocalFileTime(ref ftime, ref localtime);
			FileTimeToSystemTime(ref localtime, st);
			CeRunAppAtTime(s, st);
		}

		// syncTime at next days
		private void ExecuteApp( int days )
		{
			string appPath = System.IO.Path.GetDirectoryName( Assembly.GetExecutingAssembly().Location );
			// days is whole days in hours, e.g. 3 gives TimeSpan(72, 0, 0), so the exe is
			// scheduled 72 hours from now.
			DateTime dt = System.DateTime.Now + new System.TimeSpan( 24 * days, 0, 0);
			
			RunAppAtTime( appPath + "\\TimeSynchronization.exe", dt );
		}
		#endregion

		#region Form changed event
		private void TimerProc(object state)
		{
			try
			{
                // Moves the periodic sync onto the UI thread; exceptions, e.g. from a disposed
                // form, are swallowed.
                base.Invoke(new InvokeTimeSync(TimeSyncFunction));
			}
			catch{}
		}
		private void SNTPPeriod_CheckBox_CheckStateChanged(object sender, EventArgs e)
		{
			if( SNTPPeriodCheckBox.Checked == false )
			{
				SNTPPeriodComboBox.Enabled = false;
			}
			else
			{
				SNTPPeriodComboBox.Enabled = true;
				// Unchecking the other box fires its handler, which disables its combo and
				// rewrites the ini before this handler continues.
				GPSPeriodCheckBox.CheckState = CheckState.Unchecked;

				// Schedules the next run from the combo's current index right away.
				SNTPPeriod_ComboBox_SelectedIndexChanged( this, null );
			}

			// Also written when unchecking, so the ini drops the period page.
			WriteIni();
		}
		private void GPSPeriod_CheckBox_CheckStateChanged(object sender, EventArgs e)
		{
			if( GPSPeriodCheckBox.Checked == false )
			{
				GPSPeriodComboBox.Enabled = false;
			}
			else
			{
				GPSPeriodComboBox.Enabled = true;
				SNTPPeriodCheckBox.CheckState = CheckState.Unchecked;

				GPSPeriod_ComboBox_SelectedIndexChanged( this, null );
			}

			WriteIni();
		}

		private void SNTPSync_Button_Click(object sender, EventArgs e)
		{
			System.Threading.Thread thread1 = new System.Threading.Thread(new ThreadStart(SNTPTime));
			SNTPLabel.Text = sSNTPConnect;
			// The label is set before the worker starts, so SNTPTime's later result text replaces
			// it.
			thread1.Start();
			SNTPSyncButton.Enabled = false;
			// Keeps timer1_Tick from re-enabling the button until SNTPTime clears it.
			bSyncing = true;
		}
		private void GPSSync_Button_Click(object sender, EventArgs e)
		{
			System.Threading.Thread thread1 = new System.Threading.Thread(new ThreadStart(GPSTime));
			GPSLabel.Text = sGPSConnect;
			thread1.Start();
			// Without a flag like bSyncing, timer1_Tick re-enables this button within a second
			// whenever m_PositionState is "A".
			GPSSyncButton.Enabled = false;
		}

		private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( tabControl.SelectedIndex == GPSPAGE )
			{
				// Runs on each visit to the GPS tab; on a later visit the port is often still
				// open, so Open returns false and the fail text shows until timer1_Tick overwrites
				// GPSstateLabel.
				bool status = gps.Open();
				if ( status == true )
				{
					gpsThread = new System.Threading.Thread(new ThreadStart(gps.GetGPS));
					gpsThread.Start();
					GPSPeriodCheckBox.Enabled = true;
				}
				else
				{
					GPSstateLabel.Text = sGPSFail;
					GPSSyncButton.Enabled = false;
					GPSPeriodCheckBox.Enabled = false;
				}
			}
		}

		private void newServer_Button_Click(object sender, System.EventArgs e)
		{
			// Shown modeless with the server combo passed in; this handler does not write the ini.
			inputForm f = new inputForm( SNTPComboBox );
			f.Show();
		}

		private void deleteServer_Button_Click(object sender, System.EventArgs e)
		{
			if ( SNTPComboBox.Text != "" )
			{
				// The default button is No, so Enter does not remove.
				DialogResult result = MessageBox.Show( sMsgRemove + SNTPComboBox.Text + "?", sMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
				if (result == DialogResult.Yes ) 
				{
					// Selecting index 0 afterwards fires SNTP_ComboBox_SelectedIndexChanged, which
					// rewrites the ini; removing the last server leaves no selection.
					SNTPComboBox.Items.RemoveAt(SNTPComboBox.SelectedIndex );

					if( SNTPComboBox.Items.Count > 0 )
						SNTPComboBox.SelectedIndex = 0;
				}
			}
		}
		private void SNTPPeriod_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetCountdown(SNTPPeriodComboBox.SelectedIndex );
			WriteIni();
		}
		private void GPSPeriod_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetCountdown(GPSPeriodComboBox.SelectedIndex );
			WriteIni();
		}
		private void SetCountdown( int days )
		{
			// Maps combo index to days, e.g. index 2 ("7 Days") calls ExecuteApp(7); -1 or any
			// other index schedules nothing.
			switch (days)
			{
				case 0:
					ExecuteApp(ONEDAY);
					break;
				case 1:
					ExecuteApp(THREEDAY);
					break;
				case 2:
					ExecuteApp(SEVENDAY);
					break;
				default:
					break;
			}
		}
		private void close_Button_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		private void SNTP_ComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			WriteIni();
		}
		#endregion

		private void mainForm_Closing( object sender, System.ComponentModel.CancelEventArgs e)
		{
			if( gpsThread != null )
			{
				gps.bCloseForm = true;
				// Aborts the reader thread before the port is closed below.
				gpsThread.Abort();
			}
			
			if ( gps.IsOpen() )
					gps.Close();
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Only "A" counts as ready; null, "V" or any other value shows tracking and disables
			// GPS sync.
			if( gps.m_PositionState == "A" )
			{
				GPSstateLabel.Text = sGPSReady;
				GPSSyncButton.Enabled = true;
			}
			else
			{
				GPSstateLabel.Text = sGPSTracking;
				GPSSyncButton.Enabled = false;
			}

			// SNTP sync needs at least one server and no sync in progress.
			if ( SNTPComboBox.Items.Count > 0 && bSyncing == false )
			{
				SNTPSyncButton.Enabled = true;
			}
			else
			{
				SNTPSyncButton.Enabled = false;
			}
		}

		/// <summary>
		/// Signatures for the Invoke calls; InvokeGetServer passes its string by ref so GetServer
		/// can return the server text.
		/// </summary>
		private delegate void InvokeMsg( int msg, int page );
		private delegate void InvokeSetTime( int page );
		private delegate void InvokeTimeSync();
		private delegate void InvokeGetServer( ref string server );
	}
}
