namespace ButtonAssignment.ButtonControl.Default
{
    public enum EButtonAssignmentKeyCode
    {
        /// <summary>
        /// KeyLock Code
        /// </summary>
        LockKey = 0x3E5,
        /// <summary>
        /// Takes the next implicit value, 0x3E6, so it must stay directly after LockKey.
        /// </summary>
        UnlockKey
    }
}
