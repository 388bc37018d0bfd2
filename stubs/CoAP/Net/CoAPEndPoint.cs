// Stand-in for the CoAP library's UDP endpoint: one socket that sends requests and matches their
// responses by token, takes requests for its deliverer and sends their responses (piggybacked on the
// ACK or separate), retransmits CON messages with exponential back-off, acknowledges and rejects as
// RFC 7252 sections 4 and 5.3 say, and drops observations their observer rejects (RFC 7641).
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ShareLib.CoAP.Codec;
using ShareLib.CoAP.Deduplication;
using ShareLib.CoAP.Threading;

namespace ShareLib.CoAP.Net
{
    public class CoAPEndPoint : IEndPoint
    {
        /// <summary>A CON message waiting for its ACK or RST.</summary>
        class Pending
        {
            public Message Message;
            public byte[] Bytes;
            public Exchange Exchange;
            public Timer Timer;
            public int Timeout;
            public int Tries;
        }

        static readonly Random s_Random = new Random();

        readonly int m_Port;
        readonly ICoapConfig m_Config;
        readonly IMessageEncoder m_Encoder = new Rfc7252Encoder();
        readonly IExecutor m_Executor = new ThreadPoolExecutor();
        readonly IDeduplicator m_Deduplicator;
        readonly ConcurrentDictionary<string, Exchange> m_Outgoing = new ConcurrentDictionary<string, Exchange>();
        readonly ConcurrentDictionary<int, Pending> m_Pending = new ConcurrentDictionary<int, Pending>();
        readonly object m_Lock = new object();
        Socket m_Socket;
        volatile bool m_Running;
        int m_NextID;

        /// <summary>An endpoint on this UDP port of every local address (0: a free port).</summary>
        public CoAPEndPoint(int port)
            : this(port, CoapConfig.Default)
        {
        }

        public CoAPEndPoint(int port, ICoapConfig config)
        {
            m_Port = port;
            m_Config = config;
            m_Deduplicator = new SweepDeduplicator(config);
            lock (s_Random) m_NextID = s_Random.Next(0x10000);
        }

        public IMessageDeliverer MessageDeliverer { get; set; }

        public EndPoint LocalEndPoint { get { return m_Socket == null ? null : m_Socket.LocalEndPoint; } }

        public bool IsRunning { get { return m_Running; } }

        /// <summary>Binds the socket and starts receiving; a started endpoint stays as it is.</summary>
        public void Start()
        {
            lock (m_Lock)
            {
                if (m_Running) return;
                // The socket is IPv4 only, so the endpoint cannot be reached over IPv6 here. The
                // library's UDP channel for a bare port first tries an IPv6 dual-mode socket and
                // falls back to IPv4 only if that fails.
                m_Socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                m_Socket.Bind(new IPEndPoint(IPAddress.Any, m_Port));
                m_Running = true;
                m_Deduplicator.Start();
                new Thread(ReceiveLoop) { IsBackground = true, Name = "CoAP " + m_Socket.LocalEndPoint }.Start();
            }
        }

        public void Stop()
        {
            lock (m_Lock)
            {
                if (!m_Running) return;
                m_Running = false;
                m_Socket.Close();
                m_Deduplicator.Stop();
                foreach (Pending p in m_Pending.Values) p.Timer.Dispose();
                m_Pending.Clear();
                m_Outgoing.Clear();
            }
        }

        /// <summary>Sends a request to its Destination; its response goes to the request's handler.</summary>
        public void SendRequest(Request request)
        {
            if (!m_Running) throw new InvalidOperationException("the endpoint is not started");
            request.ID = NextID();
            if (request.Token == null || request.Token.Length == 0)
            {
                byte[] token = new byte[4];
                lock (s_Random) s_Random.NextBytes(token);
                request.Token = token;
            }
            Exchange exchange = new Exchange(request, this);
            m_Outgoing[Key(request.Token)] = exchange;
            Send(request, exchange);
        }

