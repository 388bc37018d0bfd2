/*
 * Loads BarcodeReader.xml through Read<ReaderDefinition> and pushes it to the scan engine in three
 * passes. First come the preferences of the engine found in GetReaderType's bits, then data output
 * and notification, which are sent whatever the type, and last that engine's symbology tables
 * followed by SymbologiesCommon. Each write passes the native result to Check with 0 as the
 * expected value and a label naming the call. Where an engine call carries fields the file does
 * not hold, the engine is read first with READ_PARAM and those fields are written back as read.
 * The UserPreferences_Extend block is read at the start and written once after the engine branch,
 * so each branch edits only its own fields of ext.
 */
using System;
using System.Runtime.InteropServices;
using RAPI_EXE;

namespace CYVATRA
{
    /// <summary>
    /// BarcodeReader.xml to the reader: the writing twin of GetSettingsBarcodeReader. The engine is
    /// picked from GetReaderType's bits in the order the Get step uses (SM1, SE955, SE965, SE4500);
    /// each value goes back through the call, and into the place, it was read from. The values the
    /// Get step writes as fixed defaults for an engine (settings it does not have) are not sent.
    /// </summary>
    internal partial class CYVATRASetSettings
    {
        /// <summary>
        /// These entry points are declared directly on the reader DLL and are used here only with
        /// WRITE; each byte array goes with an explicit length where the signature has one.
        /// </summary>
        [DllImport("ReaderDllMobile.dll", EntryPoint = "FormattingEan128")]
        static extern int FormattingEan128(int rw, ref int pEnable, byte[] pAIMark1, byte[] pAIMark2);
        /// <summary>
        /// This variant of the data output call also takes useDelim; the prefix and suffix tables
        /// are passed with their lengths.
        /// </summary>
        [DllImport("ReaderDllMobile.dll", EntryPoint = "DataOutputSettingsEx")]
        static extern int DataOutputSettingsEx(int rw, ref int enableKeyboardEmulation, ref int autoEnterWay, ref int autoEnterChar, ref int showCodeType, ref int showCodeLen, byte[] prefixCode, int prefixCodeLen, byte[] suffixCode, int suffixCodeLen, ref int useDelim);

        /// <summary>The AIM code ID type the engines keep: 0 off, 1 AIM, 2 AIM with the customized code ID.</summary>
        static int AimType(ReaderPreference p)
        {
            return p.CustomizeCodeID ? 2 : p.AIMCodeID ? 1 : 0;
        }

