/*
 * Keeps a scanner's UPC family decoder settings as driver-format ints: enables, add-on handling,
 * preambles, check digit transmission, conversion to UPC-A, quiet zone and UPC-A to EAN-13
 * conversion. Properties and the per-type get/set methods edit the fields. ReadValue and
 * WriteValue pass the fields by reference to one main driver call, chosen by device module (a 1D
 * or a 2D block) and by platform (CE or Windows Mobile). After that call, IOControl tries two
 * optional calls, one for the quiet zone and one for EAN-13 conversion. If either throws, only its
 * setting reports NotSupport and the transfer still goes on. The return value combines the main
 * call's code with the last driver code.
 */
using System;

using TaltaTo.Mobile.Utility;

namespace TaltaTo.Reader.Barcode
{
    /// <summary>
    /// The fields hold raw driver ints. The Enable_State properties map values other than 0 and 1
    /// to NotSupport, and the bool accessors treat any nonzero value as true.
    /// </summary>
    public class UPC : Symbology
    {
        /// <summary>
        /// Picks a field in the per-type preamble and check digit accessors. The numeric values are
        /// only compared, never passed to the driver.
        /// </summary>
        public enum UpcType
        {
            UPC_A = 0,
            UPC_E = 1,
            UPC_E1 = 2
        }

        /// <summary>
        /// Preamble values for setPreamble, which stores any int, so these are not enforced.
        /// </summary>
        public const int None = 0x0, SystemNumber = 0x01, SystemNumberAndCountryCode = 0x02;
        /// <summary>
        /// Levels for SecurityLevel, whose setter stores any int without checking this range.
        /// </summary>
        public const int SecurityLevel0 = 0x0, SecurityLevel1 = 0x1, SecurityLevel2 = 0x2, SecurityLevel3 = 0x3;
        /// <summary>
        /// Values for AddonOption, which are also stored unchecked.
        /// </summary>
        public const int IgnoreAddon = 0x0, DecodeWithAddon = 0x01, AutoDiscriminate = 0x02;

        /// <summary>
        /// Both the 1D and the 2D driver calls take these fields by reference, so a Read leaves the
        /// device's values here. Before the first Read they are all 0; Redundancy, for instance,
        /// then reads 0 although its setter accepts only 2 to 30.
        /// </summary>
        private int _enableUPC_A, _enableUPC_E, _enableUPC_E1, _UPC_EAN_JAN_decodeSupplementals, _UPC_EAN_JAN_supplementalsRedundancy;
        private int _transmitUPC_AcheckDigit, _transmitUPC_EcheckDigit, _transmitUPC_E1checkDigit;
        private int _preambleUPC_A, _preambleUPC_E, _preambleUPC_E1;
        private int _convertUPC_EtoA, _convertUPC_E1ToA, _uccCouponExtendedCode;
        /// <summary>
        /// Only the Upc_1D_SE955 calls pass this field. The 2D calls leave it out.
        /// </summary>
        private int _upcEanSecurityLevel;
        /// <summary>
        /// Exchanged by the optional QuietZone call. It is set to -1 when that call throws, and
        /// EnableQuietZone reports -1 as NotSupport.
        /// </summary>
        private int _quietzone;

        /// <summary>
        /// One-element status slot for EAN-13 conversion. It starts at the enum's default value and
        /// is only ever set to NotSupport, when the Symbologies_Extend call throws, so once set it
        /// stays that way for the life of the object.
        /// </summary>
        private Enable_State[] mStatus;
        /// <summary>
        /// Exchanged only through Symbologies_Extend, not through the main UPC call.
        /// </summary>
        private int _convertEan13;


        /// <summary>
        /// Captures the platform id and module for IOControl and allocates mStatus, which
        /// UpcAConvertToEan13 indexes even before any I/O.
        /// </summary>
        public UPC(ReaderManager manager)
            : base()
        {
            id = Platform.GetID();
            mModule = manager.getDeviceModule;
            mStatus = new Enable_State[1];
        }

