/*
 * Holds one wireless profile's settings as plain properties, with the constructor giving each
 * string an empty value and each number and flag a fixed starting value. ScuProfileList is a plain
 * list of these profiles with no added behaviour. Modes and options are stored as raw integers, so
 * their meaning is set by whichever code reads them.
 */
using System;
using System.Collections.Generic;

namespace MobileDeployment
{
    public class ScuProfile
    {
        public string ProfileName{get; set;}
        public string ClientName{get; set;}
        public string SSID{get; set;}
        public Int32  Power{get; set;}
        public Int32 PowerSave { get; set; }
        public Int32  Auth{get; set;}
	    public Int32  RadioMode{get; set;} 
	    public Int32  WPA{get; set;} 
	    public Int32  Encrytion{get; set;} 
	    public Int32  Authentication{get; set;} 
	    public string UserName{get; set;} 
	    public string Password{get; set;} 
	    public string PacFileName{get; set;} 
	    public string PacPassword{get; set;} 
	    public int    CertLocation{get; set;} 
	    public string UserCert{get; set;} 
	    public string CaCert{get; set;} 
	    public string PassPhrase{get; set;} 
	    public int TxKey{get; set;} 
	    public string WebKey1{get; set;} 
	    public string WebKey2{get; set;} 
	    public string WebKey3{get; set;} 
	    public string WebKey4{get; set;} 
        public int    BitRate { get; set; }
        public bool   ActiveProfile { get; set; }
        public bool AutoProfileEnable { get; set; }
        public bool AutoProfileSelect { get; set; }

        public ScuProfile()
	    {
            // Strings start empty rather than null, so code reading a new profile gets text it can
            // compare or write directly.
            ProfileName = string.Empty;
            ClientName = string.Empty;
            SSID = string.Empty;
            Power = 0;
            // PowerSave, RadioMode and TxKey are the only numbers that start non-zero (2, 5 and
            // 1); every other number starts at 0.
            PowerSave = 2;
            Auth = 0;
            RadioMode = 5;
            WPA = 0;
            Encrytion = 0;
            Authentication = 0;
            UserName = string.Empty;
            Password = string.Empty;
            PacFileName = string.Empty; 
            PacPassword = string.Empty;
            CertLocation = 0;
            UserCert = string.Empty;
            CaCert = string.Empty; 
            PassPhrase = string.Empty;
            TxKey = 1;
            WebKey1 = string.Empty;
            WebKey2 = string.Empty;
            WebKey3 = string.Empty;
            WebKey4 = string.Empty;
            BitRate = 0;
            // All three flags start false, so a new profile has none of them set until a caller
            // changes it.
            ActiveProfile = false;
            AutoProfileEnable = false;
            AutoProfileSelect = false;
        }
	
    }
    
    public class ScuProfileList : List<ScuProfile>
    {       
    }
}
