/*
 * Holds a wireless profile that Load unpacks from a fixed-layout byte buffer.
 */
using System;
using System.Text;

namespace ShareLib.Talvavel
{
    public class CDS_SDCConfig
    {
        #region skeleton

        public string configName; //33 char
        public string SSID; //33 char
        public string clientName; //17 char
        public int txPower;
        public AUTH authType;
        public EAPTYPE eapType;
        public POWERSAVE powerSave;
        public WEPTYPE wepType;
        public BITRATE bitRate;
        public RADIOMODE radioMode;
        public CRYPT userName;
        public CRYPT userPwd;
        public CRYPT PSK;
        public CRYPT WEPKeys;

        #endregion

        /// <summary>
        /// Reads three NUL-padded ASCII strings at offsets 0, 33 and 66, then takes only the first
        /// byte of each setting from 4-byte slots starting at 83. Each CRYPT field takes a 128-byte
        /// block: a size byte, a 120-byte string four bytes later, and an offset byte after that,
        /// so userName starts at 111 and userPwd at 239. The buffer must hold at least 620 bytes or
        /// a read throws.
        /// </summary>
        public void Load(byte[] buf)
        {
            configName = Encoding.ASCII.GetString(buf, 0, 33).TrimEnd('\0');
            SSID = Encoding.ASCII.GetString(buf, 33, 33).TrimEnd('\0');
            clientName = Encoding.ASCII.GetString(buf, 66, 17).TrimEnd('\0');
            txPower = buf[83];
            authType = (AUTH)buf[87];
            eapType = (EAPTYPE)buf[91];
            powerSave = (POWERSAVE)buf[95];
            wepType = (WEPTYPE)buf[99];
            bitRate = (BITRATE)buf[103];
            radioMode = (RADIOMODE)buf[107];
            userName.size = buf[111];
            userName.buffer = Encoding.ASCII.GetString(buf, 115, 120).TrimEnd('\0');
            userName.offset = buf[235];
            userPwd.size = buf[239];
            userPwd.buffer = Encoding.ASCII.GetString(buf, 243, 120).TrimEnd('\0');
            userPwd.offset = buf[363];
            PSK.size = buf[367];
            PSK.buffer = Encoding.ASCII.GetString(buf, 371, 120).TrimEnd('\0');
            PSK.offset = buf[491];
            WEPKeys.size = buf[495];
            WEPKeys.buffer = Encoding.ASCII.GetString(buf, 499, 120).TrimEnd('\0');
            WEPKeys.offset = buf[619];
        }
    }
}
