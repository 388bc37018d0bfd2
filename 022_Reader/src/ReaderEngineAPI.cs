using Reader;
using System;

namespace Reader
{
    /// <summary>
    /// This is a static wrapper over native reader calls. Return conventions differ by method, some
    /// using 0 and some using 1 for success, but each failure path stores the native result for
    /// GetErrorCode. The shared static state makes concurrent calls overwrite each other's error
    /// code.
    /// </summary>
    public class ReaderEngineAPI
    {
        #region System
        /// <summary>
        /// 1D module
        /// </summary>
        public const int ID_MOD_1D = 0x01;
        /// <summary>
        /// 1D_1524 module
        /// </summary>
        public const int ID_MOD_1D_1524 = 0x02;
        /// <summary>
        /// DPM module
        /// </summary>
        public const int ID_MOD_DPM = 0x04;
        /// <summary>
        /// 1D_965 module
        /// </summary>
        public const int ID_MOD_1D_965 = 0x08;
        /// <summary>
        /// UR/Grid2 module
        /// </summary>
        public const int ID_MODE_2D_4600 = 0x10;
        /// <summary>
        /// 1D_25 module
        /// </summary>
        public const int ID_MODE_1D_25 = 0x20; 
        /// <summary>
        /// 2D_4507 module
        /// </summary>
		public const int ID_MOD_2D_4507 = 0x40;
        /// <summary>
        /// 1D_955 module
        /// </summary>
        public const int ID_MOD_1D_955 = 0x80;
        /// <summary>
        /// RFID module
        /// </summary>
        public const int ID_MOD_RFID = 0x100;
        /// <summary>
        /// 2D_4500 module
        /// </summary>
        public const int ID_MOD_2D_4500 = 0x200;
        /// <summary>
        /// 1D_SM1 module
        /// </summary>
        public const int ID_MOD_1D_SM1 = 0x400;
        /// <summary>
        /// 2D_SM2 module
        /// </summary>
        public const int ID_MOD_2D_SM2 = 0x800;
                
        /// <summary>
        /// Constants defined in the file device.h
        /// </summary>
		public const int		DC_READER_BC	= 0x07;
        /// <summary>
        /// Constants defined in the file device.h
        /// </summary>
        public const int        DC_READER_RFID	= 0x20;
        /// <summary>
        /// Constants defined in the file device.h
        /// </summary>
		public const int		ALL_DEVICE		= 0xff;

        /// <summary>
        /// Variable length of command
        /// </summary>
        public const int CMD_MAXLEN = 1024;
        /// <summary>
        /// Variable length of reader data
        /// </summary>
        public const int DATA_MAXLEN = 4096;
        #endregion

        #region RFID
        // sample for using ReadData,WriteData interface
		public const int		READ_UID		= 0x01;
		/// <summary>
		/// These are passed as the read/write mode to the RFID ReadData and WriteData calls.
		/// </summary>
		public const int		READ_DATA		= 0x02;
		
		// sample for using DataOutputSetting interface
		public const int		READ_PARAM		= 0x72;
		/// <summary>
		/// Methods taking rw compare it against READ_PARAM and WRITE_PARAM. Any other value skips
		/// both the encoding step and the decoding step.
		/// </summary>
		public const int		WRITE_PARAM		= 0x77;
        #endregion



        #region API
        /// <summary>
        /// Variable for getting error code
        /// </summary>
        private static int errCode = 0;
        /// <summary>
        /// This holds the raw result of the latest native call. Every public wrapper resets it
        /// together with errCode, so both reflect only the most recent call.
        /// </summary>
        private static int nativeResult = 0;

        /// <summary>
        /// Retrieves the the error code of last operation. If the call to this function succeeds, the return value is the error code of last operation, or 0 if the last operator is success. Call this method near the error position.
        /// </summary>
        /// <returns>If the call succeeds, the return value is the error code
        ///     of last operation, or 0 if the last operator is success.</returns>
        public static int GetErrorCode()
        {
            // errCode is reset to 0 at the start of each wrapper except Prefix_Suffix, so this
            // must be read before the next call.
            return errCode;
        }

