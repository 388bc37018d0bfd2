/*
 * Tests TaltaTo.Mobile.Utility helpers: Transfer's hex conversion, and Platform and SIPHelper
 * calls whose effects are read back from the registry or through Device.Ctl. Several tests set
 * device values with Device.Ctl before the call under test and reset some afterwards.
 */
using System;
using Microsoft.Win32;
using TaltaTo.Mobile.Utility;
using Xunit;

public class UtilityTests
{
    [Fact]
    public void HexTextConvertsBothWays()
    {
        // Input is read in either case; output is upper case.
        Assert.Equal(new byte[] { 0x0A, 0xFF, 0x1f }, Transfer.StringToByteArray("0aFF1f"));
        Assert.Equal("0AFF", Transfer.ByteArrayToString(new byte[] { 0x0A, 0xFF }));
        // Odd-length text throws, and Assert.Throws requires exactly System.Exception, not a
        // subclass.
        Assert.Throws<Exception>(() => Transfer.StringToByteArray("ABC"));
    }

    [Fact]
    public void ToolbarIsVisibleOnlyWhenAutoHideDefaultIsOne()
    {
        // Passing false lets the delete succeed when the key is absent; no key means no visible
        // toolbar.
        Registry.LocalMachine.DeleteSubKeyTree(@"Software\Microsoft\Shell\AutoHide", false);
        Assert.False(Platform.CheckToolbarVisible());
        RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Microsoft\Shell\AutoHide");
        key.SetValue("Default", 1);
        Assert.True(Platform.CheckToolbarVisible());
        key.SetValue("Default", 0);
        Assert.False(Platform.CheckToolbarVisible());
        // Removes the key so later tests see none.
        Registry.LocalMachine.DeleteSubKeyTree(@"Software\Microsoft\Shell\AutoHide", false);
    }

    [Fact]
    public void GSensorRotationIsRestoredOnlyWhenItWasOn()
    {
        // ReaderManager's finalizer turns the G-sensor back on: let those of other tests run first
        GC.Collect();
        GC.WaitForPendingFinalizers();
        Platform.Initial();
        Device.Ctl("set", "GSensorRotate", "1");
        Platform.TurnOnOffGSensor(false);
        Assert.Equal("0", Device.Ctl("get", "GSensorRotate"));
        Platform.TurnOnOffGSensor(true);
        Assert.Equal("1", Device.Ctl("get", "GSensorRotate"));

        Device.Ctl("set", "GSensorRotate", "0");
        Platform.TurnOnOffGSensor(false);
        Platform.TurnOnOffGSensor(true);
        Assert.Equal("0", Device.Ctl("get", "GSensorRotate"));
    }

    [Fact]
    public void RfidFollowsTheConfigurationOfADeviceKnownByItsRegistry()
    {
        // the stand-in is known by its Platform value in HKLM\Windows CE Tools (CE 6, CP60)
        Device.Ctl("set", "DevCFG", "3111010110000000");
        // Initial re-reads the configuration, so it is called again after each change.
        Platform.Initial();
        Assert.True(Platform.IsRFIDExist);
        Device.Ctl("reset", "DevCFG");
        Platform.Initial();
        Assert.False(Platform.IsRFIDExist);
    }

    [Fact]
    public void SipKeyboardAndButtonFollowTheCalls()
    {
        SIPHelper.ShowSIPKeyboard();
        Assert.Equal("1", Device.Ctl("get", "SipVisible"));
        SIPHelper.HideSIPKeyboard();
        Assert.Equal("0", Device.Ctl("get", "SipVisible"));

        Device.Ctl("set", "Window.MS_SIPBUTTON", "0x5101");
        Device.Ctl("set", "Window.Child.5101", "0x5102");
        // The SIP button window and its child are set by handle; EnableSIP shows or hides that
        // child.
        SIPHelper.EnableSIP(false);
        Assert.Equal("0", Device.Ctl("get", "Window.Shown.5102"));
        SIPHelper.EnableSIP(true);
        Assert.Equal("1", Device.Ctl("get", "Window.Shown.5102"));
        Device.Ctl("reset", "Window.");
    }
}
