/*
 * Reads the device's COM port assignments from the registry and turns them into a table of nine
 * port labels, and reads the device configuration string that decides which built-in UARTs are
 * looked at. RegistryToArray first calls GetSppCount to size its scratch array and GetDeviceId to
 * get the configuration string. It then reads each peripheral's port number into fixed or computed
 * slots of that array. Finally it writes a label into the ComMapping slot for each port number
 * from 1 to 9. Both registry readers choose their Bluetooth serial key by the OS major version,
 * split at greater than 5.
 */
using System;
using Microsoft.Win32;

namespace RAPI_EXE
{
    // The COM port registry logic of Program, in its own file so that ComPortMappingNet (008) links it.
    partial class Program
    {
        /// <summary>
        /// Counts Bluetooth serial port entries so RegistryToArray can add room for them to its
        /// scratch array. On major versions above 5 it counts only connected entries whose name
        /// ends in SPP. On older versions it counts every subkey that can be opened.
        /// </summary>
        private static int GetSppCount()
        {

            RegistryKey OpenKey = Registry.CurrentUser;
            RegistryKey ReadKey = null;
            int sppcount = 0;
            int len;
            string[] subkey;
            // Built from the running OS's platform and version; only Version.Major is used below.
            OperatingSystem osv = new OperatingSystem(System.Environment.OSVersion.Platform, System.Environment.OSVersion.Version);

            PlatformID platform = osv.Platform;
            Version version = osv.Version;

            if (version.Major > 5)
            {
                OpenKey = Registry.CurrentUser;
                // A per-user Bluetooth device list; each device is a subkey, and a missing list
                // leaves the count at 0.
                ReadKey = OpenKey.OpenSubKey(@"Software\TalvaVel\BTManager\Devices", true);

                if (ReadKey != null)
                {
                    len = ReadKey.SubKeyCount;
                    subkey = ReadKey.GetSubKeyNames();

                    for (int j = 0; j < len; j++)
                    {
                        ReadKey = OpenKey.OpenSubKey(@"Software\TalvaVel\BTManager\Devices\" + subkey[j], true);
                        if (ReadKey != null)
                        {
                            // Keeps the text after the last underscore, so "Phone_spp" gives
                            // "spp". A name with no underscore gives LastIndexOf -1, Remove(0, 0),
                            // and the whole name is kept.
                            string temp = subkey[j].Remove(0, (subkey[j].LastIndexOf("_") + 1));
                            // For a boxed Int32, GetHashCode returns the value itself, so this
                            // compares the Connected value with 1. ToUpper makes the SPP match
                            // case-insensitive.
                            if (temp.ToUpper() == "SPP" && ReadKey.GetValue("Connected").GetHashCode() == 1)

                                sppcount++;
                        }
                    }
                }
            }

            else
            {
                OpenKey = Registry.LocalMachine;
                // On older versions the system Bluetooth serial port list is used, and every
                // subkey that opens adds one with no connected test.
                ReadKey = OpenKey.OpenSubKey(@"Software\Microsoft\Bluetooth\Serial\Ports", true);

                if (ReadKey != null)
                {
                    len = ReadKey.SubKeyCount;
                    subkey = ReadKey.GetSubKeyNames();

                    for (int j = 0; j < len; j++)
                    {
                        ReadKey = OpenKey.OpenSubKey(@"Software\Microsoft\Bluetooth\Serial\Ports\" + subkey[j], true);

                        if (ReadKey != null)
                        {
                            sppcount++;
                        }
                    }
                    ReadKey.Close();
                }
                OpenKey.Close();
            }
            return sppcount;
        }

        /// <summary>
        /// Fills cm.Comport[0..8] with the label of the peripheral on COM1..COM9, or "N/A". The
        /// temp array layout is: 0 holds the UART1 scanner, 1 the UART2 Bluetooth, 2 the UART3
        /// device and 3 the UART4 RFID port. SPP entries take 4+j, DUN is at 5+sppcount, and GPS is
        /// at 6+sppcount. A 0 in a slot means no port, and every slot starts at 0.
        /// </summary>
        public static void RegistryToArray(ref ComMapping cm)
        {
            string dll = "";
            // With GetSppCount returning 2 the array has 11 entries. With sppcount 2, SPP uses
            // slots 4 and 5, DUN slot 7 and GPS slot 8.
            int[] temp = new int[9 + GetSppCount()];
            OperatingSystem osv = new OperatingSystem(System.Environment.OSVersion.Platform, System.Environment.OSVersion.Version);

            PlatformID platform = osv.Platform;
            Version version = osv.Version;
            // Single characters of this string act as per-peripheral flags. Positions 0, 2, 10, 1
            // and 8 are read below.
            string deviceid = GetDeviceId();

            #region UART1 Scanner

            RegistryKey OpenKey = null;
            RegistryKey ReadKey = null;

            // Position 0 is parsed as a hex digit, so 'A' gives 10. The other positions are parsed
            // as decimal, where a letter throws.
            int n = Convert.ToInt32(deviceid[0].ToString(), 16);
            if (n > 0)
            {
                OpenKey = Registry.LocalMachine;
                ReadKey = OpenKey.OpenSubKey(@"Drivers\BuiltIn\UART1", true);

                if (ReadKey == null)
                    temp[0] = 0;
                else
                {
                    // Convert.ToInt32 of a missing value (null) gives 0, so a key without Index
                    // counts as no port.
                    temp[0] = System.Convert.ToInt32(ReadKey.GetValue("Index"));
                }
            }
            #endregion

            #region UART2 Bluetooth

            n = Convert.ToInt32(deviceid[2].ToString());
            if (n > 0)
            {
                OpenKey = Registry.LocalMachine;
                ReadKey = OpenKey.OpenSubKey(@"Drivers\BuiltIn\UART2", true);

                if (ReadKey == null)
                    temp[1] = 0;
                else
                    temp[1] = System.Convert.ToInt32(ReadKey.GetValue("Index", 0));
            }
            #endregion

            #region UART3 IRDA
            n = Convert.ToInt32(deviceid[10].ToString());
            // The test is >= 0, so any digit at position 10, including 0, makes UART3 be read.
            if (n >= 0)
            {
                OpenKey = Registry.LocalMachine;
                ReadKey = OpenKey.OpenSubKey(@"Drivers\BuiltIn\UART3", true);
                // Without the UART3 key, COM3 with uart.dll is assumed, which later labels COM3 as
                // EXTUART.
                if (ReadKey == null)
                {
                    temp[2] = 3;
                    dll = "uart.dll";
                }
                else
                {
                    temp[2] = System.Convert.ToInt32(ReadKey.GetValue("Index", 0));
                    // When Dll is absent the default "tuart.dll" matches none of the names tested
                    // in the labelling step, so UART3 then gets no label.
                    dll = System.Convert.ToString(ReadKey.GetValue("Dll", "tuart.dll"));
                }
            }
            #endregion

            #region UART4 RFID
            n = Convert.ToInt32(deviceid[1].ToString());
            if (n > 0)
            {
                OpenKey = Registry.LocalMachine;
                ReadKey = OpenKey.OpenSubKey(@"Drivers\BuiltIn\UART4", true);

                if (ReadKey == null)
                    temp[3] = 0;
                else
                {
                    temp[3] = System.Convert.ToInt32(ReadKey.GetValue("Index", 0));
                }
            }
            #endregion
            #region BT SPP
            // Here sppcount is the raw subkey count, not the filtered count from GetSppCount. The
            // DUN and GPS slot offsets below use this value.
            int sppcount = 0;
            if (version.Major > 5)
            {
                OpenKey = Registry.CurrentUser;
                ReadKey = OpenKey.OpenSubKey(@"Software\TalvaVel\BTManager\Devices", true);

                if (ReadKey != null)
                {
                    sppcount = ReadKey.SubKeyCount;
                    string[] subkey;
                    subkey = ReadKey.GetSubKeyNames();

                    for (int j = 0; j < sppcount; j++)
                    {
                        ReadKey = OpenKey.OpenSubKey(@"Software\TalvaVel\BTManager\Devices\" + subkey[j], true);
                        if (ReadKey != null)
                        {
                            string temp2 = subkey[j].Remove(0, (subkey[j].LastIndexOf("_") + 1));
                            if (temp2.ToUpper() == "SPP" && ReadKey.GetValue("Connected").GetHashCode() == 1)
                            {

                                // On newer versions a connected SPP device is always recorded as
                                // COM6; no port value is read from its key.
                                temp[4 + j] = 6;
                            }
                        }
                    }
                }
            }

            else
            {
                OpenKey = Registry.LocalMachine;
                ReadKey = OpenKey.OpenSubKey(@"Software\Microsoft\Bluetooth\Serial\Ports", true);
                if (ReadKey != null)
                {
                    sppcount = ReadKey.SubKeyCount;
                    string[] subkey;
                    subkey = ReadKey.GetSubKeyNames();

                    for (int j = 0; j < sppcount; j++)
                    {
                        ReadKey = OpenKey.OpenSubKey(@"Software\Microsoft\Bluetooth\Serial\Ports\" + subkey[j], true);

                        if (ReadKey != null)
                        {
                            // The Port string has embedded NUL characters removed before the
                            // match. It is compared without a trailing colon, unlike the DUN port
                            // below.
                            string sppport = System.Convert.ToString(ReadKey.GetValue("Port", ""));
                            sppport = sppport.Replace("\0", string.Empty);
                            // A port outside COM1..COM9 leaves slot 4+j at 0, so that entry labels
                            // nothing.
                            switch (sppport)
                            {
                                case "COM1":
                                    temp[4 + j] = 1;
                                    break;
                                case "COM2":
                                    temp[4 + j] = 2;
                                    break;
                                case "COM3":
                                    temp[4 + j] = 3;
                                    break;
                                case "COM4":
                                    temp[4 + j] = 4;
                                    break;
                                case "COM5":
                                    temp[4 + j] = 5;
                                    break;
                                case "COM6":
                                    temp[4 + j] = 6;
                                    break;
                                case "COM7":
                                    temp[4 + j] = 7;
                                    break;
                                case "COM8":
                                    temp[4 + j] = 8;
                                    break;
                                case "COM9":
                                    temp[4 + j] = 9;
                                    break;
                            }
                        }
                    }
                }
            }
            #endregion

            #region BT DUN
            OpenKey = Registry.LocalMachine;
            ReadKey = OpenKey.OpenSubKey(@"ExtModems\bluetooth_dun", true);
            if (ReadKey == null)
            {
                // With no DUN modem key the DUN slot stays 0, which maps to no port.
                temp[5 + sppcount] = 0;
            }
            else
            {
                // The DUN port is trimmed and expected with a trailing colon, e.g. "COM4:" gives
                // 4.
                string bluetooth_dun = ReadKey.GetValue("port", "").ToString();
                switch (bluetooth_dun.Trim())
                {
                    case "COM1:":
                        temp[5 + sppcount] = 1;
                        break;
                    case "COM2:":
                        temp[5 + sppcount] = 2;
                        break;
                    case "COM3:":
                        temp[5 + sppcount] = 3;
                        break;
                    case "COM4:":
                        temp[5 + sppcount] = 4;
                        break;
                    case "COM5:":
                        temp[5 + sppcount] = 5;
                        break;
                    case "COM6:":
                        temp[5 + sppcount] = 6;
                        break;
                    case "COM7:":
                        temp[5 + sppcount] = 7;
                        break;
                    case "COM8:":
                        temp[5 + sppcount] = 8;
                        break;
                    case "COM9:":
                        temp[5 + sppcount] = 9;
                        break;
                }
            }
            #endregion 

            #region GPS
            // GPS is read only when the digit at position 8 is above 0; otherwise its slot stays
            // 0.
            n = Convert.ToInt32(deviceid[8].ToString());
            if (n > 0)
            {
                string temp3 = string.Empty;

                if (version.Major > 5)
                {
                    temp3 = string.Empty;
                    OpenKey = Registry.LocalMachine;
                    ReadKey = OpenKey.OpenSubKey(@"Drivers\BuiltIn\GPS_VCOM", true);

                    if (ReadKey != null)
                    {
                        // Index is checked for presence first, so a GPS key without Index gives 0
                        // rather than a read of the default.
                        if (ReadKey.GetValue("Index") != null)
                        {
                            temp[6 + sppcount] = System.Convert.ToInt32(ReadKey.GetValue("Index", 0));
                        }
                        else
                            temp[6 + sppcount] = 0;
                    }
                    else
                        temp[6 + sppcount] = 0;
                }
                else
                {
                    temp3 = string.Empty;
                    OpenKey = Registry.LocalMachine;
                    ReadKey = OpenKey.OpenSubKey(@"Drivers\BuiltIn\GPS_VCOM", true);
                    if (ReadKey != null)
                    {
                        if (ReadKey.GetValue("Index") != null)
                        {
                            temp[6 + sppcount] = System.Convert.ToInt32(ReadKey.GetValue("Index", 0));
                        }
                        else
                            temp[6 + sppcount] = 0;
                    }
                    else
                        temp[6 + sppcount] = 0;
                }
            }
            #endregion

            #region Set result to ComMapping

            // Each slot value k from 1 to 9 names COMk and writes into cm.Comport[k-1]; e.g.
            // temp[0] == 2 sets Comport[1] to "Scanner". The blocks run in the order Scanner,
            // Bluetooth, UART3, RFID, SPP, DUN, GPS, so when two devices report the same port the
            // later label overwrites the earlier.
            if (temp[0] == 1)
                cm.Comport[0] = "Scanner";
            else if (temp[0] == 2)
                cm.Comport[1] = "Scanner";
            else if (temp[0] == 3)
                cm.Comport[2] = "Scanner";
            else if (temp[0] == 4)
                cm.Comport[3] = "Scanner";
            else if (temp[0] == 5)
                cm.Comport[4] = "Scanner";
            else if (temp[0] == 6)
                cm.Comport[5] = "Scanner";
            else if (temp[0] == 7)
                cm.Comport[6] = "Scanner";
            else if (temp[0] == 8)
                cm.Comport[7] = "Scanner";
            else if (temp[0] == 9)
                cm.Comport[8] = "Scanner";

            if (temp[1] == 1)
                cm.Comport[0] = "Bluetooth";
            else if (temp[1] == 2)
                cm.Comport[1] = "Bluetooth";
            else if (temp[1] == 3)
                cm.Comport[2] = "Bluetooth";
            else if (temp[1] == 4)
                cm.Comport[3] = "Bluetooth";
            else if (temp[1] == 5)
                cm.Comport[4] = "Bluetooth";
            else if (temp[1] == 6)
                cm.Comport[5] = "Bluetooth";
            else if (temp[1] == 7)
                cm.Comport[6] = "Bluetooth";
            else if (temp[1] == 8)
                cm.Comport[7] = "Bluetooth";
            else if (temp[1] == 9)
                cm.Comport[8] = "Bluetooth";

            // The UART3 driver DLL decides which label the UART3 port gets; these are the same DLL
            // names that SetSettings.RegMapping writes.
            if (dll == "ms2_irda.dll")
            {
                if (temp[2] == 1)
                    cm.Comport[0] = "IRDA";
                else if (temp[2] == 2)
                    cm.Comport[1] = "IRDA";
                else if (temp[2] == 3)
                    cm.Comport[2] = "IRDA";
                else if (temp[2] == 4)
                    cm.Comport[3] = "IRDA";
                else if (temp[2] == 5)
                    cm.Comport[4] = "IRDA";
                else if (temp[2] == 6)
                    cm.Comport[5] = "IRDA";
                else if (temp[2] == 7)
                    cm.Comport[6] = "IRDA";
                else if (temp[2] == 8)
                    cm.Comport[7] = "IRDA";
                else if (temp[2] == 9)
                    cm.Comport[8] = "IRDA";
            }
            else if (dll == "uart.dll" || dll == "omap_uart.dll")
            {
                if (temp[2] == 1)
                    cm.Comport[0] = "EXTUART";
                else if (temp[2] == 2)
                    cm.Comport[1] = "EXTUART";
                else if (temp[2] == 3)
                    cm.Comport[2] = "EXTUART";
                else if (temp[2] == 4)
                    cm.Comport[3] = "EXTUART";
                else if (temp[2] == 5)
                    cm.Comport[4] = "EXTUART";
                else if (temp[2] == 6)
                    cm.Comport[5] = "EXTUART";
                else if (temp[2] == 7)
                    cm.Comport[6] = "EXTUART";
                else if (temp[2] == 8)
                    cm.Comport[7] = "EXTUART";
                else if (temp[2] == 9)
                    cm.Comport[8] = "EXTUART";
            }
            else if (dll == "ms2_cir.dll")
            {
                if (temp[2] == 1)
                    cm.Comport[0] = "CIR";
                else if (temp[2] == 2)
                    cm.Comport[1] = "CIR";
                else if (temp[2] == 3)
                    cm.Comport[2] = "CIR";
                else if (temp[2] == 4)
                    cm.Comport[3] = "CIR";
                else if (temp[2] == 5)
                    cm.Comport[4] = "CIR";
                else if (temp[2] == 6)
                    cm.Comport[5] = "CIR";
                else if (temp[2] == 7)
                    cm.Comport[6] = "CIR";
                else if (temp[2] == 8)
                    cm.Comport[7] = "CIR";
                else if (temp[2] == 9)
                    cm.Comport[8] = "CIR";
            }
            else if (dll == "ms2_fir.dll")
            {
                if (temp[2] == 1)
                    cm.Comport[0] = "FIR";
                else if (temp[2] == 2)
                    cm.Comport[1] = "FIR";
                else if (temp[2] == 3)
                    cm.Comport[2] = "FIR";
                else if (temp[2] == 4)
                    cm.Comport[3] = "FIR";
                else if (temp[2] == 5)
                    cm.Comport[4] = "FIR";
                else if (temp[2] == 6)
                    cm.Comport[5] = "FIR";
                else if (temp[2] == 7)
                    cm.Comport[6] = "FIR";
                else if (temp[2] == 8)
                    cm.Comport[7] = "FIR";
                else if (temp[2] == 9)
                    cm.Comport[8] = "FIR";
            }

            if (temp[3] == 1)
                cm.Comport[0] = "RFID";
            else if (temp[3] == 2)
                cm.Comport[1] = "RFID";
            else if (temp[3] == 3)
                cm.Comport[2] = "RFID";
            else if (temp[3] == 4)
                cm.Comport[3] = "RFID";
            else if (temp[3] == 5)
                cm.Comport[4] = "RFID";
            else if (temp[3] == 6)
                cm.Comport[5] = "RFID";
            else if (temp[3] == 7)
                cm.Comport[6] = "RFID";
            else if (temp[3] == 8)
                cm.Comport[7] = "RFID";
            else if (temp[3] == 9)
                cm.Comport[8] = "RFID";

            // The loop bound is the sppcount from the SPP read above. An entry that never set its
            // slot leaves 0 and writes nothing.
            for (int j = 0; j < sppcount; j++)
            {
                if (temp[4 + j] == 1)
                    cm.Comport[0] = "BT SPP";
                else if (temp[4 + j] == 2)
                    cm.Comport[1] = "BT SPP";
                else if (temp[4 + j] == 3)
                    cm.Comport[2] = "BT SPP";
                else if (temp[4 + j] == 4)
                    cm.Comport[3] = "BT SPP";
                else if (temp[4 + j] == 5)
                    cm.Comport[4] = "BT SPP";
                else if (temp[4 + j] == 6)
                    cm.Comport[5] = "BT SPP";
                else if (temp[4 + j] == 7)
                    cm.Comport[6] = "BT SPP";
                else if (temp[4 + j] == 8)
                    cm.Comport[7] = "BT SPP";
                else if (temp[4 + j] == 9)
                    cm.Comport[8] = "BT SPP";
            }

            // The DUN slot sits one past the end of the SPP slots, so index 4+sppcount is left
            // unused.
            if (temp[5 + sppcount] == 1)
                cm.Comport[0] = "BT DUN";
            else if (temp[5 + sppcount] == 2)
                cm.Comport[1] = "BT DUN";
            else if (temp[5 + sppcount] == 3)
                cm.Comport[2] = "BT DUN";
            else if (temp[5 + sppcount] == 4)
                cm.Comport[3] = "BT DUN";
            else if (temp[5 + sppcount] == 5)
                cm.Comport[4] = "BT DUN";
            else if (temp[5 + sppcount] == 6)
                cm.Comport[5] = "BT DUN";
            else if (temp[5 + sppcount] == 7)
                cm.Comport[6] = "BT DUN";
            else if (temp[5 + sppcount] == 8)
                cm.Comport[7] = "BT DUN";
            else if (temp[5 + sppcount] == 9)
                cm.Comport[8] = "BT DUN";

            // GPS is labelled last, so it wins any port it shares with another device.
            if (temp[6 + sppcount] == 1)
                cm.Comport[0] = "GPS";
            else if (temp[6 + sppcount] == 2)
                cm.Comport[1] = "GPS";
            else if (temp[6 + sppcount] == 3)
                cm.Comport[2] = "GPS";
            else if (temp[6 + sppcount] == 4)
                cm.Comport[3] = "GPS";
            else if (temp[6 + sppcount] == 5)
                cm.Comport[4] = "GPS";
            else if (temp[6 + sppcount] == 6)
                cm.Comport[5] = "GPS";
            else if (temp[6 + sppcount] == 7)
                cm.Comport[6] = "GPS";
            else if (temp[6 + sppcount] == 8)
                cm.Comport[7] = "GPS";
            else if (temp[6 + sppcount] == 9)
                cm.Comport[8] = "GPS";

            // Only slots that equal string.Empty become "N/A"; a slot that is null, or already
            // labelled by the caller, is left as is.
            if (cm.Comport[0] == string.Empty)
                cm.Comport[0] = "N/A";
            if (cm.Comport[1] == string.Empty)
                cm.Comport[1] = "N/A";
            if (cm.Comport[2] == string.Empty)
                cm.Comport[2] = "N/A";
            if (cm.Comport[3] == string.Empty)
                cm.Comport[3] = "N/A";
            if (cm.Comport[4] == string.Empty)
                cm.Comport[4] = "N/A";
            if (cm.Comport[5] == string.Empty)
                cm.Comport[5] = "N/A";
            if (cm.Comport[6] == string.Empty)
                cm.Comport[6] = "N/A";
            if (cm.Comport[7] == string.Empty)
                cm.Comport[7] = "N/A";
            if (cm.Comport[8] == string.Empty)
                cm.Comport[8] = "N/A";

            #endregion
        }

        /// <summary>
        /// Returns the DevCFG field of the system info structure that Member.GetSysInfo fills in.
        /// </summary>
        public static string GetDeviceId()
        {
            Member.SysInfo _sysInfo = new Member.SysInfo();
            int iRet;

            // The result code in iRet is not consulted; the DevCFG value is returned as filled.
            iRet = Member.GetSysInfo(ref _sysInfo);
            return _sysInfo.DevCFG;
        }
    }
}
