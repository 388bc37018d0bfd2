/*
 * Describes one Wi-Fi network entry as settable properties, with WiFiConfigList as a typed list of
 * them. The constructor gives every string an empty value rather than null and every number 0,
 * except SecurityType, which starts at 1.
 */
using System;
using System.Collections.Generic;

namespace MobileDeployment
{
	public class WiFiConfig
	{
		public WiFiConfig()
		{
            Name = String.Empty;
            NetworkType = 0;
            SecurityType = 1;
            SecurityKey = String.Empty;
            EncryptionType = 0;
            EAPType = 0;
            ValidateServer = false;
            UserName = String.Empty;
            Password = String.Empty;

		}

        public String Name { get; set; }
        public Int32 NetworkType { get; set; }
        public Int32 SecurityType { get; set; }
        public String SecurityKey { get; set; }
        public Int32 EncryptionType { get; set; }
        public Int32 EAPType { get; set; }
        public Boolean ValidateServer { get; set; }
        public String UserName { get; set; }
        public String Password { get; set; }
    }

    /// <summary>
    /// Adds no members of its own; it gives a list of WiFiConfig entries a named type.
    /// </summary>
    public class WiFiConfigList : List<WiFiConfig>
    {
    }
}
