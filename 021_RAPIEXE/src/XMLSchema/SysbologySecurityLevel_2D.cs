using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader SysbologySecurityLevel_2D Setting
    /// </summary>
    public class SysbologySecurityLevel_2D
    {
        /// <summary>
        /// PDF417 Redundancy,
        /// Range { 0=Most Data Aggressive, 3=Least Data Aggressive
        ///         6=Most Reliable Read Aggressive }
        /// </summary>
        public int Redundancy { get; set; }
        /// <summary>
        /// MAXICODE Security Level,
        /// Range { 0=Standard, 1=High }
        /// </summary>
        public int SecurityLevel { get; set; }
        /// <summary>
        /// Inter Char Gap Size,
        /// Range { 0=Normal, 1=Large }
        /// </summary>
        public int InterCharGapSize { get; set; }

        /// <summary>
        /// ProductName is the only member given a value; every int setting stays at 0.
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// Redundancy starts at 0, which means Most Data Aggressive; its only listed values are 0,
        /// 3 and 6. SecurityLevel starts at Standard and InterCharGapSize at Normal.
        /// </summary>
        public SysbologySecurityLevel_2D()
        {
            ProductName = string.Empty;
        }
    }
}
