/*
 * Holds the settings of one wireless profile as plain properties, plus a list type to collect many
 * of them. Nothing here validates or converts values. The int properties such as Auth, WPA,
 * Encrytion and RadioMode accept any number, and the strings hold key, credential and certificate
 * text as given. The constructor sets every property, so a new profile starts with empty strings,
 * false flags and fixed numeric defaults.
 */
using System.Collections.Generic;

namespace StageTool
{
    /// <summary>
    /// This class represents the settings of a wireless profile.
    /// </summary>
    public class ScuProfile 
    {
        /// <summary>
        /// Auto-properties have no checks, so a setter can still assign null after construction
        /// despite the empty-string defaults.
        /// </summary>
        public string ProfileName
        {
            get;
            set;
        }

        public string ClientName
        {
            get;
            set;
        }

        public string SSID
        {
            get;
            set;
        }

        /// <summary>
        /// Power, PowerSave, Auth, RadioMode, WPA, Encrytion and Authentication are bare integers;
        /// their meaning lies with the code that reads them, not with this class.
        /// </summary>
        public int Power
        {
            get;
            set;
        }

        public int PowerSave
        {
            get;
            set;
        }

        public int Auth
        {
            get;
            set;
        }

        public int RadioMode
        {
            get;
            set;
        }

        public int WPA
        {
            get;
            set;
        }

        public int Encrytion
        {
            get;
            set;
        }

        public int Authentication
        {
            get;
            set;
        }

        public string UserName
        {
            get;
            set;
        }

        public string Password
        {
            get;
            set;
        }

        public int CertLocation
        {
            get;
            set;
        }

        /// <summary>
        /// Path of the client certificate
        /// </summary>
        public string UserCert
        {
            get;
            set;
        }

        /// <summary>
        /// Path of the CA certificate
        /// </summary>
        public string CaCert
        {
            get;
            set;
        }

        public string PacFileName
        {
            get;
            set;
        }

        public string PacPassword
        {
            get;
            set;
        }

        public string PassPhrase
        {
            get;
            set;
        }

        /// <summary>
        /// TxKey is an int, while the four keys are separate string properties, WebKey1 to WebKey4,
        /// rather than an array.
        /// </summary>
        public int TxKey
        {
            get;
            set;
        }

        public string WebKey1
        {
            get;
            set;
        }

        public string WebKey2
        {
            get;
            set;
        }

        public string WebKey3
        {
            get;
            set;
        }

        public string WebKey4
        {
            get;
            set;
        }

        /// <summary>
        /// The three flags are independent booleans; nothing here stops more than one profile in a
        /// list from having ActiveProfile set.
        /// </summary>
        public bool ActiveProfile
        {
            get;
            set;
        }

        public bool AutoProfileEnable
        {
            get;
            set;
        }

        public bool AutoProfileSelect
        {
            get;
            set;
        }

        public int BitRate
        {
            get;
            set;
        }


        /// <summary>
        /// Constructor that initializes all the fields.
        /// </summary>
        public ScuProfile()
        {
            // Among the integers, only PowerSave (2), RadioMode (5) and TxKey (1) start non-zero;
            // every other int starts at 0.
            ProfileName = string.Empty;
            ClientName = string.Empty;
            SSID = string.Empty;
            Power = 0;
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
            ActiveProfile = false;
            AutoProfileEnable = false;
            AutoProfileSelect = false;
        }
    }

    /// <summary>
    /// This class utilizes a generic list here to store all of the ScuProfile classes that will
    /// be generated
    /// </summary>
    public class ScuProfileList : List<ScuProfile>
    {
    }

}
