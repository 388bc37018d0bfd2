/*
 * Builds the system information form from values the device controls and the registry report, and
 * compares each tree entry with Device.Ctl. It also covers N/A where a value is missing and
 * whether any RIL calls are made. Tests change the controls listed in Touched and the Service Pack
 * registry value. Dispose resets those controls and writes SP2 back so later tests see the
 * defaults.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using SystemInformation;
using Xunit;

// Each Form1 waits 1.5 s for \CAB, which GetHpInfor mounts with \Windows\Unlock.exe (the stand-in keeps
// the partition's files in $DEVICE_DATA/partitions/CAB).
public class Form1Tests : IDisposable
{
    static readonly string[] Touched = { "DeviceIdItem7", "SimLockedState", "UhfModuleVersion", "DeviceCode" };

    public void Dispose()
    {
        foreach (string key in Touched) Device.Ctl("reset", key);
        // One test deletes this value, so it is restored after every test.
        Registry.CurrentUser.CreateSubKey(@"SOFTWARE\TalvaVel\OSP").SetValue("Version", "SP2");
    }

    static TreeView ShowTree()
    {
        var form = new Form1();
        form.Show();
        return Device.Find<TreeView>(form, "treeView1");
    }

    /// The value under group / label (the label's only child).
    static string Value(TreeView tree, string group, string label)
    {
        // The group must appear exactly once. Within it, the first node with the label is used,
        // and its first child holds the value.
        TreeNode g = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == group);
        return g.Nodes.Cast<TreeNode>().First(n => n.Text == label).Nodes[0].Text;
    }

    [Fact]
    public void ShowsTheDeviceInformationOfTheDeviceAndTheRegistry()
    {
        string hp = Path.Combine(Environment.GetEnvironmentVariable("DEVICE_DATA"), "partitions/CAB/Default");
        Directory.CreateDirectory(hp);
        File.WriteAllText(Path.Combine(hp, "Version.xml"), "<HP><version>HP-1.2.3</version><API><version>API 4.5</version></API></HP>");
        long mark = Device.LogMark();
        TreeView tree = ShowTree();

        Assert.Equal(Device.Ctl("get", "DevDesc"), Value(tree, "Device Configuration", "Model Name"));
        Assert.Equal(Device.Ctl("get", "DevCFG"), Value(tree, "Device Configuration", "Device ID"));
        Assert.Equal(Device.Ctl("get", "HALUUID"), Value(tree, "Device Configuration", "UUID"));
        // The processor name is shown with trailing null characters, which are trimmed before
        // comparing.
        Assert.Equal(Device.Ctl("get", "ProcessorName"), Value(tree, "CPU", "Model Name").TrimEnd('\0'));
        Assert.Equal(Device.Ctl("get", "ProcessorMHz") + "MHz", Value(tree, "CPU", "Frequency"));
        Assert.Equal(Device.Ctl("get", "RAMSize"), Value(tree, "Memory", "RAM"));
        Assert.Equal(Device.Ctl("get", "SerialNum"), Value(tree, "Manufacture Info", "Shipping Number"));
        Assert.Equal(Device.Ctl("get", "Manufactory"), Value(tree, "Manufacture Info", "Manufacturer"));
        Assert.Equal(Device.Ctl("get", "BTVersion"), Value(tree, "BT", "Version"));
        // the MAC address comes as 12 hex characters and is shown in pairs
        string mac = Device.Ctl("get", "WiFiAddress");
        // For example, "001122AABBCC" is shown as "00:11:22:AA:BB:CC".
        Assert.Equal(string.Join(":", Enumerable.Range(0, 6).Select(i => mac.Substring(2 * i, 2))), Value(tree, "Wi-Fi", "MAC"));
        // the radio answers the RIL requests asynchronously
        Assert.Equal(Device.Ctl("get", "IMEI"), Value(tree, "WWAN", "IMEI"));
        Assert.Equal(Device.Ctl("get", "SimIMSI"), Value(tree, "WWAN", "IMSI"));
        Assert.Equal(Device.Ctl("get", "RilRevision"), Value(tree, "Version", "Radio"));
        Assert.Equal("SP2", Value(tree, "Version", "Service Pack"));
        // the hidden partition's versions: service, API, utility, TaltaTo under HP-<version>
        TreeNode hpNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Version").Nodes[5];
        Assert.Equal("HP-1.2.3", hpNode.Text);
        Assert.Equal("API 4.5", hpNode.Nodes[1].Text);
        // the module version is the text before "||"
        Assert.Equal(Device.Ctl("get", "UhfModuleVersion").Split('|')[0], Value(tree, "UHF", "Version"));

        tree.FindForm().Close();
        // Closing the form must release the radio.
        Assert.Contains("RIL_Deinitialize", Device.LogSince(mark));
    }

    [Fact]
    public void WithoutAWwanModuleTheRadioIsNeitherOpenedNorShown()
    {
        // With this item set to 0 the device reports no WWAN module.
        Device.Ctl("set", "DeviceIdItem7", "0");
        long mark = Device.LogMark();
        TreeView tree = ShowTree();

        Assert.DoesNotContain(tree.Nodes.Cast<TreeNode>(), n => n.Text == "WWAN");
        Assert.Equal("N/A", Value(tree, "Version", "Radio"));
        Assert.DoesNotContain(Device.LogSince(mark), l => l.StartsWith("RIL_"));
        tree.FindForm().Close();
    }

    [Fact]
    public void WhatTheDeviceDoesNotReportIsShownAsNA()
    {
        Device.Ctl("set", "SimLockedState", "2");   // the SIM waits for its PIN: no IMSI is asked
        Device.Ctl("set", "UhfModuleVersion", "");  // no UHF module
        Registry.CurrentUser.OpenSubKey(@"SOFTWARE\TalvaVel\OSP", true).DeleteValue("Version");
        long mark = Device.LogMark();
        TreeView tree = ShowTree();

        Assert.Equal("N/A", Value(tree, "WWAN", "IMSI"));
        Assert.DoesNotContain(Device.LogSince(mark), l => l.StartsWith("RIL_GetUserIdentity"));
        Assert.Equal(Device.Ctl("get", "RilRevision"), Value(tree, "Version", "Radio"));
        Assert.Equal("N/A", Value(tree, "UHF", "Version"));
        // With the registry value deleted, the Service Pack entry falls back to N/A.
        Assert.Equal("N/A", Value(tree, "Version", "Service Pack"));
        tree.FindForm().Close();
    }

    [Fact]
    public void AnotherDeviceCodeQuitsWithoutAWindow()
    {
        Device.Ctl("set", "DeviceCode", "CIPHER6100");
        long mark = Device.LogMark();
        // Main is private and static, so it is found by reflection and invoked with no arguments.
        MethodInfo main = typeof(Form1).Assembly.GetType("SystemInformation.Program")
            .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);

        main.Invoke(null, null);

        Assert.Contains("KernelIoControl 0x0101309C", Device.LogSince(mark));
        // With a different device code the program must return before showing any form or opening
        // the radio.
        Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is Form1);
        Assert.DoesNotContain(Device.LogSince(mark), l => l.StartsWith("RIL_"));
    }
}
