/*
 * Declares the managed entry points into the native barcode-reader library ReaderDllMobile.dll,
 * plus one Win32 text-conversion function from coredll.dll. The declarations are grouped into four
 * nested classes: reader control and data retrieval, settings for a 2D engine family, settings for
 * a 1D engine family, and output, notification and per-code-type options. Every member is a static
 * extern P/Invoke with no managed logic or shared state, so each call goes straight to native code
 * and its return value comes back unchanged. Nothing here enforces a call order; any sequencing
 * the native library needs, such as around InitReader and DeInitReader, is left to callers.
 */
using System;
using System.Runtime.InteropServices;
using System.Media;

namespace RAPI_EXE
{
    /// <summary>
    /// Has no members of its own and only groups the nested classes. Its default internal access
    /// means the public nested classes are reachable only inside this assembly.
    /// </summary>
    class ReaderWM
    {
        /// <summary>
        /// Reader lifecycle, decoded-data retrieval, handle and version calls, and the one coredll
        /// import used to turn native byte buffers into characters.
        /// </summary>
        public class _ReaderEngineAPI
        {
            /// <summary>
            /// Takes no arguments and returns the native int as is; no meaning is assigned to that
            /// value here.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int InitReader();

            /// <summary>
            /// Returns void, so no status from the native side reaches the caller.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern void DeInitReader();

            /// <summary>
            /// The byte array is passed as a pointer to its first element, and nBufSize is the only
            /// bound the native side sees. nBufSize must therefore not exceed lpBuf.Length. The
            /// array is pinned for the call, so native writes land directly in it.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int GetDecodeData(byte[] lpBuf,int nBufSize);

            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int GetDecodeType();

            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int ResetReaderToDefault();

            /// <summary>
            /// Nothing in these declarations maps the returned int to one of the engine classes
            /// below; callers choose which class's functions to use.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int GetBcReaderType();

            /// <summary>
            /// A C# bool parameter is marshaled by default as a 4-byte Win32 BOOL, so true arrives
            /// as nonzero.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int SetActiveBcReader(bool enable);

            /// <summary>
            /// The native 4-byte BOOL result is converted so that any nonzero value becomes true.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern bool GetActiveBcReader();
            
            /// <summary>
            /// Passed by reference, so the native side writes the handle into the caller's own
            /// IntPtr variable.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int GetReaderHandle(ref IntPtr handle);

            /// <summary>
            /// Also by reference, so the native side may overwrite the caller's variable while
            /// releasing the handle.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int FreeReaderHandle(ref IntPtr handle);

            /// <summary>
            /// Follows the same buffer rule as GetDecodeData: bufSize must not exceed buf.Length.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int GetDllVer(byte[] buf, int bufSize);

            /// <summary>
            /// Only the array is passed, with no length, so the caller's array must be large enough
            /// for whatever the native side writes. No required size is stated here.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int GetDecoderVersion_1D955(byte[] buf);

            /// <summary>
            /// Win32 conversion of cchMultiByte bytes in CodePage into UTF-16 chars, returning the
            /// count written or 0 on failure. With cchWideChar set to 0 it returns the count needed
            /// instead, and cchMultiByte of -1 means up to and including a terminating zero. For
            /// example, 5 ASCII bytes with cchMultiByte 5 give 5 chars and a return of 5. [Out]
            /// means the char array is only copied back, not sent in.
            /// </summary>
            [DllImport("coredll.dll", CharSet = CharSet.Unicode)]
            public static extern int MultiByteToWideChar(int CodePage, int dwFlags, byte[] lpMultiByteStr, int cchMultiByte, [Out] Char[] lpWideCharStr, int cchWideChar);

            /// <summary>
            /// codeType is written back by reference alongside the data in outBuf. bufSize must not
            /// exceed outBuf.Length. timeout is passed through unchanged.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int ReadBarcodeData(ref int codeType,byte[] outBuf,int bufSize,int timeout);

