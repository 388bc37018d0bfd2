namespace RAPI_EXE
{
    public class Wireless
    {
        public bool WiFi { get; set; }

        public bool Bluetooth { get; set; }

        // Radio power management for WWAN
        public bool Cellular { get; set; }

        /// <summary>
        /// The constructor sets nothing, so all three radio flags start false.
        /// </summary>
        public Wireless() { }
    }
}
