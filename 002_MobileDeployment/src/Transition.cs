namespace MobileDeployment
{
    /// <summary>
    /// Settings record for sending a project to a device. It holds values only and does no
    /// validation.
    /// </summary>
    public class Transition
    {
        /// <summary>
        /// the name of the mobile project
        /// </summary>
        public string ProjectName { get; set; }
        /// <summary>
        /// the name of the mobile device
        /// </summary>
        public string DeviceName { get; set; }
        public int ReaderID { get; set; }
        public int KeypadType { get; set; }
        public int DeviceOSType { get; set; }
        public bool IsExistRFID { get; set; }
        public bool Encryped { get; set; }
    }
}
