/*
 * Converts wireless security settings between combo-box labels and the integer codes in a
 * ScuProfile, in both directions, and defines StageProfile, a property holder with defaults. The
 * label-to-code methods switch on exact, case-sensitive text and fall back to 0 for any unmatched
 * label, null included, since a null string matches no case. The reverse methods read the
 * profile's WPA value first to decide whether Auth or Authentication is consulted, and give an
 * empty string or index 0 when nothing matches. All methods are static and keep no state.
 */
using System;
using System.Windows.Forms;


namespace StageTool
{
    /// <summary>
    /// The directions agree: a profile with WPA 2 and Authentication 8 yields "WPA2-PSK" and index
    /// 5, and feeding "WPA2-PSK" back through GetWPA and GetAuthentication gives 2 and 8 again;
    /// "WPA" gives 1 and 1, which reads back as "WPA" and index 2.
    /// </summary>
    public class UITransfer
    {
        /// <summary>
        /// Get WPA/WPA2 Index
        /// </summary>
        /// <param name="cbText">ComboBox String</param>
        /// <returns>Indenx</returns>
        public static int GetWPA(string cbText)
        {
            int nIndex = 0;
            // Only the security family counts here: "Open" and "Shared" give 0, the WPA pair 1 and
            // the WPA2 pair 2; whether a pre-shared key is used comes from GetAuthentication
            // instead.
            switch (cbText)
            {
                case "Open":
                    nIndex = 0;
                    break;
                case "Shared":
                    nIndex = 0;
                    break;
                case "WPA":
                    nIndex = 1;
                    break;
                case "WPA-PSK":
                    nIndex = 1;
                    break;
                case "WPA2":
                    nIndex = 2;
                    break;
                case "WPA2-PSK":
                    nIndex = 2;
                    break;
            }
            return nIndex;
        }

        /// <summary>
        /// Get Encrytion Index
        /// </summary>
        /// <param name="cbText">ComboBox String</param>
        /// <returns>Indenx</returns>
        public static int GetEncrytion(string cbText)
        {
            // The codes are not in list order: WEP is 3 while TKIP and AES are 1 and 2;
            // GetEncrytionToComboString is the exact inverse for these four labels.
            int nIndex = 0;
            switch (cbText)
            {
                case "Disabled":
                    nIndex = 0;
                    break;
                case "WEP":
                    nIndex = 3;
                    break;
                case "TKIP":
                    nIndex = 1;
                    break;
                case "AES":
                    nIndex = 2;
                    break;
            }
            return nIndex;
        }

        /// <summary>
        /// Get Authentication Index
        /// </summary>
        /// <param name="cbText">ComboBox String</param>
        /// <returns>Indenx</returns>
        public static int GetAuthentication(string cbText)
        {
            // Only the PSK labels give 8; "WPA" and "WPA2" both give 1, and "Open" and "Shared"
            // both give 0, so the WPA/WPA2 split must come from GetWPA.
            int nIndex = 0;
            switch (cbText)
            {
                case "Open":
                    nIndex = 0;
                    break;
                case "Shared":
                    nIndex = 0;
                    break;
                case "WPA":
                    nIndex = 1;
                    break;
                case "WPA-PSK":
                    nIndex = 8;
                    break;
                case "WPA2":
                    nIndex = 1;
                    break;
                case "WPA2-PSK":
                    nIndex = 8;
                    break;
            }
            return nIndex;
        }

        /// <summary>
        /// Get Encrytion ComboBox String to ComboString
        /// </summary>
        /// <param name="scu">ScuProfile Struct</param>
        /// <returns>ComboBox String</returns>
        public static string GetEncrytionToComboString(ScuProfile scu)
        {
            string strScu=string.Empty;
            switch (scu.Encrytion)
            {
                case 0:
                    strScu = "Disabled";
                    break;
                case 1:
                    strScu = "TKIP";
                    break;
                case 2:
                    strScu = "AES";
                    break;
                case 3:
                    strScu = "WEP";
                    break;
            }
            return strScu;
        }

