using System;
using System.Text;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader GS1_128 Setting
    /// </summary>
    public class GS1_128_Formatting
    {
        /// <summary>
        /// GS1-128 Reformatting Use Ascii 29 Replace 0x20 Enable{ 0=Disable, 1=Enable }
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int Enable { get; set; }
        /// <summary>
        /// A.I. Define Mark 1
        /// </summary>
        public string AIMark1 { get; set; }
        /// <summary>
        /// A.I. Define Mark 2
        /// </summary>
        public string AIMark2 { get; set; }

        /// <summary>
        /// ProductName starts empty, not null, like the other string settings in this class.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// Enable is set to 0 explicitly, although an int field already defaults to 0, so the
        /// GS1-128 reformatting starts disabled either way.
        /// </summary>
        public GS1_128_Formatting()
        {
            Enable = 0;
            AIMark1 = string.Empty;
            AIMark2 = string.Empty;
            ProductName = string.Empty;
        }
    }
}
