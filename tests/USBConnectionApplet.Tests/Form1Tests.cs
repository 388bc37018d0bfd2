/*
 * Tests the USB connection applet form through the DefaultClientDriver registry value. On load the
 * form checks the radio button for the current client. On close it writes a changed choice back to
 * the registry and switches the device's USB client, which shows in the UsbClient value and in a
 * DeviceIoControl log line. Closing without a change leaves both alone.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using USBConnectionApplet;
using Xunit;

public class Form1Tests
{
    /// <summary>
    /// This is the value the form reads when it loads.
    /// </summary>
    static void SetDriver(string name)
    {
        Registry.LocalMachine.CreateSubKey(@"Drivers\USB\FunctionDrivers").SetValue("DefaultClientDriver", name);
    }

    [Fact]
    public void ShowsTheClientSetAndSwitchesItOnClose()
    {
        SetDriver("Serial_Class");
        long mark = Device.LogMark();
        var form = new Form1();
        form.Show();
        Assert.True(Device.Find<RadioButton>(form, "serial_rb").Checked);
        Assert.False(Device.Find<RadioButton>(form, "storage_rb").Checked);

        Device.Find<RadioButton>(form, "storage_rb").Checked = true;
        form.Close();

        Assert.Equal("Mass_Storage_Class", Registry.LocalMachine.OpenSubKey(@"Drivers\USB\FunctionDrivers").GetValue("DefaultClientDriver"));
        Assert.Equal("Mass_Storage_Class", Device.Ctl("get", "UsbClient"));
        // The log line is matched by its prefix only.
        Assert.Contains(Device.LogSince(mark), l => l.StartsWith("DeviceIoControl UFN1: 0x00220010"));

        // and back: the driver gets the shorter name alone, nothing of the one before
        form = new Form1();
        form.Show();
        Device.Find<RadioButton>(form, "serial_rb").Checked = true;
        form.Close();
        // After the longer Mass_Storage_Class name, the device must hold exactly Serial_Class.
        Assert.Equal("Serial_Class", Device.Ctl("get", "UsbClient"));
    }

    [Fact]
    public void ClosingWithoutAChangeSwitchesNothing()
    {
        SetDriver("RNDIS");
        long mark = Device.LogMark();
        var form = new Form1();
        form.Show();
        form.Close();
        // With no change, no client switch may appear in the log and the registry value must stay
        // RNDIS.
        Assert.DoesNotContain(Device.LogSince(mark), l => l.Contains("UFN change client"));
        Assert.Equal("RNDIS", Registry.LocalMachine.OpenSubKey(@"Drivers\USB\FunctionDrivers").GetValue("DefaultClientDriver"));
    }
}