        /// <summary>
        /// This method is used to format string
        /// </summary>
        /// <param name="gstr"></param>
        static void getsubstring(ref string gstr)
        {
            for (int i = 0; i < gstr.Length; ++i)
            {
                // This cuts the string at its first embedded NUL, so text after a terminator in a
                // fixed native buffer is discarded. If no NUL is found, the string is left as is.
                if (gstr.Substring(i, 1) == "\0")
                {
                    gstr = gstr.Substring(0, i);
                    break;
                }
            }
        }

        /// <summary>
        /// This method is used to convert the byte array to string.
        /// </summary>
        /// <param name="byteTemp">the byte array to be converted </param>
        /// <returns></returns>
        private static string Byte2String(byte[] byteTemp)
        {
            // Every zero byte is removed wherever it occurs, so wide text returned by the reader
            // collapses into narrow characters. For example, "]Q1" stored as 5D 00 51 00 31 00
            // reads back as "]Q1".
            string str = System.Text.Encoding.Default.GetString(byteTemp, 0, byteTemp.Length);
            str = str.Replace("\0", "");
            return str;
        }

        /// <summary>
        /// This method is used to convert the string to byte array.
        /// </summary>
        /// <param name="stringTemp"> the string to be converted</param>
        /// <returns> byte array </returns>
        private static byte[] String2Byte(string stringTemp)
        {
            byte[] buf = new byte[100];
            buf = System.Text.Encoding.Default.GetBytes(stringTemp);

            // convert the byte array to be the type of the wideChar 
            byte[] newbuf = new byte[(buf.Length * 2) + 2];
            for (int i = 0; i < buf.Length; i++)
            {
                newbuf[i * 2] = buf[i];
                newbuf[i * 2 + 1] = 0;
            }
            return newbuf;
        }

        /// <summary>
        /// This method is used to convert ASCII Table to String.
        /// </summary>
        /// <param name="byteTemp"> the byte array to be converted</param>
        /// <returns>byte array</returns>
        static string ASCIITable2String(byte[] byteTemp)
        {
            string s = string.Empty;
            s = BitConverter.ToString(byteTemp);
            // BitConverter yields "41-42-00-00" for {0x41,0x42,0,0}. Removing "-00" drops every
            // zero byte except a leading one, which has no dash before it. Removing the dashes
            // then gives "4142".
            s = s.Replace("-00", "");
            s = s.Replace("-", "");
            return s;
        }


        /// <summary>
        /// This method is used to convert ASCII Table to String.
        /// </summary>
        /// <param name="stringTemp"> the string to be converted</param>
        /// <returns>byte array</returns>
        static byte[] String2ASCIITable(string stringTemp)
        {
            // An empty string becomes "00", so writing an empty prefix or suffix still sends a
            // one-byte buffer holding zero rather than a zero-length array.
            if (stringTemp == "")
                stringTemp = "00";

            // remove '0' 
            if (stringTemp.Length > 2
                && stringTemp[0] == '0' && stringTemp[1] == '0')
            {
                string s = string.Empty;
                for (int i = 2; i < stringTemp.Length; i++)
                {
                    s += stringTemp[i];
                }
                stringTemp = s;
            }


            // Each output byte takes two hex characters, so an odd trailing character is dropped;
            // "414" gives one byte, 0x41.
            byte[] buff = new byte[stringTemp.Length / 2];
            for (int i = 0; i < stringTemp.Length / 2; i++)
            {
                String temp = stringTemp.Substring(i * 2, 2);
                // The radix passed here is ID_MODE_2D_4600, whose value is 0x10, so each
                // two-character pair is parsed as hexadecimal; "0D" becomes 13. Characters that
                // are not hex digits make Convert throw FormatException.
                buff[i] = (byte)Convert.ToInt32(temp, ReaderEngineAPI.ID_MODE_2D_4600);
            }
            return buff;
        }

        /// <summary>
        /// Retrieves the the version of .NET DLL
        /// </summary>
        /// <param name="dNetVer">the version of .NET DLL</param>
        /// <returns></returns>
        public static int GetNETDLLVersion(ref string dNetVer)
        {
            // This is a fixed string, and the method always returns 0 without calling native code.
            dNetVer = "1.0.0.8";
            return (0);
        }

