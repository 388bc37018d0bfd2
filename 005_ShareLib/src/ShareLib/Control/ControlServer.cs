/*
 * Relays between devices on a UDP endpoint and control clients on a WebSocket endpoint, both
 * feeding one synchronized ReceiveMsg that dispatches on the message action. Control clients are
 * kept by the ID they register with, and devices by theirs. Each device entry holds, per command
 * number, the control clients observing it. Observe requests add or drop those entries and tell
 * online devices which commands to start or stop reporting, while device notifications go only to
 * that command's observers. ReadInfo must succeed before Start, because the config reload and
 * config replies read the InfoReader.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ShareLib.Net.Message;
using System.Net;
using ShareLib.Net.EP;
using ShareLib.Info;
using ShareLib.Net;
using System.Linq;

namespace ShareLib.Control
{
    public class ControlServer
    {
        /// <summary>
        /// Device side: UDP listener on port 3333, also the port advertised in search replies.
        /// </summary>
        ShareLib.Net.EP.UdpServerEP m_LocalDeviceEP = null;
        /// <summary>
        /// Control side: WebSocket listener on port 83; every reply and notification to control
        /// clients goes through it.
        /// </summary>
        ShareLib.Net.EP.WebSocketServerEP m_LocalControlEP = null;

        /// <summary>
        /// Client endpoint and online status
        /// </summary>
        Dictionary<string, BaseSessionItem> m_ControlClient = null;
        /// <summary>
        /// Device sessions by device ID; entries can exist for devices that never registered,
        /// created when a control client observes them, so their subscriptions are kept until the
        /// device comes online.
        /// </summary>
        Dictionary<string, DeviceSessionItem> m_DeviceClient = null;

        /// <summary>
        /// Set by ReadInfo; null until then.
        /// </summary>
        private InfoReader m_InfoReader = null;

        private Log m_Log = new Log("ControlServer");

        //For Balance
        private int m_ClientIndex = 0;

        public ControlServer()
        {
            m_ControlClient = new Dictionary<string, BaseSessionItem>();
            m_DeviceClient = new Dictionary<string, DeviceSessionItem>();
        }

        /// <summary>
        /// Starts the device endpoint, then the control endpoint, then reloads config; returns
        /// false on the first failed start or on any exception, logging which step it was.
        /// </summary>
        public bool Start()
        {
            try
            {
                m_Log.Writeln("Start");

                m_LocalDeviceEP = new UdpServerEP();
                // Both endpoints register ReceiveMsg as their callback, so messages from either
                // side reach the same dispatcher.
                m_LocalDeviceEP.SetMsgCallBack(ReceiveMsg);
                if (!m_LocalDeviceEP.Start(Utilities.ListenAddress, ushort.Parse("3333")))
                {
                    m_Log.Writeln(string.Format("{0} {1}", "Start", "m_LocalDeviceEP fail"));
                    return false;
                }

                m_LocalControlEP = new WebSocketServerEP();
                m_LocalControlEP.SetMsgCallBack(ReceiveMsg);
                if (!m_LocalControlEP.Start(Utilities.ListenAddress, ushort.Parse("83")))
                {
                    m_Log.Writeln(string.Format("{0} {1}", "Start", "m_LocalControlEP fail"));
                    return false;
                }


                // Needs m_InfoReader, so ReadInfo has to have been called first.
                ReloadConfig();


            }
            catch (Exception ex)
            {
                m_Log.Writeln(string.Format("{0} Exception : {1}", "Start", ex.Message));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Assumes Start created both endpoints; there is no null check.
        /// </summary>
        public void Stop()
        {
            m_LocalDeviceEP.Stop();
            m_LocalControlEP.Stop();
        }

        /// <summary>
        /// Sends a GET to the CDS service URL from the info file with Command set to the numeric
        /// value of COMMAND.AL_LS; a failed request is only logged and never reported back to
        /// Start.
        /// </summary>
        void ReloadConfig()
        {
            string strResult = "";
            HttpService httpService = new HttpService();
            httpService.Timeout = 1000;
            httpService.URL = m_InfoReader.GetCDSServiceInfo();
            httpService.Parameters = string.Format("Command={0}", (int)COMMAND.AL_LS);
            if (!httpService.DoGet(ref strResult))
            {
                m_Log.Writeln(string.Format("{0} {1}", "ReloadConfig", "DoGet fail"));
            }

            return;
        }


        /// <summary>
        /// Synchronized locks on this instance for the whole call, so handlers from the UDP and
        /// WebSocket callbacks run one at a time and the two dictionaries need no other locking.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        void ReceiveMsg(BaseMessage msg, EndPoint endPoint)
        {
            switch (msg.Action)
            {
                //Control Recv
                case (int)ACTION.CLSV_REGISTER_recv:
                    CLSV_REGISTER_recv(msg, endPoint);
                    break;
                case (int)ACTION.CLSV_UNREGISTER_recv:
                    CLSV_UNREGISTER_recv(msg, endPoint);
                    break;
                case (int)ACTION.CLSV_GET_LIST_recv:
                    CLSV_GET_LIST_recv(msg, endPoint);
                    break;
                case (int)ACTION.CLSV_START_OBSERVE_recv:
                    CLSV_START_OBSERVE_recv(msg, endPoint);
                    break;
                case (int)ACTION.CLSV_STOP_OBSERVE_recv:
                    CLSV_STOP_OBSERVE_recv(msg, endPoint);
                    break;

                //Device Recv
                case (int)ACTION.DVSV_REGISTER_recv:
                    DVSV_REGISTER_recv(msg, endPoint);
                    break;
                case (int)ACTION.DVSV_UNREGISTER_recv:
                    DVSV_UNREGISTER_recv(msg, endPoint);
                    break;
                case (int)ACTION.DVSV_NOTIFY_recv:
                    DVSV_NOTIFY_recv(msg, endPoint);
                    break;
                case (int)ACTION.DVSV_START_OBSERVE_recv:
                    DVSV_START_OBSERVE_recv(msg, endPoint);
                    break;
                case (int)ACTION.DVSV_STOP_OBSERVE_recv:
                    DVSV_STOP_OBSERVE_recv(msg, endPoint);
                    break;
                case (int)ACTION.DVSV_SEARCH_recv:
                    DVSV_SEARCH_recv(msg, endPoint);
                    break;
                case (int)ACTION.DVSV_GETCONFIG_recv:
                    DVSV_GETCONFIG_recv(msg, endPoint);
                    break;

                // Any other action is logged with its source and contents, and dropped.
                default:
                    m_Log.Writeln(string.Format("UnHandle Msg, from : {0}, data : {1}", endPoint.ToString(), msg.ToString()));
                    break;
            }
        }

        /// <summary>
        /// Registers a control client under Args[0] with the sender's endpoint string. If that ID
        /// is already online, the old endpoint is sent CLSV_DUPLICATELOGIN and fully removed first,
        /// so the new session starts with no observe subscriptions; the reply carries ERR_SUCCESS.
        /// </summary>
        void CLSV_REGISTER_recv(BaseMessage msg, EndPoint endPoint)
        {
            try
            {
                if (m_ControlClient.ContainsKey(msg.Args[0]))
                {
                    BaseSessionItem existItem = m_ControlClient[msg.Args[0]];
                    string[] existInfo = existItem.EndPointInfo.Split(new char[] { ':' });
                    IPAddress existIP = IPAddress.Parse(existInfo[0]);
                    int existPort = Convert.ToInt32(existInfo[1]);
                    EndPoint existEP = new IPEndPoint(existIP, existPort);
                    BaseMessage existOffLineMsg = new BaseMessage();
                    existOffLineMsg.Action = (int)ACTION.CLSV_DUPLICATELOGIN;
                    m_LocalControlEP.Send(existOffLineMsg, existEP);

                    m_Log.Writeln(string.Format("Ctrl Duplicate Login, ID : {0}, From : {1}", existItem.ID, existItem.EndPointInfo));
                    // Must come before the Add below, since Dictionary.Add throws on a key that is
                    // still present.
                    RemoveControl(msg.Args[0]);
                }

                BaseSessionItem clientItem = new BaseSessionItem();
                clientItem.ID = msg.Args[0];
                clientItem.EndPointInfo = endPoint.ToString();

                m_ControlClient.Add(clientItem.ID, clientItem);

                m_Log.Writeln(string.Format("Ctrl OnLine, ID : {0}, From : {1}, Total OnLine Ctrl : {2}",
                    clientItem.ID, clientItem.EndPointInfo, m_ControlClient.Count));

                BaseMessage returnMsg = new BaseMessage();
                returnMsg.Action = (int)ACTION.CLSV_REGISTER_send;

                returnMsg.Args.Add(string.Format("{0}", (int)ErrCode.ERR_SUCCESS));

                m_LocalControlEP.Send(returnMsg, endPoint);
            }
            catch (Exception ex)
            {
                m_Log.Writeln(string.Format("{0} Exception : {1}", "CLSV_REGISTER_recv", ex.Message));
            }

            return;
        }

        /// <summary>
        /// Identifies the leaving client by comparing each stored endpoint string with the
        /// sender's, not by a message argument; RemoveControl then drops the session and its
        /// subscriptions.
        /// </summary>
        void CLSV_UNREGISTER_recv(BaseMessage msg, EndPoint endPoint)
        {
            try
            {
                BaseSessionItem clientItem = null;
                foreach (BaseSessionItem client in m_ControlClient.Values)
                {
                    if (client.EndPointInfo == endPoint.ToString())
                    {
                        clientItem = client;
                        break;
                    }
                }

                RemoveControl(clientItem.ID);
            }
            catch (Exception ex)
            {
                m_Log.Writeln(string.Format("{0} Exception : {1}", "CLSV_UNREGISTER_recv", ex.Message));
            }
            return;
        }

        /// <summary>
        /// Replies with the IDs of online devices joined by commas, e.g. "D1,D3"; with none online
        /// the single argument is an empty string.
        /// </summary>
        void CLSV_GET_LIST_recv(BaseMessage msg, EndPoint endPoint)
        {
            BaseMessage returnMsg = new BaseMessage();
            returnMsg.Action = (int)ACTION.CLSV_GET_LIST_send;

            StringBuilder sb = new StringBuilder();
            foreach (var dsi in m_DeviceClient.Values)
            {
                if (dsi.IsOnLine)
                {
                    sb.Append(string.Format("{0},", dsi.ID));
                }
            }
            returnMsg.Args.Add(sb.ToString().TrimEnd(new char[] { ',' }));
            m_LocalControlEP.Send(returnMsg, endPoint);
            return;
        }

        /// <summary>
        /// Args[0] is the control ID, Args[1] a comma list of device IDs and Args[2] a comma list
        /// of command numbers; an unregistered control ID is ignored without a reply. For each
        /// device the client is added to each command's observer map, and an online device is sent
        /// the command list so it starts reporting.
        /// </summary>
        void CLSV_START_OBSERVE_recv(BaseMessage msg, EndPoint endPoint)
        {
            try
            {
                if (!m_ControlClient.ContainsKey(msg.Args[0]))
                {
                    //Not Found Client, Skip
                    return;
                }
                BaseSessionItem clientItem = m_ControlClient[msg.Args[0]];

                string[] devices = msg.Args[1].Split(new char[] { ',' });
                // Empty pieces from doubled or trailing commas are skipped, e.g. "D1,,D2," gives
                // D1 and D2.
                foreach (string dvID in devices.Where(x => x != "").ToArray())
                {
                    DeviceSessionItem dsi = null;
                    // An unknown device gets a placeholder entry with no endpoint, so the
                    // subscription is kept and replayed when that device registers.
                    if (!m_DeviceClient.ContainsKey(dvID))
                    {
                        dsi = new DeviceSessionItem();
                        dsi.ID = dvID;
                        m_DeviceClient.Add(dsi.ID, dsi);
                    }
                    else
                    {
                        dsi = m_DeviceClient[dvID];
                    }

                    string[] dvCmds = msg.Args[2].Split(new char[] { ',' });
                    foreach (string dvCmd in dvCmds.Where(x => x != "").ToArray())
                    {
                        int cmdID = Convert.ToInt32(dvCmd);
                        // Keyed by control ID, so repeating a start request does not add the
                        // client twice.
                        if (!dsi.ObserveUsers[cmdID].ContainsKey(clientItem.ID))
                        {
                            dsi.ObserveUsers[cmdID].Add(clientItem.ID, clientItem.EndPointInfo);
                        }
                    }
                    //If Device OnLine, Notify it
                    if (dsi.IsOnLine)
                    {
                        BaseMessage toDVMsg = new BaseMessage();
                        toDVMsg.Action = (int)ACTION.DVSV_START_OBSERVE_send;
                        // The raw command string is forwarded unchanged, empty pieces included,
                        // even if the device already reports some of these commands.
                        toDVMsg.Args.Add(msg.Args[2]);
                        string[] dvInfo = dsi.EndPointInfo.Split(new char[] { ':' });
                        IPAddress dvIP = IPAddress.Parse(dvInfo[0]);
                        int dvPort = Convert.ToInt32(dvInfo[1]);
                        EndPoint dvEP = new IPEndPoint(dvIP, dvPort);
                        m_LocalDeviceEP.Send(toDVMsg, dvEP);
                    }
                }

                // The success reply is sent even when some listed devices are still offline.
                BaseMessage returnMsg = new BaseMessage();
                returnMsg.Action = (int)ACTION.CLSV_START_OBSERVE_send;
                returnMsg.Args.Add(((int)ErrCode.ERR_SUCCESS).ToString());
                m_LocalControlEP.Send(returnMsg, endPoint);
            }
            catch (Exception ex)
            {
                m_Log.Writeln(string.Format("{0} Exception : {1}", "CLSV_START_OBSERVE_recv", ex.Message));
            }
        }

        /// <summary>
        /// Same argument layout as start observe. The client is removed from each listed command,
        /// and the device is told to stop only the commands that now have no observer, so other
        /// clients keep their data.
        /// </summary>
        void CLSV_STOP_OBSERVE_recv(BaseMessage msg, EndPoint endPoint)
        {
            try
            {
                if (!m_ControlClient.ContainsKey(msg.Args[0]))
                {
                    //Not Found Client, Skip
                    return;
                }
                BaseSessionItem clientItem = m_ControlClient[msg.Args[0]];

                string[] devices = msg.Args[1].Split(new char[] { ',' });
                foreach (string dvID in devices.Where(x => x != "").ToArray())
                {
                    DeviceSessionItem dsi = null;
                    if (!m_DeviceClient.ContainsKey(dvID))
                    {
                        dsi = new DeviceSessionItem();
                        dsi.ID = dvID;
                        m_DeviceClient.Add(dsi.ID, dsi);
                    }
                    else
                    {
                        dsi = m_DeviceClient[dvID];
                    }

                    StringBuilder sb = new StringBuilder();
                    string[] dvCmds = msg.Args[2].Split(new char[] { ',' });
                    foreach (string dvCmd in dvCmds.Where(x => x != "").ToArray())
                    {
                        int cmdID = Convert.ToInt32(dvCmd);
                        if (dsi.ObserveUsers[cmdID].ContainsKey(clientItem.ID))
                        {
                            dsi.ObserveUsers[cmdID].Remove(clientItem.ID);
                        }

                        // Example: Args[2] "1,3" where another client still observes 1 and nobody
                        // else observes 3 gives "3"; a listed command this client never observed
                        // but with no observers is included too.
                        if (dsi.ObserveUsers[cmdID].Count == 0)
                        {
                            sb.Append(string.Format("{0},", cmdID));
                        }
                    }
                    //If Device OnLine, Notify it
                    if (dsi.IsOnLine)
                    {
                        BaseMessage toDVMsg = new BaseMessage();
                        toDVMsg.Action = (int)ACTION.DVSV_STOP_OBSERVE_send;
                        // Sent even when no command became unobserved, in which case the argument
                        // is an empty string.
                        toDVMsg.Args.Add(sb.ToString().TrimEnd(new char[] { ',' }));
                        string[] dvInfo = dsi.EndPointInfo.Split(new char[] { ':' });
                        IPAddress dvIP = IPAddress.Parse(dvInfo[0]);
                        int dvPort = Convert.ToInt32(dvInfo[1]);
                        EndPoint dvEP = new IPEndPoint(dvIP, dvPort);
                        m_LocalDeviceEP.Send(toDVMsg, dvEP);
                    }
                }
                BaseMessage returnMsg = new BaseMessage();
                returnMsg.Action = (int)ACTION.CLSV_STOP_OBSERVE_send;
                returnMsg.Args.Add(((int)ErrCode.ERR_SUCCESS).ToString());
                m_LocalControlEP.Send(returnMsg, endPoint);
            }
            catch (Exception ex)
            {
                m_Log.Writeln(string.Format("{0} Exception : {1}", "CLSV_STOP_OBSERVE_recv", ex.Message));
            }
        }

        /// <summary>
        /// Marks a device online under Args[0], adding it or updating the endpoint of an existing
        /// entry, including placeholders created by observe requests. After the ack it tells every
        /// control client, not only observers, that the device is online, then replays the commands
        /// that already have observers so the device resumes reporting after reconnecting.
        /// </summary>
        void DVSV_REGISTER_recv(BaseMessage msg, EndPoint endPoint)
        {
            try
            {
                DeviceSessionItem dsi = null;
                if (!m_DeviceClient.ContainsKey(msg.Args[0]))
                {
                    dsi = new DeviceSessionItem();
                    dsi.EndPointInfo = endPoint.ToString();
                    dsi.ID = msg.Args[0];
                    m_DeviceClient.Add(dsi.ID, dsi);
                }
                else
                {
                    dsi = m_DeviceClient[msg.Args[0]];
                    dsi.EndPointInfo = endPoint.ToString();
                }
                dsi.IsOnLine = true;

                // Counted by scanning all entries, since offline devices stay in the map.
                int onlineDeviceCount = 0;
                foreach (DeviceSessionItem it in m_DeviceClient.Values)
                {
                    if (it.IsOnLine)
                    {
                        onlineDeviceCount++;
                    }
                }

                m_Log.Writeln(string.Format("Device OnLine, ID : {0}, From : {1}, Total OnLine Device : {2}",
                    dsi.ID, dsi.EndPointInfo, onlineDeviceCount));

                BaseMessage returnMsg = new BaseMessage();
                returnMsg.Action = (int)ACTION.DVSV_REGISTER_send;
                returnMsg.Args.Add(string.Format("{0}", (int)ErrCode.ERR_SUCCESS));
                m_LocalDeviceEP.Send(returnMsg, endPoint);

                BaseMessage clMsg = new BaseMessage();
                clMsg.Action = (int)ACTION.CLSV_DVSTATE_NOTIFY;
                clMsg.Args.Add(dsi.ID);
                foreach (BaseSessionItem cliItem in m_ControlClient.Values)
                {
                    string[] cliInfo = cliItem.EndPointInfo.Split(new char[] { ':' });
                    IPAddress cliIP = IPAddress.Parse(cliInfo[0]);
                    int cliPort = Convert.ToInt32(cliInfo[1]);
                    EndPoint cliEP = new IPEndPoint(cliIP, cliPort);
                    m_LocalControlEP.Send(clMsg, cliEP);
                }

                // Collects every command index with at least one observer, e.g. observers on 0 and
                // 4 give "0,4"; nothing is sent if there are none.
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < dsi.ObserveUsers.Length; i++)
                {
                    if (dsi.ObserveUsers[i].Count > 0)
                    {
                        sb.Append(string.Format("{0},", i));
                    }
                }

                if (sb.Length > 0)
                {
                    BaseMessage dvMsg = new BaseMessage();
                    dvMsg.Action = (int)ACTION.DVSV_START_OBSERVE_send;
                    dvMsg.Args.Add(sb.ToString().TrimEnd(new char[] { ',' }));
                    // Sent to the sender endpoint directly, the same address just stored in
                    // EndPointInfo.
                    m_LocalDeviceEP.Send(dvMsg, endPoint);
                }
            }
            catch (Exception ex)
            {
                m_Log.Writeln(string.Format("{0} Exception : {1}", "DVSV_REGISTER_recv", ex.Message));
            }
            return;
        }

        /// <summary>
        /// An unknown device ID is ignored. A known one is only marked offline, not removed, so its
        /// observer lists remain for the replay in DVSV_REGISTER_recv.
        /// </summary>
        void DVSV_UNREGISTER_recv(BaseMessage msg, EndPoint endPoint)
        {
            try
            {
                if (!m_DeviceClient.ContainsKey(msg.Args[0]))
                {
                    return;
                }

                DeviceSessionItem dsi = m_DeviceClient[msg.Args[0]];
                dsi.IsOnLine = false;

                int onlineDeviceCount = 0;
                foreach (DeviceSessionItem it in m_DeviceClient.Values)
                {
                    if (it.IsOnLine)
                    {
                        onlineDeviceCount++;
                    }
                }



                m_Log.Writeln(string.Format("Device OffLine, ID : {0}, From : {1}, Total OnLine Device : {2}",
                    dsi.ID, dsi.EndPointInfo, onlineDeviceCount));

                // Every registered control client gets the offline notice, whether or not it
                // observes this device.
                BaseMessage clMsg = new BaseMessage();
                clMsg.Action = (int)ACTION.CLSV_DVOFFLINE_NOTIFY;
                clMsg.Args.Add(dsi.ID);
                foreach (BaseSessionItem cliItem in m_ControlClient.Values)
                {
                    string[] cliInfo = cliItem.EndPointInfo.Split(new char[] { ':' });
                    IPAddress cliIP = IPAddress.Parse(cliInfo[0]);
                    int cliPort = Convert.ToInt32(cliInfo[1]);
                    EndPoint cliEP = new IPEndPoint(cliIP, cliPort);
                    m_LocalControlEP.Send(clMsg, cliEP);
                }
            }
            catch (Exception ex)
            {
                m_Log.Writeln(string.Format("{0} Exception : {1}", "DVSV_UNREGISTER_recv", ex.Message));
            }
            return;
        }

        /// <summary>
        /// Args[0] is the device ID, Args[1] the command number and the rest the payload. The
        /// message is copied with the command number removed, e.g. ["D1","2","on"] becomes
        /// ["D1","on"], and sent only to controls observing command 2 on D1.
        /// </summary>
        void DVSV_NOTIFY_recv(BaseMessage msg, EndPoint endPoint)
        {
            try
            {
                if (!m_DeviceClient.ContainsKey(msg.Args[0]))
                {
                    //Not Found Client, Skip
                    return;
                }

                // A missing or non-numeric Args[1] throws here and ends up in the log through the
                // catch.
                int cmdID = Convert.ToInt32(msg.Args[1]);

                //To Control, notify device state
                DeviceSessionItem devItem = m_DeviceClient[msg.Args[0]];
                BaseMessage contMsg = new BaseMessage();

                contMsg.Action = (int)ACTION.CLSV_DVSTATUS_NOTIFY;
                contMsg.Args.AddRange(msg.Args.ToArray());
                // Index 1 is the command number; removing it leaves the device ID first and the
                // payload after it.
                contMsg.Args.RemoveAt(1);
                foreach (string cliInfo in devItem.ObserveUsers[cmdID].Values)
                {
                    string[] cliIPPort = cliInfo.Split(new char[] { ':' });
                    IPAddress cliIP = IPAddress.Parse(cliIPPort[0]);
                    int cliPort = Convert.ToInt32(cliIPPort[1]);
                    EndPoint cliEP = new IPEndPoint(cliIP, cliPort);
                    m_LocalControlEP.Send(contMsg, cliEP);
                }
            }
            catch (Exception ex)
            {
                m_Log.Writeln(string.Format("{0} Exception : {1}", "DVSV_NOTIFY_recv", ex.Message));
            }
            return;
        }

        /// <summary>
        /// Only logs the sender and message; no session state changes.
        /// </summary>
        void DVSV_START_OBSERVE_recv(BaseMessage msg, EndPoint endPoint)
        {
            ///////////////Used To Debug//////////////
            m_Log.Writeln(string.Format("Device From : {0}, msg : {1}", endPoint.ToString(), msg.ToString()));
            ///////////////Used To Debug//////////////
            return;
        }

        /// <summary>
        /// Same as DVSV_START_OBSERVE_recv: logged, nothing else.
        /// </summary>
        void DVSV_STOP_OBSERVE_recv(BaseMessage msg, EndPoint endPoint)
        {
            ///////////////Used To Debug//////////////
            m_Log.Writeln(string.Format("Device From : {0}, msg : {1}", endPoint.ToString(), msg.ToString()));
            ///////////////Used To Debug//////////////
            return;
        }

        /// <summary>
        /// Answers a device search with this host's IP and the fixed device port 3333, the port
        /// Start listens on, and advances m_ClientIndex, which picks the mirror in
        /// DVSV_GETCONFIG_recv.
        /// </summary>
        void DVSV_SEARCH_recv(BaseMessage msg, EndPoint endPoint)
        {
            BaseMessage returnMsg = new BaseMessage();
            returnMsg.Action = (int)ACTION.DVSV_SEARCH_send;
            returnMsg.Args.Add(string.Format("{0}:{1}", Utilities.GetHostIP(), 3333));
            m_LocalDeviceEP.Send(returnMsg, endPoint);

            m_ClientIndex++;
            return;
        }

        /// <summary>
        /// Each argument is a config code; the reply holds one argument per code in the same order,
        /// e.g. ["3","1"] yields the file server info and then one mirror. Codes 0 and 8 answer
        /// "Not Ready", unknown codes "Unknown command", and the requested names are logged
        /// together.
        /// </summary>
        void DVSV_GETCONFIG_recv(BaseMessage msg, EndPoint endPoint)
        {
            StringBuilder sb = new StringBuilder();

            BaseMessage returnMsg = new BaseMessage();

            returnMsg.Action = (int)ACTION.DVSV_GETCONFIG_send;
            foreach (string config in msg.Args)
            {
                switch (Convert.ToInt32(config))
                {
                    case 0:
                        sb.Append("GET_ALL ");
                        returnMsg.Args.Add("Not Ready");
                        break;
                    case 1:
                        sb.Append("GET_MIRROR_FTP ");
                        string[] mirror = m_InfoReader.GetMirrorServerInfo();
                        // Round-robin over mirrors driven by the search count: with 3 mirrors and
                        // m_ClientIndex 4, 4 % 3 picks mirror[1].
                        returnMsg.Args.Add(mirror[m_ClientIndex % mirror.Length]);
                        break;
                    case 2:
                        sb.Append("GET_MIRROR_FTP_ALL ");
                        // All mirrors in one argument, each followed by a newline.
                        string allMirr = "";
                        foreach (string mirr in m_InfoReader.GetMirrorServerInfo())
                        {
                            allMirr += (string.Format("{0}\n", mirr));
                        }
                        returnMsg.Args.Add(allMirr);
                        break;
                    case 3:
                        sb.Append("GET_FILE_FTP ");
                        returnMsg.Args.Add(string.Format("{0}", m_InfoReader.GetFileServerInfo()));
                        break;
                    case 4:
                        sb.Append("GET_CFG_FTP ");
                        returnMsg.Args.Add(string.Format("{0}", m_InfoReader.GetCFGServerInfo()));
                        break;
                    case 5:
                        sb.Append("GET_CDS_DB ");
                        returnMsg.Args.Add(string.Format("{0}", m_InfoReader.GetCDSDBInfo()));
                        break;
                    case 6:
                        sb.Append("GET_CDS_WS ");
                        returnMsg.Args.Add(string.Format("{0}", m_InfoReader.GetCDSServiceInfo()));
                        break;
                    case 7:
                        sb.Append("GET_PGSource_WS ");
                        returnMsg.Args.Add(string.Format("{0}", m_InfoReader.GetPGSourceServiceInfo()));
                        break;
                    case 8:
                        sb.Append("GET_CDS_WEB ");
                        returnMsg.Args.Add("Not Ready");
                        break;
                    case 9:
                        sb.Append("GET_WEB_SOCKET ");
                        returnMsg.Args.Add(string.Format("{0}", m_InfoReader.GetWebSocketInfo()));
                        break;
                    default:
                        sb.Append("Unknown command ");
                        returnMsg.Args.Add("Unknown command");
                        break;
                }
            }

            m_Log.Writeln(string.Format("Require : {0}", sb.ToString().Trim()));

            m_LocalDeviceEP.Send(returnMsg, endPoint);
            return;
        }

        /// <summary>
        /// Replaces any earlier InfoReader and returns Load's result; an exception is logged and
        /// gives false.
        /// </summary>
        public bool ReadInfo(string fileName)
        {
            try
            {
                m_InfoReader = new InfoReader();
                return m_InfoReader.Load(fileName);
            }
            catch (Exception ex)
            {
                m_Log.Writeln(string.Format("{0} Exception : {1}", "ReadInfo", ex.Message));
                return false;
            }
        }

        /// <summary>
        /// Drops a control session by ID, doing nothing if it is not registered. The ID is removed
        /// from every device's observer maps, and each online device gets a stop list of the
        /// commands left with no observer, possibly empty. The stored endpoint string is then
        /// passed to the control endpoint's RemoteSession.
        /// </summary>
        void RemoveControl(string ctrlID)
        {
            try
            {
                if (!m_ControlClient.ContainsKey(ctrlID))
                {
                    return;
                }

                //Close the Control connection
                BaseSessionItem clientItem = m_ControlClient[ctrlID];

                // Removed before logging so the online count excludes it.
                m_ControlClient.Remove(clientItem.ID);

                //Notify All Board the control has gone
                foreach (DeviceSessionItem dsi in m_DeviceClient.Values)
                {
                    // Built per device, so each device hears only about its own commands that lost
                    // their last observer.
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < dsi.ObserveUsers.Length; i++)
                    {
                        if (dsi.ObserveUsers[i].ContainsKey(ctrlID))
                        {
                            dsi.ObserveUsers[i].Remove(ctrlID);
                            if (dsi.ObserveUsers[i].Count == 0)
                            {
                                sb.Append(string.Format("{0},", i));
                            }
                        }
                    }
                    //If Device OnLine, Notify it
                    if (dsi.IsOnLine)
                    {
                        // Only online devices are messaged; offline ones just keep the cleaned
                        // observer maps.
                        BaseMessage toDVMsg = new BaseMessage();
                        toDVMsg.Action = (int)ACTION.DVSV_STOP_OBSERVE_send;
                        toDVMsg.Args.Add(sb.ToString().TrimEnd(new char[] { ',' }));
                        string[] dvInfo = dsi.EndPointInfo.Split(new char[] { ':' });
                        IPAddress dvIP = IPAddress.Parse(dvInfo[0]);
                        int dvPort = Convert.ToInt32(dvInfo[1]);
                        EndPoint dvEP = new IPEndPoint(dvIP, dvPort);
                        m_LocalDeviceEP.Send(toDVMsg, dvEP);
                    }
                }

                m_LocalControlEP.RemoteSession(clientItem.EndPointInfo);
                m_Log.Writeln(string.Format("Ctrl OffLine, ID : {0}, From : {1}, Total OnLine Ctrl : {2}",
                    clientItem.ID, clientItem.EndPointInfo, m_ControlClient.Count));
            }
            catch (Exception ex)
            {
                m_Log.Writeln(string.Format("{0} Exception : {1}", "RemoveCtrlSession", ex.Message));
            }
            return;
        }
    }
}
