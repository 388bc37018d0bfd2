using System;
using System.Text;
using System.Data;

namespace RAPI_EXE
{
    partial class ReaderTool
    {
         #region -- ID Value    

        /// <summary>
        /// Reader module identifiers, numbered 1 to 8 with no constant for 6; they are plain ints,
        /// not an enum, so any int is accepted wherever they are used.
        /// </summary>
        public const int ID_MOD_1D_SE955_E = 1;
        public const int ID_MOD_1D_SE955_I = 2;
        public const int ID_MOD_2D_SE4500 = 3;
        public const int ID_MOD_1D_SE965_E = 4;
        public const int ID_MOD_2D_SE4507 = 5;
        public const int ID_INTERMEC_2D_EX25 = 7;
        public const int ID_MOD_1D_SE1524 = 8;
        
        
        #endregion
        
        #region -- Enum structure Or Const Value Define
        

        /// <summary>
        /// Symbology codes: the single-symbology members run without a gap from 0x01 to 0x26, while
        /// the two group members at the end sit far apart at 0x2710 and 0x2711, which is 10000 and
        /// 10001 in decimal. Because the enum has explicit values, inserting a member in the middle
        /// does not shift the others, and the two group values can't collide with single-symbology
        /// codes added within that range.
        /// </summary>
        public enum SymbologyType
        {
            // 1DBarcodeType
            SYM_CodaBar = 0x01, SYM_Code11 = 0x02,
            SYM_Code39 = 0x03, SYM_TriopticCode39 = 0x04,
            SYM_Code93 = 0x05, SYM_Code128 = 0x06,
            SYM_GS1128 = 0x07, SYM_ISBT128 = 0x08,
            SYM_Chinese2Of5 = 0x09, SYM_Industrial2Of5 = 0x0a,
            SYM_Interleaved2Of5 = 0x0b, SYM_Matrix2Of5 = 0x0c,
            SYM_GS1DataBar14 = 0x0d, SYM_GS1DataBarExpanded = 0x0e,
            SYM_GS1DataBarLimited = 0x0F, SYM_Msi = 0x10,
            SYM_Ean8 = 0x11, SYM_Ean13 = 0x12, SYM_UccCoupon = 0x13, 
            SYM_UpcA = 0x14, SYM_UpcE = 0x15, SYM_UpcE1 = 0x16,
            SYM_Composite=0x17,
            // 2DBarcodeType
            SYM_USPostal = 0x18, SYM_UKPostal = 0x19,
            SYM_JapanPostal = 0x1A, SYM_AustralianPostal = 0x1B,
            SYM_DutchPostal = 0x1C, SYM_USPSPostal = 0x1D, 
            SYM_UPUFICSPostal = 0x1E, SYM_PDF417 = 0x1F,
            SYM_MicroPDF417 = 0x20, SYM_DataMatrix = 0x21,
            SYM_MaxiCode = 0x22, SYM_QRCode = 0x23,
            SYM_MicroQR = 0x24, SYM_Aztec = 0x25, SYM_Korean3Of5 = 0x26,

            SYM_1D = 0x2710, SYM_UPC = 0x2711
        }
        /// <summary>
        /// First preference layout, three ints. version and size travel in the struct itself and
        /// UserPreferences_Extend copies them verbatim into the native parameter struct; nothing in
        /// this file computes either value before a write, so they reach the native side as the
        /// caller set them.
        /// </summary>
        public struct UserPreferencesV1
        {
            public int version;
            public int size;
            public int illuminationPowerLevel;
        }
        /// <summary>
        /// Second layout: the first one with iAdaptiveScanning appended after
        /// illuminationPowerLevel, so the three leading fields keep their order and position.
        /// </summary>
        public struct UserPreferencesV2
        {
            public int version;
            public int size;
            public int illuminationPowerLevel;
            public int iAdaptiveScanning;
        }
        /// <summary>
        /// Third layout: the second one plus iPredefinedImagerSettings and iInitial1DSearchArea at
        /// the end. It is the only layout carrying all four settings fields, and its
        /// UserPreferences_Extend overload is the one that copies six fields in each direction.
        /// </summary>
        public struct UserPreferencesV3
        {
            public int version;
            public int size;
            public int illuminationPowerLevel;
            public int iAdaptiveScanning;
            public int iPredefinedImagerSettings;
            public int iInitial1DSearchArea;
        }
        #endregion --
        public const int CMD_MAXLEN = 1024;
        public const int DATA_MAXLEN = 4096;
        /// <summary>
        /// GetDecodeData returns this native code unchanged instead of folding it into 0, so a
        /// caller can tell this case apart from every other failed read, which comes back as 0.
        /// </summary>
        public const int E_KEYBOARDEMULATION_IS_OPEN = -200;
        /// <summary>
        /// The two rw values the wrappers compare against. Only a WRITE_PARAM call fills buffers
        /// from caller strings, and only a READ_PARAM call decodes buffers back into strings or
        /// copies struct fields back. Any other rw is still forwarded to the native call, but then
        /// no string or struct field is converted in either direction.
        /// </summary>
        public const int READ_PARAM = 0x72;
        public const int WRITE_PARAM = 0x77;
        /// <summary>
        /// Code page 0, the Windows ANSI code page constant, passed as the first argument to
        /// MultiByteToWideChar by both conversion helpers.
        /// </summary>
        public const int CP_ACP = 0;
        /// <summary>
        /// errCode and nativeResult are static and shared by every method in this class, so each call
        /// overwrites what the previous call left. The nested classes keep their own copies.
        /// </summary>
        private static int errCode = 0;
        private static int nativeResult = 0;
        public static bool fRet = false;
        /// <summary>
        /// OS snapshot built once by the static initializer from Environment.OSVersion. Every
        /// settings wrapper in the outer class reads Version.Major from it, so the choice between
        /// the ReaderCE and ReaderWM bindings is fixed for the life of the process.
        /// </summary>
        private static OperatingSystem opSys = new OperatingSystem(Environment.OSVersion.Platform, Environment.OSVersion.Version);
        /// <summary>
        /// Converts an ANSI byte buffer to a string with MultiByteToWideChar, using code page 0
        /// (CP_ACP) and no flags. The target is a buffer of input.Length chars, and the native
        /// call fills it in place.
        /// </summary>
        private static int ConvertByteToWideChar(byte[] input, ref string output)
        {          
            try
            {
                // Reset the shared status before the native call so a value left by an earlier
                // call is not read as this call's outcome.
                errCode = 0;
                nativeResult = 0;
                // One char slot per input byte bounds the output, since an ANSI byte sequence
                // never converts to more UTF-16 units than it has bytes; the native call fills
                // this array in place.
                Char[] cc = new Char[input.Length];
                
                nativeResult = ReaderWM._ReaderEngineAPI.MultiByteToWideChar(
                    CP_ACP,
                    0,
                    input,
                    input.Length,
                    cc,
                    cc.Length);
                // The count includes the trailing NUL that GetDecodeData appends to its input, so
                // a result of 1 means only that NUL was converted. That result and any negative
                // one are kept in errCode and reported as 1, and output keeps its prior value.
                if (nativeResult == 1 || nativeResult < 0)
                {
                    errCode = nativeResult;
                    return 1;
                }

                // Drop the converted trailing NUL. Example: a 6-byte input holding five
                // single-byte characters and a final 0 converts to 6 chars, so output receives a
                // 5-char string.
                output = new String(cc, 0, nativeResult - 1);
                return 0;
            }
            catch
            {
                // An exception is swallowed here and reported as 0, the same code as success, with
                // output left as it was and errCode still at the 0 set on entry.
                return 0;
            }
        }
        /// <summary>
        /// Truncates gstr in place at its first NUL character. A string without one, including an
        /// empty string, is left unchanged. Example: the characters A, B, NUL, C become AB. The
        /// native buffers are decoded whole, so this is the step that removes their zero padding.
        /// </summary>
        static void getsubstring(ref string gstr)
        {
            for (int i = 0; i < gstr.Length; i++)
            {
                if (gstr.Substring(i, 1) == "\0")
                {
                    gstr = gstr.Substring(0, i);
                    return;
                }
            }
        }

        /// <summary>
        /// Returns the native reader-type value when it is positive. Zero or a negative native
        /// result is kept in errCode and reported as 0, so 0 is the single failure value and the
        /// caller reads the reason from errCode.
        /// </summary>
        public static int GetBcReaderType()
        {
            try
            {
                errCode = 0;
                nativeResult = 0;
                // Major version above 5 selects the ReaderCE binding, 5 and below use ReaderWM.
                // The settings wrappers throughout this file branch on the same test against their
                // class's snapshot.
                if (opSys.Version.Major > 5)
                {
                    nativeResult = ReaderCE._ReaderEngineAPI.GetBcReaderType();
                }
                else
                {
                    nativeResult = ReaderWM._ReaderEngineAPI.GetBcReaderType();
                }
                if (nativeResult > 0)
                    return nativeResult;
                else
                {
                    errCode = nativeResult;
                    return 0;
                }
            }
            catch
            {
                // An exception also yields 0, with errCode still holding the 0 it was set to on
                // entry.
                return 0;
            }
        }

        /// <summary>
        /// Reads or writes the code ID list through a 512-byte buffer. On a successful read the
        /// buffer is appended to CodeIdStr, not assigned to it.
        /// </summary>
        public static int CustomizeCodeIdSet(int rw, ref int ListType, ref string CodeIdStr)
        {
            try
            {
                errCode = 0;
                nativeResult = 0;
                // 512 bytes hold 256 UTF-16 units. On a write, a CodeIdStr longer than 256 chars
                // makes GetBytes throw, which the catch turns into errCode 1 and a return of 1. A
                // null CodeIdStr on a write ends in the catch the same way.
                Byte[] wc = new Byte[512];
                if (rw == WRITE_PARAM)
                {
                    // Encoding.Unicode writes UTF-16 little-endian, two bytes per char; the buffer
                    // was zeroed by allocation, so everything after the string stays 0.
                    System.Text.Encoding.Unicode.GetBytes(CodeIdStr, 0, CodeIdStr.Length, wc, 0);
                }
                if (opSys.Version.Major > 5)
                {
                    // ListType goes by reference in both directions, so the value the native side
                    // leaves in it reaches the caller whether rw is a read or a write.
                    nativeResult = ReaderCE._ReaderEngineAPI.CustomizeCodeIdSet(rw, ref ListType, wc);
                }
                else
                {
                    nativeResult = ReaderWM._ReaderEngineAPI.CustomizeCodeIdSet(rw, ref ListType, wc);
                }
                if (nativeResult == 0)
                {
                    if (rw == READ_PARAM)
                    {
                        // Takes only the even-indexed bytes, the low byte of each UTF-16 unit, and
                        // decodes each as ASCII, so a byte above 127 becomes a question mark.
                        // Example: a buffer holding AB in UTF-16 appends A, B and then 254 NUL
                        // characters, 256 in all.
                        for (int i = 0; i < wc.Length; i += 2)
                        {
                            CodeIdStr = CodeIdStr + System.Text.Encoding.ASCII.GetString(wc, i, 1);
                        }
                        // Cutting at the first NUL removes the padding, 254 NULs in that example.
                        // Because the read appends rather than assigns, the result is the prior
                        // CodeIdStr followed by the read text, and a NUL already inside the prior
                        // value would cut there first.
                        getsubstring(ref CodeIdStr);
                    }
                    return 0;
                }
                else
                {
                    // A non-zero native code is kept and reported as 1; CodeIdStr is only touched
                    // on the successful read path above.
                    errCode = nativeResult;
                    return 1;
                }
            }
            catch
            {
                // Any exception, including one from GetBytes on an over-long or null string, is
                // recorded as errCode 1.
                errCode = 1;
                return 1;
            }
        }

