/*
 * Runs a SetupItem's callback in an endless loop on the calling thread. Each pass waits Interval
 * milliseconds on an event that nothing here signals, then invokes CallBack if it is set. Interval
 * and CallBack are re-read on each pass, so changes take effect from the next wait.
 */
using System.Threading;

namespace ShareLib
{
    public class RunItem
    {
        public SetupItem m_Item = new SetupItem();
        private AutoResetEvent m_Event = new AutoResetEvent(false);
        public SetupItem Item
        {
            get { return m_Item; }
            set { m_Item = value; }
        }
        public void Run()
        {
            while (true)
            {
                m_Event.WaitOne(m_Item.Interval, false);
                if (Item.CallBack != null)
                {
                    Item.CallBack.Invoke();
                }
            }
        }
    }
}
