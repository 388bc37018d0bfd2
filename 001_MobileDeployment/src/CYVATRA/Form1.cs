/*
 * A Windows CE form that applies or reads device settings when commanded, and shows the outcome of
 * a full deployment. Form1_Load starts CYVATRARun on a worker thread. That thread waits on a named
 * event, turns each event code into a command in GetArgs or SingleArgs, and runs CYVATRAStart on a
 * joined thread, so commands from the event run one at a time. CYVATRAStart walks its steps in a
 * fixed order. Under "All" it reads Description.xml to choose which module XML files the settings
 * helpers apply, and it records a No... flag for each missing file and an Ex... flag for each
 * exception. For a full run, CYVATRAResult turns those flags into one of four result screens, each
 * with a 15-second countdown or a reboot. Worker threads change the screen only through UpdateUI,
 * which applies a change named by a string key on the UI thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Threading;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using CYVATRA;
using MobileDeployment;
namespace CYVATRA
{
	/// <summary>
	/// The form is both the status screen and the holder of all command state. Worker threads write
	/// the flags, arguments and message strings below, and the UI thread reads MDSENDKEY, GetArgs
	/// and TitleMsg in the key handlers, so state passes between threads through plain fields.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form 
	{
		#region 引用
		/// <summary>
		/// Native imports from the Windows CE core library coredll.dll, plus SHFullScreen from
		/// aygshell.dll. Where SetLastError is true, Marshal.GetLastWin32Error can read the native
		/// error code after the call returns.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("coredll.dll",SetLastError=true) ]
		public static extern IntPtr CreateEvent(IntPtr lpEventAttributes, bool bManualReset, bool InitialState,string lpName);

		/// <summary>
		/// GetEventData returns the integer that the signalling side attached to the event.
		/// CYVATRARun reads it right after the wait and uses it as the command code.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("coredll.dll", SetLastError=true)]
		public static extern IntPtr GetEventData(IntPtr hObject);

		/// <summary>
		/// Called with CYVATRATransform.EVENT_SET, EventModify signals the event. CYVATRARun uses
		/// it to set the response event after each command code.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("coredll.dll",SetLastError=true) ]
		public static extern bool EventModify(IntPtr hObject,int event_set);

		[System.Runtime.InteropServices.DllImport("coredll.dll",SetLastError=true) ]
		public static extern bool CloseHandle(IntPtr hObject);

		/// <summary>
		/// CYVATRARun passes -1, which read as an unsigned value is the infinite timeout, so the
		/// call returns only once the command event is signalled.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("coredll.dll",SetLastError=true) ]
		public static extern uint WaitForSingleObject(IntPtr hHandle,int dwMilliseconds);
        
		/// <summary>
		/// Writes to the kernel debug output. This is separate from trans.WriteLog, so the argument
		/// handling in the constructor and the CleanBootKeep/Reboot steps trace only here.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("coredll.dll", SetLastError = true)]
		internal static extern void NKDbgPrintfW(string str);

		/// <summary>
		/// Used with the class name "HHTaskBar" and a null title to find the taskbar window that
		/// receives the unlock message after each run.
		/// </summary>
		[DllImport("coredll.dll", CharSet = CharSet.Auto)]
		private static extern IntPtr FindWindow(String lpClassName, String lpWindowName);

		[DllImport("coredll.dll", CharSet = CharSet.Auto)]
		public static extern int PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
		
		/// <summary>
		/// With a zero first argument, LoadCursor loads a stock system cursor by its id. The handle
		/// comes back as an int and goes straight to SetCursor.
		/// </summary>
		[DllImport("coredll.dll")]
		private static extern int LoadCursor(int zeroValue, int cursorID);
		[DllImport("coredll.dll")]
		private static extern int SetCursor(int cursorHandle);
        
		[DllImport("coredll.dll", CharSet = CharSet.Auto)]
		private static extern IntPtr GetWindow(IntPtr hWnd, int uCmd);
		[DllImport("coredll.dll", CharSet = CharSet.Auto)]
		private static extern IntPtr GetWindowText(IntPtr hWnd,byte[] lpString,int nMaxCount);
		public const int GW_HWNDNEXT = 2;

		[DllImport("coredll.dll", SetLastError = true)]
		public static extern bool AllKeys(bool bAllKeys);

		[DllImport("aygshell.dll", SetLastError = true)]
		public static extern bool SHFullScreen(IntPtr hwndRequester, int dwState);

		[DllImport("coredll.dll", SetLastError = true)]
		private static extern IntPtr MoveWindow(IntPtr hwnd, int x, int y, int w, int l, int repaint);

		[DllImport("coredll.dll")]
		private static extern bool SystemParametersInfo(uint uiAction, uint uiParam, System.Text.StringBuilder pvParam, uint fWinIni);

		[DllImport("coredll.dll")]
		private static extern bool SetRect(out RECT lprc, int xLeft, int yTop, int xRight, int yBottom);

		[DllImport("Coredll.dll")]
		public extern static int GetSystemMetrics(int nIndex);

		/// <summary>
		/// Fields are in the native order left, top, right, bottom, which SetRect fills through its
		/// out parameter.
		/// </summary>
		public struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
		}

		[DllImport("coredll.dll", CharSet = CharSet.Auto)]
		private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

		/// <summary>
		/// Index values for GetSystemMetrics, asking for the screen width and the screen height.
		/// </summary>
		private const int SM_CXSCREEN = 0;
		private const int SM_CYSCREEN = 1;
		#endregion

		#region 宣告
		/// <summary>
		/// Filled from the assembly version in Form1_Load, then written to the log at the start of
		/// every command the loop receives.
		/// </summary>
		string CYVATRAClientVersion = string.Empty;
		/// <summary>
		/// Set by Enter on the form. Each result countdown checks it after every one-second sleep
		/// and breaks when it is true. InitCYVATRA clears it.
		/// </summary>
		bool AutoClose;
		/// <summary>
		/// Per-module enable flags copied from Description.xml during a "SetSettings All" run. They
		/// gate each module's Set branch only under "All"; single-module commands ignore them.
		/// MDSRFIDReader plays the same role for the RFID module.
		/// </summary>
		bool CYVATRAAutoInstallation, CYVATRAAutoRun, CYVATRABarcodeReader, CYVATRAButtonAssignment;
		bool CYVATRACellularData, CYVATRAComPortMapping, CYVATRANetwork, MDSRFIDReader, CYVATRAWiFi, CYVATRAWirelessManager;
		bool CYVATRAPhoneSettings;

		/// <summary>
		/// Missing-file flags. Each is set, together with ErrorFoundStatus, when a step finds its
		/// XML file absent, and CYVATRAResult lists the set ones on the "Done" and "Failed"
		/// screens.
		/// </summary>
		bool NoDescription, NoAutoInstallation, NoFileTransfer, NoAutoRun, NoBarcodeReader, NoButtonAssignment;
		bool NoCellularData, NoComPortMapping, NoNetwork, NoRFIDReader, NoWiFi, NoWirelessManager;
		bool NoPhoneSettings;
        
		/// <summary>
		/// Exception flags. Each is set, together with ExceptionStatus, in the catch of its step.
		/// Any of them sends CYVATRAResult to the "Deployment Failed!" branch.
		/// </summary>
		bool ExDescription, ExAutoInstallation, ExFileTransfer, ExAutoRun, ExBarcodeReader, ExButtonAssignment;
		bool ExCellularData, ExComPortMapping, ExNetwork, ExRFIDReader, ExWiFi, ExWirelessManager, ExTimeSync;
		bool ExPhoneSettings;

		/// <summary>
		/// GetArgs holds a two-word command (verb and target) and SingleArgs a one-word command.
		/// Both are rewritten for each command and read by CYVATRAStart, CYVATRAResult and the key
		/// handlers.
		/// </summary>
		public string[] GetArgs = new string[2];
		/// <summary>
		/// Replaced by the command-line array itself when exactly one argument is given. Otherwise
		/// it is a one-slot array whose entry the command loop overwrites for each code.
		/// </summary>
		string[] SingleArgs = new string[1];
		/// <summary>
		/// DecryptStatus, FileTransferStatus and RebootStatus come from Description.xml.
		/// ErrorFoundStatus and ExceptionStatus summarise the No... and Ex... flags for CYVATRAResult.
		/// </summary>
		bool PrintStatus, DecryptStatus, FileTransferStatus, ExceptionStatus, ErrorFoundStatus, RebootStatus, TimeSyncStatus;

		/// <summary>
		/// Holds the name of the Get or Set step in progress. Several steps share one catch per
		/// module, so this is what lets the logged exception say which half threw.
		/// </summary>
		string CYVATRAClientStatus = string.Empty;
		/// <summary>
		/// Countdown text shown in AutoCloseLbl. The worker rewrites it each second before asking
		/// UpdateUI for "AutoCloseMsg".
		/// </summary>
		string AutoCloseMsg = "";
        
		/// <summary>
		/// True while a result screen waits for Enter, so Enter then hides the form and unlocks the
		/// taskbar at once. Code 3 sets it to false, and so does the reboot countdown, so Enter
		/// does neither there.
		/// </summary>
		bool MDSENDKEY = false;
		/// <summary>
		/// Holds "Enter" between an Enter KeyDown on the Cancel Reboot button and the next Click.
		/// It is empty otherwise.
		/// </summary>
		string btn = string.Empty;

		/// <summary>
		/// Shared helper holding the log writer, registry access, the XMLpath and CYVATRAClientPath
		/// locations, DirectoryCopy, RunAutoRun and SoftReset.
		/// </summary>
		CYVATRATransform trans = new CYVATRATransform();
		/// <summary>
		/// Gets runs the read-side steps (GetSettings..., GetAppInfo, GetWav, GetProgram), and Sets
		/// applies the module XML files.
		/// </summary>
		CYVATRAGetSettings Gets = new CYVATRAGetSettings();
		CYVATRASetSettings Sets = new CYVATRASetSettings();

		/// <summary>
		/// Set by the Cancel Reboot button during the reboot countdown and cleared at the start of
		/// CYVATRAResult.
		/// </summary>
		bool StopRebootStatus;
        
		private System.ComponentModel.IContainer components;
		private Label CommitLbl;
		private Label ErrorFoundLbl;
		private Label ResultLbl;
		private Label TitleLbl;
		private System.Windows.Forms.Timer MsgTimer;
		private Button CancelRebootBtn;
		private Label VersionLbl;
		private ProgressBar progressBar1;
		private Label AutoCloseLbl;

		/// <summary>
		/// The worker stores the message text here, then calls UpdateUI with the field's name as
		/// the key. The UI thread reads the field when it applies the change.
		/// </summary>
		string TitleMsg = string.Empty;
		string ErrorFoundMsg = string.Empty;
		string CommitMsg = string.Empty;
		string ResultMsg = string.Empty;

		/// <summary>
		/// Matches UpdateUI's signature so the method can hand itself to Invoke when called from a
		/// worker thread.
		/// </summary>
		private delegate void UpdateUICallBack(string value, Control ctl);
		bool CtlUI = true;
		#endregion

		public Form1(string[] args)
		{
			// The controls must exist before the next steps, because CancelRebootBtn.Visible is
			// set a few lines down.
			InitializeComponent();
			AllKeys(true);

			// With every enable flag false, a full run that cannot read Description.xml applies no
			// module. It only reports Description as missing.
			CYVATRAAutoInstallation = CYVATRAAutoRun = CYVATRABarcodeReader = CYVATRAButtonAssignment = CYVATRACellularData = CYVATRAComPortMapping = CYVATRANetwork = MDSRFIDReader = CYVATRAWiFi = CYVATRAWirelessManager = RebootStatus = TimeSyncStatus = CYVATRAPhoneSettings = false;
			NoDescription = NoAutoInstallation = NoFileTransfer = NoAutoRun = NoBarcodeReader = NoButtonAssignment = NoCellularData = NoComPortMapping = NoNetwork = NoRFIDReader = NoWiFi = NoWirelessManager = NoPhoneSettings = false;
			ExceptionStatus = false;
			StopRebootStatus = false;
			CancelRebootBtn.Visible = false;

			// A fresh two-slot array of nulls. Without a two-word command line, comparisons such
			// as GetArgs[0] == "SetSettings" are simply false, so nothing starts here and the
			// command loop fills the slots later.
			GetArgs = new string[2];

			// Every command and result is logged through trans. This header marks a new start of
			// the process.
			trans.WriteLog("[Form]" + "\r\n");
			// CYVATRAClientVersion is still empty at this point because it is filled in Form1_Load.
			trans.WriteLog("CYVATRAClient " + CYVATRAClientVersion + "\r\n");

			try
			{
				// Exactly two arguments are taken as verb and target, and exactly one as a
				// single-word command. Any other count is only traced and leaves both arrays as
				// they are.
				if (args.Length == 2)
				{
					NKDbgPrintfW("[CYVATRA EXE] [Form1] GetArgs 1 = " + args[0] + "\r\n");
					NKDbgPrintfW("[CYVATRA EXE] [Form1] GetArgs 2 = " + args[1] + "\r\n");
					// GetArgs now refers to the args array itself, so the command loop later
					// writes its commands into that same array.
					GetArgs = args;
				}
				else if (args.Length == 1)
				{
					// A single argument is stored but nothing here runs it. It is only read once
					// CYVATRAStart runs for some later command.
					SingleArgs = args;
					NKDbgPrintfW("[CYVATRA EXE] [Form1] GetArgs Count is " + args.Length + "\r\n");
				}
				else
				{
					NKDbgPrintfW("[CYVATRA EXE] [Form1] GetArgs Count is " + args.Length + "\r\n");
				}
			}
			catch (Exception e)
			{
				NKDbgPrintfW("[CYVATRA EXE] [Form1] GetArgs Count is " + args.Length + " " + e.Message + "\n");
			}

			// This start-up run does not call InitCYVATRA. It relies on the flag resets made earlier
			// in this constructor.
			if (GetArgs[0] == "SetSettings" && GetArgs[1] == "All")
			{
				// The thread starts and is not joined, so the constructor returns and the form
				// loads while the command-line deployment goes on.
				Thread t = new Thread(new ThreadStart(CYVATRAStart));
				t.Start();
			}
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			// The version string comes from the running assembly and replaces the text the
			// designer put in VersionLbl.
			CYVATRAClientVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
			trans.WriteLog("CYVATRAClient " + CYVATRAClientVersion+"\r\n");
			VersionLbl.Text = CYVATRAClientVersion;
			// CYVATRARun blocks on native waits, so it runs off the UI thread, and all of its screen
			// changes go through UpdateUI.
			Thread t = new Thread(new ThreadStart(CYVATRARun));
			t.Start();
			// Set after the command thread has started. The form stays above other windows
			// whenever it is shown.
			TopMost = true;
		}

		private void Form1_Activated(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Command loop, running on its own thread. It waits on the named auto-reset event
		/// CYVATRA_COMMAND_EVENT and reads the integer attached with GetEventData. It maps that integer
		/// onto GetArgs/SingleArgs and runs CYVATRAStart on a further thread, then joins it. The join
		/// keeps one command at a time and stops GetArgs from being rewritten mid-run. The loop
		/// exits after a command carrying data 9.
		/// </summary>
		public void CYVATRARun()
		{
			// All three events are auto-reset and start unsignalled. CreateEvent on a name that
			// already exists opens that event, so another process using the same names shares
			// them.
			IntPtr hCYVATRA = CreateEvent(IntPtr.Zero, false, false, "CYVATRA_COMMAND_EVENT");
			IntPtr hCYVATRA_RESPONSE = CreateEvent(IntPtr.Zero, false, false, "CYVATRA_RESPONSE_EVENT");
			IntPtr hCYVATRA_READY = CreateEvent(IntPtr.Zero, false, false, "CYVATRA_READY_EVENT");
			
			// 0 means the code matched nothing. 1 means a read-type command, run before the
			// response is signalled. 2 means a set-type command, run after it.
			int GetSingle = 0;
			IntPtr eventdata;
             
			do
			{
				NKDbgPrintfW("[CYVATRA EXE] ----WaitForSingleObject - 1\r\n");
				// Blocks this thread until a command is posted. Because the event is auto-reset,
				// one signal releases one pass of the loop.
				WaitForSingleObject(hCYVATRA, -1);
				trans.WriteLog(" " + "\r\n");
				trans.WriteLog("CYVATRAClient " + CYVATRAClientVersion + "\r\n");
				NKDbgPrintfW("[CYVATRA EXE] ----WaitForSingleObject - 2\r\n");

				// Reset on every pass, so that an unknown code runs nothing instead of repeating
				// the previous command.
				GetSingle = 0;
				eventdata = GetEventData(hCYVATRA);
				
				// Codes in this chain are read-only commands and finish before the response event
				// is set. Every branch assigns both GetArgs entries and SingleArgs[0], because
				// CYVATRAStart checks all of them. Otherwise values left from the previous command
				// would still apply.
				if (eventdata == (IntPtr)2)
				{
					// "GetSettings All" makes CYVATRAStart run the Description read and then every
					// module's Get branch in turn.
					GetArgs[0] = "GetSettings"; GetArgs[1] = "All"; SingleArgs[0] = null;
					GetSingle = 1;
					trans.WriteLog("[GetCommand] [" + GetArgs[0] + " " + GetArgs[1] + "]" + "\r\n");
				}
				else if (eventdata == (IntPtr)20)
				{
					GetArgs[0] = "GetSettings"; GetArgs[1] = "AutoInstallation"; SingleArgs[0] = null;
					GetSingle = 1;
					trans.WriteLog("[GetCommand] [" + GetArgs[0] + " " + GetArgs[1] + "]" + "\r\n");
				}
				else if (eventdata == (IntPtr)21)
				{
					GetArgs[0] = "GetSettings"; GetArgs[1] = "AutoRun"; SingleArgs[0] = null;
					GetSingle = 1;
					trans.WriteLog("[GetCommand] [" + GetArgs[0] + " " + GetArgs[1] + "]" + "\r\n");
				}
				else if (eventdata == (IntPtr)22)
				{
					GetArgs[0] = "GetSettings"; GetArgs[1] = "BarcodeReader"; SingleArgs[0] = null;
					GetSingle = 1;
					trans.WriteLog("[GetCommand] [" + GetArgs[0] + " " + GetArgs[1] + "]" + "\r\n");
				}
				else if (eventdata == (IntPtr)23)
				{
					GetArgs[0] = "GetSettings"; GetArgs[1] = "ButtonAssignment"; SingleArgs[0] = null;
					GetSingle = 1;
					trans.WriteLog("[GetCommand] [" + GetArgs[0] + " " + GetArgs[1] + "]" + "\r\n");
				}
				else if (eventdata == (IntPtr)24)
				{
					GetArgs[0] = "GetSettings"; GetArgs[1] = "CellularData"; SingleArgs[0] = null;
					GetSingle = 1;
					trans.WriteLog("[GetCommand] [" + GetArgs[0] + " " + GetArgs[1] + "]" + "\r\n");
				}
				else if (eventdata == (IntPtr)25)
				{
					GetArgs[0] = "GetSettings"; GetArgs[1] = "ComPortMapping"; SingleArgs[0] = null;
					GetSingle = 1;
					trans.WriteLog("[GetCommand] [" + GetArgs[0] + " " + GetArgs[1] + "]" + "\r\n");
				}
				else if (eventdata == (IntPtr)26)
				{
					GetArgs[0] = "GetSettings"; GetArgs[1] = "RFIDReader"; SingleArgs[0] = null;
					GetSingle = 1;
					trans.WriteLog("[GetCommand] [" + GetArgs[0] + " " + GetArgs[1] + "]" + "\r\n");
				}
				else if (eventdata == (IntPtr)27)
				{
					GetArgs[0] = "GetSettings"; GetArgs[1] = "WiFi"; SingleArgs[0] = null;
					GetSingle = 1;
					trans.WriteLog("[GetCommand] [" + GetArgs[0] + " " + GetArgs[1] + "]" + "\r\n");
				}
				else if (eventdata == (IntPtr)28)
				{
					GetArgs[0] = "GetSettings"; GetArgs[1] = "Network"; SingleArgs[0] = null;
					GetSingle = 1;
					trans.WriteLog("[GetCommand] [" + GetArgs[0] + " " + GetArgs[1] + "]" + "\r\n");
				}
				else if (eventdata == (IntPtr)29)
				{
					GetArgs[0] = "GetSettings"; GetArgs[1] = "WirelessManager"; SingleArgs[0] = null;
					GetSingle = 1;
					trans.WriteLog("[GetCommand] [" + GetArgs[0] + " " + GetArgs[1] + "]" + "\r\n");
				}
				else if (eventdata == (IntPtr)13)
				{
					GetArgs[0] = "GetSettings"; GetArgs[1] = "Description"; SingleArgs[0] = null;
					GetSingle = 1;
					trans.WriteLog("[GetCommand] [" + GetArgs[0] + " " + GetArgs[1] + "]" + "\r\n");
				}
				else if (eventdata == (IntPtr)16)
				{
					// Both GetArgs entries are emptied so that no two-word branch in CYVATRAStart
					// matches. Only the GetAppInfo step runs.
					GetArgs[0] = ""; GetArgs[1] = "";
					SingleArgs[0] = "GetAppInfo";
					GetSingle = 1;
					trans.WriteLog("[GetCommand] [" + SingleArgs[0] + "]" + "\r\n");
				}
				else if (eventdata == (IntPtr)17)
				{
					GetArgs[0] = "GetWav";
					// The path handed to GetWav is read from the GetPath registry value under the
					// CYVATRAClient key.
					trans.GetRegistryStr(ref GetArgs[1], "GetPath", "Software\\TalvaVel\\CYVATRAClient");
					SingleArgs[0] = "";
					GetSingle = 1;
					trans.WriteLog("[GetCommand] [" + GetArgs[0] + "]" + "\r\n");
				}
				else if (eventdata == (IntPtr)18)
				{
					// Reads the same GetPath registry value as code 17, but hands the path to
					// GetProgram instead of GetWav.
					GetArgs[0] = "GetProgram";
					trans.GetRegistryStr(ref GetArgs[1], "GetPath", "Software\\TalvaVel\\CYVATRAClient");
					SingleArgs[0] = "";
					GetSingle = 1;
					trans.WriteLog("[GetCommand] [" + GetArgs[0] + "]" + "\r\n");
				}
				else if (eventdata == (IntPtr)210)
				{
					// Reads the system settings. There is no single-module set code for this
					// module; its Set branch runs only under "All".
					GetArgs[0] = "GetSettings"; GetArgs[1] = "SystemSetting"; SingleArgs[0] = null;
					GetSingle = 1;
					trans.WriteLog("[GetCommand] [" + GetArgs[0] + " " + GetArgs[1] + "]" + "\r\n");
				}
				// Code 15 is a SetSettings command, yet it is joined before the response event is
				// set, like the read commands, so the sender waits for the time sync. CYVATRAStart
				// requires only that Description.xml exists.
				if (eventdata == (IntPtr)15)
				{
					GetArgs[0] = "SetSettings"; GetArgs[1] = "TimeSync"; SingleArgs[0] = null;
					GetSingle = 1;
					trans.WriteLog("[GetCommand] [" + GetArgs[0] + " " + GetArgs[1] + "]" + "\r\n");
				}
				// Starting the command on its own thread and joining it at once keeps this loop
				// blocked until the read has finished.
				if (GetSingle == 1)
				{
					Thread t = new Thread(new ThreadStart(CYVATRAStart));
					t.Start();
					t.Join();
				}
				// Signalled on every pass, even for an unknown code that ran nothing and for code
				// 9. Every sender gets a reply, and the set-type commands below start only after
				// it.
				EventModify(hCYVATRA_RESPONSE, CYVATRATransform.EVENT_SET);

				// A single FileTransfer command. CYVATRAStart applies it without checking
				// FileTransferStatus from Description.xml.
				if (eventdata == (IntPtr)14)
				{
					GetArgs[0] = "SetSettings"; GetArgs[1] = "FileTransfer"; SingleArgs[0] = null;
					GetSingle = 2;
					trans.WriteLog("[GetCommand] [" + GetArgs[0] + " " + GetArgs[1] + "]" + "\r\n");
				}
				else if (eventdata == (IntPtr)3)
				{
					// Only this command clears the status flags (InitCYVATRA) and the on-screen
					// messages. The single-module set commands keep the flags left by the previous
					// run. MDSENDKEY is set to false so that Enter on the form does nothing until
					// a result screen is shown.
					GetArgs[0] = "SetSettings"; GetArgs[1] = "All"; MDSENDKEY = false; btn = "";
					SingleArgs[0] = null;
					UpdateUI("ShowForm", this);
					UpdateUI("The System is updating...", TitleLbl);
					UpdateUI("CancelRebootBtn_hide", CancelRebootBtn);
					UpdateUI("BarHide", progressBar1);
					AutoCloseMsg = ""; UpdateUI("AutoCloseMsg", AutoCloseLbl);
					ResultMsg = ""; UpdateUI("ResultMsg", ResultLbl);
					ErrorFoundMsg = ""; UpdateUI("ErrorFoundMsg", ErrorFoundLbl);
					CommitMsg = ""; UpdateUI("CommitMsg", CommitLbl);
					// Runs after the screen reset and before CYVATRAStart, so the flags read by
					// CYVATRAResult describe only this run.
					InitCYVATRA();

					GetSingle = 2;
					trans.WriteLog("[GetCommand] [" + GetArgs[0] + " " + GetArgs[1] + "]" + "\r\n");
				}
				else if (eventdata == (IntPtr)30)
				{
					// Single-module set commands do not read Description.xml. The DecryptStatus
					// passed to the helper is the value from the last full run, or false if there
					// was none.
					GetArgs[0] = "SetSettings"; GetArgs[1] = "AutoInstallation"; SingleArgs[0] = null;
					GetSingle = 2;
					trans.WriteLog("[GetCommand] [" + GetArgs[0] + " " + GetArgs[1] + "]" + "\r\n");
				}
				else if (eventdata == (IntPtr)31)
				{
					GetArgs[0] = "SetSettings"; GetArgs[1] = "AutoRun"; SingleArgs[0] = null;
					GetSingle = 2;
					trans.WriteLog("[GetCommand] [" + GetArgs[0] + " " + GetArgs[1] + "]" + "\r\n");
				}
				else if (eventdata == (IntPtr)32)
				{
					GetArgs[0] = "SetSettings"; GetArgs[1] = "BarcodeReader"; SingleArgs[0] = null;
					GetSingle = 2;
					trans.WriteLog("[GetCommand] [" + GetArgs[0] + " " + GetArgs[1] + "]" + "\r\n");
				}
				else if (eventdata == (IntPtr)33)
				{
					GetArgs[0] = "SetSettings"; GetArgs[1] = "ButtonAssignment"; SingleArgs[0] = null;
					GetSingle = 2;
					trans.WriteLog("[GetCommand] [" + GetArgs[0] + " " + GetArgs[1] + "]" + "\r\n");
				}
				else if (eventdata == (IntPtr)34)
				{
					GetArgs[0] = "SetSettings"; GetArgs[1] = "CellularData"; SingleArgs[0] = null;
					GetSingle = 2;
					trans.WriteLog("[GetCommand] [" + GetArgs[0] + " " + GetArgs[1] + "]" + "\r\n");
				}
				else if (eventdata == (IntPtr)35)
				{
					GetArgs[0] = "SetSettings"; GetArgs[1] = "ComPortMapping"; SingleArgs[0] = null;
					GetSingle = 2;
					trans.WriteLog("[GetCommand] [" + GetArgs[0] + " " + GetArgs[1] + "]" + "\r\n");
				}
				else if (eventdata == (IntPtr)36)
				{
					GetArgs[0] = "SetSettings"; GetArgs[1] = "RFIDReader"; SingleArgs[0] = null;
					GetSingle = 2;
					trans.WriteLog("[GetCommand] [" + GetArgs[0] + " " + GetArgs[1] + "]" + "\r\n");
				}
				else if (eventdata == (IntPtr)37)
				{
					GetArgs[0] = "SetSettings"; GetArgs[1] = "WiFi"; SingleArgs[0] = null;
					GetSingle = 2;
					trans.WriteLog("[GetCommand] [" + GetArgs[0] + " " + GetArgs[1] + "]" + "\r\n");
				}
				else if (eventdata == (IntPtr)38)
				{
					GetArgs[0] = "SetSettings"; GetArgs[1] = "Network"; SingleArgs[0] = null;
					GetSingle = 2;
					trans.WriteLog("[GetCommand] [" + GetArgs[0] + " " + GetArgs[1] + "]" + "\r\n");
				}
				else if (eventdata == (IntPtr)39)
				{
					GetArgs[0] = "SetSettings"; GetArgs[1] = "WirelessManager"; SingleArgs[0] = null;
					GetSingle = 2;
					trans.WriteLog("[GetCommand] [" + GetArgs[0] + " " + GetArgs[1] + "]" + "\r\n");
				}
				else if (eventdata == (IntPtr)11)
				{
					// GetArgs is emptied, so CYVATRAStart skips the screen lock and the form stays
					// hidden. CYVATRAStart then rewrites GetArgs to "SetSettings All" and applies
					// everything without showing a result.
					GetArgs[0] = ""; GetArgs[1] = "";
					SingleArgs[0] = "CleanBootKeep";
					UpdateUI("HideForm1", this);
					GetSingle = 2;
					trans.WriteLog("[GetCommand] [" + SingleArgs[0] + "]" + "\r\n");
				}
				else if (eventdata == (IntPtr)12)
				{
					// Handled like CleanBootKeep, except that with no storage card CYVATRAStart
					// stops after RunAutoRun and applies no settings.
					GetArgs[0] = ""; GetArgs[1] = "";
					SingleArgs[0] = "Reboot";
					UpdateUI("HideForm1", this);
					GetSingle = 2;
					trans.WriteLog("[GetCommand] [" + SingleArgs[0] + "]" + "\r\n");
				}
				// Joined like the read commands. The caller has already been released by the
				// response event, but the next code is not read until this run ends, including any
				// 15-second result countdown.
				if (GetSingle == 2)
				{
					Thread t = new Thread(new ThreadStart(CYVATRAStart));
					t.Start();
					t.Join();
				}
			}
			while (eventdata != (IntPtr)9);
			// The loop ends after the pass that read code 9. That code maps to no command and its
			// response has already been signalled, so all that is left is to close the three
			// handles.
			trans.WriteLog("[CYVATRA EXE] ----Close" + "\r\n");
			CloseHandle(hCYVATRA);
			CloseHandle(hCYVATRA_RESPONSE);
			CloseHandle(hCYVATRA_READY);

			// The close goes through UpdateUI because this method runs on the worker thread.
			UpdateUI("CloseForm1", this);
		}

		/// <summary>
		/// Resets every per-module No... (file missing) and Ex... (exception) flag, plus
		/// ErrorFoundStatus, ExceptionStatus and AutoClose, before a full run. The CYVATRA* enable
		/// flags, DecryptStatus, FileTransferStatus and RebootStatus are not reset here. They are
		/// overwritten only when Description.xml is read successfully.
		/// </summary>
		public void InitCYVATRA()
		{
			ErrorFoundStatus = false;
			NoDescription = false;

			ExTimeSync = false;
			ExceptionStatus = false;
			ErrorFoundStatus = false;
			NoDescription = false;
			ExceptionStatus = false;
			ExDescription = false;
			//AutoInstallation
			ErrorFoundStatus = false;
			NoAutoInstallation = false;
			ExceptionStatus = false;
			ExAutoInstallation = false;
			//AutoRun
			ErrorFoundStatus = false;
			NoAutoRun = false;
			ExceptionStatus = false;
			ExAutoRun = false;
			//BarcodeReader
			ErrorFoundStatus = false;
			NoBarcodeReader = false;
			ExceptionStatus = false;
			ExBarcodeReader = false;
			//ButtonAssignment
			ErrorFoundStatus = false;
			NoButtonAssignment = false;
			ExceptionStatus = false;
			ExButtonAssignment = false;
			//CellularData
			ErrorFoundStatus = false;
			NoCellularData = false;
			ExceptionStatus = false;
			ExCellularData = false;
			//ComPortMapping
			ErrorFoundStatus = false;
			NoComPortMapping = false;
			ExceptionStatus = false;
			ExComPortMapping = false;
			//FileTransfer
			ErrorFoundStatus = false;
			NoFileTransfer = false;
			ExceptionStatus = false;
			ExFileTransfer = false;
			//Network
			ErrorFoundStatus = false;
			NoNetwork = false;
			ExceptionStatus = false;
			ExNetwork = false;
			//RFIDReader
			ErrorFoundStatus = false;
			NoRFIDReader = false;
			ExceptionStatus = false;
			ExRFIDReader = false;
			//WiFi
			ErrorFoundStatus = false;
			NoWiFi = false;
			ExceptionStatus = false;
			ExWiFi = false;
			//WirelessManager
			ErrorFoundStatus = false;
			NoWirelessManager = false;
			ExceptionStatus = false;
			ExWirelessManager = false;
			//SystemSetting
			ErrorFoundStatus = false;
			NoPhoneSettings = false;
			ExceptionStatus = false;
			ExPhoneSettings = false;

			// Without this reset, an Enter pressed during the previous countdown would end the
			// next one after its first second, since the loop checks AutoClose right after the
			// first sleep.
			AutoClose = false;
		}

		/// <summary>
		/// Runs whatever command GetArgs/SingleArgs currently hold. Each step has its own
		/// try/catch, so a failure in one module is logged and flagged, and the next module still
		/// runs. The order of steps matters. The Description step must come before the module steps
		/// because it sets the CYVATRA* flags that gate each module under "All". CleanBootKeep and
		/// Reboot rewrite GetArgs to "SetSettings All" before those steps read it.
		/// </summary>
		public void CYVATRAStart()
		{
			#region 先將螢幕鎖定
			try
			{
                
				if (GetArgs[0] == "SetSettings" && GetArgs[1] == "All")
				{
                   
					trans.WriteLog("Lock Screen" + "\r\n");

					// Starts HookTaskBar.exe for the length of the full run. The lock is released
					// by the message sent to the HHTaskBar window when the form is hidden or Enter
					// is pressed on a result screen.
					Process.Start(@"\Windows\HookTaskBar.exe", "");
					if (GetArgs[0] == "SetSettings" && GetArgs[1] == "All")
					{
						// CYVATRAStatus = 1 marks a full deployment in progress. Each result branch of
						// CYVATRAResult and the Enter handler on the form set it back to 0.
						trans.SetRegistryInt(1, "CYVATRAStatus", trans.CYVATRAClientPath);
					}
				}
			}
			catch (Exception e)
			{
				trans.WriteLog("Exception<LockScreen>, Exception: " + e.Message + "\r\n");
			}
			#endregion

			#region >> ShowWindow << & 游標 "等待"
			try
			{
				if (GetArgs[0] == "SetSettings" && GetArgs[1] == "All")
				{
					// The form is shown and focused only for a full run that starts as
					// "SetSettings All". CleanBootKeep and Reboot reach "All" only later, so they
					// stay hidden.
					UpdateUI("ShowForm", this);
					UpdateUI("Focus", this);
				}
				// The wait cursor is skipped for CleanBootKeep and Reboot, which run with the form
				// hidden. Every other command, read commands included, shows it until the final
				// step clears it.
				if (SingleArgs[0] != "CleanBootKeep" && SingleArgs[0] != "Reboot")
				{
					ShowWaitCursor(true);
				}
			}
			catch (Exception e)
			{
				trans.WriteLog("Exception<ShowWaitCursor>, Exception: " + e.Message + "\r\n");
			}
			#endregion

			#region SetSettingsTimeSync
			try
			{
				if (GetArgs[0] == "SetSettings" && GetArgs[1] == "TimeSync")
				{
					// Only the existence of Description.xml is checked. SetSettingsTimeSync takes
					// no arguments and reads what it needs itself.
					if (File.Exists(trans.XMLpath + "\\Description.xml"))
					{
						
						trans.WriteLog("Start<SetSettings TimeSync>" + "\r\n");
						Sets.SetSettingsTimeSync();
						trans.WriteLog("OK<SetSettings TimeSync>" + "\r\n");
                        
					}
					else
					{
						 ErrorFoundStatus = true;
						 NoDescription = true;

						 trans.WriteLog("File path (\\USER_DATA\\CYVATRA\\Settings\\)  not found <Description.xml>" + "\r\n");
					}
				}
			}
			catch (Exception e)
			{
				// ExTimeSync is flagged separately, while ExceptionStatus also marks the run as
				// failed for any result screen shown later.
				ExTimeSync = true;
				ExceptionStatus = true;
				trans.WriteLog("Exception<SetSettings TimeSync>, Exception: " + e.Message + "\r\n");
			}
			#endregion
			#region 如果是 GetAppInfo
			try
			{
				// SingleArgs[0] is null or empty for every two-word command, so this step runs
				// only for code 16.
				if (SingleArgs[0] == "GetAppInfo")
				{
					trans.WriteLog("Start<GetAppInfo>" + "\r\n");
					Gets.GetAppInfo();
					trans.WriteLog("OK<GetAppInfo>" + "\r\n");

				}
			}
			catch (Exception e)
			{
				trans.WriteLog("Exception<GetAppInfo>, Exception: " + e.Message + "\r\n");
			}

			#endregion

			#region 如果是 GetWav
			try
			{
				// GetArgs[1] holds whatever the command loop read from the GetPath registry value,
				// and it is logged before use.
				if (GetArgs[0] == "GetWav")
				{
					trans.WriteLog("Start<GetWav>" + "\r\n");
					trans.WriteLog("GetPath[" + GetArgs[1] + "]" + "\r\n");
					Gets.GetWav(GetArgs[1]);
					trans.WriteLog("OK<GetWav>" + "\r\n");
				}
			}
			catch (Exception e)
			{
				trans.WriteLog("Exception<GetWav>, Exception: " + e.Message + "\r\n");
			}

			#endregion

			#region 如果是 GetProgram
			try
			{
				if (GetArgs[0] == "GetProgram")
				{
					trans.WriteLog("Start<GetProgram>" + "\r\n");
					trans.WriteLog("GetPath[" + GetArgs[1] + "]" + "\r\n");
					Gets.GetProgram(GetArgs[1]);
					trans.WriteLog("OK<GetProgram>" + "\r\n");
				}

			}
			catch (Exception e)
			{
				trans.WriteLog("Exception<GetProgram>, Exception: " + e.Message + "\r\n");
			}

			#endregion

			#region 建立目錄 Description
			try
			{
				// Like most conditions in this method, it accepts the verb and the target in
				// either order. The command loop always puts the verb first.
				if ((GetArgs[0] == "GetSettings" && GetArgs[1] == "Description") || (GetArgs[1] == "GetSettings" && GetArgs[0] == "Description") ||
					(GetArgs[0] == "GetSettings" && GetArgs[1] == "All") || (GetArgs[1] == "GetSettings" && GetArgs[0] == "All"))
				{
					trans.WriteLog("Start<GetSettings Description>" + "\r\n");
					Gets.GetSettingsDescription();
					trans.WriteLog("OK<GetSettings Description>" + "\r\n");
				}
			}
			catch (Exception e)
			{
				trans.WriteLog("Exception<GetSettings Description>, Exception: " + e.Message + "\r\n");
			}

			#endregion

			#region CleanBootKeep CYVATRA
			try
			{
                
				if (SingleArgs[0] == "CleanBootKeep")
				{
					NKDbgPrintfW("[CYVATRA EXE] " + "CleanBootKeep" + "\r\n");
					// Looks for a "Storage Card" folder in the root. If one is present, its CYVATRA
					// folder is copied over \USER_DATA\CYVATRA\ so the card's settings are the ones
					// applied. Either way GetArgs becomes "SetSettings All", so the Description
					// and module steps below apply a full deployment.
					DirectoryInfo dir1 = new DirectoryInfo(@"\");
					FileSystemInfo[] info1 = dir1.GetDirectories();
					bool chkdircard = false;
					for (int i = 0; i < info1.Length; i++)
					{
						if (info1[i].Name == "Storage Card")
						{
							chkdircard = true;
							NKDbgPrintfW("[CYVATRA EXE]" + "CleanBootKeep, Have SD Card " + "\n");
							break;
						}
					}
					if (chkdircard == true)
					{
						trans.DirectoryCopy(@"\Storage Card\CYVATRA\", @"\USER_DATA\CYVATRA\", true);
						NKDbgPrintfW("[CYVATRA EXE]" + "CleanBootKeep, SD Card copy to User Data" + "\n");
						GetArgs[0] = "SetSettings";
						GetArgs[1] = "All";
						NKDbgPrintfW("[CYVATRA EXE]" + "CleanBootKeep, Run Commit (SD Card data)" + "\n");
					}
					else
					{
						NKDbgPrintfW("[CYVATRA EXE]" + "CleanBootKeep, No SD Card, Use User Data Folder" + "\n");
						GetArgs[0] = "SetSettings";
						GetArgs[1] = "All";
						NKDbgPrintfW("[CYVATRA EXE]" + "CleanBootKeep, Run Commit (User_Data data)" + "\n");
					}
					// RunAutoRun is called after GetArgs is rewritten but before the Description
					// and module steps below apply the settings.
					trans.RunAutoRun();
				}
			}
			catch (Exception e)
			{
				trans.WriteLog("Exception<CleanBootKeep>, Exception: " + e.Message + "\r\n");
			}
			#endregion
            
			#region Reboot
			try
			{
				// The same storage-card scan as CleanBootKeep. The difference is in what happens
				// when no card is found.
				if (SingleArgs[0] == "Reboot")
				{
					NKDbgPrintfW("[CYVATRA EXE] " + "Reboot" + "\r\n");
					DirectoryInfo dir1 = new DirectoryInfo(@"\");
					FileSystemInfo[] info1 = dir1.GetDirectories();
					bool chkdircard = false;
					for (int i = 0; i < info1.Length; i++)
					{
						if (info1[i].Name == "Storage Card")
						{
							chkdircard = true;
							NKDbgPrintfW("[CYVATRA EXE]" + "Reboot, Have SD Card " + "\n");
							break;
						}
					}
					if (chkdircard == true)
					{
						trans.DirectoryCopy(@"\Storage Card\CYVATRA\", @"\USER_DATA\CYVATRA\", true);
						NKDbgPrintfW("[CYVATRA EXE]" + "Reboot, SD Card copy to User Data" + "\n");
						GetArgs[0] = "SetSettings";
						GetArgs[1] = "All";
						NKDbgPrintfW("[CYVATRA EXE]" + "Reboot, Run Commit (SD Card data)" + "\n");
						// With a card, the copied settings are applied: RunAutoRun runs first,
						// then control falls through to the full deployment steps below.
						trans.RunAutoRun();
					}
					else
					{
						// Without a card, the method returns right after RunAutoRun. No settings
						// are applied, no result is shown, and the form stays hidden. The closing
						// ShowWaitCursor(false) is skipped too, but Reboot never set the wait
						// cursor.
						NKDbgPrintfW("[CYVATRA EXE]" + "Reboot, No SD Card, Close CYVATRA program " + "\n");
						trans.RunAutoRun();
						return;
					}

				}
			}
			catch (Exception e)
			{
				trans.WriteLog("Exception<Reboot>, Exception: " + e.Message + "\r\n");
			}
			#endregion

			#region Description Settings
			try
			{
				// This step runs for every full run, including those rewritten to "All" by
				// CleanBootKeep or Reboot. It must finish before the module steps, which read the
				// flags it sets.
				if ((GetArgs[0] == "SetSettings" && GetArgs[1] == "All") || (GetArgs[1] == "SetSettings" && GetArgs[0] == "All"))
				{
					if (File.Exists(trans.XMLpath + "\\Description.xml"))
					{
						XmlSerializer xs = null;
						// The file is opened read-only, and the stream is closed only after all
						// the flags below are logged.
						System.IO.Stream stream = System.IO.File.Open(trans.XMLpath + "\\Description.xml", FileMode.Open, FileAccess.Read);     // 讀取 XML 檔
						Description des = new Description();

						xs = new XmlSerializer(des.GetType());
						// Description is the XML-serialisable settings type. Each of its boolean
						// members is copied one-to-one into a flag of this form.
						des = (Description)xs.Deserialize(stream);
						Description mdesc = des;

						// For example, Encryped true in the file gives DecryptStatus true. That
						// value is then passed as the first argument of every Sets call in the
						// steps below.
						if (mdesc.Encryped == true)
						{
							DecryptStatus = true;
						}
						else
						{
							DecryptStatus = false;
						}
						if (mdesc.FileTransfer == true)
						{
							FileTransferStatus = true;
						}
						else
						{
							FileTransferStatus = false;
						}
						if (mdesc.AutoInstallation == true)
						{
							CYVATRAAutoInstallation = true;
						}
						else
						{
							CYVATRAAutoInstallation = false;
						}
						if (mdesc.AutoRun == true)
						{
							CYVATRAAutoRun = true;
						}
						else
						{
							CYVATRAAutoRun = false;
						}
						if (mdesc.BarcodeReader == true)
						{
							CYVATRABarcodeReader = true;
						}
						else
						{
							CYVATRABarcodeReader = false;
						}
						if (mdesc.ButtonAssignment == true)
						{
							CYVATRAButtonAssignment = true;
						}
						else
						{
							CYVATRAButtonAssignment = false;
						}
						if (mdesc.CellularData == true)
						{
							CYVATRACellularData = true;
						}
						else
						{
							CYVATRACellularData = false;
						}
						// ComPort in the XML maps to CYVATRAComPortMapping, Wireless maps to
						// CYVATRAWirelessManager, and Setting maps to CYVATRAPhoneSettings (the
						// SystemSetting module).
						if (mdesc.ComPort == true)
						{
							CYVATRAComPortMapping = true;
						}
						else
						{
							CYVATRAComPortMapping = false;
						}
						if (mdesc.Network == true)
						{
							CYVATRANetwork = true;
						}
						else
						{
							CYVATRANetwork = false;
						}
						if (mdesc.RFIDReader == true)
						{
							MDSRFIDReader = true;
						}
						else
						{
							MDSRFIDReader = false;
						}
						if (mdesc.WiFi == true)
						{
							CYVATRAWiFi = true;
						}
						else
						{
							CYVATRAWiFi = false;
						}
						if (mdesc.Wireless == true)
						{
							CYVATRAWirelessManager = true;
						}
						else
						{
							CYVATRAWirelessManager = false;
						}
						if (mdesc.Setting == true)
						{
							CYVATRAPhoneSettings = true;
						}
						else
						{
							CYVATRAPhoneSettings = false;
						}
						// RebootStatus is used only by CYVATRAResult, and only when no module set
						// ErrorFoundStatus or ExceptionStatus.
						if (mdesc.Reboot == true)
						{
							RebootStatus = true;
						}
						else
						{
							RebootStatus = false;
						}
						trans.WriteLog("[DescriptionStatus] Decrypt (" + DecryptStatus + ")" + "\r\n");
						trans.WriteLog("[DescriptionStatus] FileTransfer (" + FileTransferStatus + ")" + "\r\n");
						trans.WriteLog("[DescriptionStatus] AutoInstallation (" + CYVATRAAutoInstallation + ")" + "\r\n");
						trans.WriteLog("[DescriptionStatus] AutoRun (" + CYVATRAAutoRun + ")" + "\r\n");
						trans.WriteLog("[DescriptionStatus] BarcodeReader (" + CYVATRABarcodeReader + ")" + "\r\n");
						trans.WriteLog("[DescriptionStatus] ButtonAssignment (" + CYVATRAButtonAssignment + ")" + "\r\n");
						trans.WriteLog("[DescriptionStatus] CellularData (" + CYVATRACellularData + ")" + "\r\n");
						trans.WriteLog("[DescriptionStatus] ComPortMapping (" + CYVATRAComPortMapping + ")" + "\r\n");
						trans.WriteLog("[DescriptionStatus] Network (" + CYVATRANetwork + ")" + "\r\n");
						trans.WriteLog("[DescriptionStatus] RFIDReader (" + MDSRFIDReader + ")" + "\r\n");
						trans.WriteLog("[DescriptionStatus] WiFi (" + CYVATRAWiFi + ")" + "\r\n");
						trans.WriteLog("[DescriptionStatus] WirelessManager (" + CYVATRAWirelessManager + ")" + "\r\n");
						trans.WriteLog("Description, [Status]Settings is " + CYVATRAPhoneSettings + "\r\n");

						trans.WriteLog("[DescriptionStatus] Reboot (" + RebootStatus + ")" + "\r\n");

						stream.Close();
						xs = null;


					}
					else
					{
						// A missing Description.xml leaves every enable flag at its earlier value.
						// In a fresh process they are all false, so no module Set branch runs and
						// the result is "Deployment Done!" listing only Description.
						ErrorFoundStatus = true;
						NoDescription = true;

						trans.WriteLog("File path (\\USER_DATA\\CYVATRA\\Settings\\)  not found <Description.xml>" + "\r\n");
					}
				}
			}
			catch (Exception e)
			{
				// A failed read leaves the enable flags as they were. The remaining steps still
				// run, and the result will be "Deployment Failed!".
				trans.WriteLog("Exception<DescriptionData>, Exception: " + e.Message + "\r\n");
				ExceptionStatus = true;
				ExDescription = true;
			}
			#endregion

			#region 建立目錄 AutoInstallation
			try
			{
				if ((GetArgs[0] == "GetSettings" && GetArgs[1] == "AutoInstallation") || (GetArgs[1] == "GetSettings" && GetArgs[0] == "AutoInstallation") ||
					(GetArgs[0] == "GetSettings" && GetArgs[1] == "All") || (GetArgs[1] == "GetSettings" && GetArgs[0] == "All"))
				{
					// The step name is stored before each call so that the module's shared catch
					// logs whether the Get or the Set half threw.
					CYVATRAClientStatus = "GetSettings AutoInstallation";
					trans.WriteLog("Start<" + CYVATRAClientStatus + ">" + "\r\n");
					Gets.GetSettingsAutoInstallation();
					trans.WriteLog("OK<" + CYVATRAClientStatus + ">" + "\r\n");
				}
				// This runs for the single-module command, or under "All" only when Description
				// enabled the module. A missing XML file counts as an error (the No... flag). A
				// thrown exception counts as a failure (the Ex... flag). CYVATRAResult reports the two
				// differently.
				if ((GetArgs[0] == "SetSettings" && GetArgs[1] == "AutoInstallation") || (GetArgs[1] == "SetSettings" && GetArgs[0] == "AutoInstallation") ||
					((GetArgs[0] == "SetSettings" && GetArgs[1] == "All" && CYVATRAAutoInstallation == true) || (GetArgs[1] == "SetSettings" && GetArgs[0] == "All" && CYVATRAAutoInstallation == true)))
				{
					CYVATRAClientStatus = "SetSettings AutoInstallation";
					if (File.Exists(trans.XMLpath + "\\AutoInstallation.xml"))
					{
						trans.WriteLog("Start<" + CYVATRAClientStatus + ">" + "\r\n");
						Sets.SetSettingsAutoInstallation(DecryptStatus, PrintStatus);
						trans.WriteLog("OK<" + CYVATRAClientStatus + ">" + "\r\n");
						try
						{
							// The wait cursor is set again after the install step, with the same
							// exclusion for CleanBootKeep and Reboot as the first call.
							if (SingleArgs[0] != "CleanBootKeep" && SingleArgs[0] != "Reboot")
							{
								ShowWaitCursor(true);
							}
						}
						catch (Exception e)
						{
							trans.WriteLog("Exception<ShowWaitCursor>, Exception: " + e.Message + "\r\n");
						}

					}
					else
					{
						ErrorFoundStatus = true;
						NoAutoInstallation = true;

						trans.WriteLog("File path (\\USER_DATA\\CYVATRA\\Settings\\)  not found <AutoInstallation.xml>" + "\r\n");
					}
				}
			}
			catch (Exception e) { trans.WriteLog("Exception<" + CYVATRAClientStatus + ">, Exception: " + e.Message + "\r\n"); ExceptionStatus = true; ExAutoInstallation = true; }
			#endregion

			#region 建立目錄 AutoRun
			try
			{
				if ((GetArgs[0] == "GetSettings" && GetArgs[1] == "AutoRun") || (GetArgs[1] == "GetSettings" && GetArgs[0] == "AutoRun") ||
					(GetArgs[0] == "GetSettings" && GetArgs[1] == "All") || (GetArgs[1] == "GetSettings" && GetArgs[0] == "All"))
				{
					CYVATRAClientStatus = "GetSettings AutoRun";
					trans.WriteLog("Start<" + CYVATRAClientStatus + ">" + "\r\n");
					Gets.GetSettingsAutoRun();
					trans.WriteLog("OK<" + CYVATRAClientStatus + ">" + "\r\n");
				}
				// Gated like AutoInstallation: the single command always runs it, and "SetSettings
				// All" runs it only when Description set CYVATRAAutoRun.
				if ((GetArgs[0] == "SetSettings" && GetArgs[1] == "AutoRun") || (GetArgs[1] == "SetSettings" && GetArgs[0] == "AutoRun") ||
					((GetArgs[0] == "SetSettings" && GetArgs[1] == "All" && CYVATRAAutoRun == true) || (GetArgs[1] == "SetSettings" && GetArgs[0] == "All" && CYVATRAAutoRun == true)))
				{
					CYVATRAClientStatus = "SetSettings AutoRun";
					if (File.Exists(trans.XMLpath + "\\AutoRun.xml"))
					{
						trans.WriteLog("Start<" + CYVATRAClientStatus + ">" + "\r\n");
						Sets.SetSettingsAutoRun(DecryptStatus, PrintStatus);
						trans.WriteLog("OK<" + CYVATRAClientStatus + ">" + "\r\n");
					}
					else
					{
						ErrorFoundStatus = true;
						NoAutoRun = true;

						trans.WriteLog("File path (\\USER_DATA\\CYVATRA\\Settings\\)  not found <AutoRun.xml>" + "\r\n");
					}
				}
			}
			catch (Exception e) { trans.WriteLog("Exception<" + CYVATRAClientStatus + ">, Exception: " + e.Message + "\r\n"); ExceptionStatus = true; ExAutoRun = true; }
			#endregion

			#region 建立目錄 BarcodeReader
			try
			{
				if ((GetArgs[0] == "GetSettings" && GetArgs[1] == "BarcodeReader") || (GetArgs[1] == "GetSettings" && GetArgs[0] == "BarcodeReader") ||
					(GetArgs[0] == "GetSettings" && GetArgs[1] == "All") || (GetArgs[1] == "GetSettings" && GetArgs[0] == "All"))
				{
					CYVATRAClientStatus = "GetSettings BarcodeReader";
					trans.WriteLog("Start<" + CYVATRAClientStatus + ">" + "\r\n");
					Gets.GetSettingsBarcodeReader();
					trans.WriteLog("OK<" + CYVATRAClientStatus + ">" + "\r\n");
				}
				if ((GetArgs[0] == "SetSettings" && GetArgs[1] == "BarcodeReader") || (GetArgs[1] == "SetSettings" && GetArgs[0] == "BarcodeReader") ||
					((GetArgs[0] == "SetSettings" && GetArgs[1] == "All" && CYVATRABarcodeReader == true) || (GetArgs[1] == "SetSettings" && GetArgs[0] == "All" && CYVATRABarcodeReader == true)))
				{
					CYVATRAClientStatus = "SetSettings BarcodeReader";
					if (File.Exists(trans.XMLpath + "\\BarcodeReader.xml"))
					{
						trans.WriteLog("Start<" + CYVATRAClientStatus + ">" + "\r\n");
						Sets.SetSettingsBarcodeReader(DecryptStatus, PrintStatus);
						trans.WriteLog("OK<" + CYVATRAClientStatus + ">" + "\r\n");
					}
					else
					{
						ErrorFoundStatus = true;
						NoBarcodeReader = true;

						trans.WriteLog("File path (\\USER_DATA\\CYVATRA\\Settings\\)  not found <BarcodeReader.xml>" + "\r\n");
					}
				}
			}
			catch (Exception e) { trans.WriteLog("Exception<" + CYVATRAClientStatus + ">, Exception: " + e.Message + "\r\n"); ExceptionStatus = true; ExBarcodeReader = true; }
			#endregion

			#region 建立目錄 ButtonAssignment
			try
			{
				if ((GetArgs[0] == "GetSettings" && GetArgs[1] == "ButtonAssignment") || (GetArgs[1] == "GetSettings" && GetArgs[0] == "ButtonAssignment") ||
					(GetArgs[0] == "GetSettings" && GetArgs[1] == "All") || (GetArgs[1] == "GetSettings" && GetArgs[0] == "All"))
				{
					CYVATRAClientStatus = "GetSettings ButtonAssignment";
					trans.WriteLog("Start<" + CYVATRAClientStatus + ">" + "\r\n");
					Gets.GetSettingsButtonAssignment();
					trans.WriteLog("OK<" + CYVATRAClientStatus + ">" + "\r\n");
				}
				if ((GetArgs[0] == "SetSettings" && GetArgs[1] == "ButtonAssignment") || (GetArgs[1] == "SetSettings" && GetArgs[0] == "ButtonAssignment") ||
					((GetArgs[0] == "SetSettings" && GetArgs[1] == "All" && CYVATRAButtonAssignment == true) || (GetArgs[1] == "SetSettings" && GetArgs[0] == "All" && CYVATRAButtonAssignment == true)))
				{
					CYVATRAClientStatus = "SetSettings ButtonAssignment";
					if (File.Exists(trans.XMLpath + "\\ButtonAssignment.xml"))
					{
						trans.WriteLog("Start<" + CYVATRAClientStatus + ">" + "\r\n");
						Sets.SetSettingsButtonAssignment(DecryptStatus, PrintStatus);
						trans.WriteLog("OK<" + CYVATRAClientStatus + ">" + "\r\n");
					}
					else
					{
						ErrorFoundStatus = true;
						NoButtonAssignment = true;

						trans.WriteLog("File path (\\USER_DATA\\CYVATRA\\Settings\\)  not found <ButtonAssignment.xml>" + "\r\n");
					}
				}
			}
			catch (Exception e) { trans.WriteLog("Exception<" + CYVATRAClientStatus + ">, Exception: " + e.Message + "\r\n"); ExceptionStatus = true; ExButtonAssignment = true; }
			#endregion

			#region 建立目錄 CellularData
			try
			{

				if ((GetArgs[0] == "GetSettings" && GetArgs[1] == "CellularData") || (GetArgs[1] == "GetSettings" && GetArgs[0] == "CellularData") ||
					(GetArgs[0] == "GetSettings" && GetArgs[1] == "All") || (GetArgs[1] == "GetSettings" && GetArgs[0] == "All"))
				{
					CYVATRAClientStatus = "GetSettings CellularData";
					// No Gets call is made for this module. A read only logs "No support", so
					// GetSettings All continues with the next module.
					trans.WriteLog("OK<" + CYVATRAClientStatus + ">, " + "No support" + "\r\n");
				}
				if ((GetArgs[0] == "SetSettings" && GetArgs[1] == "CellularData") || (GetArgs[1] == "SetSettings" && GetArgs[0] == "CellularData") ||
					((GetArgs[0] == "SetSettings" && GetArgs[1] == "All" && CYVATRACellularData == true) || (GetArgs[1] == "SetSettings" && GetArgs[0] == "All" && CYVATRACellularData == true)))
				{
					CYVATRAClientStatus = "SetSettings CellularData";
					if (File.Exists(trans.XMLpath + "\\CellularData.xml"))
					{
						trans.WriteLog("Start<" + CYVATRAClientStatus + ">" + "\r\n");
						Sets.SetSettingsCellularData(DecryptStatus, PrintStatus);
						trans.WriteLog("OK<" + CYVATRAClientStatus + ">" + "\r\n");
					}
					else
					{
						ErrorFoundStatus = true;
						NoCellularData = true;

						trans.WriteLog("File path (\\USER_DATA\\CYVATRA\\Settings\\)  not found <CellularData.xml>" + "\r\n");
					}
				}
			}
			catch (Exception e) { trans.WriteLog("Exception<" + CYVATRAClientStatus + ">, Exception: " + e.Message + "\r\n"); ExceptionStatus = true; ExCellularData = true; }
			#endregion

			#region 建立目錄 ComPortMapping
			try
			{
				if ((GetArgs[0] == "GetSettings" && GetArgs[1] == "ComPortMapping") || (GetArgs[1] == "GetSettings" && GetArgs[0] == "ComPortMapping") ||
					(GetArgs[0] == "GetSettings" && GetArgs[1] == "All") || (GetArgs[1] == "GetSettings" && GetArgs[0] == "All"))
				{
					CYVATRAClientStatus = "GetSettings ComPortMapping";
					trans.WriteLog("Start<" + CYVATRAClientStatus + ">" + "\r\n");
					Gets.GetSettingsComPortMapping();
					trans.WriteLog("OK<" + CYVATRAClientStatus + ">" + "\r\n");
				}
				// The gate is CYVATRAComPortMapping, which the Description step takes from the
				// ComPort member of the XML.
				if ((GetArgs[0] == "SetSettings" && GetArgs[1] == "ComPortMapping") || (GetArgs[1] == "SetSettings" && GetArgs[0] == "ComPortMapping") ||
					((GetArgs[0] == "SetSettings" && GetArgs[1] == "All" && CYVATRAComPortMapping == true) || (GetArgs[1] == "SetSettings" && GetArgs[0] == "All" && CYVATRAComPortMapping == true)))
				{
					CYVATRAClientStatus = "SetSettings ComPortMapping";
					if (File.Exists(trans.XMLpath + "\\ComPortMapping.xml"))
					{
						trans.WriteLog("Start<" + CYVATRAClientStatus + ">" + "\r\n");
						Sets.SetSettingsComPortMapping(DecryptStatus, PrintStatus);
						trans.WriteLog("OK<" + CYVATRAClientStatus + ">" + "\r\n");
					}
					else
					{
						ErrorFoundStatus = true;
						NoComPortMapping = true;

						trans.WriteLog("File path (\\USER_DATA\\CYVATRA\\Settings\\)  not found <ComPortMapping.xml>" + "\r\n");
					}
				}
			}
			catch (Exception e) { trans.WriteLog("Exception<" + CYVATRAClientStatus + ">, Exception: " + e.Message + "\r\n"); ExceptionStatus = true; ExComPortMapping = true; }
			#endregion

			#region 建立目錄 FileTransfer
			try
			{
				// Unlike the other modules, this condition accepts only verb-first order, and
				// under "All" it is gated by FileTransferStatus. CYVATRAClientStatus is not set
				// here, so the catch logs a fixed name.
				if ((GetArgs[0] == "SetSettings" && GetArgs[1] == "FileTransfer") ||
					(GetArgs[0] == "SetSettings" && GetArgs[1] == "All" && FileTransferStatus == true))
				{
					if (File.Exists(trans.XMLpath + "\\FileTransfer.xml"))
					{
						trans.WriteLog("Start<FileTransfer>" + "\r\n");
						Sets.FileTransfer(DecryptStatus, PrintStatus);
						trans.WriteLog("OK<FileTransfer>" + "\r\n");
					}
					else
					{
						ErrorFoundStatus = true;
						NoFileTransfer = true;
						trans.WriteLog("File path (\\USER_DATA\\CYVATRA\\Settings\\)  not found <FileTransfer.xml>" + "\r\n");
					}
				}
			}
			catch (Exception e) { trans.WriteLog("Exception<FileTransfer>, Exception: " + e.Message + "\r\n"); ExceptionStatus = true; ExFileTransfer = true; }
			#endregion

			#region 建立目錄 Network
			try
			{
				if ((GetArgs[0] == "GetSettings" && GetArgs[1] == "Network") || (GetArgs[1] == "GetSettings" && GetArgs[0] == "Network") ||
					(GetArgs[0] == "GetSettings" && GetArgs[1] == "All") || (GetArgs[1] == "GetSettings" && GetArgs[0] == "All"))
				{
					CYVATRAClientStatus = "GetSettings Network";
					// The Network read has no Start log line; the log shows only OK or the
					// exception.
					Gets.GetSettingsNetwork();
					trans.WriteLog("OK<" + CYVATRAClientStatus + ">" + "\r\n");
				}
				if ((GetArgs[0] == "SetSettings" && GetArgs[1] == "Network") || (GetArgs[1] == "SetSettings" && GetArgs[0] == "Network") ||
					((GetArgs[0] == "SetSettings" && GetArgs[1] == "All" && CYVATRANetwork == true) || (GetArgs[1] == "SetSettings" && GetArgs[0] == "All" && CYVATRANetwork == true)))
				{
					CYVATRAClientStatus = "SetSettings Network";
					if (File.Exists(trans.XMLpath + "\\Network.xml"))
					{
						trans.WriteLog("Start<" + CYVATRAClientStatus + ">" + "\r\n");
						Sets.SetSettingsNetwork(DecryptStatus, PrintStatus);
						trans.WriteLog("OK<" + CYVATRAClientStatus + ">" + "\r\n");
					}
					else
					{
						ErrorFoundStatus = true;
						NoNetwork = true;

						trans.WriteLog("File path (\\USER_DATA\\CYVATRA\\Settings\\)  not found <Network.xml>" + "\r\n");
					}
				}
			}
			catch (Exception e) { trans.WriteLog("Exception<" + CYVATRAClientStatus + ">, Exception: " + e.Message + "\r\n"); ExceptionStatus = true; ExNetwork = true; }
			#endregion

			#region 建立目錄 RFIDReader
			try
			{
				if ((GetArgs[0] == "GetSettings" && GetArgs[1] == "RFIDReader") || (GetArgs[1] == "GetSettings" && GetArgs[0] == "RFIDReader") ||
					(GetArgs[0] == "GetSettings" && GetArgs[1] == "All") || (GetArgs[1] == "GetSettings" && GetArgs[0] == "All"))
				{
					CYVATRAClientStatus = "GetSettings RFIDReader";
					trans.WriteLog("Start<" + CYVATRAClientStatus + ">" + "\r\n");
					Gets.GetSettingsRFIDReader();
					trans.WriteLog("OK<" + CYVATRAClientStatus + ">" + "\r\n");
				}
				// The gate for the RFID module is MDSRFIDReader, filled from the RFIDReader member
				// of Description.xml.
				if ((GetArgs[0] == "SetSettings" && GetArgs[1] == "RFIDReader") || (GetArgs[1] == "SetSettings" && GetArgs[0] == "RFIDReader") ||
					((GetArgs[0] == "SetSettings" && GetArgs[1] == "All" && MDSRFIDReader == true) || (GetArgs[1] == "SetSettings" && GetArgs[0] == "All" && MDSRFIDReader == true)))
				{
					CYVATRAClientStatus = "SetSettings RFIDReader";
					if (File.Exists(trans.XMLpath + "\\RFIDReader.xml"))
					{
						trans.WriteLog("Start<" + CYVATRAClientStatus + ">" + "\r\n");
						Sets.SetSettingsRFIDReader(DecryptStatus, PrintStatus);
						trans.WriteLog("OK<" + CYVATRAClientStatus + ">" + "\r\n");
					}
					else
					{
						ErrorFoundStatus = true;
						NoRFIDReader = true;

						trans.WriteLog("File path (\\USER_DATA\\CYVATRA\\Settings\\)  not found <RFIDReader.xml>" + "\r\n");
					}
				}
			}
			catch (Exception e) { trans.WriteLog("Exception<" + CYVATRAClientStatus + ">, Exception: " + e.Message + "\r\n"); ExceptionStatus = true; ExRFIDReader = true; }
			#endregion

			#region 建立目錄 WiFi
			try
			{
				if ((GetArgs[0] == "GetSettings" && GetArgs[1] == "WiFi") || (GetArgs[1] == "GetSettings" && GetArgs[0] == "WiFi") ||
					(GetArgs[0] == "GetSettings" && GetArgs[1] == "All") || (GetArgs[1] == "GetSettings" && GetArgs[0] == "All"))
				{
					CYVATRAClientStatus = "GetSettings WiFi";
					// As with CellularData, a WiFi read only logs "No support". Applying WiFi goes
					// through SetSettingsWiFi_PHXWM.
					trans.WriteLog("OK<" + CYVATRAClientStatus + ">, " + "No support" + "\r\n");
				}
				if ((GetArgs[0] == "SetSettings" && GetArgs[1] == "WiFi") || (GetArgs[1] == "SetSettings" && GetArgs[0] == "WiFi") ||
					((GetArgs[0] == "SetSettings" && GetArgs[1] == "All" && CYVATRAWiFi == true) || (GetArgs[1] == "SetSettings" && GetArgs[0] == "All" && CYVATRAWiFi == true)))
				{
					CYVATRAClientStatus = "SetSettings WiFi";
					if (File.Exists(trans.XMLpath + "\\WiFi.xml"))
					{
						trans.WriteLog("Start<" + CYVATRAClientStatus + ">" + "\r\n");
						Sets.SetSettingsWiFi_PHXWM(DecryptStatus, PrintStatus);
						trans.WriteLog("OK<" + CYVATRAClientStatus + ">" + "\r\n");
					}
					else
					{
						ErrorFoundStatus = true;
						NoWiFi = true;

						trans.WriteLog("File path (\\USER_DATA\\CYVATRA\\Settings\\)  not found <WiFi.xml>" + "\r\n");
					}
				}
			}
			catch (Exception e) { trans.WriteLog("Exception<" + CYVATRAClientStatus + ">, Exception: " + e.Message + "\r\n"); ExceptionStatus = true; ExWiFi = true; }
			#endregion

			#region 建立目錄 WirelessManager
			try
			{
				if ((GetArgs[0] == "GetSettings" && GetArgs[1] == "WirelessManager") || (GetArgs[1] == "GetSettings" && GetArgs[0] == "WirelessManager") ||
					(GetArgs[0] == "GetSettings" && GetArgs[1] == "All") || (GetArgs[1] == "GetSettings" && GetArgs[0] == "All"))
				{
					CYVATRAClientStatus = "GetSettings WirelessManager";
					trans.WriteLog("Start<" + CYVATRAClientStatus + ">" + "\r\n");
					Gets.GetSettingsWirelessManager();
					trans.WriteLog("OK<" + CYVATRAClientStatus + ">" + "\r\n");
				}
				if ((GetArgs[0] == "SetSettings" && GetArgs[1] == "WirelessManager") || (GetArgs[1] == "SetSettings" && GetArgs[0] == "WirelessManager") ||
					((GetArgs[0] == "SetSettings" && GetArgs[1] == "All" && CYVATRAWirelessManager == true) || (GetArgs[1] == "SetSettings" && GetArgs[0] == "All" && CYVATRAWirelessManager == true)))
				{
					CYVATRAClientStatus = "SetSettings WirelessManager";
					if (File.Exists(trans.XMLpath + "\\WirelessManager.xml"))
					{
						trans.WriteLog("Start<" + CYVATRAClientStatus + ">" + "\r\n");
						Sets.SetSettingsWirelessManager(DecryptStatus, PrintStatus);
						trans.WriteLog("OK<" + CYVATRAClientStatus + ">" + "\r\n");
					}
					else
					{
						ErrorFoundStatus = true;
						NoWirelessManager = true;

						trans.WriteLog("File path (\\USER_DATA\\CYVATRA\\Settings\\)  not found <WirelessManager.xml>" + "\r\n");
					}
				}
			}
			catch (Exception e) { trans.WriteLog("Exception<" + CYVATRAClientStatus + ">, Exception: " + e.Message + "\r\n"); ExceptionStatus = true; ExWirelessManager = true; }
			#endregion

			#region 設定目錄 SystemSetting
			try
			{
				if ((GetArgs[0] == "GetSettings" && GetArgs[1] == "SystemSetting") || (GetArgs[1] == "GetSettings" && GetArgs[0] == "SystemSetting") ||
					(GetArgs[0] == "GetSettings" && GetArgs[1] == "All") || (GetArgs[1] == "GetSettings" && GetArgs[0] == "All"))
				{
					CYVATRAClientStatus = "GetSettings SystemSetting";
					trans.WriteLog("Start<" + CYVATRAClientStatus + ">" + "\r\n");
					Gets.GetSettingsSystemSetting();
					trans.WriteLog("OK<" + CYVATRAClientStatus + ">" + "\r\n");
				}
				// The system settings can be applied only as part of "SetSettings All" with
				// CYVATRAPhoneSettings true. No single-module condition exists for them.
				if (((GetArgs[0] == "SetSettings" && GetArgs[1] == "All" && CYVATRAPhoneSettings == true) || (GetArgs[1] == "SetSettings" && GetArgs[0] == "All" && CYVATRAPhoneSettings == true)))
				{
					CYVATRAClientStatus = "SetSettings SystemSetting";
					if (File.Exists(trans.XMLpath + "\\SystemSetting.xml"))
					{
						trans.WriteLog("Start<" + CYVATRAClientStatus + ">" + "\r\n");
						Sets.SetSettingsSystemSetting(DecryptStatus, PrintStatus);
						trans.WriteLog("OK<" + CYVATRAClientStatus + ">" + "\r\n");
					}
					else
					{
						ErrorFoundStatus = true;
						NoPhoneSettings = true;

						trans.WriteLog("File path (\\USER_DATA\\CYVATRA\\Settings\\)  not found <SystemSetting.xml>" + "\r\n");
					}
				}
			}
			catch (Exception e) { trans.WriteLog("Exception<" + CYVATRAClientStatus + ">, Exception: " + e.Message + "\r\n"); ExceptionStatus = true; ExPhoneSettings = true; }
			#endregion

			#region 解除鎖定游標 & 顯示MDSClient狀態
			// This runs outside any try for every command that reaches the end.
			// ShowWaitCursor(false) passes a zero handle to SetCursor and drops the wait cursor.
			ShowWaitCursor(false);
			try
			{
				// CleanBootKeep and Reboot have rewritten GetArgs to "All" by now, so the
				// SingleArgs check is what keeps those runs from showing a result screen.
				if (SingleArgs[0] != "CleanBootKeep" && SingleArgs[0] != "Reboot")
				{
					if ((GetArgs[0] == "SetSettings" && GetArgs[1] == "All") || (GetArgs[1] == "SetSettings" && GetArgs[0] == "All"))
					{
						CYVATRAResult();
					}
				}
				else { NKDbgPrintfW("[CYVATRA] reboot or cleanboot command\r\n"); }
			}
			catch (Exception e) { NKDbgPrintfW("[CYVATRA] Exception<CYVATRAResult>, Exception: " + e.Message + "\r\n"); }
			#endregion
		}

		#region 顯示MDSClient狀態
		/// <summary>
		/// Picks one of four outcomes in this order. Any exception gives "Deployment Failed!".
		/// Otherwise any missing file gives "Deployment Done!" with the list. Otherwise a requested
		/// reboot gives a countdown and then a soft reset. Otherwise the result is "Deployment
		/// Successful!". So a reboot happens only when nothing failed. Every branch blocks this
		/// worker thread for up to 15 x 1 s, resets CYVATRAStatus to 0 and hides the form.
		/// </summary>
		public void CYVATRAResult()
		{
			try
			{
				// Cleared before any branch is chosen, so a cancel from an earlier reboot
				// countdown cannot stop this one.
				StopRebootStatus = false;
				// All three flags false: no missing file, no exception and no reboot requested.
				// MDSENDKEY becomes true, so Enter hides the form at once.
				if ((ExceptionStatus == false) && (ErrorFoundStatus == false) && (RebootStatus == false))
				{
					MDSENDKEY = true;

					TitleMsg = "Deployment Successful!"; UpdateUI("TitleMsg", TitleLbl);
					ResultMsg = "Press Enter to Continue..."; UpdateUI("ResultMsg", ResultLbl);

					UpdateUI("ShowForm1", this);

					// BarShow resets Value to 0. With the designer's Maximum of 15, the loop's at
					// most 15 increments end exactly at the maximum.
					UpdateUI("BarShow", progressBar1);
					// For example, i runs 15, 14, ..., 1, so the label reads "Cancel in 15
					// seconds" first and "Cancel in 1 seconds" last. AutoClose is checked after
					// each sleep, so Enter ends the wait within about a second.
					for (int i = 15; i > 0; i--)
					{
						UpdateUI("BarValue", progressBar1);
						AutoCloseMsg = "Cancel in " + i + " seconds"; UpdateUI("AutoCloseMsg", AutoCloseLbl);
						Thread.Sleep(1000);
						if (AutoClose == true)
						{
							break;
						}
					}

					// Any run that reaches CYVATRAResult still holds "SetSettings All", so the
					// status value is cleared here before the form is hidden.
					if (GetArgs[0] == "SetSettings" && GetArgs[1] == "All")
					{
						trans.SetRegistryInt(0, "CYVATRAStatus", trans.CYVATRAClientPath);
						trans.WriteLog(TitleMsg + "\r\n");
					}
					UpdateUI("HideForm1", this);
				}
				else if ((ErrorFoundStatus == true) && (ExceptionStatus == false))
				{
					MDSENDKEY = true;

					TitleMsg = "Deployment Done!"; UpdateUI("TitleMsg", TitleLbl);
					ResultMsg = "Press Enter to Continue..."; UpdateUI("ResultMsg", ResultLbl);
					
					// In this branch every Ex... flag is false, so only the No... flags decide
					// which module names follow the header.
					ErrorFoundMsg = "Errors Found:" + "\r\n";

					if (NoDescription == true) { ErrorFoundMsg = ErrorFoundMsg + "    -Description" + "\r\n"; }
					if (NoAutoInstallation == true) { ErrorFoundMsg = ErrorFoundMsg + "    -AutoInstallation" + "\r\n"; }
					if (NoFileTransfer == true) { ErrorFoundMsg = ErrorFoundMsg + "    -FileTransfer" + "\r\n"; }
					if (NoAutoRun == true) { ErrorFoundMsg = ErrorFoundMsg + "    -AutoRun" + "\r\n"; }
					if (NoBarcodeReader == true) { ErrorFoundMsg = ErrorFoundMsg + "    -BarcodeReader" + "\r\n"; }
					if (NoButtonAssignment == true) { ErrorFoundMsg = ErrorFoundMsg + "    -ButtonAssignment" + "\r\n"; }
					if (NoCellularData == true) { ErrorFoundMsg = ErrorFoundMsg + "    -CellularData" + "\r\n"; }
					if (NoComPortMapping == true) { ErrorFoundMsg = ErrorFoundMsg + "    -ComPortMapping" + "\r\n"; }
					if (NoNetwork == true) { ErrorFoundMsg = ErrorFoundMsg + "    -Network" + "\r\n"; }
					if (NoRFIDReader == true) { ErrorFoundMsg = ErrorFoundMsg + "    -RFIDReader" + "\r\n"; }
					if (NoWiFi == true) { ErrorFoundMsg = ErrorFoundMsg + "    -WiFi" + "\r\n"; }
					if (NoWirelessManager == true) { ErrorFoundMsg = ErrorFoundMsg + "    -WirelessManager" + "\r\n"; }

					if (NoPhoneSettings == true) { ErrorFoundMsg = ErrorFoundMsg + "    -SystemSetting" + "\r\n"; }
					
					UpdateUI("ErrorFoundMsg", ErrorFoundLbl);

					CommitMsg = "Please connect the device to\r\ncheck the settings and the log";
					UpdateUI("CommitMsg", CommitLbl);

					UpdateUI("ShowForm1", this);

					UpdateUI("BarShow", progressBar1);
					for (int i = 15; i > 0; i--)
					{
						UpdateUI("BarValue", progressBar1);
						AutoCloseMsg = "Cancel in " + i + " seconds"; UpdateUI("AutoCloseMsg", AutoCloseLbl);
						Thread.Sleep(1000);
						if (AutoClose == true)
						{
							break;
						}
					}

					if (GetArgs[0] == "SetSettings" && GetArgs[1] == "All")
					{
						trans.SetRegistryInt(0, "CYVATRAStatus", trans.CYVATRAClientPath);
						trans.WriteLog(TitleMsg + "\r\n");
					}
					UpdateUI("HideForm1", this);
				}
				else if (ExceptionStatus == true)
				{
					MDSENDKEY = true;

					TitleMsg = "Deployment Failed!"; UpdateUI("TitleMsg", TitleLbl);
					ResultMsg = "Press Enter to Continue..."; UpdateUI("ResultMsg", ResultLbl);

					ErrorFoundMsg = "Errors Found:" + "\r\n";
					
					// A module is listed if its file was missing or its step threw. The result can
					// therefore name modules that failed in either way.
					if ((NoDescription == true)||(ExDescription == true)) { ErrorFoundMsg = ErrorFoundMsg + "    -Description" + "\r\n"; }
					if ((NoAutoInstallation == true)||(ExAutoInstallation == true)) { ErrorFoundMsg = ErrorFoundMsg + "    -AutoInstallation" + "\r\n"; }
					if ((NoFileTransfer == true)||(ExFileTransfer == true)) { ErrorFoundMsg = ErrorFoundMsg + "    -FileTransfer" + "\r\n"; }
					if ((NoAutoRun == true)||(ExAutoRun == true)) { ErrorFoundMsg = ErrorFoundMsg + "    -AutoRun" + "\r\n"; }
					if ((NoBarcodeReader == true)||(ExBarcodeReader == true)) { ErrorFoundMsg = ErrorFoundMsg + "    -BarcodeReader" + "\r\n"; }
					if ((NoButtonAssignment == true)||(ExButtonAssignment == true)) { ErrorFoundMsg = ErrorFoundMsg + "    -ButtonAssignment" + "\r\n"; }
					if ((NoCellularData == true)||(ExCellularData == true)) { ErrorFoundMsg = ErrorFoundMsg + "    -CellularData" + "\r\n"; }
					if ((NoComPortMapping == true)||(ExComPortMapping == true)) { ErrorFoundMsg = ErrorFoundMsg + "    -ComPortMapping" + "\r\n"; }
					if ((NoNetwork == true)||(ExNetwork == true)) { ErrorFoundMsg = ErrorFoundMsg + "    -Network" + "\r\n"; }
					if ((NoRFIDReader == true)||(ExRFIDReader == true)) { ErrorFoundMsg = ErrorFoundMsg + "    -RFIDReader" + "\r\n"; }
					if ((NoWiFi == true)||(ExWiFi == true)) { ErrorFoundMsg = ErrorFoundMsg + "    -WiFi" + "\r\n"; }
					if ((NoWirelessManager == true)||(ExWirelessManager == true)) { ErrorFoundMsg = ErrorFoundMsg + "    -WirelessManager" + "\r\n"; }

					if ((NoPhoneSettings == true)||(ExPhoneSettings == true)) { ErrorFoundMsg = ErrorFoundMsg + "    -SystemSetting" + "\r\n"; }


					UpdateUI("ErrorFoundMsg", ErrorFoundLbl);

					CommitMsg = "Please connect the device to\r\ncheck the settings and the log";
					UpdateUI("CommitMsg", CommitLbl);

					UpdateUI("ShowForm1", this);

					UpdateUI("BarShow", progressBar1);
					for (int i = 15; i > 0; i--)
					{
						UpdateUI("BarValue", progressBar1);
						AutoCloseMsg = "Cancel in " + i + " seconds"; UpdateUI("AutoCloseMsg", AutoCloseLbl);
						Thread.Sleep(1000);
						if (AutoClose == true)
						{
							break;
						}
					}

					if (GetArgs[0] == "SetSettings" && GetArgs[1] == "All")
					{
						trans.SetRegistryInt(0, "CYVATRAStatus", trans.CYVATRAClientPath);
						trans.WriteLog(TitleMsg + "\r\n");
					}
					UpdateUI("HideForm1", this);
				}
				else if ((ErrorFoundStatus == false) && (ExceptionStatus == false) && (RebootStatus == true))
				{
					// No progress bar is shown here, and MDSENDKEY stays false. Enter therefore
					// neither hides the form nor shortens the countdown. Only StopRebootStatus,
					// set by the Cancel Reboot button, ends the loop early.
					MDSENDKEY = false;
					UpdateUI("CancelRebootBtn_show", CancelRebootBtn);
					for (int i = 15; i > 0; i--)
					{
						// The title, the countdown text and the form's visibility are all pushed
						// again on each of the 15 ticks, so the screen stays current while the
						// form is up.
						TitleMsg = "Deployment Successful!"; UpdateUI("TitleMsg", TitleLbl);
						ResultMsg = "Reboot in " + i + " seconds"; UpdateUI("ResultMsg", ResultLbl);
						UpdateUI("ShowForm1", this);
						Thread.Sleep(1000);
						if (StopRebootStatus == true)
						{
							break;
						}
					}
					// CYVATRAStatus is reset to 0 before SoftReset, so the next start does not see a
					// deployment still in progress.
					if (StopRebootStatus == false)
					{
						trans.WriteLog("Reboot Device" + "\r\n");
						if (GetArgs[0] == "SetSettings" && GetArgs[1] == "All")
						{
							trans.SetRegistryInt(0, "CYVATRAStatus", trans.CYVATRAClientPath);
							trans.WriteLog(TitleMsg + "\r\n");
						}
						// Soft-resets the device through the helper once the countdown has run its
						// full 15 seconds uncancelled.
						trans.SoftReset();
					}
					else
					{
						// After a cancel the device keeps running. The Cancel Reboot button stays
						// visible until code 3 hides it at the next full run.
						trans.WriteLog("Cancel Reboot" + "\r\n");
						if (GetArgs[0] == "SetSettings" && GetArgs[1] == "All")
						{
							trans.SetRegistryInt(0, "CYVATRAStatus", trans.CYVATRAClientPath);
							trans.WriteLog(TitleMsg + "\r\n");
						}
					}
					UpdateUI("HideForm1", this);
				}
			}
			catch (Exception e)
			{
				trans.WriteLog("Exception<CYVATRAResult>, Exception: " + e.Message + "\r\n");
			}
		}
		#region 顯示MDSClient狀態(UI Call back)
		private void UpdateUI(string value, Control ctl)
		{
			try
			{
				// Invoke is synchronous, so the worker waits until the UI thread has applied the
				// change. The UI thread reads fields such as TitleMsg at that moment.
				if (InvokeRequired)
				{
					UpdateUICallBack callBack = new UpdateUICallBack(UpdateUI);
					Invoke(callBack, new object[] { value, ctl });
				}
				else
				{
					// "ShowForm" and "ShowForm1" do the same thing: set the caption and show the
					// form.
					if (value == "ShowForm")
					{
						this.Text = "CYVATRA Deployment";
						this.Show();
					}
					else if (value == "ShowForm1")
					{
						this.Text = "CYVATRA Deployment";
						this.Show();
					}
					else if (value == "Focus")
					{
						// Focus puts keyboard input on the form, so Enter reaches Form1_KeyDown on
						// a result screen.
						this.Focus();
					}
					else if (value == "HideForm1")
					{
                        
						// Sent every time the form is hidden after a run. It pairs with the
						// HookTaskBar.exe start in CYVATRAStart and is logged as "Unlock".
						IntPtr hwnd = FindWindow("HHTaskBar", null);
						SendMessage(hwnd, 0x8FFF, IntPtr.Zero, IntPtr.Zero);
						trans.WriteLog("Unlock" + "\r\n");
                        
						this.Hide();
					}
					else if (value == "CloseForm1")
					{
						this.Close();
					}
					else if (value == "The System is updating...")
					{
						this.TitleLbl.Text = "The System is updating...";
					}
					else if (value == "TitleMsg")
					{
						this.TitleLbl.Text = TitleMsg;
					}
					else if (value == "ResultMsg")
					{
						this.ResultLbl.Text = ResultMsg;
					}
					else if (value == "ErrorFoundMsg")
					{
						this.ErrorFoundLbl.Text = ErrorFoundMsg;
					}
					else if (value == "CommitMsg")
					{
						this.CommitLbl.Text = CommitMsg;
					}
					else if (value == "CancelRebootBtn_show")
					{
						ctl.Visible = true;
					}
					else if (value == "CancelRebootBtn_hide")
					{
						ctl.Visible = false;
					}
					else if (value == "CancelRebootBtn")
					{
						// The button and the progress bar sit on the same row (y 243), so showing
						// the button also hides the bar.
						ctl.Visible = true;
						progressBar1.Visible = false;
					}
					else if (value == "BarValue")
					{
						// Adds one step per countdown second. BarShow and BarHide reset it to 0
						// before each use.
						progressBar1.Value += 1;
					}
					else if (value == "AutoCloseMsg")
					{
						this.AutoCloseLbl.Text = AutoCloseMsg;
					}
					else if (value == "BarShow")
					{
						progressBar1.Visible = true;
						progressBar1.Value = 0;
					}
					else if (value == "BarHide")
					{
						progressBar1.Visible = false;
						progressBar1.Value = 0;
					}
				}
			}
			catch (Exception e)
			{
				// Any failure inside a case is logged and swallowed, so the worker thread that
				// asked for the change carries on.
				trans.WriteLog("Exception<UpdateUI>, Exception: " + e.Message + "\r\n");
			}
		}
		#endregion

		/// <summary>
		/// Static, because it uses only the native cursor calls. true shows the stock cursor loaded
		/// by LoadCursor, and false passes 0 to SetCursor.
		/// </summary>
		public static void ShowWaitCursor(bool bShowCursor)
		{
			int cursor = 0;
			if (bShowCursor) cursor = LoadCursor(0, 32514);

			SetCursor(cursor);
		}
		#endregion
		#region << 2.0 架構 -- HotKey + Dialog >>
		/// <summary>
		/// Enter always sets AutoClose to cut the current countdown short. The form is hidden,
		/// CYVATRAStatus cleared and the taskbar unlocked only after a result screen has set MDSENDKEY.
		/// CYVATRAResult repeats the hide and the reset once its loop ends.
		/// </summary>
		private void Form1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				// AutoClose is set on every Enter, even outside a countdown. The next InitCYVATRA
				// clears it before the next full run from code 3.
				AutoClose = true;
				if (MDSENDKEY == true)
				{
					this.Hide();
					if (GetArgs[0] == "SetSettings" && GetArgs[1] == "All")
					{
						trans.SetRegistryInt(0, "CYVATRAStatus", trans.CYVATRAClientPath);
						trans.WriteLog(TitleMsg + "\r\n");
					}
					// The same unlock message that HideForm1 sends. It releases the taskbar lock
					// without waiting for the countdown to finish.
					IntPtr hwnd = FindWindow("HHTaskBar", null);
					SendMessage(hwnd, 0x8FFF, IntPtr.Zero, IntPtr.Zero);
					trans.WriteLog("Unlock" + "\r\n");
				}

			}
		}

		/// <summary>
		/// For example, if Enter was pressed on the focused button, btn is "Enter" and a following
		/// Click leaves StopRebootStatus false, so the reboot goes ahead. A tap with btn empty sets
		/// it true, and the countdown breaks after its current second.
		/// </summary>
		private void CancelRebootBtn_Click(object sender, System.EventArgs e)
		{

			if (btn == "Enter")
			{
				StopRebootStatus = false;
			}
			else
			{
				StopRebootStatus = true;
			}

			// Cleared after each Click so that the next tap on the button counts as a cancel.
			btn = "";
		}

		/// <summary>
		/// During the reboot countdown MDSENDKEY is false, so Enter here only sets btn. When
		/// MDSENDKEY is true it hides the form and unlocks the taskbar like Form1_KeyDown, but it
		/// does not reset CYVATRAStatus.
		/// </summary>
		private void CancelRebootBtn_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				btn = "Enter";
				if (MDSENDKEY == true)
				{
					this.Hide();
					IntPtr hwnd = FindWindow("HHTaskBar", null);
					SendMessage(hwnd, 0x8FFF, IntPtr.Zero, IntPtr.Zero);
					trans.WriteLog("Unlock" + "\r\n");
					return;
				}
			}
			else
			{
				// Any other key clears btn, so a later Click is treated as a cancel.
				btn = "";
			}
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released here. The native event handles belong to
			// CYVATRARun, which closes them when its loop ends.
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
            CommitLbl = new Label();
            ErrorFoundLbl = new Label();
            ResultLbl = new Label();
            TitleLbl = new Label();
            MsgTimer = new System.Windows.Forms.Timer();
            CancelRebootBtn = new Button();
            VersionLbl = new Label();
            progressBar1 = new ProgressBar();
            AutoCloseLbl = new Label();
            SuspendLayout();
            // 
            // CommitLbl
            // 
            CommitLbl.Location = new Point(20, 180);
            CommitLbl.Name = "CommitLbl";
            CommitLbl.Size = new Size(198, 40);
            CommitLbl.TextAlign = ContentAlignment.TopCenter;
            // 
            // ErrorFoundLbl
            // 
            ErrorFoundLbl.Location = new Point(70, 30);
            ErrorFoundLbl.Name = "ErrorFoundLbl";
            ErrorFoundLbl.Size = new Size(165, 150);
            // 
            // ResultLbl
            // 
            ResultLbl.Location = new Point(20, 225);
            ResultLbl.Name = "ResultLbl";
            ResultLbl.Size = new Size(198, 20);
            ResultLbl.TextAlign = ContentAlignment.TopCenter;
            // 
            // TitleLbl
            // 
            TitleLbl.Location = new Point(20, 5);
            TitleLbl.Name = "TitleLbl";
            TitleLbl.Size = new Size(198, 20);
            TitleLbl.Text = "The System is updating...";
            TitleLbl.TextAlign = ContentAlignment.TopCenter;
            // 
            // CancelRebootBtn
            // 
            CancelRebootBtn.Location = new Point(60, 243);
            CancelRebootBtn.Name = "CancelRebootBtn";
            CancelRebootBtn.Size = new Size(118, 20);
            CancelRebootBtn.TabIndex = 4;
            CancelRebootBtn.Text = "Cancel Reboot";
            CancelRebootBtn.Click += CancelRebootBtn_Click;
            CancelRebootBtn.KeyDown += CancelRebootBtn_KeyDown;
            // 
            // VersionLbl
            // 
            VersionLbl.Font = new Font("Tahoma", 8F, FontStyle.Italic);
            VersionLbl.Location = new Point(184, 275);
            VersionLbl.Name = "VersionLbl";
            VersionLbl.Size = new Size(50, 20);
            VersionLbl.Text = "V1.020";
            VersionLbl.TextAlign = ContentAlignment.TopRight;
            // 
            // progressBar1
            // 
            progressBar1.Location = new Point(33, 243);
            progressBar1.Maximum = 15;
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new Size(172, 20);
            progressBar1.Visible = false;
            // 
            // AutoCloseLbl
            // 
            AutoCloseLbl.Location = new Point(33, 266);
            AutoCloseLbl.Name = "AutoCloseLbl";
            AutoCloseLbl.Size = new Size(172, 20);
            AutoCloseLbl.TextAlign = ContentAlignment.TopCenter;
            // 
            // Form1
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoScroll = true;
            ClientSize = new Size(238, 295);
            ControlBox = false;
            Controls.Add(VersionLbl);
            Controls.Add(AutoCloseLbl);
            Controls.Add(progressBar1);
            Controls.Add(CancelRebootBtn);
            Controls.Add(ErrorFoundLbl);
            Controls.Add(CommitLbl);
            Controls.Add(ResultLbl);
            Controls.Add(TitleLbl);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Form1";
            Text = "CYVATRA Deployment";
            TopMost = true;
            Load += Form1_Load;
            Activated += Form1_Activated;
            KeyDown += Form1_KeyDown;
            ResumeLayout(false);
        }
		#endregion
	}
}
