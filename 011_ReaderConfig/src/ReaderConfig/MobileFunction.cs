/*
 * Exposes the native GetOutputRecord export of ReaderDllMobile.dll to managed code through
 * P/Invoke.
 */
using System.Runtime.InteropServices;

namespace ReaderConfig
{
    public class MobileFunction
    {
        [DllImport("ReaderDllMobile.dll", EntryPoint = "GetOutputRecord", CharSet = CharSet.Auto)]
        public static extern int GetOutputRecord(int target, byte[] buf, int bufsize);
    }
}
