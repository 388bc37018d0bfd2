/*
 * Converts between IPv4 addresses and their IPv4-mapped IPv6 form (::ffff:a.b.c.d), and tests for
 * that form, by working directly on the address bytes. The three static methods are independent
 * and share no state.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;


namespace ShareLib.CoAP.Channel
{
    public static class IPAddressExtensions
    {
        /// <summary>
        /// True only for a 16-byte IPv6 address whose first ten bytes are zero and whose bytes 10
        /// and 11 are 0xFF, e.g. ::ffff:10.0.0.1.
        /// </summary>
        public static bool IsIPv4MappedToIPv6(IPAddress address)
        {
            if (address.AddressFamily != System.Net.Sockets.AddressFamily.InterNetworkV6)
                return false;

            byte[] bytes = address.GetAddressBytes();

            for (var i = 0; i < 10; i++)
            {
                if (bytes[i] != 0)
                    return false;
            }
            return bytes[10] == 0xFF && bytes[11] == 0xFF;
        }

        public static IPAddress MapToIPv4(IPAddress address)
        {
            if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                return address;

            byte[] bytes = address.GetAddressBytes();
            // Bytes 12–15 are packed low byte first because IPAddress(long) takes the first octet
            // from the lowest byte. For example, C0 A8 01 0A gives 0x0A01A8C0, which is
            // 192.168.1.10. The uint cast keeps the value positive when the last octet is 128 or
            // more. The ::ffff: prefix is not checked before the bytes are read.
            long ipv4Address = (uint)(bytes[12] & 0xFF | (bytes[13] & 0xFF) << 8 | (bytes[14] & 0xFF) << 16 | (bytes[15] & 0xFF) << 24);

            return new IPAddress(ipv4Address);
        }

        public static IPAddress MapToIPv6(IPAddress address)
        {
            if (address.AddressFamily == AddressFamily.InterNetworkV6)
                return address;

            byte[] addressBytes = address.GetAddressBytes();
            byte[] ipv6Bytes = new byte[] { 0x00, 0x00, 0x00, 0x00,
                                            0x00, 0x00, 0x00, 0x00,
                                            0x00, 0x00, 0xFF, 0xFF,
                                            addressBytes[0],
                                            addressBytes[1],
                                            addressBytes[2],
                                            addressBytes[3] };

            return new IPAddress(ipv6Bytes);
        }
    } 
}
