/*
 * Wraps a native reader driver library in static methods that each return one status code. The
 * code is 0 on success, or a positive type, length or code where the driver reports one; it is 1
 * when the driver call fails, -1 when the library or the named export cannot be found, and -2 when
 * any exception is thrown. Each wrapper first probes the library at
 * NativeDll.process.ReaderDllPath for its export name, then calls through
 * NativeDll._ReaderEngineAPI and keeps a failing driver code in the static errCode for
 * GetErrorCode. Private helpers turn the byte buffers the driver fills into strings with the ANSI
 * code page, or into and out of hex text. Because errCode, returnValue and nativeResult are static
 * and shared by every method, read GetErrorCode before the next wrapper call, and expect
 * concurrent calls on several threads to overwrite one another's state.
 */
using System;
using System.Text;

namespace Reader
{
	/// <summary>
	/// 读头API
	/// </summary>
	public class ReaderEngineAPI
	{
        #region constant value
        //读头ID  
        //[Reserve]
        public const int ID_MOD_1D = 1;                 //通用型CCD读头。
        //[Reserve]
        public const int ID_MOD_1D_ELR = 2;             //指定应用型CCD读头。
        //[Reserve]
        public const int ID_MOD_2D = 4;                 //二维CCD通用型读头。
        //[Reserve]
        public const int ID_MOD_TI_RFID = 16;           //ST-U500型RFID卡片机（前置使用是13.56MHz的卡,后置使用的是125KHz的卡）。
        //[Reserve]
        public const int ID_MOD_RFID = 32;              //SF-510型非接触式RFID卡片机（封闭硬件型）。
        //[Reserve]
        public const int ID_MOD_2D_4507 = 64;           //ZEBRA定制读头-4507。
        //[Reserve]
        public const int ID_MOD_1D_955 = 128;           //ZEBRA定制读头-955 1D。
        //[Reserve]
        public const int ID_MOD_MP_RFID = 256;          //SF-520型复合式RFID卡片机（开放硬件型）。

        //Device Category---值为ID_MOD_XXX的组合。
        public const int DC_READER_BC = 7;              //BarCode Reader
        /// <summary>
        /// Equals ID_MOD_RFID (32) alone, while the barcode category DC_READER_BC above is 7, the
        /// sum of ID_MOD_1D, ID_MOD_1D_ELR and ID_MOD_2D (1 + 2 + 4).
        /// </summary>
        public const int DC_READER_RFID = 32;           //RFID Reader
        /// <summary>
        /// 255 is 0xFF, so this mask covers the bit values 1 through 128 only; ID_MOD_MP_RFID (256)
        /// lies outside it.
        /// </summary>
        public const int ALL_DEVICE = 255;              //所有Reader

        // Buffer Size
        public const int CMD_MAXLEN = 1024;
        public const int DATA_MAXLEN = 4096;
        public const int READ_UID = 1;        //返回数据为UID
        public const int READ_DATA = 2;        //返回数据为data

        /// <summary>
        /// Prefix_Suffix compares its rw argument with these two values. 0x72 makes it decode the
        /// driver's prefix and suffix bytes into hex strings, and 0x77 makes it encode the caller's
        /// hex strings into bytes first. Any other value passes two zeroed 20-byte buffers with no
        /// conversion either way.
        /// </summary>
        public const int READ_PARAM = 0x72;   //读参数
        public const int WRITE_PARAM = 0X77;  //写参数

        #endregion

        #region private member
        /// <summary>
        /// errCode, returnValue and nativeResult are static and shared by all methods. Each call resets them
        /// before it calls into the driver.
        /// </summary>
        private static int errCode = 0;
        /// <summary>
        /// Carries each wrapper's result to its single return statement. ConvertByteToWideChar also
        /// resets it to 0, so wrappers that convert text assign returnValue only after the
        /// conversion.
        /// </summary>
        private static int returnValue = 0;
        /// <summary>
        /// Holds the raw driver result. ConvertByteToWideChar overwrites it with its own character
        /// count, which is why ReadBarcodeData copies the length out before converting.
        /// </summary>
        private static int nativeResult = 0;

        /// <summary>
        /// Returned when the library cannot be loaded or lacks the export a wrapper asks for.
        /// </summary>
        private static int ERROR_NOSUPPORT = -1;                        //Not support
        /// <summary>
        /// Returned from every wrapper's catch block, which catches any exception. That includes
        /// managed ones, such as a null string given to Encoding.GetBytes or a non-hex prefix
        /// parsed in String2ASCIITable.
        /// </summary>
        private static int ERROR_EXCEPTION = -2;                        //C#通讯时产生异常
        #endregion

        #region private function
        /// <summary>
        /// Returns the driver code saved by the last wrapper that saw a failing result. Wrappers
        /// reset it to 0 only after their export probe succeeds. The unsupported (-1) and exception
        /// (-2) paths leave it untouched, so after those it still holds an earlier call's value.
        /// </summary>
        public static int GetErrorCode()
        {
            return errCode;
        }

        /// <summary>
        /// Cuts gstr at its first NUL character, leaving only the text in front of the terminator
        /// of a zero-padded buffer. For example, 1.2 followed by zero padding becomes 1.2. With no
        /// NUL the string is left as it is, and a null string throws when Length is read.
        /// </summary>
        private static void getsubstring(ref string gstr)
        {
            int j = 0;
            while (j < gstr.Length)
            {
                if (gstr.Substring(j, 1) == "\0")
                {
                    gstr = gstr.Substring(0, j);
                    break;
                }
                else
                    j++;
            }
        }

        /// <summary>
        /// Decodes the whole array with the system default (ANSI) code page, then drops every NUL,
        /// not only trailing ones, so zero bytes in the middle vanish from the result as well.
        /// </summary>
        private static string Byte2String(byte[] byteTemp)
        {
            string str = Encoding.Default.GetString(byteTemp, 0, byteTemp.Length);
            str = str.Replace("\0", "");
            return str;
        }
        //将字符串转换为字节;
        private static byte[] String2Byte(string stringTemp)
        {
            // Encodes with the default code page, then copies each byte into the even slots of an
            // array of 2n+2 bytes; every odd slot and the last two bytes stay zero. For example,
            // AB (41 42) becomes 41 00 42 00 00 00. The 100-byte array is replaced by the GetBytes
            // result, so its size sets no limit.
            byte[] k = new byte[100];
            k = Encoding.Default.GetBytes(stringTemp);
            byte[] l = new byte[k.Length * 2 + 2];
            for (int i = 0; i < k.Length; i++)
            {
                l[i * 2] = k[i];
                l[i * 2 + 1] = 0;
            }
            return l;
        }

        //字节转换为ASCII码为两位的字符串; byte[] --->String
        private static string ASCIITable2String(byte[] byteTemp)
        {
            // Builds an uppercase hex string: BitConverter gives 41-42-00-00, removing every -00
            // drops each zero byte that is not first, and removing the remaining dashes leaves
            // 4142. A zero first byte has no dash before it and stays as 00, so {00 41} gives
            // 0041, while zero bytes between others also vanish, so {41 00 42} gives 4142.
            string str = string.Empty;
            str = BitConverter.ToString(byteTemp).Replace("-00", "");
            str = str.Replace("-", "");
            return str;
        }

