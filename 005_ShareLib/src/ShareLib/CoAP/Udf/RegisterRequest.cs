/*
 * Builds a CoAP POST request that registers an endpoint by formatting the host, port, URL-encoded
 * name, lifetime, LWM2M version and binding letters into a /rd URI. Both constructors assign the
 * fields and then call CreateURI, so the URI matches those values. The three-argument form keeps
 * the field defaults for lifetime, version and mode.
 */
using System;
using System.Collections.Generic;
using ShareLib.CoAP;
using System.Net.Sockets;

namespace ShareLib.CoAP.Udf
{
    /// <summary>
    /// 表示一个COAP的注册请求
    /// </summary>
    public class RegisterRequest:Request
    {
        private string m_Host="127.0.0.1";
        private int m_Port=5863;
        private string m_Name="";
        private int m_Lifetime=60;
        private string m_Version="1.0";
        private int m_Mode=1;

        /// <summary>
        /// 使用主机，端口创建一个注册请求对象
        /// </summary>
        /// <param name="host">主机</param>
        /// <param name="port">端口</param>
        /// <param name="name">名称（终端名称）</param>
        /// <param name="lifetime">寿命</param>
        /// <param name="version">LWM2M版本</param>
        /// <param name="mode">请求模式，Unicast :1,Sharing:2,Queue:4</param>
        public RegisterRequest(string host,int port,string name,int lifetime,string version,int mode):base(Method.POST)
        {
            m_Host = host;
            m_Port = port;
            m_Name = name;
            m_Lifetime = lifetime;
            m_Version = version;
            m_Mode = mode;    
            CreateURI();
        }

        public RegisterRequest(string host, int port, string name)
            : base(Method.POST)
        {
            m_Host = host;
            m_Port = port;
            m_Name = name;
            CreateURI();
        }

        private void CreateURI()
        {
            string bval = "";
            // Each set bit of m_Mode adds one letter in U, S, Q order: mode 3 gives "US", mode 5
            // gives "UQ", and a mode with none of these bits leaves b empty.
            if ((m_Mode & 0x01) == 0x01) bval += "U";
            if ((m_Mode & 0x02) == 0x02) bval += "S";
            if ((m_Mode & 0x04) == 0x04) bval += "Q";

            URI = new Uri(string.Format("coap://{0}:{1}/rd?ep={2}&lt={3}&lwm2m={4}&b={5}",m_Host,m_Port,Utilities.UrlEncoding(m_Name),m_Lifetime,m_Version,bval));
        }
    }
}