        /// <summary>
        /// 0 reads as FLASE, 1 as TRUE and any other driver value as NotSupport. Assigning
        /// NotSupport changes nothing, and a change reaches the scanner only through WriteValue.
        /// </summary>
        public Enable_State EnableUpcA
        {
            get
            {
                switch (_enableUPC_A)
                {
                    case 0:
                        return Enable_State.FLASE;

                    case 1:
                        return Enable_State.TRUE;
                }
                return Enable_State.NotSupport;
            }
            set
            {
                switch (value)
                {
                    case Enable_State.FLASE:
                        _enableUPC_A = 0;
                        break;
                    case Enable_State.TRUE:
                        _enableUPC_A = 1;
                        break;
                }
            }
        }

        /// <summary>
        /// Same mapping for _enableUPC_E.
        /// </summary>
        public Enable_State EnableUpcE
        {
            get
            {
                switch (_enableUPC_E)
                {
                    case 0:
                        return Enable_State.FLASE;

                    case 1:
                        return Enable_State.TRUE;
                }
                return Enable_State.NotSupport;
            }
            set
            {
                switch (value)
                {
                    case Enable_State.FLASE:
                        _enableUPC_E = 0;
                        break;
                    case Enable_State.TRUE:
                        _enableUPC_E = 1;
                        break;
                }
            }
        }

        /// <summary>
        /// Same mapping for _enableUPC_E1.
        /// </summary>
        public Enable_State EnableUpcE1
        {
            get
            {
                switch (_enableUPC_E1)
                {
                    case 0:
                        return Enable_State.FLASE;

                    case 1:
                        return Enable_State.TRUE;
                }
                return Enable_State.NotSupport;
            }
            set
            {
                switch (value)
                {
                    case Enable_State.FLASE:
                        _enableUPC_E1 = 0;
                        break;
                    case Enable_State.TRUE:
                        _enableUPC_E1 = 1;
                        break;
                }
            }
        }

        /// <summary>
        /// -Set : 0x0 - None, 0x01 - System Number , 0x02 - System Number and Country Code
        /// </summary>
        public int getPreamble(UpcType type)
        {
            switch (type)
            {
                case UpcType.UPC_E:
                    return _preambleUPC_E;

                case UpcType.UPC_E1:
                    return _preambleUPC_E1;
            }
            // Reached for UPC_A and for any undefined UpcType. For example, (UpcType)5 returns the
            // UPC-A preamble.
            return _preambleUPC_A;
        }

        /// <summary>
        /// -Set : 0x0 - None, 0x01 - System Number , 0x02 - System Number and Country Code
        /// </summary>
        public void setPreamble(UpcType type, int value)
        {
            // Unlike getPreamble, an undefined type matches no case and is ignored. The value is
            // stored without a range check.
            switch (type)
            {
                case UpcType.UPC_A:
                    _preambleUPC_A = value;
                    break;

                case UpcType.UPC_E:
                    _preambleUPC_E = value;
                    break;

                case UpcType.UPC_E1:
                    _preambleUPC_E1 = value;
                    break;
            }
        }

        /// <summary>
        /// Any nonzero field reads as true. An undefined type returns false.
        /// </summary>
        public bool getTransmitCheckDigit(UpcType type)
        {
            switch (type)
            {
                case UpcType.UPC_A:
                    if (_transmitUPC_AcheckDigit == 0)
                        return false;
                    else
                        return true;

                case UpcType.UPC_E:
                    if (_transmitUPC_EcheckDigit == 0)
                        return false;
                    else
                        return true;

                case UpcType.UPC_E1:
                    if (_transmitUPC_E1checkDigit == 0)
                        return false;
                    else
                        return true;
            }
            return false;
        }

        /// <summary>
        /// Stores 0 or 1 in the field for the given type. Undefined types are ignored.
        /// </summary>
        public void setTransmitCheckDigit(UpcType type, bool value)
        {
            switch (type)
            {
                case UpcType.UPC_A:
                    if (value == false)
                        _transmitUPC_AcheckDigit = 0;
                    else
                        _transmitUPC_AcheckDigit = 1;
                    break;

                case UpcType.UPC_E:
                    if (value == false)
                        _transmitUPC_EcheckDigit = 0;
                    else
                        _transmitUPC_EcheckDigit = 1;
                    break;

                case UpcType.UPC_E1:
                    if (value == false)
                        _transmitUPC_E1checkDigit = 0;
                    else
                        _transmitUPC_E1checkDigit = 1;
                    break;
            }
        }

