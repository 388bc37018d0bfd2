/*
 * Registers the device with a CoAP server and exposes its state as an observable resource. The
 * constructor builds an endpoint with a Device node tree, and its node 3/0/0 takes its notify
 * content from the base class message builders. Register and DeRegister return true as soon as the
 * asynchronous send starts; any exception before that is logged and returns false. The
 * registration response stores the location that DeRegister later uses, and on 2.01 Created it
 * runs the success handler.
 */
using System;
using ShareLib.DeviceClient;
using ShareLib.CoAP;
using ShareLib.CoAP.Server;
using ShareLib.CoAP.Udf;
using ShareLib.CoAP.Server.Resources;

namespace ShareLib.DeviceClient
{
    public class LWM2MClient : BaseDeviceClient
    {
        UdfEndPoint m_HostEP = null;

        Log m_Log = new Log("LWM2MClient");
        string m_Location = "";

        public LWM2MClient()
        {
            m_HostEP = new UdfEndPoint();
            m_HostEP.Add(GetNode());
        }

        #region public method

        public override bool Register()
        {
            try
            {
                // Takes the host part of the provider's remote end point by cutting at the first
                // colon, so host:port yields host.
                string ip = m_InfoProvider.RemoteEndPoint.ToString().Split(':')[0];

                RegisterRequest msg = new RegisterRequest(ip, 5683, m_InfoProvider.ProductNumber, 85671,
                    "1.0", 6);
                m_HostEP.Start();
                m_HostEP.SendAsync(msg, RegisterRequestDone, null);
                return true;
            }
            catch (Exception ex)
            {
                m_Log.Writeln(string.Format("{0} Exception : {1}", "Register", ex.Message));
                return false;
            }
        }

        public override bool DeRegister()
        {
            try
            {
                string ip = m_InfoProvider.RemoteEndPoint.ToString().Split(':')[0];

                // m_Location is filled by the registration response, so it is still empty if no
                // response has arrived.
                DeRegisterRequest msg = new DeRegisterRequest(ip, 5683, m_Location);
                m_HostEP.Start();
                m_HostEP.SendAsync(msg, DeRegisterRequestDone, null);
                return true;
            }
            catch (Exception ex)
            {
                m_Log.Writeln(string.Format("{0} Exception : {1}", "DeRegister", ex.Message));
                return false;
            }
        }

        /// <summary>
        /// Accepts every call without sending anything.
        /// </summary>
        public override bool NotifySingleObserveItem(int observeItem, string observeValue)
        {
            return true;
        }

        #endregion

        private Lwm2mNode GetNode()
        {
            Lwm2mNode node_3 = new Lwm2mNode("3", "Device");
            Lwm2mNode node_3_0 = new Lwm2mNode("0", "Instance");
            node_3.Add(node_3_0);

            ObserveAllNode node_3_0_0 = new ObserveAllNode((0).ToString(), "ALL");
            node_3_0_0.Observable = true;
            node_3_0_0.SetGetNotifyInfoMessageFP(GetNotifyInfoMessage);
            node_3_0_0.SetGetNotifyProgressMessageFP(GetNotifyProgressMessage);
            node_3_0.Add(node_3_0_0);
            return node_3;
        }

        private void RegisterRequestDone(Response resp)
        {
            // The location is kept whatever the status code is.
            m_Location = resp.Location;
            // Only 2.01 Created accepts the registration; an error code is no success.
            if (resp.StatusCode == StatusCode.Created && m_RegisterSuccessHandler != null)
            {
                m_RegisterSuccessHandler();
            }
        }

        private void DeRegisterRequestDone(Response resp)
        {
        }
    }
}
