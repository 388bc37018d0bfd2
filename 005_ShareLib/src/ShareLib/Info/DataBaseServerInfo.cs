/*
 * Adds a database name, starting empty, to the inherited host, port and credential fields.
 */
namespace ShareLib.Info
{
    public class DataBaseServerInfo : MoreServerInfo
    {
        private string m_DB_NAME = "";

        public string DB_NAME
        {
            get { return m_DB_NAME; }
            set { m_DB_NAME = value; }
        }
    }
}
