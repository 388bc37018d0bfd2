/*
 * Holds the settings of one terminal-emulation session as a data contract. Every property carries
 * [DataMember], so the framework's data-contract serializers save and load the whole set, while
 * the defaults and the key tables exist only in code. The constructor sets defaults for the host,
 * terminal names, login prompts, fonts, status-bar items, serial ports and SSH strings, and it
 * creates the port array, the colour arrays and the reader parameter object. The four key tables
 * and their counts stay null and 0 after construction until LoadKeyMapping runs. That method picks
 * one of two built-in table sets from its index argument and sets each count to the exact length
 * of the array stored beside it.
 */
using System;
using System.Runtime.Serialization;

namespace MobileDeployment
{
    /// <summary>
    /// Serialization is opt-in under [DataContract], so a new property is saved and loaded only if
    /// it also gets [DataMember]. The name in the stream is the property name unless a Name is
    /// given.
    /// </summary>
    [DataContract]
    public class TE_setting
    {
        /// <summary>
        /// Replace1 to Replace4 start as empty strings, not null, on a freshly constructed object.
        /// DataContractSerializer and DataContractJsonSerializer do not run the constructor, so a
        /// member missing from a stream they read comes back null instead.
        /// </summary>
        [DataMember]
        public string Replace1 { get; set; }
        [DataMember]
        public string Replace2 { get; set; }
        [DataMember]
        public string Replace3 { get; set; }
        [DataMember]
        public string Replace4 { get; set; }
        /// <summary>
        /// LastFieldSuffix and OtherFieldSuffix are not set in the constructor, so a new object
        /// holds 0 in both.
        /// </summary>
        [DataMember]
        public int LastFieldSuffix { get; set; }
        [DataMember]
        public int OtherFieldSuffix { get; set; }
        /// <summary>
        /// Left false by the constructor. LeadingCode beside it starts as an empty string rather
        /// than null.
        /// </summary>
        [DataMember]
        public bool bCheckLeading { get; set; }
        [DataMember]
        public string LeadingCode { get; set; }
        /// <summary>
        /// Stays false by default, while CodeLength below is given 15. The length therefore has a
        /// default value even when this flag is off.
        /// </summary>
        [DataMember]
        public bool bCheckCodeLength { get; set; }
        [DataMember]
        public int CodeLength { get; set; }
        /// <summary>
        /// bPartial defaults to false. PartialBegin and PartialLength below get 1 and 20 from the
        /// constructor.
        /// </summary>
        [DataMember]
        public bool bPartial { get; set; }
        [DataMember]
        public int PartialBegin { get; set; }
        [DataMember]
        public int PartialLength { get; set; }
        /// <summary>
        /// Not set in the constructor, so a new object starts at host 0.
        /// </summary>
        [DataMember]
        public int ActiveHost { get; set; }

        /// <summary>
        /// Left false on a new object.
        /// </summary>
        [DataMember]
        public bool bWorkMode { get; set; }

        // Navigator: 0:None, 1:S3D 2.HP
        [DataMember]
        public int Navigator { get; set; }

        /// <summary>
        /// An int rather than a bool, set to 1 by the constructor. TermName and TermNameTN both get
        /// their own defaults, so both hold a value whatever this member is.
        /// </summary>
        [DataMember]
        public int isTN { get; set; }
        /// <summary>
        /// Given a literal default host string in the constructor. It is an ordinary serialized
        /// string, so a loaded object carries the saved host instead.
        /// </summary>
        [DataMember]
        public string HostIPorName { get; set; }
        /// <summary>
        /// The constructor creates a two-element array with slot 0 set to 23 and slot 1 left at 0.
        /// An array read back from a stream has whatever length was saved, so reading slot 1 relies
        /// on the stored array having at least two entries.
        /// </summary>
        [DataMember]
        public int[] TelnetPort { get; set; }
        /// <summary>
        /// Defaults to the lower-case string vt100 in the constructor.
        /// </summary>
        [DataMember]
        public string TermName { get; set; } // VT100: VT100, VT220: VT220, VT240: VT240, SCO ANSI: SCOANSI
        /// <summary>
        /// Defaults to IBM5250 in the constructor.
        /// </summary>
        [DataMember]
        public string TermNameTN { get; set; } 

        /// <summary>
        /// Left false by default.
        /// </summary>
        [DataMember]
        public bool bNetKeepAlive { get; set; }
        /// <summary>
        /// Left false by default.
        /// </summary>
        [DataMember]
        public bool bUpperCase { get; set; }

        /// <summary>
        /// bCheckNetwork, bAutoConnect and bAutoSignOn are all left false by the constructor.
        /// </summary>
        [DataMember]
        public bool bCheckNetwork { get; set; }
        [DataMember]
        public bool bAutoConnect { get; set; }
        [DataMember]
        public bool bAutoSignOn { get; set; }
        /// <summary>
        /// Defaults to guest. The password below defaults to an empty string.
        /// </summary>
        [DataMember]
        public string LoginName { get; set; }
        /// <summary>
        /// Starts as an empty string, not null.
        /// </summary>
        [DataMember]
        public string LoginPassword { get; set; }

        /// <summary>
        /// Left false by default.
        /// </summary>
        [DataMember]
        public bool isAutoFullScreen { get; set; }


        /// <summary>
        /// Left false by default.
        /// </summary>
        [DataMember]
        public bool bIsDetectOutRange { get; set; }
        /// <summary>
        /// Left false by default.
        /// </summary>
        [DataMember]
        public bool isSaveLog { get; set; }

        /// <summary>
        /// Not set in the constructor, so a new object holds 0.
        /// </summary>
        [DataMember]
        public int TELanguage { get; set; } // 0 : english, 1 : traditional chinese, 2: simple chinese, 3 : japanese, 4 : korea

        /// <summary>
        /// Left false by default.
        /// </summary>
        [DataMember]
        public bool bIBMAutoReset { get; set; }

        /// <summary>
        /// bCursorTracking and bCursorVisible are set true by the constructor. bCursorCenter and
        /// bCursorLocked stay false.
        /// </summary>
        [DataMember]
        public bool bCursorTracking { get; set; }
        [DataMember]
        public bool bCursorVisible { get; set; }
        [DataMember]
        public bool bCursorCenter { get; set; }
        [DataMember]
        public bool bCursorLocked { get; set; }
        /// <summary>
        /// The lock column and row are set explicitly to 0 in the constructor, the same value an
        /// int gets by default.
        /// </summary>
        [DataMember]
        public int nCursorLockCol { get; set; }
        [DataMember]
        public int nCursorLockRow { get; set; }


        /// <summary>
        /// The constructor sets nFontType to 0, nFontHeight to 16 and nFontWidth to 8.
        /// </summary>
        [DataMember]
        public int nFontType { get; set; }
        [DataMember]
        public int nFontHeight { get; set; }
        [DataMember]
        public int nFontWidth { get; set; }

