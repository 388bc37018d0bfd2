using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader UserPreferences_Extend_2D Setting
    /// </summary>
    public class UserPreferences_Extend_2D
    {
        /// <summary>
        /// Illumination Power Level,
        /// Range  { 0=Normal,
        ///          1=Medium,
        ///          2=High,
        ///          3=Low,
        ///          4=Off,  }
        /// </summary>
        public int IlluminationPowerLevel { get; set; }
        /// <summary>
        /// Predefined Imager Settings,
        /// Range  { 0=Manufacturer Defaults,
        ///          1=Intelliscan Disabled,
        ///          2=Fast Scanning Rate,
        ///          3=High Scanning Security (if Lightning Barcode Module), 
        ///          4=High Intelliscan Security,
        ///          5==High Quality Decoding (if Lightning Barcode Module), 
        ///          6=High Intelliscan Quality }
        /// </summary>
        public int PredefinedImagerSettings { get; set; }
        /// <summary>
        /// Initial 1D Searching Area,
        /// Range { 0=Old Settings
        ///         1=New Settings }
        /// </summary>
        public int Initial1DSearchArea { get; set; }

        /// <summary>
        /// ProductName is the only member given a value; every int setting stays at 0.
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// IlluminationPowerLevel starts at 0, which means Normal; Off is 4, not 0.
        /// PredefinedImagerSettings starts at Manufacturer Defaults, and Initial1DSearchArea starts
        /// at Old Settings.
        /// </summary>
        public UserPreferences_Extend_2D()
        {
            ProductName = string.Empty;
        }
    }
}
