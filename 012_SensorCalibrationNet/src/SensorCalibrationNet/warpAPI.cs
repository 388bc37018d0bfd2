/*
 * Exposes each native sensor function once and picks the DLL on every call. Each public wrapper
 * asks Common.GetProductSeries and forwards to the SystemMobile.dll import when the series is
 * CP60_MOBILE, otherwise to the SystemCE.dll import with the same entry point. The series is read
 * again on each call rather than stored. Return codes pass through unchanged, and callers treat 0
 * as success through checkSuccess. Form1 uses the orientation and auto-suspend pairs to save and
 * restore settings; eCompass uses the power and compass-calibration calls.
 */
using System.Runtime.InteropServices;

using SensorCalibrationNet;
using ShareDLL;

namespace SensorCalibrationNet
{
    class warpAPI
    {
        /// <summary>
        /// Both libraries are imported under the same entry-point names, so each import below
        /// differs from its twin only in library and C# name.
        /// </summary>
        private const string dllName_CE = "SystemCE.dll";
        private const string dllName_WM = "SystemMobile.dll";

        #region
        #region 7series
        /// <summary>
        /// P/Invoke resolves an import when it is first called, so the library for the series not
        /// in use is not needed as long as its entries are never called.
        /// </summary>
        [DllImport(dllName_CE, EntryPoint = "SetGSensorPower")]
        private static extern int SetGSensorPower_CE(int state);

        [DllImport(dllName_CE, EntryPoint = "SetECompassPower")]
        private static extern int SetECompassPower_CE(int state);

        [DllImport(dllName_CE, EntryPoint = "SetGyroscopePower")]
        private static extern int SetGyroscopePower_CE(int onOff);

        [DllImport(dllName_CE, EntryPoint = "CalibrateGSensor")]
        private static extern int CalibrateGSensor_CE();

        /// <summary>
        /// eCompass passes 1 to begin a calibration run and 0 to end it.
        /// </summary>
        [DllImport(dllName_CE, EntryPoint = "CalibrateECompass")]
        private static extern int CalibrateECompass_CE(int onOff);


        [DllImport(dllName_CE, EntryPoint = "CalibrateGyroscope")]
        private static extern int CalibrateGyroscope_CE();

        /// <summary>
        /// Only the array is marshalled, with no length, so the caller has to size it for whatever
        /// the native side writes.
        /// </summary>
        [DllImport(dllName_CE, EntryPoint = "GetGSensorData")]
        private static extern int GetGSensorData_CE(float[] fData);

        /// <summary>
        /// The state comes back through the ref parameter; Form1 keeps it and later passes it to
        /// SetGSensorOrientation.
        /// </summary>
        [DllImport(dllName_CE, EntryPoint = "GetGSensorOrientation")]
        private static extern int GetGSensorOrientation_CE(ref uint state);

        [DllImport(dllName_CE, EntryPoint = "SetGSensorOrientation")]
        private static extern int SetGSensorOrientation_CE(uint state);

        [DllImport(dllName_CE, EntryPoint = "GetGSensorAutoSuspend")]
        private static extern int GetGSensorAutoSuspend_CE(ref uint state);

        [DllImport(dllName_CE, EntryPoint = "SetGSensorAutoSuspend")]
        private static extern int SetGSensorAutoSuspend_CE(uint state);
        #endregion

        #region CP60 (Windows Mobile 6.1)

        /// <summary>
        /// This set mirrors the SystemCE.dll set above, one import for one.
        /// </summary>
        [DllImport(dllName_WM, EntryPoint = "SetGSensorPower")]
        private static extern int SetGSensorPower_WM(int state);

        [DllImport(dllName_WM, EntryPoint = "SetECompassPower")]
        private static extern int SetECompassPower_WM(int state);

        [DllImport(dllName_WM, EntryPoint = "SetGyroscopePower")]
        private static extern int SetGyroscopePower_WM(int onOff);

        [DllImport(dllName_WM, EntryPoint = "CalibrateGSensor")]
        private static extern int CalibrateGSensor_WM();

        [DllImport(dllName_WM, EntryPoint = "CalibrateECompass")]
        private static extern int CalibrateECompass_WM(int onOff);

        [DllImport(dllName_WM, EntryPoint = "CalibrateGyroscope")]
        private static extern int CalibrateGyroscope_WM();

        [DllImport(dllName_WM, EntryPoint = "GetGSensorData")]
        private static extern int GetGSensorData_WM(float[] fData);

