using System;
using System.Runtime.InteropServices;

namespace ShareDLL
{
    /// <summary>
    /// The native structures the P_Invoke signatures pass: the SYSTEMTIME of the time calls and
    /// the ICMP echo request options and reply of the IP helper library.
    /// </summary>
    public class Define
    {
        [StructLayout(LayoutKind.Sequential)]
        public class SystemTime
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;
        }

        public struct IP_OPTION_INFORMATION
        {
            public byte TTL;
            public byte TOS;
            public byte Flags;
            public byte OptionsSize;
            public IntPtr OptionsData;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct ICMP_ECHO_REPLY
        {
            public int Address;
            public int Status;
            public int RoundTripTime;
            public short DataSize;
            public short Reserved;
            public IntPtr DataPtr;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 250)]
            public string Data;

            public IP_OPTION_INFORMATION Options;
        }
    }
}