        /// <summary>
        /// A three-element int array whose entries the constructor sets to 0 through a chained
        /// assignment. The explicit Name equals the property name, so the stream key is the same as
        /// it would be without it.
        /// </summary>
        [DataMember(Name = "fontColor")]
        public int[] fontColor { get; set; }
        /// <summary>
        /// A three-element int array whose entries the constructor all sets to 255.
        /// </summary>
        [DataMember(Name = "fontBgColor")]
        public int[] fontBgColor { get; set; }

        /// <summary>
        /// Defaults to 1 in the constructor.
        /// </summary>
        [DataMember]
        public int LocalNameType { get; set; } // 0: SSN, 1: TN, 2:TB1, 3:TB2, 4:TB3, 5:SN, 6:Prt1, 7:Prt2
        /// <summary>
        /// Set explicitly to 0 by the constructor.
        /// </summary>
        [DataMember]
        public int cCheckFieldLength { get; set; }
        /// <summary>
        /// Defaults to 23 in the constructor.
        /// </summary>
        [DataMember]
        public int errorRowIndex { get; set; }
        /// <summary>
        /// Left false by default.
        /// </summary>
        [DataMember]
        public bool isPupUpErrorDialog { get; set; }
        /// <summary>
        /// Starts as an empty string.
        /// </summary>
        [DataMember]
        public string LocalName { get; set; }
        /// <summary>
        /// Defaults to the literal Login: in the constructor.
        /// </summary>
        [DataMember]
        public string NamePrompt { get; set; }
        /// <summary>
        /// Defaults to the literal Password: in the constructor.
        /// </summary>
        [DataMember]
        public string PassPrompt { get; set; }

        // 0: no automatic login prompt
        // 1: telnet server does the login
        // 2: send Login-ID and Password
        [DataMember]
        public int TermLogin { get; set; }

        /// <summary>
        /// Not set in the constructor, so a new object holds 0.
        /// </summary>
        [DataMember]
        public int nCharSet { get; set; }
        /// <summary>
        /// Left false by default.
        /// </summary>
        [DataMember]
        public bool bDataUnConvert { get; set; }
        /// <summary>
        /// Defaults to a one-character string holding a single space, not an empty string.
        /// </summary>
        [DataMember]
        public string RepaceChar { get; set; }
        /// <summary>
        /// Not set in the constructor, so a new object holds 0.
        /// </summary>
        [DataMember]
        public int LineBuffer { get; set; }
        /// <summary>
        /// Set true by the constructor.
        /// </summary>
        [DataMember]
        public bool isShowScrollBar { get; set; }
        /// <summary>
        /// Left false by default.
        /// </summary>
        [DataMember]
        public bool isScreenPanning { get; set; }
        /// <summary>
        /// isShowKeyBar and isShowMacro are both left false.
        /// </summary>
        [DataMember]
        public bool isShowKeyBar { get; set; }
        [DataMember]
        public bool isShowMacro { get; set; }
        /// <summary>
        /// Set true by the constructor.
        /// </summary>
        [DataMember]
        public bool isShowSessionStatus { get; set; }
        /// <summary>
        /// Left false by default.
        /// </summary>
        [DataMember]
        public bool bEcho { get; set; }
        /// <summary>
        /// Starts as an empty string.
        /// </summary>
        [DataMember]
        public string sendStringOnConnect { get; set; }
        /// <summary>
        /// Starts as an empty string.
        /// </summary>
        [DataMember]
        public string answerBack { get; set; }

        /// <summary>
        /// Defaults to Terminal Emulation in the constructor.
        /// </summary>
        [DataMember]
        public string WindowsTitle { get; set; }

        // Cursor Type : 0 -- Block, 1 -- Block Blink, 2 -- Under Line, 3 -- Under Line Blink
        [DataMember]
        public int CursorType { get; set; }

        /// <summary>
        /// Left false by default.
        /// </summary>
        [DataMember]
        public bool isShowTaskBarOnFullScreen { get; set; }
        /// <summary>
        /// Set true by the constructor, while isUpdateBattery and isShowBatteryAlert are set false.
        /// </summary>
        [DataMember]
        public bool isShowBatteryItem { get; set; }
        /// <summary>
        /// Set explicitly to false in the constructor.
        /// </summary>
        [DataMember]
        public bool isUpdateBattery { get; set; }
        /// <summary>
        /// The index and value are separate members with constructor defaults of 3 and 15. Nothing
        /// in this class derives one from the other, so changing one default here leaves its
        /// partner as it was.
        /// </summary>
        [DataMember]
        public int updateBatteryCBIndex { get; set; }
        [DataMember]
        public int updateBatteryCBValue { get; set; }
        /// <summary>
        /// Set explicitly to false in the constructor.
        /// </summary>
        [DataMember]
        public bool isShowBatteryAlert { get; set; }
        /// <summary>
        /// The alert index and value default to 5 and 60 and are stored independently, like the
        /// update pair above.
        /// </summary>
        [DataMember]
        public int batteryAlertCBIndex { get; set; }
        [DataMember]
        public int batteryAlertCBValue { get; set; }

        /// <summary>
        /// Set true by the constructor. The update and alert flags for this item are set false.
        /// </summary>
        [DataMember]
        public bool isShowWifiItem { get; set; }
        /// <summary>
        /// Set explicitly to false in the constructor.
        /// </summary>
        [DataMember]
        public bool isUpdateWifi { get; set; }
        /// <summary>
        /// The index and value default to 3 and 15, matching the battery update pair. They are
        /// separate members, so each must be changed on its own.
        /// </summary>
        [DataMember]
        public int updateWifiCBIndex { get; set; }
        [DataMember]
        public int updateWifiCBValue { get; set; }
        /// <summary>
        /// Set explicitly to false in the constructor.
        /// </summary>
        [DataMember]
        public bool isShowWifiAlert { get; set; }
        /// <summary>
        /// The alert index and value default to 5 and 60, the same as the battery alert pair.
        /// </summary>
        [DataMember]
        public int wifiAlertCBIndex { get; set; }
        [DataMember]
        public int wifiAlertCBValue { get; set; }


        /// <summary>
        /// Left false by default.
        /// </summary>
        [DataMember]
        public bool isShowPrinter { get; set; }


        // Setup Resize icon to visible state
        [DataMember]
        public bool isShowResize { get; set; }
        // Setup SIP-ESC icon to visible state
        [DataMember]
        public bool isShowSIPESC { get; set; }

        // Setup HW exit icon to visible state
        [DataMember]
        public bool isHWExit { get; set; }


        // 0: small icon, 1: Big icon
        [DataMember]
        public int IconSize { get; set; }

        // Control Device Setup
        [DataMember]
        public bool bScanControl { get; set; }

        /// <summary>
        /// Left false by default.
        /// </summary>
        [DataMember]
        public bool isControlFeedbackByCmd { get; set; }
        /// <summary>
        /// Created by the constructor, so a new object never has this member null. An object read
        /// back from a stream lacking this member would hold null here.
        /// </summary>
        [DataMember]
        public READERPARAM g_ReaderParam { get; set; }

