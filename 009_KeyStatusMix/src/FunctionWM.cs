/*
 * Declares SystemMobile.dll entry points for system information, WWAN power and keyboard LED and
 * keypad states, each returning the native int status. The only managed code is the WWAN power
 * query wrapper, which lets callers pass a byte.
 */
using System.Runtime.InteropServices;

namespace KeyStatusMix
{
    /// <summary>
    /// This class provide functions for Windows Mobile system configration.
    /// </summary>
    class FunctionWM
    {
        [DllImport("SystemMobile.dll", CharSet = CharSet.Auto)]
        public static extern int GetSysInfo(ref DataType.SYSINFO psysinfo);

        [DllImport("SystemMobile.dll", EntryPoint = "GetWWANPower")]
        private extern static int GetWWANPowerNative(ref int onoff);

        /// <summary>
        /// The native call takes an int, so the byte is widened before the call and cast back after
        /// it. Any native value above 255 keeps only its low eight bits.
        /// </summary>
        public static int GetWWANPower(ref byte onoff)
        {
            int value = onoff;
            int result = GetWWANPowerNative(ref value);
            onoff = (byte)value;
            return result;
        }

        [DllImport("SystemMobile.dll")]
        public static extern int SetWWANPower(int onoff);

        [DllImport("SystemMobile.dll")]
        public static extern int GetAlphaLedState(ref byte state);

        [DllImport("SystemMobile.dll")]
        public static extern int GetFunctionLedState(ref byte state);

        [DllImport("SystemMobile.dll")]
        public static extern int GetShiftLedState(ref byte state);

        [DllImport("SystemMobile.dll")]
        public static extern int GetKeypadLockState(ref byte state);

        [DllImport("SystemMobile.dll")]
        public static extern int GetKeypadModeState(byte[] keyStatus, int arraySize);
    }
}