        /// <summary>
        /// The engine type is read once and drives both the preference branch and the symbology
        /// dispatch, so both configure the same engine.
        /// </summary>
        public void SetSettingsBarcodeReader(bool decrypt, bool kill)
        {
            // The decrypt flag is handed on to Read; the mPreference, mOutput/mNotification and
            // mSymbology sections are then used in that order.
            ReaderDefinition rd = Read<ReaderDefinition>("BarcodeReader.xml", decrypt);
            ReaderPreference rp = rd.mPreference;
            ReaderSymbology rs = rd.mSymbology;
            int type = Reader.ReaderEngineAPI.GetReaderType();
            trans.WriteLog("SetSettings BarcodeReader, reader type 0x" + type.ToString("X") + "\r\n");

            // preferences
            int modType = 0, size = 0;
            // A null ModifierChar becomes empty because modifier goes by ref to
            // CustomizeCodeIdSet; size and modType stay 0 for every engine.
            string modifier = rp.ModifierChar ?? string.Empty;
            Reader.UserPreferencesParameters ext = new Reader.UserPreferencesParameters();
            // iSize and iVersion are set before the read and kept for the write at the end, while
            // the branches change only the fields they own, so the rest go back as read.
            ext.iSize = 24;
            ext.iVersion = 3;
            Reader.ReaderEngineAPI.UserPreferences_Extend(Reader.ReaderEngineAPI.READ_PARAM, ref ext);
            // The bits are tested in SM1, SE955/SE965, SE4500 order, so a type with several bits
            // set is handled as the first match; the symbology dispatch below uses the same order.
            if ((type & trans.ID_MOD_1D_SM1) == trans.ID_MOD_1D_SM1)
            {
                int timeout = rp.DecodeTimeout, same = rp.TimeoutBetweenSameSymbol, redundancy = rp.Redundancy, scanMode = rp.ScanMode;
                // The SM1 call takes only values the file holds, so no read precedes it.
                Check(Reader.engine1D_SM1.UserPreferences_1D_SM1(WRITE, ref timeout, ref same, ref redundancy, ref scanMode), 0, "UserPreferences_1D_SM1");
                int aim = AimType(rp);
                Check(Reader.engine1D_SE955.MiscellaneousOption_1D_SE955(WRITE, ref aim, ref modType), 0, "MiscellaneousOption_1D_SE955");
            }
            else if ((type & trans.ID_MOD_1D_955) == trans.ID_MOD_1D_955 || (type & trans.ID_MOD_1D_965) == trans.ID_MOD_1D_965)
            {
                // se965 is true only when the SE955 bit is absent, so a type with both bits counts
                // as SE955, just as in the symbology dispatch.
                bool se965 = (type & trans.ID_MOD_1D_955) != trans.ID_MOD_1D_955;
                // security and gap start at 0 and are filled by the read below; the read's other
                // outputs go to the throwaway locals t, a, s, r and m.
                int timeout = rp.DecodeTimeout, angle = rp.ScanAngle, same = rp.TimeoutBetweenSameSymbol, redundancy = rp.Redundancy,
                    security = 0, gap = 0, scanMode = rp.ScanMode, aim = AimType(rp);
                if (se965)
                {
                    // the security level and the gap the engine holds are kept
                    int t = 0, a = 0, s = 0, r = 0, m = 0;
                    // The read's result is not checked; if it fails, security and gap stay 0 and
                    // are written as 0.
                    Reader.engine1D_SE965.UserPreferences_1D_SE965(Reader.ReaderEngineAPI.READ_PARAM, ref t, ref a, ref s, ref r, ref security, ref gap, ref m);
                    // The read and the write share one argument order, so the fifth and sixth ref
                    // slots carry the security and gap just read.
                    Check(Reader.engine1D_SE965.UserPreferences_1D_SE965(WRITE, ref timeout, ref angle, ref same, ref redundancy, ref security, ref gap, ref scanMode), 0, "UserPreferences_1D_SE965");
                    Check(Reader.engine1D_SE965.MiscellaneousOption_1D_SE965(WRITE, ref aim, ref modType), 0, "MiscellaneousOption_1D_SE965");
                    // Aim mode and its timeout, adaptive scanning and the quiet zone level are
                    // sent only on the SE965 path.
                    int aimMode = rp.AimMode, aimTimeout = rp.AimModeTimeout;
                    Check(Reader.engine1D_SE965.AimMode_1D(WRITE, ref aimMode, ref aimTimeout), 0, "AimMode_1D");
                    // Adaptive scanning lives in the extended block and reaches the engine only
                    // with the UserPreferences_Extend write after the branches.
                    ext.iAdaptiveScanning = trans.Bool2Int(rp.AdaptiveScanning);
                    int quiet = rp.QuietZoneLevel;
                    Check(Reader.ReaderEngineAPI.QuietZone(WRITE, 10000, ref quiet), 0, "QuietZone 1D");
                }
                else
                {
                    int t = 0, a = 0, s = 0, r = 0, m = 0;
                    // This is the same read-then-write as the SE965 path, keeping the engine's
                    // security and gap.
                    Reader.engine1D_SE955.UserPreferences_1D_SE955(Reader.ReaderEngineAPI.READ_PARAM, ref t, ref a, ref s, ref r, ref security, ref gap, ref m);
                    Check(Reader.engine1D_SE955.UserPreferences_1D_SE955(WRITE, ref timeout, ref angle, ref same, ref redundancy, ref security, ref gap, ref scanMode), 0, "UserPreferences_1D_SE955");
                    Check(Reader.engine1D_SE955.MiscellaneousOption_1D_SE955(WRITE, ref aim, ref modType), 0, "MiscellaneousOption_1D_SE955");
                }
            }
            else if ((type & trans.ID_MOD_2D_4500) == trans.ID_MOD_2D_4500)
            {
                // The SE4500 takes redundancy, security and inter-character gap from the file
                // through its own call instead of keeping the engine's values.
                int redundancy = rp.Redundancy, security = rp.Security, gap = rp.InterCharGap;
                Check(Reader.engine2D_4500.SymbologySecurityLevel_2D_SE4500(WRITE, ref redundancy, ref security, ref gap), 0, "SymbologySecurityLevel_2D_SE4500");
                int timeout = rp.DecodeTimeout, same = rp.TimeoutBetweenSameSymbol, scanMode = rp.ScanMode;
                Check(Reader.engine2D_4500.UserPreferences_2D_SE4500(WRITE, ref timeout, ref same, ref scanMode), 0, "UserPreferences_2D_SE4500");
                // Picklist and display are booleans in the file and 0/1 for the engine.
                int picklist = trans.Bool2Int(rp.PicklistMode), display = trans.Bool2Int(rp.DisplayMode);
                Check(Reader.engine2D_4500.PicklistMode_2D_SE4500(WRITE, ref picklist), 0, "PicklistMode_2D_SE4500");
                Check(Reader.engine2D_4500.DisplayMode_2D_SE4500(WRITE, ref display), 0, "DisplayMode_2D_SE4500");
                // the image options: only illumination and the aiming pattern are in the file, the rest as the imager holds them
                int[] o = new int[18];
                // The 18 slots are filled in parameter order, so o[3] and o[4] are the
                // illumination and aiming-pattern positions overwritten next; a change to the
                // signature has to move these indexes too.
                Reader.engine2D_4500.ImageOptions_2D_SE4500(Reader.ReaderEngineAPI.READ_PARAM, ref o[0], ref o[1], ref o[2], ref o[3], ref o[4], ref o[5], ref o[6], ref o[7], ref o[8],
                    ref o[9], ref o[10], ref o[11], ref o[12], ref o[13], ref o[14], ref o[15], ref o[16], ref o[17]);
                o[3] = trans.Bool2Int(rp.DecodingIllumination);
                o[4] = trans.Bool2Int(rp.DecodingAimingPattern);
                Check(Reader.engine2D_4500.ImageOptions_2D_SE4500(WRITE, ref o[0], ref o[1], ref o[2], ref o[3], ref o[4], ref o[5], ref o[6], ref o[7], ref o[8],
                    ref o[9], ref o[10], ref o[11], ref o[12], ref o[13], ref o[14], ref o[15], ref o[16], ref o[17]), 0, "ImageOptions_2D_SE4500");
                int aim = AimType(rp);
                Check(Reader.engine2D_4500.MiscellaneousOption_2D_SE4500(WRITE, ref aim, ref modType), 0, "MiscellaneousOption_2D_SE4500");
                // The illumination power level goes into ext and reaches the engine only with the
                // final extended write.
                ext.iIlluminationPowerLevel = rp.IIlluminationPowerLevel;
            }
            // This runs for every type, including one no branch matched, as do the extended write
            // and the output and notification steps below.
            Reader.ReaderEngineAPI.CustomizeCodeIdSet(WRITE, ref size, ref modifier);
            Reader.ReaderEngineAPI.UserPreferences_Extend(WRITE, ref ext);

            // data output (prefix / suffix are hex text in the file) and notification, for every engine
            ReaderOutput ro = rd.mOutput;
            // CodeType and CodeLength are booleans in the file; Keyboard, AutoEnter, AutoEnterChar
            // and Delim are sent as stored.
            int key = ro.Keyboard, autoEnter = ro.AutoEnter, autoEnterChar = ro.AutoEnterChar, codeType = trans.Bool2Int(ro.CodeType),
                codeLength = trans.Bool2Int(ro.CodeLength), delim = ro.Delim;
            // Prefix and suffix text become 128-byte tables, the same size the Get step reads.
            byte[] prefix = trans.String2ASCIITable(ro.Prefix, 128), suffix = trans.String2ASCIITable(ro.Suffix, 128);
            Check(DataOutputSettingsEx(WRITE, ref key, ref autoEnter, ref autoEnterChar, ref codeType, ref codeLength, prefix, prefix.Length, suffix, suffix.Length, ref delim), 0, "DataOutputSettingsEx");
            // The inter-character delay is passed as a pointer to a 4-byte int in unmanaged
            // memory, allocated just for this call and freed right after it.
            IntPtr delay = Marshal.AllocHGlobal(sizeof(int));
            Marshal.WriteInt32(delay, ro.InterCharacterDelay);
            Check(Reader.other.DataOutputSetting_Extend(WRITE, 0, delay, sizeof(int)), 0, "DataOutputSetting_Extend");
            Marshal.FreeHGlobal(delay);

            TalvaVelNotification cn = rd.mNotification;
            int beeper = cn.BeeperIndex, vibrator = trans.Bool2Int(cn.VibratorEnable), vibratorTime = cn.VibratorDuration, led = trans.Bool2Int(cn.LEDEnable);
            // The beeper index and vibrator duration are sent as stored; both enable flags become
            // 0/1.
            Check(Reader.other.NotificationSettings(WRITE, ref beeper, ref vibrator, ref vibratorTime, ref led), 0, "NotificationSettings");
            int dup = trans.Bool2Int(cn.DuplicateWarning);
            // A null WavPath becomes empty so that wav.Length is defined; the duplicate-warning
            // flag, the path and its length go in the one call.
            string wav = cn.WavPath ?? string.Empty;
            Check(Reader.other.NotificationSound(WRITE, 0, ref dup, ref wav, wav.Length), 0, "NotificationSound");

            // symbologies
            if ((type & trans.ID_MOD_1D_SM1) == trans.ID_MOD_1D_SM1)
                SymbologiesSM1(rs);
            else if ((type & trans.ID_MOD_1D_955) == trans.ID_MOD_1D_955)
                Symbologies1D(rs, false);
            else if ((type & trans.ID_MOD_1D_965) == trans.ID_MOD_1D_965)
                Symbologies1D(rs, true);
            else if ((type & trans.ID_MOD_2D_4500) == trans.ID_MOD_2D_4500)
                Symbologies4500(rs);
            else
                return;
            // Reached only when one engine matched; an unknown type has returned above before any
            // symbology is written.
            SymbologiesCommon(rs);
        }

