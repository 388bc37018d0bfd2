/*
 * Wraps the RFIDWM._RfidEngineAPI calls behind one status convention. Most methods return 0 on
 * success and 1 on failure, and keep the callee's raw failure code in the static errCode field
 * that GetErrorCode reports. Every wrapper clears errCode when it starts, so GetErrorCode has to
 * be read straight after the failing call and before any other call. Methods that fetch text
 * allocate a fixed byte buffer, decode it as ASCII or as the default code page, and cut it at the
 * first NUL with getsubstring. Methods that return a length or a type pass positive results
 * straight through, so for them a 1 can mean either a real value or failure.
 */
namespace RFIDTool
{
    using System;
    using System.Text;

    public class RfidEngineAPI
    {
        /// <summary>
        /// Each module identifier is a distinct power of two. ALL_DEVICE (0xff) sets the low eight
        /// bits, which covers every one of them except ID_MOD_MP_RFID (0x100).
        /// </summary>
        public const int ID_MOD_1D = 1;
        public const int ID_MOD_1D_955 = 0x80;
        public const int ID_MOD_1D_ELR = 2;
        public const int ID_MOD_2D = 4;
        public const int ID_MOD_2D_4507 = 0x40;
        public const int ID_MOD_MP_RFID = 0x100;
        public const int ID_MOD_RFID = 0x20;
        public const int ID_MOD_TI_RFID = 0x10;
        public const int ALL_DEVICE = 0xff;
        public const int CMD_MAXLEN = 0x400;
        public const int DATA_MAXLEN = 0x1000;
        public const int DC_READER_BC = 7;
        public const int DC_READER_RFID = 0x20;
        public const int READ_UID = 1;
        public const int READ_DATA = 2;
        /// <summary>
        /// The settings methods in class other compare their rw argument against these same two
        /// literal values.
        /// </summary>
        public const int READ_PARAM = 0x72;
        public const int WRITE_PARAM = 0x77;
        /// <summary>
        /// Passed as the code-page argument to MultiByteToWideChar, where 0 selects the system ANSI
        /// code page.
        /// </summary>
        public const int CP_ACP = 0;
        /// <summary>
        /// Raw code from the last failure. It is shared by every method and reset to 0 at the start
        /// of each wrapper.
        /// </summary>
        private static int errCode;
        private static int returnValue;

        public static int GetErrorCode()
        {
            return errCode;
        }

        /// <summary>
        /// Truncates the string at its first NUL so the padding from a fixed-size buffer is
        /// dropped. For example, "1.2\0\0" becomes "1.2". A string with no NUL, including an empty
        /// string, is left unchanged.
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

        public static int GetNETDLLVersion(ref string dNetVer)
        {
            // Returns a fixed string without calling the native layer, and always reports success.
            dNetVer = "0.0.0.2";
            return 0;
        }

        public static int GetDllVer(ref string version)
        {
            errCode = 0;
            returnValue = 0;
            byte[] buffer = new byte[30];
            // On success the whole 30-byte buffer is decoded and then trimmed. On failure the
            // version argument keeps whatever value the caller passed in.
            returnValue = RFIDWM._RfidEngineAPI.GetDllVer(buffer, buffer.Length);
            if (returnValue == 0)
            {
                version = ASCIIEncoding.ASCII.GetString(buffer, 0, buffer.Length);
                getsubstring(ref version);
                return 0;
            }
            errCode = returnValue;
            return 1;
        }

        public static int GetRfidVersion(ref string version)
        {
            errCode = 0;
            returnValue = 0;
            byte[] buffer = new byte[30];
            // Only the 30-byte buffer is passed here, with no length argument, unlike GetDllVer.
            returnValue = RFIDWM._RfidEngineAPI.GetRfidVersion(buffer);
            if (returnValue == 0)
            {
                version = ASCIIEncoding.ASCII.GetString(buffer, 0, buffer.Length);
                getsubstring(ref version);
                return 0;
            }
            errCode = returnValue;
            return 1;
        }

        public static int InitReader()
        {
            errCode = 0;
            returnValue = 0;
            returnValue = RFIDWM._RfidEngineAPI.InitReader();
            if (returnValue == 0)
            {
                return 0;
            }
            errCode = returnValue;
            return 1;
        }

