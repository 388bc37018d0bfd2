/*
 * Implements the server side of the WebSocket protocol over the socket and receive buffer held by
 * BaseShareObject. The first Decode call treats the received bytes as the HTTP upgrade request and
 * answers with a 101 handshake. Later calls unmask one client frame into a UTF-8 string, mapping a
 * close frame to "Disconnect" and ping or pong frames to an empty string. Encode wraps outgoing
 * bytes in one final, unmasked text frame.
 */
using System;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Text;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Windows;

namespace ShareLib.Net.ShareObject
{
    class WebSocketShareObject:BaseShareObject
    {
        /// <summary>
        /// Set to false once the handshake reply is sent, so every later Decode parses data frames.
        /// </summary>
        private bool m_isFirst = true;
        public override int Decode(int length, ref string recvString)
        {
            byte[] source = new byte[length];
            Array.Copy(buff, source, length);
            string recv = "";
            if (m_isFirst)
            {
                Dictionary<string, string> dicKeyVal = new Dictionary<string, string>();
                recv = Encoding.UTF8.GetString(source, 0, source.Length);
                // Header lines are split on CR and LF. Each value starts two characters after the
                // first colon, which skips the ": " separator. A repeated header name makes Add
                // throw, and a missing Sec-WebSocket-Key makes the lookup below throw.
                foreach (var item in recv.Split(new char[] { '\r', '\n' }))
                {
                    if (item!="")
                    {
                        int index=item.IndexOf(":");
                        if (index>-1)
                        {
                            dicKeyVal.Add(item.Substring(0,index), item.Substring(index+2));
                        }
                    }
                }
                string accept_key = this.GetAcceptKey(dicKeyVal["Sec-WebSocket-Key"]);
                string head = "HTTP/1.1 101 Switching Protocols" + "\r\n";
                head += "Upgrade: WebSocket" + "\r\n";
                head += "Connection: Upgrade" + "\r\n";
                head += "Sec-WebSocket-Accept: " + accept_key + "\r\n" + "\r\n";
                // The handshake reply goes straight out on workSocket, and recvString is left as
                // the caller passed it.
                workSocket.Send(UTF8Encoding.UTF8.GetBytes(head));
                this.m_isFirst = false;
            }
            else 
            {
                EnsureAvailable(source.Length, 2, 0);
                // Holds the 7-bit payload length with the mask bit removed. Values up to 125 are
                // the length itself, 126 means a 16-bit length follows, and 127 means a 64-bit
                // length follows.
                int fin_and_opCode = source[1] & 0x7f;
                byte[] mask_key = new byte[4];
                byte[] content = null;
                switch (fin_and_opCode)
                {
                    case 126:
                        // Layout is 2 header bytes, a 2-byte big-endian length, 4 mask bytes, then
                        // the payload from offset 8. For example, length bytes 0x00 0xC8 give 200.
                        Array.Copy(source, 4, mask_key, 0, 4);
                        UInt16 len = (UInt16)(source[2] << 8 | source[3]);
                        EnsureAvailable(source.Length, 8, len);
                        content = new byte[len];
                        Array.Copy(source, 8, content, 0, len);
                        break;
                    case 127:
                        // Layout is 2 header bytes, an 8-byte big-endian length, the mask at bytes
                        // 10 to 13, then the payload from offset 14. The length bytes are reversed
                        // so that BitConverter reads them correctly on a little-endian host.
                        Array.Copy(source, 10, mask_key, 0, 4);
                        // 大于8个字节
                        byte[] blen = new byte[8];
                        Array.Copy(source, 2, blen, 0, 8);
                        Array.Reverse(blen);
                        ulong len2 = BitConverter.ToUInt64(blen, 0);
                        EnsureAvailable(source.Length, 14, len2);
                        content = new byte[len2];
                        for (ulong i = 0; i < len2; i++)
                        {
                            content[i] = source[i + 14];
                        }
                        break;
                    default:
                        // Short frame: the mask sits at bytes 2 to 5 and the payload starts at
                        // offset 6. These copies read buff, whose first length bytes are the same
                        // as source.
                        EnsureAvailable(source.Length, 6, (ulong)fin_and_opCode);
                        Array.Copy(buff, 2, mask_key, 0, 4);
                        content = new byte[fin_and_opCode];
                        Array.Copy(buff, 6, content, 0, fin_and_opCode);
                        break;
                }
                // Each payload byte is XORed with mask byte i mod 4, so byte 5 is unmasked with
                // mask_key[1].
                for (int i = 0; i < content.Length; i++)
                {
                    content[i] = (byte)(content[i] ^ mask_key[i % 4]);
                }
                // The opcode is the low 4 bits of the first byte: 0x8 is close, 0x9 is ping and
                // 0xA is pong.
                int opCode = source[0] & 0x0F;
                if (opCode == 0x8)
                {
                    recvString = "Disconnect";
                    return recvString.Length;
                }
                if (opCode == 0x9 || opCode == 0xA)
                {
                    recvString = "";
                    return recvString.Length;
                }
                recvString = UTF8Encoding.UTF8.GetString(content, 0, content.Length);
            }
            return recvString.Length;
        }
        public override byte[] Encode(byte[] source)
        {
            byte[] frame = null;
            // Header byte 0x81 marks a final text frame. Server frames carry no mask, so a 5-byte
            // payload becomes 81 05 followed by the five bytes.
            if (source.Length < 126)
            {
                frame = new byte[source.Length + 2];
                frame[0] = 0x81;
                frame[1] = (byte)source.Length;
                Array.Copy(source, 0, frame, 2, source.Length);
            }
            else if (source.Length >= 126 && source.Length < 0xFFFF)
            {
                frame = new byte[source.Length + 4];
                frame[0] = 0x81;
                frame[1] = 126;
                // Writes the 16-bit length big-endian, so 300 becomes 01 2C. The cast to Int16
                // keeps the low 16 bits, which hold any length below 0xFFFF.
                byte[] lens = BitConverter.GetBytes((Int16)source.Length);
                Array.Reverse(lens);
                Array.Copy(lens, 0, frame, 2, lens.Length);
                Array.Copy(source, 0, frame, 4, source.Length);
            }
            else
            {
                frame = new byte[source.Length + 10];
                frame[0] = 0x81;
                frame[1] = 127;
                // Lengths of 0xFFFF or more use marker 127, an 8-byte big-endian length, and the
                // payload from offset 10.
                byte[] lens = BitConverter.GetBytes((Int64)source.Length);
                Array.Reverse(lens);
                Array.Copy(lens, 0, frame, 2, lens.Length);
                Array.Copy(source, 0, frame, 10, source.Length);
            }
            return frame;
        }
        /// <summary>
        /// Throws unless offset bytes plus count more fit within length. Offset is checked against
        /// length first, so the subtraction never goes negative.
        /// </summary>
        private static void EnsureAvailable(int length, int offset, ulong count)
        {
            if (offset > length || count > (ulong)(length - offset))
            {
                throw new ArgumentOutOfRangeException("length");
            }
        }
        /// <summary>
        /// Builds the Sec-WebSocket-Accept value as the Base64 of the SHA-1 of the client key
        /// joined with the fixed GUID that the WebSocket handshake defines.
        /// </summary>
        private string GetAcceptKey(string key)
        {
            SHA1 sha1 = new SHA1CryptoServiceProvider();
            byte[] normal = Encoding.UTF8.GetBytes(key + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11");
            byte[] acceptBuff = sha1.ComputeHash(normal);
            return Convert.ToBase64String(acceptBuff);
        }
    }
}
