using System.Collections.Generic;
using System.Text;

namespace ShareLib.Net.Message
{
    /// <summary>
    /// One message of the CDS protocol: an action number (ControlAction) and its arguments. On the
    /// wire (UDP datagram or WebSocket text frame) it is "action|arg;arg;...", which the endpoints
    /// split on '|' and ';'.
    /// </summary>
    public class BaseMessage
    {
        private int m_Action = 0;
        private List<string> m_Args = new List<string>();

        public int Action
        {
            get { return m_Action; }
            set { m_Action = value; }
        }

        public List<string> Args
        {
            get { return m_Args; }
            set { m_Args = value; }
        }

        public byte[] GetBytes()
        {
            return Encoding.UTF8.GetBytes(ToString());
        }

        public override string ToString()
        {
            return string.Format("{0}|{1}", m_Action, string.Join(";", m_Args.ToArray()));
        }
    }
}
