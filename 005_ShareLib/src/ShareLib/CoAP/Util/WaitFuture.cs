/*
 * Pairs a request with a response slot and a manual-reset event. Assigning Response stores the
 * value and signals the event, which releases every thread blocked in Wait. The event stays
 * signaled, so later Wait calls return at once.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace ShareLib.CoAP.Util
{
    public class WaitFuture<TRequest, TResponse> : IDisposable
    {
        private readonly TRequest _request;
        private TResponse _response;
        private ManualResetEvent _mre = new ManualResetEvent(false);


        public WaitFuture(TRequest request)
        {
            this._request = request;
        }

        public TRequest Request
        {
            get { return _request; }
        }

        public TResponse Response
        {
            get { return _response; }
            set
            {
                // The value is stored before Set, so a woken waiter sees it; after Dispose, the
                // ObjectDisposedException is swallowed and the value is still kept.
                _response = value;
                try
                {
                    _mre.Set();
                }
                catch (ObjectDisposedException) { }
            }
        }

        public void Wait()
        {
            _mre.WaitOne();
        }

        public void Wait(int millisecondsTimeout)
        {
            _mre.WaitOne(millisecondsTimeout, false);
        }

        public void Dispose()
        {
            _mre.Dispose();
        }

        public static void WaitAll(IEnumerable<WaitFuture<TRequest, TResponse>> futures)
        {
            foreach (WaitFuture<TRequest, TResponse> f in futures)
            {
                f.Wait();
            }
        }

        /// <summary>
        /// Each future gets the full timeout in turn, so three futures at 100 ms can block up to
        /// 300 ms in total.
        /// </summary>
        public static void WaitAll(IEnumerable<WaitFuture<TRequest, TResponse>> futures, int millisecondsTimeout)
        {
            foreach (WaitFuture<TRequest, TResponse> f in futures)
            {
                f.Wait(millisecondsTimeout);
            }
        }
    }
}
