// The settings files the ConfigWindow pages edit (ComPage, Preference1D/EX25, Symbology1DPage,
// RfidDataOutputPage, BackLightPage9200, AppLockViewPage, AppLockOptionPage, TerminalPage) survive
// the project's save and open through Global, as MainWindow's save worker (WriteXmlFile 0..21) and
// open worker (Release, ReadSettingFile 0..21) run them. The pages are WPF and can't run under Mono:
// the values are put into Global's settings objects as the pages' SaveData writes them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AppIcon;
using ButtonAssignment.Button;
using ButtonAssignment.Setting;
using ButtonAssignment.ButtonControl.Hardware;
using MobileDeployment;
using MobileDeployment.Helper.File;
using MobileDeployment.Helper.Route;
using MobileDeployment.Image.Declare;
using Xunit;

/// <summary>
/// Each test gets a new instance, so the constructor and Dispose run around every test. All of them
/// work on the one Global that getInstance returns, and they drop its project with Release.
/// </summary>
public class PagesSettingsTests : IDisposable
{
    readonly Global global = Global.getInstance();
    /// <summary>
    /// A fresh temp folder per instance, named with a GUID in "N" form (32 hex digits, no dashes),
    /// so repeated or parallel runs never share files.
    /// </summary>
    readonly string root = Path.Combine(Path.GetTempPath(), "md-pages-" + Guid.NewGuid().ToString("N"));

    public PagesSettingsTests()
    {
        Directory.CreateDirectory(root);
        // The project route is pointed at the per-test folder before any project is made;
        // NewProject and Info both rely on it being set first.
        global.SetRootFolder(ProjectRoute.ROUTE_PROJECT, root);
    }

    public void Dispose()
    {
        global.Release();
        // The folder is removed recursively. An IOException, such as a file still held open, is
        // swallowed so cleanup cannot fail a test that passed.
        try { Directory.Delete(root, true); } catch (IOException) { }
    }

    /// New project (NewWindow -> SetTransition -> InitialModule), as CreateProject makes it.
    void NewProject(string device, int reader, int keypad)
    {
        // The order follows the new-project path: the Transition must be set before InitialModule
        // builds the settings from it. Device, reader and keypad pick the defaults the tests later
        // check, such as the 9200 backlight time and the keypad 3 versus 4 button counts.
        global.SetTransition(new Transition { ProjectName = "P", DeviceName = device, ReaderID = reader, KeypadType = keypad, DeviceOSType = 1 });
        global.InitialModule();
    }

    CopyInfo Info()
    {
        // SourcePath and OpenPath are the same folder, so the open reads back exactly what the
        // save wrote there; the log file sits in root and is deleted with it.
        string folder = global.GetFolderLocation(2001, false);
        return new CopyInfo { SourcePath = folder, OpenPath = folder, LogFile = Path.Combine(root, "log.txt") };
    }

    /// Save all 22 files, forget the project, open it again; the open results by file index.
    int[] SaveAndOpen()
    {
        CopyInfo info = Info();
        // File indices run from 0 to 21, all with the same CopyInfo. What WriteXmlFile returns is
        // ignored; only the open results are checked.
        for (int i = 0; i < 22; i++) global.WriteXmlFile(i, info);
        // Release between save and open means the assertions see objects rebuilt from the files,
        // not the ones the test edited in memory. This is why every test fetches the settings
        // again after SaveAndOpen.
        global.Release();
        // ToArray runs every read now, in index order, so result[i] is the open result of file i;
        // the tests expect 0 for the file they touch.
        return Enumerable.Range(0, 22).Select(i => global.ReadSettingFile(i, info)).ToArray();
    }