            /// <summary>
            /// ListType travels by reference, while CodeIDList goes with no length argument, so the
            /// array must cover what the native side reads or writes.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int CustomizeCodeIdSet(int rw, ref int ListType, byte[] CodeIDList);
        }
        /// <summary>
        /// Nearly every function here takes the rw int followed by ref ints. Native code reads
        /// these through pointers and may write values back into the caller's variables. Parameters
        /// are matched by position only, and all are int, so a misordered argument compiles and
        /// marshals without any error.
        /// </summary>
        public class _engine2D_SE4500
        {
            /// <summary>
            /// Has fourteen ref ints. Each must be definitely assigned before the call because C#
            /// requires this for ref arguments, even when a call only reads settings back.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int Upc_2D_SE4500(int rw, ref int enableUPC_A, ref int enableUPC_E, ref int enableUPC_E1, 
                                ref int UPC_EAN_JAN_decodeSupplementals, ref int UPC_EAN_JAN_supplementalsRedundancy, ref int transmitUPC_AcheckDigit, 
                                ref int transmitUPC_EcheckDigit, ref int transmitUPC_E1checkDigit, ref int preambleUPC_A, ref int preambleUPC_E, 
                                ref int preambleUPC_E1, ref int convertUPC_EtoA, ref int convertUPC_E1ToA, ref int uccCouponExtendedCode);

            /// <summary>
            /// Has nine ref ints, ending with enableIssnEan.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int EanJan_2D_SE4500(int rw, ref int enableEAN8_JAN8, ref int enableEAN13_JAN13,
                                ref int enableBooklandEAN, ref int UPC_EAN_JAN_decodeSupplementals,
                                ref int UPC_EAN_JAN_supplementalsRedundancy, ref int EAN8_JAN8_extend, ref int uccCouponExtendedCode,
                                ref int booklandIsbnformat, ref int enableIssnEan);

