/*
 * Reads settings groups from the device and saves each one as XML through XmlTool.Save to its
 * UserDataInfo path. Most values come from Member calls, which return 1 on success and 0 on
 * failure; the RFID calls return 0 on success instead. Each group method builds its settings
 * object, copies fields from the calls, and saves only if the calls it treats as essential
 * succeed. Failures of optional calls are only logged, and those fields keep their defaults. Every
 * method writes to the shared static errorList, which lasts for the life of the process and is
 * never cleared here, so results from separate runs add up.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using ButtonAssignment.Setting;

namespace RAPI_EXE
{
    /// <summary>
    /// The GetSettings steps that read a group back from the device: each one is the reading twin
    /// of its SetSettings step (same calls with read instead of write, same field mapping turned
    /// around) and saves the group file; a failure is logged and the group added to errorList.
    /// </summary>
    partial class GetSettings
    {
        /// <summary>The names of the steps that failed, in the order they failed.</summary>
        private static List<string> errorList = new List<string>();

        /// <summary>
        /// One button of the table ButtonAssignmentFunction builds: the setting the device holds for
        /// keyCID in keyMode, with the names the desktop shows for it (the keypad's default for the
        /// button, else the button's own name; the custom name of a changed key) and its type.
        /// </summary>
        public static ButtonInfo GetButtonSetting(int keyCID, int keyMode, int kdSelect, ButtonAssignment.ButtonControl.Default.EButtonID buttonID, string keyName)
        {
            // Each step makes its own Log; this one is only used when the device call fails.
            Log log = new Log();
            ButtonInfo button = new ButtonInfo();
            button.ButtonID = buttonID;
            // The scan code is kept as uppercase hex text without a prefix, so a keyCID of 0x2F is
            // stored as "2F".
            button.ScanKey = keyCID.ToString("X");
            button.KeyMode = keyMode;

            int keyFlag = 0, keyCode = 0, keyShift = 0, keyLock = 0;
            string keyExt = string.Empty;
            // The out values start at zero or empty, so a failed read still fills the button with
            // a blank key mapping rather than leaving the step.
            int rtn = Member.GetButtonSettings(keyCID, keyMode, ref keyFlag, ref keyCode, ref keyShift, ref keyLock, ref keyExt);
            if (rtn == 0)
            {
                int errcode = Member.GetErrorCode();
                log.WriteLog("GetSettings", "ButtonAssignment GetButtonSettings 0x" + keyCID.ToString("X"), "Error:" + errcode.ToString());
                // Many buttons go through this method, so the group name goes into errorList only
                // once however many of them fail; the other steps add their names without this
                // check.
                if (!errorList.Contains("ButtonAssignment"))
                    errorList.Add("ButtonAssignment");
            }
            button.KeyFlag = keyFlag;
            button.KeyCode = keyCode;
            button.KeyModifier = keyShift;
            // The device reports the lock as an int; only the value 1 counts as locked, and any
            // other value means unlocked.
            button.KeyLock = keyLock == 1;
            button.KeyExt = keyExt;

            string defaultName = GetButtonDefault(buttonID, kdSelect, keyMode);
            // An empty default name from the keypad table falls back to the name the caller passed
            // in.
            button.DefaultName = defaultName != string.Empty ? defaultName : keyName;
            button.ButtonType = GetButtonTypeForUI(kdSelect, keyCID, keyMode, keyFlag, keyCode, keyShift, keyLock, keyExt);
            // The trailing 0 is passed through to GetCustomName as a fixed argument; the result is
            // compared with UserDefine just below.
            button.CustomName = GetCustomName(keyMode, keyFlag, keyCode, keyShift, keyLock, 0);
            // Only for a user-defined key is the raw key code also kept, in hex, so a keyCode of
            // 0x41 becomes "41".
            if (button.CustomName == ButtonAssignment.ButtonControl.Button.ButtonKey.UserDefine)
                button.UserDefine = keyCode.ToString("X");
            // keyExt is read according to keyFlag: with flag 1 it holds an application to launch,
            // with flag 2 an event to broadcast, and with any other flag it is not copied to
            // either field.
            if (keyFlag == 1)
                button.LaunchApplication = keyExt;
            else if (keyFlag == 2)
                button.BroadcastEvent = keyExt;
            return button;
        }

        /// <summary>The peripheral on each of COM1..COM9, from the driver registry (Program.RegistryToArray).</summary>
        public static void ComPortMapping()
        {
            Log logObj = new Log();
            try
            {
                ComMapping cm = new ComMapping();
                // The CP60 port list is set up first, so RegistryToArray can fill the peripherals
                // into slots that already exist.
                cm.Initial_CP60_ComPort();
                Program.RegistryToArray(ref cm);
                XmlTool.Save(UserDataInfo.ComPortMappingXML.FullName, cm);
                logObj.WriteLog("GetSettings", "ComPortMapping", "OK");
            }
            catch (Exception ex)
            {
                logObj.WriteLog("GetSettings", "ComPortMapping", "Error:" + ex.Message);
                // An exception from the registry read or from the save ends the step, so no file
                // is written and the step's name goes into errorList.
                errorList.Add("ComPortMapping");
            }
        }

        /// <summary>Radio power of WiFi, Bluetooth and the cellular modem.</summary>
        public static void WirelessManager()
        {
            Log logObj = new Log();
            Wireless wireless = new Wireless();
            // A single onOff byte is reused for all three radios; each value is copied out before
            // the next call overwrites it.
            byte onOff = 0;
            if (Member.GetWiFiPower(ref onOff) == 0)
            {
                logObj.WriteLog("GetSettings", "WirelessManager GetWiFiPower", "Error:" + Member.GetErrorCode().ToString());
                errorList.Add("WirelessManager");
                // A failed WiFi read stops the step before Bluetooth is read, so no
                // WirelessManager file is saved at all.
                return;
            }
            wireless.WiFi = onOff != 0;
            if (Member.GetBTPower(ref onOff) == 0)
            {
                logObj.WriteLog("GetSettings", "WirelessManager GetBTPower", "Error:" + Member.GetErrorCode().ToString());
                errorList.Add("WirelessManager");
                return;
            }
            wireless.Bluetooth = onOff != 0;
            // as the Set step, the modem's power is read whatever DevCFG[7] holds
            if (Member.GetWWANPower(ref onOff) == 1)
                wireless.Cellular = onOff != 0;
            else
                logObj.WriteLog("GetSettings", "WirelessManager GetWWANPower", "Error:" + Member.GetErrorCode().ToString());
            XmlTool.Save(UserDataInfo.WirelessManagerXML.FullName, wireless);
            logObj.WriteLog("GetSettings", "WirelessManager", "OK");
        }

        /// <summary>The cellular data connection entry the device holds.</summary>
        public static void CellularData()
        {
            Log logObj = new Log();
            try
            {
                int onOff = 0;
                string entryName = "", phone = "", user = "", password = "", apn = "", callback = "", domain = "";
                // Of the values returned, only the entry name, user, password, APN and domain are
                // copied; onOff, phone and callback are read but not stored.
                if (Member.GetWWANConnStatus(ref onOff, ref entryName, ref phone, ref user, ref password, ref apn, ref callback, ref domain) == 0)
                {
                    logObj.WriteLog("GetSettings", "CellularData GetWWANConnStatus", "Error:" + Member.GetErrorCode().ToString());
                    errorList.Add("CellularData");
                    return;
                }
                CellularList list = new CellularList();
                // An empty entry name means the device holds no entry, so an empty list is saved
                // and earlier entries in the file are replaced.
                if (entryName != string.Empty)
                {
                    Cellular c = new Cellular();
                    c.EntryName = entryName;
                    c.UserName = user;
                    c.Password = password;
                    c.AccessPoint = apn;
                    c.Domain = domain;
                    list.Add(c);
                }
                XmlTool.Save(UserDataInfo.CellularDataXML.FullName, list);
                logObj.WriteLog("GetSettings", "CellularData", "OK");
            }
            catch (Exception ex)
            {
                logObj.WriteLog("GetSettings", "CellularData", "Error:" + ex.Message);
                errorList.Add("CellularData");
            }
        }

        /// <summary>
        /// The WiFi profiles of the radio, as SetSettings.WiFi applies them: the profile fields
        /// turned back into the package's codes, the credentials of each profile, the active one,
        /// and the auto-profile mask (bit 0 = auto profile on, bit i+1 = profile i selected).
        /// </summary>
        public static void WiFi()
        {
            Log logObj = new Log();
            try
            {
                // The buffer has room for 20 configs, and count gives how many of them
                // GetAllConfigs filled.
                Member.SDCConfig[] configs = new Member.SDCConfig[20];
                int count = 0;
                if (Member.GetAllConfigs(ref configs, ref count) != 1)
                {
                    logObj.WriteLog("GetSettings", "WiFi GetAllConfigs", "Error:" + Member.GetErrorCode().ToString());
                    errorList.Add("WiFi");
                    return;
                }
                int current = 0;
                string currentName = string.Empty;
                // When this read fails, currentName stays empty, so ActiveProfile becomes false
                // for every profile whose name is not empty.
                if (Member.GetCurrentConfig(ref current, ref currentName) != 1)
                    logObj.WriteLog("GetSettings", "WiFi GetCurrentConfig", "Error:" + Member.GetErrorCode().ToString());
                Member.SDCGlobalConfig global = new Member.SDCGlobalConfig(1);
                // When this read fails, global keeps whatever its constructor set, and the
                // auto-profile flags below come from that value.
                if (Member.GetGlobalSettings(ref global) != 1)
                    logObj.WriteLog("GetSettings", "WiFi GetGlobalSettings", "Error:" + Member.GetErrorCode().ToString());

                ScuProfileList list = new ScuProfileList();
                for (int i = 0; i < count; i++)
                {
                    Member.SDCConfig c = configs[i];
                    ScuProfile p = new ScuProfile();
                    p.ProfileName = c.configName;
                    p.SSID = c.SSID;
                    p.ClientName = c.clientName;
                    p.PowerSave = (int)c.powerSave;
                    p.BitRate = (int)c.bitRate;
                    p.RadioMode = (int)c.radioMode;
                    p.Auth = (int)c.authType;
                    // The saved Power is the position of the radio's txPower in this table. For
                    // example, a txPower of 10 gives 3. A value missing from the table makes
                    // IndexOf return -1, which Math.Max turns into 0.
                    int[] txPowers = { 0, 1, 5, 10, 20 };
                    p.Power = Math.Max(0, Array.IndexOf(txPowers, c.txPower));

                    bool psk = false;
                    // Each security type maps to a WPA level (0 none, 1 WPA, 2 WPA2) and an
                    // Encrytion code; the PSK kinds also set psk. A type not listed leaves WPA and
                    // Encrytion at their defaults.
                    switch (c.wepType)
                    {
                        case Member.WEPTYPE.WEP_OFF: p.WPA = 0; p.Encrytion = 0; break;
                        case Member.WEPTYPE.WEP_ON:
                        case Member.WEPTYPE.WEP_AUTO: p.WPA = 0; p.Encrytion = 3; break;
                        case Member.WEPTYPE.WEP_CKIP:
                        case Member.WEPTYPE.WEP_AUTO_CKIP: p.WPA = 0; p.Encrytion = 4; break;
                        case Member.WEPTYPE.WPA_PSK: psk = true; p.WPA = 1; p.Encrytion = 1; break;
                        case Member.WEPTYPE.WPA_TKIP: p.WPA = 1; p.Encrytion = 1; break;
                        case Member.WEPTYPE.WPA_PSK_AES: psk = true; p.WPA = 1; p.Encrytion = 2; break;
                        case Member.WEPTYPE.WPA_AES: p.WPA = 1; p.Encrytion = 2; break;
                        case Member.WEPTYPE.WPA2_PSK_TKIP: psk = true; p.WPA = 2; p.Encrytion = 1; break;
                        case Member.WEPTYPE.WPA2_TKIP: p.WPA = 2; p.Encrytion = 1; break;
                        case Member.WEPTYPE.WPA2_PSK: psk = true; p.WPA = 2; p.Encrytion = 2; break;
                        case Member.WEPTYPE.WPA2_AES: p.WPA = 2; p.Encrytion = 2; break;
                    }
                    // Pre-shared-key profiles get Authentication code 8, and all others keep the
                    // radio's EAP type number.
                    p.Authentication = psk ? 8 : (int)c.eapType;

                    if (c.eapType == Member.EAPTYPE.EAP_NONE)
                    {
                        // Keys are fetched only for WEP_ON and WEP_CKIP. The auto variants map to
                        // the same Encrytion codes above but save no keys.
                        if (c.wepType == Member.WEPTYPE.WEP_ON || c.wepType == Member.WEPTYPE.WEP_CKIP)
                        {
                            int txKey = 0;
                            string[] keys = new string[4];
                            // c is passed by reference, so the call works on this loop's copy of
                            // the config rather than on the array entry.
                            if (Member.GetMultipleWEPKeys(ref c, ref txKey, keys) == 1)
                            {
                                p.TxKey = txKey;
                                // The four keys are stored in order in the WebKey1..WebKey4
                                // fields, and TxKey records which of them the device sends with.
                                p.WebKey1 = keys[0]; p.WebKey2 = keys[1]; p.WebKey3 = keys[2]; p.WebKey4 = keys[3];
                            }
                            else
                                logObj.WriteLog("GetSettings WiFi", "GetMultipleWEPKeys", "Fail");
                        }
                        else if (psk)
                        {
                            string passPhrase = string.Empty;
                            // If the pass phrase read fails, only a line is logged; the profile is
                            // still saved with PassPhrase left empty.
                            if (Member.GetPSK(ref c, ref passPhrase) == 1)
                                p.PassPhrase = passPhrase;
                            else
                                logObj.WriteLog("GetSettings WiFi", "GetPSK", "Fail");
                        }
                    }
                    else
                    {
                        string user = "", password = "", extra1 = "", extra2 = "";
                        int certLocation = 0;
                        if (Member.GetCred(ref c, ref user, ref password, ref extra1, ref extra2, ref certLocation) == 1)
                        {
                            p.UserName = user;
                            // For the TLS EAP types the second credential value is a user
                            // certificate rather than a password, so it is stored as UserCert.
                            if (c.eapType == Member.EAPTYPE.EAP_EAPTLS || c.eapType == Member.EAPTYPE.EAP_PEAPTLS)
                                p.UserCert = password;
                            else
                                p.Password = password;
                            // The two extra values mean different things per EAP type: for
                            // EAP-FAST they are the PAC file and its password, for LEAP neither is
                            // kept, and for the other types they are the CA certificate and its
                            // location.
                            if (c.eapType == Member.EAPTYPE.EAP_EAPFAST)
                            {
                                p.PacFileName = extra1;
                                p.PacPassword = extra2;
                            }
                            else if (c.eapType != Member.EAPTYPE.EAP_LEAP)
                            {
                                p.CaCert = extra1;
                                p.CertLocation = certLocation;
                            }
                        }
                        else
                            logObj.WriteLog("GetSettings WiFi", "Get" + c.eapType.ToString() + "Cred", "Fail");
                    }

                    p.ActiveProfile = c.configName == currentName;
                    // Every profile repeats the same global auto-profile switch from bit 0.
                    p.AutoProfileEnable = (global.autoProfile & 1) != 0;
                    // Profile i reads bit i+1. For example, with a mask of 5 (binary 101), bit 0
                    // turns auto profile on, profile 1 (bit 2) is selected, and profile 0 (bit 1)
                    // is not.
                    p.AutoProfileSelect = ((global.autoProfile >> (i + 1)) & 1) != 0;
                    list.Add(p);
                }
                XmlTool.Save(UserDataInfo.WiFiXML.FullName, list);
                logObj.WriteLog("GetSettings", "WiFi", "OK");
            }
            catch (Exception ex)
            {
                logObj.WriteLog("GetSettings", "WiFi", "Error:" + ex.Message);
                errorList.Add("WiFi");
            }
        }

        /// <summary>
        /// Power timeouts (registry, seconds turned into minutes), screen rotation, auto suspend,
        /// unattended mode, LCD and keypad backlight, and the light sensor levels.
        /// </summary>
        public static void SystemSetting()
        {
            Log logObj = new Log();
            try
            {
                MobileDeployment.SystemSetting s = new MobileDeployment.SystemSetting();
                // A missing Timeouts key is not an error; it is logged and the power idle fields
                // keep their defaults.
                RegistryKey timeouts = Registry.LocalMachine.OpenSubKey("System\\CurrentControlSet\\Control\\Power\\Timeouts");
                if (timeouts != null)
                {
                    int batt = Convert.ToInt32(timeouts.GetValue("BattSuspendTimeout", 0));
                    int ac = Convert.ToInt32(timeouts.GetValue("ACSuspendTimeout", 0));
                    s.Power.BatteryIdleEnable = batt > 0;
                    // The registry holds seconds, and whole minutes are kept, so 300 gives 5 and
                    // 90 gives 1. A value of 0 means the timeout is off.
                    s.Power.BatteryIdleTime = batt / 60;
                    s.Power.ExternalIdleEnable = ac > 0;
                    s.Power.ExternalIdleTime = ac / 60;
                    timeouts.Close();
                }
                else
                    logObj.WriteLog("GetSettings SystemSetting", "Power Timeouts", "Not found");

                int state = 0;
                // The second argument picks the rotation mode: 1 portrait, 2 landscape, 4
                // signature. state is reused, and a failed read leaves its field unchanged.
                if (Member.GetGSensorRotateMode(ref state, 1) == 1) s.Screen.Portrait = state != 0;
                if (Member.GetGSensorRotateMode(ref state, 2) == 1) s.Screen.Landscape = state != 0;
                if (Member.GetGSensorRotateMode(ref state, 4) == 1) s.Screen.Signature = state != 0;
                if (Member.GetGSensorAutoSuspend(ref state) == 1) s.Screen.Suspend = state != 0;

                // The unattended-mode read is made only when the OS major version is above 5, and
                // on older systems both unattended fields keep their defaults.
                if (Environment.OSVersion.Version.Major > 5)
                {
                    int unattended = 0;
                    if (Member.GetUnattendedSetting(ref unattended) == 1)
                    {
                        // Bit 0 of the value turns unattended mode on, and bit 2 (value 4) keeps
                        // it on while WiFi is connected; for example, 5 sets both.
                        s.Power.UnattendedModeEnable = (unattended & 1) != 0;
                        s.Power.UnattendedModeWithWiFiConnect = (unattended & 4) != 0;
                    }
                }

                Member.BklCtl lcd = new Member.BklCtl();
                // The LCD backlight fields separate AC (external) from battery power: the ac*
                // fields fill LCDExternal and the others fill LCDBattery.
                if (Member.GetBacklightCTL(ref lcd) == 1)
                {
                    s.Backlight.LCDExternal.TurnOnByPressed = lcd.acbacklightontap != 0;
                    s.Backlight.ManualLCDLevel = (int)lcd.lightlevel;
                    s.Backlight.LCDExternal.TurnOffTime = (int)lcd.actimeout;
                    s.Backlight.LCDBattery.TurnOnByPressed = lcd.backlightontap != 0;
                    s.Backlight.LCDBattery.TurnOffTime = (int)lcd.batttimeout;
                    s.Backlight.LCDBattery.Enable = lcd.usebattery != 0;
                    s.Backlight.LCDExternal.Enable = lcd.useext != 0;
                }
                else
                    logObj.WriteLog("GetSettings SystemSetting", "GetBacklightCTL", "Error");
                Member.KEYBKLCTL key = new Member.KEYBKLCTL();
                // The keypad fields follow the same AC and battery split as the LCD, and the
                // keypad level goes to ManualKeypadLevel.
                if (Member.GetKeyBacklightCTL(ref key) == 1)
                {
                    s.Backlight.KeypadExternal.TurnOnByPressed = key.acbacklightonkey != 0;
                    s.Backlight.KeypadExternal.TurnOffTime = key.ackeytimeout;
                    s.Backlight.KeypadBattery.TurnOnByPressed = key.backlightonkey != 0;
                    s.Backlight.ManualKeypadLevel = key.keylightlevel;
                    s.Backlight.KeypadBattery.TurnOffTime = key.keylighttimeout;
                    s.Backlight.KeypadBattery.Enable = key.usebatterykey != 0;
                    s.Backlight.KeypadExternal.Enable = key.useextkey != 0;
                }
                else
                    logObj.WriteLog("GetSettings SystemSetting", "GetKeyBacklightCTL", "Error");
                bool sensor = false;
                if (Member.GetLightSensorPower(ref sensor) == 1)
                    s.Backlight.Manual = !sensor;
                Member.SensorLV lv = new Member.SensorLV();
                if (Member.GetLightSensorLV(ref lv) == 1)
                {
                    // Each ambient band (dark, indoor, sunlight) gives a keypad level and an LCD
                    // level, saved under Dark, Bright and Brightest.
                    s.Backlight.Dark.KeypadLevel = lv.KeydarkLV;
                    s.Backlight.Bright.KeypadLevel = lv.KeyindoorLV;
                    s.Backlight.Brightest.KeypadLevel = lv.KeysunlightLV;
                    s.Backlight.Dark.LCDLevel = lv.LCDdarkLV;
                    s.Backlight.Bright.LCDLevel = lv.LCDindoorLV;
                    s.Backlight.Brightest.LCDLevel = lv.LCDsunlightLV;
                }
                XmlTool.Save(UserDataInfo.SystemSettingXML.FullName, s);
                logObj.WriteLog("GetSettings", "SystemSetting", "OK");
            }
            catch (Exception ex)
            {
                logObj.WriteLog("GetSettings", "SystemSetting", "Error:" + ex.Message);
                errorList.Add("SystemSetting");
            }
        }

        /// <summary>The RFID reader's notification, data output (prefix/suffix as hex text) and read settings.</summary>
        public static void RFIDReader()
        {
            Log logObj = new Log();
            try
            {
                RfidDefinition rfid = new RfidDefinition();
                int beeper = 0, vibrator = 0, vibratorDuration = 0, led = 0;
                // The RFID engine calls return 0 on success, the opposite of the Member calls. Any
                // failing call of the three ends the step without saving.
                if (RFIDTool.other.NotificationSettings(RFIDTool.RfidEngineAPI.READ_PARAM, ref beeper, ref vibrator, ref vibratorDuration, ref led) != 0)
                {
                    logObj.WriteLog("GetSettings", "RFIDReader NotificationSettings", "Fail");
                    errorList.Add("RFIDReader");
                    return;
                }
                rfid.mNotification.BeeperIndex = beeper;
                rfid.mNotification.VibratorEnable = vibrator != 0;
                rfid.mNotification.VibratorDuration = vibratorDuration;
                rfid.mNotification.LEDEnable = led != 0;

                int kb = 0, autoEnter = 0, autoEnterChar = 0, baud = 0, parity = 0;
                string prefix = string.Empty, suffix = string.Empty;
                if (RFIDTool.other.DataOutputSettings(RFIDTool.RfidEngineAPI.READ_PARAM, ref kb, ref autoEnter, ref autoEnterChar, ref baud, ref parity, ref prefix, ref suffix) != 0)
                {
                    logObj.WriteLog("GetSettings", "RFIDReader DataOutputSettings", "Fail");
                    errorList.Add("RFIDReader");
                    return;
                }
                // baud and parity are read with the rest of the output settings but are not copied
                // into the saved settings.
                rfid.mOutput.Keyboard = kb;
                rfid.mOutput.AutoEnter = autoEnter;
                rfid.mOutput.AutoEnterChar = autoEnterChar;
                // The prefix and suffix pass through TenToHex before saving, so the file holds
                // them in the form TenToHex returns rather than as read.
                rfid.mOutput.Prefix = TenToHex(prefix);
                rfid.mOutput.Suffix = TenToHex(suffix);

                int readUid = 0, readUserData = 0, startByte = 0, userDataLen = 0, delim = 0, timeout = 0, keyType = 0;
                string loginKey = string.Empty;
                if (RFIDTool.other.RfidSettings(RFIDTool.RfidEngineAPI.READ_PARAM, ref readUid, ref readUserData, ref startByte, ref userDataLen, ref delim, ref timeout, ref loginKey, ref keyType) != 0)
                {
                    logObj.WriteLog("GetSettings", "RFIDReader RfidSettings", "Fail");
                    errorList.Add("RFIDReader");
                    return;
                }
                rfid.mSetting.ReadUID = readUid != 0;
                rfid.mSetting.ReadUserData = readUserData != 0;
                rfid.mSetting.StartByte = startByte;
                rfid.mSetting.UserdataLen = userDataLen;
                // The cast keeps only the low 8 bits of the delimiter, so values 0 to 255 are
                // stored unchanged and 300 would become 44.
                rfid.mSetting.Delim = (byte)delim;
                rfid.mSetting.Timeout = timeout;
                rfid.mSetting.LoginKey = loginKey;
                rfid.mSetting.KeyType = keyType;
                XmlTool.Save(UserDataInfo.RFIDReaderXML.FullName, rfid);
                logObj.WriteLog("GetSettings", "RFIDReader", "OK");
            }
            catch (Exception ex)
            {
                logObj.WriteLog("GetSettings", "RFIDReader", "Error:" + ex.Message);
                // An exception from any of the three calls or from the save lands here, so the
                // file is not written, and the group may already be in errorList from an earlier
                // failure.
                errorList.Add("RFIDReader");
            }
        }
    }
}
