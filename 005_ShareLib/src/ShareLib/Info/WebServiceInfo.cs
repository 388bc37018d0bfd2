/*
 * Formats the same http URL as WebServerInfo, with the same slash and dot rules.
 */
using System;
using System.Linq;

namespace ShareLib.Info
{
    public class WebServiceInfo : WebServerInfo
    {
        public override string ToString()
        {
            return string.Format("http://{0}:{1}/{2}{3}", Host, Port, RemotePath.TrimStart(new char[] { '/' }), RemotePath.Contains(".") ? "" : "/");
        }
    }
}
