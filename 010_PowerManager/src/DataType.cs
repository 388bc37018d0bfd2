/*
 * Declares the constants, enums and marshalling layouts shared with the power manager's native
 * calls. FunctionCE.GetSysInfo fills SYSINFO by reference. The radio device, SIM record and flag
 * types describe native data only through their layout. None of the types has behaviour beyond a
 * constructor, so field order, field widths and array sizes are what must be kept when changing
 * them.
 */
using System;
using System.Runtime.InteropServices;


namespace PowerManager
{
    internal class DataType
    {
        public const Int64 SERVICE_PROVIDER = 0x6f46;
        /// <summary>
        /// This equals UInt32.MaxValue. In Win32 wait calls, this value means waiting with no
        /// timeout.
        /// </summary>
        public const UInt32 INFINITE = 0xFFFFFFFF;

        public enum EventFlags
        {
            PULSE = 0x00000001,
            RESET = 0x00000002,
            SET = 0x00000003,
        }

        /// <summary>
        /// This is a class with sequential layout, so it marshals as a pointer to the record. Its
        /// fields must stay in this order to match the native layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class RadioDevice
        {
            [MarshalAs(UnmanagedType.LPTStr)]
            public String pszDeviceName;
            [MarshalAs(UnmanagedType.LPTStr)]
            public String pszDisplayName;
            public UInt32 dwState;
            public UInt32 dwDesired;
            public RADIODEVTYPE DeviceType;
            public IntPtr pNext;

            /// <summary>
            /// The constructor only clears the two string fields and the pointer. dwState,
            /// dwDesired and DeviceType keep their default of zero, which is not one of the
            /// RADIODEVTYPE values.
            /// </summary>
            public RadioDevice()
            {
                pszDeviceName = null;
                pszDisplayName = null;
                pNext = IntPtr.Zero;
            }

            ~RadioDevice()
            {
            }
        };

        public enum RADIODEVTYPE
        {
            POWER_MANAGED = 0x00000001, // normal radio devices managed by PowerManager
            POWER_PHONE = 0x00000002,   // devices attached to the phone stack
            POWER_BLUETOOTH = 0x00000003, // devices attached to the bluetooth stack
        };

        public enum SAVEACTION
        {
            POWER_DONT_SAVE = 0,
            POWER_PRE_SAVE  = 1,
            POWER_POST_SAVE = 2
        };

        /// <summary>
        /// Every field is an IntPtr, so its width follows the process pointer size. On a 32-bit
        /// device that is 4 bytes per field, or 20 bytes for the whole struct.
        /// </summary>
        public struct SimRecord
        {
            public IntPtr cbSize;
            public IntPtr dwParams;
            public IntPtr dwRecordType;
            public IntPtr dwItemCount;
            public IntPtr dwSize;
        }

        /// <summary>
        /// ByValArray embeds each array inline instead of as a pointer. The native block is
        /// therefore 16*5 + 32 + 16 + 32*6 = 320 bytes. CharSet.Auto does not change it, because
        /// only byte arrays are marshalled.
        /// </summary>
        [StructLayout(LayoutKind.Sequential ,CharSet =CharSet.Auto)]
        public struct SYSINFO
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] DevDesc;                    //Device Description 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] DevCFG;                     //Device Configuration 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] SerialNum;                  //Serial Number 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] SerialNumReadOnly;          //Serial Number of Radio firmware (Read-Only) 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] SerialNumPCBA;              //Serial Number 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] Manufactory;              //Manufactory Name 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] ManuDate;                   //Manufactory Date 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] OsVer;                      //OS Version 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] BootloaderVer;              //Boot loader Version 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] MicroPVer;                  //MicroP Version 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] BTAddress;                  //Bluetooth Address 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] WiFiAddress;                //WiFi Address 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] IMEI;                       //IMEI 
        }
    }
}