        /// <summary>What every engine's symbology section holds: the Code 128 / GS1-128 affixes and lengths, the quiet zones, the GS1-128 separator and formatting, UPC-A to EAN-13.</summary>
        void SymbologiesCommon(ReaderSymbology rs)
        {
            // Null affixes become empty strings because they are passed by ref to Prefix_Suffix.
            string p = rs.Code128Prefix ?? string.Empty, s = rs.Code128Suffix ?? string.Empty;
            Check(Reader.ReaderEngineAPI.Prefix_Suffix(WRITE, 6, ref p, ref s), 0, "Prefix_Suffix Code128");
            p = rs.GS1128Prefix ?? string.Empty; s = rs.GS1128Suffix ?? string.Empty;
            Check(Reader.ReaderEngineAPI.Prefix_Suffix(WRITE, 7, ref p, ref s), 0, "Prefix_Suffix GS1-128");
            int l1 = rs.Code128Length1, l2 = rs.Code128Length2;
            // Only the Code 128 lengths are set here; the other symbologies carry their lengths in
            // their per-engine calls.
            Check(Reader.ReaderEngineAPI.CodeLength(WRITE, 6, ref l1, ref l2), 0, "CodeLength Code128");
            int q = trans.Bool2Int(rs.Code39QuietZone);
            Reader.ReaderEngineAPI.QuietZone(WRITE, 3, ref q);
            q = trans.Bool2Int(rs.Code128QuietZone);
            Reader.ReaderEngineAPI.QuietZone(WRITE, 6, ref q);
            q = trans.Bool2Int(rs.Interleaved25QuietZone);
            Reader.ReaderEngineAPI.QuietZone(WRITE, 11, ref q);
            q = trans.Bool2Int(rs.UpcQuietZone);
            Reader.ReaderEngineAPI.QuietZone(WRITE, 10001, ref q);
            int sep = trans.Bool2Int(rs.SeparatorEnable), rep = rs.SeparatorReplaceChar;
            // The separator enable flag and its replacement character go together, and rep is sent
            // as the int stored in the file.
            Reader.ReaderEngineAPI.SeparatorEan128(WRITE, ref sep, ref rep);
            int format = trans.Bool2Int(rs.GS1128EnableFormat);
            // Both GS1-128 masks become 1024-byte tables, larger than the 128-byte affix tables;
            // format carries the enable flag.
            Check(FormattingEan128(WRITE, ref format, trans.String2ASCIITable(rs.GS1128LeftMask, 1024), trans.String2ASCIITable(rs.GS1128RightMask, 1024)), 0, "FormattingEan128");
            int toEan13 = trans.Bool2Int(rs.UpcConvertUpcAToEan13);
            // UPC-A to EAN-13 goes through the generic Symbologies_Extend call with the ids 20 and
            // 1 and the flag by ref.
            Check(Reader.other.Symbologies_Extend(WRITE, 20, 1, ref toEan13), 0, "Symbologies_Extend");
        }

