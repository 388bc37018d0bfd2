/*
 * Wraps the reader-level native calls of NativeDll._RFIDEngineAPI, turning managed strings into
 * byte buffers for input and native byte buffers into strings for output. Calls that return data
 * copy the positive byte count from a fixed-size scratch array into a new array one byte longer,
 * so that its last byte is zero. They pass that array to ConvertByteToWideChar, which decodes it
 * with the system code page and drops the final character. Version strings are instead decoded as
 * ASCII and cut at the first zero by getsubstring. Return conventions differ by method: some
 * return the native code, others return 1 on failure and keep the detailed code for GetErrorCode.
 */
namespace RfidReader
{
    using System;
    using System.Text;

    /// <summary>
    /// Static facade over the native reader library. Each call clears errCode and nativeResult first, so
    /// GetErrorCode only reports the most recent call, and the shared static state makes concurrent
    /// calls from several threads overwrite each other's codes.
    /// </summary>
    public class RFIDEngineAPI
    {
        public const int ALL_DEVICE = 0xff;
        /// <summary>
        /// 1024-byte size of GetDecodeRfidData's scratch array.
        /// </summary>
        public const int CMD_MAXLEN = 0x400;
        /// <summary>
        /// Code page for MultiByteToWideChar; 0 selects the system's ANSI code page.
        /// </summary>
        public const int CP_ACP = 0;
        /// <summary>
        /// 4096-byte size of the read and login-key arrays in ReadRfidData.
        /// </summary>
        public const int DATA_MAXLEN = 0x1000;
        public const int DC_READER_BC = 7;
        public const int DC_READER_RFID = 0x20;
        public const int ID_MOD_1D = 1;
        public const int ID_MOD_1D_955 = 0x80;
        public const int ID_MOD_1D_ELR = 2;
        public const int ID_MOD_2D = 4;
        public const int ID_MOD_2D_4507 = 0x40;
        public const int ID_MOD_MP_RFID = 0x100;
        public const int ID_MOD_RFID = 0x20;
        public const int ID_MOD_TI_RFID = 0x10;
        public const int READ_DATA = 2;
        /// <summary>
        /// READ_PARAM and WRITE_PARAM are the rw selectors that the settings methods of other test.
        /// </summary>
        public const int READ_PARAM = 0x72;
        public const int READ_UID = 1;
        public const int WRITE_PARAM = 0x77;
        /// <summary>
        /// Native code of the last failure; methods that return only 1 on failure leave their real
        /// code here alone.
        /// </summary>
        private static int errCode = 0;
        private static int nativeResult = 0;

        /// <summary>
        /// Cuts gstr at its first NUL character and leaves it as is when there is none; for
        /// example, 1.2 followed by two NULs becomes 1.2.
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
        /// Returns 1 and sets output on success, or returns 0 with the native result in errCode and
        /// output left unchanged. It also rewrites the shared nativeResult, which its callers then
        /// return.
        /// </summary>
        private static int ConvertByteToWideChar(byte[] input, ref string output)
        {
            errCode = 0;
            nativeResult = 0;
            // The output buffer holds one character per input byte, so the native call can
            // produce at most input.Length characters.
            char[] chArray1 = new char[input.Length];
            nativeResult = NativeDll._RFIDEngineAPI.MultiByteToWideChar(CP_ACP, 1, input, input.Length, chArray1, chArray1.Length);
            if (nativeResult <= 0)
            {
                errCode = nativeResult;
                return 0;
            }
            // Example: a 5-byte input of four bytes plus a zero returns 5, and the first 4
            // characters are kept.
            output = new string(chArray1, 0, nativeResult - 1);
            return 1;
        }

        public static int Beeper(int mode, string path)
        {
            errCode = 0;
            nativeResult = 0;
            // One byte longer than path, so the last byte stays zero and terminates the string;
            // ASCII encoding turns non-ASCII characters into '?', and a null path throws before
            // the native call.
            byte[] buffer1 = new byte[path.Length + 1];
            Encoding.ASCII.GetBytes(path, 0, path.Length, buffer1, 0);
            nativeResult = NativeDll._RFIDEngineAPI.Beeper(mode, buffer1);
            if (nativeResult == 0)
            {
                return 0;
            }
            errCode = nativeResult;
            return nativeResult;
        }

        public static int GetErrorCode()
        {
            return errCode;
        }

        /// <summary>
        /// Reports a fixed version for this managed layer without calling native code, always
        /// returning 0.
        /// </summary>
        public static int GetNETDLLVersion(ref string dNetVer)
        {
            dNetVer = "1.0.0.7";
            return 0;
        }