            /// <summary>
            /// Same parameters as EanJan_2D_SE4500 plus a trailing transmitEAN13CheckDigit. It is a
            /// separate native export, so callers pick one form or the other.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int EanJan_2D_SE4500_Ex(int rw, ref int enableEAN8_JAN8, ref int enableEAN13_JAN13,
                ref int enableBooklandEAN, ref int UPC_EAN_JAN_decodeSupplementals,
                ref int UPC_EAN_JAN_supplementalsRedundancy, ref int EAN8_JAN8_extend, ref int uccCouponExtendedCode,
                ref int booklandIsbnformat, ref int enableIssnEan, ref int transmitEAN13CheckDigit);

            /// <summary>
            /// Declared identically to Code39_1D_SE955, with nine ref ints ending in the length1
            /// and length2 pair.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int Code39_2D_SE4500(int rw, ref int enable, ref int trioptic, ref int code39ToCode32, ref int code32Prefix,
                                ref int checkDigitVerification, ref int transmitCheckDigit, ref int fullASCII, ref int length1, ref int length2);

            /// <summary>
            /// Takes five ref ints, two more than Code128_1D_SE955 (the ISBT concatenation pair).
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int Code128_2D_SE4500(int rw, ref int enable, ref int uccEan128, ref int isbt128,
                                ref int enableIsbtConcatenation, ref int isbtConcatenationRedundancy);

            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int Code93_2D_SE4500(int rw, ref int enable, ref int length1, ref int length2);

            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int Code11_2D_SE4500(int rw, ref int enable, ref int numberOfCheckDigits, ref int transmitCheckDigit, 
                                ref int length1, ref int length2);

            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int Interleaved2Of5_2D_SE4500(int rw, ref int enable, ref int length1, ref int length2, 
                                ref int checkDigitVerification, ref int transmitCheckDigit, ref int convertToEAN13);

            /// <summary>
            /// Same as Interleaved2Of5_2D_SE4500 plus a trailing securityLeve.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int Interleaved2Of5_2D_SE4500_Ex(int rw, ref int enable, ref int length1, ref int length2,
                                ref int checkDigitVerification, ref int transmitCheckDigit, ref int convertToEAN13, ref int securityLeve);

            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int Industrial2Of5_2D_SE4500(int rw, ref int enable, ref int length1, ref int length2);

            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int Codabar_2D_SE4500(int rw, ref int enable, ref int length1, ref int length2, ref int clsiEditing, ref int notisEditing);

            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int Msi_2D_SE4500(int rw, ref int enable, ref int length1, ref int length2, 
                                ref int checkDigitVerification, ref int transmitCheckDigit, ref int checkDigitAlgorithm);

            /// <summary>
            /// Has eight ref ints; transmitUScheckDigit comes last, not next to usPostnet.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int PostalCode_2D_SE4500(int rw, ref int usPostnet, ref int usPlanet, ref int ukPostal, 
                                ref int transmitUKcheckDigit, ref int japanPostal, ref int australianPostal, 
                                ref int dutchPostal, ref int transmitUScheckDigit);

            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int GS1_DataBar_2D_SE4500(int rw, ref int enableDataBarOmndirectional, ref int enableGS1_DataBarLimited, 
                                ref int transmitGS1_DataBarExpanded, ref int convertToUPC_EAN);

            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int Composite_2D_SE4500(int rw, ref int cc_c, ref int cc_ab, ref int tlc39, 
                                ref int upcMode, ref int beepMode, ref int uccEAN128EmulationMode);

            /// <summary>
            /// Has twelve ref ints, including separate inverse flags for DataMatrix, QR and Aztec.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int Symbologies_2D_SE4500(int rw, ref int pdf417, ref int microPDF417, ref int code128Emulation,
                                ref int dataMatrix, ref int dataMatrixInverse, ref int decodeMirrorImage, ref int maxiCode,
                                ref int qrCode, ref int qrCodeInverse, ref int microQR, ref int azTech, ref int azTechInverse);

            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int SymbologySecurityLevel_2D_SE4500(int rw, ref int redundancy, ref int securityLevel, ref int interCharGapSize);

            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int Matrix2Of5_2D_SE4500(int rw, ref int enable, ref int length1, ref int length2, ref int redundancy, 
                                ref int checkDigitVerification, ref int transmitCheckDigit);

            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int Chinese2Of5_2D_SE4500(int rw, ref int enable);

            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int MiscellaneousOption_2D_SE4500(int rw, ref int transmitCodeIdChar, ref int sendNoReadMessage);

            /// <summary>
            /// Takes only three ref ints, while UserPreferences_1D_SE955 takes seven, so the two
            /// are not interchangeable.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int UserPreferences_2D_SE4500(int rw, ref int laserOnTime, ref int timeoutBetweenSameSymbol, ref int triggerMode);

            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int Korean3Of5_2D_SE4500(int rw,ref int enable);

            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int Inverse1D_2D_SE4500(int rw, ref int enable1DInverse);

            /// <summary>
            /// The largest signature here: rw plus eighteen ref ints, from enable through
            /// bitsPerPixel. Every one must be supplied in order even when only one is of interest.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int ImageOptions_2D_SE4500(int rw, ref int enable, ref int enableWaitCursor, ref int decodingAutoexposure,
                                ref int decodingIllumination, ref int decodeAimingPattern, ref int ledIllumination, ref int imageAutoexposure,
                                ref int imageIllumination, ref int gain, ref int exposureTime, ref int snapshotModeTimeout,
                                ref int snapshotAimPattern, ref int imageResolution, ref int jpgImageOptions, ref int qualityValue,
                                ref int jpgSizeValue, ref int imageFileFormat, ref int bitsPerPixel);

            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int PicklistMode_2D_SE4500(int rw,ref int enable);

            /// <summary>
            /// Lacks the _SE4500 suffix but is still grouped here. With no EntryPoint given, the
            /// native export is looked up by the method's own name, and the class grouping exists
            /// only on the managed side.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int DisplayMode_2D(int rw, ref int enable);

            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int AimMode(int rw, ref int mode);

            /// <summary>
            /// Tolerance comes before Enable here, the reverse of the enable-first order used
            /// elsewhere.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int CenterDecoding(int rw, ref int Tolerance, ref int Enable);
        }
        /// <summary>
        /// Parallels the 2D class with _1D_SE955 names, but the parameter lists differ. For
        /// example, Upc_1D_SE955 has fifteen ref ints, adding upcEanSecurityLevel, against fourteen
        /// in the 2D form.
        /// </summary>
        public class _engine1D_SE955
        {
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int UserPreferences_1D_SE955(int rw, ref int laserOnTime, ref int scanAngle, ref int timeoutBetweenSameSymbol, 
                                ref int redundancyLabel, ref int bidirectionalRedundancy, ref int aimDuration, ref int triggerMode);
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int Upc_1D_SE955(int rw, ref int enableUPC_A, ref int enableUPC_E, ref int enableUPC_E1, 
                                ref int UPC_EAN_JAN_decodeSupplementals, ref int UPC_EAN_JAN_supplementalsRedundancy, 
                                ref int transmitUPC_AcheckDigit, ref int transmitUPC_EcheckDigit, ref int transmitUPC_E1checkDigit, 
                                ref int preambleUPC_A, ref int preambleUPC_E, ref int preambleUPC_E1, ref int convertUPC_EtoA, ref int convertUPC_E1ToA, 
                                ref int uccCouponExtendedCode, ref int upcEanSecurityLevel);
            /// <summary>
            /// Puts upcEanSecurityLevel before booklandIsbnFormat and has no enableIssnEan, unlike
            /// the 2D EanJan.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int EanJan_1D_SE955(int rw, ref int enableEAN8_JAN8, ref int enableEAN13_JAN13, 
                                ref int enableBooklandEAN, ref int UPC_EAN_JAN_decodeSupplementals, 
                                ref int UPC_EAN_JAN_supplementalsRedundancy, ref int EAN8_JAN8_extend, ref int uccCouponExtendedCode,
                                ref int upcEanSecurityLevel,ref int booklandIsbnFormat);
            /// <summary>
            /// Same as EanJan_1D_SE955 plus a trailing transmitEAN13CheckDigit.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int EanJan_1D_SE955_Ex(int rw, ref int enableEAN8_JAN8, ref int enableEAN13_JAN13,
                ref int enableBooklandEAN, ref int UPC_EAN_JAN_decodeSupplementals,
                ref int UPC_EAN_JAN_supplementalsRedundancy, ref int EAN8_JAN8_extend, ref int uccCouponExtendedCode,
                ref int upcEanSecurityLevel, ref int booklandIsbnFormat, ref int transmitEAN13CheckDigit);
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int Code39_1D_SE955(int rw, ref int enable, ref int trioptic, ref int code39ToCode32, ref int code32Prefix,
                                ref int checkDigitVerification, ref int transmitCheckDigit, ref int fullASCII, ref int length1, ref int length2);
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int Code93_1D_SE955(int rw, ref int enable, ref int length1, ref int length2);
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int Interleaved2Of5_1D_SE955(int rw, ref int enable, ref int length1, ref int length2,
                                ref int checkDigitVerification, ref int transmitCheckDigit, ref int convertToEAN13);
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int Industrial2Of5_1D_SE955(int rw, ref int enable, ref int length1, ref int length2);
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int Codabar_1D_SE955(int rw, ref int enable, ref int length1, ref int length2, ref int clsiEditing, ref int notisEditing);
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int Msi_1D_SE955(int rw, ref int enable, ref int length1, ref int length2,
                                ref int checkDigitVerification, ref int transmitCheckDigit, ref int checkDigitAlgorithm);
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int GS1_DataBar_1D_SE955(int rw, ref int enableDataBarOmndirectional, ref int enableGS1_DataBarLimited,
                                ref int transmitGS1_DataBarExpanded, ref int convertToUPC_EAN);
            /// <summary>
            /// Takes three ref ints and has no ISBT concatenation settings.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int Code128_1D_SE955(int rw, ref int enable, ref int uccEan128, ref int isbt128);
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int MiscellaneousOption_1D_SE955(int rw, ref int transmitCodeIdChar, ref int sendNoReadMessage);
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int Chinese2Of5_1D_SE955(int rw, ref int enable);
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int Code11_1D_SE955(int rw, ref int enable, ref int numberOfCheckDigits, ref int transmitCheckDigit,
                                                    ref int length1, ref int length2);
            /// <summary>
            /// Takes an enable flag and aimTimeout, whereas the 2D AimMode takes a single mode.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int AimMode_1D(int rw, ref int enable, ref int aimTimeout);

        }
        /// <summary>
        /// Settings not tied to one engine: data output format, notifications, per-code-type
        /// options, extended user preferences, and the Plessey and Telepen symbologies.
        /// </summary>
        public class _other
        {
            /// <summary>
            /// Prefix and suffix travel as byte arrays, each with an explicit count, and each count
            /// must not exceed its array's length.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int DataOutputSettings(int rw, ref int enableKeyboardEmulation, ref int autoEnterWay, ref int autoEnterChar,
                                ref int showCodeType, ref int showCodeLen, byte[] prefixCode, int prefixCodeLen, byte[] suffixCode, int suffixCodeLen);

            /// <summary>
            /// Same as DataOutputSettings plus a trailing useDelim by reference.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int DataOutputSettingsEx(int rw, ref int enableKeyboardEmulation, ref int autoEnterWay, ref int autoEnterChar,
                ref int showCodeType, ref int showCodeLen, byte[] prefixCode, int prefixCodeLen, byte[] suffixCode, int suffixCodeLen,
                ref int useDelim);

            /// <summary>
            /// Has four ref ints covering the good-read beep, vibrator, vibration time and LED
            /// duration.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int NotificationSettings(int rw, ref int goodReadBeep, ref int enableVibrator, ref int vibrationTime,
                ref int ledDuration);

            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int SeparatorEan128(int rw, ref int enable, ref int separator);

            /// <summary>
            /// Unlike the engine-specific calls, the code type is a by-value argument here, so one
            /// export serves many symbologies. The iCodeType values are not defined in these
            /// declarations.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int CodeLength(int rw, int iCodeType, ref int iLength1, ref int iLength2);

            /// <summary>
            /// Per code type, with each byte array bounded by its length argument.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int Prefix_Suffix(int rw, int iCodeType, byte[] pPrefix, int iPrefixLen, byte[] pSuffix, int iSuffixLen);

            /// <summary>
            /// iState is the only by-reference value; iCodeType selects the code type as in
            /// CodeLength.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int QuietZone(int rw, int iCodeType, ref int iState);

            /// <summary>
            /// Three overloads bind to the same native export, and C# picks one by the struct type
            /// passed. The native side receives only the struct's address, and nothing in these
            /// declarations tells it which of the three layouts arrived.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int UserPreferences_Extend(int rw, ref DataType.UserPreferencesParametersV1 param);

            /// <summary>
            /// Same export with the V2 layout; its fields must match the native layout exactly, or
            /// values land in the wrong fields.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int UserPreferences_Extend(int rw, ref DataType.UserPreferencesParametersV2 param);

            /// <summary>
            /// Same export with the V3 layout.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int UserPreferences_Extend(int rw, ref DataType.UserPreferencesParametersV3 param);

            /// <summary>
            /// Both byte arrays are passed with no lengths, so each must be as large as the native
            /// side expects.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int FormattingEan128(int rw, ref int iEnable, byte[] cAIMark1, byte[] cAIMark2);

            /// <summary>
            /// Takes seven ref ints, then cCodeMark and pUDSI as byte arrays with no lengths.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int Plessey(int rw, ref int iEnable, ref int iUnconventionalStop, ref int iLength1, ref int iLength2,
                                ref int iLength3, ref int iLengthMode, ref int iTransmitCheckDigit, byte[] cCodeMark, byte[] pUDSI);
            /// <summary>
            /// Like Plessey without iUnconventionalStop or iTransmitCheckDigit, adding iFormat,
            /// with the same two unbounded byte arrays.
            /// </summary>
            [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
            public static extern int Telepen(int rw, ref int iEnable, ref int iLength1, ref int iLength2, ref int iLength3, 
                                ref int iLengthMode, ref int iFormat, byte[] cCodeMark, byte[] pUDSI);
        }
    }
}
