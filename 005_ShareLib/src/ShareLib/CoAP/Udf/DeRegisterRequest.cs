/*
 * Builds a CoAP DELETE request whose URI is formed from the constructor's host, port and location;
 * the constructor replaces the field defaults before CreateURI runs.
 */
using System;

namespace ShareLib.CoAP.Udf
{
    public class DeRegisterRequest : Request
    {
        private string m_Host = "127.0.0.1";
        private int m_Port = 5863;
        private string m_Location = "";

        public DeRegisterRequest(string host, int port, string location) : base(Method.DELETE)
        {
            m_Host = host;
            m_Port = port;
            m_Location = location;

            CreateURI();
        }

        private void CreateURI()
        {
            URI = new Uri(string.Format("coap://{0}:{1}/{2}", m_Host, m_Port, m_Location));
        }
    }
}
