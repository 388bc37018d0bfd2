/*
 * Calls a SOAP web service over plain TCP sockets, writing and reading the HTTP by hand. Initial
 * splits the service URL into an endpoint and a path, downloads the WSDL with a GET, and turns
 * each request/response element pair in its schema into a WebMethod with argument names and a
 * return type. Invoke looks up a method by name, builds a SOAP envelope from positional string
 * arguments, and posts it on a fresh connection. It then waits for the full Content-Length and
 * reads the result element's children as strings. Initial must succeed before Invoke, because both
 * share the endpoint, path, target namespace and method list that Initial fills, and failures are
 * reported through ShowMsgCallBack and a false return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Xml;
using System.Threading;

namespace ShareLib
{
    /// <summary>
    /// Prefix and URL pair read from a tag's attributes by GetNSList. A default xmlns gets the
    /// prefix held in m_DefaultNS, and a targetNamespace attribute is kept with that word as its
    /// prefix.
    /// </summary>
    public class XmlNsItem
    {
        private string m_Profix = "";
        private string m_Url = "";
        public string Profix
        {
            set { m_Profix = value; }
            get { return m_Profix; }
        }
        public string Url
        {
            set { m_Url = value; }
            get { return m_Url; }
        }
    }

    /// <summary>
    /// Service operation found in the WSDL: its name, its parameters in schema order, and the
    /// schema type of the first response element.
    /// </summary>
    public class WebMethod
    {
        private string m_MethodName = "";
        private string m_ReturnType = "";
        private List<ArgItem> m_ArgList = new List<ArgItem>();

        public string MethodName
        {
            set { m_MethodName = value; } get { return m_MethodName; }
        }
        public string ReturnType
        {
            set { m_ReturnType = value; } get { return m_ReturnType; }
        }
        public List<ArgItem> ArgList
        {
            set { m_ArgList = value; } get { return m_ArgList; }
        }
    }

    public class ArgItem
    {
        private string m_ArgName = "";
        private string m_ArgType = "";

        public string ArgName
        {
            set { m_ArgName = value; }
            get { return m_ArgName; }
        }

        public string ArgType
        {
            set { m_ArgType = value; }
            get { return m_ArgType; }
        }
    }

    public class InvokeService
    {
        /// <summary>
        /// Path part of the URL, with a leading slash before each segment, sent as the request
        /// target of both GET and POST.
        /// </summary>
        private string m_RemotePath = "";
        /// <summary>
        /// Resolved IP and port. Every request connects here, and the address is also sent as the
        /// Host header in place of the host name.
        /// </summary>
        private IPEndPoint m_RemoteInfo = null;
        /// <summary>
        /// URL of the schema's targetNamespace, used as the body element's xmlns and as the start
        /// of SOAPAction. It stays empty if the WSDL declares none.
        /// </summary>
        private string m_TargetNameSpace = "";
        /// <summary>
        /// Prefix given to a tag's default xmlns. ParseResp relies on it to find the response
        /// element by XPath.
        /// </summary>
        private string m_DefaultNS = "df";      //develope framework
        /// <summary>
        /// Idle wait in milliseconds for WaitResp. It restarts after every chunk received, so it
        /// limits gaps between chunks rather than the total time.
        /// </summary>
        private int m_Timeout = 1000;
        /// <summary>
        /// Null until Initial runs. Invoke searches it by exact, case-sensitive name.
        /// </summary>
        private List<WebMethod> m_MethodList = null;
        private Action<string> m_ShowMsgCallBack = null;

        public int Timeout
        {
            set { m_Timeout = value; } get { return m_Timeout; }
        }
        public Action<string> ShowMsgCallBack
        {
            set { m_ShowMsgCallBack = value; } get { return m_ShowMsgCallBack; }
        }

        public InvokeService()
        {

        }

        /// <summary>
        /// Order matters: ParseUrl sets the endpoint that GetWSDL connects to, and ParseWSDL needs
        /// the fetched text. A false return can leave the method list empty or only partly filled.
        /// </summary>
        public bool Initial(string url)
        {
            // Recreated on each call, so running Initial again drops the methods found earlier.
            m_MethodList = new List<WebMethod>();

            //解析URL
            if (!ParseUrl(url))
            {
                ShowMsg(string.Format("{0} fail", "ParseUrl"));
                return false;
            }

            //取回WSDL
            string wsdl = "";
            if (!GetWSDL(ref wsdl))
            {
                ShowMsg(string.Format("{0} fail", "GetWSDL"));
                return false;
            }
            //解析WSDL
            if (!ParseWSDL(wsdl))
            {
                ShowMsg(string.Format("{0} fail", "ParseWSDL"));
                return false;
            }

            return true;
        }

        //解析URL
        private bool ParseUrl(string url)
        {
            // Splitting on both slash kinds and dropping empties puts the scheme at index 0, the
            // host with an optional port at 1, and the path segments after that. For example,
            // segments app and Svc.asmx give the path /app/Svc.asmx, and port 80 when none is
            // given. The method always returns true, so a malformed URL or a failed DNS lookup
            // shows up as an exception instead.
            string[] spliter = url.Split(new char[] { '\\', '/' });
            string[] rawList = spliter.Where(x => x != "").ToArray();
            string[] addrList = rawList[1].Split(new char[] { ':' });
            string ip = "";
            int port = 0;
            //新增檢查是否本來就為IP Address
            if (Regex.IsMatch(addrList[0], @"[0-9]{1,3}.[0-9]{1,3}.[0-9]{1,3}.[0-9]{1,3}"))
            {
                ip = IPAddress.Parse(addrList[0]).ToString();
            }
            else
            {
                IPAddress[] hostAddrs = Dns.GetHostEntry(addrList[0]).AddressList;
                // Prefers an IPv4 address and falls back to the first address listed.
                ip = (hostAddrs.FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork) ?? hostAddrs[0]).ToString();
            }
            port = (addrList.Length == 1) ? 80 : Convert.ToInt32(addrList[1]);

            m_RemoteInfo = new IPEndPoint(IPAddress.Parse(ip), port);

            // Rebuilt from empty so that a second Initial does not append to the old path.
            m_RemotePath = "";
            for (int i = 2; i < rawList.Length; i++)
            {
                m_RemotePath += string.Format("/{0}", rawList[i]);
            }

            return true;
        }
        //建立連線Socket
        private Socket CreateSocket()
        {
            // Opens a new TCP connection for each request. On failure the half-made socket is
            // closed and null is returned.
            Socket remoteSocket = null;
            try
            {
                remoteSocket = new Socket(m_RemoteInfo.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                remoteSocket.Connect(m_RemoteInfo);
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("{0} Exception : {1}", "CreateSocket", ex.Message));
                if (remoteSocket != null) remoteSocket.Close();
                remoteSocket = null;

            }

            return remoteSocket;
        }
        //等待回應 socket * 等待時間毫秒 * 回應字串
        private bool WaitResp(Socket remoteSocket, int msTimeout, ref string recvData)
        {
            // Reads until the number of bytes received equals the header length plus
            // Content-Length, or until no data arrives for msTimeout ms.
            StringBuilder sbRecv = new StringBuilder();
            int conLen = -1;    //Content-Length Header 內容
            int cntLen = 0;     //已接收到的Response長度
            int tryTime = Environment.TickCount + msTimeout;
            Decoder decoder = Encoding.UTF8.GetDecoder();
            while (Environment.TickCount <= tryTime)
            {
                // Polls every 50 ms while nothing is buffered.
                if (remoteSocket.Available == 0)
                {
                    Thread.Sleep(50);
                    continue;
                }

                //有接到資料
                byte[] b = new byte[remoteSocket.Available];
                int n = remoteSocket.Receive(b);
                cntLen += n;
                // One Decoder is reused across chunks, so a UTF-8 character split between two
                // reads still decodes correctly.
                char[] chars = new char[decoder.GetCharCount(b, 0, n)];
                decoder.GetChars(b, 0, n, chars, 0);
                sbRecv.Append(chars);

                //Get Content-Length
                if (conLen == -1 && sbRecv.ToString().Contains("200 OK") && sbRecv.ToString().Contains("Content-Length"))
                {
                    // Only a 200 OK reply that carries Content-Length ever sets conLen, so any
                    // other status runs out the timeout and fails.
                    MatchCollection mcc = Regex.Matches(sbRecv.ToString(), @"Content-Length:[ ]{0,}[0-9]{1,}");
                    // The last Content-Length match in the text is used, and its value is a byte
                    // count.
                    int ValNum = Convert.ToInt32(mcc[mcc.Count - 1].Value.Replace("Content-Length:", ""));
                    //取得Content-Length最後一條Header的起始位置
                    int lastHeaderStart = sbRecv.ToString().IndexOf("\r\n\r\n", sbRecv.ToString().LastIndexOf("Content-Length:")) + 4;  //offset 4 bytes ("\r\n\r\n")
                    // If the blank line ending the headers has not arrived yet, IndexOf gives -1
                    // and the sum is 3, so conLen waits for a later chunk. Example: a blank line
                    // found at 192 gives a header end of 196, and with Content-Length 500 conLen
                    // is 696, reached once 696 bytes have arrived.
                    if (lastHeaderStart > 3) conLen = ValNum + lastHeaderStart;
                }

                //接收資料長度為Content-Length，完成接收
                if (conLen == cntLen) break;

                //reset timeout
                tryTime = (System.Environment.TickCount + msTimeout);
            }

            // Receiving more bytes than conLen also fails, because the loop only stops on an exact
            // match.
            if (conLen == -1 || conLen != cntLen)
            {
                ShowMsg(string.Format("{0} Timeout..", "WaitResp"));
                return false;
            }

            recvData = sbRecv.ToString();

            return true;
        }
        //取WSDL文件
        private bool GetWSDL(ref string wsdl)
        {
            // Sends GET path?WSDL on its own connection and closes the socket before the XML is
            // extracted.
            Socket remoteSocket;
            try
            {
                remoteSocket = CreateSocket();
                if (remoteSocket == null)
                {
                    ShowMsg(string.Format("{0} fail", "CreateSocket"));
                    return false;
                }

                //傳送內容(Request Service WSDL file)
                StringBuilder sbRequest = new StringBuilder();
                sbRequest.Append(string.Format("GET {0}?WSDL HTTP/1.1\r\n", m_RemotePath));
                sbRequest.Append(string.Format("Host: {0}\r\n", m_RemoteInfo.Address.ToString()));
                sbRequest.Append("Content-Length: 0\r\n");
                sbRequest.Append("Content-Type: text/html\r\n");
                //title ended
                sbRequest.Append("\r\n");
                //Send Request
                remoteSocket.Send(System.Text.Encoding.UTF8.GetBytes(sbRequest.ToString()));

                //等待回應
                string resp = "";
                // On timeout the socket is closed here, since the Close below is skipped.
                if (!WaitResp(remoteSocket, Timeout, ref resp))
                {
                    ShowMsg(string.Format("{0} Exception : {1}", "GetWSDL", "WaitResp timeout"));
                    remoteSocket.Close();
                    return false;
                }
                remoteSocket.Close();

                //取得Response xml body
                if (!GetRespXML(resp, ref wsdl))
                {
                    ShowMsg(string.Format("{0} Exception : {1}", "GetWSDL", "GetRespXML fail"));
                    return false;
                }

            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("{0} Exception : {1}", "GetWSDL", ex.Message));
                return false;
            }

            return true;
        }
        //解析WSDL
        private bool ParseWSDL(string wsdl)
        {
            try
            {
                //先取得namespace list
                List<XmlNsItem> nsList = GetNSList(wsdl);

                XmlDocument doc = new XmlDocument();
                // Keeps XmlDocument from fetching external resources that the WSDL refers to while
                // it loads.
                doc.XmlResolver = null;
                doc.LoadXml(wsdl);
                //建立命名空間管理員
                XmlNamespaceManager nsMgr = new XmlNamespaceManager(doc.NameTable);
                // Only prefixes the WSDL itself declares get registered, so the wsdl prefix in the
                // XPath below must be one of them.
                foreach (XmlNsItem item in nsList)
                {
                    //設定命名空間
                    nsMgr.AddNamespace(item.Profix, item.Url);
                    // GetNSList stores targetNamespace attributes under that name, so the last one
                    // seen wins.
                    if (item.Profix == "targetNamespace")
                    {
                        //紀錄命名空間
                        m_TargetNameSpace = item.Url;
                    }
                }


                /*
                schema 區段:
                  <s:element name="GetFPVINRawData">
                  <s:complexType>
                    <s:sequence>
                      <s:element minOccurs="0" maxOccurs="1" name="strFPVIN" type="s:string" />
                    </s:sequence>
                  </s:complexType>
                </s:element>
                <s:element name="GetFPVINRawDataResponse">
                  <s:complexType>
                    <s:sequence>
                      <s:element minOccurs="0" maxOccurs="1" name="GetFPVINRawDataResult" type="s:string" />
                    </s:sequence>
                  </s:complexType>
                </s:element>

                 */
                XmlNodeList elmList = doc.SelectNodes("/wsdl:definitions/wsdl:types/*[local-name()='schema']/*[local-name()='element']", nsMgr);

                //2012/6 依Input/Output成對
                for (int i = 0; i < elmList.Count; i += 2)
                {
                    //input
                    XmlNode inputNode = elmList[i];
                    //output
                    XmlNode outputNode = elmList[i + 1];

                    // Schema elements are taken two at a time, request then response, which relies
                    // on the schema listing them in that order. An input element with no children
                    // is skipped. Example: GetFPVINRawData holding strFPVIN of type s:string,
                    // followed by GetFPVINRawDataResponse, gives a method taking strFPVIN with
                    // ReturnType s:string.
                    WebMethod method = new WebMethod();
                    //MethodName
                    method.MethodName = inputNode.Attributes["name"].Value;

                    //sequence跟element
                    if (inputNode.ChildNodes.Count > 0)
                    {
                        //InputNode有參數
                        if (inputNode.ChildNodes[0].ChildNodes.Count != 0)
                        {
                            // ChildNodes[0] is the complexType and its first child is the
                            // sequence. Whitespace does not count as a node here, because
                            // XmlDocument drops insignificant whitespace by default.
                            XmlNode inputSequence = inputNode.ChildNodes[0].ChildNodes[0];
                            //所有參數
                            for (int j = 0; j < inputSequence.ChildNodes.Count; j++)
                            {
                                ArgItem arg = new ArgItem();
                                // Each parameter element needs both name and type attributes. A
                                // missing one throws, and ParseWSDL returns false.
                                arg.ArgName = inputSequence.ChildNodes[j].Attributes["name"].Value;
                                arg.ArgType = inputSequence.ChildNodes[j].Attributes["type"].Value;
                                method.ArgList.Add(arg);
                            }
                        }

                        //OutputNode 有結果
                        if (outputNode.ChildNodes[0].ChildNodes.Count != 0)
                        {
                            // Only the first response element's type is kept as ReturnType.
                            XmlNode outputSequence = outputNode.ChildNodes[0].ChildNodes[0];
                            //which output mean result?
                            method.ReturnType = outputSequence.ChildNodes[0].Attributes["type"].Value;
                        }

                        //Add
                        m_MethodList.Add(method);

                    }
                }
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("{0} Exception : {1}", "ParseWSDL", ex.Message));
                return false;
            }


            return true;
        }
        /// <summary>
        /// Finds namespace declarations by text rather than by XML parsing. Pieces of text split on
        /// line breaks and angle brackets that contain xmlns are cut at spaces, and every token
        /// holding = becomes a prefix/URL pair. This means other attributes in those tags, such as
        /// targetNamespace or name, are collected as well.
        /// </summary>
        private List<XmlNsItem> GetNSList(string xml)
        {
            List<XmlNsItem> list = new List<XmlNsItem>();
            //leverage function
            //<wsdl:definitions xmlns:apachesoap="http://xml.apache.org/xml-soap" xmlns:impl="http://localhost:8080/axis/services/LL_ONLINE" xmlns:intf="http://localhost:8080/axis/services/LL_ONLINE" xmlns:soapenc="http://schemas.xmlsoap.org/soap/encoding/" xmlns:tns1="http://rpc.xml.coldfusion" xmlns:tns2="http://rpc.xml.coldfusion/types" xmlns:wsdl="http://schemas.xmlsoap.org/wsdl/" xmlns:wsdlsoap="http://schemas.xmlsoap.org/wsdl/soap/" xmlns:xsd="http://www.w3.org/2001/XMLSchema" xmlns="http://schemas.xmlsoap.org/wsdl/">
            //  <wsdl:types>
            //    <schema targetNamespace="http://localhost:8080/axis/services/LL_ONLINE" xmlns="http://www.w3.org/2001/XMLSchema">
            //      <import namespace="http://rpc.xml.coldfusion/types" />
            //      <element name="GetSummaryDataViaXML">
            //        <complexType>
            //          <sequence>
            //            <element minOccurs="0" maxOccurs="1" name="strData" type="xsd:string" />
            //          </sequence>
            //        </complexType>
            //      </element>
            //      <element name="GetSummaryDataViaXMLResponse">
            //        <complexType>
            //          <sequence>
            //            <element minOccurs="0" maxOccurs="1" name="GetSummaryDataViaXMLResult" type="xsd:string" />
            //          </sequence>
            //        </complexType>
            //      </element>
            //    </schema>
            //  </wsdl:types>
            string[] rawList = xml.Split(new char[] { '\r', '\n', '<', '>' }).Where(x => x.Contains("xmlns")).ToArray();
            //由raw抽出Profix & URL
            foreach (string content in rawList)
            {
                string[] header = content.Split(new char[] { ' ' });
                //逐筆檢查
                string[] nsList = header.Where(x => x != "").ToArray();
                foreach (string ns in nsList)
                {
                    //xmlns="http://schemas.xmlsoap.org/wsdl/"
                    //xmlns:wsdlsoap="http://schemas.xmlsoap.org/wsdl/soap/"
                    //xmlns:xsd="http://www.w3.org/2001/XMLSchema"
                    //xmlns:tns1="http://rpc.xml.coldfusion"
                    //xmlns:tns2="http://rpc.xml.coldfusion/types"
                    //xmlns:apachesoap="http://xml.apache.org/xml-soap"

                    //xmlns:impl="http://localhost:8080/axis/services/LL_ANALYSIS"
                    //xmlns:intf="http://localhost:8080/axis/services/LL_ANALYSIS"
                    //targetNamespace="http://localhost:8080/axis/services/LL_ANALYSIS"

                    if (ns.Contains("="))
                    {
                        // Example: xmlns:xsd= followed by a quoted URL loses xmlns:, splits on =
                        // and quotes, and leaves xsd and the URL. A plain xmlns= leaves the word
                        // xmlns, which is mapped below.
                        string[] temp = ns.Replace("xmlns:", "").Split(new char[] { '=', '"' });
                        string[] tempList = temp.Where(x => x != "").ToArray();
                        XmlNsItem item = new XmlNsItem();
                        // A default declaration gets m_DefaultNS, so the default namespace is
                        // queried under the df prefix.
                        item.Profix = (tempList[0] == "xmlns") ? m_DefaultNS : tempList[0];
                        item.Url = tempList[1];
                        list.Add(item);
                    }

                }


            }


            return list;
        }

        /// <summary>
        /// 生成Invoke Web Request
        /// </summary>
        /// <param name="method"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private string CreateRequest(WebMethod method, string[] args)
        {
            // args are matched to ArgList by position and must hold at least that many entries,
            // and extra entries are ignored. Each value is XML-escaped before it goes into its
            // element.
            StringBuilder hbMessage = new StringBuilder();

            hbMessage.Append(string.Format("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n"));
            hbMessage.Append(string.Format("<soap:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">\r\n"));
            hbMessage.Append(string.Format("<soap:Body>\r\n"));
            //method need argument
            if (method.ArgList.Count == 0)
            {
                // A method without parameters gets a self-closing element.
                hbMessage.Append(string.Format("<{0} xmlns=\"{1}\" />\r\n", method.MethodName, m_TargetNameSpace));
            }
            else
            {
                hbMessage.Append(string.Format("<{0} xmlns=\"{1}\">\r\n", method.MethodName, m_TargetNameSpace));
                for (int i = 0; i < method.ArgList.Count; i++)
                {
                    hbMessage.Append(string.Format("<{0}>{1}</{2}>\r\n", method.ArgList[i].ArgName, SecurityElement.Escape(args[i].ToString()), method.ArgList[i].ArgName));
                }
                hbMessage.Append(string.Format("</{0}>\r\n", method.MethodName));
            }
            hbMessage.Append(string.Format("</soap:Body>\r\n"));
            hbMessage.Append(string.Format("</soap:Envelope>\r\n"));

            StringBuilder sbRequest = new StringBuilder();
            sbRequest.Append(string.Format("POST {0} HTTP/1.1\r\n", m_RemotePath));
            sbRequest.Append(string.Format("Host: {0}\r\n", m_RemoteInfo.Address.ToString()));
            sbRequest.Append(string.Format("Content-Type: text/xml; charset=utf-8\r\n"));
            // The length is the UTF-8 byte count of the body, matching how Invoke encodes the
            // request before sending.
            sbRequest.Append(string.Format("Content-Length: {0}\r\n", Encoding.UTF8.GetByteCount(hbMessage.ToString())));
            // SOAPAction is the target namespace and method name joined with nothing between them.
            sbRequest.Append(string.Format("SOAPAction: \"{0}{1}\"\r\n", m_TargetNameSpace, method.MethodName));
            sbRequest.Append(string.Format("\r\n"));


            StringBuilder sbMsg = new StringBuilder();
            sbMsg.Append(sbRequest.ToString() + hbMessage.ToString());

            return sbMsg.ToString();
        }

        //取得Response xml body
        private bool GetRespXML(string rawData, ref string outXML)
        {
            // Strips the HTTP headers by keeping the text from the first < to the last >, which
            // assumes the headers contain neither character. Without both characters the raw reply
            // is reported and false is returned.
            if (!rawData.Contains("<") || !rawData.Contains(">"))
            {
                ShowMsg(string.Format("{0} Exception : {1}", "GetRespXML", rawData));
                return false;

            }
            int start = rawData.IndexOf("<");
            int end = rawData.LastIndexOf(">");

            outXML = rawData.Substring(start, end - start + 1);

            return true;
        }
        //呼叫函式接受參數 * 方法名稱 * 參數列 * 回應陣列
        public bool Invoke(string methodName, string[] args, ref string[] outResult)
        {
            //檢查是否存在method

            WebMethod method = null;
            // Linear search, so when two methods share a name the first one wins. m_MethodList is
            // created only by Initial, which must run first.
            for (int j = 0; j < m_MethodList.Count; j++)
            {
                if (m_MethodList[j].MethodName == methodName)
                {
                    method = m_MethodList[j];
                    break;
                }
            }
            if (method == null)
            {
                ShowMsg(string.Format("{0} Exception : {1}", "Invoke", "No WebMethod"));
                return false;
            }

            //建立連線
            Socket remoteSocket = CreateSocket();
            if (remoteSocket == null)
            {
                ShowMsg(string.Format("{0} Exception : {1}", "Invoke", "CreateSocket fail"));
                return false;
            }

            //Create request(SOAP over HTTP)
            string request = CreateRequest(method, args);

            //Send Request
            remoteSocket.Send(System.Text.Encoding.UTF8.GetBytes(request));

            //等待回應
            string resp = "";
            if (!WaitResp(remoteSocket, Timeout, ref resp))
            {
                ShowMsg(string.Format("{0} Exception : {1}", "Invoke", "WaitResp timeout"));
                remoteSocket.Close();
                return false;
            }
            // Each call opens and closes its own connection, and nothing stays open between Invoke
            // calls.
            remoteSocket.Close();

            //取得Response xml body
            string xmlData = "";
            if (!GetRespXML(resp, ref xmlData))
            {
                ShowMsg(string.Format("{0} Exception : {1}", "Invoke", "GetRespXML fail"));
                return false;
            }

            //取出回應結果
            if (!ParseResp(xmlData, methodName, ref outResult))
            {
                ShowMsg(string.Format("{0} Exception : {1}", "Invoke", "ParseResp fail"));
                return false;
            }

            return true;
        }
        //解析回應參數
        private bool ParseResp(string xmlResp, string methodName, ref string[] outResult)
        {
            try
            {
                List<string> resultList = new List<string>();

                //先取得namespace list
                List<XmlNsItem> nsList = GetNSList(xmlResp);

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(xmlResp);
                //建立命名空間管理員
                XmlNamespaceManager nsMgr = new XmlNamespaceManager(doc.NameTable);
                foreach (XmlNsItem item in nsList)
                {
                    //設定命名空間
                    nsMgr.AddNamespace(item.Profix, item.Url);
                }

                // Example: method GetSummaryDataViaXML gives
                // /soap:Envelope/soap:Body/df:GetSummaryDataViaXMLResponse. This matches only when
                // the reply declares a soap prefix and the response element uses a default xmlns,
                // which GetNSList maps to df. With no match, the null topNode throws and ParseResp
                // returns false.
                string xpath = string.Format("/soap:Envelope/soap:Body/{0}:{1}Response", m_DefaultNS, methodName);
                /*
                    <soapenv:Body>
                      <df:GetAnalysisExecute>
                         <df:GetAnalysisExecuteResult soapenc:arrayType="df:Value[34]">
                            <df:Value></df:Value>
                            <df:Value></df:Value>
                            <df:Value></df:Value>
                            <df:Value>5</df:Value>
                            <df:Value>progress</df:Value>
                            <df:Value></df:Value>
                            <df:Value></df:Value>
                            <df:Value></df:Value>
                            <df:Value></df:Value>
                         </df:GetAnalysisExecuteResult>
                      </df:GetAnalysisExecute>
                   </soapenv:Body>
            
                 */

                XmlNode topNode = doc.SelectSingleNode(xpath, nsMgr);

                //no child node means a NULL result
                if (topNode.ChildNodes.Count == 0)
                {
                    // An empty response element counts as a successful call with a null result.
                    outResult = null;
                    return true;
                }

                //child node
                foreach (XmlNode item in topNode.ChildNodes[0].ChildNodes)
                {
                    // Takes each child of the first child, the result element. A plain string
                    // result has one text child and gives a one-item array, while an array result
                    // gives one string per item.
                    resultList.Add(item.InnerText);
                }

                outResult = resultList.ToArray();
            }
            catch (Exception ex)
            {
                ShowMsg(string.Format("{0} Exception : {1}", "ParseResp", ex.Message));
                return false;
            }

            return true;
        }
        //輸出
        private void ShowMsg(string msg)
        {
            // Does nothing when no callback is set, so failures are then visible only as false
            // returns.
            if (m_ShowMsgCallBack == null) return;

            m_ShowMsgCallBack(msg);
        }
    }
}
