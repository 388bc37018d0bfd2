/*
 * Key values start at 1, so default 0 matches no member.
 */
namespace ButtonAssignment.ButtonControl.Default
{
    public enum EButtonOEMCodeInfoKey
    {
        BlueKey = 1,
        OrangeKey = 2
    }
}
