using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader Telepen_2D Setting
    /// </summary>
    public class Telepen_2D
    {
        /// <summary>
        /// Telepen Enable,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int Enable { get; set; }
        /// <summary>
        /// Decode Max DataLength
        /// </summary>
        public int length1 { get; set; }
        /// <summary>
        /// Decode Min DataLength
        /// </summary>
        public int length2 { get; set; }
        /// <summary>
        /// Print AIM Enable,
        /// Range  { 0=AIM-128, 1=EBCDIC }
        /// </summary>
        public int Format { get; set; }

        /// <summary>
        /// ProductName is the only member given a value; every int setting stays at 0.
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// Format starts at 0, which means AIM-128. The length members are named length1 and
        /// length2 in lower case, as in Plessey_2D, and both start at 0.
        /// </summary>
        public Telepen_2D()
        {
            ProductName = string.Empty;
        }
    }
}
