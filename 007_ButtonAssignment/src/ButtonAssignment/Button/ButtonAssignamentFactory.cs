using System;

using Helper.Platform;

using ButtonAssignment.ButtonControl;
using ButtonAssignment.ButtonControl.Default;
using ButtonAssignment.ButtonControl.Helper;
using ButtonAssignment.ButtonControl.Hardware;

namespace ButtonAssignment.Button
{
    /// <summary>
    /// Chooses the keypad implementation for the product ID that PlatformInfoHelper reports.
    /// </summary>
    public class ButtonAssignamentFactory
    {
        #region static

        private static IButtonAssignamentHub _Instance;
        /// <summary>
        /// Built on the first call and reused afterwards. An unsupported product throws on every
        /// call because nothing is cached.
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

        #endregion static
    }
}