        /// <summary>
        /// This count is set together with the array below by LoadKeyMapping, to 24 for the default
        /// set or 49 for index 5. Until that call the count is 0 and the array is null.
        /// </summary>
        [DataMember]
        public int nTN3270KeyConfigCount { get; set; }
        /// <summary>
        /// Each entry pairs a physical key code with a function value. The array is replaced
        /// wholesale whenever LoadKeyMapping runs.
        /// </summary>
        [DataMember]
        public TNElem[] TN3270KeyConfig { get; set; }
        /// <summary>
        /// Set by LoadKeyMapping to 25, or to 51 when the index is 5. It is 0 on a fresh object.
        /// </summary>
        [DataMember]
        public int nTN5250KeyConfigCount { get; set; }
        [DataMember]
        public TNElem[] TN5250KeyConfig { get; set; }
        /// <summary>
        /// Set by LoadKeyMapping to 21, or to 36 when the index is 5. It is 0 on a fresh object.
        /// </summary>
        [DataMember]
        public int nVT220KeyConfigCount { get; set; }
        [DataMember]
        public VTElem[] VT220KeyConfig { get; set; }
        /// <summary>
        /// Set by LoadKeyMapping to 14, or to 21 when the index is 5. It is 0 on a fresh object.
        /// </summary>
        [DataMember]
        public int nVT100_102KeyConfigCount { get; set; }
        [DataMember]
        public VTElem[] VT100_102KeyConfig { get; set; }

        /// <summary>
        /// Neither the constructor nor LoadKeyMapping assigns this, so it is null on a new object
        /// until something else fills it.
        /// </summary>
        [DataMember]
        public MacroListElem[] macroKeyList { get; set; }

        // Printer Setup
        [DataMember]
        public bool bChooseRS232 { get; set; }
        /// <summary>
        /// The constructor explicitly sets PrtCom, PrtBRate, PrtDataBits, PrtParity, PrtStopBits,
        /// PrtDTR and PrtRTS to 0. bChooseRS232 is set false.
        /// </summary>
        [DataMember]
        public int PrtCom { get; set; }
        [DataMember]
        public int PrtBRate { get; set; }
        [DataMember]
        public int PrtDataBits { get; set; }
        [DataMember]
        public int PrtParity { get; set; }
        [DataMember]
        public int PrtStopBits { get; set; }
        [DataMember]
        public int PrtDTR { get; set; }
        [DataMember]
        public int PrtRTS { get; set; }
        /// <summary>
        /// The four printer handshake flags, bPrtCTS, bPrtDSR, bPrtXmit and bPrtRecv, are never set
        /// in the constructor and stay false.
        /// </summary>
        [DataMember]
        public bool bPrtCTS { get; set; }
        [DataMember]
        public bool bPrtDSR { get; set; }
        [DataMember]
        public bool bPrtXmit { get; set; }
        [DataMember]
        public bool bPrtRecv { get; set; }

        // RS232 com device Setup
        [DataMember]
        public int RS232BRate { get; set; }
        /// <summary>
        /// Unlike the printer block, the RS232 defaults are not all zero. The constructor sets data
        /// bits to 3, parity to 2 and RTS to 2, and leaves baud rate, stop bits and DTR at 0.
        /// </summary>
        [DataMember]
        public int RS232DataBits { get; set; }
        [DataMember]
        public int RS232Parity { get; set; }
        [DataMember]
        public int RS232StopBits { get; set; }
        [DataMember]
        public int RS232DTR { get; set; }
        [DataMember]
        public int RS232RTS { get; set; }
        /// <summary>
        /// The RS232 handshake flags are not set in the constructor and stay false.
        /// </summary>
        [DataMember]
        public bool bRS232CTS { get; set; }
        [DataMember]
        public bool bRS232DSR { get; set; }
        [DataMember]
        public bool bRS232Xmit { get; set; }
        [DataMember]
        public bool bRS232Recv { get; set; }

        /// <summary>
        /// isFullScreen, isShowSIP and isShowSession are left false on a new object.
        /// </summary>
        [DataMember]
        public bool isFullScreen { get; set; }
        [DataMember]
        public bool isShowSIP { get; set; }
        [DataMember]
        public bool isShowSession { get; set; }
        /// <summary>
        /// Set explicitly to false in the constructor.
        /// </summary>
        [DataMember]
        public bool isSelected { get; set; }
        /// <summary>
        /// A plain string the constructor fills with a literal. Because it is a DataMember, a
        /// loaded object carries the string that was saved rather than the constructor's literal.
        /// </summary>
        [DataMember]
        public string ver { get; set; }

        /// <summary>
        /// Left false by default. protectorPassword below starts as an empty string.
        /// </summary>
        [DataMember]
        public bool isEnableProtect { get; set; }
        [DataMember]
        public string protectorPassword { get; set; }


        /// <summary>
        /// All five isProtect flags are left false by the constructor.
        /// </summary>
        [DataMember]
        public bool isProtectSettings { get; set; }
        [DataMember]
        public bool isProtectConnect { get; set; }
        [DataMember]
        public bool isProtectDisconnect { get; set; }
        [DataMember]
        public bool isProtectExit { get; set; }
        [DataMember]
        public bool isProtectExitFullScreen { get; set; }

        /// <summary>
        /// Left false by default.
        /// </summary>
        [DataMember]
        public bool isActivationed { get; set; }

        // SSn Login
        [DataMember]
        public bool SSH { get; set; }
        /// <summary>
        /// Left false by default.
        /// </summary>
        [DataMember]
        public bool isSaveSSHLog { get; set; }
        
        /// <summary>
        /// A bool despite its name, left false on a new object.
        /// </summary>
        [DataMember]
        public bool Authtype { get; set; }
        /// <summary>
        /// SSHName, SSHPassword and SSHKeyPath all start as empty strings.
        /// </summary>
        [DataMember]
        public string SSHName { get; set; }
        [DataMember]
        public string SSHPassword { get; set; }
        [DataMember]
        public string SSHKeyPath { get; set; }



        // Channels
        [DataMember]
        public bool Ssh_TcpNoDelay { get; set; }

       
        // Advanced
        [DataMember]
        public bool Ssh_NoPseudoTer { get; set; }
        /// <summary>
        /// Ssh_NoPseudoTer and Ssh_NoHostShell are both left false.
        /// </summary>
        [DataMember]
        public bool Ssh_NoHostShell { get; set; }

        // Keyboard Rekey
        [DataMember]
        public bool Ssh_ReKey60min { get; set; }
        /// <summary>
        /// Both rekey flags are left false by default.
        /// </summary>
        [DataMember]
        public bool Ssh_ReKey1G { get; set; }