        //ASCII码为两位的字符串转换为字节; String) --->byte[]
        private static byte[] String2ASCIITable(string stringTemp)
        {
            // Parses hex text two characters per byte. An empty string becomes a single zero byte.
            if (stringTemp == "") stringTemp = "00";

            // One leading 00 is stripped when more text follows, which undoes the 00 that
            // ASCIITable2String keeps for a zero first byte. For example, 0041 becomes 41 and
            // yields {41}, while 00 alone yields {00}.
            if (stringTemp.Length > 2)
            {
                if (stringTemp[0] == '0' && stringTemp[1] == '0')
                {
                    string sTemp = string.Empty;

                    for (int i = 2; i < stringTemp.Length; i++)
                    {
                        sTemp += stringTemp[i];
                    }

                    stringTemp = sTemp;
                }
            }

            // Integer division drops a trailing odd character, so 414 yields only {41}. A pair
            // that is not hex makes Convert.ToInt32 throw, which the calling wrapper turns into
            // -2.
            byte[] byteTemp = new byte[stringTemp.Length / 2];
            for (int i = 0; i < stringTemp.Length / 2; i++)
            {
                string sTemp = stringTemp.Substring(i * 2, 2);
                byteTemp[i] = (byte)Convert.ToInt32(sTemp, 16); //以16为基底  
            }
            return byteTemp;
        }
        #endregion

        #region 取得读头信息
        /// <summary>
        /// 取得读头DLL的版本号:如：1.0.0.1,对不支持该函数的读头返回-1。
        /// </summary>
        /// <param name="dNetVer">读头DLL的版本号</param>
        /// <returns>
        ///成功返回：0
        ///支持该函数，但执行出错，返回：1
        ///对不支持该函数的读头返回：-1
        ///C#通讯时产生异常返回：-2
        /// </returns>
        public static int GetNETDLLVersion(ref string dNetVer)
        {
            // Returns a fixed version string and 0 without touching the driver or the shared
            // fields, so this method never yields -1, 1 or -2.
            dNetVer = "1.0.1.1";
            return 0;
        }

        /// <summary>
        /// 取得读头DLL的版本号:如：1.0.0.1,对不支持该函数的读头返回-1。
        /// </summary>
        /// <param name="version">读头DLL的版本号</param>
        /// <returns>
        ///成功返回：0
        ///支持该函数，但执行出错，返回：1
        ///对不支持该函数的读头返回：-1
        ///C#通讯时产生异常返回：-2
        /// </returns>
        public static int GetDllVer(ref string version)
        {
            try
            {
                //Get a module handle for the DLL.
                IntPtr hModule = NativeDll.process.LoadLibrary(NativeDll.process.ReaderDllPath);
                IntPtr intfucPoint = NativeDll.process.GetProcAddress(hModule, "GetDllVer");
                // LoadLibrary and FreeLibrary are paired so each probe leaves the library's
                // reference count where it found it. The pointer from GetProcAddress is only
                // tested below and is never called; the real call goes through
                // NativeDll._ReaderEngineAPI.
                NativeDll.process.FreeLibrary(hModule);

                // Both a loaded module and the named export are required. Otherwise the wrapper
                // reports -1 and skips the reset of errCode, returnValue and nativeResult.
                if ((hModule != IntPtr.Zero) && (intfucPoint != IntPtr.Zero))
                {
                    errCode = 0;
                    returnValue = 0;
                    nativeResult = 0;
                    // 30 bytes is the room the driver gets for the version text. The whole array
                    // is decoded and then cut at the first NUL.
                    byte[] sBuf = new byte[30];
                    nativeResult = NativeDll._ReaderEngineAPI.GetDllVer(sBuf, sBuf.Length);
                    // Here the driver signals success with 0, unlike InitReader and the others
                    // that expect 1. Any other value is kept in errCode.
                    if (nativeResult == 0)
                    {
                        // Encoding.ASCII turns any byte above 127 into a question mark, and
                        // getsubstring then removes the zero padding after the version text.
                        version = Encoding.ASCII.GetString(sBuf, 0, sBuf.Length);
                        getsubstring(ref version);
                        returnValue = 0;
                    }
                    else
                    {
                        errCode = nativeResult;
                        returnValue = 1;
                    }
                }
                else returnValue = ERROR_NOSUPPORT;
            }
            catch
            {
                // Any exception from the probe, the native call or the decoding ends here as -2,
                // and errCode is not changed.
                returnValue = ERROR_EXCEPTION;
            }
            // Single exit point, where returnValue holds one of 0, 1, -1 or -2.
            return returnValue;
        }

        #endregion

        #region 初始化/释放阅读器
        /// <summary>
        /// 初始化对阅读器：对不支持该函数的读头返回-1。
        /// </summary>
        /// <returns>
        ///成功返回：0
        ///支持该函数，但执行出错，返回：1
        ///函数未成功加载：-1
        ///C#通讯时产生异常返回：-2
        /// </returns>
        public static int InitReader()
        {
            try
            {
                //Get a module handle for the DLL.
                IntPtr hModule = NativeDll.process.LoadLibrary(NativeDll.process.ReaderDllPath);
                // The managed name InitReader maps to the driver export InitReaderForNet, so the
                // probe looks that name up.
                IntPtr intfucPoint = NativeDll.process.GetProcAddress(hModule, "InitReaderForNet");
                NativeDll.process.FreeLibrary(hModule);

                // The shared fields are reset only inside this branch, so a -1 result leaves
                // errCode holding whatever the last supported call stored.
                if ((hModule != IntPtr.Zero) && (intfucPoint != IntPtr.Zero))
                {
                    errCode = 0;
                    returnValue = 0;
                    nativeResult = 0;
                    nativeResult = NativeDll._ReaderEngineAPI.InitReaderForNet();
                    // The driver reports success as 1, which becomes this API's 0. Every other
                    // driver value, 0 included, counts as failure and is kept in errCode.
                    if (nativeResult == 1) returnValue = 0;
                    else
                    {
                        errCode = nativeResult;
                        returnValue = 1;
                    }
                }
                else returnValue = ERROR_NOSUPPORT;
            }
            catch
            {
                returnValue = ERROR_EXCEPTION;
            }
            return returnValue;
        }

        /// <summary>
        /// 释放阅读器：对不支持该函数的读头返回-1。
        /// </summary>
        /// <returns>
        ///成功返回：0
        ///支持该函数，但执行出错，返回：1
        ///函数未成功加载：-1
        ///C#通讯时产生异常返回：-2
        /// </returns>
        public static int DeInitReader()
        {
            try
            {
                //Get a module handle for the DLL.
                IntPtr hModule = NativeDll.process.LoadLibrary(NativeDll.process.ReaderDllPath);
                // DeInitReader probes and calls the export ReleaseReader.
                IntPtr intfucPoint = NativeDll.process.GetProcAddress(hModule, "ReleaseReader");
                NativeDll.process.FreeLibrary(hModule);

                if ((hModule != IntPtr.Zero) && (intfucPoint != IntPtr.Zero))
                {
                    errCode = 0;
                    returnValue = 0;
                    nativeResult = 0;
                    nativeResult = NativeDll._ReaderEngineAPI.ReleaseReader();
                    // As in InitReader, 1 from the driver means success and is returned as 0.
                    if (nativeResult == 1) returnValue = 0;
                    else
                    {
                        errCode = nativeResult;
                        returnValue = 1; ;
                    }
                }
                else returnValue = ERROR_NOSUPPORT;
            }
            catch
            {
                returnValue = ERROR_EXCEPTION;
            }
            return returnValue;
        }
        #endregion

