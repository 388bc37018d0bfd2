// An LWM2M server on 127.0.0.1:5683 for the LWM2M client's tests: it reads and writes CoAP datagrams
// itself (RFC 7252 section 3, apart from the CoAP code under test), takes registrations (POST /rd,
// answering 2.01 with a Location-Path) and deregistrations (DELETE), and sends requests to the
// client at the address the registration came from.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

/// <summary>
/// A decoded CoAP message: Parse reads a datagram into it and Bytes writes it back, so tests and
/// the peer read options by number.
/// </summary>
class CoapMsg
{
    /// <summary>
    /// Code is the raw code byte, class times 32 plus detail: 65 is 2.01, 68 is 2.04, 69 is 2.05.
    /// </summary>
    public int Type, Code, Id;
    public byte[] Token = new byte[0];
    public List<KeyValuePair<int, byte[]>> Options = new List<KeyValuePair<int, byte[]>>();
    public byte[] Payload = new byte[0];
    /// <summary>
    /// Set when the object is made, which for a parsed message is just after receipt; the tests
    /// subtract these to time notifications.
    /// </summary>
    public DateTime Time = DateTime.Now;

    public string[] Strings(int number) { return Options.Where(o => o.Key == number).Select(o => Encoding.UTF8.GetString(o.Value)).ToArray(); }
    public string Path { get { return string.Join("/", Strings(11)); } }
    public int? Uint(int number)
    {
        if (!Options.Any(o => o.Key == number)) return null;
        // Reads the first such option as a big-endian unsigned number, an empty value giving 0;
        // bytes 0x2D 0x16 give 11542.
        return Options.First(o => o.Key == number).Value.Aggregate(0, (v, b) => (v << 8) | b);
    }
    public string Text { get { return Encoding.UTF8.GetString(Payload); } }

    public static CoapMsg Parse(byte[] d)
    {
        var m = new CoapMsg { Type = (d[0] >> 4) & 3, Code = d[1], Id = (d[2] << 8) | d[3] };
        int tkl = d[0] & 15, pos = 4 + tkl, number = 0;
        m.Token = d.Skip(4).Take(tkl).ToArray();
        while (pos < d.Length)
        {
            if (d[pos] == 0xFF) { m.Payload = d.Skip(pos + 1).ToArray(); break; }
            int delta = d[pos] >> 4, len = d[pos] & 15;
            pos++;
            // A nibble of 13 means one more byte plus 13, and 14 means two more bytes plus 269;
            // option numbers are sent as deltas, so number accumulates them.
            if (delta == 13) delta = 13 + d[pos++]; else if (delta == 14) { delta = 269 + (d[pos] << 8 | d[pos + 1]); pos += 2; }
            if (len == 13) len = 13 + d[pos++]; else if (len == 14) { len = 269 + (d[pos] << 8 | d[pos + 1]); pos += 2; }
            number += delta;
            m.Options.Add(new KeyValuePair<int, byte[]>(number, d.Skip(pos).Take(len).ToArray()));
            pos += len;
        }
        return m;
    }

    public byte[] Bytes()
    {
        var s = new MemoryStream();
        s.WriteByte((byte)(0x40 | Type << 4 | Token.Length));
        s.WriteByte((byte)Code); s.WriteByte((byte)(Id >> 8)); s.WriteByte((byte)Id);
        s.Write(Token, 0, Token.Length);
        int last = 0;
        // Deltas need ascending numbers; OrderBy is stable, so repeated options such as Uri-Path
        // segments keep their order.
        foreach (var o in Options.OrderBy(o => o.Key))
        {
            int delta = o.Key - last, len = o.Value.Length;
            // Values of 13 or more use one extension byte, which covers up to 268: Uri-Query (15)
            // as the first option writes nibble 13, then byte 2.
            s.WriteByte((byte)((delta < 13 ? delta : 13) << 4 | (len < 13 ? len : 13)));
            if (delta >= 13) s.WriteByte((byte)(delta - 13));
            if (len >= 13) s.WriteByte((byte)(len - 13));
            s.Write(o.Value, 0, len);
            last = o.Key;
        }
        if (Payload.Length > 0) { s.WriteByte(0xFF); s.Write(Payload, 0, Payload.Length); }
        return s.ToArray();
    }

