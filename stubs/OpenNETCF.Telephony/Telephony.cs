// Stand-in for OpenNETCF.Telephony (the .NET Compact Framework TAPI wrapper) under Mono: only the
// members 001's OQC_CSharp (CommonFunc.GetDeviceInfo) calls. Telephony and Line hold the TAPI app and
// line handles of the stand-in coredll; lineGetGeneralInfo is answered by the stand-in cellcore.dll
// (the line's serial number is the IMEI that ril.dll serves).
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace OpenNETCF.Telephony
{
    /// <summary>LINEMEDIAMODE_ values</summary>
    [Flags]
    public enum MediaMode
    {
        InteractiveVoice = 0x00000004,
    }

    /// <summary>LINECALLPRIVILEGE_ values</summary>
    [Flags]
    public enum CallPrivilege
    {
        Monitor = 0x00000002,
    }

    public class Telephony
    {
        IntPtr hLineApp;
        int apiVersion = 0x00020000;

        public void Initialize()
        {
            int numDevs;
            Check(NativeMethods.lineInitializeEx(out hLineApp, IntPtr.Zero, IntPtr.Zero, null, out numDevs, ref apiVersion, IntPtr.Zero));
        }

        public Line CreateLine(int deviceID, MediaMode mediaMode, CallPrivilege privilege)
        {
            IntPtr hLine;
            Check(NativeMethods.lineOpen(hLineApp, deviceID, out hLine, apiVersion, 0, 0, (int)privilege, (int)mediaMode, IntPtr.Zero));
            return new Line(hLine);
        }

        public void Shutdown()
        {
            NativeMethods.lineShutdown(hLineApp);
            hLineApp = IntPtr.Zero;
        }

        static void Check(int result)
        {
            if (result != 0) throw new Exception("TAPI error 0x" + result.ToString("X8"));
        }
    }

    public class Line : IDisposable
    {
        public IntPtr hLine { get; private set; }

        internal Line(IntPtr hLine)
        {
            this.hLine = hLine;
        }

        public void Dispose()
        {
            if (hLine != IntPtr.Zero) NativeMethods.lineClose(hLine);
            hLine = IntPtr.Zero;
        }
    }

    /// <summary>LINEGENERALINFO: dwTotalSize, dwNeededSize, dwUsedSize, then the size and offset of the
    /// manufacturer, model, revision, serial number and subscriber number (UTF-16 strings in Data)</summary>
    public class LineGeneralInfo
    {
        public byte[] Data { get; private set; }
        public string SerialNumber { get; private set; }

        public LineGeneralInfo(int size)
        {
            Data = new byte[size];
        }

        public void Load()
        {
            SerialNumber = Encoding.Unicode.GetString(Data, BitConverter.ToInt32(Data, 40), BitConverter.ToInt32(Data, 36)).TrimEnd('\0');
        }
    }

    public static class NativeMethods
    {
        [DllImport("coredll.dll", CharSet = CharSet.Unicode)]
        internal static extern int lineInitializeEx(out IntPtr lphLineApp, IntPtr hInstance, IntPtr lpfnCallback, string lpszFriendlyAppName, out int lpdwNumDevs, ref int lpdwAPIVersion, IntPtr lpLineInitializeExParams);
        [DllImport("coredll.dll")]
        internal static extern int lineOpen(IntPtr hLineApp, int dwDeviceID, out IntPtr lphLine, int dwAPIVersion, int dwExtVersion, int dwCallbackInstance, int dwPrivileges, int dwMediaModes, IntPtr lpCallParams);
        [DllImport("coredll.dll")]
        internal static extern int lineClose(IntPtr hLine);
        [DllImport("coredll.dll")]
        internal static extern int lineShutdown(IntPtr hLineApp);
        [DllImport("cellcore.dll")]
        public static extern int lineGetGeneralInfo(IntPtr hLine, byte[] lpLineGeneralInfo);
    }
}