        /// <summary>
        /// Seeds the settings DataSet with one default row in each reader table: general output
        /// options, per-symbology 1D and 2D options, and engine preferences. Every row gets the
        /// ProductName found in row 0, column 0 of the Device table. All these tables and columns
        /// must already exist; a missing table makes the name indexer return null and the next call
        /// on it throw, and there is no catch here. Each call adds rows, so calling it twice leaves
        /// two default rows in each table.
        /// </summary>
        public static void Reader_InitDataSet(DataSet temp_ds)
        {
            // Read once and reused for every row, so all seeded rows share one product key. An
            // empty Device table makes Rows[0] throw before any row is added.
            object productName = temp_ds.Tables["Device"].Rows[0][0];
            DataRow row;

            // One DataRow variable is reused for every table. NewRow builds a detached row with
            // that table's schema, the assignments fill it, and Rows.Add attaches it; columns not
            // assigned keep the column's default value.
            row = temp_ds.Tables["Reader"].NewRow();
            row["emulateKeyboardInput"] = 0;
            row["ProductName"] = productName;
            temp_ds.Tables["Reader"].Rows.Add(row);

            // Output-wide defaults: reader and keyboard emulation on, auto enter on, empty prefix
            // and suffix, good-read beep on, vibrator off, and the port option off with a baud
            // rate of 115200 stored alongside it.
            row = temp_ds.Tables["GENERAL"].NewRow();
            row["EnableReader"] = 1;
            row["KeyboardEmu"] = 1;
            row["AutoEnter"] = 1;
            row["AutoEnterChar"] = 1;
            row["PrefixStr"] = "";
            row["SuffixStr"] = "";
            row["DisplayCodeType"] = 0;
            row["DisplayCodeLength"] = 0;
            row["DisplayUid"] = 1;
            row["DisplayUserData"] = 0;
            row["Delimiter"] = 44;
            row["GoodReadBeep"] = 1;
            row["EnableVibrator"] = 0;
            row["VibrationTime"] = 2;
            row["LedDuration"] = 0;
            row["EnableSeparatorEan128"] = 0;
            row["SeparatorChar"] = 32;
            row["AddonsFlag"] = 0;
            row["AddonsEnable"] = 0;
            row["OpenComport3"] = 0;
            row["OpenComportBaudrate"] = 115200;
            row["ProductName"] = productName;
            temp_ds.Tables["GENERAL"].Rows.Add(row);

            // GS1-128 formatting starts disabled, with both AI marks at 0.
            row = temp_ds.Tables["GS1_128_Formatting"].NewRow();
            row["Enable"] = 0;
            row["AIMark1"] = 0;
            row["AIMark2"] = 0;
            row["ProductName"] = productName;
            temp_ds.Tables["GS1_128_Formatting"].Rows.Add(row);

            // The per-symbology prefix and suffix strings start empty for Code 128 and GS1-128.
            row = temp_ds.Tables["SymbologiesPrefixSuffix"].NewRow();
            row["Code128Prefix"] = "";
            row["Code128Suffix"] = "";
            row["GS1128Prefix"] = "";
            row["GS1128Suffix"] = "";
            row["ProductName"] = productName;
            temp_ds.Tables["SymbologiesPrefixSuffix"].Rows.Add(row);

            // The 1D symbology tables that have a length range share Length1 4 and Length2 55, and
            // each table with check-digit columns starts with verification and transmission off.
            row = temp_ds.Tables["Code11_1D"].NewRow();
            row["Enable"] = 1;
            row["CheckDigitVerification"] = 0;
            row["TransmitCheckDigit"] = 0;
            row["Length1"] = 4;
            row["Length2"] = 55;
            row["ProductName"] = productName;
            temp_ds.Tables["Code11_1D"].Rows.Add(row);

            row = temp_ds.Tables["Code39_1D"].NewRow();
            row["Enable"] = 1;
            row["Trioptic"] = 0;
            row["Code39ToCode32"] = 0;
            row["Code32Prefix"] = 0;
            row["CheckDigitVerification"] = 0;
            row["TransmitCheckDigit"] = 0;
            row["FullASCII"] = 0;
            row["Length1"] = 4;
            row["Length2"] = 55;
            row["ProductName"] = productName;
            temp_ds.Tables["Code39_1D"].Rows.Add(row);

            row = temp_ds.Tables["Code93_1D"].NewRow();
            row["Enable"] = 1;
            row["Length1"] = 4;
            row["Length2"] = 55;
            row["ProductName"] = productName;
            temp_ds.Tables["Code93_1D"].Rows.Add(row);

            // Code128_1D has no length columns and sets IsbtConcatenationRedundancy to 0, whereas
            // Code128_2D further down uses 10 and adds Length1 and Length2.
            row = temp_ds.Tables["Code128_1D"].NewRow();
            row["Enable"] = 1;
            row["UccEan128"] = 1;
            row["Isbt128"] = 1;
            row["EnableIsbtConcatenation"] = 0;
            row["IsbtConcatenationRedundancy"] = 0;
            row["ProductName"] = productName;
            temp_ds.Tables["Code128_1D"].Rows.Add(row);

            row = temp_ds.Tables["Codabar_1D"].NewRow();
            row["Enable"] = 1;
            row["Length1"] = 4;
            row["Length2"] = 55;
            row["ClsiEditing"] = 0;
            row["NotisEditing"] = 0;
            row["ProductName"] = productName;
            temp_ds.Tables["Codabar_1D"].Rows.Add(row);

            row = temp_ds.Tables["Discrete2Of5_1D"].NewRow();
            row["Enable"] = 1;
            row["Length1"] = 4;
            row["Length2"] = 55;
            row["ProductName"] = productName;
            temp_ds.Tables["Discrete2Of5_1D"].Rows.Add(row);

            row = temp_ds.Tables["Interleaved2Of5_1D"].NewRow();
            row["Enable"] = 1;
            row["Length1"] = 4;
            row["Length2"] = 55;
            row["CheckDigitVerification"] = 0;
            row["TransmitCheckDigit"] = 0;
            row["ConvertToEan13"] = 0;
            row["ProductName"] = productName;
            temp_ds.Tables["Interleaved2Of5_1D"].Rows.Add(row);

            row = temp_ds.Tables["Msi_1D"].NewRow();
            row["Enable"] = 1;
            row["Length1"] = 4;
            row["Length2"] = 55;
            row["CheckDigitVerification"] = 0;
            row["TransmitCheckDigit"] = 0;
            // MSI starts with CheckDigitAlgorithm 1, the same value the Msi_2D table uses.
            row["CheckDigitAlgorithm"] = 1;
            row["ProductName"] = productName;
            temp_ds.Tables["Msi_1D"].Rows.Add(row);

            row = temp_ds.Tables["Chinese2of5_1D"].NewRow();
            row["Enable"] = 1;
            row["ProductName"] = productName;
            temp_ds.Tables["Chinese2of5_1D"].Rows.Add(row);

            // EAN_JAN_1D and UPC_1D both carry a UpcEanSecurityLevel of 2 and a supplementals
            // redundancy of 10; their 2D counterparts keep the redundancy but have no
            // security-level column.
            row = temp_ds.Tables["EAN_JAN_1D"].NewRow();
            row["EnableEAN8_JAN8"] = 1;
            row["EnableEAN13_JAN13"] = 1;
            row["EnableBooklandEAN"] = 1;
            row["UPC_EAN_JAN_decodeSupplementals"] = 0;
            row["UPC_EAN_JAN_supplementalsRedundancy"] = 10;
            row["EAN8_JAN8_Extend"] = 0;
            row["UccCouponExtendedCode"] = 0;
            row["UpcEanSecurityLevel"] = 2;
            row["BooklandIsbnFormat"] = 0;
            row["TransmitEAN13CheckDigit"] = 1;
            row["ProductName"] = productName;
            temp_ds.Tables["EAN_JAN_1D"].Rows.Add(row);

            // All 1D miscellaneous output values start at 0, code ID, prefix and suffix values,
            // scan data format and the no-read message.
            row = temp_ds.Tables["MiscellaneousOption_1D"].NewRow();
            row["TransmitCodeIdChar"] = 0;
            row["PrefixValue"] = 0;
            row["SuffixValue1"] = 0;
            row["SuffixValue2"] = 0;
            row["ScanDataFormat"] = 0;
            row["SendNoReadMessage"] = 0;
            row["ProductName"] = productName;
            temp_ds.Tables["MiscellaneousOption_1D"].Rows.Add(row);

            row = temp_ds.Tables["RSS_1D"].NewRow();
            row["Rss14"] = 1;
            row["RssUmited"] = 1;
            row["RssExpanded"] = 1;
            row["ConvertToUPC_EAN"] = 0;
            row["ProductName"] = productName;
            temp_ds.Tables["RSS_1D"].Rows.Add(row);

            row = temp_ds.Tables["UPC_1D"].NewRow();
            row["EnableUPC_A"] = 1;
            row["EnableUPC_E"] = 1;
            row["EnableUPC_E1"] = 0;
            row["UPC_EAN_JAN_DecodeSupplementals"] = 0;
            row["UPC_EAN_JAN_SupplementalsRedundancy"] = 10;
            row["TransmitUPC_AcheckDigit"] = 1;
            row["TransmitUPC_EcheckDigit"] = 1;
            row["TransmitUPC_E1checkDigit"] = 1;
            row["PreambleUPC_A"] = 1;
            row["PreambleUPC_E"] = 1;
            row["PreambleUPC_E1"] = 1;
            row["ConvertUPC_EtoA"] = 0;
            row["ConvertUPC_E1ToA"] = 0;
            row["UccCouponExtendedCode"] = 0;
            row["LinearDecode"] = 0;
            row["UpcEanSecurityLevel"] = 2;
            row["ProductName"] = productName;
            temp_ds.Tables["UPC_1D"].Rows.Add(row);

            // One row keeps two scan-angle defaults, ScanAngle_SE955 at 6 and ScanAngle_SE965 at
            // 2, alongside a TriggerMode of 8, while the 2D preferences further down start with
            // TriggerMode 0.
            row = temp_ds.Tables["UserPreferences_1D"].NewRow();
            row["LaserOnTime"] = 30;
            row["ScanAngle_SE955"] = 6;
            row["ScanAngle_SE965"] = 2;
            row["TimeoutBetweenSameSymbol"] = 10;
            row["LinearCodeTypeSecurityLevels"] = 1;
            row["BidirectionalRedundancy"] = 0;
            row["TriggerMode"] = 8;
            row["ProductName"] = productName;
            temp_ds.Tables["UserPreferences_1D"].Rows.Add(row);

            // The 1D aim defaults use an AimingTimeout column, the 2D ones an AimingDuration
            // column, so the two tables are not interchangeable by column name.
            row = temp_ds.Tables["AimMode_1D"].NewRow();
            row["AimMode"] = 0;
            row["AimingTimeout"] = 0;
            row["ProductName"] = productName;
            temp_ds.Tables["AimMode_1D"].Rows.Add(row);

            // Adaptive scanning starts enabled for the 1D engine.
            row = temp_ds.Tables["AdaptiveScanning_1D"].NewRow();
            row["Enable"] = 1;
            row["ProductName"] = productName;
            temp_ds.Tables["AdaptiveScanning_1D"].Rows.Add(row);

            // QuietZoneLevel starts at 1, with the reduced quiet zone off for each of the four
            // listed symbologies.
            row = temp_ds.Tables["QuietZone_1D"].NewRow();
            row["QuietZoneLevel"] = 1;
            row["UPCReducedQuietZone"] = 0;
            row["Code128ReducedQuietZone"] = 0;
            row["Code39ReducedQuietZone"] = 0;
            row["I2Of5ReducedQuietZone"] = 0;
            row["ProductName"] = productName;
            temp_ds.Tables["QuietZone_1D"].Rows.Add(row);

            // The 2D tables repeat the 1D defaults for the shared symbologies, again with lengths
            // 4 to 55 and check digits neither verified nor transmitted.
            row = temp_ds.Tables["Code11_2D"].NewRow();
            row["Enable"] = 1;
            row["CheckDigitVerification"] = 0;
            row["TransmitCheckDigit"] = 0;
            row["Length1"] = 4;
            row["Length2"] = 55;
            row["ProductName"] = productName;
            temp_ds.Tables["Code11_2D"].Rows.Add(row);

            row = temp_ds.Tables["Code39_2D"].NewRow();
            row["Enable"] = 1;
            row["Trioptic"] = 0;
            row["Code39ToCode32"] = 0;
            row["Code32Prefix"] = 0;
            row["CheckDigitVerification"] = 0;
            row["TransmitCheckDigit"] = 0;
            row["FullASCII"] = 0;
            row["Length1"] = 4;
            row["Length2"] = 55;
            row["ProductName"] = productName;
            temp_ds.Tables["Code39_2D"].Rows.Add(row);

            row = temp_ds.Tables["Code93_2D"].NewRow();
            row["Enable"] = 1;
            row["Length1"] = 4;
            row["Length2"] = 55;
            row["ProductName"] = productName;
            temp_ds.Tables["Code93_2D"].Rows.Add(row);

            row = temp_ds.Tables["Code128_2D"].NewRow();
            row["Enable"] = 1;
            row["UccEan128"] = 1;
            row["Isbt128"] = 1;
            row["EnableIsbtConcatenation"] = 0;
            row["IsbtConcatenationRedundancy"] = 10;
            row["Length1"] = 4;
            row["Length2"] = 55;
            row["ProductName"] = productName;
            temp_ds.Tables["Code128_2D"].Rows.Add(row);

            row = temp_ds.Tables["Codabar_2D"].NewRow();
            row["Enable"] = 1;
            row["Length1"] = 4;
            row["Length2"] = 55;
            row["ClsiEditing"] = 0;
            row["NotisEditing"] = 0;
            row["ProductName"] = productName;
            temp_ds.Tables["Codabar_2D"].Rows.Add(row);

            // Composite defaults: CC-C on, CC-A/B and TLC39 off, UPC composite mode 1 and
            // emulation mode 0.
            row = temp_ds.Tables["Composite_2D"].NewRow();
            row["Cc_c"] = 1;
            row["Cc_ab"] = 0;
            row["Tlc39"] = 0;
            row["UpcCompositeMode"] = 1;
            row["UccEAN128EmulationMode"] = 0;
            row["ProductName"] = productName;
            temp_ds.Tables["Composite_2D"].Rows.Add(row);

            row = temp_ds.Tables["Discrete2Of5_2D"].NewRow();
            row["Enable"] = 1;
            row["Length1"] = 4;
            row["Length2"] = 55;
            row["ProductName"] = productName;
            temp_ds.Tables["Discrete2Of5_2D"].Rows.Add(row);

            row = temp_ds.Tables["EAN_JAN_2D"].NewRow();
            row["EnableEAN8_JAN8"] = 1;
            row["EnableEAN13_JAN13"] = 1;
            row["EnableBooklandEAN"] = 1;
            row["UPC_EAN_JAN_decodeSupplementals"] = 0;
            row["UPC_EAN_JAN_supplementalsRedundancy"] = 10;
            row["EAN8_JAN8_Extend"] = 0;
            row["UccCouponExtendedCode"] = 0;
            row["BooklandIsbnFormat"] = 0;
            row["EnableIssnEan"] = 0;
            row["TransmitEAN13CheckDigit"] = 1;
            row["ProductName"] = productName;
            temp_ds.Tables["EAN_JAN_2D"].Rows.Add(row);

            // Interleaved2Of5_2D adds a SecurityLevel of 1 that the 1D table lacks.
            row = temp_ds.Tables["Interleaved2Of5_2D"].NewRow();
            row["Enable"] = 1;
            row["Length1"] = 4;
            row["Length2"] = 55;
            row["CheckDigitVerification"] = 0;
            row["TransmitCheckDigit"] = 0;
            row["ConvertToEan13"] = 0;
            row["SecurityLevel"] = 1;
            row["ProductName"] = productName;
            temp_ds.Tables["Interleaved2Of5_2D"].Rows.Add(row);

            row = temp_ds.Tables["MiscellaneousOption_2D"].NewRow();
            row["TransmitCodeIdChar"] = 0;
            row["SendNoReadMessage"] = 0;
            row["ProductName"] = productName;
            temp_ds.Tables["MiscellaneousOption_2D"].Rows.Add(row);

            row = temp_ds.Tables["Msi_2D"].NewRow();
            row["Enable"] = 1;
            row["Length1"] = 4;
            row["Length2"] = 55;
            row["CheckDigitVerification"] = 0;
            row["TransmitCheckDigit"] = 0;
            row["CheckDigitAlgorithm"] = 1;
            row["ProductName"] = productName;
            temp_ds.Tables["Msi_2D"].Rows.Add(row);

            // Every postal symbology and both check-digit transmission flags start enabled.
            row = temp_ds.Tables["PostalCode_2D"].NewRow();
            row["UsPostnet"] = 1;
            row["UsPlanet"] = 1;
            row["TransmitUSCheckDigit"] = 1;
            row["UkPostal"] = 1;
            row["TransmitUKCheckDigit"] = 1;
            row["JapanPostal"] = 1;
            row["AustralianPostal"] = 1;
            row["DutchPostal"] = 1;
            row["ProductName"] = productName;
            temp_ds.Tables["PostalCode_2D"].Rows.Add(row);

            row = temp_ds.Tables["RSS_2D"].NewRow();
            row["Rss14"] = 1;
            row["RssUmited"] = 1;
            row["RssExpanded"] = 1;
            row["ConvertToUPC_EAN"] = 0;
            row["ProductName"] = productName;
            temp_ds.Tables["RSS_2D"].Rows.Add(row);

            row = temp_ds.Tables["UPC_2D"].NewRow();
            row["EnableUPC_A"] = 1;
            row["EnableUPC_E"] = 1;
            row["EnableUPC_E1"] = 0;
            row["UPC_EAN_JAN_DecodeSupplementals"] = 0;
            row["UPC_EAN_JAN_SupplementalsRedundancy"] = 10;
            row["TransmitUPC_AcheckDigit"] = 1;
            row["TransmitUPC_EcheckDigit"] = 1;
            row["TransmitUPC_E1checkDigit"] = 1;
            row["PreambleUPC_A"] = 1;
            row["PreambleUPC_E"] = 1;
            row["PreambleUPC_E1"] = 1;
            row["ConvertUPC_EtoA"] = 0;
            row["ConvertUPC_E1ToA"] = 0;
            row["UccCouponExtendedCode"] = 0;
            row["ProductName"] = productName;
            temp_ds.Tables["UPC_2D"].Rows.Add(row);

            // Matrix 2 of 5 appears only among the 2D tables and starts enabled with Redundancy 0.
            row = temp_ds.Tables["Matrix2Of5_2D"].NewRow();
            row["Enable"] = 1;
            row["Length1"] = 4;
            row["Length2"] = 55;
            row["Redundancy"] = 0;
            row["CheckDigitVerification"] = 0;
            row["TransmitCheckDigit"] = 0;
            row["ProductName"] = productName;
            temp_ds.Tables["Matrix2Of5_2D"].Rows.Add(row);

            row = temp_ds.Tables["Chinese2of5_2D"].NewRow();
            row["enable"] = 1;
            row["ProductName"] = productName;
            temp_ds.Tables["Chinese2of5_2D"].Rows.Add(row);

            // Among the 2D symbologies MicroPDF417 and Code 128 emulation start off, as do every
            // inverse option and mirror-image decoding; the remaining six start on. The column
            // order matches the argument order of Symbologies_2D_SE4500.
            row = temp_ds.Tables["Symbologies_2D"].NewRow();
            row["PDF417"] = 1;
            row["MicroPDF417"] = 0;
            row["Code128Emulation"] = 0;
            row["DataMatrix"] = 1;
            row["DataMatrixInverse"] = 0;
            row["DecodeMirrorImage"] = 0;
            row["MaxiCode"] = 1;
            row["QRCode"] = 1;
            row["QRCodeInverse"] = 0;
            row["MicroQR"] = 1;
            row["AzTech"] = 1;
            row["AzTechInverse"] = 0;
            row["ProductName"] = productName;
            temp_ds.Tables["Symbologies_2D"].Rows.Add(row);

            // Redundancy, SecurityLevel and InterCharGapSize are stored in the same order as the
            // arguments of SymbologySecurityLevel_2D_SE4500.
            row = temp_ds.Tables["SysbologySecurityLevel_2D"].NewRow();
            row["Redundancy"] = 1;
            row["SecurityLevel"] = 1;
            row["InterCharGapSize"] = 6;
            row["ProductName"] = productName;
            temp_ds.Tables["SysbologySecurityLevel_2D"].Rows.Add(row);

            // The 2D timeouts, 30 for the decode session and 10 between identical symbols, match
            // the 1D LaserOnTime of 30 and timeout of 10.
            row = temp_ds.Tables["UserPreferences_2D"].NewRow();
            row["DecodeSessionTimeout"] = 30;
            row["TimeoutBetweenSameSymbol"] = 10;
            row["TriggerMode"] = 0;
            row["ProductName"] = productName;
            temp_ds.Tables["UserPreferences_2D"].Rows.Add(row);

            // AimingDuration starts at 500 here, while the 1D aim table starts its timeout at 0.
            row = temp_ds.Tables["AimMode_2D"].NewRow();
            row["AimMode"] = 0;
            row["AimingDuration"] = 500;
            row["ProductName"] = productName;
            temp_ds.Tables["AimMode_2D"].Rows.Add(row);

            // Korean 3 of 5 starts disabled, unlike most of the 2D symbology tables above it.
            row = temp_ds.Tables["Korean3Of5_2D"].NewRow();
            row["Enable"] = 0;
            row["ProductName"] = productName;
            temp_ds.Tables["Korean3Of5_2D"].Rows.Add(row);

            row = temp_ds.Tables["Inverse1D_2D"].NewRow();
            row["Enable1DInverse"] = 0;
            row["ProductName"] = productName;
            temp_ds.Tables["Inverse1D_2D"].Rows.Add(row);

            row = temp_ds.Tables["ImageOptions_2D"].NewRow();
            row["DecodingIllumination"] = 1;
            row["DecodeAimingPattern"] = 1;
            row["ProductName"] = productName;
            temp_ds.Tables["ImageOptions_2D"].Rows.Add(row);

            // Display mode, pick-list mode, center decoding, Plessey and Telepen all start
            // disabled, with every numeric field at 0.
            row = temp_ds.Tables["DisplayMode_2D"].NewRow();
            row["Enable"] = 0;
            row["ProductName"] = productName;
            temp_ds.Tables["DisplayMode_2D"].Rows.Add(row);

            row = temp_ds.Tables["PickListMode_2D"].NewRow();
            row["Enable"] = 0;
            row["ProductName"] = productName;
            temp_ds.Tables["PickListMode_2D"].Rows.Add(row);

            row = temp_ds.Tables["CenterDecoding_2D"].NewRow();
            row["Enable"] = 0;
            row["CenterMode"] = 0;
            row["CenterDecodingTolerance"] = 0;
            row["ProductName"] = productName;
            temp_ds.Tables["CenterDecoding_2D"].Rows.Add(row);

            row = temp_ds.Tables["Plessey_2D"].NewRow();
            row["Enable"] = 0;
            row["UnconventionalStop"] = 0;
            row["length1"] = 0;
            row["length2"] = 0;
            row["TransmitCheckDigit"] = 0;
            row["ProductName"] = productName;
            temp_ds.Tables["Plessey_2D"].Rows.Add(row);

            row = temp_ds.Tables["Telepen_2D"].NewRow();
            row["Enable"] = 0;
            row["length1"] = 0;
            row["length2"] = 0;
            row["Format"] = 0;
            row["ProductName"] = productName;
            temp_ds.Tables["Telepen_2D"].Rows.Add(row);

            // Last table seeded. If any earlier table or column was missing, the exception stopped
            // the method before reaching here, and the rows already added stay in their tables.
            row = temp_ds.Tables["UserPreferences_Extend_2D"].NewRow();
            row["IlluminationPowerLevel"] = 64;
            row["PredefinedImagerSettings"] = 1;
            row["Initial1DSearchArea"] = 4;
            row["ProductName"] = productName;
            temp_ds.Tables["UserPreferences_Extend_2D"].Rows.Add(row);
        }

