/*
 * Exercises ReaderEngineAPI against the reader device that Device.Ctl controls. It checks module
 * identification, parameter writes and read-backs, the factory reset, and scans delivered both by
 * window message and by direct reads. xUnit builds a new instance for every Fact, so the
 * constructor resets the reader before each test and no written value carries over into another.
 * Each settings write is paired with a read into freshly zeroed or null variables, so a passing
 * read-back shows that the value went through the device and did not just stay in the caller's
 * locals.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using Reader;
using Xunit;

public class ReaderEngineAPITests
{
    public ReaderEngineAPITests()
    {
        Device.Ctl("reset", "Reader");
    }

    [Fact]
    public void ReportsTheFittedModule()
    {
        Assert.Equal(0, ReaderEngineAPI.InitReader());
        Assert.Equal(3, ReaderEngineAPI.GetBcReaderType());
        int type = ReaderEngineAPI.GetReaderType();
        // Masking with each module flag tests the bits separately: the 4500 bit must be set and
        // the 955 bit clear, whatever other bits the type holds.
        Assert.Equal(ReaderEngineAPI.ID_MOD_2D_4500, type & ReaderEngineAPI.ID_MOD_2D_4500);
        Assert.Equal(0, type & ReaderEngineAPI.ID_MOD_1D_955);
        string version = null;
        Assert.Equal(0, ReaderEngineAPI.GetDllVer(ref version));
        Assert.Equal("1.0.3.5", version);
    }

    [Fact]
    public void SettingIsWrittenReadBackAndFactoryReset()
    {
        int length1 = 4, length2 = 20;
        // Symbology 6 gets a length range of 4 to 20; the same index is read back here and again
        // after the reset.
        Assert.Equal(0, ReaderEngineAPI.CodeLength(ReaderEngineAPI.WRITE_PARAM, 6, ref length1, ref length2));
        int read1 = 0, read2 = 0;
        ReaderEngineAPI.CodeLength(ReaderEngineAPI.READ_PARAM, 6, ref read1, ref read2);
        Assert.Equal(new[] { 4, 20 }, new[] { read1, read2 });

        var prefs = new UserPreferencesParameters { iVersion = 3, iSize = 24, iIlluminationPowerLevel = 7, iInitial1DSearchArea = 2 };
        Assert.Equal(0, ReaderEngineAPI.UserPreferences_Extend(ReaderEngineAPI.WRITE_PARAM, ref prefs));
        // Only iVersion and iSize are filled before the read, so 7 and 2 afterwards can only have
        // come from the device.
        var readPrefs = new UserPreferencesParameters { iVersion = 3, iSize = 24 };
        ReaderEngineAPI.UserPreferences_Extend(ReaderEngineAPI.READ_PARAM, ref readPrefs);
        Assert.Equal(7, readPrefs.iIlluminationPowerLevel);
        Assert.Equal(2, readPrefs.iInitial1DSearchArea);

        // After the factory reset the same reads must show the defaults, a 0,0 range for symbology
        // 6 and illumination level 10, so both earlier writes were undone.
        Assert.Equal(0, ReaderEngineAPI.ResetReaderToDefault());
        ReaderEngineAPI.CodeLength(ReaderEngineAPI.READ_PARAM, 6, ref read1, ref read2);
        Assert.Equal(new[] { 0, 0 }, new[] { read1, read2 });
        ReaderEngineAPI.UserPreferences_Extend(ReaderEngineAPI.READ_PARAM, ref readPrefs);
        Assert.Equal(10, readPrefs.iIlluminationPowerLevel);
    }

    [Fact]
    public void Gs1SeparatorReportsSuccessAsZeroAndAFailureAsOne()
    {
        int enable = 1, separator = 0;
        Assert.Equal(0, ReaderEngineAPI.SeparatorEan128(ReaderEngineAPI.WRITE_PARAM, ref enable, ref separator));
        // Passing 0 as the mode gives the failing case. This call returns 1 where the write
        // returned 0, the reverse of the 1-on-success result that GetOutputRecord and
        // GetDecodeData give in this file.
        Assert.Equal(1, ReaderEngineAPI.SeparatorEan128(0, ref enable, ref separator));
        Assert.Equal(2, ReaderEngineAPI.GetErrorCode());
    }

    [Fact]
    public void PrefixAndSuffixGoOutAndComeBackAsHexPairs()
    {
        // The prefix goes in as the hex pairs 0D and 0A; the empty suffix comes back as "00", a
        // single zero byte in hex-pair form.
        string prefix = "0D0A", suffix = "";
        Assert.Equal(0, ReaderEngineAPI.Prefix_Suffix(ReaderEngineAPI.WRITE_PARAM, 7, ref prefix, ref suffix));
        string readPrefix = null, readSuffix = null;
        Assert.Equal(0, ReaderEngineAPI.Prefix_Suffix(ReaderEngineAPI.READ_PARAM, 7, ref readPrefix, ref readSuffix));
        Assert.Equal("0D0A", readPrefix);
        Assert.Equal("00", readSuffix);
    }

    [Fact]
    public void CustomCodeIdGoesThroughTheWideCharacterBuffer()
    {
        int listType = 3;
        string codeId = "]Q1";
        // List type 3 and the three-character id are written together; the read starts from 0 and
        // null, so both values must come back from the device.
        ReaderEngineAPI.CustomizeCodeIdSet(ReaderEngineAPI.WRITE_PARAM, ref listType, ref codeId);
        int readType = 0;
        string readId = null;
        ReaderEngineAPI.CustomizeCodeIdSet(ReaderEngineAPI.READ_PARAM, ref readType, ref readId);
        Assert.Equal(3, readType);
        Assert.Equal("]Q1", readId);
    }

    /// <summary>
    /// Message-only window that waits for the decode notification and, when it arrives, pulls
    /// record 7 into Data.
    /// </summary>
    class DecodeWindow : MessageWindow
    {
        [DllImport("coredll.dll")]
        static extern uint RegisterWindowMessage(string name);
        /// <summary>
        /// RegisterWindowMessage gives the same id for the same name within a session, so WndProc
        /// can match the message posted under that name.
        /// </summary>
        readonly uint decodeMsg = RegisterWindowMessage("WM_DECODEDATA");
        public string Data;

        protected override void WndProc(ref Microsoft.WindowsCE.Forms.Message m)
        {
            if (m.Msg == decodeMsg)
            {
                string buf = null;
                // Only a return of 1 stores the text. A failed read leaves Data null, and the
                // test's wait loop keeps polling.
                if (ReaderEngineAPI.GetOutputRecord(7, ref buf, 1024) == 1)
                    Data = buf;
            }
        }
    }

    [Fact]
    public void ScanReachesTheRegisteredWindowAndTheDecodeCalls()
    {
        ReaderEngineAPI.InitReader();
        using (var window = new DecodeWindow())
        {
            Device.Ctl("set", "ReaderScan", "4711-ABC");
            // DoEvents pumps this thread's message queue so the window can receive the message.
            // The loop ends on data or after five seconds, and on a timeout the assert then fails
            // with null.
            DateTime end = DateTime.Now.AddSeconds(5);
            while (window.Data == null && DateTime.Now < end)
                Application.DoEvents();
            Assert.Equal("4711-ABC", window.Data);
        }
        string data = null;
        // Once the window has taken the notification, GetDecodeData still returns the same text,
        // and GetDecodeType reports 6 for it.
        Assert.Equal(1, ReaderEngineAPI.GetDecodeData(ref data, 100));
        Assert.Equal("4711-ABC", data);
        Assert.Equal(6, ReaderEngineAPI.GetDecodeType());
    }

    [Fact]
    public void ScanIsIgnoredWhileTheReaderIsOff()
    {
        ReaderEngineAPI.InitReader();
        Assert.Equal(0, ReaderEngineAPI.SetActiveBcReader(false));
        Device.Ctl("set", "ReaderScan", "NOPE");
        int codeType = 0;
        string data = null;
        // While the reader is deactivated the read returns 0. Because the final read yields YES
        // rather than NOPE, the dropped scan was not kept for later either.
        Assert.Equal(0, ReaderEngineAPI.ReadBarcodeData(ref codeType, ref data, 100, 0));
        ReaderEngineAPI.SetActiveBcReader(true);
        // the scan is played while the read waits
        var scan = System.Threading.Tasks.Task.Run(() => { System.Threading.Thread.Sleep(300); Device.Ctl("set", "ReaderScan", "YES"); });
        // The scan comes 300 ms into this call, while it waits with last argument 2; scan.Wait()
        // makes sure the background task has finished before data is checked.
        Assert.Equal(1, ReaderEngineAPI.ReadBarcodeData(ref codeType, ref data, 100, 2));
        scan.Wait();
        Assert.Equal("YES", data);
        Assert.Equal(6, codeType);
    }
}
