/*
 * Detects which barcode reader engine and module the device has, and owns the native reader's
 * lifetime. The constructor starts the platform layer and the reader, using CEReader on the CE
 * platform IDs or MobileReader on the WM ones. It then maps the reported reader type to a
 * BarcodeEngine and a ReaderModule, and the finalizer undoes the setup. getInstance hands out one
 * shared object, and each symbology class reads getDeviceModule from it at construction to pick
 * its native calls. Version, FactoryReset and ReaderEnable forward to the same platform-selected
 * library.
 */
using System;
using System.Runtime.CompilerServices;
using TaltaTo.Mobile.Utility;

namespace TaltaTo.Reader.Barcode
{
    public class ReaderManager
    {
        /// <summary>
        /// Set in the constructor and checked by every member to choose between CEReader and
        /// MobileReader; for any other ID those members make no native call.
        /// </summary>
        private Platform.PlatformID id;
        /// <summary>
        /// Defaults to MotoSE955 and keeps that value when initialisation fails or the reader type
        /// is unknown, so check getDeviceType before relying on it.
        /// </summary>
        private ReaderModule mModule = ReaderModule.MotoSE955;
        /// <summary>
        /// Engine_Unknown until detection; afterwards Engine_1D, Engine_2D, Engine_Unknown,
        /// Engine_InitialFail or Engine_NotInstall.
        /// </summary>
        private BarcodeEngine mType = BarcodeEngine.Engine_Unknown;

        public ReaderManager()
        {
            // These two calls sit outside the try, so an exception from either one leaves the
            // constructor.
            Platform.Initial();
            Platform.TurnOnOffGSensor(false);

            try
            {
                id = Platform.GetID();

                if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
                {
                    // InitReader must return 0 before the reader type is queried; any other code
                    // gives Engine_InitialFail.
                    int retval = CEReader.InitReader();
                    if (retval == 0)
                    {
                        int _target = CEReader.GetBcReaderType();

                        // Type codes 1 and 2 both map to MotoSE955; a code with no case, such as
                        // 6, sets Engine_Unknown and keeps the default module.
                        switch (_target)
                        {
                            case 1:
                            case 2:
                                mType = BarcodeEngine.Engine_1D;
                                mModule = ReaderModule.MotoSE955;
                                break;

                            case 3:
                                mType = BarcodeEngine.Engine_2D;
                                mModule = ReaderModule.MotoSE4500;
                                break;

                            case 4:
                                mType = BarcodeEngine.Engine_1D;
                                mModule = ReaderModule.MotoSE965;
                                break;

                            case 5:
                                mType = BarcodeEngine.Engine_2D;
                                mModule = ReaderModule.MotoSE4507;
                                break;

                            case 7:
                                mType = BarcodeEngine.Engine_2D;
                                mModule = ReaderModule.IntermecEX25;
                                break;

                            case 8:
                                mType = BarcodeEngine.Engine_1D;
                                mModule = ReaderModule.MotoSE1524;
                                break;

                            case 9:
                                mType = BarcodeEngine.Engine_1D;
                                mModule = ReaderModule.TalvaVelSM1;
                                break;

                            case 10:
                                mType = BarcodeEngine.Engine_2D;
                                mModule = ReaderModule.MotoSR4750;
                                break;

                            case 11:
                                mType = BarcodeEngine.Engine_2D;
                                mModule = ReaderModule.MotoMR4750;
                                break;

                            case 12:
                                mType = BarcodeEngine.Engine_1D;
                                mModule = ReaderModule.MotoSE965_I;
                                break;

                            case 13:
                                mType = BarcodeEngine.Engine_1D;
                                mModule = ReaderModule.MotoSE965_E;
                                break;

                            default:
                                mType = BarcodeEngine.Engine_Unknown;
                                break;
                        }
                    }
                    else
                        mType = BarcodeEngine.Engine_InitialFail;
                }
                else if (id == Platform.PlatformID.PID_WM_6_1 || id == Platform.PlatformID.PID_WM_6_5)
                {
                    // Same detection and mapping as the CE branch, done through MobileReader.
                    int retval = MobileReader.InitReader();
                    if (retval == 0)
                    {
                        int _target = MobileReader.GetBcReaderType();

                        switch (_target)
                        {
                            case 1:
                            case 2:
                                mType = BarcodeEngine.Engine_1D;
                                mModule = ReaderModule.MotoSE955;
                                break;

                            case 3:
                                mType = BarcodeEngine.Engine_2D;
                                mModule = ReaderModule.MotoSE4500;
                                break;

                            case 4:
                                mType = BarcodeEngine.Engine_1D;
                                mModule = ReaderModule.MotoSE965;
                                break;

                            case 5:
                                mType = BarcodeEngine.Engine_2D;
                                mModule = ReaderModule.MotoSE4507;
                                break;

                            case 7:
                                mType = BarcodeEngine.Engine_2D;
                                mModule = ReaderModule.IntermecEX25;
                                break;

                            case 8:
                                mType = BarcodeEngine.Engine_1D;
                                mModule = ReaderModule.MotoSE1524;
                                break;

                            case 9:
                                mType = BarcodeEngine.Engine_1D;
                                mModule = ReaderModule.TalvaVelSM1;
                                break;


                            case 10:
                                mType = BarcodeEngine.Engine_2D;
                                mModule = ReaderModule.MotoSR4750;
                                break;

                            case 11:
                                mType = BarcodeEngine.Engine_2D;
                                mModule = ReaderModule.MotoMR4750;
                                break;

                            case 12:
                                mType = BarcodeEngine.Engine_1D;
                                mModule = ReaderModule.MotoSE965_I;
                                break;

                            case 13:
                                mType = BarcodeEngine.Engine_1D;
                                mModule = ReaderModule.MotoSE965_E;
                                break;

                            default:
                                mType = BarcodeEngine.Engine_Unknown;
                                break;
                        }
                    }
                    else
                        mType = BarcodeEngine.Engine_InitialFail;
                }
                else
                    throw new Exception("Unsupported Platform");
            }
            catch
            {
                // Reached both by the unsupported-platform throw and by any exception from the
                // native calls above.
                mType = BarcodeEngine.Engine_NotInstall;
            }
        }