        #region CCD 阅读器专用命令
        /// <summary>
        /// 获取最终解码数据：对不支持该函数的读头返回-1。
        /// </summary>
        /// <param name="buf">从阅读器得到的字符串</param>
        /// <param name="bufSize">从阅读器得到的字符串长度</param>
        /// <returns>
        ///成功返回：0
        ///支持该函数，但执行出错，返回：1
        ///对不支持该函数的读头返回：-1
        ///C#通讯时产生异常返回：-2
        /// </returns>
        public static int GetDecodeData(ref string buf, int bufSize)
        {
            try
            {
                IntPtr hModule = NativeDll.process.LoadLibrary(NativeDll.process.ReaderDllPath);
                IntPtr intfucPoint = NativeDll.process.GetProcAddress(hModule, "GetDecodeData");
                NativeDll.process.FreeLibrary(hModule);
                if ((hModule != IntPtr.Zero) && (intfucPoint != IntPtr.Zero))
                {
                    errCode = 0;
                    returnValue = 0;
                    nativeResult = 0;
                    int i = 0;
                    byte[] str;
                    byte[] str2;
                    // The buffer is exactly bufSize bytes. A bufSize of 0 gives an empty buffer,
                    // and a negative bufSize makes the allocation throw, so the call returns -2.
                    str = new byte[bufSize];
                    nativeResult = NativeDll._ReaderEngineAPI.GetDecodeData(str, bufSize);
                    // A positive result is the number of bytes decoded. 0 and negative values are
                    // failures and go to errCode.
                    if (nativeResult > 0)
                    {
                        // One extra byte stays zero so the conversion sees a terminator. For 5
                        // single-byte characters the copy is 6 bytes long, the conversion counts 6
                        // characters, and 5 of them reach buf.
                        str2 = new byte[nativeResult + 1];
                        for (i = 0; i <= nativeResult - 1; i++)
                        {
                            str2[i] = str[i];
                        }
                        // The conversion resets errCode, returnValue and nativeResult, so
                        // returnValue is set only after it. Its result is not checked, and if it
                        // fails, buf keeps its previous value while 0 is still returned.
                        ConvertByteToWideChar(str2, ref buf);
                        returnValue = 0;
                    }
                    else
                    {
                        errCode = nativeResult;
                        returnValue = 1;
                    }
                }
                else returnValue = ERROR_NOSUPPORT;
            }
            catch
            {
                returnValue = ERROR_EXCEPTION;
            }
            return returnValue;
        }

        /// <summary>
        /// 获取最终解码数据：对不支持该函数的读头返回-1。
        /// </summary>
        /// <param name="buf">从阅读器得到的字符串</param>
        /// <param name="bufSize">从阅读器得到的字符串长度</param>
        /// <returns>
        ///成功返回：0
        ///支持该函数，但执行出错，返回：1
        ///对不支持该函数的读头返回：-1
        /// </returns>
        public static int GetDecodeData(byte[] buf, ref int bufSize)
        {
            try
            {
                IntPtr hModule = NativeDll.process.LoadLibrary(NativeDll.process.ReaderDllPath);
                IntPtr intfucPoint = NativeDll.process.GetProcAddress(hModule, "GetDecodeData");
                NativeDll.process.FreeLibrary(hModule);

                if ((hModule != IntPtr.Zero) && (intfucPoint != IntPtr.Zero))
                {
                    errCode = 0;
                    returnValue = 0;
                    nativeResult = 0;
                    // The caller's array goes to the driver directly, with bufSize given as its
                    // capacity, so bufSize should not exceed buf.Length. No text conversion takes
                    // place in this overload.
                    nativeResult = NativeDll._ReaderEngineAPI.GetDecodeData(buf, bufSize);
                    // bufSize is overwritten with the raw driver result even on failure, so after
                    // a return of 1 it holds the zero or negative driver code rather than the
                    // capacity.
                    bufSize = nativeResult;
                    if (nativeResult > 0)
                    {
                        returnValue = 0;
                    }
                    else
                    {
                        errCode = nativeResult;
                        returnValue = 1;
                    }
                }
                else returnValue = ERROR_NOSUPPORT;
            }
            catch
            {
                returnValue = ERROR_EXCEPTION;
            }
            return returnValue;
        }

        #endregion

        #region 取得\设置 当前读头类型和ActiveDevice信息

        /// <summary>
        /// 取得当前读头类型
        /// </summary>
        /// <returns>
        ///读头类型（成功，大于0）:
        ///ID_MOD_1D  	0x0001	通用型CCD读头
        ///ID_MOD_1D_ELR	0x0002	定制解码算法的CCD读头
        ///ID_MOD_2D	0x0004	二维CCD通用型读头
        ///ID_MOD_TI_RFID	0x0010	ST-U500 型RFID卡片机（前置使用是13.56MHz的卡,后置使用的是125KHz的卡）
        ///ID_MOD_RFID	0x0020	SF-510型非接触式RFID卡片机（封闭硬件型）
        ///ID_MOD_2D_4507	0x0040	  ZEBRA定制读头-4507
        ///ID_MOD_1D_955	0x0080	ZEBRA定制读头-955 1D
        ///ID_MOD_MP_RFID	0x0100	SF-520型复合式RFID卡片机（开放硬件型）
        ///不支持该函数：-1
        ///函数执行出错：1
        ///C#通讯时产生异常返回：-2
        /// </returns>
        public static int GetReaderType()
        {
            try
            {
                //Get a module handle for the DLL.
                IntPtr hModule = NativeDll.process.LoadLibrary(NativeDll.process.ReaderDllPath);
                IntPtr intfucPoint = NativeDll.process.GetProcAddress(hModule, "GetReaderType");
                NativeDll.process.FreeLibrary(hModule);

                if ((hModule != IntPtr.Zero) && (intfucPoint != IntPtr.Zero))
                {
                    errCode = 0;
                    returnValue = 0;
                    nativeResult = 0;
                    nativeResult = NativeDll._ReaderEngineAPI.GetReaderType();
                    // A positive driver result is the reader type and is returned as it is; for
                    // example, ID_MOD_2D comes back as 4. A result of 0 or less is stored in
                    // errCode and reported as 1.
                    if (nativeResult > 0) returnValue = nativeResult;
                    else
                    {
                        errCode = nativeResult;
                        returnValue = 1;
                    }
                }
                else returnValue = ERROR_NOSUPPORT;
            }
            catch
            {
                returnValue = ERROR_EXCEPTION;
            }
            return returnValue;
        }

