namespace ButtonAssignment.ButtonControl.Default
{
    /// <summary>
    /// Indicates a ButtonType. 007's members with their values, and the names the desktop front end
    /// (002) uses for two of them: LaunchApp and KeyAssignment.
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
        BroadcastEvent,
        /// <summary>The desktop's name of LaunchApplication.</summary>
        LaunchApp = LaunchApplication,
        /// <summary>The desktop's name of Custom (a key assigned to the button).</summary>
        KeyAssignment = Custom,
    }
}
