/*
 * Listens for TCP clients, wraps each accepted socket in a WebSocketShareObject, and keeps it in a
 * session table keyed by its remote endpoint text. Receive callbacks decode each chunk and queue
 * an "address:port|payload" string. A background thread polls that queue, rebuilds the endpoint,
 * turns the payload into a BaseMessage and hands both to the registered callback. Send uses the
 * same endpoint text to find the session. Entries dequeued while no callback is set are discarded.
 */
using System;
using System.Collections.Generic;
using System.Net;
using ShareLib.Net.ShareObject;
using System.Threading;
using ShareLib.Net.Message;
using System.Net.Sockets;
using System.Linq;

namespace ShareLib.Net.EP
{
    public class WebSocketServerEP:IBaseEndPoint
    {
        /// <summary>
        /// Created once with the instance and never replaced, so after Stop has closed it a later
        /// Start fails and returns false.
        /// </summary>
        private Socket m_LocalSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        private Thread m_ParseDataThread = null;
        private Action<BaseMessage, EndPoint> m_CallBack = null;   //回调函数
        /// <summary>
        /// Collects the timestamped lines written by ShowMsg.
        /// </summary>
        private List<string> m_MsgList = new List<string>();    //日志消息
        /// <summary>
        /// Filled by OnReceive and drained by ParseData on separate threads, so every access locks
        /// on the queue itself.
        /// </summary>
        private Queue<string> m_ReceiveDataQueue = new Queue<string>();
        private Dictionary<string, BaseShareObject> m_Sessions = new Dictionary<string, BaseShareObject>();
        public bool Start(IPAddress address, int port)
        {
            try
            {
                EndPoint lep = new IPEndPoint(address, port);
                m_LocalSocket.Bind(lep);
                // Up to 100 connections may wait to be accepted.
                m_LocalSocket.Listen(100);
                // Only the first accept is started here; each OnAccept starts the next one.
                m_LocalSocket.BeginAccept(OnAccept, m_LocalSocket);
                m_ParseDataThread = new Thread(ParseData);
                // A background thread does not keep the process alive on exit.
                m_ParseDataThread.IsBackground = true;
                m_ParseDataThread.Start();
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "WebSocketServerEP", "Start", ex.Message));
                return false;
            }
            return true;
        }
        public void Stop()
        {
            try
            {
                if (m_ParseDataThread!=null)
                {
                    // The polling loop is stopped before the listener is closed; closing it makes
                    // the pending accept fail.
                    m_ParseDataThread.Abort();
                }
                if (m_LocalSocket!=null)
                {
                    m_LocalSocket.Close();
                }
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "WebSocketServerEP", "Stop", ex.Message));
            }
        }
        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="target"></param>
        public bool Send(BaseMessage msg, EndPoint target)
        {
            try
            {
                string epKey = target.ToString();
                BaseShareObject sobj;
                // The lookup runs under the lock, but the send itself happens outside it, so a
                // slow send does not block accepts or receives.
                lock (m_Sessions)
                {
                    if (!m_Sessions.ContainsKey(epKey))
                    {
                        return false;
                    }
                    sobj = m_Sessions[epKey];
                }
                sobj.Send(msg.ToString());
                return true;
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "WebSocketServerEP", "Send", ex.Message));
                return false;
            }
        }
        public void SetMsgCallBack(Action<BaseMessage, EndPoint> callBack)
        {
            m_CallBack = callBack;
        }
        /// <summary>
        /// 日志显示
        /// </summary>
        /// <param name="msg"></param>
        private void ShowMsg(string msg)
        {
            // "hh" gives a 12-hour clock with no AM/PM marker.
            string txt = string.Format("[{0}] {1}", DateTime.Now.ToString("hh:mm:ss"), msg);
            m_MsgList.Add(txt);
        }
        private void OnAccept(IAsyncResult ar)
        {
            Socket socket = (Socket)ar.AsyncState;
            try
            {
                Socket workSocket = socket.EndAccept(ar);
                BaseShareObject shareObj = new WebSocketShareObject();
                shareObj.workSocket = workSocket;
                lock (m_Sessions)
                {
                    // Add throws if the key is already present; the exception is logged and no
                    // receive is started for that socket.
                    m_Sessions.Add(workSocket.RemoteEndPoint.ToString(), shareObj);
                }
                // The share object is both the buffer owner and the callback state, so OnReceive
                // can find the socket and buffer again.
                shareObj.workSocket.BeginReceive(shareObj.buff, 0, shareObj.buff.Length, SocketFlags.None, OnReceive, shareObj);
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "WebSocketServerEP", "OnAccept", ex.Message));
            }
            // The next connection is accepted even when this one failed; after Stop has closed the
            // listening socket, BeginAccept throws and accepting ends.
            try
            {
                socket.BeginAccept(OnAccept, socket);
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "WebSocketServerEP", "OnAccept", ex.Message));
            }
        }
        private void OnReceive(IAsyncResult ar)
        {
            try
            {
                BaseShareObject shareObject = (BaseShareObject)ar.AsyncState;
                int len = shareObject.workSocket.EndReceive(ar);
                if (len>0)
                {
                    string data = "";
                    // Decode returns the payload length and writes the text into data; a zero
                    // result queues nothing, but receiving goes on.
                    len = shareObject.Decode(len, ref data);
                    // On this text the session is removed and an unregister action is queued for
                    // that endpoint, so the callback learns the client has left.
                    if (data == "Disconnect")
                    {
                        RemoteSession(shareObject.workSocket.RemoteEndPoint.ToString());
                        lock (m_ReceiveDataQueue)
                        {
                            m_ReceiveDataQueue.Enqueue(string.Format("{0}|{1}", shareObject.workSocket.RemoteEndPoint.ToString(), Control.ControlAction.CLSV_UNREGISTER));
                        }
                        shareObject.workSocket.Close();
                        return;
                    }
                    if (len!=0)
                    {
                        lock (m_ReceiveDataQueue)
                        {
                            m_ReceiveDataQueue.Enqueue(string.Format("{0}|{1}", shareObject.workSocket.RemoteEndPoint.ToString(), data));
                        }
                    }
                    // Receiving resumes only after the chunk is queued, so the messages from one
                    // connection keep their order.
                    shareObject.workSocket.BeginReceive(shareObject.buff, 0, shareObject.buff.Length, SocketFlags.None, OnReceive, shareObject);
                }
                else
                {
                    // The client closed its connection: its session ends and its socket is closed.
                    RemoteSession(shareObject.workSocket.RemoteEndPoint.ToString());
                    shareObject.workSocket.Close();
                }
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "WebSocketServerEP", "OnReceive", ex.Message));
            }
        }
        /// <summary>
        /// 解析数据
        /// </summary>
        private void ParseData()
        {
            while (true)
            {
                try
                {
                    string jsonMsg = null;
                    lock (m_ReceiveDataQueue)
                    {
                        if (m_ReceiveDataQueue.Count > 0) { jsonMsg = m_ReceiveDataQueue.Dequeue(); }
                    }
                    if (jsonMsg != null)
                    {
                        string[] dataList = jsonMsg.Split(new char[] { '|', ';' });
                        // Empty pieces are dropped, so "||" acts like a single separator.
                        dataList = dataList.Where(x => x != "").ToArray();
                        if (m_CallBack!=null)
                        {
                            // Splitting on ':' yields exactly an address and a port only for IPv4
                            // endpoints.
                            string[] epList = dataList[0].Split(new char[] { ':' }).Where(x => x != "").ToArray();
                            EndPoint ep = new IPEndPoint(IPAddress.Parse(epList[0]), Convert.ToInt32(epList[1]));
                            BaseMessage msg = new BaseMessage();
                            msg.Action = Convert.ToInt32(dataList[1]);
                            // An entry with fewer than two parts makes this length negative; the
                            // exception is logged and the entry is lost.
                            string[] args = new string[dataList.Length - 2];
                            Array.Copy(dataList, 2, args, 0, args.Length);
                            msg.Args.AddRange(args);
                            m_CallBack.Invoke(msg, ep);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "WebSocketServerEP", "ParseData", ex.Message));
                }
                // Only one entry is taken per pass, so at most about 100 entries per second reach
                // the callback.
                Thread.Sleep(10);
            }
        }
        /// <summary>
        /// An unknown endpoint returns at once; a known one is removed and its socket shut down
        /// outside the lock, and the callers close the socket afterwards.
        /// </summary>
        public void RemoteSession(string endPoint)
        {
            try
            {
                BaseShareObject so;
                lock (m_Sessions)
                {
                    if (!m_Sessions.ContainsKey(endPoint))
                    {
                        return;
                    }
                    so = m_Sessions[endPoint];
                    m_Sessions.Remove(endPoint.ToString());
                }
                so.workSocket.Shutdown(SocketShutdown.Both);
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "WebSocketServerEP", "RemoteSession", ex.Message));
            }
        }
    }
}
