/*
 * Keeps one ObservingEndpoint per remote endpoint in a thread-safe dictionary and looks up observe
 * relations through it. Entries are created only by FindObservingEndpoint. GetObservingEndpoint
 * and GetRelation only read, and they return null when nothing is stored, so lookups never grow
 * the dictionary. No code here removes entries.
 */
using System.Collections.Concurrent;

using System.Net;

namespace ShareLib.CoAP.Observe
{
    public class ObserveManager
    { 
        
        // （ Endpoint，ObservingEndpoint）
        private readonly ConcurrentDictionary<EndPoint, ObservingEndpoint> _endpoints =
            new ConcurrentDictionary<EndPoint, ObservingEndpoint>();

        public ObserveManager()
        {
           
        }

        /// <summary>
        /// Creates and stores an ObservingEndpoint the first time an endpoint is requested. Under
        /// concurrent calls the factory may run more than once, but all callers receive the single
        /// instance that was stored.
        /// </summary>
        public ObservingEndpoint FindObservingEndpoint(EndPoint endpoint)
        {
            //endpoint不存在儲存區中,就執行委派代理新增ObservingEndpoint,回傳ObservingEndpointCoAP.NET-master/CoAP/Observe/ObservingEndpoint.cs 
            return _endpoints.GetOrAdd(endpoint, ep => new ObservingEndpoint(ep));

            
        }

        public ObservingEndpoint GetObservingEndpoint(EndPoint endpoint)
        {
            ObservingEndpoint observingEndpoint;
            //從儲存區中回傳 CoAP.NET-master/CoAP/Observe/ObservingEndpoint.cs 使用endpoint當key
            _endpoints.TryGetValue(endpoint, out observingEndpoint);
            return observingEndpoint;
        }

        //回傳 ObserveRelation Observe關聯物件 CoAP.NET-master/CoAP/Observe/ObserveRelation.cs
        public ObserveRelation GetRelation(EndPoint source, byte[] token)
        {
            //使用端點：取得 ObservingEndpoint 參照 CoAP.NET-master/CoAP/Observe/ObservingEndpoint.cs
            ObservingEndpoint observingEndpoint = GetObservingEndpoint(source);
            // An unknown source yields null here rather than creating a new entry.
            if (observingEndpoint != null)
            {
                //從 ObservingEndpoint 中 使用 token鍵 查詢 ObserveRelation Observe關聯物件 CoAP.NET-master/CoAP/Observe/ObserveRelation.cs
                return observingEndpoint.GetObserveRelation(token);
            }
            return null;
        }

        
    }
}
