using System;
using System.Net;
using ShareLib.Net.Message;

namespace ShareLib.Net.EP
{
    /// <summary>
    /// A local endpoint of the CDS protocol (UDP or WebSocket): it listens on an address and port,
    /// hands every message it receives to the callback and sends messages to a remote endpoint.
    /// </summary>
    public interface IBaseEndPoint
    {
        bool Start(IPAddress address, int port);
        void Stop();
        bool Send(BaseMessage msg, EndPoint target);
        void SetMsgCallBack(Action<BaseMessage, EndPoint> callBack);
    }
}
