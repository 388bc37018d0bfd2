/*
 * Collects device identity and server connection details for an agent. Open creates the download
 * folder, then runs a fixed chain of steps, and each step fills protected fields. The chain stops
 * at the first step that fails. GetSysInfo must run before GetProductNumber and GetDeviceID, which
 * read m_SysInfo. GetRemoteInfo discovers a server over InfoClient and builds the HttpService that
 * GetCfgXMLPath later needs. Subclasses supply the model name, SSID and device ID.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Linq;

using ShareLib.Net.FTP;
using ShareLib.Net;
using ShareLib.Info;

using ShareLib.DataBaseRequest;

namespace ShareLib.Talvavel.InfoProvider {
    public class BaseInfoProvider {
        /// <summary>
        /// This rooted path has no drive letter. DownloadFolder is built under it.
        /// </summary>
        protected const string m_BaseFolder = @"\USER_DATA\CDSAgent";

        protected Log m_Log = new Log("BaseDataProvider");
        protected CDS_SYSINFO m_SysInfo;
        protected CDS_CUPINFO m_CPUInfo;
        protected CDS_OTHERINFO m_OtherInfo;
        protected FTPInfo m_MirrorInfo;
        protected FTPInfo m_CFGInfo;
        protected HttpService m_HttpService;

        /// <summary>
        /// These start as empty strings, so the getters return "" rather than null before Open
        /// fills them.
        /// </summary>
        protected string m_ProductNumber = "";
        protected string m_ModelName = "";
        protected string m_SSID = "";
        protected string m_HexDeviceID = "";

        protected EndPoint m_RemoteEndPoint;

        public CDS_SYSINFO SysInfo { get { return m_SysInfo; } }
        public CDS_CUPINFO CPUInfo { get { return m_CPUInfo; } }
        public CDS_OTHERINFO OtherInfo { get { return m_OtherInfo; } }
        public FTPInfo MirrorInfo { get { return m_MirrorInfo; } }
        public FTPInfo CFGInfo { get { return m_CFGInfo; } }

        public EndPoint RemoteEndPoint { get { return m_RemoteEndPoint; } }


        /// <summary>
        /// Trailing NUL characters are trimmed here as well. The SerialNum fallback in
        /// GetProductNumber is stored without trimming.
        /// </summary>
        public string ProductNumber { get { return m_ProductNumber.TrimEnd('\0'); } }
        public string ModelName { get { return m_ModelName; } }
        public string HexDeviceID { get { return m_HexDeviceID; } }

        public string WebServiceURL { get { return m_HttpService.URL; } }
        /// <summary>
        /// Every read calls GetSSID again and ignores its result. If the call fails, the last
        /// stored value, initially "", is returned.
        /// </summary>
        public string SSID { get { GetSSID(); return m_SSID; } }
        public string BaseFolder { get { return m_BaseFolder; } }
        public string DownloadFolder { get { return Path.Combine(m_BaseFolder, @"Download"); } }



        /// <summary>
        /// Returns true only when every step succeeds. On failure, fields for the later steps keep
        /// their earlier values. With the base GetModelName always returning false, only a subclass
        /// that overrides it can get past that step.
        /// </summary>
        public virtual bool Open() {
            try {
                if (!Directory.Exists(DownloadFolder))
                    Directory.CreateDirectory(DownloadFolder);

                if (!GetSysInfo()) {
                    m_Log.Writeln(string.Format("{0} {1} {2}", "Open", "GetSysInfo", "fail"));
                    return false;
                }

                if (!GetProductNumber()) {
                    m_Log.Writeln(string.Format("{0} {1} {2}", "Open", "GetProductNumber", "fail"));
                    return false;
                }

                if (!GetModelName()) {
                    m_Log.Writeln(string.Format("{0} {1} {2}", "Open", "GetModelName", "fail"));
                    return false;
                }

                // This step makes a network round trip to find a server. Until it succeeds,
                // m_HttpService and both FTP infos remain null.
                if (!GetRemoteInfo()) {
                    m_Log.Writeln(string.Format("{0} {1} {2}", "Open", "GetRemoteInfo", "fail"));
                    return false;
                }

                if (!GetCPUInfo()) {
                    m_Log.Writeln(string.Format("{0} {1} {2}", "Open", "GetCPUInfo", "fail"));
                    return false;
                }

                if (!GetOtherInfo()) {
                    m_Log.Writeln(string.Format("{0} {1} {2}", "Open", "GetOtherInfo", "fail"));
                    return false;
                }

                // Needs m_SysInfo from the GetSysInfo step that ran first.
                if (!GetDeviceID()) {
                    m_Log.Writeln(string.Format("{0} {1} {2}", "Open", "GetDeviceID", "fail"));
                    return false;
                }

                return true;
            } catch (Exception ex) {
                m_Log.Writeln(string.Format("{0} Exception : {1}", "Open", ex.Message));
                return false;
            }
        }


        public virtual void Close() { }



        /// <summary>
        /// Prefers the product number stored in the file and strips its trailing NULs. Without the
        /// file, it falls back to the serial number from m_SysInfo, so GetSysInfo must have run.
        /// </summary>
        public bool GetProductNumber() {
            try {
                string strPath = @"\SYSTEM\pn.cip";

                if (File.Exists(strPath)) m_ProductNumber = DeviceUtilities.ReadAllText(strPath).TrimEnd('\0');
                else m_ProductNumber = m_SysInfo.SerialNum;

                return true;
            } catch (Exception ex) {
                m_Log.Writeln(string.Format("{0} Exception : {1}", "GetProductNumber", ex.Message));
                return false;
            }
        }

        /// <summary>
        /// Starts an InfoClient, locates a server, sends a remote-info request, then parses the
        /// reply into the web-service URL and two FTP endpoints. Any failed stage logs and returns
        /// false.
        /// </summary>
        protected bool GetRemoteInfo() {
            try {
                InfoClient infoClient = new InfoClient();

                if (!infoClient.Start()) {
                    m_Log.Writeln(string.Format("{0} {1} {2}", "GetRemoteInfo", "Start", "fail"));
                    return false;
                }

                if (!infoClient.FindServer()) {
                    m_Log.Writeln(string.Format("{0} {1} {2}", "GetRemoteInfo", "FindServer", "fail"));
                    return false;
                }

                // The request is three ';'-separated fields built from the enum values and the
                // constant 0x04.
                string command = string.Format("{0};{1};{2}", (int)InfoProtocol.RemoteInfo, (int)InfoRemote.ALL, 0x04);
                string response = "";

                // If no reply arrives within the timeout of 2000, the method returns false.
                if (!infoClient.WaitResponse(command, 2000, ref response)) {
                    m_Log.Writeln(string.Format("{0} {1} {2}", "GetRemoteInfo", "WaitResponse", "fail"));
                    return false;
                }

                string[] tmp;
                string[] strs;

                // Empty segments are dropped, so "U;A,21,B,C;D,22,E,F;" yields three entries: the
                // URL, the mirror FTP record and the config FTP record. Fewer entries, fewer than
                // four comma fields or a non-numeric port throw, and the catch turns that into
                // false.
                strs = response.Split(';');
                string[] left = strs.Where(x => x != "").ToArray();

                m_HttpService = new HttpService();
                m_HttpService.URL = left[0];

                tmp = left[1].Split(',');
                strs = tmp.Where(x => x != "").ToArray();

                // Each FTP record is read as host, port, ID and password, in that order.
                m_MirrorInfo = new FTPInfo();
                m_MirrorInfo.Host = strs[0];
                m_MirrorInfo.Port = Convert.ToInt32(strs[1]);
                m_MirrorInfo.ID = strs[2];
                m_MirrorInfo.PW = strs[3];

                tmp = left[2].Split(',');
                strs = tmp.Where(x => x != "").ToArray();

                m_CFGInfo = new FTPInfo();
                m_CFGInfo.Host = strs[0];
                m_CFGInfo.Port = Convert.ToInt32(strs[1]);
                m_CFGInfo.ID = strs[2];
                m_CFGInfo.PW = strs[3];

                // Kept so callers can see which server answered the discovery.
                m_RemoteEndPoint = infoClient.RemoteEndPoint;

                return true;
            } catch (Exception ex) {
                m_Log.Writeln(string.Format("{0} Exception : {1}", "GetRemoteInfo", ex.Message));
                return false;
            }
        }

        /// <summary>
        /// Sends a GET with the Download command and the product number, then returns each
        /// non-empty line of the reply. The ref array is only assigned on success. This needs a
        /// completed GetRemoteInfo, because m_HttpService is null before it, and the resulting
        /// exception is caught and returned as false.
        /// </summary>
        public bool GetCfgXMLPath(ref string[] remotePathes) {
            try {
                m_HttpService.Parameters = string.Format("Command={0}&SN={1}", (int)Command.Download, m_ProductNumber);

                string str = "";

                if (!m_HttpService.DoGet(ref str)) {
                    m_Log.Writeln(string.Format("{0} {1} {2}", "GetCfgXMLPath", "DoGet", "fail"));
                    return false;
                }

                if (str == "") {
                    m_Log.Writeln(string.Format("{0} {1} {2}", "GetCfgXMLPath", "DoGet", "empty"));
                    return false;
                }

                // Splitting on CR and LF separately leaves empty pieces between "\r\n" pairs.
                // Filtering removes them, so "a\r\nb" becomes ["a","b"].
                string[] strs = str.Split(new char[] { '\r', '\n' });
                remotePathes = strs.Where(x => x != "").ToArray();

                return true;
            } catch (Exception ex) {
                m_Log.Writeln(string.Format("{0} Exception : {1}", "GetCfgXMLPath", ex.Message));
                return false;
            }
        }

        /// <summary>
        /// Each Get*Info resets its field to a new instance and lets the API fill it by reference.
        /// The API's bool is the result.
        /// </summary>
        protected bool GetSysInfo() {
            try {
                m_SysInfo = new CDS_SYSINFO();

                return API.GetSysInfo(ref m_SysInfo);
            } catch (Exception ex) {
                m_Log.Writeln(string.Format("{0} Exception : {1}", "GetSysInfo", ex.Message));
                return false;
            }
        }

        protected bool GetCPUInfo() {
            try {
                m_CPUInfo = new CDS_CUPINFO();

                return API.GetCPUInfo(ref m_CPUInfo);
            } catch (Exception ex) {
                m_Log.Writeln(string.Format("{0} Exception : {1}", "GetCPUInfo", ex.Message));
                return false;
            }
        }

        protected bool GetOtherInfo() {
            try {
                m_OtherInfo = new CDS_OTHERINFO();

                return API.GetOtherInfo(ref m_OtherInfo);
            } catch (Exception ex) {
                m_Log.Writeln(string.Format("{0} Exception : {1}", "GetOtherInfo", ex.Message));
                return false;
            }
        }

        /// <summary>
        /// Base defaults report failure; InfoProvider_CP55 overrides all three.
        /// </summary>
        protected virtual bool GetSSID() { return false; }
        protected virtual bool GetDeviceID() { return false; }
        protected virtual bool GetModelName() { return false; }
    }


    public class InfoProvider_CP55 : BaseInfoProvider {
        /// <summary>
        /// A model name counts as found only when the API returns a non-empty string.
        /// </summary>
        protected override bool GetModelName() {
            m_ModelName = API.GetModelName();
            return m_ModelName != "";
        }

        /// <summary>
        /// Reads the SSID from the current WLAN connection status. On failure, m_SSID keeps its
        /// previous value.
        /// </summary>
        protected override bool GetSSID() {
            try {
                CDS_WLAN_CONNECTED_ST conInfo = default(CDS_WLAN_CONNECTED_ST);

                if (!API.GetWlanConnectedStatus(ref conInfo)) {
                    m_Log.Writeln(string.Format("{0} {1} {2}", "GetSSID", "GetWlanConnectedStatus", "fail"));
                    return false;
                }

                m_SSID = conInfo.SSID;

                return true;
            } catch (Exception ex) {
                m_Log.Writeln(string.Format("{0} Exception : {1}", "GetSSID", ex.Message));
                return false;
            }
        }

        /// <summary>
        /// Writes "0" before each character of DevCFG, so "AB" becomes "0A0B". The field is not
        /// cleared first, so each call appends to the text already there. A null DevCFG throws,
        /// which is caught and returned as false.
        /// </summary>
        protected override bool GetDeviceID() {
            try {
                string ID = m_SysInfo.DevCFG;

                for (int i = 0; i < ID.Length; i++) {
                    char byteChar = ID[i];
                    m_HexDeviceID += string.Format("0{0}", byteChar);
                }

                return true;
            } catch (Exception ex) {
                m_Log.Writeln(string.Format("{0} Exception : {1}", "GetDeviceID", ex.Message));
                return false;
            }
        }
    }


    /// <summary>
    /// Has no overrides, so it behaves exactly like InfoProvider_CP55.
    /// </summary>
    public class InfoProvider_9200 : InfoProvider_CP55 { }
}