        /// <summary>
        /// Reverses the constructor by calling TurnOnOffGSensor(true) and then DeInitReader for the
        /// platform; errors from DeInitReader are swallowed, but the first call is outside the try.
        /// </summary>
        ~ReaderManager()
        {
            Platform.TurnOnOffGSensor(true);

            try
            {
                if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
                {
                    CEReader.DeInitReader();
                }
                else if (id == Platform.PlatformID.PID_WM_6_1 || id == Platform.PlatformID.PID_WM_6_5)
                {
                    MobileReader.DeInitReader();
                }
            }
            catch
            {
            }
        }

        #region "Singleton"
        private static volatile ReaderManager instance;
        /// <summary>
        /// Creates the manager, and so initialises the reader, on the first call only; later calls
        /// return that same object.
        /// </summary>
        public static ReaderManager getInstance()
        {
            if (instance == null)
            {
                instance = new ReaderManager();
            }

            return instance;
        }
        #endregion

        #region "Public Property"
        /// <summary>
        /// 取得 DLL 版本。
        /// </summary>
        public string Version
        {
            get
            {
                // The library fills this 64-byte buffer. A zero code decodes all 64 bytes as
                // ASCII, and any other code returns null.
                byte[] buff = new byte[64];
                int ret = 0;

                if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
                {
                    ret = CEReader.GetDllVer(buff, 64);
                }
                else if (id == Platform.PlatformID.PID_WM_6_1 || id == Platform.PlatformID.PID_WM_6_5)
                {
                    ret = MobileReader.GetDllVer(buff, 64);
                }

                if (ret == 0)
                {
                    System.Text.Encoding encoder = System.Text.Encoding.ASCII;
                    return encoder.GetString(buff, 0, buff.Length);
                }
                else
                {
                    buff = null;
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns nothing and has no try, so a failure shows only as an exception; symbology
        /// objects keep their old fields until their ReadValue is called again.
        /// </summary>
        public void FactoryReset()
        {
            if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
            {
                CEReader.ResetReaderToDefault();
            }
            else if (id == Platform.PlatformID.PID_WM_6_1 || id == Platform.PlatformID.PID_WM_6_5)
            {
                MobileReader.ResetReaderToDefault();
            }
        }

        /// <summary>
        /// 取得 Device 類型。
        /// </summary>
        public BarcodeEngine getDeviceType
        {
            // The engine kind found by the constructor, which also reports an init failure or a
            // reader that could not be set up.
            get { return this.mType; }
        }

        /// <summary>
        /// 取得 Device 模組。
        /// </summary>
        public ReaderModule getDeviceModule
        {
            // Symbology constructors read this once; nothing changes it after the constructor.
            get { return this.mModule; }
        }

        /// <summary>
        /// 設定 條碼讀取致能/禁能。
        /// </summary>
        public bool ReaderEnable
        {
            get
            {
                // Returns false on an unsupported platform or when the native call throws, so
                // false alone does not show that the reader was switched off.
                try
                {
                    if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
                    {
                        return CEReader.GetActiveBcReader();
                    }
                    else if (id == Platform.PlatformID.PID_WM_6_1 || id == Platform.PlatformID.PID_WM_6_5)
                    {
                        return MobileReader.GetActiveBcReader();
                    }
                    else
                        return false;
                }
                catch
                {
                    return false;
                }
            }

            set
            {
                // Exceptions are swallowed, so a failed set gives no sign; read the property back
                // to confirm it took effect.
                try
                {
                    if (id == Platform.PlatformID.PID_CE_5 || id == Platform.PlatformID.PID_CE_6 || id == Platform.PlatformID.PID_CE_7)
                    {
                        CEReader.SetActiveBcReader(value);
                    }
                    else if (id == Platform.PlatformID.PID_WM_6_1 || id == Platform.PlatformID.PID_WM_6_5)
                    {
                        MobileReader.SetActiveBcReader(value);
                    }
                }
                catch
                {
                }
            }
        }
        #endregion
    }
}
