// Drives the agent as the desktop's client DLL does: its Main with the verb (or the resident form
// with its event codes), the group files in \USER_DATA\CYVATRA\Settings (the machine root stands
// for the device root).
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Microsoft.Win32;

static class Agent
{
    public const string Root = "/USER_DATA/CYVATRA/";
    public const string Settings = Root + "Settings/";
    public const string Log = Root + "Log/CYVATRAClient.log";
    public const string ClientKey = @"Software\TalvaVel\CYVATRAClient";

    public static void Run(params string[] args) { Program.Run("CYVATRA.exe", args); }

    /// The CP55's 2D reader (SE4500), its keys' factory table, the radios, the agent's files and keys back.
    public static void FreshDevice()
    {
        Device.Ctl("set", "ReaderModule", "3");
        Device.Ctl("reset", "Reader.");
        Device.Ctl("reset", "Button.");
        Device.Ctl("set", "BTPower", "0");
        if (Directory.Exists(Root)) Directory.Delete(Root, true);
        Directory.CreateDirectory(Settings);
        Registry.LocalMachine.DeleteSubKeyTree(ClientKey, false);
    }

    public static XElement Xml(string group) { return XElement.Load(Settings + group + ".xml"); }
    public static void Save(string group, XElement x) { x.Save(Settings + group + ".xml"); }
    public static string Val(XElement x, string name) { return x.Descendants(name).First().Value; }
    public static void Set(XElement x, string name, object value) { x.Descendants(name).First().Value = value.ToString(); }

    /// Reads the group from the device, changes it as the desktop would, applies it and reads it back.
    public static XElement SetAndGet(string group, Action<XElement> change)
    {
        Run("GetSettings", group);
        XElement x = Xml(group);
        change(x);
        Save(group, x);
        Run("SetSettings", group);
        File.Delete(Settings + group + ".xml");
        Run("GetSettings", group);
        return Xml(group);
    }

    /// Description.xml as the desktop sends it: the named flags switched on.
    public static void Description(params string[] flags)
    {
        Save("Description", new XElement("Description", new XElement("DeviceName", "CP55"), flags.Select(f => new XElement(f, "true"))));
    }

    public static string AgentLog() { return File.Exists(Log) ? File.ReadAllText(Log) : ""; }

    public static bool WaitFor(Func<bool> condition, int seconds)
    {
        for (int i = 0; i < seconds * 10; i++) { if (condition()) return true; Thread.Sleep(100); }
        return condition();
    }

    /// The command a client sends the resident agent: the code as the event's data, then the event.
    public static void Command(int code)
    {
        Device.Ctl("set", "eventdata.CYVATRA_COMMAND_EVENT", code.ToString());
        Device.Ctl("set", "event.CYVATRA_COMMAND_EVENT", "1");
    }
}
