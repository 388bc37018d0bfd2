/*
 * Sends a database update that sets a status for one assignment at one station through the base
 * request's ExecuteNonQuery, and reports whether any row was changed. Failures are logged and
 * become false instead of being thrown.
 */
using System;
using ShareLib.Net;

namespace ShareLib.DataBaseRequest
{

    /// <summary>
    /// 更新工作记录状态的请求类
    /// </summary>
    public class UpdateJobRecordStatusRequest : BaseDataBaseRequest
    {
        private Log m_Log = new Log("UpdateJobRecordStatusRequest");


        public UpdateJobRecordStatusRequest(HttpService httpService)
            : base(httpService)
        {
        }


        /// <summary>
        /// Converts status and station to strings and passes them with assignNum in this order;
        /// callers must keep that order to match what query 17 expects.
        /// </summary>
        public bool Do(int status, string assignNum, int station)
        {
            try
            {
                // True only when at least one row was affected, so an update that matches no
                // record returns false just like a failed call.
                return (base.ExecuteNonQuery(17, status.ToString(), assignNum, station.ToString()) > 0);
            }
            catch (Exception ex)
            {
                // Exceptions are swallowed after logging, so the caller cannot tell a transport
                // error from an update that matched nothing.
                m_Log.Writeln(string.Format("{0} Exception : {1}", "Do", ex.Message));
                return false;
            }

        }

    }

}
