using System;
using ShareLib.CoAP.Net;
using ShareLib.CoAP.Server;
using ShareLib.CoAP.Server.Resources;

namespace ShareLib.CoAP.Udf
{
    /// <summary>
    /// The LWM2M client's CoAP endpoint: it serves the client's resource tree and sends the client's
    /// requests from one UDP socket, because the LWM2M server reaches the client at the address its
    /// registration came from.
    /// </summary>
    public class UdfEndPoint
    {
        readonly Resource m_Root = new Resource("");
        readonly CoAPEndPoint m_EndPoint = new CoAPEndPoint(0);

        public UdfEndPoint()
        {
            m_EndPoint.MessageDeliverer = new ServerMessageDeliverer(m_Root);
        }

        /// <summary>Adds an object (a top-level resource, e.g. /3) to the tree.</summary>
        public void Add(Resource resource)
        {
            m_Root.Add(resource);
        }

        /// <summary>Opens the socket on a free port; a started endpoint stays as it is.</summary>
        public void Start()
        {
            m_EndPoint.Start();
        }

        /// <summary>
        /// Sends the request to the destination of its URI and returns; done is called with the
        /// response when it comes. state is the caller's (both callers pass null).
        /// </summary>
        public void SendAsync(Request request, Action<Response> done, object state)
        {
            request.ResponseHandler = done;
            m_EndPoint.SendRequest(request);
        }
    }
}
