/*
 * Copies a barcode engine's settings between the device and an XML file in both directions. Import
 * deserializes a ReaderDefinition from the file and passes it through a chain of Import helpers;
 * each one fills one engine settings object, such as Code39, UPC or ConfigureModule_1D, and calls
 * WriteValue. Export runs the matching Export helpers, each of which calls ReadValue and copies
 * values into a fresh ReaderDefinition, and then serializes that object to the file. Every helper
 * reads the static mManager, which Import and Export assign from ReaderManager.getInstance()
 * before any helper runs. Each helper switches on getDeviceModule to decide which fields come from
 * the engine, which get fixed values and which are skipped. Failures surface as a MessageBox with
 * the exception text and a false return.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;

using TaltaTo.Reader.Barcode;
using TaltaTo.Mobile.Utility;
using MobileDeployment;

namespace ReaderConfig.Setting
{
	/// <summary>
	/// All members are static, so callers use InnerProcess.Import and InnerProcess.Export directly
	/// and never create an instance.
	/// </summary>
	public class InnerProcess
	{
		/// <summary>
		/// Shared by every private helper. It is assigned only at the top of Import and Export, so
		/// those two must run before any helper reads it; the helpers never set it themselves.
		/// </summary>
		private static ReaderManager mManager;

		#region Import

		/// <summary>
		/// Reads the whole file into a ReaderDefinition, then writes it to the engine one section
		/// at a time, in the order below. Returns true only when deserialization and every Import
		/// helper finish without throwing. If a helper fails partway through, the sections already
		/// written stay on the engine and nothing is undone; the remaining helpers do not run.
		/// </summary>
		public static bool Import(string CurrentFile)
		{
			// Must come before any helper call, because every Import helper below reads
			// mManager.getDeviceModule or passes mManager to an engine object.
			mManager = ReaderManager.getInstance();

			// This instance only supplies def.GetType() to build the serializer; Deserialize then
			// replaces it with the object read from the file.
			ReaderDefinition def = new ReaderDefinition();

			try
			{
				XmlSerializer serializer = new XmlSerializer(def.GetType());
				// FileMode.Open requires an existing file. If the file is missing, File.Open
				// throws, the catch block returns false, and the engine has not been touched.
				Stream mStream = File.Open(CurrentFile, FileMode.Open);
				def = (ReaderDefinition)serializer.Deserialize(mStream);
				mStream.Close();

				// ImportConfigure runs before the symbology sections. Each helper below works on
				// its own engine settings object. Helpers whose model switch does not list the
				// current model return without writing anything.
				ImportConfigure(def);
				ImportMiscellaneous(def);
				ImportDataOutput(def);
				ImportNotification(def);
				ImportCodaBar(def);
				ImportCode11(def);
				ImportCode39(def);
				ImportCode93(def);
				ImportCode128(def);
				ImportChinese25(def);
				ImportIndustrial25(def);
				ImportInterleaved25(def);
				ImportMatrix25(def);
				ImportMSI(def);
				ImportComposite(def);
				ImportPostal(def);
				ImportGS1DataBar(def);
				ImportEAN(def);
				ImportUPC(def);
				ImportSymbologies2D(def);
				ImportSeparator(def);
				ImportKorean35(def);
				ImportInverse(def);
				ImportExtend(def);
				ImportPlessey(def);
				ImportTelepen(def);

				return true;
			}
			catch (Exception ex)
			{
				// The user sees only the exception message; the method neither logs nor rethrows.
				MessageBox.Show(ex.Message);
				return false;
			}
		}

		#endregion

		#region Export

		/// <summary>
		/// Builds a ReaderDefinition from the engine's current state and writes it to CurrentFile.
		/// Only the serialization step sits inside the try block, so only file and XML errors
		/// become a message box and a false return; an exception raised by an Export helper reaches
		/// the caller directly.
		/// </summary>
		public static bool Export(string CurrentFile)
		{
			// Set before the ReaderID switch and before the helpers, which all depend on it.
			mManager = ReaderManager.getInstance();

			ReaderDefinition def = new ReaderDefinition();
			// Every exported file carries ParserVersion 5, whatever the model.
			def.ParserVersion = 5;
			// ReaderID is set only for the ten listed models. For any other getDeviceModule value
			// it keeps the ReaderDefinition default. Most per-model switches in the helpers also
			// have no branch for such a model, so their fields keep their defaults too.
			switch (mManager.getDeviceModule)
			{
				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.MotoSE955:
				case ReaderModule.MotoMR4750:
				case ReaderModule.MotoSE1524:
				case ReaderModule.IntermecEX25:
				case ReaderModule.TalvaVelSM1:
				case ReaderModule.MotoSE965:
				case ReaderModule.MotoSE965_E:
				case ReaderModule.MotoSE965_I:
					def.ReaderID = (int)mManager.getDeviceModule;
					break;
				default:
					break;
			}

			// Order matters where two helpers write the same field. ExportConfigure sets
			// mPreference.IIlluminationPowerLevel for IntermecEX25, and ExportExtend sets it again
			// later, so the value written by ExportExtend is the one that is saved.
			ExportConfigure(ref def);
			ExportDataOutput(ref def);
			ExportNotification(ref def);
			ExportMiscellaneous(ref def);
			ExportCodaBar(ref def);
			ExportCode11(ref def);
			ExportCode39(ref def);
			ExportCode93(ref def);
			ExportCode128(ref def);
			ExportChinese25(ref def);
			ExportIndustrial25(ref def);
			ExportInterleaved25(ref def);
			ExportMatrix25(ref def);
			ExportComposite(ref def);
			ExportPostal(ref def);
			ExportGS1DataBar(ref def);
			ExportMSI(ref def);
			ExportEAN(ref def);
			ExportUPC(ref def);
			ExportExtend(ref def);
			ExportInverse(ref def);
			ExportKorean35(ref def);
			ExportSeparator(ref def);
			ExportSymbologies2D(ref def);

			// These two fill their fields only for IntermecEX25 and return at once for every other
			// model, leaving the Plessey and Telepen fields at their defaults.
			ExportPlessey(ref def);
			ExportTelepen(ref def);

			try
			{
				XmlSerializer serializer = new XmlSerializer(def.GetType());
				// FileMode.Create makes a new file or overwrites an existing one at the same path.
				Stream mStream = File.Open(CurrentFile, FileMode.Create);
				serializer.Serialize(mStream, def);
				mStream.Close();

				return true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return false;
			}
		}

		#endregion
		/// <summary>
		/// Fills def.mPreference from the engine configuration for the current model. The 1D models
		/// read a ConfigureModule_1D; the 2D group and IntermecEX25 read a ConfigureModule_2D. Any
		/// preference the engine does not supply for that model is written as a fixed constant,
		/// such as InterCharGap 6, ScanAngle 6 or Security 0, so the file always has a value for
		/// it. Models not listed leave def.mPreference as constructed.
		/// </summary>
		private static void ExportConfigure(ref ReaderDefinition def)
		{
			ConfigureModule_2D mData2;
			ConfigureModule_1D mData3;
			switch (mManager.getDeviceModule)
			{
				case ReaderModule.TalvaVelSM1:
					ConfigureModule_1D mData5300S = new ConfigureModule_1D(mManager);
					mData5300S.ReadValue();

					// For 1D engines the file's DecodeTimeout carries LaserSustaining, and
					// ScanMode carries TriggerMode unchanged. ImportConfigure maps ScanMode back:
					// a TriggerMode of 4 is saved as 4 and re-imported as 4, while 8 is saved as
					// 8, falls to the default branch and comes back as 8.
					def.mPreference.DecodeTimeout = mData5300S.LaserSustaining;
					def.mPreference.InterCharGap = 6;
					def.mPreference.Redundancy = mData5300S.RedundancyLevel;
					// ScanAngle is a constant for this model, and ImportConfigure does not write
					// it back here. MotoSE955 and the MotoSE965 group, by contrast, read it from
					// the engine and write it back.
					def.mPreference.ScanAngle = 6;
					def.mPreference.TimeoutBetweenSameSymbol = mData5300S.Timeout;
					def.mPreference.ScanMode = mData5300S.TriggerMode;
					def.mPreference.Security = 0;
					def.mPreference.DecodingIllumination = true;
					def.mPreference.DecodingAimingPattern = true;
					def.mPreference.PicklistMode = false;
					def.mPreference.DisplayMode = false;

					def.mPreference.AimMode = 0;
					def.mPreference.CenterDecodingEnable = false;
					def.mPreference.Tolerance = 0;
					mData5300S = null;
					break;

				case ReaderModule.MotoSE955:
					ConfigureModule_1D mData3600S = new ConfigureModule_1D(mManager);
					mData3600S.ReadValue();

					def.mPreference.DecodeTimeout = mData3600S.LaserSustaining;
					def.mPreference.InterCharGap = 6;
					def.mPreference.Redundancy = mData3600S.RedundancyLevel;
					// Unlike TalvaVelSM1, this model takes ScanAngle, and below QuietZoneLevel,
					// from the engine. ImportConfigure writes both back for MotoSE955.
					def.mPreference.ScanAngle = mData3600S.ScanAngle;
					def.mPreference.TimeoutBetweenSameSymbol = mData3600S.Timeout;
					def.mPreference.ScanMode = mData3600S.TriggerMode;
					def.mPreference.Security = 0;
					def.mPreference.DecodingIllumination = true;
					def.mPreference.DecodingAimingPattern = true;
					def.mPreference.PicklistMode = false;
					def.mPreference.DisplayMode = false;
					// AimMode is exported as 0 here. ImportConfigure for LT3600S sets the file's AimMode
					// and AimModeTimeout, but ConfigureModule_1D sends no aim mode to this engine.
					def.mPreference.AimMode = 0;
					def.mPreference.CenterDecodingEnable = false;
					def.mPreference.Tolerance = 0;

					def.mPreference.QuietZoneLevel = mData3600S.QuietZoneLevel;
					mData3600S = null;
					break;

				case ReaderModule.MotoSE965:
				case ReaderModule.MotoSE965_I:
				case ReaderModule.MotoSE965_E:
					ConfigureModule_1D mData5600S = new ConfigureModule_1D(mManager);
					mData5600S.ReadValue();

					// The MotoSE965 group follows the same 1D pattern as MotoSE955, and it also
					// shares the same ImportConfigure branch shape.
					def.mPreference.DecodeTimeout = mData5600S.LaserSustaining;
					def.mPreference.InterCharGap = 6;
					def.mPreference.Redundancy = mData5600S.RedundancyLevel;
					def.mPreference.ScanAngle = mData5600S.ScanAngle;
					def.mPreference.TimeoutBetweenSameSymbol = mData5600S.Timeout;
					def.mPreference.ScanMode = mData5600S.TriggerMode;
					def.mPreference.Security = 0;
					def.mPreference.DecodingIllumination = true;
					def.mPreference.DecodingAimingPattern = true;
					def.mPreference.PicklistMode = false;
					def.mPreference.DisplayMode = false;

					// Along with MotoSE1524, this is the only 1D branch that exports AimMode and
					// AimModeTimeout from the engine; TalvaVelSM1 and MotoSE955 save AimMode as 0.
					def.mPreference.AimMode = mData5600S.AimMode;
					def.mPreference.AimModeTimeout = mData5600S.AimModeTimeout;
					def.mPreference.CenterDecodingEnable = false;
					def.mPreference.Tolerance = 0;

					def.mPreference.QuietZoneLevel = mData5600S.QuietZoneLevel;
					mData5600S = null;
					break;

				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.MotoMR4750:
					mData2 = new ConfigureModule_2D(mManager);
					mData2.ReadValue();

					// For the 2D group, the file's DecodeTimeout carries LaserTime, and
					// Redundancy, Security and InterCharGap come from the engine. ScanAngle,
					// AimMode, CenterDecodingEnable and Tolerance are saved as constants.
					def.mPreference.DecodeTimeout = mData2.LaserTime;
					def.mPreference.Redundancy = mData2.RedundancyLevel;
					def.mPreference.Security = mData2.SecurityLevel;
					def.mPreference.InterCharGap = mData2.InterCharGap;
					def.mPreference.ScanAngle = 6;
					def.mPreference.AimMode = 0;
					def.mPreference.CenterDecodingEnable = false;
					def.mPreference.Tolerance = 0;

					// Only the engine modes 0, 7, 8 and 9 are copied to the file. For any mode not
					// listed, ScanMode keeps the ReaderDefinition default.
					switch (mData2.ScanMode)
					{
						// Each listed case copies its value unchanged. For example, engine mode 8
						// is saved as 8, and ImportConfigure writes 8 back; mode 7 round-trips as
						// 7 the same way.
						case 0://MULTI_DECODE，連續掃描
							def.mPreference.ScanMode = 0;
							break;
						case 7://TRIGGER_ALWAYS,
							def.mPreference.ScanMode = 7;
							break;
						case 9://HAND_FREE，讀完自動關閉雷射光
							def.mPreference.ScanMode = 9;
							break;
						case 8://TRIGGER_PULSE，目前客戶端均適用這個模式，會拆成兩個指令，一個是TRIGGER_ON，一個是TRIGGER_OFF
							def.mPreference.ScanMode = 8;
							break;
					}

					// These four flags exist only on the 2D engine object. The 1D branches above
					// save them as fixed true or false values.
					def.mPreference.DecodingIllumination = mData2.DecodingIllumination;
					def.mPreference.DecodingAimingPattern = mData2.DecodeAimingPattern;
					def.mPreference.PicklistMode = mData2.PicklistEnable;
					def.mPreference.DisplayMode = mData2.DisplayEnable;
					// Fixed at 10 for the 2D group. ImportConfigure does not write
					// TimeoutBetweenSameSymbol back for these models, so the engine value is never
					// saved or restored.
					def.mPreference.TimeoutBetweenSameSymbol = 10;
					mData2 = null;
					break;

				case ReaderModule.MotoSE1524:
					mData3 = new ConfigureModule_1D(mManager);
					mData3.ReadValue();

					// Same shape as the other 1D branches, but ScanAngle is fixed at 6 and no
					// QuietZoneLevel is exported. ImportConfigure writes neither of them for
					// MotoSE1524.
					def.mPreference.DecodeTimeout = mData3.LaserSustaining;
					def.mPreference.InterCharGap = 6;
					def.mPreference.Redundancy = mData3.RedundancyLevel;
					def.mPreference.ScanAngle = 6;
					def.mPreference.TimeoutBetweenSameSymbol = mData3.Timeout;
					def.mPreference.ScanMode = mData3.TriggerMode;
					def.mPreference.AimMode = mData3.AimMode;
					def.mPreference.AimModeTimeout = mData3.AimModeTimeout;
					def.mPreference.Security = 0;
					def.mPreference.DecodingIllumination = true;
					def.mPreference.DecodingAimingPattern = true;
					def.mPreference.PicklistMode = false;
					def.mPreference.DisplayMode = false;
					def.mPreference.CenterDecodingEnable = false;
					def.mPreference.Tolerance = 0;
					mData3 = null;
					break;

				case ReaderModule.IntermecEX25:
					ConfigureModule_2D myData = new ConfigureModule_2D(mManager);
					myData.ReadValue();

					// IntermecEX25 copies ScanMode from the engine without filtering, so any
					// engine value reaches the file. On import only 4, 7, 8 and 9 map to a real
					// mode; a saved 4 comes back as 7, and every other value becomes 0.
					def.mPreference.DecodeTimeout = myData.LaserTime;
					def.mPreference.Redundancy = 1;
					def.mPreference.Security = 0;
					def.mPreference.InterCharGap = 6;
					def.mPreference.ScanAngle = 6;
					def.mPreference.ScanMode = myData.ScanMode;
					def.mPreference.AimMode = myData.AimMode;
					// The engine holds CenterDecodingEnable as an Enable_State, and the file holds
					// a bool; only Enable_State.TRUE maps to true.
					if (myData.CenterDecodingEnable == Enable_State.TRUE)
					{
						def.mPreference.CenterDecodingEnable = true;
					}
					else
					{
						def.mPreference.CenterDecodingEnable = false;
					}
					def.mPreference.Tolerance = myData.Tolerance;
					def.mPreference.DecodingIllumination = myData.DecodingIllumination;
					def.mPreference.DecodingAimingPattern = true;
					def.mPreference.PicklistMode = false;
					def.mPreference.DisplayMode = false;
					def.mPreference.TimeoutBetweenSameSymbol = myData.TimeoutBetweenSameSymbol;

					// A second engine object supplies the imager settings. SearchArea and
					// DecodeMode are written back by ImportExtend, not by ImportConfigure.
					// IIlluminationPowerLevel is set again to the same value when ExportExtend
					// runs later.
					ConfigureExtend imagerData = new ConfigureExtend(mManager);
					imagerData.ReadValue();
					def.mPreference.IIlluminationPowerLevel = 10;//IIllumination =10
					def.mPreference.Initial1DSearchArea = imagerData.SearchArea;
					def.mPreference.ImagerDecodeMode = imagerData.DecodeMode;

					myData = null;
					break;
			}
		}

		/// <summary>
		/// Copies the custom code ID and reduces the engine's TransmitCodeID to the file's single
		/// AIMCodeID flag: 0 gives false, 1 or 2 give true, and any other value leaves the flag at
		/// its default. ImportMiscellaneous rebuilds the mode from that flag and from whether
		/// ModifierChar is empty. An engine in mode 1 that also holds a non-empty CustomCodeId is
		/// therefore re-imported as mode 2.
		/// </summary>
		private static void ExportMiscellaneous(ref ReaderDefinition def)
		{
			MiscellaneousOption mOption = new MiscellaneousOption(mManager);
			mOption.ReadValue();

			def.mPreference.ModifierChar = mOption.CustomCodeId;

			switch (mOption.TransmitCodeID)
			{
				case 0://None
					def.mPreference.AIMCodeID = false;
					break;

				case 1://AIM MODE
				case 2://CUSTOM MODE
					def.mPreference.AIMCodeID = true;
					break;
			}
			mOption = null;
		}

		/// <summary>
		/// Copies the output formatting for every model; DataOutput is built without mManager. A
		/// null prefix or suffix on the engine side is saved as an empty string. ImportDataOutput
		/// turns a null or empty string back into null, so an absent affix round-trips.
		/// </summary>
		private static void ExportDataOutput(ref ReaderDefinition def)
		{
			DataOutput mOutput = new DataOutput();
			mOutput.ReadValue();

			if (mOutput.Prefix != null)
			{
				def.mOutput.Prefix = Transfer.ByteArrayToString(mOutput.Prefix);
			}
			else
			{
				def.mOutput.Prefix = string.Empty;
			}

			if (mOutput.Suffix != null)
			{
				def.mOutput.Suffix = Transfer.ByteArrayToString(mOutput.Suffix);
			}
			else
			{
				def.mOutput.Suffix = string.Empty;
			}

			def.mOutput.CodeType = mOutput.CodeType;
			def.mOutput.CodeLength = mOutput.CodeLength;
			def.mOutput.Keyboard = mOutput.Emulation;
			def.mOutput.AutoEnter = mOutput.EnterWay;
			def.mOutput.AutoEnterChar = mOutput.EnterChar;
			def.mOutput.Delim = mOutput.Delim;

			mOutput = null;
		}

		/// <summary>
		/// The file keeps only whether the LED is on, not how long it stays lit: any nonzero
		/// LedDuration exports as true. ImportNotification writes 1000 for true, so a duration of
		/// 300 is saved as true and comes back as 1000.
		/// </summary>
		private static void ExportNotification(ref ReaderDefinition def)
		{
			Notification mNotification = new Notification();
			mNotification.ReadValue();

			if (mNotification.LedDuration == 0)
			{
				def.mNotification.LEDEnable = false;
			}
			else
			{
				def.mNotification.LEDEnable = true;
			}

			def.mNotification.VibratorEnable = mNotification.EnableVibrator;
			def.mNotification.VibratorDuration = mNotification.VibrationTime;
			def.mNotification.BeeperIndex = mNotification.GoodReadBeepType;

			mNotification = null;
		}

		/// <summary>
		/// Read for every model with no model switch. The lengths and the CLSI and NOTIS editing
		/// options are copied as they are.
		/// </summary>
		private static void ExportCodaBar(ref ReaderDefinition def)
		{
			CodaBar mCodaBar = new CodaBar(mManager);
			mCodaBar.ReadValue();

			def.mSymbology.CodaBarEnable = (mCodaBar.Enable == Enable_State.TRUE) ? true : false;
			def.mSymbology.CodaBarLength1 = mCodaBar.Length1;
			def.mSymbology.CodaBarLength2 = mCodaBar.Length2;

			def.mSymbology.CodaBarClsiEditing = mCodaBar.CLSIEditing;
			def.mSymbology.CodaBarNotisEditing = mCodaBar.NOTISEditing;

			mCodaBar = null;
		}

		/// <summary>
		/// Eight models read Code11 from the engine. MotoSE1524 and TalvaVelSM1 get fixed values
		/// instead: enabled, lengths 4 to 55, no check digits, not transmitted. ImportCode11 does
		/// not write to those two models, so their fixed values appear only in the file.
		/// </summary>
		private static void ExportCode11(ref ReaderDefinition def)
		{
			switch (mManager.getDeviceModule)
			{
				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.IntermecEX25:
				case ReaderModule.MotoSE955:
				case ReaderModule.MotoSE965:
				case ReaderModule.MotoSE965_E:
				case ReaderModule.MotoSE965_I:
				case ReaderModule.MotoMR4750:
					Code11 mData = new Code11(mManager);
					mData.ReadValue();

					if (mData.Enable == Enable_State.TRUE)
					{
						def.mSymbology.Code11Enable = true;
					}
					else
					{
						def.mSymbology.Code11Enable = false;
					}
					def.mSymbology.Code11Length1 = mData.Length1;
					def.mSymbology.Code11Length2 = mData.Length2;
					// The file field Code11NumberOfCheckDigits receives the engine's
					// VerifyCheckDigit value, and ImportCode11 copies it straight back the same
					// way.
					def.mSymbology.Code11NumberOfCheckDigits = mData.VerifyCheckDigit;
					def.mSymbology.Code11TransmitCheckDigit = mData.TransmitCheckDigit;
					mData = null;
					break;

				case ReaderModule.MotoSE1524:
				case ReaderModule.TalvaVelSM1:
					def.mSymbology.Code11Enable = true;
					def.mSymbology.Code11Length1 = 4;
					def.mSymbology.Code11Length2 = 55;
					def.mSymbology.Code11NumberOfCheckDigits = 0;
					def.mSymbology.Code11TransmitCheckDigit = false;
					break;
			}
		}

		/// <summary>
		/// Enable, lengths, check digit, full ASCII and quiet zone are read for every model; only
		/// Trioptic and the two Code32 options depend on the model. TalvaVelSM1 always saves
		/// Trioptic as false, and IntermecEX25 always saves both Code32 options as false.
		/// </summary>
		private static void ExportCode39(ref ReaderDefinition def)
		{
			Code39 data39 = new Code39(mManager);
			data39.ReadValue();

			if (data39.Enable == Enable_State.TRUE)
			{
				def.mSymbology.Code39Enable = true;
			}
			else
			{
				def.mSymbology.Code39Enable = false;
			}

			// Models missing from this switch leave Code39Trioptic, Code39ToCode32 and
			// Code39Code32Prefix at the ReaderDefinition defaults.
			switch (mManager.getDeviceModule)
			{
				case ReaderModule.TalvaVelSM1:
					def.mSymbology.Code39Trioptic = false;
					def.mSymbology.Code39ToCode32 = data39.ConvertCode32;
					def.mSymbology.Code39Code32Prefix = data39.Code32Prefix;
					break;

				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.MotoMR4750:
				case ReaderModule.MotoSE1524:
				case ReaderModule.MotoSE955:
				case ReaderModule.MotoSE965:
				case ReaderModule.MotoSE965_E:
				case ReaderModule.MotoSE965_I:
					if (data39.EnableTrioptic == Enable_State.TRUE)
					{
						def.mSymbology.Code39Trioptic = true;
					}
					else
					{
						def.mSymbology.Code39Trioptic = false;
					}
					def.mSymbology.Code39ToCode32 = data39.ConvertCode32;
					def.mSymbology.Code39Code32Prefix = data39.Code32Prefix;
					break;

				case ReaderModule.IntermecEX25:
					if (data39.EnableTrioptic == Enable_State.TRUE)
					{
						def.mSymbology.Code39Trioptic = true;
					}
					else
					{
						def.mSymbology.Code39Trioptic = false;
					}
					def.mSymbology.Code39ToCode32 = false;
					def.mSymbology.Code39Code32Prefix = false;
					break;
			}

			def.mSymbology.Code39Length1 = data39.Length1;
			def.mSymbology.Code39Length2 = data39.Length2;
			def.mSymbology.Code39TransmitCheckDigit = data39.TransmitCheckDigit;
			def.mSymbology.Code39FullASCII = data39.SupportFullAscii;
			def.mSymbology.Code39CheckDigitVerification = data39.VerifyCheckDigit;

			if (data39.EnableQuietZone == Enable_State.TRUE)
			{
				def.mSymbology.Code39QuietZone = true;
			}
			else
			{
				def.mSymbology.Code39QuietZone = false;
			}

			data39 = null;
		}

		/// <summary>
		/// Read for every model; only the enable flag and the two length limits are saved.
		/// </summary>
		private static void ExportCode93(ref ReaderDefinition def)
		{
			Code93 mCode93 = new Code93(mManager);
			mCode93.ReadValue();

			def.mSymbology.Code93Enable = (mCode93.Enable == Enable_State.TRUE) ? true : false;
			def.mSymbology.Code93Length1 = mCode93.Length1;
			def.mSymbology.Code93Length2 = mCode93.Length2;

			mCode93 = null;
		}

		/// <summary>
		/// Exports three pieces of data. The Code128 engine object supplies the enables, lengths,
		/// quiet zone, model-dependent ISBT options and GS1-128 formatting and separators. Two
		/// Affix objects, keyed by SymbologyType and built without mManager, supply the Code128 and
		/// GS1-128 prefix and suffix.
		/// </summary>
		private static void ExportCode128(ref ReaderDefinition def)
		{
			Code128 data128 = new Code128(mManager);
			data128.ReadValue();

			// The three Enable_State values become independent bools. ImportCode128 writes each
			// one back separately, so Code128, GS1-128 and ISBT-128 can be on or off in any
			// combination.
			def.mSymbology.Code128Enable = (data128.Code128Enable == Enable_State.TRUE) ? true : false;
			def.mSymbology.GS1128Enable = (data128.GS1128Enable == Enable_State.TRUE) ? true : false;
			def.mSymbology.ISBT128Enable = (data128.ISBT128Enable == Enable_State.TRUE) ? true : false;

			def.mSymbology.Code128Length1 = data128.Length1;
			def.mSymbology.Code128Length2 = data128.Length2;

			if (data128.EnableQuietZone == Enable_State.TRUE)
			{
				def.mSymbology.Code128QuietZone = true;
			}
			else
			{
				def.mSymbology.Code128QuietZone = false;
			}

			// Only the 2D group reads both ISBT options from the engine. IntermecEX25 reads
			// concatenation and saves redundancy as 10. The 1D models save concatenation 0 and
			// redundancy 10.
			switch (mManager.getDeviceModule)
			{
				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.MotoMR4750:
					def.mSymbology.ISBT128Concatenation = data128.ISBTConcatenation;
					def.mSymbology.ISBT128Redundancy = data128.ISBTRedundancy;
					break;

				case ReaderModule.IntermecEX25:
					def.mSymbology.ISBT128Concatenation = data128.ISBTConcatenation;
					def.mSymbology.ISBT128Redundancy = 10;//default
					break;

				case ReaderModule.MotoSE955:
				case ReaderModule.MotoSE965:
				case ReaderModule.MotoSE1524:
				case ReaderModule.TalvaVelSM1:
				case ReaderModule.MotoSE965_E:
				case ReaderModule.MotoSE965_I:
					def.mSymbology.ISBT128Concatenation = 0;
					def.mSymbology.ISBT128Redundancy = 10;//default
					break;
			}

			if (data128.GS1128EnableFormat == Enable_State.TRUE)
			{
				def.mSymbology.GS1128EnableFormat = true;
			}
			else
			{
				def.mSymbology.GS1128EnableFormat = false;
			}

			// The separators follow the same null-to-empty rule as the data output prefix, and
			// ImportCode128 reverses that rule.
			if (data128.LeftSeparator != null)
			{
				def.mSymbology.GS1128LeftMask = Transfer.ByteArrayToString(data128.LeftSeparator);
			}
			else
			{
				def.mSymbology.GS1128LeftMask = string.Empty;
			}
			if (data128.RightSeparator != null)
			{
				def.mSymbology.GS1128RightMask = Transfer.ByteArrayToString(data128.RightSeparator);
			}
			else
			{
				def.mSymbology.GS1128RightMask = string.Empty;
			}
			data128 = null;

			Affix af = new Affix(SymbologyType.SYM_Code128);
			// Read reports success as a bool. When it returns false, the prefix and suffix fields
			// are not assigned and keep the values the fresh ReaderDefinition gave them.
			bool Result = af.Read();
			if (Result)
			{
				if (af.Prefix != null)
				{
					def.mSymbology.Code128Prefix = Transfer.ByteArrayToString(af.Prefix);
				}
				else
				{
					def.mSymbology.Code128Prefix = string.Empty;
				}

				if (af.Suffix != null)
				{
					def.mSymbology.Code128Suffix = Transfer.ByteArrayToString(af.Suffix);
				}
				else
				{
					def.mSymbology.Code128Suffix = string.Empty;
				}
			}
			af = null;

			// The same read-and-convert pattern applies to the GS1-128 affix, under its own
			// SymbologyType key.
			Affix af2 = new Affix(SymbologyType.SYM_GS1128);
			Result = af2.Read();
			if (Result)
			{
				if (af2.Prefix != null)
				{
					def.mSymbology.GS1128Prefix = Transfer.ByteArrayToString(af2.Prefix);
				}
				else
				{
					def.mSymbology.GS1128Prefix = string.Empty;
				}

				if (af2.Suffix != null)
				{
					def.mSymbology.GS1128Suffix = Transfer.ByteArrayToString(af2.Suffix);
				}
				else
				{
					def.mSymbology.GS1128Suffix = string.Empty;
				}
			}
		}

		/// <summary>
		/// Seven models read the Chinese 2 of 5 enable flag. IntermecEX25, MotoSE1524 and
		/// TalvaVelSM1 save false, and ImportChinese25 writes nothing for those three.
		/// </summary>
		private static void ExportChinese25(ref ReaderDefinition def)
		{
			switch (mManager.getDeviceModule)
			{
				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.MotoSE955:
				case ReaderModule.MotoSE965:
				case ReaderModule.MotoSE965_E:
				case ReaderModule.MotoSE965_I:
				case ReaderModule.MotoMR4750:
					Chinese2Of5 mData = new Chinese2Of5(mManager);
					mData.ReadValue();

					if (mData.Enable == Enable_State.TRUE)
					{
						def.mSymbology.Chinese25Enable = true;
					}
					else
					{
						def.mSymbology.Chinese25Enable = false;
					}
					mData = null;
					break;

				case ReaderModule.IntermecEX25:
				case ReaderModule.MotoSE1524:
				case ReaderModule.TalvaVelSM1:
					def.mSymbology.Chinese25Enable = false;
					break;
			}
		}

		/// <summary>
		/// Read for every model; the enable flag and both lengths are saved as they are.
		/// </summary>
		private static void ExportIndustrial25(ref ReaderDefinition def)
		{
			Industrial2Of5 mIndustrial25 = new Industrial2Of5(mManager);
			mIndustrial25.ReadValue();

			def.mSymbology.Industrial25Enable = (mIndustrial25.Enable == Enable_State.TRUE) ? true : false;
			def.mSymbology.Industrial25Length1 = mIndustrial25.Length1;
			def.mSymbology.Industrial25Length2 = mIndustrial25.Length2;

			mIndustrial25 = null;
		}

		/// <summary>
		/// Read for every model, including check digit, EAN-13 conversion and quiet zone. The
		/// security level is saved only for MotoSE4507 and MotoMR4750, not MotoSE4500; for every
		/// other model the field keeps its default.
		/// </summary>
		private static void ExportInterleaved25(ref ReaderDefinition def)
		{
			Interleaved2Of5 mInterleaved = new Interleaved2Of5(mManager);
			mInterleaved.ReadValue();

			def.mSymbology.Interleaved25Enable = (mInterleaved.Enable == Enable_State.TRUE) ? true : false;
			def.mSymbology.Interleaved25Length1 = mInterleaved.Length1;
			def.mSymbology.Interleaved25Length2 = mInterleaved.Length2;
			def.mSymbology.Interleaved25TransmitCheckDigit = mInterleaved.TransmitCheckDigit;
			def.mSymbology.Interleaved25ConvertToEAN13 = mInterleaved.ConvertEAN13;
			def.mSymbology.Interleaved25CheckDigitVerification = mInterleaved.VerifyCheckDigit;

			if (mInterleaved.EnableQuietZone == Enable_State.TRUE)
			{
				def.mSymbology.Interleaved25QuietZone = true;
			}
			else
			{
				def.mSymbology.Interleaved25QuietZone = false;
			}

			switch (mManager.getDeviceModule)
			{
				case ReaderModule.MotoSE4507:
				case ReaderModule.MotoMR4750:
					def.mSymbology.Interleaved25SecurityLevel = mInterleaved.SecurityLevel;
					break;
			}
			mInterleaved = null;
		}

		/// <summary>
		/// The 1D models save fixed values: enabled, lengths 4 to 55. ImportMatrix25 writes nothing
		/// for them. IntermecEX25 reads enable and lengths but saves the three check and redundancy
		/// options as false, and ImportMatrix25 writes only enable and lengths for it.
		/// </summary>
		private static void ExportMatrix25(ref ReaderDefinition def)
		{
			switch (mManager.getDeviceModule)
			{
				case ReaderModule.MotoSE955:
				case ReaderModule.TalvaVelSM1:
				case ReaderModule.MotoSE1524:
				case ReaderModule.MotoSE965:
				case ReaderModule.MotoSE965_E:
				case ReaderModule.MotoSE965_I:
					def.mSymbology.Matrix25Enable = true;
					def.mSymbology.Matrix25Length1 = 4;
					def.mSymbology.Matrix25Length2 = 55;
					break;

				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.MotoMR4750:
					Matrix2Of5 mMatrix = new Matrix2Of5(mManager);
					mMatrix.ReadValue();

					def.mSymbology.Matrix25Enable = (mMatrix.Enable == Enable_State.TRUE) ? true : false;
					def.mSymbology.Matrix25Length1 = mMatrix.Length1;
					def.mSymbology.Matrix25Length2 = mMatrix.Length2;
					def.mSymbology.Matrix25Redundancy = mMatrix.Redundancy;
					def.mSymbology.Matrix25TransmitCheckDigit = mMatrix.TransmitCheckDigit;
					def.mSymbology.Matrix25CheckDigitVerification = mMatrix.VerifyCheckDigit;
					mMatrix = null;
					break;

				case ReaderModule.IntermecEX25:
					Matrix2Of5 mData = new Matrix2Of5(mManager);
					mData.ReadValue();

					def.mSymbology.Matrix25Enable = (mData.Enable == Enable_State.TRUE) ? true : false;
					def.mSymbology.Matrix25Length1 = mData.Length1;
					def.mSymbology.Matrix25Length2 = mData.Length2;
					def.mSymbology.Matrix25Redundancy = false;
					def.mSymbology.Matrix25TransmitCheckDigit = false;
					def.mSymbology.Matrix25CheckDigitVerification = false;
					mData = null;
					break;
			}
		}
		/// <summary>
		/// Read for every model. IntermecEX25 saves the check-digit algorithm as 1 whatever the
		/// engine holds, while ImportMSI writes the file's algorithm value to every model,
		/// IntermecEX25 included.
		/// </summary>
		private static void ExportMSI(ref ReaderDefinition def)
		{
			MSI mMSI = new MSI(mManager);
			mMSI.ReadValue();

			def.mSymbology.MSIEnable = (mMSI.Enable == Enable_State.TRUE) ? true : false;
			def.mSymbology.MSILength1 = mMSI.Length1;
			def.mSymbology.MSILength2 = mMSI.Length2;
			def.mSymbology.MSITransmitCheckDigit = mMSI.TransmitCheckDigit;

			if (mManager.getDeviceModule == ReaderModule.IntermecEX25)
			{
				def.mSymbology.MSICheckDigitAlgorithm = 1;
			}
			else
			{
				def.mSymbology.MSICheckDigitAlgorithm = mMSI.CheckDigitAlgorithm;
			}

			def.mSymbology.MSICheckDigitVerification = mMSI.VerifyCheckDigit;

			mMSI = null;
		}

		/// <summary>
		/// Only the 2D group and IntermecEX25 read composite settings; other models leave all five
		/// fields at their defaults. IntermecEX25 reads only the CC-A/B and CC-C enables and saves
		/// TLC39, emulation and UPC mode as fixed values.
		/// </summary>
		private static void ExportComposite(ref ReaderDefinition def)
		{
			switch (mManager.getDeviceModule)
			{
				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.MotoMR4750:
					Composite composite30xSR = new Composite(mManager);
					composite30xSR.ReadValue();

					def.mSymbology.CompositeABEnable = (composite30xSR.EnableCc_AB == Enable_State.TRUE) ? true : false;
					def.mSymbology.CompositeCEnable = (composite30xSR.EnableCc_C == Enable_State.TRUE) ? true : false;
					def.mSymbology.CompositeTLC39Enable = (composite30xSR.EnableTlc39 == Enable_State.TRUE) ? true : false;
					def.mSymbology.CompositeEmulationMode = composite30xSR.EmulationMode;
					def.mSymbology.CompositeUpcMode = composite30xSR.UpcMode;
					composite30xSR = null;
					break;

				case ReaderModule.IntermecEX25:
					Composite mData = new Composite(mManager);
					mData.ReadValue();

					def.mSymbology.CompositeABEnable = (mData.EnableCc_AB == Enable_State.TRUE) ? true : false;
					def.mSymbology.CompositeCEnable = (mData.EnableCc_C == Enable_State.TRUE) ? true : false;

					def.mSymbology.CompositeTLC39Enable = false;
					def.mSymbology.CompositeEmulationMode = false;
					def.mSymbology.CompositeUpcMode = 0;
					mData = null;
					break;
			}
		}

		/// <summary>
		/// The 2D group reads six postal enables and two transmit-check-digit flags. The US
		/// transmit flag is read through the US_Planet type; no separate Postnet value is saved.
		/// </summary>
		private static void ExportPostal(ref ReaderDefinition def)
		{
			ReaderModule mReaderId = mManager.getDeviceModule;
			switch (mReaderId)
			{
				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.MotoMR4750:
					PostalCode postalcode = new PostalCode(mManager);
					postalcode.ReadValue();
					def.mSymbology.PostalCodeAustralianPostalEnable = (postalcode.EnableAustralianPostal == Enable_State.TRUE) ? true : false;
					def.mSymbology.PostalCodeDutchPostalEnable = (postalcode.EnableDutchPostal == Enable_State.TRUE) ? true : false;
					def.mSymbology.PostalCodeUsPostnetEnable = (postalcode.EnableUSPostnet == Enable_State.TRUE) ? true : false;
					def.mSymbology.PostalCodeUsPlanetEnable = (postalcode.EnableUSPlanet == Enable_State.TRUE) ? true : false;
					def.mSymbology.PostalCodeJapanPostalEnable = (postalcode.EnableJapanPostal == Enable_State.TRUE) ? true : false;

					def.mSymbology.PostalCodeUkPostalEnable = (postalcode.EnableUKPostal == Enable_State.TRUE) ? true : false;
					def.mSymbology.PostalCodeTransmitUkCheckDigit = postalcode.getTransmitCheckDigit(PostalCode.PostalType.UK_Postal);
					def.mSymbology.PostalCodeTransmitUsCheckDigit = postalcode.getTransmitCheckDigit(PostalCode.PostalType.US_Planet);
					postalcode = null;
					break;

				case ReaderModule.MotoSE955:
				case ReaderModule.TalvaVelSM1:
				case ReaderModule.MotoSE1524:
				case ReaderModule.MotoSE965:
				case ReaderModule.MotoSE965_E:
				case ReaderModule.MotoSE965_I:
					// C# evaluates the chained assignment right to left, so all eight postal
					// fields receive true. ImportPostal writes nothing for these 1D models, so the
					// values appear only in the file.
					def.mSymbology.PostalCodeAustralianPostalEnable = def.mSymbology.PostalCodeDutchPostalEnable = def.mSymbology.PostalCodeUsPostnetEnable = def.mSymbology.PostalCodeUsPlanetEnable = def.mSymbology.PostalCodeJapanPostalEnable = def.mSymbology.PostalCodeUkPostalEnable = def.mSymbology.PostalCodeTransmitUkCheckDigit = def.mSymbology.PostalCodeTransmitUsCheckDigit = true;
					break;

				// UK postal enable and the UK check digit are saved as false for this model, and
				// ImportPostal leaves the UK settings untouched for it.
				case ReaderModule.IntermecEX25:
					PostalCode mData = new PostalCode(mManager);
					mData.ReadValue();

					def.mSymbology.PostalCodeAustralianPostalEnable = (mData.EnableAustralianPostal == Enable_State.TRUE) ? true : false;
					def.mSymbology.PostalCodeDutchPostalEnable = (mData.EnableDutchPostal == Enable_State.TRUE) ? true : false;
					def.mSymbology.PostalCodeUsPostnetEnable = (mData.EnableUSPostnet == Enable_State.TRUE) ? true : false;
					def.mSymbology.PostalCodeUsPlanetEnable = (mData.EnableUSPlanet == Enable_State.TRUE) ? true : false;
					def.mSymbology.PostalCodeJapanPostalEnable = (mData.EnableJapanPostal == Enable_State.TRUE) ? true : false;
					def.mSymbology.PostalCodeUkPostalEnable = false;
					def.mSymbology.PostalCodeTransmitUkCheckDigit = false;
					def.mSymbology.PostalCodeTransmitUsCheckDigit = mData.getTransmitCheckDigit(PostalCode.PostalType.US_Planet);
					mData = null;
					break;
			}
		}

		/// <summary>
		/// Read for every model. ConvertToUpcEan comes from the engine only for the Moto models;
		/// IntermecEX25 and TalvaVelSM1 save false. The three DataBar enables after the switch are
		/// copied for every model.
		/// </summary>
		private static void ExportGS1DataBar(ref ReaderDefinition def)
		{
			GS1_DataBar mGS1 = new GS1_DataBar(mManager);
			mGS1.ReadValue();
			switch (mManager.getDeviceModule)
			{
				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.MotoSE1524:
				case ReaderModule.MotoSE955:
				case ReaderModule.MotoSE965:
				case ReaderModule.MotoSE965_E:
				case ReaderModule.MotoSE965_I:
				case ReaderModule.MotoMR4750:
					def.mSymbology.GS1DataBarConvertToUpcEan = mGS1.ConvertUpcEan;
					break;

				case ReaderModule.IntermecEX25:
				case ReaderModule.TalvaVelSM1:
					def.mSymbology.GS1DataBarConvertToUpcEan = false;
					break;
			}
			def.mSymbology.GS1DataBarEnableOmndirectional = (mGS1.EnableOmndirectional == Enable_State.TRUE) ? true : false;
			def.mSymbology.GS1DataBarEnableLimited = (mGS1.EnableLimited == Enable_State.TRUE) ? true : false;
			def.mSymbology.GS1DataBarEnableExpanded = (mGS1.EnableExpanded == Enable_State.TRUE) ? true : false;
			mGS1 = null;
		}

		/// <summary>
		/// The model switch decides which EAN options come from the engine and which are fixed. The
		/// 2D group saves EanSecurityLevel as 2 whatever the engine holds, and ImportEAN does not
		/// write SecurityLevel back for that group. IntermecEX25 takes only Ean13TransmitCheckDigit
		/// and IssnEan from the engine. The EAN-8 and EAN-13 enables after the switch are copied
		/// for every model.
		/// </summary>
		private static void ExportEAN(ref ReaderDefinition def)
		{
			Ean mEAN = new Ean(mManager);
			mEAN.ReadValue();

			switch (mManager.getDeviceModule)
			{
				case ReaderModule.TalvaVelSM1:
					def.mSymbology.BooklandEanEnable = (mEAN.BooklandEnable == Enable_State.TRUE) ? true : false;
					def.mSymbology.EanSupplementalsRedundancy = mEAN.Redundancy;
					def.mSymbology.EanDecodeSupplementals = mEAN.AddonOption;
					def.mSymbology.EanCouponExtendedCode = false;
					def.mSymbology.Ean8Extend = mEAN.Extend;
					def.mSymbology.EanBooklandISBNFormat = mEAN.ISBNFormat;
					def.mSymbology.EanSecurityLevel = mEAN.SecurityLevel;
					def.mSymbology.Ean13TransmitCheckDigit = mEAN.Ean13TransmitCheckDigit;
					def.mSymbology.IssnEanEnable = false;
					break;

				case ReaderModule.MotoSE955:
				case ReaderModule.MotoSE965:
				case ReaderModule.MotoSE965_E:
				case ReaderModule.MotoSE965_I:
					def.mSymbology.BooklandEanEnable = (mEAN.BooklandEnable == Enable_State.TRUE) ? true : false;
					def.mSymbology.EanSupplementalsRedundancy = mEAN.Redundancy;
					def.mSymbology.EanDecodeSupplementals = mEAN.AddonOption;
					def.mSymbology.EanCouponExtendedCode = mEAN.CouponExtend;
					def.mSymbology.Ean8Extend = mEAN.Extend;
					def.mSymbology.EanBooklandISBNFormat = mEAN.ISBNFormat;
					def.mSymbology.EanSecurityLevel = mEAN.SecurityLevel;
					def.mSymbology.Ean13TransmitCheckDigit = mEAN.Ean13TransmitCheckDigit;
					def.mSymbology.IssnEanEnable = false;

					break;

				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.MotoMR4750:
					def.mSymbology.BooklandEanEnable = (mEAN.BooklandEnable == Enable_State.TRUE) ? true : false;
					def.mSymbology.EanSupplementalsRedundancy = mEAN.Redundancy;
					def.mSymbology.EanDecodeSupplementals = mEAN.AddonOption;
					def.mSymbology.EanCouponExtendedCode = mEAN.CouponExtend;
					def.mSymbology.Ean8Extend = mEAN.Extend;
					def.mSymbology.EanBooklandISBNFormat = mEAN.ISBNFormat;
					def.mSymbology.EanSecurityLevel = 2;
					def.mSymbology.Ean13TransmitCheckDigit = mEAN.Ean13TransmitCheckDigit;
					def.mSymbology.IssnEanEnable = mEAN.EnableIssnEan;
					break;

				case ReaderModule.MotoSE1524:
					def.mSymbology.BooklandEanEnable = (mEAN.BooklandEnable == Enable_State.TRUE) ? true : false;
					def.mSymbology.EanSupplementalsRedundancy = mEAN.Redundancy;
					def.mSymbology.EanDecodeSupplementals = mEAN.AddonOption;
					def.mSymbology.EanCouponExtendedCode = mEAN.CouponExtend;
					def.mSymbology.Ean8Extend = mEAN.Extend;
					// MotoSE1524 saves the ISBN format as 0, and ImportEAN does not write
					// ISBNFormat for this model.
					def.mSymbology.EanBooklandISBNFormat = 0;
					def.mSymbology.EanSecurityLevel = mEAN.SecurityLevel;
					def.mSymbology.Ean13TransmitCheckDigit = mEAN.Ean13TransmitCheckDigit;
					def.mSymbology.IssnEanEnable = false;
					break;

				case ReaderModule.IntermecEX25:
					def.mSymbology.Ean8Extend = false;
					def.mSymbology.BooklandEanEnable = false;
					def.mSymbology.EanSupplementalsRedundancy = 10;
					def.mSymbology.EanDecodeSupplementals = 1;
					def.mSymbology.EanCouponExtendedCode = false;
					def.mSymbology.EanBooklandISBNFormat = 0;
					def.mSymbology.EanSecurityLevel = 2;
					def.mSymbology.Ean13TransmitCheckDigit = mEAN.Ean13TransmitCheckDigit;
					def.mSymbology.IssnEanEnable = mEAN.EnableIssnEan;
					break;
			}

			def.mSymbology.Ean8Enable = (mEAN.Ean8Enable == Enable_State.TRUE) ? true : false;
			def.mSymbology.Ean13Enable = (mEAN.Ean13Enable == Enable_State.TRUE) ? true : false;

			mEAN = null;
		}

		/// <summary>
		/// Per model: TalvaVelSM1 saves the coupon extended code as false, the 2D group saves the
		/// security level as 2, and IntermecEX25 fixes all seven fields in its branch. Everything
		/// after the switch is read for every model: the UPC-A, UPC-E and UPC-E1 enables, the A and
		/// E preambles and check digits, the conversions and the quiet zone.
		/// </summary>
		private static void ExportUPC(ref ReaderDefinition def)
		{
			UPC mUPC = new UPC(mManager);
			mUPC.ReadValue();

			switch (mManager.getDeviceModule)
			{
				case ReaderModule.TalvaVelSM1:
					def.mSymbology.UpcE1Preamble = mUPC.getPreamble(UPC.UpcType.UPC_E1);
					def.mSymbology.UpcE1TransmitCheckDigit = mUPC.getTransmitCheckDigit(UPC.UpcType.UPC_E1);
					def.mSymbology.UpcSupplementalsRedundancy = mUPC.Redundancy;
					def.mSymbology.UpcCouponExtendedCode = false;
					def.mSymbology.UpcDecodeSupplementals = mUPC.AddonOption;
					def.mSymbology.UpcConvertUPCE1ToA = mUPC.SupportUpcE1ConvertToA;
					def.mSymbology.UpcEanSecurityLevel = mUPC.SecurityLevel;
					break;

				case ReaderModule.MotoSE1524:
				case ReaderModule.MotoSE955:
				case ReaderModule.MotoSE965:
				case ReaderModule.MotoSE965_E:
				case ReaderModule.MotoSE965_I:
					def.mSymbology.UpcE1Preamble = mUPC.getPreamble(UPC.UpcType.UPC_E1);
					def.mSymbology.UpcE1TransmitCheckDigit = mUPC.getTransmitCheckDigit(UPC.UpcType.UPC_E1);
					def.mSymbology.UpcSupplementalsRedundancy = mUPC.Redundancy;
					def.mSymbology.UpcCouponExtendedCode = mUPC.CouponExtend;
					def.mSymbology.UpcDecodeSupplementals = mUPC.AddonOption;
					def.mSymbology.UpcConvertUPCE1ToA = mUPC.SupportUpcE1ConvertToA;
					def.mSymbology.UpcEanSecurityLevel = mUPC.SecurityLevel;
					break;

				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.MotoMR4750:
					def.mSymbology.UpcE1Preamble = mUPC.getPreamble(UPC.UpcType.UPC_E1);
					def.mSymbology.UpcE1TransmitCheckDigit = mUPC.getTransmitCheckDigit(UPC.UpcType.UPC_E1);
					def.mSymbology.UpcSupplementalsRedundancy = mUPC.Redundancy;
					def.mSymbology.UpcCouponExtendedCode = mUPC.CouponExtend;
					def.mSymbology.UpcDecodeSupplementals = mUPC.AddonOption;
					def.mSymbology.UpcConvertUPCE1ToA = mUPC.SupportUpcE1ConvertToA;
					def.mSymbology.UpcEanSecurityLevel = 2;
					break;

				case ReaderModule.IntermecEX25:
					// IntermecEX25 saves the UPC-E1 options as constants, and ImportUPC writes
					// none of them for this model.
					def.mSymbology.UpcE1Preamble = 1;
					def.mSymbology.UpcE1TransmitCheckDigit = false;
					def.mSymbology.UpcSupplementalsRedundancy = 10;
					def.mSymbology.UpcCouponExtendedCode = false;
					def.mSymbology.UpcDecodeSupplementals = 1;
					def.mSymbology.UpcConvertUPCE1ToA = false;
					def.mSymbology.UpcEanSecurityLevel = 2;
					break;
			}
			if (mUPC.UpcAConvertToEan13 == Enable_State.TRUE)
			{
				def.mSymbology.UpcConvertUpcAToEan13 = true;
			}
			else
			{
				def.mSymbology.UpcConvertUpcAToEan13 = false;
			}
			def.mSymbology.UpcAEnable = (mUPC.EnableUpcA == Enable_State.TRUE) ? true : false;
			def.mSymbology.UpcEEnable = (mUPC.EnableUpcE == Enable_State.TRUE) ? true : false;
			def.mSymbology.UpcE1Enable = (mUPC.EnableUpcE1 == Enable_State.TRUE) ? true : false;

			def.mSymbology.UpcAPreamble = mUPC.getPreamble(UPC.UpcType.UPC_A);
			def.mSymbology.UpcEPreamble = mUPC.getPreamble(UPC.UpcType.UPC_E);
			def.mSymbology.UpcATransmitCheckDigit = mUPC.getTransmitCheckDigit(UPC.UpcType.UPC_A);
			def.mSymbology.UpcETransmitCheckDigit = mUPC.getTransmitCheckDigit(UPC.UpcType.UPC_E);
			def.mSymbology.UpcConvertUPCEtoA = mUPC.SupportUpcEConvertToA;

			if (mUPC.EnableQuietZone == Enable_State.TRUE)
			{
				def.mSymbology.UpcQuietZone = true;
			}
			else
			{
				def.mSymbology.UpcQuietZone = false;
			}

			mUPC = null;
		}

		/// <summary>
		/// The 1D models save six 2D enables as true. MicroPDF417 is not among them and keeps its
		/// default, and ImportSymbologies2D writes nothing for these models. The 2D group reads the
		/// enables, the inverse settings for QR, Data Matrix and Aztec, mirror decoding and Code128
		/// emulation. IntermecEX25 reads the enables but saves the three inverse settings as 0 and
		/// MicroQR as false.
		/// </summary>
		private static void ExportSymbologies2D(ref ReaderDefinition def)
		{
			ReaderModule ReaderId = mManager.getDeviceModule;
			switch (ReaderId)
			{
				case ReaderModule.TalvaVelSM1:
				case ReaderModule.MotoSE955:
				case ReaderModule.MotoSE1524:
				case ReaderModule.MotoSE965:
				case ReaderModule.MotoSE965_E:
				case ReaderModule.MotoSE965_I:
					def.mSymbology.QRCodeEnable = def.mSymbology.PDF417Enable = def.mSymbology.DataMatrixEnable = def.mSymbology.MaxiCodeEnable = def.mSymbology.MicroQREnable = def.mSymbology.AzTechEnable = true;
					break;

				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.MotoMR4750:
					Symbologies_2D mSymbologies = new Symbologies_2D(mManager);
					mSymbologies.ReadValue();
					def.mSymbology.AzTechEnable = (mSymbologies.AztecEnable == Enable_State.TRUE) ? true : false;
					def.mSymbology.DataMatrixEnable = (mSymbologies.DataMatrixEnable == Enable_State.TRUE) ? true : false;
					def.mSymbology.DecodeMirrorImages = mSymbologies.DecodeMirrorImages;
					def.mSymbology.MaxiCodeEnable = (mSymbologies.MaxiCodeEnable == Enable_State.TRUE) ? true : false;
					def.mSymbology.MicroPDF417Enable = (mSymbologies.MicroPDF417Enable == Enable_State.TRUE) ? true : false;
					def.mSymbology.MicroQREnable = (mSymbologies.MicroQREnable == Enable_State.TRUE) ? true : false;
					def.mSymbology.PDF417Enable = (mSymbologies.PDF417Enable == Enable_State.TRUE) ? true : false;
					def.mSymbology.QRCodeEnable = (mSymbologies.QRCodeEnable == Enable_State.TRUE) ? true : false;

					def.mSymbology.QRCodeInverse = mSymbologies.GetInverse(Symbologies_2D.SymbologyType.Barcode_qrCode);
					def.mSymbology.DataMatrixInverse = mSymbologies.GetInverse(Symbologies_2D.SymbologyType.Barcode_dataMatrix);
					def.mSymbology.AzTechInverse = mSymbologies.GetInverse(Symbologies_2D.SymbologyType.Barcode_azTech);

					def.mSymbology.Code128Emulation = mSymbologies.EmulationCode128;
					mSymbologies = null;
					break;

				case ReaderModule.IntermecEX25:
					Symbologies_2D mData = new Symbologies_2D(mManager);
					mData.ReadValue();

					def.mSymbology.PDF417Enable = (mData.PDF417Enable == Enable_State.TRUE) ? true : false;
					def.mSymbology.MicroPDF417Enable = (mData.MicroPDF417Enable == Enable_State.TRUE) ? true : false;

					def.mSymbology.Code128Emulation = mData.EmulationCode128;

					def.mSymbology.DataMatrixEnable = (mData.DataMatrixEnable == Enable_State.TRUE) ? true : false;
					def.mSymbology.DataMatrixInverse = 0;
					def.mSymbology.DecodeMirrorImages = mData.DecodeMirrorImages;
					def.mSymbology.MaxiCodeEnable = (mData.MaxiCodeEnable == Enable_State.TRUE) ? true : false;
					def.mSymbology.QRCodeEnable = (mData.QRCodeEnable == Enable_State.TRUE) ? true : false;
					def.mSymbology.QRCodeInverse = 0;
					def.mSymbology.MicroQREnable = false;

					def.mSymbology.AzTechEnable = (mData.AztecEnable == Enable_State.TRUE) ? true : false;
					def.mSymbology.AzTechInverse = 0;
					mData = null;
					break;
			}
		}

		/// <summary>
		/// Copied for every model without a switch. SeparatorMode receives the engine's Enable
		/// value, and ImportSeparator copies it back the same way.
		/// </summary>
		private static void ExportSeparator(ref ReaderDefinition def)
		{
			SeparatorChar mSeparator = new SeparatorChar(mManager);
			mSeparator.ReadValue();

			def.mSymbology.SeparatorReplaceChar = mSeparator.Character;
			def.mSymbology.SeparatorMode = mSeparator.Enable;
			def.mSymbology.SeparatorReplaceString = mSeparator.CharacterGroup;
		}

		/// <summary>
		/// Only the 2D group reads the Korean 3 of 5 flag from the engine; all other listed models
		/// save false and are skipped on import.
		/// </summary>
		private static void ExportKorean35(ref ReaderDefinition def)
		{
			switch (mManager.getDeviceModule)
			{
				case ReaderModule.MotoSE955:
				case ReaderModule.IntermecEX25:
				case ReaderModule.MotoSE1524:
				case ReaderModule.TalvaVelSM1:
				case ReaderModule.MotoSE965:
				case ReaderModule.MotoSE965_E:
				case ReaderModule.MotoSE965_I:
					def.mSymbology.Korean3Of5Enable = false;
					break;

				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.MotoMR4750:
					Korean3Of5 mData = new Korean3Of5(mManager);
					mData.ReadValue();

					def.mSymbology.Korean3Of5Enable = (mData.Enable == Enable_State.TRUE) ? true : false;
					mData = null;
					break;
			}
		}

		/// <summary>
		/// InverseEnable is saved as a number rather than a flag. Models outside the 2D group save
		/// 0, and ImportInverse writes nothing for them.
		/// </summary>
		private static void ExportInverse(ref ReaderDefinition def)
		{
			switch (mManager.getDeviceModule)
			{
				case ReaderModule.MotoSE955:
				case ReaderModule.IntermecEX25:
				case ReaderModule.MotoSE1524:
				case ReaderModule.TalvaVelSM1:
				case ReaderModule.MotoSE965:
				case ReaderModule.MotoSE965_E:
				case ReaderModule.MotoSE965_I:
					def.mSymbology.InverseEnable = 0;
					break;

				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.MotoMR4750:
					Inverse mInverse = new Inverse(mManager);
					mInverse.ReadValue();

					def.mSymbology.InverseEnable = mInverse.Enable;
					mInverse = null;
					break;
			}
		}

		/// <summary>
		/// Fills the illumination power level and the adaptive scanning flag. Only the 2D group
		/// reads the power level from the engine; every other model saves 10. Only the MotoSE965
		/// group reads AdaptiveScanning; every other model saves false.
		/// </summary>
		private static void ExportExtend(ref ReaderDefinition def)
		{
			switch (mManager.getDeviceModule)
			{
				case ReaderModule.TalvaVelSM1:
				case ReaderModule.MotoSE955:
				case ReaderModule.MotoSE1524:
				case ReaderModule.IntermecEX25:
					def.mPreference.IIlluminationPowerLevel = 10;
					def.mPreference.AdaptiveScanning = false;
					break;

				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.MotoMR4750:
					ConfigureExtend mData = new ConfigureExtend(mManager);
					mData.ReadValue();

					def.mPreference.IIlluminationPowerLevel = mData.IlluminationPowerLevel;
					mData = null;
					def.mPreference.AdaptiveScanning = false;
					break;

				case ReaderModule.MotoSE965:
				case ReaderModule.MotoSE965_E:
				case ReaderModule.MotoSE965_I:
					def.mPreference.IIlluminationPowerLevel = 10;
					ConfigureExtend mExtend = new ConfigureExtend(mManager);
					mExtend.ReadValue();

					def.mPreference.AdaptiveScanning = (mExtend.AdaptiveScanning == Enable_State.TRUE) ? true : false;
					break;
			}
		}


		#region LT1300M-U10,LT2300M-U10 專屬條碼
		/// <summary>
		/// Saves the enable flag, lengths, check-digit transmission and unconventional stop, but
		/// only when the model is IntermecEX25.
		/// </summary>
		private static void ExportPlessey(ref ReaderDefinition def)
		{
			ReaderModule ReaderId = mManager.getDeviceModule;
			if (ReaderId != ReaderModule.IntermecEX25)//ONLY LT1300/LT2300 SUPPORT
			{
				return;
			}
			Plessey mPlessey = new Plessey(mManager);
			mPlessey.ReadValue();

			if (mPlessey.Enable == Enable_State.TRUE)
			{
				def.mSymbology.PlesseyEnable = true;
			}
			else
			{
				def.mSymbology.PlesseyEnable = false;
			}

			def.mSymbology.PlesseyLength1 = mPlessey.Length1;
			def.mSymbology.PlesseyLength2 = mPlessey.Length2;
			def.mSymbology.PlesseyTransmitCheckDigit = mPlessey.TransmitCheckDigit;
			def.mSymbology.PlesseyUnconventionalStop = mPlessey.UnconventionalStop;
		}

		/// <summary>
		/// Saves the enable flag, lengths and format, but only when the model is IntermecEX25.
		/// </summary>
		private static void ExportTelepen(ref ReaderDefinition def)
		{
			ReaderModule ReaderId = mManager.getDeviceModule;
			if (ReaderId != ReaderModule.IntermecEX25)//ONLY LT1300/LT2300 SUPPORT
			{
				return;
			}
			Telepen mTelepen = new Telepen(mManager);
			mTelepen.ReadValue();

			if (mTelepen.Enable == Enable_State.TRUE)
			{
				def.mSymbology.TelepenEnable = true;
			}
			else
			{
				def.mSymbology.TelepenEnable = false;
			}

			def.mSymbology.TelepenLength1 = mTelepen.Length1;
			def.mSymbology.TelepenLength2 = mTelepen.Length2;
			def.mSymbology.TelepenFormat = mTelepen.Format;
		}

		#endregion LT1300M-U10,LT2300M-U10 專屬條碼

		/// <summary>
		/// Writes def.mPreference to the engine's configuration object for the current model. It
		/// calls ReadValue first, so the properties not set here keep the engine's current values.
		/// </summary>
		private static void ImportConfigure(ReaderDefinition def)
		{
			ConfigureModule_2D config;
			ConfigureModule_2D config2D;
			ConfigureModule_1D config1D;
			// Each branch reads the engine object, overwrites a subset of its properties and
			// writes it back. For every 1D engine, the file's ScanMode becomes a TriggerMode: 4 or
			// 7 give 4, and every other value gives 8. A model not listed here gets no write.
			switch (mManager.getDeviceModule)
			{
				case ReaderModule.TalvaVelSM1:
					ConfigureModule_1D mData5300S = new ConfigureModule_1D(mManager);
					mData5300S.ReadValue();

					mData5300S.LaserSustaining = def.mPreference.DecodeTimeout;
					mData5300S.RedundancyLevel = def.mPreference.Redundancy;
					switch (def.mPreference.ScanMode)
					{
						case 4://HHP
						case 7://HHP
							// A trace of the rule: a file ScanMode of 7 writes TriggerMode 4,
							// while 0, 8 or 9 all write 8.
							mData5300S.TriggerMode = 4;//Quick
							break;

						default:
							mData5300S.TriggerMode = 8;//Normal
							break;
					}
					// The file's TimeoutBetweenSameSymbol goes to the engine's Timeout, the
					// reverse of ExportConfigure. TalvaVelSM1 gets no ScanAngle, QuietZoneLevel or
					// AimMode write here.
					mData5300S.Timeout = def.mPreference.TimeoutBetweenSameSymbol;
					mData5300S.WriteValue();
					break;

				case ReaderModule.MotoSE955:
					ConfigureModule_1D mData3600S = new ConfigureModule_1D(mManager);
					mData3600S.ReadValue();

					mData3600S.LaserSustaining = def.mPreference.DecodeTimeout;
					mData3600S.RedundancyLevel = def.mPreference.Redundancy;
					mData3600S.ScanAngle = def.mPreference.ScanAngle;
					switch (def.mPreference.ScanMode)
					{
						case 4://HHP
						case 7://HHP
							mData3600S.TriggerMode = 4;//Quick
							break;

						default:
							mData3600S.TriggerMode = 8;//Normal
							break;
					}
					mData3600S.Timeout = def.mPreference.TimeoutBetweenSameSymbol;
					// QuietZoneLevel and the aim settings from the file are written here, even
					// though ExportConfigure saved AimMode as 0 for this model.
					mData3600S.QuietZoneLevel = def.mPreference.QuietZoneLevel;
					mData3600S.AimMode = def.mPreference.AimMode;
					mData3600S.AimModeTimeout = def.mPreference.AimModeTimeout;
					mData3600S.WriteValue();
					break;

				case ReaderModule.MotoSE965:
				case ReaderModule.MotoSE965_I:
				case ReaderModule.MotoSE965_E:
					ConfigureModule_1D mData5600S = new ConfigureModule_1D(mManager);
					mData5600S.ReadValue();

					mData5600S.LaserSustaining = def.mPreference.DecodeTimeout;
					mData5600S.RedundancyLevel = def.mPreference.Redundancy;
					mData5600S.ScanAngle = def.mPreference.ScanAngle;
					switch (def.mPreference.ScanMode)
					{
						case 4://HHP
						case 7://HHP
							mData5600S.TriggerMode = 4;//Quick
							break;

						default:
							mData5600S.TriggerMode = 8;//Normal
							break;
					}
					mData5600S.Timeout = def.mPreference.TimeoutBetweenSameSymbol;
					mData5600S.QuietZoneLevel = def.mPreference.QuietZoneLevel;
					// The MotoSE965 group writes back the same set of properties as MotoSE955,
					// including the aim mode and its timeout.
					mData5600S.AimMode = def.mPreference.AimMode;
					mData5600S.AimModeTimeout = def.mPreference.AimModeTimeout;
					mData5600S.WriteValue();
					break;

				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.MotoMR4750:
					// Only the properties assigned below reach the 2D engine.
					// TimeoutBetweenSameSymbol, ScanAngle, AimMode, CenterDecodingEnable and
					// Tolerance from the file are not written for this group.
					config2D = new ConfigureModule_2D(mManager);
					config2D.ReadValue();
					config2D.LaserTime = def.mPreference.DecodeTimeout;
					config2D.RedundancyLevel = def.mPreference.Redundancy;
					config2D.SecurityLevel = def.mPreference.Security;
					config2D.InterCharGap = def.mPreference.InterCharGap;
					config2D.DecodingIllumination = def.mPreference.DecodingIllumination;
					config2D.DecodeAimingPattern = def.mPreference.DecodingAimingPattern;
					config2D.PicklistEnable = def.mPreference.PicklistMode;
					config2D.DisplayEnable = def.mPreference.DisplayMode;
					// The 2D mapping: 4 or 7 gives 7, 8 stays 8, 9 stays 9, and every other value gives 0.
					// The default label's position before case 9 does not change which value
					// matches.
					switch (def.mPreference.ScanMode)
					{
						case 4://HHP
						case 7://HHP
							config2D.ScanMode = 7;
							break;

						default:
							config2D.ScanMode = 0;
							break;
						case 8:
							config2D.ScanMode = 8;
							break;
						case 9:
							config2D.ScanMode = 9;
							break;
					}
					config2D.WriteValue();
					break;

				case ReaderModule.MotoSE1524:
					config1D = new ConfigureModule_1D(mManager);
					config1D.ReadValue();
					// MotoSE1524 writes no ScanAngle or QuietZoneLevel, matching what
					// ExportConfigure saves for it.
					config1D.LaserSustaining = def.mPreference.DecodeTimeout;
					config1D.RedundancyLevel = def.mPreference.Redundancy;
					switch (def.mPreference.ScanMode)
					{
						case 4://HHP
						case 7://HHP
							config1D.TriggerMode = 4;//Quick
							break;

						default:
							config1D.TriggerMode = 8;//Normal
							break;
					}
					config1D.Timeout = def.mPreference.TimeoutBetweenSameSymbol;
					config1D.AimMode = def.mPreference.AimMode;
					config1D.AimModeTimeout = def.mPreference.AimModeTimeout;
					config1D.WriteValue();
					break;

				case ReaderModule.IntermecEX25:
					// For IntermecEX25, Redundancy, Security, InterCharGap, ScanAngle,
					// DecodingAimingPattern, PicklistMode and DisplayMode from the file are not
					// written back. The engine keeps the values ReadValue loaded.
					config = new ConfigureModule_2D(mManager);
					config.ReadValue();
					config.LaserTime = def.mPreference.DecodeTimeout;

					switch (def.mPreference.ScanMode)
					{
						// 8 and 9 from the file are kept as they are, as in the 2D group above.
						case 4:
						case 7:
							config.ScanMode = 7;
							break;
						case 8:
							config.ScanMode = 8;
							break;
						case 9:
							config.ScanMode = 9;
							break;
						default:
							config.ScanMode = 0;
							break;
					}
					config.TimeoutBetweenSameSymbol = def.mPreference.TimeoutBetweenSameSymbol;
					config.AimMode = def.mPreference.AimMode;
					// The bool is turned back into the engine's Enable_State; false maps to
					// Enable_State.FLASE.
					if (def.mPreference.CenterDecodingEnable)
					{
						config.CenterDecodingEnable = Enable_State.TRUE;
					}
					else
					{
						config.CenterDecodingEnable = Enable_State.FLASE;
					}
					config.Tolerance = def.mPreference.Tolerance;
					config.DecodingIllumination = def.mPreference.DecodingIllumination;

					config.WriteValue();
					break;
			}
		}
		/// <summary>
		/// Does not call ReadValue first. When ModifierChar is null or empty, CustomCodeId is not
		/// assigned and the mode is 0 or 1; otherwise the mode is 0 or 2 and the modifier is
		/// copied. For example, an empty modifier with AIMCodeID true gives 1, and a modifier with
		/// AIMCodeID true gives 2. AIMCodeID false gives 0 either way, though a non-empty modifier
		/// is still stored.
		/// </summary>
		private static void ImportMiscellaneous(ReaderDefinition def)
		{
			MiscellaneousOption mOption = new MiscellaneousOption(mManager);
			if (string.IsNullOrEmpty(def.mPreference.ModifierChar))
			{
				if (!def.mPreference.AIMCodeID)
				{
					mOption.TransmitCodeID = 0;//None
				}
				else
				{
					mOption.TransmitCodeID = 1;//AIM	
				}
			}
			else
			{
				if (!def.mPreference.AIMCodeID)
				{
					mOption.TransmitCodeID = 0;//None
				}
				else
				{
					mOption.TransmitCodeID = 2;//Custom	
				}
				mOption.CustomCodeId = def.mPreference.ModifierChar;
			}
			mOption.WriteValue();
		}

		/// <summary>
		/// Built without mManager and without a prior ReadValue. Every output property is assigned
		/// below, so the whole output section on the engine comes from the file.
		/// </summary>
		private static void ImportDataOutput(ReaderDefinition def)
		{
			DataOutput mOutput = new DataOutput();
			if (!string.IsNullOrEmpty(def.mOutput.Prefix))
			{
				mOutput.Prefix = Transfer.StringToByteArray(def.mOutput.Prefix);
			}
			else
			{
				mOutput.Prefix = null;
			}

			if (!string.IsNullOrEmpty(def.mOutput.Suffix))
			{
				mOutput.Suffix = Transfer.StringToByteArray(def.mOutput.Suffix);
			}
			else
			{
				mOutput.Suffix = null;
			}

			mOutput.CodeType = def.mOutput.CodeType;
			mOutput.CodeLength = def.mOutput.CodeLength;
			mOutput.Emulation = def.mOutput.Keyboard;
			mOutput.EnterWay = def.mOutput.AutoEnter;
			mOutput.EnterChar = def.mOutput.AutoEnterChar;
			mOutput.Delim = def.mOutput.Delim;

			mOutput.WriteValue();
		}

		/// <summary>
		/// The LED duration collapses to 0 or 1000, because the file stores only the on/off flag.
		/// </summary>
		private static void ImportNotification(ReaderDefinition def)
		{
			Notification mNotification = new Notification();

			if (!def.mNotification.LEDEnable)
			{
				mNotification.LedDuration = 0;
			}
			else
			{
				mNotification.LedDuration = 1000;
			}

			mNotification.EnableVibrator = def.mNotification.VibratorEnable;
			mNotification.VibrationTime = def.mNotification.VibratorDuration;
			mNotification.GoodReadBeepType = def.mNotification.BeeperIndex;

			mNotification.WriteValue();
		}

		/// <summary>
		/// Written for every model, with no ReadValue first. The engine gets the file's enable
		/// flag, lengths and both editing options.
		/// </summary>
		private static void ImportCodaBar(ReaderDefinition def)
		{
			CodaBar mCodaBar = new CodaBar(mManager);
			if (def.mSymbology.CodaBarEnable)
			{
				mCodaBar.Enable = Enable_State.TRUE;
			}
			else
			{
				mCodaBar.Enable = Enable_State.FLASE;
			}
			mCodaBar.Length1 = def.mSymbology.CodaBarLength1;
			mCodaBar.Length2 = def.mSymbology.CodaBarLength2;
			mCodaBar.CLSIEditing = def.mSymbology.CodaBarClsiEditing;
			mCodaBar.NOTISEditing = def.mSymbology.CodaBarNotisEditing;

			mCodaBar.WriteValue();
		}

		/// <summary>
		/// Writes only for the eight models that export real Code11 values. MotoSE1524 and
		/// TalvaVelSM1 are skipped, so Import never changes their Code11 settings.
		/// </summary>
		private static void ImportCode11(ReaderDefinition def)
		{
			switch (mManager.getDeviceModule)
			{
				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.MotoSE955:
				case ReaderModule.MotoSE965:
				case ReaderModule.MotoSE965_E:
				case ReaderModule.MotoSE965_I:
				case ReaderModule.MotoMR4750:
				case ReaderModule.IntermecEX25:

					Code11 mData = new Code11(mManager);

					if (def.mSymbology.Code11Enable)
					{
						mData.Enable = Enable_State.TRUE;
					}
					else
					{
						mData.Enable = Enable_State.FLASE;
					}
					mData.Length1 = def.mSymbology.Code11Length1;
					mData.Length2 = def.mSymbology.Code11Length2;
					mData.VerifyCheckDigit = def.mSymbology.Code11NumberOfCheckDigits;
					mData.TransmitCheckDigit = def.mSymbology.Code11TransmitCheckDigit;
					mData.WriteValue();
					break;
			}
		}
		/// <summary>
		/// Enable, lengths and quiet zone are written for every model. Check digit, full ASCII and
		/// the Code32 options are set only for models listed in the switch, and the Code32 options
		/// are not set for IntermecEX25. WriteValue is called whether or not the model matched.
		/// </summary>
		private static void ImportCode39(ReaderDefinition def)
		{
			Code39 data39 = new Code39(mManager);
			if (def.mSymbology.Code39Enable)
			{
				data39.Enable = Enable_State.TRUE;
			}
			else
			{
				data39.Enable = Enable_State.FLASE;
			}
			data39.Length1 = def.mSymbology.Code39Length1;
			data39.Length2 = def.mSymbology.Code39Length2;

			if (def.mSymbology.Code39QuietZone)
			{
				data39.EnableQuietZone = Enable_State.TRUE;
			}
			else
			{
				data39.EnableQuietZone = Enable_State.FLASE;
			}

			switch (mManager.getDeviceModule)
			{
				case ReaderModule.TalvaVelSM1:
					data39.ConvertCode32 = def.mSymbology.Code39ToCode32;
					data39.TransmitCheckDigit = def.mSymbology.Code39TransmitCheckDigit;
					data39.SupportFullAscii = def.mSymbology.Code39FullASCII;
					data39.VerifyCheckDigit = def.mSymbology.Code39CheckDigitVerification;
					data39.Code32Prefix = def.mSymbology.Code39Code32Prefix;
					break;

				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.MotoMR4750:
				case ReaderModule.MotoSE1524:
				case ReaderModule.MotoSE955:
				case ReaderModule.MotoSE965:
				case ReaderModule.MotoSE965_E:
				case ReaderModule.MotoSE965_I:
					if (def.mSymbology.Code39Trioptic)
					{
						data39.EnableTrioptic = Enable_State.TRUE;
					}
					else
					{
						data39.EnableTrioptic = Enable_State.FLASE;
					}
					data39.ConvertCode32 = def.mSymbology.Code39ToCode32;
					data39.TransmitCheckDigit = def.mSymbology.Code39TransmitCheckDigit;
					data39.SupportFullAscii = def.mSymbology.Code39FullASCII;
					data39.VerifyCheckDigit = def.mSymbology.Code39CheckDigitVerification;
					data39.Code32Prefix = def.mSymbology.Code39Code32Prefix;
					break;
				case ReaderModule.IntermecEX25:
					if (def.mSymbology.Code39Trioptic)
					{
						data39.EnableTrioptic = Enable_State.TRUE;
					}
					else
					{
						data39.EnableTrioptic = Enable_State.FLASE;
					}

					data39.TransmitCheckDigit = def.mSymbology.Code39TransmitCheckDigit;
					data39.SupportFullAscii = def.mSymbology.Code39FullASCII;
					data39.VerifyCheckDigit = def.mSymbology.Code39CheckDigitVerification;
					break;
			}

			data39.WriteValue();
		}

		/// <summary>
		/// Written for every model: enable flag and the two lengths, with no ReadValue first.
		/// </summary>
		private static void ImportCode93(ReaderDefinition def)
		{
			Code93 mCode93 = new Code93(mManager);
			if (def.mSymbology.Code93Enable)
			{
				mCode93.Enable = Enable_State.TRUE;
			}
			else
			{
				mCode93.Enable = Enable_State.FLASE;
			}
			mCode93.Length1 = def.mSymbology.Code93Length1;
			mCode93.Length2 = def.mSymbology.Code93Length2;

			mCode93.WriteValue();
		}

		/// <summary>
		/// Writes the Code128 engine object first, then the Code128 affix, then the GS1-128 affix,
		/// each through its own write call. A failure in a later write leaves the earlier ones
		/// already applied.
		/// </summary>
		private static void ImportCode128(ReaderDefinition def)
		{
			#region 基本參數
			Code128 data128 = new Code128(mManager);
			if (def.mSymbology.Code128Enable)
			{
				data128.Code128Enable = Enable_State.TRUE;
			}
			else
			{
				data128.Code128Enable = Enable_State.FLASE;
			}

			if (def.mSymbology.GS1128Enable)
			{
				data128.GS1128Enable = Enable_State.TRUE;
			}
			else
			{
				data128.GS1128Enable = Enable_State.FLASE;
			}

			if (def.mSymbology.ISBT128Enable)
			{
				data128.ISBT128Enable = Enable_State.TRUE;
			}
			else
			{
				data128.ISBT128Enable = Enable_State.FLASE;
			}

			// For models not listed, including the 1D models other than TalvaVelSM1, no ISBT
			// option is assigned before WriteValue.
			switch (mManager.getDeviceModule)
			{
				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.MotoMR4750:
					data128.ISBTConcatenation = def.mSymbology.ISBT128Concatenation;
					data128.ISBTRedundancy = def.mSymbology.ISBT128Redundancy;
					break;

				case ReaderModule.IntermecEX25:
					data128.ISBTConcatenation = def.mSymbology.ISBT128Concatenation;
					break;

				case ReaderModule.TalvaVelSM1:
				case ReaderModule.MotoSR4750:
					//NONE
					break;
			}

			if (def.mSymbology.GS1128EnableFormat)
			{
				data128.GS1128EnableFormat = Enable_State.TRUE;
			}
			else
			{
				data128.GS1128EnableFormat = Enable_State.FLASE;
			}

			// A null or empty mask becomes a null separator, the reverse of ExportCode128's
			// null-to-empty rule.
			if (!string.IsNullOrEmpty(def.mSymbology.GS1128LeftMask))
			{
				data128.LeftSeparator = Transfer.StringToByteArray(def.mSymbology.GS1128LeftMask);
			}
			else
			{
				data128.LeftSeparator = null;
			}
			if (!string.IsNullOrEmpty(def.mSymbology.GS1128RightMask))
			{
				data128.RightSeparator = Transfer.StringToByteArray(def.mSymbology.GS1128RightMask);
			}
			else
			{
				data128.RightSeparator = null;
			}

			// A value of -1 in either length suppresses both assignments. For example, lengths 1
			// and 55 are both written, while -1 and 55 assign neither.
			if (def.mSymbology.Code128Length1 != -1 && def.mSymbology.Code128Length2 != -1)
			{
				data128.Length1 = def.mSymbology.Code128Length1;
				data128.Length2 = def.mSymbology.Code128Length2;
			}

			if (def.mSymbology.Code128QuietZone)
			{
				data128.EnableQuietZone = Enable_State.TRUE;
			}
			else
			{
				data128.EnableQuietZone = Enable_State.FLASE;
			}

			data128.WriteValue();
			#endregion

			#region Code128Affix
			Affix af = new Affix(SymbologyType.SYM_Code128);
			// A null or empty prefix or suffix from the file becomes null on the Affix object
			// before Write, reversing the empty strings that ExportCode128 saves.
			if (!string.IsNullOrEmpty(def.mSymbology.Code128Prefix))
			{
				af.Prefix = Transfer.StringToByteArray(def.mSymbology.Code128Prefix);
			}
			else
			{
				af.Prefix = null;
			}

			if (!string.IsNullOrEmpty(def.mSymbology.Code128Suffix))
			{
				af.Suffix = Transfer.StringToByteArray(def.mSymbology.Code128Suffix);
			}
			else
			{
				af.Suffix = null;
			}
			af.Write();
			#endregion

			#region GS1128Affix
			Affix af2 = new Affix(SymbologyType.SYM_GS1128);
			if (!string.IsNullOrEmpty(def.mSymbology.GS1128Prefix))
			{
				af2.Prefix = Transfer.StringToByteArray(def.mSymbology.GS1128Prefix);
			}
			else
			{
				af2.Prefix = null;
			}

			if (!string.IsNullOrEmpty(def.mSymbology.GS1128Suffix))
			{
				af2.Suffix = Transfer.StringToByteArray(def.mSymbology.GS1128Suffix);
			}
			else
			{
				af2.Suffix = null;
			}
			af2.Write();
			#endregion
		}
		/// <summary>
		/// Writes only for the seven models that exported the flag from the engine; the other three
		/// models are left untouched.
		/// </summary>
		private static void ImportChinese25(ReaderDefinition def)
		{
			switch (mManager.getDeviceModule)
			{
				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.MotoSE955:
				case ReaderModule.MotoSE965:
				case ReaderModule.MotoSE965_E:
				case ReaderModule.MotoSE965_I:
				case ReaderModule.MotoMR4750:
					Chinese2Of5 mData = new Chinese2Of5(mManager);
					if (def.mSymbology.Chinese25Enable)
					{
						mData.Enable = Enable_State.TRUE;
					}
					else
					{
						mData.Enable = Enable_State.FLASE;
					}
					mData.WriteValue();
					break;
			}
		}

		/// <summary>
		/// Written for every model: enable flag and both lengths.
		/// </summary>
		private static void ImportIndustrial25(ReaderDefinition def)
		{
			Industrial2Of5 mIndustrial25 = new Industrial2Of5(mManager);
			if (def.mSymbology.Industrial25Enable)
			{
				mIndustrial25.Enable = Enable_State.TRUE;
			}
			else
			{
				mIndustrial25.Enable = Enable_State.FLASE;
			}
			mIndustrial25.Length1 = def.mSymbology.Industrial25Length1;
			mIndustrial25.Length2 = def.mSymbology.Industrial25Length2;

			mIndustrial25.WriteValue();
		}

		/// <summary>
		/// The only symbology import that calls ReadValue before assigning. Properties not set
		/// here, such as SecurityLevel on MotoSE4500, therefore keep the engine's current values.
		/// </summary>
		private static void ImportInterleaved25(ReaderDefinition def)
		{
			Interleaved2Of5 mInterleaved = new Interleaved2Of5(mManager);
			mInterleaved.ReadValue();
			if (def.mSymbology.Interleaved25Enable)
			{
				mInterleaved.Enable = Enable_State.TRUE;
			}
			else
			{
				mInterleaved.Enable = Enable_State.FLASE;
			}
			mInterleaved.Length1 = def.mSymbology.Interleaved25Length1;
			mInterleaved.Length2 = def.mSymbology.Interleaved25Length2;
			mInterleaved.TransmitCheckDigit = def.mSymbology.Interleaved25TransmitCheckDigit;
			mInterleaved.ConvertEAN13 = def.mSymbology.Interleaved25ConvertToEAN13;
			mInterleaved.VerifyCheckDigit = def.mSymbology.Interleaved25CheckDigitVerification;

			if (def.mSymbology.Interleaved25QuietZone)
			{
				mInterleaved.EnableQuietZone = Enable_State.TRUE;
			}
			else
			{
				mInterleaved.EnableQuietZone = Enable_State.FLASE;
			}

			switch (mManager.getDeviceModule)
			{
				case ReaderModule.MotoSE4507:
				case ReaderModule.MotoMR4750:
					mInterleaved.SecurityLevel = def.mSymbology.Interleaved25SecurityLevel;
					break;
			}

			mInterleaved.WriteValue();
		}

		/// <summary>
		/// The 2D group receives all six Matrix 2 of 5 settings. IntermecEX25 receives only enable
		/// and lengths, matching what ExportMatrix25 reads from it. The 1D models are skipped.
		/// </summary>
		private static void ImportMatrix25(ReaderDefinition def)
		{
			switch (mManager.getDeviceModule)
			{
				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.MotoMR4750:
					Matrix2Of5 mMatrix = new Matrix2Of5(mManager);
					if (def.mSymbology.Matrix25Enable)
					{
						mMatrix.Enable = Enable_State.TRUE;
					}
					else
					{
						mMatrix.Enable = Enable_State.FLASE;
					}
					mMatrix.Length1 = def.mSymbology.Matrix25Length1;
					mMatrix.Length2 = def.mSymbology.Matrix25Length2;
					mMatrix.Redundancy = def.mSymbology.Matrix25Redundancy;
					mMatrix.TransmitCheckDigit = def.mSymbology.Matrix25TransmitCheckDigit;
					mMatrix.VerifyCheckDigit = def.mSymbology.Matrix25CheckDigitVerification;
					mMatrix.WriteValue();
					break;

				case ReaderModule.IntermecEX25:
					Matrix2Of5 mData = new Matrix2Of5(mManager);
					if (def.mSymbology.Matrix25Enable)
					{
						mData.Enable = Enable_State.TRUE;
					}
					else
					{
						mData.Enable = Enable_State.FLASE;
					}
					mData.Length1 = def.mSymbology.Matrix25Length1;
					mData.Length2 = def.mSymbology.Matrix25Length2;
					mData.WriteValue();
					break;
			}
		}

		/// <summary>
		/// Written for every model, including the check-digit algorithm that ExportMSI saves as a
		/// constant for IntermecEX25.
		/// </summary>
		private static void ImportMSI(ReaderDefinition def)
		{
			MSI mMSI = new MSI(mManager);
			if (def.mSymbology.MSIEnable)
			{
				mMSI.Enable = Enable_State.TRUE;
			}
			else
			{
				mMSI.Enable = Enable_State.FLASE;
			}
			mMSI.Length1 = def.mSymbology.MSILength1;
			mMSI.Length2 = def.mSymbology.MSILength2;
			mMSI.TransmitCheckDigit = def.mSymbology.MSITransmitCheckDigit;
			mMSI.CheckDigitAlgorithm = def.mSymbology.MSICheckDigitAlgorithm;
			mMSI.VerifyCheckDigit = def.mSymbology.MSICheckDigitVerification;

			mMSI.WriteValue();
		}

		/// <summary>
		/// Only the 2D group and IntermecEX25 get composite writes. IntermecEX25 receives only the
		/// CC-A/B and CC-C enables.
		/// </summary>
		private static void ImportComposite(ReaderDefinition def)
		{
			switch (mManager.getDeviceModule)
			{
				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.MotoMR4750:
					Composite mComposite = new Composite(mManager);
					if (def.mSymbology.CompositeABEnable)
					{
						mComposite.EnableCc_AB = Enable_State.TRUE;
					}
					else
					{
						mComposite.EnableCc_AB = Enable_State.FLASE;
					}
					if (def.mSymbology.CompositeCEnable)
					{
						mComposite.EnableCc_C = Enable_State.TRUE;
					}
					else
					{
						mComposite.EnableCc_C = Enable_State.FLASE;
					}
					if (def.mSymbology.CompositeTLC39Enable)
					{
						mComposite.EnableTlc39 = Enable_State.TRUE;
					}
					else
					{
						mComposite.EnableTlc39 = Enable_State.FLASE;
					}
					mComposite.EmulationMode = def.mSymbology.CompositeEmulationMode;
					mComposite.UpcMode = def.mSymbology.CompositeUpcMode;
					mComposite.WriteValue();
					break;

				case ReaderModule.IntermecEX25:
					Composite mData = new Composite(mManager);
					if (def.mSymbology.CompositeABEnable)
					{
						mData.EnableCc_AB = Enable_State.TRUE;
					}
					else
					{
						mData.EnableCc_AB = Enable_State.FLASE;
					}

					if (def.mSymbology.CompositeCEnable)
					{
						mData.EnableCc_C = Enable_State.TRUE;
					}
					else
					{
						mData.EnableCc_C = Enable_State.FLASE;
					}
					mData.WriteValue();
					break;
			}
		}

		/// <summary>
		/// UK postal enable and the UK transmit flag are written only for the 2D group.
		/// IntermecEX25 gets the other five enables and the US transmit flag. The 1D models are
		/// skipped.
		/// </summary>
		private static void ImportPostal(ReaderDefinition def)
		{
			switch (mManager.getDeviceModule)
			{
				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.MotoMR4750:
					PostalCode postalcode = new PostalCode(mManager);
					if (def.mSymbology.PostalCodeAustralianPostalEnable)
					{
						postalcode.EnableAustralianPostal = Enable_State.TRUE;
					}
					else
					{
						postalcode.EnableAustralianPostal = Enable_State.FLASE;
					}
					if (def.mSymbology.PostalCodeDutchPostalEnable)
					{
						postalcode.EnableDutchPostal = Enable_State.TRUE;
					}
					else
					{
						postalcode.EnableDutchPostal = Enable_State.FLASE;
					}
					if (def.mSymbology.PostalCodeUsPostnetEnable)
					{
						postalcode.EnableUSPostnet = Enable_State.TRUE;
					}
					else
					{
						postalcode.EnableUSPostnet = Enable_State.FLASE;
					}
					if (def.mSymbology.PostalCodeUsPlanetEnable)
					{
						postalcode.EnableUSPlanet = Enable_State.TRUE;
					}
					else
					{
						postalcode.EnableUSPlanet = Enable_State.FLASE;
					}
					if (def.mSymbology.PostalCodeJapanPostalEnable)
					{
						postalcode.EnableJapanPostal = Enable_State.TRUE;
					}
					else
					{
						postalcode.EnableJapanPostal = Enable_State.FLASE;
					}

					if (def.mSymbology.PostalCodeUkPostalEnable)
					{
						postalcode.EnableUKPostal = Enable_State.TRUE;
					}
					else
					{
						postalcode.EnableUKPostal = Enable_State.FLASE;
					}
					postalcode.setTransmitCheckDigit(PostalCode.PostalType.UK_Postal, def.mSymbology.PostalCodeTransmitUkCheckDigit);
					postalcode.setTransmitCheckDigit(PostalCode.PostalType.US_Planet, def.mSymbology.PostalCodeTransmitUsCheckDigit);
					postalcode.WriteValue();
					break;

				case ReaderModule.IntermecEX25:
					PostalCode mData = new PostalCode(mManager);
					if (def.mSymbology.PostalCodeAustralianPostalEnable)
					{
						mData.EnableAustralianPostal = Enable_State.TRUE;
					}
					else
					{
						mData.EnableAustralianPostal = Enable_State.FLASE;
					}
					if (def.mSymbology.PostalCodeDutchPostalEnable)
					{
						mData.EnableDutchPostal = Enable_State.TRUE;
					}
					else
					{
						mData.EnableDutchPostal = Enable_State.FLASE;
					}
					if (def.mSymbology.PostalCodeUsPostnetEnable)
					{
						mData.EnableUSPostnet = Enable_State.TRUE;
					}
					else
					{
						mData.EnableUSPostnet = Enable_State.FLASE;
					}
					if (def.mSymbology.PostalCodeUsPlanetEnable)
					{
						mData.EnableUSPlanet = Enable_State.TRUE;
					}
					else
					{
						mData.EnableUSPlanet = Enable_State.FLASE;
					}
					if (def.mSymbology.PostalCodeJapanPostalEnable)
					{
						mData.EnableJapanPostal = Enable_State.TRUE;
					}
					else
					{
						mData.EnableJapanPostal = Enable_State.FLASE;
					}

					mData.setTransmitCheckDigit(PostalCode.PostalType.US_Planet, def.mSymbology.PostalCodeTransmitUsCheckDigit);
					mData.WriteValue();
					break;
			}
		}
		/// <summary>
		/// The three DataBar enables are written for every model. ConvertUpcEan is assigned only
		/// for the Moto models, matching ExportGS1DataBar.
		/// </summary>
		private static void ImportGS1DataBar(ReaderDefinition def)
		{
			GS1_DataBar mGS1 = new GS1_DataBar(mManager);
			if (def.mSymbology.GS1DataBarEnableOmndirectional)
			{
				mGS1.EnableOmndirectional = Enable_State.TRUE;
			}
			else
			{
				mGS1.EnableOmndirectional = Enable_State.FLASE;
			}
			if (def.mSymbology.GS1DataBarEnableLimited)
			{
				mGS1.EnableLimited = Enable_State.TRUE;
			}
			else
			{
				mGS1.EnableLimited = Enable_State.FLASE;
			}
			if (def.mSymbology.GS1DataBarEnableExpanded)
			{
				mGS1.EnableExpanded = Enable_State.TRUE;
			}
			else
			{
				mGS1.EnableExpanded = Enable_State.FLASE;
			}

			switch (mManager.getDeviceModule)
			{
				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.MotoSE1524:
				case ReaderModule.MotoSE955:
				case ReaderModule.MotoSE965:
				case ReaderModule.MotoSE965_E:
				case ReaderModule.MotoSE965_I:
				case ReaderModule.MotoMR4750:
					mGS1.ConvertUpcEan = def.mSymbology.GS1DataBarConvertToUpcEan;
					break;
			}
			mGS1.WriteValue();
		}

		/// <summary>
		/// The EAN-8 and EAN-13 enables go to every model. The switch adds model-specific options:
		/// IntermecEX25 gets only ISSN and EAN-13 check-digit transmission, and the 2D group gets
		/// no SecurityLevel.
		/// </summary>
		private static void ImportEAN(ReaderDefinition def)
		{
			Ean mEAN = new Ean(mManager);
			if (def.mSymbology.Ean8Enable)
			{
				mEAN.Ean8Enable = Enable_State.TRUE;
			}
			else
			{
				mEAN.Ean8Enable = Enable_State.FLASE;
			}
			if (def.mSymbology.Ean13Enable)
			{
				mEAN.Ean13Enable = Enable_State.TRUE;
			}
			else
			{
				mEAN.Ean13Enable = Enable_State.FLASE;
			}

			switch (mManager.getDeviceModule)
			{
				case ReaderModule.TalvaVelSM1:
					if (def.mSymbology.BooklandEanEnable)
					{
						mEAN.BooklandEnable = Enable_State.TRUE;
					}
					else
					{
						mEAN.BooklandEnable = Enable_State.FLASE;
					}
					mEAN.Redundancy = def.mSymbology.EanSupplementalsRedundancy;
					mEAN.AddonOption = def.mSymbology.EanDecodeSupplementals;
					mEAN.Extend = def.mSymbology.Ean8Extend;
					mEAN.SecurityLevel = def.mSymbology.EanSecurityLevel;
					mEAN.ISBNFormat = def.mSymbology.EanBooklandISBNFormat;
					mEAN.Ean13TransmitCheckDigit = def.mSymbology.Ean13TransmitCheckDigit;
					break;

				case ReaderModule.MotoSE955:
				case ReaderModule.MotoSE965:
				case ReaderModule.MotoSE965_E:
				case ReaderModule.MotoSE965_I:
					if (def.mSymbology.BooklandEanEnable)
					{
						mEAN.BooklandEnable = Enable_State.TRUE;
					}
					else
					{
						mEAN.BooklandEnable = Enable_State.FLASE;
					}
					mEAN.Redundancy = def.mSymbology.EanSupplementalsRedundancy;
					mEAN.AddonOption = def.mSymbology.EanDecodeSupplementals;
					mEAN.CouponExtend = def.mSymbology.EanCouponExtendedCode;
					mEAN.Extend = def.mSymbology.Ean8Extend;
					mEAN.SecurityLevel = def.mSymbology.EanSecurityLevel;
					mEAN.ISBNFormat = def.mSymbology.EanBooklandISBNFormat;
					mEAN.Ean13TransmitCheckDigit = def.mSymbology.Ean13TransmitCheckDigit;
					break;

				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.MotoMR4750:
					if (def.mSymbology.BooklandEanEnable)
					{
						mEAN.BooklandEnable = Enable_State.TRUE;
					}
					else
					{
						mEAN.BooklandEnable = Enable_State.FLASE;
					}
					mEAN.Redundancy = def.mSymbology.EanSupplementalsRedundancy;
					mEAN.AddonOption = def.mSymbology.EanDecodeSupplementals;
					mEAN.CouponExtend = def.mSymbology.EanCouponExtendedCode;
					mEAN.Extend = def.mSymbology.Ean8Extend;
					mEAN.ISBNFormat = def.mSymbology.EanBooklandISBNFormat;
					mEAN.EnableIssnEan = def.mSymbology.IssnEanEnable;
					mEAN.Ean13TransmitCheckDigit = def.mSymbology.Ean13TransmitCheckDigit;
					break;

				case ReaderModule.MotoSE1524:
					if (def.mSymbology.BooklandEanEnable)
					{
						mEAN.BooklandEnable = Enable_State.TRUE;
					}
					else
					{
						mEAN.BooklandEnable = Enable_State.FLASE;
					}
					mEAN.Redundancy = def.mSymbology.EanSupplementalsRedundancy;
					mEAN.AddonOption = def.mSymbology.EanDecodeSupplementals;
					mEAN.CouponExtend = def.mSymbology.EanCouponExtendedCode;
					mEAN.Extend = def.mSymbology.Ean8Extend;
					mEAN.SecurityLevel = def.mSymbology.EanSecurityLevel;
					mEAN.Ean13TransmitCheckDigit = def.mSymbology.Ean13TransmitCheckDigit;
					break;

				case ReaderModule.IntermecEX25:
					mEAN.EnableIssnEan = def.mSymbology.IssnEanEnable;
					mEAN.Ean13TransmitCheckDigit = def.mSymbology.Ean13TransmitCheckDigit;
					break;
			}
			mEAN.WriteValue();
		}

		/// <summary>
		/// UPC-E1 enable, preamble and check digit are written only for the three listed model
		/// groups, not IntermecEX25, and the 2D group gets no SecurityLevel. The UPC-A and UPC-E
		/// settings after the switch go to every model.
		/// </summary>
		private static void ImportUPC(ReaderDefinition def)
		{
			//UPC_Config
			UPC mUPC = new UPC(mManager);
			if (def.mSymbology.UpcAEnable)
			{
				mUPC.EnableUpcA = Enable_State.TRUE;
			}
			else
			{
				mUPC.EnableUpcA = Enable_State.FLASE;
			}
			if (def.mSymbology.UpcEEnable)
			{
				mUPC.EnableUpcE = Enable_State.TRUE;
			}
			else
			{
				mUPC.EnableUpcE = Enable_State.FLASE;
			}

			switch (mManager.getDeviceModule)
			{
				case ReaderModule.TalvaVelSM1:
					if (def.mSymbology.UpcE1Enable)
					{
						mUPC.EnableUpcE1 = Enable_State.TRUE;
					}
					else
					{
						mUPC.EnableUpcE1 = Enable_State.FLASE;
					}
					mUPC.setPreamble(UPC.UpcType.UPC_E1, def.mSymbology.UpcE1Preamble);
					mUPC.setTransmitCheckDigit(UPC.UpcType.UPC_E1, def.mSymbology.UpcE1TransmitCheckDigit);
					mUPC.Redundancy = def.mSymbology.UpcSupplementalsRedundancy;
					mUPC.AddonOption = def.mSymbology.UpcDecodeSupplementals;
					mUPC.SupportUpcE1ConvertToA = def.mSymbology.UpcConvertUPCE1ToA;
					mUPC.SecurityLevel = def.mSymbology.UpcEanSecurityLevel;
					break;

				case ReaderModule.MotoSE955:
				case ReaderModule.MotoSE1524:
				case ReaderModule.MotoSE965:
				case ReaderModule.MotoSE965_E:
				case ReaderModule.MotoSE965_I:
					if (def.mSymbology.UpcE1Enable)
					{
						mUPC.EnableUpcE1 = Enable_State.TRUE;
					}
					else
					{
						mUPC.EnableUpcE1 = Enable_State.FLASE;
					}
					mUPC.setPreamble(UPC.UpcType.UPC_E1, def.mSymbology.UpcE1Preamble);
					mUPC.setTransmitCheckDigit(UPC.UpcType.UPC_E1, def.mSymbology.UpcE1TransmitCheckDigit);
					mUPC.Redundancy = def.mSymbology.UpcSupplementalsRedundancy;
					mUPC.CouponExtend = def.mSymbology.UpcCouponExtendedCode;
					mUPC.AddonOption = def.mSymbology.UpcDecodeSupplementals;
					mUPC.SupportUpcE1ConvertToA = def.mSymbology.UpcConvertUPCE1ToA;
					mUPC.SecurityLevel = def.mSymbology.UpcEanSecurityLevel;
					break;

				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.MotoMR4750:
					if (def.mSymbology.UpcE1Enable)
					{
						mUPC.EnableUpcE1 = Enable_State.TRUE;
					}
					else
					{
						mUPC.EnableUpcE1 = Enable_State.FLASE;
					}
					mUPC.setPreamble(UPC.UpcType.UPC_E1, def.mSymbology.UpcE1Preamble);
					mUPC.setTransmitCheckDigit(UPC.UpcType.UPC_E1, def.mSymbology.UpcE1TransmitCheckDigit);
					mUPC.Redundancy = def.mSymbology.UpcSupplementalsRedundancy;
					mUPC.CouponExtend = def.mSymbology.UpcCouponExtendedCode;
					mUPC.AddonOption = def.mSymbology.UpcDecodeSupplementals;
					mUPC.SupportUpcE1ConvertToA = def.mSymbology.UpcConvertUPCE1ToA;
					break;
			}
			if (def.mSymbology.UpcConvertUpcAToEan13)
			{
				mUPC.UpcAConvertToEan13 = Enable_State.TRUE;
			}
			else
			{
				mUPC.UpcAConvertToEan13 = Enable_State.FLASE;
			}
			mUPC.setPreamble(UPC.UpcType.UPC_A, def.mSymbology.UpcAPreamble);
			mUPC.setPreamble(UPC.UpcType.UPC_E, def.mSymbology.UpcEPreamble);
			mUPC.setTransmitCheckDigit(UPC.UpcType.UPC_A, def.mSymbology.UpcATransmitCheckDigit);
			mUPC.setTransmitCheckDigit(UPC.UpcType.UPC_E, def.mSymbology.UpcETransmitCheckDigit);
			mUPC.SupportUpcEConvertToA = def.mSymbology.UpcConvertUPCEtoA;

			if (def.mSymbology.UpcQuietZone)
			{
				mUPC.EnableQuietZone = Enable_State.TRUE;
			}
			else
			{
				mUPC.EnableQuietZone = Enable_State.FLASE;
			}

			mUPC.WriteValue();
		}

		/// <summary>
		/// The 2D group gets all seven enables, three inverse settings, mirror decoding and Code128
		/// emulation. IntermecEX25 gets six enables without MicroQR and no inverse settings. The 1D
		/// models, whose export fixed these values, are skipped.
		/// </summary>
		private static void ImportSymbologies2D(ReaderDefinition def)
		{
			ReaderModule ReaderId = mManager.getDeviceModule;
			switch (ReaderId)
			{
				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.MotoMR4750:
					Symbologies_2D mSymbologies = new Symbologies_2D(mManager);
					if (def.mSymbology.AzTechEnable)
					{
						mSymbologies.AztecEnable = Enable_State.TRUE;
					}
					else
					{
						mSymbologies.AztecEnable = Enable_State.FLASE;
					}
					if (def.mSymbology.DataMatrixEnable)
					{
						mSymbologies.DataMatrixEnable = Enable_State.TRUE;
					}
					else
					{
						mSymbologies.DataMatrixEnable = Enable_State.FLASE;
					}
					if (def.mSymbology.MaxiCodeEnable)
					{
						mSymbologies.MaxiCodeEnable = Enable_State.TRUE;
					}
					else
					{
						mSymbologies.MaxiCodeEnable = Enable_State.FLASE;
					}
					if (def.mSymbology.MicroPDF417Enable)
					{
						mSymbologies.MicroPDF417Enable = Enable_State.TRUE;
					}
					else
					{
						mSymbologies.MicroPDF417Enable = Enable_State.FLASE;
					}
					if (def.mSymbology.MicroQREnable)
					{
						mSymbologies.MicroQREnable = Enable_State.TRUE;
					}
					else
					{
						mSymbologies.MicroQREnable = Enable_State.FLASE;
					}
					if (def.mSymbology.PDF417Enable)
					{
						mSymbologies.PDF417Enable = Enable_State.TRUE;
					}
					else
					{
						mSymbologies.PDF417Enable = Enable_State.FLASE;
					}
					if (def.mSymbology.QRCodeEnable)
					{
						mSymbologies.QRCodeEnable = Enable_State.TRUE;
					}
					else
					{
						mSymbologies.QRCodeEnable = Enable_State.FLASE;
					}

					mSymbologies.SetInverse(Symbologies_2D.SymbologyType.Barcode_qrCode, def.mSymbology.QRCodeInverse);
					mSymbologies.SetInverse(Symbologies_2D.SymbologyType.Barcode_dataMatrix, def.mSymbology.DataMatrixInverse);
					mSymbologies.SetInverse(Symbologies_2D.SymbologyType.Barcode_azTech, def.mSymbology.AzTechInverse);
					mSymbologies.DecodeMirrorImages = def.mSymbology.DecodeMirrorImages;
					mSymbologies.EmulationCode128 = def.mSymbology.Code128Emulation;
					mSymbologies.WriteValue();
					break;

				case ReaderModule.IntermecEX25:
					Symbologies_2D mData = new Symbologies_2D(mManager);
					if (def.mSymbology.AzTechEnable)
					{
						mData.AztecEnable = Enable_State.TRUE;
					}
					else
					{
						mData.AztecEnable = Enable_State.FLASE;
					}
					if (def.mSymbology.DataMatrixEnable)
					{
						mData.DataMatrixEnable = Enable_State.TRUE;
					}
					else
					{
						mData.DataMatrixEnable = Enable_State.FLASE;
					}
					if (def.mSymbology.MaxiCodeEnable)
					{
						mData.MaxiCodeEnable = Enable_State.TRUE;
					}
					else
					{
						mData.MaxiCodeEnable = Enable_State.FLASE;
					}
					if (def.mSymbology.MicroPDF417Enable)
					{
						mData.MicroPDF417Enable = Enable_State.TRUE;
					}
					else
					{
						mData.MicroPDF417Enable = Enable_State.FLASE;
					}
					if (def.mSymbology.QRCodeEnable)
					{
						mData.QRCodeEnable = Enable_State.TRUE;
					}
					else
					{
						mData.QRCodeEnable = Enable_State.FLASE;
					}
					if (def.mSymbology.PDF417Enable)
					{
						mData.PDF417Enable = Enable_State.TRUE;
					}
					else
					{
						mData.PDF417Enable = Enable_State.FLASE;
					}
					mData.DecodeMirrorImages = def.mSymbology.DecodeMirrorImages;
					mData.EmulationCode128 = def.mSymbology.Code128Emulation;
					mData.WriteValue();
					break;
			}
		}

		/// <summary>
		/// Written for every model with no ReadValue first: replacement character, mode and
		/// replacement string.
		/// </summary>
		private static void ImportSeparator(ReaderDefinition def)
		{
			SeparatorChar mSeparator = new SeparatorChar(mManager);

			mSeparator.Character = def.mSymbology.SeparatorReplaceChar;
			mSeparator.Enable = def.mSymbology.SeparatorMode;
			mSeparator.CharacterGroup = def.mSymbology.SeparatorReplaceString;
			mSeparator.WriteValue();
		}

		/// <summary>
		/// Only the 2D group receives the Korean 3 of 5 flag.
		/// </summary>
		private static void ImportKorean35(ReaderDefinition def)
		{
			switch (mManager.getDeviceModule)
			{
				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.MotoMR4750:
					Korean3Of5 mData = new Korean3Of5(mManager);
					if (def.mSymbology.Korean3Of5Enable)
					{
						mData.Enable = Enable_State.TRUE;
					}
					else
					{
						mData.Enable = Enable_State.FLASE;
					}

					mData.WriteValue();
					break;
			}
		}

		/// <summary>
		/// Only the 2D group receives the numeric InverseEnable value.
		/// </summary>
		private static void ImportInverse(ReaderDefinition def)
		{
			switch (mManager.getDeviceModule)
			{
				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.MotoMR4750:
					Inverse mInverse = new Inverse(mManager);
					mInverse.Enable = def.mSymbology.InverseEnable;
					mInverse.WriteValue();
					break;
			}
		}

		/// <summary>
		/// Each branch reads the engine object first, so only the listed properties change.
		/// IntermecEX25 gets decode mode and search area, the MotoSE965 group gets adaptive
		/// scanning, and the 2D group gets the illumination power level. TalvaVelSM1, MotoSE955 and
		/// MotoSE1524 get no write.
		/// </summary>
		private static void ImportExtend(ReaderDefinition def)
		{
			switch (mManager.getDeviceModule)
			{
				case ReaderModule.IntermecEX25:
					ConfigureExtend imagerData = new ConfigureExtend(mManager);
					imagerData.ReadValue();

					imagerData.DecodeMode = def.mPreference.ImagerDecodeMode;
					imagerData.SearchArea = def.mPreference.Initial1DSearchArea;


					imagerData.WriteValue();
					break;

				case ReaderModule.MotoSE965:
				case ReaderModule.MotoSE965_E:
				case ReaderModule.MotoSE965_I:
					ConfigureExtend mExtend = new ConfigureExtend(mManager);
					mExtend.ReadValue();

					if (def.mPreference.AdaptiveScanning)
					{
						mExtend.AdaptiveScanning = Enable_State.TRUE;
					}
					else
					{
						mExtend.AdaptiveScanning = Enable_State.FLASE;
					}
					mExtend.WriteValue();
					break;

				case ReaderModule.MotoSE4500:
				case ReaderModule.MotoSE4507:
				case ReaderModule.MotoMR4750:
					ConfigureExtend mData = new ConfigureExtend(mManager);
					mData.ReadValue();

					mData.IlluminationPowerLevel = def.mPreference.IIlluminationPowerLevel;
					mData.WriteValue();
					break;
			}
		}

		/// <summary>
		/// Writes the Plessey settings only when the model is IntermecEX25.
		/// </summary>
		private static void ImportPlessey(ReaderDefinition def)
		{
			ReaderModule ReaderId = mManager.getDeviceModule;
			if (ReaderId != ReaderModule.IntermecEX25)//ONLY LT1300/LT2300 SUPPORT
			{
				return;
			}
			Plessey mPlessey = new Plessey(mManager);

			if (def.mSymbology.PlesseyEnable)
			{
				mPlessey.Enable = Enable_State.TRUE;
			}
			else
			{
				mPlessey.Enable = Enable_State.FLASE;
			}

			mPlessey.Length1 = def.mSymbology.PlesseyLength1;
			mPlessey.Length2 = def.mSymbology.PlesseyLength2;
			mPlessey.TransmitCheckDigit = def.mSymbology.PlesseyTransmitCheckDigit;
			mPlessey.UnconventionalStop = def.mSymbology.PlesseyUnconventionalStop;

			mPlessey.WriteValue();
		}

		/// <summary>
		/// Writes the Telepen settings only when the model is IntermecEX25.
		/// </summary>
		private static void ImportTelepen(ReaderDefinition def)
		{
			ReaderModule ReaderId = mManager.getDeviceModule;
			if (ReaderId != ReaderModule.IntermecEX25)//ONLY LT1300/LT2300 SUPPORT
			{
				return;
			}
			Telepen mTelepen = new Telepen(mManager);

			if (def.mSymbology.TelepenEnable)
			{
				mTelepen.Enable = Enable_State.TRUE;
			}
			else
			{
				mTelepen.Enable = Enable_State.FLASE;
			}

			mTelepen.Length1 = def.mSymbology.TelepenLength1;
			mTelepen.Length2 = def.mSymbology.TelepenLength2;
			mTelepen.Format = def.mSymbology.TelepenFormat;

			mTelepen.WriteValue();
		}
	}
}
