/*
 * Declares the native entry points with static extern methods only; no managed logic runs here.
 * Callers allocate each byte[] buffer themselves and pass its size next to it. Values passed by
 * ref can be written back by the native side. Byte output can be turned into characters with
 * MultiByteToWideChar from Coredll.dll. Every declaration returns an int status, and the wrappers
 * interpret it.
 */
namespace NativeDll
{
    using System;
    using System.Runtime.InteropServices;
    using Reader;

    /// <summary>
    /// P/Invoke declarations of the barcode reader DLL (ReaderDll_CE.dll) for Reader.ReaderEngineAPI,
    /// in the manner of the RFID ones (NativeDll._RFIDEngineAPI, 024). Each wrapper in
    /// ReaderEngineAPI states which native result it takes for success.
    /// </summary>
    public class _ReaderEngineAPI
    {
        /// <summary>
        /// The outBuf array is the wide-character buffer that the native code writes into; the
        /// wrapper reads the converted text back from that same array.
        /// </summary>
        [DllImport("Coredll.dll", EntryPoint = "MultiByteToWideChar", CharSet = CharSet.Unicode)]
        public static extern int MultiByteToWideChar(uint CodePage, uint dwFlags, byte[] inBuf, int inBufLen, [Out] char[] outBuf, int outBufLen);
        /// <summary>
        /// Takes no arguments, so any reader state it sets up stays on the native side until
        /// ReleaseReader.
        /// </summary>
        [DllImport("ReaderDll_CE.dll", EntryPoint = "InitReaderForNet", CharSet = CharSet.Auto)]
        public static extern int InitReaderForNet();
        [DllImport("ReaderDll_CE.dll", EntryPoint = "ReleaseReader", CharSet = CharSet.Auto)]
        public static extern int ReleaseReader();
        /// <summary>
        /// The int after the buffer must be the buffer's length so the native code knows how much
        /// it may fill; byte[] is a blittable array, so it is pinned and its contents written in
        /// place are seen by the caller.
        /// </summary>
        [DllImport("ReaderDll_CE.dll", EntryPoint = "GetDllVer", CharSet = CharSet.Auto)]
        public static extern int GetDllVer(byte[] buf, int bufSize);
        [DllImport("ReaderDll_CE.dll", EntryPoint = "GetDecodeData", CharSet = CharSet.Auto)]
        public static extern int GetDecodeData(byte[] buf, int bufSize);
        /// <summary>
        /// Returns two things at once: the code type through the ref int and the decoded bytes in
        /// outBuf, limited to bufSize; timeout is passed through unchanged.
        /// </summary>
        [DllImport("ReaderDll_CE.dll", EntryPoint = "ReadBarcodeData", CharSet = CharSet.Auto)]
        public static extern int ReadBarcodeData(ref int codeType, byte[] outBuf, int bufSize, int timeout);
        [DllImport("ReaderDll_CE.dll", EntryPoint = "GetDecodeType", CharSet = CharSet.Auto)]
        public static extern int GetDecodeType();
        /// <summary>
        /// Same buffer-and-size pattern as GetDllVer, with a leading int that the native side
        /// receives as given.
        /// </summary>
        [DllImport("ReaderDll_CE.dll", EntryPoint = "GetOutputRecord", CharSet = CharSet.Auto)]
        public static extern int GetOutputRecord(int target, byte[] buf, int bufSize);
        [DllImport("ReaderDll_CE.dll", EntryPoint = "GetDecoderVersion", CharSet = CharSet.Auto)]
        public static extern int GetDecoderVersion(int target, byte[] buf, int bufSize);
        [DllImport("ReaderDll_CE.dll", EntryPoint = "GetReaderType", CharSet = CharSet.Auto)]
        public static extern int GetReaderType();
        [DllImport("ReaderDll_CE.dll", EntryPoint = "GetBcReaderType", CharSet = CharSet.Auto)]
        public static extern int GetBcReaderType();
        /// <summary>
        /// Declared with CharSet.Unicode and LPWStr, so the string is handed over as a
        /// wide-character pointer with iBufLen beside it.
        /// </summary>
        [DllImport("ReaderDll_CE.dll", EntryPoint = "GetReaderTypeString", CharSet = CharSet.Unicode)]
        public static extern int GetReaderTypeString([MarshalAs(UnmanagedType.LPWStr)] string pBuffer, int iBufLen);
        [DllImport("ReaderDll_CE.dll", EntryPoint = "GetActiveDevice", CharSet = CharSet.Auto)]
        public static extern int GetActiveDevice();
        [DllImport("ReaderDll_CE.dll", EntryPoint = "SetActiveDevice", CharSet = CharSet.Auto)]
        public static extern int SetActiveDevice(int actDC);
        [DllImport("ReaderDll_CE.dll", EntryPoint = "GetActiveBcReader", CharSet = CharSet.Auto)]
        public static extern int GetActiveBcReader();
        /// <summary>
        /// A managed bool is marshaled by default as a 4-byte Win32 BOOL, 1 for true and 0 for
        /// false.
        /// </summary>
        [DllImport("ReaderDll_CE.dll", EntryPoint = "SetActiveBcReader", CharSet = CharSet.Auto)]
        public static extern int SetActiveBcReader(bool target);
        /// <summary>
        /// The handle comes back in the IntPtr passed by ref; FreeReaderHandle takes the same
        /// variable by ref.
        /// </summary>
        [DllImport("ReaderDll_CE.dll", EntryPoint = "GetReaderHandle", CharSet = CharSet.Auto)]
        public static extern int GetReaderHandle(ref IntPtr handle);
        [DllImport("ReaderDll_CE.dll", EntryPoint = "FreeReaderHandle", CharSet = CharSet.Auto)]
        public static extern int FreeReaderHandle(ref IntPtr handle);
        /// <summary>
        /// This overload and the next bind to the same export, ResetReaderToDefault; the caller
        /// chooses whether an int reader type is pushed as an argument.
        /// </summary>
        [DllImport("ReaderDll_CE.dll", EntryPoint = "ResetReaderToDefault", CharSet = CharSet.Auto)]
        public static extern int ResetReaderToDefault();
        [DllImport("ReaderDll_CE.dll", EntryPoint = "ResetReaderToDefault", CharSet = CharSet.Auto)]
        public static extern int ResetReaderToDefault(int readerType);
        [DllImport("ReaderDll_CE.dll", EntryPoint = "Beeper", CharSet = CharSet.Auto)]
        public static extern int Beeper(int mode, byte[] path);
        /// <summary>
        /// Every setting is passed by ref so the native side can read or fill it; the prefix and
        /// suffix arrays go with their own lengths.
        /// </summary>
        [DllImport("ReaderDll_CE.dll", EntryPoint = "DataOutputSettingsEx", CharSet = CharSet.Auto)]
        public static extern int DataOutputSettingsEx(int rw, ref int enableKeyboardEmulation, ref int autoEnterWay, ref int autoEnterChar, ref int showCodeType, ref int showCodeLen, byte[] prefixCode, int prefixCodeLen, byte[] suffixCode, int suffixCodeLen, ref int useDelim);
        [DllImport("ReaderDll_CE.dll", EntryPoint = "CustomizeCodeIdSet", CharSet = CharSet.Auto)]
        public static extern int CustomizeCodeIdSet(int rw, ref int pListType, byte[] pCodeId);
        [DllImport("ReaderDll_CE.dll", EntryPoint = "CodeLength", CharSet = CharSet.Auto)]
        public static extern int CodeLength(int rw, int iCodeType, ref int iLength1, ref int iLength2);
        /// <summary>
        /// The UserPreferencesParameters struct from the Reader namespace is marshaled by ref with
        /// its declared layout, so the native side works on one block of fields.
        /// </summary>
        [DllImport("ReaderDll_CE.dll", EntryPoint = "UserPreferences_Extend", CharSet = CharSet.Auto)]
        public static extern int UserPreferences_Extend(int rw, ref UserPreferencesParameters param);
        /// <summary>
        /// Prefix and suffix are two separate byte arrays, each followed by its length, for the
        /// code type given in iCodeType.
        /// </summary>
        [DllImport("ReaderDll_CE.dll", EntryPoint = "Prefix_Suffix", CharSet = CharSet.Auto)]
        public static extern int Prefix_Suffix(int rw, int iCodeType, byte[] pPrefix, int iPrefixLen, byte[] pSuffix, int iSuffixLen);
        [DllImport("ReaderDll_CE.dll", EntryPoint = "QuietZone", CharSet = CharSet.Auto)]
        public static extern int QuietZone(int rw, int iCodeType, ref int pState);
        /// <summary>
        /// Both values are ref ints, so one call can carry them in either direction.
        /// </summary>
        [DllImport("ReaderDll_CE.dll", EntryPoint = "SeparatorEan128", CharSet = CharSet.Auto)]
        public static extern int SeparatorEan128(int rw, ref int enable, ref int separator);
        /// <summary>
        /// The AI marks are one character each (one byte on the native side).
        /// </summary>
        [DllImport("ReaderDll_CE.dll", EntryPoint = "FormattingEan128", CharSet = CharSet.Ansi)]
        public static extern int FormattingEan128(int rw, ref int pEnable, ref char pAIMark1, ref char pAIMark2);
    }
}