    public CoapMsg Add(int number, string value) { Options.Add(new KeyValuePair<int, byte[]>(number, Encoding.UTF8.GetBytes(value))); return this; }
}

class Lwm2mPeer : IDisposable
{
    /// <summary>
    /// Types and method codes share values (POST and ACK are both 2), so compare each against the
    /// right field.
    /// </summary>
    public const int CON = 0, ACK = 2, RST = 3, GET = 1, POST = 2, PUT = 3, DELETE = 4;
    /// <summary>
    /// Binds port 5683 at construction, so only one peer can exist until Dispose closes it.
    /// </summary>
    readonly UdpClient m_Udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 5683));
    readonly List<CoapMsg> m_Received = new List<CoapMsg>();
    int m_Id = 0x100;
    /// The client's address, from its registration.
    public IPEndPoint Client;
    /// Answer the client's next CON notification with RST (the observation is no longer wanted).
    public bool RejectNotifications;
    /// The code a registration is answered with (2.01 Created).
    public int RegisterCode = 65;

    /// <summary>
    /// The background loop parses each datagram, answers it, and queues it for WaitFor; it ends
    /// when Receive or Parse throws, as happens once Dispose closes the socket.
    /// </summary>
    public Lwm2mPeer()
    {
        new Thread(() =>
        {
            while (true)
            {
                IPEndPoint from = null;
                CoapMsg m;
                try { m = CoapMsg.Parse(m_Udp.Receive(ref from)); } catch { return; }
                // A registration sets Client and gets a piggybacked ACK with Location-Path
                // rd/5a3f; a DELETE gets 2.02; any other CON, such as a notification, gets an
                // empty ACK, or RST while RejectNotifications is set.
                if (m.Code == POST && m.Path == "rd")
                {
                    Client = from;
                    Send(new CoapMsg { Type = ACK, Code = RegisterCode, Id = m.Id, Token = m.Token }.Add(8, "rd").Add(8, "5a3f"), from);
                }
                else if (m.Code == DELETE)
                    Send(new CoapMsg { Type = ACK, Code = 66, Id = m.Id, Token = m.Token }, from);
                else if (m.Type == CON)
                    Send(new CoapMsg { Type = RejectNotifications ? RST : ACK, Id = m.Id }, from);
                // Every message is queued, whether answered or not; PulseAll wakes any WaitFor to
                // rescan.
                lock (m_Received) { m_Received.Add(m); Monitor.PulseAll(m_Received); }
            }
        }) { IsBackground = true }.Start();
    }

    void Send(CoapMsg m, IPEndPoint to) { byte[] b = m.Bytes(); m_Udp.Send(b, b.Length, to); }

    /// The next message received that matches, within the time (null if none).
    public CoapMsg WaitFor(Func<CoapMsg, bool> match, int ms)
    {
        DateTime end = DateTime.Now.AddMilliseconds(ms);
        lock (m_Received)
            while (true)
            {
                // A match is removed, so repeated calls with one filter return successive
                // messages.
                CoapMsg m = m_Received.FirstOrDefault(match);
                if (m != null) { m_Received.Remove(m); return m; }
                TimeSpan left = end - DateTime.Now;
                if (left <= TimeSpan.Zero || !Monitor.Wait(m_Received, left)) return m_Received.FirstOrDefault(match);
            }
    }

    /// A CON request to the client; its response (piggybacked on the ACK).
    public CoapMsg Request(int method, string path, string query = null, int? observe = null)
    {
        // The token is the bytes of the new ID, so each response can be matched to its own
        // request.
        var m = new CoapMsg { Type = CON, Code = method, Id = ++m_Id, Token = BitConverter.GetBytes(m_Id) };
        if (observe.HasValue) m.Options.Add(new KeyValuePair<int, byte[]>(6, observe.Value == 0 ? new byte[0] : new[] { (byte)observe.Value }));
        // Each path segment becomes its own Uri-Path option, so 3/0/0 sends three.
        foreach (string segment in path.Split('/')) m.Add(11, segment);
        if (query != null) m.Add(15, query);
        Send(m, Client);
        // Client is set only by a registration, so one must come first; waits 3 s for a response
        // (code 64 or above) with this token, null if none.
        return WaitFor(r => r.Code >= 64 && r.Token.SequenceEqual(m.Token), 3000);
    }

    public void Dispose() { m_Udp.Close(); }
}
