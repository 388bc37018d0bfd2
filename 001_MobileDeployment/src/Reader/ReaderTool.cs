using System;
using System.Runtime.InteropServices;

namespace Reader
{
    /// <summary>
    /// The SE955 engine's settings: RAPI_EXE.ReaderTool.engine1D_SE955 (014), which goes to
    /// ReaderDllMobile.dll on Windows Mobile.
    /// </summary>
    internal class engine1D_SE955 : RAPI_EXE.ReaderTool.engine1D_SE955
    {
    }

    /// <summary>
    /// The SE4500 imager's settings: RAPI_EXE.ReaderTool.engine2D_SE4500 (014); its display mode
    /// call is DisplayMode_2D there.
    /// </summary>
    internal class engine2D_4500 : RAPI_EXE.ReaderTool.engine2D_SE4500
    {
        public static int DisplayMode_2D_SE4500(int rw, ref int enable)
        {
            return DisplayMode_2D(rw, ref enable);
        }
    }

    /// <summary>
    /// The reader settings common to every engine (RAPI_EXE.ReaderTool.other, 014), with the
    /// symbology extensions and the extended data output setting taken as a raw buffer of the
    /// given size (tag 0: the inter-character delay).
    /// </summary>
    internal class other : RAPI_EXE.ReaderTool.other
    {
        [DllImport("ReaderDllMobile.dll", EntryPoint = "DataOutputSetting_Extend")]
        static extern int DataOutputSetting_Extend_WM(int rw, int tag, IntPtr data, int size);

        public static int Symbologies_Extend(int rw, int scanType, int configureIndex, ref int value)
        {
            return RAPI_EXE.ReaderTool.Symbologies_Extend(rw, scanType, configureIndex, ref value);
        }

        /// <summary>0 done, 1 failed, as the other wrappers.</summary>
        public static int DataOutputSetting_Extend(int rw, int tag, IntPtr data, int size)
        {
            try
            {
                return DataOutputSetting_Extend_WM(rw, tag, data, size) == 0 ? 0 : 1;
            }
            catch
            {
                return 1;
            }
        }
    }
}