        /// <summary>
        /// 0x0 - Ignore Addon, 0x01 - Decode With Addon Only, 0x02 - Auto Discriminate
        /// </summary>
        public int AddonOption
        {
            // No range check. A value such as 5 is stored and handed to the driver on the next
            // WriteValue.
            get
            {
                return _UPC_EAN_JAN_decodeSupplementals;
            }
            set
            {
                _UPC_EAN_JAN_decodeSupplementals = value;
            }
        }

        /// <summary>
        /// 2~30 times
        /// </summary>
        public int Redundancy
        {
            get
            {
                return _UPC_EAN_JAN_supplementalsRedundancy;
            }
            set
            {
                // Both bounds are inclusive: 2 and 30 are accepted, while 1 or 31 throws
                // ArgumentException and the field keeps its old value. The getter does no check,
                // so it returns whatever the driver or the default left.
                if (value > 30 || value < 2)
                    throw new ArgumentException();

                _UPC_EAN_JAN_supplementalsRedundancy = value;
            }
        }

        /// <summary>
        /// Nonzero reads as true, and the setter stores 0 or 1.
        /// </summary>
        public bool CouponExtend
        {
            get
            {
                if (_uccCouponExtendedCode == 0)
                    return false;
                else
                    return true;
            }
            set
            {
                if (value == false)
                    _uccCouponExtendedCode = 0;
                else
                    _uccCouponExtendedCode = 1;
            }
        }

        /// <summary>
        /// Same bool mapping over _convertUPC_EtoA.
        /// </summary>
        public bool SupportUpcEConvertToA
        {
            get
            {
                if (_convertUPC_EtoA == 0)
                    return false;
                else
                    return true;
            }
            set
            {
                if (value == false)
                    _convertUPC_EtoA = 0;
                else
                    _convertUPC_EtoA = 1;
            }
        }

        /// <summary>
        /// Same bool mapping over _convertUPC_E1ToA.
        /// </summary>
        public bool SupportUpcE1ConvertToA
        {
            get
            {
                if (_convertUPC_E1ToA == 0)
                    return false;
                else
                    return true;
            }
            set
            {
                if (value == false)
                    _convertUPC_E1ToA = 0;
                else
                    _convertUPC_E1ToA = 1;
            }
        }

        public Enable_State UpcAConvertToEan13
        {
            get
            {
                // Checked first. Once the optional EAN-13 call has thrown, this reports NotSupport
                // whatever _convertEan13 holds, and a later successful call does not clear it.
                if (mStatus[0] == Enable_State.NotSupport)
                    return Enable_State.NotSupport;

                switch (_convertEan13)
                {
                    case 0:
                        return Enable_State.FLASE;

                    case 1:
                        return Enable_State.TRUE;
                }
                return Enable_State.NotSupport;
            }
            // Stores 0 or 1 even when mStatus marks the feature unsupported. IOControl still tries
            // Symbologies_Extend with the value on every transfer.
            set
            {
                switch (value)
                {
                    case Enable_State.FLASE:
                        _convertEan13 = 0;
                        break;
                    case Enable_State.TRUE:
                        _convertEan13 = 1;
                        break;
                }
            }
        }

        /// <summary>
        /// 0 ~ 3
        /// Never Supported : MotoSE4500, MotoSE4507, IntermecEX25
        /// </summary>
        public int SecurityLevel
        {
            get
            {
                // These three modules report -1 and ignore assignments. MotoSR4750 and MotoMR4750
                // keep the assigned value, though only the 1D driver calls pass this field.
                if (mModule == ReaderModule.MotoSE4500 || mModule == ReaderModule.MotoSE4507 || mModule == ReaderModule.IntermecEX25)
                    return -1;

                return _upcEanSecurityLevel;
            }
            set
            {
                if (mModule == ReaderModule.MotoSE4500 || mModule == ReaderModule.MotoSE4507 || mModule == ReaderModule.IntermecEX25)
                {
                    return;
                }
                else
                {
                    // Stored unchecked. For the 1D modules it goes to the driver on the next
                    // WriteValue.
                    _upcEanSecurityLevel = value;
                }
            }
        }

