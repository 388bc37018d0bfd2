/*
 * Tests the barcode reader library against a device whose state is read and set as strings through
 * Device.Ctl. Each test builds a ReaderManager, passes it to the symbology and imager setting
 * classes, and calls ReadValue and WriteValue on them. It then checks the values on fresh objects
 * and in the raw device records. The constructor resets the Reader and GSensorRotate state before
 * every test. Tests that set ReaderModule do so before the manager is constructed, because the
 * manager picks its engine and module when it is built.
 */
using Microsoft.Win32;
using TaltaTo.Mobile.Utility;
using TaltaTo.Reader.Barcode;
using Xunit;

public class ReaderManagerTests
{
    /// <summary>
    /// xUnit builds a new instance of the class for each test, so this runs before every test.
    /// </summary>
    public ReaderManagerTests()
    {
        // the managers of earlier tests turn the G-sensor back on when they are finalized
        System.GC.Collect();
        // The finalizers must finish before the resets; otherwise one that ran later could change
        // GSensorRotate after it was reset.
        System.GC.WaitForPendingFinalizers();
        Device.Ctl("reset", "Reader");
        Device.Ctl("reset", "GSensorRotate");
    }

    [Fact]
    public void FindsTheDevicesReaderModuleAndTurnsTheGSensorOff()
    {
        // Constructing the manager is all it takes to detect the platform, model and module and to
        // set the G-sensor to "0", as the last assertion checks.
        var manager = new ReaderManager();

        Assert.Equal(Platform.PlatformID.PID_CE_6, Platform.GetID());
        Assert.Equal(DeviceModel.TalvaVel_CP60, Platform.GetModelID());
        Assert.Equal(BarcodeEngine.Engine_2D, manager.getDeviceType);
        Assert.Equal(ReaderModule.MotoSE4500, manager.getDeviceModule);
        // Only the leading part of the version string is pinned.
        Assert.StartsWith("1.0.3.5", manager.Version);
        Assert.Equal("0", Device.Ctl("get", "GSensorRotate"));
    }

    [Fact]
    public void SymbologySettingIsWrittenReadBackAndFactoryReset()
    {
        var manager = new ReaderManager();
        var code39 = new Code39(manager);
        // ReadValue fills the properties from the device, so the default values are only valid
        // after it returns S_OK.
        Assert.Equal(ClResult.S_OK, code39.ReadValue());
        Assert.Equal(Enable_State.TRUE, code39.Enable);
        Assert.Equal(2, code39.Length1);

        code39.Enable = Enable_State.FLASE;
        code39.Length1 = 4;
        code39.SupportFullAscii = true;
        // A single WriteValue call has to carry all three changed fields to the device.
        Assert.Equal(ClResult.S_OK, code39.WriteValue());

        // A second object on the same manager shows that the values reached the device and were
        // not only kept in the first object.
        var again = new Code39(manager);
        again.ReadValue();
        Assert.Equal(Enable_State.FLASE, again.Enable);
        Assert.Equal(4, again.Length1);
        Assert.True(again.SupportFullAscii);
        // The whole stored record is compared as one string, so any change in the number or order
        // of the fields WriteValue writes fails here.
        Assert.Equal("0,0,0,0,0,0,1,4,55", Device.Ctl("get", "Reader.Code39_2D_SE4500"));

        // FactoryReset on the manager must bring back the values read at the start: Enable TRUE,
        // Length1 2 and full ASCII off.
        manager.FactoryReset();
        var reset = new Code39(manager);
        reset.ReadValue();
        Assert.Equal(Enable_State.TRUE, reset.Enable);
        Assert.Equal(2, reset.Length1);
        Assert.False(reset.SupportFullAscii);
    }

    [Fact]
    public void ReaderEnableSwitchesTheReader()
    {
        var manager = new ReaderManager();
        // The switch is checked both in the device's ReaderActive value and by reading the
        // property back.
        manager.ReaderEnable = false;
        Assert.Equal("0", Device.Ctl("get", "ReaderActive"));
        Assert.False(manager.ReaderEnable);
        manager.ReaderEnable = true;
        Assert.True(manager.ReaderEnable);
    }

    [Fact]
    public void LaserModuleTakesThe1DCallsAndRefusesImagerSettings()
    {
        // The module code must be set before the manager is built; code "1" makes it report a 1D
        // engine with the SE955 module.
        Device.Ctl("set", "ReaderModule", "1");
        var manager = new ReaderManager();
        Assert.Equal(BarcodeEngine.Engine_1D, manager.getDeviceType);
        Assert.Equal(ReaderModule.MotoSE955, manager.getDeviceModule);

        var code39 = new Code39(manager);
        code39.ReadValue();
        code39.EnableTrioptic = Enable_State.TRUE;
        code39.WriteValue();
        // On the laser module the setting goes to the separate Code39_1D_SE955 record, and only
        // its first two fields are pinned.
        Assert.StartsWith("1,1,", Device.Ctl("get", "Reader.Code39_1D_SE955"));

        // Settings that only an imager has return Err_NotSupport from ReadValue on the laser
        // module, and Korean3Of5 also marks its Enable as NotSupport.
        Assert.Equal(ClResult.Err_NotSupport, new Composite(manager).ReadValue());
        var korean = new Korean3Of5(manager);
        Assert.Equal(ClResult.Err_NotSupport, korean.ReadValue());
        Assert.Equal(Enable_State.NotSupport, korean.Enable);
        Assert.Equal(ClResult.Err_NotSupport, new ConfigureModule_2D(manager).ReadValue());
    }

