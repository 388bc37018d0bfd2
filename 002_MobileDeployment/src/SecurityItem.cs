/*
 * Holds SSH connection options as public settable properties. These are on/off switches for
 * session behaviour, server environment, command and terminal text, proxy type, host, port, user
 * and password, and a key file path.
 */
using System.Xml.Serialization;

namespace MobileDeployment
{
    public class SecurityItem
    {
        public bool Ssh_TcpNoDelay { get; set; }
        public bool Ssh_NoPseudoTer { get; set; }
        public bool Ssh_NoHostShell { get; set; }
        public bool Ssh_ReKey60min { get; set; }
        public bool Ssh_ReKey1G { get; set; }
        public bool Ssh_LogOverwrite { get; set; }
        public string Ssh_ServerEnv { get; set; }
        public string Ssh_ServerCommand { get; set; }
        public string Ssh_ServerTTY { get; set; }

        public string Ssh_ProxyType { get; set; }
        public string Ssh_ProxyHost { get; set; }
        /// <summary>
        /// The port is kept as text, so any numeric parsing or range check happens wherever it is
        /// used.
        /// </summary>
        public string Ssh_ProxyPort { get; set; }
        public string Ssh_ProxyUser { get; set; }
        public string Ssh_ProxyPassword { get; set; }
        public string SSHKeyPath { get; set; }
    }
}
