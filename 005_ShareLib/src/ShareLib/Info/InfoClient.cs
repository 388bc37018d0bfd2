/*
 * UDP client that discovers a server and then exchanges command and response messages with it
 * through a UdpClientEP. Start must run first, binding a socket on an OS-chosen port and
 * registering ReceiveMsg. FindServer sends action 23 and blocks until ReceiveMsg records the
 * server endpoint from an action 24 reply. WaitResponse then sends action 25 with the command's
 * parts to that endpoint and blocks until an action 26 reply fills m_Response. The receiving
 * thread and the calling thread coordinate through two AutoResetEvents and the shared
 * m_RemoteEndPoint and m_Response fields.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;
using System.Linq;
using System.Net.Sockets;
using ShareLib.Net.Message;
using ShareLib.Net.EP;

namespace ShareLib.Info
{
    public class InfoClient
    {
        /// <summary>
        /// Settable so a caller can supply the server endpoint directly instead of running
        /// FindServer; ReceiveMsg records a discovered endpoint only while this is null.
        /// </summary>
        public EndPoint RemoteEndPoint
        {
            get { return m_RemoteEndPoint; }
            set { m_RemoteEndPoint = value; }
        }

        /// <summary>
        /// Where FindServer looks for the server: the broadcast address, or a setting that points
        /// it at one host (e.g. 127.0.0.1).
        /// </summary>
        public static IPAddress SearchAddress = IPAddress.Broadcast;

        private UdpClientEP m_LocalEP;
        private EndPoint m_RemoteEndPoint;
        private List<string> m_MsgList = new List<string>();
        /// <summary>
        /// Signalled by ReceiveMsg when a server endpoint is accepted; FindServer waits on it.
        /// </summary>
        private AutoResetEvent m_SearchEvent = new AutoResetEvent(false);
        /// <summary>
        /// Signalled by ReceiveMsg once an action 26 reply has been stored in m_Response;
        /// WaitResponse waits on it.
        /// </summary>
        private AutoResetEvent m_ResponseEvent = new AutoResetEvent(false);
        private string m_Response = "";
        
        public InfoClient()
        {
        }

        private void ShowMsg(string msg)
        {
		}

        public bool Start()
        {
            try {
                m_LocalEP = new UdpClientEP();
                // The callback is registered before the endpoint starts because ParseData discards
                // queued data while no callback is set.
                m_LocalEP.SetMsgCallBack(ReceiveMsg);
                if (!m_LocalEP.Start(IPAddress.Any, 0)) {
                    ShowMsg(string.Format("[{0}]->[{1}] {2}", "InfoClient", "Start", "Start fail"));
                    return false;
                }
                return true;
            }
            catch (Exception ex) {
                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "InfoClient", "Start", ex.Message));
                return false;
            }
        }

        public bool FindServer()
        {
            try {
                // The socket must allow broadcast before sending to the broadcast address;
                // otherwise the send fails inside UdpClientEP and the wait below times out.
                m_LocalEP.SetBroadcast(true);
                // Broadcasts action 23 to port 3333 (or sends it to SearchAddress when set to one host). It succeeds only if ReceiveMsg accepts an
                // action 24 reply within 5000 ms.
                EndPoint target = new IPEndPoint(SearchAddress, 3333);
                BaseMessage msg = new BaseMessage();
                msg.Action = 23;
                m_LocalEP.Send(msg, target);
                if (!m_SearchEvent.WaitOne(5000, false)) {
                    ShowMsg(string.Format("[{0}]->[{1}] {2}", "InfoClient", "FindServer", "WaitOne timeout"));
                    return false;
                }
                return true;
            }
            catch (Exception ex) {
                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "InfoClient", "FindServer", ex.Message));
                return false;
            }
        }

        ///<summary>
		/// 将命令（以","或";"分隔）发送给服务端并等待回应
		/// </summary>
        /// <param name="command">命令</param>
        /// <param name="timeout">超时</param>
        /// <param name="response"></param>
        /// <returns></returns>
        public bool WaitResponse(string command, int timeout, ref string response)
        {
            try {
                m_LocalEP.SetBroadcast(false);
                BaseMessage msg = new BaseMessage();
                msg.Action = 25;
                // Splitting on ',' and ';' and dropping empty pieces turns "a,,b;c" into the three
                // args a, b and c, so repeated or trailing separators never produce empty
                // arguments.
                string[] content = command.Split(new char[] { ',', ';' });
                foreach(var item in content.Where(x => x != "").ToArray()) {
                    msg.Args.Add(item);
                }
                // Clears any signal left over from an earlier reply so that it cannot satisfy this
                // wait at once.
                m_ResponseEvent.Reset();
                // Needs m_RemoteEndPoint, set either by FindServer or through the RemoteEndPoint
                // setter.
                m_LocalEP.Send(msg, m_RemoteEndPoint);
                if (!m_ResponseEvent.WaitOne(timeout, false)) {
                    ShowMsg(string.Format("[{0}]->[{1}] {2}", "InfoClient", "WaitResponse", "WaitOne timeout"));
                    return false;
                }
                response = m_Response;
            }
            catch (Exception ex) {
                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "InfoClient", "WaitResponse", ex.Message));
                return false;
            }
            return true;
        }

        /// <summary>
        /// 接收客户端消息（udp）
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="remoteEndPoint"></param>
        private void ReceiveMsg(BaseMessage msg, EndPoint remoteEndPoint)
		{
            // Runs on UdpClientEP's parsing thread, not on the thread blocked in FindServer or
            // WaitResponse.
            switch (msg.Action) {
                case 24:
                    try {
                        // Ignores replies whose first argument contains a fixed excluded host
                        // string, and any reply after an endpoint is known, so the first
                        // acceptable responder wins.
                        if (msg.Args[0].Contains("192.168.56.1")) {
                            return;
                        }
                        if (m_RemoteEndPoint != null) {
                            return;
                        }
                        // The first argument is expected as "ip:port"; a malformed value throws,
                        // is caught below, and leaves the search event unset, so FindServer times
                        // out.
                        string[] ipInfo = msg.Args[0].Split(new char[] { ':' });
                        m_RemoteEndPoint = new IPEndPoint(IPAddress.Parse(ipInfo[0]), Convert.ToInt32(ipInfo[1]));
                        m_SearchEvent.Set();
                    }
                    catch (Exception ex) {
                        ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "InfoClient", "ReceiveMsg", ex.Message));
                    }
                    break;
                case 26:
                {
                    // Each arg is followed by ';', so args "x" and "y" give "x;y;", and a reply
                    // with no args gives an empty string.
                    StringBuilder sb = new StringBuilder();
                    foreach (var item in msg.Args) {
                        sb.Append(string.Format("{0};", item));
                    }
                    m_Response = sb.ToString();
                    // The event is set only after m_Response is stored, so WaitResponse reads the
                    // new text.
                    m_ResponseEvent.Set();
                    break;
                }
                default:
                    ShowMsg(string.Format("[{0}]->[{1}] {2}", "InfoClient", "ReceiveMsg", "Unknown command"));
                    break;
            }
        }

        public void Stop()
        {
            // Throws NullReferenceException if Start was never called.
            m_LocalEP.Stop();
        }
    }
}
