/*
 * A UDP device client that registers with a remote endpoint under its product number, answers
 * requests to start or stop observing items, and then reports status on a timer. Register starts
 * the endpoint and sends LOG_DR_REQ; every incoming message goes to ReceiveCallBack, which the
 * constructor wires up. SYNC_ADD_REQ and SYNC_REMOVE_REQ turn a comma-separated item list into
 * timer configurations, and each gets a SUCCESS reply to its sender. Each timer tick runs
 * TimerCallBack_ALL, which sends a status message and, while a job is active, a progress message.
 * DeRegister stops the timer and sends LOG_UDF_REQ.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

using ShareLib.Net.EP;
using ShareLib.Net.Message;


namespace ShareLib.DeviceClient
{
    /// <summary>
    /// m_InfoProvider, m_RegisterSuccessHandler and m_CurJobType used here are members of
    /// BaseDeviceClient.
    /// </summary>
    public class UDFClient : BaseDeviceClient
    {
        Log m_Log = new Log("UDFClient");
        /// <summary>
        /// This one endpoint both sends and receives. Requests go to m_InfoProvider.RemoteEndPoint,
        /// and replies go to the endpoint that sent the request.
        /// </summary>
        UdpClientEP m_UdpClientEP;
        /// <summary>
        /// Holds one timer configuration per observed item, keyed by the item's number as a string.
        /// </summary>
        MultipleTimer m_MultipleTimer = new MultipleTimer();

        public UDFClient()
            : base()
        {
            m_UdpClientEP = new UdpClientEP();
            // The callback is set here, before Register starts the endpoint, so the registration
            // reply has a handler when it arrives.
            m_UdpClientEP.SetMsgCallBack(ReceiveCallBack);
        }

        #region BaseDeviceClient Members

        public override bool Register()
        {
            try
            {
                // IPAddress.Any with port 0 listens on all local interfaces and lets the operating
                // system choose a free port. If Start fails, the failure is logged and no request
                // is sent.
                if (false == this.m_UdpClientEP.Start(IPAddress.Any, 0))
                {
                    this.m_Log.Writeln(string.Format("{0} {1} fail", "Register", "Start"));
                    return false;
                }

                BaseMessage msg = new BaseMessage();
                msg.Action = (int)EDFMessage.LOG_DR_REQ;
                msg.Args.Add(this.m_InfoProvider.ProductNumber);
                // Returning true only means the request was sent. Registration succeeds when
                // LOG_DR_RES arrives with the SUCCESS code and m_RegisterSuccessHandler runs.
                this.m_UdpClientEP.Send(msg, this.m_InfoProvider.RemoteEndPoint);

                return true;
            }
            catch (Exception ex)
            {
                this.m_Log.Writeln(string.Format("{0} Exception : {1}", "Register", ex.Message));
                return false;
            }
        }

        public override bool DeRegister()
        {
            try
            {
                // The timer is stopped first, so no further periodic reports are sent alongside or
                // after the deregistration request.
                if (true == this.m_MultipleTimer.IsRunning)
                {
                    this.m_MultipleTimer.Stop();
                }

                BaseMessage msg = new BaseMessage();
                msg.Action = (int)EDFMessage.LOG_UDF_REQ;
                msg.Args.Add(this.m_InfoProvider.ProductNumber);
                this.m_UdpClientEP.Send(msg, this.m_InfoProvider.RemoteEndPoint);

                return true;
            }
            catch (Exception ex)
            {
                this.m_Log.Writeln(string.Format("{0} Exception : {1}", "DeRegister", ex.Message));
                return false;
            }
        }
        /// <summary>
        /// Sends three arguments and does not wait for a reply. For example, item 3 with value "ON"
        /// sends the product number, "3" and "3=ON". A true result only means Send did not throw.
        /// </summary>
        public override bool NotifySingleObserveItem(int observeItem, string observeValue)
        {
            try
            {
                BaseMessage msg = new BaseMessage();
                msg.Action = (int)EDFMessage.SYNC_UPDATE_REQ;
                msg.Args.Add(string.Format("{0}", this.m_InfoProvider.ProductNumber));
                msg.Args.Add(string.Format("{0}", observeItem));
                msg.Args.Add(string.Format("{0}={1}", observeItem, observeValue));

                this.m_UdpClientEP.Send(msg, this.m_InfoProvider.RemoteEndPoint);

                return true;
            }
            catch (Exception ex)
            {
                this.m_Log.Writeln(string.Format("{0} Exception : {1}", "NotifySingleObserveItem", ex.Message));
                return false;
            }
        }

        #endregion

        private void ReceiveCallBack(BaseMessage msg, EndPoint remoteEndPoint)
        {
            EDFMessage recvEDFMsg = (EDFMessage)msg.Action;
            switch (recvEDFMsg)
            {
                case EDFMessage.LOG_DR_RES:
                    {
                        int errorCode;
                        // A reply whose first argument is missing, not an integer or not the
                        // SUCCESS code is ignored.
                        if (msg.Args.Count < 1 || false == int.TryParse(msg.Args[0], out errorCode) || errorCode != (int)EDFError.SUCCESS)
                        {
                            break;
                        }
                        this.m_RegisterSuccessHandler();

                        break;
                    }

                case EDFMessage.SYNC_ADD_REQ:
                    {
                        // A request with no arguments, or a null first argument, gets no reply.
                        if (msg.Args.Count < 1 || msg.Args[0] == null)
                        {
                            break;
                        }
                        // The timer is stopped while its configurations change and is started
                        // again afterwards.
                        this.m_MultipleTimer.Stop();
                        // Empty entries are dropped, so "1,,2," yields {"1","2"}.
                        string[] attributeArray = msg.Args[0].Split(',');
                        this.AddAttribute(attributeArray.Where<string>(x => x != "").ToArray<string>());
                        this.m_MultipleTimer.Start();

                        BaseMessage rspMsg = new BaseMessage();
                        rspMsg.Action = (int)EDFMessage.SYNC_ADD_RES;
                        rspMsg.Args.Add(this.m_InfoProvider.ProductNumber);
                        // The reply carries the product number, every original request argument,
                        // and then the SUCCESS code. The code is SUCCESS even when no item was
                        // accepted.
                        rspMsg.Args.AddRange(msg.Args.ToArray());
                        rspMsg.Args.Add(string.Format("{0}", (int)EDFError.SUCCESS));
                        m_UdpClientEP.Send(rspMsg, remoteEndPoint);

                        break;
                    }

                case EDFMessage.SYNC_REMOVE_REQ:
                    {
                        if (msg.Args.Count < 1 || msg.Args[0] == null)
                        {
                            break;
                        }
                        // Same stop, change, restart order as the add case, here removing
                        // configurations.
                        this.m_MultipleTimer.Stop();
                        string[] attributeArray = msg.Args[0].Split(',');
                        this.RemoveAttribute(attributeArray.Where<string>(x => x != "").ToArray<string>());
                        this.m_MultipleTimer.Start();

                        BaseMessage rspMsg = new BaseMessage();
                        rspMsg.Action = (int)EDFMessage.SYNC_REMOVE_RES;
                        rspMsg.Args.Add(this.m_InfoProvider.ProductNumber);
                        rspMsg.Args.AddRange(msg.Args.ToArray());
                        rspMsg.Args.Add(string.Format("{0}", (int)EDFError.SUCCESS));
                        m_UdpClientEP.Send(rspMsg, remoteEndPoint);

                        break;
                    }
            }
        }

        /// <summary>
        /// Items that already have a configuration or are not integers are skipped, so repeated
        /// adds do nothing. Only OBSERVE_PRODUCT_INFO gets a timer entry, with an interval of 500
        /// that calls TimerCallBack_ALL; other numbers are ignored.
        /// </summary>
        private void AddAttribute(string[] obsItems)
        {
            foreach (string strObsItem in obsItems)
            {
                if (true == this.m_MultipleTimer.ExistConfig(strObsItem))
                {
                    continue;
                }

                int nObsItem;
                if (false == int.TryParse(strObsItem, out nObsItem))
                {
                    continue;
                }
                switch (nObsItem)
                {
                    case (int)EObserveItem.OBSERVE_PRODUCT_INFO:
                        {
                            this.m_MultipleTimer.AddConfig(strObsItem, 500,
                                new Action(this.TimerCallBack_ALL));
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Only OBSERVE_PRODUCT_INFO is removed, and only if it is configured. Unknown or
        /// non-numeric items are ignored.
        /// </summary>
        private void RemoveAttribute(string[] obsItems)
        {
            foreach (string strObsItem in obsItems)
            {
                int nObsItem;
                if (false == int.TryParse(strObsItem, out nObsItem))
                {
                    continue;
                }
                switch (nObsItem)
                {
                    case (int)EObserveItem.OBSERVE_PRODUCT_INFO:
                        {
                            if (true == this.m_MultipleTimer.ExistConfig(strObsItem))
                            {
                                this.m_MultipleTimer.RemoveConfig(strObsItem);
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Runs on each timer tick. Any exception is caught and logged, so it is not raised from
        /// the timer callback.
        /// </summary>
        private void TimerCallBack_ALL()
        {
            try
            {
                BaseMessage msg_MonitorInfo = null;
                // A failure to build the status message is logged, and the send below still runs.
                if (false == this.GetNotifyInfoMessage(ref msg_MonitorInfo))
                {
                    this.m_Log.Writeln(string.Format("{0} {1} fail", "TimerCallBack_ALL", "GetNotifyInfoMessage"));
                }
                this.m_UdpClientEP.Send(msg_MonitorInfo, this.m_InfoProvider.RemoteEndPoint);

                // When m_CurJobType is -1, only the status message is sent and the progress
                // message is skipped.
                if (this.m_CurJobType == -1)
                {
                    return;
                }

                BaseMessage msg_ProgressInfo = null;
                if (false == this.GetNotifyProgressMessage(ref msg_ProgressInfo))
                {
                    this.m_Log.Writeln(string.Format("{0} {1} fail", "TimerCallBack_ALL", "GetNotifyProgressMessage"));
                }
                this.m_UdpClientEP.Send(msg_ProgressInfo, this.m_InfoProvider.RemoteEndPoint);

            }
            catch (Exception ex)
            {
                this.m_Log.Writeln(string.Format("{0} Exception : {1}", "TimerCallBack_ALL", ex.Message));
            }
        }
    }
}
