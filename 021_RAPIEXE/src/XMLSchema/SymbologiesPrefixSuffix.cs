namespace RAPI_EXE.XMLSchema
{
    /// <summary>
    /// Reader SymbologiesPrefixSuffix 
    /// </summary>
    public class SymbologiesPrefixSuffix
    {
        /// <summary>
        /// Set Code128 Prefix
        /// </summary>
        public string Code128Prefix { get; set; }
        /// <summary>
        /// Set Code128 Suffix
        /// </summary>
        public string Code128Suffix { get; set; }
        /// <summary>
        /// Set GS1-128 Prefix
        /// </summary>
        public string GS1128Prefix { get; set; }
        /// <summary>
        /// Set GS1-128 Suffix
        /// </summary>
        public string GS1128Suffix { get; set; }

        /// <summary>
        /// ProductName starts empty, not null, like the four prefix and suffix strings.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// All four prefix and suffix strings start empty rather than null, so they can be joined
        /// to the scanned data without a null check.
        /// </summary>
        public SymbologiesPrefixSuffix()
        {
            Code128Prefix = string.Empty;
            Code128Suffix = string.Empty;
            GS1128Prefix = string.Empty;
            GS1128Suffix = string.Empty;
            ProductName = string.Empty;
        }
    }
}