    [Fact]
    public void UpcWrittenOnALaserModuleKeepsItsValues()
    {
        Device.Ctl("set", "ReaderModule", "1");
        var upc = new UPC(new ReaderManager());
        Assert.Equal(ClResult.S_OK, upc.ReadValue());
        Assert.Equal(Enable_State.TRUE, upc.EnableUpcA);
        upc.EnableUpcA = Enable_State.FLASE;
        upc.SecurityLevel = 3;
        Assert.Equal(ClResult.S_OK, upc.WriteValue());
        Assert.Equal(Enable_State.FLASE, upc.EnableUpcA);   // read back after the write from the 1D settings
        Assert.Equal(3, upc.SecurityLevel);
        Assert.StartsWith("0,", Device.Ctl("get", "Reader.Upc_1D_SE955"));
    }

    [Fact]
    public void UnlistedModuleCodeIsAnUnknownEngine()
    {
        // The manager does not list this module code, so the engine type falls back to
        // Engine_Unknown.
        Device.Ctl("set", "ReaderModule", "6");
        Assert.Equal(BarcodeEngine.Engine_Unknown, new ReaderManager().getDeviceType);
    }

    [Fact]
    public void ImagerPreferencesAreKeptAcrossTheirDriverCalls()
    {
        var manager = new ReaderManager();
        var config = new ConfigureModule_2D(manager);
        Assert.Equal(ClResult.S_OK, config.ReadValue());
        Assert.True(config.DecodingIllumination);
        config.LaserTime = 50;
        config.PicklistEnable = true;
        config.DecodingIllumination = false;
        config.CenterDecodingEnable = Enable_State.TRUE;
        config.Tolerance = 12;
        // Five preferences of different kinds go through one WriteValue and are read back on a
        // fresh object.
        Assert.Equal(ClResult.S_OK, config.WriteValue());

        var again = new ConfigureModule_2D(manager);
        again.ReadValue();
        Assert.Equal(50, again.LaserTime);
        Assert.True(again.PicklistEnable);
        Assert.False(again.DecodingIllumination);
        // DecodeAimingPattern was never set, so it must keep its true value through a write that
        // changed the fields around it.
        Assert.True(again.DecodeAimingPattern);
        Assert.Equal(Enable_State.TRUE, again.CenterDecodingEnable);
        Assert.Equal(12, again.Tolerance);
    }

    [Fact]
    public void AffixBelongsToItsSymbology()
    {
        // Affix takes no manager, yet a ReaderManager is built first.
        new ReaderManager();
        var code128 = new Affix(SymbologyType.SYM_Code128);
        code128.Prefix = new byte[] { 0x41, 0x42 };
        // A null suffix must come back as null after the write, not as an empty array.
        code128.Suffix = null;
        Assert.True(code128.Write());

        var again = new Affix(SymbologyType.SYM_Code128);
        Assert.True(again.Read());
        Assert.Equal(new byte[] { 0x41, 0x42 }, again.Prefix);
        Assert.Null(again.Suffix);

        // The prefix written for Code128 must not show up on GS1-128, which reads back with none.
        var gs1 = new Affix(SymbologyType.SYM_GS1128);
        Assert.True(gs1.Read());
        Assert.Null(gs1.Prefix);
    }

    [Fact]
    public void WindowsMobileImageTakesTheMobileReaderDll()
    {
        // The current Platform value is saved here so the finally block can put it back.
        RegistryKey tools = Registry.LocalMachine.OpenSubKey("Windows CE Tools", true);
        string platform = (string)tools.GetValue("Platform");
        try
        {
            // This platform value together with OrigName CP55 makes Platform detect Windows Mobile
            // 6.5 on a CP55, as the next two assertions check.
            tools.SetValue("Platform", "{8786CEC0-7256-413A-BAA3-39B5F435A826}");
            Registry.LocalMachine.CreateSubKey("Ident").SetValue("OrigName", "CP55");
            var manager = new ReaderManager();
            Assert.Equal(Platform.PlatformID.PID_WM_6_5, Platform.GetID());
            Assert.Equal(DeviceModel.TalvaVel_CP55, Platform.GetModelID());

            var code93 = new Code93(manager);
            code93.ReadValue();
            code93.Enable = Enable_State.TRUE;
            Assert.Equal(ClResult.S_OK, code93.WriteValue());
            // On this image the Code93 setting is still stored in the 2D SE4500 record.
            Assert.Equal("1,4,55", Device.Ctl("get", "Reader.Code93_2D_SE4500"));
        }
        finally
        {
            tools.SetValue("Platform", platform);
            Registry.LocalMachine.CreateSubKey("Ident").SetValue("OrigName", "CP60");
            // Platform.Initial runs after the registry is restored, so the detection matches the
            // restored values again for the tests that follow.
            Platform.Initial();
        }
    }
}