        // Log
        [DataMember]
        public bool Ssh_LogOverwrite { get; set; }
        /// <summary>
        /// Ssh_ServerEnv, Ssh_ServerCommand and Ssh_ServerTTY all start as empty strings.
        /// </summary>
        [DataMember]
        public string Ssh_ServerEnv { get; set; }
        [DataMember]
        public string Ssh_ServerCommand { get; set; }
        [DataMember]
        public string Ssh_ServerTTY { get; set; }

        // Proxy Setup
        [DataMember]
        public string Ssh_ProxyType { get; set; }
        /// <summary>
        /// The proxy type defaults to the string None, while the host, port, user and password all
        /// start empty. The port is held as a string, so it is not checked as a number here.
        /// </summary>
        [DataMember]
        public string Ssh_ProxyHost { get; set; }
        [DataMember]
        public string Ssh_ProxyPort { get; set; }
        [DataMember]
        public string Ssh_ProxyUser { get; set; }
        [DataMember]
        public string Ssh_ProxyPassword { get; set; }

		/// <summary>
		/// Sets the defaults of a new object. Any member not named here keeps its language default
		/// of false, 0 or null, which includes Navigator, TermLogin, CursorType, every key table
		/// and the macro list. DataContractSerializer and DataContractJsonSerializer skip this
		/// constructor when reading, so members missing from a stream stay at language defaults
		/// instead of the values set here.
		/// </summary>
		public TE_setting()
		{

            // String members here are set to empty strings rather than left null, so comparing or
            // concatenating them on a fresh object needs no null check.
            CodeLength = 15;
            LeadingCode = string.Empty;
            LocalName = string.Empty;
            LocalNameType = 1;
            LoginPassword = string.Empty;
            PartialBegin = 1;
            PartialLength = 20;
            // A single space, not an empty string.
            RepaceChar = " ";
            Replace1 = string.Empty;
            Replace2 = string.Empty;
            Replace3 = string.Empty;
            Replace4 = string.Empty;
            SSHKeyPath = string.Empty;
            SSHName = string.Empty;
            SSHPassword = string.Empty;
            Ssh_ProxyHost = string.Empty;
            Ssh_ProxyPassword = string.Empty;
            Ssh_ProxyPort = string.Empty;
            // The proxy type is the only SSH string given a non-empty default.
            Ssh_ProxyType = "None";
            Ssh_ProxyUser = string.Empty;
            Ssh_ProxyPassword = string.Empty;
            Ssh_ServerCommand = string.Empty;
            Ssh_ServerEnv = string.Empty;
            Ssh_ServerTTY = string.Empty;

            // The cursor starts tracked and visible. The centre and lock flags keep their false
            // defaults.
            bCursorTracking = true;
            bCursorVisible = true;
            // The error row index defaults to 23.
            errorRowIndex = 23;
            isSelected = false;
            isShowSessionStatus = true;

            nCursorLockCol = 0;
            nCursorLockRow = 0;

            // Both terminal names are set below, and port slot 1 is left at 0.
            isTN = 1;
            HostIPorName = "192.168.1.100";
            TelnetPort = new int[2];
            TelnetPort[0] = 23;
            TermName = "vt100";
            TermNameTN = "IBM5250";

            // The protector password, connect string and answer-back string start empty rather
            // than null.
            LoginName = "guest";
            protectorPassword = string.Empty;
            sendStringOnConnect = string.Empty;
            answerBack = string.Empty;
		
			// Font type 0 with a height of 16 and a width of 8.
			nFontType = 0;
            nFontWidth = 8;
            nFontHeight = 16;
            cCheckFieldLength = 0;

            // The scroll bar, battery item and Wi-Fi item start shown. Their periodic updates and
            // alerts start off.
            isShowScrollBar = true;
            isShowBatteryItem = true;
            isShowBatteryAlert = false;
            isUpdateBattery = false;
            // The update index and value pairs are 3 and 15, and the alert pairs are 5 and 60. The
            // battery and Wi-Fi pairs are set to the same numbers independently.
            updateBatteryCBIndex = 3;
            updateBatteryCBValue = 15;
            batteryAlertCBIndex = 5;
            batteryAlertCBValue = 60;
            isShowWifiItem = true;
            isUpdateWifi = false;
            isShowWifiAlert = false;
            updateWifiCBIndex = 3;
            updateWifiCBValue = 15;
            wifiAlertCBIndex = 5;
            wifiAlertCBValue = 60;

	
		    // The version string default is set here.
		    ver = "3.0.0.1";

            // The resize icon starts shown, and the icon size is set to 1.
            isShowResize = true;

            IconSize = 1;

            // A chained assignment writes 0 into all three entries of the new array.
            fontColor = new int[3];
            fontColor[0] = fontColor[1] = fontColor[2] = 0;
            // All three entries of the background array become 255.
            fontBgColor = new int[3];
            fontBgColor[0] = fontBgColor[1] = fontBgColor[2] = 255;

            // Default login and password prompt strings, plus the window title.
            NamePrompt  = "Login:";
            PassPrompt = "Password:";
            WindowsTitle = "Terminal Emulation";

            // Every printer serial setting starts at 0, and RS232 is not chosen for printing.
            bChooseRS232 = false;
            PrtCom = 0;
            PrtBRate = 0;
            PrtDataBits = 0;
            PrtParity = 0;
            PrtStopBits = 0;
            PrtDTR = 0;
            PrtRTS = 0;

            // The RS232 defaults are set individually; three of them are non-zero.
            RS232BRate = 0;
            RS232DataBits = 3;
            RS232Parity = 2;
            RS232StopBits = 0;
            RS232DTR = 0;
            RS232RTS = 2;

            // Allocated here so the reader parameter object is present on every freshly
            // constructed instance.
            g_ReaderParam = new READERPARAM();
		}

