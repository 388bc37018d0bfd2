using System;
using System.Text;
using ShareLib.Net;

namespace ShareLib.DataBaseRequest
{
    /// <summary>
    /// A request to the CDS database through its web service: the command number and the
    /// arguments go as "Command=n&amp;Arg1=..&amp;Arg2=.." in an HTTP GET; the service runs its
    /// statement for that command with the arguments (SQL expressions such as CURRENT_TIMESTAMP()
    /// included) and answers with the number of rows affected (ExecuteNonQuery) or the rows, one a
    /// line (ExecuteReader).
    /// </summary>
    public class BaseDataBaseRequest
    {
        protected HttpService m_HttpService;

        public BaseDataBaseRequest(HttpService httpService)
        {
            m_HttpService = httpService;
        }

        private string DoGet(int command, string[] args)
        {
            StringBuilder sb = new StringBuilder(string.Format("Command={0}", command));
            for (int i = 0; i < args.Length; i++)
            {
                sb.Append(string.Format("&Arg{0}={1}", i + 1, Uri.EscapeDataString(args[i] ?? "")));
            }
            m_HttpService.Parameters = sb.ToString();

            string result = "";
            if (!m_HttpService.DoGet(ref result))
            {
                return null;
            }
            return result;
        }

        /// <summary>Rows affected; -1 when the service could not be reached or gave no number.</summary>
        protected int ExecuteNonQuery(int command, params string[] args)
        {
            string result = DoGet(command, args);
            int rows;
            if (result == null || !int.TryParse(result.Trim(), out rows))
            {
                return -1;
            }
            return rows;
        }

        /// <summary>The rows the service returned; "" when it could not be reached.</summary>
        protected string ExecuteReader(int command, string[] args)
        {
            return DoGet(command, args) ?? "";
        }
    }
}
