namespace CYVATRA
{
    /// <summary>The Bluetooth radio's mode, as BthGetMode / BthSetMode (BthUtil.dll) give it.</summary>
    public enum RadioMode
    {
        PowerOff = 0,
        Connectable = 1,
        Discoverable = 2
    }
}
