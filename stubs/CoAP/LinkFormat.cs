// Stand-in for the CoAP library's link-format names (RFC 6690 section 3.1 / RFC 7641 section 6).
namespace ShareLib.CoAP
{
    public static class LinkFormat
    {
        public const string ResourceType = "rt";
        public const string InterfaceDescription = "if";
        public const string ContentType = "ct";
        public const string MaxSizeEstimate = "sz";
        public const string Title = "title";
        public const string Observable = "obs";
    }
}