        public Enable_State EnableQuietZone
        {
            get
            {
                // After a failed QuietZone call the field is -1, so this returns NotSupport.
                // Assigning FLASE or TRUE puts back 0 or 1, and the next IOControl tries the call
                // again.
                switch (_quietzone)
                {
                    case 0:
                        return Enable_State.FLASE;

                    case 1:
                        return Enable_State.TRUE;
                }
                return Enable_State.NotSupport;
            }
            set
            {
                switch (value)
                {
                    case Enable_State.FLASE:
                        _quietzone = 0;
                        break;
                    case Enable_State.TRUE:
                        _quietzone = 1;
                        break;
                }
            }
        }

        /// <summary>
        /// Support : MotoSE955, MotoSE965, MotoSE4500, MotoSE4507, TalvaVelSM1
        /// </summary>
        public override ClResult ReadValue()
        {
            // Runs IOControl with Read. Besides the main UPC call, this also tries the quiet zone
            // and EAN-13 calls.
            return IOControl(Read);
        }

        /// <summary>
        /// Support : MotoSE955, MotoSE965, MotoSE4500, MotoSE4507, TalvaVelSM1
        /// </summary>
        public override ClResult WriteValue()
        {
            // On CE, a Write is followed by reading the main UPC block back inside IOControl.
            return IOControl(Write);
        }

