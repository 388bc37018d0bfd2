/*
 * Extends the base host and port fields with a user ID and a password, both starting as empty
 * strings.
 */
namespace ShareLib.Info
{
    public class MoreServerInfo : BaseServerInfo
    {
        private string m_USER_ID = "", m_USER_PW = "";

        public string USER_ID
        {
            get { return m_USER_ID; }
            set { m_USER_ID = value; }
        }

        public string USER_PW
        {
            get { return m_USER_PW; }
            set { m_USER_PW = value; }
        }
    }
}
