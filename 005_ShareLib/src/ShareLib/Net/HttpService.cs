/*
 * Wraps one HTTP GET to the CDS web service: the caller sets URL and Parameters
 * (BaseDataBaseRequest builds the "Command=n&Arg1=.." string), then DoGet joins them and reads the
 * body as UTF-8 text. Every failure, whether a non-200 status or an exception, comes back as
 * false, so callers check the bool instead of catching.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace ShareLib.Net
{
    /// <summary>
    /// The CDS web service: an HTTP GET of URL?Parameters, the answer's body as text.
    /// </summary>
    public class HttpService
    {
        private string m_URL = "";
        private string m_Parameters = "";
        /// <summary>
        /// Used for both the request timeout and the read/write timeout, so each step may wait up
        /// to 5000 ms.
        /// </summary>
        private int m_Timeout = 5000;

        public string URL
        {
            get { return m_URL; }
            set { m_URL = value; }
        }

        public string Parameters
        {
            get { return m_Parameters; }
            set { m_Parameters = value; }
        }

        /// <summary>milliseconds</summary>
        public int Timeout
        {
            get { return m_Timeout; }
            set { m_Timeout = value; }
        }

        /// <summary>true and the body when the service answered 200 OK; false on any failure.</summary>
        public bool DoGet(ref string result)
        {
            try
            {
                // With Parameters empty the URL is used as it stands, with no trailing '?'; URL
                // "ws" with "Command=13" gives "ws?Command=13".
                string url = (m_Parameters == "") ? m_URL : string.Format("{0}?{1}", m_URL, m_Parameters);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                request.Timeout = m_Timeout;
                request.ReadWriteTimeout = m_Timeout;
                // GetResponse throws for timeouts and error statuses, which the catch turns into
                // false; the status check below covers non-OK codes it does not throw on.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        return false;
                    }
                    using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    {
                        // result is only written here, so on false the caller's string is left as
                        // it was.
                        result = reader.ReadToEnd();
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
