/*
 * Binds the native settings calls of two 1D scan engines and wraps each in a public method with
 * the same name and parameter list, so callers pass their own variables by reference and get back
 * a 0/1 status. Each wrapper hands its arguments straight to the matching export in a private
 * nested Native class. It then routes the native return value through Result, which stores it in
 * the class's static errCode before collapsing it. The two classes keep separate errCode fields,
 * so GetErrorCode must be asked of the class whose call failed, before any other call of that
 * class replaces the value. For several symbologies the SM1 calls take fewer values than their
 * SE965 counterparts, so the two engines cannot share argument lists.
 */
using System.Runtime.InteropServices;

namespace Reader
{
    // The settings of the 1D engines SE965 and SM1, read (rw 0x72) or written (rw 0x77) through the
    // Windows Mobile reader DLL (ReaderDllMobile.dll), each call with the values in the order the
    // engine keeps them. Return as the SE955 / SE4500 wrappers (RAPI_EXE.ReaderTool): 0 done, 1 failed.

    /// <summary>The 1D laser engine SE965.</summary>
    internal class engine1D_SE965
    {
        /// <summary>
        /// Shared by every wrapper of this class and rewritten on each call, success included.
        /// After a failing Code39 call followed by a working Code93 call, it reads 0 again.
        /// </summary>
        private static int errCode = 0;
        /// <summary>The native result of the last call that failed (0 after a call that worked).</summary>
        public static int GetErrorCode() { return errCode; }

        /// <summary>0 from the engine: 0 (done); else its code is kept for GetErrorCode and 1 comes back.</summary>
        static int Result(int native)
        {
            // Stored before the test, so that a success also clears a code left by an earlier
            // failure.
            errCode = native;
            // Any nonzero result counts as failure, whether negative or positive: Result(0) gives
            // 0, while Result(-2) and Result(7) both give 1 and leave -2 or 7 in errCode.
            return native == 0 ? 0 : 1;
        }

        /// <summary>
        /// The raw entry points stay private here, so every outside call goes through Result. With
        /// no EntryPoint given, each one binds to the export whose name equals the method name, and
        /// arguments are matched by position only. Renaming a method or reordering its ref
        /// parameters would bind another export or put values in the wrong slots, with no compile
        /// error.
        /// </summary>
        static class Native
        {
            /// <summary>
            /// Each ref int is marshalled as a pointer to a 32-bit integer, so the native side
            /// reads the caller's variable and can write back into it during the same call; whether
            /// this is a read or a write is chosen by rw alone.
            /// </summary>
            [DllImport("ReaderDllMobile.dll")]
            public static extern int UserPreferences_1D_SE965(int rw, ref int decodeTimeout, ref int scanAngle, ref int timeoutBetweenSameSymbol, ref int redundancy, ref int securityLevel, ref int interCharDelay, ref int scanMode);
            [DllImport("ReaderDllMobile.dll")]
            public static extern int MiscellaneousOption_1D_SE965(int rw, ref int aimCodeIdType, ref int modifierType);
            [DllImport("ReaderDllMobile.dll")]
            public static extern int Codabar_1D_SE965(int rw, ref int enable, ref int length1, ref int length2, ref int clsiEditing, ref int notisEditing);
            [DllImport("ReaderDllMobile.dll")]
            public static extern int Code11_1D_SE965(int rw, ref int enable, ref int checkDigits, ref int transmitCheckDigit, ref int length1, ref int length2);
            /// <summary>
            /// Nine values for SE965; the SM1 form of this call has no trioptic slot and takes
            /// eight.
            /// </summary>
            [DllImport("ReaderDllMobile.dll")]
            public static extern int Code39_1D_SE965(int rw, ref int enable, ref int trioptic, ref int convertToCode32, ref int code32Prefix, ref int checkDigitVerify, ref int transmitCheckDigit, ref int fullAscii, ref int length1, ref int length2);
            [DllImport("ReaderDllMobile.dll")]
            public static extern int Code93_1D_SE965(int rw, ref int enable, ref int length1, ref int length2);
            [DllImport("ReaderDllMobile.dll")]
            public static extern int Code128_1D_SE965(int rw, ref int enableCode128, ref int enableGS1128, ref int enableISBT128);
            [DllImport("ReaderDllMobile.dll")]
            public static extern int Chinese2Of5_1D_SE965(int rw, ref int enable);
            [DllImport("ReaderDllMobile.dll")]
            public static extern int GS1_DataBar_1D_SE965(int rw, ref int enableOmni, ref int enableLimited, ref int enableExpanded, ref int convertToUpcEan);
            [DllImport("ReaderDllMobile.dll")]
            public static extern int Industrial2Of5_1D_SE965(int rw, ref int enable, ref int length1, ref int length2);
            [DllImport("ReaderDllMobile.dll")]
            public static extern int Interleaved2Of5_1D_SE965(int rw, ref int enable, ref int length1, ref int length2, ref int checkDigitVerify, ref int transmitCheckDigit, ref int convertToEan13);
            [DllImport("ReaderDllMobile.dll")]
            public static extern int Msi_1D_SE965(int rw, ref int enable, ref int length1, ref int length2, ref int checkDigits, ref int transmitCheckDigit, ref int checkDigitAlgorithm);
            /// <summary>
            /// Fifteen values, the last two being couponExtendedCode and securityLevel, which the
            /// SM1 form of this call does not take.
            /// </summary>
            [DllImport("ReaderDllMobile.dll")]
            public static extern int Upc_1D_SE965(int rw, ref int enableUpcA, ref int enableUpcE, ref int enableUpcE1, ref int decodeSupplementals, ref int supplementalsRedundancy, ref int transmitUpcACheckDigit, ref int transmitUpcECheckDigit, ref int transmitUpcE1CheckDigit, ref int preambleUpcA, ref int preambleUpcE, ref int preambleUpcE1, ref int convertUpcEToA, ref int convertUpcE1ToA, ref int couponExtendedCode, ref int securityLevel);
            /// <summary>
            /// Bound to the export named exactly AimMode_1D, without the engine suffix that the
            /// other calls carry.
            /// </summary>
            [DllImport("ReaderDllMobile.dll")]
            public static extern int AimMode_1D(int rw, ref int enable, ref int aimTimeout);
        }

