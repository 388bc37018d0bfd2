using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader Codabar_2D setting
    /// </summary>
    public class Codabar_2D
    {
        /// <summary>
        /// Enable Codebar,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int Enable { get; set; }
        /// <summary>
        /// Decode Max DataLength
        /// </summary>
        public int Length1 { get; set; }
        /// <summary>
        /// Decode Min DataLength
        /// </summary>
        public int Length2 { get; set; }
        /// <summary>
        /// CLSI Editing,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int ClsiEditing { get; set; }
        /// <summary>
        /// NOTIS Editing,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int NotisEditing { get; set; }

        /// <summary>
        /// ProductName is the only member given a value; every int setting stays at 0.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// A new instance has Codabar, CLSI editing and NOTIS editing disabled, and both length
        /// limits at 0.
        /// </summary>
        public Codabar_2D()
        {
            ProductName = string.Empty;
        }
    }
}