    [Fact]
    public void ComReaderAndRfidPagesSurviveSaveAndOpen()
    {
        NewProject("CP60", Global.MotoSE955, 1);
        ComMapping com = global.GetCom();
        com.Comport[0] = "Scanner";
        com.Comport[4] = "BT SPP";
        ReaderDefinition reader = global.GetReader();
        reader.mPreference.ScanMode = 7;
        reader.mPreference.ModifierChar = "]";
        reader.mSymbology.Code39FullASCII = true;
        reader.mSymbology.SeparatorEnable = true;
        // SeparatorReplaceChar is a char, not a string, and is checked as the same char after
        // opening.
        reader.mSymbology.SeparatorReplaceChar = '|';
        reader.mSymbology.GS1128LeftMask = "3031";
        RfidOutput output = global.GetRfid().mOutput;
        output.AutoEnterChar = 2;
        output.Prefix = "02";
        output.Suffix = "0D0A";

        int[] result = SaveAndOpen();

        Assert.Equal(0, result[Global.XML_COMPORT]);
        Assert.Equal(new[] { "Scanner", "N/A", "N/A", "N/A", "BT SPP", "N/A", "N/A", "N/A", "N/A" }, global.GetCom().Comport);
        // This is fetched again because the object edited above belonged to the project that
        // Release dropped.
        reader = global.GetReader();
        // The reader ID is checked too, so the opened reader is the SE955 chosen in NewProject and
        // not some other default.
        Assert.Equal(Global.MotoSE955, reader.ReaderID);
        Assert.Equal(7, reader.mPreference.ScanMode);
        Assert.Equal("]", reader.mPreference.ModifierChar);
        Assert.True(reader.mSymbology.Code39FullASCII);
        Assert.Equal('|', reader.mSymbology.SeparatorReplaceChar);
        Assert.Equal("3031", reader.mSymbology.GS1128LeftMask);
        output = global.GetRfid().mOutput;
        Assert.Equal(2, output.AutoEnterChar);
        Assert.Equal("0D0A", output.Suffix);
    }

    [Fact]
    public void BacklightOf9200SurvivesSaveAndOpen()
    {
        NewProject("9200", Global.MotoSE4500, 0);
        BacklightSetting light = global.GetSettings().Backlight;
        // The default is checked before any edit, so the later values of 60 and 7000 are seen to
        // replace it.
        Assert.Equal(5000, light.KeypadBattery.TurnOffTime);   // the 9200 default the page keeps as a number
        light.ManualLCDLevel = 2;
        light.LCDBattery.TurnOffTime = 60;
        light.KeypadExternal.Enable = true;
        light.KeypadExternal.TurnOffTime = 7000;

        // Only the values matter here; the open results in the returned array are not checked.
        SaveAndOpen();

        light = global.GetSettings().Backlight;
        Assert.Equal(2, light.ManualLCDLevel);
        Assert.Equal(60, light.LCDBattery.TurnOffTime);
        Assert.True(light.KeypadExternal.Enable);
        Assert.Equal(7000, light.KeypadExternal.TurnOffTime);
    }

    [Fact]
    public void AppLockListsOptionsAndLanguagesSurviveSaveAndOpen()
    {
        NewProject("CP60", Global.MotoSE955, 1);
        ProgramContainer2 programs = global.GetAppLockProgram();
        programs.Applications.Add(new ProgramInfo { Title = "Scan", Path = @"\Program Files\scan.exe", Args = "-q", VisibleToUser = true, CYVATRAImgPath = "scan.png" });
        // Applications and Settings are separate lists and both are written. Args with a comma
        // ("cplmain.cpl,3") must come back unchanged.
        programs.Settings.Add(new ProgramInfo { Title = "Power", Path = @"\Windows\ctlpnl.exe", Args = "cplmain.cpl,3" });
        AppLockOptionXml option = global.GetAppLockOption();
        option.EnableBackgroundImage = true;
        option.BackgroundImagePath = @"\Windows\TalvaVelSettings\AppLock\bg.bmp";
        // A local absolute path under root; only the device-side BackgroundImagePath is asserted
        // after opening.
        option.CYVATRABackgroundImagePath = Path.Combine(root, "bg.bmp");
        option.LowBatteryAlertAtPercent = 15;
        option.LangFile = "fr.xml";
        global.GetLangList().Add(new LangItem { Display = "fr", File = "fr.xml" });

        int[] result = SaveAndOpen();

        Assert.Equal(0, result[Global.XML_APPLOCK_APPLICATIONS]);
        programs = global.GetAppLockProgram();
        Assert.Equal(new[] { "Scan" }, programs.Applications.Select(p => p.Title));
        Assert.Equal("-q", programs.Applications[0].Args);
        Assert.True(programs.Applications[0].VisibleToUser);
        Assert.Equal("scan.png", programs.Applications[0].CYVATRAImgPath);
        Assert.Equal("cplmain.cpl,3", programs.Settings[0].Args);
        option = global.GetAppLockOption();
        Assert.True(option.EnableBackgroundImage);
        Assert.Equal(@"\Windows\TalvaVelSettings\AppLock\bg.bmp", option.BackgroundImagePath);
        Assert.Equal(15, option.LowBatteryAlertAtPercent);
        Assert.Equal("fr.xml", option.LangFile);
        Assert.Equal(new[] { "DefaultLanguage.xml", "fr.xml" }, global.GetLangList().Select(l => l.File));
    }