        /// <summary>
        /// Writes the 1D symbologies of SE955 or SE965. The arguments are built once and se965 only
        /// picks which engine's function gets them, so both engines receive identical values. Only
        /// SE955 also gets the EAN/JAN call, so SE965 receives no EAN settings here.
        /// </summary>
        void Symbologies1D(ReaderSymbology rs, bool se965)
        {
            // Each block turns the file's booleans into 0/1 with Bool2Int and passes int fields
            // such as lengths, NOTIS editing and check-digit modes as stored.
            int b = trans.Bool2Int(rs.CodaBarEnable), l1 = rs.CodaBarLength1, l2 = rs.CodaBarLength2, clsi = trans.Bool2Int(rs.CodaBarClsiEditing), notis = rs.CodaBarNotisEditing;
            Check(se965 ? Reader.engine1D_SE965.Codabar_1D_SE965(WRITE, ref b, ref l1, ref l2, ref clsi, ref notis)
                        : Reader.engine1D_SE955.Codabar_1D_SE955(WRITE, ref b, ref l1, ref l2, ref clsi, ref notis), 0, "Codabar");
            int c11 = trans.Bool2Int(rs.Code11Enable), digits = rs.Code11NumberOfCheckDigits, send = trans.Bool2Int(rs.Code11TransmitCheckDigit), c11l1 = rs.Code11Length1, c11l2 = rs.Code11Length2;
            Check(se965 ? Reader.engine1D_SE965.Code11_1D_SE965(WRITE, ref c11, ref digits, ref send, ref c11l1, ref c11l2)
                        : Reader.engine1D_SE955.Code11_1D_SE955(WRITE, ref c11, ref digits, ref send, ref c11l1, ref c11l2), 0, "Code11");
            int c39 = trans.Bool2Int(rs.Code39Enable), tri = trans.Bool2Int(rs.Code39Trioptic), to32 = trans.Bool2Int(rs.Code39ToCode32), p32 = trans.Bool2Int(rs.Code39Code32Prefix),
                verify = trans.Bool2Int(rs.Code39CheckDigitVerification), send39 = trans.Bool2Int(rs.Code39TransmitCheckDigit), full = trans.Bool2Int(rs.Code39FullASCII),
                c39l1 = rs.Code39Length1, c39l2 = rs.Code39Length2;
            // On both 1D engines the Code 39 call takes nine arguments, Trioptic and Code 32
            // conversion and prefix among them.
            Check(se965 ? Reader.engine1D_SE965.Code39_1D_SE965(WRITE, ref c39, ref tri, ref to32, ref p32, ref verify, ref send39, ref full, ref c39l1, ref c39l2)
                        : Reader.engine1D_SE955.Code39_1D_SE955(WRITE, ref c39, ref tri, ref to32, ref p32, ref verify, ref send39, ref full, ref c39l1, ref c39l2), 0, "Code39");
            int c93 = trans.Bool2Int(rs.Code93Enable), c93l1 = rs.Code93Length1, c93l2 = rs.Code93Length2;
            Check(se965 ? Reader.engine1D_SE965.Code93_1D_SE965(WRITE, ref c93, ref c93l1, ref c93l2)
                        : Reader.engine1D_SE955.Code93_1D_SE955(WRITE, ref c93, ref c93l1, ref c93l2), 0, "Code93");
            int c128 = trans.Bool2Int(rs.Code128Enable), gs1 = trans.Bool2Int(rs.GS1128Enable), isbt = trans.Bool2Int(rs.ISBT128Enable);
            Check(se965 ? Reader.engine1D_SE965.Code128_1D_SE965(WRITE, ref c128, ref gs1, ref isbt)
                        : Reader.engine1D_SE955.Code128_1D_SE955(WRITE, ref c128, ref gs1, ref isbt), 0, "Code128");
            int chinese = trans.Bool2Int(rs.Chinese25Enable);
            Check(se965 ? Reader.engine1D_SE965.Chinese2Of5_1D_SE965(WRITE, ref chinese)
                        : Reader.engine1D_SE955.Chinese2Of5_1D_SE955(WRITE, ref chinese), 0, "Chinese2Of5");
            int omni = trans.Bool2Int(rs.GS1DataBarEnableOmndirectional), limited = trans.Bool2Int(rs.GS1DataBarEnableLimited),
                expanded = trans.Bool2Int(rs.GS1DataBarEnableExpanded), toUpc = trans.Bool2Int(rs.GS1DataBarConvertToUpcEan);
            Check(se965 ? Reader.engine1D_SE965.GS1_DataBar_1D_SE965(WRITE, ref omni, ref limited, ref expanded, ref toUpc)
                        : Reader.engine1D_SE955.GS1_DataBar_1D_SE955(WRITE, ref omni, ref limited, ref expanded, ref toUpc), 0, "GS1_DataBar");
            int ind = trans.Bool2Int(rs.Industrial25Enable), indl1 = rs.Industrial25Length1, indl2 = rs.Industrial25Length2;
            Check(se965 ? Reader.engine1D_SE965.Industrial2Of5_1D_SE965(WRITE, ref ind, ref indl1, ref indl2)
                        : Reader.engine1D_SE955.Industrial2Of5_1D_SE955(WRITE, ref ind, ref indl1, ref indl2), 0, "Industrial2Of5");
            int i25 = trans.Bool2Int(rs.Interleaved25Enable), i25l1 = rs.Interleaved25Length1, i25l2 = rs.Interleaved25Length2, i25v = rs.Interleaved25CheckDigitVerification,
                i25s = trans.Bool2Int(rs.Interleaved25TransmitCheckDigit), i25e = trans.Bool2Int(rs.Interleaved25ConvertToEAN13);
            // The check-digit verification is an int mode passed as stored, while the transmit and
            // EAN-13 conversion flags are booleans.
            Check(se965 ? Reader.engine1D_SE965.Interleaved2Of5_1D_SE965(WRITE, ref i25, ref i25l1, ref i25l2, ref i25v, ref i25s, ref i25e)
                        : Reader.engine1D_SE955.Interleaved2Of5_1D_SE955(WRITE, ref i25, ref i25l1, ref i25l2, ref i25v, ref i25s, ref i25e), 0, "Interleaved2Of5");
            int msi = trans.Bool2Int(rs.MSIEnable), msil1 = rs.MSILength1, msil2 = rs.MSILength2, msiv = rs.MSICheckDigitVerification,
                msis = trans.Bool2Int(rs.MSITransmitCheckDigit), msia = rs.MSICheckDigitAlgorithm;
            Check(se965 ? Reader.engine1D_SE965.Msi_1D_SE965(WRITE, ref msi, ref msil1, ref msil2, ref msiv, ref msis, ref msia)
                        : Reader.engine1D_SE955.Msi_1D_SE955(WRITE, ref msi, ref msil1, ref msil2, ref msiv, ref msis, ref msia), 0, "Msi");
            // Upc builds 15 values, and both 1D engines take every one of them.
            int[] u = Upc(rs);
            Check(se965 ? Reader.engine1D_SE965.Upc_1D_SE965(WRITE, ref u[0], ref u[1], ref u[2], ref u[3], ref u[4], ref u[5], ref u[6], ref u[7], ref u[8], ref u[9], ref u[10], ref u[11], ref u[12], ref u[13], ref u[14])
                        : Reader.engine1D_SE955.Upc_1D_SE955(WRITE, ref u[0], ref u[1], ref u[2], ref u[3], ref u[4], ref u[5], ref u[6], ref u[7], ref u[8], ref u[9], ref u[10], ref u[11], ref u[12], ref u[13], ref u[14]), 0, "Upc");
            if (!se965)
            {
                int[] e = Ean(rs);
                // The SE955 EanJan call takes the 10 Ean values by ref, in the order Ean builds
                // them.
                Check(Reader.engine1D_SE955.EanJan_1D_SE955_Ex(WRITE, ref e[0], ref e[1], ref e[2], ref e[3], ref e[4], ref e[5], ref e[6], ref e[7], ref e[8], ref e[9]), 0, "EanJan_1D_SE955_Ex");
            }
        }

