using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader Plessey_2D Setting  
    /// </summary>
    public class Plessey_2D
    {
        /// <summary>
        /// Plessey Enable,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int Enable { get; set; }
        /// <summary>
        /// Unconventional Stop,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int UnconventionalStop { get; set; }
        /// <summary>
        /// Decode Max DataLength
        /// </summary>
        public int length1 { get; set; }
        /// <summary>
        /// Decode Min DataLength
        /// </summary>
        public int length2 { get; set; }
        /// <summary>
        /// Transmit Check Digit,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int TransmitCheckDigit { get; set; }

        /// <summary>
        /// ProductName is the only member given a value; every int setting stays at 0.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// The length members here are named length1 and length2 in lower case, unlike Length1 and
        /// Length2 elsewhere. Any code that reads them by name must use that spelling. All settings
        /// start at 0.
        /// </summary>
        public Plessey_2D()
        {
            ProductName = string.Empty;
        }
    }
}