        [DllImport(dllName_WM, EntryPoint = "GetGSensorOrientation")]
        private static extern int GetGSensorOrientation_WM(ref uint state);

        [DllImport(dllName_WM, EntryPoint = "SetGSensorOrientation")]
        private static extern int SetGSensorOrientation_WM(uint state);

        [DllImport(dllName_WM, EntryPoint = "GetGSensorAutoSuspend")]
        private static extern int GetGSensorAutoSuspend_WM(ref uint state);

        [DllImport(dllName_WM, EntryPoint = "SetGSensorAutoSuspend")]
        private static extern int SetGSensorAutoSuspend_WM(uint state);
        #endregion
        #endregion

        /// <summary>
        /// Dispatch happens on every call. Any series other than CP60_MOBILE, including TAURUS and
        /// CP60_WINCE, goes to SystemCE.dll.
        /// </summary>
        public static int SetGSensorPower(int state)
        {
            
            if (Common.GetProductSeries() == PRODUCT_SERIES.CP60_MOBILE)
                return SetGSensorPower_WM(state);
            else
              return SetGSensorPower_CE(state);
        }

        /// <summary>
        /// eCompass.Open calls this with 1 and Close with 0; the caller checks the return code.
        /// </summary>
        public static int SetECompassPower(int state)
        {
            if (Common.GetProductSeries() == PRODUCT_SERIES.CP60_MOBILE)
                return SetECompassPower_WM(state);
            else

            return SetECompassPower_CE(state);
        }



        public static int SetGyroscopePower(int onOff)
        {
            if (Common.GetProductSeries() == PRODUCT_SERIES.CP60_MOBILE)
                return SetGyroscopePower_WM(onOff);
            else
            return SetGyroscopePower_CE(onOff);
        }

        public static int CalibrateGSensor()
        {
            if (Common.GetProductSeries() == PRODUCT_SERIES.CP60_MOBILE)
                return CalibrateGSensor_WM();
            else
                return CalibrateGSensor_CE();
        }


        public static int CalibrateECompass(int onOff)
        {
            if (Common.GetProductSeries() == PRODUCT_SERIES.CP60_MOBILE)
                return CalibrateECompass_WM(onOff);
            else
            return CalibrateECompass_CE(onOff);
        }


        public static int CalibrateGyroscope()
        {
            if (Common.GetProductSeries() == PRODUCT_SERIES.CP60_MOBILE)
                return CalibrateGyroscope_WM();
            else
            return CalibrateGyroscope_CE();
        }

        public static int GetGSensorData(float[] fData)
        {
            if (Common.GetProductSeries() == PRODUCT_SERIES.CP60_MOBILE)
                return GetGSensorData_WM(fData);
            else
            return GetGSensorData_CE(fData);
        }

        /// <summary>
        /// ref passes the caller's variable through to the chosen import, so the value written
        /// lands in Form1's field.
        /// </summary>
        public static int GetGSensorOrientation(ref uint state)
        {
            if (Common.GetProductSeries() == PRODUCT_SERIES.CP60_MOBILE)
                return GetGSensorOrientation_WM(ref state);
            else
            return GetGSensorOrientation_CE(ref state);
        }

        /// <summary>
        /// Form1 calls this with 0 at start-up and with the saved value when the window closes.
        /// </summary>
        public static int SetGSensorOrientation(uint state)
        {
            if (Common.GetProductSeries() == PRODUCT_SERIES.CP60_MOBILE)
                return SetGSensorOrientation_WM(state);
            else
            return SetGSensorOrientation_CE(state);
        }


        /// <summary>
        /// Follows the same save-and-restore pattern as orientation: it is read in the Form1
        /// constructor before SetGSensorAutoSuspend(0).
        /// </summary>
        public static int GetGSensorAutoSuspend(ref uint state)
        {
            if (Common.GetProductSeries() == PRODUCT_SERIES.CP60_MOBILE)
                return GetGSensorAutoSuspend_WM(ref state);
            else
            return GetGSensorAutoSuspend_CE(ref state);
        }

        /// <summary>
        /// Receives 0 at start-up and the saved state at close.
        /// </summary>
        public static int SetGSensorAutoSuspend(uint state)
        {
            if (Common.GetProductSeries() == PRODUCT_SERIES.CP60_MOBILE)
                return SetGSensorAutoSuspend_WM(state);
            else
            return SetGSensorAutoSuspend_CE(state);
        }

    }
}
