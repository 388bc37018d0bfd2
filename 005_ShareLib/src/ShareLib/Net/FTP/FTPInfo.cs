namespace ShareLib.Net.FTP
{
    /// <summary>An FTP server and its login, as the info server hands it out ("host,port,id,pw").</summary>
    public class FTPInfo
    {
        private string m_Host = "";
        private int m_Port = 21;
        private string m_ID = "";
        private string m_PW = "";

        public string Host { get { return m_Host; } set { m_Host = value; } }
        public int Port { get { return m_Port; } set { m_Port = value; } }
        public string ID { get { return m_ID; } set { m_ID = value; } }
        public string PW { get { return m_PW; } set { m_PW = value; } }
    }
}
