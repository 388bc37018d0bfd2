// Stand-in for OpenNETCF.Desktop.Communication.ActiveSync: the ActiveSync connection events. The
// stand-in terminal (the device folder, see RAPI.cs) is in its cradle from the start: IPChange is
// raised once, on a worker thread as ActiveSync does, shortly after the first handler attaches.
using System;
using System.Threading;

namespace OpenNETCF.Desktop.Communication
{
    public class ActiveSync
    {
        private IPAddrHandler ipChange;
        private int raised;

        public event IPAddrHandler IPChange
        {
            add
            {
                ipChange += value;
                if (Interlocked.Exchange(ref raised, 1) == 0)
                    ThreadPool.QueueUserWorkItem(delegate
                    {
                        Thread.Sleep(500);
                        if (System.IO.Directory.Exists(RAPI.DeviceRoot) && ipChange != null)
                            ipChange(0x0100007F); // 127.0.0.1
                    });
            }
            remove { ipChange -= value; }
        }

        public event DisconnectHandler Disconnect;

        /// <summary>True while a device is in the cradle.</summary>
        public bool IsActivation { get { return System.IO.Directory.Exists(RAPI.DeviceRoot); } }

        /// <summary>Takes the device out of the cradle: raises Disconnect.</summary>
        public void RaiseDisconnect()
        {
            if (Disconnect != null) Disconnect();
        }
    }
}
