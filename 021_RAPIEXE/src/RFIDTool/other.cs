/*
 * Reads or writes the device's output, notification and RFID settings through RFIDWM._other. The
 * rw argument chooses the direction: 0x77 sends the caller's values, and 0x72 lets the callee fill
 * them back through the ref parameters. String settings travel in fixed ASCII byte buffers and are
 * trimmed at the first NUL when they come back. As in RfidEngineAPI, success returns 0, and
 * failure returns 1 with the raw code kept in a private errCode.
 */
namespace RFIDTool
{
    using System.Text;

    public class other
    {
        private static int errCode;

        public static int DataOutputSettings(int rw, ref int enableKeyboardEmulation, ref int autoEnterWay, ref int autoEnterChar, ref int showCodeType, ref int showCodeLen, ref string prefixCode, ref string suffixCode)
        {
            errCode = 0;
            int returnValue = 0;
            // The buffers hold 129 bytes but only 128 are declared to the callee, so the last byte
            // stays 0 as a terminator. On a write, GetBytes throws if prefixCode or suffixCode
            // needs more than 129 bytes.
            byte[] input = new byte[0x81];
            byte[] buffer2 = new byte[0x81];
            if (rw == 0x77)
            {
                ASCIIEncoding.ASCII.GetBytes(prefixCode, 0, prefixCode.Length, input, 0);
                ASCIIEncoding.ASCII.GetBytes(suffixCode, 0, suffixCode.Length, buffer2, 0);
            }
            returnValue = RFIDWM._other.DataOutputSettings(rw, ref enableKeyboardEmulation, ref autoEnterWay, ref autoEnterChar, ref showCodeType, ref showCodeLen, input, 0x80, buffer2, 0x80);
            if (returnValue == 0)
            {
                // Strings are decoded only on a read. On a write, prefixCode and suffixCode keep
                // the values the caller passed.
                if (rw == 0x72)
                {
                    prefixCode = ASCIIEncoding.ASCII.GetString(input, 0, input.Length);
                    getsubstring(ref prefixCode);
                    suffixCode = ASCIIEncoding.ASCII.GetString(buffer2, 0, buffer2.Length);
                    getsubstring(ref suffixCode);
                }
                return 0;
            }
            errCode = returnValue;
            return 1;
        }

        /// <summary>
        /// Truncates the string at its first NUL, the same way getsubstring does in RfidEngineAPI.
        /// </summary>
        private static void getsubstring(ref string gstr)
        {
            for (int i = 0; i < gstr.Length; i++)
            {
                if (gstr.Substring(i, 1) == "\0")
                {
                    gstr = gstr.Substring(0, i);
                    return;
                }
            }
        }

        public static int NotificationSettings(int rw, ref int goodRead, ref int enableVibrator, ref int vibrationTime, ref int ledDuration)
        {
            errCode = 0;
            int returnValue = 0;
            returnValue = RFIDWM._other.NotificationSettings(rw, ref goodRead, ref enableVibrator, ref vibrationTime, ref ledDuration);
            if (returnValue == 0)
            {
                return 0;
            }
            errCode = returnValue;
            return 1;
        }

        public static int RfidSettings(int rw, ref int readUid, ref int readUserData, ref int userDataStartByte, ref int readUserDataLen, ref int useDelim, ref int timeout, ref string mifareLoginKey, ref int loginKeyType)
        {
            errCode = 0;
            int returnValue = 0;
            byte[] input = new byte[20];
            // The callee is told that 13 bytes of the 20-byte buffer are available for the key.
            int length = 13;
            if (rw == 0x77)
            {
                ASCIIEncoding.ASCII.GetBytes(mifareLoginKey, 0, mifareLoginKey.Length, input, 0);
            }
            returnValue = RFIDWM._other.RfidSettings(rw, ref readUid, ref readUserData, ref userDataStartByte, ref readUserDataLen, ref useDelim, ref timeout, input, length, ref loginKeyType);
            if (returnValue == 0)
            {
                // Unlike DataOutputSettings, the key is rebuilt on writes as well as reads. After
                // a write it holds the buffer contents trimmed at the first NUL.
                mifareLoginKey = ASCIIEncoding.ASCII.GetString(input, 0, input.Length);
                getsubstring(ref mifareLoginKey);
                return 0;
            }
            errCode = returnValue;
            return 1;
        }
    }
}
