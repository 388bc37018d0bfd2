/*
 * Exposes the native GetOutputRecord export of ReaderDll_CE.dll, taking a target, a byte buffer
 * and its size.
 */
using System.Runtime.InteropServices;

namespace ReaderConfig
{
    public class CeFunction
    {
        [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
        public static extern int GetOutputRecord(int target, byte[] buf, int bufsize);
    }
}