        /// <summary>
        /// Retrieves the the version of Reader DLL
        /// </summary>
        /// <param name="version">the version of Reader DLL</param>
        /// <returns></returns>
        public static int GetDllVer(ref string version)
        {
            errCode = 0;
            nativeResult = 0;
            byte[] tmpVer = new byte[30];
            nativeResult = NativeDll._ReaderEngineAPI.GetDllVer(tmpVer, tmpVer.Length);
            if (nativeResult == 0)
            {
                // The whole 30-byte buffer is decoded, and getsubstring then trims it at the first
                // NUL.
                version = System.Text.Encoding.ASCII.GetString(tmpVer, 0, tmpVer.Length);
                getsubstring(ref version);
                return 0;
            }
            else
            {
                errCode = nativeResult;
                return 1;
            }
        }

        /// <summary>
        /// Intializes Reader module. You  need call IntialReader() before calling any method,
        /// such as SetActiveDevice,GetDecodeData
        /// And Return 0 if successful.
        /// Otherwise If the call failed,the value is 1.Call the method
        /// GetErrorCode to get the cause for the failure.
        /// </summary>
        /// <returns></returns>
        public static int InitReader()
        {
            errCode = 0;
            nativeResult = 0;
            // Success here is a native result of 0, and the method returns 0. Any other value is
            // stored as the error and 1 is returned.
            nativeResult = NativeDll._ReaderEngineAPI.InitReaderForNet();
            if (nativeResult == 0)
                return 0;
            else
            {
                errCode = nativeResult;
                return 1;
            }
        }

        /// <summary>
        /// Releases the Reader module
        /// </summary>
        /// <returns></returns>
        public static int DeInitReader()
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._ReaderEngineAPI.ReleaseReader();
            // Here a native result of 1 means success and is returned as 1. Any other value is
            // stored in errCode and 0 is returned.
            if (nativeResult == 1)
                return 1;
            else
            {
                errCode = nativeResult;
                return 0;
            }
        }

        /// <summary>
        /// Retrieves decoded data of the  barcode information,
        /// Include 1D and 2D module. if the call succeeds, the return value is 1.
        /// Otherwise If the call failed,the value is 0. Call the method GetErrorCode to get the cause for the failure.
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="bufSize"></param>
        /// <returns></returns>
        public static int GetDecodeData(ref string buf, int bufSize)
        {
            errCode = 0;
            nativeResult = 0;
            int i = 0;
            byte[] tmpBuf = new byte[bufSize];
            nativeResult = NativeDll._ReaderEngineAPI.GetDecodeData(tmpBuf, bufSize);
            // A positive result is the byte count. Zero or a negative value is stored in errCode
            // and 0 is returned.
            if (nativeResult > 0)
            {
                // The copy is one byte longer than the count read, so the last byte stays zero and
                // acts as the terminator that ConvertByteToWideChar relies on.
                byte[] byteData = new byte[nativeResult + 1];
                for (i = 0; i < nativeResult; i++)
                {
                    byteData[i] = tmpBuf[i];
                }
                ConvertByteToWideChar(byteData, ref buf);
                return 1;
            }
            else
            {
                errCode = nativeResult;
                return 0;
            }
        }

