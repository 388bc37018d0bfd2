using System;
using System.Runtime.InteropServices;
using System.Text;

namespace RAPI_EXE
{
    /// <summary>
    /// The reader calls that the agent's BarcodeReader steps make and the older ReaderTool lacked:
    /// the UPC-A to EAN-13 symbology extension, the good-read sound file and the inter-character
    /// delay. Same conventions as the rest of ReaderTool: 0 on success, 1 on failure with the
    /// native result kept as the error code.
    /// </summary>
    partial class ReaderTool
    {
        static class ExtendCE
        {
            [DllImport("ReaderDll_CE.dll")]
            public static extern int Symbologies_Extend(int rw, int codeType, int param, ref int value);
            [DllImport("ReaderDll_CE.dll")]
            public static extern int NotificationSound(int rw, int count, ref int enableWav, byte[] path, int pathLen);
            [DllImport("ReaderDll_CE.dll")]
            public static extern int DataOutputSetting_Extend(int rw, int tag, IntPtr data, int size);
        }

        static class ExtendWM
        {
            [DllImport("ReaderDllMobile.dll")]
            public static extern int Symbologies_Extend(int rw, int codeType, int param, ref int value);
            [DllImport("ReaderDllMobile.dll")]
            public static extern int NotificationSound(int rw, int count, ref int enableWav, byte[] path, int pathLen);
            [DllImport("ReaderDllMobile.dll")]
            public static extern int DataOutputSetting_Extend(int rw, int tag, IntPtr data, int size);
        }

        /// <summary>One extended setting (param) of a symbology (codeType), e.g. 20/1 = convert UPC-A to EAN-13.</summary>
        public static int Symbologies_Extend(int rw, int codeType, int param, ref int value)
        {
            try
            {
                errCode = 0;
                nativeResult = opSys.Version.Major > 5 ? ExtendCE.Symbologies_Extend(rw, codeType, param, ref value)
                                             : ExtendWM.Symbologies_Extend(rw, codeType, param, ref value);
                if (nativeResult == 0)
                    return 0;
                errCode = nativeResult;
                return 1;
            }
            catch
            {
                errCode = 1;
                return 1;
            }
        }

        public partial class other
        {
            /// <summary>
            /// The good-read sound: the duplicate-warning (repeat reminder) flag and the wav file.
            /// volume is not a device setting of this call and is not passed on.
            /// </summary>
            public static int NotificationSound(int rw, int count, ref int duplicateWarning, ref string wavPath, int volume)
            {
                try
                {
                    errCode = 0;
                    byte[] path = new byte[256];
                    if (rw == WRITE_PARAM && wavPath != null)
                        Encoding.ASCII.GetBytes(wavPath, 0, Math.Min(wavPath.Length, 255), path, 0);
                    nativeResult = opSys.Version.Major > 5 ? ExtendCE.NotificationSound(rw, count, ref duplicateWarning, path, path.Length)
                                                 : ExtendWM.NotificationSound(rw, count, ref duplicateWarning, path, path.Length);
                    if (nativeResult != 0)
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                    if (rw == READ_PARAM)
                    {
                        wavPath = Encoding.ASCII.GetString(path, 0, path.Length);
                        getsubstring(ref wavPath);
                    }
                    return 0;
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
            }

            /// <summary>
            /// The extended data-output setting selected by mode (0 = the inter-character delay in
            /// ms, a 16-bit value); functionFlag is not a device setting of this call.
            /// </summary>
            public static int DataOutputSetting_Extend(int rw, int mode, ref int interCharacterDelay, int functionFlag)
            {
                IntPtr data = Marshal.AllocHGlobal(4);
                try
                {
                    errCode = 0;
                    Marshal.WriteInt32(data, rw == WRITE_PARAM ? (interCharacterDelay & 0xFFFF) : 0);
                    nativeResult = opSys.Version.Major > 5 ? ExtendCE.DataOutputSetting_Extend(rw, mode, data, 4)
                                                 : ExtendWM.DataOutputSetting_Extend(rw, mode, data, 4);
                    if (nativeResult != 0)
                    {
                        errCode = nativeResult;
                        return 1;
                    }
                    if (rw == READ_PARAM)
                        interCharacterDelay = Marshal.ReadInt16(data) & 0xFFFF;
                    return 0;
                }
                catch
                {
                    errCode = 1;
                    return 1;
                }
                finally
                {
                    Marshal.FreeHGlobal(data);
                }
            }
        }
    }
}
