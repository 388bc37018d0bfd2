using System;

namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader MiscellaneousOption_2D Setting
    /// </summary>
    public class MiscellaneousOption_2D
    {
        /// <summary>
        /// Transmit Code ID Character,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int TransmitCodeIdChar { get; set; }
        /// <summary>
        /// Send No Reade Message,
        /// Range { 0=Disable, 1=Enable }
        /// </summary>
        public int SendNoReadMessage { get; set; }

        /// <summary>
        /// ProductName is the only member given a value; the other settings stay at 0.
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// Both switches start disabled. Unlike MiscellaneousOption_1D, this class has no prefix or
        /// suffix settings.
        /// </summary>
        public MiscellaneousOption_2D()
        {
            ProductName = string.Empty;
        }
    }
}
