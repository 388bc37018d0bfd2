/*
 * Reads the current configuration of the attached barcode reader engine and saves it as an XML
 * document of RAPI_EXE.ReaderDefinition named BarcodeReader.xml under trans.XMLpath.
 * GetSettingsBarcodeReader recreates the output file first, then reads the engine type bit mask
 * once and uses it twice, with the same order of tests, to choose which engine-specific read calls
 * fill the preference section and later the symbology section. Between those two sections it reads
 * the output formatting and notification settings with calls that do not depend on the engine
 * type. Every read passes Reader.ReaderEngineAPI.READ_PARAM and gets its values back through ref
 * arguments, caller-supplied byte buffers or an unmanaged block. Those values are copied onto the
 * four sections of the definition, and a field gets a fixed value wherever a branch does not query
 * it. The sections are assigned back to the definition just before it is serialized and the stream
 * is closed.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.IO;

namespace CYVATRA
{
    partial class CYVATRAGetSettings
    {
        /// <summary>
        /// Builds one ReaderDefinition from live engine reads and writes it to disk. It runs in a
        /// fixed order: prepare the folder and file, read the engine type, fill preferences, fill
        /// output settings, fill notifications, fill symbologies, then serialize. trans.XMLpath
        /// must name a usable folder before the call. The method returns nothing and does not catch
        /// exceptions, so a failing file operation or native call propagates to the caller. In that
        /// case the file created below is left in place without a complete XML document.
        /// </summary>
        public void GetSettingsBarcodeReader()
        {
            // The folder is created before the delete because File.Delete throws
            // DirectoryNotFoundException when the directory is missing. It does not throw when
            // only the file is absent, so a first run on a fresh device gets through both steps.
            if (!Directory.Exists(trans.XMLpath))
            {
                Directory.CreateDirectory(trans.XMLpath);
            }
            // The old file must be removed because FileMode.OpenOrCreate opens an existing file
            // without truncating it. Suppose the new XML is shorter than the previous one. Without
            // this delete, the tail of the older document would stay after the new root element
            // and the file would no longer parse as XML.
            File.Delete(trans.XMLpath + "\\BarcodeReader.xml");

            // The serializer is bound to RAPI_EXE.ReaderDefinition, so the object passed to
            // Serialize at the end must be that exact type. Adding a section type that
            // XmlSerializer cannot handle would make this constructor throw before any engine
            // query runs.
            XmlSerializer serializer = new XmlSerializer(typeof(RAPI_EXE.ReaderDefinition));
            // The stream stays open across every engine query below and is closed only after
            // serialization. From here until the end, BarcodeReader.xml exists on disk as an
            // empty, newly created file.
            Stream myFileStream = File.Open(trans.XMLpath + "\\BarcodeReader.xml", FileMode.OpenOrCreate);

            // The four section objects are taken from this definition. Any field that no branch
            // sets keeps whatever the ReaderDefinition constructor gave it. That includes the
            // whole preference and symbology sections when none of the engine type tests match.
            RAPI_EXE.ReaderDefinition rd = new RAPI_EXE.ReaderDefinition();

            // Read Reader type
            int nReaderType = 0;
            // GetReaderType returns a bit mask, and each test below ANDs it with one module flag
            // from trans. The mask is read only once, so the preference and symbology sections are
            // always chosen from the same reading.
            nReaderType = Reader.ReaderEngineAPI.GetReaderType();

            // rp is read from rd.mPreference here and assigned back near the end. Because of that
            // write-back, the edits reach rd whether the section type is a class or a struct.
            RAPI_EXE.ReaderPreference rp = rd.mPreference;
            // A branch matches only when every bit of the flag is present in the mask. The tests
            // run in the order SM1, 955, 965, 4500, and the first match wins. For example, a mask
            // holding both the SM1 and the 4500 bits runs only the SM1 branch. A mask matching
            // none of them leaves rp untouched.
            if ((nReaderType & trans.ID_MOD_1D_SM1) == trans.ID_MOD_1D_SM1)
            {
                // All four outputs start at 0. If the engine leaves one of them unwritten, that
                // zero is what lands in rp below.
                int nTimeout = 0, nTimeoutWithSame = 0, nRedundancy = 0, nScanMode = 0;
                Reader.engine1D_SM1.UserPreferences_1D_SM1(Reader.ReaderEngineAPI.READ_PARAM,
                                                            ref nTimeout,
                                                            ref nTimeoutWithSame,
                                                            ref nRedundancy,
                                                            ref nScanMode);

                // Both flags start false, so they stay false unless the AIM code ID type read next
                // is 1 or 2.
                bool bAimEnable = false, bAimCodeIDEnable = false;
                int nAimCodeIDType = 0;
                int nModType = 0;
                // In this branch the AIM code ID type is fetched through the engine1D_SE955
                // member. Only nAimCodeIDType drives the flag mapping that follows.
                Reader.engine1D_SE955.MiscellaneousOption_1D_SE955(Reader.ReaderEngineAPI.READ_PARAM, ref nAimCodeIDType, ref nModType);
                // The type value maps to two flags. 0 gives AIM off and custom ID off. 1 gives AIM
                // on and custom ID off. 2 turns both on. Any other value, such as 3, matches no
                // test and keeps the false defaults from the declarations above.
                if (nAimCodeIDType == 0)
                {
                    bAimEnable = false;
                    bAimCodeIDEnable = false;
                }
                else if (nAimCodeIDType == 1)
                {
                    bAimEnable = true;
                    bAimCodeIDEnable = false;
                }
                else if (nAimCodeIDType == 2)
                {
                    bAimEnable = true;
                    bAimCodeIDEnable = true;
                }
                // nSize and strModType start at 0 and empty. CustomizeCodeIdSet fills both, and
                // strModType is what becomes ModifierChar.
                int nSize = 0;
                string strModType = string.Empty;
                Reader.ReaderEngineAPI.CustomizeCodeIdSet(Reader.ReaderEngineAPI.READ_PARAM, ref nSize, ref strModType);

                // iSize and iVersion are set to 24 and 3 before the read. The struct goes to
                // UserPreferences_Extend by ref, so these two fields are sent in with it. The 965
                // and 4500 branches build the struct the same way.
                Reader.UserPreferencesParameters myNewSetting = new Reader.UserPreferencesParameters();
                myNewSetting.iSize = 24;
                myNewSetting.iVersion = 3;
                Reader.ReaderEngineAPI.UserPreferences_Extend(Reader.ReaderEngineAPI.READ_PARAM, ref myNewSetting);
                // These two values are not read from the engine. Every branch writes the same
                // constants, 1 and 4, into rp.ImagerDecodeMode and rp.Initial1DSearchArea.
                int iImagerDecodeMode = 1;
                int iInitial1DSearchArea = 4;

                // Timeout, redundancy, scan mode and same-symbol timeout come from the SM1 read
                // above. Security, InterCharGap and ScanAngle get fixed values because that read
                // returns none of them.
                rp.DecodeTimeout = nTimeout;
                rp.Redundancy = nRedundancy;
                rp.Security = 0;
                rp.InterCharGap = 6;
                rp.ScanMode = nScanMode;
                rp.ScanAngle = 0;
                rp.TimeoutBetweenSameSymbol = nTimeoutWithSame;
                // In the 1D branches, picklist and display mode are fixed off and aiming pattern
                // and illumination are fixed on. Only the 4500 branch reads these four from the
                // engine.
                rp.PicklistMode = false;
                rp.DisplayMode = false;
                rp.DecodingAimingPattern = true;
                rp.DecodingIllumination = true;
                // The two AIM flags come from the 0/1/2 mapping above, and ModifierChar takes the
                // string returned by CustomizeCodeIdSet.
                rp.AIMCodeID = bAimEnable;
                rp.CustomizeCodeID = bAimCodeIDEnable;
                rp.ModifierChar = strModType;
                rp.ImagerDecodeMode = iImagerDecodeMode;
                rp.Initial1DSearchArea = iInitial1DSearchArea;
            }
            else if ((nReaderType & trans.ID_MOD_1D_955) == trans.ID_MOD_1D_955)
            {
                int nDecodeTimeOut = 0;
                int nAngle = 0;
                int nDuplicateTimeout = 0;
                int nRedundancy = 0;
                int nSecurityLevel = 0;
                int nInterCharDelay = 0;
                int nScanMode = 0;
                // The seven ref arguments are positional. In order they are decode timeout, angle,
                // duplicate timeout, redundancy, security level, inter-character delay and scan
                // mode. Reordering the locals would silently move the values into the wrong rp
                // fields.
                Reader.engine1D_SE955.UserPreferences_1D_SE955(Reader.ReaderEngineAPI.READ_PARAM,
                                ref nDecodeTimeOut,
                                ref nAngle,
                                ref nDuplicateTimeout,
                                ref nRedundancy,
                                ref nSecurityLevel,
                                ref nInterCharDelay,
                                ref nScanMode);

                bool bAimEnable = false, bAimCodeIDEnable = false;
                int nAimCodeIDType = 0;
                int nModType = 0;
                // Same AIM code ID read as in the SM1 branch, feeding the same 0/1/2 mapping onto
                // bAimEnable and bAimCodeIDEnable.
                Reader.engine1D_SE955.MiscellaneousOption_1D_SE955(Reader.ReaderEngineAPI.READ_PARAM, ref nAimCodeIDType, ref nModType);
                if (nAimCodeIDType == 0)
                {
                    bAimEnable = false;
                    bAimCodeIDEnable = false;
                }
                else if (nAimCodeIDType == 1)
                {
                    bAimEnable = true;
                    bAimCodeIDEnable = false;
                }
                else if (nAimCodeIDType == 2)
                {
                    bAimEnable = true;
                    bAimCodeIDEnable = true;
                }
                int nSize = 0;
                string strModType = string.Empty;
                // The modifier string returned here becomes rp.ModifierChar. It stays empty if the
                // call writes nothing back.
                Reader.ReaderEngineAPI.CustomizeCodeIdSet(Reader.ReaderEngineAPI.READ_PARAM, ref nSize, ref strModType);

                int iImagerDecodeMode = 1;
                int iInitial1DSearchArea = 4;
                // Decode timeout, redundancy, scan mode, angle and duplicate timeout map
                // one-to-one from the SE955 read. Security stays 0 and InterCharGap stays 6.
                rp.DecodeTimeout = nDecodeTimeOut;
                rp.Redundancy = nRedundancy;
                rp.Security = 0;
                rp.InterCharGap = 6;
                rp.ScanMode = nScanMode;
                rp.ScanAngle = nAngle;
                rp.TimeoutBetweenSameSymbol = nDuplicateTimeout;
                rp.PicklistMode = false;
                rp.DisplayMode = false;
                rp.DecodingAimingPattern = true;
                rp.DecodingIllumination = true;
                rp.AIMCodeID = bAimEnable;
                rp.CustomizeCodeID = bAimCodeIDEnable;
                rp.ModifierChar = strModType;
                rp.ImagerDecodeMode = iImagerDecodeMode;
                rp.Initial1DSearchArea = iInitial1DSearchArea;

            }
            else if ((nReaderType & trans.ID_MOD_1D_965) == trans.ID_MOD_1D_965)
            {
                int nDecodeTimeOut = 0;
                int nAngle = 0;
                int nDuplicateTimeout = 0;
                int nRedundancy = 0;
                int nSecurityLevel = 0;
                int nInterCharDelay = 0;
                int nScanMode = 0;
                Reader.engine1D_SE965.UserPreferences_1D_SE965(Reader.ReaderEngineAPI.READ_PARAM,
                                ref nDecodeTimeOut,
                                ref nAngle,
                                ref nDuplicateTimeout,
                                ref nRedundancy,
                                ref nSecurityLevel,
                                ref nInterCharDelay,
                                ref nScanMode);

                bool bAimEnable = false, bAimCodeIDEnable = false;
                int nAimCodeIDType = 0;
                int nModType = 0;
                // The AIM code ID type for this engine is read through engine1D_SE965, then mapped
                // onto the two flags with the same 0/1/2 rule.
                Reader.engine1D_SE965.MiscellaneousOption_1D_SE965(Reader.ReaderEngineAPI.READ_PARAM, ref nAimCodeIDType, ref nModType);
                if (nAimCodeIDType == 0)
                {
                    bAimEnable = false;
                    bAimCodeIDEnable = false;
                }
                else if (nAimCodeIDType == 1)
                {
                    bAimEnable = true;
                    bAimCodeIDEnable = false;
                }
                else if (nAimCodeIDType == 2)
                {
                    bAimEnable = true;
                    bAimCodeIDEnable = true;
                }
                int nSize = 0;
                string strModType = string.Empty;
                Reader.ReaderEngineAPI.CustomizeCodeIdSet(Reader.ReaderEngineAPI.READ_PARAM, ref nSize, ref strModType);

                int nAimMode=0, iAimModeTimeout=0;
                // Aim mode and its timeout are read together and land in rp.AimMode and
                // rp.AimModeTimeout. Only this branch sets them.
                Reader.engine1D_SE965.AimMode_1D(Reader.ReaderEngineAPI.READ_PARAM, ref nAimMode, ref iAimModeTimeout);

                // The size and version are prepared the same way as in the SM1 branch. Here the
                // result is used: its iAdaptiveScanning field becomes rp.AdaptiveScanning.
                Reader.UserPreferencesParameters myNewSetting = new Reader.UserPreferencesParameters();
                myNewSetting.iSize = 24;
                myNewSetting.iVersion = 3;
                Reader.ReaderEngineAPI.UserPreferences_Extend(Reader.ReaderEngineAPI.READ_PARAM, ref myNewSetting);

                // QuietZone takes a selector by value and returns a level by ref. Here the
                // selector is 10000, and the level goes to rp.QuietZoneLevel. The symbology
                // section calls the same function with other selectors, 3, 6, 11 and 10001, each
                // feeding a different quiet zone flag.
                int iQuietZoneVersion = 10000, iQuietZoneLevel = 0;
                Reader.ReaderEngineAPI.QuietZone(Reader.ReaderEngineAPI.READ_PARAM, iQuietZoneVersion, ref iQuietZoneLevel);

                int iImagerDecodeMode = 1;
                int iInitial1DSearchArea = 4;
                rp.DecodeTimeout = nDecodeTimeOut;
                rp.Redundancy = nRedundancy;
                rp.Security = 0;
                rp.InterCharGap = 6;
                rp.ScanMode = nScanMode;
                rp.ScanAngle = nAngle;
                rp.TimeoutBetweenSameSymbol = nDuplicateTimeout;
                rp.PicklistMode = false;
                rp.DisplayMode = false;
                rp.DecodingAimingPattern = true;
                rp.DecodingIllumination = true;
                rp.AIMCodeID = bAimEnable;
                rp.CustomizeCodeID = bAimCodeIDEnable;
                rp.ModifierChar = strModType;
                rp.AimMode = nAimMode;
                rp.AimModeTimeout = iAimModeTimeout;
                // Of the extended preference values, only the adaptive scanning setting is carried
                // over, turned into a bool by trans.Int2Bool.
                rp.AdaptiveScanning = trans.Int2Bool(myNewSetting.iAdaptiveScanning);
                rp.QuietZoneLevel = iQuietZoneLevel;
                rp.ImagerDecodeMode = iImagerDecodeMode;
                rp.Initial1DSearchArea = iInitial1DSearchArea;
            }
            else if ((nReaderType & trans.ID_MOD_2D_4500) == trans.ID_MOD_2D_4500)
            {
                int nRedundancy = 0, nSecurityLevel = 0, nInterCharGap = 0;
                // The ref order is redundancy, then security level, then inter-character gap. It
                // is positional, so swapping the locals would swap the stored settings.
                Reader.engine2D_4500.SymbologySecurityLevel_2D_SE4500(Reader.ReaderEngineAPI.READ_PARAM, ref nRedundancy, ref nSecurityLevel, ref nInterCharGap);

                int nDecodeTimeout = 0, nTimeOutBetweenSame = 0, nScanMode = 0;
                // Decode timeout, same-symbol timeout and scan mode come from a separate call from
                // the security read above. The two calls can run in either order.
                Reader.engine2D_4500.UserPreferences_2D_SE4500(Reader.ReaderEngineAPI.READ_PARAM, ref nDecodeTimeout, ref nTimeOutBetweenSame, ref nScanMode);

                int nPicklistMode_4500 = 0;
                Reader.engine2D_4500.PicklistMode_2D_SE4500(Reader.ReaderEngineAPI.READ_PARAM, ref nPicklistMode_4500);
                // A picklist value of 2 is folded into 1 before it goes through trans.Int2Bool, so
                // values 1 and 2 are stored alike.
                if (nPicklistMode_4500 == 2)
                {
                    nPicklistMode_4500 = 1;
                }
                int iDisplayMode = 0;
                Reader.engine2D_4500.DisplayMode_2D_SE4500(Reader.ReaderEngineAPI.READ_PARAM, ref iDisplayMode);
                // All eighteen image option outputs are zero-initialised and filled by one call.
                // Of these, nDecodingIllumination and nDecodingAimingPattern feed rp below through
                // Int2Bool.
                int nFOVMode = 0, nFrameRate = 0, nSameSymbolDelay = 0, nDecodingIllumination = 0, nDecodingAimingPattern = 0,
                    nExposureTime = 0, nB0 = 0, nB1 = 0, nB2 = 0, nB3 = 0,
                    fast_correction = 0, max_ga = 0, overall_upper_limit = 0, overall_lower_limit = 0, crop = 0, linear_correction = 0,
                    nReserved1 = 0, nReserved2 = 0;
                Reader.engine2D_4500.ImageOptions_2D_SE4500(Reader.ReaderEngineAPI.READ_PARAM,
                                                            ref nFOVMode,
                                                            ref nFrameRate,
                                                            ref nSameSymbolDelay,
                                                            ref nDecodingIllumination,
                                                            ref nDecodingAimingPattern,
                                                            ref nExposureTime,
                                                            ref nB0, ref nB1, ref nB2, ref nB3,
                                                            ref fast_correction,
                                                            ref max_ga,
                                                            ref overall_upper_limit,
                                                            ref overall_lower_limit,
                                                            ref crop,
                                                            ref linear_correction,
                                                            ref nReserved1,
                                                            ref nReserved2);

                bool bAimEnable = false, bAimCodeIDEnable = false;
                int nAimCodeIDType = 0;
                int nModType = 0;
                // The AIM code ID type is fetched through the 2D engine's own call, then mapped
                // with the same 0/1/2 rule as in the 1D branches.
                Reader.engine2D_4500.MiscellaneousOption_2D_SE4500(Reader.ReaderEngineAPI.READ_PARAM, ref nAimCodeIDType, ref nModType);
                if (nAimCodeIDType == 0)
                {
                    bAimEnable = false;
                    bAimCodeIDEnable = false;
                }
                else if (nAimCodeIDType == 1)
                {
                    bAimEnable = true;
                    bAimCodeIDEnable = false;
                }
                else if (nAimCodeIDType == 2)
                {
                    bAimEnable = true;
                    bAimCodeIDEnable = true;
                }
                int nSize = 0;
                string strModType = string.Empty;
                Reader.ReaderEngineAPI.CustomizeCodeIdSet(Reader.ReaderEngineAPI.READ_PARAM, ref nSize, ref strModType);

                // Extended preferences are read with size 24 and version 3.
                // iIlluminationPowerLevel from the result is copied into rp, and only this branch
                // does so.
                Reader.UserPreferencesParameters myNewSetting = new Reader.UserPreferencesParameters();
                myNewSetting.iSize = 24;
                myNewSetting.iVersion = 3;
                Reader.ReaderEngineAPI.UserPreferences_Extend(Reader.ReaderEngineAPI.READ_PARAM, ref myNewSetting);

                int iImagerDecodeMode = 1;
                int iInitial1DSearchArea = 4;
                rp.DecodeTimeout = nDecodeTimeout;
                rp.Redundancy = nRedundancy;
                rp.Security = nSecurityLevel;
                rp.InterCharGap = nInterCharGap;
                rp.ScanMode = nScanMode;
                rp.ScanAngle = 0;
                rp.TimeoutBetweenSameSymbol = nTimeOutBetweenSame;
                // Picklist, display mode, aiming pattern and illumination all come from engine
                // reads in this branch. Each integer is converted with trans.Int2Bool.
                rp.PicklistMode = trans.Int2Bool(nPicklistMode_4500);
                rp.DisplayMode = trans.Int2Bool(iDisplayMode);
                rp.DecodingAimingPattern = trans.Int2Bool(nDecodingAimingPattern);
                rp.DecodingIllumination = trans.Int2Bool(nDecodingIllumination);
                rp.AIMCodeID = bAimEnable;
                rp.CustomizeCodeID = bAimCodeIDEnable;
                rp.ModifierChar = strModType;
                rp.IIlluminationPowerLevel = myNewSetting.iIlluminationPowerLevel;
                rp.ImagerDecodeMode = iImagerDecodeMode;
                rp.Initial1DSearchArea = iInitial1DSearchArea;
            }

            // The output section is read whatever the engine type, so it is filled even when none
            // of the type tests matched. All six integer outputs start at 0.
            int nKey = 0, nAutoEnter = 0, nAutoEnterChar = 0, nCodeType = 0, nCodeLength = 0, nDelimit = 0;
            // Prefix and suffix come back as raw bytes in 128-byte arrays. Each array's length is
            // passed next to it, so the call is told how much room it has.
            byte[] strPrefix = new byte[128];
            byte[] strSuffix = new byte[128];
            // DataOutputSettingsEx is called on this class. It fills the ref integers and writes
            // into the two byte arrays in place.
            DataOutputSettingsEx(Reader.ReaderEngineAPI.READ_PARAM, 
                                            ref nKey,
                                            ref nAutoEnter,
                                            ref nAutoEnterChar, 
                                            ref nCodeType, 
                                            ref nCodeLength,
                                            strPrefix,
                                            strPrefix.Length,
                                            strSuffix,
                                            strSuffix.Length,
                                            ref nDelimit);
            // trans.ASCIITable2String turns each returned byte buffer into the string stored in
            // the output section.
            string strPrefix_return = trans.ASCIITable2String(strPrefix);
            string strSuffix_return = trans.ASCIITable2String(strSuffix);
            RAPI_EXE.ReaderOutput ro = rd.mOutput;
            ro.Keyboard = nKey;
            ro.AutoEnter = nAutoEnter;
            ro.AutoEnterChar = nAutoEnterChar;
            // CodeType and CodeLength are stored as bools through Int2Bool. Keyboard, AutoEnter,
            // AutoEnterChar and Delim keep their integer values.
            ro.CodeType = trans.Int2Bool(nCodeType);
            ro.CodeLength = trans.Int2Bool(nCodeLength);
            ro.Prefix = strPrefix_return;
            ro.Suffix = strSuffix_return;
            ro.Delim = nDelimit;

            // iAddType 0 chooses which extended output item is read, and iParamLen is sizeof(int),
            // which is 4 bytes.
            int iAddType = 0, iParamLen = sizeof(int);
            // The extended call takes a pointer and a byte length instead of a ref int, so an
            // unmanaged block of exactly iParamLen bytes is allocated as the destination.
            IntPtr iAddParam = System.Runtime.InteropServices.Marshal.AllocHGlobal(iParamLen);
            Reader.other.DataOutputSetting_Extend(Reader.ReaderEngineAPI.READ_PARAM, iAddType, iAddParam, iParamLen);
            byte[] byteData = new byte[iParamLen];
            // Marshal.Copy moves the four bytes into a managed array. BitConverter.ToInt32 then
            // reads them in the platform's byte order. For example, bytes 0x32 0x00 0x00 0x00 on a
            // little-endian device give 50.
            System.Runtime.InteropServices.Marshal.Copy(iAddParam, byteData, 0, iParamLen);
            ro.InterCharacterDelay = BitConverter.ToInt32(byteData, 0);

            int nBeeperIndex = 0, bVibratorOn = 0, nVibratorTime = 0, bLED = 0;
            // One notification call returns the beeper index, vibrator on flag, vibrator time and
            // LED flag. The two flags are stored as bools and the other two as integers.
            Reader.other.NotificationSettings(Reader.ReaderEngineAPI.READ_PARAM, ref nBeeperIndex, ref bVibratorOn, ref nVibratorTime, ref bLED);
            RAPI_EXE.TalvaVelNotification cn = rd.mNotification;
            cn.LEDEnable = trans.Int2Bool(bLED);
            cn.VibratorEnable = trans.Int2Bool(bVibratorOn);
            cn.VibratorDuration = nVibratorTime;
            cn.BeeperIndex = nBeeperIndex;
            // Sound index 0 is passed by value to pick the entry. bDupTimeout comes back by ref
            // and becomes the DuplicateWarning flag.
            int nSoundIndex = 0, bDupTimeout = 0;
            string strPath = string.Empty;
            // strPath starts empty, so the length argument passed is 0. Whatever string the call
            // hands back through the ref parameter is stored as WavPath.
            Reader.other.NotificationSound(Reader.ReaderEngineAPI.READ_PARAM, nSoundIndex, ref bDupTimeout, ref strPath, strPath.Length);
            cn.WavPath = strPath;
            cn.DuplicateWarning = trans.Int2Bool(bDupTimeout);

            // rs is taken from rd.mSymbology and written back at the end, just like rp. The
            // branches below overwrite most of its fields.
            RAPI_EXE.ReaderSymbology rs = rd.mSymbology;
            //Coding
            if ((nReaderType & trans.ID_MOD_1D_SM1) == trans.ID_MOD_1D_SM1)
            {
                int bCodabar = 0, iCodabarLength1 = 0, iCodabarLength2 = 0, bClsi = 0, nNotis = 0;
                // The Codabar read returns enable, two lengths, CLSI editing and NOTIS editing.
                // NOTIS is stored as an integer, while enable and CLSI become bools.
                Reader.engine1D_SM1.Codabar_1D_SM1(Reader.ReaderEngineAPI.READ_PARAM, ref bCodabar, ref iCodabarLength1, ref iCodabarLength2, ref bClsi, ref nNotis);
                rs.CodaBarEnable = trans.Int2Bool(bCodabar);
                rs.CodaBarLength1 = iCodabarLength1;
                rs.CodaBarLength2 = iCodabarLength2;
                rs.CodaBarClsiEditing = trans.Int2Bool(bClsi);
                rs.CodaBarNotisEditing = nNotis;


                // The SM1 branch has no Code 11 read, so every Code 11 field is fixed: enabled, no
                // check digits, check digit transmitted, both lengths 0.
                rs.Code11Enable = true;
                rs.Code11NumberOfCheckDigits = 0;
                rs.Code11TransmitCheckDigit = true;
                rs.Code11Length1 = 0;
                rs.Code11Length2 = 0;

                int bCode39Enable = 0, bConvertToCode32 = 0, bCode32Prefix = 0, iCode39CheckVerify = 0, bIntactMessage = 0, bFull = 0, Length1 = 0, Length2 = 0;
                // Eight values come back in positional order: enable, convert to Code 32, Code 32
                // prefix, check verify, intact message, full ASCII, length 1, length 2.
                Reader.engine1D_SM1.Code39_1D_SM1(Reader.ReaderEngineAPI.READ_PARAM, ref bCode39Enable, ref bConvertToCode32,
                                                  ref bCode32Prefix, ref iCode39CheckVerify, ref bIntactMessage, ref bFull,
                                                  ref Length1, ref Length2);

                rs.Code39Enable = trans.Int2Bool(bCode39Enable);
                // This engine's Code 39 read has no Tri-optic or transmit check digit output, so
                // both are fixed true.
                rs.Code39Trioptic = true;
                rs.Code39ToCode32 = trans.Int2Bool(bConvertToCode32);
                rs.Code39Code32Prefix = trans.Int2Bool(bCode32Prefix);
                rs.Code39CheckDigitVerification = trans.Int2Bool(iCode39CheckVerify);
                rs.Code39TransmitCheckDigit = true;
                rs.Code39FullASCII = trans.Int2Bool(bFull);
                rs.Code39Length1 = Length1;
                rs.Code39Length2 = Length2;
                // Quiet zone selector 3 is the one every branch uses for rs.Code39QuietZone. The
                // returned level is stored as a bool.
                int iQuietZoneVersion = 3, nQuietZone = 0;
                Reader.ReaderEngineAPI.QuietZone(Reader.ReaderEngineAPI.READ_PARAM, iQuietZoneVersion, ref nQuietZone);
                rs.Code39QuietZone = trans.Int2Bool(nQuietZone);

                int bCode93Enable = 0, nCode93Length1 = 0, nCode93Length2 = 0;
                // Code 93 gives an enable flag and a length pair, copied as they are apart from
                // the Int2Bool on the flag.
                Reader.engine1D_SM1.Code93_1D_SM1(Reader.ReaderEngineAPI.READ_PARAM, ref bCode93Enable, ref nCode93Length1, ref nCode93Length2);
                rs.Code93Enable = trans.Int2Bool(bCode93Enable);
                rs.Code93Length1 = nCode93Length1;
                rs.Code93Length2 = nCode93Length2;

                int bCode128Enable = 0, bGS1128Enable = 0, bISBT128Enable = 0;
                // Code 128, GS1-128 and ISBT-128 enable flags come from one call.
                Reader.engine1D_SM1.Code128_1D_SM1(Reader.ReaderEngineAPI.READ_PARAM, ref bCode128Enable, ref bGS1128Enable, ref bISBT128Enable);
                rs.Code128Enable = trans.Int2Bool(bCode128Enable);
                rs.GS1128Enable = trans.Int2Bool(bGS1128Enable);
                rs.ISBT128Enable = trans.Int2Bool(bISBT128Enable);
                // ISBT concatenation 0 and redundancy 10 are constants for all three 1D engines.
                // Only the 4500 branch reads them from the device.
                rs.ISBT128Concatenation = 0;
                rs.ISBT128Redundancy = 10;
                // Prefix_Suffix takes a selector by value and returns two strings by ref. Selector
                // 6 fills the Code 128 prefix and suffix, and selector 7 below fills the GS1-128
                // pair. Both strings start empty and stay empty if the call writes nothing.
                int iCode128Version = 6;
                string prefix = string.Empty, suffix = string.Empty;
                Reader.ReaderEngineAPI.Prefix_Suffix(Reader.ReaderEngineAPI.READ_PARAM, iCode128Version, ref prefix, ref suffix);
                rs.Code128Prefix = prefix;
                rs.Code128Suffix = suffix;
                int iGS1128Version = 7;
                string prefixGS1 = string.Empty, suffixGS1 = string.Empty;
                Reader.ReaderEngineAPI.Prefix_Suffix(Reader.ReaderEngineAPI.READ_PARAM, iGS1128Version, ref prefixGS1, ref suffixGS1);
                rs.GS1128Prefix = prefixGS1;
                rs.GS1128Suffix = suffixGS1;
                // CodeLength uses selector 6, the same value as the Code 128 prefix call. The two
                // returned lengths become Code128Length1 and Code128Length2.
                int iCodeVersion = 6, nLength1 = 0, nLength2 = 0;
                Reader.ReaderEngineAPI.CodeLength(Reader.ReaderEngineAPI.READ_PARAM, iCodeVersion, ref nLength1, ref nLength2);
                rs.Code128Length1 = nLength1;
                rs.Code128Length2 = nLength2;
                // Quiet zone selector 6 fills rs.Code128QuietZone. It matches the Code 128
                // selector used for the prefix and length reads above.
                int iQuietZoneLocate = 6, bCode128QuietZone = 0;
                Reader.ReaderEngineAPI.QuietZone(Reader.ReaderEngineAPI.READ_PARAM, iQuietZoneLocate, ref bCode128QuietZone);
                rs.Code128QuietZone = trans.Int2Bool(bCode128QuietZone);

                // Chinese 2 of 5 is fixed on, and the composite settings are fixed (C, AB and
                // TLC39 off, UPC mode 0, emulation on). SM1 has no read for them.
                rs.Chinese25Enable = true;

                rs.CompositeCEnable = false;
                rs.CompositeABEnable = false;
                rs.CompositeTLC39Enable = false;
                rs.CompositeUpcMode = 0;
                rs.CompositeEmulationMode = true;

                int bEAN8Enable = 0, bEAN13Enable = 0, bISBNEnable = 0, iEANSupplementalDecode = 0, iEANSupplementalRedundancy = 0,
                                 bConvertEAN8toEAN13 = 0, bBookorCouponEANCode = 0, iISBNFormat = 0, bEan13CheckDigit = 0, nSecurityLevel = 0;
                // The argument order is positional and puts the security level before the ISBN
                // format. It differs from the 4500 EAN call, so the locals must stay in this
                // order.
                Reader.engine1D_SM1.EanJan_1D_SM1_Ex(Reader.ReaderEngineAPI.READ_PARAM, ref bEAN8Enable, ref bEAN13Enable, ref bISBNEnable,
                                                      ref iEANSupplementalDecode, ref iEANSupplementalRedundancy, ref bConvertEAN8toEAN13,
                                                      ref bBookorCouponEANCode, ref nSecurityLevel, ref iISBNFormat, ref bEan13CheckDigit);
                rs.Ean8Enable = trans.Int2Bool(bEAN8Enable);
                rs.Ean13Enable = trans.Int2Bool(bEAN13Enable);
                rs.BooklandEanEnable = trans.Int2Bool(bISBNEnable);
                rs.EanDecodeSupplementals = iEANSupplementalDecode;
                rs.EanSupplementalsRedundancy = iEANSupplementalRedundancy;
                rs.Ean8Extend = trans.Int2Bool(bConvertEAN8toEAN13);
                rs.EanCouponExtendedCode = trans.Int2Bool(bBookorCouponEANCode);
                rs.EanBooklandISBNFormat = iISBNFormat;
                // ISSN EAN is fixed on for this engine. Only the 4500 branch reads it.
                rs.IssnEanEnable = true;
                rs.Ean13TransmitCheckDigit = trans.Int2Bool(bEan13CheckDigit);
                rs.EanSecurityLevel = nSecurityLevel;

                int bDataBarOmni = 0, bDataBarLimited = 0, bDataBarExpanded = 0;
                // SM1's DataBar read returns three enable flags and no UPC/EAN conversion flag, so
                // that conversion is fixed true just below.
                Reader.engine1D_SM1.GS1_DataBar_1D_SM1(Reader.ReaderEngineAPI.READ_PARAM, ref bDataBarOmni, ref bDataBarLimited, ref bDataBarExpanded);
                rs.GS1DataBarEnableOmndirectional = trans.Int2Bool(bDataBarOmni);
                rs.GS1DataBarEnableLimited = trans.Int2Bool(bDataBarLimited);
                rs.GS1DataBarEnableExpanded = trans.Int2Bool(bDataBarExpanded);
                rs.GS1DataBarConvertToUpcEan = true;

                int bI25Enable = 0, nI25Length1 = 0, nI25Length2 = 0;
                // Industrial 2 of 5 gives an enable flag and a length range, stored directly.
                Reader.engine1D_SM1.Industrial2Of5_1D_SM1(Reader.ReaderEngineAPI.READ_PARAM, ref bI25Enable, ref nI25Length1, ref nI25Length2);
                rs.Industrial25Enable = trans.Int2Bool(bI25Enable);
                rs.Industrial25Length1 = nI25Length1;
                rs.Industrial25Length2 = nI25Length2;

                int bInterleaved25Enable = 0, nInterleaved25Length1 = 0, nInterleaved25Length2 = 0, iInterleaved25CheckVerify = 0, nInterleaved25CheckDigit= 0;
                // Interleaved 2 of 5 returns enable, two lengths, a check verification value and a
                // transmit check digit flag. The verification value is kept as an integer, not a
                // bool.
                Reader.engine1D_SM1.Interleaved2Of5_1D_SM1(Reader.ReaderEngineAPI.READ_PARAM, ref bInterleaved25Enable, ref nInterleaved25Length1, ref nInterleaved25Length2, ref iInterleaved25CheckVerify, ref nInterleaved25CheckDigit);
                rs.Interleaved25Enable = trans.Int2Bool(bInterleaved25Enable);
                rs.Interleaved25Length1 = nInterleaved25Length1;
                rs.Interleaved25Length2 = nInterleaved25Length2;
                rs.Interleaved25CheckDigitVerification = iInterleaved25CheckVerify;
                rs.Interleaved25TransmitCheckDigit = trans.Int2Bool(nInterleaved25CheckDigit);
                // Conversion of Interleaved 2 of 5 to EAN-13 is fixed on here because SM1's read
                // does not return it. The 955, 965 and 4500 branches read it.
                rs.Interleaved25ConvertToEAN13 = true;

                // Quiet zone selector 11 is the one each branch uses for the Interleaved 2 of 5
                // quiet zone flag.
                int iInterleaved25Loc = 11, nInterleaved25QuietZone = 0;
                Reader.ReaderEngineAPI.QuietZone(Reader.ReaderEngineAPI.READ_PARAM, iInterleaved25Loc, ref nInterleaved25QuietZone);
                rs.Interleaved25QuietZone = trans.Int2Bool(nInterleaved25QuietZone);

                // Matrix 2 of 5 is not queried on the 1D engines, so all six fields are fixed
                // (enabled, lengths 0, redundancy and both check digit options on).
                rs.Matrix25Enable = true;
                rs.Matrix25Length1 = 0;
                rs.Matrix25Length2 = 0;
                rs.Matrix25Redundancy = true;
                rs.Matrix25CheckDigitVerification = true;
                rs.Matrix25TransmitCheckDigit = true;

                int bMsiEnable = 0, nMsiLength1 = 0, nMsiLength2 = 0, bMsiCheckVerify = 0, bMsiCheckDigit = 0, iMsiCheckDigit = 0;
                // The MSI read's verification and algorithm values stay integers. Enable and
                // transmit check digit become bools.
                Reader.engine1D_SM1.Msi_1D_SM1(Reader.ReaderEngineAPI.READ_PARAM, ref bMsiEnable, ref nMsiLength1, ref nMsiLength2, ref bMsiCheckVerify, ref bMsiCheckDigit, ref iMsiCheckDigit);
                rs.MSIEnable = trans.Int2Bool(bMsiEnable);
                rs.MSILength1 = nMsiLength1;
                rs.MSILength2 = nMsiLength2;
                rs.MSICheckDigitVerification = bMsiCheckVerify;
                rs.MSITransmitCheckDigit = trans.Int2Bool(bMsiCheckDigit);
                rs.MSICheckDigitAlgorithm = iMsiCheckDigit;

                // Postal code symbologies are fixed on for the 1D engines. The 4500 branch reads
                // each of these eight flags from the device.
                rs.PostalCodeUsPostnetEnable = true;
                rs.PostalCodeUsPlanetEnable = true;
                rs.PostalCodeUkPostalEnable = true;
                rs.PostalCodeTransmitUkCheckDigit = true;
                rs.PostalCodeJapanPostalEnable = true;
                rs.PostalCodeAustralianPostalEnable = true;
                rs.PostalCodeDutchPostalEnable = true;
                rs.PostalCodeTransmitUsCheckDigit = true;

                int bUpcA = 0, bUpcE = 0, bUpcE1 = 0, iDecodeSupplemental = 0, iSupplementalRedundancy = 0, 
                    bCheckDigitA = 0, bCheckDigitE = 0, bCheckDigitE1 = 0, 
                    iPreambleA = 0, iPreambleE = 0, iPreambleE1 = 0,
                    bConvertUPCEtoA = 0, bConvertUPCE1ToA = 0;
                // Thirteen UPC values come back positionally. They are the three enable flags,
                // supplemental decode and redundancy, three transmit check digit flags, three
                // preambles, and the two E-to-A conversions.
                Reader.engine1D_SM1.Upc_1D_SM1(Reader.ReaderEngineAPI.READ_PARAM, ref bUpcA, ref bUpcE, ref bUpcE1, ref iDecodeSupplemental, 
                                               ref iSupplementalRedundancy, ref bCheckDigitA, ref bCheckDigitE, ref bCheckDigitE1,
                                               ref iPreambleA, ref iPreambleE, ref iPreambleE1, ref bConvertUPCEtoA, ref bConvertUPCE1ToA);
                rs.UpcAEnable = trans.Int2Bool(bUpcA);
                rs.UpcEEnable = trans.Int2Bool(bUpcE);
                rs.UpcE1Enable = trans.Int2Bool(bUpcE1);
                rs.UpcDecodeSupplementals = iDecodeSupplemental;
                rs.UpcSupplementalsRedundancy = iSupplementalRedundancy;
                rs.UpcATransmitCheckDigit = trans.Int2Bool(bCheckDigitA);
                rs.UpcETransmitCheckDigit = trans.Int2Bool(bCheckDigitE);
                rs.UpcE1TransmitCheckDigit = trans.Int2Bool(bCheckDigitE1);
                rs.UpcAPreamble = iPreambleA;
                rs.UpcEPreamble = iPreambleE;
                rs.UpcE1Preamble = iPreambleE1;
                rs.UpcConvertUPCEtoA = trans.Int2Bool(bConvertUPCEtoA);
                rs.UpcConvertUPCE1ToA = trans.Int2Bool(bConvertUPCE1ToA);
                // The SM1 UPC read has no coupon or security output, so these two get fixed
                // values.
                rs.UpcCouponExtendedCode = true;
                rs.UpcEanSecurityLevel = 0;

                // Quiet zone selector 10001 fills rs.UpcQuietZone, and every branch uses this same
                // selector.
                int iQuietZoneUPCLoc = 10001, nQuietZoneUPC = 0;
                Reader.ReaderEngineAPI.QuietZone(Reader.ReaderEngineAPI.READ_PARAM, iQuietZoneUPCLoc, ref nQuietZoneUPC);
                rs.UpcQuietZone = trans.Int2Bool(nQuietZoneUPC);
                // Korean 3 of 5, inverse 1D and the 2D symbologies are constants on all 1D
                // engines. The enable flags are true and the inverse and mirror settings are 0.
                rs.Korean3Of5Enable = true;
                rs.InverseEnable = 0;
                rs.PDF417Enable = true;
                rs.MicroPDF417Enable = true;
                rs.Code128Emulation = true;
                rs.DataMatrixEnable = true;
                rs.DataMatrixInverse = 0;
                rs.DecodeMirrorImages = 0;
                rs.MaxiCodeEnable = true;
                rs.QRCodeEnable = true;
                rs.QRCodeInverse = 0;
                rs.MicroQREnable = true;
                rs.AzTechEnable = true;
                rs.AzTechInverse = 0;
                int nSeparator = 0, nSeparatorRepChar = 0;
                // The GS1-128 separator call returns an enable flag and a replacement character
                // code. The code stays an integer.
                Reader.ReaderEngineAPI.SeparatorEan128(Reader.ReaderEngineAPI.READ_PARAM, ref nSeparator, ref nSeparatorRepChar);
                rs.SeparatorEnable = trans.Int2Bool(nSeparator);
                rs.SeparatorReplaceChar = nSeparatorRepChar;
                int bGS1128Enable_Format = 0;
                // FormattingEan128 fills two 1024-byte mask buffers. Unlike the output-settings
                // call, no buffer length is passed alongside them. ASCIITable2String then turns
                // each buffer into the left and right mask strings.
                byte[] cLeftMask = new byte[1024];
                byte[] cRightMask = new byte[1024];
                FormattingEan128(Reader.ReaderEngineAPI.READ_PARAM, ref bGS1128Enable_Format, cLeftMask, cRightMask);
                rs.GS1128EnableFormat = trans.Int2Bool(bGS1128Enable_Format);
                rs.GS1128LeftMask = trans.ASCIITable2String(cLeftMask);
                rs.GS1128RightMask = trans.ASCIITable2String(cRightMask);
                // Plessey and Telepen are fixed off with zero lengths and format in every branch.
                // No engine read for them appears here.
                rs.PlesseyEnable = false;
                rs.PlesseyUnconventionalStop = false;
                rs.PlesseyTransmitCheckDigit = false;
                rs.PlesseyLength1 = 0;
                rs.PlesseyLength2 = 0;
                rs.TelepenEnable = false;
                rs.TelepenUnconventionalStop = false;
                rs.TelepenLength1 = 0;
                rs.TelepenLength2 = 0;
                rs.TelepenFormat = 0;

                // Symbologies_Extend takes scan type 20 and configure index 1 by value and returns
                // one integer. Every branch uses this same pair to fill UpcConvertUpcAToEan13.
                int uiScanType = 20;
                int uiConfigureIndex = 1;
                int uiValue = 0;
                Reader.other.Symbologies_Extend(Reader.ReaderEngineAPI.READ_PARAM, uiScanType, uiConfigureIndex, ref uiValue);
                rs.UpcConvertUpcAToEan13 = trans.Int2Bool(uiValue);

            }
            else if ((nReaderType & trans.ID_MOD_1D_955) == trans.ID_MOD_1D_955)
            {
                int bCodabar = 0, iCodabarLength1 = 0, iCodabarLength2 = 0, bClsi = 0, nNotis = 0;
                Reader.engine1D_SE955.Codabar_1D_SE955(Reader.ReaderEngineAPI.READ_PARAM,
                                           ref bCodabar,
                                           ref iCodabarLength1,
                                           ref iCodabarLength2,
                                           ref bClsi,
                                           ref nNotis);
                rs.CodaBarEnable = trans.Int2Bool(bCodabar);
                rs.CodaBarLength1 = iCodabarLength1;
                rs.CodaBarLength2 = iCodabarLength2;
                rs.CodaBarClsiEditing = trans.Int2Bool(bClsi);
                rs.CodaBarNotisEditing = nNotis;

                int bCode11 = 0, iCode11CheckDigits = 0, bCode11CheckDigit = 0, iCode11Length1 = 0, iCode11Length2 = 0;
                // Code 11 returns enable, number of check digits, transmit check digit and a
                // length range. The check digit count stays an integer.
                Reader.engine1D_SE955.Code11_1D_SE955(Reader.ReaderEngineAPI.READ_PARAM,
                                            ref bCode11,
                                            ref iCode11CheckDigits,
                                            ref bCode11CheckDigit,
                                            ref iCode11Length1,
                                            ref iCode11Length2);
                rs.Code11Enable = trans.Int2Bool(bCode11);
                rs.Code11NumberOfCheckDigits = iCode11CheckDigits;
                rs.Code11TransmitCheckDigit = trans.Int2Bool(bCode11CheckDigit);
                rs.Code11Length1 = iCode11Length1;
                rs.Code11Length2 = iCode11Length2;

                int bCode39 = 0, bTriOptic = 0, bConvertToCode32 = 0, bCode32Prefix = 0, iCode39CheckVerify = 0, bIntactMessage = 0, bFull = 0, Length1 = 0, Length2 = 0;
                Reader.engine1D_SE955.Code39_1D_SE955(Reader.ReaderEngineAPI.READ_PARAM,
                                            ref bCode39,
                                            ref bTriOptic,
                                            ref bConvertToCode32,
                                            ref bCode32Prefix,
                                            ref iCode39CheckVerify,
                                            ref bIntactMessage,
                                            ref bFull,
                                            ref Length1,
                                            ref Length2);

                rs.Code39Enable = trans.Int2Bool(bCode39);
                rs.Code39Trioptic = trans.Int2Bool(bTriOptic);
                rs.Code39ToCode32 = trans.Int2Bool(bConvertToCode32);
                rs.Code39Code32Prefix = trans.Int2Bool(bCode32Prefix);
                rs.Code39CheckDigitVerification = trans.Int2Bool(iCode39CheckVerify);
                // On this engine, the Code 39 transmit check digit setting is taken from the sixth
                // output, bIntactMessage.
                rs.Code39TransmitCheckDigit = trans.Int2Bool(bIntactMessage);
                rs.Code39FullASCII = trans.Int2Bool(bFull);
                rs.Code39Length1 = Length1;
                rs.Code39Length2 = Length2;
                // Same quiet zone selector 3 as the other branches, feeding rs.Code39QuietZone.
                int iQuietZoneVersion = 3, nQuietZone = 0;
                Reader.ReaderEngineAPI.QuietZone(Reader.ReaderEngineAPI.READ_PARAM, iQuietZoneVersion, ref nQuietZone);
                rs.Code39QuietZone = trans.Int2Bool(nQuietZone);

                int bCode93 = 0, iCode93Length1 = 0, iCode93Length2 = 0;
                Reader.engine1D_SE955.Code93_1D_SE955(Reader.ReaderEngineAPI.READ_PARAM,
                                           ref bCode93,
                                           ref iCode93Length1,
                                           ref iCode93Length2);
                rs.Code93Enable = trans.Int2Bool(bCode93);
                rs.Code93Length1 = iCode93Length1;
                rs.Code93Length2 = iCode93Length2;

                int bCode128 = 0, bGS1128 = 0, bISBT128 = 0;
                // Three enable flags come from this call. ISBT concatenation and redundancy below
                // are still the 1D constants 0 and 10.
                Reader.engine1D_SE955.Code128_1D_SE955(Reader.ReaderEngineAPI.READ_PARAM,
                                             ref bCode128,
                                             ref bGS1128,
                                             ref bISBT128);
                rs.Code128Enable = trans.Int2Bool(bCode128);
                rs.GS1128Enable = trans.Int2Bool(bGS1128);
                rs.ISBT128Enable = trans.Int2Bool(bISBT128);
                rs.ISBT128Concatenation = 0;
                rs.ISBT128Redundancy = 10;
                // Prefix and suffix selectors 6 and 7 and the length selector 6 are the same
                // values used in every branch.
                int iCode128Version = 6;
                string prefix = string.Empty, suffix = string.Empty;
                Reader.ReaderEngineAPI.Prefix_Suffix(Reader.ReaderEngineAPI.READ_PARAM, iCode128Version, ref prefix, ref suffix);
                rs.Code128Prefix = prefix;
                rs.Code128Suffix = suffix;
                int iGS1128Version = 7;
                string prefixGS1 = string.Empty, suffixGS1 = string.Empty;
                Reader.ReaderEngineAPI.Prefix_Suffix(Reader.ReaderEngineAPI.READ_PARAM, iGS1128Version, ref prefixGS1, ref suffixGS1);
                rs.GS1128Prefix = prefixGS1;
                rs.GS1128Suffix = suffixGS1;
                int iCodeVersion = 6, nLength1 = 0, nLength2 = 0;
                Reader.ReaderEngineAPI.CodeLength(Reader.ReaderEngineAPI.READ_PARAM, iCodeVersion, ref nLength1, ref nLength2);
                rs.Code128Length1 = nLength1;
                rs.Code128Length2 = nLength2;
                int iQuietZoneLocate = 6, bCode128QuietZone = 0;
                Reader.ReaderEngineAPI.QuietZone(Reader.ReaderEngineAPI.READ_PARAM, iQuietZoneLocate, ref bCode128QuietZone);
                rs.Code128QuietZone = trans.Int2Bool(bCode128QuietZone);

                int bI25Chinese = 0;
                // Chinese 2 of 5 has its own read on this engine, replacing the constant true used
                // for SM1.
                Reader.engine1D_SE955.Chinese2Of5_1D_SE955(Reader.ReaderEngineAPI.READ_PARAM, ref bI25Chinese);
                rs.Chinese25Enable = trans.Int2Bool(bI25Chinese);

                // No composite read exists for the 1D engines, so composites keep the same fixed
                // values as in the SM1 branch.
                rs.CompositeCEnable = false;
                rs.CompositeABEnable = false;
                rs.CompositeTLC39Enable = false;
                rs.CompositeUpcMode = 0;
                rs.CompositeEmulationMode = true;

                int bEanAdd8 = 0, bEanAdd13 = 0, bBookEanSetting = 0, iEanSupplementalDecode = 0, iEanSupplementalRedundancy = 0,
                    bEan8Extend = 0, bBookorCouponEANCode = 0, iBooklandISBNFormat = 0, bEan13CheckDigit = 0, iSecurity_EAN = 0;
                // Ten positional outputs. The security level comes before the Bookland ISBN
                // format, the same order as the SM1 call and different from the 4500 call.
                Reader.engine1D_SE955.EanJan_1D_SE955_Ex(Reader.ReaderEngineAPI.READ_PARAM,
                                            ref bEanAdd8,
                                            ref bEanAdd13,
                                            ref bBookEanSetting,
                                            ref iEanSupplementalDecode,
                                            ref iEanSupplementalRedundancy,
                                            ref bEan8Extend,
                                            ref bBookorCouponEANCode,
                                            ref iSecurity_EAN,
                                            ref iBooklandISBNFormat,
                                            ref bEan13CheckDigit);
                rs.Ean8Enable = trans.Int2Bool(bEanAdd8);
                rs.Ean13Enable = trans.Int2Bool(bEanAdd13);
                rs.BooklandEanEnable = trans.Int2Bool(bBookEanSetting);
                rs.EanDecodeSupplementals = iEanSupplementalDecode;
                rs.EanSupplementalsRedundancy = iEanSupplementalRedundancy;
                rs.Ean8Extend = trans.Int2Bool(bEan8Extend);
                rs.EanCouponExtendedCode = trans.Int2Bool(bBookorCouponEANCode);
                rs.EanBooklandISBNFormat = iBooklandISBNFormat;
                rs.IssnEanEnable = true;
                rs.Ean13TransmitCheckDigit = trans.Int2Bool(bEan13CheckDigit);
                rs.EanSecurityLevel = iSecurity_EAN;

                int bDataBarOmni = 0, bDataBarLimited = 0, bDataBarExpanded = 0, bDataBarEan = 0;
                // The DataBar read returns a fourth value here, the conversion to UPC/EAN, so
                // GS1DataBarConvertToUpcEan comes from the engine.
                Reader.engine1D_SE955.GS1_DataBar_1D_SE955(Reader.ReaderEngineAPI.READ_PARAM,
                                                 ref bDataBarOmni,
                                                 ref bDataBarLimited,
                                                 ref bDataBarExpanded,
                                                 ref bDataBarEan);
                rs.GS1DataBarEnableOmndirectional = trans.Int2Bool(bDataBarOmni);
                rs.GS1DataBarEnableLimited = trans.Int2Bool(bDataBarLimited);
                rs.GS1DataBarEnableExpanded = trans.Int2Bool(bDataBarExpanded);
                rs.GS1DataBarConvertToUpcEan = trans.Int2Bool(bDataBarEan);

                int bI25Enable = 0, iI25Length1 = 0, iI25Length2 = 0;
                Reader.engine1D_SE955.Industrial2Of5_1D_SE955(Reader.ReaderEngineAPI.READ_PARAM,
                                                    ref bI25Enable,
                                                    ref iI25Length1,
                                                    ref iI25Length2);
                rs.Industrial25Enable = trans.Int2Bool(bI25Enable);
                rs.Industrial25Length1 = iI25Length1;
                rs.Industrial25Length2 = iI25Length2;

                // The _955 suffix keeps these Interleaved 2 of 5 locals apart from bI25Enable and
                // the lengths used just above for Industrial 2 of 5 in the same scope.
                int bI25Enable_955 = 0, iI25Length1_955 = 0, iI25Length2_955 = 0, bI25CheckDigit_955 = 0, bI25CheckDigitTransmit_955 = 0, b2Eanconvert = 0;
                Reader.engine1D_SE955.Interleaved2Of5_1D_SE955(Reader.ReaderEngineAPI.READ_PARAM,
                                                     ref bI25Enable_955,
                                                     ref iI25Length1_955,
                                                     ref iI25Length2_955,
                                                     ref bI25CheckDigit_955,
                                                     ref bI25CheckDigitTransmit_955,
                                                     ref b2Eanconvert);
                rs.Interleaved25Enable = trans.Int2Bool(bI25Enable_955);
                rs.Interleaved25Length1 = iI25Length1_955;
                rs.Interleaved25Length2 = iI25Length2_955;
                rs.Interleaved25CheckDigitVerification = bI25CheckDigit_955;
                rs.Interleaved25TransmitCheckDigit = trans.Int2Bool(bI25CheckDigitTransmit_955);
                // b2Eanconvert, the last output of the Interleaved 2 of 5 read, decides the EAN-13
                // conversion flag.
                rs.Interleaved25ConvertToEAN13 = trans.Int2Bool(b2Eanconvert);

                int iI25Loc = 11, nQuietZone25 = 0;
                Reader.ReaderEngineAPI.QuietZone(Reader.ReaderEngineAPI.READ_PARAM, iI25Loc, ref nQuietZone25);
                rs.Interleaved25QuietZone = trans.Int2Bool(nQuietZone25);

                rs.Matrix25Enable = true;
                rs.Matrix25Length1 = 0;
                rs.Matrix25Length2 = 0;
                rs.Matrix25Redundancy = true;
                rs.Matrix25CheckDigitVerification = true;
                rs.Matrix25TransmitCheckDigit = true;

                int bMsiEnable = 0, nMsiLength1 = 0, nMsiLength2 = 0, bMsiCheckVerify = 0, bMsiCheckDigit = 0, iMsiCheckDigit = 0;
                Reader.engine1D_SE955.Msi_1D_SE955(Reader.ReaderEngineAPI.READ_PARAM,
                                         ref bMsiEnable,
                                         ref nMsiLength1,
                                         ref nMsiLength2,
                                         ref bMsiCheckVerify,
                                         ref bMsiCheckDigit,
                                         ref iMsiCheckDigit);
                rs.MSIEnable = trans.Int2Bool(bMsiEnable);
                rs.MSILength1 = nMsiLength1;
                rs.MSILength2 = nMsiLength2;
                rs.MSICheckDigitVerification = bMsiCheckVerify;
                rs.MSITransmitCheckDigit = trans.Int2Bool(bMsiCheckDigit);
                rs.MSICheckDigitAlgorithm = iMsiCheckDigit;

                rs.PostalCodeUsPostnetEnable = true;
                rs.PostalCodeUsPlanetEnable = true;
                rs.PostalCodeUkPostalEnable = true;
                rs.PostalCodeTransmitUkCheckDigit = true;
                rs.PostalCodeJapanPostalEnable = true;
                rs.PostalCodeAustralianPostalEnable = true;
                rs.PostalCodeDutchPostalEnable = true;
                rs.PostalCodeTransmitUsCheckDigit = true;

                int bUpcA = 0, bUpcE = 0, bUpcE1 = 0, bDecodeUpcEanSupple = 0, bSupplementRedundancy = 0,
                     iTransmitUPCACheckDigit = 0, iTransmitUPCECheckDigit = 0, iTransmitUPCE1CheckDigit = 0, iUPCAPreabmle = 0, iUPCEPreamble = 0,
                     iUPCE1Preamble = 0, iConvertUPCEtoA = 0, iConvertUPCE1toA = 0, iCodeType = 0, iUPCEANSecurity = 0;
                // Fifteen positional outputs. The last two, code type and UPC/EAN security level,
                // are what SM1's UPC read lacks.
                Reader.engine1D_SE955.Upc_1D_SE955(Reader.ReaderEngineAPI.READ_PARAM,
                                         ref bUpcA,
                                         ref bUpcE,
                                         ref bUpcE1,
                                         ref bDecodeUpcEanSupple,
                                         ref bSupplementRedundancy,
                                         ref iTransmitUPCACheckDigit,
                                         ref iTransmitUPCECheckDigit,
                                         ref iTransmitUPCE1CheckDigit,
                                         ref iUPCAPreabmle,
                                         ref iUPCEPreamble,
                                         ref iUPCE1Preamble,
                                         ref iConvertUPCEtoA,
                                         ref iConvertUPCE1toA,
                                         ref iCodeType,
                                         ref iUPCEANSecurity);

                rs.UpcAEnable = trans.Int2Bool(bUpcA);
                rs.UpcEEnable = trans.Int2Bool(bUpcE);
                rs.UpcE1Enable = trans.Int2Bool(bUpcE1);
                rs.UpcDecodeSupplementals = bDecodeUpcEanSupple;
                rs.UpcSupplementalsRedundancy = bSupplementRedundancy;
                rs.UpcATransmitCheckDigit = trans.Int2Bool(iTransmitUPCACheckDigit);
                rs.UpcETransmitCheckDigit = trans.Int2Bool(iTransmitUPCECheckDigit);
                rs.UpcE1TransmitCheckDigit = trans.Int2Bool(iTransmitUPCE1CheckDigit);
                rs.UpcAPreamble = iUPCAPreabmle;
                rs.UpcEPreamble = iUPCEPreamble;
                rs.UpcE1Preamble = iUPCE1Preamble;
                rs.UpcConvertUPCEtoA = trans.Int2Bool(iConvertUPCEtoA);
                rs.UpcConvertUPCE1ToA = trans.Int2Bool(iConvertUPCE1toA);
                // Coupon extended code comes from iCodeType, and the UPC/EAN security level is
                // stored as the raw integer.
                rs.UpcCouponExtendedCode = trans.Int2Bool(iCodeType);
                rs.UpcEanSecurityLevel = iUPCEANSecurity;

                int iQuietZoneUPCLoc = 10001, nQuietZoneUPC = 0;
                Reader.ReaderEngineAPI.QuietZone(Reader.ReaderEngineAPI.READ_PARAM, iQuietZoneUPCLoc, ref nQuietZoneUPC);
                rs.UpcQuietZone = trans.Int2Bool(nQuietZoneUPC);
                rs.Korean3Of5Enable = true;
                rs.InverseEnable = 0;
                rs.PDF417Enable = true;
                rs.MicroPDF417Enable = true;
                rs.Code128Emulation = true;
                rs.DataMatrixEnable = true;
                rs.DataMatrixInverse = 0;
                rs.DecodeMirrorImages = 0;
                rs.MaxiCodeEnable = true;
                rs.QRCodeEnable = true;
                rs.QRCodeInverse = 0;
                rs.MicroQREnable = true;
                rs.AzTechEnable = true;
                rs.AzTechInverse = 0;
                // Separator, GS1-128 formatting masks, Plessey, Telepen and the UPC-A to EAN-13
                // conversion are handled exactly as in the SM1 branch.
                int nSeparator = 0, nSeparatorRepChar = 0;
                Reader.ReaderEngineAPI.SeparatorEan128(Reader.ReaderEngineAPI.READ_PARAM, ref nSeparator, ref nSeparatorRepChar);
                rs.SeparatorEnable = trans.Int2Bool(nSeparator);
                rs.SeparatorReplaceChar = nSeparatorRepChar;
                int bGS1128Enable_Format = 0;
                byte[] cLeftMask = new byte[1024];
                byte[] cRightMask = new byte[1024];
                FormattingEan128(Reader.ReaderEngineAPI.READ_PARAM, ref bGS1128Enable_Format, cLeftMask, cRightMask);
                rs.GS1128EnableFormat = trans.Int2Bool(bGS1128Enable_Format);
                rs.GS1128LeftMask = trans.ASCIITable2String(cLeftMask);
                rs.GS1128RightMask = trans.ASCIITable2String(cRightMask);
                rs.PlesseyEnable = false;
                rs.PlesseyUnconventionalStop = false;
                rs.PlesseyTransmitCheckDigit = false;
                rs.PlesseyLength1 = 0;
                rs.PlesseyLength2 = 0;
                rs.TelepenEnable = false;
                rs.TelepenUnconventionalStop = false;
                rs.TelepenLength1 = 0;
                rs.TelepenLength2 = 0;
                rs.TelepenFormat = 0;

                int uiScanType = 20;
                int uiConfigureIndex = 1;
                int uiValue = 0;
                Reader.other.Symbologies_Extend(Reader.ReaderEngineAPI.READ_PARAM, uiScanType, uiConfigureIndex, ref uiValue);
                rs.UpcConvertUpcAToEan13 = trans.Int2Bool(uiValue);

            }
            else if ((nReaderType & trans.ID_MOD_1D_965) == trans.ID_MOD_1D_965)
            {
                int bCodabar = 0, iCodabarLength1 = 0, iCodabarLength2 = 0, bClsi = 0, nNotis = 0;
                Reader.engine1D_SE965.Codabar_1D_SE965(Reader.ReaderEngineAPI.READ_PARAM,
                                           ref bCodabar,
                                           ref iCodabarLength1,
                                           ref iCodabarLength2,
                                           ref bClsi,
                                           ref nNotis);
                rs.CodaBarEnable = trans.Int2Bool(bCodabar);
                rs.CodaBarLength1 = iCodabarLength1;
                rs.CodaBarLength2 = iCodabarLength2;
                rs.CodaBarClsiEditing = trans.Int2Bool(bClsi);
                rs.CodaBarNotisEditing = nNotis;

                int bCode11 = 0, iCode11CheckDigits = 0, bCode11CheckDigit = 0, iCode11Length1 = 0, iCode11Length2 = 0;
                Reader.engine1D_SE965.Code11_1D_SE965(Reader.ReaderEngineAPI.READ_PARAM,
                                            ref bCode11,
                                            ref iCode11CheckDigits,
                                            ref bCode11CheckDigit,
                                            ref iCode11Length1,
                                            ref iCode11Length2);
                rs.Code11Enable = trans.Int2Bool(bCode11);
                rs.Code11NumberOfCheckDigits = iCode11CheckDigits;
                rs.Code11TransmitCheckDigit = trans.Int2Bool(bCode11CheckDigit);
                rs.Code11Length1 = iCode11Length1;
                rs.Code11Length2 = iCode11Length2;

                int bCode39 = 0, bTriOptic = 0, bConvertToCode32 = 0, bCode32Prefix = 0, iCode39CheckVerify = 0, bIntactMessage = 0, bFull = 0, Length1 = 0, Length2 = 0;
                // Code 39 on this engine returns the same nine values as on the 955.
                // bIntactMessage again supplies the transmit check digit flag.
                Reader.engine1D_SE965.Code39_1D_SE965(Reader.ReaderEngineAPI.READ_PARAM,
                                            ref bCode39,
                                            ref bTriOptic,
                                            ref bConvertToCode32,
                                            ref bCode32Prefix,
                                            ref iCode39CheckVerify,
                                            ref bIntactMessage,
                                            ref bFull,
                                            ref Length1,
                                            ref Length2);

                rs.Code39Enable = trans.Int2Bool(bCode39);
                rs.Code39Trioptic = trans.Int2Bool(bTriOptic);
                rs.Code39ToCode32 = trans.Int2Bool(bConvertToCode32);
                rs.Code39Code32Prefix = trans.Int2Bool(bCode32Prefix);
                rs.Code39CheckDigitVerification = trans.Int2Bool(iCode39CheckVerify);
                rs.Code39TransmitCheckDigit = trans.Int2Bool(bIntactMessage);
                rs.Code39FullASCII = trans.Int2Bool(bFull);
                rs.Code39Length1 = Length1;
                rs.Code39Length2 = Length2;
                int iQuietZoneVersion = 3, nQuietZone = 0;
                Reader.ReaderEngineAPI.QuietZone(Reader.ReaderEngineAPI.READ_PARAM, iQuietZoneVersion, ref nQuietZone);
                rs.Code39QuietZone = trans.Int2Bool(nQuietZone);

                int bCode93 = 0, iCode93Length1 = 0, iCode93Length2 = 0;
                Reader.engine1D_SE965.Code93_1D_SE965(Reader.ReaderEngineAPI.READ_PARAM,
                                           ref bCode93,
                                           ref iCode93Length1,
                                           ref iCode93Length2);
                rs.Code93Enable = trans.Int2Bool(bCode93);
                rs.Code93Length1 = iCode93Length1;
                rs.Code93Length2 = iCode93Length2;

                int bCode128 = 0, bGS1128 = 0, bISBT128 = 0;
                // The three Code 128 family enable flags come from the engine. The ISBT values
                // below stay at the 1D constants.
                Reader.engine1D_SE965.Code128_1D_SE965(Reader.ReaderEngineAPI.READ_PARAM,
                                             ref bCode128,
                                             ref bGS1128,
                                             ref bISBT128);
                rs.Code128Enable = trans.Int2Bool(bCode128);
                rs.GS1128Enable = trans.Int2Bool(bGS1128);
                rs.ISBT128Enable = trans.Int2Bool(bISBT128);
                rs.ISBT128Concatenation = 0;
                rs.ISBT128Redundancy = 10;
                int iCode128Version = 6;
                string prefix = string.Empty, suffix = string.Empty;
                Reader.ReaderEngineAPI.Prefix_Suffix(Reader.ReaderEngineAPI.READ_PARAM, iCode128Version, ref prefix, ref suffix);
                rs.Code128Prefix = prefix;
                rs.Code128Suffix = suffix;
                int iGS1128Version = 7;
                string prefixGS1 = string.Empty, suffixGS1 = string.Empty;
                Reader.ReaderEngineAPI.Prefix_Suffix(Reader.ReaderEngineAPI.READ_PARAM, iGS1128Version, ref prefixGS1, ref suffixGS1);
                rs.GS1128Prefix = prefixGS1;
                rs.GS1128Suffix = suffixGS1;
                int iCodeVersion = 6, nLength1 = 0, nLength2 = 0;
                Reader.ReaderEngineAPI.CodeLength(Reader.ReaderEngineAPI.READ_PARAM, iCodeVersion, ref nLength1, ref nLength2);
                rs.Code128Length1 = nLength1;
                rs.Code128Length2 = nLength2;
                int iQuietZoneLocate = 6, bCode128QuietZone = 0;
                Reader.ReaderEngineAPI.QuietZone(Reader.ReaderEngineAPI.READ_PARAM, iQuietZoneLocate, ref bCode128QuietZone);
                rs.Code128QuietZone = trans.Int2Bool(bCode128QuietZone);

                int bI25Chinese = 0;
                // Chinese 2 of 5 is read from the engine here, as in the 955 branch.
                Reader.engine1D_SE965.Chinese2Of5_1D_SE965(Reader.ReaderEngineAPI.READ_PARAM, ref bI25Chinese);
                rs.Chinese25Enable = trans.Int2Bool(bI25Chinese);

                rs.CompositeCEnable = false;
                rs.CompositeABEnable = false;
                rs.CompositeTLC39Enable = false;
                rs.CompositeUpcMode = 0;
                rs.CompositeEmulationMode = true;
                // No EAN/JAN read is made for this engine, so every EAN field, including the EAN
                // security level, gets a constant. All enables and conversions are true, and
                // supplementals, ISBN format and security are 0.
                rs.Ean8Enable = true;
                rs.Ean13Enable = true;
                rs.BooklandEanEnable = true;
                rs.EanDecodeSupplementals = 0;
                rs.EanSupplementalsRedundancy = 0;
                rs.Ean8Extend = true;
                rs.EanCouponExtendedCode = true;
                rs.EanBooklandISBNFormat = 0;
                rs.IssnEanEnable = true;
                rs.Ean13TransmitCheckDigit = true;
                rs.EanSecurityLevel = 0;

                int bDataBarOmni = 0, bDataBarLimited = 0, bDataBarExpanded = 0, bDataBarEan = 0;
                // DataBar returns four flags, including the UPC/EAN conversion, each turned into a
                // bool.
                Reader.engine1D_SE965.GS1_DataBar_1D_SE965(Reader.ReaderEngineAPI.READ_PARAM,
                                                 ref bDataBarOmni,
                                                 ref bDataBarLimited,
                                                 ref bDataBarExpanded,
                                                 ref bDataBarEan);
                rs.GS1DataBarEnableOmndirectional = trans.Int2Bool(bDataBarOmni);
                rs.GS1DataBarEnableLimited = trans.Int2Bool(bDataBarLimited);
                rs.GS1DataBarEnableExpanded = trans.Int2Bool(bDataBarExpanded);
                rs.GS1DataBarConvertToUpcEan = trans.Int2Bool(bDataBarEan);

                // These ref arguments start from what rs already holds instead of 0. Nothing
                // earlier in this branch set the Industrial 2 of 5 fields, so the seeds are
                // whatever the ReaderDefinition constructor gave them. rs then receives whatever
                // the variables hold after the call.
                int bI25Enable = trans.Bool2Int(rs.Industrial25Enable);
                int iI25Length1 = rs.Industrial25Length1;
                int iI25Length2 = rs.Industrial25Length2;
                Reader.engine1D_SE965.Industrial2Of5_1D_SE965(Reader.ReaderEngineAPI.READ_PARAM,
                                                    ref bI25Enable,
                                                    ref iI25Length1,
                                                    ref iI25Length2);
                rs.Industrial25Enable = trans.Int2Bool(bI25Enable);
                rs.Industrial25Length1 = iI25Length1;
                rs.Industrial25Length2 = iI25Length2;

                int bI25Enable_965 = 0, iI25Length1_965 = 0, iI25Length2_965 = 0, bI25CheckDigit_965 = 0, bI25CheckDigitTransmit_965 = 0, b2Eanconvert = 0;
                // The _965 suffix keeps these Interleaved 2 of 5 locals apart from the Industrial
                // 2 of 5 locals declared just above.
                Reader.engine1D_SE965.Interleaved2Of5_1D_SE965(Reader.ReaderEngineAPI.READ_PARAM,
                                                     ref bI25Enable_965,
                                                     ref iI25Length1_965,
                                                     ref iI25Length2_965,
                                                     ref bI25CheckDigit_965,
                                                     ref bI25CheckDigitTransmit_965,
                                                     ref b2Eanconvert);
                rs.Interleaved25Enable = trans.Int2Bool(bI25Enable_965);
                rs.Interleaved25Length1 = iI25Length1_965;
                rs.Interleaved25Length2 = iI25Length2_965;
                rs.Interleaved25CheckDigitVerification = bI25CheckDigit_965;
                rs.Interleaved25TransmitCheckDigit = trans.Int2Bool(bI25CheckDigitTransmit_965);
                rs.Interleaved25ConvertToEAN13 = trans.Int2Bool(b2Eanconvert);

                // Quiet zone selector 11 for Interleaved 2 of 5, as in every branch.
                int iI25Loc = 11, nQuietZone25 = 0;
                Reader.ReaderEngineAPI.QuietZone(Reader.ReaderEngineAPI.READ_PARAM, iI25Loc, ref nQuietZone25);
                rs.Interleaved25QuietZone = trans.Int2Bool(nQuietZone25);

                // Matrix 2 of 5, MSI handling and the postal constants follow the same pattern as
                // the other 1D engines. MSI is read and Matrix 2 of 5 and postal are fixed.
                rs.Matrix25Enable = true;
                rs.Matrix25Length1 = 0;
                rs.Matrix25Length2 = 0;
                rs.Matrix25Redundancy = true;
                rs.Matrix25CheckDigitVerification = true;
                rs.Matrix25TransmitCheckDigit = true;

                int bMsiEnable = 0, nMsiLength1 = 0, nMsiLength2 = 0, bMsiCheckVerify = 0, bMsiCheckDigit = 0, iMsiCheckDigit = 0;
                Reader.engine1D_SE965.Msi_1D_SE965(Reader.ReaderEngineAPI.READ_PARAM,
                                         ref bMsiEnable,
                                         ref nMsiLength1,
                                         ref nMsiLength2,
                                         ref bMsiCheckVerify,
                                         ref bMsiCheckDigit,
                                         ref iMsiCheckDigit);
                rs.MSIEnable = trans.Int2Bool(bMsiEnable);
                rs.MSILength1 = nMsiLength1;
                rs.MSILength2 = nMsiLength2;
                rs.MSICheckDigitVerification = bMsiCheckVerify;
                rs.MSITransmitCheckDigit = trans.Int2Bool(bMsiCheckDigit);
                rs.MSICheckDigitAlgorithm = iMsiCheckDigit;

                rs.PostalCodeUsPostnetEnable = true;
                rs.PostalCodeUsPlanetEnable = true;
                rs.PostalCodeUkPostalEnable = true;
                rs.PostalCodeTransmitUkCheckDigit = true;
                rs.PostalCodeJapanPostalEnable = true;
                rs.PostalCodeAustralianPostalEnable = true;
                rs.PostalCodeDutchPostalEnable = true;
                rs.PostalCodeTransmitUsCheckDigit = true;

                int bUpcA = 0, bUpcE = 0, bUpcE1 = 0, bDecodeUpcEanSupple = 0, bSupplementRedundancy = 0,
                     iTransmitUPCACheckDigit = 0, iTransmitUPCECheckDigit = 0, iTransmitUPCE1CheckDigit = 0, iUPCAPreabmle = 0, iUPCEPreamble = 0,
                     iUPCE1Preamble = 0, iConvertUPCEtoA = 0, iConvertUPCE1toA = 0, iCodeType = 0, iUPCEANSecurity = 0;

                // Same fifteen UPC outputs in the same order as the 955 call. The coupon and
                // security values come from the engine.
                Reader.engine1D_SE965.Upc_1D_SE965(Reader.ReaderEngineAPI.READ_PARAM,
                                         ref bUpcA,
                                         ref bUpcE,
                                         ref bUpcE1,
                                         ref bDecodeUpcEanSupple,
                                         ref bSupplementRedundancy,
                                         ref iTransmitUPCACheckDigit,
                                         ref iTransmitUPCECheckDigit,
                                         ref iTransmitUPCE1CheckDigit,
                                         ref iUPCAPreabmle,
                                         ref iUPCEPreamble,
                                         ref iUPCE1Preamble,
                                         ref iConvertUPCEtoA,
                                         ref iConvertUPCE1toA,
                                         ref iCodeType,
                                         ref iUPCEANSecurity);


                rs.UpcAEnable = trans.Int2Bool(bUpcA);
                rs.UpcEEnable = trans.Int2Bool(bUpcE);
                rs.UpcE1Enable = trans.Int2Bool(bUpcE1);
                rs.UpcDecodeSupplementals = bDecodeUpcEanSupple;
                rs.UpcSupplementalsRedundancy = bSupplementRedundancy;
                rs.UpcATransmitCheckDigit = trans.Int2Bool(iTransmitUPCACheckDigit);
                rs.UpcETransmitCheckDigit = trans.Int2Bool(iTransmitUPCECheckDigit);
                rs.UpcE1TransmitCheckDigit = trans.Int2Bool(iTransmitUPCE1CheckDigit);
                rs.UpcAPreamble = iUPCAPreabmle;
                rs.UpcEPreamble = iUPCEPreamble;
                rs.UpcE1Preamble = iUPCE1Preamble;
                rs.UpcConvertUPCEtoA = trans.Int2Bool(iConvertUPCEtoA);
                rs.UpcConvertUPCE1ToA = trans.Int2Bool(iConvertUPCE1toA);
                rs.UpcCouponExtendedCode = trans.Int2Bool(iCodeType);
                rs.UpcEanSecurityLevel = iUPCEANSecurity;

                int iQuietZoneUPCLoc = 10001, nQuietZoneUPC = 0;
                Reader.ReaderEngineAPI.QuietZone(Reader.ReaderEngineAPI.READ_PARAM, iQuietZoneUPCLoc, ref nQuietZoneUPC);
                rs.UpcQuietZone = trans.Int2Bool(nQuietZoneUPC);
                rs.Korean3Of5Enable = true;
                rs.InverseEnable = 0;
                rs.PDF417Enable = true;
                rs.MicroPDF417Enable = true;
                rs.Code128Emulation = true;
                rs.DataMatrixEnable = true;
                rs.DataMatrixInverse = 0;
                rs.DecodeMirrorImages = 0;
                rs.MaxiCodeEnable = true;
                rs.QRCodeEnable = true;
                rs.QRCodeInverse = 0;
                rs.MicroQREnable = true;
                rs.AzTechEnable = true;
                rs.AzTechInverse = 0;
                // The separator, formatting masks, fixed Plessey/Telepen values and the extended
                // UPC-A conversion read match the 1D branches above.
                int nSeparator = 0, nSeparatorRepChar = 0;
                Reader.ReaderEngineAPI.SeparatorEan128(Reader.ReaderEngineAPI.READ_PARAM, ref nSeparator, ref nSeparatorRepChar);
                rs.SeparatorEnable = trans.Int2Bool(nSeparator);
                rs.SeparatorReplaceChar = nSeparatorRepChar;
                int bGS1128Enable_Format = 0;
                byte[] cLeftMask = new byte[1024];
                byte[] cRightMask = new byte[1024];
                FormattingEan128(Reader.ReaderEngineAPI.READ_PARAM, ref bGS1128Enable_Format, cLeftMask, cRightMask);
                rs.GS1128EnableFormat = trans.Int2Bool(bGS1128Enable_Format);
                rs.GS1128LeftMask = trans.ASCIITable2String(cLeftMask);
                rs.GS1128RightMask = trans.ASCIITable2String(cRightMask);
                rs.PlesseyEnable = false;
                rs.PlesseyUnconventionalStop = false;
                rs.PlesseyTransmitCheckDigit = false;
                rs.PlesseyLength1 = 0;
                rs.PlesseyLength2 = 0;
                rs.TelepenEnable = false;
                rs.TelepenUnconventionalStop = false;
                rs.TelepenLength1 = 0;
                rs.TelepenLength2 = 0;
                rs.TelepenFormat = 0;

                int uiScanType = 20;
                int uiConfigureIndex = 1;
                int uiValue = 0;
                Reader.other.Symbologies_Extend(Reader.ReaderEngineAPI.READ_PARAM, uiScanType, uiConfigureIndex, ref uiValue);
                rs.UpcConvertUpcAToEan13 = trans.Int2Bool(uiValue);

            }
            else if ((nReaderType & trans.ID_MOD_2D_4500) == trans.ID_MOD_2D_4500)
            {
                int bCodabar = 0, iCodabarLength1 = 0, iCodabarLength2 = 0, bClsi = 0, nNotis = 0;
                // Codabar on the 2D engine returns the same five values as on the 1D engines and
                // maps onto the same fields.
                Reader.engine2D_4500.Codabar_2D_SE4500(Reader.ReaderEngineAPI.READ_PARAM,
                                            ref bCodabar,
                                            ref iCodabarLength1,
                                            ref iCodabarLength2,
                                            ref bClsi,
                                            ref nNotis);
                rs.CodaBarEnable = trans.Int2Bool(bCodabar);
                rs.CodaBarLength1 = iCodabarLength1;
                rs.CodaBarLength2 = iCodabarLength2;
                rs.CodaBarClsiEditing = trans.Int2Bool(bClsi);
                rs.CodaBarNotisEditing = nNotis;

                int bCode11 = 0, iCode11CheckDigits = 0, bCode11CheckDigit = 0, iCode11Length1 = 0, iCode11Length2 = 0;
                // Code 11 returns enable, number of check digits, transmit check digit and a
                // length range. Only the enable and transmit flags become bools.
                Reader.engine2D_4500.Code11_2D_SE4500(Reader.ReaderEngineAPI.READ_PARAM,
                                            ref bCode11,
                                            ref iCode11CheckDigits,
                                            ref bCode11CheckDigit,
                                            ref iCode11Length1,
                                            ref iCode11Length2);
                rs.Code11Enable = trans.Int2Bool(bCode11);
                rs.Code11NumberOfCheckDigits = iCode11CheckDigits;
                rs.Code11TransmitCheckDigit = trans.Int2Bool(bCode11CheckDigit);
                rs.Code11Length1 = iCode11Length1;
                rs.Code11Length2 = iCode11Length2;

                int bCode39 = 0, bTriOptic = 0, bConvertToCode32 = 0, bCode32Prefix = 0, iCode39CheckVerify = 0, bIntactMessage = 0, bFull = 0, Length1 = 0, Length2 = 0;
                // bIntactMessage supplies Code39TransmitCheckDigit here too, as in the 955 and 965
                // branches.
                Reader.engine2D_4500.Code39_2D_SE4500(Reader.ReaderEngineAPI.READ_PARAM,
                                            ref bCode39,
                                            ref bTriOptic,
                                            ref bConvertToCode32,
                                            ref bCode32Prefix,
                                            ref iCode39CheckVerify,
                                            ref bIntactMessage,
                                            ref bFull,
                                            ref Length1,
                                            ref Length2);

                rs.Code39Enable = trans.Int2Bool(bCode39);
                rs.Code39Trioptic = trans.Int2Bool(bTriOptic);
                rs.Code39ToCode32 = trans.Int2Bool(bConvertToCode32);
                rs.Code39Code32Prefix = trans.Int2Bool(bCode32Prefix);
                rs.Code39CheckDigitVerification = trans.Int2Bool(iCode39CheckVerify);
                rs.Code39TransmitCheckDigit = trans.Int2Bool(bIntactMessage);
                rs.Code39FullASCII = trans.Int2Bool(bFull);
                rs.Code39Length1 = Length1;
                rs.Code39Length2 = Length2;
                // The local names differ from the other branches, but the selector value is still
                // 3 for the Code 39 quiet zone.
                int iQuietZone39Version = 3, nQuietZone39 = 0;
                Reader.ReaderEngineAPI.QuietZone(Reader.ReaderEngineAPI.READ_PARAM, iQuietZone39Version, ref nQuietZone39);
                rs.Code39QuietZone = trans.Int2Bool(nQuietZone39);

                int bCode93 = 0, iCode93Length1 = 0, iCode93Length2 = 0;
                Reader.engine2D_4500.Code93_2D_SE4500(Reader.ReaderEngineAPI.READ_PARAM,
                                           ref bCode93,
                                           ref iCode93Length1,
                                           ref iCode93Length2);
                rs.Code93Enable = trans.Int2Bool(bCode93);
                rs.Code93Length1 = iCode93Length1;
                rs.Code93Length2 = iCode93Length2;

                int bCode128 = 0, bGS1128 = 0, bISBT128 = 0, iISBTConcatenation = 0, iISBTRedundacy = 0;
                // This Code 128 read returns two extra values, ISBT concatenation and redundancy.
                // They replace the 0 and 10 constants used for 1D engines.
                Reader.engine2D_4500.Code128_2D_SE4500(Reader.ReaderEngineAPI.READ_PARAM,
                                             ref bCode128,
                                             ref bGS1128,
                                             ref bISBT128,
                                             ref iISBTConcatenation,
                                             ref iISBTRedundacy);
                rs.Code128Enable = trans.Int2Bool(bCode128);
                rs.GS1128Enable = trans.Int2Bool(bGS1128);
                rs.ISBT128Enable = trans.Int2Bool(bISBT128);
                rs.ISBT128Concatenation = iISBTConcatenation;
                rs.ISBT128Redundancy = iISBTRedundacy;
                int iCode128Version = 6;
                string prefix = string.Empty, suffix = string.Empty;
                Reader.ReaderEngineAPI.Prefix_Suffix(Reader.ReaderEngineAPI.READ_PARAM, iCode128Version, ref prefix, ref suffix);
                rs.Code128Prefix = prefix;
                rs.Code128Suffix = suffix;
                int iGS1128Version = 7;
                string prefixGS1 = string.Empty, suffixGS1 = string.Empty;
                Reader.ReaderEngineAPI.Prefix_Suffix(Reader.ReaderEngineAPI.READ_PARAM, iGS1128Version, ref prefixGS1, ref suffixGS1);
                rs.GS1128Prefix = prefixGS1;
                rs.GS1128Suffix = suffixGS1;
                // Length selector 6 and quiet zone selector 6 match the Code 128 selectors used in
                // every branch.
                int iCode128LengthVersion = 6, nLength1 = 0, nLength2 = 0;
                Reader.ReaderEngineAPI.CodeLength(Reader.ReaderEngineAPI.READ_PARAM, iCode128LengthVersion, ref nLength1, ref nLength2);
                rs.Code128Length1 = nLength1;
                rs.Code128Length2 = nLength2;
                int iQuietZoneLocate = 6, bCode128QuietZone = 0;
                Reader.ReaderEngineAPI.QuietZone(Reader.ReaderEngineAPI.READ_PARAM, iQuietZoneLocate, ref bCode128QuietZone);
                rs.Code128QuietZone = trans.Int2Bool(bCode128QuietZone);

                int bI25Chinese = 0;
                Reader.engine2D_4500.Chinese2Of5_2D_SE4500(Reader.ReaderEngineAPI.READ_PARAM, ref bI25Chinese);
                rs.Chinese25Enable = trans.Int2Bool(bI25Chinese);

                int bCompositeC = 0, bCompositeAB = 0, bCompositeTLC39 = 0, iCompositeUpc = 0, nCompositeOption = 0, bCompositeEmulation = 0;
                // The composite read returns six values, which fill C, AB and TLC39 enables, the
                // UPC mode integer and the emulation flag.
                Reader.engine2D_4500.Composite_2D_SE4500(Reader.ReaderEngineAPI.READ_PARAM,
                                               ref bCompositeC,
                                               ref bCompositeAB,
                                               ref bCompositeTLC39,
                                               ref iCompositeUpc,
                                               ref nCompositeOption,
                                               ref bCompositeEmulation);
                rs.CompositeCEnable = trans.Int2Bool(bCompositeC);
                rs.CompositeABEnable = trans.Int2Bool(bCompositeAB);
                rs.CompositeTLC39Enable = trans.Int2Bool(bCompositeTLC39);
                rs.CompositeUpcMode = iCompositeUpc;
                rs.CompositeEmulationMode = trans.Int2Bool(bCompositeEmulation);

                int bEanAdd8 = 0, bEanAdd13 = 0, bBookEanSetting = 0, iEanSupplementalDecode = 0, iEanSupplementalRedundancy = 0,
                    bEan8Extend = 0, bBookorCouponEANCode = 0, iBooklandISBNFormat = 0, bISSNEanTrans = 0, bEan13CheckDigit = 0;
                // The output order here is different from the 1D EAN calls. It has no security
                // level, and the ISBN format comes before the ISSN flag and the EAN-13 check
                // digit. The locals must stay in this order.
                Reader.engine2D_4500.EanJan_2D_SE4500_Ex(Reader.ReaderEngineAPI.READ_PARAM,
                                             ref bEanAdd8,
                                             ref bEanAdd13,
                                             ref bBookEanSetting,
                                             ref iEanSupplementalDecode,
                                             ref iEanSupplementalRedundancy,
                                             ref bEan8Extend,
                                             ref bBookorCouponEANCode,
                                             ref iBooklandISBNFormat,
                                             ref bISSNEanTrans,
                                             ref bEan13CheckDigit);
                rs.Ean8Enable = trans.Int2Bool(bEanAdd8);
                rs.Ean13Enable = trans.Int2Bool(bEanAdd13);
                rs.BooklandEanEnable = trans.Int2Bool(bBookEanSetting);
                rs.EanDecodeSupplementals = iEanSupplementalDecode;
                rs.EanSupplementalsRedundancy = iEanSupplementalRedundancy;
                rs.Ean8Extend = trans.Int2Bool(bEan8Extend);
                rs.EanCouponExtendedCode = trans.Int2Bool(bBookorCouponEANCode);
                rs.EanBooklandISBNFormat = iBooklandISBNFormat;
                rs.IssnEanEnable = trans.Int2Bool(bISSNEanTrans);
                rs.Ean13TransmitCheckDigit = trans.Int2Bool(bEan13CheckDigit);
                // This engine's EAN read returns no security level, so the field is fixed at 0.
                rs.EanSecurityLevel = 0;

                int bDataBarOmni = 0, bDataBarLimited = 0, bDataBarExpanded = 0, bDataBarEan = 0;
                // DataBar returns four flags, including the conversion to UPC/EAN.
                Reader.engine2D_4500.GS1_DataBar_2D_SE4500(Reader.ReaderEngineAPI.READ_PARAM,
                                                 ref bDataBarOmni,
                                                 ref bDataBarLimited,
                                                 ref bDataBarExpanded,
                                                 ref bDataBarEan);
                rs.GS1DataBarEnableOmndirectional = trans.Int2Bool(bDataBarOmni);
                rs.GS1DataBarEnableLimited = trans.Int2Bool(bDataBarLimited);
                rs.GS1DataBarEnableExpanded = trans.Int2Bool(bDataBarExpanded);
                rs.GS1DataBarConvertToUpcEan = trans.Int2Bool(bDataBarEan);

                int bI25Enable = 0, iI25Length1 = 0, iI25Length2 = 0;
                // Industrial 2 of 5 is read with zeroed arguments here, unlike the seeded call in
                // the 965 branch.
                Reader.engine2D_4500.Industrial2Of5_2D_SE4500(Reader.ReaderEngineAPI.READ_PARAM,
                                                    ref bI25Enable,
                                                    ref iI25Length1,
                                                    ref iI25Length2);
                rs.Industrial25Enable = trans.Int2Bool(bI25Enable);
                rs.Industrial25Length1 = iI25Length1;
                rs.Industrial25Length2 = iI25Length2;

                int bI25Enable_2D4500 = 0, iI25Length1_2D4500 = 0, iI25Length2_2D4500 = 0, bI25CheckDigit_2D4500 = 0, bI25CheckDigitTransmit_2D4500 = 0, b2Eanconvert = 0;
                // The _2D4500 suffix separates these Interleaved 2 of 5 locals from the Industrial
                // 2 of 5 ones above. The verification value stays an integer.
                Reader.engine2D_4500.Interleaved2Of5_2D_SE4500(Reader.ReaderEngineAPI.READ_PARAM,
                                                     ref bI25Enable_2D4500,
                                                     ref iI25Length1_2D4500,
                                                     ref iI25Length2_2D4500,
                                                     ref bI25CheckDigit_2D4500,
                                                     ref bI25CheckDigitTransmit_2D4500,
                                                     ref b2Eanconvert);
                rs.Interleaved25Enable = trans.Int2Bool(bI25Enable_2D4500);
                rs.Interleaved25Length1 = iI25Length1_2D4500;
                rs.Interleaved25Length2 = iI25Length2_2D4500;
                rs.Interleaved25CheckDigitVerification = bI25CheckDigit_2D4500;
                rs.Interleaved25TransmitCheckDigit = trans.Int2Bool(bI25CheckDigitTransmit_2D4500);
                rs.Interleaved25ConvertToEAN13 = trans.Int2Bool(b2Eanconvert);

                // Quiet zone selector 11 fills rs.Interleaved25QuietZone.
                int iI25Loc = 11, nQuietZone25 = 0;
                Reader.ReaderEngineAPI.QuietZone(Reader.ReaderEngineAPI.READ_PARAM, iI25Loc, ref nQuietZone25);
                rs.Interleaved25QuietZone = trans.Int2Bool(nQuietZone25);

                int bMatrixEnable = 0, iMatrix25Length1 = 0, iMatrix25Length2 = 0, bMatrixRedundancy = 0, iMatrixCheckVerify = 0, bMatrixCheckDigit = 0;
                // Only this engine reads Matrix 2 of 5. All six settings come from the device, and
                // the verification value is turned into a bool, unlike the Interleaved 2 of 5 and
                // MSI verification values.
                Reader.engine2D_4500.Matrix2Of5_2D_SE4500(Reader.ReaderEngineAPI.READ_PARAM,
                                            ref bMatrixEnable,
                                            ref iMatrix25Length1,
                                            ref iMatrix25Length2,
                                            ref bMatrixRedundancy,
                                            ref iMatrixCheckVerify,
                                            ref bMatrixCheckDigit);
                rs.Matrix25Enable = trans.Int2Bool(bMatrixEnable);
                rs.Matrix25Length1 = iMatrix25Length1;
                rs.Matrix25Length2 = iMatrix25Length2;
                rs.Matrix25Redundancy = trans.Int2Bool(bMatrixRedundancy);
                rs.Matrix25CheckDigitVerification = trans.Int2Bool(iMatrixCheckVerify);
                rs.Matrix25TransmitCheckDigit = trans.Int2Bool(bMatrixCheckDigit);

                int nMsiEnable = 0, nMsiLength1 = 0, nMsiLength2 = 0, nMsiVerify = 0, bMsiTransmitCheckDigit = 0, nMsiAlgorithm = 0;
                // The MSI enable and transmit flags become bools, while the verification and
                // algorithm values stay integers, as in the 1D branches.
                Reader.engine2D_4500.Msi_2D_SE4500(Reader.ReaderEngineAPI.READ_PARAM,
                                         ref nMsiEnable,
                                         ref nMsiLength1,
                                         ref nMsiLength2,
                                         ref nMsiVerify,
                                         ref bMsiTransmitCheckDigit,
                                         ref nMsiAlgorithm);
                rs.MSIEnable = trans.Int2Bool(nMsiEnable);
                rs.MSILength1 = nMsiLength1;
                rs.MSILength2 = nMsiLength2;
                rs.MSICheckDigitVerification = nMsiVerify;
                rs.MSITransmitCheckDigit = trans.Int2Bool(bMsiTransmitCheckDigit);
                rs.MSICheckDigitAlgorithm = nMsiAlgorithm;

                int bUsPostnet = 0, bUsPlanet = 0, bUkPostal = 0, bUkPostalCheckDigit = 0, bJapanPostal = 0, bAustralianPostal = 0, bDutchPostal = 0, bUsPostalCheckDigit = 0;
                // Eight postal flags come back in positional order: US Postnet, US Planet, UK, UK
                // check digit, Japan, Australia, Dutch, US check digit.
                Reader.engine2D_4500.PostalCode_2D_SE4500(Reader.ReaderEngineAPI.READ_PARAM,
                                                ref bUsPostnet,
                                                ref bUsPlanet,
                                                ref bUkPostal,
                                                ref bUkPostalCheckDigit,
                                                ref bJapanPostal,
                                                ref bAustralianPostal,
                                                ref bDutchPostal,
                                                ref bUsPostalCheckDigit);
                rs.PostalCodeUsPostnetEnable = trans.Int2Bool(bUsPostnet);
                rs.PostalCodeUsPlanetEnable = trans.Int2Bool(bUsPlanet);
                rs.PostalCodeUkPostalEnable = trans.Int2Bool(bUkPostal);
                rs.PostalCodeTransmitUkCheckDigit = trans.Int2Bool(bUkPostalCheckDigit);
                rs.PostalCodeJapanPostalEnable = trans.Int2Bool(bJapanPostal);
                rs.PostalCodeAustralianPostalEnable = trans.Int2Bool(bAustralianPostal);
                rs.PostalCodeDutchPostalEnable = trans.Int2Bool(bDutchPostal);
                rs.PostalCodeTransmitUsCheckDigit = trans.Int2Bool(bUsPostalCheckDigit);

                int bUpcA = 0, bUpcE = 0, bUpcE1 = 0, bDecodeUpcEanSupple = 0, bSupplementRedundancy = 0,
                            iTransmitUPCACheckDigit = 0, iTransmitUPCECheckDigit = 0, iTransmitUPCE1CheckDigit = 0, iUPCAPreabmle = 0, iUPCEPreamble = 0,
                            iUPCE1Preamble = 0, iConvertUPCEtoA = 0, iConvertUPCE1toA = 0, iCodeType = 0;
                // Fourteen UPC outputs. There is no security output, so UpcEanSecurityLevel is
                // fixed at 0 just after the mapping.
                Reader.engine2D_4500.Upc_2D_SE4500(Reader.ReaderEngineAPI.READ_PARAM,
                                         ref bUpcA,
                                         ref bUpcE,
                                         ref bUpcE1,
                                         ref bDecodeUpcEanSupple,
                                         ref bSupplementRedundancy,
                                         ref iTransmitUPCACheckDigit,
                                         ref iTransmitUPCECheckDigit,
                                         ref iTransmitUPCE1CheckDigit,
                                         ref iUPCAPreabmle,
                                         ref iUPCEPreamble,
                                         ref iUPCE1Preamble,
                                         ref iConvertUPCEtoA,
                                         ref iConvertUPCE1toA,
                                         ref iCodeType);

                rs.UpcAEnable = trans.Int2Bool(bUpcA);
                rs.UpcEEnable = trans.Int2Bool(bUpcE);
                rs.UpcE1Enable = trans.Int2Bool(bUpcE1);
                rs.UpcDecodeSupplementals = bDecodeUpcEanSupple;
                rs.UpcSupplementalsRedundancy = bSupplementRedundancy;
                rs.UpcATransmitCheckDigit = trans.Int2Bool(iTransmitUPCACheckDigit);
                rs.UpcETransmitCheckDigit = trans.Int2Bool(iTransmitUPCECheckDigit);
                rs.UpcE1TransmitCheckDigit = trans.Int2Bool(iTransmitUPCE1CheckDigit);
                rs.UpcAPreamble = iUPCAPreabmle;
                rs.UpcEPreamble = iUPCEPreamble;
                rs.UpcE1Preamble = iUPCE1Preamble;
                rs.UpcConvertUPCEtoA = trans.Int2Bool(iConvertUPCEtoA);
                rs.UpcConvertUPCE1ToA = trans.Int2Bool(iConvertUPCE1toA);
                rs.UpcCouponExtendedCode = trans.Int2Bool(iCodeType);
                rs.UpcEanSecurityLevel = 0;

                // Quiet zone selector 10001 for UPC, as in every branch.
                int iQuietZoneUPCLoc = 10001, nQuietZoneUPC = 0;
                Reader.ReaderEngineAPI.QuietZone(Reader.ReaderEngineAPI.READ_PARAM, iQuietZoneUPCLoc, ref nQuietZoneUPC);
                rs.UpcQuietZone = trans.Int2Bool(nQuietZoneUPC);

                int bKorean = 0;
                // Korean 3 of 5 has its own read only on this engine.
                Reader.engine2D_4500.Korean3Of5_2D_SE4500(Reader.ReaderEngineAPI.READ_PARAM, ref bKorean);
                rs.Korean3Of5Enable = trans.Int2Bool(bKorean);

                int iInverse1D_4500 = 0;
                // The inverse 1D setting is stored as its raw integer in rs.InverseEnable, not
                // converted to a bool.
                Reader.engine2D_4500.Inverse1D_2D_SE4500(Reader.ReaderEngineAPI.READ_PARAM, ref iInverse1D_4500);
                rs.InverseEnable = iInverse1D_4500;

                int nPDF417 = 0, nMicroPDF = 0, nCode128Emulation = 0, nDataMatrix = 0, nDataMatrixInverse = 0, nMirrorImage = 0,
                    nMaxiCode = 0, nQRCode = 0, nQRCodeInverse = 0, nMicroQRCode = 0, nAztec = 0, nAztecInverse = 0;
                // Twelve 2D outputs. Enable flags go through Int2Bool, while the DataMatrix
                // inverse, mirror image, QR inverse and Aztec inverse values stay integers.
                Reader.engine2D_4500.Symbologies_2D_SE4500(Reader.ReaderEngineAPI.READ_PARAM,
                                                ref nPDF417,
                                                ref nMicroPDF,
                                                ref nCode128Emulation,
                                                ref nDataMatrix,
                                                ref nDataMatrixInverse,
                                                ref nMirrorImage,
                                                ref nMaxiCode,
                                                ref nQRCode,
                                                ref nQRCodeInverse,
                                                ref nMicroQRCode,
                                                ref nAztec,
                                                ref nAztecInverse);
                rs.PDF417Enable = trans.Int2Bool(nPDF417);
                rs.MicroPDF417Enable = trans.Int2Bool(nMicroPDF);
                rs.Code128Emulation = trans.Int2Bool(nCode128Emulation);
                rs.DataMatrixEnable = trans.Int2Bool(nDataMatrix);
                rs.DataMatrixInverse = nDataMatrixInverse;
                rs.DecodeMirrorImages = nMirrorImage;
                rs.MaxiCodeEnable = trans.Int2Bool(nMaxiCode);
                rs.QRCodeEnable = trans.Int2Bool(nQRCode);
                rs.QRCodeInverse = nQRCodeInverse;
                rs.MicroQREnable = trans.Int2Bool(nMicroQRCode);
                rs.AzTechEnable = trans.Int2Bool(nAztec);
                rs.AzTechInverse = nAztecInverse;
                int nSeparator = 0, nSeparatorRepChar = 0;
                // The separator and formatting mask reads are the same engine-independent calls
                // made in every branch.
                Reader.ReaderEngineAPI.SeparatorEan128(Reader.ReaderEngineAPI.READ_PARAM, ref nSeparator, ref nSeparatorRepChar);
                rs.SeparatorEnable = trans.Int2Bool(nSeparator);
                rs.SeparatorReplaceChar = nSeparatorRepChar;
                int bGS1128Enable_Format = 0;
                byte[] cLeftMask = new byte[1024];
                byte[] cRightMask = new byte[1024];
                FormattingEan128(Reader.ReaderEngineAPI.READ_PARAM, ref bGS1128Enable_Format, cLeftMask, cRightMask);
                rs.GS1128EnableFormat = trans.Int2Bool(bGS1128Enable_Format);
                rs.GS1128LeftMask = trans.ASCIITable2String(cLeftMask);
                rs.GS1128RightMask = trans.ASCIITable2String(cRightMask);
                rs.PlesseyEnable = false;
                rs.PlesseyUnconventionalStop = false;
                rs.PlesseyTransmitCheckDigit = false;
                rs.PlesseyLength1 = 0;
                rs.PlesseyLength2 = 0;
                rs.TelepenEnable = false;
                rs.TelepenUnconventionalStop = false;
                rs.TelepenLength1 = 0;
                rs.TelepenLength2 = 0;
                rs.TelepenFormat = 0;

                // Scan type 20 and index 1 again fill the UPC-A to EAN-13 conversion flag.
                int uiScanType = 20;
                int uiConfigureIndex = 1;
                int uiValue = 0;
                Reader.other.Symbologies_Extend(Reader.ReaderEngineAPI.READ_PARAM, uiScanType, uiConfigureIndex, ref uiValue);
                rs.UpcConvertUpcAToEan13 = trans.Int2Bool(uiValue);

            }

            // Writing all four sections back makes the changes reach rd whether the section types
            // are classes or structs, which is why this must come before Serialize.
            rd.mPreference = rp;
            rd.mOutput = ro;
            rd.mNotification = cn;
            rd.mSymbology = rs;
            // Serialize writes the whole definition to the stream opened at the start, and Close
            // flushes it and releases the file. If anything earlier throws, neither line runs, and
            // BarcodeReader.xml is left without a complete document.
            serializer.Serialize(myFileStream, rd);
            myFileStream.Close();
        }
    }
}
