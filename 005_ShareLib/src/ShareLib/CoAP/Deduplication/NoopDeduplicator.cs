/*
 * A deduplicator that does nothing: Start, Stop and Clear are empty and both lookups return null,
 * so no exchange is ever reported as seen before.
 */
using ShareLib.CoAP.Net;

namespace ShareLib.CoAP.Deduplication
{
    internal class NoopDeduplicator : IDeduplicator
    {
        public void Start()
        { }

        public void Stop()
        { }

        public void Clear()
        { }

        public Exchange FindPrevious(Exchange.KeyID key, Exchange exchange)
        {
            return null;
        }

        public Exchange Find(Exchange.KeyID key)
        {
            return null;
        }
    }
}
