/*
 * Numbered from zero, so NormalMode is also the default value.
 */
namespace ButtonAssignment.ButtonControl.Default
{
    public enum EKeyMode
    {
        NormalMode,
        FunctionMode,
        Reserved
    }
}