        /// <summary>The UPC values in the engines' order: enable A/E/E1, supplementals, redundancy, check digits A/E/E1, preambles A/E/E1, E to A, E1 to A, coupon, security.</summary>
        int[] Upc(ReaderSymbology rs)
        {
            // The array's order is the order of the engines' ref parameters. SM1 passes only
            // u[0]..u[12], dropping coupon and security, and SE4500 passes u[0]..u[13], dropping
            // security.
            return new int[] { trans.Bool2Int(rs.UpcAEnable), trans.Bool2Int(rs.UpcEEnable), trans.Bool2Int(rs.UpcE1Enable), rs.UpcDecodeSupplementals, rs.UpcSupplementalsRedundancy,
                trans.Bool2Int(rs.UpcATransmitCheckDigit), trans.Bool2Int(rs.UpcETransmitCheckDigit), trans.Bool2Int(rs.UpcE1TransmitCheckDigit),
                rs.UpcAPreamble, rs.UpcEPreamble, rs.UpcE1Preamble, trans.Bool2Int(rs.UpcConvertUPCEtoA), trans.Bool2Int(rs.UpcConvertUPCE1ToA),
                trans.Bool2Int(rs.UpcCouponExtendedCode), rs.UpcEanSecurityLevel };
        }

        /// <summary>The EAN values in the SE955 / SM1 order: EAN-8, EAN-13, Bookland, supplementals, redundancy, EAN-8 extend, coupon, security, ISBN format, EAN-13 check digit.</summary>
        int[] Ean(ReaderSymbology rs)
        {
            // Index 7 holds the EAN security level here; Symbologies4500 builds its own array with
            // the ISBN format at 7 and the ISSN flag at 8 instead.
            return new int[] { trans.Bool2Int(rs.Ean8Enable), trans.Bool2Int(rs.Ean13Enable), trans.Bool2Int(rs.BooklandEanEnable), rs.EanDecodeSupplementals, rs.EanSupplementalsRedundancy,
                trans.Bool2Int(rs.Ean8Extend), trans.Bool2Int(rs.EanCouponExtendedCode), rs.EanSecurityLevel, rs.EanBooklandISBNFormat, trans.Bool2Int(rs.Ean13TransmitCheckDigit) };
        }

