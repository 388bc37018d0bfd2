/*
 * Makes an observable resource driven by a System.Threading.Timer that fires at once and then
 * every period milliseconds, calling the base Changed method on each tick.
 */
using System.Threading;

namespace ShareLib.CoAP.Server.Resources
{
    public class TimerResource : Resource
    {
        private Timer _timer;

        public TimerResource(string resourceIdentifier, int period)
            : base(resourceIdentifier)
        {
            Observable = true; //Make it obseravle

            _timer = new Timer(Tick, null, 0, period);
        }

        protected virtual void Tick(object o)

        {
            Changed();
        }
    }
}
