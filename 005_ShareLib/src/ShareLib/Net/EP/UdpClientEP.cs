/*
 * UDP endpoint that receives datagrams on one background thread and decodes them on another.
 * ReceiveData reads each datagram as UTF-8 text and queues it as "sender|text". ParseData polls
 * that queue, splits each entry into sender, action number and arguments, and hands the resulting
 * BaseMessage and sender to the registered callback. The queue is shared by the two threads under
 * its own lock. Start replaces the field-initialized socket with a freshly bound one, so
 * SetBroadcast and Send should follow it.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Linq;
using
ShareLib.Net.Message;

namespace ShareLib.Net.EP
{
    public class UdpClientEP : IBaseEndPoint
    {
        private Thread m_ParseDataThread;	//处理数据线程
        private Thread m_ReceiveDataThread;	//接收数据线程
        /// <summary>
        /// Invoked on the parsing thread; while it is null, dequeued data is discarded.
        /// </summary>
        private Action<BaseMessage, EndPoint> m_CallBack;	//接收消息回应
        private Socket m_LocalSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        private List<string> m_MsgList = new List<string>();
        //存储当前端点接收的数据(字符串 远端ip|接收的数据)
        private Queue<string> m_ReceiveDataQueue = new Queue<string>();

        public Boolean Start(IPAddress address, int port)
        {
            try {
                // A new socket is created on each Start, so options set before Start apply only to
                // the socket being replaced.
                m_LocalSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                EndPoint endpoint = new IPEndPoint(address, port);
                // Port 0 makes the OS choose a free local port.
                m_LocalSocket.Bind(endpoint);
                m_ParseDataThread = new Thread(new ThreadStart(ParseData));
                // Background threads do not keep the process alive once its foreground threads
                // end.
                m_ParseDataThread.IsBackground = true;
                m_ParseDataThread.Start();
                m_ReceiveDataThread = new Thread(new ThreadStart(ReceiveData));
                m_ReceiveDataThread.IsBackground = true;
                m_ReceiveDataThread.Start();
            }
            catch (Exception ex) {
                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "UdpClientEP", "Start", ex.Message));
                return false;
            }
            return true;
        }

        public void Stop()
        {
            try {
                if (m_ReceiveDataThread != null) {
                    m_ReceiveDataThread.Abort();
                }
                if (m_ParseDataThread != null) {
                    m_ParseDataThread.Abort();
                }
                if (m_LocalSocket != null) {
                    m_LocalSocket.Close();
                }
            }
            catch (Exception ex) {
                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "UdpClientEP", "Stop", ex.Message));
            }
        }

        public bool Send(BaseMessage msg, EndPoint target)
        {
            try {
            	m_LocalSocket.SendTo(msg.GetBytes(), target);
            }
            catch (Exception ex) {
                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "UdpClientEP", "Send", ex.Message));
            }
            return true;
        }

		private void ShowMsg(string msg)
        {
            String formatstr = "[{0}] {1}";
            DateTime time = DateTime.Now;
            // "hh" is the 12-hour clock, so 1 am and 1 pm both show as 01.
            String resultstr = String.Format(formatstr, time.ToString("hh:mm:ss"), msg);
            m_MsgList.Add(resultstr);
        }

        private void ParseData()
        {
            while (true) {
                try {
                    string data = null;
                    // The lock is held only to dequeue; parsing and the callback run outside it,
                    // so a slow callback does not block ReceiveData from enqueuing.
                    lock (m_ReceiveDataQueue) {
                        if (m_ReceiveDataQueue.Count > 0) {
                            data = m_ReceiveDataQueue.Dequeue();
                        }
                    }
                    if (data != null) {
                        // An entry "host:port|24;a;b" splits into "host:port", "24", "a" and "b";
                        // empty pieces are removed first, so a trailing ';' adds no argument.
                        string[] res = data.Split(new char[] { '|', ';' });
                        string[] content = res.Where(x => x != "").ToArray();
                        if (m_CallBack != null) {
                            // The sender text comes from IPEndPoint.ToString in ReceiveData, so
                            // for IPv4 it reads "ip:port" and splitting on ':' yields the address
                            // and the port.
                            string[] remoteEpPart = content[0].Split(new char[] { ':' });
                            string[] remoteEpArgs = remoteEpPart.Where(x => x != "").ToArray();
                            EndPoint remoteEp = new IPEndPoint(IPAddress.Parse(remoteEpArgs[0]), Convert.ToInt32(remoteEpArgs[1]));

                            BaseMessage msg = new BaseMessage();
                            msg.Action = Convert.ToInt32(content[1]);
                            // Everything after the sender and the action becomes an arg, so an
                            // entry with only those two parts gives zero args; with fewer parts
                            // the indexing throws and the catch logs it.
                            string[] msgArgs = new string[content.Length - 2];
                            Array.Copy(content, 2, msgArgs, 0, msgArgs.Length);
                            msg.Args.AddRange(msgArgs);
                            m_CallBack(msg, remoteEp);
                        }
                    }
                }
                catch (Exception ex) {
                    ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "UdpClientEP", "ParseData", ex.Message));
                }
                // One entry is handled per pass, so with this pause the loop processes at most
                // about 100 entries a second.
                Thread.Sleep(10);
            }
        }

        private void ReceiveData()
        {
            // The 1024-byte buffer limits the size of datagram this endpoint can read.
            Byte[] buff = new byte[1024];
            EndPoint remote_ep = new IPEndPoint(IPAddress.Any, 0);
            int ret = 0;
            while (true) {
                try {
                    // Blocks until a datagram arrives and overwrites remote_ep with its sender.
                    ret = m_LocalSocket.ReceiveFrom(buff, ref remote_ep);
                    // A zero-length datagram carries no content; it is skipped after a 100 ms
                    // pause.
                    if (ret == 0) {
                        Thread.Sleep(100);
                        continue;
                    }
                    string content = Encoding.UTF8.GetString(buff, 0, ret);
                    lock (m_ReceiveDataQueue) {
                        // Sender and text are joined with '|' so that ParseData can split them
                        // apart again.
                        m_ReceiveDataQueue.Enqueue(string.Format("{0}|{1}", remote_ep, content));
                    }
                }
                catch (Exception ex) {
                    ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "UdpClientEP", "ReceiveData", ex.Message));
                }
            }
        }

        public void SetMsgCallBack(Action<BaseMessage, EndPoint> callBack)
        {
            m_CallBack = callBack;
        }
        
        public void SetBroadcast(bool flag)
        {
            // Must be enabled before any send to a broadcast address.
            m_LocalSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, flag);
        }
    }
}
