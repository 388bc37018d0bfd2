using RfidReader;
using Xunit;

public class RfidEngineTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts from a reset reader and
    /// device configuration.
    /// </summary>
    public RfidEngineTests()
    {
        Device.Ctl("reset", "Rfid");
        Device.Ctl("reset", "DevCFG");
    }

    [Fact]
    public void SettingsAreWrittenReadBackAndFactoryReset()
    {
        Assert.Equal(0, RFIDEngineAPI.InitReader());
        // The same order as the parameters below: uid, data, start, len, delim, timeout, then key
        // and keyType. The array v mirrors that order, with the key read on its own.
        int uid = 0, data = 1, start = 4, len = 8, delim = 1, timeout = 500, keyType = 1;
        string key = "FFFFFFFFFFFF";
        Assert.Equal(0, other.RfidSettings(RFIDEngineAPI.WRITE_PARAM, ref uid, ref data, ref start, ref len, ref delim, ref timeout, ref key, ref keyType));

        int[] v = new int[7];
        string readKey = null;
        other.RfidSettings(RFIDEngineAPI.READ_PARAM, ref v[0], ref v[1], ref v[2], ref v[3], ref v[4], ref v[5], ref readKey, ref v[6]);
        Assert.Equal(new[] { 0, 1, 4, 8, 1, 500, 1 }, v);
        Assert.Equal("FFFFFFFFFFFF", readKey);

        Assert.Equal(0, RFIDEngineAPI.ResetReaderToDefault());
        other.RfidSettings(RFIDEngineAPI.READ_PARAM, ref v[0], ref v[1], ref v[2], ref v[3], ref v[4], ref v[5], ref readKey, ref v[6]);
        // Every factory value differs from the one written, so this proves the reset rewrote each
        // setting.
        Assert.Equal(new[] { 1, 0, 0, 16, 0, 3000, 0 }, v);
        Assert.Equal("", readKey);
    }

    [Fact]
    public void ReaderIsThereOnlyWhereTheDeviceConfigurationSaysSo()
    {
        // With the default device configuration the reader type is 0, and only after the
        // configuration below is set does it become 1.
        Assert.Equal(0, RFIDEngineAPI.GetRfidReaderType());
        Device.Ctl("set", "DevCFG", "0111000100000000");
        Assert.Equal(1, RFIDEngineAPI.GetRfidReaderType());
    }

    [Fact]
    public void ReadsTheCardInTheFieldAndWritesItsMemory()
    {
        string buf = null;
        // An empty UID stands for no card in the field, so the read gives zero or less.
        Device.Ctl("set", "RfidTag.UID", "");
        Assert.True(RFIDEngineAPI.ReadRfidData(RFIDEngineAPI.READ_UID, ref buf, 0, 0, 0, null, 0) <= 0);

        Device.Ctl("set", "RfidTag.UID", "04A1B2C3");
        Assert.True(RFIDEngineAPI.ReadRfidData(RFIDEngineAPI.READ_UID, ref buf, 0, 0, 100, null, 0) > 0);
        Assert.Equal("04A1B2C3", buf);
        buf = null;
        // The buffer is cleared so the assertion shows that GetDecodeRfidUID filled it, not the
        // earlier read.
        Assert.True(RFIDEngineAPI.GetDecodeRfidUID(ref buf) > 0);
        Assert.Equal("04A1B2C3", buf);

        int written = 0;
        Assert.Equal(0, RFIDEngineAPI.WriteRfidData("HELLO", 2, 5, ref written, 100, 0, "", 0));
        // written reports the byte count, 5 for "HELLO".
        Assert.Equal(5, written);
        Assert.True(RFIDEngineAPI.ReadRfidData(RFIDEngineAPI.READ_DATA, ref buf, 2, 5, 100, null, 0) > 0);
        Assert.Equal("HELLO", buf);

        byte[] block = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 }, read = new byte[16];
        // Block 4 with a 16-byte block, which is the size of one MIFARE block.
        Assert.Equal(0, CP_RfidEngineAPI.CP_WriteMifareOneBlock(0, 1, 0, 4, new byte[6], block));
        Assert.Equal(0, CP_RfidEngineAPI.CP_ReadMifareOneBlock(0, 1, 0, 4, new byte[6], read));
        Assert.Equal(block, read);
        // The constructor resets only "Rfid" and "DevCFG", so the card is removed here to keep it
        // out of later tests.
        Device.Ctl("reset", "RfidTag");
    }
}