        /// <summary>
        /// Get Encrytion ComboBoxIndex to ComboBox
        /// </summary>
        /// <param name="scu">ScuProfile Struct</param>
        /// <returns>ComboBox Index</returns>
        public static int GetEncryToComboBox(ScuProfile scu)
        {
            // Collapses the four codes into two indices: 0 and 1 give 0, 2 and 3 give 1, and any
            // other code also gives 0, so the index alone cannot restore the code.
            int nComboBoxIndex = 0;
            switch (scu.Encrytion)
            {
                case 0:
                    nComboBoxIndex = 0;
                    break;
                case 1:
                    nComboBoxIndex = 0;
                    break;
                case 2:
                    nComboBoxIndex = 1;
                    break;
                case 3:
                    nComboBoxIndex = 1;
                    break;
            }
            return nComboBoxIndex;
        }

        /// <summary>
        /// Get Authentication ComboBox String to ComboString
        /// </summary>
        /// <param name="scu">ScuProfile Struct</param>
        /// <returns>ComboBox String</returns>
        public static string GetAuthenticationToComboBoxString(ScuProfile scu)
        {
            string strScu = string.Empty;
            // For WPA 0 the separate Auth field decides, 0 as "Open" and 1 as "Shared", anything
            // else left empty; for WPA 1 or 2, Authentication 0 means "Open", 8 the PSK label, and
            // any other value the plain WPA or WPA2 label. A WPA value outside 0 to 2 returns the
            // empty string.
            switch (scu.WPA)
            {
                case 0: //WEP Authentication
                    if (scu.Auth == 0)
                        strScu = "Open";
                    else if (scu.Auth == 1)
                        strScu = "Shared";
                    break;
                case 1: //WPA Authentication 
                    if (scu.Authentication == 0)
                        strScu = "Open";
                    else if (scu.Authentication == 8)
                        strScu = "WPA-PSK";
                    else
                        strScu = "WPA";
                    break;
                case 2: //WPA2 Authentication
                    if (scu.Authentication == 0)
                        strScu = "Open";
                    else if (scu.Authentication == 8)
                        strScu = "WPA2-PSK";
                    else
                        strScu = "WPA2";
                    break;
            }
            return strScu;
        }

        /// <summary>
        /// Get Authentication ComboBox Index to ComboBox
        /// </summary>
        /// <param name="scu">ScuProfile Struct</param>
        /// <returns>ComboBox Index</returns>
        public static int GetAuthenticationToComboBox(ScuProfile scu)
        {
            int nComboBoxIndex = 0;
            // Follows the same branches as the string version and pairs its indices with those
            // labels: 0 Open, 1 Shared, 2 WPA, 3 WPA-PSK, 4 WPA2, 5 WPA2-PSK. Unmatched values
            // stay at index 0, the same as "Open".
            switch (scu.WPA)
            {
                case 0: //WEP Authentication
                    if (scu.Auth == 0)
                        nComboBoxIndex = 0;
                    else if (scu.Auth == 1)
                        nComboBoxIndex = 1;
                    break;
                case 1: //WPA Authentication 
                    if (scu.Authentication == 0)
                        nComboBoxIndex = 0;
                    else if (scu.Authentication == 8)
                        nComboBoxIndex = 3;
                    else
                        nComboBoxIndex = 2;
                    break;
                case 2: //WPA2 Authentication
                    if (scu.Authentication == 0)
                        nComboBoxIndex = 0;
                    else if (scu.Authentication == 8)
                        nComboBoxIndex = 5;
                    else
                        nComboBoxIndex = 4;
                    break;
            }
            return nComboBoxIndex;
        }
    }

    public class StageProfile
    {
        public string ProfileName { get; set; }
        public string SSID { get; set; }
        public string Description { get; set; }
        public int Auth { get; set; }
        public int Encry { get; set; }
        public string Key { get; set; }
        public string Key2 { get; set; }
        public string Key3 { get; set; }
        public string Key4 { get; set; }
        public int txKey { get; set; }
        public bool ActiveProfile { get; set; }
        public bool AutoProfileEnable { get; set; }
        public bool AutoProfileSelect { get; set; }
        /// <summary>
        /// Every string starts as String.Empty rather than null, so callers can read or compare
        /// them without null checks; ActiveProfile starts true while both AutoProfile flags start
        /// false.
        /// </summary>
        public StageProfile()
        {
            ProfileName = String.Empty;
            SSID = String.Empty;
            Description = String.Empty;
            Auth = 0;
            Encry = 0;
            Key = String.Empty;
            Key2 = String.Empty;
            Key3 = String.Empty;
            Key4 = String.Empty;
            txKey = 0;
            ActiveProfile = true;
            AutoProfileEnable = false;
            AutoProfileSelect = false;
        }
    }
}
