/*
 * Declares the managed entry points into a native barcode-reader library and into coredll.dll,
 * with no managed logic of its own: every method is an extern P/Invoke stub, so status codes,
 * value ranges and side effects are all decided by native code. The stubs are grouped into nested
 * classes: general start-up, decode output and conversion calls; configuration calls for a 2D and
 * a 1D decoder engine; and output, notification and per-code-type settings. Most configuration
 * stubs share one shape, a leading int rw followed by ref int fields, so one call can pass values
 * in and receive values back. The managed side holds no state and enforces no call order.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace RAPI_EXE
{
    /// <summary>
    /// Serves only as a container: it has no members of its own, and with no access modifier it is
    /// internal to the assembly, while the nested classes are public so code in the assembly
    /// reaches the stubs as ReaderCE._other.QuietZone and so on. Marshalling rules shared by all
    /// nested stubs: an int passed by value goes in only; a ref int is passed as a pointer to the
    /// caller's variable, so native code can read and overwrite it; a byte[] is passed as a pointer
    /// to its first element, and because native code cannot see its length, separate length
    /// arguments such as prefixCodeLen must not exceed the array's real size.
    /// </summary>
    class ReaderCE
    {
        /// <summary>
        /// Groups the calls that are not tied to one decoder engine: start-up and shut-down,
        /// reading a decode result, reader type and handle queries, version strings, code-ID lists
        /// and the byte-to-string conversion from coredll.dll. The result buffers here
        /// (GetDecodeData, GetDllVer, GetOutputRecord) are caller-allocated byte arrays that the
        /// managed side never sizes, so the caller picks a capacity and passes that same number as
        /// the size argument; GetDecoderVersion_1D955 takes no size at all. MultiByteToWideChar is
        /// declared with CharSet.Unicode so its Char[] output is marshalled as 2-byte UTF-16 units.
        /// </summary>
        public class _ReaderEngineAPI
        {
            /// <summary>
            /// Returns the native status as a plain int; nothing on the managed side checks it or
            /// throws, so callers must test the value themselves. P/Invoke binds lazily: if the
            /// library or the entry point cannot be found, the DllNotFoundException or
            /// MissingMethodException surfaces at the first call of a stub, not when the class is
            /// loaded.
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int InitReader();

            /// <summary>
            /// Declared void, so a failure in the native shutdown cannot be reported back through a
            /// return value. Like every stub here it runs synchronously on the calling thread and
            /// returns only when the native function does.
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static void DeInitReader();

            /// <summary>
            /// Writes decoded bytes into lpBuf, whose capacity is given by nBufSize: a caller
            /// allocating new byte[512] passes 512, and a number larger than the array length would
            /// let native code write past the array. The result is raw bytes, not text; turning it
            /// into a string is a separate step, such as MultiByteToWideChar below, where passing 0
            /// as cchWideChar makes the Win32 call return the required character count without
            /// writing, so a Char[] of that size can be allocated before a second call fills it.
            /// How many bytes of lpBuf are valid depends on the native return value, which this
            /// declaration does not define.
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int GetDecodeData(byte[] lpBuf, int nBufSize);

            /// <summary>
            /// Get barcode type
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int GetDecodeType();

            /// <summary>
            /// Takes no arguments and returns an int status, so which settings are reset is decided
            /// entirely by native code. Values a caller read earlier through the configuration
            /// stubs' ref parameters are not refreshed by this call and may no longer match the
            /// reader afterwards.
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int ResetReaderToDefault();

            /// <summary>
            /// Returns an int whose codes are not enumerated anywhere in this file, so callers
            /// compare against numbers defined by the native library. Nearby, GetActiveBcReader
            /// returns bool, which the default marshalling reads as a 4-byte Win32 BOOL, so any
            /// nonzero native result becomes true; SetActiveBcReader likewise sends its bool as a
            /// 4-byte value of 0 or 1.
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int GetBcReaderType();

            /// <summary>
            /// For Callanex Handheld, set to enable/disbale Barcode SDK
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int SetActiveBcReader(bool enable);

            /// <summary>
            /// For Callanex Handheld, get barcode SDK status. Enable or disable
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static bool GetActiveBcReader();

            /// <summary>
            ///  //Windows CE标准
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int GetReaderHandle(ref IntPtr handle);

            /// <summary>
            /// Takes the handle by ref, as GetReaderHandle does, so the native side receives the
            /// address of the caller's IntPtr variable and can both read the handle and overwrite
            /// it. Passing the same variable that GetReaderHandle filled keeps the two calls
            /// working on one value; a copy of the IntPtr held elsewhere is not updated if native
            /// code changes it.
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int FreeReaderHandle(ref IntPtr handle);

            /// <summary>
            /// //Windows CE标准
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int GetDllVer(byte[] buf, int bufSize);

            /// <summary>
            /// //Windows CE标准
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int GetDecoderVersion_1D955(byte[] buf);

            /// <summary>
            /// Convert from Byte array to DotNet Unicode string
            /// </summary>
            [DllImport("coredll.dll", CharSet = CharSet.Unicode)]
            extern public static int MultiByteToWideChar
            (
                int CodePage,
                int dwFlags,
                byte[] lpMultiByteStr,
                int cchMultiByte,
                [Out] Char[] lpWideCharStr,
                int cchWideChar
            );

            /// <summary>
            /// Enable barcode type which wanted.
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int CustomizeCodeIdSet(int rw, ref int ListType, byte[] CodeIDList);

            /// <summary>
            /// get barcode output
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int GetOutputRecord(int target, byte[] buf, int bufSize);
        }

        /// <summary>
        /// For SE4500 decoder
        /// </summary>
        public class _engine2D_SE4500
        {
            /// <summary>
            /// Enable/Disable UPC A/E
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int Upc_2D_SE4500
             (
                int rw,
                ref int enableUPC_A, ref int enableUPC_E, ref int enableUPC_E1,
                ref int UPC_EAN_JAN_decodeSupplementals,
                ref int UPC_EAN_JAN_supplementalsRedundancy,
                ref int transmitUPC_AcheckDigit, ref int transmitUPC_EcheckDigit, ref int transmitUPC_E1checkDigit,
                ref int preambleUPC_A, ref int preambleUPC_E, ref int preambleUPC_E1,
                ref int convertUPC_EtoA, ref int convertUPC_E1ToA,
                ref int uccCouponExtendedCode
             );

            /// <summary>
            /// Enable/Disable EAN/JAN
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int EanJan_2D_SE4500
            (
                int rw,
                ref int enableEAN8_JAN8, ref int enableEAN13_JAN13, ref int enableBooklandEAN,
                ref int UPC_EAN_JAN_decodeSupplementals,
                ref int UPC_EAN_JAN_supplementalsRedundancy,
                ref int EAN8_JAN8_extend,
                ref int uccCouponExtendedCode,
                ref int booklandIsbnformat,
                ref int enableIssnEan
            );


            /// <summary>
            /// Enable/Disable EAN/JAN
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int EanJan_2D_SE4500_Ex
            (
                int rw,
                ref int enableEAN8_JAN8, ref int enableEAN13_JAN13, ref int enableBooklandEAN,
                ref int UPC_EAN_JAN_decodeSupplementals,
                ref int UPC_EAN_JAN_supplementalsRedundancy,
                ref int EAN8_JAN8_extend,
                ref int uccCouponExtendedCode,
                ref int booklandIsbnformat,
                ref int enableIssnEan,
                ref int transmitEAN13CheckDigit
            );



            /// <summary>
            /// Enable/Disable Code39
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int Code39_2D_SE4500
            (
            int rw,
            ref int enable,
            ref int trioptic,
            ref int code39ToCode32, ref int code32Prefix,
            ref int checkDigitVerification,
            ref int transmitCheckDigit,
            ref int fullASCII,
            ref int length1, ref int length2
            );


            /// <summary>
            /// Enable/Disable Code128
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int Code128_2D_SE4500
            (
            int rw,
            ref int enable,
            ref int uccEan128, ref int isbt128,
            ref int enableIsbtConcatenation,
            ref int isbtConcatenationRedundancy
            );

            /// <summary>
            /// Enable/Disable Code93
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int Code93_2D_SE4500
            (
            int rw,
            ref int enable,
            ref int length1, ref int length2
            );

            /// <summary>
            /// Enable/Disable Code11
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int Code11_2D_SE4500
            (
            int rw,
            ref int enable,
            ref int numberOfCheckDigits,
            ref int transmitCheckDigit,
            ref int length1, ref int length2
            );

            /// <summary>
            /// Enable/Disable Interleaved2Of5
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int Interleaved2Of5_2D_SE4500
            (
            int rw,
            ref int enable,
            ref int length1,
            ref int length2,
            ref int checkDigitVerification,
            ref int transmitCheckDigit,
            ref int convertToEAN13
            );


            /// <summary>
            /// Enable/Disable Interleaved2Of5
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int Interleaved2Of5_2D_SE4500_Ex
            (
            int rw,
            ref int enable,
            ref int length1,
            ref int length2,
            ref int checkDigitVerification,
            ref int transmitCheckDigit,
            ref int convertToEAN13,
            ref int securityLeve
            );
            /// <summary>
            /// Enable/Disable Industrial2Of5
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int Industrial2Of5_2D_SE4500
            (
            int rw,
            ref int enable,
            ref int length1,
            ref int length2
            );

            /// <summary>
            /// Enable/Disable Codabar
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int Codabar_2D_SE4500
            (
            int rw,
            ref int enable,
            ref int length1,
            ref int length2,
            ref int clsiEditing,
            ref int notisEditing
            );

            /// <summary>
            /// Enable/Disable MSI
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int Msi_2D_SE4500
            (
            int rw,
            ref int enable,
            ref int length1, ref int length2,
            ref int checkDigitVerification,
            ref int transmitCheckDigit,
            ref int checkDigitAlgorithm
            );

            /// <summary>
            /// Enable/Disable PostalCode
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int PostalCode_2D_SE4500
            (
                int rw,
                ref int usPostnet,
                ref int usPlanet,
                ref int ukPostal,
                ref int transmitUKcheckDigit,
                ref int japanPostal,
                ref int australianPostal,
                ref int dutchPostal,
                ref int transmitUScheckDigit
            );

            /// <summary>
            /// Enable/Disable GS1_DataBar
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int GS1_DataBar_2D_SE4500
            (
            int rw,
            ref int enableDataBarOmndirectional,
            ref int enableGS1_DataBarLimited,
            ref int transmitGS1_DataBarExpanded,
            ref int convertToUPC_EAN
            );


            /// <summary>
            /// Enable/Disable Composite
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int Composite_2D_SE4500
            (
            int rw,
            ref int cc_c,
            ref int cc_ab,
            ref int tlc39,
            ref int upcMode,
            ref int beepMode,
            ref int uccEAN128EmulationMode
            );


            /// <summary>
            /// Enable/Disable Symbologies
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int Symbologies_2D_SE4500
            (
            int rw,
            ref int pdf417,
            ref int microPDF417, ref int code128Emulation,
            ref int dataMatrix, ref int dataMatrixInverse, ref int decodeMirrorImage,
            ref int maxiCode,
            ref int qrCode, ref int qrCodeInverse, ref int microQR,
            ref int azTech, ref int azTechInverse
            );

            /// <summary>
            /// Symbology Security Level
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int SymbologySecurityLevel_2D_SE4500
            (
            int rw,
            ref int redundancy,
            ref int securityLevel,
            ref int interCharGapSize
            );

            /// <summary>
            /// Matrix 2 of 5
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int Matrix2Of5_2D_SE4500
            (
            int rw,
            ref int enable,
            ref int length1,
            ref int length2,
            ref int redundancy,
            ref int checkDigitVerification,
            ref int transmitCheckDigit
            );


            /// <summary>
            /// Chinese 2 of 5
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int Chinese2Of5_2D_SE4500
            (
                int rw,
                ref int enable
            );
            /// <summary>
            /// Miscellaneous Option
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int MiscellaneousOption_2D_SE4500
            (
            int rw,
            ref int transmitCodeIdChar,
            ref int sendNoReadMessage
            );

            /// <summary>
            /// User Preferences
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int UserPreferences_2D_SE4500
            (
            int rw,
            ref int laserOnTime,
            ref int timeoutBetweenSameSymbol,
            ref int triggerMode
            );


            /// <summary>
            /// Korean 3 of 5 (Only for SE4500-DL)
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int Korean3Of5_2D_SE4500
            (
            int rw,
            ref int enable
            );


            /// <summary>
            /// Inverse 1D Mode
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int Inverse1D_2D_SE4500
            (
            int rw,
            ref int enable1DInverse
            );

            /// <summary>
            /// Image Options
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int ImageOptions_2D_SE4500
            (
                    int rw,
                    ref int enable,
                    ref int enableWaitCursor,
                    ref int decodingAutoexposure, ref int decodingIllumination, ref int decodeAimingPattern,
                    ref int ledIllumination,
                    ref int imageAutoexposure, ref int imageIllumination,
                    ref int gain, ref int exposureTime,
                    ref int snapshotModeTimeout, ref int snapshotAimPattern,
                    ref int imageResolution,
                    ref int jpgImageOptions, ref int qualityValue, ref int jpgSizeValue,
                    ref int imageFileFormat, ref int bitsPerPixel
            );


            /// <summary>
            /// Picklist Mode
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int PicklistMode_2D_SE4500
            (
            int rw,
            ref int enable
            );

            /// <summary>
            /// Like the other two-argument stubs, a single ref int carries the setting. Because it
            /// is ref, C# requires the caller's variable to be definitely assigned before the call
            /// even when only a value is expected back, and after the call the variable holds
            /// whatever the native side left in it.
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int DisplayMode_2D
            (
            int rw,
            ref int enable
            );

            /// <summary>
            /// Unlike most stubs in this class its name has no engine suffix, but it keeps the same
            /// shape of rw plus one ref int; nothing in the declaration ties it to one engine.
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int AimMode
            (
            int rw,
            ref int mode
            );

            /// <summary>
            /// P/Invoke matches arguments by position, not by name, so the order Tolerance then
            /// Enable must stay the same as the native parameter order; swapping them would compile
            /// and run but hand each value to the other setting. The same holds for every long ref
            /// int list in these classes, such as the 18 ref values of the image-options stub, and
            /// the _Ex variants repeat their base stub's list and add one trailing value, so they
            /// differ only at the end.
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int CenterDecoding
            (
            int rw,
            ref int Tolerance,
            ref int Enable
            );
        }

        /// <summary>
        /// For SE955 decoder
        /// </summary>
        public class _engine1D_SE955
        {
            /// <summary>
            /// User Preferences
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int UserPreferences_1D_SE955
            (
             int rw,
             ref int laserOnTime,
             ref int scanAngle,
             ref int timeoutBetweenSameSymbol,
             ref int redundancyLabel,
             ref int bidirectionalRedundancy,
             ref int aimDuration,
             ref int triggerMode
            );

            /// <summary>
            /// Enable/Disable UPC_A/E 
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int Upc_1D_SE955
            (
                int rw,
                ref int enableUPC_A,
                ref int enableUPC_E,
                ref int enableUPC_E1,
                ref int UPC_EAN_JAN_decodeSupplementals,
                ref int UPC_EAN_JAN_supplementalsRedundancy,
                ref int transmitUPC_AcheckDigit,
                ref int transmitUPC_EcheckDigit,
                ref int transmitUPC_E1checkDigit,
                ref int preambleUPC_A,
                ref int preambleUPC_E,
                ref int preambleUPC_E1,
                ref int convertUPC_EtoA,
                ref int convertUPC_E1ToA,
                ref int uccCouponExtendedCode,
                ref int upcEanSecurityLevel
            );


            /// <summary>
            /// Enable/Disable EAN/JAN
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int EanJan_1D_SE955
            (
                int rw,
                ref int enableEAN8_JAN8,
                ref int enableEAN13_JAN13,
                ref int enableBooklandEAN,
                ref int UPC_EAN_JAN_decodeSupplementals,
                ref int UPC_EAN_JAN_supplementalsRedundancy,
                ref int EAN8_JAN8_extend,
                ref int uccCouponExtendedCode,
                ref int upcEanSecurityLevel,
                ref int booklandIsbnFormat
            );

            /// <summary>
            /// Enable/Disable EAN/JAN
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int EanJan_1D_SE955_Ex
            (
                int rw,
                ref int enableEAN8_JAN8,
                ref int enableEAN13_JAN13,
                ref int enableBooklandEAN,
                ref int UPC_EAN_JAN_decodeSupplementals,
                ref int UPC_EAN_JAN_supplementalsRedundancy,
                ref int EAN8_JAN8_extend,
                ref int uccCouponExtendedCode,
                ref int upcEanSecurityLevel,
                ref int booklandIsbnFormat,
                ref int transmitEAN13CheckDigit
            );



            /// <summary>
            /// Enable/Disable Code39
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int Code39_1D_SE955
            (
                int rw,
                ref int enable,
                ref int trioptic,
                ref int code39ToCode32,
                ref int code32Prefix,
                ref int checkDigitVerification,
                ref int transmitCheckDigit,
                ref int fullASCII,
                ref int length1,
                ref int length2
            );

            /// <summary>
            /// Enable/Disable Code93
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int Code93_1D_SE955
            (
                int rw,
                ref int enable,
                ref int length1,
                ref int length2
            );


            /// <summary>
            /// Enable/Disable Interleaved2Of5
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int Interleaved2Of5_1D_SE955
            (
                int rw,
                ref int enable,
                ref int length1,
                ref int length2,
                ref int checkDigitVerification,
                ref int transmitCheckDigit,
                ref int convertToEAN13
            );

            /// <summary>
            /// Enable/Disable Industrial2Of5
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int Industrial2Of5_1D_SE955
            (
                int rw,
                ref int enable,
                ref int length1,
                ref int length2
            );

            /// <summary>
            /// Enable/Disable Codabar
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int Codabar_1D_SE955
            (
                int rw,
                ref int enable,
                ref int length1,
                ref int length2,
                ref int clsiEditing,
                ref int notisEditing
            );

            /// <summary>
            /// Enable/Disable MSI
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int Msi_1D_SE955
            (
                int rw,
                ref int enable,
                ref int length1, ref int length2,
                ref int checkDigitVerification,
                ref int transmitCheckDigit,
                ref int checkDigitAlgorithm
            );

            /// <summary>
            /// Enable/Disable GS1_DataBar
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int GS1_DataBar_1D_SE955
            (
                int rw,
                ref int enableDataBarOmndirectional,
                ref int enableGS1_DataBarLimited,
                ref int transmitGS1_DataBarExpanded,
                ref int convertToUPC_EAN
            );

            /// <summary>
            /// Enable/Disable Code128
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int Code128_1D_SE955
            (
                int rw,
                ref int enable,
                ref int uccEan128,
                ref int isbt128
            );

            /// <summary>
            /// Miscellaneous Option
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int MiscellaneousOption_1D_SE955
            (
                int rw,
                ref int transmitCodeIdChar,
                ref int sendNoReadMessage
            );


            /// <summary>
            /// Chinese 2 of 5
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int Chinese2Of5_1D_SE955
            (
                int rw,
                ref int enable
            );

            /// <summary>
            /// Enable/Disable Code11
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int Code11_1D_SE955
            (
                int rw,
                ref int enable,
                ref int numberOfCheckDigits,
                ref int transmitCheckDigit,
                ref int length1, ref int length2
            );

            /// <summary>
            /// Differs from the 2D class's AimMode by taking two ref values, enable and aimTimeout,
            /// instead of one mode value, so a call written for one engine class cannot be switched
            /// to the other class's aim stub with the same arguments.
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int AimMode_1D
            (
                int rw,
                ref int enable,
                ref int aimTimeout
            );

        }


        /// <summary>
        /// Other settings
        /// </summary>
        public class _other
        {
            /// <summary>
            /// Data Output Settings
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int DataOutputSettings
            (
                    int rw,
                    ref int enableKeyboardEmulation,
                    ref int autoEnterWay,
                    ref int autoEnterChar,
                    ref int showCodeType,
                    ref int showCodeLen,
                    byte[] prefixCode,
                    int prefixCodeLen,
                    byte[] suffixCode,
                    int suffixCodeLen
            );


            /// <summary>
            /// Data Output Settings
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int DataOutputSettingsEx
            (
                int rw,
                ref int enableKeyboardEmulation,
                ref int autoEnterWay,
                ref int autoEnterChar,
                ref int showCodeType,
                ref int showCodeLen,
                byte[] prefixCode,
                int prefixCodeLen,
                byte[] suffixCode,
                int suffixCodeLen,
                ref int useDelim
            );

            /// <summary>
            /// Notification Settings
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int NotificationSettings
            (
                int rw,
                ref int goodReadBeep,
                ref int enableVibrator,
                ref int vibrationTime,
                ref int ledDuration
            );

            /// <summary>
            /// Passes both enable and separator by ref, so one call can hand in new values and
            /// receive the native values back in the same variables; neither is range-checked here.
            /// Nearby stubs such as Prefix_Suffix, CodeLength and QuietZone instead take iCodeType
            /// by value, so it only selects which code type the call concerns and is never written
            /// back.
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int SeparatorEan128
            (
                int rw,
                ref int enable,
                ref int separator
            );

            /// <summary>
            /// Prefix and Suffix
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int Prefix_Suffix
            (
                int rw,
                int iCodeType,
                byte[] pPrefix,
                int iPrefixLen,
                byte[] pSuffix,
                int iSuffixLen
            );

            /// <summary>
            /// Set code length
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int CodeLength
            (
                int rw,
                int iCodeType,
                ref int iLength1,
                ref int iLength2
            );

            /// <summary>
            /// set Quiet Zone
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int QuietZone
            (
                int rw,
                int iCodeType,
                ref int iState
            );

            /// <summary>
            /// User Preferences
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int UserPreferences_Extend
            (
                int rw,
                ref DataType.UserPreferencesParametersV1 param
            );

            /// <summary>
            /// Three overloads share the native entry point name UserPreferences_Extend and differ
            /// only in the struct type passed by ref; C# picks one from the argument's static type,
            /// and the marshaller sends a pointer to that struct. The native function receives just
            /// that pointer, so nothing in the signature tells it which layout arrived; the
            /// DataType struct passed must match, field for field, the layout the native side
            /// expects, or values are read from the wrong offsets.
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int UserPreferences_Extend
            (
                int rw,
                ref DataType.UserPreferencesParametersV2 param
            );

            /// <summary>
            /// User Preferences
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int UserPreferences_Extend
            (
                int rw,
                ref DataType.UserPreferencesParametersV3 param
            );


            /// <summary>
            /// Enable/Disable FNC1 as AIM ID Prefix
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int FormattingEan128
            (
                int rw,
                ref int iEnable,
                byte[] cAIMark1,
                byte[] cAIMark2
            );

            /// <summary>
            /// Enable/Disable Plessey
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int Plessey
            (
                int rw,
                ref int iEnable,
                ref int iUnconventionalStop,
                ref int iLength1,
                ref int iLength2,
                ref int iLength3,
                ref int iLengthMode,
                ref int iTransmitCheckDigit,
                byte[] cCodeMark,
                byte[] pUDSI
            );

            /// <summary>
            /// Enable/Disable Telepen
            /// </summary>
            [DllImport("ReaderDll_CE.dll", CharSet = CharSet.Auto)]
            extern public static int Telepen
            (
                int rw,
                ref int iEnable,
                ref int iLength1,
                ref int iLength2,
                ref int iLength3,
                ref int iLengthMode,
                ref int iFormat,
                byte[] cCodeMark,
                byte[] pUDSI
            );

        }
    }
}
