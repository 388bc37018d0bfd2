/*
 * Keeps the latest job progress and turns device state into notification messages for a subclass
 * that talks to the server. A caller sets an info provider, then reports progress through
 * UpdateProgress, which checks it and stores it in four shared fields. The two message builders
 * read the provider, the device API and those fields to fill a BaseMessage with action 21.
 * Register, DeRegister and NotifySingleObserveItem return false here and do nothing until a
 * subclass overrides them. The stored success handler is left for subclasses to call.
 */
using System;
using ShareLib.Talvavel.InfoProvider;
using ShareLib.Net.Message;
using ShareLib.Talvavel;

namespace ShareLib.DeviceClient
{
    public class BaseDeviceClient
    {
        Log m_Log = new Log("BaseDeviceClient");

        /// <summary>
        /// Supplies the product number, system info, SSID and remote end point. It must be set
        /// before the message builders run; otherwise they throw inside their try and return false.
        /// </summary>
        protected BaseInfoProvider m_InfoProvider;

        protected Action m_RegisterSuccessHandler;

        /// <summary>
        /// Latest progress written by UpdateProgress. Until the first valid call these are -1 and
        /// zeros, which the progress message sends as resource id -1 with START_INSTALL.
        /// </summary>
        protected int m_CurJobType = -1;
        protected int m_CurStation = -1;
        protected int m_CurJobStep = 0;
        protected int m_CurJobTotal = 0;

        public void SetInfoProvider(BaseInfoProvider infoProvider)
        {
            m_InfoProvider = infoProvider;
        }

        /// <summary>Runs when the server has accepted the registration.</summary>
        public void SetRegisterSuccessHandler(Action handler)
        {
            m_RegisterSuccessHandler = handler;
        }

        public virtual bool Register()
        {
            return false;
        }

        public virtual bool DeRegister()
        {
            return false;
        }

        public virtual bool NotifySingleObserveItem(int observeItem, string observeValue)
        {
            return false;
        }

        /// <summary>
        /// Stores progress only when 0 &lt;= step &lt;= total. For example, (1, 14, 5, 10) is kept,
        /// while (1, 14, 11, 10) or a negative total returns false and leaves the earlier values in
        /// place. A step equal to total passes; at station 14 it switches the progress message to
        /// START_INSTALL.
        /// </summary>
        public bool UpdateProgress(int type, int station, int step, int total)
        {
            if (step > total)
            {
                return false;
            }
            if (step < 0 | total < 0)
            {
                return false;
            }

            m_CurJobType = type;
            m_CurStation = station;
            m_CurJobStep = step;
            m_CurJobTotal = total;

            return true;
        }

        /// <summary>
        /// Builds a snapshot message: the product number, then 0, then key=value pairs numbered 1
        /// to 14 in a fixed order. outMsg is set only when the method returns true, so callers must
        /// check the result. A failed SD card or IP query writes a placeholder value. A failed
        /// battery, backlight, RAM or flash query, or any exception, abandons the whole message.
        /// </summary>
        protected bool GetNotifyInfoMessage(ref BaseMessage outMsg)
        {
            try
            {
                BaseMessage msg = new BaseMessage();
                msg.Action = 21;

                msg.Args.Add(string.Format("{0}", m_InfoProvider.ProductNumber));
                msg.Args.Add(string.Format("{0}", 0));
                msg.Args.Add(string.Format("{0}={1}", 1, m_InfoProvider.SysInfo.OsVer));
                msg.Args.Add(string.Format("{0}={1}", 2, (Environment.OSVersion.Version.Major > 5)?"Windows CE":"Windows Mobile"));

                CDS_SDCARDINFO cdsSDInfo = new CDS_SDCARDINFO();
                if (API.GetSDCardInfo(ref cdsSDInfo))
                {
                    msg.Args.Add(string.Format("{0}={1}", 3, cdsSDInfo.TotalNumberOfBytes));
                }
                else
                {
                    msg.Args.Add(string.Format("{0}={1}", 3, "Ejected"));
                }

                msg.Args.Add(string.Format("{0}={1}", 4, 0));

                int iBatteryLevel = 0;
                if (!API.GetBatteryStatus(ref iBatteryLevel))
                {
                    m_Log.Writeln(string.Format("{0} {1} fail", "GetNotifyInfoMessage", "GetBatteryStatus"));
                    return false;
                }
                msg.Args.Add(string.Format("{0}={1}", 5, iBatteryLevel));

                CDS_BACKLIGHTLVINFO cdsBacklightLV = new CDS_BACKLIGHTLVINFO();
                if (!API.GetBacklightLV(ref cdsBacklightLV))
                {
                    m_Log.Writeln(string.Format("{0} {1} fail", "GetNotifyInfoMessage", "GetBacklightLV"));
                    return false;
                }
                msg.Args.Add(string.Format("{0}={1}", 6, cdsBacklightLV.LEVEL));

                msg.Args.Add(string.Format("{0}={1}", 7, 0)); 

                msg.Args.Add(string.Format("{0}={1}", 8, Utilities.GetHostIP()));

                string temp = "";
                if (!API.GetIPByNetworkType(NetworkType.LAN, ref temp))
                {
                    msg.Args.Add(string.Format("{0}={1}", 9, "0.0.0.0"));
                }
                else
                {
                    msg.Args.Add(string.Format("{0}={1}", 9, temp));
                }

                if (!API.GetIPByNetworkType(NetworkType.WLAN, ref temp))
                {
                    msg.Args.Add(string.Format("{0}={1}", 10, "0.0.0.0"));
                }
                else
                {
                    msg.Args.Add(string.Format("{0}={1}", 10, temp));
                }

                if (!API.GetIPByNetworkType(NetworkType.WWAN, ref temp))
                {
                    msg.Args.Add(string.Format("{0}={1}", 11, "0.0.0.0"));
                }
                else
                {
                    msg.Args.Add(string.Format("{0}={1}", 11, temp));
                }

                msg.Args.Add(string.Format("{0}={1}", 12, m_InfoProvider.SSID));

                CDS_RAMINFO cdsRamInfo = new CDS_RAMINFO();
                if (!API.GetRamInfo(ref cdsRamInfo))
                {
                    m_Log.Writeln(string.Format("{0} {1} fail", "GetNotifyInfoMessage", "GetRamInfo"));
                    return false;
                }
                msg.Args.Add(string.Format("{0}={1}", 13, cdsRamInfo.UseNumberOfBytes));

                CDS_FLASHINFO cdsFlashInfo = new CDS_FLASHINFO();
                if (!API.GetFlashInfo(ref cdsFlashInfo))
                {
                    m_Log.Writeln(string.Format("{0} {1} fail", "GetNotifyInfoMessage", "GetFlashInfo"));
                    return false;
                }
                msg.Args.Add(string.Format("{0}={1}", 14, cdsFlashInfo.UseNumberOfBytes));

                outMsg = msg;
                return true;
            }
            catch (Exception ex)
            {
                m_Log.Writeln(string.Format("{0} Exception : {1}", "GetNotifyInfoMessage", ex.Message));
                return false;
            }
        }

