using System;
using System.Collections.Generic;
using System.Threading;

namespace ShareLib
{
    /// <summary>
    /// Several periodic callbacks under keys: each configuration is a SetupItem (interval and
    /// callback); Start runs each one as a RunItem on its own background thread, Stop ends them.
    /// Configurations are added and removed while the timer is stopped.
    /// </summary>
    public class MultipleTimer
    {
        private Dictionary<string, SetupItem> m_Configs = new Dictionary<string, SetupItem>();
        private List<Thread> m_Threads = new List<Thread>();
        private bool m_IsRunning = false;

        public bool IsRunning
        {
            get { return m_IsRunning; }
        }

        public bool ExistConfig(string key)
        {
            lock (m_Configs) { return m_Configs.ContainsKey(key); }
        }

        public void AddConfig(string key, int msInterval, Action callBack)
        {
            SetupItem item = new SetupItem();
            item.Interval = msInterval;
            item.CallBack = callBack;
            lock (m_Configs) { m_Configs[key] = item; }
        }

        public void RemoveConfig(string key)
        {
            lock (m_Configs) { m_Configs.Remove(key); }
        }

        public void Start()
        {
            lock (m_Configs)
            {
                if (m_IsRunning)
                {
                    return;
                }
                foreach (SetupItem item in m_Configs.Values)
                {
                    item.StartTick = Environment.TickCount;
                    RunItem run = new RunItem();
                    run.Item = item;
                    Thread thread = new Thread(run.Run);
                    thread.IsBackground = true;
                    thread.Start();
                    m_Threads.Add(thread);
                }
                m_IsRunning = true;
            }
        }

        public void Stop()
        {
            lock (m_Configs)
            {
                foreach (Thread thread in m_Threads)
                {
                    // RunItem loops until its thread ends
                    thread.Abort();
                }
                m_Threads.Clear();
                m_IsRunning = false;
            }
        }
    }
}
