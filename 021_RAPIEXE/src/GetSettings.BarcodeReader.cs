/*
 * Reads the barcode reader's current settings from the device and saves them as one XML document.
 * GetSysInfo and GetBcReaderType must both succeed first; if either fails, the method adds
 * "BarcodeReader" to the static errorList and returns without saving. The first character of
 * DevCFG, parsed as hexadecimal, picks one of two long sequences of ReaderTool queries, each
 * called with READ_PARAM and returning values through ref arguments. A failed query is only logged
 * and the sequence goes on, so every field is still filled from whatever its locals hold. Results
 * land in the mOutput, mNotification, mSymbology and mPreference parts of one ReaderDefinition,
 * where later steps overwrite earlier ones, and XmlTool.Save writes it at the end.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace RAPI_EXE
{
    partial class GetSettings
    {
        /// <summary>
        /// Has no return value: success or failure shows only in the log, in the errorList entry
        /// and in whether the XML file is written. Only the Code128 read in the first branch sits
        /// inside try/catch. An exception from hex parsing, from Substring on the OS version or
        /// from any other call therefore leaves the method before the save, and no OK entry is
        /// logged.
        /// </summary>
        public static void BarcodeReader()
        {

            // One Log instance serves every entry in the method. Each entry passes the class name,
            // a label naming the failing step and a message that carries either an error code or
            // the final OK.
            Log log = new Log();
            int result = 0;
            // GetSysInfo fills this structure through ref. Both DevCFG, which picks the branch and
            // ReaderID, and OsVer, which picks the preferences structure version, are read from it
            // later.
            Member.SysInfo info = new Member.SysInfo();

            // Only a result of exactly 0 is handled as failure here; any other value lets the
            // method go on to the reader type check.
            result = Member.GetSysInfo(ref info);// return value: 1 success, 0 failure

            if (result == 0)
            {
                int intError;
                // The error code is fetched right after the failing call and only written to the
                // log; it is not kept anywhere else.
                intError = Member.GetErrorCode();// return value: Error code
                log.WriteLog("GetSettings", "BarcodeReader GetSysInfo",
                    "Error:" + intError.ToString());
                // Adding the name to errorList and returning skips XmlTool.Save, so this method
                // writes no settings file when system information cannot be read.
                errorList.Add("BarcodeReader");
                return;
            }
            // readerDef starts with ReaderDefinition's own defaults. Any field not assigned below
            // keeps that default in the saved XML. When DevCFG matches neither branch, ReaderID
            // and ParserVersion are the only fields this method sets.
            ReaderDefinition readerDef = new ReaderDefinition();
            int mType = 0;

            // mType is only compared with 0 to decide whether to go on; the branch choice below
            // comes from DevCFG, not from this value.
            mType = ReaderTool.GetBcReaderType();
            if (mType == 0)
            {
                int intError;
                // Same failure handling as for GetSysInfo: the error code is logged, the name goes
                // to errorList and the method returns before anything is saved.
                intError = Member.GetErrorCode();
                log.WriteLog("GetSettings", "BarcodeReader GetBcReaderType",
                    "Error:" + intError.ToString());
                errorList.Add("BarcodeReader");
                return;
            }
            // DevCFG[0].ToString() is parsed as base 16, so "B" gives 11 and "4" gives 4; a
            // character that is not a hex digit throws FormatException, which nothing here
            // catches. For ReaderID a parsed 2 is folded into 1, while every later check parses
            // DevCFG again and still sees the raw 2.
            int readerID = Convert.ToInt32(info.DevCFG[0].ToString(), 16);
            if (readerID == 2)
                readerID = 1;
            readerDef.ReaderID = readerID;
            // ParserVersion is fixed at 2 in every case, whichever branch runs and also when
            // neither does.
            readerDef.ParserVersion = 2;

            // This branch handles parsed values 1, 2, 4 and 8, the else-if below handles 3, 5, 7
            // and 11, and any other value skips every query. Each test parses DevCFG[0] again;
            // readerID cannot stand in for it because a 2 there has already become 1.
            if (Convert.ToInt32(info.DevCFG[0].ToString(), 16) == 1 || Convert.ToInt32(info.DevCFG[0].ToString(), 16) == 2 || Convert.ToInt32(info.DevCFG[0].ToString(), 16) == 4//1:se955 4:cm65 2:cm55
                || Convert.ToInt32(info.DevCFG[0].ToString(), 16) == 8)
            {
                //Data Out Related(2);
                //1. DataOutputSettingsEx(207) DataOutputSettingsEx
                int keyboard = 0, autoEnter = 0, autoEnterChar = 0, codeType = 0, codeLength = 0;
                // Strings start empty and integers start at 0, so the locals have defined values
                // even when a call fails; those values are copied into readerDef unless the call
                // wrote over them.
                string Prefix = string.Empty; string Suffix = string.Empty;
                int delim = 0;
                int iReturn = 0;
                // Every ReaderTool query in this method gets READ_PARAM and hands its settings
                // back through ref arguments. Its return value is only compared with 1.
                iReturn = ReaderTool.other.DataOutputSettingsEx(ReaderTool.READ_PARAM, ref keyboard, ref autoEnter, ref autoEnterChar,
                    ref codeType, ref codeLength, ref Prefix, ref Suffix, ref delim);
                // For these ReaderTool calls a result of 1 is taken as failure, the reverse of the
                // GetSysInfo test above. A failure only adds a log entry with the error code, and
                // the method goes on to the next query.
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader DataOutputSettingsEx",
                        "Error:" + intError.ToString());
                }
                //2. NotificationSettings(VirBrateSettings)
                int beeperIndex = 0;
                int vibratorEnable = 0, vibratorDuration = 0, led = 0;
                // Beeper, vibrator and LED settings are read here. They are copied into
                // mNotification further down, together with the values from the NotificationSound
                // read that follows.
                iReturn = ReaderTool.other.NotificationSettings(ReaderTool.READ_PARAM, ref beeperIndex, ref vibratorEnable,
                    ref vibratorDuration, ref led);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader NotificationSettings",
                        "Error:" + intError.ToString());
                }
                string WavPath = string.Empty;
                int duplicateWarning = 0, volume = 0;
                // The 0 selector and volume are passed by value, so only duplicateWarning and
                // WavPath come back. volume stays 0 and is never stored.
                iReturn = ReaderTool.other.NotificationSound(ReaderTool.READ_PARAM, 0, ref duplicateWarning,
                    ref WavPath, volume);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader NotificationSound",
                        "Error:" + intError.ToString());
                }
                //3. SeparatorEan128(20) Separator128C1.027
                int separatorEnable = 0, separatorReplaceChar = 0;
                // The separator values read here are stored in mSymbology, not in mOutput, after
                // the output fields below have been assigned.
                iReturn = ReaderTool.other.SeparatorEan128(ReaderTool.READ_PARAM, ref separatorEnable, ref separatorReplaceChar);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader SeparatorEan128",
                        "Error:" + intError.ToString());
                }


                //Handle
                readerDef.mOutput.Keyboard = keyboard;
                // The data output fields are copied whether or not DataOutputSettingsEx succeeded,
                // so after a failure they hold the initial 0 and empty strings unless the call
                // wrote them.
                readerDef.mOutput.AutoEnter = autoEnter;
                readerDef.mOutput.AutoEnterChar = autoEnterChar;
                // Prefix and Suffix pass through TenToHex before they are stored. The same happens
                // to every prefix, suffix and mask string this method stores.
                readerDef.mOutput.Prefix = TenToHex(Prefix);
                readerDef.mOutput.Suffix = TenToHex(Suffix);
                // Convert.ToBoolean on an int gives true for any nonzero value, so 2 or -1 become
                // true just like 1. Every flag converted the same way below follows this rule.
                readerDef.mOutput.CodeType = Convert.ToBoolean(codeType);
                readerDef.mOutput.CodeLength = Convert.ToBoolean(codeLength);
                readerDef.mOutput.Delim = delim;

                //4. Notification 
                readerDef.mNotification.BeeperIndex = beeperIndex;
                // Vibrator enable and LED are stored as flags, while beeper index and vibrator
                // duration keep the integers the read returned.
                readerDef.mNotification.VibratorEnable = Convert.ToBoolean(vibratorEnable);
                readerDef.mNotification.VibratorDuration = vibratorDuration;
                readerDef.mNotification.LEDEnable = Convert.ToBoolean(led);
                readerDef.mNotification.WavPath = WavPath;
                // DuplicateWarning comes from the NotificationSound read, not from
                // NotificationSettings; both reads feed mNotification.
                readerDef.mNotification.DuplicateWarning = Convert.ToBoolean(duplicateWarning);
                //5. Symbology
                readerDef.mSymbology.SeparatorEnable = Convert.ToBoolean(separatorEnable);
                readerDef.mSymbology.SeparatorReplaceChar = separatorReplaceChar;
                //6. DataOutputSetting_Extend
                int interCharacterDelay = 0, mode = 0, functionFlag = 0;
                // mode and functionFlag are passed by value as 0, so only interCharacterDelay
                // comes back. Unlike most steps, InterCharacterDelay is assigned only when the
                // call does not return 1; otherwise it keeps its ReaderDefinition default.
                iReturn = ReaderTool.other.DataOutputSetting_Extend(ReaderTool.READ_PARAM, mode, ref interCharacterDelay,
                    functionFlag);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader DataOutputSetting_Extend",
                        "Error:" + intError.ToString());
                }
                else
                {
                    //handle
                    readerDef.mOutput.InterCharacterDelay = interCharacterDelay;
                }

                //user preferences
                //7. MiscellaneousOption_1D_SE955
                int iTIMMode = 0, iAimModeTimeout = 0;
                // First of two MiscellaneousOption_1D_SE955 reads. Here the outputs go into
                // iTIMMode and iAimModeTimeout; step 21 makes the same call again with other
                // locals, and that later result feeds AIMCodeID.
                iReturn = ReaderTool.engine1D_SE955.MiscellaneousOption_1D_SE955(ReaderTool.READ_PARAM, ref iTIMMode, ref iAimModeTimeout);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader MiscellaneousOption_1D_SE955",
                        "Error:" + intError.ToString());

                }
                else
                {
                    //8. CustomizeCodeIdSet
                    int codeID = 0;
                    string MultiCharMod = string.Empty;
                    // CustomizeCodeIdSet runs only when the read above did not return 1. When that
                    // read fails, ModifierChar and CustomizeCodeID keep their ReaderDefinition
                    // defaults.
                    iReturn = ReaderTool.CustomizeCodeIdSet(ReaderTool.READ_PARAM, ref codeID, ref MultiCharMod);
                    if (iReturn == 1)
                    {
                        int intError;
                        intError = Member.GetErrorCode();
                        log.WriteLog("GetSettings", "BarcodeReader CustomizeCodeIdSet",
                            "Error:" + intError.ToString());
                    }
                    // ModifierChar is copied even when CustomizeCodeIdSet returns 1; it then holds
                    // whatever the call left in MultiCharMod, which starts as the empty string.
                    readerDef.mPreference.ModifierChar = MultiCharMod;
                    // CustomizeCodeID comes from iTIMMode of the MiscellaneousOption read, not
                    // from codeID. Only the value 2 gives true; 0, 1 or any other value gives
                    // false.
                    if (iTIMMode == 2)
                        readerDef.mPreference.CustomizeCodeID = true;
                    else
                        readerDef.mPreference.CustomizeCodeID = false;

                }
                // In this branch the preferences structure is read only when DevCFG parses to 4.
                // For 1, 2 and 8, IIlluminationPowerLevel, AdaptiveScanning, ImagerDecodeMode and
                // Initial1DSearchArea keep their defaults.
                if (Convert.ToInt32(info.DevCFG[0].ToString(), 16) == 4)//CM65
                {
                    // Substring(3, 6) takes the six characters at indices 3 to 8 of OsVer; a
                    // string shorter than nine characters throws ArgumentOutOfRangeException,
                    // which is not caught. If those indices hold "c1.026", ToUpper turns it into
                    // "C1.026" and the V1 group matches.
                    string devVersion = info.OsVer.Substring(3, 6);
                    // Only these three exact strings pick the V1 layout, which carries only an
                    // illumination power level.
                    if (devVersion.ToUpper() == "C1.025" || devVersion.ToUpper() == "C1.026" || devVersion.ToUpper() == "C1.027")
                    {
                        ReaderTool.UserPreferencesV1 datastruct = new ReaderTool.UserPreferencesV1();
                        // version and size are set before the read, so the structure passed by ref
                        // states its own layout number and its Marshal.SizeOf size in bytes. V1,
                        // V2 and V3 go with version 1, 2 and 3.
                        datastruct.version = 1;
                        datastruct.size = Marshal.SizeOf(datastruct);
                        iReturn = ReaderTool.other.UserPreferences_Extend(ReaderTool.READ_PARAM, ref datastruct);
                        if (iReturn == 1)
                        {
                            int intError;
                            intError = Member.GetErrorCode();
                            log.WriteLog("GetSettings", "BarcodeReader UserPreferences_Extend",
                                "Error:" + intError.ToString());

                        }
                        // This copy also runs after a failed read. datastruct was created with
                        // new, so its fields are then zero unless the call wrote them.
                        readerDef.mPreference.IIlluminationPowerLevel = datastruct.illuminationPowerLevel;
                    }
                    else if (devVersion.ToUpper() == "C1.028" || devVersion.ToUpper() == "C1.030" || devVersion.ToUpper() == "C1.031")
                    {
                        ReaderTool.UserPreferencesV2 datastruct = new ReaderTool.UserPreferencesV2();
                        datastruct.version = 2;
                        datastruct.size = Marshal.SizeOf(datastruct);
                        iReturn = ReaderTool.other.UserPreferences_Extend(ReaderTool.READ_PARAM, ref datastruct);
                        if (iReturn == 1)
                        {
                            int intError;
                            intError = Member.GetErrorCode();
                            log.WriteLog("GetSettings", "BarcodeReader UserPreferences_Extend",
                                "Error:" + intError.ToString());

                        }
                        readerDef.mPreference.IIlluminationPowerLevel = datastruct.illuminationPowerLevel;
                        // V2 adds adaptive scanning to the illumination power level that V1
                        // provides; a nonzero iAdaptiveScanning gives true.
                        readerDef.mPreference.AdaptiveScanning = Convert.ToBoolean(datastruct.iAdaptiveScanning);

                    }
                    else
                    {
                        ReaderTool.UserPreferencesV3 datastruct = new ReaderTool.UserPreferencesV3();
                        datastruct.version = 3;
                        // Marshal.SizeOf is taken of the V3 structure, which differs from the V1
                        // and V2 ones, so size always matches the layout that is actually passed.
                        datastruct.size = Marshal.SizeOf(datastruct);
                        iReturn = ReaderTool.other.UserPreferences_Extend(ReaderTool.READ_PARAM, ref datastruct);
                        if (iReturn == 1)
                        {
                            int intError;
                            intError = Member.GetErrorCode();
                            log.WriteLog("GetSettings", "BarcodeReader UserPreferences_Extend",
                                "Error:" + intError.ToString());

                        }
                        readerDef.mPreference.IIlluminationPowerLevel = datastruct.illuminationPowerLevel;
                        readerDef.mPreference.AdaptiveScanning = Convert.ToBoolean(datastruct.iAdaptiveScanning);
                        // Only the V3 path assigns ImagerDecodeMode and Initial1DSearchArea; on
                        // the V1 and V2 paths both keep their defaults.
                        readerDef.mPreference.ImagerDecodeMode = datastruct.iPredefinedImagerSettings;
                        readerDef.mPreference.Initial1DSearchArea = datastruct.iInitial1DSearchArea;
                    }
                }
                //9. FormattingEan128
                int enbaleFormat = 0;
                string leftMask = string.Empty; string rightMask = string.Empty;
                // The GS1-128 format flag and both masks are read here and stored in mSymbology
                // right after the failure check.
                iReturn = ReaderTool.other.FormattingEan128(ReaderTool.READ_PARAM, ref enbaleFormat, ref leftMask,
                         ref rightMask);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader FormattingEan128",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mSymbology.GS1128EnableFormat = Convert.ToBoolean(enbaleFormat);
                readerDef.mSymbology.GS1128LeftMask = TenToHex(leftMask);
                readerDef.mSymbology.GS1128RightMask = TenToHex(rightMask);
                // Code 11 is read for every value in this branch except 8; for 8 every Code11
                // field keeps its ReaderDefinition default.
                if (Convert.ToInt32(info.DevCFG[0].ToString(), 16) != 8)//se955
                {
                    //10. Code11_1D_SE955 
                    int enCode11 = 0, numOfCheckDigits = 0, checkDigitVerify = 0,
                    decodeLength1 = 0, decodeLength2 = 0;
                    iReturn = ReaderTool.engine1D_SE955.Code11_1D_SE955(ReaderTool.READ_PARAM, ref enCode11,
                  ref numOfCheckDigits, ref checkDigitVerify, ref decodeLength1, ref decodeLength2);
                    if (iReturn == 1)
                    {
                        int intError;
                        intError = Member.GetErrorCode();
                        log.WriteLog("GetSettings", "BarcodeReader Code11_1D_SE955",
                            "Error:" + intError.ToString());
                    }
                    //handle
                    readerDef.mSymbology.Code11Enable = Convert.ToBoolean(enCode11);
                    readerDef.mSymbology.Code11NumberOfCheckDigits = numOfCheckDigits;
                    // Code11TransmitCheckDigit is taken from the third output of the call, the one
                    // held in checkDigitVerify.
                    readerDef.mSymbology.Code11TransmitCheckDigit = Convert.ToBoolean(checkDigitVerify);
                    readerDef.mSymbology.Code11Length1 = decodeLength1;
                    readerDef.mSymbology.Code11Length2 = decodeLength2;
                }
                //11.Code39_1D_SE955
                int enCode39 = 0, Code32Trioptic = 0, convertCode32 = 0, code32Prefix = 0, checkDigitVerify1 = 0,
                         transDigit = 0, FullASCII = 0, decodeLength3 = 0, decodeLength4 = 0;
                // Nine outputs map one to one, in argument order, onto the Code39 fields below,
                // and seven of them are turned into flags.
                iReturn = ReaderTool.engine1D_SE955.Code39_1D_SE955(ReaderTool.READ_PARAM, ref enCode39, ref Code32Trioptic, ref convertCode32,
           ref code32Prefix, ref checkDigitVerify1, ref transDigit, ref FullASCII, ref decodeLength3,
                        ref decodeLength4);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader Code39_1D_SE955",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mSymbology.Code39Enable = Convert.ToBoolean(enCode39);
                readerDef.mSymbology.Code39Trioptic = Convert.ToBoolean(Code32Trioptic);
                readerDef.mSymbology.Code39ToCode32 = Convert.ToBoolean(convertCode32);
                readerDef.mSymbology.Code39Code32Prefix = Convert.ToBoolean(code32Prefix);
                readerDef.mSymbology.Code39CheckDigitVerification = Convert.ToBoolean(checkDigitVerify1);
                readerDef.mSymbology.Code39TransmitCheckDigit = Convert.ToBoolean(transDigit);
                readerDef.mSymbology.Code39FullASCII = Convert.ToBoolean(FullASCII);
                // The two Code 39 lengths are kept as integers, like the length pairs of every
                // other symbology in this method.
                readerDef.mSymbology.Code39Length1 = decodeLength3;
                readerDef.mSymbology.Code39Length2 = decodeLength4;

                //12.Code93_1D_SE955
                int enCode93 = 0, decodeLength5 = 0, decodeLength6 = 0;
                iReturn = ReaderTool.engine1D_SE955.Code93_1D_SE955(ReaderTool.READ_PARAM, ref enCode93,
                    ref decodeLength5, ref decodeLength6);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader Code93_1D_SE955",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mSymbology.Code93Enable = Convert.ToBoolean(enCode93);
                // The Code 93 enable becomes a flag and both lengths are stored as read.
                readerDef.mSymbology.Code93Length1 = decodeLength5;
                readerDef.mSymbology.Code93Length2 = decodeLength6;

                //13.Code128_1D_SE955
            
                int enCode128 = 0, Gs128 = 0, ISBT128 = 0, iISBT128Concatenation = 0;
                // Only this read is wrapped in try/catch. If it throws, the exception text is
                // logged, the three locals stay 0, and Code128, GS1-128 and ISBT-128 are stored as
                // disabled.
                try
                {
                    iReturn = ReaderTool.engine1D_SE955.Code128_1D_SE955(ReaderTool.READ_PARAM, ref enCode128,
                ref Gs128, ref ISBT128);
                    if (iReturn == 1)
                    {
                        int intError;
                        intError = Member.GetErrorCode();
                        log.WriteLog("GetSettings", "BarcodeReader Code128_1D_SE955",
                            "Error:" + intError.ToString());
                    }
                }
                catch (Exception ex)
                {
                    log.WriteLog("GetSettings", "BarcodeReader", "Error" + ex.ToString());
                }
                //handle
                readerDef.mSymbology.Code128Enable = Convert.ToBoolean(enCode128);
                readerDef.mSymbology.GS1128Enable = Convert.ToBoolean(Gs128);
                readerDef.mSymbology.ISBT128Enable = Convert.ToBoolean(ISBT128);
                // iISBT128Concatenation is not passed to Code128_1D_SE955, so in this branch
                // ISBT128Concatenation is always stored as 0 and ISBT128Redundancy is not set.
                readerDef.mSymbology.ISBT128Concatenation = iISBT128Concatenation;

                //14. Prefix_Suffix CODE128
                string Code128Prefix = ""; string Code128Suffix = "";
                int Code128Len = 0; int Code128Len1 = 0;
                // The second argument is 6 here and 7 in step 28; this call's results fill the
                // Code128 prefix and suffix, the other call's the GS1128 ones. Both length
                // arguments are passed by value and stay 0.
                iReturn = ReaderTool.other.Prefix_Suffix(ReaderTool.READ_PARAM, 6, ref Code128Prefix, Code128Len,
            ref Code128Suffix, Code128Len1);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader Prefix_Suffix",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mSymbology.Code128Prefix = TenToHex(Code128Prefix);
                readerDef.mSymbology.Code128Suffix = TenToHex(Code128Suffix);
                //15.Codabar_1D_SE955  CODABAR
                int enCodabar = 0, Codabar_DecodeLength = 0, Codabar_DecodeLength1 = 0,
                CLSI = 0, Notis = 0;
                // Five outputs: CLSI editing becomes a flag, while the two lengths and Notis
                // editing are stored as the integers read.
                iReturn = ReaderTool.engine1D_SE955.Codabar_1D_SE955(ReaderTool.READ_PARAM, ref enCodabar,
                ref Codabar_DecodeLength, ref Codabar_DecodeLength1, ref CLSI, ref Notis);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader Codabar_1D_SE955",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mSymbology.CodaBarEnable = Convert.ToBoolean(enCodabar);
                readerDef.mSymbology.CodaBarLength1 = Codabar_DecodeLength;
                readerDef.mSymbology.CodaBarLength2 = Codabar_DecodeLength1;
                readerDef.mSymbology.CodaBarClsiEditing = Convert.ToBoolean(CLSI);
                readerDef.mSymbology.CodaBarNotisEditing = Notis;
                //16. Industrial2Of5_1D_SE955  I 2 OF 5
                int enIndustrial25 = 0, Indus25DeLength = 0, Indus25DeLength1 = 0;
                // Enable becomes a flag and the two lengths are stored as read. Failures are
                // logged and the copy still runs, as in every other step.
                iReturn = ReaderTool.engine1D_SE955.Industrial2Of5_1D_SE955(ReaderTool.READ_PARAM, ref enIndustrial25,
                ref Indus25DeLength, ref Indus25DeLength1);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader Industrial2Of5_1D_SE955",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mSymbology.Industrial25Enable = Convert.ToBoolean(enIndustrial25);
                readerDef.mSymbology.Industrial25Length1 = Indus25DeLength;
                readerDef.mSymbology.Industrial25Length2 = Indus25DeLength1;
                //17.Interleaved2Of5_1D_SE955 I 2 OF 5
                int enInterleaved25 = 0, Interlea25DeLen = 0, Interlea25DeLen1 = 0,
                CheckDigitVerify = 0, transDigit1 = 0, EAN13 = 0;
                // Interleaved25CheckDigitVerification keeps the integer the call returned, while
                // the transmit and EAN-13 conversion outputs are turned into flags.
                iReturn = ReaderTool.engine1D_SE955.Interleaved2Of5_1D_SE955(ReaderTool.READ_PARAM, ref enInterleaved25,
                ref Interlea25DeLen, ref Interlea25DeLen1, ref CheckDigitVerify, ref transDigit1, ref EAN13);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader Interleaved2Of5_1D_SE955",
                        "Error:" + intError.ToString());
                }
                //Handle
                readerDef.mSymbology.Interleaved25Enable = Convert.ToBoolean(enInterleaved25);
                readerDef.mSymbology.Interleaved25Length1 = Interlea25DeLen;
                readerDef.mSymbology.Interleaved25Length2 = Interlea25DeLen1;
                readerDef.mSymbology.Interleaved25CheckDigitVerification = CheckDigitVerify;
                readerDef.mSymbology.Interleaved25TransmitCheckDigit = Convert.ToBoolean(transDigit1);
                readerDef.mSymbology.Interleaved25ConvertToEAN13 = Convert.ToBoolean(EAN13);
                //18. MSI_1D_SE955 
                int enMSI = 0, MSIDeLength = 0, MSIDeLength1 = 0, CheckDigitVerify1 = 0,
                transDigit2 = 0, checkDigitAlg = 0;
                // MSI check digit verification and check digit algorithm are stored as integers;
                // only enable and transmit check digit become flags.
                iReturn = ReaderTool.engine1D_SE955.Msi_1D_SE955(ReaderTool.READ_PARAM, ref enMSI, ref MSIDeLength,
                ref MSIDeLength1, ref CheckDigitVerify1, ref transDigit2, ref checkDigitAlg);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader Msi_1D_SE955",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mSymbology.MSIEnable = Convert.ToBoolean(enMSI);
                readerDef.mSymbology.MSILength1 = MSIDeLength;
                readerDef.mSymbology.MSILength2 = MSIDeLength1;
                readerDef.mSymbology.MSICheckDigitVerification = CheckDigitVerify1;
                readerDef.mSymbology.MSITransmitCheckDigit = Convert.ToBoolean(transDigit2);
                readerDef.mSymbology.MSICheckDigitAlgorithm = checkDigitAlg;
                // Same exclusion as the Code 11 step: Chinese 2 of 5 is read only when DevCFG does
                // not parse to 8, so for 8 Chinese25Enable keeps its default.
                if (Convert.ToInt32(info.DevCFG[0].ToString(), 16) != 8)//SE955C
                {
                    //19. Chinese2Of5_1D_SE955 
                    int chineseEnable = 0;

                    iReturn = ReaderTool.engine1D_SE955.Chinese2Of5_1D_SE955(ReaderTool.READ_PARAM, ref chineseEnable);
                    if (iReturn == 1)
                    {
                        int intError;
                        intError = Member.GetErrorCode();
                        log.WriteLog("GetSettings", "BarcodeReader Chinese2Of5_1D_SE955",
                            "Error:" + intError.ToString());
                    }
                    //handle
                    readerDef.mSymbology.Chinese25Enable = Convert.ToBoolean(chineseEnable);
                }
                //20.EanJan_1D_SE955_Ex UPCEAN
                int en8 = 0, en13 = 0, enABookLand = 0, uPCSupply = 0, uPCRedundant = 0,
                convertEan13 = 0, enExpandEan13 = 0, securityLevel = 0, enABookLand1 = 0,
                transDig = 0;
                // UpcDecodeSupplementals, UpcSupplementalsRedundancy, UpcCouponExtendedCode and
                // UpcEanSecurityLevel are set from this read and set again after the Upc_1D_SE955
                // read in step 23. Those later assignments always run, so their values are the
                // ones saved.
                iReturn = ReaderTool.engine1D_SE955.EanJan_1D_SE955_Ex(ReaderTool.READ_PARAM, ref en8, ref en13,
                ref enABookLand, ref uPCSupply, ref uPCRedundant, ref convertEan13,
                ref enExpandEan13, ref securityLevel, ref enABookLand1, ref transDig);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader Chinese2Of5_1D_SE955",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mSymbology.Ean8Enable = Convert.ToBoolean(en8);
                readerDef.mSymbology.Ean13Enable = Convert.ToBoolean(en13);
                readerDef.mSymbology.BooklandEanEnable = Convert.ToBoolean(enABookLand);
                readerDef.mSymbology.UpcDecodeSupplementals = uPCSupply;
                readerDef.mSymbology.UpcSupplementalsRedundancy = uPCRedundant;
                readerDef.mSymbology.Ean8Extend = Convert.ToBoolean(convertEan13);
                readerDef.mSymbology.UpcCouponExtendedCode = Convert.ToBoolean(enExpandEan13);
                readerDef.mSymbology.UpcEanSecurityLevel = securityLevel;
                readerDef.mSymbology.Ean13TransmitCheckDigit = Convert.ToBoolean(transDig);
                // A -1 from the read is stored as 0; any other value, such as 1, is stored
                // unchanged.
                if (enABookLand1 == -1)
                    readerDef.mSymbology.EanBooklandISBNFormat = 0;//ISBN 10               
                else
                    readerDef.mSymbology.EanBooklandISBNFormat = enABookLand1;
                //21. MiscellaneousOption_1D_SE955 1D AIMID
                int aimCode = 0, omniDirectionalScan = 0;
                // Second use of MiscellaneousOption_1D_SE955. This time the first output feeds
                // AIMCodeID, so this step has to come after step 7, which took its outputs for
                // iTIMMode.
                iReturn = ReaderTool.engine1D_SE955.MiscellaneousOption_1D_SE955(ReaderTool.READ_PARAM, ref aimCode,
                ref omniDirectionalScan);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader Chinese2Of5_1D_SE955",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mPreference.AIMCodeID = Convert.ToBoolean(aimCode);
                //22.GS1_DataBar_1D_SE955 GS1
                int enOmniDirectional = 0, enLimited = 0, enExpanded = 0, convertUpcEan = 0;
                // All four GS1 DataBar outputs are turned into flags, in argument order.
                iReturn = ReaderTool.engine1D_SE955.GS1_DataBar_1D_SE955(ReaderTool.READ_PARAM, ref enOmniDirectional, ref enLimited,
                   ref enExpanded, ref convertUpcEan);

                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader GS1_DataBar_1D_SE955",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mSymbology.GS1DataBarEnableOmndirectional = Convert.ToBoolean(enOmniDirectional);
                readerDef.mSymbology.GS1DataBarEnableLimited = Convert.ToBoolean(enLimited);
                readerDef.mSymbology.GS1DataBarEnableExpanded = Convert.ToBoolean(enExpanded);
                readerDef.mSymbology.GS1DataBarConvertToUpcEan = Convert.ToBoolean(convertUpcEan);
                //23. Upc_1D_SE955  UPC
                int enUPCA = 0, enUPCE = 0, enUPCE1 = 0, uPCSupplemental = 0, uPCSupplementalRedundancy = 0,
                transUPCA = 0, transUPCE = 0, transUPCE1 = 0, pramble_A = 0, pramble_E = 0,
                pramble_E1 = 0, convertUPCE = 0, convertUPCE1 = 0, upCext = 0, securityLevel1 = 0;
                // Fifteen outputs, each stored below. Preambles, supplemental settings and the
                // security level stay integers, and the rest become flags.
                iReturn = ReaderTool.engine1D_SE955.Upc_1D_SE955(ReaderTool.READ_PARAM, ref enUPCA, ref enUPCE, ref enUPCE1,
                ref uPCSupplemental, ref uPCSupplementalRedundancy, ref transUPCA, ref transUPCE, ref transUPCE1,
                ref pramble_A, ref pramble_E, ref pramble_E1, ref convertUPCE, ref convertUPCE1,
                ref upCext, ref securityLevel1);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader Upc_1D_SE955",
                        "Error:" + intError.ToString());
                }
                //Handle
                readerDef.mSymbology.UpcAEnable = Convert.ToBoolean(enUPCA);
                readerDef.mSymbology.UpcEEnable = Convert.ToBoolean(enUPCE);
                readerDef.mSymbology.UpcE1Enable = Convert.ToBoolean(enUPCE1);
                readerDef.mSymbology.UpcDecodeSupplementals = uPCSupplemental;
                readerDef.mSymbology.UpcSupplementalsRedundancy = uPCSupplementalRedundancy;
                readerDef.mSymbology.UpcATransmitCheckDigit = Convert.ToBoolean(transUPCA);
                readerDef.mSymbology.UpcETransmitCheckDigit = Convert.ToBoolean(transUPCE);
                readerDef.mSymbology.UpcE1TransmitCheckDigit = Convert.ToBoolean(transUPCE1);
                readerDef.mSymbology.UpcAPreamble = pramble_A;
                readerDef.mSymbology.UpcEPreamble = pramble_E;
                readerDef.mSymbology.UpcE1Preamble = pramble_E1;
                readerDef.mSymbology.UpcConvertUPCEtoA = Convert.ToBoolean(convertUPCE);
                readerDef.mSymbology.UpcConvertUPCE1ToA = Convert.ToBoolean(convertUPCE1);
                readerDef.mSymbology.UpcCouponExtendedCode = Convert.ToBoolean(upCext);
                // UpcEanSecurityLevel gets its final value here from securityLevel1, which
                // replaces the value step 20 stored.
                readerDef.mSymbology.UpcEanSecurityLevel = securityLevel1;
                //24.SymbologiesEx UpcAToEan13
                int symEan13 = 0;
                // Symbologies_Extend is called with the fixed arguments 20 and 1 and returns one
                // value in symEan13. The field is written only when the call does not return 1, so
                // after a failure it keeps its default.
                iReturn = ReaderTool.Symbologies_Extend(ReaderTool.READ_PARAM, 20
                , 1, ref symEan13);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader Symbologies_Extend",
                        "Error:" + intError.ToString());
                }
                else
                {
                    //Handle
                    readerDef.mSymbology.UpcConvertUpcAToEan13 = Convert.ToBoolean(symEan13);
                }
                //25.UserPreferences_1D_SE955 USER PREFERENCES
                int decodeTimeOut = 0, scanAngle = 0, TimoutSameSym = 0, redundancy = 0, secuLevel = 0,
                voice_Decode = 0, scanMode = 0;
                // Seven outputs in one call. DecodeTimeout, TimeoutBetweenSameSymbol, Security,
                // Redundancy and ScanMode take the read values, and ScanAngle depends on the
                // device value below.
                iReturn = ReaderTool.engine1D_SE955.UserPreferences_1D_SE955(ReaderTool.READ_PARAM,
                ref decodeTimeOut, ref scanAngle, ref TimoutSameSym, ref redundancy, ref secuLevel,
                ref voice_Decode, ref scanMode);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader UserPreferences_1D_SE955",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mPreference.DecodeTimeout = decodeTimeOut;
                // When DevCFG parses to 8, ScanAngle is forced to 6 whatever the read returned;
                // for 1, 2 and 4 the read value is stored.
                if (Convert.ToInt32(info.DevCFG[0].ToString(), 16) == 8)//se955c
                    readerDef.mPreference.ScanAngle = 6;
                else
                    readerDef.mPreference.ScanAngle = scanAngle;

                readerDef.mPreference.TimeoutBetweenSameSymbol = TimoutSameSym;
                // In this branch Security and Redundancy come from this read; the other branch
                // takes them from SymbologySecurityLevel_2D_SE4500.
                readerDef.mPreference.Security = secuLevel;
                readerDef.mPreference.Redundancy = redundancy;
                readerDef.mPreference.ScanMode = scanMode;
                //26.AimMode_1D
                int mode_1d = 0, aimModeTimeout_1D = 0;
                // Both outputs are stored as integers, giving AimMode and AimModeTimeout; the
                // other branch sets only AimMode.
                iReturn = ReaderTool.engine1D_SE955.AimMode_1D(ReaderTool.READ_PARAM, ref mode_1d,
                ref aimModeTimeout_1D);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader AimMode_1D",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mPreference.AimMode = mode_1d;
                readerDef.mPreference.AimModeTimeout = aimModeTimeout_1D;
                // Quiet zone settings are read only when DevCFG parses to 1 or 4; for 2 and 8 all
                // five quiet zone fields keep their defaults.
                if (Convert.ToInt32(info.DevCFG[0].ToString(), 16) == 1//SE955
               || Convert.ToInt32(info.DevCFG[0].ToString(), 16) == 4)//cm65
                {
                    //27. QuietZone
                    int qZone = 0; int uint32Data = 0; uint32Data = 10000;
                    iReturn = ReaderTool.other.QuietZone(ReaderTool.READ_PARAM, uint32Data, ref qZone);
                    if (iReturn == 1)
                    {
                        int intError;
                        intError = Member.GetErrorCode();
                        log.WriteLog("GetSettings", "BarcodeReader QuietZone",
                            "Error:" + intError.ToString());
                    }
                    //handle
                    readerDef.mPreference.QuietZoneLevel = qZone;


                    // qZone is set back to 0 before each read, so a call that writes nothing gives
                    // false instead of carrying over the previous result.
                    uint32Data = 3; qZone = 0;
                    iReturn = ReaderTool.other.QuietZone(ReaderTool.READ_PARAM, uint32Data, ref qZone);
                    if (iReturn == 1)
                    {
                        int intError;
                        intError = Member.GetErrorCode();
                        log.WriteLog("GetSettings", "BarcodeReader QuietZone",
                            "Error:" + intError.ToString());
                    }
                    readerDef.mSymbology.Code39QuietZone = Convert.ToBoolean(qZone);

                    uint32Data = 6; qZone = 0;
                    iReturn = ReaderTool.other.QuietZone(ReaderTool.READ_PARAM, uint32Data, ref qZone);
                    if (iReturn == 1)
                    {
                        int intError;
                        intError = Member.GetErrorCode();
                        log.WriteLog("GetSettings", "BarcodeReader QuietZone",
                            "Error:" + intError.ToString());
                    }
                    // Same pattern as the previous read: reset, read, log a result of 1, then
                    // store a nonzero value as true.
                    readerDef.mSymbology.Code128QuietZone = Convert.ToBoolean(qZone);

                    uint32Data = 11; qZone = 0;
                    iReturn = ReaderTool.other.QuietZone(ReaderTool.READ_PARAM, uint32Data, ref qZone);
                    if (iReturn == 1)
                    {
                        int intError;
                        intError = Member.GetErrorCode();
                        log.WriteLog("GetSettings", "BarcodeReader QuietZone",
                            "Error:" + intError.ToString());
                    }
                    readerDef.mSymbology.Interleaved25QuietZone = Convert.ToBoolean(qZone);

                    uint32Data = 10001; qZone = 0;
                    iReturn = ReaderTool.other.QuietZone(ReaderTool.READ_PARAM, uint32Data, ref qZone);
                    if (iReturn == 1)
                    {
                        int intError;
                        intError = Member.GetErrorCode();
                        log.WriteLog("GetSettings", "BarcodeReader QuietZone",
                            "Error:" + intError.ToString());
                    }
                    // Last quiet zone read; its result goes to UpcQuietZone.
                    readerDef.mSymbology.UpcQuietZone = Convert.ToBoolean(qZone);
                }
                //28. Prefix_Suffix GS1128
                string gsP_Se = "";
                string gsS_Se = "";
                int gsL_Se = 0, gsL1_Se = 0;
                // Same call as step 14 with 7 as the second argument; this result fills the GS1128
                // prefix and suffix. The two length arguments are passed by value and stay 0.
                iReturn = ReaderTool.other.Prefix_Suffix(ReaderTool.READ_PARAM, 7, ref gsP_Se, gsL_Se, ref gsS_Se, gsL1_Se);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader Prefix_Suffix",
                        "Error:" + intError.ToString());
                }

                //handle 
                readerDef.mSymbology.GS1128Prefix = TenToHex(gsP_Se);
                // GS1128Suffix ends the first branch; control goes straight on to the save below.
                readerDef.mSymbology.GS1128Suffix = TenToHex(gsS_Se);


            }
            else if (Convert.ToInt32(info.DevCFG[0].ToString(), 16) == 3 || Convert.ToInt32(info.DevCFG[0].ToString(), 16) == 5 || //cm55n  cm55e
                Convert.ToInt32(info.DevCFG[0].ToString(), 16) == 7 || Convert.ToInt32(info.DevCFG[0].ToString(), 16) == 11)//CM65 IMGMDK  CM65X IMGMDK
            {//1.DataOutputSettingsEx(207)  DataOutputSettingsEx
                // This branch handles parsed values 3, 5, 7 and 11 and reads mostly through
                // engine2D_SE4500, mixed with the ReaderTool.other and ReaderTool calls the first
                // branch also uses. It reads many symbologies the first branch does not, such as
                // 2D codes, postal codes, Plessey and Telepen, and always ends with the
                // UserPreferences_Extend read.
                int keyboard = 0, autoEnter = 0, autoEnterChar = 0, codeType = 0, codeLength = 0;
                string Prefix = string.Empty; string Suffix = string.Empty;
                int delim = 0;
                int iReturn = 0;
                iReturn = ReaderTool.other.DataOutputSettingsEx(ReaderTool.READ_PARAM, ref keyboard, ref autoEnter, ref autoEnterChar, ref codeType, ref codeLength, ref Prefix, ref Suffix, ref delim);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader DataOutputSettingsEx", "Error:" + intError.ToString());
                }
                //3. DataOutputSetting_Extend FunctionFlag
                int interCharacterDelay = 0, mode = 0, functionFlag = 0;
                // Here DataOutputSetting_Extend runs before the notification reads, the reverse of
                // the first branch. InterCharacterDelay is again set only when the call does not
                // return 1.
                iReturn = ReaderTool.other.DataOutputSetting_Extend(ReaderTool.READ_PARAM, mode, ref interCharacterDelay, functionFlag);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader DataOutputSetting_Extend", "Error:" + intError.ToString());
                }
                else
                {
                    //handle
                    readerDef.mOutput.InterCharacterDelay = interCharacterDelay;
                }

                //2. NotificationSettings (VirBrateSettings)
                int beeperIndex = 0;
                int vibratorEnable = 0, vibratorDuration = 0, led = 0;
                iReturn = ReaderTool.other.NotificationSettings(ReaderTool.READ_PARAM, ref beeperIndex, ref vibratorEnable, ref vibratorDuration, ref led);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader NotificationSettings", "Error:" + intError.ToString());
                }

                string WavPath = string.Empty;
                int duplicateWarning = 0, volume = 0;
                // As in the first branch, only duplicateWarning and WavPath are outputs; the 0
                // selector and volume are passed by value.
                iReturn = ReaderTool.other.NotificationSound(ReaderTool.READ_PARAM, 0, ref duplicateWarning, ref WavPath, volume);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader NotificationSound", "Error:" + intError.ToString());
                }

                //4. SeparatorEan128 for data output
                int separatorEnable = 0, separatorReplaceChar = 0;
                iReturn = ReaderTool.other.SeparatorEan128(ReaderTool.READ_PARAM, ref separatorEnable, ref separatorReplaceChar);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader SeparatorEan128", "Error:" + intError.ToString());
                }
                //Handle
                readerDef.mOutput.Keyboard = keyboard;
                // The output and notification fields are copied below with the same conversions as
                // in the first branch, each flag being true for any nonzero value.
                readerDef.mOutput.AutoEnter = autoEnter;
                readerDef.mOutput.AutoEnterChar = autoEnterChar;
                readerDef.mOutput.Prefix = TenToHex(Prefix);
                readerDef.mOutput.Suffix = TenToHex(Suffix);
                readerDef.mOutput.CodeType = Convert.ToBoolean(codeType);
                readerDef.mOutput.CodeLength = Convert.ToBoolean(codeLength);
                readerDef.mOutput.Delim = delim;

                //4. Notification 
                readerDef.mNotification.BeeperIndex = beeperIndex;
                readerDef.mNotification.VibratorEnable = Convert.ToBoolean(vibratorEnable);
                readerDef.mNotification.VibratorDuration = vibratorDuration;
                readerDef.mNotification.LEDEnable = Convert.ToBoolean(led);
                readerDef.mNotification.WavPath = WavPath;
                readerDef.mNotification.DuplicateWarning = Convert.ToBoolean(duplicateWarning);
                readerDef.mSymbology.SeparatorEnable = Convert.ToBoolean(separatorEnable);
                readerDef.mSymbology.SeparatorReplaceChar = separatorReplaceChar;

                //5. user preferences setting
                int iTIMMode = 0, iAimModeTimeout = 0;
                // First of two MiscellaneousOption_2D_SE4500 reads: here it fills iTIMMode for
                // CustomizeCodeID, and step 18 makes the same call again to fill AIMCodeID.
                iReturn = ReaderTool.engine2D_SE4500.MiscellaneousOption_2D_SE4500(ReaderTool.READ_PARAM, ref iTIMMode, ref iAimModeTimeout);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader MiscellaneousOption_2D_SE955", "Error:" + intError.ToString());

                }
                else
                {
                    //8. CustomizeCodeIdSet
                    int codeID = 0;
                    string MultiCharMod = string.Empty;
                    // As in the first branch, this read runs only after the MiscellaneousOption
                    // read succeeded. CustomizeCodeID again comes from iTIMMode being exactly 2.
                    iReturn = ReaderTool.CustomizeCodeIdSet(ReaderTool.READ_PARAM, ref codeID, ref MultiCharMod);
                    if (iReturn == 1)
                    {
                        int intError;
                        intError = Member.GetErrorCode();
                        log.WriteLog("GetSettings", "BarcodeReader CustomizeCodeIdSet", "Error:" + intError.ToString());
                    }
                    readerDef.mPreference.ModifierChar = MultiCharMod;
                    if (iTIMMode == 2)
                        readerDef.mPreference.CustomizeCodeID = true;
                    else
                        readerDef.mPreference.CustomizeCodeID = false;

                }
                //6. FormattingEan128
                int enableFormat = 0;
                string leftMask = string.Empty; string rightMask = string.Empty;
                iReturn = ReaderTool.other.FormattingEan128(ReaderTool.READ_PARAM, ref enableFormat, ref leftMask,
                         ref rightMask);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader FormattingEan128",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mSymbology.GS1128EnableFormat = Convert.ToBoolean(enableFormat);
                // The GS1-128 masks pass through TenToHex like every other stored prefix, suffix
                // and mask string.
                readerDef.mSymbology.GS1128LeftMask = TenToHex(leftMask);
                readerDef.mSymbology.GS1128RightMask = TenToHex(rightMask);
                int enablePkL = 0;
                // PicklistMode is read only in this branch, so the first branch leaves it at its
                // default.
                iReturn = ReaderTool.engine2D_SE4500.PicklistMode_2D_SE4500(ReaderTool.READ_PARAM, ref enablePkL);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader PicklistMode_2D_SE4500",
                        "Error:" + intError.ToString());
                }
                // Only a read value of 2 gives true; 0, 1 or any other value gives false.
                if (enablePkL == 2)
                    readerDef.mPreference.PicklistMode = true;
                else
                    readerDef.mPreference.PicklistMode = false;
                //7. DisplayMode_2D
                int displayMode = 0;
                iReturn = ReaderTool.engine2D_SE4500.DisplayMode_2D(ReaderTool.READ_PARAM, ref displayMode);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader DisplayMode_2D",
                        "Error:" + intError.ToString());
                }
                // Any nonzero display mode is stored as true.
                readerDef.mPreference.DisplayMode = Convert.ToBoolean(displayMode);
                //8. Code11_2D_SE4500
                int enCode11 = 0, numOfCheckDigits = 0, checkDigitVerify = 0,
        decodeLength1 = 0, decodeLength2 = 0;
                // Same Code 11 mapping as in the first branch, but here Code 11 is read for every
                // device value of this branch.
                iReturn = ReaderTool.engine2D_SE4500.Code11_2D_SE4500(ReaderTool.READ_PARAM, ref enCode11,
            ref numOfCheckDigits, ref checkDigitVerify, ref decodeLength1, ref decodeLength2);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader Code11_2D_SE4500",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mSymbology.Code11Enable = Convert.ToBoolean(enCode11);
                readerDef.mSymbology.Code11NumberOfCheckDigits = numOfCheckDigits;
                readerDef.mSymbology.Code11TransmitCheckDigit = Convert.ToBoolean(checkDigitVerify);
                readerDef.mSymbology.Code11Length1 = decodeLength1;
                readerDef.mSymbology.Code11Length2 = decodeLength2;
                //9.Code39_2D_SE4500
                int enCode39 = 0, Code32Trioptic = 0, convertCode32 = 0, code32Prefix = 0, checkDigitVerify1 = 0,
                         transDigit = 0, FullASCII = 0, decodeLength3 = 0, decodeLength4 = 0;
                // Nine outputs map one to one onto the Code39 fields, as in the first branch.
                iReturn = ReaderTool.engine2D_SE4500.Code39_2D_SE4500(ReaderTool.READ_PARAM, ref enCode39,
                    ref Code32Trioptic, ref convertCode32,
           ref code32Prefix, ref checkDigitVerify1, ref transDigit, ref FullASCII, ref decodeLength3,
                        ref decodeLength4);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader Code39_2D_SE4500",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mSymbology.Code39Enable = Convert.ToBoolean(enCode39);
                readerDef.mSymbology.Code39Trioptic = Convert.ToBoolean(Code32Trioptic);
                readerDef.mSymbology.Code39ToCode32 = Convert.ToBoolean(convertCode32);
                readerDef.mSymbology.Code39Code32Prefix = Convert.ToBoolean(code32Prefix);
                readerDef.mSymbology.Code39CheckDigitVerification = Convert.ToBoolean(checkDigitVerify1);
                readerDef.mSymbology.Code39TransmitCheckDigit = Convert.ToBoolean(transDigit);
                readerDef.mSymbology.Code39FullASCII = Convert.ToBoolean(FullASCII);
                readerDef.mSymbology.Code39Length1 = decodeLength3;
                readerDef.mSymbology.Code39Length2 = decodeLength4;

                //10.Code93_2D_SE4500
                int enCode93 = 0, decodeLength5 = 0, decodeLength6 = 0;
                iReturn = ReaderTool.engine2D_SE4500.Code93_2D_SE4500(ReaderTool.READ_PARAM, ref enCode93,
                    ref decodeLength5, ref decodeLength6);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader Code93_2D_SE4500",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mSymbology.Code93Enable = Convert.ToBoolean(enCode93);
                readerDef.mSymbology.Code93Length1 = decodeLength5;
                readerDef.mSymbology.Code93Length2 = decodeLength6;

                //11.Code128_2D_SE4500

                int enCode128 = 0, Gs128 = 0, ISBT128 = 0, iISBT128Concatenation = 0, ISBT128Redundancy = 0;
                // This 2D Code128 read also returns ISBT concatenation and redundancy, so both
                // fields hold values from the device in this branch.
                iReturn = ReaderTool.engine2D_SE4500.Code128_2D_SE4500(ReaderTool.READ_PARAM, ref enCode128,
          ref Gs128, ref ISBT128, ref iISBT128Concatenation, ref ISBT128Redundancy);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader Code128_2D_SE4500",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mSymbology.Code128Enable = Convert.ToBoolean(enCode128);
                readerDef.mSymbology.GS1128Enable = Convert.ToBoolean(Gs128);
                readerDef.mSymbology.ISBT128Enable = Convert.ToBoolean(ISBT128);
                readerDef.mSymbology.ISBT128Concatenation = iISBT128Concatenation;
                readerDef.mSymbology.ISBT128Redundancy = ISBT128Redundancy;
                //12.CodeLength and Prefix_Suffix 2D_SE4500 CODE128
                int Code128Len = 0, Code128Len1 = 0;
                // CodeLength, called with 6, fills Code128Length1 and Code128Length2, which only
                // this branch assigns.
                iReturn = ReaderTool.other.CodeLength(ReaderTool.READ_PARAM, 6, ref Code128Len, ref Code128Len1);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader CodeLength",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mSymbology.Code128Length1 = Code128Len;
                readerDef.mSymbology.Code128Length2 = Code128Len1;
                string Code128Prefix = ""; string Code128Suffix = "";
                int Code128Len_ = 0; int Code128Len1_ = 0;
                // Code128Len_ and Code128Len1_ are new names because Code128Len and Code128Len1
                // already hold the CodeLength results in this scope; both are passed by value as
                // 0.
                iReturn = ReaderTool.other.Prefix_Suffix(ReaderTool.READ_PARAM, 6, ref Code128Prefix, Code128Len_,
            ref Code128Suffix, Code128Len1_);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader Prefix_Suffix",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mSymbology.Code128Prefix = TenToHex(Code128Prefix);
                readerDef.mSymbology.Code128Suffix = TenToHex(Code128Suffix);
                //13.Codabar_2D_SE4500
                int enCodabar = 0, Codabar_DecodeLength = 0, Codabar_DecodeLength1 = 0,
                CLSI = 0, Notis = 0;
                iReturn = ReaderTool.engine2D_SE4500.Codabar_2D_SE4500(ReaderTool.READ_PARAM, ref enCodabar,
                ref Codabar_DecodeLength,
              ref Codabar_DecodeLength1, ref CLSI, ref Notis);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader Codabar_2D_SE4500",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mSymbology.CodaBarEnable = Convert.ToBoolean(enCodabar);
                readerDef.mSymbology.CodaBarLength1 = Codabar_DecodeLength;
                readerDef.mSymbology.CodaBarLength2 = Codabar_DecodeLength1;
                readerDef.mSymbology.CodaBarClsiEditing = Convert.ToBoolean(CLSI);
                readerDef.mSymbology.CodaBarNotisEditing = Notis;
                //14.Composite_2D_SE4500
                int composite_CCode128Emulation = 0, UpcAToEan13EanAddon = 0, composite_UPCAT = 0,
upCMode = 0, transUpcAsEAN_128 = 0, transAllEanUcc128 = 0;
                // Six outputs: four become flags, upCMode is kept as an integer, and
                // CompositeEmulationMode comes from the last output, transAllEanUcc128.
                iReturn = ReaderTool.engine2D_SE4500.Composite_2D_SE4500(ReaderTool.READ_PARAM, ref composite_CCode128Emulation,
                ref UpcAToEan13EanAddon, ref composite_UPCAT, ref upCMode, ref transUpcAsEAN_128,
                ref transAllEanUcc128);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader Composite_2D_SE4500",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mSymbology.CompositeCEnable = Convert.ToBoolean(composite_CCode128Emulation);
                readerDef.mSymbology.CompositeABEnable = Convert.ToBoolean(UpcAToEan13EanAddon);
                readerDef.mSymbology.CompositeTLC39Enable = Convert.ToBoolean(composite_UPCAT);
                readerDef.mSymbology.CompositeUpcMode = upCMode;
                readerDef.mSymbology.CompositeEmulationMode = Convert.ToBoolean(transAllEanUcc128);
                //15.Industrial2Of5_2D_SE4500
                int enIndustrial25 = 0, Indus25DeLength = 0, Indus25DeLength1 = 0;
                iReturn = ReaderTool.engine2D_SE4500.Industrial2Of5_2D_SE4500(ReaderTool.READ_PARAM, ref enIndustrial25,
                ref Indus25DeLength, ref Indus25DeLength1);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader Industrial2Of5_2D_SE4500",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mSymbology.Industrial25Enable = Convert.ToBoolean(enIndustrial25);
                readerDef.mSymbology.Industrial25Length1 = Indus25DeLength;
                readerDef.mSymbology.Industrial25Length2 = Indus25DeLength1;

                //16.EanJan_2D_SE4500_Ex
                int en8 = 0, en13 = 0, enABookLand = 0, uPCSupply = 0, uPCRedundant = 0,
                convertEan13 = 0, enExpandEan13 = 0, securityLevel = 0, enIsbn = 0,
                transDig = 0;
                // Ten outputs. The UPC supplemental and coupon fields set here are set again after
                // the Upc_2D_SE4500 read in step 22, and those later values are the ones saved.
                iReturn = ReaderTool.engine2D_SE4500.EanJan_2D_SE4500_Ex(ReaderTool.READ_PARAM, ref en8, ref en13,
                ref enABookLand, ref uPCSupply, ref uPCRedundant, ref convertEan13,
                ref enExpandEan13, ref securityLevel, ref enIsbn, ref transDig);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader EanJan_2D_SE4500_Ex",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mSymbology.Ean8Enable = Convert.ToBoolean(en8);
                readerDef.mSymbology.Ean13Enable = Convert.ToBoolean(en13);
                readerDef.mSymbology.BooklandEanEnable = Convert.ToBoolean(enABookLand);
                readerDef.mSymbology.UpcDecodeSupplementals = uPCSupply;
                readerDef.mSymbology.UpcSupplementalsRedundancy = uPCRedundant;
                readerDef.mSymbology.Ean8Extend = Convert.ToBoolean(convertEan13);
                readerDef.mSymbology.UpcCouponExtendedCode = Convert.ToBoolean(enExpandEan13);
                readerDef.mSymbology.EanBooklandISBNFormat = securityLevel;
                // IssnEanEnable is assigned only in this branch.
                readerDef.mSymbology.IssnEanEnable = Convert.ToBoolean(enIsbn);
                readerDef.mSymbology.Ean13TransmitCheckDigit = Convert.ToBoolean(transDig);
                //17.Interleaved2Of5_2D_SE4500
                int enInterleaved25 = 0, Interlea25DeLen = 0, Interlea25DeLen1 = 0,
                CheckDigitVerify = 0, transDigit1 = 0, EAN13 = 0;
                int securityLevel_Inter25 = 0;
                // The _Ex variant also returns a security level, stored in
                // Interleaved25SecurityLevel, which only this branch sets.
                iReturn = ReaderTool.engine2D_SE4500.Interleaved2Of5_2D_SE4500_Ex(ReaderTool.READ_PARAM, ref enInterleaved25,
                ref Interlea25DeLen, ref Interlea25DeLen1, ref CheckDigitVerify, ref transDigit1, ref EAN13, ref securityLevel_Inter25);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader Interleaved2Of5_2D_SE4500",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mSymbology.Interleaved25Enable = Convert.ToBoolean(enInterleaved25);
                readerDef.mSymbology.Interleaved25Length1 = Interlea25DeLen;
                readerDef.mSymbology.Interleaved25Length2 = Interlea25DeLen1;
                readerDef.mSymbology.Interleaved25CheckDigitVerification = CheckDigitVerify;
                readerDef.mSymbology.Interleaved25TransmitCheckDigit = Convert.ToBoolean(transDigit1);
                readerDef.mSymbology.Interleaved25ConvertToEAN13 = Convert.ToBoolean(EAN13);
                readerDef.mSymbology.Interleaved25SecurityLevel = securityLevel_Inter25;
                //18.MiscellaneousOption_2D_SE4500 2D AIMID
                int aimCode = 0, omniDirectionalScan = 0;
                // Second MiscellaneousOption_2D_SE4500 read; its first output becomes AIMCodeID,
                // so it has to come after step 5, which read iTIMMode from the same call.
                iReturn = ReaderTool.engine2D_SE4500.MiscellaneousOption_2D_SE4500(ReaderTool.READ_PARAM,
                    ref aimCode, ref omniDirectionalScan);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader MiscellaneousOption_2D_SE4500",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mPreference.AIMCodeID = Convert.ToBoolean(aimCode);
                //19.Msi_2D_SE4500
                int enMSI = 0, MSIDeLength = 0, MSIDeLength1 = 0, CheckDigitVerify1 = 0,
                transDigit2 = 0, checkDigitAlg = 0;
                // Same MSI mapping as in the first branch: verification and algorithm stay
                // integers, while enable and transmit become flags.
                iReturn = ReaderTool.engine2D_SE4500.Msi_2D_SE4500(ReaderTool.READ_PARAM, ref enMSI,
                    ref MSIDeLength, ref MSIDeLength1, ref CheckDigitVerify1, ref transDigit2,
                    ref checkDigitAlg);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader Msi_2D_SE4500",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mSymbology.MSIEnable = Convert.ToBoolean(enMSI);
                readerDef.mSymbology.MSILength1 = MSIDeLength;
                readerDef.mSymbology.MSILength2 = MSIDeLength1;
                readerDef.mSymbology.MSICheckDigitVerification = CheckDigitVerify1;
                readerDef.mSymbology.MSITransmitCheckDigit = Convert.ToBoolean(transDigit2);
                readerDef.mSymbology.MSICheckDigitAlgorithm = checkDigitAlg;
                //20.PostalCode_2D_SE4500
                int USPostnet = 0, PostalCode_USPlanet = 0, UKPostal = 0,
                    transUKCheckDigit = 0, JapanPostal = 0, AustralianPostal = 0,
                dutchPostal = 0, transUSCheckDigit = 0;
                // Eight postal code outputs, each stored as a flag; only this branch sets any
                // postal code field.
                iReturn = ReaderTool.engine2D_SE4500.PostalCode_2D_SE4500(ReaderTool.READ_PARAM,
                     ref USPostnet, ref PostalCode_USPlanet, ref UKPostal,
                     ref transUKCheckDigit, ref JapanPostal, ref AustralianPostal,
                     ref dutchPostal, ref transUSCheckDigit);

                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader PostalCode_2D_SE4500",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mSymbology.PostalCodeUsPostnetEnable = Convert.ToBoolean(USPostnet);
                readerDef.mSymbology.PostalCodeUsPlanetEnable = Convert.ToBoolean(PostalCode_USPlanet);
                readerDef.mSymbology.PostalCodeUkPostalEnable = Convert.ToBoolean(UKPostal);
                readerDef.mSymbology.PostalCodeTransmitUkCheckDigit = Convert.ToBoolean(transUKCheckDigit);
                readerDef.mSymbology.PostalCodeJapanPostalEnable = Convert.ToBoolean(JapanPostal);
                readerDef.mSymbology.PostalCodeAustralianPostalEnable = Convert.ToBoolean(AustralianPostal);
                readerDef.mSymbology.PostalCodeDutchPostalEnable = Convert.ToBoolean(dutchPostal);
                readerDef.mSymbology.PostalCodeTransmitUsCheckDigit = Convert.ToBoolean(transUSCheckDigit);
                //21.GS1_DataBar_2D_SE4500 
                int enOmniDirectional = 0, enLimited = 0, enExpanded = 0, convertUpcEan = 0;
                // All four GS1 DataBar outputs become flags, as in the first branch.
                iReturn = ReaderTool.engine2D_SE4500.GS1_DataBar_2D_SE4500(ReaderTool.READ_PARAM,
                      ref enOmniDirectional, ref enLimited, ref enExpanded,
                      ref convertUpcEan);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader GS1_DataBar_2D_SE4500",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mSymbology.GS1DataBarEnableOmndirectional = Convert.ToBoolean(enOmniDirectional);
                readerDef.mSymbology.GS1DataBarEnableLimited = Convert.ToBoolean(enLimited);
                readerDef.mSymbology.GS1DataBarEnableExpanded = Convert.ToBoolean(enExpanded);
                readerDef.mSymbology.GS1DataBarConvertToUpcEan = Convert.ToBoolean(convertUpcEan);
                //22.Upc_2D_SE4500 UPC 
                int enUPCA = 0, enUPCE = 0, enUPCE1 = 0, uPCSupplemental = 0, uPCSupplementalRedundancy = 0,
                transUPCA = 0, transUPCE = 0, transUPCE1 = 0, pramble_A = 0, pramble_E = 0,
                pramble_E1 = 0, convertUPCE = 0, convertUPCE1 = 0, upCext = 0;
                // Fourteen outputs, one fewer than the 1D read: there is no security level, so
                // UpcEanSecurityLevel is not set in this branch.
                iReturn = ReaderTool.engine2D_SE4500.Upc_2D_SE4500(ReaderTool.READ_PARAM, ref enUPCA,
                    ref enUPCE, ref enUPCE1, ref uPCSupplemental, ref uPCSupplementalRedundancy,
                    ref transUPCA, ref transUPCE, ref transUPCE1, ref pramble_A,
                    ref pramble_E, ref pramble_E1, ref convertUPCE, ref convertUPCE1, ref upCext);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader Upc_2D_SE4500",
                        "Error:" + intError.ToString());
                }
                //Handle
                readerDef.mSymbology.UpcAEnable = Convert.ToBoolean(enUPCA);
                readerDef.mSymbology.UpcEEnable = Convert.ToBoolean(enUPCE);
                readerDef.mSymbology.UpcE1Enable = Convert.ToBoolean(enUPCE1);
                readerDef.mSymbology.UpcDecodeSupplementals = uPCSupplemental;
                readerDef.mSymbology.UpcSupplementalsRedundancy = uPCSupplementalRedundancy;
                readerDef.mSymbology.UpcATransmitCheckDigit = Convert.ToBoolean(transUPCA);
                readerDef.mSymbology.UpcETransmitCheckDigit = Convert.ToBoolean(transUPCE);
                readerDef.mSymbology.UpcE1TransmitCheckDigit = Convert.ToBoolean(transUPCE1);
                readerDef.mSymbology.UpcAPreamble = pramble_A;
                readerDef.mSymbology.UpcEPreamble = pramble_E;
                readerDef.mSymbology.UpcE1Preamble = pramble_E1;
                readerDef.mSymbology.UpcConvertUPCEtoA = Convert.ToBoolean(convertUPCE);
                readerDef.mSymbology.UpcConvertUPCE1ToA = Convert.ToBoolean(convertUPCE1);
                readerDef.mSymbology.UpcCouponExtendedCode = Convert.ToBoolean(upCext);
                //23.SymbologiesEx UpcAToEan13 
                int symEan13 = 0;
                // Same fixed arguments 20 and 1 as in the first branch; UpcConvertUpcAToEan13 is
                // written only when the call does not return 1.
                iReturn = ReaderTool.Symbologies_Extend(ReaderTool.READ_PARAM, 20
                , 1, ref symEan13);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader Symbologies_Extend",
                        "Error:" + intError.ToString());
                }
                else
                {
                    //Handle
                    readerDef.mSymbology.UpcConvertUpcAToEan13 = Convert.ToBoolean(symEan13);
                }
                //24.Matrix2Of5_2D_SE4500
                int enMatrix25 = 0, enMatrix25DeLen = 0, enMatrix25DeLen1 = 0,
                checkDigitVerify_matrix25 = 0, checkDigitVerify_matrix251 = 0, transDig_matrix25 = 0;
                // Six outputs: the two lengths stay integers, Matrix25Redundancy comes from the
                // fourth output and Matrix25CheckDigitVerification from the fifth.
                iReturn = ReaderTool.engine2D_SE4500.Matrix2Of5_2D_SE4500(ReaderTool.READ_PARAM,
                    ref enMatrix25, ref enMatrix25DeLen, ref enMatrix25DeLen1,
                    ref checkDigitVerify_matrix25, ref checkDigitVerify_matrix251,
                    ref transDig_matrix25);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader Matrix2Of5_2D_SE4500",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mSymbology.Matrix25Enable = Convert.ToBoolean(enMatrix25);
                readerDef.mSymbology.Matrix25Length1 = enMatrix25DeLen;
                readerDef.mSymbology.Matrix25Length2 = enMatrix25DeLen1;
                readerDef.mSymbology.Matrix25Redundancy = Convert.ToBoolean(checkDigitVerify_matrix25);
                readerDef.mSymbology.Matrix25CheckDigitVerification = Convert.ToBoolean(checkDigitVerify_matrix251);
                readerDef.mSymbology.Matrix25TransmitCheckDigit = Convert.ToBoolean(transDig_matrix25);
                //25.Chinese2Of5_2D_SE4500
                int chineseEnable = 0;
                // One output, stored as a flag; in this branch Chinese 2 of 5 is read for every
                // device value.
                iReturn = ReaderTool.engine2D_SE4500.Chinese2Of5_2D_SE4500(ReaderTool.READ_PARAM,
                    ref chineseEnable);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader Chinese2Of5_2D_SE4500",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mSymbology.Chinese25Enable = Convert.ToBoolean(chineseEnable);
                //26.Symbologies_2D_SE4500 
                int enPdf417 = 0, enMicroPdf417 = 0, symbologies_CCode128Emulation = 0, enDataMatrix = 0,
                    inverDataMatrix = 0, decodeMirrorImages = 0, enMaxiCode = 0,
                    enQRCode = 0, inverQRCode = 0, enMicroQRCode = 0, enAztec = 0, inverAztec = 0;
                // Twelve outputs: enable settings become flags, while the inverse settings for
                // Data Matrix, QR and Aztec and DecodeMirrorImages stay integers.
                iReturn = ReaderTool.engine2D_SE4500.Symbologies_2D_SE4500(ReaderTool.READ_PARAM,
                    ref enPdf417, ref enMicroPdf417, ref symbologies_CCode128Emulation,
                    ref enDataMatrix, ref inverDataMatrix, ref decodeMirrorImages, ref enMaxiCode,
                    ref enQRCode, ref inverQRCode, ref enMicroQRCode, ref enAztec, ref inverAztec);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader Symbologies_2D_SE4500",
                        "Error:" + intError.ToString());
                }
                readerDef.mSymbology.PDF417Enable = Convert.ToBoolean(enPdf417);
                readerDef.mSymbology.MicroPDF417Enable = Convert.ToBoolean(enMicroPdf417);
                readerDef.mSymbology.Code128Emulation = Convert.ToBoolean(symbologies_CCode128Emulation);
                readerDef.mSymbology.DataMatrixEnable = Convert.ToBoolean(enDataMatrix);
                readerDef.mSymbology.DataMatrixInverse = inverDataMatrix;
                readerDef.mSymbology.DecodeMirrorImages = decodeMirrorImages;
                readerDef.mSymbology.MaxiCodeEnable = Convert.ToBoolean(enMaxiCode);
                readerDef.mSymbology.QRCodeEnable = Convert.ToBoolean(enQRCode);
                readerDef.mSymbology.QRCodeInverse = inverQRCode;
                readerDef.mSymbology.MicroQREnable = Convert.ToBoolean(enMicroQRCode);
                readerDef.mSymbology.AzTechEnable = Convert.ToBoolean(enAztec);
                readerDef.mSymbology.AzTechInverse = inverAztec;
                //27.SymbologySecurityLevel_2D_SE4500
                int redundancy2D = 0, securityLevel2D = 0, interCharGap = 0;
                // In this branch Redundancy and Security come from here, not from a user
                // preferences read; InterCharGap is set only here.
                iReturn = ReaderTool.engine2D_SE4500.SymbologySecurityLevel_2D_SE4500(ReaderTool.READ_PARAM,
                    ref redundancy2D, ref securityLevel2D, ref interCharGap);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader SymbologySecurityLevel_2D_SE4500",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mPreference.Redundancy = redundancy2D;
                readerDef.mPreference.Security = securityLevel2D;
                readerDef.mPreference.InterCharGap = interCharGap;
                //28.UserPreferences_2D_SE4500
                int DecodeTimeout = 0, TimeoutBetweenSameSym = 0, mode_ = 0;
                // Only three outputs, so ScanAngle, AimModeTimeout and the quiet zone fields are
                // never set in this branch.
                iReturn = ReaderTool.engine2D_SE4500.UserPreferences_2D_SE4500(ReaderTool.READ_PARAM,
                    ref DecodeTimeout, ref TimeoutBetweenSameSym, ref mode_);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader UserPreferences_2D_SE4500",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mPreference.DecodeTimeout = DecodeTimeout;
                readerDef.mPreference.TimeoutBetweenSameSymbol = TimeoutBetweenSameSym;
                readerDef.mPreference.ScanMode = mode_;

                //29.Korean3Of5_2D_SE4500
                int korean3Of5Enable = 0;
                // One output, stored as a flag; Korean3Of5Enable is set only in this branch.
                iReturn = ReaderTool.engine2D_SE4500.Korean3Of5_2D_SE4500(ReaderTool.READ_PARAM, ref korean3Of5Enable);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader Korean3Of5_2D_SE4500",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mSymbology.Korean3Of5Enable = Convert.ToBoolean(korean3Of5Enable);
                //30.Inverse1D_2D_SE4500
                int inverseMode = 0;
                iReturn = ReaderTool.engine2D_SE4500.Inverse1D_2D_SE4500(ReaderTool.READ_PARAM,
                    ref inverseMode);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader Inverse1D_2D_SE4500",
                        "Error:" + intError.ToString());
                }
                // Convert.ToInt32 on an int returns the same value, so InverseEnable holds the raw
                // mode the call returned.
                readerDef.mSymbology.InverseEnable = Convert.ToInt32(inverseMode);
                //31.ImageOptions_2D_SE4500: ILLUMINATION & AIMINGPATTERN

                int Decode_Illumination = 0, edgeDetectionSensi = 0;
                int decode_AimingPat = 0, contrastSensitivity = 0, imageOption = 0;
                int decode_Illumination1 = 0, decode_AimingPat1 = 0,
                Tolerance = 0,
                 digitProms = 0, brightness = 0,
                itMaxSizeRest = 0, itMinimumArea = 0;
                int pixelNoiseLim = 0, randomSampleParam = 0;
                int centerDecode = 0, rightExpo = 0, leftExpo = 0, imageOption1 = 0;
                // One call returns eighteen outputs; only Decode_Illumination and decode_AimingPat
                // are copied, both as flags.
                iReturn = ReaderTool.engine2D_SE4500.ImageOptions_2D_SE4500(ReaderTool.READ_PARAM,
                     ref edgeDetectionSensi, ref contrastSensitivity, ref imageOption,
                   ref Decode_Illumination,
            ref decode_AimingPat, ref decode_Illumination1,
            ref decode_AimingPat1, ref Tolerance,
            ref digitProms, ref brightness, ref itMaxSizeRest,
            ref itMinimumArea, ref pixelNoiseLim, ref randomSampleParam,
            ref centerDecode, ref rightExpo, ref leftExpo, ref imageOption1);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader ImageOptions_2D_SE4500",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mPreference.DecodingIllumination = Convert.ToBoolean(Decode_Illumination);
                readerDef.mPreference.DecodingAimingPattern = Convert.ToBoolean(decode_AimingPat);
                //32.AimMode
                int mode_2d = 0;
                // AimMode here has a single output, stored as the integer AimMode.
                iReturn = ReaderTool.engine2D_SE4500.AimMode(ReaderTool.READ_PARAM,
                ref mode_2d);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader AimMode",
                        "Error:" + intError.ToString());
                }
                readerDef.mPreference.AimMode = mode_2d;
                //33.Tolerance
                int zoneSize16 = 0, enableCenterDecode = 0;
                // CenterDecoding's first output is stored as Tolerance and its second as the
                // center decoding flag; a failure is logged under the label Tolerance.
                iReturn = ReaderTool.engine2D_SE4500.CenterDecoding(ReaderTool.READ_PARAM,
                    ref zoneSize16, ref enableCenterDecode);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader Tolerance",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mPreference.Tolerance = zoneSize16;
                readerDef.mPreference.CenterDecodingEnable = Convert.ToBoolean(enableCenterDecode);
                //34.Prefix_Suffix GS1128
                string gsP_D2 = "";
                string gsS_D2 = "";
                int gsL_D2 = 0, gsL1_D2 = 0;
                // Same call as step 28 of the first branch, with 7 as the second argument, filling
                // the GS1128 prefix and suffix.
                iReturn = ReaderTool.other.Prefix_Suffix(ReaderTool.READ_PARAM, 7, ref gsP_D2, gsL_D2,
                    ref gsS_D2, gsL1_D2);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader Prefix_Suffix",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mSymbology.GS1128Prefix = TenToHex(gsP_D2);
                readerDef.mSymbology.GS1128Suffix = TenToHex(gsS_D2);
                //35.Plessey_Telepen
                //plessy
                int enPlessy = 0, plessyEnUnconventional = 0, plessyDeLendth1 = 0,
                plessyDeLendth2 = 0, plessyCheckDigit = 0, plessyOption = 0, plessyTransDigit = 0;

                string plessyPrefix = string.Empty; string plessySuffix = string.Empty;
                //telepen
                int enTelepen = 0, telepenDecodeLength1 = 0, telepenDecodeLength2 = 0,
                TelepenAscii = 0, checkDigit = 0, telepenFormat = 0;
                string telepenPrefix = string.Empty; string telepenSuffix = string.Empty;
                // The Plessey and Telepen locals are all declared before either call. Each call
                // has its own failure check and its own copy step.
                iReturn = ReaderTool.other.Plessey(ReaderTool.READ_PARAM,
             ref enPlessy, ref plessyEnUnconventional, ref plessyDeLendth1, ref plessyDeLendth2,
           ref plessyCheckDigit, ref plessyOption, ref plessyTransDigit, ref plessyPrefix, ref plessySuffix);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader Plessey",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mSymbology.PlesseyEnable = Convert.ToBoolean(enPlessy);
                readerDef.mSymbology.PlesseyUnconventionalStop = Convert.ToBoolean(plessyEnUnconventional);
                readerDef.mSymbology.PlesseyLength1 = plessyDeLendth1;
                readerDef.mSymbology.PlesseyLength2 = plessyDeLendth2;
                // PlesseyTransmitCheckDigit comes from the seventh output, plessyTransDigit;
                // together with enable, unconventional stop and the two lengths, it is what gets
                // stored.
                readerDef.mSymbology.PlesseyTransmitCheckDigit = Convert.ToBoolean(plessyTransDigit);

                // Telepen enable, both lengths and the format are stored; the format stays an
                // integer.
                iReturn = ReaderTool.other.Telepen(ReaderTool.READ_PARAM,
ref enTelepen, ref telepenDecodeLength1, ref telepenDecodeLength2, ref TelepenAscii,
ref checkDigit, ref telepenFormat, ref telepenPrefix, ref telepenSuffix);
                if (iReturn == 1)
                {
                    int intError;
                    intError = Member.GetErrorCode();
                    log.WriteLog("GetSettings", "BarcodeReader Telepen",
                        "Error:" + intError.ToString());
                }
                //handle
                readerDef.mSymbology.TelepenEnable = Convert.ToBoolean(enTelepen);
                readerDef.mSymbology.TelepenLength1 = telepenDecodeLength1;
                readerDef.mSymbology.TelepenLength2 = telepenDecodeLength2;
                readerDef.mSymbology.TelepenFormat = telepenFormat;
                //36.照明功率强度
                if (Convert.ToInt32(info.DevCFG[0].ToString(), 16) == 3 || Convert.ToInt32(info.DevCFG[0].ToString(), 16) == 5 || Convert.ToInt32(info.DevCFG[0].ToString(), 16) == 7 ||
                Convert.ToInt32(info.DevCFG[0].ToString(), 16) == 11)//CM65 MDK IMG CM55E CM55
                {
                    // Same OS version selection as in the first branch: the same substring, the
                    // same three V1 strings, the same three V2 strings and V3 for everything else,
                    // with the same risk of an exception on a short OsVer.
                    string devVersion = info.OsVer.Substring(3, 6);
                    if (devVersion.ToUpper() == "C1.025" || devVersion.ToUpper() == "C1.026" || devVersion.ToUpper() == "C1.027")
                    {
                        ReaderTool.UserPreferencesV1 datastruct = new ReaderTool.UserPreferencesV1();
                        datastruct.version = 1;
                        datastruct.size = Marshal.SizeOf(datastruct);
                        iReturn = ReaderTool.other.UserPreferences_Extend(ReaderTool.READ_PARAM, ref datastruct);
                        if (iReturn == 1)
                        {
                            int intError;
                            intError = Member.GetErrorCode();
                            log.WriteLog("GetSettings", "BarcodeReader UserPreferences_Extend",
                                "Error:" + intError.ToString());

                        }
                        // As in the first branch, the copy runs even after a failed read, taking
                        // the zeroed fields of the new structure unless the call wrote them.
                        readerDef.mPreference.IIlluminationPowerLevel = datastruct.illuminationPowerLevel;
                    }
                    else if (devVersion.ToUpper() == "C1.028" || devVersion.ToUpper() == "C1.030" || devVersion.ToUpper() == "C1.031")
                    {
                        ReaderTool.UserPreferencesV2 datastruct = new ReaderTool.UserPreferencesV2();
                        datastruct.version = 2;
                        datastruct.size = Marshal.SizeOf(datastruct);
                        iReturn = ReaderTool.other.UserPreferences_Extend(ReaderTool.READ_PARAM, ref datastruct);
                        if (iReturn == 1)
                        {
                            int intError;
                            intError = Member.GetErrorCode();
                            log.WriteLog("GetSettings", "BarcodeReader UserPreferences_Extend",
                                "Error:" + intError.ToString());

                        }
                        readerDef.mPreference.IIlluminationPowerLevel = datastruct.illuminationPowerLevel;
                        readerDef.mPreference.AdaptiveScanning = Convert.ToBoolean(datastruct.iAdaptiveScanning);

                    }
                    else
                    {
                        ReaderTool.UserPreferencesV3 datastruct = new ReaderTool.UserPreferencesV3();
                        datastruct.version = 3;
                        datastruct.size = Marshal.SizeOf(datastruct);
                        iReturn = ReaderTool.other.UserPreferences_Extend(ReaderTool.READ_PARAM, ref datastruct);
                        if (iReturn == 1)
                        {
                            int intError;
                            intError = Member.GetErrorCode();
                            log.WriteLog("GetSettings", "BarcodeReader UserPreferences_Extend",
                                "Error:" + intError.ToString());

                        }
                        // The V3 path again sets the two fields the other layouts lack.
                        readerDef.mPreference.IIlluminationPowerLevel = datastruct.illuminationPowerLevel;
                        readerDef.mPreference.AdaptiveScanning = Convert.ToBoolean(datastruct.iAdaptiveScanning);
                        readerDef.mPreference.ImagerDecodeMode = datastruct.iPredefinedImagerSettings;
                        readerDef.mPreference.Initial1DSearchArea = datastruct.iInitial1DSearchArea;
                    }
                }
            }
            // Reached after either branch and also when DevCFG matches neither, so a file is
            // written whenever the two checks at the top pass. The ReaderDefinition goes to
            // XmlTool.Save with a fixed path; if Save throws, the OK entry below is not logged.
            XmlTool.Save(@"\USER_DATA\CYVATRA\Settings\BarcodeReader.xml", readerDef);
            // OK is logged even when individual reads failed; those failures show only as earlier
            // log entries and never reach errorList.
            log.WriteLog("GetSettings", "BarcodeReader", "OK");
        }
    }
}
