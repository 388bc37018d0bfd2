/*
 * Runs tasks on the .NET thread pool, so each Start call queues the work and returns without
 * waiting for the task to run.
 */
using System.Threading;

namespace ShareLib.CoAP.Threading
{
    public sealed class ThreadPoolExecutor : IExecutor
    {
        public void Start(System.Action task)
        {
            ThreadPool.QueueUserWorkItem(delegate(object o) { task(); });
        }

        public void Start(System.Action<object> task, object obj)
        {
            // The state object is handed to the pool and comes back as o, so the task receives obj
            // unchanged.
            ThreadPool.QueueUserWorkItem(delegate(object o) { task(o); }, obj);
        }
    }
}
