/*
 * Holds the result codes and the fixed-layout structures used to exchange device information with
 * native code. Each struct is sequential and made only of inline byte arrays, so its native size
 * is the sum of its SizeConst values with no padding: SYSINFO spans 320 bytes, while OTHERINFO and
 * SYSINFO1 share one 48-byte layout of flash size, RAM size and BT version.
 */
using System;
using System.Runtime.InteropServices;
namespace SystemInformation
{
    class DataType
    {
        public const int ERROR_SUCCESS = 0;
        /// <summary>
        /// Held in a long, 0xffffffff equals 4294967295 rather than -1, so it matches an unsigned
        /// 32-bit all-ones value, not a signed int -1.
        /// </summary>
        public const long ALLERROR = 0xffffffff;
        public const long ERROR_PARAMETER = 0x4;
        public const long ERROR_NOSPACE = 0x2;
        public const long ALLNOERROR = 0;



         #region Win32 Struct

         /// <summary>
         /// When native code fills this struct, the marshaler creates each array at exactly its
         /// SizeConst length, and contents come back as raw bytes that the caller must decode and
         /// trim.
         /// </summary>
         [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
         public struct OTHERINFO
         {
             // storage info of device
             [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
             public Byte[] FlashSize;
             [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
             public Byte[] RAMSize;

             // BT configuration info
             [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
             public Byte[] BTVersion;
         }


         [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
         public struct SYSINFO
         {
             // device info
             [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
             public Byte[] DevDesc;
             [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
             public Byte[] DevCFG;
             [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
             public Byte[] SerialNum;
             [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
             public Byte[] SerialNumReadOnly;
             [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
             public Byte[] SerialNumPCBA;
             /// <summary>
             /// Offsets follow declaration order: the five 16-byte fields above fill bytes 0 to 79,
             /// so Manufactory starts at byte 80 and IMEI, the last field, at byte 288.
             /// </summary>
             [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
             public Byte[] Manufactory;
             [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
             public Byte[] ManuDate;
             [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
             public Byte[] OsVer;
             [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
             public Byte[] BootloaderVer;
             [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
             public Byte[] MicroPVer;

             // BT and WiFi configuration info
             [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
             public Byte[] BTAddress;
             [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
             public Byte[] WiFiAddress;
             [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
             public Byte[] IMEI;
         }


         /// <summary>
         /// Reordering or resizing any field shifts every later offset, so the layout must stay in
         /// step with the native structure it is marshaled to.
         /// </summary>
         [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
         public struct SYSINFO1
         {
             // storage info of device
             [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
             public Byte[] FlashSize;
             [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
             public Byte[] RAMSize;

             // BT configuration info
             [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
             public Byte[] BTVersion;
         }
         #endregion
    }
}
