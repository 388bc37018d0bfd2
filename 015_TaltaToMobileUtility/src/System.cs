/*
 * Declares the native system information layout, the device model values and two P/Invoke classes
 * with identical signatures. One class binds SystemMobile.dll for Windows Mobile and the other
 * binds SystemCE.dll for CE. Platform picks which class to call from the detected OS version, and
 * the int each entry returns is a native status that Platform ignores.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace TaltaTo.Mobile.Utility
{
    /// <summary>
    /// Sequential layout with ByValArray sizes makes the marshaller copy thirteen inline buffers:
    /// six of 16 bytes and seven of 32, for 320 bytes in all. Field order and sizes must match the
    /// native struct, since reordering or resizing one shifts every later offset. A fresh new
    /// SYSINFO() has null arrays until GetSysInfo fills it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct SYSINFO
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 0x10)]
        public byte[] DevDesc;       //16 bytes
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 0x10)]
        public byte[] DevCFG;        //16 bytes
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 0x10)]
        public byte[] SerialNum;     //16 bytes
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 0x10)]
        public byte[] SerialNumReadOnly; //16 bytes
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 0x10)]
        public byte[] SerialNumPCBA; //16 bytes
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 0x20)]
        public byte[] Manufactory;   //32 bytes
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 0x10)]
        public byte[] ManuDate;      //16 bytes
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 0x20)]
        public byte[] OsVer;         //32 bytes
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 0x20)]
        public byte[] BootloaderVer; //32 bytes
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 0x20)]
        public byte[] MicroPVer;     //32 bytes       
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 0x20)]
        public byte[] BTAddress;     //32 bytes
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 0x20)]
        public byte[] WiFiAddress;   //32 bytes
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 0x20)]
        public byte[] IMEI;          //32 bytes
    };

    /// <summary>
    /// Zero is the unknown model, which is also what the static ModelID field in Platform holds
    /// before detection.
    /// </summary>
    public enum DeviceModel
    {
        TalvaVel_UnKnown = 0,
        TalvaVel_CP60    = 1,
        TalvaVel_CP55    = 2,
        TalvaVel_9700    = 3
    };

    /// <summary>
    /// WM 6.1 & 6.5
    /// </summary>
    public class SystemMobile
    {
        /// <summary>
        /// A bool parameter marshals as a 4-byte Win32 BOOL by default, and the ref form lets the
        /// native side write the current value back.
        /// </summary>
        [DllImport("SystemMobile.dll", CharSet = CharSet.Unicode)]
        public static extern int GetGSensorPower(ref bool flags);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Unicode)]
        public static extern int SetGSensorPower(bool flags);

        /// <summary>
        /// nameSize is a byte, so the buffer size passed can be at most 255.
        /// </summary>
        [DllImport("SystemMobile.dll", CharSet = CharSet.Unicode)]
        public static extern int GetSysDevName(StringBuilder devName, byte nameSize);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Unicode)]
        public static extern int SetGSensorRotate(bool state);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Unicode)]
        public static extern int GetGSensorRotate(ref bool state);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Unicode)]
        public static extern int SetGSensorRotateMode(bool state, byte mode);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Unicode)]
        public static extern int GetGSensorRotateMode(ref bool state, byte mode);

        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int GetSysInfo(ref SYSINFO lpSYSINFO);
    }

    /// <summary>
    /// CE 6.0 & 7.0
    /// </summary>
    public class SystemCE
    {
        /// <summary>
        /// Same entry points and signatures as SystemMobile, resolved from the CE library instead.
        /// </summary>
        [DllImport("SystemCE.dll", CharSet = CharSet.Unicode)]
        public static extern int GetGSensorPower(ref bool flags);

        [DllImport("SystemCE.dll", CharSet = CharSet.Unicode)]
        public static extern int SetGSensorPower(bool flags);

        [DllImport("SystemCE.dll", CharSet = CharSet.Unicode)]
        public static extern int GetSysDevName(StringBuilder devName, byte nameSize);

        [DllImport("SystemCE.dll", CharSet = CharSet.Unicode)]
        public static extern int SetGSensorRotate(bool state);

        [DllImport("SystemCE.dll", CharSet = CharSet.Unicode)]
        public static extern int GetGSensorRotate(ref bool state);

        [DllImport("SystemCE.dll", CharSet = CharSet.Unicode)]
        public static extern int SetGSensorRotateMode(bool state, byte mode);

        [DllImport("SystemCE.dll", CharSet = CharSet.Unicode)]
        public static extern int GetGSensorRotateMode(ref bool state, byte mode);

        [DllImport("SystemCE.dll", CharSet = CharSet.Auto)]
        public static extern int GetSysInfo(ref SYSINFO lpSYSINFO);
    }
}
