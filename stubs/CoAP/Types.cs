// Stand-in for the core of the open-source CoAP library whose pieces 005 ShareLib/CoAP holds (its
// namespace changed to ShareLib.CoAP): the message types, codes, option numbers and media types of
// RFC 7252 (with the Observe option of RFC 7641), and the stack's settings. Written from the callers
// in ShareLib and the RFCs; only what the callers use.
using System;

namespace ShareLib.CoAP
{
    /// <summary>Message type (RFC 7252 section 3).</summary>
    public enum MessageType
    {
        CON = 0,
        NON = 1,
        ACK = 2,
        RST = 3
    }

    /// <summary>Request method codes 0.01-0.04 (RFC 7252 section 12.1.1).</summary>
    public enum Method
    {
        GET = 1,
        POST = 2,
        PUT = 3,
        DELETE = 4
    }

    /// <summary>Response codes c.dd as c*32+dd (RFC 7252 section 12.1.2).</summary>
    public enum StatusCode
    {
        Created = 65,
        Deleted = 66,
        Changed = 68,
        Content = 69,
        BadRequest = 128,
        NotFound = 132,
        MethodNotAllowed = 133,
        InternalServerError = 160
    }

    /// <summary>Option numbers (RFC 7252 section 5.10, RFC 7641 section 2).</summary>
    public enum OptionType
    {
        IfMatch = 1,
        UriHost = 3,
        ETag = 4,
        IfNoneMatch = 5,
        Observe = 6,
        UriPort = 7,
        LocationPath = 8,
        UriPath = 11,
        ContentType = 12,
        MaxAge = 14,
        UriQuery = 15,
        Accept = 17,
        LocationQuery = 20,
        ProxyUri = 35,
        ProxyScheme = 39,
        Size1 = 60
    }

    /// <summary>Content-Format numbers (RFC 7252 section 12.3).</summary>
    public enum MediaType
    {
        text_plain = 0,
        application_link_format = 40,
        application_octet_stream = 42
    }

    public static class CoapConstants
    {
        /// <summary>The zero-length token.</summary>
        public static readonly byte[] EmptyToken = new byte[0];
        public const int DefaultPort = 5683;
    }

    /// <summary>The transmission parameters of RFC 7252 section 4.8 and the notification age of RFC 7641.</summary>
    public interface ICoapConfig
    {
        /// <summary>ms before the first retransmission of a CON message (scaled by a random factor).</summary>
        int AckTimeout { get; }
        double AckRandomFactor { get; }
        int MaxRetransmit { get; }
        /// <summary>ms after which a notification counts as newer whatever its number (RFC 7641 section 3.4: 128 s).</summary>
        long NotificationMaxAge { get; }
        /// <summary>ms a message ID is remembered for duplicate detection (EXCHANGE_LIFETIME, 247 s).</summary>
        long ExchangeLifetime { get; }
    }

    public class CoapConfig : ICoapConfig
    {
        static readonly CoapConfig s_Default = new CoapConfig();

        public static ICoapConfig Default { get { return s_Default; } }

        public int AckTimeout { get { return 2000; } }
        public double AckRandomFactor { get { return 1.5; } }
        public int MaxRetransmit { get { return 4; } }
        public long NotificationMaxAge { get { return 128 * 1000; } }
        public long ExchangeLifetime { get { return 247 * 1000; } }
    }
}
