using System;

using Helper.Platform;

using ButtonAssignment.ButtonControl;
using ButtonAssignment.ButtonControl.Default;
using ButtonAssignment.ButtonControl.Helper;
using ButtonAssignment.ButtonControl.Hardware;

namespace ButtonAssignment.Button
{
    /// <summary>
    /// Chooses the keypad implementation. This is the newer factory the desktop front end (002)
    /// calls: besides 007's GetInstance (the device's own implementation, found from the product ID
    /// PlatformInfoHelper reports) it has NewInstanceForPC, which builds the PC implementation of a
    /// product and keypad the desktop names (007's *InfoPCImpl classes, which know the default
    /// layouts without a device) and makes it the instance GetInstance returns, so the helpers that
    /// go through GetInstance (ButtonInfoHelper) work on the PC's choice.
    /// </summary>
    public class ButtonAssignamentFactory
    {
        #region static

        private static IButtonAssignamentHub _Instance;
        /// <summary>
        /// The instance NewInstanceForPC chose last; without one, built on the first call for the
        /// device and reused afterwards. An unsupported product throws on every call because
        /// nothing is cached.
        /// </summary>
        public static IButtonAssignamentHub GetInstance()
        {
            //Return the instance of IButtonAssignamentHub, the instance is base on a type of device.
            if (_Instance == null)
            {
                //Device type
                ETalvavelProductID cid = PlatformInfoHelper.GetTalvavelProductID();
                ETalvavelProductID ECPID = cid;
                switch (ECPID)
                {
                    case ETalvavelProductID.CP60WM:
                        _Instance = new CP60WMSysDeviceImpl(cid);
                        break;
                    case ETalvavelProductID.CP60CE:
                        _Instance = new CP60CESysDeviceImpl(cid);
                        break;
                    case ETalvavelProductID.CP55:
                        _Instance = new CP55CESysDeviceImpl(cid);
                        break;
                    case ETalvavelProductID.CP55WM:
                        _Instance = new CP55WMSysDeviceImpl(cid);
                        break;
                    case ETalvavelProductID.HummingBird:
                        _Instance = new HummingBirdSysDeviceImpl(cid);
                        break;
                    // Taurus maps to the CE class and TaurusWM to the Windows Mobile class; both
                    // import the same functions, but from different libraries.
                    case ETalvavelProductID.Taurus:
                        _Instance = new TaurusCESysDeviceImpl(cid);
                        break;
                    case ETalvavelProductID.TaurusWM:
                        _Instance = new TaurusWMSysDeviceImpl(cid);
                        break;
                    default:
                        break;
                }
                if (_Instance == null)
                {
                    throw new Exception("The device is not implemented.");
                }
                return _Instance;
            }
            return _Instance;
        }

        /// <summary>
        /// Builds the PC implementation for a product and keypad, sets its keypad layout and makes
        /// it the instance GetInstance returns from now on. Each call builds a new instance, so the
        /// last product/keypad asked for is the one in force.
        /// Products by family: 9200 (_9200, RS31, HummingBird), CP55 (_9500, CP55, CP55WM), CP60
        /// (_8000, CP60, CP60WM, CP60CE), 9700 (_9700_PEN, CP70, Taurus, TaurusWM). Any other
        /// product throws, as GetInstance does for a device it does not know.
        /// </summary>
        public static IButtonAssignamentHub NewInstanceForPC(ETalvavelProductID productID, EKeypadType keypadType)
        {
            IButtonAssignamentHub instance;
            switch (productID)
            {
                case ETalvavelProductID._9200:
                case ETalvavelProductID.RS31:
                case ETalvavelProductID.HummingBird:
                    instance = new HummingBirdInfoPCImpl(productID);
                    break;
                case ETalvavelProductID._9500:
                case ETalvavelProductID.CP55:
                case ETalvavelProductID.CP55WM:
                    instance = new CP55InfoPCImpl(productID);
                    break;
                case ETalvavelProductID._8000:
                case ETalvavelProductID.CP60:
                case ETalvavelProductID.CP60WM:
                case ETalvavelProductID.CP60CE:
                    instance = new CP60InfoPCImpl(productID);
                    break;
                case ETalvavelProductID._9700_PEN:
                case ETalvavelProductID.CP70:
                case ETalvavelProductID.Taurus:
                case ETalvavelProductID.TaurusWM:
                    instance = new TaurusInfoPCImpl(productID);
                    break;
                default:
                    throw new Exception("The device is not implemented.");
            }
            instance.SetKeypadType(KeypadLayout(keypadType));
            _Instance = instance;
            return instance;
        }

        /// <summary>
        /// The layout a keypad name stands for: the layouts the PC implementations switch on
        /// (Numeric, QWERTY, Key30, Key38, Key53...). The desktop's names map by the device's
        /// keypad codes: numeric (Keypad22), alphabetic CP55/CP60 (Alphabetic_SingleColor,
        /// Keypad23) = QWERTY, 9700 keypad 3 (Alphabetic_BiColor, Keypad25) = Key30, keypad 4
        /// (Alphabetic_Touch_Isotope, Keypad26) = Key38, keypad 5 (Scan, Keypad27) = Key53VT.
        /// A layout name is kept as it is.
        /// </summary>
        public static EKeypadType KeypadLayout(EKeypadType keypadType)
        {
            switch (keypadType)
            {
                case EKeypadType.Keypad22:
                    return EKeypadType.Numeric;
                case EKeypadType.Alphabetic_SingleColor:
                case EKeypadType.Keypad23:
                    return EKeypadType.QWERTY;
                case EKeypadType.Alphabetic_BiColor:
                case EKeypadType.Keypad25:
                    return EKeypadType.Key30;
                case EKeypadType.Alphabetic_Touch_Isotope:
                case EKeypadType.Keypad26:
                    return EKeypadType.Key38;
                case EKeypadType.Scan:
                case EKeypadType.Keypad27:
                    return EKeypadType.Key53VT;
                default:
                    return keypadType;
            }
        }

        #endregion static
    }
}
