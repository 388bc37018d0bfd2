/*
 * Runs an FTP client over raw TCP sockets. Login opens a control connection and sends USER and
 * PASS; each later operation writes one CRLF-terminated command there, polls for the reply with
 * WaitResp and checks it for an expected three-digit code. File transfers switch to TYPE I, take a
 * port from PASV, open a second socket, send the command, expect 150, move the data, close that
 * socket, expect 226 and switch back to TYPE A; listings use the same PASV, 150 and 226 steps
 * without the type switch. The control socket and login flag are shared by all calls, so Login
 * must succeed first. Failed steps return false, often with a message sent to ShowMsgCallBack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.IO;
using System.Text.RegularExpressions;
using System.Security.Cryptography;

namespace ShareLib.Net.FTP
{
    /// <summary>
    /// Each instance drives one control connection at a time. Its methods run every exchange
    /// synchronously on the calling thread, sleeping between polls, so a call lasts as long as the
    /// server takes to answer.
    /// </summary>
    public class FTPClient
    {
        /// <summary>
        /// Control connection, set by CreateMainSocket and set back to null by Logout; commands are
        /// sent on it and replies are read from it.
        /// </summary>
        private Socket m_MainSocket;   /// Main connection socket
        /// <summary>
        /// Becomes true only after 220, 331 and 230 have been seen in that order; Logout, and
        /// therefore a failed connect, clears it.
        /// </summary>
        private bool m_IsLogin;        /// Login status
        /// <summary>
        /// Receives every diagnostic line and the raw PASV reply; it may stay null, in which case
        /// messages are dropped.
        /// </summary>
        private Action<string> m_ShowMsgCallBack;

        #region 属性
        /// <summary>
        /// Host
        /// </summary>
        private string m_Host = "";
        /// <summary>
        /// Read again on each connect, both for the control connection and for every data
        /// connection, so changing it between calls redirects later data connections as well.
        /// </summary>
        public string Host
        {
            get { return m_Host; }
            set { m_Host = value; }
        }

        /// <summary>
        /// Port
        /// </summary>
        private int m_Port = 21;
        /// <summary>
        /// Used only for the control connection; the data port comes from each PASV reply.
        /// </summary>
        public int Port
        {
            get { return m_Port; }
            set { m_Port = value; }
        }

        /// <summary>
        /// UserID
        /// </summary>
        private string m_UserID = "";
        /// <summary>
        /// Sent as the USER argument; a value holding CR or LF makes Login fail before USER is
        /// sent.
        /// </summary>
        public string UserID
        {
            get { return m_UserID; }
            set { m_UserID = value; }
        }

        /// <summary>
        /// UserPW
        /// </summary>
        private string m_UserPW = "";
        /// <summary>
        /// Sent unencrypted as the PASS argument; a value holding CR or LF makes Login fail before
        /// PASS is sent.
        /// </summary>
        public string UserPW
        {
            get { return m_UserPW; }
            set { m_UserPW = value; }
        }

        /// <summary>
        /// m_IoSize
        /// </summary>
        private int m_IoSize = 1024 * 1024 * 10;

        /// <summary>
        /// IsLogin
        /// </summary>
        public bool IsLogin
        {
            // The "Not login" guards read this property, and its setter changes only the flag, not
            // the connection.
            get { return m_IsLogin; }
            set { m_IsLogin = value; }
        }

        /// <summary>
        /// ShowMsgCallBack
        /// </summary>
        public Action<string> ShowMsgCallBack
        {
            // ShowMsg reads this on each message, so it can be replaced or cleared between calls.
            get { return m_ShowMsgCallBack; }
            set { m_ShowMsgCallBack = value; }
        }
        #endregion

        #region contructor/destructor
        /// <summary>
        /// Nothing is connected here; Host, Port, UserID and UserPW must be set before calling
        /// Login.
        /// </summary>
        public FTPClient()
        {
        }

        /// <summary>
        /// Closes the control socket if the object is collected while still connected; this runs on
        /// the finalizer thread and sends no QUIT.
        /// </summary>
        ~FTPClient()
        {
            Logout();
        }
        #endregion

        #region ShowMsg //显示日志
        /// <summary>
        /// Central sink for diagnostics; with no callback set, the message is dropped and the
        /// caller sees only the false return.
        /// </summary>
        private void ShowMsg(string msg)
        {
            if (ShowMsgCallBack != null)
            {
                ShowMsgCallBack(msg);
            }
        }
        #endregion
        #region ContainsLineBreak //命令参数不能包含换行
        /// <summary>
        /// Commands are lines ended by CRLF, so a CR or LF inside an argument would end the command
        /// early, and the rest would reach the server as a further command. A null value counts as
        /// having no line break.
        /// </summary>
        private static bool ContainsLineBreak(string value)
        {
            return value != null && value.IndexOfAny(new char[] { '\r', '\n' }) >= 0;
        }
        #endregion
        #region Login方法
        /// <summary>
        /// Login 
        /// 连接服务器，验证用户名，验证密码
        /// </summary>
        public bool Login()
        {
            // The three steps must run in this order, and each stops the chain on failure. After a
            // failure in USER or PASS, the control socket opened by ServiceReady stays assigned
            // while the login flag stays false.
            const string funName = "Login";
            if (!ServiceReady())
            {
                ShowMsg(string.Format("[{0}] {1} fail", funName, "ServiceReady"));
                return false;
            }

            if (!Login_User())
            {
                ShowMsg(string.Format("[{0}] {1} fail", funName, "Login_User"));
                return false;
            }

            if (!Login_Password())
            {
                ShowMsg(string.Format("[{0}] {1} fail", funName, "Login_Password"));
                return false;
            }
            // Set only here, after the server has answered PASS with 230.
            m_IsLogin = true;
            return true;
        }
        #endregion
        #region Logout方法
        /// <summary>
        /// Logout before close program
        /// </summary>
        public void Logout()
        {
            // Without a control socket there is nothing to close, so repeated calls return here.
            if (m_MainSocket == null)
            {
                return;
            }
            // A socket that is no longer connected is not closed, but the reference and the login
            // flag are cleared either way.
            if (m_MainSocket.Connected)
            {
                m_MainSocket.Close();
            }
            m_MainSocket = null;
            m_IsLogin = false;
        }
        #endregion

        #region GetRemoteIP //获取服务IP
        /// <summary>
        /// A dotted four-number host is parsed directly; any other host is resolved through DNS and
        /// its first IPv4 address is used. The dots in the pattern match any character, and the result
        /// feeds an IPv4 socket.
        /// </summary>
        private string GetRemoteIP()
        {
            string remoteIp = "";
            if (Regex.IsMatch(Host, @"[0-9]{1,3}.[0-9]{1,3}.[0-9]{1,3}.[0-9]{1,3}"))
            {
                remoteIp = IPAddress.Parse(Host).ToString();
            }
            else
            {
                // First throws if the host has no IPv4 address, and Dns.GetHostEntry throws for an
                // unknown name. Both callers run this inside a try block, which turns either case
                // into a false return.
                remoteIp = Dns.GetHostEntry(Host).AddressList.First((a) => { return a.AddressFamily == AddressFamily.InterNetwork; }).ToString();
            }
            return remoteIp;
        }

        #endregion
        #region CreateMainSocket //创建主socket
        private bool CreateMainSocket()
        {
            const string funName = "CreateMainSocket";
            try
            {
                // Name resolution, socket creation and connect share one try block, so a failure
                // in any of them ends in the catch below.
                IPEndPoint ep = new IPEndPoint(IPAddress.Parse(GetRemoteIP()), Port);
                m_MainSocket = new Socket(AddressFamily.InterNetwork,
                    SocketType.Stream, ProtocolType.Tcp);
                m_MainSocket.Connect(ep);
            }
            catch (Exception ex)
            {
                // Clears any partly created socket and the login flag, so a later Login starts
                // from nothing.
                Logout();
                ShowMsg(string.Format("[{0}] Exception\r\n{1}", funName, ex.Message));
                return false;
            }
            return true;
        }
        #endregion
        #region Write //主socket发送数据
        /// <summary>
        /// Encodes the command as UTF-8 and sends it on the control socket. Send errors are logged
        /// and swallowed, so a caller notices a broken connection only when the following WaitResp
        /// fails.
        /// </summary>
        private void Write(Socket remoteSocket,string cmd)
        {
            const string funName = "Write";
            try
            {
                byte[] request = Encoding.UTF8.GetBytes(cmd);
                m_MainSocket.Send(request);
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("[{0}] Exception\r\n{1}", funName, ex.Message));
            }
        }
        #endregion
        #region Read //socket接收数据
        /// <summary>
        /// Does not wait for data: it returns false at once when the socket has nothing buffered,
        /// and otherwise takes at most the number of bytes Available reports at that moment.
        /// recvBuff is left unchanged whenever false is returned.
        /// </summary>
        private bool Read(Socket remoteSocket, ref byte[] recvBuff)
        {
            const string funName = "Read";
            try
            {
                if (remoteSocket.Available <= 0)
                {
                    return false;
                }
                else
                {
                    int len = remoteSocket.Available;
                    byte[] buff = new byte[len];
                    int recvLen = remoteSocket.Receive(buff);
                    if (recvLen <= 0)
                    {
                        return false;
                    }
                    // Receive may return fewer bytes than requested, so the result is cut to the
                    // received length. For example, 1460 bytes available but 1000 received gives a
                    // 1000-byte array, and callers rely on its Length.
                    byte[] buff2 = new byte[recvLen];
                    Array.Copy(buff, 0, buff2, 0, recvLen);
                    recvBuff = buff2;
                    return true;
                }
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("[{0}] Exception\r\n{1}", funName, ex.Message));
                return false;
            }
        }
        #endregion
        #region WaitResp //主socket等待回复
        /// <summary>
        /// This polls every 100 ms until the first data arrives, then returns at the first empty
        /// poll. If the server never answers, it keeps polling with no time limit; if it closes the
        /// control connection first, it returns false. A reply split across two packets with a gap
        /// between them can come back partial.
        /// </summary>
        private bool WaitResp(ref string outResp)
        {
            const string funName = "WaitResp";
            try
            {
                // Collects the chunks of one reply; a multi-line reply sent in one burst comes
                // back as a single string holding all of its lines.
                StringBuilder sbResp = new StringBuilder();
                while (true)
                {
                    byte[] bytes = null;
                    if (!Read(m_MainSocket, ref bytes))
                    {
                        // Once data has been gathered, a poll that finds nothing more buffered is
                        // taken as the end of the reply.
                        if (sbResp.Length > 0)
                        {
                            break;
                        }
                        // Readable with nothing to read: the server has closed the connection.
                        if (m_MainSocket.Poll(0, SelectMode.SelectRead) && m_MainSocket.Available == 0)
                        {
                            return false;
                        }
                        // Waits before polling again when nothing has arrived yet.
                        Thread.Sleep(100);
                    }
                    else
                    {
                        // Each chunk is decoded on its own and then appended.
                        sbResp.Append(Encoding.UTF8.GetString(bytes, 0, bytes.Length));
                    }
                }
                outResp = sbResp.ToString();
                return true;
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("[{0}] Exception\r\n{1}", funName, ex.Message));
                return false;
            }
        }
        #endregion
        #region WaitTransferResp //传输socket等待回复
        /// <summary>
        /// Reads a data connection that the server fills after a command has been accepted. Before
        /// any data arrives it polls every 10 ms and gives up after 11 empty polls, about 110 ms:
        /// waitCount runs from 1 to 11, and the check 11 &gt; 10 breaks. Once data has arrived, the
        /// first empty poll ends the read.
        /// </summary>
        private bool WaitTransferResp(Socket remoteSocket, ref byte[] outBuf)
        {
            const string funName = "WaitTransferResp";
            try
            {
                List<byte> sbResp = new List<byte>();
                int waitCount = 0;
                while (true)
                {
                    byte[] bytes = null;
                    if (!Read(remoteSocket, ref bytes))
                    {
                        if (sbResp.Count > 0 || waitCount > 10)
                        {
                            break;
                        }
                        else
                        {
                            waitCount++;
                            Thread.Sleep(10);
                        }
                    }
                    else
                    {
                        sbResp.AddRange(bytes);
                        waitCount = 0;
                    }
                }
                // If nothing was received in the waiting window, this counts as failure and outBuf
                // is left untouched.
                if (sbResp.Count == 0)
                {
                    return false;
                }
                outBuf = sbResp.ToArray();
                return true;
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("[{0}] Exception\r\n{1}", funName, ex.Message));
                return false;
            }
        }
        #endregion
        #region GetTransferSocket //创建传输socket
        /// <summary>
        /// Opens a passive-mode data connection. PASV is sent on the control socket, the 227 reply
        /// is parsed, and a new TCP socket is connected to the port it names. The four address
        /// numbers in the reply are not used; the connection goes to the address GetRemoteIP
        /// resolves from Host, as for the control connection.
        /// </summary>
        private bool GetTransferSocket(ref Socket transferSocket)
        {
            const string funName = "GetTransferSocket";
            if (!IsLogin)
            {
                ShowMsg(string.Format("[{0}] fail\r\n{1}", funName, "Not login"));
                // IsLogin is false at this point, so this returns false.
                return IsLogin;
            }
            // The data socket is connected before the transfer command is sent, which is why
            // callers run this first and only then write LIST, NLST, RETR or STOR.
            Write(m_MainSocket, string.Format("{0}\r\n", "PASV"));
            string recvStr = "";
            if (!WaitResp(ref recvStr))
            {
                ShowMsg(string.Format("[{0}] {1} fail", funName, "WaitResp"));
                return false;
            }
            //227 Entering(| 1 | 1 | 8 | 9 | v1 | v2 |) (for PASV)
            if (!Regex.IsMatch(recvStr, string.Format(@"({0})\s", 227)))
            {
                // A reply without 227 fails here without any message.
                return false;
            }
            ShowMsg(string.Format("{0}", recvStr));
            // The reply has the form "227 text (h1,h2,h3,h4,p1,p2)"; splitting on the parentheses
            // and commas separates the six numbers from the text before and after them.
            string[] array1 = recvStr.Split(new char[] { '(', ')', ',' });
            // Only pieces ending in one to three digits are kept. For a reply such as "227
            // Entering Passive Mode (h1,...,p2).", the prefix text and the trailing period and
            // line break drop out, leaving h1 to h4 at indexes 0 to 3 and the port bytes at 4 and
            // 5.
            string[] array2 = array1.Where((x) => { return Regex.IsMatch(x, @"[0-9]{1,3}$"); }).ToArray();
            if (array2.Length < 6)
            {
                ShowMsg(string.Format("{0}", "Passive mode args incorrect"));
                return false;
            }
            // The port is the high byte times 256 plus the low byte. For example, p1 = 19 and p2 =
            // 137 give 19 << 8 = 4864, plus 137, which is port 5001.
            int port = (Convert.ToInt32(array2[4]) << 8) + Convert.ToInt32(array2[5]);
            try
            {
                transferSocket = new Socket(AddressFamily.InterNetwork,
                    SocketType.Stream, ProtocolType.Tcp);
                // A failed connect, or a failed name lookup inside GetRemoteIP, is logged by the
                // catch and returns false.
                transferSocket.Connect(new IPEndPoint(IPAddress.Parse(GetRemoteIP()), port));
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("[{0}] Exception\r\n{1}", funName, ex.Message));
                return false;
            }
            return true;
        }
        #endregion

        #region ServiceReady
        /// <summary>
        /// Opens the control connection and accepts the server's greeting only if it carries code
        /// 220.
        /// </summary>
        private bool ServiceReady()
        {
            const string funName = "ServiceReady";
            if (!CreateMainSocket())
            {
                ShowMsg(string.Format("[{0}] {1} fail", funName, "CreateMainSocket"));
                return false;
            }
            // Gives the greeting a moment to arrive before the first poll.
            Thread.Sleep(100);
            string recvStr = "";
            if (!WaitResp(ref recvStr))
            {
                ShowMsg(string.Format("[{0}] {1} fail", funName, "WaitResp"));
                return false;
            }
            // The pattern "(220)\s" matches the code followed by whitespace anywhere in the reply
            // text, as in "220 Service ready"; every reply check in this class uses the same form
            // with its own code.
            return Regex.IsMatch(recvStr, string.Format(@"({0})\s", 220));
        }
        #endregion
        #region Login_User
        /// <summary>
        /// Sends USER and requires 331, the code that asks for a password; any other reply,
        /// including a 230 that logs in without one, makes Login fail.
        /// </summary>
        private bool Login_User()
        {
            const string funName = "Login_User";
            if (ContainsLineBreak(UserID))
            {
                ShowMsg(string.Format("[{0}] UserID contains line break", funName));
                return false;
            }
            Write(m_MainSocket, string.Format("{0} {1}\r\n", "USER", UserID));
            string recvStr = "";
            if (!WaitResp(ref recvStr))
            {
                ShowMsg(string.Format("[{0}] {1} fail", funName, "WaitResp"));
                return false;
            }
            return Regex.IsMatch(recvStr, string.Format(@"({0})\s", 331));
        }
        #endregion
        #region Login_Password
        /// <summary>
        /// Sends PASS and requires 230, which completes the login.
        /// </summary>
        private bool Login_Password()
        {
            const string funName = "Login_Password";
            if (ContainsLineBreak(UserPW))
            {
                ShowMsg(string.Format("[{0}] UserPW contains line break", funName));
                return false;
            }
            Write(m_MainSocket, string.Format("{0} {1}\r\n", "PASS", UserPW));
            string recvStr = "";
            if (!WaitResp(ref recvStr))
            {
                ShowMsg(string.Format("[{0}] {1} fail", funName, "WaitResp"));
                return false;
            }
            return Regex.IsMatch(recvStr, string.Format(@"({0})\s", 230));
        }
        #endregion

        #region ListDirectory //获取名称列表
        /// <summary>
        /// List Remote Directory
        /// </summary>
        /// <param name="remotePath"></param>
        /// <returns></returns>
        public bool ListDirectory(string remotePath, ref string[] outList)
        {
            // A null remotePath throws here, before any check, in this and every method that
            // converts a path first. Backslashes become slashes, so "pub\docs" is sent as
            // "pub/docs". The method sends NLST over a new data connection and returns one entry
            // per non-empty line of the listing.
            remotePath = remotePath.Replace(@"\", "/");
            const string funName = "ListDirectory";
            if (ContainsLineBreak(remotePath))
            {
                ShowMsg(string.Format("[{0}] remotePath contains line break", funName));
                return false;
            }
            if (!IsLogin)
            {
                ShowMsg(string.Format("[{0}] fail\r\n{1}", funName, "Not login"));
                return IsLogin;
            }
            Socket transferSocket = null;
            if (!GetTransferSocket(ref transferSocket))
            {
                ShowMsg(string.Format("[{0}] {1} fail", funName, "GetTransferSocket"));
                return false;
            }
            Write(m_MainSocket, string.Format("{0} {1}\r\n", "NLST", remotePath));
            string recvStr = "";
            if (!WaitResp(ref recvStr))
            {
                ShowMsg(string.Format("[{0}] {1} fail", funName, "WaitResp"));
                return false;
            }
            // 150 means the server is starting the data transfer; any other reply ends the call
            // here.
            if (!Regex.IsMatch(recvStr, string.Format(@"({0})\s", 150)))
            {
                return false;
            }
            byte[] bytesList = null;
            // A failed or empty data read is only logged; bytesList then stays null, and the call
            // can still succeed with an empty list.
            if (!WaitTransferResp(transferSocket, ref bytesList))
            {
                ShowMsg(string.Format("[{0}] {1} fail", funName, "WaitTransferResp"));
            }
            // The 150 and the 226 that ends the transfer can arrive in the same read, so a second
            // reply is awaited only when the first text does not already contain 226.
            if (!Regex.IsMatch(recvStr, string.Format(@"({0})\s", 226)))
            {
                recvStr = "";
                if (!WaitResp(ref recvStr))
                {
                    ShowMsg(string.Format("[{0}] {1} fail", funName, "WaitResp"));
                    return false;
                }
                if (!Regex.IsMatch(recvStr, string.Format(@"({0})\s", 226)))
                {
                    return false;
                }
            }
            // The data socket is closed only after the control side has confirmed the transfer.
            if (transferSocket.Connected)
            {
                transferSocket.Close();
                transferSocket = null;
            }
            string buffStr = "";
            if (bytesList != null) buffStr = Encoding.UTF8.GetString(bytesList,0, bytesList.Length);
            // Lines may end in CRLF or in LF alone; splitting on both characters and dropping
            // empty strings handles either.
            outList = buffStr.Split(new char[] { '\r', '\n' }).Where((x) => { return x != ""; }).ToArray();
            // A bare name gets the requested path put in front, so listing "/pub" with entry
            // "a.txt" gives "/pub/a.txt". An entry that already holds a slash, such as
            // "pub/a.txt", is kept as the server sent it.
            for (int i = 0; i < outList.Length; i++)
            {
                if (!outList[i].Contains("/"))
                {
                    outList[i] = string.Format("{0}/{1}", remotePath, outList[i]);
                }
            }
            return true;
        }
        #endregion

        #region ListDirectoryDetails //获取明细列表
        /// <summary>
        /// List Remote Directory Details
        /// </summary>
        /// <param name="remotePath"></param>
        /// <returns></returns>
        public bool ListDirectoryDetails(string remotePath,ref string[] outList)
        {
            // Same exchange as ListDirectory but with LIST, whose reply lines carry permissions,
            // sizes and times. The lines are returned unparsed, one per non-empty line, with no
            // path added in front.
            remotePath = remotePath.Replace(@"\", "/");
            const string funName = "ListDirectoryDetails";
            if (ContainsLineBreak(remotePath))
            {
                ShowMsg(string.Format("[{0}] remotePath contains line break", funName));
                return false;
            }
            if (!IsLogin)
            {
                ShowMsg(string.Format("[{0}] fail\r\n{1}", funName, "Not login"));
                return IsLogin;
            }
            Socket transferSocket = null;
            if (!GetTransferSocket(ref transferSocket))
            {
                ShowMsg(string.Format("[{0}] {1} fail", funName, "GetTransferSocket"));
                return false;
            }
            Write(m_MainSocket, string.Format("{0} {1}\r\n", "LIST", remotePath));
            string recvStr = "";
            if (!WaitResp(ref recvStr))
            {
                ShowMsg(string.Format("[{0}] {1} fail", funName, "WaitResp"));
                return false;
            }
            if (!Regex.IsMatch(recvStr, string.Format(@"({0})\s", 150)))
            {
                return false;
            }
            byte[] bytesList = null;
            if (!WaitTransferResp(transferSocket,ref bytesList))
            {
                ShowMsg(string.Format("[{0}] {1} fail", funName, "WaitTransferResp"));
            }
            if (!Regex.IsMatch(recvStr, string.Format(@"({0})\s", 226)))
            {
                recvStr = "";
                if (!WaitResp(ref recvStr))
                {
                    ShowMsg(string.Format("[{0}] {1} fail", funName, "WaitResp"));
                    return false;
                }
                if (!Regex.IsMatch(recvStr, string.Format(@"({0})\s", 226)))
                {
                    return false;
                }
            }

            if (transferSocket.Connected)
            {
                transferSocket.Close();
                transferSocket = null;
            }
            // With no data received, the empty string splits into one empty piece, which the
            // filter removes, leaving an empty array.
            string buffStr = "";
            if (bytesList != null) buffStr = Encoding.UTF8.GetString(bytesList, 0, bytesList.Length);
            outList = buffStr.Split(new char[] { '\r', '\n' }).Where((x) => { return x != ""; }).ToArray();
            return true;
        }
        #endregion

        #region GetFileSize //获取大小
        /// <summary>
        /// Checks the path with Exist, then sends SIZE and reads the number after the 213 code. It
        /// fails for an empty path, for a path the RNFR check rejects, and for any reply other than
        /// 213.
        /// </summary>
        public bool GetFileSize(string remotePath,ref long fileSize)
        {
            remotePath = remotePath.Replace(@"\", "/");
            const string funName = "GetFileSize";
            if (ContainsLineBreak(remotePath))
            {
                ShowMsg(string.Format("[{0}] remotePath contains line break", funName));
                return false;
            }

            if (!IsLogin)
            {
                ShowMsg(string.Format("[{0}] fail\r\n{1}", funName, "Not login"));
                return IsLogin;
            }

            if (remotePath == "")
            {
                ShowMsg(string.Format("[{0}] remotePath is empty", funName));
                return false;
            }
            // Exist sends RNFR on the control connection; the size query goes ahead only after a
            // 350 reply.
            if (!Exist(remotePath))
            {
                ShowMsg(string.Format("[{0}] remotePath is not exist", funName));
                return false;
            }
            try
            {
                Write(m_MainSocket, string.Format("{0} {1}\r\n", "SIZE", remotePath));
                string recvStr = "";
                if (!WaitResp(ref recvStr))
                {
                    ShowMsg(string.Format("[{0}] {1} fail", funName, "WaitResp"));
                    return false;
                }
                if (!Regex.IsMatch(recvStr, string.Format(@"({0})\s", 213)))
                {
                    return false;
                }
                // Substring(4) skips the code and its space, and Convert.ToInt64 allows
                // surrounding white space, so "213 1048576\r\n" gives 1048576. Text that is not a
                // single number throws, and the catch below reports it.
                fileSize = Convert.ToInt64(recvStr.Substring(4));
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("[{0}] Exception\r\n{1}", funName, ex.Message));
                return false;
            }
            return true;
        }
        #endregion

        #region SetTransferMode //设置传输模式
        /// <summary>
        /// A for ASCII ; I for Binary
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        private bool SetTransferMode(int mode)
        {
            const string funName = "SetTransferMode";
            if (!IsLogin)
            {
                ShowMsg(string.Format("[{0}] fail\r\n{1}", funName, "Not login"));
                return IsLogin;
            }
            string recvStr = "";
            string cmdStr = "";
            if (mode == 0)
            {
                cmdStr = "TYPE A";
            }
            else
            {
                cmdStr = "TYPE I";
            }
            Write(m_MainSocket, string.Format("{0}\r\n", cmdStr));
            if (!WaitResp(ref recvStr))
            {
                ShowMsg(string.Format("[{0}] {1} fail", funName, "WaitResp"));
                return false;
            }
            return Regex.IsMatch(recvStr, string.Format(@"({0})\s", 200));
        }
        #endregion
        #region Download //下载
        public bool Download(string remotePath, string locaPath)
        {
            // Convenience overload; the hash computed during the transfer is discarded.
            string md5 = "";
            return Download(remotePath, locaPath, ref md5);
        }
        /// <summary>
        /// Download Remote File
        /// </summary>
        /// <param name="remotePath"></param>
        /// <returns></returns>
        public bool Download(string remotePath, string locaPath, ref string md5)
        {
            // Runs SIZE, TYPE I, PASV, REST 0 and RETR in this order, then saves the data to
            // locaPath while hashing it. It succeeds only when the bytes received equal the size
            // from SIZE and the server sends 226. The local file is created or truncated once RETR
            // has been accepted.
            remotePath = remotePath.Replace(@"\", "/");
            const string funName = "Download";
            if (ContainsLineBreak(remotePath))
            {
                ShowMsg(string.Format("[{0}] remotePath contains line break", funName));
                return false;
            }
            if (!IsLogin)
            {
                ShowMsg(string.Format("[{0}] fail\r\n{1}", funName, "Not login"));
                return IsLogin;
            }
            if (remotePath == "")
            {
                ShowMsg(string.Format("[{0}] remotePath is empty", funName));
                return false;
            }
            long fileSize = 0;
            // The expected size gates the read loop below: reading stops as soon as exactly this
            // many bytes have arrived.
            if (!GetFileSize(remotePath, ref fileSize))
            {
                return false;
            }
            if (!SetTransferMode(1))
            {
                ShowMsg(string.Format("[{0}] {1} fail", funName, "SetTransferMode"));
                return false;
            }

            try
            {
                Socket transferSocket = null;
                if (!GetTransferSocket(ref transferSocket))
                {
                    ShowMsg(string.Format("[{0}] {1} fail", funName, "GetTransferSocket"));
                    return false;
                }

                // REST 0 makes the transfer start from the first byte; the server must answer 350.
                if (!ResetStream(0))
                {
                    ShowMsg(string.Format("[{0}] {1} fail", funName, "ResetStream"));
                    return false;
                }

                Write(m_MainSocket, string.Format("{0} {1}\r\n", "RETR", remotePath));
                string recvStr = "";
                if (!WaitResp(ref recvStr))
                {
                    ShowMsg(string.Format("[{0}] {1} fail", funName, "WaitResp"));
                    return false;
                }
                if (!Regex.IsMatch(recvStr, string.Format(@"({0})\s", 150)))
                {
                    return false;
                }
                // totalBytes counts the payload bytes received, and waitTimeCount counts
                // consecutive 10 ms waits with no data.
                long totalBytes = 0;
                var waitTimeCount = 0;
                // TickCount is in milliseconds, so if no byte has arrived within about one second
                // after the 150 reply, the loop gives up.
                int startTick = Environment.TickCount + 1000;
                using (var fileStream = File.Open(locaPath, FileMode.Create))
                {
                    using (var md5Provider = MD5.Create())
                    {
                        using (MemoryStream memStream = new MemoryStream())
                        {
                            while (true)
                            {
                                // This limit applies only while nothing has been received; after
                                // the first chunk, the 30-second idle limit below takes over.
                                if (totalBytes == 0 && Environment.TickCount > startTick)
                                {
                                    break;
                                }
                                // Only this exit writes the remaining buffered bytes to the file.
                                // On the other exits the size check below fails and the method
                                // returns false. A zero-byte file leaves the loop here on the
                                // first pass, because 0 equals fileSize.
                                if (totalBytes == fileSize)
                                {
                                    memStream.WriteTo(fileStream);
                                    break;
                                }
                                // Each idle pass sleeps 10 ms, so 3000 passes is about 30 seconds
                                // without data; the counter is reset whenever a chunk arrives.
                                if (waitTimeCount > (Int32)(30 * 100)) //30s
                                {
                                    break;
                                }
                                if (transferSocket.Available == 0)
                                {
                                    waitTimeCount++;
                                    Thread.Sleep(10);
                                }
                                else
                                {
                                    byte[] bytes = null;
                                    if (Read(transferSocket, ref bytes))
                                    {
                                        try
                                        {
                                            // Chunks are gathered in memory and written to the
                                            // file in batches of at most m_IoSize bytes
                                            // (10,485,760). For example, with 10,000,000 bytes
                                            // held and a 600,000-byte chunk arriving, the sum
                                            // 10,600,000 exceeds the limit, so the held bytes are
                                            // written and the buffer emptied before the new chunk
                                            // is added.
                                            if (memStream.Length + bytes.Length > m_IoSize)
                                            {
                                                memStream.WriteTo(fileStream);
                                                memStream.SetLength(0);
                                            }
                                            memStream.Write(bytes, 0, bytes.Length);
                                            totalBytes += bytes.Length;
                                        }
                                        catch (Exception)
                                        {
                                            memStream.WriteTo(fileStream);
                                            memStream.SetLength(0);
                                            memStream.Write(bytes, 0, bytes.Length);
                                            totalBytes += bytes.Length;
                                        }
                                    }
                                    // Each chunk also goes into the running MD5 in arrival order,
                                    // so the hash covers the same bytes, in the same order, as the
                                    // file.
                                    md5Provider.TransformBlock(bytes, 0, bytes.Length, bytes, 0);
                                    waitTimeCount = 0;
                                    Thread.Sleep(1);
                                }
                            }
                            // When nothing was received, as with a zero-byte file, the hash is
                            // finished over empty input.
                            if (totalBytes == 0)
                            {
                                byte[] emptyBuf = new byte[0];
                                md5Provider.TransformBlock(emptyBuf, 0, emptyBuf.Length, emptyBuf, 0);
                            }
                            md5Provider.TransformFinalBlock(new byte[0], 0, 0);
                            // The 16-byte hash becomes 32 uppercase hex digits; BitConverter puts
                            // dashes between bytes, and these are removed.
                            md5 = BitConverter.ToString(md5Provider.Hash).Replace("-", "");
                        }
                    }
                }
                // The data socket is closed after the local file is complete and before the
                // transfer result is judged.
                if (transferSocket.Connected)
                {
                    transferSocket.Close();
                    transferSocket = null;
                }
                // A count that differs from the size given by SIZE fails the download even though
                // a file was written; the message reports both numbers.
                if (fileSize != totalBytes)
                {
                    ShowMsg(string.Format("[{0}] fail, fileSize : {1}, totalBytes : {2}", funName,fileSize,totalBytes));
                    return false;
                }
                // As in ListDirectory, 226 may already be in the text that carried 150.
                if (!Regex.IsMatch(recvStr, string.Format(@"({0})\s", 226)))
                {
                    recvStr = "";
                    if (!WaitResp(ref recvStr))
                    {
                        ShowMsg(string.Format("[{0}] {1} fail", funName, "WaitResp"));
                        return false;
                    }
                    if (!Regex.IsMatch(recvStr, string.Format(@"({0})\s", 226)))
                    {
                        return false;
                    }
                }
                // Switches back to TYPE A on the control connection, the type that commands after
                // this call run under.
                if (!SetTransferMode(0))
                {
                    ShowMsg(string.Format("[{0}] {1} fail", funName, "SetTransferMode"));
                    return false;
                }
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("[{0}] Exception\r\n{1}", funName, ex.Message));
                return false;
            }
            return true;
        }
        #endregion

        #region Upload //上传
        /// <summary>
        /// Upload Local File
        /// </summary>
        /// <param name="remotePath"></param>
        /// <param name="localPath"></param>
        /// <returns></returns>
        public bool Upload(string remotePath, string locaPath)
        {
            // Creates any missing parent folders, sends STOR and streams the local file over the
            // data connection, then expects 226 after closing it. An empty locaPath is rejected,
            // while a missing local file throws from FileInfo.Length, which is outside any try
            // block.
            remotePath = remotePath.Replace(@"\", "/");
            const string funName = "Upload";
            if (ContainsLineBreak(remotePath))
            {
                ShowMsg(string.Format("[{0}] remotePath contains line break", funName));
                return false;
            }
            if (!IsLogin)
            {
                ShowMsg(string.Format("[{0}] fail\r\n{1}", funName, "Not login"));
                return IsLogin;
            }
            if (locaPath == "")
            {
                ShowMsg(string.Format("[{0}] locaPath is empty", funName));
                return false;
            }
            // Parent folders are built from the root down: "/a/b/c.txt" splits into a, b and
            // c.txt, and "/a" and then "/a/b" are checked and created if absent. The prefix always
            // starts with a slash, so a relative remotePath still has its folders made from the
            // root.
            string[] array = remotePath.Split(new char[] { '/', '\\' });
            string[] temp2 = array.Where((x) => { return x != ""; }).ToArray();
            string temp3 = "";
            if (temp2.Length > 1)
            {
                for (int i = 0; i < temp2.Length - 1; i++) //pass last element(fileName)
                {
                    temp3 = temp3 + string.Format(@"/{0}", temp2[i]);
                    if (!Exist(temp3))
                    {
                        CreateDirectory(temp3);
                    }
                }
            }
            FileInfo fileInfo = new FileInfo(locaPath);
            long fileSize = fileInfo.Length;
            if (!SetTransferMode(1))
            {
                ShowMsg(string.Format("[{0}] {1} fail", funName, "SetTransferMode"));
                return false;
            }
            Socket transferSocket = null;
            if (!GetTransferSocket(ref transferSocket))
            {
                ShowMsg(string.Format("[{0}] {1} fail", funName, "GetTransferSocket"));
                return false;
            }

            Write(m_MainSocket, string.Format("{0} {1}\r\n", "STOR", remotePath));
            string recvStr = "";
            if (!WaitResp(ref recvStr))
            {
                ShowMsg(string.Format("[{0}] {1} fail", funName, "WaitResp"));
                return false;
            }
            if (!Regex.IsMatch(recvStr, string.Format(@"({0})\s", 150)))
            {
                return false;
            }
            // A single buffer of m_IoSize bytes is reused for every read from the file.
            byte[] buffs = new byte[m_IoSize];
            using (FileStream fileStream = File.Open(locaPath, FileMode.Open))
            {
                while (true)
                {
                    int recv = fileStream.Read(buffs, 0, buffs.Length);
                    if (recv <= 0)
                    {
                        break;
                    }
                    // Only the bytes read on this pass are sent, not the whole buffer.
                    transferSocket.Send(buffs, recv, SocketFlags.None);
                }
            }
            // In STOR, closing the data connection marks the end of the file for the server, so
            // the close must come before the wait for 226.
            if (transferSocket.Connected)
            {
                transferSocket.Close();
                transferSocket = null;
            }
            recvStr = "";
            if (!WaitResp(ref recvStr))
            {
                ShowMsg(string.Format("[{0}] {1} fail", funName, "WaitResp"));
                return false;
            }
            if (!Regex.IsMatch(recvStr, string.Format(@"({0})\s", 226)))
            {
                return false;
            }
            if (!SetTransferMode(0))
            {
                ShowMsg(string.Format("[{0}] {1} fail", funName, "SetTransferMode"));
                return false;
            }
            return true;
        }
        #endregion

        #region GetRemoteFileMD5 //计算检查码
        /// <summary>
        /// Downloads the remote file in binary mode only to hash it. It passes a NetworkStream over
        /// the data socket to Utilities.GetMD5CheckCode and stores the result in checkCode. Unlike
        /// Download, it sends no SIZE or REST and compares no byte counts.
        /// </summary>
        public bool GetRemoteFileMD5(string remotePath, ref string checkCode)
        {
            remotePath = remotePath.Replace(@"\", "/");
            const string funName = "GetRemoteFileMD5";
            if (ContainsLineBreak(remotePath))
            {
                ShowMsg(string.Format("[{0}] remotePath contains line break", funName));
                return false;
            }
            if (!IsLogin)
            {
                ShowMsg(string.Format("[{0}] fail\r\n{1}", funName, "Not login"));
                return IsLogin;
            }
            if (remotePath == "")
            {
                ShowMsg(string.Format("[{0}] remotePath is empty", funName));
                return false;
            }
            if (!SetTransferMode(1))
            {
                ShowMsg(string.Format("[{0}] {1} fail", funName, "SetTransferMode"));
                return false;
            }
            Socket transferSocket = null;
            if (!GetTransferSocket(ref transferSocket))
            {
                ShowMsg(string.Format("[{0}] {1} fail", funName, "GetTransferSocket"));
                return false;
            }
            Write(m_MainSocket, string.Format("{0} {1}\r\n", "RETR", remotePath));
            string recvStr = "";
            if (!WaitResp(ref recvStr))
            {
                ShowMsg(string.Format("[{0}] {1} fail", funName, "WaitResp"));
                return false;
            }
            if (!Regex.IsMatch(recvStr, string.Format(@"({0})\s", 150)))
            {
                return false;
            }
            // A NetworkStream built from a socket alone does not own that socket, so disposing the
            // stream leaves it open for the explicit close below.
            using (var stream = new NetworkStream(transferSocket))
            {
                checkCode = Utilities.GetMD5CheckCode(stream);
            }
            if (transferSocket.Connected)
            {
                transferSocket.Close();
                transferSocket = null;
            }
            if (!Regex.IsMatch(recvStr, string.Format(@"({0})\s", 226)))
            {
                recvStr = "";
                if (!WaitResp(ref recvStr))
                {
                    ShowMsg(string.Format("[{0}] {1} fail", funName, "WaitResp"));
                    return false;
                }
                if (!Regex.IsMatch(recvStr, string.Format(@"({0})\s", 226)))
                {
                    return false;
                }
            }
            if (!SetTransferMode(0))
            {
                ShowMsg(string.Format("[{0}] {1} fail", funName, "SetTransferMode"));
                return false;
            }
            return true;
        }
        #endregion
        #region GetListRecurive //递归获取文件列表
        /// <summary>
        /// This parses LIST lines. The text after the eighth field (else the last token) is taken
        /// as the name, the "total" summary line is skipped, and a
        /// leading "-" in the permission field marks a plain file. Every other entry is recursed
        /// into. If listing an entry fails, the entry is added as it is.
        /// </summary>
        public bool GetListRecurive(string remotePath, ref string[] outList)
        {
            // Each level opens its own data connection through ListDirectoryDetails, and if the
            // listing of remotePath itself fails, the method returns false.
            remotePath = remotePath.Replace(@"\", "/");
            const string funName = "GetListRecurive";
            if (!IsLogin)
            {
                ShowMsg(string.Format("[{0}] fail\r\n{1}", funName, "Not login"));
                return IsLogin;
            }
            var resultList = new List<string>();
            string[] tempList = null;
            if (!ListDirectoryDetails(remotePath, ref tempList))
            {
                return false;
            }
            foreach (var item in tempList)
            {
                // Unix-style LIST output begins with a "total N" line, which holds no entry.
                if (Regex.IsMatch(item, @"^total\s+\d+\s*$"))
                {
                    continue;
                }
                string[] array1 = item.Split(new char[] { ' ' });
                string[] array2 = array1.Where((x) => { return x != ""; }).ToArray();
                // In a Unix-style line the first eight fields are permissions, link count, owner,
                // group, size and three date fields, so everything after them is the name, spaces
                // included.
                Match nameMatch = Regex.Match(item, @"^(?:\S+\s+){8}(.+)$");
                string entryName = nameMatch.Success ? nameMatch.Groups[1].Value : array2[array2.Length - 1];
                string tempStr = string.Format("{0}/{1}", remotePath, entryName);
                // Only a leading "-" marks a plain file, so directories, links and any other type
                // are listed recursively.
                if (array2[0].StartsWith("-"))
                {
                    resultList.Add(tempStr);
                    continue;
                }
                else
                {
                    string[] recvList = null;
                    // The child path is built from the parent path, so results come out as
                    // remotePath/dir/file at every depth.
                    if (!GetListRecurive(tempStr, ref recvList))
                    {
                        resultList.Add(tempStr);
                    }
                    else
                    {
                        resultList.AddRange(recvList);
                    }
                }
            }
            outList = resultList.ToArray();
            return true;
        }
        #endregion
        #region Exist //是否存在
        /// <summary>
        /// Tests existence by sending RNFR; a 350 reply means the server accepted the path as a
        /// rename source, whether it is a file or a folder. GetFileSize, Upload, DeleteFile,
        /// RemoveDirectory and DeleteDirectory all rely on this check.
        /// </summary>
        public bool Exist(string remotePath)
        {
            remotePath = remotePath.Replace(@"\", "/");
            return RenameFrom(remotePath);
        }
        #endregion

        #region ResetStream
        /// <summary>
        /// Sends REST with the byte offset where the next RETR should start and requires 350;
        /// Download calls it with 0.
        /// </summary>
        private bool ResetStream(int position)
        {
            const string funName = "ResetStream";
            if (!IsLogin)
            {
                ShowMsg(string.Format("[{0}] fail\r\n{1}", funName, "Not login"));
                return IsLogin;
            }
            try
            {
                // The offset is written in decimal after the command word, as in "REST 0".
                Write(m_MainSocket, string.Format("{0} {1}\r\n", "REST", position));
                string recvStr = "";
                if (!WaitResp(ref recvStr))
                {
                    ShowMsg(string.Format("[{0}] {1} fail", funName, "WaitResp"));
                    return false;
                }
                return Regex.IsMatch(recvStr, string.Format(@"({0})\s", 350));
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("[{0}] Exception\r\n{1}", funName, ex.Message));
                return false;
            }
        }
        #endregion
        #region MakeDirectory //创建目录
        /// <summary>
        /// Create a New Directory on FTP Server
        /// </summary>
        /// <param name="remotePath"></param>
        /// <returns></returns>
        private bool MakeDirectory(string remotePath)
        {
            // Sends MKD for a single folder and requires 257. Parent folders are not created here;
            // Upload makes parents one level at a time through CreateDirectory.
            remotePath = remotePath.Replace(@"\", "/");
            const string funName = "MakeDirectory";
            if (ContainsLineBreak(remotePath))
            {
                ShowMsg(string.Format("[{0}] remotePath contains line break", funName));
                return false;
            }
            if (!IsLogin)
            {
                ShowMsg(string.Format("[{0}] fail\r\n{1}", funName, "Not login"));
                return IsLogin;
            }
            if (remotePath == "")
            {
                ShowMsg(string.Format("[{0}] remotePath is empty", funName));
                return false;
            }
            try
            {
                Write(m_MainSocket, string.Format("{0} {1}\r\n", "MKD", remotePath));
                string recvStr = "";
                if (!WaitResp(ref recvStr))
                {
                    ShowMsg(string.Format("[{0}] {1} fail", funName, "WaitResp"));
                    return false;
                }
                return Regex.IsMatch(recvStr, string.Format(@"({0})\s", 257));
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("[{0}] Exception\r\n{1}", funName, ex.Message));
                return false;
            }
        }
        #endregion
        #region RemoveDirectory //删除文件目录
        /// <summary>
        /// Remove Directory on FTP Server
        /// </summary>
        /// <param name="remotePath"></param>
        /// <returns></returns>
        private bool RemoveDirectory(string remotePath)
        {
            // The path must pass the RNFR check; then RMD is sent and only 250 is accepted.
            // DeleteDirectory empties the folder before calling this.
            remotePath = remotePath.Replace(@"\", "/");
            const string funName = "RemoveDirectory";
            if (ContainsLineBreak(remotePath))
            {
                ShowMsg(string.Format("[{0}] remotePath contains line break", funName));
                return false;
            }
            if (!IsLogin)
            {
                ShowMsg(string.Format("[{0}] fail\r\n{1}", funName, "Not login"));
                return IsLogin;
            }
            if (remotePath == "")
            {
                ShowMsg(string.Format("[{0}] remotePath is empty", funName));
                return false;
            }
            if (!Exist(remotePath))
            {
                ShowMsg(string.Format("[{0}] remotePath is not exist", funName));
                return false;
            }
            try
            {
                Write(m_MainSocket, string.Format("{0} {1}\r\n", "RMD", remotePath));
                string recvStr = "";
                if (!WaitResp(ref recvStr))
                {
                    ShowMsg(string.Format("[{0}] {1} fail", funName, "WaitResp"));
                    return false;
                }
                return Regex.IsMatch(recvStr, string.Format(@"({0})\s", 250));
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("[{0}] Exception\r\n{1}", funName, ex.Message));
                return false;
            }
        }
        #endregion
        #region CreateDirectory //创建文件目录
        /// <summary>
        /// Public entry point for MakeDirectory, which converts the slashes again itself.
        /// </summary>
        public bool CreateDirectory(string remotePath)
        {
            remotePath = remotePath.Replace(@"\", "/");
            return MakeDirectory(remotePath);
        }
        #endregion
        #region DeleteDirectory //删除文件目录
        /// <summary>
        /// delete directory,(will delete all files in this dictory and sub dictory)
        /// </summary>
        /// <param name="remotePath"></param>
        /// <returns></returns>
        public bool DeleteDirectory(string remotePath)
        {
            // Works depth first: it lists the folder, deletes each plain file, recurses into every
            // other entry, and then removes the folder itself. The results of these deletions are
            // not checked, so after a successful listing the method returns true.
            remotePath = remotePath.Replace(@"\", "/");
            const string funName = "DeleteDirectory";
            if (!IsLogin)
            {
                ShowMsg(string.Format("[{0}] fail\r\n{1}", funName, "Not login"));
                return IsLogin;
            }
            if (remotePath == "")
            {
                ShowMsg(string.Format("[{0}] remotePath is empty", funName));
                return false;
            }
            if (!Exist(remotePath))
            {
                ShowMsg(string.Format("[{0}] remotePath is not exist", funName));
                return false;
            }
            try
            {
                List<string> resultList = new List<string>();
                string[] tempList = null;
                if (!ListDirectoryDetails(remotePath, ref tempList))
                {
                    return false;
                }
                foreach (var item in tempList)
                {
                    string[] array1 = item.Split(new char[] { ' ' });
                    string[] array2 = array1.Where((x) => { return x != ""; }).ToArray();
                    // The entry name is taken as the last space-separated token of the LIST line.
                    string tempStr = string.Format("{0}/{1}", remotePath, array2[array2.Length - 1]);
                    if (array2[0].StartsWith("-"))
                    {
                        DeleteFile(tempStr);
                    }
                    else
                    {
                        DeleteDirectory(tempStr);
                    }
                }
                RemoveDirectory(remotePath);
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("[{0}] Exception\r\n{1}", funName, ex.Message));
                return false;
            }
            return true;
        }
        #endregion
        #region DeleteFile //删除文件
        /// <summary>
        /// The path must pass the RNFR check; then DELE is sent and only 250 is accepted.
        /// </summary>
        public bool DeleteFile(string remotePath)
        {
            remotePath = remotePath.Replace(@"\", "/");
            const string funName = "DeleteFile";
            if (ContainsLineBreak(remotePath))
            {
                ShowMsg(string.Format("[{0}] remotePath contains line break", funName));
                return false;
            }
            if (!IsLogin)
            {
                ShowMsg(string.Format("[{0}] fail\r\n{1}", funName, "Not login"));
                return IsLogin;
            }
            if (remotePath == "")
            {
                ShowMsg(string.Format("[{0}] remotePath is empty", funName));
                return false;
            }
            if (!Exist(remotePath))
            {
                ShowMsg(string.Format("[{0}] remotePath is not exist", funName));
                return false;
            }
            try
            {
                Write(m_MainSocket, string.Format("{0} {1}\r\n", "DELE", remotePath));
                string recvStr = "";
                if (!WaitResp(ref recvStr))
                {
                    ShowMsg(string.Format("[{0}] {1} fail", funName, "WaitResp"));
                    return false;
                }
                return Regex.IsMatch(recvStr, string.Format(@"({0})\s", 250));
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("[{0}] Exception\r\n{1}", funName, ex.Message));
                return false;
            }
        }
        #endregion

        #region RenameFrom
        /// <summary>
        /// Sends RNFR and requires 350, the reply that asks for the new name; Exist reuses this as
        /// its existence test.
        /// </summary>
        private bool RenameFrom(string remotePath)
        {
            remotePath = remotePath.Replace(@"\", "/");
            const string funName = "RenameFrom";
            if (ContainsLineBreak(remotePath))
            {
                ShowMsg(string.Format("[{0}] remotePath contains line break", funName));
                return false;
            }
            if (!IsLogin)
            {
                ShowMsg(string.Format("[{0}] fail\r\n{1}", funName, "Not login"));
                return IsLogin;
            }
            if (remotePath == "")
            {
                ShowMsg(string.Format("[{0}] remotePath is empty", funName));
                return false;
            }
            try
            {
                Write(m_MainSocket, string.Format("{0} {1}\r\n", "RNFR", remotePath));
                string recvStr = "";
                if (!WaitResp(ref recvStr))
                {
                    ShowMsg(string.Format("[{0}] {1} fail", funName, "WaitResp"));
                    return false;
                }
                return Regex.IsMatch(recvStr, string.Format(@"({0})\s", 350));
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("[{0}] Exception\r\n{1}", funName, ex.Message));
                return false;
            }
        }
        #endregion
        #region RenameTo
        /// <summary>
        /// Sends RNTO and requires 250; it names a target only after a RenameFrom call has been
        /// accepted.
        /// </summary>
        private bool RenameTo(string remotePath)
        {
            remotePath = remotePath.Replace(@"\", "/");
            const string funName = "RenameTo";
            if (ContainsLineBreak(remotePath))
            {
                ShowMsg(string.Format("[{0}] remotePath contains line break", funName));
                return false;
            }
            if (!IsLogin)
            {
                ShowMsg(string.Format("[{0}] fail\r\n{1}", funName, "Not login"));
                return IsLogin;
            }
            if (remotePath == "")
            {
                ShowMsg(string.Format("[{0}] remotePath is empty", funName));
                return false;
            }
            try
            {
                Write(m_MainSocket, string.Format("{0} {1}\r\n", "RNTO", remotePath));
                string recvStr = "";
                if (!WaitResp(ref recvStr))
                {
                    ShowMsg(string.Format("[{0}] {1} fail", funName, "WaitResp"));
                    return false;
                }
                return Regex.IsMatch(recvStr, string.Format(@"({0})\s", 250));
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("[{0}] Exception\r\n{1}", funName, ex.Message));
                return false;
            }
        }
        #endregion
        #region DiscardReceiveBuffer
        /// <summary>
        /// Takes whatever the control socket already has buffered in a single read and logs it as
        /// text; it returns at once when nothing is waiting.
        /// </summary>
        private void DiscardReceiveBuffer()
        {
            const string funName = "DiscardReceiveBuffer";
            byte[] bytes = null;
            if (!Read(m_MainSocket, ref bytes))
            {
                return;
            }
            string discardString = Encoding.UTF8.GetString(bytes, 0, bytes.Length);
            ShowMsg(string.Format("[{0}] discardString : {1}", funName, discardString));
        }
        #endregion
        #region Rename //重命名
        /// <summary>
        /// RNFR must be accepted before RNTO is sent, so a rejected old path stops here. A null
        /// path throws from Replace inside RenameFrom or RenameTo, and the catch below turns that
        /// into false.
        /// </summary>
        public bool Rename(string oldRemotePath, string newRemotePath)
        {
            const string funName = "Rename";
            try
            {
                if (!RenameFrom(oldRemotePath))
                {
                    return false;
                }
                if (!RenameTo(newRemotePath))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("[{0}] Exception\r\n{1}", funName, ex.Message));
                return false;
            }
        }
        #endregion

        #region ReadRemoteText //读取文本，主要用于调试查看
        /// <summary>
        /// Fetches a remote file in binary mode and returns its content decoded as UTF-8. The read
        /// blocks until the server closes the data connection and sets no time limit of its own.
        /// </summary>
        public bool ReadRemoteText(string remotePath,ref string outText)
        {
            remotePath = remotePath.Replace(@"\", "/");
            const string funName = "ReadRemoteText";
            if (ContainsLineBreak(remotePath))
            {
                ShowMsg(string.Format("[{0}] remotePath contains line break", funName));
                return false;
            }
            if (!IsLogin)
            {
                ShowMsg(string.Format("[{0}] fail\r\n{1}", funName, "Not login"));
                return IsLogin;
            }
            if (remotePath == "")
            {
                ShowMsg(string.Format("[{0}] remotePath is empty", funName));
                return false;
            }

            if (!SetTransferMode(1))
            {
                ShowMsg(string.Format("[{0}] {1} fail", funName, "SetTransferMode"));
                return false;
            }
            Socket transferSocket = null;
            if (!GetTransferSocket(ref transferSocket))
            {
                ShowMsg(string.Format("[{0}] {1} fail", funName, "GetTransferSocket"));
                return false;
            }
            Write(m_MainSocket, string.Format("{0} {1}\r\n","RETR", remotePath));
            string recvStr = "";
            if (!WaitResp(ref recvStr))
            {
                ShowMsg(string.Format("[{0}] {1} fail", funName, "WaitResp"));
                return false;
            }

            if (!Regex.IsMatch(recvStr, string.Format(@"({0})\s", 150)))
            {
                return false;
            }
            StringBuilder sbResp = new StringBuilder();
            using (var stream = new NetworkStream(transferSocket))
            {
                while (true)
                {
                    byte[] recvBuf = new byte[1024*1024];
                    // NetworkStream.Read returns 0 only once the server has closed the data
                    // connection, which marks the end of the file.
                    int recvLen = stream.Read(recvBuf, 0, recvBuf.Length);
                    if (recvLen == 0)
                    {
                        break;
                    }
                    sbResp.Append(Encoding.UTF8.GetString(recvBuf, 0, recvLen));
                }
            }
            outText = sbResp.ToString();
            if (transferSocket.Connected)
            {
                transferSocket.Close();
                transferSocket = null;
            }
            // 226 may already be in the text that carried 150.
            if (!Regex.IsMatch(recvStr, string.Format(@"({0})\s", 226)))
            {
                recvStr = "";
                if (!WaitResp(ref recvStr))
                {
                    ShowMsg(string.Format("[{0}] {1} fail", funName, "WaitResp"));
                    return false;
                }
                if (!Regex.IsMatch(recvStr, string.Format(@"({0})\s", 226)))
                {
                    return false;
                }
            }
            if (!SetTransferMode(0))
            {
                ShowMsg(string.Format("[{0}] {1} fail", funName, "SetTransferMode"));
                return false;
            }
            return true;
        }
        #endregion
    }
}