        /// <summary>
        /// These wrappers have no try/catch. If the DLL or an export cannot be found, the runtime
        /// throws at the first call and the exception reaches the caller instead of a 1, and
        /// errCode keeps its previous value because Result is never reached.
        /// </summary>
        public static int UserPreferences_1D_SE965(int rw, ref int decodeTimeout, ref int scanAngle, ref int timeoutBetweenSameSymbol, ref int redundancy, ref int securityLevel, ref int interCharDelay, ref int scanMode)
        {
            return Result(Native.UserPreferences_1D_SE965(rw, ref decodeTimeout, ref scanAngle, ref timeoutBetweenSameSymbol, ref redundancy, ref securityLevel, ref interCharDelay, ref scanMode));
        }

        public static int MiscellaneousOption_1D_SE965(int rw, ref int aimCodeIdType, ref int modifierType)
        {
            return Result(Native.MiscellaneousOption_1D_SE965(rw, ref aimCodeIdType, ref modifierType));
        }

        public static int Codabar_1D_SE965(int rw, ref int enable, ref int length1, ref int length2, ref int clsiEditing, ref int notisEditing)
        {
            return Result(Native.Codabar_1D_SE965(rw, ref enable, ref length1, ref length2, ref clsiEditing, ref notisEditing));
        }

        public static int Code11_1D_SE965(int rw, ref int enable, ref int checkDigits, ref int transmitCheckDigit, ref int length1, ref int length2)
        {
            return Result(Native.Code11_1D_SE965(rw, ref enable, ref checkDigits, ref transmitCheckDigit, ref length1, ref length2));
        }

        /// <summary>
        /// Argument order here mirrors the Native declaration one for one. A caller that swaps two
        /// locals, such as length1 and length2, gets no error, only the wrong setting.
        /// </summary>
        public static int Code39_1D_SE965(int rw, ref int enable, ref int trioptic, ref int convertToCode32, ref int code32Prefix, ref int checkDigitVerify, ref int transmitCheckDigit, ref int fullAscii, ref int length1, ref int length2)
        {
            return Result(Native.Code39_1D_SE965(rw, ref enable, ref trioptic, ref convertToCode32, ref code32Prefix, ref checkDigitVerify, ref transmitCheckDigit, ref fullAscii, ref length1, ref length2));
        }

        public static int Code93_1D_SE965(int rw, ref int enable, ref int length1, ref int length2)
        {
            return Result(Native.Code93_1D_SE965(rw, ref enable, ref length1, ref length2));
        }

