// Stand-in for the CoAP library's duplicate detection (RFC 7252 section 4.5): the interface that
// ShareLib's NoopDeduplicator implements, and the one the endpoint uses, which remembers each
// (message ID, source) for EXCHANGE_LIFETIME.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using ShareLib.CoAP.Net;

namespace ShareLib.CoAP.Deduplication
{
    public interface IDeduplicator
    {
        void Start();
        void Stop();
        void Clear();
        /// <summary>The exchange seen before under this key, or null (and this one is kept under it).</summary>
        Exchange FindPrevious(Exchange.KeyID key, Exchange exchange);
        Exchange Find(Exchange.KeyID key);
    }

    internal class SweepDeduplicator : IDeduplicator
    {
        readonly ConcurrentDictionary<Exchange.KeyID, Exchange> m_Exchanges = new ConcurrentDictionary<Exchange.KeyID, Exchange>();
        readonly long m_Lifetime;
        Timer m_Timer;

        public SweepDeduplicator(ICoapConfig config)
        {
            m_Lifetime = config.ExchangeLifetime;
        }

        public void Start()
        {
            if (m_Timer == null) m_Timer = new Timer(Sweep, null, 10000, 10000);
        }

        public void Stop()
        {
            if (m_Timer != null) m_Timer.Dispose();
            m_Timer = null;
            Clear();
        }

        public void Clear()
        {
            m_Exchanges.Clear();
        }

        public Exchange FindPrevious(Exchange.KeyID key, Exchange exchange)
        {
            Exchange previous = m_Exchanges.GetOrAdd(key, exchange);
            return previous == exchange ? null : previous;
        }

        public Exchange Find(Exchange.KeyID key)
        {
            Exchange exchange;
            m_Exchanges.TryGetValue(key, out exchange);
            return exchange;
        }

        void Sweep(object state)
        {
            DateTime oldest = DateTime.Now.AddMilliseconds(-m_Lifetime);
            foreach (var entry in m_Exchanges.ToArray())
            {
                Exchange removed;
                if (entry.Value.Timestamp < oldest) m_Exchanges.TryRemove(entry.Key, out removed);
            }
        }
    }
}
