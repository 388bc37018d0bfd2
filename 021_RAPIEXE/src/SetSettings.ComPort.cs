/*
 * Writes a chosen COM port layout back into the device registry, the reverse of
 * Program.RegistryToArray. The list position of each label is the port, so position i means
 * COM(i+1). Each label is written to its own driver key. Each key it writes is flushed and closed
 * before the next is opened.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace RAPI_EXE
{
    // The COM port mapping write of SetSettings, in its own file so that ComPortMappingNet (008) links it.
    partial class SetSettings
    {
        /// <summary>
        /// Labels other than the seven handled here, such as "N/A", are skipped. If a label appears
        /// twice, the later position is what remains in the registry, since both write the same
        /// key. IRDA, EXTUART, CIR and FIR all share the UART3 key, so the last of them in arr
        /// decides the UART3 port and DLL.
        /// </summary>
        public static void RegMapping(List<string> arr)
        {
            // setting register
            RegistryKey Reg1 = null;
            RegistryKey Reg2 = null;

            System.OperatingSystem os = new System.OperatingSystem(
                Environment.OSVersion.Platform, Environment.OSVersion.Version);

            // Example: arr[1] == "Scanner" writes Index 2 to UART1. RegistryToArray then reads
            // that back as COM2 and puts "Scanner" in Comport[1].
            for (int i = 0; i < arr.Count; i++)
            {
                if (arr[i] == "Scanner")
                {
                    Reg1 = Registry.LocalMachine;
                    Reg2 = Reg1.OpenSubKey("Drivers\\BuiltIn\\UART1", true);
                    if (Reg2 != null)
                    {
                        // Index is stored as a DWORD, which RegistryToArray reads back with
                        // Convert.ToInt32.
                        Reg2.SetValue("Index", (i + 1), RegistryValueKind.DWord);
                        // Flush writes the change to the stored registry before the key is closed.
                        Reg2.Flush();
                        Reg1.Flush();
                        Reg2.Close();
                        Reg1.Close();
                    }
                }
                else if (arr[i] == "Bluetooth")
                {

                    Reg1 = Registry.LocalMachine;
                    Reg2 = Reg1.OpenSubKey("Drivers\\BuiltIn\\UART2", true);
                    if (Reg2 != null)
                    {
                        Reg2.SetValue("Index", (i + 1), RegistryValueKind.DWord);
                        Reg2.Flush();
                        Reg1.Flush();
                        Reg2.Close();
                        Reg1.Close();

                        // The Bluetooth transport key also gets the port name in "COMn:" form,
                        // opened through Reg1 after the UART2 write.
                        Reg2 = Reg1.OpenSubKey("Software\\Microsoft\\Bluetooth\\Transports\\BuiltIn\\1", true);
                        if (Reg2 != null)
                        {
                            Reg2.SetValue("Name", "COM" + (i + 1).ToString() + ":", RegistryValueKind.String);
                            Reg2.Flush();
                            Reg1.Flush();
                            Reg2.Close();
                            Reg1.Close();
                        }
                    }
                }
                else if (arr[i] == "IRDA")
                {
                    Reg1 = Registry.LocalMachine;
                    Reg2 = Reg1.OpenSubKey("Drivers\\BuiltIn\\UART3", true);
                    if (Reg2 != null)
                    {
                        Reg2.SetValue("Index", (i + 1), RegistryValueKind.DWord);
                        // The Dll value written here is the name RegistryToArray tests to label
                        // UART3 as IRDA.
                        Reg2.SetValue("Dll", "ms2_irda.dll", RegistryValueKind.String);
                        Reg2.Flush();
                        Reg1.Flush();
                        Reg2.Close();
                        Reg1.Close();
                    }
                }
                else if (arr[i] == "EXTUART")
                {
                    Reg1 = Registry.LocalMachine;
                    Reg2 = Reg1.OpenSubKey("Drivers\\BuiltIn\\UART3", true);
                    if (Reg2 != null)
                    {
                        Reg2.SetValue("Index", (i + 1), RegistryValueKind.DWord);

                        // On major versions above 5 the external UART uses omap_uart.dll and also
                        // gets a modem friendly name; older versions get uart.dll. Both names are
                        // read back as EXTUART.
                        if (os.Version.Major > 5)
                        {
                            Reg2.SetValue("Dll", "omap_uart.dll", RegistryValueKind.String);
                            Reg2.Flush();
                            Reg1.Flush();
                            Reg2.Close();
                            Reg1.Close();

                            Reg1 = Registry.LocalMachine;
                            Reg2 = Reg1.OpenSubKey("Drivers\\BuiltIn\\Uart3\\Unimodem", true);
                            if (Reg2 != null)
                            {
                                // Example: i == 2 gives "Serial Cable on COM3".
                                Reg2.SetValue("FriendlyName", "Serial Cable on COM" + (i + 1).ToString(), RegistryValueKind.String);
                                Reg2.Flush();
                                Reg1.Flush();
                                Reg2.Close();
                                Reg1.Close();
                            }
                        }
                        else
                        {
                            Reg2.SetValue("Dll", "uart.dll", RegistryValueKind.String);
                            Reg2.Flush();
                            Reg1.Flush();
                            Reg2.Close();
                            Reg1.Close();
                        }
                    }
                }
                else if (arr[i] == "CIR")
                {
                    Reg1 = Registry.LocalMachine;
                    Reg2 = Reg1.OpenSubKey("Drivers\\BuiltIn\\UART3", true);
                    if (Reg2 != null)
                    {
                        Reg2.SetValue("Index", (i + 1), RegistryValueKind.DWord);
                        // ms2_cir.dll is read back as CIR, and ms2_fir.dll below as FIR.
                        Reg2.SetValue("Dll", "ms2_cir.dll", RegistryValueKind.String);
                        Reg2.Flush();
                        Reg1.Flush();
                        Reg2.Close();
                        Reg1.Close();
                    }
                }
                else if (arr[i] == "FIR")
                {
                    Reg1 = Registry.LocalMachine;
                    Reg2 = Reg1.OpenSubKey("Drivers\\BuiltIn\\UART3", true);
                    if (Reg2 != null)
                    {
                        Reg2.SetValue("Index", (i + 1), RegistryValueKind.DWord);
                        Reg2.SetValue("Dll", "ms2_fir.dll", RegistryValueKind.String);
                        Reg2.Flush();
                        Reg1.Flush();
                        Reg2.Close();
                        Reg1.Close();
                    }
                }
                else if (arr[i] == "RFID")
                {
                    Reg1 = Registry.LocalMachine;
                    Reg2 = Reg1.OpenSubKey("Drivers\\BuiltIn\\UART4", true);
                    if (Reg2 != null)
                    {
                        // RFID takes the UART4 key, which RegistryToArray reads only when the
                        // device configuration digit at position 1 is above 0.
                        Reg2.SetValue("Index", (i + 1), RegistryValueKind.DWord);
                        Reg2.Flush();
                        Reg1.Flush();
                        Reg2.Close();
                        Reg1.Close();
                    }
                }
                else if (arr[i] == "GPS")
                {
                    if (os.Version.Major > 5)
                    {
                        Reg1 = Registry.LocalMachine;
                        // Both OS branches write the same GPS values.
                        Reg2 = Reg1.OpenSubKey("Drivers\\BuiltIn\\GPS_VCOM", true);
                        if (Reg2 != null)
                        {
                            Reg2.SetValue("Index", (i + 1), RegistryValueKind.DWord);
                            // GPS_VCOM gets the port number both as Index, which RegistryToArray
                            // reads, and as DeviceArrayIndex.
                            Reg2.SetValue("DeviceArrayIndex", (i + 1), RegistryValueKind.DWord);
                            Reg2.Flush();
                            Reg1.Flush();
                            Reg2.Close();
                            Reg1.Close();
                        }

                        Reg1 = Registry.LocalMachine;
                        // The GPS intermediate driver's hardware entry is pointed at the same port
                        // in "COMn:" form, e.g. i == 4 gives "COM5:".
                        Reg2 = Reg1.OpenSubKey("System\\CurrentControlSet\\GPS Intermediate Driver\\Drivers\\Acme GPS Hardware", true);
                        if (Reg2 != null)
                        {
                            Reg2.SetValue("CommPort", "COM" + (i + 1).ToString() + ":", RegistryValueKind.String);
                            Reg2.Flush();
                            Reg1.Flush();
                            Reg2.Close();
                            Reg1.Close();
                        }
                    }
                    else
                    {
                        Reg1 = Registry.LocalMachine;
                        Reg2 = Reg1.OpenSubKey("Drivers\\BuiltIn\\GPS_VCOM", true);
                        if (Reg2 != null)
                        {
                            Reg2.SetValue("Index", (i + 1), RegistryValueKind.DWord);
                            Reg2.SetValue("DeviceArrayIndex", (i + 1), RegistryValueKind.DWord);
                            Reg2.Flush();
                            Reg1.Flush();
                            Reg2.Close();
                            Reg1.Close();
                        }

                        Reg1 = Registry.LocalMachine;
                        Reg2 = Reg1.OpenSubKey("System\\CurrentControlSet\\GPS Intermediate Driver\\Drivers\\Acme GPS Hardware", true);
                        if (Reg2 != null)
                        {
                            Reg2.SetValue("CommPort", "COM" + (i + 1).ToString() + ":", RegistryValueKind.String);
                            Reg2.Flush();
                            Reg1.Flush();
                            Reg2.Close();
                            Reg1.Close();
                        }
                    }

                }
            }
        }
    }
}
