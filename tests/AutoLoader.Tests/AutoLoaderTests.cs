using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

/// The device folders AutoLoader works in (the machine's root stands for the device's): the HP
/// packages in /CAB/Default and the stand-ins of wceload.exe and Unlock.exe in /Windows, which log
/// their starts. What a test adds is removed again.
public class HpPartition : IDisposable
{
    readonly List<string> m_Added = new List<string>();
    readonly bool m_CabMade = !Directory.Exists("/CAB");

    public HpPartition()
    {
        foreach (string program in new[] { "wceload.exe", "Unlock.exe" })
            if (!File.Exists("/Windows/" + program)) m_Added.Add(Device.AddProgram(program));
        Directory.CreateDirectory("/CAB/Default");
        foreach (string file in new[] { "/CAB/Default/AlTest_Scanner.cab", "/CAB/Default/AlTest_Utility.cab", "/CAB/Default/HPVer.txt" })
        {
            File.WriteAllText(file, "HP");
            m_Added.Add(file);
        }
    }

    public void Dispose()
    {
        foreach (string file in m_Added) File.Delete(file);
        if (m_CabMade) Directory.Delete("/CAB", true);
    }
}

public class AutoLoaderTests : IClassFixture<HpPartition>
{
    [Theory]
    [InlineData("Direct")]          // 002 partition update, 027 HP update
    [InlineData("Direct", "CYVATRA")] // 021: partition update of a CYVATRA deployment
    [InlineData("Normal", "CYVATRA")] // 021: before the cold boot of an OS update
    public void InstallsTheHpPackagesHidesThePartitionsAndExits(params string[] args)
    {
        long mark = Device.LogMark();
        Assert.Equal(0, Program.Run("AutoLoader.exe", args));
        string[] log = Device.LogSince(mark);
        // each package once, one after the other, then the partitions are hidden again
        Assert.Equal(new[] {
            "Started wceload.exe /delete 0 /noui \\CAB\\Default\\AlTest_Scanner.cab",
            "Started wceload.exe /delete 0 /noui \\CAB\\Default\\AlTest_Utility.cab",
            "Started Unlock.exe UNMOUNT CAB",
            "Started Unlock.exe UNMOUNT SYSTEM" }, log.Where(l => l.Contains("AlTest_") || l.Contains("Unlock.exe")));
        Assert.DoesNotContain(log, l => l.Contains("HPVer.txt"));
    }

    [Fact]
    public void AnotherArgumentOrNoneInstallsNothing()
    {
        long mark = Device.LogMark();
        Assert.Equal(0, Program.Run("AutoLoader.exe", "Install"));
        Assert.Equal(0, Program.Run("AutoLoader.exe"));
        Assert.Empty(Device.LogSince(mark));
    }
}
