using ShareLib.Talvavel;
using Xunit;
using SystemAPIMember = Talvavel.SystemAPI.Member;

public class DeviceTests
{
    [Fact]
    public void ApiReadsTheStandInDevice()
    {
        // The finally resets the battery and every "SDC." key, so other tests see the defaults.
        Device.Ctl("set", "BatteryLifePercent", "42");
        try
        {
            var sys = new CDS_SYSINFO();
            Assert.True(API.GetSysInfo(ref sys));
            Assert.Equal("CP60A1234567", sys.SerialNum);
            Assert.Equal("00:12:F3:D4:E5:F6", sys.WiFiAddress);

            int battery = 0;
            Assert.True(API.GetBatteryStatus(ref battery));
            Assert.Equal(42, battery);

            var cpu = new CDS_CUPINFO();
            Assert.True(API.GetCPUInfo(ref cpu));
            Assert.Equal("ARM Cortex-A8 800MHz", cpu.ToString());

            var other = new CDS_OTHERINFO();
            Assert.True(API.GetOtherInfo(ref other));
            Assert.Equal("512MB", other.FlashSize);

            var ram = new CDS_RAMINFO();
            Assert.True(API.GetRamInfo(ref ram));
            // (8192 + 16384) * 4096 = 100663296, in uint arithmetic.
            Assert.Equal((8192u + 16384u) * 4096u, ram.TotalNumberOfBytes);
            Assert.Equal(67108864u, ram.UseNumberOfBytes);

            var wlan = new CDS_WLANADPTINFO();
            Assert.True(API.GetWlanIpInfo(ref wlan));
            Assert.Equal("192.168.10.21", wlan.IPAddr);
            Assert.True(wlan.UseDHCP);

            Assert.True(API.ValidDevice());
            Assert.Equal("CP60", API.GetModelName());
            Assert.False(API.IsOnCradle());

            // the WiFi radio's active profile
            var sdc = new CDS_SDCConfig();
            Assert.True(API.GetCurrentConfig(ref sdc));
            Assert.Equal("Default", sdc.configName);
            Assert.Equal(RADIOMODE.RADIOMODE_BGA, sdc.radioMode);
        }
        finally { Device.Ctl("reset", "BatteryLifePercent"); Device.Ctl("reset", "SDC."); }
    }

    [Fact]
    public void AdapterAddressesComeByNetworkType()
    {
        string ip = "";
        // The WLAN address is there by default, and a LAN address only once LanIP is set.
        Assert.True(API.GetIPByNetworkType(NetworkType.WLAN, ref ip));
        Assert.Equal("192.168.10.21", ip);
        // no cradle Ethernet address set: no LAN adapter
        Assert.False(API.GetIPByNetworkType(NetworkType.LAN, ref ip));

        Device.Ctl("set", "LanIP", "10.1.2.3");
        try
        {
            CDS_IP_ADAPTER_INFO[] adapters = null;
            Assert.True(API.GetAdaptersInfo(ref adapters));
            // The LAN adapter is listed first and WiFi second. The MAC uses dashes here, while
            // GetSysInfo gives it with colons.
            Assert.Equal(new[] { "AX887721", "SDCSD40N1" }, System.Array.ConvertAll(adapters, a => a.AdapterName));
            Assert.Equal("00-12-F3-D4-E5-F6", adapters[1].MacAddress);
            Assert.True(API.GetIPByNetworkType(NetworkType.LAN, ref ip));
            Assert.Equal("10.1.2.3", ip);
        }
        finally { Device.Ctl("reset", "LanIP"); }
    }

    [Fact]
    public void MemberCallsTheDeviceAndTurnsItsCodes()
    {
        var info = new SystemAPIMember.SysInfo();
        // Member reports success as 1, not as a bool.
        Assert.Equal(1, SystemAPIMember.GetSysInfo(ref info));
        Assert.Equal("CP60", info.DevDesc);
        Assert.Equal("0012F3A1B2C3", info.BTAddress);

        long mark = Device.LogMark();
        try
        {
            Assert.Equal(1, SystemAPIMember.SetWiFiSDIOStatus(0));
            Assert.Equal("0", Device.Ctl("get", "WiFiPower"));
            Assert.Equal(1, SystemAPIMember.SetKeypadLock(SystemAPIMember.KeyEnum.KEY_SCAN, 1));
            // KEY_SCAN locks the button with mask 0x00000020, as the log line shows.
            Assert.Equal("1", Device.Ctl("get", "ButtonLock.00000020"));
            Assert.Contains(Device.LogSince(mark), l => l.Contains("SetButtonLockEx 0x00000020 1"));
        }
        finally { Device.Ctl("reset", "WiFiPower"); Device.Ctl("reset", "ButtonLock."); }
    }
}