        public static int Code128_1D_SE965(int rw, ref int enableCode128, ref int enableGS1128, ref int enableISBT128)
        {
            return Result(Native.Code128_1D_SE965(rw, ref enableCode128, ref enableGS1128, ref enableISBT128));
        }

        public static int Chinese2Of5_1D_SE965(int rw, ref int enable)
        {
            return Result(Native.Chinese2Of5_1D_SE965(rw, ref enable));
        }

        public static int GS1_DataBar_1D_SE965(int rw, ref int enableOmni, ref int enableLimited, ref int enableExpanded, ref int convertToUpcEan)
        {
            return Result(Native.GS1_DataBar_1D_SE965(rw, ref enableOmni, ref enableLimited, ref enableExpanded, ref convertToUpcEan));
        }

        public static int Industrial2Of5_1D_SE965(int rw, ref int enable, ref int length1, ref int length2)
        {
            return Result(Native.Industrial2Of5_1D_SE965(rw, ref enable, ref length1, ref length2));
        }

        public static int Interleaved2Of5_1D_SE965(int rw, ref int enable, ref int length1, ref int length2, ref int checkDigitVerify, ref int transmitCheckDigit, ref int convertToEan13)
        {
            return Result(Native.Interleaved2Of5_1D_SE965(rw, ref enable, ref length1, ref length2, ref checkDigitVerify, ref transmitCheckDigit, ref convertToEan13));
        }

        public static int Msi_1D_SE965(int rw, ref int enable, ref int length1, ref int length2, ref int checkDigits, ref int transmitCheckDigit, ref int checkDigitAlgorithm)
        {
            return Result(Native.Msi_1D_SE965(rw, ref enable, ref length1, ref length2, ref checkDigits, ref transmitCheckDigit, ref checkDigitAlgorithm));
        }

        /// <summary>
        /// Even to change a single UPC setting, a caller passes all fifteen variables, since the
        /// export takes them together in one call.
        /// </summary>
        public static int Upc_1D_SE965(int rw, ref int enableUpcA, ref int enableUpcE, ref int enableUpcE1, ref int decodeSupplementals, ref int supplementalsRedundancy, ref int transmitUpcACheckDigit, ref int transmitUpcECheckDigit, ref int transmitUpcE1CheckDigit, ref int preambleUpcA, ref int preambleUpcE, ref int preambleUpcE1, ref int convertUpcEToA, ref int convertUpcE1ToA, ref int couponExtendedCode, ref int securityLevel)
        {
            return Result(Native.Upc_1D_SE965(rw, ref enableUpcA, ref enableUpcE, ref enableUpcE1, ref decodeSupplementals, ref supplementalsRedundancy, ref transmitUpcACheckDigit, ref transmitUpcECheckDigit, ref transmitUpcE1CheckDigit, ref preambleUpcA, ref preambleUpcE, ref preambleUpcE1, ref convertUpcEToA, ref convertUpcE1ToA, ref couponExtendedCode, ref securityLevel));
        }

        /// <summary>
        /// Shares errCode with the symbology calls, so a failed aim call is reported by this
        /// class's GetErrorCode like any other.
        /// </summary>
        public static int AimMode_1D(int rw, ref int enable, ref int aimTimeout)
        {
            return Result(Native.AimMode_1D(rw, ref enable, ref aimTimeout));
        }
    }

    /// <summary>The 1D engine SM1.</summary>
    internal class engine1D_SM1
    {
        /// <summary>
        /// Separate from the errCode of engine1D_SE965, so a failure on one engine never shows in
        /// the other engine's GetErrorCode.
        /// </summary>
        private static int errCode = 0;
        /// <summary>The native result of the last call that failed (0 after a call that worked).</summary>
        public static int GetErrorCode() { return errCode; }

        /// <summary>0 from the engine: 0 (done); else its code is kept for GetErrorCode and 1 comes back.</summary>
        static int Result(int native)
        {
            // Same rule as in the SE965 Result: written on every call, so a success resets it to
            // 0.
            errCode = native;
            return native == 0 ? 0 : 1;
        }

