/*
 * ScuProfile holds one wireless profile's name, client name, SSID and numeric radio and security
 * codes, and ScuProfileList gives a plain List of them its own type name.
 */
using System.Collections.Generic;

namespace MobileDeployment
{
    public class ScuProfile
    {
        public string ProfileName { get; set; }
        public string ClientName { get; set; }
        public string SSID { get; set; }
        public int Power { get; set; }
        public int PowerSave { get; set; }
        public int Auth { get; set; }
        public int RadioMode { get; set; }
        public int WPA { get; set; }
        public int Encrytion { get; set; }
        public int Authentication { get; set; }
        /// <summary>
        /// Strings start empty rather than null. PowerSave 2, RadioMode 5 and WPA 1 are the only
        /// nonzero defaults.
        /// </summary>
        public ScuProfile()
        {
            this.ProfileName = string.Empty;
            this.ClientName = string.Empty;
            this.SSID = string.Empty;
            this.Power = 0;
            this.PowerSave = 2;
            this.Auth = 0;
            this.RadioMode = 5;
            this.WPA = 1;
            this.Encrytion = 0;
            this.Authentication = 0;
        }
    }

    public class ScuProfileList : List<ScuProfile> { }
}
