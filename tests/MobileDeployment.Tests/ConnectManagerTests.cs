// The device link as the jobs use it: USBConnector on the stand-in RAPI (the machine root stands
// for the device's), the device agent RAPI_EXE answering CYVATRAClient.DLL's calls.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using MobileDeployment;
using MobileDeployment.Helper.File;
using Xunit;

public class ConnectManagerTests
{
    /// <summary>
    /// Device paths of the agent's settings folder and its log, which the tests read directly.
    /// </summary>
    const string Settings = "/USER_DATA/CYVATRA/Settings/", AgentLog = "/USER_DATA/CYVATRA/Log/CYVATRAClient.log";

    static ConnectManager Connect()
    {
        // the client is installed on the device (a CAB's wceload run put it there)
        Directory.CreateDirectory("/Windows");
        // The client DLL file is written before connecting; the last test deletes it to make the
        // calls fail.
        File.WriteAllText("/Windows/CYVATRAClient.DLL", "");
        var usb = new USBConnector();
        ConnectManager mgr = ConnectManager.getInstance();
        // Initial hands the connector to the manager before ConnectDevice is called.
        mgr.Initial(usb);
        Assert.True(mgr.ConnectDevice());
        return mgr;
    }

    [Fact]
    public void TheDeviceIsIdentifiedWhenActiveSyncReportsIt()
    {
        var usb = new USBConnector();
        bool? connected = null;
        usb.ConnectDelegate = r => connected = r;
        // Polls up to 40 times at 100 ms, about 4 s, for the connect callback; null means it has
        // not fired yet.
        for (int i = 0; i < 40 && connected == null; i++) Thread.Sleep(100);
        Assert.True(connected);
        Assert.Equal(DeviceModel.TalvaVel_CP60, usb.GetDeviceModel());
        Assert.Equal(Connector.PLATFORM_WINCE, usb.GetDeviceOSType());
    }

    [Fact]
    public void ReadingTheDevicesDescriptionBringsBackWhatTheAgentWrote()
    {
        ConnectManager mgr = Connect();
        File.Delete(Settings + "Description.xml");
        // The copy target is a Sync folder next to the new project's folder, created before the
        // copy.
        string local = Project.New("Sync") + "/../Sync";
        Directory.CreateDirectory(local);

        // the deploy worker's check of the device: GetSettings, wait for the file, copy it back
        Assert.Equal(0, mgr.GetSettings("Description"));
        string remote = Project.G.GetFolderLocation(SpecialDirPath.System, false) + @"\Description.xml";
        Assert.True(mgr.DeviceFileExists(remote));
        Assert.True(mgr.CopyFileFromDevice(Path.Combine(local, "Description.xml"), remote));
        // Reads the copied file into the sync description, whose device name must come back as
        // CP60.
        Assert.True(Project.G.ReadXmlFile2(DeployType.DeployType_Main, local));
        Assert.Equal("CP60", Project.G.GetSyncDescribe().DeviceName);
        mgr.DisconnectDevice();
    }

    /// The upload worker with a new, unedited project: its files to the device, TimeSync, then All.
    [Fact]
    public void AnUploadedNewProjectSetsTheDeviceClockAndReader()
    {
        ConnectManager mgr = Connect();
        Project.New("Clock");
        Description d = Project.G.GetDescribe();
        d.TimeSync = d.CustomDefine = d.BarcodeReader = true;
        d.SyncValue = "2031/05/06 07:08:09";
        CopyInfo info = Project.Save();
        // Uploaded files go to the temporary upload folder, which is the agent's Settings folder.
        info.DestinationPath = Project.G.GetFolderLocation((int)FileSystem.TemporaryUpload, false);

        long mark = Device.LogMark();
        // The destination folders must exist before the files are copied.
        Assert.True(mgr.CheckDeviceFolderExist(info));
        foreach (string file in new[] { "Description.xml", "BarcodeReader.xml" })
            Assert.True(mgr.CopyFileToDevice(Path.Combine(info.SourcePath, file), info.DestinationPath + @"\" + file));
        // The clock is set from SyncValue: 2031/05/06 07:08:09 appears in the device log as
        // 2031-05-06 07:08:09.
        Assert.Equal(0, mgr.SetSettings("TimeSync"));
        Assert.Contains(Device.LogSince(mark), l => l.StartsWith("SetLocalTime 2031-05-06 07:08:09"));
        Assert.True(Directory.Exists("/USER_DATA/CYVATRA/AppInfo") && Directory.Exists("/USER_DATA/ssh"));

        Assert.Equal(0, mgr.SetSettings("All"));
        // Only the text after the last "SetSettings All, Start" is checked, so earlier runs in the
        // same log do not count.
        string log = File.ReadAllText(AgentLog), run = log.Substring(log.LastIndexOf("SetSettings All, Start"));
        Assert.Contains("SetSettings All, End", run);
        // Although BarcodeReader is marked and its file uploaded, the All run must not apply it,
        // and the reader formatting value stays 0.
        Assert.DoesNotContain("SetSettings BarcodeReader", run);
        Assert.Equal("0", Device.Ctl("get", "Reader.FormattingEan128"));
        mgr.DisconnectDevice();
    }

    [Fact]
    public void WithoutTheClientOrTheLinkTheCallsFailAndSayNothing()
    {
        ConnectManager mgr = Connect();
        File.Delete("/Windows/CYVATRAClient.DLL");
        Assert.False(mgr.CheckClientExist());
        // -1 is the result when the client DLL is missing.
        Assert.Equal(-1, mgr.GetSettings("Description"));
        mgr.DisconnectDevice();
        // After disconnecting, a copy returns false and a size query returns 0 rather than
        // throwing.
        Assert.False(mgr.CopyFileToDevice("/etc/hostname", @"\USER_DATA\x"));
        Assert.Equal(0, mgr.GetDeviceFileSize(@"\USER_DATA\x"));
    }
}