    /// TE_settings.json keeps each session's own values, the SSH keys (Common.Ssh_Keys, back into
    /// the SSH list on open) and Wav.xml the sound files a session uses (Number 2: sent with the files).
    [Fact]
    public void TerminalSessionsKeysAndSoundsSurviveSaveAndOpen()
    {
        NewProject("CP60", Global.MotoSE955, 1);
        TE_setting s2 = global.GetTESetting()._tesettingRoot[1];
        s2.HostIPorName = "host2.example";
        s2.TelnetPort[0] = 2323;
        s2.SSH = true;
        s2.SSHKeyPath = @"\USER_DATA\ssh\id.pem";
        s2.fontColor = new[] { 255, 0, 0 };
        s2.g_ReaderParam.goodFeedBackType = 1;
        s2.g_ReaderParam.goodFeedBackSoundPath = @"\Windows\ok.wav";
        global.GetSSHList()["id"] = new KeyElem { Name = "id", Path = @"\USER_DATA\ssh\id.pem", LocalPath = Path.Combine(root, "id.pem"), Keyform = "0", Password = "pw" };
        // The wav list is keyed by the device path, the same string as goodFeedBackSoundPath in
        // the session above.
        global.GetWavList()[@"\Windows\ok.wav"] = new WavInfo { Name = "ok.wav", Local = Path.Combine(root, "ok.wav"), Remote = @"\Windows\ok.wav", Number = 2 };

        int[] result = SaveAndOpen();

        Assert.Equal(0, result[Global.XML_TERMINAL]);
        List<TE_setting> sessions = global.GetTESetting()._tesettingRoot;
        Assert.Equal(5, sessions.Count);
        Assert.Equal("192.168.1.100", sessions[0].HostIPorName);
        Assert.Equal("host2.example", sessions[1].HostIPorName);
        Assert.Equal(2323, sessions[1].TelnetPort[0]);
        Assert.True(sessions[1].SSH);
        Assert.Equal(new[] { 255, 0, 0 }, sessions[1].fontColor);
        Assert.Equal(@"\Windows\ok.wav", sessions[1].g_ReaderParam.goodFeedBackSoundPath);
        KeyElem key = global.GetSSHList()["id"];
        Assert.Equal(sessions[1].SSHKeyPath, key.Path);
        Assert.Equal("pw", key.Password);
        WavInfo wav = global.GetWavList()[@"\Windows\ok.wav"];
        Assert.Equal(2, wav.Number);
        Assert.Equal(Path.Combine(root, "ok.wav"), wav.Local);
    }

    /// The newer key assignment API the pages call: NewInstanceForPC picks the PC implementation
    /// of the model and the layout of the keypad, and makes it the instance the helpers use; a new
    /// 9700 project gets the default buttons of its keypad and the OEM codes, and they survive.
    [Fact]
    public void KeypadDefaultsFollowTheModelAndKeypad()
    {
        NewProject("9700", Global.MotoSE4500, 3);
        // The button count of the keypad 3 layout is recorded to compare with keypad 4 below.
        int key30 = global.GetButtonSetting().Buttons.Count;
        // NewProject replaces the factory's instance, so the type seen here follows the model just
        // chosen.
        Assert.IsType<TaurusInfoPCImpl>(ButtonAssignamentFactory.GetInstance());
        // A second project is made on the same Global without Release, replacing the first one's
        // button settings.
        NewProject("9700", Global.MotoSE4500, 4);
        ButtonSetting buttons = global.GetButtonSetting();
        // A different keypad layout gives a different number of default buttons on the same model.
        Assert.NotEqual(key30, buttons.Buttons.Count);
        Assert.NotEmpty(buttons.ButtonOEMCodes);
        int count = buttons.Buttons.Count;

        SaveAndOpen();

        // The button count kept after reopening must match the count before the save.
        Assert.Equal(count, global.GetButtonSetting().Buttons.Count);
        NewProject("CP55", Global.MotoSE955, 0);
        // Switching to a CP55 project switches the factory instance again, and that project has no
        // OEM codes.
        Assert.IsType<CP55InfoPCImpl>(ButtonAssignamentFactory.GetInstance());
        Assert.Empty(global.GetButtonSetting().ButtonOEMCodes);
    }
}