        /// <summary>
        /// 取得活动(Active)设备
        /// </summary>
        /// <returns>
        ///成功：ID_MOD_1D  	0x0001	通用型CCD读头
        ///ID_MOD_1D_ELR	0x0002	定制解码算法的CCD读头
        ///ID_MOD_2D	0x0004	二维CCD通用型读头
        ///ID_MOD_TI_RFID	0x0010	ST-U500 型RFID卡片机（前置使用是13.56MHz的卡,后置使用的是125KHz的卡）
        ///ID_MOD_RFID	0x0020	SF-510型非接触式RFID卡片机（封闭硬件型）
        ///ID_MOD_2D_4507	0x0040	  ZEBRA定制读头-4507
        ///ID_MOD_1D_955	0x0080	ZEBRA定制读头-955 1D
        ///ID_MOD_MP_RFID	0x0100	SF-520型复合式RFID卡片机（开放硬件型）
        ///不支持该函数：-1
        ///函数执行出错：1
        ///C#通讯时产生异常返回：-2
        /// </returns>
        public static int GetActiveDevice()
        {
            try
            {
                //Get a module handle for the DLL.
                IntPtr hModule = NativeDll.process.LoadLibrary(NativeDll.process.ReaderDllPath);
                IntPtr intfucPoint = NativeDll.process.GetProcAddress(hModule, "GetActiveDevice");
                NativeDll.process.FreeLibrary(hModule);

                if ((hModule != IntPtr.Zero) && (intfucPoint != IntPtr.Zero))
                {
                    errCode = 0;
                    returnValue = 0;
                    nativeResult = 0;
                    nativeResult = NativeDll._ReaderEngineAPI.GetActiveDevice();
                    // As in GetReaderType, the positive device value passes straight through
                    // instead of being mapped to 0.
                    if (nativeResult > 0) returnValue = nativeResult;
                    else
                    {
                        errCode = nativeResult;
                        returnValue = 1;
                    }
                }
                else returnValue = ERROR_NOSUPPORT;
            }
            catch
            {
                returnValue = ERROR_EXCEPTION;
            }
            return returnValue;
        }

        /// <summary>
        /// 设置活动(Active)设备
        /// </summary>
        /// <param name="actDC">
        /// ID_MOD_1D  	0x0001	通用型CCD读头
        ///ID_MOD_1D_ELR	0x0002	定制解码算法的CCD读头
        ///ID_MOD_2D	0x0004	二维CCD通用型读头
        ///ID_MOD_TI_RFID	0x0010	ST-U500 型RFID卡片机（前置使用是13.56MHz的卡,后置使用的是125KHz的卡）
        ///ID_MOD_RFID	0x0020	SF-510型非接触式RFID卡片机（封闭硬件型）
        ///ID_MOD_2D_4507	0x0040	  ZEBRA定制读头-4507
        ///ID_MOD_1D_955	0x0080	ZEBRA定制读头-955 1D
        ///ID_MOD_MP_RFID	0x0100	SF-520型复合式RFID卡片机（开放硬件型）
        /// </param>
        /// <returns>
        ///该read支持，并设置成功设置：0
        ///该read支持，并设置失败：1
        ///该read不支持：-1
        ///C#通讯时产生异常返回：-2
        /// </returns>
        public static int SetActiveDevice(int actDC)
        {
            try
            {
                IntPtr hModule = NativeDll.process.LoadLibrary(NativeDll.process.ReaderDllPath);
                IntPtr intfucPoint = NativeDll.process.GetProcAddress(hModule, "SetActiveDevice");
                NativeDll.process.FreeLibrary(hModule);

                if ((hModule != IntPtr.Zero) && (intfucPoint != IntPtr.Zero))
                {
                    errCode = 0;
                    returnValue = 0;
                    nativeResult = 0;
                    // A request for ID_MOD_1D (1) is sent to the driver as 0. Every other value,
                    // such as 4 for ID_MOD_2D, is passed unchanged.
                    if (actDC == 1) actDC = 0;
                    nativeResult = NativeDll._ReaderEngineAPI.SetActiveDevice(actDC);
                    // The driver reports success as 1, which is returned to the caller as 0.
                    if (nativeResult == 1) returnValue = 0;
                    else
                    {
                        errCode = nativeResult;
                        returnValue = 1;
                    }
                }
                else returnValue = ERROR_NOSUPPORT;
            }
            catch
            {
                returnValue = ERROR_EXCEPTION;
            }
            return returnValue;
        }

        #endregion

        #region 通用函数

        /// <summary>
        /// 阅读器重新设置
        /// </summary>
        /// <param name="readerType">
        /// ID_MOD_1D  	0x0001	通用型CCD读头
        ///ID_MOD_1D_ELR	0x0002	定制解码算法的CCD读头
        ///ID_MOD_2D	0x0004	二维CCD通用型读头
        ///ID_MOD_TI_RFID	0x0010	ST-U500 型RFID卡片机（前置使用是13.56MHz的卡,后置使用的是125KHz的卡）
        ///ID_MOD_RFID	0x0020	SF-510型非接触式RFID卡片机（封闭硬件型）
        ///ID_MOD_2D_4507	0x0040	  ZEBRA定制读头-4507
        ///ID_MOD_1D_955	0x0080	ZEBRA定制读头-955 1D
        ///ID_MOD_MP_RFID	0x0100	SF-520型复合式RFID卡片机（开放硬件型）
        /// </param>
        /// <returns>
        ///该read支持，并设置成功设置：0
        ///该read支持，并设置失败：1
        ///该read不支持：-1
        ///C#通讯时产生异常返回：-2
        /// </returns>
        public static int ResetReaderToDefault(int readerType)
        {
            try
            {
                IntPtr hModule = NativeDll.process.LoadLibrary(NativeDll.process.ReaderDllPath);
                IntPtr intfucPoint = NativeDll.process.GetProcAddress(hModule, "ResetReaderToDefault");
                NativeDll.process.FreeLibrary(hModule);

                if ((hModule != IntPtr.Zero) && (intfucPoint != IntPtr.Zero))
                {
                    errCode = 0;
                    returnValue = 0;
                    nativeResult = 0;
                    // readerType is passed through unchanged, with none of the 1-to-0 remapping
                    // that SetActiveDevice applies.
                    nativeResult = NativeDll._ReaderEngineAPI.ResetReaderToDefault(readerType);
                    if (nativeResult == 1) returnValue = 0;
                    else
                    {
                        errCode = nativeResult;
                        returnValue = 1;
                    }
                }
                else returnValue = ERROR_NOSUPPORT;
            }
            catch
            {
                returnValue = ERROR_EXCEPTION;
            }
            return returnValue;
        }

        /// <summary>
        /// 从读头读取条码数据，并返回采用第几种触发方式触发的
        /// </summary>
        /// <param name="codeType">
        /// 返回当前码使用的触发方式：
        /// ST_ATTENTION          0x0001    //原始的串口读取方式
        /// ST_REQUEST            0x0002    //类似RFID读取的方式(下发读取命令后才回送数据)
        /// ST_NOEXPLICIT_HANDLE  0x0003    //无交互式
        /// ST_EVENTHANDLE        0x0004    //扫描器主动上传解码的数据
        /// </param>
        /// <param name="outBuf">从阅读器得到的字符串</param>
        /// <param name="bufSize">字符串长度</param>
        /// <param name="timeout">超时</param>
        /// <returns>
        /// 该read支持，并读取到解码后的条码数据：大于0（返回数据的长度）
        /// 该read支持，没有读取到解码后的条码数据：1
        /// 该read不支持：-1
        /// C#通讯时产生异常返回：-2
        /// </returns>
        public static int ReadBarcodeData(ref int codeType, ref string outBuf, int bufSize, int timeout)
        {
            try
            {
                IntPtr hModule = NativeDll.process.LoadLibrary(NativeDll.process.ReaderDllPath);
                IntPtr intfucPoint = NativeDll.process.GetProcAddress(hModule, "ReadBarcodeData");
                NativeDll.process.FreeLibrary(hModule);

                if ((hModule != IntPtr.Zero) && (intfucPoint != IntPtr.Zero))
                {
                    errCode = 0;
                    returnValue = 0;
                    nativeResult = 0;
                    int i = 0;
                    byte[] str;
                    byte[] str2;
                    // The buffer is sized by bufSize alone, so a negative bufSize throws at this
                    // allocation and the method returns -2.
                    str = new byte[bufSize];
                    // The driver fills a bufSize-byte array. Only the first nativeResult bytes are
                    // converted, using the ANSI code page.
                    nativeResult = NativeDll._ReaderEngineAPI.ReadBarcodeData(ref codeType, str, bufSize, timeout);
                    // Unlike the other string readers, success returns the byte count rather than
                    // 0. codeType travels by reference so the driver can set the trigger mode.
                    if (nativeResult > 0)
                    {
                        str2 = new byte[nativeResult + 1];
                        for (i = 0; i <= nativeResult - 1; i++)
                        {
                            str2[i] = str[i];
                        }
                        // The length is saved before converting because ConvertByteToWideChar
                        // resets the shared nativeResult. For example, when 12 bytes are read, the
                        // caller still gets 12.
                        int len = nativeResult;
                        ConvertByteToWideChar(str2, ref outBuf);
                        returnValue = len;
                    }
                    else
                    {
                        errCode = nativeResult;
                        returnValue = 1;
                    }
                }
                else returnValue = ERROR_NOSUPPORT;
            }
            catch
            {
                returnValue = ERROR_EXCEPTION;
            }
            return returnValue;
        }