        public static int InitReader()
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._RFIDEngineAPI.InitReader();
            if (nativeResult == 0)
            {
                return 0;
            }
            errCode = nativeResult;
            return nativeResult;
        }

        /// <summary>
        /// Unlike InitReader, a failure returns 1 and only errCode keeps the native code;
        /// ResetReaderToDefault, GetDllVer, GetRfidVersion and ChangeMifareKey use the same 0-or-1
        /// convention.
        /// </summary>
        public static int DeInitReader()
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._RFIDEngineAPI.DeInitReader();
            if (nativeResult == 0)
            {
                return 0;
            }
            errCode = nativeResult;
            return 1;
        }

        public static int GetDecodeRfidData(ref string buf)
        {
            errCode = 0;
            nativeResult = 0;
            byte[] buffer1 = new byte[CMD_MAXLEN];
            nativeResult = NativeDll._RFIDEngineAPI.GetDecodeRfidData(buffer1, buffer1.Length);
            if (nativeResult <= 0)
            {
                errCode = nativeResult;
                return nativeResult;
            }
            // One byte longer than the data and left zero; ConvertByteToWideChar then drops that
            // byte as the last character.
            byte[] buffer2 = new byte[nativeResult + 1];
            int num1 = 0;
            while (num1 < nativeResult)
            {
                buffer2[num1] = buffer1[num1];
                num1++;
            }
            ConvertByteToWideChar(buffer2, ref buf);
            // nativeResult now holds the character count left by ConvertByteToWideChar, not the
            // byte count; for example, 4 bytes read give a 5-byte array and, when each byte maps
            // to one character, a return of 5.
            return nativeResult;
        }

        public static int GetDecodeRfidUID(ref string buf)
        {
            errCode = 0;
            nativeResult = 0;
            // 100-byte scratch array for the UID; the native side is told its full length.
            byte[] buffer1 = new byte[100];
            nativeResult = NativeDll._RFIDEngineAPI.GetDecodeRfidUID(buffer1, buffer1.Length);
            if (nativeResult <= 0)
            {
                errCode = nativeResult;
                return nativeResult;
            }
            byte[] buffer2 = new byte[nativeResult + 1];
            int num1 = 0;
            while (num1 < nativeResult)
            {
                buffer2[num1] = buffer1[num1];
                num1++;
            }
            ConvertByteToWideChar(buffer2, ref buf);
            // Returns the conversion's count, as in GetDecodeRfidData.
            return nativeResult;
        }

        public static int GetDecodeTagType()
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._RFIDEngineAPI.GetDecodeTagType();
            // Any positive value is returned as the tag type; zero or below is returned too but is
            // also kept in errCode.
            if (nativeResult > 0)
            {
                return nativeResult;
            }
            errCode = nativeResult;
            return nativeResult;
        }

        public static int GetDllVer(ref string buf)
        {
            errCode = 0;
            nativeResult = 0;
            byte[] buffer1 = new byte[30];
            nativeResult = NativeDll._RFIDEngineAPI.GetDllVer(buffer1, buffer1.Length);
            if (nativeResult == 0)
            {
                // All 30 bytes are decoded, and getsubstring then cuts the text at the first zero
                // byte.
                buf = Encoding.ASCII.GetString(buffer1, 0, buffer1.Length);
                getsubstring(ref buf);
                return 0;
            }
            errCode = nativeResult;
            return 1;
        }

        public static int GetRFIDReaderHandle(ref IntPtr handle)
        {
            errCode = 0;
            nativeResult = 0;
            // The caller's IntPtr goes through by reference, so the native code can write straight
            // into the caller's variable.
            nativeResult = NativeDll._RFIDEngineAPI.GetRFIDReaderHandle(ref handle);
            if (nativeResult == 0)
            {
                return 0;
            }
            errCode = nativeResult;
            return nativeResult;
        }

        public static int FreeRFIDReaderHandle(ref IntPtr handle)
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._RFIDEngineAPI.FreeRFIDReaderHandle(ref handle);
            if (nativeResult == 0)
            {
                return 0;
            }
            errCode = nativeResult;
            return nativeResult;
        }

        public static int ResetReaderToDefault()
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._RFIDEngineAPI.ResetReaderToDefault();
            if (nativeResult == 0)
            {
                return 0;
            }
            errCode = nativeResult;
            return 1;
        }

        /// <summary>
        /// Clears errCode but not nativeResult and has no error path, so GetErrorCode reads 0 after
        /// it.
        /// </summary>
        public static bool GetActiveRfidReader()
        {
            errCode = 0;
            return NativeDll._RFIDEngineAPI.GetActiveRfidReader();
        }

        public static int SetActiveRfidReader(bool enable)
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._RFIDEngineAPI.SetActiveRfidReader(enable);
            if (nativeResult == 0)
            {
                return 0;
            }
            errCode = nativeResult;
            return nativeResult;
        }

        public static int GetOutputRecord(int target, ref string buf, int bufSize)
        {
            errCode = 0;
            nativeResult = 0;
            byte[] buffer1 = new byte[100];
            // The native call always receives DC_READER_RFID and the scratch array's own length,
            // whatever target and bufSize hold; on success it returns 0, not a count, and buf
            // holds the converted text.
            nativeResult = NativeDll._RFIDEngineAPI.GetOutputRecord(DC_READER_RFID, buffer1, buffer1.Length);
            if (nativeResult <= 0)
            {
                errCode = nativeResult;
                return nativeResult;
            }
            byte[] buffer2 = new byte[nativeResult + 1];
            int num1 = 0;
            while (num1 < nativeResult)
            {
                buffer2[num1] = buffer1[num1];
                num1++;
            }
            ConvertByteToWideChar(buffer2, ref buf);
            return 0;
        }

        /// <summary>
        /// Returns the native value as is and never copies it to errCode.
        /// </summary>
        public static int GetRfidReaderType()
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._RFIDEngineAPI.GetRfidReaderType();
            return nativeResult;
        }

        public static int GetRfidVersion(ref string szVersion)
        {
            errCode = 0;
            nativeResult = 0;
            byte[] buffer1 = new byte[30];
            // The native side gets no length, so the 30-byte array is all the room it has.
            nativeResult = NativeDll._RFIDEngineAPI.GetRfidVersion(buffer1);
            if (nativeResult == 0)
            {
                szVersion = Encoding.ASCII.GetString(buffer1, 0, buffer1.Length);
                getsubstring(ref szVersion);
                return 0;
            }
            errCode = nativeResult;
            return 1;
        }

        public static int ReadRfidData(int nType, ref string buf, int nStart, int nLen, int nTimeout, string loginKey, int loginKeyType)
        {
            errCode = 0;
            nativeResult = 0;
            byte[] buffer1 = new byte[DATA_MAXLEN];
            byte[] buffer2 = new byte[DATA_MAXLEN];
            // A null loginKey leaves the 4096-byte key array zeroed; otherwise its UTF-8 bytes
            // fill the start, and a key whose encoding exceeds 4096 bytes throws.
            if (loginKey != null)
            {
                Encoding.UTF8.GetBytes(loginKey, 0, loginKey.Length, buffer2, 0);
            }
            nativeResult = NativeDll._RFIDEngineAPI.ReadRfidData(nType, buffer1, buffer1.Length, nStart, nLen, nTimeout, buffer2, loginKeyType);
            if (nativeResult <= 0)
            {
                errCode = nativeResult;
                return nativeResult;
            }
            byte[] buffer3 = new byte[nativeResult + 1];
            int num1 = 0;
            while (num1 < nativeResult)
            {
                buffer3[num1] = buffer1[num1];
                num1++;
            }
            ConvertByteToWideChar(buffer3, ref buf);
            // As in GetDecodeRfidData, the return is the conversion's character count.
            return nativeResult;
        }

        public static int WriteRfidData(string targetData, int nStart, int nLen, ref int nWritten, int nTimeout, int nMode, string loginKey, int loginKeyType)
        {
            errCode = 0;
            nativeResult = 0;
            byte[] buffer1 = new byte[DATA_MAXLEN];
            byte[] buffer2 = new byte[DATA_MAXLEN];
            // GetBytes returns a new array sized to the encoded text, replacing the preallocated
            // one, and adds no terminating zero; a null targetData or loginKey throws
            // ArgumentNullException, whereas ReadRfidData accepts a null key.
            buffer1 = Encoding.UTF8.GetBytes(targetData);
            buffer2 = Encoding.UTF8.GetBytes(loginKey);
            nativeResult = NativeDll._RFIDEngineAPI.WriteRfidData(buffer1, nStart, nLen, ref nWritten, nTimeout, nMode, buffer2, loginKeyType);
            if (nativeResult == 0)
            {
                return 0;
            }
            errCode = nativeResult;
            return nativeResult;
        }

        public static int ChangeMifareKey(int loginKeyType, int useDefaultKey, int defaultKeyIndex, int targetSector, byte[] loginKey, byte[] newKeyA, byte[] newKeyB, byte[] accessControl)
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._RFIDEngineAPI.ChangeMifareKey(loginKeyType, useDefaultKey, defaultKeyIndex, targetSector, loginKey, newKeyA, newKeyB, accessControl);
            if (nativeResult == 0)
            {
                return 0;
            }
            errCode = nativeResult;
            return 1;
        }
    }
}
