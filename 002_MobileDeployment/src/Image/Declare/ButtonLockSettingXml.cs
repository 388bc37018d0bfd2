/*
 * Holds one lock flag for each of twelve buttons, such as scan, volume, camera, Fn and OK. The
 * constructor sets every flag to false, so a new instance has no button locked.
 */
namespace MobileDeployment.Image.Declare
{
    public class ButtonLockSettingXml
    {
        public bool LockedLeftScan { get; set; }
        public bool LockedRightScan { get; set; }
        public bool LockedVolumeUp { get; set; }
        public bool LockedVolumeDown { get; set; }
        public bool LockedScan { get; set; }
        public bool LockedCamera { get; set; }
        public bool LockedApplication { get; set; }
        public bool LockedSend { get; set; }
        public bool LockedEnd { get; set; }
        public bool LockedFn { get; set; }
        public bool LockedAlpha { get; set; }
        public bool LockedOK { get; set; }

        public ButtonLockSettingXml()
        {
            // This chained assignment sets all twelve flags to false in one statement.
            LockedLeftScan = LockedRightScan = LockedVolumeUp = LockedVolumeDown = LockedScan = LockedCamera = LockedApplication = LockedSend = LockedEnd = LockedFn = LockedAlpha = LockedOK = false;
        }
    } // End of TalvaVelXMLTemplate.cs
}
