/*
 * Runs a small UDP service that listens on port 3333 and tells clients where the server is. Start
 * opens the listener, then reads the server endpoint text from the setting file, creating the file
 * first if needed. That text is kept in m_ServerEndPoint. Incoming messages reach ReceiveMsg, and
 * each search request (action 23) gets a reply (action 24) carrying that text. SettingFile must be
 * set before Start is called.
 */
using System;
using System.IO;
using System.Net;
using System.Linq;
using System.Windows.Forms;

using ShareLib;
using ShareLib.Net.EP;
using ShareLib.Net.Message;

namespace ShareLib.Proxy {
    public class ProxyServer {
        #region Attribute
        private UdpServerEP m_LocalEP              = null;
        private string      m_SettingFile          = "";
        private string      m_ServerEndPoint       = "";
        public  string      SettingFile {
            get { return m_SettingFile; }
            set { m_SettingFile = value; } }
        private Log m_Log = new Log("ProxyServer");
        #endregion

        #region Recv
        /// <summary>
        /// Dispatches on the numeric action; only 23 gets a reply, and every other action is just
        /// logged.
        /// </summary>
        public void ReceiveMsg(BaseMessage msg, EndPoint endPoint) {
            switch (msg.Action) {
                case 23 :
                    m_Log.Writeln(string.Format("{0} from {1}", "DVSV_SEARCH", endPoint));
                    DVSV_SEARCH_recv(msg, endPoint);
                    break;
                default :
                    m_Log.Writeln(string.Format("UnHandle Msg, from : {0}, data : {1}", endPoint.ToString(), msg.ToString()));
                    break;
            }
        }
        #endregion

        #region Start, Stop
        public bool Start() {
            try {
                m_Log.Writeln("Start");

                m_LocalEP = new UdpServerEP();
                m_LocalEP.SetMsgCallBack(ReceiveMsg);

                if(m_LocalEP.Start(Utilities.ListenAddress, 3333) == false){
                    m_Log.Writeln(string.Format("{0} {1}", "Start", "m_LocalEP Start fail"));
                    return false;
                }

                if(m_SettingFile == string.Empty) {
                    m_Log.Writeln(string.Format("{0} {1}", "Start", "SettingFile fail"));
                    return false;
                }

                if(File.Exists(m_SettingFile) == false) {
                    DeviceUtilities.WriteAllText(m_SettingFile, string.Format("{0}:{1}", Utilities.GetHostIP(), 3333));
                }

                // The raw file text, including any trailing line break, is kept and is what
                // replies send.
                m_ServerEndPoint = DeviceUtilities.ReadAllText(SettingFile);

                var infoArgs = m_ServerEndPoint.Split(":\r\n".ToCharArray()).Where(x => x != "").ToArray();

                if(infoArgs.Length != 2){
                    m_Log.Writeln(string.Format("{0} {1}", "Start", "infoArgs fail"));
                    return false;
                }

            }
            catch (Exception e) {
                m_Log.Writeln(string.Format("{0} Exception : {1}", "Start", e.Message));
                return false;
            }

            return true;
        }
        /// <summary>
        /// Requires a prior Start, since m_LocalEP is null until then.
        /// </summary>
        public void Stop() {
            m_LocalEP.Stop();
        }
        #endregion

        #region Method
        private void DVSV_SEARCH_recv(BaseMessage msg, EndPoint endPoint){
            var res     = new BaseMessage();
            res.Action  = 24;
            res.Args.Add(m_ServerEndPoint);
            m_LocalEP.Send(res, endPoint);
        }
        #endregion
    }
}