        /// <summary>
        /// SM1 has no Code 11 or Chinese 2 of 5 call. Its Code 39 call has no Trioptic or
        /// transmit-check-digit argument and takes intact, always sent as 0. Its GS1 DataBar call
        /// has no UPC/EAN conversion, and Interleaved 2 of 5 has no EAN-13 conversion.
        /// </summary>
        void SymbologiesSM1(ReaderSymbology rs)
        {
            int b = trans.Bool2Int(rs.CodaBarEnable), l1 = rs.CodaBarLength1, l2 = rs.CodaBarLength2, clsi = trans.Bool2Int(rs.CodaBarClsiEditing), notis = rs.CodaBarNotisEditing;
            Check(Reader.engine1D_SM1.Codabar_1D_SM1(WRITE, ref b, ref l1, ref l2, ref clsi, ref notis), 0, "Codabar_1D_SM1");
            int c39 = trans.Bool2Int(rs.Code39Enable), to32 = trans.Bool2Int(rs.Code39ToCode32), p32 = trans.Bool2Int(rs.Code39Code32Prefix),
                verify = trans.Bool2Int(rs.Code39CheckDigitVerification), intact = 0, full = trans.Bool2Int(rs.Code39FullASCII), c39l1 = rs.Code39Length1, c39l2 = rs.Code39Length2;
            Check(Reader.engine1D_SM1.Code39_1D_SM1(WRITE, ref c39, ref to32, ref p32, ref verify, ref intact, ref full, ref c39l1, ref c39l2), 0, "Code39_1D_SM1");
            int c93 = trans.Bool2Int(rs.Code93Enable), c93l1 = rs.Code93Length1, c93l2 = rs.Code93Length2;
            Check(Reader.engine1D_SM1.Code93_1D_SM1(WRITE, ref c93, ref c93l1, ref c93l2), 0, "Code93_1D_SM1");
            int c128 = trans.Bool2Int(rs.Code128Enable), gs1 = trans.Bool2Int(rs.GS1128Enable), isbt = trans.Bool2Int(rs.ISBT128Enable);
            Check(Reader.engine1D_SM1.Code128_1D_SM1(WRITE, ref c128, ref gs1, ref isbt), 0, "Code128_1D_SM1");
            // This is the same Ean array the SE955 path sends, since both _Ex calls take the same
            // 10 values in the same order.
            int[] e = Ean(rs);
            Check(Reader.engine1D_SM1.EanJan_1D_SM1_Ex(WRITE, ref e[0], ref e[1], ref e[2], ref e[3], ref e[4], ref e[5], ref e[6], ref e[7], ref e[8], ref e[9]), 0, "EanJan_1D_SM1_Ex");
            int omni = trans.Bool2Int(rs.GS1DataBarEnableOmndirectional), limited = trans.Bool2Int(rs.GS1DataBarEnableLimited), expanded = trans.Bool2Int(rs.GS1DataBarEnableExpanded);
            Check(Reader.engine1D_SM1.GS1_DataBar_1D_SM1(WRITE, ref omni, ref limited, ref expanded), 0, "GS1_DataBar_1D_SM1");
            int ind = trans.Bool2Int(rs.Industrial25Enable), indl1 = rs.Industrial25Length1, indl2 = rs.Industrial25Length2;
            Check(Reader.engine1D_SM1.Industrial2Of5_1D_SM1(WRITE, ref ind, ref indl1, ref indl2), 0, "Industrial2Of5_1D_SM1");
            int i25 = trans.Bool2Int(rs.Interleaved25Enable), i25l1 = rs.Interleaved25Length1, i25l2 = rs.Interleaved25Length2, i25v = rs.Interleaved25CheckDigitVerification,
                i25s = trans.Bool2Int(rs.Interleaved25TransmitCheckDigit);
            Check(Reader.engine1D_SM1.Interleaved2Of5_1D_SM1(WRITE, ref i25, ref i25l1, ref i25l2, ref i25v, ref i25s), 0, "Interleaved2Of5_1D_SM1");
            int msi = trans.Bool2Int(rs.MSIEnable), msil1 = rs.MSILength1, msil2 = rs.MSILength2, msiv = rs.MSICheckDigitVerification,
                msis = trans.Bool2Int(rs.MSITransmitCheckDigit), msia = rs.MSICheckDigitAlgorithm;
            Check(Reader.engine1D_SM1.Msi_1D_SM1(WRITE, ref msi, ref msil1, ref msil2, ref msiv, ref msis, ref msia), 0, "Msi_1D_SM1");
            int[] u = Upc(rs);
            // Thirteen UPC values go to SM1: u[13] and u[14] are built but not passed.
            Check(Reader.engine1D_SM1.Upc_1D_SM1(WRITE, ref u[0], ref u[1], ref u[2], ref u[3], ref u[4], ref u[5], ref u[6], ref u[7], ref u[8], ref u[9], ref u[10], ref u[11], ref u[12]), 0, "Upc_1D_SM1");
        }

