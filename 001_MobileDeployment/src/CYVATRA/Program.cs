/*
 * Runs a Windows CE command-line client that reads or applies groups of device settings and
 * handles boot-time deployment, choosing the work from its arguments. Main first creates the
 * CYVATRA folder and logs the assembly version. It then dispatches on one or two arguments to
 * CYVATRAGetSettings, CYVATRASetSettings or a Form1 window. On CleanBootKeep and Reboot it copies
 * CYVATRA and OEM folders from a storage card into \USER_DATA, applies settings through SetsAll,
 * runs AutoRun and signals a named boot-wait event. SetsAll turns Description.xml into one flag
 * per group and calls the matching setters in a fixed order, passing its Encryped flag on.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Serialization;

namespace CYVATRA
{
    static class Program
    {
      
        [DllImport("coredll.dll")]
        private static extern int SetCursor(bool cursorHandle);

        /// <summary>
        /// P/Invoke to coredll's CreateEvent. When a name is given and another process already
        /// created that event, the call opens the existing kernel object, so both sides share it.
        /// Main passes false for manual reset and for initial state, which gives an auto-reset
        /// event that starts unsignalled.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        public static extern IntPtr CreateEvent(
                    IntPtr lpEventAttributes,
                    bool bManualReset,
                    bool InitialState,
                    string lpName);

        /// <summary>
        /// EventModify is the coredll call that sits behind SetEvent and ResetEvent on this
        /// platform. The action code passed to it comes from CYVATRATransform.EVENT_SET rather than
        /// being written out here.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        public static extern bool EventModify(IntPtr hObject, int event_set);

        [MTAThread()]
        static void Main(string[] GetArg)
        {         
            // The getter and setter helpers are created up front, and each branch below uses only
            // the one it needs. CYVATRATrans supplies the logging, registry access and paths
            // (XMLpath, CYVATRAClientPath) used throughout Main.
            CYVATRAGetSettings CYVATRAGet = new CYVATRAGetSettings();
            CYVATRASetSettings CYVATRASet = new CYVATRASetSettings();
            CYVATRATransform CYVATRATrans = new CYVATRATransform();
            
            CYVATRATrans.WriteLog("\r\n");
            // The CYVATRA folder is created before anything else so the later log writes and XML reads
            // have a place to go.
            CYVATRATrans.CreateCYVATRAFolder();                             //Create CYVATRA Folder
            // The version is read from the running assembly's metadata and logged, so each run
            // records which client build wrote the entries that follow.
            string AppVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            CYVATRATrans.WriteLog("CYVATRAClient " + AppVersion + "\r\n");

            // A lone GetWav or GetProgram argument is expanded into a two-element array whose
            // second entry comes from the GetPath registry value. That lets it flow into the
            // two-argument dispatch below. Example: args {"GetWav"} become {"GetWav", <GetPath
            // value>}.
            if (GetArg.Length == 1 && (GetArg[0] == "GetWav" || GetArg[0] == "GetProgram"))
            {
                CYVATRATrans.WriteLog("Length start(" + GetArg.Length + ")\r\n");
                //AutoRun regis file path is GetWav ;  AutoRun regis Params is GetProgram
                string A = GetArg[0];
                // Replacing the array changes GetArg.Length to 2. That is what routes this case to
                // the Length == 2 branch instead of the single-argument branch.
                GetArg = new string[2];
                GetArg[0] = A;
                // GetRegistryStr fills GetArg[1] by reference. If it does not assign it, the
                // element keeps the null from the new array, and GetWav or GetProgram receives
                // that null.
                CYVATRATrans.GetRegistryStr(ref GetArg[1], "GetPath", "Software\\TalvaVel\\CYVATRAClient");
                CYVATRATrans.WriteLog("GetPath[" + GetArg[1] + "]\r\n");
                CYVATRATrans.WriteLog("Length end(" + GetArg.Length + ")\r\n");
            }

            
            // Two-argument commands are handled by an if/else chain in which the first matching
            // branch wins. Every SetSettings branch except All also requires its XML file in
            // XMLpath. When that file is absent, no later condition matches, so the command is
            // only logged above and nothing else happens.
            if (GetArg.Length == 2)
            {
                CYVATRATrans.WriteLog("[GetCommand] [" + GetArg[0] + " " + GetArg[1] + "]\r\n");

                //Timesync
                if (GetArg[0] == "SetSettings" && GetArg[1] == "TimeSync" && System.IO.File.Exists(CYVATRATrans.XMLpath + "\\Description.xml"))
                {
                    // TimeSync is gated on Description.xml rather than on an XML file of its own.
                    CYVATRASet.SetSettingsTimeSync();
                }

                //SetAll
                else if (GetArg[0] == "SetSettings" && GetArg[1] == "All")
                {
                    // SetSettings All hands the full argument array to Form1 and runs its message
                    // loop until that form closes. No XML file is checked before it starts.
                    Application.Run(new Form1(GetArg));

                }

                //GetAll
                else if (GetArg[0] == "GetSettings" && GetArg[1] == "All")
                {
                    // GetSettings All calls these getters one after another in this order. An
                    // exception from any of them is not caught in Main and ends the process run.
                    CYVATRAGet.GetSettingsDescription();
                    CYVATRAGet.GetSettingsAutoInstallation();
                    CYVATRAGet.GetSettingsAutoRun();
                    CYVATRAGet.GetSettingsBarcodeReader();
                    CYVATRAGet.GetSettingsButtonAssignment();
                    CYVATRAGet.GetSettingsComPortMapping();
                    CYVATRAGet.GetSettingsRFIDReader();
                    CYVATRAGet.GetSettingsNetwork();
                    CYVATRAGet.GetSettingsWirelessManager();
                    CYVATRAGet.GetSettingsSystemSetting();
                }

                //SetSettings
                else if (GetArg[0] == "SetSettings" && GetArg[1] == "AutoInstallation" && System.IO.File.Exists(CYVATRATrans.XMLpath + "\\AutoInstallation.xml"))
                {
                    // Command-line set calls pass false for both arguments. SetsAll instead passes
                    // the Encryped value it read from Description.xml.
                    CYVATRASet.SetSettingsAutoInstallation(false, false);
                }

                else if (GetArg[0] == "SetSettings" && GetArg[1] == "AutoRun" && System.IO.File.Exists(CYVATRATrans.XMLpath + "\\AutoRun.xml"))
                {
                    CYVATRASet.SetSettingsAutoRun(false, false);
                }

                else if (GetArg[0] == "SetSettings" && GetArg[1] == "BarcodeReader" && System.IO.File.Exists(CYVATRATrans.XMLpath + "\\BarcodeReader.xml"))
                {
                    CYVATRASet.SetSettingsBarcodeReader(false, false);
                }

                else if (GetArg[0] == "SetSettings" && GetArg[1] == "ButtonAssignment" && System.IO.File.Exists(CYVATRATrans.XMLpath + "\\ButtonAssignment.xml"))
                {
                    CYVATRASet.SetSettingsButtonAssignment(false, false);
                }

                else if (GetArg[0] == "SetSettings" && GetArg[1] == "CellularData" && System.IO.File.Exists(CYVATRATrans.XMLpath + "\\CellularData.xml"))
                {
                    CYVATRASet.SetSettingsCellularData(false, false);
                }

                else if (GetArg[0] == "SetSettings" && GetArg[1] == "ComPortMapping" && System.IO.File.Exists(CYVATRATrans.XMLpath + "\\ComPortMapping.xml"))
                {
                    CYVATRASet.SetSettingsComPortMapping(false, false);
                }

                else if (GetArg[0] == "SetSettings" && GetArg[1] == "RFIDReader" && System.IO.File.Exists(CYVATRATrans.XMLpath + "\\RFIDReader.xml"))
                {
                    CYVATRASet.SetSettingsRFIDReader(false, false);
                }

                else if (GetArg[0] == "SetSettings" && GetArg[1] == "Network" && System.IO.File.Exists(CYVATRATrans.XMLpath + "\\Network.xml"))
                {
                    CYVATRASet.SetSettingsNetwork(false, false);
                }

                else if (GetArg[0] == "SetSettings" && GetArg[1] == "WiFi" && System.IO.File.Exists(CYVATRATrans.XMLpath + "\\WiFi.xml"))
                {
                    // The WiFi command maps to SetSettingsWiFi_PHXWM, the same setter that SetsAll
                    // calls when its WiFi flag is set.
                    CYVATRASet.SetSettingsWiFi_PHXWM(false, false);
                }

                else if (GetArg[0] == "SetSettings" && GetArg[1] == "WirelessManager" && System.IO.File.Exists(CYVATRATrans.XMLpath + "\\WirelessManager.xml"))
                {
                    CYVATRASet.SetSettingsWirelessManager(false, false);
                }

                //GetSettings
                else if (GetArg[0] == "GetSettings" && GetArg[1] == "Description")
                {
                    CYVATRAGet.GetSettingsDescription();
                }

                else if (GetArg[0] == "GetSettings" && GetArg[1] == "AutoInstallation")
                {
                    CYVATRAGet.GetSettingsAutoInstallation();
                }

                else if (GetArg[0] == "GetSettings" && GetArg[1] == "AutoRun")
                {
                    CYVATRAGet.GetSettingsAutoRun();
                }

                else if (GetArg[0] == "GetSettings" && GetArg[1] == "BarcodeReader")
                {
                    CYVATRAGet.GetSettingsBarcodeReader();
                }

                else if (GetArg[0] == "GetSettings" && GetArg[1] == "ButtonAssignment")
                {
                    CYVATRAGet.GetSettingsButtonAssignment();
                }

                else if (GetArg[0] == "GetSettings" && GetArg[1] == "ComPortMapping")
                {
                    CYVATRAGet.GetSettingsComPortMapping();
                }

                else if (GetArg[0] == "GetSettings" && GetArg[1] == "RFIDReader")
                {
                    CYVATRAGet.GetSettingsRFIDReader();
                }

                else if (GetArg[0] == "GetSettings" && GetArg[1] == "Network")
                {
                    CYVATRAGet.GetSettingsNetwork();
                }

                else if (GetArg[0] == "GetSettings" && GetArg[1] == "WirelessManager")
                {
                    CYVATRAGet.GetSettingsWirelessManager();
                }

                else if (GetArg[0] == "GetSettings" && GetArg[1] == "SystemSetting")
                {
                    CYVATRAGet.GetSettingsSystemSetting();
                }

                else if (GetArg[0] == "GetWav")
                {
                    // GetWav and GetProgram match on the first argument alone. Any second
                    // argument, including the registry path filled in above, is passed through
                    // unchanged.
                    CYVATRAGet.GetWav(GetArg[1]);
                }

                else if (GetArg[0] == "GetProgram")
                {
                    CYVATRAGet.GetProgram(GetArg[1]);
                }
            }

            else if (GetArg.Length == 1)
            {
                // Single-argument commands are handled here. A lone GetWav or GetProgram never
                // reaches this point because it was expanded to two arguments above. An unknown
                // single command is logged and then ignored. Any other argument count, including
                // none, falls to the final else and is logged as an error command.
                CYVATRATrans.WriteLog("[GetCommand] [" + GetArg[0] + "]\r\n");

                if (GetArg[0] == "GetAppInfo")
                {
                    CYVATRAGet.GetAppInfo();
                }
                else if (GetArg[0] == "CleanBootKeep")
                {
                    // Resetting CYVATRAStatus to 0 before any other work lets AutoRun run once after
                    // this boot even if a later step throws.
                    CYVATRATrans.SetRegistryInt(0, "CYVATRAStatus", CYVATRATrans.CYVATRAClientPath);   //Set key for Run AutoRUN once
                    // Everything from the card check through RunAutoRun shares one try block. A
                    // failure in a copy or in SetsAll therefore skips the remaining steps,
                    // including RunAutoRun, and only the exception message is logged.
                    try
                    {
                        // Lists the folders at the file-system root. A card is detected by finding
                        // its folder name in that list, not by asking a storage driver.
                        System.IO.DirectoryInfo directory = new System.IO.DirectoryInfo("\\");                 //get path directory information
                        System.IO.DirectoryInfo[] ROOT = directory.GetDirectories();                                                    //get directory list

                        bool IsStorageCard = false;
                        for (int i = 0; i < ROOT.Length; i++)                                                                           //process directory list
                        {
                            // This is an exact, case-sensitive comparison, so a card shown under
                            // any other folder name is treated as absent.
                            if (ROOT[i].Name == "Storage Card")
                            {
                                IsStorageCard = true;
                                break;
                            }
                        }

                        if (IsStorageCard)
                        {
                            CYVATRATrans.WriteLog("[CleanBootKeep] Have SD Card \r\n");
                            if (System.IO.Directory.Exists(@"\Storage Card\CYVATRA"))
                            {
                                // The copy into \USER_DATA happens before SetsAll, so the
                                // deployment reads the files just brought from the card, provided
                                // XMLpath lies inside the copied CYVATRA folder.
                                CYVATRATrans.DirectoryCopy(@"\Storage Card\CYVATRA\", @"\USER_DATA\CYVATRA\", true);
                                CYVATRATrans.WriteLog("[CleanBootKeep] [SDtoUserData] Copy CYVATRA Folder to User Data\r\n");
                            }
                            else CYVATRATrans.WriteLog("[CleanBootKeep] There is not File path (" + @"\Storage Card\CYVATRA\" + ">" + "\r\n");

                            if (System.IO.Directory.Exists(@"\Storage Card\OEM"))
                            {
                                CYVATRATrans.DirectoryCopy(@"\Storage Card\OEM\", @"\USER_DATA\OEM\", true);
                                CYVATRATrans.WriteLog("[CleanBootKeep] [SDtoUserData] Copy OEM Folder to User Data\r\n");
                            }
                            else CYVATRATrans.WriteLog("[CleanBootKeep] There is not File path (" + @"\Storage Card\OEM\" + ">" + "\r\n");

                            CYVATRATrans.WriteLog("[CleanBootKeep] Start<Deploy>\r\n");
                            // CleanBootKeep calls SetsAll whether or not a card is present.
                            // Settings already in \USER_DATA are therefore applied again on every
                            // CleanBootKeep run.
                            SetsAll();
                            CYVATRATrans.WriteLog("[CleanBootKeep] OK<Deploy>\r\n");
                        }
                        else
                        {
                            CYVATRATrans.WriteLog("[CleanBootKeep] No SD Card \r\n");
                            CYVATRATrans.WriteLog("[CleanBootKeep] Start<Deploy>\r\n");
                            SetsAll();
                            CYVATRATrans.WriteLog("[CleanBootKeep] OK<Deploy>\r\n");
                        }

                        CYVATRATrans.WriteLog("[CleanBootKeep] Start<Run AutoRun>\r\n");
                        // RunAutoRun is called after SetsAll, so it sees any AutoRun settings that
                        // SetsAll has just applied.
                        CYVATRATrans.RunAutoRun();
                        CYVATRATrans.WriteLog("[CleanBootKeep] OK<Run AutoRun>\r\n");
                    }
                    catch (Exception ex)
                    {
                        // Only ex.Message is logged, without the exception type or stack.
                        CYVATRATrans.WriteLog("Exception<CleanBootKeep>, Exception: " + ex.Message + "\r\n");
                    }

                    // The event is signalled even after an exception so a process waiting on
                    // CYVATRA_BOOT_WAIT_EVENT is not left blocked.
                    IntPtr hEvent = CreateEvent((IntPtr)0, false, false, "CYVATRA_BOOT_WAIT_EVENT");
                    EventModify(hEvent, CYVATRATransform.EVENT_SET);
                    CYVATRATrans.WriteLog("[CleanBootKeep] Send CYVATRAClient event\r\n");
                }
                else if (GetArg[0] == "Reboot")
                {
                    CYVATRATrans.SetRegistryInt(0, "CYVATRAStatus", CYVATRATrans.CYVATRAClientPath);   //Set key for Run AutoRUN once
                    // Reboot repeats the CleanBootKeep card check and folder copies, with two
                    // differences. It deploys only when the card holds a CYVATRA folder, and with
                    // no card it runs AutoRun without deploying anything.
                    try
                    {                       
                        System.IO.DirectoryInfo directory = new System.IO.DirectoryInfo("\\");                 //get path directory information
                        System.IO.DirectoryInfo[] ROOT = directory.GetDirectories();                                                    //get directory list     
                        
                        bool IsStorageCard = false;
                        for (int i = 0; i < ROOT.Length; i++)                                                                           //process directory list
                        {
                            if (ROOT[i].Name == "Storage Card")
                            {
                                IsStorageCard = true;
                                break;
                            }
                        }

                        if (IsStorageCard)
                        {
                            CYVATRATrans.WriteLog("[Reboot] Have SD Card \r\n");
                            if (System.IO.Directory.Exists(@"\Storage Card\CYVATRA"))
                            {
                                CYVATRATrans.DirectoryCopy(@"\Storage Card\CYVATRA\", @"\USER_DATA\CYVATRA\", true);
                                CYVATRATrans.WriteLog("[Reboot] [SDtoUserData] Copy CYVATRA Folder to User Data\r\n");
                            }
                            else CYVATRATrans.WriteLog("[Reboot] There is not File path (" + @"\Storage Card\CYVATRA\" + ">" + "\r\n");

                            if (System.IO.Directory.Exists(@"\Storage Card\OEM"))
                            {
                                CYVATRATrans.DirectoryCopy(@"\Storage Card\OEM\", @"\USER_DATA\OEM\", true);
                                CYVATRATrans.WriteLog("[Reboot] [SDtoUserData] Copy OEM Folder to User Data\r\n");
                            }
                            else CYVATRATrans.WriteLog("[Reboot] There is not File path (" + @"\Storage Card\OEM\" + ">" + "\r\n");

                            // On Reboot, settings are deployed only when the card holds an CYVATRA
                            // folder, so a plain reboot without new settings does not apply them
                            // again.
                            if (System.IO.Directory.Exists(@"\Storage Card\CYVATRA"))
                            {
                                CYVATRATrans.WriteLog("[Reboot] Start<Deploy>\r\n");
                                SetsAll();
                                CYVATRATrans.WriteLog("[Reboot] OK<Deploy>\r\n");
                            }
                            else CYVATRATrans.WriteLog("[Reboot] Not<Deploy>\r\n");

                            CYVATRATrans.WriteLog("[Reboot] Start<Run AutoRun>\r\n");
                            CYVATRATrans.RunAutoRun();
                            CYVATRATrans.WriteLog("[Reboot] OK<Run AutoRun>\r\n");
                        }
                        else
                        {
                            CYVATRATrans.WriteLog("[Reboot] No SD Card \r\n");
                            CYVATRATrans.WriteLog("[Reboot] Start<Run AutoRun>\r\n");
                            CYVATRATrans.RunAutoRun();
                            CYVATRATrans.WriteLog("[Reboot] OK<Run AutoRun>\r\n");
                            // With no card this returns early, so the boot-wait event is signalled
                            // here before returning, as on every other Reboot and CleanBootKeep
                            // path.
                            IntPtr hNoCardEvent = CreateEvent((IntPtr)0, false, false, "CYVATRA_BOOT_WAIT_EVENT");
                            EventModify(hNoCardEvent, CYVATRATransform.EVENT_SET);
                            CYVATRATrans.WriteLog("[Reboot] Send CYVATRAClient event\r\n");
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        CYVATRATrans.WriteLog("Exception<Reboot>, Exception: " + ex.Message + "\r\n");
                    }
                    // This is reached after the card path or after any caught exception, including
                    // one thrown on the no-card path before its return.
                    IntPtr hEvent = CreateEvent((IntPtr)0, false, false, "CYVATRA_BOOT_WAIT_EVENT");
                    EventModify(hEvent, CYVATRATransform.EVENT_SET);
                    CYVATRATrans.WriteLog("[Reboot] Send CYVATRAClient event\r\n");
                }
            }
            else CYVATRATrans.WriteLog("[GetCommand] [Error Command]" + "\r\n");
        }

        /// <summary>
        /// Reads Description.xml from XMLpath into one flag per settings group, then calls each
        /// enabled group's setter in a fixed order that does not depend on the XML. Every flag
        /// starts false, so a missing file or a failed deserialization applies nothing. Flags
        /// already copied before a later throw keep their values, and their groups still run.
        /// CleanBootKeep and Reboot call it.
        /// </summary>
        public static void SetsAll()
        {
            // SetsAll uses its own CYVATRATransform instance, separate from the one in Main, for
            // XMLpath and logging.
            CYVATRATransform CYVATRATrans = new CYVATRATransform();
            #region MyRegion
            bool AutoInstallation = false, AutoRun = false, BarcodeReader = false, ButtonAssignment = false, CellularData = false, ComPortMapping = false
               , Network = false, RFIDReader = false, WiFi = false, WirelessManager = false;
            
            bool SystemSetting = false;
            bool Encryped = false,KillALLStatus = false, FileTransfer = false, Reboot = false;
            
            try
            {
                if (System.IO.File.Exists(CYVATRATrans.XMLpath + "\\Description.xml"))
                {
                    XmlSerializer t = null;
                    // The stream is opened for reading only; another writer holding the file
                    // still makes the open fail and skip every group.
                    System.IO.Stream FileStream = System.IO.File.Open(CYVATRATrans.XMLpath + "\\Description.xml", System.IO.FileMode.Open, System.IO.FileAccess.Read);

                    // This instance only supplies the type for XmlSerializer and is replaced by
                    // the deserialized object two lines below.
                    MobileDeployment.Description deserialization = new MobileDeployment.Description();
                    t = new System.Xml.Serialization.XmlSerializer(deserialization.GetType());
                    // Deserialize maps the root element onto MobileDeployment.Description.
                    // Malformed XML or a mismatched root throws InvalidOperationException, which
                    // the catch below logs, and no flag has been set by then.
                    deserialization = (MobileDeployment.Description)t.Deserialize((System.IO.Stream)FileStream);
                    MobileDeployment.Description allSettings = deserialization;

                    // Encryped is forwarded to every setter called below, and the log line labels
                    // it Decrypt.
                    if (allSettings.Encryped) Encryped = true;
                    else Encryped = false;

                    if (allSettings.FileTransfer) FileTransfer = true;
                    else FileTransfer = false;

                    if (allSettings.AutoInstallation) AutoInstallation = true;
                    else AutoInstallation = false;

                    if (allSettings.AutoRun) AutoRun = true;
                    else AutoRun = false;

                    if (allSettings.BarcodeReader) BarcodeReader = true;
                    else BarcodeReader = false;

                    if (allSettings.ButtonAssignment) ButtonAssignment = true;
                    else ButtonAssignment = false;

                    if (allSettings.CellularData) CellularData = true;
                    else CellularData = false;

                    // Three XML fields have names different from their flags: ComPort feeds
                    // ComPortMapping, Wireless feeds WirelessManager, and Setting feeds
                    // SystemSetting.
                    if (allSettings.ComPort) ComPortMapping = true;
                    else ComPortMapping = false;
                    if (allSettings.Network) Network = true;
                    else Network = false;
                    if (allSettings.RFIDReader) RFIDReader = true;
                    else RFIDReader = false;
                    if (allSettings.WiFi) WiFi = true;
                    else WiFi = false;
                    if (allSettings.Wireless) WirelessManager = true;
                    else WirelessManager = false;
                    if (allSettings.Setting) SystemSetting = true;
                    else SystemSetting = false;

                    if (allSettings.Reboot) Reboot = true;
                    else Reboot = false;
                    
                    // The value of each flag is logged after parsing, so the log shows which
                    // groups were selected before any setter runs.
                    CYVATRATrans.WriteLog("[DescriptionStatus] Decrypt (" + Encryped.ToString() + ")" + "\r\n");
                    CYVATRATrans.WriteLog("[DescriptionStatus] FileTransfer (" + FileTransfer.ToString() + ")" + "\r\n");
                    CYVATRATrans.WriteLog("[DescriptionStatus] AutoInstallation (" + AutoInstallation.ToString() + ")" + "\r\n");
                    CYVATRATrans.WriteLog("[DescriptionStatus] AutoRun (" + AutoRun.ToString() + ")" + "\r\n");
                    CYVATRATrans.WriteLog("[DescriptionStatus] BarcodeReader (" + BarcodeReader.ToString() + ")" + "\r\n");
                    CYVATRATrans.WriteLog("[DescriptionStatus] ButtonAssignment (" + ButtonAssignment.ToString() + ")" + "\r\n");
                    CYVATRATrans.WriteLog("[DescriptionStatus] CellularData (" + CellularData.ToString() + ")" + "\r\n");
                    CYVATRATrans.WriteLog("[DescriptionStatus] ComPortMapping (" + ComPortMapping.ToString() + ")" + "\r\n");
                    CYVATRATrans.WriteLog("[DescriptionStatus] Network (" + Network.ToString() + ")" + "\r\n");
                    CYVATRATrans.WriteLog("[DescriptionStatus] RFIDReader (" + RFIDReader.ToString() + ")" + "\r\n");
                    CYVATRATrans.WriteLog("[DescriptionStatus] WiFi (" + WiFi.ToString() + ")" + "\r\n");
                    CYVATRATrans.WriteLog("[DescriptionStatus] WirelessManager (" + WirelessManager.ToString() + ")" + "\r\n");
                    CYVATRATrans.WriteLog("[DescriptionStatus] Settings (" + SystemSetting.ToString() + ")" + "\r\n");
                    CYVATRATrans.WriteLog("[DescriptionStatus] Reboot (" + Reboot.ToString() + ")" + "\r\n");
                    
                    FileStream.Close();
                    t = null;
                }
                else
                {
                    // A missing file is only logged. The path in this message is fixed text and is
                    // not built from XMLpath.
                    CYVATRATrans.WriteLog("File path (\\USER_DATA\\CYVATRA\\Settings\\)  not found <Description.xml>" + "\r\n");
                }
                #endregion

            }
            catch (Exception ex)
            {
                CYVATRATrans.WriteLog("Exception<DescriptionData>, Exception: " + ex.Message + "\r\n");
            }

            // The setters run outside the try, so an exception from one of them propagates to the
            // caller. In CleanBootKeep and Reboot it lands in their catch, which skips the
            // remaining setters and RunAutoRun.
            CYVATRASetSettings CYVATRASet = new CYVATRASetSettings();

            // Example: a Description with AutoRun and WiFi true and Encryped false leads to
            // SetSettingsAutoRun(false, false), then SetSettingsWiFi_PHXWM(false, false), and
            // nothing else.
            if (AutoInstallation) CYVATRASet.SetSettingsAutoInstallation(Encryped, KillALLStatus);

            if (AutoRun) CYVATRASet.SetSettingsAutoRun(Encryped, KillALLStatus);

            if (BarcodeReader) CYVATRASet.SetSettingsBarcodeReader(Encryped, KillALLStatus);

            if (ButtonAssignment) CYVATRASet.SetSettingsButtonAssignment(Encryped, KillALLStatus);

            if (CellularData) CYVATRASet.SetSettingsCellularData(Encryped, KillALLStatus);

            if (ComPortMapping) CYVATRASet.SetSettingsComPortMapping(Encryped, KillALLStatus);

            // FileTransfer runs between ComPortMapping and Network in this sequence, so moving it
            // changes which groups are applied before it.
            if (FileTransfer) CYVATRASet.FileTransfer(Encryped, KillALLStatus);

            if (Network) CYVATRASet.SetSettingsNetwork(Encryped, KillALLStatus);

            if (RFIDReader) CYVATRASet.SetSettingsRFIDReader(Encryped, KillALLStatus);

            if (WiFi) CYVATRASet.SetSettingsWiFi_PHXWM(Encryped, KillALLStatus);

            if (WirelessManager) CYVATRASet.SetSettingsWirelessManager(Encryped, KillALLStatus);

            if (SystemSetting) CYVATRASet.SetSettingsSystemSetting(Encryped, KillALLStatus);

        }
    }
}
