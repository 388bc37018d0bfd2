/*
 * Adds a remote path to the inherited host and port and formats all three as an http URL.
 */
using System;
using System.Linq;

namespace ShareLib.Info
{
    public class WebServerInfo : BaseServerInfo
    {
        private string m_RemotePath = "";

        public string RemotePath
        {
            get { return m_RemotePath; }
            set { m_RemotePath = value; }
        }
        /// <summary>
        /// Leading slashes are trimmed, and a trailing slash is added only when the path has no
        /// dot: "/app" becomes "app/", while "/svc/x.asmx" stays "svc/x.asmx".
        /// </summary>
        public override string ToString()
        {
            return string.Format("http://{0}:{1}/{2}{3}", Host, Port, RemotePath.TrimStart(new char[] { '/' }), RemotePath.Contains(".") ? "" : "/");
        }
    }
}