        /// <summary>
        /// SE4500 symbologies cover the 1D set plus Matrix 2 of 5, composite, postal, Korean 3 of
        /// 5, inverse 1D and the 2D codes; ISBT-128 concatenation and redundancy are sent only
        /// here.
        /// </summary>
        void Symbologies4500(ReaderSymbology rs)
        {
            int b = trans.Bool2Int(rs.CodaBarEnable), l1 = rs.CodaBarLength1, l2 = rs.CodaBarLength2, clsi = trans.Bool2Int(rs.CodaBarClsiEditing), notis = rs.CodaBarNotisEditing;
            Check(Reader.engine2D_4500.Codabar_2D_SE4500(WRITE, ref b, ref l1, ref l2, ref clsi, ref notis), 0, "Codabar_2D_SE4500");
            int c11 = trans.Bool2Int(rs.Code11Enable), digits = rs.Code11NumberOfCheckDigits, send = trans.Bool2Int(rs.Code11TransmitCheckDigit), c11l1 = rs.Code11Length1, c11l2 = rs.Code11Length2;
            Check(Reader.engine2D_4500.Code11_2D_SE4500(WRITE, ref c11, ref digits, ref send, ref c11l1, ref c11l2), 0, "Code11_2D_SE4500");
            int c39 = trans.Bool2Int(rs.Code39Enable), tri = trans.Bool2Int(rs.Code39Trioptic), to32 = trans.Bool2Int(rs.Code39ToCode32), p32 = trans.Bool2Int(rs.Code39Code32Prefix),
                verify = trans.Bool2Int(rs.Code39CheckDigitVerification), send39 = trans.Bool2Int(rs.Code39TransmitCheckDigit), full = trans.Bool2Int(rs.Code39FullASCII),
                c39l1 = rs.Code39Length1, c39l2 = rs.Code39Length2;
            Check(Reader.engine2D_4500.Code39_2D_SE4500(WRITE, ref c39, ref tri, ref to32, ref p32, ref verify, ref send39, ref full, ref c39l1, ref c39l2), 0, "Code39_2D_SE4500");
            int c93 = trans.Bool2Int(rs.Code93Enable), c93l1 = rs.Code93Length1, c93l2 = rs.Code93Length2;
            Check(Reader.engine2D_4500.Code93_2D_SE4500(WRITE, ref c93, ref c93l1, ref c93l2), 0, "Code93_2D_SE4500");
            int c128 = trans.Bool2Int(rs.Code128Enable), gs1 = trans.Bool2Int(rs.GS1128Enable), isbt = trans.Bool2Int(rs.ISBT128Enable), concat = rs.ISBT128Concatenation, isbtr = rs.ISBT128Redundancy;
            // ISBT-128 concatenation and redundancy are ints passed as stored.
            Check(Reader.engine2D_4500.Code128_2D_SE4500(WRITE, ref c128, ref gs1, ref isbt, ref concat, ref isbtr), 0, "Code128_2D_SE4500");
            int chinese = trans.Bool2Int(rs.Chinese25Enable);
            Check(Reader.engine2D_4500.Chinese2Of5_2D_SE4500(WRITE, ref chinese), 0, "Chinese2Of5_2D_SE4500");
            // the composite option the imager holds is kept
            int cc = 0, cab = 0, ctlc = 0, cupc = 0, option = 0, cemu = 0;
            // The read's result is not checked, so if it fails, option is written as 0.
            Reader.engine2D_4500.Composite_2D_SE4500(Reader.ReaderEngineAPI.READ_PARAM, ref cc, ref cab, ref ctlc, ref cupc, ref option, ref cemu);
            cc = trans.Bool2Int(rs.CompositeCEnable); cab = trans.Bool2Int(rs.CompositeABEnable); ctlc = trans.Bool2Int(rs.CompositeTLC39Enable);
            cupc = rs.CompositeUpcMode; cemu = trans.Bool2Int(rs.CompositeEmulationMode);
            Check(Reader.engine2D_4500.Composite_2D_SE4500(WRITE, ref cc, ref cab, ref ctlc, ref cupc, ref option, ref cemu), 0, "Composite_2D_SE4500");
            // This EAN array is built in place: the ISBN format is at index 7 and the ISSN flag at
            // 8, where Ean has the security level and the ISBN format.
            int[] e = { trans.Bool2Int(rs.Ean8Enable), trans.Bool2Int(rs.Ean13Enable), trans.Bool2Int(rs.BooklandEanEnable), rs.EanDecodeSupplementals, rs.EanSupplementalsRedundancy,
                trans.Bool2Int(rs.Ean8Extend), trans.Bool2Int(rs.EanCouponExtendedCode), rs.EanBooklandISBNFormat, trans.Bool2Int(rs.IssnEanEnable), trans.Bool2Int(rs.Ean13TransmitCheckDigit) };
            Check(Reader.engine2D_4500.EanJan_2D_SE4500_Ex(WRITE, ref e[0], ref e[1], ref e[2], ref e[3], ref e[4], ref e[5], ref e[6], ref e[7], ref e[8], ref e[9]), 0, "EanJan_2D_SE4500_Ex");
            int omni = trans.Bool2Int(rs.GS1DataBarEnableOmndirectional), limited = trans.Bool2Int(rs.GS1DataBarEnableLimited),
                expanded = trans.Bool2Int(rs.GS1DataBarEnableExpanded), toUpc = trans.Bool2Int(rs.GS1DataBarConvertToUpcEan);
            Check(Reader.engine2D_4500.GS1_DataBar_2D_SE4500(WRITE, ref omni, ref limited, ref expanded, ref toUpc), 0, "GS1_DataBar_2D_SE4500");
            int ind = trans.Bool2Int(rs.Industrial25Enable), indl1 = rs.Industrial25Length1, indl2 = rs.Industrial25Length2;
            Check(Reader.engine2D_4500.Industrial2Of5_2D_SE4500(WRITE, ref ind, ref indl1, ref indl2), 0, "Industrial2Of5_2D_SE4500");
            int i25 = trans.Bool2Int(rs.Interleaved25Enable), i25l1 = rs.Interleaved25Length1, i25l2 = rs.Interleaved25Length2, i25v = rs.Interleaved25CheckDigitVerification,
                i25s = trans.Bool2Int(rs.Interleaved25TransmitCheckDigit), i25e = trans.Bool2Int(rs.Interleaved25ConvertToEAN13);
            Check(Reader.engine2D_4500.Interleaved2Of5_2D_SE4500(WRITE, ref i25, ref i25l1, ref i25l2, ref i25v, ref i25s, ref i25e), 0, "Interleaved2Of5_2D_SE4500");
            int m25 = trans.Bool2Int(rs.Matrix25Enable), m25l1 = rs.Matrix25Length1, m25l2 = rs.Matrix25Length2, m25r = trans.Bool2Int(rs.Matrix25Redundancy),
                m25v = trans.Bool2Int(rs.Matrix25CheckDigitVerification), m25s = trans.Bool2Int(rs.Matrix25TransmitCheckDigit);
            // Here redundancy and check-digit verification are booleans, unlike the int
            // verification modes of Interleaved 2 of 5 and MSI.
            Check(Reader.engine2D_4500.Matrix2Of5_2D_SE4500(WRITE, ref m25, ref m25l1, ref m25l2, ref m25r, ref m25v, ref m25s), 0, "Matrix2Of5_2D_SE4500");
            int msi = trans.Bool2Int(rs.MSIEnable), msil1 = rs.MSILength1, msil2 = rs.MSILength2, msiv = rs.MSICheckDigitVerification,
                msis = trans.Bool2Int(rs.MSITransmitCheckDigit), msia = rs.MSICheckDigitAlgorithm;
            Check(Reader.engine2D_4500.Msi_2D_SE4500(WRITE, ref msi, ref msil1, ref msil2, ref msiv, ref msis, ref msia), 0, "Msi_2D_SE4500");
            // The postal flags follow the call's parameter order: the UK check digit comes right
            // after UK postal, and the US check digit is last, after Dutch.
            int[] pc = { trans.Bool2Int(rs.PostalCodeUsPostnetEnable), trans.Bool2Int(rs.PostalCodeUsPlanetEnable), trans.Bool2Int(rs.PostalCodeUkPostalEnable),
                trans.Bool2Int(rs.PostalCodeTransmitUkCheckDigit), trans.Bool2Int(rs.PostalCodeJapanPostalEnable), trans.Bool2Int(rs.PostalCodeAustralianPostalEnable),
                trans.Bool2Int(rs.PostalCodeDutchPostalEnable), trans.Bool2Int(rs.PostalCodeTransmitUsCheckDigit) };
            Check(Reader.engine2D_4500.PostalCode_2D_SE4500(WRITE, ref pc[0], ref pc[1], ref pc[2], ref pc[3], ref pc[4], ref pc[5], ref pc[6], ref pc[7]), 0, "PostalCode_2D_SE4500");
            int[] u = Upc(rs);
            // Fourteen values go to the SE4500; the security level in u[14] is not passed.
            Check(Reader.engine2D_4500.Upc_2D_SE4500(WRITE, ref u[0], ref u[1], ref u[2], ref u[3], ref u[4], ref u[5], ref u[6], ref u[7], ref u[8], ref u[9], ref u[10], ref u[11], ref u[12], ref u[13]), 0, "Upc_2D_SE4500");
            int korean = trans.Bool2Int(rs.Korean3Of5Enable), inverse = rs.InverseEnable;
            Check(Reader.engine2D_4500.Korean3Of5_2D_SE4500(WRITE, ref korean), 0, "Korean3Of5_2D_SE4500");
            Check(Reader.engine2D_4500.Inverse1D_2D_SE4500(WRITE, ref inverse), 0, "Inverse1D_2D_SE4500");
            // The array follows the 2D call's parameter order: the inverse and mirror fields are
            // ints sent as stored, and the rest are booleans converted with Bool2Int.
            int[] sy = { trans.Bool2Int(rs.PDF417Enable), trans.Bool2Int(rs.MicroPDF417Enable), trans.Bool2Int(rs.Code128Emulation), trans.Bool2Int(rs.DataMatrixEnable),
                rs.DataMatrixInverse, rs.DecodeMirrorImages, trans.Bool2Int(rs.MaxiCodeEnable), trans.Bool2Int(rs.QRCodeEnable), rs.QRCodeInverse,
                trans.Bool2Int(rs.MicroQREnable), trans.Bool2Int(rs.AzTechEnable), rs.AzTechInverse };
            // This is the last SE4500 write; SymbologiesCommon then runs for this engine as for
            // the others.
            Check(Reader.engine2D_4500.Symbologies_2D_SE4500(WRITE, ref sy[0], ref sy[1], ref sy[2], ref sy[3], ref sy[4], ref sy[5], ref sy[6], ref sy[7], ref sy[8], ref sy[9], ref sy[10], ref sy[11]), 0, "Symbologies_2D_SE4500");
        }
    }
}
