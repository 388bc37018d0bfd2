/*
 * WiFiConfig holds one network's name, numeric network, security, encryption and EAP type codes,
 * server validation flag and credentials. WiFiConfigList gives a plain List of them its own type
 * name.
 */
using System.Collections.Generic;

namespace MobileDeployment
{
    public class WiFiConfig
    {
        public string Name { get; set; }
        public int NetworkType { get; set; }
        public int SecurityType { get; set; }
        public string SecurityKey { get; set; }
        public int EncryptionType { get; set; }
        public int EAPType { get; set; }
        public bool ValidateServer { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// Strings start empty rather than null, and SecurityType 1 is the only nonzero default.
        /// </summary>
        public WiFiConfig()
        {
            this.Name = string.Empty;
            this.NetworkType = 0;
            this.SecurityType = 1;
            this.SecurityKey = string.Empty;
            this.EncryptionType = 0;
            this.EAPType = 0;
            this.ValidateServer = false;
            this.UserName = string.Empty;
            this.Password = string.Empty;
        }
    }
    
    public class WiFiConfigList : List<WiFiConfig> { }
}