        /// <summary>
        /// Static wrappers for 2D engine settings. Each method forwards rw and its ref ints to the
        /// same-named entry of ReaderCE._engine2D_SE4500 or ReaderWM._engine2D_SE4500, returns 0
        /// when the native call returns 0 and 1 otherwise, and leaves the native code, or 1 after
        /// an exception, in this class's own errCode.
        /// </summary>
        public class engine2D_SE4500
        {
            /// <summary>
            /// These statics belong to this nested class only; no method here updates the outer
            /// class's errCode or nativeResult.
            /// </summary>
            private static int errCode = 0;
            private static int nativeResult = 0;
            /// <summary>
            /// A separate OS snapshot for this class, built the same way as the outer one, so both
            /// classes make the same binding choice.
            /// </summary>
            private static OperatingSystem opSys = new OperatingSystem(Environment.OSVersion.Platform, Environment.OSVersion.Version);
            private static PlatformID platform = opSys.Platform;

            /// <summary>
            /// Carries 14 UPC settings in one call. Unlike Upc_1D_SE955 it has no UPC/EAN security
            /// level argument, so the same argument list can't be passed to both engines.
            /// </summary>
            public static int Upc_2D_SE4500(int rw, 
                             ref int enableUpcA, ref int enableUpcE, ref int enableUpcE1,
                             ref int enableAddons, ref int addonsRedundancy,
                             ref int transmitUpcACheckDigit, ref int transmitUpcECheckDigit, ref int transmitUpcE1CheckDigit,
                             ref int preambleUpcA, ref int preambleUpcE, ref int preambleUpcE1,
                             ref int convertUpcEToA, ref int convertUpcE1ToA,
                             ref int uccCouponExtendedCode)
            {
                // rw is not checked here: both directions use the same native call, and every ref
                // argument is handed over by reference, so values the native side writes land
                // directly in the caller's variables.
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine2D_SE4500.Upc_2D_SE4500(rw,
                             ref enableUpcA, ref enableUpcE, ref enableUpcE1,
                             ref enableAddons, ref addonsRedundancy,
                             ref transmitUpcACheckDigit, ref transmitUpcECheckDigit, ref transmitUpcE1CheckDigit,
                             ref preambleUpcA, ref preambleUpcE, ref preambleUpcE1,
                             ref convertUpcEToA, ref convertUpcE1ToA,
                             ref uccCouponExtendedCode);
                    }
                    else
                    {
                        nativeResult = ReaderWM._engine2D_SE4500.Upc_2D_SE4500(rw,
                             ref enableUpcA, ref enableUpcE, ref enableUpcE1,
                             ref enableAddons, ref addonsRedundancy,
                             ref transmitUpcACheckDigit, ref transmitUpcECheckDigit, ref transmitUpcE1CheckDigit,
                             ref preambleUpcA, ref preambleUpcE, ref preambleUpcE1,
                             ref convertUpcEToA, ref convertUpcE1ToA,
                             ref uccCouponExtendedCode);

                    }
                    // Only exactly 0 counts as success; any other native value, positive or
                    // negative, is stored in errCode and reported as 1.
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    // errCode 1 marks an exception; a native result of 1 is stored the same way,
                    // so the value alone does not say which happened.
                    errCode = 1;
                    return 1;
                }
            }
        
