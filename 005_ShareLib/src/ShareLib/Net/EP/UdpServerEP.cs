/*
 * Runs a UDP endpoint with two background threads that share one locked queue. The receive thread
 * reads each datagram, decodes it as ASCII and enqueues it with the sender's "ip:port|" in front.
 * The parse thread polls that queue every 10 ms and splits each item on '|', ';' and ':', dropping
 * empty tokens. It takes the first two tokens as the sender, the third as the action number and
 * the rest as arguments, then passes the message to the callback. Errors on every path are caught
 * and recorded through ShowMsg.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ShareLib.Net.Message;

namespace ShareLib.Net.EP
{
    public class UdpServerEP : IBaseEndPoint
    {
        private Thread m_ParseDataThread, m_ReceiveDataThread;
        private Action<BaseMessage, EndPoint> m_CallBack;
        private Socket m_LocalSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        private List<string> m_MsgList = new List<string>();
        /// <summary>
        /// Shared by the receive and parse threads; every access locks the queue itself.
        /// </summary>
        private Queue<String> m_ReceiveDataQueue = new Queue<string>();

        public UdpServerEP()
        {
        }
        public bool Start(IPAddress address, int port)
        {
            try
            {
                // A fresh socket replaces the one from the field initializer, so each Start binds
                // its own socket.
                m_LocalSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

                EndPoint localEndPoint = new IPEndPoint(address, port);
                m_LocalSocket.Bind(localEndPoint);

                // The threads start only after Bind succeeds, so a bind failure returns false with
                // no threads running; as background threads they don't keep the process alive.
                m_ParseDataThread = new Thread(this.ParseData);
                m_ParseDataThread.IsBackground = true;
                m_ParseDataThread.Start();

                m_ReceiveDataThread = new Thread(this.ReceiveData);
                m_ReceiveDataThread.IsBackground = true;
                m_ReceiveDataThread.Start();
            }
            catch (Exception internalEx)
            {
                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "UdpServerEP", "Start", internalEx.Message));
                return false;
            }
            return true;
        }
        public void Stop()
        {
            try
            {
                if (m_ReceiveDataThread != null) { m_ReceiveDataThread.Abort(); }
                if (m_ParseDataThread != null) { m_ParseDataThread.Abort(); }
                if (m_LocalSocket != null) { m_LocalSocket.Close(); }
            }
            catch (Exception internalEx)
            {
                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "UdpServerEP", "Stop", internalEx.Message));
            }
        }
        public bool Send(BaseMessage msg, EndPoint target)
        {
            try
            {
                // Errors from SendTo are logged, not rethrown.
                m_LocalSocket.SendTo(msg.GetBytes(), target);
            }
            catch (Exception internalEx)
            {
                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "UdpServerEP", "Send", internalEx.Message));
            }
            return true;
        }
        private void ShowMsg(string msg)
        {
            string message = string.Format("[{0}] {1}", DateTime.Now.ToString("HH:mm:ss"), msg);
            m_MsgList.Add(message);
        }
        private void ParseData()
        {
            while (true)
            {
                try
                {
                    string data = null;
                    lock (m_ReceiveDataQueue)
                    {
                        // Only the dequeue runs inside the lock, so parsing and the callback don't
                        // block the receive thread.
                        if (m_ReceiveDataQueue.Count > 0) { data = m_ReceiveDataQueue.Dequeue(); }
                    }
                    if (data != null)
                    {
                        // Example: data "7;a;b" is queued as "ip:port|7;a;b" and splits into ip,
                        // port, 7, a and b, giving Action 7 and Args a and b. A colon, bar or
                        // semicolon inside an argument splits it further, and empty arguments
                        // vanish.
                        string[] receives = data.Split(new char[] { '|', ';', ':' }).Where(x => x != "").ToArray<string>();

                        // With no callback set, the dequeued item is dropped rather than requeued,
                        // so the callback should be set before traffic arrives.
                        if (m_CallBack != null)
                        {
                            EndPoint remote = new IPEndPoint(IPAddress.Parse(receives[0]), Convert.ToInt32(receives[1]));
                            BaseMessage msg = new BaseMessage(); msg.Action = Convert.ToInt32(receives[2]);

                            // With fewer than three tokens, the indexing above throws and the
                            // catch logs it; exactly three tokens give an empty argument list.
                            string[] temp = new string[receives.Length - 3]; Array.Copy(receives, 3, temp, 0, temp.Length);
                            msg.Args.AddRange(temp);

                            m_CallBack(msg, remote);
                        }
                    }
                }
                catch (Exception internalEx)
                {
                    ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "UdpServerEP", "ParseData", internalEx.Message));
                }
                // Each pass handles at most one item and then sleeps, which caps parsing at about
                // 100 items per second.
                Thread.Sleep(10);
            }
        }
        private void ReceiveData()
        {
            // A datagram must fit in these 1024 bytes to be read whole.
            byte[] arrMsgRecvAll = new byte[1024];
            EndPoint Client = new IPEndPoint(IPAddress.Any, 0);
            int receivedDataLength = 0;

            while (true)
            {
                try
                {
                    receivedDataLength = m_LocalSocket.ReceiveFrom(arrMsgRecvAll, ref Client);
                    // A zero-length datagram is skipped after a 100 ms pause.
                    if (receivedDataLength == 0) { Thread.Sleep(100); continue; }
                    string receivedData = System.Text.Encoding.ASCII.GetString(arrMsgRecvAll, 0, receivedDataLength);
                    lock (m_ReceiveDataQueue)
                    {
                        // On this IPv4 socket the sender prints as ip:port, which gives ParseData
                        // its first two tokens.
                        m_ReceiveDataQueue.Enqueue(string.Format("{0}|{1}", Client, receivedData));
                    }
                }
                catch (Exception internalEx)
                {
                    ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "UdpServerEP", "ReceiveData", internalEx.Message));
                }
            }
        }
        /// <summary> 
        /// CallBack 함수를 설정한다. 
        /// </summary> 
        /// <param name="callBack"></param> 
        public void SetMsgCallBack(Action<BaseMessage, EndPoint> callBack)
        {
            // The callback runs on the parse thread, not on the caller's thread.
            m_CallBack = callBack;
        }
    }
}
