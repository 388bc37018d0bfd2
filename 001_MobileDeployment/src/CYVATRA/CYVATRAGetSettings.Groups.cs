/*
 * Reads the current device settings of six groups (button assignment, COM port mapping, RFID
 * reader, network, wireless power and system settings) and serializes each one into its own XML
 * file under trans.XMLpath through Save. The values come from the native calls of Member and the
 * other device APIs, or from the local-machine registry. A failing call at most adds a log line
 * through trans.WriteLog. The fields it would fill keep their defaults or get the zeroed locals,
 * and the file is still written. The methods share only the trans instance and the Save helper,
 * and they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using Microsoft.Win32;
using MobileDeployment;
using ButtonAssignment.Setting;
using Member = RAPI_EXE.Member;

namespace CYVATRA
{
    /// <summary>
    /// The GetSettings steps of the groups whose device calls 021 (RAPI_EXE, the agent of the other
    /// model) makes the same way: each reads the device and writes its group file under XMLpath,
    /// the reading twin of the matching CYVATRASetSettings step.
    /// </summary>
    internal partial class CYVATRAGetSettings
    {
        /// <summary>
        /// Supplies XMLpath, WriteLog and the int/bool and byte-table conversions that the methods
        /// here use; each CYVATRAGetSettings object gets its own instance.
        /// </summary>
        CYVATRATransform trans = new CYVATRATransform();

        /// <summary>The keys (scan code 0..MaxKeyCID) and modes (0 plain, 1 Fn) a keypad can have.</summary>
        const int MaxKeyCID = 0xFF, MaxKeyMode = 1;

        /// <summary>Writes obj as the group file name (e.g. "Network.xml") under XMLpath.</summary>
        void Save(string name, object obj)
        {
            // Creating the folder first lets the first Save on a fresh device succeed;
            // FileMode.Create below then replaces any earlier file of the same name.
            if (!Directory.Exists(trans.XMLpath)) Directory.CreateDirectory(trans.XMLpath);
            // The path is joined with a backslash, so a trailing backslash in XMLpath would give a
            // doubled separator; the using block closes the stream even if serialization throws.
            using (Stream fs = File.Open(trans.XMLpath + "\\" + name, FileMode.Create))
                new XmlSerializer(obj.GetType()).Serialize(fs, obj);
        }

        /// <summary>Every key the keypad has, in both modes, with what the device sends for it.</summary>
        public void GetSettingsButtonAssignment()
        {
            ButtonSetting setting = new ButtonSetting();
            // KeypadType is set only when GetKeypadType returns 1; otherwise the ButtonSetting
            // default stays, with no log line.
            byte keypad = 0;
            if (Talvavel.SystemAPI.Member.GetKeypadType(ref keypad) == 1)
                setting.KeypadType = keypad;
            for (int cid = 0; cid <= MaxKeyCID; cid++)
            {
                for (int mode = 0; mode <= MaxKeyMode; mode++)
                {
                    int flag = 0, code = 0, modifier = 0, keyLock = 0;
                    string ext = string.Empty;
                    // Return value 1 means success for these Member calls; any other result drops
                    // that key/mode pair silently, so the file lists only the pairs the keypad
                    // reports.
                    if (Member.GetButtonSettings(cid, mode, ref flag, ref code, ref modifier, ref keyLock, ref ext) != 1)
                        continue;   // no such key on this keypad
                    ButtonInfo button = new ButtonInfo();
                    // The scan code is stored as unpadded uppercase hex, e.g. cid 26 becomes "1A"
                    // and cid 5 becomes "5".
                    button.ScanKey = cid.ToString("X");
                    button.KeyMode = mode;
                    button.KeyFlag = flag;
                    button.KeyCode = code;
                    button.KeyModifier = modifier;
                    // Any nonzero keyLock from the device counts as locked.
                    button.KeyLock = keyLock != 0;
                    button.KeyExt = ext;
                    setting.Buttons.Add(button);
                }
            }
            trans.WriteLog("GetSettings ButtonAssignment, " + setting.Buttons.Count + " keys\r\n");
            Save("ButtonAssignment.xml", setting);
        }

        /// <summary>
        /// The peripheral on each of COM1..COM9: each driver's Index in the registry names the
        /// port it holds (as 021's Program.RegistryToArray reads them); the rest are N/A.
        /// </summary>
        public void GetSettingsComPortMapping()
        {
            ComMapping cm = new ComMapping();
            // Nine slots are pre-filled so a registry index can be written by position; slot i
            // stands for COM(i+1) and stays "N/A" when no driver claims it.
            for (int i = 0; i < 9; i++) cm.Comport.Add("N/A");
            // port.Key is the peripheral name written into a slot and port.Value the HKLM subkey
            // of its driver, from the static table CYVATRASetSettings holds.
            foreach (KeyValuePair<string, string> port in CYVATRASetSettings.ComPortDrivers)
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(port.Value))
                {
                    // A driver with no key on this device is skipped, leaving its port at N/A.
                    if (key == null) continue;
                    // A missing Index reads as 0, which falls outside 1..9 and is ignored.
                    int index = Convert.ToInt32(key.GetValue("Index", 0));
                    // Index is 1-based: Index 3 writes slot 2 (COM3). If two drivers give the same
                    // index, the one enumerated later overwrites the earlier one.
                    if (index >= 1 && index <= cm.Comport.Count) cm.Comport[index - 1] = port.Key;
                }
            }
            Save("ComPortMapping.xml", cm);
        }

        /// <summary>The RFID reader's notification, data output (prefix/suffix as hex) and read settings.</summary>
        public void GetSettingsRFIDReader()
        {
            RAPI_EXE.RfidDefinition rfid = new RAPI_EXE.RfidDefinition();
            int beeper = 0, vibrator = 0, vibratorTime = 0, led = 0;
            // READ_PARAM makes these calls fill their ref arguments, and here 0 is success, unlike
            // the Member calls' 1. On failure only a log line is written, and the zeroed locals
            // are still copied into the file.
            if (RfidReader.other.NotificationSettings(RfidReader.RFIDEngineAPI.READ_PARAM, ref beeper, ref vibrator, ref vibratorTime, ref led) != 0)
                trans.WriteLog("GetSettings RFIDReader, NotificationSettings Fail\r\n");
            rfid.mNotification.BeeperIndex = beeper;
            rfid.mNotification.VibratorEnable = trans.Int2Bool(vibrator);
            rfid.mNotification.VibratorDuration = vibratorTime;
            rfid.mNotification.LEDEnable = trans.Int2Bool(led);

            int kb = 0, autoEnter = 0, autoEnterChar = 0, codeType = 0, codeLength = 0;
            // These are 128-byte buffers for the native call to fill; each length is passed next
            // to its buffer.
            byte[] prefix = new byte[128], suffix = new byte[128];
            if (DataOutputSettings(114, ref kb, ref autoEnter, ref autoEnterChar, ref codeType, ref codeLength, prefix, prefix.Length, suffix, suffix.Length) != 0)
                trans.WriteLog("GetSettings RFIDReader, DataOutputSettings Fail\r\n");
            rfid.mOutput.Keyboard = kb;
            rfid.mOutput.AutoEnter = autoEnter;
            rfid.mOutput.AutoEnterChar = autoEnterChar;
            // The raw byte tables become the text kept in the file; the Set step turns that text
            // back with String2ASCIITable.
            rfid.mOutput.Prefix = trans.ASCIITable2String(prefix);
            rfid.mOutput.Suffix = trans.ASCIITable2String(suffix);

            int readUid = 0, readUserData = 0, startByte = 0, userDataLen = 0, delim = 0, timeout = 0, keyType = 0;
            string loginKey = string.Empty;
            if (RfidReader.other.RfidSettings(RfidReader.RFIDEngineAPI.READ_PARAM, ref readUid, ref readUserData, ref startByte, ref userDataLen, ref delim, ref timeout, ref loginKey, ref keyType) != 0)
                trans.WriteLog("GetSettings RFIDReader, RfidSettings Fail\r\n");
            rfid.mSetting.ReadUID = trans.Int2Bool(readUid);
            rfid.mSetting.ReadUserData = trans.Int2Bool(readUserData);
            rfid.mSetting.StartByte = startByte;
            rfid.mSetting.UserdataLen = userDataLen;
            // Delim is a byte field, so only the low 8 bits of the int survive, e.g. 0x12C becomes
            // 0x2C.
            rfid.mSetting.Delim = (byte)delim;
            rfid.mSetting.Timeout = timeout;
            rfid.mSetting.LoginKey = loginKey;
            rfid.mSetting.KeyType = keyType;
            Save("RFIDReader.xml", rfid);
        }

        /// <summary>The WLAN adapter's TCP/IP settings (the registry IpHelper writes them to) as the one entry of the list.</summary>
        public void GetSettingsNetwork()
        {
            NetworkList list = new NetworkList();
            Network network = new Network();
            string[] cards = NetworkSet.IpHelper.GetEtherCardName();
            // The first adapter is the default, but an adapter named SDCSD40N1 anywhere in the
            // list wins. With no adapters at all that name is used anyway, and its key may then be
            // missing.
            string card = cards.Length > 0 ? cards[0] : "SDCSD40N1";
            foreach (string c in cards) if (c == "SDCSD40N1") card = c;
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey("Comm\\" + card + "\\Parms\\TcpIp"))
            {
                // Without the key the entry keeps only the Network defaults, EntryName included,
                // and is still added and saved.
                if (key != null)
                {
                    network.EntryName = card;
                    // A missing EnableDHCP or AutoCfg value counts as 1, that is, enabled.
                    network.DHCP = Convert.ToInt32(key.GetValue("EnableDHCP", 1)) != 0;
                    network.AutomaticDNS = Convert.ToInt32(key.GetValue("AutoCfg", 1)) != 0;
                    network.IPAddress = ValueAt(key.GetValue("IpAddress"), 0);
                    network.Mask = ValueAt(key.GetValue("Subnetmask"), 0);
                    network.Gateway = ValueAt(key.GetValue("DefaultGateway"), 0);
                    network.DNS1 = ValueAt(key.GetValue("DNS"), 0);
                    // DNS and WINS are each read twice, once per index, so the first and second
                    // servers come from the same registry value.
                    network.DNS2 = ValueAt(key.GetValue("DNS"), 1);
                    network.WINS1 = ValueAt(key.GetValue("WINS"), 0);
                    network.WINS2 = ValueAt(key.GetValue("WINS"), 1);
                }
                else trans.WriteLog("GetSettings Network, no TCP/IP settings of " + card + "\r\n");
            }
            list.Add(network);
            Save("Network.xml", list);
        }

        /// <summary>
        /// Reads one element of a registry value that may be a REG_MULTI_SZ (string[]) or a single
        /// value: a single value counts as a one-element list and null as empty. E.g. DNS =
        /// {"a","b"} gives "a" at 0 and "b" at 1; a plain "a" gives "a" at 0 and "" at 1.
        /// </summary>
        static string ValueAt(object value, int index)
        {
            string[] values = value as string[];
            if (values == null) values = value == null ? new string[0] : new string[] { value.ToString() };
            return index < values.Length ? values[index] : string.Empty;
        }

        /// <summary>Power of the WiFi and Bluetooth radios and of the modem.</summary>
        public void GetSettingsWirelessManager()
        {
            Wireless wireless = new Wireless();
            // onOff is reused by all three calls, so each field sits behind its own success check;
            // on failure the field keeps its Wireless default.
            byte onOff = 0;
            if (Member.GetWiFiPower(ref onOff) == 1) wireless.WiFi = onOff != 0;
            else trans.WriteLog("GetSettings WirelessManager, GetWiFiPower Fail\r\n");
            if (Member.GetBTPower(ref onOff) == 1) wireless.Bluetooth = onOff != 0;
            else trans.WriteLog("GetSettings WirelessManager, GetBTPower Fail\r\n");
            if (Member.GetWWANPower(ref onOff) == 1) wireless.Cellular = onOff != 0;
            else trans.WriteLog("GetSettings WirelessManager, GetWWANPower Fail\r\n");
            Save("WirelessManager.xml", wireless);
        }

        /// <summary>
        /// Power timeouts (registry, seconds into minutes), screen rotation, auto suspend, LCD and
        /// keypad backlight, the light sensor and its levels (as 021 reads them).
        /// </summary>
        public void GetSettingsSystemSetting()
        {
            SystemSetting s = new SystemSetting();
            using (RegistryKey timeouts = Registry.LocalMachine.OpenSubKey("System\\CurrentControlSet\\Control\\Power\\Timeouts"))
            {
                if (timeouts != null)
                {
                    // The registry holds seconds, and 0 or a missing value means no idle suspend.
                    // Integer division floors, e.g. 90 s becomes 1 minute, and 30 s becomes 0
                    // while the enable flag stays true.
                    int batt = Convert.ToInt32(timeouts.GetValue("BattSuspendTimeout", 0));
                    int ac = Convert.ToInt32(timeouts.GetValue("ACSuspendTimeout", 0));
                    s.Power.BatteryIdleEnable = batt > 0;
                    s.Power.BatteryIdleTime = batt / 60;
                    s.Power.ExternalIdleEnable = ac > 0;
                    s.Power.ExternalIdleTime = ac / 60;
                }
            }
            int state = 0;
            // The rotate modes are queried one by one with the values 1, 2 and 4; state is shared,
            // so each assignment depends only on its own call's result.
            if (Member.GetGSensorRotateMode(ref state, 1) == 1) s.Screen.Portrait = state != 0;
            if (Member.GetGSensorRotateMode(ref state, 2) == 1) s.Screen.Landscape = state != 0;
            if (Member.GetGSensorRotateMode(ref state, 4) == 1) s.Screen.Signature = state != 0;
            if (Member.GetGSensorAutoSuspend(ref state) == 1) s.Screen.Suspend = state != 0;

            // The two backlight blocks are filled by reference, and their fields split into the
            // battery and external (AC) halves of the LCD and keypad settings.
            Member.BklCtl lcd = new Member.BklCtl();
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
            else trans.WriteLog("GetSettings SystemSetting, GetBacklightCTL Fail\r\n");
            Member.KEYBKLCTL key = new Member.KEYBKLCTL();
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
            else trans.WriteLog("GetSettings SystemSetting, GetKeyBacklightCTL Fail\r\n");
            bool sensor = false;
            // A powered light sensor means automatic backlight, so Manual is its inverse; if the
            // call fails, Manual keeps its default.
            if (Member.GetLightSensorPower(ref sensor) == 1) s.Backlight.Manual = !sensor;
            Member.SensorLV lv = new Member.SensorLV();
            // The dark, indoor and sunlight levels become Dark, Bright and Brightest for both
            // keypad and LCD; a failure here is not logged.
            if (Member.GetLightSensorLV(ref lv) == 1)
            {
                s.Backlight.Dark.KeypadLevel = lv.KeydarkLV;
                s.Backlight.Bright.KeypadLevel = lv.KeyindoorLV;
                s.Backlight.Brightest.KeypadLevel = lv.KeysunlightLV;
                s.Backlight.Dark.LCDLevel = lv.LCDdarkLV;
                s.Backlight.Bright.LCDLevel = lv.LCDindoorLV;
                s.Backlight.Brightest.LCDLevel = lv.LCDsunlightLV;
            }
            Save("SystemSetting.xml", s);
        }
    }
}
