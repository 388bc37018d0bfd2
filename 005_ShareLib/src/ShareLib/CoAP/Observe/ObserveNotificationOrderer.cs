/*
 * Decides whether an incoming observe notification is newer than the last one accepted, and hands
 * out increasing 24-bit observe sequence numbers. GetNextObserveNumber and IsNew both write the
 * same _number counter. IsNew also records when it last accepted a notification, and uses
 * CoapConfig.Default when no config was given.
 */
using System;
using System.Threading;

namespace ShareLib.CoAP.Observe
{
    class ObserveNotificationOrderer
    {
        private readonly ICoapConfig _config;
        private int _number;
        private DateTime _timestamp;

        public ObserveNotificationOrderer()
            : this(null)
        {
        }

        public ObserveNotificationOrderer(ICoapConfig config)
        {
            _config = config;
        }

        public int GetNextObserveNumber()
        {
            int next = Interlocked.Increment(ref _number);
            // Observe numbers fit in 24 bits, so on reaching 1 << 24 the counter is reset to 0 and
            // incremented again, turning 16777216 into 1. The reset happens only if no other
            // thread moved the counter first.
            while (next >= 1 << 24)
            {
                Interlocked.CompareExchange(ref _number, 0, next);
                next = Interlocked.Increment(ref _number);
            }
            return next;
        }

        public int Current
        {
            get { return _number; }
        }

        public DateTime Timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        public bool IsNew(Response response)
        {
            int? obs = response.Observe;
            if (!obs.HasValue)
            {
                // A response with no Observe option is always accepted.
                return true;
            }
            DateTime last = Timestamp;
            DateTime now = DateTime.Now;
            int current = Current;
            int received = obs.Value;
            long maxAge = (_config ?? CoapConfig.Default).NotificationMaxAge;
            // Compares the numbers as serial numbers in the 24-bit space. The received number is
            // newer if it is ahead by less than 2^23, or behind by more than 2^23 because the
            // counter wrapped. For example, with current 16777200 and received 5, the gap exceeds
            // 2^23, so the notification is accepted. Any notification is also accepted once
            // NotificationMaxAge milliseconds have passed since the last accepted one.
            if ((current < received && received - current < 1 << 23)
                || (current > received && current - received > 1 << 23)
                || now > last.AddMilliseconds(maxAge))
            {
                Timestamp = now;
                _number = received;
                return true;
            }
            return false;
        }
    }
}