        /// <summary>
        /// Beep和振动。
        /// </summary>
        /// <param name="mode">0: -没有声音,1: -1声短声的BEEP声, 2:-3声短声的BEEP声，3: 一声长声Beep声, 4: 3声急促的Beep声, 5: 振动1次, 6:播放.wav文件, 7: 文件不存在或播放失败。</param>
        /// <param name="path">当mode==6时，为.WAV文件的路径,其他为NULL。</param>
        /// <returns>
        /// 该read支持，并执行成功：0
        /// 该read支持，但执行失败：1
        /// 该read不支持：-1
        /// C#通讯时产生异常返回：-2
        /// </returns>
        public static int Beeper(int mode, string path)
        {
            try
            {
                IntPtr hModule = NativeDll.process.LoadLibrary(NativeDll.process.ReaderDllPath);
                IntPtr intfucPoint = NativeDll.process.GetProcAddress(hModule, "Beeper");
                NativeDll.process.FreeLibrary(hModule);

                if ((hModule != IntPtr.Zero) && (intfucPoint != IntPtr.Zero))
                {
                    errCode = 0;
                    returnValue = 0;
                    nativeResult = 0;
                    // A non-null path is sent as ASCII bytes with a NUL appended, so the driver
                    // receives a C string, and any character outside ASCII becomes a question
                    // mark. A null path stays null.
                    nativeResult = NativeDll._ReaderEngineAPI.Beeper(mode, path == null ? null : Encoding.ASCII.GetBytes(path + "\0"));
                    // The driver signals success with 1, which becomes 0 for the caller.
                    if (nativeResult == 1)
                    {
                        returnValue = 0;
                    }
                    else
                    {
                        errCode = nativeResult;
                        returnValue = 1;
                    }
                }
                else returnValue = ERROR_NOSUPPORT;
            }
            catch
            {
                returnValue = ERROR_EXCEPTION;
            }
            return returnValue;
        }

        /// <summary>
        /// 取得解码后的条码类型。
        /// </summary>
        /// <returns>
        /// 成功返回类型码：大于0
        /// 支持该函数，但执行出错，返回：1
        /// 对不支持该函数的读头返回：-1
        /// C#通讯时产生异常返回：-2
        /// </returns>
        public static int GetDecodeType()
        {
            try
            {
                IntPtr hModule = NativeDll.process.LoadLibrary(NativeDll.process.ReaderDllPath);
                IntPtr intfucPoint = NativeDll.process.GetProcAddress(hModule, "GetDecodeType");
                NativeDll.process.FreeLibrary(hModule);

                if ((hModule != IntPtr.Zero) && (intfucPoint != IntPtr.Zero))
                {
                    errCode = 0;
                    returnValue = 0;
                    nativeResult = 0;
                    nativeResult = NativeDll._ReaderEngineAPI.GetDecodeType();
                    // A positive type code passes through unchanged. A result of 0 or less becomes
                    // 1, with the code kept in errCode.
                    if (nativeResult > 0) returnValue = nativeResult;
                    else
                    {
                        errCode = nativeResult;
                        returnValue = 1;
                    }
                }
                else returnValue = ERROR_NOSUPPORT;
            }
            catch
            {
                returnValue = ERROR_EXCEPTION;
            }
            return returnValue;
        }

        /// <summary>
        /// 取得最终输出结果，该函数要与GetDecodeType函数配合使用。
        /// </summary>
        public static int GetOutputRecord(int target, ref string buf, int bufSize)
        {
            try
            {
                //Get a module handle for the DLL.
                IntPtr hModule = NativeDll.process.LoadLibrary(NativeDll.process.ReaderDllPath);
                IntPtr intfucPoint = NativeDll.process.GetProcAddress(hModule, "GetOutputRecord");
                NativeDll.process.FreeLibrary(hModule);

                if ((hModule != IntPtr.Zero) && (intfucPoint != IntPtr.Zero))
                {
                    errCode = 0;
                    returnValue = 0;
                    nativeResult = 0;
                    int i = 0;
                    byte[] str;
                    byte[] str2;
                    str = new byte[bufSize];
                    // target is passed through unchanged. The copy-and-convert steps below match
                    // GetDecodeData, and success returns 0 rather than the byte count.
                    nativeResult = NativeDll._ReaderEngineAPI.GetOutputRecord(target, str, bufSize);
                    if (nativeResult > 0)
                    {
                        // Same terminated copy as GetDecodeData: the nativeResult bytes plus one
                        // zero byte.
                        str2 = new byte[nativeResult + 1];
                        for (i = 0; i <= nativeResult - 1; i++)
                        {
                            str2[i] = str[i];
                        }
                        ConvertByteToWideChar(str2, ref buf);
                        returnValue = 0;
                    }
                    else
                    {
                        errCode = nativeResult;
                        returnValue = 1;
                    }
                }
                else returnValue = ERROR_NOSUPPORT;
            }
            catch
            {
                returnValue = ERROR_EXCEPTION;
            }
            return returnValue;
        }

        /// <summary>
        /// 取得CCD解码器的软件版本信息。
        /// </summary>
        public static int GetDecoderVersion(int target, ref string buf)
        {
            try
            {
                //Get a module handle for the DLL.
                IntPtr hModule = NativeDll.process.LoadLibrary(NativeDll.process.ReaderDllPath);
                IntPtr intfucPoint = NativeDll.process.GetProcAddress(hModule, "GetDecoderVersion");
                NativeDll.process.FreeLibrary(hModule);

                if ((hModule != IntPtr.Zero) && (intfucPoint != IntPtr.Zero))
                {
                    errCode = 0;
                    returnValue = 0;
                    nativeResult = 0;
                    // The buffer is 64 bytes, the value of ID_MOD_2D_4507, which here only sets a
                    // length.
                    byte[] sBuf = new byte[ID_MOD_2D_4507];
                    nativeResult = NativeDll._ReaderEngineAPI.GetDecoderVersion(target, sBuf, sBuf.Length);
                    // Success is 0 from the driver, as in GetDllVer. The text is then decoded as
                    // ASCII over all 64 bytes and cut at the first NUL.
                    if (nativeResult == 0)
                    {
                        buf = Encoding.ASCII.GetString(sBuf, 0, sBuf.Length);
                        getsubstring(ref buf);
                        returnValue = 0;
                    }
                    else
                    {
                        errCode = nativeResult;
                        returnValue = 1;
                    }
                }
                else returnValue = ERROR_NOSUPPORT;
            }
            catch
            {
                returnValue = ERROR_EXCEPTION;
            }
            return returnValue;
        }