        /// <summary>
        /// Same binding rules as the SE965 Native class: the method names and parameter order must
        /// match the exports exactly.
        /// </summary>
        static class Native
        {
            /// <summary>
            /// Four values against seven for SE965; this engine has no scanAngle, securityLevel or
            /// interCharDelay.
            /// </summary>
            [DllImport("ReaderDllMobile.dll")]
            public static extern int UserPreferences_1D_SM1(int rw, ref int decodeTimeout, ref int timeoutBetweenSameSymbol, ref int redundancy, ref int scanMode);
            [DllImport("ReaderDllMobile.dll")]
            public static extern int Codabar_1D_SM1(int rw, ref int enable, ref int length1, ref int length2, ref int clsiEditing, ref int notisEditing);
            /// <summary>
            /// Eight values, as in the SE965 call but without trioptic, so convertToCode32 is the
            /// second value here.
            /// </summary>
            [DllImport("ReaderDllMobile.dll")]
            public static extern int Code39_1D_SM1(int rw, ref int enable, ref int convertToCode32, ref int code32Prefix, ref int checkDigitVerify, ref int transmitCheckDigit, ref int fullAscii, ref int length1, ref int length2);
            [DllImport("ReaderDllMobile.dll")]
            public static extern int Code93_1D_SM1(int rw, ref int enable, ref int length1, ref int length2);
            [DllImport("ReaderDllMobile.dll")]
            public static extern int Code128_1D_SM1(int rw, ref int enableCode128, ref int enableGS1128, ref int enableISBT128);
            /// <summary>
            /// The only _Ex export and the only EAN/JAN call in either class. EAN-8, EAN-13 and
            /// Bookland are set here rather than through the UPC call.
            /// </summary>
            [DllImport("ReaderDllMobile.dll")]
            public static extern int EanJan_1D_SM1_Ex(int rw, ref int enableEan8, ref int enableEan13, ref int enableBookland, ref int decodeSupplementals, ref int supplementalsRedundancy, ref int ean8Extend, ref int couponExtendedCode, ref int securityLevel, ref int booklandIsbnFormat, ref int transmitEan13CheckDigit);
            /// <summary>
            /// Three values; the SE965 call adds convertToUpcEan as a fourth.
            /// </summary>
            [DllImport("ReaderDllMobile.dll")]
            public static extern int GS1_DataBar_1D_SM1(int rw, ref int enableOmni, ref int enableLimited, ref int enableExpanded);
            [DllImport("ReaderDllMobile.dll")]
            public static extern int Industrial2Of5_1D_SM1(int rw, ref int enable, ref int length1, ref int length2);
            /// <summary>
            /// Five values, with no convertToEan13 slot as in the SE965 form.
            /// </summary>
            [DllImport("ReaderDllMobile.dll")]
            public static extern int Interleaved2Of5_1D_SM1(int rw, ref int enable, ref int length1, ref int length2, ref int checkDigitVerify, ref int transmitCheckDigit);
            [DllImport("ReaderDllMobile.dll")]
            public static extern int Msi_1D_SM1(int rw, ref int enable, ref int length1, ref int length2, ref int checkDigits, ref int transmitCheckDigit, ref int checkDigitAlgorithm);
            /// <summary>
            /// Thirteen values, ending at convertUpcE1ToA. The SE965 form adds couponExtendedCode
            /// and securityLevel; parameters with those names appear in EanJan_1D_SM1_Ex here.
            /// </summary>
            [DllImport("ReaderDllMobile.dll")]
            public static extern int Upc_1D_SM1(int rw, ref int enableUpcA, ref int enableUpcE, ref int enableUpcE1, ref int decodeSupplementals, ref int supplementalsRedundancy, ref int transmitUpcACheckDigit, ref int transmitUpcECheckDigit, ref int transmitUpcE1CheckDigit, ref int preambleUpcA, ref int preambleUpcE, ref int preambleUpcE1, ref int convertUpcEToA, ref int convertUpcE1ToA);
        }

        /// <summary>
        /// Like every wrapper, returns 0 or 1 and leaves the native code in errCode; the four
        /// variables are passed through unchanged and in order.
        /// </summary>
        public static int UserPreferences_1D_SM1(int rw, ref int decodeTimeout, ref int timeoutBetweenSameSymbol, ref int redundancy, ref int scanMode)
        {
            return Result(Native.UserPreferences_1D_SM1(rw, ref decodeTimeout, ref timeoutBetweenSameSymbol, ref redundancy, ref scanMode));
        }

