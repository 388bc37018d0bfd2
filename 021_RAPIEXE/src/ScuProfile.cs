using System.Collections.Generic;

namespace RAPI_EXE
{
    /// <summary>
    /// One wireless profile held as plain properties. The numeric fields hold raw codes with no
    /// range checks, and the trailing notes name the defaults the constructor sets.
    /// </summary>
    public class ScuProfile
    {
        public string ProfileName { get; set; }       //; NSTEXT_V_T    	       ; 串聯名稱 
        public string ClientName { get; set; }        //        ; NSTEXT_V_T    	       ; 端點名稱
        public string SSID { get; set; }              //    ; NSTEXT_V_T           	; 網路名稱		
        public int Power { get; set; }                //        ; NUMBER_V_T, PM_LOSSY_VAL,  Default value
        public int PowerSave { get; set; }
        public int Auth { get; set; }                 //        ; NUMBER_V_T, EN_OPEN,  Default value
        public int RadioMode { get; set; }
        public int WPA { get; set; }                  //        ; NUMBER_V_T, IEEE8021x_NONE,  Default value
        public int Encrytion { get; set; }            //        ; NUMBER_V_T, CIPHER_WEP,  Default value
		public int	Authentication { get; set;}       //PLAIN_TEXT
        public string UserName { get; set; }
        public string Password { get; set; }

        public string PacFileName { get; set; }
        public string PacPassword { get; set; }
        public int CertLocation { get; set; }         //NDIS_802_11_CERT_LOCAL_HDD
        public string UserCert { get; set; }
        public string CaCert { get; set; }
        public string PassPhrase { get; set; }        //Pre-Shared Key
        public int TxKey { get; set; }                //TxKeyIndex = 1
        public string WebKey1 { get; set; }
        public string WebKey2 { get; set; }
        public string WebKey3 { get; set; }
        public string WebKey4 { get; set; }

		public bool	ActiveProfile { get; set;}        //Start Support This Profile
        public bool AutoProfileEnable { get; set; }   //Disable Auto mode
        public bool AutoProfileSelect { get; set; }   //Disable Selective
		public int BitRate{get;set;}                  //        ; NUMBER_V_T, EN_BPS_AUTO,  Default value

        /// <summary>
        /// Strings start empty, never null, so string operations on a fresh profile do not hit
        /// null.
        /// </summary>
        public ScuProfile()
        {
            ProfileName = string.Empty;   //; NSTEXT_V_T    	       ; 串聯名稱 
            ClientName = string.Empty;    //        ; NSTEXT_V_T    	       ; 端點名稱
            SSID = string.Empty;          //    ; NSTEXT_V_T           	; 網路名稱		
            Power = 0;    //        ; NUMBER_V_T, PM_LOSSY_VAL,  Default value
            PowerSave = 2;
            Auth = 0;    //        ; NUMBER_V_T, EN_OPEN,  Default value
            RadioMode = 5;
            WPA = 0;    //        ; NUMBER_V_T, IEEE8021x_NONE,  Default value
            Encrytion = 0;    //        ; NUMBER_V_T, CIPHER_WEP,  Default value
            Authentication = 0; //PLAIN_TEXT
            UserName = string.Empty;
            Password = string.Empty;

            PacFileName = string.Empty;
            PacPassword = string.Empty;
            CertLocation = 0;  //NDIS_802_11_CERT_LOCAL_HDD
            UserCert = string.Empty;
            CaCert = string.Empty;
            PassPhrase = string.Empty; //Pre-Shared Key
            TxKey = 1;   //TxKeyIndex = 1
            WebKey1 = string.Empty;
            WebKey2 = string.Empty;
            WebKey3 = string.Empty;
            WebKey4 = string.Empty;
            BitRate = 0;   //        ; NUMBER_V_T, EN_BPS_AUTO,  Default value
            ActiveProfile = false; //Start Support This Profile
            AutoProfileEnable = false; //Disable Auto mode
            AutoProfileSelect = false; //Disable Selective
        }
    }

    /// <summary>
    /// This is a named list type only and adds no checks, so duplicate ProfileName entries and null
    /// items are accepted.
    /// </summary>
    public class ScuProfileList : List<ScuProfile>
    {
        public ScuProfileList()
            : base()
        { }
    }

}
