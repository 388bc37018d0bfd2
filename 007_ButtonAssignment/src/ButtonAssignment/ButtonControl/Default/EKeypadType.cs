namespace ButtonAssignment.ButtonControl.Default
{
    /// <summary>
    /// None is 0 and the default. Key53TN3270 is 7, and members must keep their order.
    /// </summary>
    public enum EKeypadType
    {
        None,
        Numeric,
        QWERTY,
        Key30,
        Key38,
        Key53VT,
        Key53TN5250,
        Key53TN3270,
    }
}