            /// <summary>
            /// Nine EAN/JAN settings, ending with the ISSN flag. EanJan_2D_SE4500_Ex takes the same
            /// nine plus one more, so callers choose between the two entries by whether they need
            /// that tenth value.
            /// </summary>
            public static int EanJan_2D_SE4500(int rw,
                                ref int enableEanJan8, ref int enableEanJan13, ref int enableBooklandEan,
                                ref int enableAddons, ref int addonsRedundancy,
                                ref int enableEanJan8Extended,
                                ref int uccCouponExtendedCode,
                                ref int booklandIsbnFormat, 
                                ref int enableIssnEan)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine2D_SE4500.EanJan_2D_SE4500(rw,
                            ref enableEanJan8, ref enableEanJan13, ref enableBooklandEan,
                            ref enableAddons, ref addonsRedundancy,
                            ref enableEanJan8Extended,
                            ref uccCouponExtendedCode,
                            ref booklandIsbnFormat, 
                            ref enableIssnEan);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine2D_SE4500.EanJan_2D_SE4500(rw,
                            ref enableEanJan8, ref enableEanJan13, ref enableBooklandEan,
                            ref enableAddons, ref addonsRedundancy,
                            ref enableEanJan8Extended,
                            ref uccCouponExtendedCode,
                            ref booklandIsbnFormat, 
                            ref enableIssnEan);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
		
