/*
 * Reads or writes reader settings through NativeDll._other, as chosen by rw. With
 * RFIDEngineAPI.WRITE_PARAM, the string arguments are ASCII encoded into buffers before the call;
 * with READ_PARAM, the buffers are decoded back into the ref strings after a successful call. The
 * int settings travel by ref either way, so the native side can read or update them. Each method
 * returns 0 on success and 1 on failure, keeping the native code in this class's own errCode,
 * separate from RFIDEngineAPI's.
 */
namespace RfidReader
{
    using System.Text;

    public class other
    {
        private static int errCode = 0;
        private static int nativeResult = 0;

        /// <summary>
        /// Same cut at the first NUL as RFIDEngineAPI.getsubstring.
        /// </summary>
        private static void getsubstring(ref string gstr)
        {
            int num1 = 0;
            while (num1 < gstr.Length)
            {
                if (gstr.Substring(num1, 1) == "\0")
                {
                    gstr = gstr.Substring(0, num1);
                    return;
                }
                num1++;
            }
        }

        /// <summary>
        /// mifareLoginKey must be non-null when rw is WRITE_PARAM, and it is replaced only when rw
        /// is READ_PARAM and the call succeeds.
        /// </summary>
        public static int RfidSettings(int rw, ref int wantToReadUid, ref int wantToReadUserData, ref int userDataStartByte, ref int readUserdataLen, ref int useDelim, ref int timeout, ref string mifareLoginKey, ref int loginKeyType)
        {
            errCode = 0;
            nativeResult = 0;
            // 128-byte key buffer passed with its full length; a key whose ASCII bytes exceed it
            // throws before the native call.
            byte[] buffer1 = new byte[0x80];
            if (rw == RFIDEngineAPI.WRITE_PARAM)
            {
                Encoding.ASCII.GetBytes(mifareLoginKey, 0, mifareLoginKey.Length, buffer1, 0);
            }
            nativeResult = NativeDll._other.RfidSettings(rw, ref wantToReadUid, ref wantToReadUserData, ref userDataStartByte, ref readUserdataLen, ref useDelim, ref timeout, buffer1, buffer1.Length, ref loginKeyType);
            if (nativeResult == 0)
            {
                if (rw == RFIDEngineAPI.READ_PARAM)
                {
                    mifareLoginKey = Encoding.ASCII.GetString(buffer1, 0, buffer1.Length);
                    getsubstring(ref mifareLoginKey);
                }
                return 0;
            }
            errCode = nativeResult;
            return 1;
        }

        public static int NotificationSettings(int rw, ref int goodRead, ref int enableVibrator, ref int vibrationTime, ref int ledDuration)
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._other.NotificationSettings(rw, ref goodRead, ref enableVibrator, ref vibrationTime, ref ledDuration);
            if (nativeResult == 0)
            {
                return 0;
            }
            errCode = nativeResult;
            return 1;
        }

        public static int DataOutputSettings(int rw, ref int enableKeyboardEmulation, ref int autoEnterWay, ref int autoEnterChar, ref int showCodeType, ref int showCodeLen, ref string prefixCode, ref string suffixCode)
        {
            errCode = 0;
            nativeResult = 0;
            // Sized from the strings the caller passes, even when reading, so a read gets no more
            // room than prefixCode.Length + 1 and suffixCode.Length + 1 bytes; for example, an
            // empty prefixCode gives a 1-byte buffer. Null strings throw here for any rw.
            byte[] buffer1 = new byte[prefixCode.Length + 1];
            byte[] buffer2 = new byte[suffixCode.Length + 1];
            if (rw == RFIDEngineAPI.WRITE_PARAM)
            {
                Encoding.ASCII.GetBytes(prefixCode, 0, prefixCode.Length, buffer1, 0);
                Encoding.ASCII.GetBytes(suffixCode, 0, suffixCode.Length, buffer2, 0);
            }
            nativeResult = NativeDll._other.DataOutputSettings(rw, ref enableKeyboardEmulation, ref autoEnterWay, ref autoEnterChar, ref showCodeType, ref showCodeLen, buffer1, buffer1.Length, buffer2, buffer2.Length);
            if (nativeResult == 0)
            {
                if (rw == RFIDEngineAPI.READ_PARAM)
                {
                    prefixCode = Encoding.ASCII.GetString(buffer1, 0, buffer1.Length);
                    getsubstring(ref prefixCode);
                    suffixCode = Encoding.ASCII.GetString(buffer2, 0, buffer2.Length);
                    getsubstring(ref suffixCode);
                }
                return 0;
            }
            errCode = nativeResult;
            return 1;
        }
    }
}
