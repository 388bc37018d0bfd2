/*
 * Sequential codes, not bit flags: Shift | VK_LWIN gives 3, which is VK_RWIN.
 */
namespace ButtonAssignment.ButtonControl.Default
{
    public enum EKeyModifier
    {
        None = 0x00,
        Shift = 0x01,
        VK_LWIN = 0x02,
        VK_RWIN = 0x03,
    }
}
