/*
 * Collects the native entry points that read or switch the device's WWAN, WiFi and Bluetooth
 * radios and its G-sensor, and that read system information. Each member except GetWWANPower is a
 * P/Invoke declaration into the device's system or Bluetooth library that returns an int status.
 * GetWWANPower is managed code that reads the WWAN state from the registry instead. Callers
 * allocate the byte buffers passed to GetConfig, GetCurrentStatus and GetDeviceName, and
 * GetDeviceName also takes the buffer length explicitly.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace PowerManager
{
    internal class FunctionCE
    {
        [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
        public static extern int GetSysInfo(ref DataType.SYSINFO psysinfo);

        [DllImport("SystemCE.dll")]
        public static extern int SetWWANPower(byte onoff);

        /// <summary>
        /// Returns 0 and sets onOff to 1 when the RIL LastEquipmentState value is 2, and to 0 for
        /// any other value. It returns 1 and leaves onOff unchanged when the key or the value is
        /// absent. For example, a stored value of 1 gives onOff 0 and a result of 0.
        /// </summary>
        public static int GetWWANPower(ref byte onOff)
        {
            RegistryKey key = null, rkey = null;
            int LastEquipmentState = 0;
            rkey = Registry.LocalMachine;
            key = rkey.OpenSubKey("SOFTWARE\\Microsoft\\RIL", true);
            if (key == null)
            {
                return 1;
            }
            if (key.GetValue("LastEquipmentState") != null)
            {
                // The default of 0 is not reached, because null was ruled out above.
                // Convert.ToInt32 accepts a DWORD stored as an int and also a numeric string, but
                // it throws on non-numeric text.
                LastEquipmentState = Convert.ToInt32(key.GetValue("LastEquipmentState", 0));
                key.Close();
                rkey.Close();
                if (LastEquipmentState == 2)
                {
                    onOff = 0x01;
                }
                else
                {
                    onOff = 0x00;
                }

                return 0;
            }
            key.Close();
            rkey.Close();
            return 1;
        }

        [DllImport("BTCLAPI.dll")]
        public static extern int BTCLOpenDevice();

        [DllImport("BTCLAPI.dll")]
        public static extern int BTCLCloseDevice();

        /// <summary>
        /// Both arguments are raw byte arrays, so CharSet does not affect how they are marshalled.
        /// </summary>
        [DllImport("SystemCE.dll", CharSet=CharSet.Auto)]
        public static extern int GetConfig(byte[] Name, byte[] cfg);

        [DllImport("SystemCE.dll")]
        public static extern int SetWiFiPower(byte onOff);

        [DllImport("SystemCE.dll")]
        public static extern int GetWiFiPower(ref byte onOff);

        [DllImport("SystemCE.dll")]
        public static extern int GetBTPower(ref byte onOff);

        [DllImport("SystemCE.dll")]
        public static extern int StartBluetooth();

        [DllImport("SystemCE.dll")]
        public static extern int StopBluetooth();

        [DllImport("SystemCE.dll")]
        public static extern int SetBTPower(byte onOff);

        [DllImport("SystemCE.dll")]
        public static extern int GetCurrentStatus(byte[] pStatus);

        /// <summary>
        /// The caller passes outBuf and its length together, so bufSize should match outBuf.Length.
        /// </summary>
        [DllImport("SystemCE.dll")]
        public static extern int GetDeviceName(int devInfo, byte[] outBuf, int bufSize);

        [DllImport("SystemCE.dll")]
        public static extern int GetWWANConnStatus(ref int onoff);

        [DllImport("SystemCE.dll")]
        public static extern int SetGSensorOrientation(int state);

        [DllImport("SystemCE.dll")]
        public static extern int GetGSensorOrientation(ref int state);

        [DllImport("SystemCE.dll")]
        public static extern int GetGSensorAutoSuspend(ref int state);

        [DllImport("SystemCE.dll")]
        public static extern int SetGSensorAutoSuspend(int state);
    }
}
