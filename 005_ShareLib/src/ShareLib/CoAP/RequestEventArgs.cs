/*
 * Wraps a single Request so that handlers of request events receive it as standard EventArgs.
 */
using System;

namespace ShareLib.CoAP
{
    public class RequestEventArgs : EventArgs
    {
        private Request _request;

        public RequestEventArgs(Request request)
        {
            _request = request;
        }

        public Request Request { get { return _request; } }
    }
}