        #endregion

        #region 处理Unicode与UTF8

        /// <summary>
        /// Converts ANSI bytes to text through the native MultiByteToWideChar with the system code
        /// page (CP_ACP). The destination is a string of input.Length NUL characters handed to the
        /// native call, and the returned character count decides how much of it is kept. Returns 1
        /// on success; on failure it returns 0 and leaves output unchanged. It resets and reuses
        /// the shared errCode, returnValue and nativeResult.
        /// </summary>
        private static int ConvertByteToWideChar(byte[] input, ref string output)
        {
            errCode = 0;
            returnValue = 0;
            nativeResult = 0;

            // One character per input byte is enough room, since an ANSI byte sequence never
            // produces more UTF-16 characters than it has bytes.
            char[] charOutData = new char[input.Length];

            string outData = new string(charOutData);

            nativeResult = NativeDll._ReaderEngineAPI.MultiByteToWideChar(NativeDll._ReaderEngineAPI.CP_ACP, NativeDll._ReaderEngineAPI.MB_PRECOMPOSED, input, input.Length, outData, outData.Length);

            if (nativeResult > 0)
            {
                // The count includes the terminator converted from the caller's extra zero byte,
                // so the last character is dropped. With 6 bytes (5 text bytes plus NUL), the
                // result is 6 and output gets 5 characters; a result of 1, the terminator only,
                // gives an empty string.
                output = outData.Substring(0, nativeResult - 1);
                return 1;
            }
            else
            {
                // A failing conversion returns 0, and its code replaces the 0 the calling wrapper
                // had placed in errCode.
                errCode = nativeResult;
                return 0;
            }
        }
        //添加结束符函数
        private static byte[] AddEndString(byte[] input, int input_len)
        {
            // Copies the first input_len bytes into an array one byte longer and sets that last
            // byte to 0, making a C-style terminated buffer. For example, 6 key bytes become 7. An
            // input_len larger than input.Length throws IndexOutOfRangeException.
            byte[] return_data = new byte[input_len + 1];
            for (int i = 0; i < input_len; i++)
            {
                return_data[i] = input[i];
            }
            return_data[input_len] = 0;
            return return_data;
        }
        #endregion

        #region  select mifare type read
        //RFID函数

        public static int ReadRfidData(int nType,
                                            ref string szReadData,
                                            int nStarByte,
                                            int nReadLen,
                                            int nTimeout,
                                            string loginKey,
                                            int loginKeyType
                                        )
        {
            try
            {
                //Get a module handle for the DLL.
                IntPtr hModule = NativeDll.process.LoadLibrary(NativeDll.process.ReaderDllPath);
                IntPtr intfucPoint = NativeDll.process.GetProcAddress(hModule, "ReadRfidData");
                NativeDll.process.FreeLibrary(hModule);

                if ((hModule != IntPtr.Zero) && (intfucPoint != IntPtr.Zero))
                {
                    errCode = 0;
                    returnValue = 0;
                    nativeResult = 0;
                    int i = 0;
                    byte[] str;
                    byte[] strC;
                    byte[] str2;
                    // The driver always gets a 200-byte buffer, whatever nReadLen is, and a result
                    // above 200 would make the copy loop throw and return -2. The login key below
                    // is encoded with the default code page and, unlike in WriteRfidData, gets no
                    // NUL terminator; a null loginKey throws and also gives -2.
                    str = new byte[200];
                    //get login key byte 
                    strC = System.Text.Encoding.Default.GetBytes(loginKey);

                    //trans to dll 
                    nativeResult = NativeDll._ReaderEngineAPI.ReadRfidData(nType, str, str.Length, nStarByte, nReadLen, nTimeout, strC, loginKeyType);
                    //检查返回代码大于0则为成功
                    if (nativeResult > 0)
                    {
                        // Success here is a positive byte count. The data is copied with one extra
                        // zero byte and converted like the barcode readers, and the method returns
                        // 0 rather than the count.
                        str2 = new byte[nativeResult + 1];
                        for (i = 0; i <= nativeResult - 1; i++)
                        {
                            str2[i] = str[i];
                        }
                        ConvertByteToWideChar(str2, ref szReadData);
                        returnValue = 0;
                    }
                    else
                    {
                        errCode = nativeResult;
                        returnValue = 1;
                    }
                }
                else returnValue = ERROR_NOSUPPORT;
            }
            catch
            {
                returnValue = ERROR_EXCEPTION;
            }
            return returnValue;
        }

        /// <summary>
        /// Sends data, encoded with the default code page, to the driver together with a
        /// NUL-terminated login key, and passes nWritten by reference for the driver to fill.
        /// nWriteLen goes through as given and is not compared with the encoded data length, so the
        /// caller keeps the two consistent. Success is 0 from the driver.
        /// </summary>
        public static int WriteRfidData(string data, int nStartByte, int nWriteLen, ref int nWritten, int nTimeout, int nMode, string loginKey, int loginKeyType)
        {
            try
            {
                //Get a module handle for the DLL.
                IntPtr hModule = NativeDll.process.LoadLibrary(NativeDll.process.ReaderDllPath);
                IntPtr intfucPoint = NativeDll.process.GetProcAddress(hModule, "WriteRfidData");
                NativeDll.process.FreeLibrary(hModule);

                if ((hModule != IntPtr.Zero) && (intfucPoint != IntPtr.Zero))
                {
                    errCode = 0;
                    returnValue = 0;
                    nativeResult = 0;
                    byte[] strC;
                    byte[] strData;
                    //get login key byte 
                    strC = System.Text.Encoding.Default.GetBytes(loginKey);

                    // Unlike the key, the data gets no terminator. A null data or loginKey makes
                    // GetBytes throw, so the method returns -2.
                    strData = System.Text.Encoding.Default.GetBytes(data);

                    byte[] loginKeyC;
                    // The key passes through AddEndString, so a 12-character ASCII key, for
                    // example, reaches the driver as 13 bytes ending in 0.
                    loginKeyC = AddEndString(strC, strC.Length);
                    //trans to dll 
                    nativeResult = NativeDll._ReaderEngineAPI.WriteRfidData(strData, nStartByte, nWriteLen, ref nWritten, nTimeout, nMode, loginKeyC, loginKeyType);
                    //检查返回代码等0则为成功
                    if (nativeResult == 0)
                    {
                        returnValue = 0;
                    }
                    else
                    {
                        errCode = nativeResult;
                        returnValue = 1;
                    }
                }
                else returnValue = ERROR_NOSUPPORT;
            }
            catch
            {
                returnValue = ERROR_EXCEPTION;
            }
            return returnValue;
        }

        #endregion

        #region 取得解码后的数据


