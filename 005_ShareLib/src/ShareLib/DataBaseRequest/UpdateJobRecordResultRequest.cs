/*
 * Records the result of a job by running the UpdateJobRecordResult command through the base
 * request's ExecuteNonQuery with seven positional string parameters. Success is reported as a
 * bool, and any exception is logged and turned into false.
 */
using System;

using ShareLib.Net;

namespace ShareLib.DataBaseRequest {
    public class UpdateJobRecordResultRequest : BaseDataBaseRequest {
        private Log m_Log = new Log("UpdateJobRecordResultRequest");

        public UpdateJobRecordResultRequest(HttpService httpService) : base(httpService) { }

        public bool Do(int status, bool isPass, int errorCode, string msg, string assignNum, int station) {
            try {
                // Parameters are positional and must stay in this order: status, pass flag as "1"
                // or "0", error code, message, the literal text "CURRENT_TIMESTAMP()", assign
                // number, then station. For example, isPass false and errorCode 3 send "0" and
                // "3".
                int result = ExecuteNonQuery((int)Command.UpdateJobRecordResult, new string[] { status.ToString(), 
                                                                                                isPass ? "1" : "0", 
                                                                                                errorCode.ToString(), 
                                                                                                msg, 
                                                                                                "CURRENT_TIMESTAMP()",
                                                                                                assignNum, 
                                                                                                station.ToString() });
                // Only a positive affected count counts as success. An update that matches no
                // record returns false, just like a failure.
                return result > 0 ? true : false;
            } catch (Exception ex) {
                // Every exception is logged by method name and swallowed, so callers cannot tell a
                // network or server error from zero updated rows.
                m_Log.Writeln(string.Format("{0} Exception : {1}", "Do", ex.Message));
                return false;
            }
        }
    }
}