        public static int Codabar_1D_SM1(int rw, ref int enable, ref int length1, ref int length2, ref int clsiEditing, ref int notisEditing)
        {
            return Result(Native.Codabar_1D_SM1(rw, ref enable, ref length1, ref length2, ref clsiEditing, ref notisEditing));
        }

        public static int Code39_1D_SM1(int rw, ref int enable, ref int convertToCode32, ref int code32Prefix, ref int checkDigitVerify, ref int transmitCheckDigit, ref int fullAscii, ref int length1, ref int length2)
        {
            return Result(Native.Code39_1D_SM1(rw, ref enable, ref convertToCode32, ref code32Prefix, ref checkDigitVerify, ref transmitCheckDigit, ref fullAscii, ref length1, ref length2));
        }

        public static int Code93_1D_SM1(int rw, ref int enable, ref int length1, ref int length2)
        {
            return Result(Native.Code93_1D_SM1(rw, ref enable, ref length1, ref length2));
        }

        public static int Code128_1D_SM1(int rw, ref int enableCode128, ref int enableGS1128, ref int enableISBT128)
        {
            return Result(Native.Code128_1D_SM1(rw, ref enableCode128, ref enableGS1128, ref enableISBT128));
        }

        /// <summary>
        /// Ten values; booklandIsbnFormat and then transmitEan13CheckDigit must stay last, in the
        /// order the Native declaration gives them.
        /// </summary>
        public static int EanJan_1D_SM1_Ex(int rw, ref int enableEan8, ref int enableEan13, ref int enableBookland, ref int decodeSupplementals, ref int supplementalsRedundancy, ref int ean8Extend, ref int couponExtendedCode, ref int securityLevel, ref int booklandIsbnFormat, ref int transmitEan13CheckDigit)
        {
            return Result(Native.EanJan_1D_SM1_Ex(rw, ref enableEan8, ref enableEan13, ref enableBookland, ref decodeSupplementals, ref supplementalsRedundancy, ref ean8Extend, ref couponExtendedCode, ref securityLevel, ref booklandIsbnFormat, ref transmitEan13CheckDigit));
        }

        public static int GS1_DataBar_1D_SM1(int rw, ref int enableOmni, ref int enableLimited, ref int enableExpanded)
        {
            return Result(Native.GS1_DataBar_1D_SM1(rw, ref enableOmni, ref enableLimited, ref enableExpanded));
        }

        public static int Industrial2Of5_1D_SM1(int rw, ref int enable, ref int length1, ref int length2)
        {
            return Result(Native.Industrial2Of5_1D_SM1(rw, ref enable, ref length1, ref length2));
        }

        public static int Interleaved2Of5_1D_SM1(int rw, ref int enable, ref int length1, ref int length2, ref int checkDigitVerify, ref int transmitCheckDigit)
        {
            return Result(Native.Interleaved2Of5_1D_SM1(rw, ref enable, ref length1, ref length2, ref checkDigitVerify, ref transmitCheckDigit));
        }

        public static int Msi_1D_SM1(int rw, ref int enable, ref int length1, ref int length2, ref int checkDigits, ref int transmitCheckDigit, ref int checkDigitAlgorithm)
        {
            return Result(Native.Msi_1D_SM1(rw, ref enable, ref length1, ref length2, ref checkDigits, ref transmitCheckDigit, ref checkDigitAlgorithm));
        }

        /// <summary>
        /// Performs no range check of its own on the thirteen values; they reach the export exactly
        /// as the caller set them.
        /// </summary>
        public static int Upc_1D_SM1(int rw, ref int enableUpcA, ref int enableUpcE, ref int enableUpcE1, ref int decodeSupplementals, ref int supplementalsRedundancy, ref int transmitUpcACheckDigit, ref int transmitUpcECheckDigit, ref int transmitUpcE1CheckDigit, ref int preambleUpcA, ref int preambleUpcE, ref int preambleUpcE1, ref int convertUpcEToA, ref int convertUpcE1ToA)
        {
            return Result(Native.Upc_1D_SM1(rw, ref enableUpcA, ref enableUpcE, ref enableUpcE1, ref decodeSupplementals, ref supplementalsRedundancy, ref transmitUpcACheckDigit, ref transmitUpcECheckDigit, ref transmitUpcE1CheckDigit, ref preambleUpcA, ref preambleUpcE, ref preambleUpcE1, ref convertUpcEToA, ref convertUpcE1ToA));
        }
    }
}