        /// <summary>
        /// 取得读头解码的数据类型
        /// </summary>
        public static int GetDecodeTagType()
        {
            try
            {
                //Get a module handle for the DLL.
                IntPtr hModule = NativeDll.process.LoadLibrary(NativeDll.process.ReaderDllPath);
                IntPtr intfucPoint = NativeDll.process.GetProcAddress(hModule, "GetDecodeTagType");
                NativeDll.process.FreeLibrary(hModule);

                if ((hModule != IntPtr.Zero) && (intfucPoint != IntPtr.Zero))
                {
                    errCode = 0;
                    returnValue = 0;
                    nativeResult = 0;
                    nativeResult = NativeDll._ReaderEngineAPI.GetDecodeTagType();
                    // Positive tag types pass through unchanged, while 0 or a negative value
                    // becomes 1 with the code kept in errCode.
                    if (nativeResult > 0) returnValue = nativeResult;
                    else
                    {
                        errCode = nativeResult;
                        returnValue = 1;
                    }
                }
                else returnValue = ERROR_NOSUPPORT;
            }
            catch
            {
                returnValue = ERROR_EXCEPTION;
            }
            return returnValue;
        }
        /// <summary>
        /// 获取RFID的数据
        /// </summary>
        public static int GetDecodeRfidData(ref string buf)
        {
            try
            {
                //Get a module handle for the DLL.
                IntPtr hModule = NativeDll.process.LoadLibrary(NativeDll.process.ReaderDllPath);
                IntPtr intfucPoint = NativeDll.process.GetProcAddress(hModule, "GetDecodeRfidData");
                NativeDll.process.FreeLibrary(hModule);

                if ((hModule != IntPtr.Zero) && (intfucPoint != IntPtr.Zero))
                {
                    errCode = 0;
                    returnValue = 0;
                    nativeResult = 0;
                    // The driver gets a CMD_MAXLEN (1024) byte buffer. The positive result is the
                    // byte count, which is copied with an extra zero byte and converted to text.
                    byte[] sBuf = new byte[CMD_MAXLEN];
                    nativeResult = NativeDll._ReaderEngineAPI.GetDecodeRfidData(sBuf, sBuf.Length);
                    if (nativeResult > 0)
                    {
                        byte[] str2;
                        str2 = new byte[nativeResult + 1];
                        int i = 0;
                        for (i = 0; i <= nativeResult - 1; i++)
                        {
                            str2[i] = sBuf[i];
                        }
                        ConvertByteToWideChar(str2, ref buf);
                        returnValue = 0;
                    }
                    else
                    {
                        errCode = nativeResult;
                        returnValue = 1;
                    }
                }
                else returnValue = ERROR_NOSUPPORT;
            }
            catch
            {
                returnValue = ERROR_EXCEPTION;
            }
            return returnValue;
        }
        #endregion

        #region 获取RFID UID

        public static int GetDecodeRfidUID(ref string buf)
        {
            try
            {
                //Get a module handle for the DLL.
                IntPtr hModule = NativeDll.process.LoadLibrary(NativeDll.process.ReaderDllPath);
                IntPtr intfucPoint = NativeDll.process.GetProcAddress(hModule, "GetDecodeRfidUID");
                NativeDll.process.FreeLibrary(hModule);

                if ((hModule != IntPtr.Zero) && (intfucPoint != IntPtr.Zero))
                {
                    errCode = 0;
                    returnValue = 0;
                    nativeResult = 0;
                    // A 100-byte buffer receives the UID. Its bytes are then converted as ANSI
                    // text, not written out as hex digits.
                    byte[] sBuf = new byte[100];

                    nativeResult = NativeDll._ReaderEngineAPI.GetDecodeRfidUID(sBuf, sBuf.Length);
                    if (nativeResult > 0)
                    {
                        byte[] str2;
                        str2 = new byte[nativeResult + 1];
                        int i = 0;
                        for (i = 0; i <= nativeResult - 1; i++)
                        {
                            str2[i] = sBuf[i];
                        }
                        ConvertByteToWideChar(str2, ref buf);
                        returnValue = 0;
                    }
                    else
                    {
                        errCode = nativeResult;
                        returnValue = 1;
                    }
                }
                else returnValue = ERROR_NOSUPPORT;
            }
            catch
            {
                returnValue = ERROR_EXCEPTION;
            }
            return returnValue;
        }

        #endregion

        #region 更改Mitare key

        /// <summary>
        /// Passes the key settings and the four byte arrays straight to the driver, with no
        /// copying, length checks or terminators, so their sizes must match what the driver
        /// expects. Any positive driver result counts as success and is returned as 0.
        /// </summary>
        public static int ChangeMifareKey(int keyType,
                                        int useDefaultKey,
                                        int defaultKeyIndex,
                                        int targetSector,
                                        byte[] loginKey,
                                        byte[] newKeyA,
                                        byte[] newKeyB,
                                        byte[] accessControl
                                        )
        {
            try
            {
                //Get a module handle for the DLL.
                IntPtr hModule = NativeDll.process.LoadLibrary(NativeDll.process.ReaderDllPath);
                IntPtr intfucPoint = NativeDll.process.GetProcAddress(hModule, "ChangeMifareKey");
                NativeDll.process.FreeLibrary(hModule);

                if ((hModule != IntPtr.Zero) && (intfucPoint != IntPtr.Zero))
                {
                    errCode = 0;
                    returnValue = 0;
                    nativeResult = 0;

                    nativeResult = NativeDll._ReaderEngineAPI.ChangeMifareKey(keyType, useDefaultKey, defaultKeyIndex, targetSector, loginKey, newKeyA, newKeyB, accessControl);
                    if (nativeResult > 0) returnValue = 0;
                    else
                    {
                        errCode = nativeResult;
                        returnValue = 1;
                    }
                }
                else returnValue = ERROR_NOSUPPORT;
            }
            catch
            {
                returnValue = ERROR_EXCEPTION;
            }
            return returnValue;
        }

        #endregion

        #region 条码参数设置函数

        //Custom Code Id Set
        public static int CustomizeCodeIdSet(int rw, ref int pListType, ref string pCodeId)
        {
            // Returns 1 without probing or calling the driver, and leaves its arguments and the
            // shared fields unchanged.
            return 1;
        }

        //Separator GS1-128(EAN-128)	//GS1-128(EAN-128)分隔符
        public static int SeparatorEan128(int rw, ref int enable, ref int separator)
        {
            try
            {
                //Get a module handle for the DLL.
                IntPtr hModule = NativeDll.process.LoadLibrary(NativeDll.process.ReaderDllPath);
                IntPtr intfucPoint = NativeDll.process.GetProcAddress(hModule, "SeparatorEan128");
                NativeDll.process.FreeLibrary(hModule);

                if ((hModule != IntPtr.Zero) && (intfucPoint != IntPtr.Zero))
                {
                    errCode = 0;
                    returnValue = 0;
                    nativeResult = 0;

                    // rw is passed as given, and enable and separator travel by reference so the
                    // driver can read or fill them. Success is 0 from the driver.
                    nativeResult = NativeDll._ReaderEngineAPI.SeparatorEan128(rw, ref enable, ref separator);
                    if (nativeResult == 0) returnValue = 0;
                    else
                    {
                        errCode = nativeResult;
                        returnValue = 1;
                    }
                }
                else returnValue = ERROR_NOSUPPORT;
            }
            catch
            {
                returnValue = ERROR_EXCEPTION;
            }
            return returnValue;
        }

