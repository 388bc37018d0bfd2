/*
 * Declares the platform text-conversion call from Coredll.dll and the reader functions exported by
 * RfidDll_CE.dll as static extern methods with no managed logic of their own.
 * RfidReader.RFIDEngineAPI calls them: it allocates the byte buffers, passes their lengths and
 * turns the returned bytes into strings. Byte arrays are blittable, so the marshaler pins them for
 * the call, and whatever the native side writes lands directly in the caller's array.
 */
namespace NativeDll
{
    using System;
    using System.Runtime.InteropServices;

    public class _RFIDEngineAPI
    {
        /// <summary>
        /// The outBuf array is the wide-character buffer that the native code writes into. The
        /// wrapper reads the converted text back from that same array.
        /// </summary>
        [DllImport("Coredll.dll", EntryPoint = "MultiByteToWideChar", CharSet = CharSet.Unicode)]
        public static extern int MultiByteToWideChar(uint CodePage, uint dwFlags, byte[] inBuf, int inBufLen, [Out] char[] outBuf, int outBufLen);
        /// <summary>
        /// The wrapper sends path as ASCII bytes with one extra zero byte at the end as a
        /// terminator.
        /// </summary>
        [DllImport("RfidDll_CE.dll", EntryPoint = "Beeper", CharSet = CharSet.Auto)]
        public static extern int Beeper(int mode, byte[] path);
        [DllImport("RfidDll_CE.dll", EntryPoint = "InitReader", CharSet = CharSet.Auto)]
        public static extern int InitReader();
        [DllImport("RfidDll_CE.dll", EntryPoint = "DeInitReader", CharSet = CharSet.Auto)]
        public static extern int DeInitReader();
        /// <summary>
        /// The wrapper treats a positive return as the number of bytes written to buf, and zero or
        /// less as an error code.
        /// </summary>
        [DllImport("RfidDll_CE.dll", EntryPoint = "GetDecodeRfidData", CharSet = CharSet.Auto)]
        public static extern int GetDecodeRfidData(byte[] buf, int bufSize);
        [DllImport("RfidDll_CE.dll", EntryPoint = "GetDecodeRfidUID", CharSet = CharSet.Auto)]
        public static extern int GetDecodeRfidUID(byte[] buf, int bufSize);
        [DllImport("RfidDll_CE.dll", EntryPoint = "GetDecodeTagType", CharSet = CharSet.Auto)]
        public static extern int GetDecodeTagType();
        [DllImport("RfidDll_CE.dll", EntryPoint = "GetDllVer", CharSet = CharSet.Auto)]
        public static extern int GetDllVer(byte[] buf, int bufSize);
        /// <summary>
        /// handle is passed by reference, so the native code works on the caller's IntPtr variable
        /// itself.
        /// </summary>
        [DllImport("RfidDll_CE.dll", EntryPoint = "GetRFIDReaderHandle", CharSet = CharSet.Auto)]
        public static extern int GetRFIDReaderHandle(ref IntPtr handle);
        [DllImport("RfidDll_CE.dll", EntryPoint = "FreeRFIDReaderHandle", CharSet = CharSet.Auto)]
        public static extern int FreeRFIDReaderHandle(ref IntPtr handle);
        [DllImport("RfidDll_CE.dll", EntryPoint = "ResetReaderToDefault", CharSet = CharSet.Auto)]
        public static extern int ResetReaderToDefault();
        /// <summary>
        /// The bool return, like SetActiveRfidReader's bool argument, uses the default 4-byte Win32
        /// BOOL marshaling.
        /// </summary>
        [DllImport("RfidDll_CE.dll", EntryPoint = "GetActiveRfidReader", CharSet = CharSet.Auto)]
        public static extern bool GetActiveRfidReader();
        [DllImport("RfidDll_CE.dll", EntryPoint = "SetActiveRfidReader", CharSet = CharSet.Auto)]
        public static extern int SetActiveRfidReader(bool enable);
        [DllImport("RfidDll_CE.dll", EntryPoint = "GetOutputRecord", CharSet = CharSet.Auto)]
        public static extern int GetOutputRecord(int target, byte[] buf, int bufSize);
        [DllImport("RfidDll_CE.dll", EntryPoint = "GetRfidReaderType", CharSet = CharSet.Auto)]
        public static extern int GetRfidReaderType();
        /// <summary>
        /// No buffer length is passed; the wrapper supplies a 30-byte array.
        /// </summary>
        [DllImport("RfidDll_CE.dll", EntryPoint = "GetRfidVersion", CharSet = CharSet.Auto)]
        public static extern int GetRfidVersion(byte[] szVersion);
        [DllImport("RfidDll_CE.dll", EntryPoint = "ReadRfidData", CharSet = CharSet.Auto)]
        public static extern int ReadRfidData(int nType, byte[] buf, int bufSize, int nStart, int nLen, int nTimeout, byte[] loginKey, int loginKeyType);
        /// <summary>
        /// nWritten is passed by reference, so the native side can hand a count back in the
        /// caller's variable.
        /// </summary>
        [DllImport("RfidDll_CE.dll", EntryPoint = "WriteRfidData", CharSet = CharSet.Auto)]
        public static extern int WriteRfidData(byte[] targetData, int nStart, int nLen, ref int nWritten, int nTimeout, int nMode, byte[] loginKey, int loginKeyType);
        [DllImport("RfidDll_CE.dll", EntryPoint = "ChangeMifareKey", CharSet = CharSet.Auto)]
        public static extern int ChangeMifareKey(int loginKeyType, int useDefaultKey, int defaultKeyIndex, int targetSector, byte[] loginKey, byte[] newKeyA, byte[] newKeyB, byte[] accessControl);
    }
}
