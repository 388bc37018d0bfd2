/*
 * Disabled is 0, so an unset value reads as Disabled.
 */
namespace ButtonAssignment.ButtonControl.Default
{
    public enum EButtonOEMCodeInfoMode
    {
        Disabled = 0,
        Enabled = 1
    }
}
