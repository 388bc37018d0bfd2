namespace Helper.Platform
{
    /// <summary>
    /// Implicit numbering makes UnKnow 0 and the default, and TaurusWM 13. New models belong at the
    /// end.
    /// </summary>
    public enum ETalvavelProductID
    {
        UnKnow,
        CPT9500CE,
        CPT9400CE,
        CPT9600CE,
        CPT9300CE,
        CP30,
        CP50,
        CP60WM,
        CP60CE,
        HummingBird,
        CP55,
        Taurus,
        CP55WM,
        TaurusWM
    }
}
