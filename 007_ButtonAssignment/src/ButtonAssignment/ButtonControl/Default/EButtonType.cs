namespace ButtonAssignment.ButtonControl.Default
{
    /// <summary>
    /// Indicates a ButtonType
    /// </summary>
    public enum EButtonType
    {
        /// <summary>
        /// Built in default function
        /// </summary>
        Default,
        /// <summary>
        /// Using Posting Key to form a custom function
        /// </summary>
        Custom,
        /// <summary>
        /// Opening a new Process
        /// </summary>
        LaunchApplication,
        /// <summary>
        /// Using BroadcastEvent funtion to open a Control Panel Application
        /// </summary>
        BroadcastEvent
    }
}
