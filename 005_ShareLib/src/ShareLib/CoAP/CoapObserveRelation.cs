/*
 * Tracks one CoAP observation: the request that started it, the endpoint it was sent through, the
 * latest notification and a cancelled flag. ReactiveCancel only sets the cancelled flags locally.
 * ProactiveCancel first sends the server a GET that copies the original options, token and
 * destination and is marked as an observe cancel, then sets the same flags.
 */
using ShareLib.CoAP.Net;

namespace ShareLib.CoAP
{
    public class CoapObserveRelation
    {
        private readonly Request _request;
        private readonly IEndPoint _endpoint;
        private bool _canceled;
        private Response _current;

        internal CoapObserveRelation(Request request, IEndPoint endpoint)
        {
            _request = request;
            _endpoint = endpoint;
        }

        public Request Request
        {
            get { return _request; }
        }

        public Response Current
        {
            get { return _current; }
            internal set { _current = value; }
        }

        public bool Canceled
        {
            get { return _canceled; }
            set { _canceled = value; }
        }

        public void ReactiveCancel()
        {
            _request.IsCancelled = true;
            _canceled = true;
        }

        public void ProactiveCancel()
        {
            Request cancel = Request.NewGet();
            cancel.SetOptions(_request.GetOptions());
            cancel.MarkObserveCancel();
            // The token must equal the original request's token so the server can match this
            // cancel to the existing observation.
            cancel.Token = _request.Token;
            cancel.Destination = _request.Destination;
            cancel.CopyEventHandler(_request);
            cancel.Send(_endpoint);
            _request.IsCancelled = true;
            _canceled = true;
        }
    }
}
