/*
 * XmlSerializer model for a Wi-Fi settings message: a Body root with one Device, holding one WIFI
 * element that carries an auto-profile number, a product name and a list of WIFI_Config profiles.
 * Its root is named Body like FileTransfer_Body, so the reader has to choose the serializer type
 * for each message.
 */
using System;
using System.Xml.Serialization;


namespace RAPI_EXE.XMLSchema
{
    [XmlRootAttribute("Body")]
    public class WIFI_Body
    {
        [XmlElementAttribute("Device")]
        public WIFI_Device wifi_Device;

        public WIFI_Body()
        {
            // The constructors create the nested Device and WIFI objects, so a new Body can be
            // filled in without null checks.
            this.wifi_Device = new WIFI_Device();
        }
    }

    public class WIFI_Device : Device
    {
        [XmlElementAttribute("WIFI")]
        public WiFi wifi;

        public WIFI_Device()
        {
            this.wifi = new WiFi();
        }
    }


    public class WiFi
    {
        /// <summary>
        /// Each profile is written as a repeated WIFI_Config element directly inside WIFI, without
        /// a wrapping list element.
        /// </summary>
        [XmlElementAttribute("WIFI_Config")]
        public WIFI_Config[] wifiConfig;

        public int autoProfile {get; set; }
        public string ProductName { get; set; }

        public WiFi()
        {
            // Starts with 20 slots, all null until filled.
            wifiConfig = new WIFI_Config[20];
        }
    }

    public class WIFI_Config
    {
        public int activeProfile { get; set; }
        public string configName { get; set; }
        public string SSID { get; set; }
        public string clientName { get; set; }
        public int txPower { get; set; }
        public int authType { get; set; }
        public int eapType { get; set; }
        public int powerSave { get; set; }
        public int wepType { get; set; }
        public int bitRate { get; set; }
        public int radioMode { get; set; }
        public string userNameBuffer { get; set; }
        public string userPwdBuffer { get; set; }
        public string pskBuffer { get; set; }
        public int TxKey { get; set; }
        public string webKey_1 { get; set; }
        public string webKey_2 { get; set; }
        public string webKey_3 { get; set; }
        public string webKey_4 { get; set; }
        public string pacFileName { get; set; }
        public string pacPassword { get; set; }
        public string userCert { get; set; }
        public string certLocation { get; set; }
        public string caCert { get; set; }        
        public string ProductName { get; set; }
        public int NO { get; set; }

        /// <summary>
        /// Every string field starts empty rather than null; int fields such as activeProfile,
        /// txPower and authType keep their default of 0.
        /// </summary>
        public WIFI_Config()
        {
            configName = String.Empty;
            SSID = String.Empty;
            clientName = String.Empty;
            userNameBuffer = String.Empty;
            userPwdBuffer = String.Empty;
            pskBuffer = String.Empty;
            webKey_1 = String.Empty;
            webKey_2 = String.Empty;
            webKey_3 = String.Empty;
            webKey_4 = String.Empty;
            pacFileName = String.Empty;
            pacPassword = String.Empty;
            userCert = String.Empty;
            certLocation = String.Empty;
            caCert = String.Empty;            
            ProductName = String.Empty;
            NO = 0;
        }
    }
}