        public static void DeInitReader()
        {
            // The result of this call is ignored, and errCode is left as it was.
            RFIDWM._RfidEngineAPI.DeInitReader();
        }

        public static int GetRfidReaderType()
        {
            errCode = 0;
            returnValue = 0;
            returnValue = RFIDWM._RfidEngineAPI.GetRfidReaderType();
            // Any positive result is returned as the reader type. Zero or a negative result is
            // stored in errCode and the method returns 1, so a return of 1 may also be a genuine
            // type.
            if (returnValue > 0)
            {
                return returnValue;
            }
            errCode = returnValue;
            return 1;
        }

        public static int GetRfidReaderHandle(ref IntPtr handle)
        {
            errCode = 0;
            returnValue = 0;
            // handle is passed by reference so the callee can fill it in. On failure it holds
            // whatever the callee left in it.
            returnValue = RFIDWM._RfidEngineAPI.GetRfidReaderHandle(ref handle);
            if (returnValue == 0)
            {
                return 0;
            }
            errCode = returnValue;
            return 1;
        }

        public static int FreeRfidReaderHandle(ref IntPtr handle)
        {
            errCode = 0;
            returnValue = 0;
            returnValue = RFIDWM._RfidEngineAPI.FreeRfidReaderHandle(ref handle);
            if (returnValue == 0)
            {
                return 0;
            }
            errCode = returnValue;
            return 1;
        }

        public static bool GetActiveRfidReader()
        {
            errCode = 0;
            bool active = true;
            // The callee's flag is returned directly and always replaces the initial true. errCode
            // is cleared but never set here.
            active = RFIDWM._RfidEngineAPI.GetActiveRfidReader();
            return active;
        }

        public static int SetActiveRfidReader(bool enable)
        {
            errCode = 0;
            returnValue = 0;
            returnValue = RFIDWM._RfidEngineAPI.SetActiveRfidReader(enable);
            if (returnValue == 0)
            {
                return 0;
            }
            errCode = returnValue;
            return 1;
        }

        public static int GetDecodeRfidData(ref string buf)
        {
            errCode = 0;
            returnValue = 0;
            int length = 0;
            byte[] buffer = new byte[0x800];
            length = RFIDWM._RfidEngineAPI.GetDecodeRfidData(buffer, buffer.Length);
            // A length of 0 counts as success here, unlike in GetDecodeRfidUID. The full 2048-byte
            // buffer is decoded with the default code page and trimmed at the first NUL, while the
            // callee's length is returned unchanged.
            if (length >= 0)
            {
                buf = Encoding.Default.GetString(buffer, 0, buffer.Length);
                getsubstring(ref buf);
                return length;
            }
            errCode = length;
            return 1;
        }

        public static int GetDecodeTagType()
        {
            errCode = 0;
            returnValue = 0;
            returnValue = RFIDWM._RfidEngineAPI.GetDecodeTagType();
            if (returnValue > 0)
            {
                return returnValue;
            }
            errCode = returnValue;
            return 1;
        }

        public static int GetDecodeRfidUID(ref string buf)
        {
            errCode = 0;
            returnValue = 0;
            int length = 0;
            byte[] buffer = new byte[0x40];
            length = RFIDWM._RfidEngineAPI.GetDecodeRfidUID(buffer, buffer.Length);
            // The length must be strictly positive to count as success. A result of 0 leaves
            // errCode at 0 and returns 1.
            if (length > 0)
            {
                buf = ASCIIEncoding.ASCII.GetString(buffer, 0, buffer.Length);
                getsubstring(ref buf);
                return length;
            }
            errCode = length;
            return 1;
        }

        public static int ResetReaderToDefault()
        {
            errCode = 0;
            returnValue = 0;
            returnValue = RFIDWM._RfidEngineAPI.ResetReaderToDefault();
            if (returnValue == 0)
            {
                return 0;
            }
            errCode = returnValue;
            return 1;
        }

