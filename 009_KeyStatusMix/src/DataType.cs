/*
 * Declares the fixed-layout record that the native GetSysInfo call in FunctionCE fills with device
 * identification and version data. DataType holds no state of its own and serves only as the
 * enclosing type, so callers name the record DataType.SYSINFO.
 */
using System.Runtime.InteropServices;

namespace KeyStatusMix
{
    class DataType
    {
        public DataType()
        {

        }

        /// <summary>
        /// Sequential layout with only byte-array fields gives a packed 320-byte block: five
        /// 16-byte fields make 80, Manufactory brings it to 112, ManuDate to 128, then six 32-byte
        /// fields reach 320.
        /// </summary>
        [StructLayout( LayoutKind.Sequential, CharSet = CharSet.Auto )]
        public struct SYSINFO
        {
            [MarshalAs( UnmanagedType.ByValArray, SizeConst=16 )]
            public byte[] DevDesc;
            [MarshalAs( UnmanagedType.ByValArray , SizeConst=16)]
            public byte[] DevCFG;
            [MarshalAs( UnmanagedType.ByValArray , SizeConst=16)]
            public byte[] SerialNum;
            [MarshalAs( UnmanagedType.ByValArray, SizeConst=16 )]
            public byte[] SerialNumReadOnly;
            [MarshalAs( UnmanagedType.ByValArray , SizeConst=16)]
            public byte[] SerialNumPCBA;
            [MarshalAs( UnmanagedType.ByValArray , SizeConst=32)]
            public byte[] Manufactory;
            [MarshalAs( UnmanagedType.ByValArray , SizeConst=16)]
            public byte[] ManuDate;
            [MarshalAs( UnmanagedType.ByValArray , SizeConst=32)]
            public byte[] OsVer;
            [MarshalAs( UnmanagedType.ByValArray , SizeConst=32)]
            public byte[] BootloaderVer;
            [MarshalAs( UnmanagedType.ByValArray , SizeConst=32)]
            public byte[] MicroPVer;
            [MarshalAs( UnmanagedType.ByValArray , SizeConst=32)]
            public byte[] BTAddress;
            [MarshalAs( UnmanagedType.ByValArray , SizeConst=32)]
            public byte[] WiFiAddress;
            [MarshalAs( UnmanagedType.ByValArray , SizeConst=32)]
            public byte[] IMEI;
        }


    }
}
