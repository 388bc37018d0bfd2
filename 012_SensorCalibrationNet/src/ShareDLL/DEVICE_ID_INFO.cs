namespace ShareDLL
{
    /// <summary>
    /// The terminal's hardware identity: one byte per item, in the order of the 26 bytes of
    /// \SYSTEM\Device.did (Common.GetDeviceID); the same order numbers GetDeviceIdItemNum's items
    /// (21 G-sensor, 24 e-compass, 25 gyroscope). A value above 0 means the item is fitted.
    /// </summary>
    public struct DEVICE_ID_INFO
    {
        public byte Scaner;
        public byte RFID;
        public byte Bluetooth;
        public byte WIFI;
        public byte Camera;
        public byte Keyboard;
        public byte LCD;
        public byte WWAN;
        public byte GPS;
        public byte TouchPanel;
        public byte Others;
        public byte SOC;
        public byte MCU;
        public byte Memory;
        public byte Flash;
        public byte Audio;
        public byte OS;
        public byte PCB_Stage;
        public byte PCB_PhaseNumber;
        public byte Manufacturing_Origin;
        public byte Touch_Controller;
        public byte G_Sensor;
        public byte Light_Sensor;
        public byte P_Sensor;
        public byte E_Compass;
        public byte Gyroscope;
    }

    /// <summary>
    /// The product lines Common.GetProductSeries tells apart by the platform GUID in the registry.
    /// </summary>
    public enum PRODUCT_SERIES
    {
        UNKNOWN,
        CP60_WINCE,
        TAURUS,
        CP60_MOBILE
    }
}
