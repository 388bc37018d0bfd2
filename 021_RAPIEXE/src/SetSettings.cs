/*
 * Applies a device configuration package, where each public method handles one feature. Each
 * method first checks that Description.xml exists and reads it. It then reads that feature's XML,
 * decrypting it when Description.Encryped is set. Finally it pushes the values to the device
 * through the Member, ReaderTool, RFIDTool, IpHelper, Win32 and registry calls. Every failure the
 * methods detect is written to Log and reported by adding the feature's name to the shared static
 * errorList, which callers read through GetErrorList. All runs the feature methods in a fixed
 * order, gated by the feature flags in the Description. Most methods catch their own exceptions,
 * so one failing feature does not stop the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using NetworkSet;
using ButtonAssignment;

namespace RAPI_EXE
{
    partial class SetSettings
    {
        /// <summary>
        /// Exit code that GetExitCodeProcess reports while the process is still running.
        /// AutoInstallation seeds its exit-code variable with it, so the polling loop runs at least
        /// once, and it keeps polling for as long as the installer still reports it.
        /// </summary>
        const int STILL_ACTIVE = 0x00000103;
        /// <summary>
        /// Shared record of failed features, kept for the life of the process. Each failure path
        /// appends the feature name, so one call can add the same name more than once. For example,
        /// ButtonAssignmentFunction adds "ButtonAssignment" once for every button the device
        /// rejects. No method here removes entries.
        /// </summary>
        private static List<string> errorList = new List<string>();
        /// <summary>
        /// Returns the live errorList reference, not a copy. A caller therefore sees names added by
        /// later calls, and any change the caller makes to the list is seen by the methods of this
        /// class.
        /// </summary>
        public static List<string> GetErrorList()
        {
            return errorList ;
        }

        /// <summary>
        /// Checks that Description.xml is present and can be deserialized. The deserialized object
        /// is not used afterwards. Unlike most methods here, this one has no try/catch, so an
        /// exception thrown by XmlTool.Read goes to the caller.
        /// </summary>
        public static void Description()
        {
            Log log = new Log();
            // When the file exists the method returns straight after reading it. Only the
            // missing-file path below logs and records an error.
            if (UserDataInfo.DescriptionXML.Exists)
            {
                Description description = new Description();
                description = (Description)XmlTool.Read<Description>(UserDataInfo.DescriptionXML.FullName);
                return;
            }
            log.WriteLog("SetSettings Description", "Read Description.xml", "File not found");
            errorList.Add("Description");
        }

        /// <summary>
        /// Installs every package listed in AutoInstallation.xml, one at a time. For each package
        /// it starts the installer process and polls until that process exits, so the next package
        /// starts only after the previous one has finished. It needs Description.xml to decide
        /// whether the list is encrypted.
        /// </summary>
        public static void AutoInstallation()
        {
            Log log = new Log();
            try
            {

                // Both files must exist. A missing Description.xml and a missing
                // AutoInstallation.xml both record the same "AutoInstallation" error name, and
                // only the log text tells the two apart.
                if (UserDataInfo.DescriptionXML.Exists)
                {
                    Description description = new Description();
                    description = (Description)XmlTool.Read<Description>(UserDataInfo.DescriptionXML.FullName);
                    if (UserDataInfo.AutoInstallationXML.Exists)
                    {
                        
                        InstallationList AutoInstalltions = new InstallationList();
                        Installation AutoInstallation = new Installation();
                        // Description.Encryped chooses how every feature file in this class is
                        // loaded. When it is set, the file goes through
                        // XmlTool.DecryptAndDeserialize with the runtime type of the freshly built
                        // empty object. Otherwise it goes through the generic XmlTool.Read. The
                        // same pattern repeats in every loader below.
                        if (description.Encryped)
                        {
                            AutoInstalltions = (InstallationList)XmlTool.DecryptAndDeserialize(AutoInstalltions.GetType(), UserDataInfo.AutoInstallationXML.FullName);
                        }
                        else
                        {
                            AutoInstalltions = (InstallationList)XmlTool.Read<InstallationList>(UserDataInfo.AutoInstallationXML.FullName);
                        }
                        // Runs in list order and blocks on each installer. An empty list installs
                        // nothing and records no error.
                        for (int i = 0; i < AutoInstalltions.Count; i++)
                        {
                            // Scratch buffer handed to the Win32.CreateProcess wrapper for each
                            // package. The result is never read after the call.
                            byte[] cmdLine = new byte[128];
                            Win32.ProcessInfo processInfo = new Win32.ProcessInfo();

                            // Runs the installer with a fixed option string. The package path goes
                            // in double quotes so that a path containing spaces stays one
                            // argument. The null IntPtr values fill the security, environment and
                            // directory slots that the wrapper accepts.
                            int iResult = Win32.CreateProcess("windows\\wceload.exe",
                                        " /delete 0 /noui \"" + AutoInstalltions[i].FilePath + "\"",
                                        new IntPtr(), new IntPtr(), 0, 0, new IntPtr(), new IntPtr(), cmdLine, processInfo);
                            // A positive result means the process started, and only then is the
                            // "Installing" line logged. On a zero result nothing is logged, the
                            // polling loop below is skipped, and the loop moves on to the next
                            // package.
                            if (iResult > 0)
                            {
                                log.WriteLog("SetSettings AutoInstallation", "Installing " +
                                    AutoInstalltions[i].Filename, "");
                            }

                            // Starting from STILL_ACTIVE makes the while condition true on the
                            // first pass whenever CreateProcess succeeded.
                            int ExitCode = STILL_ACTIVE;
                            // Stops when GetExitCodeProcess fails, which sets iResult to 0 or
                            // less, or when a real exit code arrives. The break after handle
                            // cleanup also ends it.
                            while (iResult > 0 && ExitCode == STILL_ACTIVE)
                            {
                                // Updates ExitCode in place through the ref argument. iResult
                                // tells whether the query itself worked, separately from the
                                // installer's own outcome.
                                iResult = Win32.GetExitCodeProcess(
                                    processInfo.hProcess, ref ExitCode);
                                if (iResult > 0)
                                {
                                    if (ExitCode == STILL_ACTIVE)
                                    {
                                        // Polls every 50 ms instead of blocking on the handle. A
                                        // package that takes 10 seconds therefore costs about 200
                                        // GetExitCodeProcess calls.
                                        System.Threading.Thread.Sleep(50);
                                    }
                                    else
                                    {
                                        // Exit code 0 is logged as Success. Any other finished
                                        // code is logged as Fail but does not add to errorList, so
                                        // an installer that fails still counts as a success for
                                        // the feature.
                                        if (ExitCode == 0)
                                        {
                                            log.WriteLog("SetSettings AutoInstallation", "Installed", "Success");
                                        }
                                        else
                                        {
                                            log.WriteLog("SetSettings AutoInstallation", "Installed", "Fail");
                                        }
                                        // Both the thread and the process handles from the process
                                        // information are released once the exit code is known,
                                        // before the loop moves on to the next package.
                                        Win32.CloseHandle(processInfo.hThread);
                                        Win32.CloseHandle(processInfo.hProcess);
                                        break;
                                    }
                                }
                                else
                                {
                                    // The Win32 error is read after a failed status query. Because
                                    // iResult is now zero or less, the while condition ends
                                    // polling for this package on its next test.
                                    int iError = Marshal.GetLastWin32Error();
                                }
                            }
                        }
                    }
                    else
                    {
                        // Missing list file: the error is logged and recorded. Installation stops
                        // here without touching the device.
                        log.WriteLog("Settings AuotInstallation", "Read AutoInstallation.xml", "File not found");
                        errorList.Add("AutoInstallation");
                    }
                }
                else
                {
                    log.WriteLog("Settings AuotInstallation", "Read Description", "File not found");
                    errorList.Add("AutoInstallation");
                }
            }
            catch (Exception ex)
            {
                // Any exception, whether from deserializing or from process creation, ends the
                // whole loop. Packages after the one that threw are not attempted.
                log.WriteLog("SetSettings AutoInstallation", "Exception", ex.ToString());
                errorList.Add("AutoInstallation");
            }
            
        }

        /// <summary>
        /// Writes the AutoRun.xml entries into the registry under the OEM AutoRun key. It writes a
        /// delay, a file count and one numbered subkey per file, holding the path and an enable
        /// flag.
        /// </summary>
        public static void AutoRun()
        {
            Log log = new Log();
            try
            {
                if (UserDataInfo.DescriptionXML.Exists)
                {
                    Description description = new Description();
                    description = (Description)XmlTool.Read<Description>(UserDataInfo.DescriptionXML.FullName);
                    if (UserDataInfo.AutoRunXML.Exists)
                    {
                        OperationDefinition AutoRun = new OperationDefinition();
                        if (description.Encryped)
                        {
                            AutoRun = (OperationDefinition)XmlTool.DecryptAndDeserialize(AutoRun.GetType(), UserDataInfo.AutoRunXML.FullName);
                        }
                        else
                        {
                            AutoRun = (OperationDefinition)XmlTool.Read<OperationDefinition>(UserDataInfo.AutoRunXML.FullName);
                        }
                        // All writes go under HKEY_LOCAL_MACHINE, and the key is flushed and
                        // closed at the end of the method.
                        RegistryKey key = Registry.LocalMachine;
                        // If the key cannot be opened for
                        // writing it is created, so the values below always have a target.
                        RegistryKey subKey = key.OpenSubKey("Software\\TalvaVel\\AutoExecution\\AutoRun\\OEM", true);
                        if (subKey == null)
                            subKey = key.CreateSubKey("Software\\TalvaVel\\AutoExecution\\AutoRun\\OEM");
                        // The delay and the count are written to the OEM key itself, before any
                        // per-file subkey exists.
                        subKey.SetValue("AutoRunDelay", AutoRun.Delay);
                        // Number holds the count of files in this package. A FileN subkey left
                        // over from an earlier, longer list is not removed by this method. For
                        // example, after an earlier run with three files, File3 stays in place
                        // even when Number is now 2.
                        subKey.SetValue("Number", AutoRun.FileList.Count);
                        for (int i = 0; i < AutoRun.FileList.Count; i++)
                        {
                            // The OEM key is reopened on every pass because subKey is overwritten
                            // with the child key at the end of the previous pass.
                            subKey = key.OpenSubKey("Software\\TalvaVel\\AutoExecution\\AutoRun\\OEM", true);
                            // Subkey names are 1-based. Two files produce File1 and File2, and
                            // CreateSubKey opens a subkey that already exists instead of failing.
                            subKey = subKey.CreateSubKey("File" + (i + 1).ToString());
                            if (subKey != null)
                            {
                                subKey.SetValue("Name", AutoRun.FileList[i].FilePath);
                                // Every listed file is enabled, because the package has no
                                // per-file enable value to apply.
                                subKey.SetValue("Enable", 1);
                            }
                        }
                        // These calls act on whatever subKey last points to. That is the last
                        // FileN subkey, or the OEM key itself when the file list is empty.
                        subKey.Flush();
                        key.Flush();
                        subKey.Close();
                        key.Close();
                    }
                    else
                    {
                        // A missing AutoRun.xml leaves the registry untouched.
                        log.WriteLog("SetSettings AutoRun", "Read AutoRun.xml", "File not found");
                        errorList.Add("AutoRun");
                    }

                }
                else
                {
                    log.WriteLog("SetSettings AutoRun", "Read Description.xml", "File not found");
                    errorList.Add("AutoRun");
                }

            }
            catch (Exception ex)
            {
                // A registry exception, for example an access failure, is logged and the method
                // records "AutoRun".
                log.WriteLog("SetSettings AutoRun", "Exception", ex.ToString());
                errorList.Add("AutoRun");
            }
            
        }

        /// <summary>
        /// Turns a string of hex digit pairs into one character per byte. Prefixes, suffixes and
        /// masks come from the XML in this form. For example, "0D0A" gives two characters, codes 13
        /// and 10. An empty string gives an empty result.
        /// </summary>
        public static string HexToString(string input)
        {
            int length = input.Length;
            string answer = string.Empty;
            // Steps two characters at a time. An odd-length input makes Substring run past the end
            // on its last pair and throw ArgumentOutOfRangeException, which ends the feature
            // method that called it in its catch block.
            for (int i = 0; i < length; i++, i++)
            {
                // Each pair is read as base 16, and the "0x" prefix is accepted by Convert.ToInt32
                // with base 16. For example, "4A" gives 74, and the result always fits in a byte.
                int intValue = Convert.ToInt32("0x" + input.Substring(i, 2), 16);
                byte b = Convert.ToByte(intValue);
                // Only the first byte of the 256-byte buffer is decoded. ASCII decoding maps bytes
                // above 0x7F to a replacement character, so such pairs do not come back as their
                // own code.
                byte[] buffer = new byte[256];
                buffer[0] = b;
                string s = System.Text.Encoding.ASCII.GetString(buffer, 0, 1);
                // String concatenation in a loop, so an n-byte value builds n intermediate
                // strings, which costs little for the short prefixes used here.
                answer += s;
            }
            return answer;
        }

        /// <summary>
        /// Programs the scan engine from BarcodeReader.xml. It first checks that the device's
        /// reader type, taken from the first DevCFG character of GetSysInfo, matches
        /// Description.ReaderID. It then sends every setting group through the engine1D_SE955 calls
        /// or the engine2D_SE4500 calls, depending on that type. Each group's failure is logged
        /// with GetErrorCode and does not stop the later groups, so a partly applied reader is
        /// possible.
        /// </summary>
        public static void BarcodeReader()
        {
            Log log = new Log();
            try
            {
                if (UserDataInfo.DescriptionXML.Exists)
                {
                    // Get system information
                    Member.SysInfo SysInfo = new Member.SysInfo();
                    // For the Member API a return of 1 means success, while for the ReaderTool
                    // calls below a return of 1 means failure. Keep the two conventions apart when
                    // adding checks.
                    int iResult = Member.GetSysInfo(ref SysInfo);
                    int iDevCFG;
                    Description description;
                    if (iResult == 1)
                    {
                        // DevCFG[0] is read as a single hex digit. For example, "4" gives 4 and
                        // "B" gives 11. The same parsing is repeated in every branch test below.
                        iDevCFG = Convert.ToInt32(SysInfo.DevCFG[0].ToString(),16);
                        description = new Description();
                        description = (Description)XmlTool.Read<Description>(UserDataInfo.DescriptionXML.FullName);
                        if (UserDataInfo.BarcodeReaderXML.Exists)
                        {
                            ReaderDefinition BarcodeReaderDefinition = new ReaderDefinition();
                            if (description.Encryped)
                            {
                                BarcodeReaderDefinition = (ReaderDefinition)XmlTool.DecryptAndDeserialize(BarcodeReaderDefinition.GetType(), UserDataInfo.BarcodeReaderXML.FullName);
                            }
                            else
                            {
                                BarcodeReaderDefinition = (ReaderDefinition)XmlTool.Read<ReaderDefinition>(UserDataInfo.BarcodeReaderXML.FullName);
                            }
                            // Device types 2 and 1 share ReaderID 1, so a type-2 device accepts a
                            // package built for ReaderID 1. Every other type must match its own
                            // number exactly, for example 11 to 11.
                            if (iDevCFG == 2)
                            {
                                iDevCFG = 1;
                            }
                            // A package built for a different reader type is rejected as a whole,
                            // below, with nothing sent to the engine.
                            if (iDevCFG == description.ReaderID)
                            {
                                // Types 1, 2, 4 and 8 take the branch whose symbology calls go to
                                // engine1D_SE955. Types 3, 5, 7 and 11 take the engine2D_SE4500
                                // branch further down. Any other matching type sends no settings
                                // and records no error.
                                if (Convert.ToInt32(SysInfo.DevCFG[0].ToString(), 16) == 1 || Convert.ToInt32(SysInfo.DevCFG[0].ToString(), 16) == 2 || Convert.ToInt32(SysInfo.DevCFG[0].ToString(), 16) == 4 || Convert.ToInt32(SysInfo.DevCFG[0].ToString(), 16) == 8)
                                {
                                    // Output settings are copied into locals because every
                                    // ReaderTool call takes its values by ref and may write back
                                    // into them. The definition object itself is not handed to the
                                    // engine.
                                    int iKB = BarcodeReaderDefinition.mOutput.Keyboard;
                                    int iAutoEnter = BarcodeReaderDefinition.mOutput.AutoEnter;
                                    int iAutoEnterChar = BarcodeReaderDefinition.mOutput.AutoEnterChar;
                                    int iCodeType = Convert.ToInt32(BarcodeReaderDefinition.mOutput.CodeType);
                                    int iCodeLength = Convert.ToInt32(BarcodeReaderDefinition.mOutput.CodeLength);
                                    // Prefix and Suffix arrive as hex pairs and are decoded to raw
                                    // characters before sending, so "0D" becomes a single
                                    // carriage-return character.
                                    string sPrefix = HexToString(BarcodeReaderDefinition.mOutput.Prefix);
                                    string sSuffix = HexToString(BarcodeReaderDefinition.mOutput.Suffix);
                                    int iDelim = BarcodeReaderDefinition.mOutput.Delim;

                                    // WRITE_PARAM makes each ReaderTool call push the given values
                                    // to the engine. The same functions are used with READ_PARAM
                                    // where this file needs to read values back.
                                    iResult = ReaderTool.other.DataOutputSettingsEx(ReaderTool.WRITE_PARAM, ref iKB, ref iAutoEnter, ref iAutoEnterChar,
                                    ref iCodeType, ref iCodeLength, ref sPrefix, ref sSuffix, ref iDelim);
                                    // On failure the engine's error code is logged and the method
                                    // carries on with the next setting group. This failure does
                                    // not add "BarcodeReader" to errorList.
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader DataOutputSettingsEx", "Error:" + iErr.ToString());
                                    }
                                    int iBeeper = BarcodeReaderDefinition.mNotification.BeeperIndex;
                                    int iVibratorEnable = Convert.ToInt32(BarcodeReaderDefinition.mNotification.VibratorEnable);
                                    int iVibratorDuration = BarcodeReaderDefinition.mNotification.VibratorDuration;
                                    int iLED = Convert.ToInt32(BarcodeReaderDefinition.mNotification.LEDEnable);
                                    // Beeper, vibrator and LED settings go in one call. The two
                                    // boolean enables are sent as 1 or 0.
                                    iResult = ReaderTool.other.NotificationSettings(ReaderTool.WRITE_PARAM, ref iBeeper,
                                        ref iVibratorEnable, ref iVibratorDuration, ref iLED);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader NotificationSettings", "Error:" + iErr.ToString());
                                    }

                                    string str = BarcodeReaderDefinition.mNotification.WavPath;
                                    int iDuplicateWarning = Convert.ToInt32(BarcodeReaderDefinition.mNotification.DuplicateWarning);
                                    int nSize = str.Length;
                                    // The second argument is fixed at 0. The length of the WAV
                                    // path goes in as nSize, so an empty path sends size 0.
                                    iResult = ReaderTool.other.NotificationSound(ReaderTool.WRITE_PARAM, 0,
                                        ref iDuplicateWarning, ref str, nSize);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader NotificationSound", "Error:" + iErr.ToString());
                                    }
                                    int iSeparatorEnable = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.SeparatorEnable);
                                    int iSeparatorReplaceChar = BarcodeReaderDefinition.mSymbology.SeparatorReplaceChar;

                                    // The EAN-128 separator switch and its replacement character
                                    // code go together. The character code is sent as the integer
                                    // stored in the XML.
                                    iResult = ReaderTool.other.SeparatorEan128(ReaderTool.WRITE_PARAM, ref iSeparatorEnable,
                                        ref iSeparatorReplaceChar);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader SeparatorEan128", "Error:" + iErr.ToString());
                                    }

                                    int iCharacterDelay = BarcodeReaderDefinition.mOutput.InterCharacterDelay;
                                    int iEncoding = 0;
                                    int iFunctionNo = 0;

                                    // Function number 0 and encoding 0 are fixed here, and only
                                    // the inter-character delay comes from the package.
                                    iResult = ReaderTool.other.DataOutputSetting_Extend(ReaderTool.WRITE_PARAM, iFunctionNo,
                                        ref iCharacterDelay, iEncoding);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader DataOutputSetting_Extend", "Error:" + iErr.ToString());
                                    }

                                    // The 1D engine receives 2 when customize code ID is on and 0
                                    // when off. The 2D branch sends 1 or 0 for the same flag, so
                                    // keep each engine's value if this changes.
                                    int iCustomizeCodeID = 0;
                                    int iModifierChar = 0;
                                    if (BarcodeReaderDefinition.mPreference.CustomizeCodeID ==true )
                                    {
                                        iCustomizeCodeID = 2;               
                                    }
                                    // CustomizeCodeIdSet is only attempted when this call
                                    // succeeds. If the engine rejects the option, the modifier
                                    // character is not sent either.
                                    iResult = ReaderTool.engine1D_SE955.MiscellaneousOption_1D_SE955
                                        (ReaderTool.WRITE_PARAM, ref iCustomizeCodeID, ref iModifierChar);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader MiscellaneousOption_1D_SE955", "Error:" + iErr.ToString());
                                    }
                                    else
                                    {
                                        int iLevel = 0;
                                        // The modifier character string goes as it is from the
                                        // XML, with no hex decoding, and level 0 is sent with it.
                                        string strModifierChar = BarcodeReaderDefinition.mPreference.ModifierChar;
                                        iResult = ReaderTool.CustomizeCodeIdSet
                                            (ReaderTool.WRITE_PARAM, ref iLevel, ref strModifierChar);
                                        if (iResult == 1)
                                        {
                                            int iErr = Member.GetErrorCode();
                                            log.WriteLog("SetSettings", "BarcodeReader CustomizeCodeIdSet", "Error:" + iErr.ToString());
                                        }
                                    }
                                    
                                    // Only DevCFG type 4 in the 1D branch gets the versioned
                                    // UserPreferences_Extend structure, chosen by OS version.
                                    if ( Convert.ToInt32(SysInfo.DevCFG[0].ToString(), 16) == 4)
                                    {
                                        // Takes six characters starting at index 3 of the OS
                                        // version string. A version string shorter than nine
                                        // characters throws, ending the method in its catch block
                                        // with "BarcodeReader" recorded.
                                        string strOsVer = SysInfo.OsVer.Substring(3, 6);
                                        // Versions C1.025 to C1.027 take the V1 layout, C1.028,
                                        // C1.030 and C1.031 take V2, and every other version,
                                        // including unknown ones, takes V3.
                                        if (strOsVer.ToUpper() == "C1.025" || strOsVer.ToUpper() == "C1.026" ||
                                            strOsVer.ToUpper() == "C1.027")
                                        {
                                            // version and size describe which layout is being
                                            // passed. size comes from Marshal.SizeOf, so it
                                            // follows the struct's declared layout if fields are
                                            // added.
                                            ReaderTool.UserPreferencesV1 UP = new ReaderTool.UserPreferencesV1();
                                            UP.version = 1;
                                            UP.size = Marshal.SizeOf(UP);
                                            UP.illuminationPowerLevel =
                                                BarcodeReaderDefinition.mPreference.IIlluminationPowerLevel;

                                            // The V1 layout carries only the illumination power
                                            // level.
                                            iResult = ReaderTool.other.UserPreferences_Extend(ReaderTool.WRITE_PARAM, ref UP);
                                            if (iResult == 1)
                                            {
                                                int iErr = Member.GetErrorCode();
                                                log.WriteLog("SetSettings", "BarcodeReader UserPreferences_Extend", "Error:" + iErr.ToString());
                                            }
                                        }
                                        else if (strOsVer.ToUpper() == "C1.028" || strOsVer.ToUpper() == "C1.030" ||
                                        strOsVer.ToUpper() == "C1.031")
                                        {
                                            // The V2 layout adds adaptive scanning, sent as 1 or
                                            // 0, to the illumination level.
                                            ReaderTool.UserPreferencesV2 UP = new ReaderTool.UserPreferencesV2();
                                            UP.version = 2;
                                            UP.size = Marshal.SizeOf(UP);
                                            UP.illuminationPowerLevel =
                                                BarcodeReaderDefinition.mPreference.IIlluminationPowerLevel;
                                            UP.iAdaptiveScanning =
                                                Convert.ToInt32(BarcodeReaderDefinition.mPreference.AdaptiveScanning);
                                            iResult = ReaderTool.other.UserPreferences_Extend(ReaderTool.WRITE_PARAM, ref UP);
                                            if (iResult == 1)
                                            {
                                                int iErr = Member.GetErrorCode();
                                                log.WriteLog("SetSettings", "BarcodeReader UserPreferences_Extend", "Error:" + iErr.ToString());
                                            }
                                        }
                                        else
                                         {
                                            // In this branch V3 is filled from a new struct.
                                            // Fields not set here go to the engine with their zero
                                            // defaults, unlike the 2D branch, which reads the
                                            // current values first.
                                            ReaderTool.UserPreferencesV3 UP = new ReaderTool.UserPreferencesV3();
                                            UP.version = 3;
                                            UP.size = Marshal.SizeOf(UP);
                                            UP.illuminationPowerLevel =
                                                BarcodeReaderDefinition.mPreference.IIlluminationPowerLevel;
                                            UP.iAdaptiveScanning =
                                                Convert.ToInt32(BarcodeReaderDefinition.mPreference.AdaptiveScanning);
                                            // The package's ImagerDecodeMode value is sent as
                                            // iPredefinedImagerSettings.
                                            UP.iPredefinedImagerSettings = BarcodeReaderDefinition.mPreference.ImagerDecodeMode;
                                            UP.iInitial1DSearchArea = BarcodeReaderDefinition.mPreference.Initial1DSearchArea;
                                            iResult = ReaderTool.other.UserPreferences_Extend(ReaderTool.WRITE_PARAM, ref UP);
                                            if (iResult == 1)
                                            {
                                                int iErr = Member.GetErrorCode();
                                                log.WriteLog("SetSettings", "BarcodeReader UserPreferences_Extend", "Error:" + iErr.ToString());
                                            }
                                        }
                                    }
                                    // GS1-128 formatting takes an enable flag and left and right
                                    // masks, both decoded from hex pairs like the output prefix.
                                    int iEnableFormat = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.GS1128EnableFormat);
                                    string strLeftMask = HexToString(BarcodeReaderDefinition.mSymbology.GS1128LeftMask);
                                    string strRightMask = HexToString(BarcodeReaderDefinition.mSymbology.GS1128RightMask);
                                    iResult = ReaderTool.other.FormattingEan128(ReaderTool.WRITE_PARAM, ref iEnableFormat,
                                        ref strLeftMask, ref strRightMask);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader FormattingEan128", "Error:" + iErr.ToString());
                                    }
                                    // Types 1, 2 and 4 get the Code 11 settings, and type 8 skips
                                    // them. The same exclusion applies to Chinese 2 of 5 below.
                                    if (Convert.ToInt32(SysInfo.DevCFG[0].ToString(), 16) != 8)
                                    {
                                        // NumberOfCheckDigits is sent as the integer from the XML,
                                        // while the 2D branch passes it through Convert.ToInt32.
                                        // Both send the same number for an int field.
                                        int iCode11Enable = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Code11Enable);
                                        int iCode11NumberOfCheckDigits = BarcodeReaderDefinition.mSymbology.Code11NumberOfCheckDigits;
                                        int iCode11TransmitCheckDigit = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Code11TransmitCheckDigit);
                                        int iCode11Length1 = BarcodeReaderDefinition.mSymbology.Code11Length1;
                                        int iCode11Length2 = BarcodeReaderDefinition.mSymbology.Code11Length2;
                                        
                                        // Length1 and Length2 are sent as stored, with no check
                                        // here on their range or order.
                                        iResult = ReaderTool.engine1D_SE955.Code11_1D_SE955(ReaderTool.WRITE_PARAM, ref iCode11Enable,
                                            ref iCode11NumberOfCheckDigits, ref iCode11TransmitCheckDigit
                                            , ref iCode11Length1, ref iCode11Length2);
                                        if (iResult == 1)
                                        {
                                            int iErr = Member.GetErrorCode();
                                            log.WriteLog("SetSettings", "BarcodeReader Code11_1D_SE955", "Error:" + iErr.ToString());
                                        }
                                    }
                                    // Code 39 has nine values in one call. Each boolean option
                                    // becomes 1 or 0, and the two length limits pass through
                                    // unchanged.
                                    int iCode39Enable = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Code39Enable);
                                    int iCode39Trioptic = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Code39Trioptic);
                                    int iCode39ToCode32 = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Code39ToCode32);
                                    int iCode39Code32Prefix = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Code39Code32Prefix);
                                    int iCode39CheckDigitVerification = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Code39CheckDigitVerification);
                                    int iCode39TransmitCheckDigit = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Code39TransmitCheckDigit);
                                    int iCode39FullASCII = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Code39FullASCII);
                                    int iCode39Length1 = BarcodeReaderDefinition.mSymbology.Code39Length1;
                                    int iCode39Length2 = BarcodeReaderDefinition.mSymbology.Code39Length2;

                                    iResult = ReaderTool.engine1D_SE955.Code39_1D_SE955(ReaderTool.WRITE_PARAM, ref iCode39Enable,
                                        ref iCode39Trioptic, ref iCode39ToCode32, ref iCode39Code32Prefix, ref iCode39CheckDigitVerification,
                                        ref iCode39TransmitCheckDigit, ref iCode39FullASCII, ref iCode39Length1, ref iCode39Length2);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader Code39_1D_SE955", "Error:" + iErr.ToString());
                                    }
                                    int iCode93Enable = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Code93Enable);
                                    int iCode93Length1 = BarcodeReaderDefinition.mSymbology.Code93Length1;
                                    int iCode93Length2 = BarcodeReaderDefinition.mSymbology.Code93Length2;

                                    // Code 93 takes its enable flag and the two length limits.
                                    iResult = ReaderTool.engine1D_SE955.Code93_1D_SE955(ReaderTool.WRITE_PARAM, ref iCode93Enable, ref iCode93Length1, ref iCode93Length2);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader Code93_1D_SE955", "Error:" + iErr.ToString());
                                    }

                                    // Code 128
                                    int iCode128Enable = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Code128Enable);
                                    int iGS1128 = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.GS1128Enable);
                                    int iISBT_128 = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.ISBT128Enable);
                                    // The Code 128, GS1-128 and ISBT 128 enables go in one call.
                                    // The 2D version of this call also takes ISBT concatenation
                                    // and redundancy.
                                    iResult = ReaderTool.engine1D_SE955.Code128_1D_SE955(ReaderTool.WRITE_PARAM, ref iCode128Enable, ref iGS1128, ref iISBT_128);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader Code128_1D_SE955", "Error:" + iErr.ToString());
                                    }

                                    string sCode128Prefix = HexToString(BarcodeReaderDefinition.mSymbology.Code128Prefix);
                                    // The count passed is the length of the hex text, not of the
                                    // decoded string. For example, Code128Prefix "0D0A" yields a
                                    // 2-character sCode128Prefix while iCode128PrefixNo is 4.
                                    int iCode128PrefixNo = BarcodeReaderDefinition.mSymbology.Code128Prefix.Length;
                                    string sCode128Suffix = HexToString(BarcodeReaderDefinition.mSymbology.Code128Suffix);
                                    int iCode128SuffixNo = BarcodeReaderDefinition.mSymbology.Code128Suffix.Length;
                                    // Selector 6 is used here with the Code 128 prefix and suffix.
                                    // Selector 6 also sends the Code 128 lengths in the 2D
                                    // CodeLength call and sends the Code 128 quiet zone below.
                                    iResult = ReaderTool.other.Prefix_Suffix(ReaderTool.WRITE_PARAM, 6, ref sCode128Prefix, iCode128PrefixNo, ref sCode128Suffix, iCode128SuffixNo);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader Prefix_Suffix", "Error:" + iErr.ToString());
                                    }

                                    // Codabar
                                    int iCodaBarEnable = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.CodaBarEnable);
                                    // The Codabar CLSI editing flag is a boolean sent as 1 or 0.
                                    // The NOTIS value is an integer sent as it is, in the
                                    // start/stop argument slot.
                                    int iCodaBar_Length1 = BarcodeReaderDefinition.mSymbology.CodaBarLength1;
                                    int iCodaBar_Length2 = BarcodeReaderDefinition.mSymbology.CodaBarLength2;
                                    int iCodaBar_EnableEditting = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.CodaBarClsiEditing);
                                    int iCodaBar_StartStop = BarcodeReaderDefinition.mSymbology.CodaBarNotisEditing;
                                    iResult = ReaderTool.engine1D_SE955.Codabar_1D_SE955(ReaderTool.WRITE_PARAM, ref iCodaBarEnable, ref iCodaBar_Length1,
                                        ref iCodaBar_Length2, ref iCodaBar_EnableEditting, ref iCodaBar_StartStop);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader Codabar_1D_SE955", "Error:" + iErr.ToString());
                                    }

                                    // Industrial 2/5
                                    int iIndustrial25Enable = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Industrial25Enable);
                                    int iIndustrial25Length1 = BarcodeReaderDefinition.mSymbology.Industrial25Length1;
                                    int iIndustrial25Length2 = BarcodeReaderDefinition.mSymbology.Industrial25Length2;
                                    // Industrial 2 of 5 takes its enable flag and the two lengths.
                                    iResult = ReaderTool.engine1D_SE955.Industrial2Of5_1D_SE955(ReaderTool.WRITE_PARAM, ref iIndustrial25Enable,
                                        ref iIndustrial25Length1, ref iIndustrial25Length2);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader Industrial2Of5_1D_SE955", "Error:" + iErr.ToString());
                                    }

                                    // Interleaved 2/5
                                    int iInterleaved25Enable = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Interleaved25Enable);
                                    int iInterleaved25Length1 = BarcodeReaderDefinition.mSymbology.Interleaved25Length1;
                                    int iInterleaved25Length2 = BarcodeReaderDefinition.mSymbology.Interleaved25Length2;
                                    // Interleaved 2 of 5 check-digit verification is an integer
                                    // mode, sent unchanged. The transmit and convert-to-EAN-13
                                    // options are booleans sent as 1 or 0.
                                    int iInterleaved25Check = BarcodeReaderDefinition.mSymbology.Interleaved25CheckDigitVerification;
                                    int iInterleaved25Transmit = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Interleaved25TransmitCheckDigit);
                                    int iInterleaved25Convert = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Interleaved25ConvertToEAN13);
                                    iResult = ReaderTool.engine1D_SE955.Interleaved2Of5_1D_SE955(ReaderTool.WRITE_PARAM, ref iInterleaved25Enable,
                                        ref iInterleaved25Length1, ref iInterleaved25Length2, ref iInterleaved25Check,
                                        ref iInterleaved25Transmit, ref iInterleaved25Convert);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader Interleaved2Of5_1D_SE955", "Error:" + iErr.ToString());
                                    }

                                    // Msi
                                    int iMsiEnable = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.MSIEnable);
                                    int iMsiLength1 = BarcodeReaderDefinition.mSymbology.MSILength1;
                                    int iMsiLength2 = BarcodeReaderDefinition.mSymbology.MSILength2;
                                    int iMsiCheck = BarcodeReaderDefinition.mSymbology.MSICheckDigitVerification;
                                    int iMsiTransmit = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.MSITransmitCheckDigit);
                                    int iMsiCheckDigits = BarcodeReaderDefinition.mSymbology.MSICheckDigitAlgorithm;
                                    // MSI check-digit verification and algorithm are integer
                                    // codes, sent as stored. Only the enable and transmit flags
                                    // are booleans.
                                    iResult = ReaderTool.engine1D_SE955.Msi_1D_SE955(ReaderTool.WRITE_PARAM, ref iMsiEnable, ref iMsiLength1, ref iMsiLength2,
                                        ref iMsiCheck, ref iMsiTransmit, ref iMsiCheckDigits);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader Msi_1D_SE955", "Error:" + iErr.ToString());
                                    }

                                    // Chinese 2 of 5 is sent for every 1D-branch type except 8.
                                    if (Convert.ToInt32(SysInfo.DevCFG[0].ToString(), 16) != 8)
                                    {
                                        int iChinese25Enable = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Chinese25Enable);
                                        iResult = ReaderTool.engine1D_SE955.Chinese2Of5_1D_SE955(ReaderTool.WRITE_PARAM, ref iChinese25Enable);
                                        if (iResult == 1)
                                        {
                                            int iErr = Member.GetErrorCode();
                                            log.WriteLog("SetSettings", "BarcodeReader Chinese2Of5_1D_SE955", "Error:" + iErr.ToString());
                                        }
                                    }

                                    // EanJan
                                    int iEanJanEan8 = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Ean8Enable);
                                    int iEanJanEan13 = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Ean13Enable);
                                    int iEanJanBookland = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.BooklandEanEnable);
                                    // The UPC supplementals and redundancy values, like the coupon
                                    // and security-level values below, are sent twice: here inside
                                    // the EAN/JAN call, and again in the UPC call further down.
                                    int iDecSupplemental = BarcodeReaderDefinition.mSymbology.UpcDecodeSupplementals;
                                    int iSuppRedundancy = BarcodeReaderDefinition.mSymbology.UpcSupplementalsRedundancy;
                                    int iEan8Extend = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Ean8Extend);
                                    int iCouponExtend = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.UpcCouponExtendedCode);
                                    int iEanSecurityLevel = BarcodeReaderDefinition.mSymbology.UpcEanSecurityLevel;
                                    int iBookConvert = BarcodeReaderDefinition.mSymbology.EanBooklandISBNFormat;
                                    int iEanJanTransmit = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Ean13TransmitCheckDigit);
                                    // The extended EAN/JAN call carries EAN-8, EAN-13, Bookland,
                                    // the supplementals options, EAN-8 extend, coupon, security
                                    // level, ISBN format and check-digit transmit in one call.
                                    iResult = ReaderTool.engine1D_SE955.EanJan_1D_SE955_Ex(ReaderTool.WRITE_PARAM, ref iEanJanEan8, ref iEanJanEan13, ref iEanJanBookland,
                                        ref iDecSupplemental, ref iSuppRedundancy, ref iEan8Extend, ref iCouponExtend,
                                        ref iEanSecurityLevel, ref iBookConvert, ref iEanJanTransmit);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader Chinese2Of5_1D_SE955", "Error:" + iErr.ToString());
                                    }

                                    // The same MiscellaneousOption_1D_SE955 function is called
                                    // again, now with the AIM code ID flag as its first value and
                                    // modifier 0. This call comes after the customize-code-ID call
                                    // above, so it is the later of the two to reach the engine.
                                    int iAiMCodeIDEnable = Convert.ToInt32(BarcodeReaderDefinition.mPreference.AIMCodeID);
                                    int iAimModifierChar = 0;
                                    iResult = ReaderTool.engine1D_SE955.MiscellaneousOption_1D_SE955(ReaderTool.WRITE_PARAM, ref iAiMCodeIDEnable, ref iAimModifierChar);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader Chinese2Of5_1D_SE955", "Error:" + iErr.ToString());
                                    }

                                    // GS1 DataBar
                                    int iGS1_DataBarOmnidirectionalEnable = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.GS1DataBarEnableOmndirectional);
                                    int iGS1_DataBarLimitedEnable = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.GS1DataBarEnableLimited);
                                    int iGS1_DataBarExpandedEnable = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.GS1DataBarEnableExpanded);
                                    int iGS1_DataBarEanUpcEnable = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.GS1DataBarConvertToUpcEan);
                                    // The four GS1 DataBar booleans, for omnidirectional, limited,
                                    // expanded and conversion to UPC/EAN, are each sent as 1 or 0.
                                    iResult = ReaderTool.engine1D_SE955.GS1_DataBar_1D_SE955(ReaderTool.WRITE_PARAM, ref iGS1_DataBarOmnidirectionalEnable,
                                        ref iGS1_DataBarLimitedEnable, ref iGS1_DataBarExpandedEnable, ref iGS1_DataBarEanUpcEnable);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader GS1_DataBar_1D_SE955", "Error:" + iErr.ToString());
                                    }

                                    // UPC
                                    int iUpcA = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.UpcAEnable);
                                    int iUpcE = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.UpcEEnable);
                                    int iUpcE1 = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.UpcE1Enable);
                                    // These reuse the supplementals, redundancy, coupon and
                                    // security values already sent in the EAN/JAN call, so both
                                    // calls get identical values.
                                    int iDecSupplementals = BarcodeReaderDefinition.mSymbology.UpcDecodeSupplementals;
                                    int iSupplementalsRedundancy = BarcodeReaderDefinition.mSymbology.UpcSupplementalsRedundancy;
                                    int iUpcACheckDigitTransmit = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.UpcATransmitCheckDigit);
                                    int iUpcECheckDigitTransmit = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.UpcETransmitCheckDigit);
                                    int iUpcE1CheckDigitTransmit = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.UpcE1TransmitCheckDigit);
                                    // The package's UpcAPreamble, UpcEPreamble and UpcE1Preamble
                                    // values go into the Upc_1D_SE955 argument slots held by these
                                    // locals.
                                    int iUpcAPostamble = BarcodeReaderDefinition.mSymbology.UpcAPreamble;
                                    int iUpcEPostamble = BarcodeReaderDefinition.mSymbology.UpcEPreamble;
                                    int iUpcE1Postamble = BarcodeReaderDefinition.mSymbology.UpcE1Preamble;
                                    int iConvertUpcEtoA = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.UpcConvertUPCEtoA);
                                    int iConvertUPCE1ToA = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.UpcConvertUPCE1ToA);
                                    int iEnableUpcECoupon = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.UpcCouponExtendedCode);
                                    int iUpcSecurityLevel = BarcodeReaderDefinition.mSymbology.UpcEanSecurityLevel;
                                    // This single call carries fifteen UPC values. The order of
                                    // the ref arguments must match the engine's parameter order
                                    // exactly, because they are all ints.
                                    iResult = ReaderTool.engine1D_SE955.Upc_1D_SE955(ReaderTool.WRITE_PARAM, ref iUpcA, ref iUpcE, ref iUpcE1, ref iDecSupplementals,
                                        ref iSupplementalsRedundancy, ref iUpcACheckDigitTransmit,
                                        ref iUpcECheckDigitTransmit, ref iUpcE1CheckDigitTransmit,
                                        ref iUpcAPostamble, ref iUpcEPostamble, ref iUpcE1Postamble,
                                        ref iConvertUpcEtoA, ref iConvertUPCE1ToA, ref iEnableUpcECoupon, ref iUpcSecurityLevel);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader Upc_1D_SE955", "Error:" + iErr.ToString());
                                    }

                                    int iUpcConvertUpcAToEan13 = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.UpcConvertUpcAToEan13);
                                    // Symbologies_Extend is called with the fixed selectors 20 and
                                    // 1 and carries one flag, the UPC-A to EAN-13 conversion. The
                                    // 2D branch sends the same call.
                                    iResult = ReaderTool.Symbologies_Extend(ReaderTool.WRITE_PARAM, 20, 1, ref iUpcConvertUpcAToEan13);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader Symbologies_Extend", "Error:" + iErr.ToString());
                                    }

                                    int iDecodeTimeout_1d = BarcodeReaderDefinition.mPreference.DecodeTimeout;
                                    // In the 1D call ScanAngle fills the iS0S1S2 slot and
                                    // Redundancy fills iS3. The 2D security call below fills
                                    // iS0S1S2 with Security instead.
                                    int iS0S1S2_1d = BarcodeReaderDefinition.mPreference.ScanAngle;
                                    int iTimeoutBetweenSameSymbol_1d = BarcodeReaderDefinition.mPreference.TimeoutBetweenSameSymbol;
                                    int iDecodeSecurityLevel_1d = BarcodeReaderDefinition.mPreference.Security;
                                    int iS3_1d = BarcodeReaderDefinition.mPreference.Redundancy;
                                    int iScanMode = BarcodeReaderDefinition.mPreference.ScanMode;
                                    // Sending 0 here means the reset-defaults option is not
                                    // requested, so the values in this call are applied instead of
                                    // the engine defaults.
                                    int iResetDefaults_1d = 0;
                                    // Argument order is timeout, scan angle, same-symbol timeout,
                                    // redundancy, security, reset and scan mode. Redundancy comes
                                    // before security here, which differs from the order in which
                                    // the locals are declared.
                                    iResult = ReaderTool.engine1D_SE955.UserPreferences_1D_SE955(ReaderTool.WRITE_PARAM, ref iDecodeTimeout_1d, ref iS0S1S2_1d,
                                    ref iTimeoutBetweenSameSymbol_1d, ref iS3_1d, ref iDecodeSecurityLevel_1d, ref iResetDefaults_1d,
                                    ref iScanMode);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader UserPreferences_1D_SE955", "Error:" + iErr.ToString());
                                    }

                                    // Aim mode is sent only for types 2 and 8.
                                    if (Convert.ToInt32(SysInfo.DevCFG[0].ToString(), 16) == 2 || Convert.ToInt32(SysInfo.DevCFG[0].ToString(), 16) == 8)
                                    {
                                        int iAimMode = BarcodeReaderDefinition.mPreference.AimMode;
                                        int iAimModeTimeout = BarcodeReaderDefinition.mPreference.AimModeTimeout;
                                        // A timeout of 0 in the package is replaced by 3 before
                                        // sending. Any other value, negative ones included, is
                                        // sent as it is.
                                        if (BarcodeReaderDefinition.mPreference.AimModeTimeout == 0)
                                        {
                                            iAimModeTimeout = 3;
                                        }
                                        iResult = ReaderTool.engine1D_SE955.AimMode_1D(ReaderTool.WRITE_PARAM, ref iAimMode, ref iAimModeTimeout);
                                        if (iResult == 1)
                                        {
                                            int iErr = Member.GetErrorCode();
                                            log.WriteLog("SetSettings", "BarcodeReader AimMode_1D", "Error:" + iErr.ToString());
                                        }
                                    }

                                    // Quiet-zone levels are sent only for types 1 and 4. Each
                                    // QuietZone call sends one value for one symbology ID.
                                    if (Convert.ToInt32(SysInfo.DevCFG[0].ToString(), 16) == 1 || Convert.ToInt32(SysInfo.DevCFG[0].ToString(), 16) == 4)
                                    {
                                        int iQuietZone = BarcodeReaderDefinition.mPreference.QuietZoneLevel;
                                        // ID 10000 is used with the general quiet-zone level from
                                        // the preferences, not with a symbology flag.
                                        int iSymbologyID = 10000;
                                        iResult = ReaderTool.other.QuietZone(ReaderTool.WRITE_PARAM, iSymbologyID, ref iQuietZone);
                                        if (iResult == 1)
                                        {
                                            int iErr = Member.GetErrorCode();
                                            log.WriteLog("SetSettings", "BarcodeReader QuietZone", "Error:" + iErr.ToString());
                                        }
                                        // The engine may return a different value through the ref
                                        // argument. It is copied back into the in-memory
                                        // definition, which is not saved in this method.
                                        BarcodeReaderDefinition.mPreference.QuietZoneLevel = iQuietZone;

                                        // ID 3 carries the Code 39 quiet-zone flag as 1 or 0.
                                        iSymbologyID = 3;
                                        iQuietZone = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Code39QuietZone);
                                        iResult = ReaderTool.other.QuietZone(ReaderTool.WRITE_PARAM, iSymbologyID, ref iQuietZone);
                                        if (iResult == 1)
                                        {
                                            int iErr = Member.GetErrorCode();
                                            log.WriteLog("SetSettings", "BarcodeReader QuietZone", "Error:" + iErr.ToString());
                                        }

                                        // ID 6 carries the Code 128 quiet-zone flag, the same
                                        // selector used for the Code 128 prefix and suffix.
                                        iSymbologyID = 6;
                                        iQuietZone = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Code128QuietZone);
                                        iResult = ReaderTool.other.QuietZone(ReaderTool.WRITE_PARAM, iSymbologyID, ref iQuietZone);
                                        if (iResult == 1)
                                        {
                                            int iErr = Member.GetErrorCode();
                                            log.WriteLog("SetSettings", "BarcodeReader QuietZone", "Error:" + iErr.ToString());
                                        }

                                        // ID 11 carries the Interleaved 2 of 5 quiet-zone flag. As
                                        // with the general level, the returned value is copied
                                        // back afterwards, here converted to a boolean.
                                        iSymbologyID = 11;
                                        iQuietZone = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Interleaved25QuietZone);
                                        iResult = ReaderTool.other.QuietZone(ReaderTool.WRITE_PARAM, iSymbologyID, ref iQuietZone);
                                        if (iResult == 1)
                                        {
                                            int iErr = Member.GetErrorCode();
                                            log.WriteLog("SetSettings", "BarcodeReader QuietZone", "Error:" + iErr.ToString());
                                        }
                                        BarcodeReaderDefinition.mSymbology.Interleaved25QuietZone = Convert.ToBoolean(iQuietZone);

                                        // ID 10001 carries the UPC quiet-zone flag.
                                        iSymbologyID = 10001;
                                        iQuietZone = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.UpcQuietZone);
                                        iResult = ReaderTool.other.QuietZone(ReaderTool.WRITE_PARAM, iSymbologyID, ref iQuietZone);
                                        if (iResult == 1)
                                        {
                                            int iErr = Member.GetErrorCode();
                                            log.WriteLog("SetSettings", "BarcodeReader QuietZone", "Error:" + iErr.ToString());
                                        }
                                    }

                                    string sGS1Prefix = HexToString(BarcodeReaderDefinition.mSymbology.GS1128Prefix);
                                    int iGS1PrefixSize = BarcodeReaderDefinition.mSymbology.GS1128Prefix.Length;
                                    string sGS1Suffix = HexToString(BarcodeReaderDefinition.mSymbology.GS1128Suffix);
                                    int iGS1SuffixSize = BarcodeReaderDefinition.mSymbology.GS1128Suffix.Length;
                                    // Selector 7 sends the GS1-128 prefix and suffix. As with the
                                    // Code 128 pair, the sizes are the lengths of the hex text.
                                    iResult = ReaderTool.other.Prefix_Suffix(ReaderTool.WRITE_PARAM, 7, ref sGS1Prefix, iGS1PrefixSize, ref sGS1Suffix, iGS1SuffixSize);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader Prefix_Suffix", "Error:" + iErr.ToString());
                                    }
                                }
                                else if (Convert.ToInt32(SysInfo.DevCFG[0].ToString(), 16) == 3 || Convert.ToInt32(SysInfo.DevCFG[0].ToString(), 16) == 5 ||
                                Convert.ToInt32(SysInfo.DevCFG[0].ToString(), 16) == 7 || Convert.ToInt32(SysInfo.DevCFG[0].ToString(), 16) == 11)
                                {
                                    // Branch for types 3, 5, 7 and 11, which sends the SE4500
                                    // engine calls. The output and notification groups repeat the
                                    // 1D branch, except for their order.
                                    int iKB = BarcodeReaderDefinition.mOutput.Keyboard;
                                    int iAutoEnter = BarcodeReaderDefinition.mOutput.AutoEnter;
                                    int iAutoEnterChar = BarcodeReaderDefinition.mOutput.AutoEnterChar;
                                    int iCodeType = Convert.ToInt32(BarcodeReaderDefinition.mOutput.CodeType);
                                    int iCodeLength = Convert.ToInt32(BarcodeReaderDefinition.mOutput.CodeLength);
                                    string sPrefix = HexToString(BarcodeReaderDefinition.mOutput.Prefix);
                                    string sSuffix = HexToString(BarcodeReaderDefinition.mOutput.Suffix);
                                    int iDelim = BarcodeReaderDefinition.mOutput.Delim;
                                    iResult = ReaderTool.other.DataOutputSettingsEx(ReaderTool.WRITE_PARAM, ref iKB, ref iAutoEnter, ref iAutoEnterChar,
                                    ref iCodeType, ref iCodeLength, ref sPrefix, ref sSuffix, ref iDelim);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader DataOutputSettingsEx", "Error:" + iErr.ToString());
                                    }
                                    // The notification values are gathered here but sent after the
                                    // inter-character delay, so in this branch the output
                                    // extension reaches the engine before the beeper, vibrator and
                                    // LED settings.
                                    int iBeeper = BarcodeReaderDefinition.mNotification.BeeperIndex;
                                    int iVibratorEnable = Convert.ToInt32(BarcodeReaderDefinition.mNotification.VibratorEnable);
                                    int iVibratorDuration = BarcodeReaderDefinition.mNotification.VibratorDuration;
                                    int iLED = Convert.ToInt32(BarcodeReaderDefinition.mNotification.LEDEnable);

                                    int iCharacterDelay_2D = BarcodeReaderDefinition.mOutput.InterCharacterDelay;
                                    int iFunctionNo_2D = 0;
                                    int iEncoding_2D = 0;
                                    // The inter-character delay is sent with function number 0 and
                                    // encoding 0, the same values as in the 1D branch.
                                    iResult = ReaderTool.other.DataOutputSetting_Extend(ReaderTool.WRITE_PARAM, iFunctionNo_2D,
                                    ref iCharacterDelay_2D, iEncoding_2D);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader DataOutputSetting_Extend", "Error:" + iErr.ToString());
                                    }

                                    iResult = ReaderTool.other.NotificationSettings(ReaderTool.WRITE_PARAM, ref iBeeper, ref iVibratorEnable, ref iVibratorDuration, ref iLED);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader NotificationSettings", "Error:" + iErr.ToString());
                                    }

                                    string str2 = BarcodeReaderDefinition.mNotification.WavPath;
                                    int iDuplicateWarning = Convert.ToInt32(BarcodeReaderDefinition.mNotification.DuplicateWarning);
                                    int nSize = str2.Length;
                                    // The WAV path and duplicate-warning flag go with selector 0,
                                    // and the path length is passed as the size.
                                    iResult = ReaderTool.other.NotificationSound(ReaderTool.WRITE_PARAM, 0, ref iDuplicateWarning, ref str2, nSize);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader NotificationSound", "Error:" + iErr.ToString());
                                    }

                                    int iSeparatorEnable = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.SeparatorEnable);
                                    int iSeparatorReplaceChar = BarcodeReaderDefinition.mSymbology.SeparatorReplaceChar;
                                    iResult = ReaderTool.other.SeparatorEan128(ReaderTool.WRITE_PARAM, ref iSeparatorEnable, ref iSeparatorReplaceChar);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader SeparatorEan128", "Error:" + iErr.ToString());
                                    }

                                    // In the 2D branch the customize-code-ID flag is sent as 1 or
                                    // 0, where the 1D branch sends 2 or 0.
                                    int iCustomizeCodeID = Convert.ToInt32(BarcodeReaderDefinition.mPreference.CustomizeCodeID);
                                    int iModifierChar = 0;
                                    // As in the 1D branch, the modifier-character call below runs
                                    // only when this call does not report failure.
                                    iResult = ReaderTool.engine2D_SE4500.MiscellaneousOption_2D_SE4500(ReaderTool.WRITE_PARAM, ref iCustomizeCodeID, ref iModifierChar);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader MiscellaneousOption_2D_SE955", "Error:" + iErr.ToString());
                                    }
                                    else
                                    {
                                        int iLevel = 0;
                                        string strModifierChar = BarcodeReaderDefinition.mPreference.ModifierChar;
                                        iResult = ReaderTool.CustomizeCodeIdSet(ReaderTool.WRITE_PARAM, ref iLevel, ref strModifierChar);
                                        if (iResult == 1)
                                        {
                                            int iErr = Member.GetErrorCode();
                                            log.WriteLog("SetSettings", "BarcodeReader CustomizeCodeIdSet", "Error:" + iErr.ToString());
                                        }
                                    }

                                    // GS1-128 masks are decoded from hex pairs before being sent,
                                    // the same as in the 1D branch.
                                    int iEnableFormat = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.GS1128EnableFormat);
                                    string strLeftMask = HexToString(BarcodeReaderDefinition.mSymbology.GS1128LeftMask);
                                    string strRightMask = HexToString(BarcodeReaderDefinition.mSymbology.GS1128RightMask);
                                    iResult = ReaderTool.other.FormattingEan128(ReaderTool.WRITE_PARAM, ref iEnableFormat, ref strLeftMask, ref strRightMask);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader FormattingEan128", "Error:" + iErr.ToString());
                                    }

                                    // The picklist boolean becomes 2 when on and 0 when off, not
                                    // 1.
                                    int iPicklistMode = 0;
                                    if (BarcodeReaderDefinition.mPreference.PicklistMode)
                                    {
                                        iPicklistMode = 2;
                                    }
                                    iResult = ReaderTool.engine2D_SE4500.PicklistMode_2D_SE4500(ReaderTool.WRITE_PARAM, ref iPicklistMode);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader PicklistMode_2D_SE4500", "Error:" + iErr.ToString());
                                    }

                                    // Display mode is converted with Convert.ToInt32 and sent as
                                    // one value.
                                    int iDisplayMode = Convert.ToInt32(BarcodeReaderDefinition.mPreference.DisplayMode);
                                    iResult = ReaderTool.engine2D_SE4500.DisplayMode_2D(ReaderTool.WRITE_PARAM, ref iDisplayMode);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader DisplayMode_2D", "Error:" + iErr.ToString());
                                    }

                                    // Code 11 in the 2D branch goes to every 2D type, with no
                                    // exclusion like the type-8 check in the 1D branch.
                                    int iCode11Enable_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Code11Enable);
                                    int iCode11NumberOfCheckDigits_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Code11NumberOfCheckDigits);
                                    int iCode11TransmitCheckDigit_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Code11TransmitCheckDigit);
                                    int iCode11Length1_2D = BarcodeReaderDefinition.mSymbology.Code11Length1;
                                    int iCode11Length2_2D = BarcodeReaderDefinition.mSymbology.Code11Length2;
                                    iResult = ReaderTool.engine2D_SE4500.Code11_2D_SE4500(ReaderTool.WRITE_PARAM, ref iCode11Enable_2D, ref iCode11NumberOfCheckDigits_2D,
                                                                       ref iCode11TransmitCheckDigit_2D, ref iCode11Length1_2D,
                                                                       ref iCode11Length2_2D);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader Code11_2D_SE4500", "Error:" + iErr.ToString());
                                    }

                                    int iCode39Enable_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Code39Enable);
                                    int iCode39Trioptic_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Code39Trioptic);
                                    int iCode39ToCode32_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Code39ToCode32);
                                    int iCode39Code32Prefix_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Code39Code32Prefix);
                                    int iCode39CheckDigitVerification_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Code39CheckDigitVerification);
                                    int iCode39TransmitCheckDigit_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Code39TransmitCheckDigit);
                                    int iCode39FullASCII_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Code39FullASCII);
                                    int iCode39Length1_2D = BarcodeReaderDefinition.mSymbology.Code39Length1;
                                    int iCode39Length2_2D = BarcodeReaderDefinition.mSymbology.Code39Length2;
                                    // Argument order matches the 1D Code 39 call, so the same nine
                                    // package values reach the SE4500 engine.
                                    iResult = ReaderTool.engine2D_SE4500.Code39_2D_SE4500(ReaderTool.WRITE_PARAM, ref iCode39Enable_2D, ref iCode39Trioptic_2D,
                                    ref iCode39ToCode32_2D, ref iCode39Code32Prefix_2D, ref iCode39CheckDigitVerification_2D,
                                    ref iCode39TransmitCheckDigit_2D, ref iCode39FullASCII_2D, ref iCode39Length1_2D, ref iCode39Length2_2D);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader Code39_2D_SE4500", "Error:" + iErr.ToString());
                                    }

                                    int iCode93Enable_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Code93Enable);
                                    int iCode93Length1_2D = BarcodeReaderDefinition.mSymbology.Code93Length1;
                                    int iCode93Length2_2D = BarcodeReaderDefinition.mSymbology.Code93Length2;
                                    // Code 93 sends its enable flag and the two length limits.
                                    iResult = ReaderTool.engine2D_SE4500.Code93_2D_SE4500(ReaderTool.WRITE_PARAM, ref iCode93Enable_2D, ref iCode93Length1_2D, ref iCode93Length2_2D);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader Code93_2D_SE4500", "Error:" + iErr.ToString());
                                    }

                                    // Code 128
                                    int iCode128Enable_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Code128Enable);
                                    int iGS1128_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.GS1128Enable);
                                    int iISBT_128_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.ISBT128Enable);
                                    // ISBT 128 concatenation and redundancy are integer modes sent
                                    // as stored. They exist only in the 2D Code 128 call.
                                    int iConcatenation_2D = BarcodeReaderDefinition.mSymbology.ISBT128Concatenation;
                                    int iRedundancy_2D = BarcodeReaderDefinition.mSymbology.ISBT128Redundancy;
                                    iResult = ReaderTool.engine2D_SE4500.Code128_2D_SE4500(ReaderTool.WRITE_PARAM, ref iCode128Enable_2D, ref iGS1128_2D,
                                    ref iISBT_128_2D, ref iConcatenation_2D, ref iRedundancy_2D);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader Code128_2D_SE4500", "Error:" + iErr.ToString());
                                    }

                                    int iCode128Length1_2D = BarcodeReaderDefinition.mSymbology.Code128Length1;
                                    int iCode128Length2_2D = BarcodeReaderDefinition.mSymbology.Code128Length2;
                                    // Selector 6 sends the Code 128 length range. The 1D branch
                                    // has no matching call, so only 2D readers receive these
                                    // lengths.
                                    iResult = ReaderTool.other.CodeLength(ReaderTool.WRITE_PARAM, 6, ref iCode128Length1_2D,
                                        ref iCode128Length2_2D);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader CodeLength", "Error:" + iErr.ToString());
                                    }

                                    string sPrefix_2D = HexToString(BarcodeReaderDefinition.mSymbology.Code128Prefix);
                                    int iPrefixNo_2D = BarcodeReaderDefinition.mSymbology.Code128Prefix.Length;
                                    string sSuffix_2D = HexToString(BarcodeReaderDefinition.mSymbology.Code128Suffix);
                                    int iSuffixNo_2D = BarcodeReaderDefinition.mSymbology.Code128Suffix.Length;
                                    // The Code 128 prefix and suffix use selector 6, with the hex
                                    // text lengths as counts, the same as in the 1D branch.
                                    iResult = ReaderTool.other.Prefix_Suffix(ReaderTool.WRITE_PARAM, 6, ref sPrefix_2D, iPrefixNo_2D, ref sSuffix_2D, iSuffixNo_2D);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader Prefix_Suffix", "Error:" + iErr.ToString());
                                    }

                                    // Codabar
                                    int iCodaBarEnable_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.CodaBarEnable);
                                    int iCodaBar_Length1_2D = BarcodeReaderDefinition.mSymbology.CodaBarLength1;
                                    int iCodaBar_Length2_2D = BarcodeReaderDefinition.mSymbology.CodaBarLength2;
                                    int iCodaBar_EnableEditting_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.CodaBarClsiEditing);
                                    int iCodaBar_StartStop_2D = BarcodeReaderDefinition.mSymbology.CodaBarNotisEditing;
                                    // The Codabar values map the same way as in the 1D call, with
                                    // the NOTIS integer in the start/stop slot.
                                    iResult = ReaderTool.engine2D_SE4500.Codabar_2D_SE4500(ReaderTool.WRITE_PARAM, ref iCodaBarEnable_2D, ref iCodaBar_Length1_2D,
                                    ref iCodaBar_Length2_2D, ref iCodaBar_EnableEditting_2D, ref iCodaBar_StartStop_2D);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader Codabar_2D_SE4500", "Error:" + iErr.ToString());
                                    }

                                    // Composite
                                    int iCompositeCCC = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.CompositeCEnable);
                                    int iCompositeCABB = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.CompositeABEnable);
                                    int iCompositeTLC39 = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.CompositeTLC39Enable);
                                    int iUpcMode = BarcodeReaderDefinition.mSymbology.CompositeUpcMode;
                                    int iEmulationMode = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.CompositeEmulationMode);
                                    // The ISO 128 composite option is not in the package and is
                                    // always sent as 0.
                                    int iISOCodes128 = 0;
                                    // The argument order is C, AB, TLC-39, UPC mode, ISO,
                                    // emulation. iISOCodes128 sits between the UPC mode and
                                    // emulation values, not at the end.
                                    iResult = ReaderTool.engine2D_SE4500.Composite_2D_SE4500(ReaderTool.WRITE_PARAM, ref iCompositeCCC, ref iCompositeCABB, ref iCompositeTLC39,
                                    ref iUpcMode, ref iISOCodes128, ref iEmulationMode);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader Composite_2D_SE4500", "Error:" + iErr.ToString());
                                    }
                                    // The values returned by the engine are copied back into the
                                    // definition's composite fields. Nothing in this method reads
                                    // them afterwards.
                                    BarcodeReaderDefinition.mSymbology.CompositeCEnable = Convert.ToBoolean(iCompositeCCC);
                                    BarcodeReaderDefinition.mSymbology.CompositeABEnable = Convert.ToBoolean(iCompositeCABB);
                                    BarcodeReaderDefinition.mSymbology.CompositeTLC39Enable = Convert.ToBoolean(iCompositeTLC39);
                                    BarcodeReaderDefinition.mSymbology.CompositeUpcMode = iUpcMode;
                                    BarcodeReaderDefinition.mSymbology.CompositeEmulationMode = Convert.ToBoolean(iEmulationMode);

                                    // Industrial 2/5
                                    int iIndustrial25Enable_2D =
                                        Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Industrial25Enable);
                                    int iIndustrial25ChkLength1_2D =
                                        BarcodeReaderDefinition.mSymbology.Industrial25Length1;
                                    int iIndustrial25ChkLength2_2D =
                                        BarcodeReaderDefinition.mSymbology.Industrial25Length2;
                                    // Industrial 2 of 5 sends its enable flag and the two lengths.
                                    iResult =
                                        ReaderTool.engine2D_SE4500.Industrial2Of5_2D_SE4500(ReaderTool.WRITE_PARAM, ref iIndustrial25Enable_2D, ref iIndustrial25ChkLength1_2D,
                                                                  ref iIndustrial25ChkLength2_2D);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader Industrial2Of5_2D_SE4500", "Error:" + iErr.ToString());
                                    }

                                    // EanJan
                                    int iEanJanEan8_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Ean8Enable);
                                    int iEanJanEan13_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Ean13Enable);
                                    int iEanJanBookland_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.BooklandEanEnable);
                                    int iDecSupplemental_2D = BarcodeReaderDefinition.mSymbology.UpcDecodeSupplementals;
                                    int iSuppRedundancy_2D = BarcodeReaderDefinition.mSymbology.UpcSupplementalsRedundancy;
                                    int iEan8Extend_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Ean8Extend);
                                    int iCouponExtend_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.UpcCouponExtendedCode);
                                    int iBookConvert_2D = BarcodeReaderDefinition.mSymbology.EanBooklandISBNFormat;
                                    // The 2D EAN/JAN call sends an ISSN EAN flag in the place
                                    // where the 1D call sends the UPC/EAN security level.
                                    int iBookISSNEan = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.IssnEanEnable);
                                    int iEanJanTransmit_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Ean13TransmitCheckDigit);
                                    iResult = ReaderTool.engine2D_SE4500.EanJan_2D_SE4500_Ex(ReaderTool.WRITE_PARAM, ref iEanJanEan8_2D, ref iEanJanEan13_2D, ref iEanJanBookland_2D, ref iDecSupplemental_2D,
                                                                          ref iSuppRedundancy_2D, ref iEan8Extend_2D, ref iCouponExtend_2D,
                                                                          ref iBookConvert_2D, ref iBookISSNEan, ref iEanJanTransmit_2D);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader EanJan_2D_SE4500_Ex", "Error:" + iErr.ToString());
                                    }

                                    // Interleaved 2/5
                                    int iInterleaved25Enable_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Interleaved25Enable);
                                    int iInterleaved25ChkLength1_2D = BarcodeReaderDefinition.mSymbology.Interleaved25Length1;
                                    int iInterleaved25ChkLength2_2D = BarcodeReaderDefinition.mSymbology.Interleaved25Length2;
                                    int iInterleaved25Check_2D = BarcodeReaderDefinition.mSymbology.Interleaved25CheckDigitVerification;
                                    int iInterleaved25Transmit_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Interleaved25TransmitCheckDigit);
                                    int iInterleaved25Convert_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Interleaved25ConvertToEAN13);
                                    int iSecurityLevel = BarcodeReaderDefinition.mSymbology.Interleaved25SecurityLevel;
                                    // The extended Interleaved 2 of 5 call adds a security level
                                    // that the 1D branch does not send.
                                    iResult = ReaderTool.engine2D_SE4500.Interleaved2Of5_2D_SE4500_Ex(ReaderTool.WRITE_PARAM, ref iInterleaved25Enable_2D,
                                                                   ref iInterleaved25ChkLength1_2D,
                                                                   ref iInterleaved25ChkLength2_2D, ref iInterleaved25Check_2D,
                                                                   ref iInterleaved25Transmit_2D, ref iInterleaved25Convert_2D,
                                                                   ref iSecurityLevel);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader Interleaved2Of5_2D_SE4500", "Error:" + iErr.ToString());
                                    }

                                    int iAiMCodeIDEnable = Convert.ToInt32(BarcodeReaderDefinition.mPreference.AIMCodeID);
                                    int iModifierChar_2D = 0;
                                    // As in the 1D branch, the MiscellaneousOption call is reused
                                    // for the AIM code ID flag after the customize-code-ID call,
                                    // so its order relative to that call is preserved.
                                    iResult = ReaderTool.engine2D_SE4500.MiscellaneousOption_2D_SE4500(ReaderTool.WRITE_PARAM, ref iAiMCodeIDEnable, ref iModifierChar_2D);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader MiscellaneousOption_2D_SE4500", "Error:" + iErr.ToString());
                                    }

                                    // Msi
                                    int iMsiEnable = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.MSIEnable);
                                    int iMsiLength1 = BarcodeReaderDefinition.mSymbology.MSILength1;
                                    int iMsiLength2 = BarcodeReaderDefinition.mSymbology.MSILength2;
                                    int iMsiCheck = BarcodeReaderDefinition.mSymbology.MSICheckDigitVerification;
                                    int iMsiTransmit = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.MSITransmitCheckDigit);
                                    int iMsiCheckDigits = BarcodeReaderDefinition.mSymbology.MSICheckDigitAlgorithm;
                                    // MSI values map the same way as in the 1D branch.
                                    iResult = ReaderTool.engine2D_SE4500.Msi_2D_SE4500(ReaderTool.WRITE_PARAM, ref iMsiEnable, ref iMsiLength1, ref iMsiLength2, ref iMsiCheck,
                                                                   ref iMsiTransmit, ref iMsiCheckDigits);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader Msi_2D_SE4500", "Error:" + iErr.ToString());
                                    }

                                    // Postal Code
                                    int iUsPostalEnable_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.PostalCodeUsPostnetEnable);
                                    int iUSPlanetEnable_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.PostalCodeUsPlanetEnable);
                                    int iUKPostalEnable_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.PostalCodeUkPostalEnable);
                                    int iUKPostalCheckDigitTransmit_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.PostalCodeTransmitUkCheckDigit);
                                    int iJapanPostalEnable_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.PostalCodeJapanPostalEnable);
                                    int iAustralianPostalEnable_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.PostalCodeAustralianPostalEnable);
                                    int iDutchPostalEnable_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.PostalCodeDutchPostalEnable);
                                    int iTransmitUSCheckDigit_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.PostalCodeTransmitUsCheckDigit);
                                    // Each postal symbology flag and the two check-digit transmit
                                    // flags go as 1 or 0 in one call, in the order declared above.
                                    iResult = ReaderTool.engine2D_SE4500.PostalCode_2D_SE4500(ReaderTool.WRITE_PARAM, ref iUsPostalEnable_2D, ref iUSPlanetEnable_2D,
                                                                           ref iUKPostalEnable_2D,
                                                                           ref iUKPostalCheckDigitTransmit_2D, ref iJapanPostalEnable_2D,
                                                                           ref iAustralianPostalEnable_2D, ref iDutchPostalEnable_2D,
                                                                           ref iTransmitUSCheckDigit_2D);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader PostalCode_2D_SE4500", "Error:" + iErr.ToString());
                                    }

                                    // GS1 DataBar
                                    int iGS1_DataBarOmnidirectionalEnable_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.GS1DataBarEnableOmndirectional);
                                    int iGS1_DataBarLimitedEnable_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.GS1DataBarEnableLimited);
                                    int iGS1_DataBarExpandedEnable_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.GS1DataBarEnableExpanded);
                                    int iGS1_DataBarEanUpcEnable_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.GS1DataBarConvertToUpcEan);
                                    // GS1 DataBar values match the 1D call, now sent to the SE4500
                                    // engine.
                                    iResult = ReaderTool.engine2D_SE4500.GS1_DataBar_2D_SE4500(ReaderTool.WRITE_PARAM, ref iGS1_DataBarOmnidirectionalEnable_2D,
                                                                           ref iGS1_DataBarLimitedEnable_2D,
                                                                           ref iGS1_DataBarExpandedEnable_2D,
                                                                           ref iGS1_DataBarEanUpcEnable_2D);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader GS1_DataBar_2D_SE4500", "Error:" + iErr.ToString());
                                    }

                                    // UPC
                                    int iUpcA_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.UpcAEnable);
                                    int iUpcE_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.UpcEEnable);
                                    int iUpcE1_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.UpcE1Enable);
                                    int iDecSupplementals_2D = BarcodeReaderDefinition.mSymbology.UpcDecodeSupplementals;
                                    int iSupplementalsRedundancy_2D = BarcodeReaderDefinition.mSymbology.UpcSupplementalsRedundancy;
                                    int iUpcACheckDigitTransmit_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.UpcATransmitCheckDigit);
                                    int iUpcECheckDigitTransmit_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.UpcETransmitCheckDigit);
                                    int iUpcE1CheckDigitTransmit_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.UpcE1TransmitCheckDigit);
                                    int iUpcAPostamble_2D = BarcodeReaderDefinition.mSymbology.UpcAPreamble;
                                    int iUpcEPostamble_2D = BarcodeReaderDefinition.mSymbology.UpcEPreamble;
                                    int iUpcE1Postamble_2D = BarcodeReaderDefinition.mSymbology.UpcE1Preamble;
                                    int iConvertUpcEtoA_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.UpcConvertUPCEtoA);
                                    int iConvertUPCE1ToA_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.UpcConvertUPCE1ToA);
                                    int iEnableUpcECoupon_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.UpcCouponExtendedCode);
                                    // This call has fourteen values and no UPC security level,
                                    // unlike the 1D call. The security level reaches 2D readers
                                    // only through the EAN/JAN settings.
                                    iResult = ReaderTool.engine2D_SE4500.Upc_2D_SE4500(ReaderTool.WRITE_PARAM, ref iUpcA_2D, ref iUpcE_2D, ref iUpcE1_2D, ref iDecSupplementals_2D,
                                                                   ref iSupplementalsRedundancy_2D, ref iUpcACheckDigitTransmit_2D,
                                                                   ref iUpcECheckDigitTransmit_2D, ref iUpcE1CheckDigitTransmit_2D,
                                                                   ref iUpcAPostamble_2D, ref iUpcEPostamble_2D, ref iUpcE1Postamble_2D,
                                                                   ref iConvertUpcEtoA_2D, ref iConvertUPCE1ToA_2D, ref iEnableUpcECoupon_2D);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader Upc_2D_SE4500", "Error:" + iErr.ToString());
                                    }

                                    int iUpcConvertUpcAToEan13 = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.UpcConvertUpcAToEan13);
                                    // The UPC-A to EAN-13 conversion goes through the same
                                    // Symbologies_Extend selectors 20 and 1 as in the 1D branch.
                                    iResult = ReaderTool.Symbologies_Extend(ReaderTool.WRITE_PARAM, 20, 1, ref iUpcConvertUpcAToEan13);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader Symbologies_Extend", "Error:" + iErr.ToString());
                                    }

                                    // Matrix 2/5
                                    int iMatrix25Enable = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Matrix25Enable);
                                    int iMatrix25Length1 = BarcodeReaderDefinition.mSymbology.Matrix25Length1;
                                    int iMatrix25Length2 = BarcodeReaderDefinition.mSymbology.Matrix25Length2;
                                    int iMatrix25Redundancy = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Matrix25Redundancy);
                                    int iMatrix25Check = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Matrix25CheckDigitVerification);
                                    int iMatrix25Transmit = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Matrix25TransmitCheckDigit);
                                    // Matrix 2 of 5 is sent only in the 2D branch. Redundancy and
                                    // check-digit verification are booleans here, sent as 1 or 0.
                                    iResult = ReaderTool.engine2D_SE4500.Matrix2Of5_2D_SE4500(ReaderTool.WRITE_PARAM, ref iMatrix25Enable, ref iMatrix25Length1,
                                        ref iMatrix25Length2, ref iMatrix25Redundancy, ref iMatrix25Check, ref iMatrix25Transmit);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader Matrix2Of5_2D_SE4500", "Error:" + iErr.ToString());
                                    }

                                    int iChinese25Enable_2D = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Chinese25Enable);
                                    // Chinese 2 of 5 goes to every 2D type.
                                    iResult = ReaderTool.engine2D_SE4500.Chinese2Of5_2D_SE4500(ReaderTool.WRITE_PARAM, ref iChinese25Enable_2D);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader Chinese2Of5_2D_SE4500", "Error:" + iErr.ToString());
                                    }

                                    // 2D symbologies
                                    int iPDF417Enable = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.PDF417Enable);
                                    int iMicroPDF417Enable = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.MicroPDF417Enable);
                                    int iCode128Emulation = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Code128Emulation);
                                    int iDataMatrixEnable = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.DataMatrixEnable);
                                    // The inverse and mirror values are integer modes sent as
                                    // stored. The enable fields are booleans sent as 1 or 0.
                                    int iDataMatrixInverse = BarcodeReaderDefinition.mSymbology.DataMatrixInverse;
                                    int iDecodeMirrorImages = BarcodeReaderDefinition.mSymbology.DecodeMirrorImages;
                                    int iMaxiCodeEnable = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.MaxiCodeEnable);
                                    int iQRCodeEnable = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.QRCodeEnable);
                                    int iQRCodeInverse = BarcodeReaderDefinition.mSymbology.QRCodeInverse;
                                    int iMicroQREnable = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.MicroQREnable);
                                    int iAzTechEnable = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.AzTechEnable);
                                    int iAzTechInverse = BarcodeReaderDefinition.mSymbology.AzTechInverse;
                                    // All twelve 2D symbology values are sent in one call, so this
                                    // call's argument order must match the engine's parameter
                                    // order.
                                    iResult = ReaderTool.engine2D_SE4500.Symbologies_2D_SE4500(ReaderTool.WRITE_PARAM, ref iPDF417Enable, ref iMicroPDF417Enable,
                                        ref iCode128Emulation, ref iDataMatrixEnable, ref iDataMatrixInverse, ref iDecodeMirrorImages,
                                        ref iMaxiCodeEnable, ref iQRCodeEnable, ref iQRCodeInverse, ref iMicroQREnable,
                                        ref iAzTechEnable, ref iAzTechInverse);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader Symbologies_2D_SE4500", "Error:" + iErr.ToString());
                                    }

                                    int iS3_2D = BarcodeReaderDefinition.mPreference.Redundancy;
                                    int iS0S1S2_2D = BarcodeReaderDefinition.mPreference.Security;
                                    int iInterCharGap_2D = BarcodeReaderDefinition.mPreference.InterCharGap;
                                    // The argument order is redundancy, security, then
                                    // inter-character gap.
                                    iResult = ReaderTool.engine2D_SE4500.SymbologySecurityLevel_2D_SE4500(ReaderTool.WRITE_PARAM, ref iS3_2D, ref iS0S1S2_2D, ref iInterCharGap_2D);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader SymbologySecurityLevel_2D_SE4500", "Error:" + iErr.ToString());
                                    }

                                    // UserPreferences
                                    int iDecodeTimeout_2D = BarcodeReaderDefinition.mPreference.DecodeTimeout;
                                    int iTimeoutBetweenSameSymbol_2D = BarcodeReaderDefinition.mPreference.TimeoutBetweenSameSymbol;
                                    int iScanMode_2D = BarcodeReaderDefinition.mPreference.ScanMode;
                                    // The 2D user preferences take only the decode timeout, the
                                    // same-symbol timeout and the scan mode. Scan angle is not
                                    // part of this call.
                                    iResult = ReaderTool.engine2D_SE4500.UserPreferences_2D_SE4500(ReaderTool.WRITE_PARAM, ref iDecodeTimeout_2D, ref iTimeoutBetweenSameSymbol_2D, ref iScanMode_2D);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader UserPreferences_2D_SE4500", "Error:" + iErr.ToString());
                                    }

                                    int iKorean35Enable = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.Korean3Of5Enable);
                                    iResult = ReaderTool.engine2D_SE4500.Korean3Of5_2D_SE4500(ReaderTool.WRITE_PARAM, ref iKorean35Enable);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader Korean3Of5_2D_SE4500", "Error:" + iErr.ToString());
                                    }

                                    int iInverseEnable = BarcodeReaderDefinition.mSymbology.InverseEnable;
                                    // The inverse 1D setting is an integer mode passed as stored.
                                    iResult = ReaderTool.engine2D_SE4500.Inverse1D_2D_SE4500(ReaderTool.WRITE_PARAM, ref iInverseEnable);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader Inverse1D_2D_SE4500", "Error:" + iErr.ToString());
                                    }

                                    int iillumination = Convert.ToInt32(BarcodeReaderDefinition.mPreference.DecodingIllumination);
                                    int iaimmingPattern = Convert.ToInt32(BarcodeReaderDefinition.mPreference.DecodingAimingPattern);
                                    // Only illumination and aiming come from the package. All
                                    // sixteen other image options are sent as 0, so a reader's
                                    // earlier values for them are replaced.
                                    int iImageOption1 = 0;
                                    int iImageOption2 = 0;
                                    int iImageOption3 = 0;
                                    int iImageOption4 = 0;
                                    int iImageOption5 = 0;
                                    int iImageOption6 = 0;
                                    int iImageOption7 = 0;
                                    int iImageOption8 = 0;
                                    int iImageOption9 = 0;
                                    int iImageOption10 = 0;
                                    int iImageOption11 = 0;
                                    int iImageOption12 = 0;
                                    int iImageOption13 = 0;
                                    int iImageOption14 = 0;
                                    int iImageOption15 = 0;
                                    int iImageOption16 = 0;
                                    // Illumination and aiming occupy the fourth and fifth argument
                                    // slots, between image options 3 and 4. Moving them would send
                                    // them to other image options.
                                    iResult = ReaderTool.engine2D_SE4500.ImageOptions_2D_SE4500(ReaderTool.WRITE_PARAM, ref iImageOption1, ref iImageOption2, ref iImageOption3,
                                                                             ref iillumination, ref iaimmingPattern,
                                                                             ref iImageOption4, ref iImageOption5, ref iImageOption6,
                                                                             ref iImageOption7, ref iImageOption8, ref iImageOption9,
                                                                             ref iImageOption10, ref iImageOption11, ref iImageOption12,
                                                                             ref iImageOption13, ref iImageOption14, ref iImageOption15,
                                                                             ref iImageOption16);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader ImageOptions_2D_SE4500", "Error:" + iErr.ToString());
                                    }

                                    // AIM
                                    int iAimMode1 = BarcodeReaderDefinition.mPreference.AimMode;
                                    // The 2D aim-mode call takes the mode only. The timeout is
                                    // sent only by the 1D call for types 2 and 8.
                                    iResult = ReaderTool.engine2D_SE4500.AimMode(ReaderTool.WRITE_PARAM, ref iAimMode1);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader AimMode", "Error:" + iErr.ToString());
                                    }

                                    int iTolerance = BarcodeReaderDefinition.mPreference.Tolerance;
                                    int iEnableCenter = Convert.ToInt32(BarcodeReaderDefinition.mPreference.CenterDecodingEnable);
                                    // Center decoding sends the tolerance and the enable flag, in
                                    // that order.
                                    iResult = ReaderTool.engine2D_SE4500.CenterDecoding(ReaderTool.WRITE_PARAM, ref iTolerance, ref iEnableCenter);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader Tolerance", "Error:" + iErr.ToString());
                                    }

                                    // GS1-128
                                    string sGS1Prefix_2D = HexToString(BarcodeReaderDefinition.mSymbology.GS1128Prefix);
                                    int iGS1PrefixSize_2D = 0;
                                    string sGS1Suffix_2D = HexToString(BarcodeReaderDefinition.mSymbology.GS1128Suffix);
                                    int iGS1SuffixSize_2D = 0;
                                    // Selector 7 sends the GS1-128 prefix and suffix, the same
                                    // pair as in the 1D branch.
                                    iResult = ReaderTool.other.Prefix_Suffix(ReaderTool.WRITE_PARAM, 7, ref sGS1Prefix_2D, iGS1PrefixSize_2D, ref sGS1Suffix_2D, iGS1SuffixSize_2D);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader Prefix_Suffix", "Error:" + iErr.ToString());
                                    }

                                    // Plessey
                                    int iPlesseyEnable = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.PlesseyEnable);
                                    int iPlesseyUnconventionalStop = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.PlesseyUnconventionalStop);
                                    int iPlesseyLength1 = BarcodeReaderDefinition.mSymbology.PlesseyLength1;
                                    int iPlesseyLength2 = BarcodeReaderDefinition.mSymbology.PlesseyLength2;
                                    // The two post FCC values are sent as 0 and the two country
                                    // and city strings as empty. Only the enable, stop, lengths
                                    // and check-digit flag come from the package.
                                    int iPlesseyPostOneFcc = 0;
                                    int iPlesseyPostTwoFcc = 0;
                                    int iPlesseyTransmitCheckDigit = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.PlesseyTransmitCheckDigit);
                                    string strUkPostCountry = string.Empty;
                                    string strUkPostCity = string.Empty;
                                    iResult = ReaderTool.other.Plessey(ReaderTool.WRITE_PARAM, ref iPlesseyEnable, ref iPlesseyUnconventionalStop,
                                                              ref iPlesseyLength1, ref iPlesseyLength2,
                                                              ref iPlesseyPostOneFcc, ref iPlesseyPostTwoFcc,
                                                              ref iPlesseyTransmitCheckDigit,
                                                              ref strUkPostCountry, ref strUkPostCity);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader Plessey", "Error:" + iErr.ToString());
                                    }

                                    // Telepen
                                    int iTelepenEnable = Convert.ToInt32(BarcodeReaderDefinition.mSymbology.TelepenEnable);
                                    int iTelepenLength1 = BarcodeReaderDefinition.mSymbology.TelepenLength1;
                                    int iTelepenLength2 = BarcodeReaderDefinition.mSymbology.TelepenLength2;
                                    int iTelepenAimid = 0;
                                    int iTelepenCheckDigit = 0;
                                    int iTelepenOutput = BarcodeReaderDefinition.mSymbology.TelepenFormat;
                                    string strTelepenPostCountry = string.Empty;
                                    string strTelepenPostCity = string.Empty;
                                    // Telepen's AIM ID and check-digit values are fixed at 0 and
                                    // its two strings are empty. The package supplies only the
                                    // enable flag, the lengths and the output format.
                                    iResult = ReaderTool.other.Telepen(ReaderTool.WRITE_PARAM, ref iTelepenEnable, ref iTelepenLength1,
                                                              ref iTelepenLength2, ref iTelepenAimid,
                                                              ref iTelepenCheckDigit, ref iTelepenOutput,
                                                              ref strTelepenPostCountry, ref strTelepenPostCity);
                                    if (iResult == 1)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "BarcodeReader Telepen", "Error:" + iErr.ToString());
                                    }

                                    // This extended preference block is sent for DevCFG 3, 5, 7
                                    // and 11, the readers of this 2D branch.
                                    if (Convert.ToInt32(SysInfo.DevCFG[0].ToString(), 16) == 3 || Convert.ToInt32(SysInfo.DevCFG[0].ToString(), 16) == 5 || Convert.ToInt32(SysInfo.DevCFG[0].ToString(), 16) == 7 || Convert.ToInt32(SysInfo.DevCFG[0].ToString(), 16) == 11)
                                    {
                                        // The same version rule as the 1D type-4 block: characters
                                        // 3 to 8 of OsVer select the V1, V2 or V3 structure.
                                        string strOsVer = SysInfo.OsVer.Substring(3, 6);
                                        if (strOsVer.ToUpper() == "C1.025" || strOsVer.ToUpper() == "C1.026" || strOsVer.ToUpper() == "C1.027")
                                        {
                                            ReaderTool.UserPreferencesV1 UP = new ReaderTool.UserPreferencesV1();
                                            UP.version = 1;
                                            UP.size = Marshal.SizeOf(UP);
                                            UP.illuminationPowerLevel = BarcodeReaderDefinition.mPreference.IIlluminationPowerLevel;
                                            iResult = ReaderTool.other.UserPreferences_Extend(ReaderTool.WRITE_PARAM, ref UP);
                                            if (iResult == 1)
                                            {
                                                int iErr = Member.GetErrorCode();
                                                log.WriteLog("SetSettings", "BarcodeReader UserPreferences_Extend", "Error:" + iErr.ToString());
                                            }
                                        }
                                        else if (strOsVer.ToUpper() == "C1.028" || strOsVer.ToUpper() == "C1.030" || strOsVer.ToUpper() == "C1.031")
                                        {
                                            ReaderTool.UserPreferencesV2 UP = new ReaderTool.UserPreferencesV2();
                                            UP.version = 2;
                                            UP.size = Marshal.SizeOf(UP);
                                            UP.illuminationPowerLevel = BarcodeReaderDefinition.mPreference.IIlluminationPowerLevel;
                                            UP.iAdaptiveScanning = Convert.ToInt32(BarcodeReaderDefinition.mPreference.AdaptiveScanning);
                                            iResult = ReaderTool.other.UserPreferences_Extend(ReaderTool.WRITE_PARAM, ref UP);
                                            if (iResult == 1)
                                            {
                                                int iErr = Member.GetErrorCode();
                                                log.WriteLog("SetSettings", "BarcodeReader UserPreferences_Extend", "Error:" + iErr.ToString());
                                            }
                                        }
                                        else
                                        {
                                            // The V3 case first reads the engine's current
                                            // preferences with READ_PARAM, so that fields the
                                            // package does not set keep their device values when
                                            // written back. Here illuminationPowerLevel is among
                                            // those kept.
                                            ReaderTool.UserPreferencesV3 UP = new ReaderTool.UserPreferencesV3();
                                            UP.version = 3;
                                            UP.size = Marshal.SizeOf(UP);
                                            // If this read fails, the error is logged and the
                                            // write below still goes ahead with whatever the
                                            // struct then holds.
                                            iResult = ReaderTool.other.UserPreferences_Extend(ReaderTool.READ_PARAM, ref UP);
                                            if (iResult == 1)
                                            {
                                                int iErr = Member.GetErrorCode();
                                                log.WriteLog("SetSettings", "BarcodeReader UserPreferences_Extend", "Error:" + iErr.ToString());
                                            }
                                            // Only adaptive scanning, predefined imager settings
                                            // and the initial 1D search area are replaced before
                                            // the write.
                                            UP.iAdaptiveScanning = Convert.ToInt32(BarcodeReaderDefinition.mPreference.AdaptiveScanning);
                                            UP.iPredefinedImagerSettings = BarcodeReaderDefinition.mPreference.ImagerDecodeMode;
                                            UP.iInitial1DSearchArea = BarcodeReaderDefinition.mPreference.Initial1DSearchArea;
                                            iResult = ReaderTool.other.UserPreferences_Extend(ReaderTool.WRITE_PARAM, ref UP);
                                            if (iResult == 1)
                                            {
                                                int iErr = Member.GetErrorCode();
                                                log.WriteLog("SetSettings", "BarcodeReader UserPreferences_Extend", "Error:" + iErr.ToString());
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // The device type does not match the package's ReaderID, so no
                                // settings were sent to the reader.
                                log.WriteLog("SetSettings BarcodeReader", "Check xml format with reader type", "Fail");
                                errorList.Add("BarcodeReader");
                            }
                        }
                        else
                        {
                            log.WriteLog("SetSettings BarcodeReader", "Read BarcodeReader.xml", "File not found");
                            errorList.Add("BarcodeReader");
                        }
                    }
                    else
                    {
                        // GetSysInfo failed, so the reader type is unknown and nothing else in
                        // this method runs.
                        int iErr = Member.GetErrorCode();
                        log.WriteLog("SetSettings", "BarcodeReader GetSysInfo", "Error:"+iErr.ToString());
                        errorList.Add("BarcodeReader");
                    }
                }
                else
                {
                    log.WriteLog("SetSettings BarcodeReader", "Read Description.xml", "File not found");
                    errorList.Add("BarcodeReader");
                }
            }
            catch (Exception ex)
            {
                // Exceptions include hex-decoding errors from HexToString and short OS version
                // strings. Calls made before the exception have already changed the reader.
                log.WriteLog("SetSettings BarcodeReader", "Exception", ex.ToString());
                errorList.Add("BarcodeReader");
            }
        }

        /// <summary>
        /// Applies ButtonAssignment.xml. It reads the keypad type, sends per-key OEM modes to
        /// keypads of types 3 to 8, and sends the button map only when the package's KeypadType
        /// matches the device.
        /// </summary>
        public static void ButtonAssignmentFunction()
        {
            Log log = new Log();
            try
            {
                if (UserDataInfo.DescriptionXML.Exists)
                {
                    int iResult = 0;
                    // The starting value is overwritten by GetKeypadType on success, and the
                    // method returns on failure, so the starting value is never used.
                    byte bKeypadType = 1;
                    int iKeypadTypeIndex = 0;
                    int iKeypadType = 0;
                    // For this Member call, 1 means success. Any other value ends the method below
                    // before Description.xml is read.
                    iResult = Member.GetKeypadType(ref bKeypadType);
                    if (iResult != 1)
                    {
                        log.WriteLog("SetSettings ButtonAssignment", "GetKeypadType", "Function fail");
                        errorList.Add("ButtonAssignment");
                        return;
                    }
                    // Types 0 and 2 give index 1, and types 3 to 8 give index 2. Type 1 and
                    // anything above 8 keep index 0. Only index 2 matters below.
                    if (bKeypadType == 0 || bKeypadType == 2)
                    {
                        iKeypadTypeIndex = 1;
                    }
                    else if (bKeypadType == 3 || bKeypadType == 4 ||
                             bKeypadType == 5 || bKeypadType == 6 ||
                             bKeypadType == 7 || bKeypadType == 8)
                    {
                        iKeypadTypeIndex = 2;
                    }

                    Description description = new Description();
                    description = (Description)XmlTool.Read<Description>(UserDataInfo.DescriptionXML.FullName);
                    // Device types 0 and 1 are swapped before comparison with the package, and all
                    // others pass through. So a device that reports 0 needs Description.KeypadType
                    // 1, and one that reports 5 needs 5.
                    if (bKeypadType == 0)
                    {
                        iKeypadType = 1;
                    }
                    else if (bKeypadType == 1)
                    {
                        iKeypadType = 0;
                    }
                    else 
                    {
                        iKeypadType = bKeypadType;
                    }
                    if (UserDataInfo.ButtonAssignmentXML.Exists)
                    {
                        ButtonAssignment.Setting.ButtonSetting setting = new ButtonAssignment.Setting.ButtonSetting();
                        if (description.Encryped)
                        {
                            setting = (ButtonAssignment.Setting.ButtonSetting)XmlTool.DecryptAndDeserialize(setting.GetType(), UserDataInfo.ButtonAssignmentXML.FullName);
                        }
                        else
                        {
                            setting = (ButtonAssignment.Setting.ButtonSetting)XmlTool.Read<ButtonAssignment.Setting.ButtonSetting>(UserDataInfo.ButtonAssignmentXML.FullName);
                        }
                        // OEM key modes go only to keypad types 3 to 8. They are sent before the
                        // button map, whether or not the package's KeypadType matches.
                        if (iKeypadTypeIndex == 2)
                        {
                            for (int i = 0; i < setting.ButtonOEMCodes.Count; i++)
                            {
                                ButtonAssignment.Setting.ButtonOEMCodeInfo oemcode = new ButtonAssignment.Setting.ButtonOEMCodeInfo();
                                oemcode = (ButtonAssignment.Setting.ButtonOEMCodeInfo)setting.ButtonOEMCodes[i];
                                // Null entries in ButtonOEMCodes are skipped.
                                if (oemcode != null)
                                {
                                    iResult = Member.SetKeypadMode(oemcode.Key ,oemcode.Mode);
                                    // SetKeypadMode and SetButtonSettings report failure as 0.
                                    // Each failing key logs and adds another "ButtonAssignment"
                                    // entry while the loop continues.
                                    if (iResult == 0)
                                    {
                                        int iErr = Member.GetErrorCode();
                                        log.WriteLog("SetSettings", "ButtonAssignment SetKeypadMode ", "Error:" + iErr.ToString());
                                        errorList.Add("ButtonAssignment");
                                    }
                                }
                            }
                        }
                        // A keypad-type mismatch skips the whole button map. The OEM modes above
                        // may already have been applied.
                        if (description.KeypadType == iKeypadType)
                        {
                            for (int i = 0; i < setting.Buttons.Count; i++)
                            {
                                ButtonAssignment.Setting.ButtonInfo button = new ButtonAssignment.Setting.ButtonInfo();
                                button = (ButtonAssignment.Setting.ButtonInfo)setting.Buttons[i];
                                // KeyLock is a boolean sent as 1 or 0, and the other button fields
                                // pass through unchanged.
                                iResult = Member.SetButtonSettings(button.KeyCID, button.KeyMode,button.KeyFlag,
                                    button.KeyCode,button.KeyModifier , Convert.ToInt32(button.KeyLock), button.KeyExt);
                                if (iResult == 0)
                                {
                                    int iErr = Member.GetErrorCode();
                                    // The key's CID is logged in uppercase hex, for example 0x1B,
                                    // so a failure can be matched to its key.
                                    log.WriteLog("SetSettings", "ButtonAssignment SetButtonSettings 0x" + button.KeyCID.ToString("X"), "Error:" + iErr.ToString());
                                    errorList.Add("ButtonAssignment");
                                }
                            }
                        }
                        else
                        {
                            log.WriteLog("SetSettings ButtonAssignment", "Check keypad type with \\USER_DATA\\CYVATRA\\Settings\\ButtonAssignment.xml", "Not mach");
                            errorList.Add("ButtonAssignment");
                        }
                    }
                    else
                    {
                        log.WriteLog("SetSettings ButtonAssignment", "Read ButtonAssignment.xml", "File not found");
                        errorList.Add("ButtonAssignment");
                    }
                }
                else
                {
                    log.WriteLog("SetSettings ButtonAssignment", "Read Description.xml", "File not found");
                    errorList.Add("ButtonAssignment");
                }
            }
            catch (Exception ex)
            {
                log.WriteLog("SetSettings ButtonAssignment", "Exception", ex.ToString());
                errorList.Add("ButtonAssignment");
            }
        }

        /// <summary>
        /// Applies each entry from CellularData.xml through SetWWANConnStatus. It logs only the two
        /// result codes it recognizes and records no error for other results.
        /// </summary>
        public static void CellularData()
        {
            Log log = new Log();
            try
            {
                if (UserDataInfo.DescriptionXML.Exists)
                {
                    Description description = new Description();
                    description = (Description)XmlTool.Read<Description>(UserDataInfo.DescriptionXML.FullName);
                    if (UserDataInfo.CellularDataXML.Exists)
                    {                        
                        CellularList Cellular = new CellularList();
                        if (description.Encryped)
                        {
                            Cellular = (CellularList)XmlTool.DecryptAndDeserialize(Cellular.GetType(), UserDataInfo.CellularDataXML.FullName);
                        }
                        else
                        {
                            Cellular = (CellularList)XmlTool.Read<CellularList>(UserDataInfo.CellularDataXML.FullName);
                        }
                        // Entries are applied in list order. An empty list makes no calls and
                        // records no error.
                        for (int i = 0; i < Cellular.Count; i++)
                        {
                            // Set to connection status to conncect or disconnect
                            int iResult =
            Member.SetWWANConnStatus(1, Cellular[i].EntryName, "",
            Cellular[i].UserName, Cellular[i].Password,
            Cellular[i].AccessPoint, "", Cellular[i].Domain);

                            // Return 1 is logged as a disconnect and 2 as a connection. Any other
                            // return is neither logged nor recorded.
                            if (iResult == 1)
                            {
                                log.WriteLog("SetSettings CellularData", "Call SetWWANConnStatus", "Disconnect");
                            }
                            else if (iResult == 2)
                            {
                                log.WriteLog("SetSettings CellularData", "Call SetWWANConnStatus", "Connect to network");
                            }
                        }
                    }
                    else
                    {
                        log.WriteLog("SetSettings CellularData", "Read CellularData.xml", "File not found");
                        errorList.Add("CellularData");
                    }
                }
                else
                {
                    log.WriteLog("SetSettings CellularData", "Read Description.xml", "File not found");
                    errorList.Add("CellularData");
                }
            }
            catch (Exception ex)
            {
                log.WriteLog("SetSettings CellularData", "Exception", ex.ToString());
                errorList.Add("CellularData");
            }
        }

        /// <summary>
        /// Reads ComPortMapping.xml and hands its Comport member to RegMapping. This method has no
        /// try/catch, so a deserialization or RegMapping exception goes to the caller, which is All
        /// when run from there.
        /// </summary>
        public static void ComPortMapping()
        {
            Log log = new Log();
            if (UserDataInfo.DescriptionXML.Exists)
            {
                Description description = new Description();
                description = (Description)XmlTool.Read<Description>(UserDataInfo.DescriptionXML.FullName);
                if (UserDataInfo.ComPortMappingXML.Exists)
                {
                    ComMapping ComPort = new ComMapping();
                    if (description.Encryped)
		            {
                        ComPort = (ComMapping)XmlTool.DecryptAndDeserialize(ComPort.GetType(), UserDataInfo.ComPortMappingXML.FullName);
                    }
                    else
                    {
                        ComPort = (ComMapping)XmlTool.Read<ComMapping>(UserDataInfo.ComPortMappingXML.FullName);
                    }
                    // All port mapping work happens in RegMapping.
                    RegMapping(ComPort.Comport);
                }
                else
                {
                    log.WriteLog("SetSettings ComPortMapping", "Read ComPortMapping.xml", "File not found");
                    errorList.Add("ComPortMapping");
                }
            }
            else
            {
                log.WriteLog("SetSettings ComPortMapping", "Read Description.xml", "File not found");
                errorList.Add("ComPortMapping");
            }
        }

        /// <summary>
        /// Replaces the device's Wi-Fi profiles with those in WiFi.xml. It deletes existing
        /// profiles except the current and "Default" ones, then adds or modifies each package
        /// profile with its security and credentials. It activates the profile marked active and
        /// finally writes a rebuilt autoProfile bitmask into the global settings.
        /// </summary>
        public static void WiFi()
        {
            Log log = new Log();
            try
            {
                if (UserDataInfo.DescriptionXML.Exists)
                {
                    Description description = new Description();
                    description = (Description)XmlTool.Read<Description>(UserDataInfo.DescriptionXML.FullName);
                    if (UserDataInfo.WiFiXML.Exists)
                    {                        
                        int iResult = 0;
                        ScuProfileList ScuProfile = new ScuProfileList();
                      
                        if (description.Encryped)
                        {
                            ScuProfile = (ScuProfileList)XmlTool.DecryptAndDeserialize(ScuProfile.GetType(), UserDataInfo.WiFiXML.FullName);
                        }
                        else
                        {
                            ScuProfile = (ScuProfileList)XmlTool.Read<ScuProfileList>(UserDataInfo.WiFiXML.FullName);
                        }

                        // The global settings read here are written back at the end with only
                        // autoProfile changed. A failed read is logged, and the write still goes
                        // ahead.
                        Member.SDCGlobalConfig config = new Member.SDCGlobalConfig(1);
                        iResult = Member.GetGlobalSettings(ref config);
                        if (iResult != 1)
                        {
                            log.WriteLog("SetSettings WiFi", "GetGlobalSettings", "Fail");
                        }

                        string sValue = string.Empty;
                        sValue = "0"; // Need this while there is no autoprofile selection.

                        // Bit 0 of the final mask is 1 when any package profile has
                        // AutoProfileEnable set, and 0 otherwise.
                        for (int i = 0; i < ScuProfile.Count(); i++)
                        {
                            if (ScuProfile[i].AutoProfileEnable)
                            {
                                sValue = "1";
                                break;
                            }
                        }

                        // Finds whether the package defines its own "Default" profile. If it does
                        // not, the device's current bit for its Default profile is kept in the
                        // mask.
                        int iDefault = 0;
                        for (int i = 0; i < ScuProfile.Count; i++)
                        {
                            if (ScuProfile[i].ProfileName == "Default")
                            {
                                iDefault = 1;
                            }
                        }

                        if (iDefault == 0)
                        {
                            // Get the default configuration from the global settings
                            Member.SDCConfig[] defConfig = new Member.SDCConfig[20];
                            int iCount = 0;
                            // Profiles are fetched into a 20-element array, and iCount reports how
                            // many are filled.
                            iResult = Member.GetAllConfigs(ref defConfig, ref iCount);
                            if (iResult != 1)
                            {
                                int iErr = Member.GetErrorCode();
                                log.WriteLog("SetSettings", "WiFi GetAllConfigs", "Error:" + iErr.ToString());
                                errorList.Add("WiFi");
                            }
                            else
                            {
                                for (int i = 0; i < iCount; i++)
                                {
                                    // The Default bit is read at position i + 1, where i is the
                                    // Default's index in the device list. For example, a Default
                                    // at index 0 reads bit 1 of the current autoProfile.
                                    if (defConfig[i].configName == "Default")
                                    {
                                        // Get the default flag from the setting
                                        Member.SDCGlobalConfig gConfig = new Member.SDCGlobalConfig(1);
                                        iResult = Member.GetGlobalSettings(ref gConfig);
                                        if (iResult != 1)
                                        {
                                            int iErr = Member.GetErrorCode();
                                            log.WriteLog("SetSettings", "WiFi GetGlobalSettings", "Error:" + iErr.ToString());
                                            errorList.Add("WiFi");
                                            break;
                                        }
                                        else if (((gConfig.autoProfile >> (i + 1)) & 1) == 1)
                                        {
                                            // The kept Default bit is placed just left of the
                                            // enable bit, so it becomes bit 1 of the new mask.
                                            sValue = "1" + sValue;
                                            break;
                                        }
                                        else
                                        {
                                            sValue = "0" + sValue;
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        // Each package profile's AutoProfileSelect is prepended in list order, and
                        // Convert.ToInt32 on the bool gives "1" or "0". For example, enable "1",
                        // Default bit "0", profile A selected and profile B not gives "0101",
                        // which is 5.
                        for (int i = 0; i < ScuProfile.Count(); i++)
                        {
                            sValue = Convert.ToInt32(ScuProfile[i].AutoProfileSelect) + sValue;
                        }

                        // Get current profile
                        int iProfileID = 0;
                        string strName = string.Empty;
                        // The name of the active profile is kept so that it survives the deletion
                        // and is modified in place, not re-added. On failure strName stays empty.
                        iResult = Member.GetCurrentConfig(ref iProfileID, ref strName);
                        if (iResult != 1)
                        {
                            int iErr = Member.GetErrorCode();
                            log.WriteLog("SetSettings WiFi", "GetCurrentConfig", "Error:" + iErr.ToString());
                        }

                        // Get all configuration profiles
                        Member.SDCConfig[] Profile = new Member.SDCConfig[20];
                        int iProfileCount = 0;
                        iResult = Member.GetAllConfigs(ref Profile, ref iProfileCount);
                        if (iResult != 1)
                        {
                            int iErr = Member.GetErrorCode();
                            log.WriteLog("SetSettings", "WiFi GetAllConfigs", "Error:" + iErr.ToString());
                        }

                        // Delete all current profiles except current active one and the default
                        for (int i = 0; i < iProfileCount; i++)
                        {
                            // Every other device profile is deleted. The result check below also
                            // runs for skipped profiles, against the last iResult value.
                            if (Profile[i].configName != strName && Profile[i].configName != "Default")
                            {
                                iResult = Member.DeleteConfig(Profile[i].configName);
                            }
                            if (iResult != 1)
                            {
                                int iErr = Member.GetErrorCode();
                                log.WriteLog("SetSettings WiFi", "DeleteConfig", "Error:" + iErr.ToString());
                            }
                        }

                        for (int i = 0; i < ScuProfile.Count; i++)
                        {
                            // Each package profile builds a new SDCConfig from the constructor
                            // argument 1. Fields not set below keep the constructor's values.
                            Member.SDCConfig config1 = new Member.SDCConfig(1);
                            config1.configName = ScuProfile[i].ProfileName;
                            config1.SSID = ScuProfile[i].SSID;
                            config1.clientName = ScuProfile[i].ClientName;
                            // The package's integer codes are cast straight to the Member enums.
                            // Their numbering must match the enum values.
                            config1.powerSave = (Member.POWERSAVE)ScuProfile[i].PowerSave;
                            config1.bitRate = (Member.BITRATE)ScuProfile[i].BitRate;
                            config1.radioMode = (Member.RADIOMODE)ScuProfile[i].RadioMode;
                            config1.authType = (Member.AUTH)ScuProfile[i].Auth;
                            // Authentication 8 means no EAP. The WPA branches below also treat 8
                            // as choosing the pre-shared-key variants.
                            if (ScuProfile[i].Authentication != 8)
                            {
                                config1.eapType = (Member.EAPTYPE)ScuProfile[i].Authentication;
                            }
                            else
                            {
                                config1.eapType = Member.EAPTYPE.EAP_NONE;
                            }

                            // Power codes 0 to 4 map to txPower 0, 1, 5, 10 and 20. Any other code
                            // leaves txPower as the constructor set it.
                            switch (ScuProfile[i].Power)
                            {
                                case 0:
                                    config1.txPower = 0;
                                    break;
                                case 1:
                                    config1.txPower = 1;
                                    break;
                                case 2:
                                    config1.txPower = 5;
                                    break;
                                case 3:
                                    config1.txPower = 10;
                                    break;
                                case 4:
                                    config1.txPower = 20;
                                    break;
                            }
                            // WPA code 0 chooses WEP modes, 1 chooses WPA and 2 chooses WPA2. For
                            // the WPA codes, encryption 1 is TKIP and 2 is AES, with the PSK
                            // variant when Authentication is 8.
                            switch (ScuProfile[i].WPA)
                            {
                                case 0:
                                    switch (ScuProfile[i].Encrytion)
                                    {
                                        // Encryption 0 turns WEP off. Codes 3 and 4 select WEP and
                                        // CKIP, fixed when Authentication is 0 and the auto
                                        // variant otherwise. Other codes leave wepType unchanged.
                                        case 0:
                                            config1.wepType = Member.WEPTYPE.WEP_OFF;
                                            break;
                                        case 3:
                                            if (ScuProfile[i].Authentication == 0)
                                            {
                                                config1.wepType = Member.WEPTYPE.WEP_ON;
                                            }
                                            else
                                            {
                                                config1.wepType = Member.WEPTYPE.WEP_AUTO;
                                            }
                                            break;
                                        case 4:
                                            if (ScuProfile[i].Authentication == 0)
                                            {
                                                config1.wepType = Member.WEPTYPE.WEP_CKIP;
                                            }
                                            else
                                            {
                                                config1.wepType = Member.WEPTYPE.WEP_AUTO_CKIP;
                                            }
                                            break;
                                    }
                                    break;
                                case 1:
                                    switch (ScuProfile[i].Encrytion)
                                    {
                                        // Under WPA, encryption 0 leaves wepType as the
                                        // constructor set it.
                                        case 0:
                                            break;
                                        case 1:
                                            if (ScuProfile[i].Authentication == 8)
                                            {
                                                config1.wepType = Member.WEPTYPE.WPA_PSK;
                                            }
                                            else
                                            {
                                                config1.wepType = Member.WEPTYPE.WPA_TKIP;
                                            }
                                            break;
                                        case 2:
                                            if (ScuProfile[i].Authentication == 8)
                                            {
                                                config1.wepType = Member.WEPTYPE.WPA_PSK_AES;
                                            }
                                            else
                                            {
                                                config1.wepType = Member.WEPTYPE.WPA_AES;
                                            }
                                            break;
                                    }
                                    break;
                                case 2:
                                    switch (ScuProfile[i].Encrytion)
                                    {
                                        // Under WPA2, encryption 0 leaves wepType unchanged as
                                        // well.
                                        case 0:
                                            break;
                                        case 1:
                                            if (ScuProfile[i].Authentication == 8)
                                            {
                                                config1.wepType = Member.WEPTYPE.WPA2_PSK_TKIP;
                                            }
                                            else
                                            {
                                                config1.wepType = Member.WEPTYPE.WPA2_TKIP;
                                            }
                                            break;
                                        case 2:
                                            if (ScuProfile[i].Authentication == 8)
                                            {
                                                config1.wepType = Member.WEPTYPE.WPA2_PSK;
                                            }
                                            else
                                            {
                                                config1.wepType = Member.WEPTYPE.WPA2_AES;
                                            }
                                            break;
                                    }
                                    break;
                            }

                            // Static keys are sent only when there is no EAP type. The WEP key
                            // path runs for WEP_ON and WEP_CKIP, and the PSK path for the four PSK
                            // types.
                            if (config1.eapType == Member.EAPTYPE.EAP_NONE)
                            {
                                if (config1.wepType == Member.WEPTYPE.WEP_ON || config1.wepType == Member.WEPTYPE.WEP_CKIP)
                                {
                                    // Determine WEP key length from input string size
                                    Member.WEPLEN iWEPLen1 = Member.WEPLEN.WEPLEN_NOT_SET;
                                    Member.WEPLEN iWEPLen2 = Member.WEPLEN.WEPLEN_NOT_SET;
                                    Member.WEPLEN iWEPLen3 = Member.WEPLEN.WEPLEN_NOT_SET;
                                    Member.WEPLEN iWEPLen4 = Member.WEPLEN.WEPLEN_NOT_SET;
                                    // Lengths 5 or 10 mark a 40-bit key and 13 or 26 a 128-bit
                                    // key. Any other length, including an empty key, is sent as
                                    // not set.
                                    if (ScuProfile[i].WebKey1.Length == 5 || ScuProfile[i].WebKey1.Length == 10)
                                    {
                                        iWEPLen1 = Member.WEPLEN.WEPLEN_40BIT;
                                    }
                                    else if (ScuProfile[i].WebKey1.Length == 13 || ScuProfile[i].WebKey1.Length == 26)
                                    {
                                        iWEPLen1 = Member.WEPLEN.WEPLEN_128BIT;
                                    }
                                    else
                                    {
                                        iWEPLen1 = Member.WEPLEN.WEPLEN_NOT_SET;
                                    }
                                    if (ScuProfile[i].WebKey2.Length == 5 || ScuProfile[i].WebKey2.Length == 10)
                                    {
                                        iWEPLen2 = Member.WEPLEN.WEPLEN_40BIT;
                                    }
                                    else if (ScuProfile[i].WebKey2.Length == 13 || ScuProfile[i].WebKey2.Length == 26)
                                    {
                                        iWEPLen2 = Member.WEPLEN.WEPLEN_128BIT;
                                    }
                                    else
                                    {
                                        iWEPLen2 = Member.WEPLEN.WEPLEN_NOT_SET;
                                    }
                                    if (ScuProfile[i].WebKey3.Length == 5 || ScuProfile[i].WebKey3.Length == 10)
                                    {
                                        iWEPLen3 = Member.WEPLEN.WEPLEN_40BIT;
                                    }
                                    else if (ScuProfile[i].WebKey3.Length == 13 || ScuProfile[i].WebKey3.Length == 26)
                                    {
                                        iWEPLen3 = Member.WEPLEN.WEPLEN_128BIT;
                                    }
                                    else
                                    {
                                        iWEPLen3 = Member.WEPLEN.WEPLEN_NOT_SET;
                                    }
                                    if (ScuProfile[i].WebKey4.Length == 5 || ScuProfile[i].WebKey4.Length == 10)
                                    {
                                        iWEPLen4 = Member.WEPLEN.WEPLEN_40BIT;
                                    }
                                    else if (ScuProfile[i].WebKey4.Length == 13 || ScuProfile[i].WebKey4.Length == 26)
                                    {
                                        iWEPLen4 = Member.WEPLEN.WEPLEN_128BIT;
                                    }
                                    else
                                    {
                                        iWEPLen4 = Member.WEPLEN.WEPLEN_NOT_SET;
                                    }
                                    // All four keys and their lengths go in one call, together
                                    // with the transmit-key index from the package.
                                    iResult = Member.SetMultipleWEPKeys(ref config1,
                                    ScuProfile[i].TxKey, iWEPLen1, ScuProfile[i].WebKey1, iWEPLen2,
                                    ScuProfile[i].WebKey2, iWEPLen3, ScuProfile[i].WebKey3, iWEPLen4, ScuProfile[i].WebKey4);
                                    if (iResult != 1)
                                    {
                                        log.WriteLog("SetSettings WiFi", "SetMultipleWEPKeys", "Fail");
                                    }
                                }
                                else if (config1.wepType == Member.WEPTYPE.WPA_PSK ||
                                config1.wepType == Member.WEPTYPE.WPA2_PSK || config1.wepType == Member.WEPTYPE.WPA_PSK_AES || config1.wepType == Member.WEPTYPE.WPA2_PSK_TKIP)
                                {
                                    // The passphrase is sent as stored for all four PSK types.
                                    iResult = Member.SetPSK(ref config1, ScuProfile[i].PassPhrase);
                                    if (iResult != 1)
                                    {
                                        log.WriteLog("SetSettings WiFi", "SetPSK", "Fail");
                                    }
                                }
                            }
                            else if (config1.eapType == Member.EAPTYPE.EAP_LEAP)
                            {
                                // LEAP needs only the user name and password.
                                iResult = Member.SetLEAPCred(ref config1, ScuProfile[i].UserName,
                                                        ScuProfile[i].Password);
                                if (iResult != 1)
                                {
                                    log.WriteLog("SetSettings WiFi", "SetLEAPCred", "Fail");
                                }
                            }
                            else if (config1.eapType == Member.EAPTYPE.EAP_EAPFAST)
                            {
                                // EAP-FAST also sends the PAC file name and PAC password.
                                iResult = Member.SetEAPFASTCred(ref config1, ScuProfile[i].UserName, ScuProfile[i].Password,
                                                        ScuProfile[i].PacFileName, ScuProfile[i].PacPassword);
                                if (iResult != 1)
                                {
                                    log.WriteLog("SetSettings WiFi", "SetEAPFASTCred", "Fail");
                                }
                            }
                            else if (config1.eapType == Member.EAPTYPE.EAP_PEAPMSCHAP)
                            {
                                // The PEAP, EAP-TLS and EAP-TTLS variants send the certificate
                                // location, cast from its integer code, and the CA certificate
                                // name.
                                iResult = Member.SetPEAPMSCHAPCred(ref config1, ScuProfile[i].UserName,
                                                        ScuProfile[i].Password,
                                                        (Member.CERTLOCATION)ScuProfile[i].CertLocation, ScuProfile[i].CaCert);
                                if (iResult != 1)
                                {
                                    log.WriteLog("SetSettings WiFi", "SetPEAPMSCHAPCred", "Fail");
                                }
                            }
                            else if (config1.eapType == Member.EAPTYPE.EAP_PEAPGTC)
                            {
                                iResult = Member.SetPEAPGTCCred(ref config1, ScuProfile[i].UserName,
                                                        ScuProfile[i].Password,
                                                        (Member.CERTLOCATION)ScuProfile[i].CertLocation, ScuProfile[i].CaCert);
                                if (iResult != 1)
                                {
                                    log.WriteLog("SetSettings WiFi", "SetPEAPGTCCred", "Fail");
                                }
                            }
                            else if (config1.eapType == Member.EAPTYPE.EAP_EAPTLS)
                            {
                                // TLS-based types send the user certificate in place of a
                                // password.
                                iResult = Member.SetEAPTLSCred(ref config1, ScuProfile[i].UserName,
                                                        ScuProfile[i].UserCert, (Member.CERTLOCATION)ScuProfile[i].CertLocation, ScuProfile[i].CaCert);
                                if (iResult != 1)
                                {
                                    log.WriteLog("SetSettings WiFi", "SetEAPTLSCred", "Fail");
                                }
                            }
                            else if (config1.eapType == Member.EAPTYPE.EAP_EAPTTLS)
                            {
                                iResult = Member.SetEAPTTLSCred(ref config1, ScuProfile[i].UserName,
                                                        ScuProfile[i].Password, (Member.CERTLOCATION)ScuProfile[i].CertLocation, ScuProfile[i].CaCert);
                                if (iResult != 1)
                                {
                                    log.WriteLog("SetSettings WiFi", "SetEAPTTLSCred", "Fail");
                                }
                            }
                            else if (config1.eapType == Member.EAPTYPE.EAP_PEAPTLS)
                            {
                                iResult = Member.SetPEAPTLSCred(ref config1, ScuProfile[i].UserName,
                                                        ScuProfile[i].UserCert, (Member.CERTLOCATION)ScuProfile[i].CertLocation, ScuProfile[i].CaCert);
                                if (iResult != 1)
                                {
                                    log.WriteLog("SetSettings WiFi", "SetPEAPTLSCred", "Fail");
                                }
                            }

                            // The profile that was active before the run is modified in place,
                            // because it was not deleted.
                            if (config1.configName == strName)
                            {
                                iResult = Member.ModifyConfig(config1.configName, config1);
                                if (iResult != 1)
                                {
                                    log.WriteLog("SetSettings WiFi", "ModifyConfig", "Fail");
                                }
                            }
                            else
                            {
                                // Every other profile is added. The add result is not checked
                                // here, and a "Default" profile is then also modified so that the
                                // package values apply even when the add fails.
                                iResult = Member.AddConfig(config1);
                                // "Default" survives deletion, so whatever the add returns, it
                                // is also modified to take on the package values.
                                if (config1.configName == "Default")
                                {
                                    iResult = Member.ModifyConfig(config1.configName, config1);
                                    if (iResult != 1)
                                    {
                                        log.WriteLog("SetSettings WiFi", "ModifyConfig", "Fail");
                                    }
                                }
                            }

                            // ActivateConfig runs only for profiles marked active. For other
                            // profiles the check below tests the result of the add or modify.
                            if (ScuProfile[i].ActiveProfile)
                            {
                                iResult = Member.ActivateConfig(ScuProfile[i].ProfileName);
                            }
                            if (iResult != 1)
                            {
                                log.WriteLog("SetSettings WiFi", "ActivateConfig", "Fail");
                            }
                        }

                        // The bit string is read as base 2, so "0101" gives 5. More than 32 digits
                        // makes Convert.ToUInt32 throw, which lands in the catch block.
                        config.autoProfile = Convert.ToUInt32(sValue, 2);
                        // The global settings read at the start are written back with the new
                        // autoProfile mask.
                        iResult = Member.SetGlobalSettings(config);
                        if (iResult != 1)
                        {
                            log.WriteLog("SetSettings WiFi", "SetGlobalSettings", "Fail");
                        }
                    }
                    else
                    {
                        log.WriteLog("SetSettings WiFi", "Read WiFi.xml", "File not found");
                        errorList.Add("WiFi");
                    }
                }
                else
                {
                    log.WriteLog("SetSettings WiFi", "Read Description.xml", "File not found");
                    errorList.Add("WiFi");
                }
            }
            catch (Exception ex)
            {
                log.WriteLog("SetSettings WiFi", "Exception", ex.ToString());
                errorList.Add("WiFi");
            }
        }


        /// <summary>
        /// Sets Wi-Fi, Bluetooth and, where the device reports a cellular module, WWAN radio power
        /// from WirelessManager.xml. Each failure is logged without adding to errorList.
        /// </summary>
        public static void WirelessManager()
        {
            Log log = new Log();
            try
            {
                if (UserDataInfo.DescriptionXML.Exists)
                {
                    Description description = new Description();
                    description = (Description)XmlTool.Read<Description>(UserDataInfo.DescriptionXML.FullName);
                    if (UserDataInfo.WirelessManagerXML.Exists)
                    {
                        Wireless WirelessManager = new Wireless();
                        if (description.Encryped)
                        {
                            WirelessManager = (Wireless)XmlTool.DecryptAndDeserialize(WirelessManager.GetType(), UserDataInfo.WirelessManagerXML.FullName);
                        }
                        else
                        {
                            WirelessManager = (Wireless)XmlTool.Read<Wireless>(UserDataInfo.WirelessManagerXML.FullName);
                        }

                        Member.SysInfo SysInfo = new Member.SysInfo();
                        // A failed GetSysInfo is only logged, and the DevCFG check below then
                        // reads whatever the struct holds.
                        int iResult = Member.GetSysInfo(ref SysInfo);
                        if ( iResult != 1)
                        {
                            log.WriteLog("SetSettings WirelessManager", "GetSysInfo", "Fail");
                        }
                        
                        // The boolean radio states go to the power calls as 1 or 0.
                        iResult = Member.SetWiFiPower(Convert.ToByte(WirelessManager.WiFi));
                        if (iResult != 1)
                        {
                            log.WriteLog("SetSettings WirelessManager", "SetWiFiPower", "Fail");
                        }
                        iResult = Member.SetBTPower(Convert.ToByte(WirelessManager.Bluetooth));
                        if (iResult != 1)
                        {
                            log.WriteLog("SetSettings WirelessManager", "SetBTPower", "Fail");
                        }
                        // WWAN power is set only when DevCFG[7] converts to a value above 0.
                        if (Convert.ToInt32(SysInfo.DevCFG[7]) > 0)
                        {
                            iResult = Member.SetWWANPower(Convert.ToInt32(WirelessManager.Cellular));
                            if (iResult != 1)
                            {
                                log.WriteLog("SetSettings WirelessManager", "SetWWANPower", "Fail");
                            }
                        }
                    }
                    else
                    {
                        log.WriteLog("SetSettings WirelessManager", "Read WirelessManager.xml", "File not found");
                        errorList.Add("WirelessManager");
                    }
                }
                else
                {
                    log.WriteLog("SetSettings WirelessManager", "Read Description.xml", "File not found");
                    errorList.Add("WirelessManager");
                }                
            }
            catch (Exception ex)
            {
                log.WriteLog("SetSettings WirelessManager", "Exception", ex.ToString());
                errorList.Add("WirelessManager");
            }
        }

        /// <summary>
        /// Applies Network.xml to one specific Ethernet adapter, found by name among the adapters
        /// the device reports. If that adapter is absent, nothing is changed and no error is
        /// recorded.
        /// </summary>
        public static void Network()
        {
            Log log = new Log();
            try
            {
                if (UserDataInfo.DescriptionXML.Exists)
                {
                    Description description = new Description();
                    description = (Description)XmlTool.Read<Description>(UserDataInfo.DescriptionXML.FullName);
                    if (UserDataInfo.NetworkXML.Exists)
                    {
                        MobileDeployment.NetworkList Network = new MobileDeployment.NetworkList();
                        if (description.Encryped)
                        {
                            Network = (MobileDeployment.NetworkList)XmlTool.DecryptAndDeserialize(Network.GetType(), UserDataInfo.NetworkXML.FullName);
                        }
                        else
                        {
                            Network = (MobileDeployment.NetworkList)XmlTool.Read<MobileDeployment.NetworkList>(UserDataInfo.NetworkXML.FullName);
                        }
                        // The configuration is applied only when the adapter list contains the
                        // exact name tested below.
                        string[] sEthArr = IpHelper.GetEtherCardName();
                        foreach (string s in sEthArr)
                        {
                            if (s == "SDCSD40N1")
                            {
                                // The target adapter is selected in IpHelper before the
                                // configuration is applied, so SetNetworkConfig acts on it.
                                IpHelper.SetEtherCardName("SDCSD40N1");
                                // For IpHelper, 0 means success. Any other value logs and records
                                // "Network".
                                int iResult = IpHelper.SetNetworkConfig(Network);
                                if (iResult != 0)
                                {
                                    log.WriteLog("SetSettings Network", "SetNetworkConfig", "Fail");
                                    errorList.Add("Network");
                                }
                            }
                        }
                    }
                    else
                    {
                        log.WriteLog("SetSettings Network", "Read Network.xml", "File not found");
                        errorList.Add("Network");
                    }
                }
                else
                {
                    log.WriteLog("SetSettings Network", "Read Description.xml", "File not found");
                    errorList.Add("Network");
                }
            }
            catch (Exception ex)
            {
                log.WriteLog("SetSettings Network", "Exception", ex.ToString());
                errorList.Add("Network");
            }
        }

        /// <summary>
        /// Programs the RFID reader from RFIDReader.xml with three calls in order: notification,
        /// data output, and reader settings. RFIDTool calls report success as 0.
        /// </summary>
        public static void RFIDReader()
        {
            Log log = new Log();
            try
            {
                if (UserDataInfo.DescriptionXML.Exists)
                {
                    Description description = new Description();
                    description = (Description)XmlTool.Read<Description>(UserDataInfo.DescriptionXML.FullName);
                    if (UserDataInfo.RFIDReaderXML.Exists)
                    {
                        RfidDefinition RfidReader = new RfidDefinition();
                        if (description.Encryped)
                        {
                            RfidReader = (RfidDefinition)XmlTool.DecryptAndDeserialize(RfidReader.GetType(), UserDataInfo.RFIDReaderXML.FullName);
                        }
                        else
                        {
                            RfidReader = (RfidDefinition)XmlTool.Read<RfidDefinition>(UserDataInfo.RFIDReaderXML.FullName);
                        }
                        int iResult = 0;
                        int iBeeper = RfidReader.mNotification.BeeperIndex;
                        int iVibratorEnable = Convert.ToInt32(RfidReader.mNotification.VibratorEnable);
                        int iVibratorDuration = Convert.ToInt32(RfidReader.mNotification.VibratorDuration);
                        int iLED = Convert.ToInt32(RfidReader.mNotification.LEDEnable);
                        iResult = RFIDTool.other.NotificationSettings(RFIDTool.RfidEngineAPI.WRITE_PARAM, ref iBeeper,
                                                        ref iVibratorEnable,
                                                        ref iVibratorDuration, ref iLED);
                        // A notification failure ends the method at once. The later output and
                        // reader settings are not sent, and nothing is added to errorList.
                        if (iResult != 0)
                        {
                            log.WriteLog("SetSettings", "RFIDReader", "Fail");
                            return;
                        }

                        int iKB = RfidReader.mOutput.Keyboard;
                        int iAutoEnter = RfidReader.mOutput.AutoEnter;
                        int iAutoEnterChar = RfidReader.mOutput.AutoEnterChar;
                        // The serial baud and parity values are always sent as 0, and only the
                        // keyboard output options come from the package.
                        int iSerialBaud = 0;
                        int iParity = 0;
                        // The RFID prefix and suffix are decoded from hex pairs with the same
                        // helper as the barcode reader.
                        string sPrefix = HexToString(RfidReader.mOutput.Prefix);
                        string sSuffix = HexToString(RfidReader.mOutput.Suffix);
                        iResult = RFIDTool.other.DataOutputSettings(RFIDTool.RfidEngineAPI.WRITE_PARAM, ref iKB, ref iAutoEnter,
                                                            ref iAutoEnterChar, ref iSerialBaud, ref iParity,
                                                            ref sPrefix, ref sSuffix);
                        if (iResult != 0)
                        {
                            log.WriteLog("SetSettings", "RFIDReader", "Fail");
                            return;
                        }

                        int iReadUid = Convert.ToInt32(RfidReader.mSetting.ReadUID);
                        int iReadUserData = Convert.ToInt32(RfidReader.mSetting.ReadUserData);
                        int iStartByte = RfidReader.mSetting.StartByte;
                        int iUserdataLen = RfidReader.mSetting.UserdataLen;
                        int iDelim = RfidReader.mSetting.Delim;
                        int iTimeout = RfidReader.mSetting.Timeout;
                        // The login key is sent as the string stored in the XML, with no decoding.
                        string sLoginKey = RfidReader.mSetting.LoginKey;
                        int iKeyType = RfidReader.mSetting.KeyType;

                        iResult = RFIDTool.other.RfidSettings(RFIDTool.RfidEngineAPI.WRITE_PARAM, ref iReadUid, ref iReadUserData,
                            ref iStartByte, ref iUserdataLen, ref iDelim, ref iTimeout,
                            ref sLoginKey, ref iKeyType);
                        // A failure in the last call is logged only.
                        if (iResult != 0)
                        {
                            log.WriteLog("SetSettings", "RFIDReader", "Fail");
                        }
                    }
                    else
                    {
                        log.WriteLog("SetSettings Network", "Read RFIDReader.xml", "File not found");
                        errorList.Add("RFIDReader");
                    }
                }
                else
                {
                    log.WriteLog("SetSettings RFIDReader", "Read Description.xml", "File not found");
                    errorList.Add("RFIDReader");
                }
            }
            catch (Exception ex)
            {
                log.WriteLog("SetSettings RFIDReader", "Exception", ex.ToString());
                errorList.Add("RFIDReader");
            }
        }

        /// <summary>
        /// Copies each file listed in FileTransfer.xml from its source folder to its destination,
        /// creating destination folders as needed and overwriting existing files.
        /// </summary>
        public static void FileTransfer()
        {
            Log log = new Log();
            try
            {
                if (UserDataInfo.DescriptionXML.Exists)
                {
                    Description description = new Description();
                    description = (Description)XmlTool.Read<Description>(UserDataInfo.DescriptionXML.FullName);
                    MobileDeployment.TransferList Transfer = new MobileDeployment.TransferList();
                    if (UserDataInfo.FileTransferXML.Exists)
                    {
                        if (description.Encryped)
                        {
                            Transfer = (MobileDeployment.TransferList)XmlTool.DecryptAndDeserialize(Transfer.GetType(), UserDataInfo.FileTransferXML.FullName);
                        }
                        else
                        {
                            Transfer = (MobileDeployment.TransferList)XmlTool.Read<MobileDeployment.TransferList>(UserDataInfo.FileTransferXML.FullName);
                        }
                        for (int i = 0; i < Transfer.Count; i++)
                        {
                            // A missing source file is logged and skipped without adding to
                            // errorList.
                            if (File.Exists(Path.Combine(Transfer[i].SourcePath, Transfer[i].Filename)) == false)
                            {
                                log.WriteLog("SetSettings FileTransfer", Transfer[i].Filename, "Not Exist");
                                continue;
                            }
                            // A destination with an extension is treated as a full target file
                            // path, otherwise as a folder. So a destination of Temp\a.txt copies
                            // to that file, while Temp\Out copies to Temp\Out\ followed by the
                            // file name. A folder whose name has a dot counts as a file path.
                            if (Path.HasExtension(Transfer[i].DestinationPath))
                            {
                                if (Directory.Exists(Path.GetDirectoryName(Transfer[i].DestinationPath)) == false)
                                {
                                    // Only the parent folder of a file-path destination is
                                    // created.
                                    Directory.CreateDirectory(Path.GetDirectoryName(Transfer[i].DestinationPath));
                                }
                                // The copy overwrites an existing target. An exception on any item
                                // ends the loop in the catch block, and later items are not
                                // copied.
                                File.Copy(Path.Combine(Transfer[i].SourcePath, Transfer[i].Filename), Transfer[i].DestinationPath, true);
                            }
                            else
                            {
                                if (Directory.Exists(Transfer[i].DestinationPath) == false)
                                {
                                    Directory.CreateDirectory(Transfer[i].DestinationPath);
                                }
                                // For folder destinations the source file name is kept.
                                File.Copy(Path.Combine(Transfer[i].SourcePath, Transfer[i].Filename),
                                    Path.Combine(Transfer[i].DestinationPath, Transfer[i].Filename), true);
                            } 
                        }
                    }
                    else
                    {
                        log.WriteLog("SetSettings FileTransfer", "Read FileTransfer.xml", "File not found");
                        errorList.Add("FileTransfer");
                    }
                }
                else
                {
                    log.WriteLog("SetSettings FileTransfer", "Read Description.xml", "File not found");
                    errorList.Add("FileTransfer");
                }
            }            
            catch (Exception ex)
            {
                log.WriteLog("SetSettings FileTransfer", "Exception", ex.ToString());
                errorList.Add("FileTransfer");
            }
        }

        /// <summary>
        /// Applies SystemSetting.xml: suspend timeouts in the registry, screen rotation and
        /// suspend, unattended mode on newer OS versions, screen and keypad backlight control, and
        /// light-sensor levels. Failures after the timeout key is opened are logged without adding
        /// to errorList.
        /// </summary>
        public static void SystemSetting()
        {
            Log log = new Log();
            try
            {
                if (UserDataInfo.DescriptionXML.Exists)
                {
                    Description description = new Description();
                    description = (Description)XmlTool.Read<Description>(UserDataInfo.DescriptionXML.FullName);
                    MobileDeployment.SystemSetting SysSetting = new MobileDeployment.SystemSetting();
                    if (UserDataInfo.SystemSettingXML.Exists)
                    {
                        if (description.Encryped)
                        {
                            SysSetting = (MobileDeployment.SystemSetting)XmlTool.DecryptAndDeserialize(SysSetting.GetType(), UserDataInfo.SystemSettingXML.FullName);
                        }
                        else
                        {
                            SysSetting = (MobileDeployment.SystemSetting)XmlTool.Read<MobileDeployment.SystemSetting>(UserDataInfo.SystemSettingXML.FullName);
                        }
                        RegistryKey reg = null;
                        RegistryKey reg1 = null;
                        reg = Registry.LocalMachine;
                        // If the timeout key cannot be opened for writing, the method returns
                        // before any setting is applied and without adding to errorList.
                        reg1 = reg.OpenSubKey("System\\CurrentControlSet\\Control\\Power\\Timeouts", true);
                        if (reg1 == null)
                        {
                            log.WriteLog("SetSettings", "SystemSettings", "Error");
                            return;
                        }
                        reg1 = reg.OpenSubKey("System\\CurrentControlSet\\Control\\Power\\Timeouts", true);
                        if (SysSetting.Power.BatteryIdleEnable)
                        {
                            // Idle times are stored in minutes and written in seconds, so 5
                            // becomes 300. A disabled timer is written as 0.
                            reg1.SetValue("BattSuspendTimeout", SysSetting.Power.BatteryIdleTime * 60);
                        }
                        else
                        {
                            reg1.SetValue("BattSuspendTimeout", 0);
                        }
                        if (SysSetting.Power.ExternalIdleEnable)
                        {
                            reg1.SetValue("ACSuspendTimeout", SysSetting.Power.ExternalIdleTime * 60);
                        }
                        else
                        {
                            reg1.SetValue("ACSuspendTimeout", 0);
                        }
                        IntPtr m_hReloadTimeout;
                        // Opens the named power-manager event with the given access mask so that
                        // the new timeouts can be signalled.
                        m_hReloadTimeout = Win32.OpenEvent(0x1F0003u,
                              false, "PowerManager/ReloadActivityTimeouts");
                        // Signalling the event makes the power manager reload the timeouts just
                        // written. The handle is closed right after.
                        Member.SetEvent(m_hReloadTimeout);
                        Win32.CloseHandle(m_hReloadTimeout);

                        int iResult = 0;
                        // Each rotation call pairs a 1 or 0 flag with a mode code: 1 for portrait,
                        // 2 for landscape and 4 for signature.
                        iResult = Member.SetGSensorRotateMode(Convert.ToInt32(SysSetting.Screen.Portrait), 1);
                        if (iResult != 1)
                        {
                            log.WriteLog("SetSettings SystemSetting", "SetGSensorRotateMode", "Error");
                        }
                        iResult = Member.SetGSensorRotateMode(Convert.ToInt32(SysSetting.Screen.Landscape), 2);
                        if (iResult != 1)
                        {
                            log.WriteLog("SetSettings SystemSetting", "SetGSensorRotateMode", "Error");
                        }
                        iResult = Member.SetGSensorRotateMode(Convert.ToInt32(SysSetting.Screen.Signature), 4);
                        if (iResult != 1)
                        {
                            log.WriteLog("SetSettings SystemSetting", "SetGSensorRotateMode", "Error");
                        }

                        // Auto-suspend is sent as 1 or 0.
                        iResult = Member.SetGSensorAutoSuspend(Convert.ToInt32(SysSetting.Screen.Suspend));
                        if (iResult != 1)
                        {
                            log.WriteLog("SetSettings SystemSetting", "SetGSensorAutoSuspend", "Error");
                        }

                        System.OperatingSystem os = new System.OperatingSystem(Environment.OSVersion.Platform, Environment.OSVersion.Version);
                        // Unattended mode is set only when the OS major version is above 5.
                        if (os.Version.Major > 5)
                        {
                            int iValue = 0;
                            if (SysSetting.Power.UnattendedModeEnable)
                            {
                                // The two flags combine as a bit mask, 1 plus 4, so both enabled
                                // sends 5 and only Wi-Fi connect sends 4.
                                iValue = iValue + 1;
                            }
                            if (SysSetting.Power.UnattendedModeWithWiFiConnect)
                            {
                                iValue = iValue + 4;
                            }
                            iResult = Member.SetUnattendedSetting(iValue);
                            if (iResult != 1)
                            {
                                log.WriteLog("SetSettings SystemSetting", "SetUnattendedSetting", "Error");
                            }
                        }

                        // The external-power and battery light levels both take ManualLCDLevel.
                        // Every timeout and enable value is converted to uint for the backlight
                        // struct.
                        Member.BklCtl scrconfig = new Member.BklCtl();
                        scrconfig.acbacklightontap = Convert.ToUInt32(SysSetting.Backlight.LCDExternal.TurnOnByPressed);
                        scrconfig.aclightlevel = Convert.ToUInt32(SysSetting.Backlight.ManualLCDLevel);
                        scrconfig.actimeout = Convert.ToUInt32(SysSetting.Backlight.LCDExternal.TurnOffTime);
                        scrconfig.backlightontap = Convert.ToUInt32(SysSetting.Backlight.LCDBattery.TurnOnByPressed);
                        scrconfig.batttimeout = Convert.ToUInt32(SysSetting.Backlight.LCDBattery.TurnOffTime);
                        scrconfig.lightlevel = Convert.ToUInt32(SysSetting.Backlight.ManualLCDLevel);
                        scrconfig.usebattery = Convert.ToUInt32(SysSetting.Backlight.LCDBattery.Enable);
                        scrconfig.useext = Convert.ToUInt32(SysSetting.Backlight.LCDExternal.Enable);
                        // The keypad backlight struct uses int fields, filled from the same
                        // battery and external groups.
                        Member.KEYBKLCTL keyconfig = new Member.KEYBKLCTL();
                        keyconfig.acbacklightonkey = Convert.ToInt32(SysSetting.Backlight.KeypadExternal.TurnOnByPressed);
                        keyconfig.ackeytimeout = Convert.ToInt32(SysSetting.Backlight.KeypadExternal.TurnOffTime);
                        keyconfig.backlightonkey = Convert.ToInt32(SysSetting.Backlight.KeypadBattery.TurnOnByPressed);
                        keyconfig.keylightlevel = Convert.ToInt32(SysSetting.Backlight.ManualKeypadLevel);
                        keyconfig.keylighttimeout = Convert.ToInt32(SysSetting.Backlight.KeypadBattery.TurnOffTime);
                        keyconfig.usebatterykey = Convert.ToInt32(SysSetting.Backlight.KeypadBattery.Enable);
                        keyconfig.useextkey = Convert.ToInt32(SysSetting.Backlight.KeypadExternal.Enable);

                        iResult = Member.SetBacklightCTL(scrconfig);
                        if (iResult != 1)
                        {
                            log.WriteLog("SetSettings SystemSetting", "SetBklightCTL", "Error");
                        }
                        // Keypad backlight control is sent after the screen's, and each failure is
                        // logged separately.
                        iResult = Member.SetKeyBacklightCTL(keyconfig);
                        if (iResult != 1)
                        {
                            log.WriteLog("SetSettings SystemSetting", "SetKeyBacklightCTL", "Error");
                        }
                        // Manual backlight mode turns the light sensor off, and automatic mode
                        // turns it on.
                        if (SysSetting.Backlight.Manual)
                        {
                            iResult = Member.SetLightSensorPower(false);
                        }
                        else
                        {
                            iResult = Member.SetLightSensorPower(true);
                        }
                        if (iResult != 1)
                        {
                            log.WriteLog("SetSettings SystemSetting", "SetLightSensorPower", "Error");
                        }
                        // Keypad and LCD levels are sent for three lighting conditions, dark,
                        // bright and brightest, which fill the dark, indoor and sunlight fields.
                        Member.SensorLV LV = new Member.SensorLV();
                        LV.KeydarkLV = SysSetting.Backlight.Dark.KeypadLevel;
                        LV.KeyindoorLV = SysSetting.Backlight.Bright.KeypadLevel;
                        LV.KeysunlightLV = SysSetting.Backlight.Brightest.KeypadLevel;
                        LV.LCDdarkLV = SysSetting.Backlight.Dark.LCDLevel;
                        LV.LCDindoorLV = SysSetting.Backlight.Bright.LCDLevel;
                        LV.LCDsunlightLV = SysSetting.Backlight.Brightest.LCDLevel;
                        iResult = Member.SetLightSensorLV(ref LV);
                        if (iResult != 1)
                        {
                            log.WriteLog("SetSettings SystemSetting", "SetLightSensorLV", "Error");
                        }
                    }
                    else
                    {
                        log.WriteLog("SetSettings SystemSetting", "Read SystemSetting.xml", "File not found");
                        errorList.Add("SystemSetting");
                    }
                }
                else
                {
                    log.WriteLog("SetSettings SystemSetting", "Read Description.xml", "File not found");
                    errorList.Add("SystemSetting");
                }
            }            
            catch (Exception ex)
            {
                log.WriteLog("SetSettings SystemSetting", "Exception", ex.ToString());
                errorList.Add("SystemSetting");
            }
        }

        /// <summary>
        /// Sets the device clock from Description.SyncValue when Description.TimeSync is set.
        /// </summary>
        public static void TimeSync()
        {
            Log log = new Log();
            try
            {
                if (UserDataInfo.DescriptionXML.Exists)
                {
                    System.OperatingSystem osInfo = new System.OperatingSystem(
                        Environment.OSVersion.Platform, Environment.OSVersion.Version);
                    PlatformID platID = osInfo.Platform;
                    uint iResult = 0;
                    Description description = new Description();
                    description = (Description)XmlTool.Read<Description>(UserDataInfo.DescriptionXML.FullName);
                    // With TimeSync off the method does nothing and records no error.
                    if (description.TimeSync)
                    {
                        // SyncValue is parsed with DateTime.Parse under the current culture. Text
                        // that cannot be parsed throws and is caught below.
                        DateTime dtTime = DateTime.Parse(description.SyncValue);
                        // Only the date and the time to the second are filled. The other
                        // SYSTEMTIME fields stay at their defaults.
                        DataType.SYSTEMTIME st = new DataType.SYSTEMTIME();
                        st.wYear = Convert.ToUInt16(dtTime.Year);
                        st.wMonth = Convert.ToUInt16(dtTime.Month);
                        st.wDay = Convert.ToUInt16(dtTime.Day);
                        st.wHour = Convert.ToUInt16(dtTime.Hour);
                        st.wMinute = Convert.ToUInt16(dtTime.Minute);
                        st.wSecond = Convert.ToUInt16(dtTime.Second);

                        // SetLocalTime reports success as a nonzero result. A failure is logged
                        // but not added to errorList.
                        iResult = Win32.SetLocalTime(ref st);
                        if (iResult != 0)
                        {
                            log.WriteLog("SetSettings", "TimeSync", "OK");
                        }
                        else
                        {
                            log.WriteLog("SetSettings", "TimeSync", "Fail");
                        }
                    }
                }
                else
                {
                    log.WriteLog("SetSettings TimeSync", "Read Description.xml", "File not found");
                    errorList.Add("TimeSync");
                }
            }
            catch (Exception ex)
            {
                log.WriteLog("SetSettings TimeSync", "Exception", ex.ToString());
                errorList.Add("TimeSync");
            }
        }

        /// <summary>
        /// Runs the enabled feature methods in a fixed order from one read of Description.xml. Each
        /// method reads Description.xml again itself. Description() and TimeSync are not called
        /// from here.
        /// </summary>
        public static void All()
        {
            Log log = new Log();
            try
            {
                if (UserDataInfo.DescriptionXML.Exists)
                {
                    Description description = new Description();
                    description = (Description)XmlTool.Read<Description>(UserDataInfo.DescriptionXML.FullName);
                    // A null deserialization result records "All" and runs no feature.
                    if (description != null)
                    {
                        log.WriteLog("SetSettings All", "Start", "");
                        // Installations and AutoRun entries go first, then the reader, buttons and
                        // cellular settings, then COM ports, file copies and RFID. Wi-Fi profiles
                        // are applied before the radio power switches and the Ethernet settings,
                        // and system settings come last.
                        if (description.AutoInstallation)
                        {
                            AutoInstallation();
                        }
                        if (description.AutoRun)
                        {
                            AutoRun();
                        }
                        if (description.BarcodeReader)
                        {
                            BarcodeReader();
                        }
                        if (description.ButtonAssignment)
                        {
                            ButtonAssignmentFunction();
                        }
                        if (description.CellularData)
                        {
                            CellularData();
                        }
                        if (description.ComPort)
                        {
                            // ComPortMapping has no catch of its own, so an exception from it ends
                            // All here, in All's catch block, and the later features do not run.
                            ComPortMapping();
                        }
                        if (description.FileTransfer)
                        {
                            FileTransfer();
                        }
                        if (description.RFIDReader)
                        {
                            RFIDReader();
                        }
                        if (description.WiFi)
                        {
                            WiFi();
                        }
                        if (description.Wireless)
                        {
                            WirelessManager();
                        }
                        if (description.Network)
                        {
                            Network();
                        }
                        if (description.Setting)
                        {
                            SystemSetting();
                        }
                        // Reaching End does not mean every feature succeeded. Failures appear only
                        // in errorList and the log.
                        log.WriteLog("SetSettings All", "End", "");
                    }
                    else
                    {
                        log.WriteLog("SetSettings All", "Read Description.xml", "Null");
                        errorList.Add("All");
                    }
                }
                else
                {
                    log.WriteLog("SetSettings All", "Read Description.xml", "File not found");
                    errorList.Add("All");
                }
            }
            catch (Exception ex)
            {
                log.WriteLog("SetSettings All", "Exception", ex.ToString());
                errorList.Add("All");
            }
        }
    }
}