        /// <summary>
        /// Replaces all four key tables with one of two built-in sets. An index of exactly 5
        /// selects the larger set, and any other value, including negatives, selects the smaller
        /// one. Each count field is set to the exact length of its array: 24, 25, 21 and 14 for the
        /// default set, or 49, 51, 36 and 21 for index 5. New arrays are built on every call, so
        /// any earlier edits to the tables are discarded.
        /// </summary>
        public void LoadKeyMapping(int index)
        {
            // Three tables are cleared first. Both branches then assign all four arrays and their
            // counts, so none of the tables is null when the method returns.
            TN3270KeyConfig = null;
            TN5250KeyConfig = null;
            VT220KeyConfig = null;

            // Every index except 5 falls into this branch.
            if (index != 5)
            {
                #region - // KC_YL.string - //
                // This count must equal the number of entries in the array below, 24. Adding or
                // removing an entry means changing the count to match.
                nTN3270KeyConfigCount = 24;
				// A physical code that appears in both TN tables maps to the same function value
				// in both. For example, code 13 gives 45 and code 37 gives 46. Code 35 gives 28 in
				// this table but 27 in the index-5 table.
				TNElem[] tnElemn = {
                               new TNElem { TNPhyKeyCode = 8, TNFunKeyVal = 47 },
                               new TNElem { TNPhyKeyCode = 9, TNFunKeyVal = 34 },
                               new TNElem { TNPhyKeyCode = 13, TNFunKeyVal = 45 },
                               new TNElem { TNPhyKeyCode = 27, TNFunKeyVal = 44 },

                               new TNElem { TNPhyKeyCode = 35, TNFunKeyVal = 28 },    //END,
                               new TNElem { TNPhyKeyCode = 37, TNFunKeyVal = 46 },	//Left
                               new TNElem { TNPhyKeyCode = 38, TNFunKeyVal = 64 },	//Up
                               new TNElem { TNPhyKeyCode = 39, TNFunKeyVal = 63 },	//Right

                               new TNElem { TNPhyKeyCode = 40, TNFunKeyVal = 65 },	//Down
                               new TNElem { TNPhyKeyCode = 46, TNFunKeyVal = 27 },
                               new TNElem { TNPhyKeyCode = 112, TNFunKeyVal = 1 },	// F1
                               new TNElem { TNPhyKeyCode = 113, TNFunKeyVal = 2 },	// F2

							   new TNElem { TNPhyKeyCode = 114, TNFunKeyVal = 3 },	// F3
                               new TNElem { TNPhyKeyCode = 115, TNFunKeyVal = 4 },	// F4
                               new TNElem { TNPhyKeyCode = 116, TNFunKeyVal = 5 },	// F5

                               new TNElem { TNPhyKeyCode = 117, TNFunKeyVal = 6 },	// F6
                               new TNElem { TNPhyKeyCode = 118, TNFunKeyVal = 7 },	// F7
                               new TNElem { TNPhyKeyCode = 119, TNFunKeyVal = 8 },	//F8

                               new TNElem { TNPhyKeyCode = 120, TNFunKeyVal = 9 },	//F9
                               new TNElem { TNPhyKeyCode = 121, TNFunKeyVal = 10 },		//F10
                               new TNElem { TNPhyKeyCode = 122, TNFunKeyVal = 11 },		//F11
                               new TNElem { TNPhyKeyCode = 123, TNFunKeyVal = 12 },	//F12

						       new TNElem { TNPhyKeyCode = 1038, TNFunKeyVal = 37 },  //&
                               new TNElem { TNPhyKeyCode = 2027, TNFunKeyVal = 43 }   //+
                               };
                // The new array replaces the 3270 table and is paired with the count of 24 set
                // above.
                TN3270KeyConfig = tnElemn;

                // The count equals the 25 entries below. Compared with the 3270 table, this one
                // has no entry for code 35 but adds codes 1037 and 2013.
                nTN5250KeyConfigCount = 25;

                // Codes 8 to 40, 46 and 112 to 123 map exactly as in the 3270 table above, for
                // example code 112 to 1 and code 123 to 12.
                TNElem[] tnElem5250 =  {
                                        new TNElem { TNPhyKeyCode = 8, TNFunKeyVal = 47 },
                                        new TNElem { TNPhyKeyCode = 9, TNFunKeyVal = 34 },
                                        new TNElem { TNPhyKeyCode = 13, TNFunKeyVal = 45 },
                                        new TNElem { TNPhyKeyCode = 27, TNFunKeyVal = 44 },

                                        new TNElem { TNPhyKeyCode = 37, TNFunKeyVal = 46 },	//Left
                                        new TNElem { TNPhyKeyCode = 38, TNFunKeyVal = 64 },	//Up
                                        new TNElem { TNPhyKeyCode = 39, TNFunKeyVal = 63 },	//Right
                                        new TNElem { TNPhyKeyCode = 40, TNFunKeyVal = 65 },	//Down

                                    new TNElem { TNPhyKeyCode = 46, TNFunKeyVal = 27 },
                                    new TNElem { TNPhyKeyCode = 112, TNFunKeyVal = 1 },  // F1
                                    new TNElem { TNPhyKeyCode = 113, TNFunKeyVal = 2 },  // F2
                                    new TNElem { TNPhyKeyCode = 114, TNFunKeyVal = 3 },  // F3
                                    new TNElem { TNPhyKeyCode = 115, TNFunKeyVal = 4 },  // F4
                                    new TNElem { TNPhyKeyCode = 116, TNFunKeyVal = 5 },  // F5
                                    new TNElem { TNPhyKeyCode = 117, TNFunKeyVal = 6 },  // F6
                                    new TNElem { TNPhyKeyCode = 118, TNFunKeyVal = 7 },  // F7
                                    new TNElem { TNPhyKeyCode = 119, TNFunKeyVal = 8 },  // F8
                                    new TNElem { TNPhyKeyCode = 120, TNFunKeyVal = 9 },  // F9
                                    new TNElem { TNPhyKeyCode = 121, TNFunKeyVal = 10 }, // F10
                                    new TNElem { TNPhyKeyCode = 122, TNFunKeyVal = 11 }, // F11
                                    new TNElem { TNPhyKeyCode = 123, TNFunKeyVal = 12 }, // F12

						       new TNElem { TNPhyKeyCode = 1037, TNFunKeyVal = 58 },  //:
						       new TNElem { TNPhyKeyCode = 1038, TNFunKeyVal = 37 },  //&
                               new TNElem { TNPhyKeyCode = 2013, TNFunKeyVal = 32 },  //(
                               new TNElem { TNPhyKeyCode = 2027, TNFunKeyVal = 43 }   //+
                                 };
                // The new array replaces the 5250 table and is paired with the count of 25.
                TN5250KeyConfig = tnElem5250;

                // The count equals the 21 entries below. These are the same physical codes as the
                // TN base keys but with VT function values, for example code 13 gives 29 here
                // against 45 on the TN side.
                nVT220KeyConfigCount = 21;
                VTElem[] vt220elem  = {
                                new VTElem { VTPhyKeyCode = 8, VTFunKeyVal = 26 },
                                new VTElem { VTPhyKeyCode = 9, VTFunKeyVal = 27 },
                                new VTElem { VTPhyKeyCode = 13, VTFunKeyVal = 29 },
                                new VTElem { VTPhyKeyCode = 27, VTFunKeyVal = 34 },

                                  new VTElem { VTPhyKeyCode = 37, VTFunKeyVal = 28 },	//Left
                                  new VTElem { VTPhyKeyCode = 38, VTFunKeyVal = 31 },	//Up
                                  new VTElem { VTPhyKeyCode = 39, VTFunKeyVal = 33 },	//Right
                                  new VTElem { VTPhyKeyCode = 40, VTFunKeyVal = 32 },	//Down

                                 new VTElem { VTPhyKeyCode = 46, VTFunKeyVal = 30 },
                                 new VTElem { VTPhyKeyCode = 112, VTFunKeyVal = 1 },       // F1
                                 new VTElem { VTPhyKeyCode = 113, VTFunKeyVal = 2 },       // F2
                                 new VTElem { VTPhyKeyCode = 114, VTFunKeyVal = 3 },       // F3
                                 new VTElem { VTPhyKeyCode = 115, VTFunKeyVal = 4 },       // F4
                                 new VTElem { VTPhyKeyCode = 116, VTFunKeyVal = 5 },       // F5
                                 new VTElem { VTPhyKeyCode = 117, VTFunKeyVal = 6 },       // F6
                                 new VTElem { VTPhyKeyCode = 118, VTFunKeyVal = 7 },       // F7
                                 new VTElem { VTPhyKeyCode = 119, VTFunKeyVal = 8 },       // F8
                                 new VTElem { VTPhyKeyCode = 120, VTFunKeyVal = 9 },       // F9
                                 new VTElem { VTPhyKeyCode = 121, VTFunKeyVal = 10 },       // F10
                                 new VTElem { VTPhyKeyCode = 122, VTFunKeyVal = 11 },       // F11
                                 new VTElem { VTPhyKeyCode = 123, VTFunKeyVal = 12 }        // F12
                                 };
                // The new array replaces the VT220 table and is paired with the count of 21.
                VT220KeyConfig = vt220elem;

                // The count equals the 14 entries below. Function keys stop at code 116, so codes
                // 117 to 123 have no entry in this table.
                nVT100_102KeyConfigCount = 14;
                VTElem[] vt100elem =  {
                                    new VTElem { VTPhyKeyCode = 8, VTFunKeyVal = 26 },
                                    new VTElem { VTPhyKeyCode = 9, VTFunKeyVal = 27 },
                                    new VTElem { VTPhyKeyCode = 13, VTFunKeyVal = 29 },
                                    new VTElem { VTPhyKeyCode = 27, VTFunKeyVal = 34 },
                                    
                                      new VTElem { VTPhyKeyCode = 37, VTFunKeyVal = 28 },	//Left
                                      new VTElem { VTPhyKeyCode = 38, VTFunKeyVal = 31 },	//Up
                                      new VTElem { VTPhyKeyCode = 39, VTFunKeyVal = 33 },	//Right
                                      new VTElem { VTPhyKeyCode = 40, VTFunKeyVal = 32 },	//Down

                                 new VTElem { VTPhyKeyCode = 46, VTFunKeyVal = 30 },
                                 new VTElem { VTPhyKeyCode = 112, VTFunKeyVal = 1 },       // F1
                                 new VTElem { VTPhyKeyCode = 113, VTFunKeyVal = 2 },       // F2
                                 new VTElem { VTPhyKeyCode = 114, VTFunKeyVal = 3 },       // F3
                                 new VTElem { VTPhyKeyCode = 115, VTFunKeyVal = 4 },       // F4
                                 new VTElem { VTPhyKeyCode = 116, VTFunKeyVal = 5 }       // F5
                                 };
                // The new array replaces the VT100/102 table and is paired with the count of 14.
                VT100_102KeyConfig = vt100elem;

                #endregion
            }
            else
            {
                #region - /// C90V2(IBM_SIP) - //
                // Index 5 only. The count equals the 49 entries below.
                nTN3270KeyConfigCount = 49;
                // Keeps the base navigation and function keys but remaps some of them. Code 122
                // gives 39 and code 123 gives 61 here, where the default table gives 11 and 12. It
                // also adds codes 186 to 222, 1048 to 1057, 1112 to 1118 and 2078.
                TNElem[] tnElemn3270_IBM5 =   {
                               new TNElem { TNPhyKeyCode = 8, TNFunKeyVal = 47 }, // BackSpace
                               new TNElem { TNPhyKeyCode = 9, TNFunKeyVal = 34 }, // tab
                               new TNElem { TNPhyKeyCode = 13, TNFunKeyVal = 45 }, // enter
                               new TNElem { TNPhyKeyCode = 27, TNFunKeyVal = 44 }, // esc
                               new TNElem { TNPhyKeyCode = 34, TNFunKeyVal = 57 },
                               new TNElem { TNPhyKeyCode = 35, TNFunKeyVal = 27 }, // end
       
                               new TNElem { TNPhyKeyCode = 37, TNFunKeyVal = 46 }, // left
                               new TNElem { TNPhyKeyCode = 38, TNFunKeyVal = 64 }, // up
                               new TNElem { TNPhyKeyCode = 39, TNFunKeyVal = 63 }, // right
                               new TNElem { TNPhyKeyCode = 40, TNFunKeyVal = 65 }, // down
                             
                               new TNElem { TNPhyKeyCode = 112, TNFunKeyVal = 1 }, // F1
                               new TNElem { TNPhyKeyCode = 113, TNFunKeyVal = 2 }, // F2
                               new TNElem { TNPhyKeyCode = 114, TNFunKeyVal = 3 }, // F3
                               new TNElem { TNPhyKeyCode = 115, TNFunKeyVal = 4 }, // F4
                               new TNElem { TNPhyKeyCode = 116, TNFunKeyVal = 5 }, // F5
                               new TNElem { TNPhyKeyCode = 117, TNFunKeyVal = 6 }, // F6
                               new TNElem { TNPhyKeyCode = 118, TNFunKeyVal = 7 }, // F7
                               new TNElem { TNPhyKeyCode = 119, TNFunKeyVal = 8 }, // F8
                               new TNElem { TNPhyKeyCode = 120, TNFunKeyVal = 9 }, // F9
                               new TNElem { TNPhyKeyCode = 121, TNFunKeyVal = 10 }, // F10
                               new TNElem { TNPhyKeyCode = 122, TNFunKeyVal = 39 },
                               new TNElem { TNPhyKeyCode = 123, TNFunKeyVal = 61 },

						       new TNElem { TNPhyKeyCode = 186, TNFunKeyVal = 40 },  // ;
						       new TNElem { TNPhyKeyCode = 188, TNFunKeyVal = 108 },  // <
                               new TNElem { TNPhyKeyCode = 189, TNFunKeyVal = 41 },  // -
                               new TNElem { TNPhyKeyCode = 190, TNFunKeyVal = 110 },  // >
                               new TNElem { TNPhyKeyCode = 192, TNFunKeyVal = 37 },  // `
                               new TNElem { TNPhyKeyCode = 219, TNFunKeyVal = 29 },  // [
                               new TNElem { TNPhyKeyCode = 220, TNFunKeyVal = 25 },  // \
                               new TNElem { TNPhyKeyCode = 221, TNFunKeyVal = 59 },  // ]
                               new TNElem { TNPhyKeyCode = 222, TNFunKeyVal = 107 },  // '
                               new TNElem { TNPhyKeyCode = 1048, TNFunKeyVal = 20 },
                               new TNElem { TNPhyKeyCode = 1049, TNFunKeyVal = 11 },
                               new TNElem { TNPhyKeyCode = 1050, TNFunKeyVal = 12 },
                               new TNElem { TNPhyKeyCode = 1051, TNFunKeyVal = 13 },
                               new TNElem { TNPhyKeyCode = 1052, TNFunKeyVal = 14 },
                               new TNElem { TNPhyKeyCode = 1053, TNFunKeyVal = 15 },
                               new TNElem { TNPhyKeyCode = 1054, TNFunKeyVal = 16 },
                               new TNElem { TNPhyKeyCode = 1055, TNFunKeyVal = 17 },
                               new TNElem { TNPhyKeyCode = 1056, TNFunKeyVal = 18 },
                               new TNElem { TNPhyKeyCode = 1057, TNFunKeyVal = 19 },
                               new TNElem { TNPhyKeyCode = 1112, TNFunKeyVal = 21 },
                               new TNElem { TNPhyKeyCode = 1113, TNFunKeyVal = 22 },
                               new TNElem { TNPhyKeyCode = 1114, TNFunKeyVal = 23 },
                               new TNElem { TNPhyKeyCode = 1115, TNFunKeyVal = 24 },
                               new TNElem { TNPhyKeyCode = 1117, TNFunKeyVal = 36 },
                               new TNElem { TNPhyKeyCode = 1118, TNFunKeyVal = 35 },
                               new TNElem { TNPhyKeyCode = 2027, TNFunKeyVal = 43 },   //+
                               new TNElem { TNPhyKeyCode = 2078, TNFunKeyVal = 60 }
                                     };
                // The new array replaces the 3270 table and is paired with the count of 49.
                TN3270KeyConfig = tnElemn3270_IBM5;

                // The count equals the 51 entries below. The same physical code can map
                // differently from the index-5 3270 table, for example code 188 gives 57 here
                // against 108 there.
                nTN5250KeyConfigCount = 51;
                // Code 122 gives 35 and code 123 gives 39 in this table, while the default 5250
                // table maps them to 11 and 12.
                TNElem[] tnElem5250_IBM5 =  {
                                         new TNElem { TNPhyKeyCode = 8, TNFunKeyVal = 47 },
                                         new TNElem { TNPhyKeyCode = 9, TNFunKeyVal = 34 },
                                         new TNElem { TNPhyKeyCode = 13, TNFunKeyVal = 45 },
                                         new TNElem { TNPhyKeyCode = 27, TNFunKeyVal = 44 },

                                         new TNElem { TNPhyKeyCode = 34, TNFunKeyVal = 31 },
                                         new TNElem { TNPhyKeyCode = 35, TNFunKeyVal = 27 },
                                         new TNElem { TNPhyKeyCode = 36, TNFunKeyVal = 38 },
                                         new TNElem { TNPhyKeyCode = 37, TNFunKeyVal = 46 },  // left
                                         new TNElem { TNPhyKeyCode = 38, TNFunKeyVal = 64 },  // up
                                         new TNElem { TNPhyKeyCode = 39, TNFunKeyVal = 63 }, // right
                                         new TNElem { TNPhyKeyCode = 40, TNFunKeyVal = 65 }, // down
                         
                                         new TNElem { TNPhyKeyCode = 112, TNFunKeyVal = 1 },
                                         new TNElem { TNPhyKeyCode = 113, TNFunKeyVal = 2 },
                                         new TNElem { TNPhyKeyCode = 114, TNFunKeyVal = 3 },
                                         new TNElem { TNPhyKeyCode = 115, TNFunKeyVal = 4 },
                                         new TNElem { TNPhyKeyCode = 116, TNFunKeyVal = 5 },
                                         new TNElem { TNPhyKeyCode = 117, TNFunKeyVal = 6 },
                                         new TNElem { TNPhyKeyCode = 118, TNFunKeyVal = 7 },
                                         new TNElem { TNPhyKeyCode = 119, TNFunKeyVal = 8 },
                                         new TNElem { TNPhyKeyCode = 120, TNFunKeyVal = 9 },
                                         new TNElem { TNPhyKeyCode = 121, TNFunKeyVal = 10 }, //F10

                                         new TNElem { TNPhyKeyCode = 122, TNFunKeyVal = 35 }, // End
                                         new TNElem { TNPhyKeyCode = 123, TNFunKeyVal = 39 }, // PageUp

						                 new TNElem { TNPhyKeyCode = 186, TNFunKeyVal = 40 },  // ;slot
                                         new TNElem { TNPhyKeyCode = 188, TNFunKeyVal = 57 },  // < Print
                                         new TNElem { TNPhyKeyCode = 189, TNFunKeyVal = 41 },  // -
                                         new TNElem { TNPhyKeyCode = 190, TNFunKeyVal = 48 },  // > Backspace
                                         new TNElem { TNPhyKeyCode = 192, TNFunKeyVal = 36 },  // Home
                                         new TNElem { TNPhyKeyCode = 219, TNFunKeyVal = 29 },  // {
                                         new TNElem { TNPhyKeyCode = 220, TNFunKeyVal = 25 },  // back slash
                                         new TNElem { TNPhyKeyCode = 221, TNFunKeyVal = 61 },  // }
                                         new TNElem { TNPhyKeyCode = 222, TNFunKeyVal = 42 },  // '
                                         new TNElem { TNPhyKeyCode = 1037, TNFunKeyVal = 58 },  //:
                                         new TNElem { TNPhyKeyCode = 1038, TNFunKeyVal = 37 },  //&
                                         new TNElem { TNPhyKeyCode = 1048, TNFunKeyVal = 20 },
                                         new TNElem { TNPhyKeyCode = 1049, TNFunKeyVal = 11 },
                                         new TNElem { TNPhyKeyCode = 1050, TNFunKeyVal = 12 },
                                         new TNElem { TNPhyKeyCode = 1051, TNFunKeyVal = 13 },
                                         new TNElem { TNPhyKeyCode = 1052, TNFunKeyVal = 14 },
                                         new TNElem { TNPhyKeyCode = 1053, TNFunKeyVal = 15 },
                                         new TNElem { TNPhyKeyCode = 1054, TNFunKeyVal = 16 },
                                         new TNElem { TNPhyKeyCode = 1055, TNFunKeyVal = 17 },
                                         new TNElem { TNPhyKeyCode = 1056, TNFunKeyVal = 18 },
                                         new TNElem { TNPhyKeyCode = 1057, TNFunKeyVal = 19 },
                                         new TNElem { TNPhyKeyCode = 1112, TNFunKeyVal = 21 },
                                         new TNElem { TNPhyKeyCode = 1113, TNFunKeyVal = 22 },
                                         new TNElem { TNPhyKeyCode = 1114, TNFunKeyVal = 23 },
                                         new TNElem { TNPhyKeyCode = 1115, TNFunKeyVal = 24 },
                                         new TNElem { TNPhyKeyCode = 2013, TNFunKeyVal = 32 },  //(
                                         new TNElem { TNPhyKeyCode = 2027, TNFunKeyVal = 43 },  //+
                                         new TNElem { TNPhyKeyCode = 2078, TNFunKeyVal = 60 }
                                         };
                // The new array replaces the 5250 table and is paired with the count of 51.
                TN5250KeyConfig = tnElem5250_IBM5;

                // The count equals the 36 entries below. Code 9 gives 25 here against 27 in the
                // default VT220 table, and code 46 has no entry in this set.
                nVT220KeyConfigCount = 36;
                // Function keys run only to code 121, so codes 122 and 123 have no entry. Codes
                // 1048 to 1057, 1188 to 1222 and 2078 are added.
                VTElem[] vt220elem_IBM5  = {
                                new VTElem { VTPhyKeyCode = 8, VTFunKeyVal = 26 },            // back
                                new VTElem { VTPhyKeyCode = 9, VTFunKeyVal = 25 },            // tab
                                new VTElem { VTPhyKeyCode = 13, VTFunKeyVal = 29 },            // return
                                new VTElem { VTPhyKeyCode = 27, VTFunKeyVal = 34 },            // esc

                                  new VTElem { VTPhyKeyCode = 34, VTFunKeyVal = 27 },
                                  new VTElem { VTPhyKeyCode = 35, VTFunKeyVal = 30 },          // END
                                  new VTElem { VTPhyKeyCode = 37, VTFunKeyVal = 28 },          //Left
                                  new VTElem { VTPhyKeyCode = 38, VTFunKeyVal = 31 },	       //Up
                                  new VTElem { VTPhyKeyCode = 39, VTFunKeyVal = 33 },	       //Right
                                  new VTElem { VTPhyKeyCode = 40, VTFunKeyVal = 32 },	       //Down


                                 new VTElem { VTPhyKeyCode = 112, VTFunKeyVal = 1 },       // F1
                                 new VTElem { VTPhyKeyCode = 113, VTFunKeyVal = 2 },       // F2
                                 new VTElem { VTPhyKeyCode = 114, VTFunKeyVal = 3 },       // F3
                                 new VTElem { VTPhyKeyCode = 115, VTFunKeyVal = 4 },       // F4
                                 new VTElem { VTPhyKeyCode = 116, VTFunKeyVal = 5 },       // F5
                                 new VTElem { VTPhyKeyCode = 117, VTFunKeyVal = 6 },       // F6
                                 new VTElem { VTPhyKeyCode = 118, VTFunKeyVal = 7 },       // F7
                                 new VTElem { VTPhyKeyCode = 119, VTFunKeyVal = 8 },       // F8
                                 new VTElem { VTPhyKeyCode = 120, VTFunKeyVal = 9 },       // F9
                                 new VTElem { VTPhyKeyCode = 121, VTFunKeyVal = 10 },       // F10

                                 new VTElem { VTPhyKeyCode = 1048, VTFunKeyVal = 20 },
                                 new VTElem { VTPhyKeyCode = 1049, VTFunKeyVal = 11 },
                                 new VTElem { VTPhyKeyCode = 1050, VTFunKeyVal = 12 },
                                 new VTElem { VTPhyKeyCode = 1051, VTFunKeyVal = 13 },

                                new VTElem { VTPhyKeyCode = 1052, VTFunKeyVal = 14 },
                                new VTElem { VTPhyKeyCode = 1053, VTFunKeyVal = 15 },
                                new VTElem { VTPhyKeyCode = 1054, VTFunKeyVal = 16 },
                                new VTElem { VTPhyKeyCode = 1055, VTFunKeyVal = 17 },
                                new VTElem { VTPhyKeyCode = 1056, VTFunKeyVal = 18 },
                                new VTElem { VTPhyKeyCode = 1057, VTFunKeyVal = 19 },

                                new VTElem { VTPhyKeyCode = 1188, VTFunKeyVal = 36 },    // HOME
                                new VTElem { VTPhyKeyCode = 1190, VTFunKeyVal = 38 },    // Insert Here
                                new VTElem { VTPhyKeyCode = 1219, VTFunKeyVal = 39 },    // DEL
                                new VTElem { VTPhyKeyCode = 1221, VTFunKeyVal = 40 },    // PAGE UP
                                new VTElem { VTPhyKeyCode = 1222, VTFunKeyVal = 37 },    // PAGE DOWN
                                new VTElem { VTPhyKeyCode = 2078, VTFunKeyVal = 35 }
                               
                                 };
                // The new array replaces the VT220 table and is paired with the count of 36.
                VT220KeyConfig = vt220elem_IBM5;

                // The count equals the 21 entries below. These are the base keys, function keys up
                // to code 116, and the same codes 1188 to 1222 and 2078 as the VT220 set, each
                // with the same value.
                nVT100_102KeyConfigCount = 21;
                VTElem[] vt100elem_IBM5 =  {
                                    new VTElem { VTPhyKeyCode = 8, VTFunKeyVal = 26 },            // back
                                    new VTElem { VTPhyKeyCode = 9, VTFunKeyVal = 25 },            // tab
                                    new VTElem { VTPhyKeyCode = 13, VTFunKeyVal = 29 },            // return
                                    new VTElem { VTPhyKeyCode = 27, VTFunKeyVal = 34 },            // esc

                                      new VTElem { VTPhyKeyCode = 34, VTFunKeyVal = 27 },
                                      new VTElem { VTPhyKeyCode = 35, VTFunKeyVal = 30 },          // END
                                      new VTElem { VTPhyKeyCode = 37, VTFunKeyVal = 28 },          //Left
                                      new VTElem { VTPhyKeyCode = 38, VTFunKeyVal = 31 },	       //Up
                                      new VTElem { VTPhyKeyCode = 39, VTFunKeyVal = 33 },	       //Right
                                      new VTElem { VTPhyKeyCode = 40, VTFunKeyVal = 32 },	       //Down


                                 new VTElem { VTPhyKeyCode = 112, VTFunKeyVal = 1 },       // F1
                                 new VTElem { VTPhyKeyCode = 113, VTFunKeyVal = 2 },       // F2
                                 new VTElem { VTPhyKeyCode = 114, VTFunKeyVal = 3 },       // F3
                                 new VTElem { VTPhyKeyCode = 115, VTFunKeyVal = 4 },       // F4
                                 new VTElem { VTPhyKeyCode = 116, VTFunKeyVal = 5 },       // F5

                                new VTElem { VTPhyKeyCode = 1188, VTFunKeyVal = 36 },    // HOME
                                new VTElem { VTPhyKeyCode = 1190, VTFunKeyVal = 38 },    // Insert Here
                                new VTElem { VTPhyKeyCode = 1219, VTFunKeyVal = 39 },    // DEL
                                new VTElem { VTPhyKeyCode = 1221, VTFunKeyVal = 40 },    // PAGE UP
                                new VTElem { VTPhyKeyCode = 1222, VTFunKeyVal = 37 },    // PAGE DOWN
                                new VTElem { VTPhyKeyCode = 2078, VTFunKeyVal = 35 }
                                 };
                // The new array replaces the VT100/102 table and is paired with the count of 21.
                VT100_102KeyConfig = vt100elem_IBM5;
                #endregion

            }


        }
		
	}

}
