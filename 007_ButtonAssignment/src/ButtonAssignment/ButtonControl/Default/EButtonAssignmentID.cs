/*
 * Button IDs with explicit, gapped values up to KeyLock 117; None = 0 is the default for an unset
 * value.
 */
namespace ButtonAssignment.ButtonControl.Default
{
    public enum EButtonAssignmentID
    {
        None = 0,
        ScanLeft = 1,
        ScanRight = 2,
        Scan = 3,

        VolumeUp = 18,
        VolumeDown = 19,
        Application = 20,
        Enter = 23,
        Alpha = 24,
        Fn = 25,
        StartScreen = 107,
        OK =108, 
        KeyLock = 117,
    }
}