        /// <summary>
        /// Sends the response of a received request: on the ACK of a CON request not yet acknowledged,
        /// else as a message of its own (CON for a notification or a CON request, NON for a NON request).
        /// A response of an observe registration carries the relation's next number if it succeeds,
        /// which establishes the relation; any other response carries no Observe option.
        /// </summary>
        public void SendResponse(Exchange exchange, Response response)
        {
            Request request = exchange.Request;
            response.Token = request.Token;
            response.Destination = request.Source;
            lock (exchange)
            {
                if (request.Type == MessageType.CON && !exchange.Acknowledged)
                {
                    exchange.Acknowledged = true;
                    response.Type = MessageType.ACK;
                    response.ID = request.ID;
                }
                else
                {
                    response.Type = request.Type == MessageType.CON || exchange.Relation != null ? MessageType.CON : MessageType.NON;
                    response.ID = NextID();
                }
                exchange.Response = response;
            }
            var relation = exchange.Relation;
            if (relation != null && !relation.Canceled && response.Code >> 5 == 2)
            {
                relation.Establish();
                response.Observe = relation.NextObserveNumber();
            }
            else
            {
                if (relation != null) relation.Cancel();
                response.Observe = null;
            }
            Send(response, exchange);
        }

        public void SendEmptyMessage(EmptyMessage message)
        {
            Send(message, null);
        }

        int NextID()
        {
            return Interlocked.Increment(ref m_NextID) & 0xFFFF;
        }

        static string Key(byte[] token)
        {
            return BitConverter.ToString(token);
        }

