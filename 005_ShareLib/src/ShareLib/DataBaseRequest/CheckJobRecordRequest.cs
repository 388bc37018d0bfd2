/*
 * Runs a check through the inherited ExecuteReader, passing 26 and the assignment number, station
 * and status as strings, and returns true only when the reply has at least one non-blank line.
 */
using System;
using System.Linq;
using ShareLib.Net;

namespace ShareLib.DataBaseRequest
{
    public class CheckJobRecordRequest : BaseDataBaseRequest
    {
        private Log m_Log = new Log("CheckJobRecordRequest");
        public CheckJobRecordRequest(HttpService httpService)
            : base(httpService)
        {
        }
        public bool Do(string assignNum, int station, int status)
        {
            string resp = "";
            try
            {
                resp = base.ExecuteReader(26, new string[] { assignNum, station.ToString(), status.ToString() });
                // An empty reply is treated as a connection failure and logged. An exception is
                // logged too, and both cases return false.
                if (resp == string.Empty)
                {
                    //連線問題
                    m_Log.Writeln(string.Format("{0} {1} fail", "Do", "ExecuteReader"));
                    return false;
                }

                //return data
                string[] strList = resp.Split(new char[] { '\r', '\n' });
                // Splitting on CR and LF separately leaves an empty string between each pair, and
                // these are dropped here.
                string[] rsultList = strList.Where(x => x != "").ToArray();

                if (rsultList.Length == 0)
                {
                    //第一個條件就不符合
                    return false;
                }


            }
            catch (Exception ex)
            {
                m_Log.Writeln(string.Format("{0} Exception : {1}", "Do", ex.Message));
                return false;
            }

            return true;
        }
    }

}
