namespace Helper.Platform
{
    /// <summary>
    /// The product IDs of the newer ButtonAssignment API that the desktop front end (002) calls. It
    /// holds every member of 007's ETalvavelProductID with the same value, then the product names
    /// the desktop uses: by the numbers of the models (_9200, _9500, _8000, _9700_PEN) and by the
    /// hardware names (CP60, CP70, RS31). ButtonAssignamentFactory.NewInstanceForPC maps each onto
    /// the PC implementation of its model family (007's *InfoPCImpl).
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
        TaurusWM,
        /// <summary>The 9200 (the HummingBird family).</summary>
        _9200,
        /// <summary>The CP55 by its number (the CP55 family).</summary>
        _9500,
        /// <summary>The CP60 by its number (the CP60 family).</summary>
        _8000,
        /// <summary>The 9700 with pen (the Taurus family).</summary>
        _9700_PEN,
        /// <summary>The CP60 (the CP60 family).</summary>
        CP60,
        /// <summary>The 9700 by its hardware name (the Taurus family).</summary>
        CP70,
        /// <summary>The 9200 by its hardware name (the HummingBird family).</summary>
        RS31,
    }
}
