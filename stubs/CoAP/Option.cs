// Stand-in for the CoAP library's Option (RFC 7252 sections 3.2 and 5.10): number and raw value;
// uint options read as int, the URI/Location options as UTF-8 strings, the rest as bytes.
using System;
using System.Text;

namespace ShareLib.CoAP
{
    public class Option
    {
        readonly OptionType m_Type;
        readonly byte[] m_RawValue;

        Option(OptionType type, byte[] raw)
        {
            m_Type = type;
            m_RawValue = raw ?? new byte[0];
        }

        public OptionType Type { get { return m_Type; } }

        public byte[] RawValue { get { return m_RawValue; } }

        /// <summary>A uint option: the shortest big-endian form (0 is zero bytes).</summary>
        public static Option Create(OptionType type, int value)
        {
            uint v = (uint)value;
            int len = v == 0 ? 0 : v < 0x100 ? 1 : v < 0x10000 ? 2 : v < 0x1000000 ? 3 : 4;
            byte[] raw = new byte[len];
            for (int i = 0; i < len; i++)
                raw[len - 1 - i] = (byte)(v >> (8 * i));
            return new Option(type, raw);
        }

        public static Option Create(OptionType type, string value)
        {
            return new Option(type, Encoding.UTF8.GetBytes(value));
        }

        public static Option Create(OptionType type, byte[] raw)
        {
            return new Option(type, raw);
        }

        public int IntValue
        {
            get
            {
                int v = 0;
                foreach (byte b in m_RawValue)
                    v = (v << 8) | b;
                return v;
            }
        }

        public string StringValue { get { return Encoding.UTF8.GetString(m_RawValue); } }

        /// <summary>int for the uint options, string for the string options, else the raw bytes.</summary>
        public object Value
        {
            get
            {
                switch (m_Type)
                {
                    case OptionType.Observe:
                    case OptionType.UriPort:
                    case OptionType.ContentType:
                    case OptionType.MaxAge:
                    case OptionType.Accept:
                    case OptionType.Size1:
                        return IntValue;
                    case OptionType.UriHost:
                    case OptionType.LocationPath:
                    case OptionType.UriPath:
                    case OptionType.UriQuery:
                    case OptionType.LocationQuery:
                    case OptionType.ProxyUri:
                    case OptionType.ProxyScheme:
                        return StringValue;
                    default:
                        return m_RawValue;
                }
            }
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}", m_Type, Value is byte[] ? BitConverter.ToString(m_RawValue) : Value);
        }
    }
}
