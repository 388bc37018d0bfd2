/*
 * Collects information about the device and saves it as XML files, each written with
 * XmlSerializer. It lists the executables in \Windows and \Program Files with extracted icons, the
 * .wav files of a folder, and the shortcuts and executables of a program folder. It also records
 * reader, keypad and RFID hardware, plus auto-installation and auto-run entries read from
 * HKEY_LOCAL_MACHINE. Every writer first makes sure the target directory exists and removes the
 * old XML, then builds a list object and serializes it into a newly created file. The three
 * icon-producing methods call ExeIcon.Initial before any ExtractIcon call and ExeIcon.Release
 * after their loops. Output locations come from path members of trans and of ExtractIconUtility
 * rather than from parameters.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Win32;
using MobileDeployment;
using LinkFileInfo = RAPI_EXE.LinkFileInfo;

namespace CYVATRA
{
    internal partial class CYVATRAGetSettings
    {
        const int Level = 0x40; // define Registry Max Length
        /* Reader */
        [System.Runtime.InteropServices.DllImport("ReaderDllMobile.dll", EntryPoint = "FormattingEan128", CharSet = CharSet.Auto)]
        public static extern int FormattingEan128(int rw, ref int pEnable, byte[] pAIMark1, byte[] pAIMark2);
        /// <summary>
        /// Reader output settings pass prefix and suffix codes as byte arrays with their lengths in
        /// separate int arguments, and the ref ints let the native side read or fill each flag in
        /// place.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ReaderDllMobile.dll", EntryPoint = "DataOutputSettingsEx", CharSet = CharSet.Auto)]
        public static extern int DataOutputSettingsEx(int rw, ref int enableKeyboardEmulation, ref int autoEnterWay, ref int autoEnterChar, ref int showCodeType, ref int showCodeLen, byte[] prefixCode, int prefixCodeLen, byte[] suffixCode, int suffixCodeLen, ref int useDelim);

        /* Keypad */
        [System.Runtime.InteropServices.DllImport("SystemMobile.dll", EntryPoint = "GetButtonSettings")]
        public static extern int GetButtonSettings(int KEYCID, int KeyMode, ref int KeyFlag, ref int KeyCode, ref int KeyModifier, ref bool KeyLock, byte[] KeyExt);

        /* RFID */
        [System.Runtime.InteropServices.DllImport("RfidMobile.dll", EntryPoint = "DataOutputSettings", CharSet = CharSet.Auto)]
        public static extern int DataOutputSettings(int rw, ref int enableKeyboardEmulation, ref int autoEnterWay, ref int autoEnterChar, ref int showCodeType, ref int showCodeLen, byte[] prefixCode, int prefixCodeLen, byte[] suffixCode, int suffixCodeLen);
        /* UseModem - CE50 */
        [System.Runtime.InteropServices.DllImport("SystemMobile.dll", EntryPoint = "IsWWANAvailable", CharSet=CharSet.Auto)]
        public static extern int IsWWANAvailable();
        public int UseModem;
        /* BT Mode - CE50 */
        [System.Runtime.InteropServices.DllImport("BthUtil.dll", EntryPoint = "BthGetMode")]
        public static extern int BthGetMode(out RadioMode dwMode);

        // Get Information from Exe : Serial, Filename, Icon
        public void GetAppInfo()
        {
            // This instance supplies AutoRunXMLPath and AutoRunIconPath, so the app list and its
            // bitmaps land wherever that utility points.
            ExtractIcon.ExtractIconUtility ExeIcon = new ExtractIcon.ExtractIconUtility();
            
            // The previous AppInfo.xml is removed so each call rebuilds the list from scratch
            // instead of mixing in older entries.
            if (File.Exists(ExeIcon.AutoRunXMLPath + "AppInfo.xml") == true)
            { // delete old file
                File.Delete(ExeIcon.AutoRunXMLPath + "AppInfo.xml");
            }
            // The directory must exist before File.Open below, which would otherwise fail with a
            // missing-directory error.
            if (Directory.Exists(ExeIcon.AutoRunXMLPath) == false)
            { // create directory
                Directory.CreateDirectory(ExeIcon.AutoRunXMLPath);
            }

            XmlSerializer serializer = new XmlSerializer(typeof(ArrayOfAppInfo));
            // The output stream stays open while every icon is extracted and is closed only after
            // serialization at the end of the method.
            Stream fs = File.Open(ExeIcon.AutoRunXMLPath + "AppInfo.xml", FileMode.Create);

            ArrayOfAppInfo appInfoList = new ArrayOfAppInfo();
            // Entries go into the list taken from appInfoList.AppInfo, which is assigned back just
            // before serializing.
            List<AppInfo> ItemAppInfo = appInfoList.AppInfo;

            // Initial comes before the first ExtractIcon call and is paired with the Release after
            // both folder loops.
            ExeIcon.Initial(); // Initinal exe Icon

            // Null.bmp is the fallback image for executables whose icon cannot be extracted; it is
            // copied byte for byte from Icon.ico under the .bmp name, and only when no Null.bmp
            // exists yet.
            if (File.Exists("\\windows\\Icon.ico") &&
                !File.Exists(ExeIcon.AutoRunIconPath + "Null.bmp"))
            {
                File.Copy("\\windows\\Icon.ico", ExeIcon.AutoRunIconPath + "Null.bmp", true); // replace file
            }

            // Extract Window Folder
            DirectoryInfo WindowsDirectoryInfo = new DirectoryInfo("\\Windows");
            // Only the top level of \Windows is scanned, because GetFiles with a pattern does not
            // recurse into subfolders.
            FileInfo[] WFiles = WindowsDirectoryInfo.GetFiles("*.exe");
            int WindowsSum = WFiles.Length;

            for (int i = 0; i < WFiles.Length; i++)
            {
                // Replace is case-sensitive and removes every ".exe" occurrence, so "gwes.exe"
                // becomes "gwes" and then matches the exclusion list below.
                string ExeName = WFiles[i].Name.Replace(".exe", "");
                // The names are compared exactly and case-sensitively; a matching program gets
                // neither an icon bitmap nor an entry in AppInfo.xml.
                if (ExeName == "AccSample" || ExeName == "BatteryStatus" || ExeName == "ComPortMapping" || ExeName == "FirmwareDownload" ||
                    ExeName == "GPRSStatus" || ExeName == "KeyStatus" || ExeName == "LogFilter" || ExeName == "LogManager" || ExeName == "oem_cetsc" ||
                    ExeName == "old_mplayer" || ExeName == "old_pviewer" || ExeName == "old_vplayer" || ExeName == "ReaderAgent" || ExeName == "SwitchScreen" ||
                    ExeName == "TouchCalibrate" || ExeName == "wceload1" || ExeName == "WifiStatus" || ExeName == "smplayer" || ExeName == "spviewer" ||
                    ExeName == "svplayer" || ExeName == "LoadProvider" || ExeName == "CustomInstall" || ExeName == "CYVATRA" || ExeName == "GweUser" ||
                    ExeName == "udevice" || ExeName == "servicesd" || ExeName == "services" || ExeName == "servicesStart" || ExeName == "shell" ||
                    ExeName == "BtMacAddr" || ExeName == "RfidHwCheck" || ExeName == "FTM_Utility" || ExeName == "dshow_av_enc_test" ||
                    ExeName == "dshow_test_wrapper" || ExeName == "OQC" || ExeName == "GpsAtCommand" || ExeName == "RunInTest" || ExeName == "RunIn" ||
                    ExeName == "AirplaneMode" || ExeName == "GPSDeleter" || ExeName == "ModemSetting" || ExeName == "nk" || ExeName == "arinvalid" ||
                    ExeName == "autotimeupdate" || ExeName == "bridgeApp" || ExeName == "calnot" || ExeName == "calupd" || ExeName == "ceipui" ||
                    ExeName == "CertInstaller" || ExeName == "cfghost" || ExeName == "cgacutil" || ExeName == "ciphase2" ||
                    ExeName == "d0b41563-b345-4444-aa15-986e7c7fff99" || ExeName == "dissendresult" || ExeName == "disservicemanager" ||
                    ExeName == "dshow_av_dec_test" || ExeName == "dw" || ExeName == "enrollnot" || ExeName == "gwes" || ExeName == "idledetect" ||
                    ExeName == "IntShrUI" || ExeName == "ipsecvpnapp" || ExeName == "ipsecvpnpm" || ExeName == "machineenrollerlaunch" ||
                    ExeName == "mstli" || ExeName == "musb_sessreq" || ExeName == "omadmclient" || ExeName == "remnet" || ExeName == "rmactivate" ||
                    ExeName == "rundll32" || ExeName == "sdpready" || ExeName == "shell32" || ExeName == "shfind" || ExeName == "siclnt" ||
                    ExeName == "sput" || ExeName == "sqmevent" || ExeName == "tasks" || ExeName == "tdsserver" || ExeName == "ticon" ||
                    ExeName == "tmarshaller" || ExeName == "tskschedule" || ExeName == "tskscheduleu" || ExeName == "udp2tcp" || ExeName == "umarshaller" ||
                    ExeName == "updatebin" || ExeName == "uptimesqm" || ExeName == "wcsan" || ExeName == "wrlsmgr" || ExeName == "device" ||
                    ExeName == "filesys" || ExeName == "initvmmap")
                { // excluded system program
                }
                else // get icon
                {
                    // The bitmap is named after the executable, so "calc.exe" would be saved as
                    // AutoRunIconPath + "calc.bmp"; the boolean result picks which icon path is
                    // recorded.
                    bool IconResult = ExeIcon.ExtractIcon(WFiles[i].FullName, ExeIcon.AutoRunIconPath + ExeName + ".bmp", System.Drawing.Imaging.ImageFormat.Bmp);

                    if (IconResult == true)
                    {
                        trans.WriteLog("GetAppInfo, Windows Folder Get Icon [" + WFiles[i].FullName + "]\t" + ExeIcon.AutoRunIconPath + ExeName + ".bmp\r\n");
                        ItemAppInfo.Add(new AppInfo
                        {
                            Filename = WFiles[i].FullName, //Apppath
                            IconPath = ExeIcon.AutoRunIconPath + ExeName + ".bmp"
                        });
                    }
                    else // get icon error, set default value
                    {
                        // A failed extraction still produces an entry, pointing at Null.bmp, so
                        // every non-excluded executable appears in the list.
                        trans.WriteLog("GetAppInfo, Windows Folder Get Icon [" + WFiles[i].FullName + "]\t" + ExeIcon.AutoRunIconPath + "Null.bmp\r\n");
                        ItemAppInfo.Add(new AppInfo
                        {
                            Filename = WFiles[i].FullName, //Apppath
                            IconPath = ExeIcon.AutoRunIconPath + "Null.bmp"
                        });
                    }
                }
            }

            // Extract Program Folder
            DirectoryInfo ProgramDirectoryInfo = new DirectoryInfo("\\Program Files");
            DirectoryInfo[] ProgramfolderName = ProgramDirectoryInfo.GetDirectories();

            // DirOut is read as a flat array of pairs: the even slot holds the executable path and
            // the odd slot the name used for its bitmap, so its length must be even or DirOut[i +
            // 1] goes out of range.
            string[] DirOut = trans.DirectoryIcon("\\Program Files", true);

            for (int i = 0; i < DirOut.Length; i += 2)
            {
                // For a pair such as {"\\Program Files\\App\\App.exe", "App"}, the icon is written
                // to AutoRunIconPath + "App.bmp".
                bool IconResult = ExeIcon.ExtractIcon(DirOut[i], ExeIcon.AutoRunIconPath + DirOut[i + 1] + ".bmp", System.Drawing.Imaging.ImageFormat.Bmp);

                if (IconResult == true)
                {
                    trans.WriteLog("GetAppInfo, Program Folder Get Icon [" + DirOut[i] +"]\t" + ExeIcon.AutoRunIconPath + DirOut[i + 1] + ".bmp\r\n");
                    ItemAppInfo.Add(new AppInfo
                    {
                        Filename = DirOut[i],
                        IconPath = ExeIcon.AutoRunIconPath + DirOut[i + 1] + ".bmp"
                    });
                }
                else // get icon error, set default value
                {
                    // As with the Windows folder, the fallback entry keeps the real program path
                    // and only swaps the icon for Null.bmp.
                    trans.WriteLog("GetAppInfo, Program Folder Get Icon - [" + DirOut[i] + "]\t" + ExeIcon.AutoRunIconPath + "Null.bmp\r\n");
                    ItemAppInfo.Add(new AppInfo
                    {
                        Filename = DirOut[i],
                        IconPath = ExeIcon.AutoRunIconPath + "Null.bmp"
                    });
                }
            }
            
            // Release runs only after both the Windows and Program Files loops have finished
            // extracting.
            ExeIcon.Release(); // Release exe Icon

            appInfoList.AppInfo = ItemAppInfo;
            // The whole list is written in one Serialize call into the stream opened at the start
            // of the method.
            serializer.Serialize(fs, appInfoList);
            fs.Close();
        }

        /// <summary>
        /// Writes Wav.xml with one Transfer entry per .wav file at the top level of wavPath, each
        /// recording the file and the folder as SourcePath; if wavPath does not exist, only a log
        /// line is written and any existing Wav.xml is left as it was.
        /// </summary>
        public void GetWav(string wavPath)
        {
            if (Directory.Exists(wavPath) == true) // check the direction is exist?
            {
                trans.WriteLog("GetWav, Path [" + wavPath + "]\r\n");

                // The path is built with an explicit backslash here, unlike the icon methods,
                // which append "AppInfo.xml" or "Program.xml" directly to the ExtractIconUtility
                // paths.
                if (File.Exists(trans.XMLpath + "\\Wav.xml") == true)
                { // Delete old file
                    File.Delete(trans.XMLpath + "\\Wav.xml");
                }

                if (Directory.Exists(trans.XMLpath) == false)
                { // create directory
                    Directory.CreateDirectory(trans.XMLpath);
                }

                XmlSerializer serializer = new XmlSerializer(typeof(ArrayOfTransfer));
                Stream fs = File.Open(trans.XMLpath + "\\Wav.xml", FileMode.Create);

                ArrayOfTransfer transferList = new ArrayOfTransfer();
                List<Transfer> ItemTransfer = transferList.Transfer;

                DirectoryInfo WavDirectoryInfo = new DirectoryInfo(wavPath);
                // Subfolders are not searched, and an empty folder still produces a Wav.xml
                // holding an empty list.
                FileInfo[] WFiles = WavDirectoryInfo.GetFiles("*.wav");

                for (int i = 0; i < WFiles.Length; i++)
                {
                    trans.WriteLog("GetWav, File [" + WFiles[i] + "]\r\n");
                    ItemTransfer.Add(new Transfer
                    {
                        Filename = WFiles[i].ToString(),
                        SourcePath = wavPath
                    });
                }

                transferList.Transfer = ItemTransfer;
                serializer.Serialize(fs, transferList);
                fs.Close();
            }
            else
            {
                trans.WriteLog("GetWav, Error Path\r\n");
            }
        }

        /// <summary>
        /// Builds Program.xml from the top level of programPath. A .lnk shortcut is listed under
        /// its target, with an icon copied from the registry's StartInfo entry if one exists,
        /// otherwise extracted from the target, otherwise Null.bmp. An .exe has its icon extracted
        /// directly. Files with any other extension are skipped, and a missing folder only writes a
        /// log line without calling Initial or touching Program.xml.
        /// </summary>
        public void GetProgram(string programPath)
        {
            if (Directory.Exists(programPath) == true) // check the direction is exist?
            {
                trans.WriteLog("GetProgram, Path [" + programPath + "]\r\n");
                ExtractIcon.ExtractIconUtility ExeIcon = new ExtractIcon.ExtractIconUtility();

                // Stale output is cleared and the folder created before the stream is opened, in
                // the same order as GetAppInfo but under GetProgramXMLPath.
                if (File.Exists(ExeIcon.GetProgramXMLPath + "Program.xml") == true)
                { // delete old file
                    File.Delete(ExeIcon.GetProgramXMLPath + "Program.xml");
                }

                if (Directory.Exists(ExeIcon.GetProgramXMLPath) == false)
                { // create directory
                    Directory.CreateDirectory(ExeIcon.GetProgramXMLPath);
                }

                XmlSerializer serializer = new XmlSerializer(typeof(ArrayOfAppInfo));
                Stream fs = File.Open(ExeIcon.GetProgramXMLPath + "Program.xml", FileMode.Create);

                ArrayOfAppInfo appInfoList = new ArrayOfAppInfo();
                List<AppInfo> ItemAppInfo = appInfoList.AppInfo;

                // Initial precedes every ExtractIcon call in the loop, and Release follows the
                // loop.
                ExeIcon.Initial(); // Initinal exe Icon

                // The fallback bitmap lives under GetProgramIconPath, so it is created separately
                // from the one used by GetAppInfo.
                if (File.Exists("\\windows\\Icon.ico") &&
                    !File.Exists(ExeIcon.GetProgramIconPath + "Null.bmp"))
                {
                    File.Copy("\\windows\\Icon.ico", ExeIcon.GetProgramIconPath + "Null.bmp", true); // replace file
                }

                DirectoryInfo WindowsDirectoryInfo = new DirectoryInfo(programPath);
                FileInfo[] WFiles = WindowsDirectoryInfo.GetFiles("*.exe");
                int WindowsSum = WFiles.Length; // Get the number of execute program(.exe)

                DirectoryInfo ProgramDirectoryInfo = new DirectoryInfo(programPath);
                // All top-level files are read; FileInfo.Extension includes the dot and the
                // comparisons below are case-sensitive, so a file ending in ".LNK" or ".EXE" is
                // ignored.
                FileInfo[] files = ProgramDirectoryInfo.GetFiles();
                int exeCounter = 0;
                foreach (FileInfo file in files)
                {
                    if (file.Extension == ".lnk")
                    {
                        // A shortcut whose parsed info has a null LocationExtension is skipped by
                        // the continue and gets no entry.
                        LinkFileInfo linkInfo = LinkFileInfo.getLinkFileInfo(file);

                        if (linkInfo.LocationExtension == null)
                        {
                            continue;
                        }

                        // ExeName names the bitmap, for example "Notes.lnk" becomes "Notes.bmp",
                        // while Name keeps the extension because the registry subkey is keyed by
                        // the full shortcut file name.
                        string ExeName = file.Name.Replace(".lnk", "");
                        string Name = file.Name;
                        // The entry's Filename is the shortcut's target location, not the path of
                        // the .lnk file itself.
                        string AppPath = linkInfo.Location;

                        // Get Icon Path
                        string regpath = "HKEY_LOCAL_MACHINE\\Security\\Shell\\StartInfo\\"
                                        + "Start\\"
                                        + Name + "";
                        string regname = "Icon";

                        // Find Icon from registry
                        if (Microsoft.Win32.Registry.GetValue(regpath, regname, null) != null)
                        {
                            // Registry.GetValue above needs the full key name beginning with
                            // HKEY_LOCAL_MACHINE, whereas GetRegistryStr is passed the same key
                            // starting at \Security.
                            string regResult = string.Empty;

                            trans.GetRegistryStr(ref regResult,
                                                "Icon",
                                                "\\Security\\Shell\\StartInfo\\"
                                                 + "Start\\"
                                                 + Name + "");

                            trans.WriteLog("Icon Path = " + regResult + "\r\n");
                            // Both log lines are written before the copy, so they appear even if
                            // the copy below fails.
                            trans.WriteLog("GetAppInfo, Windows Folder Get Icon [" + AppPath + "]\t" + ExeIcon.GetProgramIconPath + ExeName + ".bmp\r\n");

                            // The value read from the registry is used as a source file path and
                            // copied as is; an existing bitmap with the same name is kept, so the
                            // first icon copied wins.
                            if (!File.Exists(ExeIcon.GetProgramIconPath + ExeName+ ".bmp"))
                            {
                                File.Copy(regResult, ExeIcon.GetProgramIconPath + ExeName + ".bmp", true);
                            }

                            // Shortcut records the .lnk file name, so an entry links the resolved
                            // target to the shortcut it came from.
                            ItemAppInfo.Add(new AppInfo
                            {
                                Filename = AppPath, //Apppath
                                IconPath = ExeIcon.GetProgramIconPath + ExeName + ".bmp",
                                Shortcut = file.Name
                            });
                        }
                        else
                        {
                            trans.WriteLog("shortcut = " + Name + "\r\n");
                            // Without a registry icon, the icon is extracted from the shortcut's
                            // target rather than from the .lnk file.
                            bool IconResult = ExeIcon.ExtractIcon(AppPath, ExeIcon.GetProgramIconPath + ExeName + ".bmp", System.Drawing.Imaging.ImageFormat.Bmp);

                            if (IconResult == true)
                            {
                                trans.WriteLog("GetAppInfo, Windows Folder Get Icon [" + AppPath + "]\t" + ExeIcon.GetProgramIconPath + ExeName + ".bmp\r\n");
                                ItemAppInfo.Add(new AppInfo
                                {
                                    Filename = AppPath, //Apppath
                                    IconPath = ExeIcon.GetProgramIconPath + ExeName + ".bmp",
                                    Shortcut = file.Name
                                });
                            }
                            else // get icon error, set default value
                            {
                                trans.WriteLog("GetAppInfo, Windows Folder Get Icon [" + AppPath + "]\t" + ExeIcon.GetProgramIconPath + "Null.bmp\r\n");
                                ItemAppInfo.Add(new AppInfo
                                {
                                    Filename = AppPath, //Apppath
                                    IconPath = ExeIcon.GetProgramIconPath + "Null.bmp",
                                    Shortcut = file.Name
                                });
                            }
                        }
                    }/* end if(file.Extension == ".lnk") */
                    else if (file.Extension == ".exe")
                    {
                        // Same extension stripping as in GetAppInfo, but no exclusion list is
                        // applied in this folder.
                        string ExeName = file.Name.Replace(".exe", "");

                        bool IconResult = ExeIcon.ExtractIcon(file.FullName, ExeIcon.GetProgramIconPath + ExeName + ".bmp", System.Drawing.Imaging.ImageFormat.Bmp);

                        if (IconResult == true)
                        {
                            trans.WriteLog("GetAppInfo, Windows Folder Get Icon [" + file.FullName + "]\t" + ExeIcon.GetProgramIconPath + ExeName + ".bmp\r\n");
                            ItemAppInfo.Add(new AppInfo
                            {
                                Filename = file.FullName, //Apppath
                                IconPath = ExeIcon.GetProgramIconPath + ExeName + ".bmp",
                                Shortcut = file.Name
                            });
                        }
                        else // get icon error, set default value
                        {
                            trans.WriteLog("GetAppInfo, Windows Folder Get Icon [" + file.FullName + "]\t" + ExeIcon.GetProgramIconPath + "Null.bmp\r\n");
                            ItemAppInfo.Add(new AppInfo
                            {
                                Filename = file.FullName, //Apppath
                                IconPath = ExeIcon.GetProgramIconPath + "Null.bmp",
                                Shortcut = file.Name
                            });
                        }
                    }
                    // This counts each file that reaches the end of the loop body, including files
                    // with other extensions, but not shortcuts skipped by the continue.
                    exeCounter++;
                } /* end foreach (FileInfo file in files) */

                // Release runs after all files are processed, pairing with the Initial call
                // earlier in this branch.
                ExeIcon.Release(); // Release exe Icon

                appInfoList.AppInfo = ItemAppInfo;
                serializer.Serialize(fs, appInfoList);
                fs.Close();
            }
            else
            {
                trans.WriteLog("GetProgram, Error Path\r\n");
            }
        } /* end GetProgram */

        /// <summary>
        /// Refreshes Description.xml by loading the existing description, overwriting the device
        /// name, reader, keypad, RFID and WiFi fields, and saving it again, so any other fields
        /// already stored in the file are carried over.
        /// </summary>
        public void GetSettingsDescription()
        {
            // The device name is fixed in code and written on every call regardless of the
            // hardware found.
            string DeviceName = "CP55";
            int ReaderID = 0;

            if (!Directory.Exists(trans.XMLpath)) // Create Direction
            {
                Directory.CreateDirectory(trans.XMLpath);
            }

            Description description;

            try
            {
                // FileMode.Open throws if Description.xml is absent, and Deserialize throws on
                // malformed content; either case falls to the catch, which starts from an empty
                // Description.
                using (Stream fs = File.Open(trans.XMLpath + "\\Description.xml", FileMode.Open))
                {
                    XmlSerializer deserializer = new XmlSerializer(typeof(Description));
                    description = (Description)deserializer.Deserialize(fs);
                    fs.Close();
                    deserializer = null;
                }
            }
            catch
            {
                description = new Description();
            }
                       
            /* GetBcReaderType */ // 1D, 2D, 2D-L, Z2300
            ReaderID = Reader.ReaderEngineAPI.GetBcReaderType();

            /* GetKeypadType */ // 28, 43, 51, 53
            byte cxKeypadType = 0;
            // The keypad type is returned through the ref byte, which stays 0 if the call does not
            // set it.
            Talvavel.SystemAPI.Member.GetKeypadType(ref cxKeypadType);

            /* RFID READER */ // 0 or 1
            int isExistRFID = RfidReader.RFIDEngineAPI.GetRfidReaderType();

            /* Get WiFi Type */ // 0, 1
            int WIFIType = 0;
            

            // The four values are logged before being stored, so the log shows what was read even
            // if writing the file fails.
            trans.WriteLog("GetSettings Description, GetBcReaderID is " + ReaderID + "\r\n");
            trans.WriteLog("GetSettings Description, GetKeypadType is " + cxKeypadType + "\r\n");
            trans.WriteLog("GetSettings Description, GetRFIDReaderType is " + isExistRFID + "\r\n");
            trans.WriteLog("GetSettings Description, GetWiFiType is " + WIFIType + "\r\n");

            XmlSerializer serializer = new XmlSerializer(typeof(Description));
            // The read stream has been disposed by this point, so reopening the same file with
            // FileMode.Create truncates it only after its old content was loaded.
            Stream fs_description = File.Open(trans.XMLpath + "\\Description.xml", FileMode.Create);

            description.DeviceName = DeviceName;
            description.ReaderID = ReaderID;
            description.KeypadType = cxKeypadType;
            // The raw RFID reader type is passed through Int2Bool before being stored in the
            // description.
            description.IsExistRFID = trans.Int2Bool(isExistRFID);
            description.WiFiType = WIFIType;
            serializer.Serialize(fs_description, description);
            fs_description.Close();
        }

        /// <summary>
        /// Lists the auto-installation entries from the registry key at trans.InstallationPath into
        /// AutoInstallation.xml, one Filename and FilePath pair per subkey.
        /// </summary>
        public void GetSettingsAutoInstallation()
        {
            int installationCount = 0;

            if (!Directory.Exists(trans.XMLpath)) // Create Direction
            {
                Directory.CreateDirectory(trans.XMLpath);
            }

            // CreateSubKey opens the key or creates it if missing, so an absent key yields an
            // empty subkey list rather than an exception.
            RegistryKey InstallationKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(trans.InstallationPath); // installation key
            string[] InstallationSubkeyNames = InstallationKey.GetSubKeyNames(); // installation key subkey
            InstallationKey.Close(); // Close installation key

            // Subkeys are addressed by position, not by their real names: with three subkeys,
            // values are read from subkeys "1", "2" and "3", so the entries must be numbered
            // consecutively from 1.
            string[] Number = new string[InstallationSubkeyNames.Length]; // create string for subkey name
            for (int i = 0; i < Number.Length; i++) // set installation number
            {
                Number[i] = (i + 1).ToString();
            }

            string[] installationValues;
            // With no subkeys, a two-slot placeholder array is made and installationCount stays 0,
            // so the XML holds an empty list.
            if (Number.Length != 0)
            { // Create String Array
                installationValues = new string[Number.Length * 2];
                installationCount = Number.Length;
            }
            else
            {
                installationValues = new string[2];
                installationValues[0] = "";
                installationValues[1] = "";
                installationCount = 0;
            }
            for (int i = 0; i < Number.Length; i++) // setting installation parameters
            {
                // Each subkey fills one pair in the flat array: slot 2i gets Filename and 2i+1
                // gets FilePath, so subkey "2" (i = 1) fills slots 2 and 3.
                trans.GetRegistryStr(ref installationValues[2 * i], "Filename", trans.InstallationPath + Number[i]); // Get Appliocation Name
                trans.GetRegistryStr(ref installationValues[2 * i + 1], "FilePath", trans.InstallationPath + Number[i]); // Get AppPath
            }

            // File.Delete does not fail when the file is absent, and the directory it needs was
            // created above.
            File.Delete(trans.XMLpath + "\\AutoInstallation.xml");

            XmlSerializer serializer = new XmlSerializer(typeof(ArrayOfInstallation));
            Stream fs = File.Open(trans.XMLpath + "\\AutoInstallation.xml", FileMode.Create);

            ArrayOfInstallation installationList = new ArrayOfInstallation();
            List<Installation> ItemInstallation = installationList.Installation; // Create FileList Item

            for (int j = 0; j < installationCount; j++) // FileList data
            {
                // Entries are rebuilt from the pairs in the same order the subkeys were numbered.
                ItemInstallation.Add(new Installation  // Add data
                {
                    Filename = installationValues[2 * j], //Filename
                    FilePath = installationValues[2 * j + 1]
                });
            }

            installationList.Installation = ItemInstallation; // Send Item Information to FileList Item
            serializer.Serialize(fs, installationList);
            fs.Close(); // Close File
        }

        /// <summary>
        /// Writes AutoRun.xml from the subkeys of trans.AutoRunPath, reading Number, Filename and
        /// FilePath from each and storing them as Operation entries.
        /// </summary>
        public void GetSettingsAutoRun()
        {
            if (!Directory.Exists(trans.XMLpath)) // Create Direction
            {
                Directory.CreateDirectory(trans.XMLpath);
            }

            // As in the installation method, CreateSubKey lets a missing key produce zero entries
            // instead of failing.
            RegistryKey AutoRunKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(trans.AutoRunPath); // autorun key
            string[] AutoRunKeySubkeyNames = AutoRunKey.GetSubKeyNames(); // autorun key subkey
            AutoRunKey.Close(); // Close AutoRun key
            
            // Three slots per subkey; with two subkeys the array has six, and the second subkey
            // fills slots 3, 4 and 5.
            string[] autoRunValues = new string[AutoRunKeySubkeyNames.Length * 3]; // create need length of array
            for (int i = 0; i < AutoRunKeySubkeyNames.Length; i ++) // setting autorun parameters
            {
                // Unlike the installation list, the actual subkey names are used here, so they
                // need not be numbered.
                trans.GetRegistryStr(ref autoRunValues[3 * i], "Number", trans.AutoRunPath + AutoRunKeySubkeyNames[i]); // Get Appliocation Setting
                trans.GetRegistryStr(ref autoRunValues[3 * i + 1], "Filename", trans.AutoRunPath + AutoRunKeySubkeyNames[i]); // Get Appliocation Name
                trans.GetRegistryStr(ref autoRunValues[3 * i + 2], "FilePath", trans.AutoRunPath + AutoRunKeySubkeyNames[i]); // Get AppPath
            }

            File.Delete(trans.XMLpath + "\\AutoRun.xml");

            XmlSerializer serializer = new XmlSerializer(typeof(OperationDefinition));
            Stream fs = File.Open(trans.XMLpath + "\\AutoRun.xml", FileMode.Create);

            // This local is named FileInfo, so within this method that name refers to the
            // OperationDefinition rather than System.IO.FileInfo.
            OperationDefinition FileInfo = new OperationDefinition();

            OperationList FileList = FileInfo.FileList; // Create FileList Item
            for (int i = 0; i < AutoRunKeySubkeyNames.Length; i ++) // FileList data
            {
                // Convert.ToInt32 turns a null Number into 0 and throws FormatException on text
                // that is not an integer, which aborts the method after the output file has been
                // opened.
                FileList.Add(new Operation  // Add data
                {
                    Number = Convert.ToInt32(autoRunValues[3 * i]),   //Number
                    Filename = autoRunValues[3 * i + 1], //Filename
                    FilePath = autoRunValues[3 * i + 2]
                });
            }

            // The list is assigned back to FileInfo.FileList before the whole definition is
            // serialized in one call.
            FileInfo.FileList = FileList; // Send Item Information to FileList Item
            serializer.Serialize(fs, FileInfo);
            fs.Close(); // Close File
        }
    }
}