            /// <summary>
            /// The same nine settings plus transmitEAN13CheckDigit at the end, sent to the native
            /// _Ex entry; the EAN_JAN_2D defaults include a matching column, set to 1.
            /// </summary>
            public static int EanJan_2D_SE4500_Ex(int rw,
                                ref int enableEanJan8, ref int enableEanJan13, ref int enableBooklandEan,
                                ref int enableAddons, ref int addonsRedundancy,
                                ref int enableEanJan8Extended,
                                ref int uccCouponExtendedCode,
                                ref int booklandIsbnFormat, ref int enableIssnEan,
                                ref int transmitEAN13CheckDigit)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine2D_SE4500.EanJan_2D_SE4500_Ex(rw,
                            ref enableEanJan8, ref enableEanJan13, ref enableBooklandEan,
                            ref enableAddons, ref addonsRedundancy,
                            ref enableEanJan8Extended,
                            ref uccCouponExtendedCode,
                            ref booklandIsbnFormat, ref enableIssnEan, 
                            ref transmitEAN13CheckDigit);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine2D_SE4500.EanJan_2D_SE4500_Ex(rw,
                            ref enableEanJan8, ref enableEanJan13, ref enableBooklandEan,
                            ref enableAddons, ref addonsRedundancy,
                            ref enableEanJan8Extended,
                            ref uccCouponExtendedCode,
                            ref booklandIsbnFormat, ref enableIssnEan,
                            ref transmitEAN13CheckDigit);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }

            /// <summary>
            /// Code 39 settings including Trioptic, Code 32 conversion and its prefix, full ASCII
            /// and a length1 to length2 range. The parameter list matches Code39_1D_SE955 exactly,
            /// so the same variables can be passed to either engine.
            /// </summary>
            public static int Code39_2D_SE4500(int rw, 
                                    ref int enable, ref int enableTrioptic, 
                                    ref int convertToCode32, ref int prefixCode32, 
                                    ref int checkDigitVerification, ref int transmitCheckDigit, 
                                    ref int fullASCII, 
                                    ref int length1, ref int length2)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine2D_SE4500.Code39_2D_SE4500(rw,
                                    ref enable, ref enableTrioptic,
                                    ref convertToCode32, ref prefixCode32,
                                    ref checkDigitVerification, ref transmitCheckDigit,
                                    ref fullASCII,
                                    ref length1, ref length2);
   
                    }
                    else
                    {
                        nativeResult = ReaderWM._engine2D_SE4500.Code39_2D_SE4500(rw,
                                    ref enable, ref enableTrioptic,
                                    ref convertToCode32, ref prefixCode32,
                                    ref checkDigitVerification, ref transmitCheckDigit,
                                    ref fullASCII,
                                    ref length1, ref length2);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        
            /// <summary>
            /// Five Code 128 settings, two more than Code128_1D_SE955: the ISBT concatenation
            /// switch and its redundancy. No length range goes through this call.
            /// </summary>
            public static int Code128_2D_SE4500(int rw,
                                            ref int enable, ref int enableUccEan128, ref int enableISBT128,
                                            ref int enableIsbtConcatenation, ref int isbtConcatenationRedundancy)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine2D_SE4500.Code128_2D_SE4500(rw, 
                                            ref enable, ref enableUccEan128, ref enableISBT128,
                                            ref enableIsbtConcatenation, ref isbtConcatenationRedundancy);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine2D_SE4500.Code128_2D_SE4500(rw, 
                                            ref enable, ref enableUccEan128, ref enableISBT128,
                                            ref enableIsbtConcatenation, ref isbtConcatenationRedundancy);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        
            /// <summary>
            /// Enable flag with length1 and length2 only, all three passed by reference.
            /// </summary>
            public static int Code93_2D_SE4500(int rw, 
                                    ref int enable, 
                                    ref int length1, ref int length2)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine2D_SE4500.Code93_2D_SE4500(rw, 
                                    ref enable, 
                                    ref length1, ref length2);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine2D_SE4500.Code93_2D_SE4500(rw, 
                                    ref enable, 
                                    ref length1, ref length2);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        
            /// <summary>
            /// numberOfCheckDigits sits where most other wrappers take a verification flag; it is
            /// forwarded unchanged like the rest, with no range check on this side.
            /// </summary>
            public static int Code11_2D_SE4500(int rw, 
                                    ref int enable, ref int numberOfCheckDigits, ref int transmitCheckDigit, 
                                    ref int length1, ref int length2)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine2D_SE4500.Code11_2D_SE4500(rw, 
                                    ref enable, ref numberOfCheckDigits, ref transmitCheckDigit, 
                                    ref length1, ref length2);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine2D_SE4500.Code11_2D_SE4500(rw, 
                                    ref enable, ref numberOfCheckDigits, ref transmitCheckDigit, 
                                    ref length1, ref length2);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        
            /// <summary>
            /// Six Interleaved 2 of 5 settings; Interleaved2Of5_2D_SE4500_Ex below adds a security
            /// level as a seventh.
            /// </summary>
            public static int Interleaved2Of5_2D_SE4500(int rw,
                                                ref int enable, ref int length1, ref int length2,
                                                ref int checkDigitVerification, ref int transmitCheckDigit,
                                                ref int convertToEan13)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine2D_SE4500.Interleaved2Of5_2D_SE4500(rw, 
                                                ref enable, ref length1, ref length2,
                                                ref checkDigitVerification, ref transmitCheckDigit,
                                                ref convertToEan13);
   
                    }
                    else
                    {
                        nativeResult = ReaderWM._engine2D_SE4500.Interleaved2Of5_2D_SE4500(rw, 
                                                ref enable, ref length1, ref length2,
                                                ref checkDigitVerification, ref transmitCheckDigit,
                                                ref convertToEan13);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
		
            /// <summary>
            /// securityLeve is forwarded as the seventh setting to the native _Ex entry; the
            /// Interleaved2Of5_2D defaults store SecurityLevel 1 for it.
            /// </summary>
            public static int Interleaved2Of5_2D_SE4500_Ex(int rw,
                                                ref int enable, ref int length1, ref int length2,
                                                ref int checkDigitVerification, ref int transmitCheckDigit,
                                                ref int convertToEan13, ref int securityLeve)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine2D_SE4500.Interleaved2Of5_2D_SE4500_Ex(rw,
                                                ref enable, ref length1, ref length2,
                                                ref checkDigitVerification, ref transmitCheckDigit,
                                                ref convertToEan13, ref securityLeve);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine2D_SE4500.Interleaved2Of5_2D_SE4500_Ex(rw,
                                                ref enable, ref length1, ref length2,
                                                ref checkDigitVerification, ref transmitCheckDigit,
                                                ref convertToEan13, ref securityLeve);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }

            /// <summary>
            /// Enable flag with length1 and length2, the same shape as the Code 93 wrapper.
            /// </summary>
            public static int Industrial2Of5_2D_SE4500(int rw, 
                                                    ref int enable, ref int length1, ref int length2)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine2D_SE4500.Industrial2Of5_2D_SE4500(rw, 
                                                    ref enable, ref length1, ref length2);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine2D_SE4500.Industrial2Of5_2D_SE4500(rw, 
                                                    ref enable, ref length1, ref length2);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        
            /// <summary>
            /// Codabar enable and length range plus the CLSI and NOTIS editing flags, five values
            /// in one call.
            /// </summary>
            public static int Codabar_2D_SE4500(int rw, 
                                            ref int enable, ref int length1, ref int length2,
                                            ref int enableCLSIEditing, ref int enableNOTISEditing)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine2D_SE4500.Codabar_2D_SE4500(rw, 
                                            ref enable, ref length1, ref length2,
                                            ref enableCLSIEditing, ref enableNOTISEditing);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine2D_SE4500.Codabar_2D_SE4500(rw, 
                                            ref enable, ref length1, ref length2,
                                            ref enableCLSIEditing, ref enableNOTISEditing);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        
            /// <summary>
            /// Six MSI settings; checkDigitAlgorithm travels last, after the verification and
            /// transmission flags.
            /// </summary>
            public static int Msi_2D_SE4500(int rw, 
                                        ref int enable, ref int length1, ref int length2,
                                        ref int checkDigitVerification, ref int transmitCheckDigit,
                                        ref int checkDigitAlgorithm)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine2D_SE4500.Msi_2D_SE4500(rw, 
                                        ref enable, ref length1, ref length2,
                                        ref checkDigitVerification, ref transmitCheckDigit,
                                        ref checkDigitAlgorithm);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine2D_SE4500.Msi_2D_SE4500(rw, 
                                        ref enable, ref length1, ref length2,
                                        ref checkDigitVerification, ref transmitCheckDigit,
                                        ref checkDigitAlgorithm);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        
            /// <summary>
            /// Eight postal settings. The argument order differs from the PostalCode_2D column
            /// order, with transmitUKCheckDigit fourth and transmitUSCheckDigit last, so values
            /// must be mapped by name rather than by position.
            /// </summary>
            public static int PostalCode_2D_SE4500(int rw, 
                                                ref int enableUSPostnet, ref int enableUSPlanet, ref int enableUKPostal,
                                                ref int transmitUKCheckDigit, ref int enableJapanPostal, ref int enableAustralianPostal,
                                                ref int enableDutchPostal, ref int transmitUSCheckDigit)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine2D_SE4500.PostalCode_2D_SE4500(rw, 
                                                ref enableUSPostnet, ref enableUSPlanet, ref enableUKPostal,
                                                ref transmitUKCheckDigit, ref enableJapanPostal, ref enableAustralianPostal,
                                                ref enableDutchPostal, ref transmitUSCheckDigit);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine2D_SE4500.PostalCode_2D_SE4500(rw, 
                                                ref enableUSPostnet, ref enableUSPlanet, ref enableUKPostal,
                                                ref transmitUKCheckDigit, ref enableJapanPostal, ref enableAustralianPostal,
                                                ref enableDutchPostal, ref transmitUSCheckDigit);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        
            /// <summary>
            /// Four GS1 DataBar settings, the same list that GS1_DataBar_1D_SE955 takes.
            /// </summary>
            public static int GS1_DataBar_2D_SE4500(int rw, 
                                                ref int enableDataBarOmndirectional, ref int enableGS1_DataBarLimited,
                                                ref int transmitGS1_DataBarExpanded, ref int convertToUpcEan)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine2D_SE4500.GS1_DataBar_2D_SE4500(rw, 
                                                ref enableDataBarOmndirectional, ref enableGS1_DataBarLimited,
                                                ref transmitGS1_DataBarExpanded, ref convertToUpcEan);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine2D_SE4500.GS1_DataBar_2D_SE4500(rw, 
                                                ref enableDataBarOmndirectional, ref enableGS1_DataBarLimited,
                                                ref transmitGS1_DataBarExpanded, ref convertToUpcEan);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }

            }
            /// <summary>
            /// Six composite settings including enableBeepMode, which has no column in the
            /// Composite_2D defaults, so a caller filling arguments from that table has to supply
            /// it separately.
            /// </summary>
            public static int Composite_2D_SE4500(int rw,
                                                ref int enableCC_C, ref int enableCC_AB, ref int enableTLC39,
                                                ref int enableUpcMode, ref int enableBeepMode, ref int enableEmulationMode)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine2D_SE4500.Composite_2D_SE4500(rw,
                                                ref enableCC_C, ref enableCC_AB, ref enableTLC39,
                                                ref enableUpcMode, ref enableBeepMode, ref enableEmulationMode);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine2D_SE4500.Composite_2D_SE4500(rw, 
                                                ref enableCC_C, ref enableCC_AB, ref enableTLC39,
                                                ref enableUpcMode, ref enableBeepMode, ref enableEmulationMode);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }

            /// <summary>
            /// Twelve 2D symbology flags in one call, in the same order as the Symbologies_2D
            /// columns. A write sends all twelve, so changing one needs the other eleven supplied,
            /// for example from a prior read into the same variables.
            /// </summary>
            public static int Symbologies_2D_SE4500(int rw, 
                                                ref int enablePDF417, ref int enableMicroPDF417, ref int enableCode128Emulation,
                                                ref int enableDataMatrix, ref int dataMatrixInverse, ref int decodeMirrorImage,
                                                ref int enableMaxiCode, ref int enableQRCode, ref int enableQRCodeInverse,
                                                ref int enableMicroQR, ref int enableAztec, ref int enableAztecInverse)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine2D_SE4500.Symbologies_2D_SE4500(rw, 
                                                ref enablePDF417, ref enableMicroPDF417, ref enableCode128Emulation,
                                                ref enableDataMatrix, ref dataMatrixInverse, ref decodeMirrorImage,
                                                ref enableMaxiCode, ref enableQRCode, ref enableQRCodeInverse,
                                                ref enableMicroQR, ref enableAztec, ref enableAztecInverse);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine2D_SE4500.Symbologies_2D_SE4500(rw, 
                                                ref enablePDF417, ref enableMicroPDF417, ref enableCode128Emulation,
                                                ref enableDataMatrix, ref dataMatrixInverse, ref decodeMirrorImage,
                                                ref enableMaxiCode, ref enableQRCode, ref enableQRCodeInverse,
                                                ref enableMicroQR, ref enableAztec, ref enableAztecInverse);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }

            /// <summary>
            /// Three values in the same order as the SysbologySecurityLevel_2D columns: redundancy,
            /// security level and inter-character gap size.
            /// </summary>
            public static int SymbologySecurityLevel_2D_SE4500(int rw, 
                                                        ref int decodeRedundancy, ref int securityLevel, ref int interCharGapSize)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine2D_SE4500.SymbologySecurityLevel_2D_SE4500(rw, 
                                                        ref decodeRedundancy, ref securityLevel, ref interCharGapSize);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine2D_SE4500.SymbologySecurityLevel_2D_SE4500(rw, 
                                                        ref decodeRedundancy, ref securityLevel, ref interCharGapSize);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        
            /// <summary>
            /// Six Matrix 2 of 5 settings; redundancy sits between the length range and the
            /// check-digit flags.
            /// </summary>
            public static int Matrix2Of5_2D_SE4500(int rw, 
                                            ref int enable,
                                            ref int length1, ref int length2,
                                            ref int redundancy, ref int checkDigitVerification, ref int transmitCheckDigit)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine2D_SE4500.Matrix2Of5_2D_SE4500(rw, 
                                            ref enable,
                                            ref length1, ref length2,
                                            ref redundancy, ref checkDigitVerification, ref transmitCheckDigit);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine2D_SE4500.Matrix2Of5_2D_SE4500(rw, 
                                            ref enable,
                                            ref length1, ref length2,
                                            ref redundancy, ref checkDigitVerification, ref transmitCheckDigit);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        
            /// <summary>
            /// Single enable flag passed by reference.
            /// </summary>
            public static int Chinese2Of5_2D_SE4500(int rw, 
                                                ref int enable)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine2D_SE4500.Chinese2Of5_2D_SE4500(rw, 
                                                ref enable);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine2D_SE4500.Chinese2Of5_2D_SE4500(rw, 
                                                ref enable);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        
            /// <summary>
            /// Two flags, code ID transmission and the no-read message, the same pair
            /// MiscellaneousOption_1D_SE955 takes.
            /// </summary>
            public static int MiscellaneousOption_2D_SE4500(int rw, 
                                                        ref int transmitCodeIdChar, ref int sendNoReadMessage)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine2D_SE4500.MiscellaneousOption_2D_SE4500(rw, 
                                                        ref transmitCodeIdChar, ref sendNoReadMessage);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine2D_SE4500.MiscellaneousOption_2D_SE4500(rw, 
                                                        ref transmitCodeIdChar, ref sendNoReadMessage);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        
            /// <summary>
            /// Eighteen image settings in one call, covering decoding illumination and exposure,
            /// snapshot options and image file output. A write sends all of them, so changing one
            /// value needs the other seventeen supplied too, for example from a prior read into the
            /// same variables.
            /// </summary>
            public static int ImageOptions_2D_SE4500(int rw, 
                                                ref int enable,
                                                ref int enableWaitCursor, ref int decodingAutoExposure, ref int decodingIllumination,
                                                ref int decodeAimingPattern, ref int ledIllumination, ref int imageAutoExposure,
                                                ref int imageIllumination, ref int gain, ref int exposureTime, ref int snapshotModeTimeout,
                                                ref int snapshotAimPattern, 
                                                ref int imageResolution,ref int jpgImageOptions,
                                                ref int qualityValue, ref int jpgSizeValue, 
                                                ref int imageFileFormat, ref int bitsPerPixel)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine2D_SE4500.ImageOptions_2D_SE4500(rw, 
                                                ref enable,
                                                ref enableWaitCursor, ref decodingAutoExposure, ref decodingIllumination,
                                                ref decodeAimingPattern, ref ledIllumination, ref imageAutoExposure,
                                                ref imageIllumination, ref gain, ref exposureTime, ref snapshotModeTimeout,
                                                ref snapshotAimPattern,
                                                ref imageResolution, ref jpgImageOptions,
                                                ref qualityValue, ref jpgSizeValue,
                                                ref imageFileFormat, ref bitsPerPixel);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine2D_SE4500.ImageOptions_2D_SE4500(rw, 
                                                ref enable,
                                                ref enableWaitCursor, ref decodingAutoExposure, ref decodingIllumination,
                                                ref decodeAimingPattern, ref ledIllumination, ref imageAutoExposure,
                                                ref imageIllumination, ref gain, ref exposureTime, ref snapshotModeTimeout,
                                                ref snapshotAimPattern,
                                                ref imageResolution, ref jpgImageOptions,
                                                ref qualityValue, ref jpgSizeValue,
                                                ref imageFileFormat, ref bitsPerPixel);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        
            /// <summary>
            /// Three preference values forwarded in order; the native entry receives whatever the
            /// caller's three variables hold.
            /// </summary>
            public static int UserPreferences_2D_SE4500(int rw, 
                                                    ref int laserOnTime, ref int timeoutBetweenSameBarcode,
                                                    ref int triggerMode)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine2D_SE4500.UserPreferences_2D_SE4500(rw, 
                                                    ref laserOnTime, ref timeoutBetweenSameBarcode,
                                                    ref triggerMode);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine2D_SE4500.UserPreferences_2D_SE4500(rw, 
                                                    ref laserOnTime, ref timeoutBetweenSameBarcode,
                                                    ref triggerMode);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
		
            /// <summary>
            /// Single enable flag; the Korean3Of5_2D defaults start it at 0.
            /// </summary>
            public static int Korean3Of5_2D_SE4500(int rw, 
                                                    ref int enable)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine2D_SE4500.Korean3Of5_2D_SE4500(rw, 
                                                    ref enable);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine2D_SE4500.Korean3Of5_2D_SE4500(rw, 
                                                    ref enable);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
            /// <summary>
            /// Single flag for inverse 1D decoding on the 2D engine.
            /// </summary>
            public static int Inverse1D_2D_SE4500(int rw,
                                                    ref int enable1DInverse)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine2D_SE4500.Inverse1D_2D_SE4500(rw,
                                                    ref enable1DInverse);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine2D_SE4500.Inverse1D_2D_SE4500(rw,
                                                    ref enable1DInverse);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
		
            /// <summary>
            /// Single enable flag for pick-list mode, forwarded by reference.
            /// </summary>
            public static int PicklistMode_2D_SE4500(int rw, 
                                                    ref int enable)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine2D_SE4500.PicklistMode_2D_SE4500(rw, 
                                                    ref enable);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine2D_SE4500.PicklistMode_2D_SE4500(rw, 
                                                    ref enable);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
		
            /// <summary>
            /// Single enable flag; although the name carries no engine suffix, it goes through the
            /// _engine2D_SE4500 bindings like the rest of this class.
            /// </summary>
            public static int DisplayMode_2D(int rw, ref int enable)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine2D_SE4500.DisplayMode_2D(rw, ref enable);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine2D_SE4500.DisplayMode_2D(rw, ref enable);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        
            /// <summary>
            /// A single mode value; AimMode_1D in the 1D class takes an enable flag and a timeout
            /// instead.
            /// </summary>
            public static int AimMode(int rw, ref int mode)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine2D_SE4500.AimMode(rw, ref mode);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine2D_SE4500.AimMode(rw, ref mode);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
            /// <summary>
            /// Tolerance comes before Enable here, the reverse of the CenterDecoding_2D column
            /// order, and the table's CenterMode column has no argument in this call.
            /// </summary>
            public static int CenterDecoding(int rw, ref int Tolerance,
                                        ref int Enable)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine2D_SE4500.CenterDecoding(rw, ref Tolerance,
                                                    ref Enable);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine2D_SE4500.CenterDecoding(rw, ref Tolerance,
                                                    ref Enable);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        
        };
        /// <summary>
        /// The same wrapper pattern for 1D engine settings, dispatching to the _engine1D_SE955
        /// bindings of ReaderCE or ReaderWM and keeping its own errCode, nativeResult and OS
        /// snapshot.
        /// </summary>
        public class engine1D_SE955
        {
            private static OperatingSystem opSys = new OperatingSystem(Environment.OSVersion.Platform, Environment.OSVersion.Version);
            private static PlatformID platform = opSys.Platform;
            private static int errCode = 0;
            private static int nativeResult = 0;
            /// <summary>
            /// Seven 1D preference values including scanAngle and aimDuration. Only one scanAngle
            /// travels per call, while the UserPreferences_1D defaults keep two angle columns, so
            /// the caller decides which of them to pass.
            /// </summary>
            public static int UserPreferences_1D_SE955(int rw, 
                                                    ref int laserOnTime, ref int scanAngle, ref int timeoutBetweenSameBarcode, 
                                                    ref int redundancyLabel, ref int bidirectionalRedundancy, ref int aimDuration, 
                                                    ref int triggerMode)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine1D_SE955.UserPreferences_1D_SE955(rw,
                                                        ref laserOnTime, ref scanAngle, ref timeoutBetweenSameBarcode,
                                                        ref redundancyLabel, ref bidirectionalRedundancy, ref aimDuration,
                                                        ref triggerMode);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine1D_SE955.UserPreferences_1D_SE955(rw, 
                                                        ref laserOnTime, ref scanAngle, ref timeoutBetweenSameBarcode,
                                                        ref redundancyLabel, ref bidirectionalRedundancy, ref aimDuration,
                                                        ref triggerMode);
                    }
                    // Only exactly 0 counts as success here too; anything else is stored in this
                    // class's errCode and reported as 1.
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
            /// <summary>
            /// Fifteen UPC settings, the 14 of Upc_2D_SE4500 followed by upcEanSecurityLevel.
            /// </summary>
            public static int Upc_1D_SE955(int rw, 
                                        ref int enableUpcA, ref int enableUpcE, ref int enableUpcE1,
                                        ref int enableAddons, ref int addonsRedundancy,
                                        ref int transmitUpcACheckDigit, ref int transmitUpcECheckDigit, ref int transmitUpcE1CheckDigit,
                                        ref int preambleUpcA, ref int preambleUpcE, ref int preambleUpcE1,
                                        ref int convertUpcEToA, ref int convertUpcE1ToA,
                                        ref int uccCouponExtendedCode, ref int upcEanSecurityLevel)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine1D_SE955.Upc_1D_SE955(rw, 
                                        ref enableUpcA, ref enableUpcE, ref enableUpcE1,
                                        ref enableAddons, ref addonsRedundancy,
                                        ref transmitUpcACheckDigit, ref transmitUpcECheckDigit, ref transmitUpcE1CheckDigit,
                                        ref preambleUpcA, ref preambleUpcE, ref preambleUpcE1,
                                        ref convertUpcEToA, ref convertUpcE1ToA,
                                        ref uccCouponExtendedCode, ref upcEanSecurityLevel);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine1D_SE955.Upc_1D_SE955(rw, 
                                        ref enableUpcA, ref enableUpcE, ref enableUpcE1,
                                        ref enableAddons, ref addonsRedundancy,
                                        ref transmitUpcACheckDigit, ref transmitUpcECheckDigit, ref transmitUpcE1CheckDigit,
                                        ref preambleUpcA, ref preambleUpcE, ref preambleUpcE1,
                                        ref convertUpcEToA, ref convertUpcE1ToA,
                                        ref uccCouponExtendedCode, ref upcEanSecurityLevel);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        
            /// <summary>
            /// Nine EAN/JAN settings. The ninth slot differs from the 2D version:
            /// upcEanSecurityLevel and booklandIsbnFormat end this list where the 2D one ends with
            /// the ISBN format and ISSN flag.
            /// </summary>
            public static int EanJan_1D_SE955(int rw,
                                        ref int enableEanJan8, ref int enableEanJan13, ref int enableBooklandEan,
                                        ref int enableAddons, ref int addonsRedundancy,
                                        ref int enableEanJan8Extended,
                                        ref int uccCouponExtendedCode,
                                        ref int upcEanSecurityLevel,
                                        ref int booklandIsbnFormat)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine1D_SE955.EanJan_1D_SE955(rw,
                                        ref enableEanJan8, ref enableEanJan13, ref enableBooklandEan,
                                        ref enableAddons, ref addonsRedundancy,
                                        ref enableEanJan8Extended,
                                        ref uccCouponExtendedCode,
                                        ref upcEanSecurityLevel,
                                        ref booklandIsbnFormat);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine1D_SE955.EanJan_1D_SE955(rw,
                                        ref enableEanJan8, ref enableEanJan13, ref enableBooklandEan,
                                        ref enableAddons, ref addonsRedundancy,
                                        ref enableEanJan8Extended,
                                        ref uccCouponExtendedCode,
                                        ref upcEanSecurityLevel,
                                        ref booklandIsbnFormat);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
		
            /// <summary>
            /// The same nine settings plus transmitEAN13CheckDigit, sent to the native _Ex entry.
            /// </summary>
            public static int EanJan_1D_SE955_Ex(int rw,
                                        ref int enableEanJan8, ref int enableEanJan13, ref int enableBooklandEan,
                                        ref int enableAddons, ref int addonsRedundancy,
                                        ref int enableEanJan8Extended,
                                        ref int uccCouponExtendedCode,
                                        ref int upcEanSecurityLevel, ref int booklandIsbnFormat,
                                        ref int transmitEAN13CheckDigit)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine1D_SE955.EanJan_1D_SE955_Ex(rw,
                                        ref enableEanJan8, ref enableEanJan13, ref enableBooklandEan,
                                        ref enableAddons, ref addonsRedundancy,
                                        ref enableEanJan8Extended,
                                        ref uccCouponExtendedCode,
                                        ref upcEanSecurityLevel, ref booklandIsbnFormat,
                                        ref transmitEAN13CheckDigit);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine1D_SE955.EanJan_1D_SE955_Ex(rw,
                                        ref enableEanJan8, ref enableEanJan13, ref enableBooklandEan,
                                        ref enableAddons, ref addonsRedundancy,
                                        ref enableEanJan8Extended,
                                        ref uccCouponExtendedCode,
                                        ref upcEanSecurityLevel, ref booklandIsbnFormat,
                                        ref transmitEAN13CheckDigit);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }

            /// <summary>
            /// Code 39 settings with the same parameter list as Code39_2D_SE4500.
            /// </summary>
            public static int Code39_1D_SE955(int rw,
                                        ref int enable, ref int enableTrioptic,
                                        ref int convertToCode32, ref int prefixCode32,
                                        ref int checkDigitVerification, ref int transmitCheckDigit,
                                        ref int fullASCII,
                                        ref int length1, ref int length2)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine1D_SE955.Code39_1D_SE955(rw,
                                    ref enable, ref enableTrioptic,
                                    ref convertToCode32, ref prefixCode32,
                                    ref checkDigitVerification, ref transmitCheckDigit,
                                    ref fullASCII,
                                    ref length1, ref length2);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine1D_SE955.Code39_1D_SE955(rw,
                                    ref enable, ref enableTrioptic,
                                    ref convertToCode32, ref prefixCode32,
                                    ref checkDigitVerification, ref transmitCheckDigit,
                                    ref fullASCII,
                                    ref length1, ref length2);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        
            /// <summary>
            /// Enable flag with length1 and length2 only.
            /// </summary>
            public static int Code93_1D_SE955(int rw,
                                        ref int enable,
                                        ref int length1, ref int length2)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine1D_SE955.Code93_1D_SE955(rw,
                                        ref enable,
                                        ref length1, ref length2);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine1D_SE955.Code93_1D_SE955(rw,
                                        ref enable,
                                        ref length1, ref length2);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        
            /// <summary>
            /// Six Interleaved 2 of 5 settings; this class has no _Ex variant with a security
            /// level.
            /// </summary>
            public static int Interleaved2Of5_1D_SE955(int rw,
                                                ref int enable, ref int length1, ref int length2,
                                                ref int checkDigitVerification, ref int transmitCheckDigit,
                                                ref int convertToEan13)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine1D_SE955.Interleaved2Of5_1D_SE955(rw,
                                                ref enable, ref length1, ref length2,
                                                ref checkDigitVerification, ref transmitCheckDigit,
                                                ref convertToEan13);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine1D_SE955.Interleaved2Of5_1D_SE955(rw,
                                                ref enable, ref length1, ref length2,
                                                ref checkDigitVerification, ref transmitCheckDigit,
                                                ref convertToEan13);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }

            /// <summary>
            /// Enable flag with length1 and length2.
            /// </summary>
            public static int Industrial2Of5_1D_SE955(int rw,
                                                    ref int enable, ref int length1, ref int length2)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine1D_SE955.Industrial2Of5_1D_SE955(rw,
                                                    ref enable, ref length1, ref length2);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine1D_SE955.Industrial2Of5_1D_SE955(rw,
                                                    ref enable, ref length1, ref length2);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        
            /// <summary>
            /// Codabar enable, length range, and CLSI and NOTIS editing flags.
            /// </summary>
            public static int Codabar_1D_SE955(int rw,
                                            ref int enable, ref int length1, ref int length2,
                                            ref int enableCLSIEditing, ref int enableNOTISEditing)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine1D_SE955.Codabar_1D_SE955(rw,
                                            ref enable, ref length1, ref length2,
                                            ref enableCLSIEditing, ref enableNOTISEditing);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine1D_SE955.Codabar_1D_SE955(rw,
                                            ref enable, ref length1, ref length2,
                                            ref enableCLSIEditing, ref enableNOTISEditing);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        
            /// <summary>
            /// Six MSI settings ending with checkDigitAlgorithm.
            /// </summary>
            public static int Msi_1D_SE955(int rw,
                                        ref int enable, ref int length1, ref int length2,
                                        ref int checkDigitVerification, ref int transmitCheckDigit,
                                        ref int checkDigitAlgorithm)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine1D_SE955.Msi_1D_SE955(rw,
                                        ref enable, ref length1, ref length2,
                                        ref checkDigitVerification, ref transmitCheckDigit,
                                        ref checkDigitAlgorithm);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine1D_SE955.Msi_1D_SE955(rw,
                                        ref enable, ref length1, ref length2,
                                        ref checkDigitVerification, ref transmitCheckDigit,
                                        ref checkDigitAlgorithm);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        
            /// <summary>
            /// Four GS1 DataBar settings, the same list as the 2D wrapper.
            /// </summary>
            public static int GS1_DataBar_1D_SE955(int rw,
                                                ref int enableDataBarOmndirectional, ref int enableGS1_DataBarLimited,
                                                ref int transmitGS1_DataBarExpanded, ref int convertToUpcEan)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine1D_SE955.GS1_DataBar_1D_SE955(rw,
                                                ref enableDataBarOmndirectional, ref enableGS1_DataBarLimited,
                                                ref transmitGS1_DataBarExpanded, ref convertToUpcEan);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine1D_SE955.GS1_DataBar_1D_SE955(rw,
                                                ref enableDataBarOmndirectional, ref enableGS1_DataBarLimited,
                                                ref transmitGS1_DataBarExpanded, ref convertToUpcEan);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        
            /// <summary>
            /// Three Code 128 flags: enable, UCC/EAN-128 and ISBT 128, with no ISBT concatenation
            /// settings.
            /// </summary>
            public static int Code128_1D_SE955(int rw,
                                            ref int enable, ref int enableUccEan128, ref int enableISBT128)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine1D_SE955.Code128_1D_SE955(rw,
                                            ref enable, ref enableUccEan128, ref enableISBT128);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine1D_SE955.Code128_1D_SE955(rw,
                                            ref enable, ref enableUccEan128, ref enableISBT128);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        
            /// <summary>
            /// Code ID transmission and the no-read message flag.
            /// </summary>
            public static int MiscellaneousOption_1D_SE955(int rw,
                                                        ref int transmitCodeIdChar, ref int sendNoReadMessage)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine1D_SE955.MiscellaneousOption_1D_SE955(rw,
                                                        ref transmitCodeIdChar, ref sendNoReadMessage);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine1D_SE955.MiscellaneousOption_1D_SE955(rw,
                                                        ref transmitCodeIdChar, ref sendNoReadMessage);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        
            /// <summary>
            /// Single enable flag passed by reference.
            /// </summary>
            public static int Chinese2Of5_1D_SE955(int rw,
                                                ref int enable)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine1D_SE955.Chinese2Of5_1D_SE955(rw,
                                                ref enable);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine1D_SE955.Chinese2Of5_1D_SE955(rw,
                                                ref enable);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        
            /// <summary>
            /// Code 11 enable, number of check digits, transmission flag and length range.
            /// </summary>
            public static int Code11_1D_SE955(int rw,
                                        ref int enable, ref int numberOfCheckDigits, ref int transmitCheckDigit,
                                        ref int length1, ref int length2)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine1D_SE955.Code11_1D_SE955(rw,
                                        ref enable, ref numberOfCheckDigits, ref transmitCheckDigit,
                                        ref length1, ref length2);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine1D_SE955.Code11_1D_SE955(rw,
                                        ref enable, ref numberOfCheckDigits, ref transmitCheckDigit,
                                        ref length1, ref length2);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
            /// <summary>
            /// Aim enable flag and timeout, two values in one call.
            /// </summary>
            public static int AimMode_1D(int rw, ref int enable, ref int timeout)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._engine1D_SE955.AimMode_1D(rw, ref enable, ref timeout);

                    }
                    else
                    {
                        nativeResult = ReaderWM._engine1D_SE955.AimMode_1D(rw, ref enable, ref timeout);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        };
        public partial class other
        {
            /// <summary>
            /// Its own OS snapshot and status fields; the engine-API calls below, GetDecodeData,
            /// InitReader and the handle functions among them, record into these and not into the
            /// outer class's fields.
            /// </summary>
            private static OperatingSystem opSys = new OperatingSystem(Environment.OSVersion.Platform, Environment.OSVersion.Version);
            private static PlatformID platform = opSys.Platform;
            private static int errCode = 0;
            private static int nativeResult=0;

            /// <summary>
            /// The same NUL truncation as the outer helper, kept private to this class for the
            /// string-returning wrappers below.
            /// </summary>
            private static void getsubstring(ref string gstr)
            {
                for (int i = 0; i < gstr.Length; i++)
                {
                    if (gstr.Substring(i, 1) == "\0")
                    {
                        gstr = gstr.Substring(0, i);
                        return;
                    }
                }
            }

            /// <summary>
            /// Four notification settings, good-read beep, vibrator enable, vibration time and LED
            /// duration, forwarded by reference.
            /// </summary>
            public static int NotificationSettings(int rw, 
                                                ref int goodRead, ref int enableVibrator, 
                                                ref int vibrationTime, ref int ledDuration)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._other.NotificationSettings(rw, 
                                                ref goodRead, ref enableVibrator, 
                                                ref vibrationTime, ref ledDuration);

                    }
                    else
                    {
                        nativeResult = ReaderWM._other.NotificationSettings(rw, 
                                                ref goodRead, ref enableVibrator, 
                                                ref vibrationTime, ref ledDuration);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        
            /// <summary>
            /// Prefix and suffix cross in two 256-byte buffers, each sent with its full length. On
            /// a write the strings are ASCII-encoded, a non-ASCII char becoming a question mark,
            /// and a string longer than 256 chars or a null one makes GetBytes throw, giving
            /// errCode 1 and a return of 1. On a successful read both buffers are decoded whole and
            /// cut at the first NUL.
            /// </summary>
            public static int DataOutputSettings(int rw, 
                                            ref int enableKeyboardEmulation, ref int autoEnterWay, ref int autoEnterChar, 
                                            ref int showCodeType, ref int showCodeLen, ref string prefixCode, ref string suffixCode)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    // Buffers start zeroed, so a short prefix is followed by NUL padding on a
                    // write, and on a read any bytes the native side leaves alone decode as NUL.
                    Byte[] wc = new Byte[256];
                    Byte[] ws = new Byte[256];
                    if (rw == WRITE_PARAM)
                    {              
                        System.Text.Encoding.ASCII.GetBytes(prefixCode, 0, prefixCode.Length, wc, 0);
                        System.Text.Encoding.ASCII.GetBytes(suffixCode, 0, suffixCode.Length, ws, 0);
                    }
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._other.DataOutputSettings(rw, 
                                            ref enableKeyboardEmulation, ref autoEnterWay, ref autoEnterChar, 
                                            ref showCodeType, ref showCodeLen, wc, wc.Length, ws, ws.Length);

                    }
                    else
                    {
                        nativeResult = ReaderWM._other.DataOutputSettings(rw,
                                            ref enableKeyboardEmulation, ref autoEnterWay, ref autoEnterChar, 
                                            ref showCodeType, ref showCodeLen, wc, wc.Length, ws, ws.Length);                
                    }
                    if (nativeResult == 0)
                    {
                        // Strings are rebuilt only on a successful READ_PARAM call; after a write
                        // or a failure, prefixCode and suffixCode keep the caller's values.
                        if (rw == READ_PARAM)
                        {
                            prefixCode = System.Text.Encoding.ASCII.GetString(wc, 0, wc.Length);
                            getsubstring(ref prefixCode);
                            suffixCode = System.Text.Encoding.ASCII.GetString(ws, 0, ws.Length);
                            getsubstring(ref suffixCode);
                        }
                        return 0;
                    }
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        
            /// <summary>
            /// The same as DataOutputSettings with useDelim as a final ref int, sent to the native
            /// Ex entry; the buffer sizes and string rules are identical.
            /// </summary>
            public static int DataOutputSettingsEx(int rw, 
                                            ref int enableKeyboardEmulation, ref int autoEnterWay, ref int autoEnterChar, 
                                            ref int showCodeType, ref int showCodeLen, ref string prefixCode, ref string suffixCode,
                                            ref int useDelim)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    Byte[] wc = new Byte[256];
                    Byte[] ws = new Byte[256];
                    if (rw == WRITE_PARAM)
                    {
                        System.Text.Encoding.ASCII.GetBytes(prefixCode, 0, prefixCode.Length, wc, 0);
                        System.Text.Encoding.ASCII.GetBytes(suffixCode, 0, suffixCode.Length, ws, 0);
                    }
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._other.DataOutputSettingsEx(rw, 
                                            ref enableKeyboardEmulation, ref autoEnterWay, ref autoEnterChar, 
                                            ref showCodeType, ref showCodeLen, wc, wc.Length, ws, ws.Length, 
                                            ref useDelim);
                    }
                    else
                    {
                        nativeResult = ReaderWM._other.DataOutputSettingsEx(rw, 
                                            ref enableKeyboardEmulation, ref autoEnterWay, ref autoEnterChar, 
                                            ref showCodeType, ref showCodeLen, wc, wc.Length, ws, ws.Length, 
                                            ref useDelim);
                    }
                    if (nativeResult == 0)
                    {
                        if (rw == READ_PARAM)
                        {
                            prefixCode = System.Text.Encoding.ASCII.GetString(wc, 0, wc.Length);
                            getsubstring(ref prefixCode);
                            suffixCode = System.Text.Encoding.ASCII.GetString(ws, 0, ws.Length);
                            getsubstring(ref suffixCode);
                        }
                        return 0;
                    }
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
            /// <summary>
            /// The same conversion as the outer helper and likewise bound to the ReaderWM
            /// MultiByteToWideChar whatever the OS version, but an exception here sets errCode 1
            /// and returns 1 rather than 0.
            /// </summary>
            private static int ConvertByteToWideChar(byte[] input, ref string output)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    Char[] cc = new Char[input.Length];

                    nativeResult = ReaderWM._ReaderEngineAPI.MultiByteToWideChar(
                        CP_ACP,
                        0,
                        input,
                        input.Length,
                        cc,
                        cc.Length);
                    if (nativeResult == 1 || nativeResult < 0)
                    {
                        errCode = nativeResult;
                        return 1;
                    }

                    // Example: GetDecodeData passes 5 data bytes plus a final 0, so for
                    // single-byte characters the count is 6 and output gets a 5-char string.
                    output = new String(cc, 0, nativeResult - 1);
                    return 0;
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        
            /// <summary>
            /// Enable flag and separator value for GS1-128 output, both by reference.
            /// </summary>
            public static int SeparatorEan128(int rw, 
                                            ref int enable,ref int separator)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._other.SeparatorEan128(rw, 
                                            ref enable, ref separator);

                    }
                    else
                    {
                        nativeResult = ReaderWM._other.SeparatorEan128(rw, 
                                            ref enable, ref separator);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        
            /// <summary>
            /// Per-symbology prefix and suffix in 16-byte buffers, with codeType forwarded
            /// unchanged to select the symbology on the native side. The strings follow the same
            /// rule as the other string wrappers: encoded on a write, decoded and cut at the first
            /// NUL after a successful read.
            /// </summary>
            public static int Prefix_Suffix(int rw, int codeType,
                                        ref string prefixCode, int prefixLen, ref string suffixCode, int suffixLen)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;

                    Byte[] wc = new Byte[16];
                    Byte[] ws = new Byte[16];
                    // Both length parameters are overwritten with 16, the buffer size, so the
                    // values the caller passed are not the ones that reach the native call.
                    prefixLen = wc.Length;
                    suffixLen = ws.Length;
                    // A string over 16 chars makes GetBytes throw, giving errCode 1 and a return
                    // of 1; a string of exactly 16 fills its buffer with no NUL after it.
                    if (rw == WRITE_PARAM)
                    {
                        System.Text.Encoding.ASCII.GetBytes(prefixCode, 0, prefixCode.Length, wc, 0);
                        System.Text.Encoding.ASCII.GetBytes(suffixCode, 0, suffixCode.Length, ws, 0);
                    }
                    if (opSys.Version.Major>5)
                    {
                        nativeResult = ReaderCE._other.Prefix_Suffix(rw, codeType, 
                                        wc, prefixLen, ws, suffixLen);
                    }
                    else
                    {
                        nativeResult = ReaderWM._other.Prefix_Suffix(rw, codeType,
                                        wc, prefixLen, ws, suffixLen);
                    }
                    if (nativeResult == 0)
                    {
                        if (rw == READ_PARAM)
                        {
                            // A full 16-byte read with no NUL comes back as all 16 characters,
                            // since getsubstring finds nothing to cut.
                            prefixCode = System.Text.Encoding.ASCII.GetString(wc, 0, wc.Length);
                            getsubstring(ref prefixCode);
                            suffixCode = System.Text.Encoding.ASCII.GetString(ws, 0, ws.Length);
                            getsubstring(ref suffixCode);
                        }
                        return 0;
                    }
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        
            /// <summary>
            /// Length range for the symbology given by codeType, with Length1 and Length2 forwarded
            /// by reference.
            /// </summary>
            public static int CodeLength(int rw, int codeType, ref int Length1, ref int Length2)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._other.CodeLength(rw, codeType, ref Length1, ref Length2);

                    }
                    else
                    {
                        nativeResult = ReaderWM._other.CodeLength(rw, codeType, ref Length1, ref Length2);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        
            /// <summary>
            /// One quiet-zone state for the symbology given by codeType, passed by reference.
            /// </summary>
            public static int QuietZone(int rw, int codeType, ref int State)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._other.QuietZone(rw, codeType, ref State);

                    }
                    else
                    {
                        nativeResult = ReaderWM._other.QuietZone(rw, codeType, ref State);
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
		
            /// <summary>
            /// Copies the four V2 fields into the DataType V2 struct, calls the native entry with
            /// it by reference and, on a READ_PARAM call, copies all four back. The copy-back runs
            /// before nativeResult is checked, so a read that fails still overwrites param with
            /// whatever the struct holds at that point.
            /// </summary>
            public static int UserPreferences_Extend(int rw, ref UserPreferencesV2 param)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    // A separate marshalling struct stands in for param; its header fields are
                    // named version and size, whereas the V1 and V3 structs use iVersion and
                    // iSize.
                    DataType.UserPreferencesParametersV2 pAbcd = new DataType.UserPreferencesParametersV2();

                    pAbcd.version = param.version;
                    pAbcd.iAdaptiveScanning = param.iAdaptiveScanning;
                    pAbcd.illuminationPowerLevel = param.illuminationPowerLevel;
                    pAbcd.size = param.size;

                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._other.UserPreferences_Extend(rw, ref pAbcd);
                        if (rw == READ_PARAM)
                        {
                            param.version = pAbcd.version;
                            param.size = pAbcd.size;
                            param.illuminationPowerLevel = pAbcd.illuminationPowerLevel;
                            param.iAdaptiveScanning = pAbcd.iAdaptiveScanning;  
                        }

                    }
                    else
                    {
                        nativeResult = ReaderWM._other.UserPreferences_Extend(rw, ref pAbcd);
                        if (rw == READ_PARAM)
                        {
                            param.version = pAbcd.version;
                            param.size = pAbcd.size;
                            param.illuminationPowerLevel = pAbcd.illuminationPowerLevel;
                            param.iAdaptiveScanning = pAbcd.iAdaptiveScanning;
                        }
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
    
            /// <summary>
            /// Three-field overload: copies illuminationPowerLevel, size and version into the
            /// DataType V1 struct and, on a read, back again before the result check, as in the V2
            /// overload.
            /// </summary>
            public static int UserPreferences_Extend(int rw, ref UserPreferencesV1 param)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    DataType.UserPreferencesParametersV1 pAbcd = new DataType.UserPreferencesParametersV1();
                    pAbcd.illuminationPowerLevel = param.illuminationPowerLevel;
                    pAbcd.iSize = param.size;
                    pAbcd.iVersion = param.version;

                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._other.UserPreferences_Extend(rw, ref pAbcd);
                        if (rw == READ_PARAM)
                        {
                            param.version = pAbcd.iVersion;
                            param.size = pAbcd.iSize;
                            param.illuminationPowerLevel = pAbcd.illuminationPowerLevel;
                        }
                    }
                    else
                    {
                        nativeResult = ReaderWM._other.UserPreferences_Extend(rw, ref pAbcd);
                        if (rw == READ_PARAM)
                        {
                            param.version = pAbcd.iVersion;
                            param.size = pAbcd.iSize;
                            param.illuminationPowerLevel = pAbcd.illuminationPowerLevel;
                        }
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
    
            /// <summary>
            /// iAdaptiveScanning is copied in before the call and copied back on a read.
            /// </summary>
            public static int UserPreferences_Extend(int rw, ref UserPreferencesV3 param)
            {
                // Six fields cross in each direction, the most of the three overloads, and the
                // copy-back again happens before nativeResult is checked.
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    DataType.UserPreferencesParametersV3 pAbcd = new DataType.UserPreferencesParametersV3();

                    pAbcd.illuminationPowerLevel = param.illuminationPowerLevel;
                    pAbcd.iSize  = param.size;
                    pAbcd.iVersion = param.version;
                    pAbcd.iInitial1DSearchArea = param.iInitial1DSearchArea;
                    pAbcd.iPredefinedImagerSettings = param.iPredefinedImagerSettings;
                    pAbcd.iAdaptiveScanning = param.iAdaptiveScanning;
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._other.UserPreferences_Extend(rw, ref pAbcd);

                        if (rw == READ_PARAM)
                        {
                            param.version = pAbcd.iVersion;
                            param.size = pAbcd.iSize;
                            param.illuminationPowerLevel = pAbcd.illuminationPowerLevel;
                            param.iInitial1DSearchArea = pAbcd.iInitial1DSearchArea;
                            param.iPredefinedImagerSettings = pAbcd.iPredefinedImagerSettings;
                            param.iAdaptiveScanning = pAbcd.iAdaptiveScanning;
                        }
                    }
                    else
                    {
                        nativeResult = ReaderWM._other.UserPreferences_Extend(rw, ref pAbcd);

                        if (rw == READ_PARAM)
                        {
                            param.version = pAbcd.iVersion;
                            param.size = pAbcd.iSize;
                            param.illuminationPowerLevel = pAbcd.illuminationPowerLevel;
                            param.iInitial1DSearchArea = pAbcd.iInitial1DSearchArea;
                            param.iPredefinedImagerSettings = pAbcd.iPredefinedImagerSettings;
                            param.iAdaptiveScanning = pAbcd.iAdaptiveScanning;
                        }
                    }
                    if (nativeResult == 0)
                        return 0;
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
    
            /// <summary>
            /// Two AI marks in 256-byte buffers plus an enable flag by reference. No buffer length
            /// is passed, so the native side receives only the two arrays; strings follow the same
            /// encode-on-write and decode-and-cut-on-read rule.
            /// </summary>
            public static int FormattingEan128(int rw, ref int enable, ref string aiMark1, ref string aiMark2)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    Byte[] wc = new Byte[256];
                    Byte[] ws = new Byte[256];
                    if (rw == WRITE_PARAM)
                    {
                        System.Text.Encoding.ASCII.GetBytes(aiMark1, 0, aiMark1.Length, wc, 0);
                        System.Text.Encoding.ASCII.GetBytes(aiMark2, 0, aiMark2.Length, ws, 0);
                    }
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._other.FormattingEan128(rw, ref enable, wc, ws);

                    }
                    else
                    {
                        nativeResult = ReaderWM._other.FormattingEan128(rw, ref enable, wc, ws);
                    }
                    if (nativeResult == 0)
                    {
                        if (rw == READ_PARAM)
                        {
                            aiMark1 = System.Text.Encoding.ASCII.GetString(wc, 0, wc.Length);
                            getsubstring(ref aiMark1);
                            aiMark2 = System.Text.Encoding.ASCII.GetString(ws, 0, ws.Length);
                            getsubstring(ref aiMark2);
                        }
                        return 0;
                    }
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        
            /// <summary>
            /// Seven ref ints plus the codeMark and udsi strings in 256-byte buffers. length3 and
            /// lengthMode have no columns in the Plessey_2D defaults, so a caller seeding arguments
            /// from that table has to supply them separately.
            /// </summary>
            public static int Plessey(int rw, ref int enable, ref int unconventionalStop,
                                ref int length1, ref int length2, ref int length3, ref int lengthMode, 
                                ref int transmitCheckDigit, ref string codeMark, ref string udsi)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    byte[] wc = new Byte[256];
                    byte[] ws = new Byte[256];
                    if (rw == WRITE_PARAM)
                    {
                        System.Text.Encoding.ASCII.GetBytes(codeMark, 0, codeMark.Length, wc, 0);
                        System.Text.Encoding.ASCII.GetBytes(udsi, 0, udsi.Length, ws, 0);
                    }
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._other.Plessey(rw, ref enable, ref unconventionalStop,
                                    ref length1, ref length2, ref length3, ref lengthMode, 
                                    ref transmitCheckDigit, wc, ws);

                    }
                    else 
                    {
                        nativeResult = ReaderWM._other.Plessey(rw, ref enable, ref unconventionalStop,
                                    ref length1, ref length2, ref length3, ref lengthMode,   
                                    ref transmitCheckDigit, wc, ws);
                    }
                    if (nativeResult == 0)
                    {
                        if (rw == READ_PARAM)
                        {
                            codeMark = System.Text.Encoding.ASCII.GetString(wc, 0, wc.Length);
                            getsubstring(ref codeMark);
                            udsi = System.Text.Encoding.ASCII.GetString(ws, 0, ws.Length);
                            getsubstring(ref udsi);
                        }
                        return 0;
                    }
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        
            /// <summary>
            /// The same shape as Plessey, with format in place of the unconventional-stop flag;
            /// codeMark and udsi follow the same buffer rules.
            /// </summary>
            public static int Telepen(int rw, ref int enable, 
                                ref int length1, ref int length2, ref int length3, ref int lengthMode, 
                                ref int format, ref string codeMark, ref string udsi)
            {
                try
                {
                    errCode = 0;
                    nativeResult = 0;
                    byte[] wc = new Byte[256];
                    byte[] ws = new Byte[256];
                    if (rw == WRITE_PARAM)
                    {
                        System.Text.Encoding.ASCII.GetBytes(codeMark, 0, codeMark.Length, wc, 0);
                        System.Text.Encoding.ASCII.GetBytes(udsi, 0, udsi.Length, ws, 0);
                    }
                    if (opSys.Version.Major > 5)
                    {
                        nativeResult = ReaderCE._other.Telepen(rw, ref enable,
                                ref length1, ref length2, ref length3, ref lengthMode, 
                                ref format, wc, ws);

                    }
                    else
                    {
                        nativeResult = ReaderWM._other.Telepen(rw, ref enable,
                                ref length1, ref length2, ref length3, ref lengthMode,
                                ref format, wc, ws);
                    }
                    if (nativeResult == 0)
                    {
                        if (rw == READ_PARAM)
                        {
                            codeMark = System.Text.Encoding.ASCII.GetString(wc, 0, wc.Length);
                            getsubstring(ref codeMark);
                            udsi = System.Text.Encoding.ASCII.GetString(ws, 0, ws.Length);
                            getsubstring(ref udsi);
                        }
                        return 0;
                    }
                    else
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }
        
            /// <summary>
            /// Calls the native InitReader entry. Unlike the settings wrappers it has no catch and
            /// does not clear errCode first, so an exception from the binding reaches the caller
            /// and, on success, errCode keeps whatever an earlier call in this class left.
            /// </summary>
            public static int InitReader()
            {

                // The native return value is captured in nativeResult and checked below.
                if (opSys.Version.Major > 5)
                {
                    nativeResult = ReaderCE._ReaderEngineAPI.InitReader();
                }
                else
                {
                    nativeResult = ReaderWM._ReaderEngineAPI.InitReader();
                }
                if (nativeResult == 0)
                    return 0;
                else
                {
                    errCode = nativeResult;
                    return 1;
                }
            }
            /// <summary>
            /// Calls the native DeInitReader entry and discards its return value; with no catch, an
            /// exception from the binding reaches the caller.
            /// </summary>
            public static void DeInitReader()
            {

                if (opSys.Version.Major > 5)
                {
                    ReaderCE._ReaderEngineAPI.DeInitReader();
                }
                else
                {
                    ReaderWM._ReaderEngineAPI.DeInitReader();
                }
            }
        
            /// <summary>
            /// Returns the native value unchanged, with no mapping to 0 and 1 and no change to
            /// errCode or nativeResult.
            /// </summary>
            public static int GetDecodeType()
            {
                int iRet = 0;
                if (opSys.Version.Major > 5)
                {
                    iRet = ReaderCE._ReaderEngineAPI.GetDecodeType();
                }
                else
                {
                    iRet = ReaderWM._ReaderEngineAPI.GetDecodeType();
                }
                return iRet;
            }

            /// <summary>
            /// Fetches decoded data into a bufSize-byte buffer and converts it to a string. It
            /// returns the byte count on success, E_KEYBOARDEMULATION_IS_OPEN unchanged, and 0 for
            /// any other result, which is also kept in errCode. With no catch, exceptions reach the
            /// caller.
            /// </summary>
            public static int GetDecodeData(ref string buf, int bufSize)
            {
                errCode = 0;
                int f = 0;
                int iRet = 0;
                // bufSize sets both the size of the receive buffer and the size reported to the
                // native call.
                byte[] buf1 = new byte[bufSize];
                if (opSys.Version.Major > 5)
                {
                    iRet = ReaderCE._ReaderEngineAPI.GetDecodeData(buf1, bufSize);
                }
                else
                {
                    iRet = ReaderWM._ReaderEngineAPI.GetDecodeData(buf1, bufSize);
                }
                // A positive iRet is taken as the number of bytes received.
                if (iRet > 0)
                {
                    // One extra byte stays 0 so the conversion input ends in a NUL. Example: iRet
                    // 5 gives a 6-byte buffer whose last byte is 0.
                    byte[] buf2 = new byte[iRet + 1];
                    // The copy reads buf1 up to index iRet minus 1, so it relies on iRet not
                    // exceeding bufSize.
                    for (f = 0; f < iRet; f++)
                    {
                        buf2[f] = buf1[f];
                    }
                    // The conversion's return value is not used; the method reports iRet, the byte
                    // count, which can exceed buf.Length when the ANSI text has multi-byte
                    // characters.
                    ConvertByteToWideChar(buf2, ref buf);
                    return iRet;
                }
                else if (iRet == E_KEYBOARDEMULATION_IS_OPEN)
                {
                    // This code is stored and returned as is, so callers can react to it
                    // separately from other failures.
                    errCode = E_KEYBOARDEMULATION_IS_OPEN;
                    return E_KEYBOARDEMULATION_IS_OPEN;
                }
                else
                {
                    // Zero or any other negative value lands in errCode and the caller sees 0, the
                    // same return as an empty read.
                    errCode = iRet;
                    return 0;
                }
            }
        
            /// <summary>
            /// handle is passed by reference, so the value the native side writes reaches the
            /// caller; 0 means success, anything else is kept in errCode and reported as 1.
            /// </summary>
            public static int GetReaderHandle(ref IntPtr handle)
            {

                errCode = 0;
                nativeResult = 0;
          
                if (opSys.Version.Major > 5)
                {
                    nativeResult = ReaderCE._ReaderEngineAPI.GetReaderHandle(ref handle);
                }
                else
                {
                    nativeResult = ReaderWM._ReaderEngineAPI.GetReaderHandle(ref handle);

                } 
             
                if (nativeResult == 0)
                    return 0;
                else
                {
                    errCode = nativeResult;
                    return 1;
                    
                }
           
            }
        
            /// <summary>
            /// handle is taken by value and then passed by reference to the native call, so any
            /// change the native side makes to it stays in this local copy and the caller's IntPtr
            /// is unchanged.
            /// </summary>
            public static int FreeReaderHandle(IntPtr handle)
            {
                errCode = 0;
                nativeResult = 0;
          
                if (opSys.Version.Major > 5)
                {
                    nativeResult = ReaderCE._ReaderEngineAPI.FreeReaderHandle(ref handle);
                }
                else
                {
                    nativeResult = ReaderWM._ReaderEngineAPI.FreeReaderHandle(ref handle);
                }       
           
                if (nativeResult == 0)
                    return 0;
                else
                {
                    errCode = nativeResult;
                    return 1;
                }
            }
        };
    }
}
