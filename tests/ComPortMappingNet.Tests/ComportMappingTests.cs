/*
 * Drives the ComPortMappingNet form against the registry. The constructor seeds the driver Index
 * values every test starts from and resets the device configuration and the soft-reset count. A
 * test opens the form, reads or changes the combo box of a COM port, presses apply and reads the
 * registry back. Dispose closes every open form so none is left for the next test.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ComPortMappingNet;
using Microsoft.Win32;
using Xunit;

public class ComportMappingTests : IDisposable
{
    /// <summary>
    /// Driver keys under HKLM. Each driver's Index value is its COM port number, so UART2 with
    /// Index 4 is COM4.
    /// </summary>
    const string BuiltIn = @"Drivers\BuiltIn\";

    static void SetIndex(string driver, int index)
    {
        // CreateSubKey opens the key if it already exists, so the seed overwrites any value an
        // earlier test left.
        Registry.LocalMachine.CreateSubKey(BuiltIn + driver).SetValue("Index", index, RegistryValueKind.DWord);
    }

    static object Value(string key, string name)
    {
        return Registry.LocalMachine.OpenSubKey(key).GetValue(name);
    }

    // the mapping of the registry seed: scanner COM1, Bluetooth COM2, UART3 COM3, RFID COM4, GPS COM8
    public ComportMappingTests()
    {
        SetIndex("UART1", 1);
        SetIndex("UART2", 2);
        SetIndex("UART3", 3);
        // UART3's name on the form follows its Dll value: omap_uart.dll shows as EXTUART here, and
        // ms2_irda.dll shows as IRDA in a later test.
        Registry.LocalMachine.OpenSubKey(BuiltIn + "UART3", true).SetValue("Dll", "omap_uart.dll");
        SetIndex("UART4", 4);
        SetIndex("GPS_VCOM", 8);
        // The configuration is reset to the one that shows the scanner, RFID and GPS, and the
        // soft-reset count is reset to 0.
        Device.Ctl("reset", "DevCFG");
        Device.Ctl("reset", "SoftResetCount");
    }

    public void Dispose()
    {
        // ToArray copies the list first because closing a form removes it from OpenForms while it
        // is being walked.
        foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Close();
    }

    static ComportMapping Open()
    {
        var form = new ComportMapping();
        form.Show();
        return form;
    }

    /// <summary>
    /// Combo boxes are found by designer name, for example com4_cbo for port 4.
    /// </summary>
    static ComboBox Port(Form f, int n) { return Device.Find<ComboBox>(f, "com" + n + "_cbo"); }

    [Fact]
    public void ShowsThePeripheralOfEachPort()
    {
        var form = Open();
        Assert.Equal("Scanner", Port(form, 1).SelectedItem);
        Assert.Equal("Bluetooth", Port(form, 2).SelectedItem);
        Assert.Equal("EXTUART", Port(form, 3).SelectedItem);
        // Ports 5 and 6 have no seeded driver, yet they show BT DUN and BT SPP.
        Assert.Equal("BT DUN", Port(form, 5).SelectedItem);
        Assert.Equal("BT SPP", Port(form, 6).SelectedItem);
        Assert.Equal("GPS", Port(form, 8).SelectedItem);
        Assert.Contains("Scanner", Port(form, 4).Items.Cast<string>());
        form.Close();

        // a configuration (DevCFG) without scanner, RFID or GPS: they are neither shown nor offered
        Device.Ctl("set", "DevCFG", "0011000100000000");
        form = Open();
        Assert.Equal("N/A", Port(form, 1).SelectedItem);
        Assert.Equal("N/A", Port(form, 8).SelectedItem);
        Assert.DoesNotContain("Scanner", Port(form, 4).Items.Cast<string>());
    }

    [Fact]
    public void MovesAPeripheralToAnotherPortInTheRegistry()
    {
        var form = Open();
        // Choosing Bluetooth on port 4 clears it from port 2 at once, before apply.
        Port(form, 4).SelectedItem = "Bluetooth";
        // a peripheral sits on one port
        Assert.Equal("N/A", Port(form, 2).SelectedItem);
        Device.Find<Button>(form, "apply_btn").PerformClick();

        // Apply moves UART2's Index to 4 and renames the Bluetooth transport to "COM4:", with the
        // colon.
        Assert.Equal(4, Value(BuiltIn + "UART2", "Index"));
        Assert.Equal("COM4:", Value(@"Software\Microsoft\Bluetooth\Transports\BuiltIn\1", "Name"));
        Assert.Equal("Bluetooth", Port(form, 4).SelectedItem);
        Assert.Equal("N/A", Port(form, 2).SelectedItem);
    }

    [Fact]
    public void OffersTheSoftResetOnlyAfterAChange()
    {
        // With this configuration, applying without any change leaves the reset button disabled.
        // Only an applied change enables it.
        Device.Ctl("set", "DevCFG", "1011000110000000");
        var form = Open();
        var reset = Device.Find<Button>(form, "reset_btn");
        Device.Find<Button>(form, "apply_btn").PerformClick();
        Assert.False(reset.Enabled);

        // Putting GPS on port 9 moves both the GPS driver's Index and the intermediate driver's
        // CommPort, as "COM9:".
        Port(form, 9).SelectedItem = "GPS";
        Device.Find<Button>(form, "apply_btn").PerformClick();
        Assert.Equal(9, Value(BuiltIn + "GPS_VCOM", "Index"));
        Assert.Equal("COM9:", Value(@"System\CurrentControlSet\GPS Intermediate Driver\Drivers\Acme GPS Hardware", "CommPort"));
        Assert.True(reset.Enabled);

        long mark = Device.LogMark();
        reset.PerformClick();
        // Pressing reset raises the soft-reset count from 0 to 1 and logs the reset call.
        Assert.Equal("1", Device.Ctl("get", "SoftResetCount"));
        Assert.Contains(Device.LogSince(mark), l => l.StartsWith("SystemSoftReset"));
    }

    [Fact]
    public void NamesAndMovesUart3ByItsDriver()
    {
        Registry.LocalMachine.OpenSubKey(BuiltIn + "UART3", true).SetValue("Dll", "ms2_irda.dll");
        var form = Open();
        Assert.Equal("IRDA", Port(form, 3).SelectedItem);
        // Once UART3 is IRDA, EXTUART is no longer offered on the other ports.
        Assert.DoesNotContain("EXTUART", Port(form, 7).Items.Cast<string>());

        Port(form, 7).SelectedItem = "IRDA";
        Device.Find<Button>(form, "apply_btn").PerformClick();
        Assert.Equal(7, Value(BuiltIn + "UART3", "Index"));
        // Moving the port changes only the Index; the driver's Dll stays as it was.
        Assert.Equal("ms2_irda.dll", Value(BuiltIn + "UART3", "Dll"));
        Assert.Equal("IRDA", Port(form, 7).SelectedItem);
    }
}
