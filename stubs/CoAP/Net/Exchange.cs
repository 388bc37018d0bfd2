// Stand-in for the CoAP library's Exchange and endpoint interfaces: one request with its response,
// the endpoint it came through and, for an observe registration, its relation (RFC 7641).
using System;
using System.Net;
using ShareLib.CoAP.Observe;

namespace ShareLib.CoAP.Net
{
    public interface IEndPoint
    {
        EndPoint LocalEndPoint { get; }
        void Start();
        void Stop();
        void SendRequest(Request request);
    }

    /// <summary>Takes the requests an endpoint receives (a server's resource tree).</summary>
    public interface IMessageDeliverer
    {
        void DeliverRequest(Exchange exchange);
    }

    public class Exchange
    {
        /// <summary>A message ID from one remote endpoint: the key of duplicate detection.</summary>
        public sealed class KeyID : IEquatable<KeyID>
        {
            readonly int m_ID;
            readonly EndPoint m_EndPoint;

            public KeyID(int id, EndPoint endPoint)
            {
                m_ID = id;
                m_EndPoint = endPoint;
            }

            public bool Equals(KeyID other)
            {
                return other != null && other.m_ID == m_ID && Equals(other.m_EndPoint, m_EndPoint);
            }

            public override bool Equals(object obj)
            {
                return Equals(obj as KeyID);
            }

            public override int GetHashCode()
            {
                return m_ID * 31 + (m_EndPoint == null ? 0 : m_EndPoint.GetHashCode());
            }
        }

        public Exchange(Request request, CoAPEndPoint endPoint)
        {
            Request = request;
            EndPoint = endPoint;
            Timestamp = DateTime.Now;
        }

        public Request Request { get; private set; }

        /// <summary>The last response sent for the request (sent again for a duplicate).</summary>
        public Response Response { get; internal set; }

        public CoAPEndPoint EndPoint { get; private set; }

        /// <summary>The observation this exchange registers or notifies.</summary>
        public ObserveRelation Relation { get; set; }

        /// <summary>A CON request was acknowledged: its response goes as a separate message.</summary>
        public bool Acknowledged { get; set; }

        public DateTime Timestamp { get; private set; }

        public void SendResponse(Response response)
        {
            EndPoint.SendResponse(this, response);
        }
    }
}
