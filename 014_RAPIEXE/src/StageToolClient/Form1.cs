/*
 * Runs a Windows Forms screen on a Windows CE device that reads an encrypted wireless profile
 * split across several scanned barcodes and installs it as a Wi-Fi configuration. Form1_Load
 * localizes the labels, checks the OS build, turns off the scanner's keyboard output and starts
 * GetBarcodeData on a worker thread, which blocks on the reader handle and an exit event. Each
 * scan is decrypted, deduplicated by its fragment index and kept in barcodeList. When the expected
 * count is reached, the fragments are sorted, joined, checksum-checked, split on ':' into the
 * shared scu profile and passed to WiFiConnect. WiFiConnect turns the profile into an SDC
 * configuration, stores its credentials, adds or replaces it, updates the global auto-profile bits
 * and, when activating, starts CheckConnectStatus to poll the link. The worker changes labels only
 * through SetText, and Form1_Closed stops it by setting Exit and signaling the events before it
 * frees the reader and restores the saved output settings.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Security.Cryptography;
using System.Threading;
using StageTool;
using System.Globalization;
using System.Reflection;
using System.Xml;
using System.IO;
using RAPI_EXE;

namespace StageToolClient
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
        /// <summary>
        /// Set to 1 by Form1_Closed or by the worker's fatal catch; GetBarcodeData checks it after
        /// every wake-up and leaves its loop when it is 1.
        /// </summary>
        public int Exit;
        /// <summary>
        /// Auto-reset event named EV_THREADEXIT. It is signaled when GetBarcodeData ends, and also
        /// on the reader start-up failure paths, so that the infinite wait in Form1_Closed can
        /// return.
        /// </summary>
        public IntPtr ThreadExitEvent;
        /// <summary>
        /// Holds the result of the latest DataOutputSettings or GetReaderHandle call made in
        /// Form1_Load and Form1_Closed; WiFiConnect uses its own local variable of the same name.
        /// </summary>
        public int HandleRet;
        /// <summary>
        /// Last 16-character header fragment seen. Its layout is two digits, a four-digit length at
        /// 2..5, the fragment index at 6..7, the fragment count at 8..9, two spaces, then catalog
        /// and CMD at 12..15.
        /// </summary>
        public string header;
        public string payload;
        public string reserved;
        /// <summary>
        /// Header characters 12..13, which CheckIsHeader requires to be "00"; CMD holds characters
        /// 14..15 under the same rule.
        /// </summary>
        public string catalog;
        public string CMD;
        /// <summary>
        /// Header length field rendered again as a decimal without leading zeros, so "0087" becomes
        /// "87".
        /// </summary>
        public string lenStr;
        /// <summary>
        /// Decode type of the last scan; GetBarcodeData handles only 73 and 111 and ignores every
        /// other value.
        /// </summary>
        public int codeType;
        /// <summary>
        /// Number of fragments the profile was split into, read again from each scan; it is reset
        /// to 0 after each completed, rejected or failed profile.
        /// </summary>
        public int barCodeCount;
        /// <summary>
        /// Two hex digits from characters 4..5 of the most recent non-header fragment, compared
        /// with CalculateChecksum of the assembled data.
        /// </summary>
        public string checksum;
        /// <summary>
        /// Working copy that is written to the reader as 0, so scans reach this program instead of
        /// being typed as keystrokes; the other output fields below are passed along unchanged.
        /// </summary>
        public int enableKeyboardEmulation;
        public int autoEnterWay;
        public int autoEnterChar;
        public int showCodeType;
        public int showCodeLen;
        public string prefixCode;
        public string suffixCode;
        /// <summary>
        /// Keyboard-emulation value read from the reader before this program changes it;
        /// Form1_Closed writes it back.
        /// </summary>
        public int enableKeyboardEmulation_Default;
        /// <summary>
        /// Count of distinct fragments accepted so far for the current profile; when it equals
        /// barCodeCount, the fragments are assembled.
        /// </summary>
        public int barCodeCurrent;
        /// <summary>
        /// Decrypted fragment strings of the profile being collected, in scan order until
        /// ResortList sorts them by index.
        /// </summary>
        public ArrayList barcodeList = new ArrayList();
        /// <summary>
        /// Handles waited on by GetBarcodeData. Slot 0 is the reader handle, signaled on a decode;
        /// slot 1 is the EV_TRIGGERDOWN event that Form1_Closed signals to wake the thread for
        /// exit.
        /// </summary>
        public IntPtr[] decodeDataEvent = new IntPtr[2];
        /// <summary>
        /// Concatenation of all fragments of one profile; it is emptied after every profile
        /// attempt, whether it succeeds or fails.
        /// </summary>
        public string allData = string.Empty;
        /// <summary>
        /// The ':'-separated fields of allData, indexed by arrEnem.
        /// </summary>
        public string[] arr;
        public string[] authList = new string[] { "Open", "Shared", "WPA", "WPA-PSK", "WPA2", "WPA2-PSK" };
        public string[] encryList = new string[] { "Disabled", "WEP", "TKIP", "AES" };
        /// <summary>
        /// Positions of the ':'-separated fields in assembled profile data; field 0 holds the
        /// 16-character header directly followed by the profile name.
        /// </summary>
        public enum arrEnem
        {
            HeaderProfileName,
            SSID,
            WPA,
            Encrytion,
            Authentication,
            PassPhrase,
            WebKey1,
            WebKey2,
            WebKey3,
            WebKey4,
            TxKey,
            ActiveProfile,
            AutoProfileEnable,
            AutoProfileSelect,
            Auth,
            UserName,
            Password,
            PacFileName,
            PacPassword,
            CertLocation,
            UserCert,
            CaCert
        };
        public int prefixCodeLen = 256;
        public int suffixCodeLen = 256;
        /// <summary>
        /// One profile object reused for every scan. GetBarcodeData overwrites only the fields
        /// present in the scanned data, so a field absent from a shorter profile keeps its value
        /// from the previous one.
        /// </summary>
        public StageTool.ScuProfile scu = new StageTool.ScuProfile();
        /// <summary>
        /// Localization file StageToolClient.xml in the executable's folder; XmlLang is called only
        /// when this file exists.
        /// </summary>
        private FileInfo lang_f = new FileInfo(Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase) + "\\StageToolClient.xml");
        
        #region declare language
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Label profileName_lb;
        private System.Windows.Forms.Label ssid_lb;
        private System.Windows.Forms.Label auth_lb;
        private System.Windows.Forms.Label encry_lb;
        private System.Windows.Forms.Label scanStatus_lb;
        private System.Windows.Forms.Label active_lb;
        /// <summary>
        /// Built-in English texts that XmlLang replaces when matching XML nodes exist;
        /// GetBarcodeData replaces the %d in scanStatus_ScanOther with a fragment number.
        /// </summary>
        private string scanStatus_Default = "Please scan barcode";
        private string scanStatus_Exist = " already exist.";
        private string scanStatus_Scanned = "Scanned Barcode ";
        private string scanStatus_ScanOther = "Please scan NO.%d barcode";
        private string scanStatus_AuthError = "Scan the bar code sequence error.Maybe about Auth error.";
        private string scanStatus_EncryError = "Scan the bar code sequence error.Maybe about Encryption error.";
        private string scanStatus_ChecksumError = "This profile verification is error";
        /// <summary>
        /// These card-state suffixes are appended directly after a configuration name by
        /// CheckConnectStatus, which is why each one begins with a space.
        /// </summary>
        private string scanStatus_ASSOCIATED = " is associated";
        private string scanStatus_AUTHENTICATED = " is authenticated";
        private string scanStatus_FCCTEST = " is FCCTEST";
        private string scanStatus_NOT_ASSOCIATED = " is not associated";
        private string scanStatus_NOT_ASSOCIATED_WAIT = " is connecting.Please waiting.";
        private string scanStatus_NOT_INSERTED = " is not inserted";
        private string scanStatus_NOT_SDC = " is not SDC";
        /// <summary>
        /// Label captions; GetBarcodeData shows each one followed by ':' and the scanned value.
        /// </summary>
        private string profileName = "Profile Name";
        private string ssid = "AP Name";
        private string auth = "Authentication";
        private string encry = "Encryption";
        /// <summary>
        /// active_lb texts: Activate when the profile is activated directly, Selected or
        /// Not_Selected when it only takes part in auto-profile.
        /// </summary>
        private string active_Default = "Active Profile";
        private string active_Activate = "Active Profile:Activate";
        private string active_Selected = "Auto Profile:Selected";
        private string active_Not_Selected = "Auto Profile:Not Selected";
        #endregion
        /// <summary>
        /// Only builds the controls; localization, reader setup and the worker thread are started
        /// in Form1_Load.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
        }
        #region language
        /// <summary>
        /// Replaces the built-in texts with those under the Lan_&lt;LCID&gt; node of the XML file
        /// for the current culture, then applies them to the labels. Any lookup that finds no node
        /// leaves the default text in place.
        /// </summary>
        public void XmlLang()
        {
            XmlDocument myDocument = new XmlDocument();
            myDocument.Load(lang_f.FullName);
            // The LCID is formatted as four uppercase hex digits: 1033 gives "0409", so nodes are
            // looked up under Form//Lan_0409//Form1.
            string localhex = string.Format("{0:X4}", CultureInfo.CurrentCulture.LCID);
            // The '//' in these XPath expressions matches descendants at any depth, so other
            // elements may sit between the named ones.
            XmlNode currentNode = myDocument.SelectSingleNode("Form//Lan_" + localhex + "//Form1//Text");
            if (currentNode != null)
            {
                this.Text = currentNode.InnerText;
            }
            if (currentNode != null) currentNode = myDocument.SelectSingleNode("Form//Lan_" + localhex + "//Form1//Label//scanStatus_lb//Default");
            if (currentNode != null)
            {
                scanStatus_Default = currentNode.InnerText;
            }
            currentNode = myDocument.SelectSingleNode("Form//Lan_" + localhex + "//Form1//Label//scanStatus_lb//Exist");
            if (currentNode != null)
            {
                scanStatus_Exist = currentNode.InnerText;
            }
            currentNode = myDocument.SelectSingleNode("Form//Lan_" + localhex + "//Form1//Label//scanStatus_lb//Scanned");
            if (currentNode != null)
            {
                scanStatus_Scanned = currentNode.InnerText;
            }
            currentNode = myDocument.SelectSingleNode("Form//Lan_" + localhex + "//Form1//Label//scanStatus_lb//ScanOther");
            if (currentNode != null)
            {
                scanStatus_ScanOther = currentNode.InnerText;
            }
            currentNode = myDocument.SelectSingleNode("Form//Lan_" + localhex + "//Form1//Label//scanStatus_lb//AuthError");
            if (currentNode != null)
            {
                scanStatus_AuthError = currentNode.InnerText;
            }
            currentNode = myDocument.SelectSingleNode("Form//Lan_" + localhex + "//Form1//Label//scanStatus_lb//EncryError");
            if (currentNode != null)
            {
                scanStatus_EncryError = currentNode.InnerText;
            }
            currentNode = myDocument.SelectSingleNode("Form//Lan_" + localhex + "//Form1//Label//scanStatus_lb//ChecksumError");
            if (currentNode != null)
            {
                scanStatus_ChecksumError = currentNode.InnerText;
            }
            currentNode = myDocument.SelectSingleNode("Form//Lan_" + localhex + "//Form1//Label//scanStatus_lb//CARDSTATE_ASSOCIATED");
            if (currentNode != null)
            {
                scanStatus_ASSOCIATED = currentNode.InnerText;
            }
            currentNode = myDocument.SelectSingleNode("Form//Lan_" + localhex + "//Form1//Label//scanStatus_lb//CARDSTATE_AUTHENTICATED");
            if (currentNode != null)
            {
                scanStatus_AUTHENTICATED = currentNode.InnerText;
            }
            currentNode = myDocument.SelectSingleNode("Form//Lan_" + localhex + "//Form1//Label//scanStatus_lb//CARDSTATE_FCCTEST");
            if (currentNode != null)
            {
                scanStatus_FCCTEST = currentNode.InnerText;
            }
            currentNode = myDocument.SelectSingleNode("Form//Lan_" + localhex + "//Form1//Label//scanStatus_lb//CARDSTATE_NOT_ASSOCIATED");
            if (currentNode != null)
            {
                scanStatus_NOT_ASSOCIATED = currentNode.InnerText;
            }
            currentNode = myDocument.SelectSingleNode("Form//Lan_" + localhex + "//Form1//Label//scanStatus_lb//CARDSTATE_NOT_ASSOCIATED_WAIT");
            if (currentNode != null)
            {
                scanStatus_NOT_ASSOCIATED_WAIT = currentNode.InnerText;
            }
            currentNode = myDocument.SelectSingleNode("Form//Lan_" + localhex + "//Form1//Label//scanStatus_lb//CARDSTATE_NOT_INSERTED");
            if (currentNode != null)
            {
                scanStatus_NOT_INSERTED = currentNode.InnerText;
            }
            currentNode = myDocument.SelectSingleNode("Form//Lan_" + localhex + "//Form1//Label//scanStatus_lb//CARDSTATE_NOT_SDC");
            if (currentNode != null)
            {
                scanStatus_NOT_SDC = currentNode.InnerText;
            }
            currentNode = myDocument.SelectSingleNode("Form//Lan_" + localhex + "//Form1//Label//profileName_lb");
            if (currentNode != null)
            {
                profileName = currentNode.InnerText;
            }
            currentNode = myDocument.SelectSingleNode("Form//Lan_" + localhex + "//Form1//Label//ssid_lb");
            if (currentNode != null)
            {
                ssid = currentNode.InnerText;
            }
            currentNode = myDocument.SelectSingleNode("Form//Lan_" + localhex + "//Form1//Label//auth_lb");
            if (currentNode != null)
            {
                auth = currentNode.InnerText;
            }
            currentNode = myDocument.SelectSingleNode("Form//Lan_" + localhex + "//Form1//Label//encry_lb");
            if (currentNode != null)
            {
                encry = currentNode.InnerText;
            }
            currentNode = myDocument.SelectSingleNode("Form//Lan_" + localhex + "//Form1//Label//active_lb//Default");
            if (currentNode != null)
            {
                active_Default = currentNode.InnerText;
            }
            currentNode = myDocument.SelectSingleNode("Form//Lan_" + localhex + "//Form1//Label//active_lb//Activate");
            if (currentNode != null)
            {
                active_Activate = currentNode.InnerText;
            }
            currentNode = myDocument.SelectSingleNode("Form//Lan_" + localhex + "//Form1//Label//active_lb//Selected");
            if (currentNode != null)
            {
                active_Selected = currentNode.InnerText;
            }
            currentNode = myDocument.SelectSingleNode("Form//Lan_" + localhex + "//Form1//Label//active_lb//Not_Selected");
            if (currentNode != null)
            {
                active_Not_Selected = currentNode.InnerText;
            }
            // Labels are assigned last so that the texts replaced above take effect;
            // GetBarcodeData later appends the scanned values to these captions.
            this.scanStatus_lb.Text = scanStatus_Default;
            this.profileName_lb.Text = profileName;
            this.ssid_lb.Text = ssid;
            this.auth_lb.Text = auth;
            this.encry_lb.Text = encry;
            this.active_lb.Text = active_Default;
        }
        #endregion
        /// <summary>
        /// Decodes a Base64 scan and decrypts it with DES in the provider's default CBC mode, using
        /// a fixed ASCII key and IV, and returns the plaintext as UTF-8 text.
        /// </summary>
        private string desDecryptBase64(string encrypt)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] key = Encoding.ASCII.GetBytes("12345678");
            byte[] iv = Encoding.ASCII.GetBytes("87654321");
            des.Key = key;
            des.IV = iv;
            // Malformed Base64 throws here and bad padding throws at FlushFinalBlock; the inner
            // catch of GetBarcodeData turns either one into a reset of the collection.
            byte[] encryptData = Convert.FromBase64String(encrypt);
            using (MemoryStream mStream = new MemoryStream())
            {
                using (CryptoStream cStream = new CryptoStream(mStream, des.CreateDecryptor(), CryptoStreamMode.Write))
                {
                    cStream.Write(encryptData, 0, encryptData.Length);
                    // FlushFinalBlock decrypts the last block and strips its padding; reading
                    // mStream before this call would miss that block.
                    cStream.FlushFinalBlock();
                    return Encoding.UTF8.GetString(mStream.ToArray(), 0, mStream.ToArray().Length);
                }
            }
        }

        /// <summary>
        /// True when the string contains no character other than digits, '.' and '-'. An empty
        /// string, "-" and "1.2.3" also pass, so a later Convert.ToInt32 can still throw.
        /// </summary>
        public bool IsNumeric(string strNumber)
        {
            System.Text.RegularExpressions.Regex nonNumberEx = new System.Text.RegularExpressions.Regex("[^0-9.-]");
            return !nonNumberEx.IsMatch(strNumber);
        }
        /// <summary>
        /// Recognizes a header fragment: exactly 16 characters, digits at 0..1 and 2..5, two spaces
        /// at 10..11, and "00" at both 12..13 and 14..15, as in "0100870103  0000". Characters 6..9
        /// are not checked here.
        /// </summary>
        public bool CheckIsHeader(string input)
        {
            bool flag = false;
            if (input.Length == 16)
            {
                if (IsNumeric(input.Substring(0, 2)) && IsNumeric(input.Substring(2, 4)) && input.Substring(10, 2) == "  " && input.Substring(12, 2) == "00" && input.Substring(14, 2) == "00")
                {
                    flag = true;
                }
            }
            return flag;
        }
        public void ConnectAP()
        {}
        /// <summary>
        /// Sums the ASCII byte values and keeps the low 8 bits as two uppercase hex digits: for
        /// "AB", 65 + 66 = 131 = 0x83, giving "83". Characters outside ASCII are counted as '?'.
        /// </summary>
        private string CalculateChecksum(string dataToCalculate)
        {
            byte[] byteToCalculate = Encoding.ASCII.GetBytes(dataToCalculate);
            int checksum = 0;
            foreach (byte b in byteToCalculate)
            {
                checksum += b;
            }
            // Masking with 0xFF keeps the value in 0..255, so the result always has exactly two
            // hex digits.
            checksum = checksum & 0xFF;
            return checksum.ToString("X2");
        }
        /// <summary>
        /// Reports whether any stored fragment already has the given index, read from characters
        /// 6..7 of a header or 0..1 of a data fragment; a non-numeric index makes Convert.ToInt32
        /// throw.
        /// </summary>
        private bool CheckExistBarcode(ArrayList al, int index)
        {
            for (int i = 0; i < al.Count; i++)
            {
                if (CheckIsHeader(al[i].ToString()))
                {
                    if (Convert.ToInt32(al[i].ToString().Substring(6, 2)) == index)
                    {
                        return true;
                    }
                }
                else if (Convert.ToInt32(al[i].ToString().Substring(0, 2)) == index)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Bubble-sorts the fragments in place by the same index CheckExistBarcode reads and
        /// returns the same list. For indices 3, 1, 2 the first pass swaps twice and gives 1, 2, 3.
        /// </summary>
        private ArrayList ResortList(ArrayList al)
        {
            int n = al.Count;
            for (int i = 0; i < n - 1; i++)
            {
                // After pass i the largest i + 1 indices sit at the end, so each pass stops one
                // element earlier.
                for (int j = 0; j < (n - 1 - i); j++)
                {
                    int intTmp1 = 0;
                    int intTmp2 = 0;
                    if (CheckIsHeader(al[j].ToString()))
                    {
                        intTmp1 = Convert.ToInt32(al[j].ToString().Substring(6, 2));
                    }
                    else
                    {
                        intTmp1 = Convert.ToInt32(al[j].ToString().Substring(0, 2));
                    }
                    if (CheckIsHeader(al[j + 1].ToString()))
                    {
                        intTmp2 = Convert.ToInt32(al[j + 1].ToString().Substring(6, 2));
                    }
                    else
                    {
                        intTmp2 = Convert.ToInt32(al[j + 1].ToString().Substring(0, 2));
                    }
                    if (intTmp1 > intTmp2)
                    {
                        // The element is taken out as a string before its slot is overwritten,
                        // completing a normal swap.
                        string tmp = al[j].ToString();
                        al[j] = al[j + 1];
                        al[j + 1] = tmp;
                    }
                }
            }
            return al;
        }

        /// <summary>
        /// Returns the lowest fragment number from 1 to barcdoeTotal that is not in the list, or 0
        /// when all are present or the total is not positive. With indices 1 and 3 stored and a
        /// total of 4, it returns 2.
        /// </summary>
        public int GetNerverScanBarcode(ArrayList al, int barcdoeTotal)
        {
            int barcode = 0;
            int index;
            for (int i = 0; i < barcdoeTotal; i++)
            {
                index = i + 1;
                if (!CheckExistBarcode(al, index))
                {
                    barcode = i + 1;
                    return barcode;
                }
            }
            return barcode;
        }
        /// <summary>
        /// Converts the parsed profile into an SDC configuration, stores its credentials, adds or
        /// replaces it by name, updates the global auto-profile bit mask and, for activation,
        /// activates it and starts CheckConnectStatus. Each RAPI call reports success as 1; on
        /// failure a message is shown and the method goes on to the next step.
        /// </summary>
        public void WiFiConnect(StageTool.ScuProfile scu)
        {
            RAPI_EXE.Member.SDCConfig SDC = new RAPI_EXE.Member.SDCConfig(1);
            SDC.configName = scu.ProfileName;
            SDC.SSID = scu.SSID;
            // Auth is cast straight to the AUTH enum, so the scanned number must match that enum's
            // values.
            SDC.authType = (RAPI_EXE.Member.AUTH)scu.Auth;
            // An Authentication value of 8 becomes EAP_NONE here and also selects the
            // pre-shared-key variants in the WPA and WPA2 branches below; any other value is cast
            // directly to EAPTYPE.
            if (scu.Authentication != 8)
            {
                SDC.eapType = (RAPI_EXE.Member.EAPTYPE)scu.Authentication;
            }
            else
            {
                SDC.eapType = RAPI_EXE.Member.EAPTYPE.EAP_NONE;
            }
            // wepType is chosen from the WPA mode and Encrytion. Combinations not listed, such as
            // Encrytion 0 under WPA or WPA2, keep whatever value the SDCConfig constructor set.
            switch (scu.WPA)
            {
                case 0://Standard
                    switch (scu.Encrytion)
                    {
                        case 0://Disabled
                            SDC.wepType = RAPI_EXE.Member.WEPTYPE.WEP_OFF;
                            break;
                        case 3://WEP
                            // Authentication 0 selects plain static WEP; any other value selects
                            // the automatic WEP variant.
                            if (scu.Authentication == 0)
                            {
                                SDC.wepType = RAPI_EXE.Member.WEPTYPE.WEP_ON;
                            }
                            else
                            {
                                SDC.wepType = RAPI_EXE.Member.WEPTYPE.WEP_AUTO;
                            }
                            break;
                        case 4://CKIP
                            if (scu.Authentication == 0)
                            {
                                SDC.wepType = RAPI_EXE.Member.WEPTYPE.WEP_CKIP;
                            }
                            else
                            {
                                SDC.wepType = RAPI_EXE.Member.WEPTYPE.WEP_AUTO_CKIP;
                            }
                            break;
                    }
                    break;
                case 1://WPA
                    switch (scu.Encrytion)
                    {
                        case 0://Disabled
                            break;
                        case 1://TKIP
                            if (scu.Authentication == 8)
                            {
                                SDC.wepType = RAPI_EXE.Member.WEPTYPE.WPA_PSK;
                            }
                            else
                            {
                                SDC.wepType = RAPI_EXE.Member.WEPTYPE.WPA_TKIP;
                            }
                            break;
                        case 2://AES
                            if (scu.Authentication == 8)
                            {
                                SDC.wepType = RAPI_EXE.Member.WEPTYPE.WPA_PSK_AES;
                            }
                            else
                            {
                                SDC.wepType = RAPI_EXE.Member.WEPTYPE.WPA_AES;
                            }
                            break;
                    }
                    break;
                case 2://WPA2
                    switch (scu.Encrytion)
                    {
                        case 0://Disabled
                            break;
                        case 1://TKIP
                            if (scu.Authentication == 8)
                            {
                                SDC.wepType = RAPI_EXE.Member.WEPTYPE.WPA2_PSK_TKIP;
                            }
                            else
                            {
                                SDC.wepType = RAPI_EXE.Member.WEPTYPE.WPA2_TKIP;
                            }
                            break;
                        case 2://AES
                            // For example, WPA 2 with Encrytion 2 and Authentication 8 yields
                            // WPA2_PSK, which later sends PassPhrase through SetPSK.
                            if (scu.Authentication == 8)
                            {
                                SDC.wepType = RAPI_EXE.Member.WEPTYPE.WPA2_PSK;
                            }
                            else
                            {
                                SDC.wepType = RAPI_EXE.Member.WEPTYPE.WPA2_AES;
                            }
                            break;
                    }
                    break;
            }
            int HandleRet = 0;
            // Credentials depend on the EAP type. With no EAP, only WEP_ON and WEP_CKIP take
            // static keys and the four PSK types take a passphrase; other wep types store nothing
            // here.
            if (SDC.eapType == RAPI_EXE.Member.EAPTYPE.EAP_NONE)
            {
                if ((SDC.wepType == RAPI_EXE.Member.WEPTYPE.WEP_ON) || (SDC.wepType == RAPI_EXE.Member.WEPTYPE.WEP_CKIP))
                {    // WEP encrytion
                    RAPI_EXE.Member.WEPLEN webKeyLen1, webKeyLen2, webKeyLen3, webKeyLen4;
                    // The key length decides the WEP size: 5 or 10 characters is 40-bit, 13 or 26
                    // is 128-bit, and any other length, including an empty key, is left unset.
                    if (scu.WebKey1.Length == 5 || scu.WebKey1.Length == 10)
                    {
                        webKeyLen1 = RAPI_EXE.Member.WEPLEN.WEPLEN_40BIT;
                    }
                    else if (scu.WebKey1.Length == 13 || scu.WebKey1.Length == 26)
                    {
                        webKeyLen1 = RAPI_EXE.Member.WEPLEN.WEPLEN_128BIT;
                    }
                    else
                    {
                        webKeyLen1 = RAPI_EXE.Member.WEPLEN.WEPLEN_NOT_SET;
                    }

                    if (scu.WebKey2.Length == 5 || scu.WebKey2.Length == 10)
                    {
                        webKeyLen2 = RAPI_EXE.Member.WEPLEN.WEPLEN_40BIT;
                    }
                    else if (scu.WebKey2.Length == 13 || scu.WebKey2.Length == 26)
                    {
                        webKeyLen2 = RAPI_EXE.Member.WEPLEN.WEPLEN_128BIT;
                    }
                    else
                    {
                        webKeyLen2 = RAPI_EXE.Member.WEPLEN.WEPLEN_NOT_SET;
                    }

                    if (scu.WebKey3.Length == 5 || scu.WebKey3.Length == 10)
                    {
                        webKeyLen3 = RAPI_EXE.Member.WEPLEN.WEPLEN_40BIT;
                    }
                    else if (scu.WebKey3.Length == 13 || scu.WebKey3.Length == 26)
                    {
                        webKeyLen3 = RAPI_EXE.Member.WEPLEN.WEPLEN_128BIT;
                    }
                    else
                    {
                        webKeyLen3 = RAPI_EXE.Member.WEPLEN.WEPLEN_NOT_SET;
                    }

                    if (scu.WebKey4.Length == 5 || scu.WebKey4.Length == 10)
                    {
                        webKeyLen4 = RAPI_EXE.Member.WEPLEN.WEPLEN_40BIT;
                    }
                    else if (scu.WebKey4.Length == 13 || scu.WebKey4.Length == 26)
                    {
                        webKeyLen4 = RAPI_EXE.Member.WEPLEN.WEPLEN_128BIT;
                    }
                    else
                    {
                        webKeyLen4 = RAPI_EXE.Member.WEPLEN.WEPLEN_NOT_SET;
                    }

                    // All four keys plus TxKey are written in one call that updates SDC by
                    // reference, so it must run before AddConfig or ModifyConfig use SDC.
                    HandleRet = RAPI_EXE.Member.SetMultipleWEPKeys(ref SDC,
                                                 scu.TxKey,
                                                 webKeyLen1,
                                                 scu.WebKey1,
                                                 webKeyLen2,
                                                 scu.WebKey2,
                                                 webKeyLen3,
                                                 scu.WebKey3,
                                                 webKeyLen4,
                                                 scu.WebKey4);
                    if (HandleRet != 1)
                    {
                        MessageBox.Show("SetMultipleWEPKeys fail");
                    }
                }
                else if (SDC.wepType == RAPI_EXE.Member.WEPTYPE.WPA_PSK || SDC.wepType == RAPI_EXE.Member.WEPTYPE.WPA2_PSK || SDC.wepType == RAPI_EXE.Member.WEPTYPE.WPA_PSK_AES || SDC.wepType == RAPI_EXE.Member.WEPTYPE.WPA2_PSK_TKIP)
                {// PSK
                    // This covers every PSK type the switch above can set: WPA and WPA2, each with
                    // TKIP or AES.
                    HandleRet = RAPI_EXE.Member.SetPSK(ref SDC, scu.PassPhrase);
                    if (HandleRet != 1)
                    {
                        MessageBox.Show("SetPSK fail");
                    }
                }
            }
            else if (SDC.eapType == RAPI_EXE.Member.EAPTYPE.EAP_LEAP)
            {// EAP LEAP 
                HandleRet = RAPI_EXE.Member.SetLEAPCred(ref SDC, scu.UserName, scu.Password);
                if (HandleRet != 1)
                {
                    MessageBox.Show("SetLEAPCred fail");
                }
            }
            else if (SDC.eapType == RAPI_EXE.Member.EAPTYPE.EAP_EAPFAST)
            {// EAP FAST
                // EAP-FAST also needs the PAC file name and its password, taken from the scanned
                // PacFileName and PacPassword fields.
                HandleRet = RAPI_EXE.Member.SetEAPFASTCred(ref SDC, scu.UserName, scu.Password, scu.PacFileName, scu.PacPassword);
                if (HandleRet != 1)
                {
                    MessageBox.Show("SetEAPFASTCred fail");
                }
            }
            else if (SDC.eapType == RAPI_EXE.Member.EAPTYPE.EAP_PEAPMSCHAP)
            {// PEAPMSCHAP
                // The certificate-based methods cast CertLocation straight to CERTLOCATION and
                // pass CaCert; the TLS variants send UserCert instead of a password.
                HandleRet = RAPI_EXE.Member.SetPEAPMSCHAPCred(ref SDC, scu.UserName, scu.Password, (RAPI_EXE.Member.CERTLOCATION)scu.CertLocation, scu.CaCert);
                if (HandleRet != 1)
                {
                    MessageBox.Show("SetPEAPMSCHAPCred fail");
                }
            }
            else if (SDC.eapType == RAPI_EXE.Member.EAPTYPE.EAP_PEAPGTC)
            {// PEAPGTC
                HandleRet = RAPI_EXE.Member.SetPEAPGTCCred(ref SDC, scu.UserName, scu.Password, (RAPI_EXE.Member.CERTLOCATION)scu.CertLocation, scu.CaCert);
                if (HandleRet != 1)
                {
                    MessageBox.Show("SetPEAPGTCCred fail");
                }
            }
            else if (SDC.eapType == RAPI_EXE.Member.EAPTYPE.EAP_EAPTLS)
            {// EAPTLS
                HandleRet = RAPI_EXE.Member.SetEAPTLSCred(ref SDC, scu.UserName, scu.UserCert, (RAPI_EXE.Member.CERTLOCATION)scu.CertLocation, scu.CaCert);
                if (HandleRet != 1)
                {
                    MessageBox.Show("SetEAPTLSCred fail");
                }
            }
            else if (SDC.eapType == RAPI_EXE.Member.EAPTYPE.EAP_EAPTTLS)
            {//EAPTTLS
                HandleRet = RAPI_EXE.Member.SetEAPTTLSCred(ref SDC, scu.UserName, scu.Password, (RAPI_EXE.Member.CERTLOCATION)scu.CertLocation, scu.CaCert);
                if (HandleRet != 1)
                {
                    MessageBox.Show("SetEAPTTLSCred fail");
                }
            }
            else if (SDC.eapType == RAPI_EXE.Member.EAPTYPE.EAP_PEAPTLS)
            {//PEAPTLS
                HandleRet = RAPI_EXE.Member.SetPEAPTLSCred(ref SDC, scu.UserName, scu.UserCert, (RAPI_EXE.Member.CERTLOCATION)scu.CertLocation, scu.CaCert);
                if (HandleRet != 1)
                {
                    MessageBox.Show("SetPEAPTLSCred fail");
                }
            }
            // The configuration list is read into a fixed 20-slot array, and every slot's name,
            // used or not, is copied so CheckProfileExist can match by name.
            RAPI_EXE.Member.SDCConfig[] sdclist;
            sdclist = new RAPI_EXE.Member.SDCConfig[20];
            int ConfigCount = 0;
            string[] sdcName;
            int GetSDClistRET = 0;
            //Calculate Max Count
            GetSDClistRET = RAPI_EXE.Member.GetAllConfigs(ref sdclist, ref ConfigCount);
            if (GetSDClistRET != 1)
            {
                MessageBox.Show("GetAllConfig fail");
            }
            //define Array size
            sdcName = new string[sdclist.Length];
            //change to string Array
            for (int i = 0; i < sdcName.Length; i++)
            {
                sdcName[i] = sdclist[i].configName;
            }
            // A configuration with the same name is replaced in place; otherwise a new one is
            // added, so scanning the same profile twice does not create a duplicate.
            if (CheckProfileExist(SDC.configName, sdcName))
            {
                HandleRet = RAPI_EXE.Member.ModifyConfig(SDC.configName, SDC);
                if (HandleRet != 1)
                {
                    MessageBox.Show("ModifyConfig fail");
                }
            }
            else
            {
                HandleRet = RAPI_EXE.Member.AddConfig(SDC);
                if (HandleRet != 1)
                {
                    MessageBox.Show("AddConfig fail");
                }
            }
            // Reading the list again after the add gives the final ConfigCount and slot order,
            // which the bit positions below depend on.
            GetSDClistRET = RAPI_EXE.Member.GetAllConfigs(ref sdclist, ref ConfigCount);
            if (GetSDClistRET != 1)
            {
                MessageBox.Show("GetAllConfig fail");
            }
            string bitGlobal = string.Empty;
            RAPI_EXE.Member.SDCGlobalConfig SDCGlobal = new RAPI_EXE.Member.SDCGlobalConfig(1);
            HandleRet = RAPI_EXE.Member.GetGlobalSettings(ref SDCGlobal);
            if (HandleRet != 1)
            {
                MessageBox.Show("GetGlobalSettings fail");
            }
            else
            {
                // autoProfile is handled as a binary string, most significant bit first, and
                // left-padded to at least ConfigCount + 1 digits. For example, value 5 with 4
                // configurations gives "101", padded to "00101".
                bitGlobal = Convert.ToString(SDCGlobal.autoProfile, 2);
                int bitTotal = 0;
                bitTotal = bitGlobal.Length;
                if (ConfigCount > bitTotal - 1)
                {
                    for (int i = 0; i < ConfigCount - (bitTotal - 1); i++)
                    {
                        bitGlobal = "0" + bitGlobal;
                    }
                }
            }
            // When the string has exactly ConfigCount + 1 digits, its last digit is bit 0 and
            // index ConfigCount - i - 1 is bit i + 1, so configuration slot i maps to bit i + 1.
            int FindIndex = 0;
            for (int i = 0; i < ConfigCount; i++)
            {
                if (sdclist[i].configName == SDC.configName)
                {
                    FindIndex = ConfigCount - i - 1;
                }
            }
            // Each Insert followed by Remove replaces one digit: inserting at k shifts the old
            // digit to k + 1, which is then removed. Direct activation clears bit 0, so "00101"
            // with ConfigCount 4 becomes "00100"; auto-profile mode sets bit 0 and sets or clears
            // this profile's bit.
            if (scu.ActiveProfile)
            {
                bitGlobal = bitGlobal.Insert(ConfigCount, "0");
                bitGlobal = bitGlobal.Remove(ConfigCount + 1, 1);
            }
            else if (scu.AutoProfileEnable)
            {
                bitGlobal = bitGlobal.Insert(ConfigCount, "1");
                bitGlobal = bitGlobal.Remove(ConfigCount + 1, 1);
                if (scu.AutoProfileSelect)
                {
                    bitGlobal = bitGlobal.Insert(FindIndex, "1");
                    bitGlobal = bitGlobal.Remove(FindIndex + 1, 1);
                }
                else
                {
                    bitGlobal = bitGlobal.Insert(FindIndex, "0");
                    bitGlobal = bitGlobal.Remove(FindIndex + 1, 1);
                }
            }
            // The string is parsed back as base 2, so "00100" becomes 4 before SetGlobalSettings
            // writes it.
            SDCGlobal.autoProfile = Convert.ToUInt32(bitGlobal, 2);
            HandleRet = RAPI_EXE.Member.SetGlobalSettings(SDCGlobal);
            if (HandleRet != 1)
            {
                MessageBox.Show("SetGlobalSettings fail");
            }
            // The polling thread is created every time but started only after ActivateConfig;
            // otherwise the status label only shows the name followed by scanStatus_Exist.
            ThreadStart childref = new ThreadStart(CheckConnectStatus);
            CheckConnectStatusThread = new Thread(childref);
            if (scu.ActiveProfile)
            {
                HandleRet = RAPI_EXE.Member.ActivateConfig(SDC.configName);
                if (HandleRet != 1)
                {
                    MessageBox.Show("ActivateConfig fail");
                }
                // CheckConnectStatus runs on its own thread, so this method can return to
                // GetBarcodeData, which resets its state and waits for the next scan.
                CheckConnectStatusThread.Start();
            }
            else if (scu.AutoProfileEnable)
            {
                if (scu.AutoProfileSelect)
                {
                    HandleRet = RAPI_EXE.Member.ActivateConfig(SDC.configName);
                    if (HandleRet != 1)
                    {
                        MessageBox.Show("ActivateConfig fail");
                    }
                    CheckConnectStatusThread.Start();
                }
                else
                {
                    SetText(SDC.configName + scanStatus_Exist, scanStatus_lb);
                }
            }
            else
            {
                SetText(SDC.configName + scanStatus_Exist, scanStatus_lb);
            }

        }
        /// <summary>
        /// Scanner loop run on getBarcodeDataThread. It blocks until the reader or the exit event
        /// is signaled, reads the decoded text, and collects fragments until a profile is complete,
        /// then parses it into scu and calls WiFiConnect. An exception while handling one scan
        /// resets the collection and waits again; an exception outside that shuts down the reader
        /// and closes the form.
        /// </summary>
        public void GetBarcodeData()
        {
            Log wlog = new Log();
            try
            {
                uint nRetval = 0;
                while (true)
                {
                    // Waits with no timeout (-1) for either handle and returns the index of the
                    // one signaled: 0 means the reader has data, and 1 is the trigger or exit
                    // event, which only leads to the Exit check.
                    nRetval = (uint)RAPI_EXE.Win32.WaitForMultipleObjects(2, decodeDataEvent, false, -1);
                    // Exit is tested before any read, so the wake-up from Form1_Closed ends the
                    // loop instead of calling into a reader that is about to be freed.
                    if (this.Exit == 1)
                    {
                        break;
                    }
                    if (nRetval == 0)
                    {
                        try
                        {
                        string decodeData = string.Empty;
                        // Reads up to 256 characters; a return of 0 counts as failure and is
                        // logged and shown.
                        if (RAPI_EXE.ReaderTool.other.GetDecodeData(ref decodeData, 256) != 0)
                        {
                            codeType = RAPI_EXE.ReaderTool.other.GetDecodeType();
                            // Decode type 73 takes the indexed path with duplicate and checksum
                            // checks; type 111 takes the simpler path further below.
                            if (codeType == 73)
                            {
                                string decodeData2 = desDecryptBase64(decodeData);
                                int index = 0;
                                string indexStr = string.Empty;
                                // A header fragment is stored whole, all 16 characters. Its index
                                // is at 6..7 and the fragment count at 8..9, so "0100870103  0000"
                                // is fragment 1 of 3.
                                if (CheckIsHeader(decodeData2))
                                {
                                    header = decodeData2;
                                    lenStr = (Convert.ToInt32(header.Substring(2, 4))).ToString();
                                    catalog = (header.Substring(12, 2)).ToString();
                                    CMD = (header.Substring(14, 2)).ToString();
                                    // barCodeCount is read again from every fragment, so the most
                                    // recent scan decides how many fragments complete the profile.
                                    barCodeCount = Convert.ToInt32(decodeData2.Substring(8, 2));
                                    indexStr = decodeData2.Substring(6, 2);
                                    index = Convert.ToInt32(indexStr);
                                    // An index that is already stored is not added again; instead,
                                    // the status asks for the lowest fragment number still
                                    // missing.
                                    if (!CheckExistBarcode(barcodeList, index))
                                    {
                                        barCodeCurrent++;
                                        barcodeList.Add(decodeData2);
                                        // Progress text such as "Scanned Barcode 2 / 3".
                                        SetText(scanStatus_Scanned + barCodeCurrent.ToString() + " / " + barCodeCount.ToString(), scanStatus_lb);
                                    }
                                    else
                                    {
                                        SetText(scanStatus_ScanOther.Replace("%d", GetNerverScanBarcode(barcodeList, barCodeCount).ToString()), scanStatus_lb);
                                    }
                                }
                                else
                                {
                                    // A data fragment starts with a two-digit index, a two-digit
                                    // count and two hex checksum digits, then its payload:
                                    // "0203A1..." is fragment 2 of 3 with checksum A1.
                                    indexStr = decodeData2.Substring(0, 2);
                                    index = Convert.ToInt32(indexStr);
                                    barCodeCount = Convert.ToInt32(decodeData2.Substring(2, 2));
                                    checksum = decodeData2.Substring(4, 2);
                                    if (!CheckExistBarcode(barcodeList, index))
                                    {
                                        barCodeCurrent++;
                                        barcodeList.Add(decodeData2);
                                        SetText(scanStatus_Scanned + barCodeCurrent.ToString() + " / " + barCodeCount.ToString(), scanStatus_lb);
                                    }
                                    else
                                    {
                                        SetText(scanStatus_ScanOther.Replace("%d", GetNerverScanBarcode(barcodeList, barCodeCount).ToString()), scanStatus_lb);
                                    }
                                }
                                // Once all fragments are present, they are sorted by index, and
                                // the header is joined with each data payload after removing its
                                // 6-character prefix.
                                if (barCodeCount == barCodeCurrent)
                                {
                                    barcodeList = ResortList(barcodeList);
                                    for (int m = 0; m < barcodeList.Count; m++)
                                    {
                                        if (CheckIsHeader(barcodeList[m].ToString()))
                                        {
                                            this.allData = this.allData + barcodeList[m].ToString();
                                        }
                                        else
                                        {
                                            this.allData = this.allData + ((barcodeList[m].ToString()).Remove(0, 6));
                                        }
                                    }
                                    // The joined length is zero-padded to four digits, so 87
                                    // becomes "0087". The edits below replace characters one for
                                    // one, so for lengths up to 9999 this equals the final length.
                                    int allDataLength = this.allData.Length;
                                    string allDataLengthStr = allDataLength.ToString();
                                    if (allDataLengthStr.Length < 4)
                                    {
                                        int len = allDataLengthStr.Length;
                                        for (int i = 0; i < 4 - len; i++)
                                        {
                                            allDataLengthStr = "0" + allDataLengthStr;
                                        }
                                    }
                                    // Before the checksum is computed, the header's count field at
                                    // 8..9 is forced to "00" and its length field at 2..5 is set
                                    // to the computed length, so the checksum does not depend on
                                    // what those fields held in the scanned header.
                                    this.allData = this.allData.Remove(8, 2);
                                    this.allData = this.allData.Insert(8, "00");
                                    this.allData = this.allData.Remove(2, 4);
                                    this.allData = this.allData.Insert(2, allDataLengthStr);
                                    // A mismatch discards every fragment, so the whole profile
                                    // must be scanned again.
                                    if (CalculateChecksum(this.allData) != checksum)
                                    {
                                        SetText(scanStatus_ChecksumError, scanStatus_lb);
                                        this.allData = string.Empty;
                                        barCodeCount = 0;
                                        barCodeCurrent = 0;
                                        this.barcodeList.Clear();
                                    }
                                    else
                                    {
                                        // Field 0 is the header plus the profile name. From
                                        // PassPhrase onward, each field is copied only when the
                                        // split produced enough entries; for example, 12 fields
                                        // fill everything up to ActiveProfile.
                                        arr = this.allData.Split(':');
                                        if (arr[(int)arrEnem.HeaderProfileName].Length > 16)
                                        {
                                            scu.ProfileName = arr[(int)arrEnem.HeaderProfileName].Substring(16);
                                            header = arr[(int)arrEnem.HeaderProfileName].Substring(0, 16);
                                        }
                                        scu.SSID = arr[(int)arrEnem.SSID];
                                        if (arr.Length >= 6)
                                        {
                                            scu.PassPhrase = arr[(int)arrEnem.PassPhrase];
                                        }
                                        if (arr.Length >= 7)
                                        {
                                            scu.WebKey1 = arr[(int)arrEnem.WebKey1];
                                        }
                                        if (arr.Length >= 8)
                                        {
                                            scu.WebKey2 = arr[(int)arrEnem.WebKey2];
                                        }
                                        if (arr.Length >= 9)
                                        {
                                            scu.WebKey3 = arr[(int)arrEnem.WebKey3];
                                        }
                                        if (arr.Length >= 10)
                                        {
                                            scu.WebKey4 = arr[(int)arrEnem.WebKey4];
                                        }
                                        if (arr.Length >= 11)
                                        {
                                            scu.TxKey = Convert.ToInt32(arr[(int)arrEnem.TxKey]);
                                        }
                                        if (arr.Length >= 12)
                                        {
                                            // Convert.ToBoolean accepts only "True" or "False",
                                            // ignoring case; any other text throws and resets the
                                            // collection through the inner catch.
                                            scu.ActiveProfile = Convert.ToBoolean(arr[(int)arrEnem.ActiveProfile]);
                                        }
                                        if (arr.Length >= 13)
                                        {
                                            scu.AutoProfileEnable = Convert.ToBoolean(arr[(int)arrEnem.AutoProfileEnable]);
                                        }
                                        if (arr.Length >= 14)
                                        {
                                            scu.AutoProfileSelect = Convert.ToBoolean(arr[(int)arrEnem.AutoProfileSelect]);
                                        }
                                        if (arr.Length >= 15)
                                        {
                                            scu.Auth = Convert.ToInt32(arr[(int)arrEnem.Auth]);
                                        }
                                        if (arr.Length >= 16)
                                        {
                                            scu.UserName = arr[(int)arrEnem.UserName];
                                        }
                                        if (arr.Length >= 17)
                                        {
                                            scu.Password = arr[(int)arrEnem.Password];
                                        }
                                        if (arr.Length >= 18)
                                        {
                                            scu.PacFileName = arr[(int)arrEnem.PacFileName];
                                        }
                                        if (arr.Length >= 19)
                                        {
                                            scu.PacPassword = arr[(int)arrEnem.PacPassword];
                                        }
                                        if (arr.Length >= 20)
                                        {
                                            scu.CertLocation = Convert.ToInt32(arr[(int)arrEnem.CertLocation]);
                                        }
                                        if (arr.Length >= 21)
                                        {
                                            scu.UserCert = arr[(int)arrEnem.UserCert];
                                        }
                                        if (arr.Length >= 22)
                                        {
                                            scu.CaCert = arr[(int)arrEnem.CaCert];
                                        }
                                        SetText(profileName + ":" + scu.ProfileName, profileName_lb);
                                        SetText(ssid + ":" + scu.SSID, ssid_lb);

                                        // When neither ActiveProfile nor AutoProfileEnable is set,
                                        // active_lb keeps its previous text.
                                        if (scu.ActiveProfile)
                                        {
                                            SetText(active_Activate, active_lb);
                                        }
                                        else if (scu.AutoProfileEnable)
                                        {
                                            if (scu.AutoProfileSelect)
                                            {
                                                SetText(active_Selected, active_lb);
                                            }
                                            else
                                            {
                                                SetText(active_Not_Selected, active_lb);
                                            }
                                        }
                                        scu.WPA = Convert.ToInt32(arr[(int)arrEnem.WPA]);
                                        // Authentication and Encrytion are checked with IsNumeric
                                        // before conversion. On failure a specific error is shown,
                                        // the collection is cleared, and continue returns to the
                                        // wait without calling WiFiConnect.
                                        if (IsNumeric(arr[(int)arrEnem.Authentication]))
                                        {
                                            scu.Authentication = Convert.ToInt32(arr[(int)arrEnem.Authentication]);
                                            SetText(auth + ":" + UITransfer.GetAuthenticationToComboBoxString(scu), auth_lb);
                                        }
                                        else
                                        {
                                            SetText(scanStatus_AuthError, scanStatus_lb);
                                            this.allData = string.Empty;
                                            barCodeCount = 0;
                                            barCodeCurrent = 0;
                                            this.barcodeList.Clear();
                                            continue;
                                        }
                                        if (IsNumeric(arr[(int)arrEnem.Encrytion]))
                                        {
                                            scu.Encrytion = Convert.ToInt32(arr[(int)arrEnem.Encrytion]);
                                            SetText(encry + ":" + UITransfer.GetEncrytionToComboString(scu), encry_lb);
                                        }
                                        else
                                        {
                                            SetText(scanStatus_EncryError, scanStatus_lb);
                                            this.allData = string.Empty;
                                            barCodeCount = 0;
                                            barCodeCurrent = 0;
                                            this.barcodeList.Clear();
                                            continue;
                                        }
                                        // WiFiConnect runs on this scan thread, so no further scan
                                        // is read until it returns; the state is then cleared for
                                        // the next profile.
                                        WiFiConnect(scu);
                                        this.allData = string.Empty;
                                        barCodeCount = 0;
                                        barCodeCurrent = 0;
                                        this.barcodeList.Clear();
                                    }
                                }
                            }
                            else if (codeType == 111)
                            {
                                // This path stores every scan as it is, with no duplicate or
                                // checksum check, and reads the count from characters 8..9 of each
                                // scan.
                                string decodeData2 = desDecryptBase64(decodeData);
                                barCodeCount++;
                                header = decodeData2;
                                lenStr = (Convert.ToInt32(header.Substring(2, 4))).ToString();
                                catalog = (header.Substring(12, 2)).ToString();
                                CMD = (header.Substring(14, 2)).ToString();
                                barCodeCount = Convert.ToInt32(decodeData2.Substring(8, 2));
                                barcodeList.Add(decodeData2);
                                SetText(scanStatus_Scanned + barCodeCurrent.ToString() + " / " + barCodeCount.ToString(), scanStatus_lb);
                                if (barCodeCount == barCodeCurrent)
                                {
                                    // Fragments are joined in scan order, and no prefix is
                                    // removed.
                                    for (int m = 0; m < barcodeList.Count; m++)
                                    {
                                        this.allData = this.allData + barcodeList[m].ToString();
                                    }
                                    arr = this.allData.Split(':');
                                    if (arr[(int)arrEnem.HeaderProfileName].Length > 16)
                                    {
                                        scu.ProfileName = arr[(int)arrEnem.HeaderProfileName].Substring(16);
                                        header = arr[(int)arrEnem.HeaderProfileName].Substring(0, 16);
                                    }
                                    scu.SSID = arr[(int)arrEnem.SSID];
                                    if (arr.Length >= 6)
                                    {
                                        scu.PassPhrase = arr[(int)arrEnem.PassPhrase];
                                    }
                                    if (arr.Length >= 7)
                                    {
                                        scu.WebKey1 = arr[(int)arrEnem.WebKey1];
                                    }
                                    if (arr.Length >= 8)
                                    {
                                        scu.WebKey2 = arr[(int)arrEnem.WebKey2];
                                    }
                                    if (arr.Length >= 9)
                                    {
                                        scu.WebKey3 = arr[(int)arrEnem.WebKey3];
                                    }
                                    if (arr.Length >= 10)
                                    {
                                        scu.WebKey4 = arr[(int)arrEnem.WebKey4];
                                    }
                                    if (arr.Length >= 11)
                                    {
                                        scu.TxKey = Convert.ToInt32(arr[(int)arrEnem.TxKey]);
                                    }
                                    if (arr.Length >= 12)
                                    {
                                        scu.ActiveProfile = Convert.ToBoolean(arr[(int)arrEnem.ActiveProfile]);
                                    }
                                    if (arr.Length >= 13)
                                    {
                                        scu.AutoProfileEnable = Convert.ToBoolean(arr[(int)arrEnem.AutoProfileEnable]);
                                    }
                                    if (arr.Length >= 14)
                                    {
                                        scu.AutoProfileSelect = Convert.ToBoolean(arr[(int)arrEnem.AutoProfileSelect]);
                                    }
                                    if (arr.Length >= 15)
                                    {
                                        scu.Auth = Convert.ToInt32(arr[(int)arrEnem.Auth]);
                                    }
                                    if (arr.Length >= 16)
                                    {
                                        scu.UserName = arr[(int)arrEnem.UserName];
                                    }
                                    if (arr.Length >= 17)
                                    {
                                        scu.Password = arr[(int)arrEnem.Password];
                                    }
                                    if (arr.Length >= 18)
                                    {
                                        scu.PacFileName = arr[(int)arrEnem.PacFileName];
                                    }
                                    if (arr.Length >= 19)
                                    {
                                        scu.PacPassword = arr[(int)arrEnem.PacPassword];
                                    }
                                    if (arr.Length >= 20)
                                    {
                                        scu.CertLocation = Convert.ToInt32(arr[(int)arrEnem.CertLocation]);
                                    }
                                    if (arr.Length >= 21)
                                    {
                                        scu.UserCert = arr[(int)arrEnem.UserCert];
                                    }
                                    if (arr.Length >= 22)
                                    {
                                        scu.CaCert = arr[(int)arrEnem.CaCert];
                                    }
                                    SetText(profileName + ":" + scu.ProfileName, profileName_lb);
                                    SetText(ssid + ":" + scu.SSID, ssid_lb);

                                    if (scu.ActiveProfile)
                                    {
                                        SetText(active_Activate, active_lb);
                                    }
                                    else if (scu.AutoProfileEnable)
                                    {
                                        if (scu.AutoProfileSelect)
                                        {
                                            SetText(active_Selected, active_lb);
                                        }
                                        else
                                        {
                                            SetText(active_Not_Selected, active_lb);
                                        }
                                    }
                                    scu.WPA = Convert.ToInt32(arr[(int)arrEnem.WPA]);
                                    if (IsNumeric(arr[(int)arrEnem.Authentication]))
                                    {
                                        scu.Authentication = Convert.ToInt32(arr[(int)arrEnem.Authentication]);
                                        SetText(auth + ":" + UITransfer.GetAuthenticationToComboBoxString(scu), auth_lb);
                                    }
                                    else
                                    {
                                        SetText(scanStatus_AuthError, scanStatus_lb);
                                        this.allData = string.Empty;
                                        barCodeCount = 0;
                                        barCodeCurrent = 0;
                                        this.barcodeList.Clear();
                                        continue;
                                    }
                                    if (IsNumeric(arr[(int)arrEnem.Encrytion]))
                                    {
                                        scu.Encrytion = Convert.ToInt32(arr[(int)arrEnem.Encrytion]);
                                        SetText(encry + ":" + UITransfer.GetEncrytionToComboString(scu), encry_lb);
                                    }
                                    else
                                    {
                                        SetText(scanStatus_EncryError, scanStatus_lb);
                                        this.allData = string.Empty;
                                        barCodeCount = 0;
                                        barCodeCurrent = 0;
                                        this.barcodeList.Clear();
                                        continue;
                                    }
                                    // The same completion steps as the type 73 path follow:
                                    // WiFiConnect, then the state is cleared.
                                    WiFiConnect(scu);
                                    this.allData = string.Empty;
                                    barCodeCount = 0;
                                    barCodeCurrent = 0;
                                    this.barcodeList.Clear();
                                }
                            }
                        }
                        else
                        {
                            // When GetDecodeData fails, a message box is shown on this worker
                            // thread and the collected fragments are left as they are.
                            wlog.WriteLog("GetDecodeData", "Fail", "");
                            MessageBox.Show("GetDecodeData fail");
                        }
                        }
                        catch
                        {
                            // Any exception while handling one scan, such as bad Base64, failed
                            // decryption or a non-numeric field, drops the partial profile and
                            // restores the default prompt.
                            wlog.WriteLog("GetBarcodeData", "Exception", "");
                            this.allData = string.Empty;
                            barCodeCount = 0;
                            barCodeCurrent = 0;
                            this.barcodeList.Clear();
                            SetText(scanStatus_Default, scanStatus_lb);
                        }
                    }
                }
                // On a normal exit, ThreadExitEvent is signaled so that Form1_Closed, which waits
                // on it, can free the reader.
                SetEvent(this.ThreadExitEvent);
            }
            catch
            {
                // Fatal path: frees the reader and the events itself, closes the form and aborts
                // this thread, which ends the method here.
                MessageBox.Show("Scan exception!");
                this.Exit = 1;
                RAPI_EXE.ReaderTool.other.FreeReaderHandle(decodeDataEvent[0]);
                RAPI_EXE.Win32.CloseHandle(decodeDataEvent[1]);
                RAPI_EXE.Win32.CloseHandle(ThreadExitEvent);
                this.Close();
                getBarcodeDataThread.Abort();
            }
        }
        /// <summary>
        /// Worker thread running GetBarcodeData, created in Form1_Load.
        /// </summary>
        public Thread getBarcodeDataThread;
        /// <summary>
        /// Polling thread created by WiFiConnect; Form1_Closed aborts it if it is still running as
        /// a background thread.
        /// </summary>
        public Thread CheckConnectStatusThread;
        private delegate void CheckConnectStatusCallback();
        /// <summary>
        /// Polls the card state every 500 ms for up to 60 tries, about 30 seconds, and shows the
        /// result. Associated, authenticated, FCC test, not inserted and not SDC end the polling;
        /// not associated keeps waiting and adds "..." to the message on each try. Exceptions are
        /// swallowed.
        /// </summary>
        public void CheckConnectStatus()
        {

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                string info = string.Empty;
                RAPI_EXE.Member.CF10G_STATUS status = new RAPI_EXE.Member.CF10G_STATUS();
                Log wlog = new Log();
                for (int i = 0; i < 60; i++)
                {
                    int HandleRet = RAPI_EXE.Member.GetCurrentStatus(ref status);
                    // A failed GetCurrentStatus call simply waits and tries again, and still
                    // counts toward the 60 tries.
                    if (HandleRet == 1)
                    {
                        if (status.cardState == RAPI_EXE.Member.CARDSTATE.CARDSTATE_ASSOCIATED)
                        {
                            SetText(status.configName + scanStatus_ASSOCIATED, scanStatus_lb);
                            break;
                        }
                        else if (status.cardState == RAPI_EXE.Member.CARDSTATE.CARDSTATE_AUTHENTICATED)
                        {
                            SetText(status.configName + scanStatus_AUTHENTICATED, scanStatus_lb);
                            break;
                        }
                        else if (status.cardState == RAPI_EXE.Member.CARDSTATE.CARDSTATE_FCCTEST)
                        {
                            SetText(status.configName + scanStatus_FCCTEST, scanStatus_lb);
                            break;
                        }
                        else if (status.cardState == RAPI_EXE.Member.CARDSTATE.CARDSTATE_NOT_ASSOCIATED)
                        {
                            // On the last try (i == 59), the waiting message is replaced by the
                            // final not-associated text, which is also logged.
                            if (i == 59)
                            {
                                SetText(status.configName + scanStatus_NOT_ASSOCIATED, scanStatus_lb);
                                wlog.WriteLog("GetCurrentStatus", status.configName, "is not associated");
                                break;
                            }
                            if (i == 0)
                            {
                                info = status.configName + scanStatus_NOT_ASSOCIATED_WAIT;
                            }
                            // The message grows by "..." on each try, so after two tries it reads
                            // the name, the waiting suffix and "......".
                            info = info + "...";
                            SetText(info, scanStatus_lb);
                        }
                        else if (status.cardState == RAPI_EXE.Member.CARDSTATE.CARDSTATE_NOT_INSERTED)
                        {
                            SetText(status.configName + scanStatus_NOT_INSERTED, scanStatus_lb);
                            break;
                        }
                        else if (status.cardState == RAPI_EXE.Member.CARDSTATE.CARDSTATE_NOT_SDC)
                        {
                            SetText(status.configName + scanStatus_NOT_SDC, scanStatus_lb);
                            break;
                        }
                    }
                    System.Threading.Thread.Sleep(500);
                }
                Cursor.Current = Cursors.Default;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Linear search that returns true if any entry equals the name under ordinal,
        /// case-sensitive string comparison. It does not stop at the first match, and an empty
        /// array gives false.
        /// </summary>
        public static bool CheckProfileExist(string sdc, string[] sdclist)
        {
            bool result = false;
            for (int i = 0; i < sdclist.Length; i++)
            {
                if (sdclist[i] == sdc)
                {
                    result = true;
                }
            }
            return result;
        }
        private delegate void SetTextCallback(string text, Control c);
        private delegate string GetTextCallback(Control c);
        /// <summary>
        /// Sets a control's text from any thread: off the UI thread it calls itself again through
        /// Invoke, which blocks the caller until the UI thread has applied the text.
        /// </summary>
        private void SetText(string text, System.Windows.Forms.Control c)
        {
            if (c.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(SetText);
                this.Invoke(d, new object[] { text, c });
            }
            else
            {
                c.Text = text;
            }
        }
        /// <summary>
        /// Uses the same marshaling as SetText, but returns the control's text from the UI thread
        /// to the caller.
        /// </summary>
        private string GetText(System.Windows.Forms.Control c)
        {
            if (c.InvokeRequired)
            {
                GetTextCallback d = new GetTextCallback(GetText);
                string text = (string)this.Invoke(d, new object[] { c });
                return text;
            }
            else
            {
                return c.Text;
            }
        }
        /// <summary>
        /// Shuts down in a fixed order: stop the polling thread, set Exit, wake the scan thread
        /// through decodeDataEvent[1], and wait on ThreadExitEvent until it has left its loop. Only
        /// then are the reader freed, the saved keyboard-emulation value restored and the events
        /// closed, so the scan thread is no longer using the reader handle when it is freed.
        /// </summary>
        private void Form1_Closed(object sender, System.EventArgs e)
        {
            try
            {
                if (CheckConnectStatusThread != null)
                {
                    if (CheckConnectStatusThread.IsAlive && CheckConnectStatusThread.IsBackground)
                    {
                        MessageBox.Show("Abort" + CheckConnectStatusThread.ToString());
                        CheckConnectStatusThread.Abort();
                    }
                }
                this.Exit = 1;
                SetEvent(decodeDataEvent[1]);
                // Waits with no timeout; the reader-failure paths in Form1_Load signal this event,
                // so the wait also returns when the scan thread never ran.
                RAPI_EXE.Win32.WaitForSingleObject(ThreadExitEvent, -1);
                RAPI_EXE.ReaderTool.other.FreeReaderHandle(decodeDataEvent[0]);
                // Writes back the keyboard-emulation value saved at start-up, together with the
                // other output settings read in Form1_Load.
                HandleRet = RAPI_EXE.ReaderTool.other.DataOutputSettings(RAPI_EXE.ReaderTool.WRITE_PARAM,
                                                                   ref this.enableKeyboardEmulation_Default,
                                                                   ref this.autoEnterWay,
                                                                   ref this.autoEnterChar,
                                                                   ref this.showCodeType,
                                                                   ref this.showCodeLen,
                                                                   ref this.prefixCode,
                                                                   ref this.suffixCode);
                RAPI_EXE.Win32.CloseHandle(decodeDataEvent[1]);
                RAPI_EXE.Win32.CloseHandle(ThreadExitEvent);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Identifies the device model from the registry. The Platform value under HKLM\Windows CE
        /// Tools is compared with three fixed identifiers; for the first one, the OrigName value
        /// under Ident chooses between the two model strings. Anything else returns "Unknow". A
        /// missing key or value throws, and the catch in Form1_Load reports it.
        /// </summary>
        public static string GetDeviceType()
        {
            Microsoft.Win32.RegistryKey objRegistryKey_LocalMachine = Microsoft.Win32.Registry.LocalMachine;
            Microsoft.Win32.RegistryKey objRegistryKey_Platform = objRegistryKey_LocalMachine.OpenSubKey("Windows CE Tools");
            string PlatformType = objRegistryKey_Platform.GetValue("Platform").ToString();
            string deviceType = "Unknow";
            if (PlatformType == "{8786CEC0-7256-413A-BAA3-39B5F435A826}")
            {
                objRegistryKey_Platform = objRegistryKey_LocalMachine.OpenSubKey("Ident");
                if (objRegistryKey_Platform.GetValue("OrigName").ToString() == "CP60")
                {
                    deviceType = "CP60";
                }
                else
                {
                    deviceType = "9700";
                }
                objRegistryKey_Platform.Close();
                objRegistryKey_LocalMachine.Close();
            }
            else if (PlatformType == "{733fbced-d7f5-46db-99d5-b96a8a7efdb8}")
            {
                deviceType = "CP60";
                objRegistryKey_Platform.Close();
                objRegistryKey_LocalMachine.Close();
            }
            else if (PlatformType == "{8007c3cf-78a8-44bf-99d0-d26980477a1a}")
            {
                deviceType = "9700";
                objRegistryKey_Platform.Close();
                objRegistryKey_LocalMachine.Close();
            }
            else
            {
                deviceType = "Unknow";
            }
            return deviceType;
        }
        /// <summary>
        /// Start-up sequence: localize, check the OS build against a per-model minimum, create the
        /// two events, save the reader's output settings and turn off keyboard emulation, then get
        /// the reader handle. GetBarcodeData starts only if the final settings write returns 0. The
        /// reader-failure paths signal ThreadExitEvent before Close, so that Form1_Closed's wait
        /// can return.
        /// </summary>
        private void Form1_Load(object sender, System.EventArgs e)
        {
            Log wlog = new Log();
            try
            {
                if (lang_f.Exists)
                {
                    XmlLang();
                }
                OperatingSystem os = new OperatingSystem(Environment.OSVersion.Platform, Environment.OSVersion.Version);
                PlatformID p;
                p = os.Platform;
                Version v;
                v = os.Version;
                RAPI_EXE.Member.SysInfo sysInfo = new RAPI_EXE.Member.SysInfo();
                int sysInfoRet = RAPI_EXE.Member.GetSysInfo(ref sysInfo);
                if (sysInfoRet != 1)
                {
                    MessageBox.Show("GetSysInfo fail");
                }
                string deviceType = GetDeviceType();
                // A major version above 5 selects the newer OS family: the menu is removed, the
                // minimize and maximize boxes are hidden, and each model has its own minimum
                // build.
                if (v.Major > 5)
                {
                    this.MinimizeBox = false;
                    this.MaximizeBox = false;
                    this.mainMenu1.Dispose();
                    if (deviceType == "CP60")
                    {
                        // Characters 4..8 of OsVer are parsed as a version, so "1.131" is major 1,
                        // minor 131. With <=, a build equal to the threshold is rejected.
                        Version ver1 = new Version(sysInfo.OsVer.Substring(4, 5));
                        Version ver2 = new Version("1.131");
                        if (ver1 <= ver2)
                        {
                            MessageBox.Show("Please update new OS");
                            this.Close();
                        }
                    }
                    else
                    {
                        Version ver1 = new Version(sysInfo.OsVer.Substring(4, 5));
                        Version ver2 = new Version("1.056");
                        if (ver1 <= ver2)
                        {
                            MessageBox.Show("Please update new OS");
                            this.Close();
                        }
                    }
                }
                else
                {
                    if (deviceType == "CP60")
                    {
                        Version ver1 = new Version(sysInfo.OsVer.Substring(4, 5));
                        Version ver2 = new Version("1.025");
                        // This branch uses <, so a build of exactly 1.025 is accepted.
                        if (ver1 < ver2)
                        {
                            MessageBox.Show("Please update new OS ");
                            this.Close();
                        }
                    }
                    else
                    {
                        Version ver1 = new Version(sysInfo.OsVer.Substring(4, 5));
                        Version ver2 = new Version("1.018");
                        if (ver1 <= ver2)
                        {
                            MessageBox.Show("Please update new OS");
                            this.Close();
                        }
                    }
                }
                // Auto-reset named event that starts unsignaled; GetBarcodeData waits on it as
                // handle 1, and Form1_Closed signals it to wake that thread.
                decodeDataEvent[1] = RAPI_EXE.Win32.CreateEvent(
                                             IntPtr.Zero,
                                             false,
                                             false,
                                             "EV_TRIGGERDOWN");
                // Signaled when the scan thread exits or when reader start-up fails; Form1_Closed
                // waits on it.
                this.ThreadExitEvent = RAPI_EXE.Win32.CreateEvent(
                                             IntPtr.Zero,
                                             false,
                                             false,
                                             "EV_THREADEXIT");
                // The first read saves the current keyboard-emulation value in
                // enableKeyboardEmulation_Default and fills the shared output fields; the write
                // then turns emulation off and leaves the other fields unchanged.
                HandleRet = RAPI_EXE.ReaderTool.other.DataOutputSettings(RAPI_EXE.ReaderTool.READ_PARAM,
                                                                   ref this.enableKeyboardEmulation_Default,
                                                                   ref this.autoEnterWay,
                                                                   ref this.autoEnterChar,
                                                                   ref this.showCodeType,
                                                                   ref this.showCodeLen,
                                                                   ref this.prefixCode,
                                                                   ref this.suffixCode);
                this.enableKeyboardEmulation = 0;
                HandleRet = RAPI_EXE.ReaderTool.other.DataOutputSettings(RAPI_EXE.ReaderTool.WRITE_PARAM,
                                                                   ref this.enableKeyboardEmulation,
                                                                   ref this.autoEnterWay,
                                                                   ref this.autoEnterChar,
                                                                   ref this.showCodeType,
                                                                   ref this.showCodeLen,
                                                                   ref this.prefixCode,
                                                                   ref this.suffixCode);
                // A return of 1 is treated as failure here, unlike the RAPI Member calls where 1
                // means success; DataOutputSettings below reports success as 0.
                HandleRet = RAPI_EXE.ReaderTool.other.GetReaderHandle(ref decodeDataEvent[0]);
                if (HandleRet == 1)
                {
                    wlog.WriteLog("GetReaderHandle", "", "Fail");
                    RAPI_EXE.ReaderTool.other.DeInitReader();
                    MessageBox.Show("Init Reader fail!");
                    SetEvent(this.ThreadExitEvent);
                    this.Close();
                }
                else
                {
                    // After the handle is obtained, the settings are read and written again with
                    // emulation set to 0, and each call must return 0.
                    HandleRet = RAPI_EXE.ReaderTool.other.DataOutputSettings(RAPI_EXE.ReaderTool.READ_PARAM,
                                                                       ref this.enableKeyboardEmulation,
                                                                       ref this.autoEnterWay,
                                                                       ref this.autoEnterChar,
                                                                       ref this.showCodeType,
                                                                       ref this.showCodeLen,
                                                                       ref this.prefixCode,
                                                                       ref this.suffixCode);
                    if (HandleRet != 0)
                    {
                        wlog.WriteLog("DataOutputSettings", "Read", "Fail");
                        MessageBox.Show("Init Reader fail!");
                        SetEvent(this.ThreadExitEvent);
                        this.Close();
                    }

                    this.enableKeyboardEmulation = 0;
                    HandleRet = RAPI_EXE.ReaderTool.other.DataOutputSettings(RAPI_EXE.ReaderTool.WRITE_PARAM,
                                                                       ref this.enableKeyboardEmulation,
                                                                       ref this.autoEnterWay,
                                                                       ref this.autoEnterChar,
                                                                       ref this.showCodeType,
                                                                       ref this.showCodeLen,
                                                                       ref this.prefixCode,
                                                                       ref this.suffixCode);
                    if (HandleRet != 0)
                    {
                        wlog.WriteLog("DataOutputSettings", "Write", "Fail");
                        MessageBox.Show("Init Reader fail!");
                        SetEvent(this.ThreadExitEvent);
                        this.Close();
                    }

                    // The worker thread starts only after a successful write; from then on it runs
                    // the reader loop until Exit is set.
                    if (HandleRet == 0)
                    {
                        ThreadStart childref = new ThreadStart(GetBarcodeData);
                        getBarcodeDataThread = new Thread(childref);
                        getBarcodeDataThread.Start();
                    }
                    else
                    {
                        wlog.WriteLog("GetReaderHandle", "", "handle null");
                        MessageBox.Show("Can not get reader handle.");
                        RAPI_EXE.ReaderTool.other.DeInitReader();
                        SetEvent(this.ThreadExitEvent);
                        this.Close();
                    }
                }
            }
            catch
            {
                wlog.WriteLog("Init Fail", "", "");
                MessageBox.Show("Init Fail!");
            }
        }
        /// <summary>
        /// Signals an event through EventModify with action 3, the set operation on Windows CE; on
        /// an auto-reset event this releases one waiting thread.
        /// </summary>
        private static bool SetEvent(IntPtr hEvent)
        {
            return RAPI_EXE.Win32.EventModify(hEvent, 3);
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components only on explicit disposal; the reader and event
            // handles are released in Form1_Closed, not here.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
           
            this.profileName_lb = new System.Windows.Forms.Label();
            this.ssid_lb = new System.Windows.Forms.Label();
            this.auth_lb = new System.Windows.Forms.Label();
            this.encry_lb = new System.Windows.Forms.Label();
            this.scanStatus_lb = new System.Windows.Forms.Label();
            this.active_lb = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // profileName_lb
            // 
            this.profileName_lb.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.profileName_lb.ForeColor = System.Drawing.Color.White;
            this.profileName_lb.Location = new System.Drawing.Point(3, 61);
            this.profileName_lb.Name = "profileName_lb";
            this.profileName_lb.Size = new System.Drawing.Size(234, 32);
            this.profileName_lb.Text = "Profile Name";
            // 
            // ssid_lb
            // 
            this.ssid_lb.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.ssid_lb.ForeColor = System.Drawing.Color.White;
            this.ssid_lb.Location = new System.Drawing.Point(3, 93);
            this.ssid_lb.Name = "ssid_lb";
            this.ssid_lb.Size = new System.Drawing.Size(234, 32);
            this.ssid_lb.Text = "AP Name";
            // 
            // auth_lb
            // 
            this.auth_lb.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.auth_lb.ForeColor = System.Drawing.Color.White;
            this.auth_lb.Location = new System.Drawing.Point(3, 125);
            this.auth_lb.Name = "auth_lb";
            this.auth_lb.Size = new System.Drawing.Size(234, 32);
            this.auth_lb.Text = "Authentication";
            // 
            // encry_lb
            // 
            this.encry_lb.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.encry_lb.ForeColor = System.Drawing.Color.White;
            this.encry_lb.Location = new System.Drawing.Point(3, 157);
            this.encry_lb.Name = "encry_lb";
            this.encry_lb.Size = new System.Drawing.Size(234, 32);
            this.encry_lb.Text = "Encryption";
            // 
            // scanStatus_lb
            // 
            this.scanStatus_lb.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.scanStatus_lb.ForeColor = System.Drawing.Color.White;
            this.scanStatus_lb.Location = new System.Drawing.Point(3, 19);
            this.scanStatus_lb.Name = "scanStatus_lb";
            this.scanStatus_lb.Size = new System.Drawing.Size(234, 42);
            this.scanStatus_lb.Text = "Please scan barcode";
            // 
            // active_lb
            // 
            this.active_lb.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.active_lb.ForeColor = System.Drawing.Color.White;
            this.active_lb.Location = new System.Drawing.Point(4, 189);
            this.active_lb.Name = "active_lb";
            this.active_lb.Size = new System.Drawing.Size(233, 34);
            this.active_lb.Text = "Active Profile";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(53)),((System.Byte)(69)),((System.Byte)(92)));
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.active_lb);
            this.Controls.Add(this.scanStatus_lb);
            this.Controls.Add(this.encry_lb);
            this.Controls.Add(this.auth_lb);
            this.Controls.Add(this.ssid_lb);
            this.Controls.Add(this.profileName_lb);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.Text = "StageToolClient";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Closed += new System.EventHandler(this.Form1_Closed);
            this.ResumeLayout(false);
        }
        #endregion
	}
}