        /// <summary>
        /// Builds a progress message from the values UpdateProgress stored: the product number, a
        /// resource id picked from the sub-job type, then one resourceId=status pair. outMsg is set
        /// only on success.
        /// </summary>
        protected bool GetNotifyProgressMessage(ref BaseMessage outMsg)
        {
            try
            {
                BaseMessage msg = new BaseMessage();
                msg.Action = 21;                

                msg.Args.Add(string.Format("{0}", m_InfoProvider.ProductNumber));

                int resrcId = -1;
                // Any type other than the three sub-job codes, including the initial -1, leaves
                // the id at -1, and that id is still sent.
                switch (m_CurJobType)
                {
                    case ShareLib.CDSDefine.SubJob.Download:
                        resrcId = 15;
                        break;
                    case ShareLib.CDSDefine.SubJob.Install:
                        resrcId = 16;
                        break;
                    case ShareLib.CDSDefine.SubJob.Check:
                        resrcId = 17;
                        break;
                }
                msg.Args.Add(string.Format("{0}", resrcId));

                // Station 14 reports the download phase. With no progress yet it sends
                // START_DOWNLOAD, a partial step sends DOWNLOADING,step,total, and a step equal to
                // total sends START_INSTALL. For a Download job at step 3 of 10 the pair is
                // 15=1,3,10.
                if (m_CurStation == 14)
                {
                    // UpdateProgress forbids negatives, so a zero sum means step and total are
                    // both zero.
                    if ((m_CurJobStep + m_CurJobTotal) == 0)
                    {
                        msg.Args.Add(string.Format("{0}={1}", (int)resrcId,
                            ShareLib.CDSDefine.UpdateStatus.START_DOWNLOAD.ToString()));
                    }
                    else if (m_CurJobStep < m_CurJobTotal)
                    {
                        msg.Args.Add(string.Format("{0}={1}", (int)resrcId,
                            string.Format("{0},{1},{2}", ShareLib.CDSDefine.UpdateStatus.DOWNLOADING, m_CurJobStep, m_CurJobTotal)));
                    }
                    else
                    {
                        msg.Args.Add(string.Format("{0}={1}", (int)resrcId,
                            ShareLib.CDSDefine.UpdateStatus.START_INSTALL.ToString()));
                    }
                }
                else
                {
                    // Every other station reports install progress: both zero sends START_INSTALL,
                    // and anything else sends INSTALLING,step,total, even when step equals total.
                    if ((m_CurJobStep + m_CurJobTotal) == 0)
                    {
                        msg.Args.Add(string.Format("{0}={1}", (int)resrcId,
                            ShareLib.CDSDefine.UpdateStatus.START_INSTALL.ToString()));
                    }
                    else
                    {
                        msg.Args.Add(string.Format("{0}={1}", (int)resrcId,
                            string.Format("{0},{1},{2}", ShareLib.CDSDefine.UpdateStatus.INSTALLING, m_CurJobStep, m_CurJobTotal)));
                    }
                }

                outMsg = msg;
                return true;
            }
            catch (Exception ex)
            {
                m_Log.Writeln(string.Format("{0} Exception : {1}", "GetNotifyProgressMessage", ex.Message));
                return false;
            }
        }
    }
}
