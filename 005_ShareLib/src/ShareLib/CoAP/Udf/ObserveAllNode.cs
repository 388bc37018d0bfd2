/*
 * Lwm2m node whose value is built on demand from two callbacks supplied after construction.
 * GetValue fetches the notification info first, then the progress, and joins them. A false return
 * from either callback, or any exception, is logged and gives an empty string.
 */
using System;
using ShareLib;
using ShareLib.CoAP;
using ShareLib.CoAP.Codec;

namespace ShareLib.CoAP.Udf
{
    public class ObserveAllNode : Lwm2mNode
    {
        ShareLib.Log m_Log = new ShareLib.Log("ObserveAllNode");
        private GetMessageFP m_GetNotifyInfoMessage;
        private GetMessageFP m_GetNotifyProgressMessage;

        public ObserveAllNode(string name, string description) :
            base(name, description, "")
        {
        }

        //返回通知信息和通知进度（以制表符分隔）
        protected override string GetValue()
        {
            // Both setters must be called before GetValue; an unset delegate throws
            // NullReferenceException, which the catch below turns into an empty result.
            try {
                ShareLib.Net.Message.BaseMessage msg = null;
                if (!m_GetNotifyInfoMessage(ref msg)) {
                    m_Log.Writeln(string.Format("{0} {1} fail", "GetValue", "GetNotifyInfoMessage"));
                    return "";
                }
                ShareLib.Net.Message.BaseMessage msgProgress = null;
                if (!m_GetNotifyProgressMessage(ref msgProgress)) {
                    m_Log.Writeln(string.Format("{0} {1} fail", "GetValue", "GetNotifyProgressMessage"));
                    return "";
                }
                // Each message is rendered through its ToString, so info "A" and progress "B" give
                // "A\tB".
                return string.Format("{0}\t{1}", msg, msgProgress);
            }
            catch (Exception ex) {
                m_Log.Writeln(string.Format("{0} Exception : {1}", "GetValue", ex.Message));
            }
            return "";
        }
        
		public void SetGetNotifyInfoMessageFP(GetMessageFP fp)
		{
			m_GetNotifyInfoMessage = fp;
		}

		public void SetGetNotifyProgressMessageFP(GetMessageFP fp)
		{
			m_GetNotifyProgressMessage = fp;
		}
    }
}
