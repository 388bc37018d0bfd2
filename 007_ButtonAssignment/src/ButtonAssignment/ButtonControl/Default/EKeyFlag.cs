/*
 * Numbered implicitly from zero, VirtualKey 0 to Backlight 13; reordering changes later members'
 * values.
 */
namespace ButtonAssignment.ButtonControl.Default
{
    public enum EKeyFlag
    {
        VirtualKey,
        Program,
        Event,
        Scan,
        VolumeDown,
        VolumeUp,
        Camera,
        BacklightUp,
        BacklightDown,
        KeypadLock,
        PushToTalk,
        PhoneSend,
        PhoneEnd,
        Backlight,
    }
}
