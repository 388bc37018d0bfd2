/*
 * Declares platform-invoke entry points into SystemCE.dll for system information, WWAN radio
 * power, and keypad mode, LED and lock states. Each call returns the native integer result, and
 * values come back through ref parameters or a caller-supplied array.
 */
using System;
using System.Runtime.InteropServices;

namespace KeyStatusMix
{
    class FunctionCE
    {

        [DllImport("SystemCE.dll", SetLastError = false,
        CharSet = CharSet.Auto)]
        public static extern int GetSysInfo( ref DataType.SYSINFO psysinfo );

        [DllImport("SystemCE.dll", EntryPoint = "GetWWANPower")]
        private extern static int GetWWANPowerNative(ref int onoff);

        public static int GetWWANPower(ref byte onoff)
        {
            // The native entry takes an int by reference, so the byte is widened into a local and
            // narrowed after the call. The unchecked cast keeps only the low byte, so 256 would
            // come back as 0.
            int value = onoff;
            int result = GetWWANPowerNative(ref value);
            onoff = (byte)value;
            return result;
        }

        [DllImport("SystemCE.dll")]
        public static extern Int32 SetWWANPower( Int32 onoff );

        [DllImport("SystemCE.dll")]
        public static extern Int32 GetKeypadModeState( [In,Out,MarshalAs(UnmanagedType.LPArray,SizeConst= 7) ] byte[] keyStatus, Int32 arraySize );
        
        [DllImport("SystemCE.dll")]
        public static extern Int32 GetAlphaLedState( ref byte state ); 

        [DllImport("SystemCE.dll")]
        public static extern Int32 GetFunctionLedState( ref byte state ); 

        [DllImport("SystemCE.dll")]
        public static extern Int32 GetShiftLedState( ref byte state ); 

        [DllImport( "SystemCE.dll" )]
        public static extern int GetKeypadLockState( ref byte state );

    }
}