        void Send(Message message, Exchange exchange)
        {
            // Each message is encoded and sent whole, with no block-wise transfer in this stub.
            // The library's CoAP stack has a blockwise layer that splits large payloads into
            // Block1/Block2 exchanges and reassembles them.
            byte[] bytes = m_Encoder.Encode(message);
            if (message.Type == MessageType.CON)
            {
                double factor;
                lock (s_Random) factor = 1 + s_Random.NextDouble() * (m_Config.AckRandomFactor - 1);
                Pending pending = new Pending { Message = message, Bytes = bytes, Exchange = exchange, Timeout = (int)(m_Config.AckTimeout * factor) };
                pending.Timer = new Timer(Retransmit, pending, Timeout.Infinite, Timeout.Infinite);
                m_Pending[message.ID] = pending;
                pending.Timer.Change(pending.Timeout, Timeout.Infinite);
            }
            try
            {
                m_Socket.SendTo(bytes, message.Destination);
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        void Retransmit(object state)
        {
            Pending pending = (Pending)state;
            Pending current;
            if (!m_Pending.TryGetValue(pending.Message.ID, out current) || current != pending) return;
            if (pending.Message.IsCancelled || pending.Tries >= m_Config.MaxRetransmit)
            {
                GiveUp(pending);
                return;
            }
            pending.Tries++;
            pending.Timeout *= 2;
            try
            {
                m_Socket.SendTo(pending.Bytes, pending.Message.Destination);
                pending.Timer.Change(pending.Timeout, Timeout.Infinite);
            }
            catch (ObjectDisposedException) { }
            catch (SocketException) { }
        }

        /// <summary>No ACK came (or a RST): a request is dropped, a notification ends its observation.</summary>
        void GiveUp(Pending pending)
        {
            Pending removed;
            m_Pending.TryRemove(pending.Message.ID, out removed);
            pending.Timer.Dispose();
            Exchange exchange;
            if (pending.Message is Request) m_Outgoing.TryRemove(Key(pending.Message.Token), out exchange);
            else if (pending.Exchange != null && pending.Exchange.Relation != null) pending.Exchange.Relation.Cancel();
        }

        /// <summary>The ACK came: retransmission stops.</summary>
        void Acknowledge(int id)
        {
            Pending pending;
            if (m_Pending.TryRemove(id, out pending)) pending.Timer.Dispose();
        }

        void ReceiveLoop()
        {
            byte[] buffer = new byte[65536];
            while (m_Running)
            {
                EndPoint remote = new IPEndPoint(IPAddress.Any, 0);
                int length;
                try
                {
                    length = m_Socket.ReceiveFrom(buffer, ref remote);
                }
                catch (SocketException) { continue; }
                catch (ObjectDisposedException) { return; }
                Message message;
                try
                {
                    message = Rfc7252Decoder.Decode(buffer, length);
                }
                catch (FormatException)
                {
                    // a CON message that cannot be read is rejected, anything else is ignored
                    if (length >= 4 && buffer[0] >> 6 == 1 && ((buffer[0] >> 4) & 3) == (int)MessageType.CON)
                        Reject((buffer[2] << 8) | buffer[3], remote);
                    continue;
                }
                message.Source = remote;
                try
                {
                    if (message is Request) ReceiveRequest((Request)message);
                    else if (message is Response) ReceiveResponse((Response)message);
                    else ReceiveEmpty((EmptyMessage)message);
                }
                catch (ObjectDisposedException) { return; }
            }
        }

        void Reject(int id, EndPoint remote)
        {
            EmptyMessage rst = new EmptyMessage(MessageType.RST) { ID = id, Destination = remote };
            SendEmptyMessage(rst);
        }

        void ReceiveRequest(Request request)
        {
            Exchange exchange = new Exchange(request, this);
            Exchange previous = m_Deduplicator.FindPrevious(new Exchange.KeyID(request.ID, request.Source), exchange);
            if (previous != null)
            {
                // a duplicate: the answer given before goes again, the request is not handled again
                lock (previous)
                {
                    if (previous.Response != null && previous.Response.Type == MessageType.ACK)
                        Send(previous.Response, previous);
                    else if (request.Type == MessageType.CON && previous.Acknowledged)
                        SendEmptyMessage(EmptyMessage.NewACK(request));
                }
                return;
            }
            m_Executor.Start(() => Deliver(exchange));
        }

        void Deliver(Exchange exchange)
        {
            try
            {
                IMessageDeliverer deliverer = MessageDeliverer;
                if (deliverer == null) SendResponse(exchange, new Response(StatusCode.NotFound));
                else deliverer.DeliverRequest(exchange);
            }
            catch (Exception)
            {
                if (exchange.Response == null) SendResponse(exchange, new Response(StatusCode.InternalServerError));
            }
            // a CON request the handler did not answer (yet) is acknowledged, so the client stops repeating it
            lock (exchange)
            {
                if (exchange.Request.Type == MessageType.CON && !exchange.Acknowledged)
                {
                    exchange.Acknowledged = true;
                    SendEmptyMessage(EmptyMessage.NewACK(exchange.Request));
                }
            }
        }

        void ReceiveResponse(Response response)
        {
            if (response.Type == MessageType.ACK) Acknowledge(response.ID);
            Exchange exchange;
            if (!m_Outgoing.TryGetValue(Key(response.Token), out exchange) || !Equals(exchange.Request.Destination, response.Source))
            {
                // nobody waits for it (RFC 7252 section 5.3.2, RFC 7641 section 3.6)
                if (response.Type == MessageType.CON || response.Type == MessageType.NON) Reject(response.ID, response.Source);
                return;
            }
            if (response.Type == MessageType.CON)
            {
                SendEmptyMessage(EmptyMessage.NewACK(response));
            }
            if (response.Type != MessageType.ACK &&
                m_Deduplicator.FindPrevious(new Exchange.KeyID(response.ID, response.Source), exchange) != null)
                return;
            // an observe request stays open for its notifications
            Option observe = exchange.Request.GetFirstOption(OptionType.Observe);
            if (observe == null || observe.IntValue != 0 || !response.Observe.HasValue || exchange.Request.IsCancelled)
            {
                Exchange removed;
                m_Outgoing.TryRemove(Key(response.Token), out removed);
            }
            exchange.Response = response;
            m_Executor.Start(() => exchange.Request.OnResponse(response));
        }

        void ReceiveEmpty(EmptyMessage message)
        {
            switch (message.Type)
            {
                case MessageType.ACK:
                    Acknowledge(message.ID);
                    break;
                case MessageType.RST:
                    Pending pending;
                    if (m_Pending.TryGetValue(message.ID, out pending)) GiveUp(pending);
                    break;
                case MessageType.CON:
                    // a ping (RFC 7252 section 4.3)
                    Reject(message.ID, message.Source);
                    break;
            }
        }
    }
}
