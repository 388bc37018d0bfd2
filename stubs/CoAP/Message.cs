// Stand-in for the CoAP library's Message, Request and Response (RFC 7252 sections 3 and 5): header
// fields, token, options, payload and the endpoints it goes between. Written from the callers in
// ShareLib/CoAP and the RFC.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using ShareLib.CoAP.Net;

namespace ShareLib.CoAP
{
    public class Message
    {
        readonly List<Option> m_Options = new List<Option>();
        byte[] m_Payload = new byte[0];
        Uri m_Uri;

        public Message(MessageType type, int code)
        {
            Type = type;
            Code = code;
            Token = CoapConstants.EmptyToken;
        }

        public MessageType Type { get; set; }

        /// <summary>The code byte: a Method for requests, a StatusCode for responses, 0 for empty messages.</summary>
        public int Code { get; private set; }

        /// <summary>The message ID (16 bits), chosen by the endpoint that sends the message.</summary>
        public int ID { get; set; }

        public byte[] Token { get; set; }

        public EndPoint Source { get; set; }

        public EndPoint Destination { get; set; }

        /// <summary>A request given up by its sender: it is not retransmitted and its response is dropped.</summary>
        public bool IsCancelled { get; set; }

        public bool IsRequest { get { return this is Request; } }

        public bool IsResponse { get { return this is Response; } }

        public byte[] Payload
        {
            get { return m_Payload; }
            set { m_Payload = value ?? new byte[0]; }
        }

        public string PayloadString
        {
            get { return Encoding.UTF8.GetString(m_Payload); }
            set { m_Payload = value == null ? new byte[0] : Encoding.UTF8.GetBytes(value); }
        }

        /// <summary>
        /// A coap:// URI (RFC 7252 section 6.4): the host (an address or a name) and port become the
        /// destination, the path segments Uri-Path options, the query parts Uri-Query options.
        /// </summary>
        public Uri URI
        {
            get { return m_Uri; }
            set
            {
                if (!string.Equals(value.Scheme, "coap", StringComparison.OrdinalIgnoreCase))
                    throw new ArgumentException("not a coap URI: " + value);
                IPAddress address;
                if (!IPAddress.TryParse(value.Host, out address))
                {
                    address = Dns.GetHostAddresses(value.DnsSafeHost)[0];
                    SetOption(Option.Create(OptionType.UriHost, value.DnsSafeHost));
                }
                Destination = new IPEndPoint(address, value.Port > 0 ? value.Port : CoapConstants.DefaultPort);
                RemoveOptions(OptionType.UriPath);
                RemoveOptions(OptionType.UriQuery);
                foreach (string segment in value.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                    AddOption(Option.Create(OptionType.UriPath, Uri.UnescapeDataString(segment)));
                foreach (string part in value.Query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
                    AddOption(Option.Create(OptionType.UriQuery, Uri.UnescapeDataString(part)));
                m_Uri = value;
            }
        }

        public bool HasOption(OptionType type)
        {
            return GetFirstOption(type) != null;
        }

        public Option GetFirstOption(OptionType type)
        {
            lock (m_Options) return m_Options.FirstOrDefault(o => o.Type == type);
        }

        /// <summary>All options, in the order of their numbers (the order on the wire).</summary>
        public IEnumerable<Option> GetOptions()
        {
            lock (m_Options) return m_Options.OrderBy(o => (int)o.Type).ToArray();
        }

        public IEnumerable<Option> GetOptions(OptionType type)
        {
            lock (m_Options) return m_Options.Where(o => o.Type == type).ToArray();
        }

        /// <summary>Replaces all options of the message with these.</summary>
        public void SetOptions(IEnumerable<Option> options)
        {
            lock (m_Options)
            {
                m_Options.Clear();
                if (options != null) m_Options.AddRange(options);
            }
        }

        public void AddOption(Option option)
        {
            lock (m_Options) m_Options.Add(option);
        }

        /// <summary>Replaces the options of the option's type with it.</summary>
        public void SetOption(Option option)
        {
            lock (m_Options)
            {
                m_Options.RemoveAll(o => o.Type == option.Type);
                m_Options.Add(option);
            }
        }

        public void RemoveOptions(OptionType type)
        {
            lock (m_Options) m_Options.RemoveAll(o => o.Type == type);
        }

        public override string ToString()
        {
            return string.Format("{0}-{1} MID={2} Token={3} [{4}] {5}", Type, Code >> 5 == 0 ? ((Method)Code).ToString() : string.Format("{0}.{1:00}", Code >> 5, Code & 31),
                ID, BitConverter.ToString(Token), string.Join(", ", GetOptions().Select(o => o.ToString()).ToArray()), PayloadString);
        }
    }

    public class Request : Message
    {
        /// <summary>Called with the response (and with each notification of an observe request).</summary>
        internal Action<Response> ResponseHandler;

        public Request(Method method)
            : base(MessageType.CON, (int)method)
        {
        }

        public Method Method { get { return (Method)Code; } }

        public static Request NewGet()
        {
            return new Request(Method.GET);
        }

        /// <summary>Observe 1: deregisters the observation this request's token stands for (RFC 7641 section 3.6).</summary>
        public void MarkObserveCancel()
        {
            SetOption(Option.Create(OptionType.Observe, 1));
        }

        /// <summary>Takes over the response handler of another request (a request that continues it).</summary>
        public void CopyEventHandler(Request other)
        {
            ResponseHandler = other.ResponseHandler;
        }

        public Request Send(IEndPoint endpoint)
        {
            endpoint.SendRequest(this);
            return this;
        }

        internal void OnResponse(Response response)
        {
            Action<Response> handler = ResponseHandler;
            if (handler != null && !IsCancelled) handler(response);
        }
    }

    public class Response : Message
    {
        public Response(StatusCode code)
            : base(MessageType.NON, (int)code)
        {
        }

        public StatusCode StatusCode { get { return (StatusCode)Code; } }

        /// <summary>The Observe option: the notification's sequence number, or null.</summary>
        public int? Observe
        {
            get
            {
                Option o = GetFirstOption(OptionType.Observe);
                return o == null ? (int?)null : o.IntValue;
            }
            set
            {
                if (value.HasValue) SetOption(Option.Create(OptionType.Observe, value.Value));
                else RemoveOptions(OptionType.Observe);
            }
        }

        /// <summary>The Location-Path segments joined by '/' (plus '?' and the Location-Query parts, if any).</summary>
        public string Location
        {
            get
            {
                string path = string.Join("/", GetOptions(OptionType.LocationPath).Select(o => o.StringValue).ToArray());
                string[] query = GetOptions(OptionType.LocationQuery).Select(o => o.StringValue).ToArray();
                return query.Length == 0 ? path : path + "?" + string.Join("&", query);
            }
        }
    }
}
