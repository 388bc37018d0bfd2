/*
 * Runs a UDP service on port 3333 that answers discovery and configuration requests. Start creates
 * the endpoint and routes every incoming message to ReceiveMsg, which dispatches on action 23
 * (search) and 25 (get config) and only prints any other action. A search reply carries this
 * host's IP and port and bumps a counter shared with the config handler. Config answers are read
 * from the InfoReader, so ReadInfo must have loaded a file before such requests arrive, and Start
 * must run before Stop.
 */
using System;
using System.Text;
using System.Net;
using ShareLib.Net.Message;
using ShareLib.Net.EP;

namespace ShareLib.Info
{
    public class InfoServer
    {
        private UdpServerEP m_LocalEP;          //本地UDP监听EndPoint
        private InfoReader m_InfoReader;        //Info读取器
        /// <summary>
        /// Counts the search requests answered so far; the single-mirror reply uses it to rotate
        /// through the mirror list.
        /// </summary>
        private int m_ClientIndex;

        public InfoServer()
        {
        }

        //显示信息
        private void ShowMsg(string msg)
        {
            // Prints to the console with an hour:minute:second prefix; this is the only output
            // channel the class uses.
            Console.WriteLine(string.Format("[{0}] : {1}", DateTime.Now.ToString("HH:mm:ss"), msg));
        }

        //事件回调
        public void ReceiveMsg(BaseMessage msg, EndPoint endPoint)
        {
            switch (msg.Action)
            {
                case 23:
                    DVSV_SEARCH_recv(msg, endPoint);
                    break;
                case 25:
                    DVSV_GETCONFIG_recv(msg, endPoint);
                    break;
                default:
                    ShowMsg(string.Format("UnHandle Msg, from : {0}, data : {1}", endPoint.ToString(), msg.ToString()));
                    break;
            }
        }

        //Start
        public bool Start()
        {
            try
            {
                m_LocalEP = new UdpServerEP();
                m_LocalEP.SetMsgCallBack(ReceiveMsg);
                // Returns whatever the endpoint's start reports; an exception is printed and
                // becomes false.
                return m_LocalEP.Start(Utilities.ListenAddress, 3333);
            }
            catch (Exception exc)
            {
                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "InfoServer", "Start", exc.Message));
            }

            return false;
        }

        //ReadInfo
        public bool ReadInfo(string fileName)
        {
            try
            {
                m_InfoReader = new InfoReader();
                return m_InfoReader.Load(fileName);
            }
            catch (Exception exc)
            {
                ShowMsg(string.Format("[{0}]->[{1}] Exception : {2}", "InfoServer", "ReadInfo", exc.Message));
            }

            return false;
        }

        //Stop
        public void Stop()
        {
            // Uses the endpoint created in Start, so calling Stop first finds it null.
            m_LocalEP.Stop();
        }

        //收到查询命令
        private void DVSV_SEARCH_recv(BaseMessage msg, EndPoint endPoint)
        {
            BaseMessage baseMessage = new BaseMessage();
            baseMessage.Action = 24;
            // The reply tells the client where to send later requests, as host IP and port 3333.
            baseMessage.Args.Add(string.Format("{0}:{1}", Utilities.GetHostIP(), 3333));

            m_LocalEP.Send(baseMessage, endPoint);

            // Counted only after the reply is sent. With 3 mirrors and 4 searches so far, the next
            // single-mirror request gets entry 4 % 3 = 1, the second one.
            m_ClientIndex++;
        }

        //收到获取配置命令
        private void DVSV_GETCONFIG_recv(BaseMessage msg, EndPoint endPoint)
        {
            StringBuilder stringBuilder = new StringBuilder();

            BaseMessage baseMessage = new BaseMessage();
            baseMessage.Action = 26;

            //可以同时获取多个信息
            foreach (string strArg in msg.Args)
            {
                // Each argument is read as an integer id. A non-numeric argument makes
                // Convert.ToInt32 throw, and this handler has no catch.
                int idType = Convert.ToInt32(strArg);
                switch (idType)
                {
                    case 0: //获取所有
                        stringBuilder.Append("GET_ALL ");
                        baseMessage.Args.Add("Not Ready");
                        break;
                    case 1: //获取单个Mirror FTP信息
                        stringBuilder.Append("GET_MIRROR_FTP ");
                        string[] mirrorsInfo = m_InfoReader.GetMirrorServerInfo();
                        // If the mirror list is empty, the modulo throws DivideByZeroException.
                        baseMessage.Args.Add(mirrorsInfo[m_ClientIndex % mirrorsInfo.Length]);
                        break;
                    case 2: //获取所有Mirror FTP信息
                        stringBuilder.Append("GET_MIRROR_FTP_ALL ");
                        string sTmp = "";
                        foreach (string serverInfo in m_InfoReader.GetMirrorServerInfo())
                        {
                            // Each entry is followed by a newline, including the last, so all
                            // mirrors go back in one argument.
                            sTmp += string.Format("{0}\n", serverInfo);
                        }
                        baseMessage.Args.Add(sTmp);
                        break;
                    case 3: //获取File FTP信息
                        stringBuilder.Append("GET_FILE_FTP ");
                        baseMessage.Args.Add(string.Format("{0}", m_InfoReader.GetFileServerInfo()));
                        break;
                    case 4: //获取CFG FTP信息
                        stringBuilder.Append("GET_CFG_FTP ");
                        baseMessage.Args.Add(string.Format("{0}", m_InfoReader.GetCFGServerInfo()));
                        break;
                    case 5: //获取CDSDB信息
                        stringBuilder.Append("GET_CDS_DB ");
                        baseMessage.Args.Add(string.Format("{0}", m_InfoReader.GetCDSDBInfo()));
                        break;
                    case 6: //获取CDS Webservice信息
                        stringBuilder.Append("GET_CDS_WS ");
                        baseMessage.Args.Add(string.Format("{0}", m_InfoReader.GetCDSServiceInfo()));
                        break;
                    case 7: //获取PG Webservice信息
                        stringBuilder.Append("GET_PGSource_WS ");
                        baseMessage.Args.Add(string.Format("{0}", m_InfoReader.GetPGSourceServiceInfo()));
                        break;
                    case 8: //获取CDS Web信息
                        stringBuilder.Append("GET_CDS_WEB ");
                        baseMessage.Args.Add("Not Ready");
                        break;
                    default:
                        stringBuilder.Append("Unknown command ");
                        // An unrecognised id still adds one argument, so the reply keeps one
                        // argument per requested id, in request order.
                        baseMessage.Args.Add("Unknown command");
                        break;
                }
            }

            // Logs the names of all requested items in the order they were asked for.
            ShowMsg(string.Format("Require : {0}", stringBuilder.ToString().Trim()));

            // One reply goes back to the sender with action 26, however many ids were requested.
            m_LocalEP.Send(baseMessage, endPoint);
        }

    } 
}
