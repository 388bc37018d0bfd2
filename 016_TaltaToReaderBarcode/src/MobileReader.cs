// The reader DLL of the Windows Mobile devices (ReaderDllMobile.dll), as the settings classes of this library call it: one flat
// class. The entry points that 014's RAPI_EXE.ReaderWM declares (linked into this assembly) are passed on to
// it; the ones it lacks, or declares with other parameter types, are declared here.
using System;
using System.Runtime.InteropServices;
using System.Text;
using RAPI_EXE;

namespace TaltaTo.Reader.Barcode
{
    /// <summary>
    /// A static class, so callers reach every entry point directly with no instance to create. The
    /// extern methods go straight into the native DLL, and each remaining method forwards its
    /// arguments in the same order to one of ReaderWM's objects and returns that object's integer
    /// code, or nothing for DeInitReader.
    /// </summary>
    internal static class MobileReader
    {
        /// <summary>
        /// CharSet.Unicode marshals the StringBuilder as UTF-16 text. The native side writes into
        /// its buffer, so the caller's StringBuilder capacity bounds what can come back.
        /// </summary>
        [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Unicode)]
        public static extern int CustomizeCodeIdSet(int rw, ref int ListType, StringBuilder CodeIDList);

        /// <summary>
        /// The data goes through a raw pointer with a separate size. The caller owns that memory,
        /// and tag is passed through as a plain integer.
        /// </summary>
        [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
        public static extern int DataOutputSetting_Extend(int rw, int tag, IntPtr data, int size);

        /// <summary>
        /// path is a byte array, not a string, so the caller chooses the text encoding. pathLen
        /// travels separately, so the native side sees the count passed here rather than the
        /// array's Length.
        /// </summary>
        [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
        public static extern int NotificationSound(int rw, int count, ref int enableWav, byte[] path, int pathLen);

        /// <summary>
        /// len goes by reference, so the call can change it. The separator bytes go in a
        /// caller-supplied array.
        /// </summary>
        [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
        public static extern int SeparatorStringEan128(int rw, byte[] separator, ref int len);

        /// <summary>
        /// Exchanges one integer per call, selected by the codeType and param values passed by
        /// value; only value goes by reference.
        /// </summary>
        [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
        public static extern int Symbologies_Extend(int rw, int codeType, int param, ref int value);

        /// <summary>
        /// The code mark and pUDSI are raw pointers to memory the caller owns; IntPtr.Zero passes a
        /// null pointer.
        /// </summary>
        [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
        public static extern int Plessey(int rw, ref int iEnable, ref int iUnconventionalStop, ref int iLength1, ref int iLength2,
            ref int iLength3, ref int iLengthMode, ref int iTransmitCheckDigit, IntPtr cCodeMark, IntPtr pUDSI);

        /// <summary>
        /// The same pattern as Plessey: integer settings by reference, plus two raw pointers the
        /// caller allocates and keeps alive for the call.
        /// </summary>
        [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
        public static extern int Telepen(int rw, ref int iEnable, ref int iLength1, ref int iLength2, ref int iLength3,
            ref int iLengthMode, ref int iFormat, IntPtr cCodeMark, IntPtr pUDSI);

        /// <summary>
        /// The whole structure goes by reference, so a single call can fill or send all of its
        /// fields at once.
        /// </summary>
        [DllImport("ReaderDllMobile.dll", CharSet = CharSet.Auto)]
        public static extern int UserPreferences_Extend(int rw, ref UserPreferencesParameters param);

        /// <summary>
        /// The 2D engine object handles this one, while AimMode_1D below goes to the 1D engine
        /// object with an enable flag and a timeout instead of a mode.
        /// </summary>
        public static int AimMode(int rw, ref int mode)
        {
            return ReaderWM._engine2D_SE4500.AimMode(rw, ref mode);
        }

        public static int AimMode_1D(int rw, ref int enable, ref int aimTimeout)
        {
            return ReaderWM._engine1D_SE955.AimMode_1D(rw, ref enable, ref aimTimeout);
        }

        /// <summary>
        /// Tolerance comes before the enable flag. ConfigureModule_2D passes its fields in this
        /// same order.
        /// </summary>
        public static int CenterDecoding(int rw, ref int Tolerance, ref int Enable)
        {
            return ReaderWM._engine2D_SE4500.CenterDecoding(rw, ref Tolerance, ref Enable);
        }

        /// <summary>
        /// The 1D and 2D forms share a signature but reach different ReaderWM objects, so the
        /// caller picks the entry from its engine.
        /// </summary>
        public static int Chinese2Of5_1D_SE955(int rw, ref int enable)
        {
            return ReaderWM._engine1D_SE955.Chinese2Of5_1D_SE955(rw, ref enable);
        }

        public static int Chinese2Of5_2D_SE4500(int rw, ref int enable)
        {
            return ReaderWM._engine2D_SE4500.Chinese2Of5_2D_SE4500(rw, ref enable);
        }

        public static int Codabar_1D_SE955(int rw, ref int enable, ref int length1, ref int length2, ref int clsiEditing, ref int notisEditing)
        {
            return ReaderWM._engine1D_SE955.Codabar_1D_SE955(rw, ref enable, ref length1, ref length2, ref clsiEditing, ref notisEditing);
        }

        /// <summary>
        /// Same parameter list as the 1D form: enable, two lengths and two editing flags, forwarded
        /// to the 2D engine object.
        /// </summary>
        public static int Codabar_2D_SE4500(int rw, ref int enable, ref int length1, ref int length2, ref int clsiEditing, ref int notisEditing)
        {
            return ReaderWM._engine2D_SE4500.Codabar_2D_SE4500(rw, ref enable, ref length1, ref length2, ref clsiEditing, ref notisEditing);
        }

        public static int Code11_1D_SE955(int rw, ref int enable, ref int numberOfCheckDigits, ref int transmitCheckDigit, ref int length1, ref int length2)
        {
            return ReaderWM._engine1D_SE955.Code11_1D_SE955(rw, ref enable, ref numberOfCheckDigits, ref transmitCheckDigit, ref length1, ref length2);
        }

        /// <summary>
        /// Same six parameters as the 1D form, forwarded to the 2D engine object.
        /// </summary>
        public static int Code11_2D_SE4500(int rw, ref int enable, ref int numberOfCheckDigits, ref int transmitCheckDigit, ref int length1, ref int length2)
        {
            return ReaderWM._engine2D_SE4500.Code11_2D_SE4500(rw, ref enable, ref numberOfCheckDigits, ref transmitCheckDigit, ref length1, ref length2);
        }

        /// <summary>
        /// The 1D form takes three values; the 2D form below adds two ISBT concatenation values, so
        /// the two are not interchangeable.
        /// </summary>
        public static int Code128_1D_SE955(int rw, ref int enable, ref int uccEan128, ref int isbt128)
        {
            return ReaderWM._engine1D_SE955.Code128_1D_SE955(rw, ref enable, ref uccEan128, ref isbt128);
        }

        public static int Code128_2D_SE4500(int rw, ref int enable, ref int uccEan128, ref int isbt128, ref int enableIsbtConcatenation, ref int isbtConcatenationRedundancy)
        {
            return ReaderWM._engine2D_SE4500.Code128_2D_SE4500(rw, ref enable, ref uccEan128, ref isbt128, ref enableIsbtConcatenation, ref isbtConcatenationRedundancy);
        }

        /// <summary>
        /// The 1D and 2D Code 39 entries take the same nine values in the same order, which lets
        /// Code39 pass an identical argument list to either.
        /// </summary>
        public static int Code39_1D_SE955(int rw, ref int enable, ref int trioptic, ref int code39ToCode32, ref int code32Prefix, ref int checkDigitVerification, ref int transmitCheckDigit, ref int fullASCII, ref int length1, ref int length2)
        {
            return ReaderWM._engine1D_SE955.Code39_1D_SE955(rw, ref enable, ref trioptic, ref code39ToCode32, ref code32Prefix, ref checkDigitVerification, ref transmitCheckDigit, ref fullASCII, ref length1, ref length2);
        }

        public static int Code39_2D_SE4500(int rw, ref int enable, ref int trioptic, ref int code39ToCode32, ref int code32Prefix, ref int checkDigitVerification, ref int transmitCheckDigit, ref int fullASCII, ref int length1, ref int length2)
        {
            return ReaderWM._engine2D_SE4500.Code39_2D_SE4500(rw, ref enable, ref trioptic, ref code39ToCode32, ref code32Prefix, ref checkDigitVerification, ref transmitCheckDigit, ref fullASCII, ref length1, ref length2);
        }

        /// <summary>
        /// The Code 93 pair also match each other: enable and two lengths.
        /// </summary>
        public static int Code93_1D_SE955(int rw, ref int enable, ref int length1, ref int length2)
        {
            return ReaderWM._engine1D_SE955.Code93_1D_SE955(rw, ref enable, ref length1, ref length2);
        }

        public static int Code93_2D_SE4500(int rw, ref int enable, ref int length1, ref int length2)
        {
            return ReaderWM._engine2D_SE4500.Code93_2D_SE4500(rw, ref enable, ref length1, ref length2);
        }

        /// <summary>
        /// This reaches ReaderWM's general-purpose object rather than an engine object, and the
        /// symbology is chosen by the code type passed by value.
        /// </summary>
        public static int CodeLength(int rw, int iCodeType, ref int iLength1, ref int iLength2)
        {
            return ReaderWM._other.CodeLength(rw, iCodeType, ref iLength1, ref iLength2);
        }

        /// <summary>
        /// cc_c comes before cc_ab, and Composite passes its fields in this order. All six values
        /// go by reference, including the beep mode.
        /// </summary>
        public static int Composite_2D_SE4500(int rw, ref int cc_c, ref int cc_ab, ref int tlc39, ref int upcMode, ref int beepMode, ref int uccEAN128EmulationMode)
        {
            return ReaderWM._engine2D_SE4500.Composite_2D_SE4500(rw, ref cc_c, ref cc_ab, ref tlc39, ref upcMode, ref beepMode, ref uccEAN128EmulationMode);
        }

        /// <summary>
        /// Prefix and suffix go as byte arrays with separate lengths, so the counts given here, not
        /// the arrays' Length, reach the callee.
        /// </summary>
        public static int DataOutputSettings(int rw, ref int enableKeyboardEmulation, ref int autoEnterWay, ref int autoEnterChar, ref int showCodeType, ref int showCodeLen, byte[] prefixCode, int prefixCodeLen, byte[] suffixCode, int suffixCodeLen)
        {
            return ReaderWM._other.DataOutputSettings(rw, ref enableKeyboardEmulation, ref autoEnterWay, ref autoEnterChar, ref showCodeType, ref showCodeLen, prefixCode, prefixCodeLen, suffixCode, suffixCodeLen);
        }

        /// <summary>
        /// The same parameters as DataOutputSettings plus a delimiter flag at the end, passed by
        /// reference.
        /// </summary>
        public static int DataOutputSettingsEx(int rw, ref int enableKeyboardEmulation, ref int autoEnterWay, ref int autoEnterChar, ref int showCodeType, ref int showCodeLen, byte[] prefixCode, int prefixCodeLen, byte[] suffixCode, int suffixCodeLen, ref int useDelim)
        {
            return ReaderWM._other.DataOutputSettingsEx(rw, ref enableKeyboardEmulation, ref autoEnterWay, ref autoEnterChar, ref showCodeType, ref showCodeLen, prefixCode, prefixCodeLen, suffixCode, suffixCodeLen, ref useDelim);
        }

        /// <summary>
        /// Returns nothing, so a caller cannot observe failure from the return value.
        /// </summary>
        public static void DeInitReader()
        {
            ReaderWM._ReaderEngineAPI.DeInitReader();
        }

        public static int DisplayMode_2D(int rw, ref int enable)
        {
            return ReaderWM._engine2D_SE4500.DisplayMode_2D(rw, ref enable);
        }

        /// <summary>
        /// Both EAN/JAN forms take ten values, but their last parameters differ. The 1D form ends
        /// with security level, Bookland ISBN format and EAN-13 check digit, while the 2D form has
        /// Bookland ISBN format, ISSN and EAN-13 check digit. Positions therefore do not line up
        /// between them.
        /// </summary>
        public static int EanJan_1D_SE955_Ex(int rw, ref int enableEAN8_JAN8, ref int enableEAN13_JAN13, ref int enableBooklandEAN, ref int UPC_EAN_JAN_decodeSupplementals, ref int UPC_EAN_JAN_supplementalsRedundancy, ref int EAN8_JAN8_extend, ref int uccCouponExtendedCode, ref int upcEanSecurityLevel, ref int booklandIsbnFormat, ref int transmitEAN13CheckDigit)
        {
            return ReaderWM._engine1D_SE955.EanJan_1D_SE955_Ex(rw, ref enableEAN8_JAN8, ref enableEAN13_JAN13, ref enableBooklandEAN, ref UPC_EAN_JAN_decodeSupplementals, ref UPC_EAN_JAN_supplementalsRedundancy, ref EAN8_JAN8_extend, ref uccCouponExtendedCode, ref upcEanSecurityLevel, ref booklandIsbnFormat, ref transmitEAN13CheckDigit);
        }

        public static int EanJan_2D_SE4500_Ex(int rw, ref int enableEAN8_JAN8, ref int enableEAN13_JAN13, ref int enableBooklandEAN, ref int UPC_EAN_JAN_decodeSupplementals, ref int UPC_EAN_JAN_supplementalsRedundancy, ref int EAN8_JAN8_extend, ref int uccCouponExtendedCode, ref int booklandIsbnformat, ref int enableIssnEan, ref int transmitEAN13CheckDigit)
        {
            return ReaderWM._engine2D_SE4500.EanJan_2D_SE4500_Ex(rw, ref enableEAN8_JAN8, ref enableEAN13_JAN13, ref enableBooklandEAN, ref UPC_EAN_JAN_decodeSupplementals, ref UPC_EAN_JAN_supplementalsRedundancy, ref EAN8_JAN8_extend, ref uccCouponExtendedCode, ref booklandIsbnformat, ref enableIssnEan, ref transmitEAN13CheckDigit);
        }

        public static int FormattingEan128(int rw, ref int iEnable, byte[] cAIMark1, byte[] cAIMark2)
        {
            return ReaderWM._other.FormattingEan128(rw, ref iEnable, cAIMark1, cAIMark2);
        }

        public static int GS1_DataBar_1D_SE955(int rw, ref int enableDataBarOmndirectional, ref int enableGS1_DataBarLimited, ref int transmitGS1_DataBarExpanded, ref int convertToUPC_EAN)
        {
            return ReaderWM._engine1D_SE955.GS1_DataBar_1D_SE955(rw, ref enableDataBarOmndirectional, ref enableGS1_DataBarLimited, ref transmitGS1_DataBarExpanded, ref convertToUPC_EAN);
        }

        public static int GS1_DataBar_2D_SE4500(int rw, ref int enableDataBarOmndirectional, ref int enableGS1_DataBarLimited, ref int transmitGS1_DataBarExpanded, ref int convertToUPC_EAN)
        {
            return ReaderWM._engine2D_SE4500.GS1_DataBar_2D_SE4500(rw, ref enableDataBarOmndirectional, ref enableGS1_DataBarLimited, ref transmitGS1_DataBarExpanded, ref convertToUPC_EAN);
        }

        /// <summary>
        /// Returns a bool, unlike the integer result codes of the setting calls.
        /// </summary>
        public static bool GetActiveBcReader()
        {
            return ReaderWM._ReaderEngineAPI.GetActiveBcReader();
        }

        public static int GetBcReaderType()
        {
            return ReaderWM._ReaderEngineAPI.GetBcReaderType();
        }

        /// <summary>
        /// The caller supplies the byte buffer and its size; the result is passed through
        /// unchanged.
        /// </summary>
        public static int GetDllVer(byte[] buf, int bufSize)
        {
            return ReaderWM._ReaderEngineAPI.GetDllVer(buf, bufSize);
        }

        /// <summary>
        /// Eighteen values in this parameter order. ConfigureModule_2D's image array follows it, so
        /// decoding illumination is the fourth value (index 3) and decode aiming pattern the fifth
        /// (index 4).
        /// </summary>
        public static int ImageOptions_2D_SE4500(int rw, ref int enable, ref int enableWaitCursor, ref int decodingAutoexposure, ref int decodingIllumination, ref int decodeAimingPattern, ref int ledIllumination, ref int imageAutoexposure, ref int imageIllumination, ref int gain, ref int exposureTime, ref int snapshotModeTimeout, ref int snapshotAimPattern, ref int imageResolution, ref int jpgImageOptions, ref int qualityValue, ref int jpgSizeValue, ref int imageFileFormat, ref int bitsPerPixel)
        {
            return ReaderWM._engine2D_SE4500.ImageOptions_2D_SE4500(rw, ref enable, ref enableWaitCursor, ref decodingAutoexposure, ref decodingIllumination, ref decodeAimingPattern, ref ledIllumination, ref imageAutoexposure, ref imageIllumination, ref gain, ref exposureTime, ref snapshotModeTimeout, ref snapshotAimPattern, ref imageResolution, ref jpgImageOptions, ref qualityValue, ref jpgSizeValue, ref imageFileFormat, ref bitsPerPixel);
        }

        public static int Industrial2Of5_1D_SE955(int rw, ref int enable, ref int length1, ref int length2)
        {
            return ReaderWM._engine1D_SE955.Industrial2Of5_1D_SE955(rw, ref enable, ref length1, ref length2);
        }

        public static int Industrial2Of5_2D_SE4500(int rw, ref int enable, ref int length1, ref int length2)
        {
            return ReaderWM._engine2D_SE4500.Industrial2Of5_2D_SE4500(rw, ref enable, ref length1, ref length2);
        }

        public static int InitReader()
        {
            return ReaderWM._ReaderEngineAPI.InitReader();
        }

        /// <summary>
        /// The 1D and 2D Interleaved 2 of 5 forms match; the _Ex form below adds a security level
        /// as an eighth value.
        /// </summary>
        public static int Interleaved2Of5_1D_SE955(int rw, ref int enable, ref int length1, ref int length2, ref int checkDigitVerification, ref int transmitCheckDigit, ref int convertToEAN13)
        {
            return ReaderWM._engine1D_SE955.Interleaved2Of5_1D_SE955(rw, ref enable, ref length1, ref length2, ref checkDigitVerification, ref transmitCheckDigit, ref convertToEAN13);
        }

        public static int Interleaved2Of5_2D_SE4500(int rw, ref int enable, ref int length1, ref int length2, ref int checkDigitVerification, ref int transmitCheckDigit, ref int convertToEAN13)
        {
            return ReaderWM._engine2D_SE4500.Interleaved2Of5_2D_SE4500(rw, ref enable, ref length1, ref length2, ref checkDigitVerification, ref transmitCheckDigit, ref convertToEAN13);
        }

        public static int Interleaved2Of5_2D_SE4500_Ex(int rw, ref int enable, ref int length1, ref int length2, ref int checkDigitVerification, ref int transmitCheckDigit, ref int convertToEAN13, ref int securityLeve)
        {
            return ReaderWM._engine2D_SE4500.Interleaved2Of5_2D_SE4500_Ex(rw, ref enable, ref length1, ref length2, ref checkDigitVerification, ref transmitCheckDigit, ref convertToEAN13, ref securityLeve);
        }

        public static int Inverse1D_2D_SE4500(int rw, ref int enable1DInverse)
        {
            return ReaderWM._engine2D_SE4500.Inverse1D_2D_SE4500(rw, ref enable1DInverse);
        }

        /// <summary>
        /// Forwarded to the 2D engine object; no 1D form is declared here.
        /// </summary>
        public static int Korean3Of5_2D_SE4500(int rw,ref int enable)
        {
            return ReaderWM._engine2D_SE4500.Korean3Of5_2D_SE4500(rw, ref enable);
        }

        /// <summary>
        /// Matrix 2 of 5 has only a 2D form here and adds a redundancy value between the lengths
        /// and the check-digit flags.
        /// </summary>
        public static int Matrix2Of5_2D_SE4500(int rw, ref int enable, ref int length1, ref int length2, ref int redundancy, ref int checkDigitVerification, ref int transmitCheckDigit)
        {
            return ReaderWM._engine2D_SE4500.Matrix2Of5_2D_SE4500(rw, ref enable, ref length1, ref length2, ref redundancy, ref checkDigitVerification, ref transmitCheckDigit);
        }

        public static int MiscellaneousOption_1D_SE955(int rw, ref int transmitCodeIdChar, ref int sendNoReadMessage)
        {
            return ReaderWM._engine1D_SE955.MiscellaneousOption_1D_SE955(rw, ref transmitCodeIdChar, ref sendNoReadMessage);
        }

        /// <summary>
        /// The 1D and 2D miscellaneous options take the same two values.
        /// </summary>
        public static int MiscellaneousOption_2D_SE4500(int rw, ref int transmitCodeIdChar, ref int sendNoReadMessage)
        {
            return ReaderWM._engine2D_SE4500.MiscellaneousOption_2D_SE4500(rw, ref transmitCodeIdChar, ref sendNoReadMessage);
        }

        public static int Msi_1D_SE955(int rw, ref int enable, ref int length1, ref int length2, ref int checkDigitVerification, ref int transmitCheckDigit, ref int checkDigitAlgorithm)
        {
            return ReaderWM._engine1D_SE955.Msi_1D_SE955(rw, ref enable, ref length1, ref length2, ref checkDigitVerification, ref transmitCheckDigit, ref checkDigitAlgorithm);
        }

        public static int Msi_2D_SE4500(int rw, ref int enable, ref int length1, ref int length2, ref int checkDigitVerification, ref int transmitCheckDigit, ref int checkDigitAlgorithm)
        {
            return ReaderWM._engine2D_SE4500.Msi_2D_SE4500(rw, ref enable, ref length1, ref length2, ref checkDigitVerification, ref transmitCheckDigit, ref checkDigitAlgorithm);
        }

        /// <summary>
        /// Forwarded to ReaderWM's general-purpose object, with four values by reference.
        /// </summary>
        public static int NotificationSettings(int rw, ref int goodReadBeep, ref int enableVibrator, ref int vibrationTime, ref int ledDuration)
        {
            return ReaderWM._other.NotificationSettings(rw, ref goodReadBeep, ref enableVibrator, ref vibrationTime, ref ledDuration);
        }

        public static int PicklistMode_2D_SE4500(int rw,ref int enable)
        {
            return ReaderWM._engine2D_SE4500.PicklistMode_2D_SE4500(rw, ref enable);
        }

        /// <summary>
        /// Eight postal options, forwarded to the 2D engine object; no 1D form is declared here.
        /// </summary>
        public static int PostalCode_2D_SE4500(int rw, ref int usPostnet, ref int usPlanet, ref int ukPostal, ref int transmitUKcheckDigit, ref int japanPostal, ref int australianPostal, ref int dutchPostal, ref int transmitUScheckDigit)
        {
            return ReaderWM._engine2D_SE4500.PostalCode_2D_SE4500(rw, ref usPostnet, ref usPlanet, ref ukPostal, ref transmitUKcheckDigit, ref japanPostal, ref australianPostal, ref dutchPostal, ref transmitUScheckDigit);
        }

        /// <summary>
        /// Prefix and suffix are set for one code type, each as bytes with its own length.
        /// </summary>
        public static int Prefix_Suffix(int rw, int iCodeType, byte[] pPrefix, int iPrefixLen, byte[] pSuffix, int iSuffixLen)
        {
            return ReaderWM._other.Prefix_Suffix(rw, iCodeType, pPrefix, iPrefixLen, pSuffix, iSuffixLen);
        }

        /// <summary>
        /// The code type goes by value. Code39 passes SymbologyType.SYM_Code39 cast to int, and
        /// only the state goes by reference.
        /// </summary>
        public static int QuietZone(int rw, int iCodeType, ref int iState)
        {
            return ReaderWM._other.QuietZone(rw, iCodeType, ref iState);
        }

        public static int ResetReaderToDefault()
        {
            return ReaderWM._ReaderEngineAPI.ResetReaderToDefault();
        }

        public static int SeparatorEan128(int rw, ref int enable, ref int separator)
        {
            return ReaderWM._other.SeparatorEan128(rw, ref enable, ref separator);
        }

        /// <summary>
        /// Takes a bool rather than the read/write selector used by the setting calls.
        /// </summary>
        public static int SetActiveBcReader(bool enable)
        {
            return ReaderWM._ReaderEngineAPI.SetActiveBcReader(enable);
        }

        /// <summary>
        /// Twelve 2D symbology values in one call, forwarded to the 2D engine object.
        /// </summary>
        public static int Symbologies_2D_SE4500(int rw, ref int pdf417, ref int microPDF417, ref int code128Emulation, ref int dataMatrix, ref int dataMatrixInverse, ref int decodeMirrorImage, ref int maxiCode, ref int qrCode, ref int qrCodeInverse, ref int microQR, ref int azTech, ref int azTechInverse)
        {
            return ReaderWM._engine2D_SE4500.Symbologies_2D_SE4500(rw, ref pdf417, ref microPDF417, ref code128Emulation, ref dataMatrix, ref dataMatrixInverse, ref decodeMirrorImage, ref maxiCode, ref qrCode, ref qrCodeInverse, ref microQR, ref azTech, ref azTechInverse);
        }

        /// <summary>
        /// Redundancy, security level and inter-character gap, in the order ConfigureModule_2D
        /// passes them.
        /// </summary>
        public static int SymbologySecurityLevel_2D_SE4500(int rw, ref int redundancy, ref int securityLevel, ref int interCharGapSize)
        {
            return ReaderWM._engine2D_SE4500.SymbologySecurityLevel_2D_SE4500(rw, ref redundancy, ref securityLevel, ref interCharGapSize);
        }

        /// <summary>
        /// The 1D UPC form takes fifteen values, ending with a security level; the 2D form below
        /// takes fourteen and lacks it.
        /// </summary>
        public static int Upc_1D_SE955(int rw, ref int enableUPC_A, ref int enableUPC_E, ref int enableUPC_E1, ref int UPC_EAN_JAN_decodeSupplementals, ref int UPC_EAN_JAN_supplementalsRedundancy, ref int transmitUPC_AcheckDigit, ref int transmitUPC_EcheckDigit, ref int transmitUPC_E1checkDigit, ref int preambleUPC_A, ref int preambleUPC_E, ref int preambleUPC_E1, ref int convertUPC_EtoA, ref int convertUPC_E1ToA, ref int uccCouponExtendedCode, ref int upcEanSecurityLevel)
        {
            return ReaderWM._engine1D_SE955.Upc_1D_SE955(rw, ref enableUPC_A, ref enableUPC_E, ref enableUPC_E1, ref UPC_EAN_JAN_decodeSupplementals, ref UPC_EAN_JAN_supplementalsRedundancy, ref transmitUPC_AcheckDigit, ref transmitUPC_EcheckDigit, ref transmitUPC_E1checkDigit, ref preambleUPC_A, ref preambleUPC_E, ref preambleUPC_E1, ref convertUPC_EtoA, ref convertUPC_E1ToA, ref uccCouponExtendedCode, ref upcEanSecurityLevel);
        }

        public static int Upc_2D_SE4500(int rw, ref int enableUPC_A, ref int enableUPC_E, ref int enableUPC_E1, ref int UPC_EAN_JAN_decodeSupplementals, ref int UPC_EAN_JAN_supplementalsRedundancy, ref int transmitUPC_AcheckDigit, ref int transmitUPC_EcheckDigit, ref int transmitUPC_E1checkDigit, ref int preambleUPC_A, ref int preambleUPC_E, ref int preambleUPC_E1, ref int convertUPC_EtoA, ref int convertUPC_E1ToA, ref int uccCouponExtendedCode)
        {
            return ReaderWM._engine2D_SE4500.Upc_2D_SE4500(rw, ref enableUPC_A, ref enableUPC_E, ref enableUPC_E1, ref UPC_EAN_JAN_decodeSupplementals, ref UPC_EAN_JAN_supplementalsRedundancy, ref transmitUPC_AcheckDigit, ref transmitUPC_EcheckDigit, ref transmitUPC_E1checkDigit, ref preambleUPC_A, ref preambleUPC_E, ref preambleUPC_E1, ref convertUPC_EtoA, ref convertUPC_E1ToA, ref uccCouponExtendedCode);
        }

        /// <summary>
        /// The 1D form takes seven values, including scan angle, redundancy and aim duration; the
        /// 2D form below takes only laser time, same-symbol timeout and trigger mode.
        /// </summary>
        public static int UserPreferences_1D_SE955(int rw, ref int laserOnTime, ref int scanAngle, ref int timeoutBetweenSameSymbol, ref int redundancyLabel, ref int bidirectionalRedundancy, ref int aimDuration, ref int triggerMode)
        {
            return ReaderWM._engine1D_SE955.UserPreferences_1D_SE955(rw, ref laserOnTime, ref scanAngle, ref timeoutBetweenSameSymbol, ref redundancyLabel, ref bidirectionalRedundancy, ref aimDuration, ref triggerMode);
        }

        public static int UserPreferences_2D_SE4500(int rw, ref int laserOnTime, ref int timeoutBetweenSameSymbol, ref int triggerMode)
        {
            return ReaderWM._engine2D_SE4500.UserPreferences_2D_SE4500(rw, ref laserOnTime, ref timeoutBetweenSameSymbol, ref triggerMode);
        }
    }
}
