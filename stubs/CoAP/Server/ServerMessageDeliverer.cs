// Stand-in for the CoAP library's server dispatch: finds the resource of a request's Uri-Path in the
// tree, registers or deregisters an observation (RFC 7641 sections 3.1 and 3.6) and hands the request
// to the resource.
using System.Linq;
using ShareLib.CoAP.Net;
using ShareLib.CoAP.Observe;
using ShareLib.CoAP.Server.Resources;

namespace ShareLib.CoAP.Server
{
    public class ServerMessageDeliverer : IMessageDeliverer
    {
        readonly Resource m_Root;
        readonly ObserveManager m_ObserveManager = new ObserveManager();

        public ServerMessageDeliverer(Resource root)
        {
            m_Root = root;
        }

        public void DeliverRequest(Exchange exchange)
        {
            Request request = exchange.Request;
            Resource resource = m_Root;
            foreach (Option segment in request.GetOptions(OptionType.UriPath))
            {
                resource = resource.GetChild(segment.StringValue);
                if (resource == null)
                {
                    exchange.SendResponse(new Response(StatusCode.NotFound));
                    return;
                }
            }
            CheckForObserveOption(exchange, resource);
            resource.HandleRequest(new CoapExchange(exchange, resource));
        }

        /// <summary>Observe 0 on a GET of an observable resource registers (replacing the same token's), 1 deregisters.</summary>
        void CheckForObserveOption(Exchange exchange, Resource resource)
        {
            Request request = exchange.Request;
            Option observe = request.GetFirstOption(OptionType.Observe);
            if (request.Method != Method.GET || observe == null || !resource.Observable) return;
            ObserveRelation previous = m_ObserveManager.GetRelation(request.Source, request.Token);
            if (previous != null) previous.Cancel();
            if (observe.IntValue == 0)
            {
                ObservingEndpoint endpoint = m_ObserveManager.FindObservingEndpoint(request.Source);
                ObserveRelation relation = new ObserveRelation(endpoint, resource, exchange);
                endpoint.AddObserveRelation(relation);
                exchange.Relation = relation;
            }
        }
    }
}
