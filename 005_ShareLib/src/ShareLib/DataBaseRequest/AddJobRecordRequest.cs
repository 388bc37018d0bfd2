/*
 * Adds one job record by passing eight string values to query 16 of the shared database request
 * base. The method reports success as true or false. Any exception is written to the class log and
 * turned into false.
 */
using System;
using ShareLib.Net;

namespace ShareLib.DataBaseRequest
{
    //添加记录
    public class AddJobRecordRequest : BaseDataBaseRequest
    {
        private Log m_Log = new Log("AddJobRecordRequest");

        public AddJobRecordRequest(HttpService httpService)
            : base(httpService)
        {
        }

        public bool Do(string assignNum, int station, int subJobNum, bool lastSubJob, string toolVersion, string empNum)
        {
            try
            {
                // The boolean is sent as "1" or "0" and the numbers through ToString. The last two
                // values go as the literal strings "empty" and "CURRENT_TIMESTAMP()". Success
                // means the returned count is above zero.
                return ExecuteNonQuery(16,
                                       new string[]
            {
                assignNum, station.ToString(), subJobNum.ToString(), lastSubJob ? "1" : "0", 
                toolVersion, empNum, "empty", "CURRENT_TIMESTAMP()"
            }) > 0;
            }
            catch (Exception exc)
            {
                m_Log.Writeln(string.Format("{0} Exception : {1}", "Do", exc.Message));
            }

            return false;
        }
    }
}
