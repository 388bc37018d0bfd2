// Stand-in for the CoAP library's codec: the bit writer that ShareLib's MessageEncoder serializes
// into, the encoder interface, and the RFC 7252 section 3 message format (encoder as a MessageEncoder,
// and the decoder).
using System;
using System.IO;
using System.Linq;

namespace ShareLib.CoAP.Codec
{
    public interface IMessageEncoder
    {
        byte[] Encode(Request request);
        byte[] Encode(Response response);
        byte[] Encode(EmptyMessage message);
        byte[] Encode(Message message);
    }

    /// <summary>Writes values of any bit width, most significant bit first.</summary>
    public class DatagramWriter
    {
        readonly MemoryStream m_Stream = new MemoryStream();
        int m_Bits;
        int m_BitCount;

        public void Write(int data, int numBits)
        {
            for (int i = numBits - 1; i >= 0; i--)
            {
                m_Bits = (m_Bits << 1) | ((data >> i) & 1);
                if (++m_BitCount == 8)
                {
                    m_Stream.WriteByte((byte)m_Bits);
                    m_Bits = m_BitCount = 0;
                }
            }
        }

        public void WriteByte(byte b)
        {
            Write(b, 8);
        }

        public void WriteBytes(byte[] bytes)
        {
            if (bytes == null) return;
            foreach (byte b in bytes) Write(b, 8);
        }

        /// <summary>What was written; a last partial byte is padded with zero bits.</summary>
        public byte[] ToByteArray()
        {
            byte[] written = m_Stream.ToArray();
            if (m_BitCount == 0) return written;
            byte[] all = new byte[written.Length + 1];
            written.CopyTo(all, 0);
            all[written.Length] = (byte)(m_Bits << (8 - m_BitCount));
            return all;
        }
    }

    /// <summary>The RFC 7252 section 3 format: header, token, delta-coded options, 0xFF and the payload.</summary>
    public class Rfc7252Encoder : MessageEncoder
    {
        protected override void Serialize(DatagramWriter writer, Message message, int code)
        {
            byte[] token = message.Token ?? CoapConstants.EmptyToken;
            if (token.Length > 8) throw new ArgumentException("a token has at most 8 bytes");
            writer.Write(1, 2);
            writer.Write((int)message.Type, 2);
            writer.Write(token.Length, 4);
            writer.Write(code, 8);
            writer.Write(message.ID, 16);
            writer.WriteBytes(token);
            int last = 0;
            foreach (Option option in message.GetOptions())
            {
                int delta = (int)option.Type - last;
                int length = option.RawValue.Length;
                writer.Write(Nibble(delta), 4);
                writer.Write(Nibble(length), 4);
                WriteExtended(writer, delta);
                WriteExtended(writer, length);
                writer.WriteBytes(option.RawValue);
                last = (int)option.Type;
            }
            if (message.Payload.Length > 0)
            {
                writer.WriteByte(0xFF);
                writer.WriteBytes(message.Payload);
            }
        }

        static int Nibble(int value)
        {
            return value < 13 ? value : value < 269 ? 13 : 14;
        }

        static void WriteExtended(DatagramWriter writer, int value)
        {
            if (value >= 269) writer.Write(value - 269, 16);
            else if (value >= 13) writer.Write(value - 13, 8);
        }
    }

    public static class Rfc7252Decoder
    {
        /// <summary>
        /// A Request, Response or EmptyMessage by the code class; FormatException for a message format
        /// error (RFC 7252 section 4.2/4.3: the caller rejects it).
        /// </summary>
        public static Message Decode(byte[] data, int length)
        {
            if (length < 4 || data[0] >> 6 != 1) throw new FormatException("not a CoAP version 1 message");
            MessageType type = (MessageType)((data[0] >> 4) & 3);
            int tokenLength = data[0] & 0x0F;
            int code = data[1];
            if (tokenLength > 8 || 4 + tokenLength > length) throw new FormatException("bad token length");
            Message message;
            if (code == 0) message = new EmptyMessage(type);
            else if (code >> 5 == 0) message = new Request((Method)code);
            else if (code >> 5 >= 2 && code >> 5 <= 5) message = new Response((StatusCode)code);
            else throw new FormatException("reserved code class " + (code >> 5));
            message.Type = type;
            message.ID = (data[2] << 8) | data[3];
            message.Token = data.Skip(4).Take(tokenLength).ToArray();
            int pos = 4 + tokenLength, last = 0;
            while (pos < length)
            {
                byte first = data[pos++];
                if (first == 0xFF)
                {
                    if (pos == length) throw new FormatException("payload marker without payload");
                    message.Payload = data.Skip(pos).Take(length - pos).ToArray();
                    break;
                }
                int delta = ReadExtended(data, length, ref pos, first >> 4);
                int optionLength = ReadExtended(data, length, ref pos, first & 0x0F);
                if (pos + optionLength > length) throw new FormatException("option past the end");
                last += delta;
                message.AddOption(Option.Create((OptionType)last, data.Skip(pos).Take(optionLength).ToArray()));
                pos += optionLength;
            }
            if (code == 0 && length > 4) throw new FormatException("an empty message has nothing after the header");
            return message;
        }

        static int ReadExtended(byte[] data, int length, ref int pos, int nibble)
        {
            if (nibble == 15) throw new FormatException("reserved option nibble 15");
            if (nibble < 13) return nibble;
            int size = nibble == 13 ? 1 : 2;
            if (pos + size > length) throw new FormatException("option header past the end");
            int value = nibble == 13 ? data[pos] + 13 : ((data[pos] << 8) | data[pos + 1]) + 269;
            pos += size;
            return value;
        }
    }
}
