/*
 * A message window whose Text is the given name. Each message it receives goes first to the
 * callback, when one is set, and then to the base handler.
 */
using System;
using Microsoft.WindowsCE.Forms;

namespace ShareDLL
{
    public class MessageDetector : MessageWindow
    {        
        private Action<Message> m_ReceiveMessageCallBack;

        public MessageDetector(String wndName)
        {
            Text = wndName;
        }

        public Action<Message> ReceiveMessageCallBack
        {
            set { m_ReceiveMessageCallBack = value; }
        }
        protected override void WndProc(ref Message m)
        {
            if (m_ReceiveMessageCallBack != null)
                m_ReceiveMessageCallBack(m);
            base.WndProc(ref m);
        }
    }
}
