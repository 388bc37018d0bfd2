/*
 * Static device helpers. CTL_CODE packs an I/O control code, which the identity check passes to
 * KernelIoControl before comparing the returned UTF-16 text with a fixed string. GetDeviceID
 * mounts a system volume through an external tool when the ID file is missing, reads the file byte
 * by byte into a DEVICE_ID_INFO, then unmounts. GetProductSeries maps a registry value to a
 * PRODUCT_SERIES.
 */
using System;
using System.Text;
using System.IO;
using Microsoft.Win32;
using System.IO.Ports;
using System.Diagnostics;
using System.Threading;
using ShareDLL;
using ShareDLL.Win32;

namespace ShareDLL
{
    public class Common
    {
        /// <summary>
        /// Device type fills bits 16 and up, access bits 14-15, function bits 2-13 and method bits
        /// 0-1. CTL_CODE(257, 0xC27, 0, 0) is 0x01010000 | 0x309C = 0x0101309C.
        /// </summary>
        public static uint CTL_CODE(uint DeviceType, uint Function, uint Method, uint Access)
        {
            return (DeviceType << 16) | (Access << 14) | (Function << 2) | Method;
        }
        public static bool IsTalvavelDevice()
        {
            byte[] outBuffer = new byte[24];
            uint count = 0;
            uint choice = CTL_CODE(257, 0xC27, 0, 0);

            choice = P_Invoke.KernelIoControl(choice, IntPtr.Zero, 0, outBuffer, (uint)outBuffer.Length, ref count);

            // The 24-byte buffer decodes as 12 UTF-16 characters. Trimming the NUL character, the
            // default value in charTrim, from both ends leaves the text to compare.
            String str = System.Text.Encoding.Unicode.GetString(outBuffer, 0, outBuffer.Length);
            char[] charTrim = new char[1];
            return str.Trim(charTrim) == @"CIPHER6160";
        }

        public static bool GetDeviceID(ref DEVICE_ID_INFO deviceInfo)
        {
            if (File.Exists(@"\SYSTEM\Device.did") == false)
            {
                if (ExecuteFile(@"\Windows\Unlock.exe", "MOUNT SYSTEM") == false)
                    return false;
            }

            // The two-second pause runs even when the file already existed; ExecuteFile does not
            // wait for the tool to finish.
            Thread.Sleep(2000);

            using (FileStream fileS = File.Open(@"\SYSTEM\Device.did", FileMode.OpenOrCreate))
            {
                // Byte indexes 0 to 25 are read, so a file shorter than 26 bytes throws
                // IndexOutOfRangeException.
                Byte[] bDID = new Byte[fileS.Length];
                fileS.Read(bDID, 0, Convert.ToInt32(fileS.Length));

                deviceInfo.Scaner = bDID[0];
                deviceInfo.RFID = bDID[1];
                deviceInfo.Bluetooth = bDID[2];
                deviceInfo.WIFI = bDID[3];
                deviceInfo.Camera = bDID[4];
                deviceInfo.Keyboard = bDID[5];
                deviceInfo.LCD = bDID[6];
                deviceInfo.WWAN = bDID[7];
                deviceInfo.GPS = bDID[8];
                deviceInfo.TouchPanel = bDID[9];
                deviceInfo.Others = bDID[10];
                deviceInfo.SOC = bDID[11];
                deviceInfo.MCU = bDID[12];
                deviceInfo.Memory = bDID[13];
                deviceInfo.Flash = bDID[14];
                deviceInfo.Audio = bDID[15];
                deviceInfo.OS = bDID[16];
                deviceInfo.PCB_Stage = bDID[17];
                deviceInfo.PCB_PhaseNumber = bDID[18];
                deviceInfo.Manufacturing_Origin = bDID[19];
                deviceInfo.Touch_Controller = bDID[20];
                deviceInfo.G_Sensor = bDID[21];
                deviceInfo.Light_Sensor = bDID[22];
                deviceInfo.P_Sensor = bDID[23];
                deviceInfo.E_Compass = bDID[24];
                deviceInfo.Gyroscope = bDID[25];
            }
            // Unmount is requested even when no mount was done. A failed launch returns false
            // after the fields are already filled.
            if (ExecuteFile(@"\Windows\Unlock.exe", "UNMOUNT SYSTEM") == false)
                return false;
            return true;
        }

        private static bool ExecuteFile(string filePath, string arg)
        {
            if (File.Exists(filePath) == false)
            {
                return false;
            }

            Process rProcess = new Process();
            rProcess.StartInfo.FileName = filePath;
            rProcess.StartInfo.UseShellExecute = false;
            rProcess.StartInfo.Arguments = arg;
            // True only means the process started; its exit code is not checked.
            return rProcess.Start();
        }

        public static PRODUCT_SERIES GetProductSeries()
        {
            RegistryKey lmReg = null;
            
            lmReg = Registry.LocalMachine;
            // CreateSubKey opens the key or creates it empty. A missing Platform value reads as
            // null and ends as UNKNOWN.
            RegistryKey windows_CE_ToolsReg = lmReg.CreateSubKey("Windows CE Tools");
            string value = (string)windows_CE_ToolsReg.GetValue("Platform");
            windows_CE_ToolsReg.Close();
            lmReg.Close();
            // The comparisons are exact and case-sensitive, so the same GUID in different letter
            // case gives UNKNOWN.
            if (value == "{733fbced-d7f5-46db-99d5-b96a8a7efdb8}") return PRODUCT_SERIES.CP60_WINCE;
            if (value == "{8007c3cf-78a8-44bf-99d0-d26980477a1a}") return PRODUCT_SERIES.TAURUS;
            if (value == "{8786CEC0-7256-413A-BAA3-39B5F435A826}") return PRODUCT_SERIES.CP60_MOBILE;

            return PRODUCT_SERIES.UNKNOWN;
        }
    }
}