        public static int WriteRfidData(string data, int startByte, int writeLen, ref int writtenBytes, int timeout, int mode, string loginKey, int loginKeyType)
        {
            errCode = 0;
            returnValue = 0;
            // data is encoded with the default code page and loginKey with ASCII. The length
            // passed on is doubled: for example, writeLen 8 is sent as 16.
            returnValue = RFIDWM._RfidEngineAPI.WriteRfidData(Encoding.Default.GetBytes(data), startByte, writeLen * 2, ref writtenBytes, timeout, mode, ASCIIEncoding.ASCII.GetBytes(loginKey), loginKeyType);
            if (returnValue == 0)
            {
                return 0;
            }
            errCode = returnValue;
            return 1;
        }

        public static int ReadRfidData(int type, ref string readData, int startByte, int readLen, int timeout, string loginKey, int loginKeyType)
        {
            errCode = 0;
            returnValue = 0;
            int length = 0;
            byte[] buffer = new byte[0x800];
            length = RFIDWM._RfidEngineAPI.ReadRfidData(type, buffer, buffer.Length, startByte, readLen, timeout, ASCIIEncoding.ASCII.GetBytes(loginKey), loginKeyType);
            // A result of exactly 1, or any negative result, is treated as failure. Any other
            // value is taken as a byte count: for example, 12 decodes the first 12 bytes without
            // NUL trimming and returns 12. A result of 0 gives an empty string.
            if (length == 1 | length < 0)
            {
                errCode = length;
                return 1;
            }
            readData = Encoding.Default.GetString(buffer, 0, length);
            return length;
        }

        public static int Beeper(int mode, string path)
        {
            errCode = 0;
            returnValue = 0;
            // A NUL is appended to path so the callee receives a terminated string.
            returnValue = RFIDWM._RfidEngineAPI.Beeper(mode, ASCIIEncoding.ASCII.GetBytes(path + "\0"));
            if (returnValue == 0)
            {
                return 0;
            }
            errCode = returnValue;
            return 1;
        }

        public static int ChangeMifareKey(int loginKeyType, int useDefaultKey, int defaultKeyIndex, int targetSector, byte[] loginKey, byte[] newKeyA, byte[] newKeyB, byte[] accessControl)
        {
            errCode = 0;
            returnValue = 0;
            returnValue = RFIDWM._RfidEngineAPI.ChangeMifareKey(loginKeyType, useDefaultKey, defaultKeyIndex, targetSector, loginKey, newKeyA, newKeyB, accessControl);
            if (returnValue == 0)
            {
                return 0;
            }
            errCode = returnValue;
            return 1;
        }

        public static int GetOutputRecord(int target, ref string buf, int bufSize)
        {
            errCode = 0;
            returnValue = 0;
            int index = 0;
            int length = 0;
            byte[] buffer = new byte[bufSize];
            // bufSize is used both to allocate the buffer and as the capacity passed to the
            // callee. A result of 1 or below 0 is a failure.
            length = RFIDWM._RfidEngineAPI.GetOutputRecord(target, buffer, bufSize);
            if (length == 1 | length < 0)
            {
                errCode = length;
                return 1;
            }
            // The copy is one byte longer than the data, and that extra byte stays 0 to act as a
            // trailing NUL. For example, a length of 5 gives a 6-byte record whose last byte is 0.
            byte[] record = new byte[length + 1];
            for (index = 0; index < length; index++)
            {
                record[index] = buffer[index];
            }
            // The conversion's status is not checked here. If the conversion fails, buf keeps its
            // previous value.
            ConvertByteToWideChar(record, ref buf);
            return length;
        }

        /// <summary>
        /// Converts ANSI bytes to UTF-16 through the native MultiByteToWideChar, writing into a
        /// char buffer of input.Length characters.
        /// </summary>
        private static int ConvertByteToWideChar(byte[] input, ref string output)
        {
            errCode = 0;
            returnValue = 0;
            char[] chars = new char[input.Length];
            // The char buffer is as long as the byte input. A result of 1 or below 0 is treated as
            // failure.
            returnValue = RFIDWM._RfidEngineAPI.MultiByteToWideChar(CP_ACP, 0, input, input.Length, chars, chars.Length);
            if (returnValue == 1 | returnValue < 0)
            {
                errCode = returnValue;
                return 1;
            }
            // The last char is dropped because it comes from the trailing zero byte added by
            // GetOutputRecord. For example, 6 input bytes give 6 chars, of which 5 are kept.
            output = new string(chars, 0, returnValue - 1);
            return 0;
        }
    }
}
