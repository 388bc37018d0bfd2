// Stand-in for the CoAP library's server-side observe state (RFC 7641): the observers of one remote
// endpoint (kept by ShareLib's ObserveManager) and one observation of a resource.
using System.Collections.Generic;
using System.Linq;
using System.Net;
using ShareLib.CoAP.Net;
using ShareLib.CoAP.Server.Resources;

namespace ShareLib.CoAP.Observe
{
    public class ObservingEndpoint
    {
        readonly EndPoint m_EndPoint;
        readonly List<ObserveRelation> m_Relations = new List<ObserveRelation>();

        public ObservingEndpoint(EndPoint endPoint)
        {
            m_EndPoint = endPoint;
        }

        public EndPoint EndPoint { get { return m_EndPoint; } }

        public void AddObserveRelation(ObserveRelation relation)
        {
            lock (m_Relations) m_Relations.Add(relation);
        }

        public void RemoveObserveRelation(ObserveRelation relation)
        {
            lock (m_Relations) m_Relations.Remove(relation);
        }

        /// <summary>The observation this endpoint registered with the token, or null.</summary>
        public ObserveRelation GetObserveRelation(byte[] token)
        {
            lock (m_Relations) return m_Relations.FirstOrDefault(r => r.Request.Token.SequenceEqual(token));
        }
    }

    /// <summary>
    /// One observation: the registering GET, its observer and the resource. It is established by its
    /// first successful response; each Changed of the resource then answers the GET again as a
    /// notification, numbered by an ObserveNotificationOrderer.
    /// </summary>
    public class ObserveRelation
    {
        readonly ObservingEndpoint m_Endpoint;
        readonly Resource m_Resource;
        readonly Exchange m_Exchange;
        readonly ObserveNotificationOrderer m_Orderer = new ObserveNotificationOrderer();

        public ObserveRelation(ObservingEndpoint endpoint, Resource resource, Exchange exchange)
        {
            m_Endpoint = endpoint;
            m_Resource = resource;
            m_Exchange = exchange;
        }

        public Request Request { get { return m_Exchange.Request; } }

        public Resource Resource { get { return m_Resource; } }

        public bool Established { get; private set; }

        public bool Canceled { get; private set; }

        public void Establish()
        {
            if (Established || Canceled) return;
            Established = true;
            m_Resource.AddObserveRelation(this);
        }

        public void Cancel()
        {
            Canceled = true;
            Established = false;
            m_Resource.RemoveObserveRelation(this);
            m_Endpoint.RemoveObserveRelation(this);
        }

        internal int NextObserveNumber()
        {
            return m_Orderer.GetNextObserveNumber();
        }

        /// <summary>Answers the registering GET again; the response goes as a notification.</summary>
        public void NotifyObserver()
        {
            Exchange exchange = new Exchange(Request, m_Exchange.EndPoint) { Relation = this, Acknowledged = true };
            m_Resource.HandleRequest(new CoapExchange(exchange, m_Resource));
        }
    }
}
