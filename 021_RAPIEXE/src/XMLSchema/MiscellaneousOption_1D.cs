using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader MiscellaneousOption_1D Setting
    /// </summary>
    public class MiscellaneousOption_1D
    {
        /// <summary>
        /// Transmit Code ID Character,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int TransmitCodeIdChar { get; set; }
        /// <summary>
        /// 1D AIM-ID Style Setting
        /// Range  { 0=Disable,
        ///          333=]a, 335=]A, 337=]e, 399=]B,
        ///          346=]c, 348=]d, 367=]o, 353=]g
        ///          Other=]i }
        /// </summary>
        public int PrefixValue { get; set; }
        /// <summary>
        /// Suffix 1
        /// Range  { 0=Disable, 1=Enable }
        /// </summary>
        public int SuffixValue1 { get; set; }
        /// <summary>
        /// Suffix 2
        /// Range  { 0=Disable, 1=Enable }
        /// </summary>
        public int SuffixValue2 { get; set; }
        /// <summary>
        /// Scan Data Format,
        /// Range  { 0=Data As Is, 1=Convert To Code 128 Emulation,
        ///          2=Convert EAN128 To Code 128 Emulation }
        /// </summary>
        public int ScanDataFormat { get; set; }
        /// <summary>
        /// Send No Read Message,
        /// Range  { 0=Not Send, 1=Always Send }
        /// </summary>
        public int SendNoReadMessage { get; set; }

        /// <summary>
        /// ProductName is the only member given a value; every int setting stays at 0.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// PrefixValue starts at 0, which means Disable. Its range is not a simple switch: it takes
        /// the numeric codes listed above, and any other non-zero value maps to the last listed
        /// style. ScanDataFormat starts at 0, which means Data As Is, and SendNoReadMessage starts
        /// at Not Send.
        /// </summary>
        public MiscellaneousOption_1D()
        {
            ProductName = string.Empty;
        }
    }
}