        //Code Length	//代码长度(各码制最短长度和最长长度设置)
        public static int CodeLength(int rw, int iCodeType, ref int iLength1, ref int iLength2)
        {
            try
            {
                //Get a module handle for the DLL.
                IntPtr hModule = NativeDll.process.LoadLibrary(NativeDll.process.ReaderDllPath);
                IntPtr intfucPoint = NativeDll.process.GetProcAddress(hModule, "CodeLength");
                NativeDll.process.FreeLibrary(hModule);

                if ((hModule != IntPtr.Zero) && (intfucPoint != IntPtr.Zero))
                {
                    errCode = 0;
                    returnValue = 0;
                    nativeResult = 0;

                    // iLength1 and iLength2 travel by reference in both directions. Success is 0
                    // from the driver, and any other value goes to errCode.
                    nativeResult = NativeDll._ReaderEngineAPI.CodeLength(rw, iCodeType, ref iLength1, ref iLength2);
                    if (nativeResult == 0) returnValue = 0;
                    else
                    {
                        errCode = nativeResult;
                        returnValue = 1; ;
                    }
                }
                else returnValue = ERROR_NOSUPPORT;
            }
            catch
            {
                returnValue = ERROR_EXCEPTION;
            }
            return returnValue;
        }

        //User Preferences-----常规设置
        /// <summary>
        /// 用户首选项设置
        /// </summary>
        public static int UserPreferences_Extend(int rw, ref UserPreferencesParameters param)
        {
            try
            {
                //Get a module handle for the DLL.
                IntPtr hModule = NativeDll.process.LoadLibrary(NativeDll.process.ReaderDllPath);
                IntPtr intfucPoint = NativeDll.process.GetProcAddress(hModule, "UserPreferences_Extend");
                NativeDll.process.FreeLibrary(hModule);

                if ((hModule != IntPtr.Zero) && (intfucPoint != IntPtr.Zero))
                {
                    errCode = 0;
                    returnValue = 0;
                    nativeResult = 0;

                    // The whole UserPreferencesParameters value is passed by reference, so the
                    // driver can read it or fill it in place. Success is 0.
                    nativeResult = NativeDll._ReaderEngineAPI.UserPreferences_Extend(rw, ref param);
                    if (nativeResult == 0) returnValue = 0;
                    else
                    {
                        errCode = nativeResult;
                        returnValue = 1;
                    }
                }
                else returnValue = ERROR_NOSUPPORT;
            }
            catch
            {
                returnValue = ERROR_EXCEPTION;
            }
            return returnValue;
        }

        //Prefix/Suffix	//前缀/后缀
        public static int Prefix_Suffix(int rw, int iCodeType, ref string prefixCode, ref string suffixCode)
        {
            try
            {
                //Get a module handle for the DLL.
                IntPtr hModule = NativeDll.process.LoadLibrary(NativeDll.process.ReaderDllPath);
                IntPtr intfucPoint = NativeDll.process.GetProcAddress(hModule, "Prefix_Suffix");
                NativeDll.process.FreeLibrary(hModule);

                if ((hModule != IntPtr.Zero) && (intfucPoint != IntPtr.Zero))
                {
                    // Unlike the other wrappers, this method neither resets nor sets errCode or
                    // nativeResult. A failing driver code stays in the local rt, so GetErrorCode
                    // still reports what an earlier call left.
                    int rt = 0;
                    returnValue = 0;
                    int result = 0;
                    // The two zeroed 20-byte buffers serve a read. On a write they are replaced
                    // below by the parsed bytes, so the length passed to the driver is then the
                    // parsed byte count.
                    byte[] prefix = new byte[20];
                    byte[] suffix = new byte[20];

                    // For 0x77 the caller's hex text is parsed; for example, 0D0A becomes {0D 0A}
                    // and the driver receives length 2. An invalid hex pair throws, and the method
                    // returns -2.
                    if (rw == WRITE_PARAM)//Write
                    {
                        prefix = String2ASCIITable(prefixCode);
                        suffix = String2ASCIITable(suffixCode);
                    }

                    result = NativeDll._ReaderEngineAPI.Prefix_Suffix(rw, iCodeType, prefix, prefix.Length, suffix, suffix.Length);


                    if (result == 0)
                    {
                        // For 0x72 the filled buffers are turned back into hex text, and the zero
                        // padding is dropped by ASCIITable2String, so {0D 0A 00 ... 00} becomes
                        // 0D0A.
                        if (rw == READ_PARAM)//Read
                        {
                            prefixCode = ASCIITable2String(prefix);
                            suffixCode = ASCIITable2String(suffix);
                        }
                        returnValue = 0;
                    }
                    else
                    {
                        rt = result;
                        returnValue = 1;
                    }
                }
                else returnValue = ERROR_NOSUPPORT;
            }
            catch
            {
                returnValue = ERROR_EXCEPTION;
            }
            return returnValue;
        }

        //Quiet Zone	//静区设置
        public static int QuietZone(int rw, int iCodeType, ref int pState)
        {
            try
            {
                //Get a module handle for the DLL.
                IntPtr hModule = NativeDll.process.LoadLibrary(NativeDll.process.ReaderDllPath);
                IntPtr intfucPoint = NativeDll.process.GetProcAddress(hModule, "QuietZone");
                NativeDll.process.FreeLibrary(hModule);

                if ((hModule != IntPtr.Zero) && (intfucPoint != IntPtr.Zero))
                {
                    errCode = 0;
                    returnValue = 0;
                    nativeResult = 0;

                    // pState travels by reference for the code type given in iCodeType. Success is
                    // 0, and other results go to errCode.
                    nativeResult = NativeDll._ReaderEngineAPI.QuietZone(rw, iCodeType, ref pState);
                    if (nativeResult == 0) returnValue = 0;
                    else
                    {
                        errCode = nativeResult;
                        returnValue = 1;
                    }
                }
                else returnValue = ERROR_NOSUPPORT;
            }
            catch
            {
                returnValue = ERROR_EXCEPTION;
            }
            return returnValue;
        }

        //Formatting GS1-128(EAN-128)	//GS1-128(EAN-128)码制以专用格式输出
        public static int FormattingEan128(int rw, ref int pEnable, ref char pAIMark1, ref char pAIMark2)
        {
            try
            {
                //Get a module handle for the DLL.
                IntPtr hModule = NativeDll.process.LoadLibrary(NativeDll.process.ReaderDllPath);
                IntPtr intfucPoint = NativeDll.process.GetProcAddress(hModule, "FormattingEan128");
                NativeDll.process.FreeLibrary(hModule);

                if ((hModule != IntPtr.Zero) && (intfucPoint != IntPtr.Zero))
                {
                    errCode = 0;
                    returnValue = 0;
                    nativeResult = 0;

                    // pEnable and both mark characters travel by reference, so the driver can read
                    // or fill them. Success is 0, and any other result is kept in errCode.
                    nativeResult = NativeDll._ReaderEngineAPI.FormattingEan128(rw, ref pEnable, ref pAIMark1, ref pAIMark2);
                    if (nativeResult == 0) returnValue = 0;
                    else
                    {
                        errCode = nativeResult;
                        returnValue = 1;
                    }
                }
                else returnValue = ERROR_NOSUPPORT;
            }
            catch
            {
                returnValue = ERROR_EXCEPTION;
            }
            return returnValue;
        }


        #endregion
    }
}
