using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader QuietZone_1D Setting
    /// </summary>
    public class QuietZone_1D
    {
        /// <summary>
        /// Quiet Zone Level,
        /// Range { 0=Not Use, 2, 4=Normal, 6=Higher }
        /// </summary>
        public int QuietZoneLevel { get; set; }
        /// <summary>
        /// UPC/EAN Reduced Quiet Zone,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int UPCReducedQuietZone { get; set; }
        /// <summary>
        /// Code128 Reduced Quiet Zone,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int Code128ReducedQuietZone { get; set; }
        /// <summary>
        /// Code39 Reduced Quiet Zone,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int Code39ReducedQuietZone { get; set; }
        /// <summary>
        /// Inter 2_Of_5 Reduced Quiet Zone,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int I2Of5ReducedQuietZone { get; set; }

        /// <summary>
        /// ProductName is the only member given a value; every int setting stays at 0.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// QuietZoneLevel starts at 0, which means Not Use; its only other listed values are 2, 4
        /// and 6. Every reduced quiet zone switch starts disabled.
        /// </summary>
        public QuietZone_1D()
        {
            ProductName = string.Empty;
        }
    }
}