        /// <summary>
        /// Retrieves the the product type of reader
        /// Return the reader type if successful. Otherwise if the call failed, the value is 0.
        /// </summary>
        /// <returns>Reader Type</returns>
        public static int GetReaderType()
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._ReaderEngineAPI.GetReaderType();
            if (nativeResult > 0)
            {
                return nativeResult;
            }
            else
            {
                errCode = nativeResult;
                return 0;
            }
        }


        /// <summary>
        /// Retrieves the reading mode of decoder which is  barcode module or RFID module
        /// </summary>
        /// <returns></returns>
        public static int GetActiveDevice()
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._ReaderEngineAPI.GetActiveDevice();
            if (nativeResult > 0)
            {
                return nativeResult;
            }
            else
            {
                errCode = nativeResult;
                return 0;
            }
        }

        /// <summary>
        /// Turns to be barcode module or RFID module by the specific mode value
        /// </summary>
        /// <param name="actDC">specific read mode, e.g. barcode module or RFID module</param>
        /// <returns></returns>
        public static int SetActiveDevice(int actDC)
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._ReaderEngineAPI.SetActiveDevice(actDC);
            // A native 1 is success and is returned as 1. Other values go to errCode and the
            // method returns 0.
            if (nativeResult == 1)
                return 1;
            else
            {
                errCode = nativeResult;
                return 0;
            }
        }


        /// <summary>
        /// Sets parameters of the Reader module to be default by readerType
        /// </summary>
        /// <param name="readerType">ID_MOD_XXX</param>
        /// <returns></returns>
        public static int ResetReaderToDefault(int readerType)
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._ReaderEngineAPI.ResetReaderToDefault(readerType);
            // This overload maps a native 1 to 0 for success and anything else to 1 with errCode
            // set, which is the reverse of SetActiveDevice.
            if (nativeResult == 1)
                return 0;
            else
            {
                errCode = nativeResult;
                return 1;
            }
        }

        /// <summary>
        /// Retrieves decoded data of barcode in specific time.
        /// Include 1D and 2D module. if the call succeeds,
        /// the return value is 1. Otherwise If the call failed, the value is 0.
        /// Call the method GetErrorCode to get the cause for the failure.
        /// </summary>
        /// <param name="codeType"> To receive the decoder type. </param>
        /// <param name="outBuf"> To receive the barcode information decoded by the reader module.</param>
        /// <param name="bufSize"> Specifies the maximum number of characters that can be copied to the receive buffer pointed to by outBuf, including the terminating null character of the string. </param>
        /// <param name="timeout"> the value of timing is valid, in seconds.  </param>
        /// <returns></returns>
        public static int ReadBarcodeData(ref int codeType, ref string outBuf, int bufSize, int timeout)
        {
            errCode = 0;
            nativeResult = 0;
            int i = 0;
            byte[] tmpOutBuf = new byte[bufSize];
            nativeResult = NativeDll._ReaderEngineAPI.ReadBarcodeData(ref codeType, tmpOutBuf, bufSize, timeout);
            if (nativeResult > 0)
            {
                // This is one byte longer than the data for the same reason as in GetDecodeData:
                // the trailing zero is dropped later by ConvertByteToWideChar.
                byte[] outData = new byte[nativeResult + 1];
                for (i = 0; i < nativeResult; i++)
                {
                    outData[i] = tmpOutBuf[i];
                }
                ConvertByteToWideChar(outData, ref outBuf);
                return 1;
            }
            else
            {
                errCode = nativeResult;
                return 0;
            }
        }

        /// <summary>
        /// Sets a wave file to notice that decoder reads a barcode successfully.
        /// Turns On or Off beep.
        /// </summary>
        /// <param name="mode"> hold on for this parameters in later. Only set to 0.</param>
        /// <param name="path"> wav file path</param>
        /// <returns></returns>
        public static int Beeper(int mode, string path)
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._ReaderEngineAPI.Beeper(mode, System.Text.Encoding.ASCII.GetBytes(path + "\0"));
            // A native 1 is success. The path is sent as ASCII bytes with a terminating zero added
            // by this wrapper.
            if (nativeResult == 1)
                return 1;
            else
            {
                errCode = nativeResult;
                return 0;
            }
        }

        /// <summary>
        /// Retrieves decoded mode of the decoder module,include 1D module and 2D module.
        /// </summary>
        /// <returns></returns>
        public static int GetDecodeType()
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._ReaderEngineAPI.GetDecodeType();
            if (nativeResult > 0)
            {
                return nativeResult;
            }
            else
            {
                errCode = nativeResult;
                return 0;
            }
        }

        /// <summary>
        /// Fetches resolution image of barcode and save it as bitmap raster format 
        /// to receive decoded mode of the decoder module and the receive buffer pointed to,
        /// Include 1D and 2D module. if the call succeeds, this return value is 1,
        /// Otherwise If the call failed, the return value is 0.
        /// Call the method GetErrorCode to get the cause for the failure
        /// </summary>
        /// <param name="target"> flag as barcode, through decoder module's control mode and decoded type.</param>
        /// <param name="buf"> route parameter</param>
        /// <param name="bufSize"> buffer length of receiving route length</param>
        /// <returns></returns>
        public static int GetOutputRecord(int target, ref string buf, int bufSize)
        {
            errCode = 0;
            nativeResult = 0;
            int i = 0;
            byte[] tmpBuf = new byte[bufSize];
            nativeResult = NativeDll._ReaderEngineAPI.GetOutputRecord(target, tmpBuf, bufSize);
            if (nativeResult > 0)
            {
                // The extra zero byte is the terminator trimmed by ConvertByteToWideChar.
                byte[] byteData = new byte[nativeResult + 1];
                for (i = 0; i < nativeResult; i++)
                {
                    byteData[i] = tmpBuf[i];
                }
                ConvertByteToWideChar(byteData, ref buf);
                return 1;
            }
            else
            {
                errCode = nativeResult;
                return 0;
            }
        }

        /// <summary>
        /// Retrieves Decoder version number
        /// </summary>
        /// <param name="target"> the specific bit for the decoder module parameter</param>
        /// <param name="buf"> to receive decoder version number.</param>
        /// <returns></returns>
        public static int GetDecoderVersion(int target, ref string buf)
        {
            errCode = 0;
            nativeResult = 0;
            // The buffer size comes from ID_MOD_2D_4507, whose value is 0x40, so the native call
            // receives a 64-byte buffer for the version text.
            byte[] tmpBuf = new byte[ID_MOD_2D_4507];
            nativeResult = NativeDll._ReaderEngineAPI.GetDecoderVersion(target, tmpBuf, tmpBuf.Length);
            if (nativeResult == 0)
            {
                // The full 64-byte buffer is decoded and then trimmed at the first NUL.
                buf = System.Text.Encoding.ASCII.GetString(tmpBuf, 0, tmpBuf.Length);
                getsubstring(ref buf);
                return 0;
            }
            else
            {
                errCode = nativeResult;
                return 1;
            }
        }

        /// <summary>
        /// Convert byte array to wide char string
        /// </summary>
        /// <param name="input">byte array to be converted</param>
        /// <param name="output">the converted string of wide char</param>
        /// <returns></returns>
        private static int ConvertByteToWideChar(byte[] input, ref string output)
        {
            errCode = 0;
            nativeResult = 0;
            char[] buf = new char[input.Length];
            // Code page 0 and flag 1 are passed straight to the native MultiByteToWideChar, with
            // buf as the receiving buffer sized to input.Length characters. A result of 0 or less
            // is stored as the error code.
            nativeResult = NativeDll._ReaderEngineAPI.MultiByteToWideChar(0u, 1u, input, input.Length, buf, buf.Length);
            if (nativeResult > 0)
            {
                // The input array carries one extra zero byte, so the converted count includes
                // that terminator and nativeResult - 1 removes it. For example, 5 data bytes are sent as 6,
                // the call returns 6, and 5 characters are kept.
                output = new string(buf, 0, nativeResult - 1);
                return 1;
            }
            else
            {
                errCode = nativeResult;
                return 0;
            }
        }

        /// <summary>
        /// Gets to set output data format parameters of the decoder
        /// </summary>
        /// <param name="rw"> flag of mode,set to be READ_PARAM or WRITE_PARAM</param>
        /// <param name="enableKeyboardEmulation">input analog keyboard to enable </param>
        /// <param name="autoEnterWay">decoder mode enabled by delay interval or decoded successfully </param>
        /// <param name="autoEnterChar"> enter type </param>
        /// <param name="showCodeType">decoded format Is to be shown </param>
        /// <param name="showCodeLen">decoded format length Is to be shown </param>
        /// <param name="prefixCode">decoded format prefix code Is to be shown </param>
        /// <param name="suffixCode">decoded format suffix code Is to be shown</param>
        /// <param name="useDelim">parameter Is to be shown </param>
        /// <returns></returns>
        public static int DataOutputSettingsEx(int rw, ref int enableKeyboardEmulation, ref int autoEnterWay, ref int autoEnterChar, ref int showCodeType, ref int showCodeLen, ref string prefixCode, ref string suffixCode, ref int useDelim)
        {
            errCode = 0;
            nativeResult = 0;
            byte[] tmpPrefix = new byte[CMD_MAXLEN];
            byte[] tmpSuffix = new byte[CMD_MAXLEN];

            if (rw == WRITE_PARAM)
            {
                // Only writes copy text into the 1024-byte buffers, and it is plain ASCII. A
                // string longer than CMD_MAXLEN makes GetBytes throw before the native call.
                System.Text.Encoding.ASCII.GetBytes(prefixCode, 0, prefixCode.Length, tmpPrefix, 0);
                System.Text.Encoding.ASCII.GetBytes(suffixCode, 0, suffixCode.Length, tmpSuffix, 0);
            }
            nativeResult = NativeDll._ReaderEngineAPI.DataOutputSettingsEx(rw, ref enableKeyboardEmulation, ref autoEnterWay, ref autoEnterChar, ref showCodeType, ref showCodeLen, tmpPrefix, tmpPrefix.Length, tmpSuffix, tmpSuffix.Length, ref useDelim);
            if (nativeResult == 0)
            {
                // Prefix and suffix are decoded only on a successful read, and each is cut at its
                // first NUL. On failure the caller's strings are left unchanged.
                if (rw == READ_PARAM)
                {
                    prefixCode = System.Text.Encoding.ASCII.GetString(tmpPrefix, 0, tmpPrefix.Length);
                    getsubstring(ref prefixCode);

                    suffixCode = System.Text.Encoding.ASCII.GetString(tmpSuffix, 0, tmpSuffix.Length);
                    getsubstring(ref suffixCode);
                }
                return 0;
            }
            else
            {
                errCode = nativeResult;
                return 1;
            }
        }

        /// <summary>
        /// Decides to be 1D module or 2D module,return 0 if successful,otherwise call GetErrorCode to get the cause for the failure.
        /// </summary>
        /// <returns></returns>
        public static int GetActiveBcReader()
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._ReaderEngineAPI.GetActiveBcReader();
            if (nativeResult == 0)
                return 0;
            else
            {
                errCode = nativeResult;
                return 1;
            }
        }

        /// <summary>
        /// Turns to be 1D module or 2D module,TRUE for 1D module,FALSE for 2D module
        /// Return 0 if successful,otherwise call GetErrorCode to get the cause for the failure.
        /// </summary>
        /// <param name="target"> either TRUE or FALSE</param>
        /// <returns></returns>
        public static int SetActiveBcReader(bool target)
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._ReaderEngineAPI.SetActiveBcReader(target);
            if (nativeResult == 0)
                return 0;
            else
            {
                errCode = nativeResult;
                return 1;
            }
        }

        /// <summary>
        /// Obtain reader module handle, return 0 if successful, otherwise call GetErrorCode to get the cause for the failure
        /// <para>must be paired with FreeReaderHandle using.</para>
        /// </summary>
        /// <param name="handle">reader module handle with reference</param>
        /// <returns></returns>
        public static int GetReaderHandle(ref IntPtr handle)
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._ReaderEngineAPI.GetReaderHandle(ref handle);
            if (nativeResult == 0)
                return 0;
            else
            {
                errCode = nativeResult;
                return 1;
            }
        }

        /// <summary>
        /// Free module reader handle, Return 0 if successful,otherwise call GetErrorCode to get the cause for the failure
        /// <para>must be paired with the GetReaderHandle using</para>
        /// </summary>
        /// <param name="handle">module reader handle</param>
        /// <returns></returns>
        public static int FreeReaderHandle(ref IntPtr handle)
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._ReaderEngineAPI.FreeReaderHandle(ref handle);
            if (nativeResult == 0)
                return 0;
            else
            {
                errCode = nativeResult;
                return 1;
            }
        }

        /// <summary>
        /// Get the reader type. If the call fails, the value is 0; call GetErrorCode to get the cause for the failure.
        /// </summary>
        /// <returns></returns>
        public static int GetBcReaderType()
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._ReaderEngineAPI.GetBcReaderType();
            if (nativeResult > 0)
            {
                return nativeResult;
            }
            else
            {
                errCode = nativeResult;
                return 0;
            }
        }

        /// <summary>
        /// get reader type string
        /// </summary>
        /// <param name="pBuffer">Save reader type string</param>
        /// <param name="iBufLen">length of pBuffer buffer</param>
        /// <returns>0  success
        ///          1  fail</returns>
        public static int GetReaderTypeString(string pBuffer, int iBufLen)
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._ReaderEngineAPI.GetReaderTypeString(pBuffer, iBufLen);
            // Only a positive native result counts as success, which this method returns as 0.
            if (nativeResult > 0)
            {
                return 0;
            }
            else
            {
                errCode = nativeResult;
                return 1;
            }
        }

        /// <summary>
        /// Resets reader's setup to factory default.
        /// </summary>
        /// <returns></returns>
        public static int ResetReaderToDefault()
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._ReaderEngineAPI.ResetReaderToDefault();
            // Like the overload taking a reader type, a native 1 means success and is reported as
            // 0.
            if (nativeResult == 1)
                return 0;
            else
            {
                errCode = nativeResult;
                return 1;
            }
        }

        /// <summary>
        /// Sets separator of GS1-128(EAN-128)
        /// </summary>
        /// <param name="rw">Specifies the value by READ_PARAM or WRITE_PARAM.
        /// <para>Flag of mode,READ_PARAM stands for getting the state of enabling or disabling, and WRITE_PARM stands for setting the state of enabling or disabling</para>
        /// </param>
        /// <param name="enable">0 - disable, 1 - enable
        /// <para>GS1-128 parsing enabled or disabled separator</para>
        /// </param>
        /// <param name="separator">Options:
        /// <para>0 - &lt;GS&gt;</para>
        /// <para>1 - &lt;FNC1&gt;</para>
        /// <para>2 - All five symbologies, e.g. Code128/EAN128, GS1 Databar, GS1 Databar Coupon, GS1 Databar Composite and EAN13 Composite(It supports GS character, only for Hand-Held)</para>
        /// </param>
        /// <returns></returns>
        public static int SeparatorEan128(int rw, ref int enable, ref int separator)
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._ReaderEngineAPI.SeparatorEan128(rw, ref enable, ref separator);
            // A native 0 is success and is returned as 0, and any other value is stored as the
            // error and 1 is returned.
            if (nativeResult == 0)
                return 0;
            else
            {
                errCode = nativeResult;
                return 1;
            }
        }

        /// <summary>
        /// Sets codeID
        /// </summary>
        /// <param name="rw">Specifies the value by READ_PARAM or WRITE_PARAM.
        /// <para>Flag of mode,READ_PARAM stands for getting the state of enabling or disabling, and WRITE_PARM stands for setting the state of enabling or disabling/Type</para>
        /// </param>
        /// <param name="pListType">set DEF_TYPE_TAG=3 </param>
        /// <param name="pCodeId">codeID：convert char to TCHAR. 
        /// For example : 
        ///  wchar_t	temp_b[30];
        /// <para>	wcscpy(temp_b,_T("]Q1"));</para>
        /// <para>	CEDDMDataToForm::CodeIdSettings(READ_PARAM,DEF_TYPE_TAG,temp_b);</para>
        /// </param>
        /// <returns>1 if successful, otherwise 0</returns>
        public static int CustomizeCodeIdSet(int rw, ref int pListType, ref string pCodeId)
        {
            errCode = 0;
            nativeResult = 0;
            // This 260-byte buffer is used as is only for reads. A write replaces it with the
            // widened form of pCodeId from String2Byte.
            byte[] tmpCodeId = new byte[260];
            // Only writes encode pCodeId; in read mode the input value is ignored.
            if (rw == WRITE_PARAM)
            {
                tmpCodeId = String2Byte(pCodeId);
            }
            nativeResult = NativeDll._ReaderEngineAPI.CustomizeCodeIdSet(rw, ref pListType, tmpCodeId);
            // In read mode the buffer is converted back whatever the native result, so pCodeId is
            // overwritten even when the call fails.
            if (rw == READ_PARAM)
            {
                pCodeId = Byte2String(tmpCodeId);
            }
            // A native 1 is success and is returned as 1, and any other value is stored as the
            // error.
            if (nativeResult == 1)
                return 1;
            else
            {
                errCode = nativeResult;
                return 0;
            }
        }

        /// <summary>
        /// Sets length of code
        /// </summary>
        /// <param name="rw">Specifies the value by READ_PARAM or WRITE_PARAM.
        /// <para>Flag of mode,READ_PARAM stands for getting the state of enabling or disabling, and WRITE_PARM stands for setting the state of enabling or disabling</para>
        /// </param>
        /// <param name="iCodeType">code type</param>
        /// <param name="iLength1">Length of message body in Macro PDF.  iLength2 keep the same as iLength1</param>
        /// <param name="iLength2">Length of message body in Macro PDF.  iLength2 keep the same as iLength1</param>
        /// <returns></returns>
        public static int CodeLength(int rw, int iCodeType, ref int iLength1, ref int iLength2)
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._ReaderEngineAPI.CodeLength(rw, iCodeType, ref iLength1, ref iLength2);
            if (nativeResult == 0)
                return 0;
            else
            {
                errCode = nativeResult;
                return 1;
            }
        }
        
        /// <summary>
        /// Sets read preferance of the reader
        /// <para>Users can define the reading mode for 'set all one time' function like preferences by this function.</para>
        /// </summary>
        /// <param name="rw">read or write, set READ_PARAM or WRITE_PARAM value, READ_PARAM to get current setting, and WRITE_PARAM to set.</param>
        /// <param name="param">Parameters controlling the mode preference function(see to UserPreferencesParameters).</param>
        /// <returns></returns>
        public static int UserPreferences_Extend(int rw, ref UserPreferencesParameters param)
        {
             errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._ReaderEngineAPI.UserPreferences_Extend(rw, ref param);
            if (nativeResult == 0)
                return 0;
            else
            {
                errCode = nativeResult;
                return 1;
            }
        }

        /// <summary>
        /// Sets prefix/suffix code.
        /// </summary>
        /// <param name="rw">Read or write, use READ_PARAM or WRITE_PARAM.</param>
        /// <param name="iCodeType">Barcode type</param>
        /// <param name="prefixCode">string value for prefix code setting, use standard ASCII table.</param>
        /// <param name="suffixCode">string value for suffix code setting, use standard ASCII table.</param>
        /// <returns></returns>
        public static int Prefix_Suffix(int rw, int iCodeType, ref string prefixCode, ref string suffixCode)
        {
            int iRet = 0;

            // These 20-byte buffers are sent for reads. Writes replace them with arrays sized by
            // String2ASCIITable, so the lengths passed below follow the encoded text.
            byte[] tmpPrefix = new byte[20];
            byte[] tmpSuffix = new byte[20];

            if (rw == WRITE_PARAM)
            {
                tmpPrefix = String2ASCIITable(prefixCode);
                tmpSuffix = String2ASCIITable(suffixCode);
            }

            iRet = NativeDll._ReaderEngineAPI.Prefix_Suffix(rw, iCodeType, tmpPrefix, tmpPrefix.Length, tmpSuffix, tmpSuffix.Length);
            // This method never touches errCode or nativeResult, so after it fails GetErrorCode still
            // reports the previous call.
            if (iRet == 0)
            {
                if (rw == READ_PARAM)
                {
                    // Read-back values come out as hex digit pairs, such as "0D0A". Writing the
                    // same text back reproduces the same bytes.
                    prefixCode = ASCIITable2String(tmpPrefix);
                    suffixCode = ASCIITable2String(tmpSuffix);
                }
                return 0;
            }
            else
                return 1;
        }

        /// <summary>
        /// Sets Quiet Zone check 
        /// <para>If quiet zone check is enabled, and there is no quiet zone detected, will return decode error</para>
        /// </summary>
        /// <param name="rw">Read or write, use READ_PARAM or WRITE_PARAM.</param>
        /// <param name="iCodeType">Barcode type</param>
        /// <param name="pState">0 - disabled, 1 - enabled</param>
        /// <returns></returns>
        public static int QuietZone(int rw, int iCodeType, ref int pState)
        {
             errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._ReaderEngineAPI.QuietZone(rw, iCodeType, ref pState);
            if (nativeResult == 0)
                return 0;
            else
            {
                errCode = nativeResult;
                return 1;
            }
        }

        /// <summary>
        /// Sets to parse and handle AI types
        /// </summary>
        /// <param name="rw">read or write, READ_PARAM or WRITE_PARAM</param>
        /// <param name="pEnable">enable or disable</param>
        /// <param name="pAIMark1">AI mask1</param>
        /// <param name="pAIMark2">AI mask2</param>
        /// <returns>if the call fails, call GetErrorCode to get the cause for the failure </returns>
        public static int FormattingEan128(int rw, ref int pEnable, ref char pAIMark1, ref char pAIMark2)
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._ReaderEngineAPI.FormattingEan128(rw, ref pEnable, ref pAIMark1, ref pAIMark2);
            if (nativeResult == 0)
                return 0;
            else
            {
                errCode = nativeResult;
                return 1;
            }
        }

        #endregion
        
    }
}