        /// <summary>
        /// First the main UPC block for the module, then the optional quiet zone and EAN-13 calls.
        /// The main result and the last driver result decide the return value.
        /// </summary>
        private ClResult IOControl(int io)
        {
            // Stays 0 when the platform is neither CE 5/6/7 nor WM 6.1/6.5, so the method then
            // returns S_OK without any driver call.
            int Result = 0;

            switch (mModule)
            {
                // 1D engine modules use Upc_1D_SE955, the only call that also carries
                // _upcEanSecurityLevel.
                case ReaderModule.MotoSE955:
                case ReaderModule.MotoSE965:
                case ReaderModule.MotoSE965_I:
                case ReaderModule.MotoSE965_E:
                case ReaderModule.MotoSE1524:
                case ReaderModule.TalvaVelSM1:
                    {
                        if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
                        {
                            Result = CEReader.Upc_1D_SE955(io, ref _enableUPC_A, ref _enableUPC_E, ref _enableUPC_E1, ref _UPC_EAN_JAN_decodeSupplementals,
                                                              ref _UPC_EAN_JAN_supplementalsRedundancy, ref _transmitUPC_AcheckDigit, ref _transmitUPC_EcheckDigit,
                                                              ref _transmitUPC_E1checkDigit, ref _preambleUPC_A, ref _preambleUPC_E, ref _preambleUPC_E1,
                                                              ref _convertUPC_EtoA, ref _convertUPC_E1ToA, ref _uccCouponExtendedCode,
                                                              ref _upcEanSecurityLevel);
                            Logger.WriteToLogFile(_logFile, string.Format("[Upc_1D_SE955] 0x{0:X} result={1}", io, Result));
                        }
                        else if (id == Platform.PlatformID.PID_WM_6_1 || id == Platform.PlatformID.PID_WM_6_5)
                        {
                            Result = MobileReader.Upc_1D_SE955(io, ref _enableUPC_A, ref _enableUPC_E, ref _enableUPC_E1, ref _UPC_EAN_JAN_decodeSupplementals,
                                                                  ref _UPC_EAN_JAN_supplementalsRedundancy, ref _transmitUPC_AcheckDigit, ref _transmitUPC_EcheckDigit,
                                                                  ref _transmitUPC_E1checkDigit, ref _preambleUPC_A, ref _preambleUPC_E, ref _preambleUPC_E1,
                                                                  ref _convertUPC_EtoA, ref _convertUPC_E1ToA, ref _uccCouponExtendedCode,
                                                                  ref _upcEanSecurityLevel);
                            Logger.WriteToLogFile(_logFile, string.Format("[Upc_1D_SE955] 0x{0:X} result={1}", io, Result));
                        }
                        break;
                    }

                // These 2D modules use Upc_2D_SE4500, which takes the same fields except the
                // security level.
                case ReaderModule.MotoSE4500:
                case ReaderModule.MotoSE4507:
                case ReaderModule.MotoSR4750:
                case ReaderModule.MotoMR4750:
                    {
                        if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
                        {
                            Result = CEReader.Upc_2D_SE4500(io, ref _enableUPC_A, ref _enableUPC_E, ref _enableUPC_E1, ref _UPC_EAN_JAN_decodeSupplementals,
                                                               ref _UPC_EAN_JAN_supplementalsRedundancy, ref _transmitUPC_AcheckDigit, ref _transmitUPC_EcheckDigit,
                                                               ref _transmitUPC_E1checkDigit, ref _preambleUPC_A, ref _preambleUPC_E, ref _preambleUPC_E1,
                                                               ref _convertUPC_EtoA, ref _convertUPC_E1ToA, ref _uccCouponExtendedCode);
                            Logger.WriteToLogFile(_logFile, string.Format("[Upc_2D_SE4500] 0x{0:X} result={1}", io, Result));
                        }
                        else if (id == Platform.PlatformID.PID_WM_6_1 || id == Platform.PlatformID.PID_WM_6_5)
                        {
                            Result = MobileReader.Upc_2D_SE4500(io, ref _enableUPC_A, ref _enableUPC_E, ref _enableUPC_E1, ref _UPC_EAN_JAN_decodeSupplementals,
                                                                   ref _UPC_EAN_JAN_supplementalsRedundancy, ref _transmitUPC_AcheckDigit, ref _transmitUPC_EcheckDigit,
                                                                   ref _transmitUPC_E1checkDigit, ref _preambleUPC_A, ref _preambleUPC_E, ref _preambleUPC_E1,
                                                                   ref _convertUPC_EtoA, ref _convertUPC_E1ToA, ref _uccCouponExtendedCode);
                            Logger.WriteToLogFile(_logFile, string.Format("[Upc_2D_SE4500] 0x{0:X} result={1}", io, Result));
                        }
                        break;
                    }

                // IntermecEX25 makes the same Upc_2D_SE4500 calls as the group above.
                case ReaderModule.IntermecEX25:
                    {
                        if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
                        {
                            Result = CEReader.Upc_2D_SE4500(io, ref _enableUPC_A, ref _enableUPC_E, ref _enableUPC_E1, ref _UPC_EAN_JAN_decodeSupplementals,
                                                               ref _UPC_EAN_JAN_supplementalsRedundancy, ref _transmitUPC_AcheckDigit, ref _transmitUPC_EcheckDigit,
                                                               ref _transmitUPC_E1checkDigit, ref _preambleUPC_A, ref _preambleUPC_E, ref _preambleUPC_E1,
                                                               ref _convertUPC_EtoA, ref _convertUPC_E1ToA, ref _uccCouponExtendedCode);
                            Logger.WriteToLogFile(_logFile, string.Format("[Upc_2D_SE4500] 0x{0:X} result={1}", io, Result));
                        }
                        else if (id == Platform.PlatformID.PID_WM_6_1 || id == Platform.PlatformID.PID_WM_6_5)
                        {
                            Result = MobileReader.Upc_2D_SE4500(io, ref _enableUPC_A, ref _enableUPC_E, ref _enableUPC_E1, ref _UPC_EAN_JAN_decodeSupplementals,
                                                                   ref _UPC_EAN_JAN_supplementalsRedundancy, ref _transmitUPC_AcheckDigit, ref _transmitUPC_EcheckDigit,
                                                                   ref _transmitUPC_E1checkDigit, ref _preambleUPC_A, ref _preambleUPC_E, ref _preambleUPC_E1,
                                                                   ref _convertUPC_EtoA, ref _convertUPC_E1ToA, ref _uccCouponExtendedCode);
                            Logger.WriteToLogFile(_logFile, string.Format("[Upc_2D_SE4500] 0x{0:X} result={1}", io, Result));
                        }
                        break;
                    }

                default:
                    {
                        Logger.WriteToLogFile(_logFile, string.Format("[Upc] 0x{0:X} Err_NotSupport", io));
                        // Returns before the optional calls, so on unsupported modules neither the
                        // quiet zone nor the EAN-13 call is tried and mStatus is unchanged.
                        return ClResult.Err_NotSupport;
                    }
            }



            // Each optional call below overwrites Result. Keeping the main code here lets a failed
            // main call still produce S_ERR when the later calls return 0.
            int mainResult = Result;

            //QuitZone
            if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
            {
                #region //非強制支援提供的功能
                // A throw here leaves Result holding the main code, and only the quiet zone
                // setting is marked unsupported. This call's return code is not logged.
                try
                {
                    // A QuietZone call replaces Result; the main call's result is kept in mainResult.
                    Result = CEReader.QuietZone(io, 10001, ref _quietzone);
                }
                catch
                {
                    //有些是不支援的, 讓它跳過
                    _quietzone = -1;
                }
                #endregion

                #region //Symbologies_Extend
                // The Extend call and the read-back after a Write share one try. A throw from
                // either marks EAN-13 conversion NotSupport and skips the rest of the block.
                try
                {
                    Result = CEReader.Symbologies_Extend(io, 20, 1, ref _convertEan13);
                    Logger.WriteToLogFile(_logFile, string.Format("[Symbologies_Extend] 0x{0:X} result={1}", io, Result));

                    //Parm修改, 要重新取值
                    if (io == Write)
                    {
                        // The read-back uses the same 1D/2D choice as the main switch, and its
                        // return code becomes the final Result.
                        if (mModule == ReaderModule.MotoSE955 || mModule == ReaderModule.MotoSE965 || mModule == ReaderModule.MotoSE965_I ||
                            mModule == ReaderModule.MotoSE965_E || mModule == ReaderModule.MotoSE1524 || mModule == ReaderModule.TalvaVelSM1)
                            Result = CEReader.Upc_1D_SE955(Read, ref _enableUPC_A, ref _enableUPC_E, ref _enableUPC_E1, ref _UPC_EAN_JAN_decodeSupplementals,
                                                              ref _UPC_EAN_JAN_supplementalsRedundancy, ref _transmitUPC_AcheckDigit, ref _transmitUPC_EcheckDigit,
                                                              ref _transmitUPC_E1checkDigit, ref _preambleUPC_A, ref _preambleUPC_E, ref _preambleUPC_E1,
                                                              ref _convertUPC_EtoA, ref _convertUPC_E1ToA, ref _uccCouponExtendedCode,
                                                              ref _upcEanSecurityLevel);
                        else
                            Result = CEReader.Upc_2D_SE4500(Read, ref _enableUPC_A, ref _enableUPC_E, ref _enableUPC_E1, ref _UPC_EAN_JAN_decodeSupplementals,
                                                               ref _UPC_EAN_JAN_supplementalsRedundancy, ref _transmitUPC_AcheckDigit, ref _transmitUPC_EcheckDigit,
                                                               ref _transmitUPC_E1checkDigit, ref _preambleUPC_A, ref _preambleUPC_E, ref _preambleUPC_E1,
                                                               ref _convertUPC_EtoA, ref _convertUPC_E1ToA, ref _uccCouponExtendedCode);
                    }
                }
                catch
                {
                    mStatus[0] = Enable_State.NotSupport;
                }
                #endregion
            }
            else if (id == Platform.PlatformID.PID_WM_6_1 || id == Platform.PlatformID.PID_WM_6_5)
            {
                #region //非強制支援提供的功能
                // Same handling as the CE branch, through the Windows Mobile binding.
                try
                {
                    Result = MobileReader.QuietZone(io, 10001, ref _quietzone);
                }
                catch
                {
                    //有些是不支援的, 讓它跳過
                    _quietzone = -1;
                }
                #endregion

                #region //Symbologies_Extend
                // No read-back follows a Write on this platform, so the UPC fields are not
                // refreshed after Symbologies_Extend.
                try
                {
                    Result = MobileReader.Symbologies_Extend(io, 20, 1, ref _convertEan13);
                    Logger.WriteToLogFile(_logFile, string.Format("[Symbologies_Extend] 0x{0:X} result={1}", io, Result));
                }
                catch
                {
                    mStatus[0] = Enable_State.NotSupport;
                }
                #endregion
            }


            // Success needs a 0 from both the main call and the final driver call.
            if (Result == 0 && mainResult == 0)
                return ClResult.S_OK;

            // Worked cases on CE with a Write: main 0, QuietZone 0, Extend 0 and read-back 4 give
            // S_ERR. Main 0 with both optional calls throwing leaves Result at 0 and gives S_OK.
            return ClResult.S_ERR;
        }
    }
}
