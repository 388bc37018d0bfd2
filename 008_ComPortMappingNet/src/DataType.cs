/*
 * Describes, field by field, the fixed 320-byte block that the native GetSysInfo fills: six
 * 16-byte and seven 32-byte arrays laid out in declaration order. Member.GetSysInfo passes a new
 * instance by ref, then turns each array into a string up to its first zero byte. The order and
 * sizes must match the native layout, or every field after a mismatch shifts.
 */
using System.Runtime.InteropServices;

namespace ComPortMappingNet
{
    public class DataType
    {
        /* Custom system information structure */
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public struct SYSINFO
        {
            /// <summary>
            /// ByValArray with SizeConst stores the bytes inline in the struct rather than as a
            /// pointer, so each field takes exactly this many bytes of the native block.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray,SizeConst = 16)]
            public byte[] DevDesc;//Unicode

            [MarshalAs(UnmanagedType.ByValArray,SizeConst = 16)]
            public byte[] DevCFG;//Unicode

            [MarshalAs(UnmanagedType.ByValArray,SizeConst = 16)]
            public byte[] SerialNum;//Unicode

            [MarshalAs(UnmanagedType.ByValArray,SizeConst = 16)]
            public byte[] SerialNumReadOnly;//Unicode

            [MarshalAs(UnmanagedType.ByValArray,SizeConst = 16)]
            public byte[] SerialNumPCBA;//Unicode

            /// <summary>
            /// Manufactory is the first 32-byte field, and the fields up to it take 96 bytes (6 ×
            /// 16); the fields from here to IMEI add 224 more.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray,SizeConst = 32)]
            public byte[] Manufactory;//Unicode

            [MarshalAs(UnmanagedType.ByValArray,SizeConst = 16)]
            public byte[] ManuDate;//Unicode
        
            [MarshalAs(UnmanagedType.ByValArray,SizeConst = 32)]
            public byte[] OsVer;//Unicode
        
            [MarshalAs(UnmanagedType.ByValArray,SizeConst = 32)]
            public byte[] BootloaderVer;//Unicode
               
            [MarshalAs(UnmanagedType.ByValArray,SizeConst = 32)]
            public byte[] MicroPVer;//Unicode

            /// <summary>
            /// Only the first six bytes are read as hex when the caller builds the address string.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray,SizeConst = 32)]
            public byte[] BTAddress;//Unicode

            [MarshalAs(UnmanagedType.ByValArray,SizeConst = 32)]
            public byte[] WiFiAddress;//Unicode

            [MarshalAs(UnmanagedType.ByValArray,SizeConst = 32)]
            public byte[] IMEI; //Unicode
        }
    }

}
