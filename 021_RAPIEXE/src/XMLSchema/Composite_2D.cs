using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader Composite_2D Setting
    /// </summary>
    public class Composite_2D
    {
        /// <summary>
        /// CC-C,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int Cc_c { get; set; }
        /// <summary>
        /// CC-A/B,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int Cc_ab { get; set; }
        /// <summary>
        /// TLC-39,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int Tlc39 { get; set; }
        /// <summary>
        /// UPC Composite Mode,
        /// Range { 0=Never Linked, 1=Always Linked, 2=Autodiscrim }
        /// </summary>
        public int UpcCompositeMode { get; set; }
        /// <summary>
        /// UCC Ean128 Emulation Mode,
        /// Range { 0=Enable, 1=Disable }
        /// </summary>
        public int UccEAN128EmulationMode { get; set; }
        /// <summary>
        /// ProductName is the only member given a value; every int setting stays at 0.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// UccEAN128EmulationMode uses a reversed scale where 0 means Enable, so a new instance has
        /// emulation switched on while every other switch here starts disabled. UpcCompositeMode
        /// starts at 0, which means Never Linked.
        /// </summary>
        public Composite_2D()
        {
            ProductName = string.Empty;
        }

    }
}
