namespace ButtonAssignment.ButtonControl.Default
{
    /// <summary>
    /// The keypad types of the newer ButtonAssignment API (desktop front end, 002). It holds every
    /// member of 007's EKeypadType with the same value (the layouts the PC implementations know),
    /// then the keypad names the desktop passes. ButtonAssignamentFactory.KeypadLayout gives the
    /// layout each of them stands for; the project's keypad numbers (Description.KeypadType) are
    /// the device's layout codes: 0/1 numeric and 2 QWERTY on the CP55/CP60, 3 Key30, 4 Key38 and
    /// 5 Key53 on the 9700.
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
        /// <summary>Alphabetic keypad in one colour: the QWERTY layout (CP55/CP60).</summary>
        Alphabetic_SingleColor,
        /// <summary>Alphabetic keypad in two colours, 9700 keypad 3: the Key30 layout.</summary>
        Alphabetic_BiColor,
        /// <summary>Alphabetic keypad with touch screen, 9700 keypad 4: the Key38 layout.</summary>
        Alphabetic_Touch_Isotope,
        /// <summary>9700 keypad 5: the Key53 layout.</summary>
        Scan,
        /// <summary>The numeric keypad (9200, CP55 keypad 0, CP60 keypad 1).</summary>
        Keypad22,
        /// <summary>The alphabetic keypad of the CP55/CP60: the QWERTY layout.</summary>
        Keypad23,
        /// <summary>9700 keypad 3: the Key30 layout.</summary>
        Keypad25,
        /// <summary>9700 keypad 4: the Key38 layout.</summary>
        Keypad26,
        /// <summary>9700 keypad 5: the Key53 layout.</summary>
        Keypad27,
    }
}
