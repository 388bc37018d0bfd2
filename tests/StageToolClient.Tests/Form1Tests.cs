/*
 * Feeds profile barcodes to the stage tool form by setting the device's ReaderScan value and
 * pumping the message loop until the form takes each code. It then checks the status labels, the
 * device log and the stored wireless configs. Start sets the device state that the form reads when
 * it is created. Applied and Refused are separate bodies so the stray-barcode test can run the
 * good path on a form that is already open.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using StageToolClient;
using Xunit;

public class Form1Tests
{
    /// The set of barcodes the desktop generator prints for one profile: a 16-character header
    /// (type, total length, index 01, count), then the profile text in pieces (index, count,
    /// checksum of the whole), each encrypted as the client decrypts it.
    static string[] Barcodes(string profile, bool goodChecksum)
    {
        // The profile is cut into pieces of at most 20 characters. For example, a 45-character
        // profile gives (45 + 19) / 20 = 3 pieces of 20, 20 and 5, and with the header n = 4
        // barcodes.
        var chunks = Enumerable.Range(0, (profile.Length + 19) / 20).Select(i => profile.Substring(i * 20, Math.Min(20, profile.Length - i * 20))).ToList();
        int n = chunks.Count + 1;
        // Both the header and this text start with 16 characters, so all.Length is 16 plus the
        // profile length, as the header states.
        string all = "01" + (16 + profile.Length).ToString("0000") + "0100  0000" + profile;
        // The checksum is the sum of the ASCII bytes of the whole text, kept to its low byte and
        // written as two hex digits.
        string cs = (Encoding.ASCII.GetBytes(all).Sum(b => b) & 0xFF).ToString("X2");
        // A bad checksum is forced to differ from the good one by swapping between 00 and 01.
        if (!goodChecksum) cs = cs == "00" ? "01" : "00";
        var plain = new[] { "01" + all.Length.ToString("0000") + "01" + n.ToString("00") + "  0000" }
            .Concat(chunks.Select((c, i) => (i + 2).ToString("00") + n.ToString("00") + cs + c));
        var des = new DESCryptoServiceProvider { Key = Encoding.ASCII.GetBytes("12345678"), IV = Encoding.ASCII.GetBytes("87654321") };
        return plain.Select(p =>
        {
            byte[] b = Encoding.UTF8.GetBytes(p);
            // Each barcode is DES-encrypted with the fixed key and IV, then Base64-encoded.
            return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(b, 0, b.Length));
        }).ToArray();
    }

    static void Pump(Func<bool> done)
    {
        // Waits at most 300 rounds of 20 ms, about 6 seconds plus event handling, and stops early
        // once the condition holds.
        for (int i = 0; i < 300 && !done(); i++) { Application.DoEvents(); Thread.Sleep(20); }
    }

    static Form1 Start()
    {
        // These device values are set before the form is built, and the scan buffer starts empty
        // so no code is read at startup.
        Device.Ctl("set", "OsVer", "CE6C1.150");
        Device.Ctl("set", "ReaderScanType", "73");
        Device.Ctl("set", "ReaderScan", "");
        Device.Ctl("reset", "SDC.");
        var form = new Form1();
        form.Show();
        return form;
    }

    /// The close is handled through the message loop: its handler stops the scanning thread.
    static void Close(Form1 form)
    {
        form.Close();
        Pump(() => form.IsDisposed);
    }

    static void Scan(Form1 form, string[] codes)
    {
        var status = Device.Find<Label>(form, "scanStatus_lb");
        for (int i = 0; i < codes.Length; i++)
        {
            Device.Ctl("set", "ReaderScan", codes[i]);
            // A code counts as taken when the form has cleared ReaderScan. Before the next code,
            // the status must also show "Scanned Barcode " with the current 1-based position; the
            // last code only needs clearing.
            Pump(() => Device.Ctl("get", "ReaderScan") == "" && (i == codes.Length - 1 || status.Text.StartsWith("Scanned Barcode " + (i + 1))));
        }
    }

    [Fact]
    public void AScannedProfileIsAppliedAndItsConnectionShown()
    {
        var form = Start();
        try { Applied(form); } finally { Close(form); }
    }

    static void Applied(Form1 form)
    {
        long mark = Device.LogMark();
        Scan(form, Barcodes("Warehouse:TalvaVel-Office:2:2:8:secret-pass-9:::::1:True:False:False:0", true));
        var status = Device.Find<Label>(form, "scanStatus_lb");
        Pump(() => status.Text.EndsWith(" is associated"));
        Assert.Equal("Warehouse is associated", status.Text);
        Assert.Equal("AP Name:TalvaVel-Office", Device.Find<Label>(form, "ssid_lb").Text);
        Assert.Contains(Device.LogSince(mark), l => l.StartsWith("SDC AddConfig Warehouse SSID=TalvaVel-Office auth=0 eap=0 wep=5"));
        Assert.Equal("Warehouse", Device.Ctl("get", "SDC.Current"));

        // Room for 20 configs; count comes back as the number actually filled, and only those are
        // searched.
        var configs = new RAPI_EXE.Member.SDCConfig[20];
        int count = 0;
        RAPI_EXE.Member.GetAllConfigs(ref configs, ref count);
        var stored = configs.Take(count).Single(c => c.configName == "Warehouse");
        string psk = null;
        RAPI_EXE.Member.GetPSK(ref stored, ref psk);
        Assert.Equal("secret-pass-9", psk);
    }

    [Fact]
    public void ASetWithAWrongChecksumIsRefused()
    {
        var form = Start();
        try { Refused(form); } finally { Close(form); }
    }

    static void Refused(Form1 form)
    {
        long mark = Device.LogMark();
        Scan(form, Barcodes("Shop:StandInAP:1:1:8:another-pass:::::1:True:False:False:0", false));
        var status = Device.Find<Label>(form, "scanStatus_lb");
        Pump(() => status.Text == "This profile verification is error");
        Assert.Equal("This profile verification is error", status.Text);
        // A failed check must stop the profile before any config is added.
        Assert.DoesNotContain(Device.LogSince(mark), l => l.StartsWith("SDC AddConfig"));
    }

    [Fact]
    public void AStrayBarcodeLeavesScanningOnAndCloseGivesTheKeyboardOutputBack()
    {
        Device.Ctl("reset", "Reader.DataOutputSettings");
        var form = Start();
        try
        {
            Assert.StartsWith("0,", Device.Ctl("get", "Reader.DataOutputSettings"));   // no keyboard output while scanning
            Device.Ctl("set", "ReaderScan", "4006381333931");   // a product code, not one of the set
            // Clearing only shows the code was read; the full wait below gives the form time to
            // react to it before the checks.
            Pump(() => Device.Ctl("get", "ReaderScan") == "");
            Pump(() => false);
            Assert.False(form.IsDisposed);
            Applied(form);
        }
        finally { Close(form); }
        Assert.StartsWith("1,", Device.Ctl("get", "Reader.DataOutputSettings"));
    }

    [Fact]
    public void AProfileInOneTwoDimensionalCodeIsApplied()
    {
        var form = Start();
        try
        {
            string profile = "Warehouse:TalvaVel-Office:2:2:8:secret-pass-9:::::1:True:False:False:0";
            // The whole profile goes in one code: the same 16-character start and the text, with
            // no separate header or pieces.
            string all = "01" + (16 + profile.Length).ToString("0000") + "0100  0000" + profile;
            var des = new DESCryptoServiceProvider { Key = Encoding.ASCII.GetBytes("12345678"), IV = Encoding.ASCII.GetBytes("87654321") };
            byte[] b = Encoding.UTF8.GetBytes(all);
            Device.Ctl("set", "ReaderScanType", "111");
            Device.Ctl("set", "ReaderScan", Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(b, 0, b.Length)));
            var status = Device.Find<Label>(form, "scanStatus_lb");
            Pump(() => status.Text.EndsWith(" is associated"));
            Assert.Equal("Warehouse is associated", status.Text);
            Assert.Equal("AP Name:TalvaVel-Office", Device.Find<Label>(form, "ssid_lb").Text);
        }
        finally { Close(form); }
    }
}
