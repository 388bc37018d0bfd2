/*
 * Holds a server's Unique, Host and Port as settable values; the strings start empty and Port
 * starts at zero.
 */
namespace ShareLib.Info
{
    public class BaseServerInfo
    {
        private string m_Unique = "", m_Host = "";
        private int m_Port = 0;

        public string Unique
        {
            get { return m_Unique; }
            set { m_Unique = value; }
        }
        public string Host
        {
            get { return m_Host; }
            set { m_Host = value; }
        }
        public int Port
        {
            get { return m_Port; }
            set { m_Port = value; }
        }
    }
}
