// Drives the agent as the desktop does: its Main with the verb, the group files in
// \USER_DATA\CYVATRA\Settings (the machine root stands for the device root).
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Microsoft.Win32;

static class Agent
{
    public const string Settings = "/USER_DATA/CYVATRA/Settings/";
    public static Assembly Asm { get { return typeof(RAPI_EXE.Member).Assembly; } }

    /// Each verb is one process on the device; here they share one, so the agent's cached file
    /// states (UserDataInfo's FileInfo fields) are refreshed first, as a new process would see them.
    public static void Run(params string[] args)
    {
        Refresh();
        Asm.EntryPoint.Invoke(null, new object[] { args });
    }

    public static void Refresh()
    {
        foreach (var f in Asm.GetType("RAPI_EXE.UserDataInfo").GetFields(BindingFlags.Public | BindingFlags.Static))
            if (f.FieldType == typeof(FileInfo)) ((FileInfo)f.GetValue(null)).Refresh();
    }

    /// A device with a 2D reader, RFID, WiFi, the numeric keypad (1) and a modem; an OS version
    /// in the device's format; the profile store and the keys' factory table back.
    public static void FreshDevice()
    {
        Device.Ctl("set", "DevCFG", "3111010100000000");
        Device.Ctl("set", "OsVer", "CE6C1.150");
        Device.Ctl("reset", "SDC.");
        Device.Ctl("reset", "Button.");
        Device.Ctl("reset", "WWAN.");
        if (Directory.Exists("/USER_DATA/CYVATRA")) Directory.Delete("/USER_DATA/CYVATRA", true);
        Directory.CreateDirectory(Settings);
    }

    public static XElement Xml(string group) { return XElement.Load(Settings + group + ".xml"); }
    public static void Save(string group, XElement x) { x.Save(Settings + group + ".xml"); }
    public static string Val(XElement x, string name) { return x.Descendants(name).First().Value; }

    /// Description.xml as the desktop sends it: the groups to apply are switched on.
    public static void Description(params string[] groups)
    {
        var d = new XElement("Description", new XElement("DeviceName", "CP60"), new XElement("KeypadType", 1),
            groups.Select(g => new XElement(g, "true")));
        Save("Description", d);
    }

    public static object ErrorList(string cls)
    {
        return Asm.GetType("RAPI_EXE." + cls).GetMethod("GetErrorList").Invoke(null, null);
    }
}
