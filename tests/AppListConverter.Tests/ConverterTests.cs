/*
 * Tests AppListConverter.exe on an AppLock folder that holds both the new applications list and
 * the old 2.1 files. When the old list parses, its items are merged into the new list and the old
 * file is removed. The other 2.1 files are renamed without the version, unless a file of the new
 * name already exists, in which case the old one is dropped. A truncated old list is left in place
 * and the new list keeps its items.
 */
using System.IO;
using System.Xml.Linq;
using Xunit;

public class ConverterTests
{
    const string Dir = "/Windows/TalvaVelSettings/AppLock/";

    /// <summary>
    /// Each item is written with Removable and VisibleToUser false and AutoRunIndex 0, so any true
    /// or 1 in the result was set by the converter.
    /// </summary>
    static string Item(string title, string path) =>
        $"<ProgramInfo><Title>{title}</Title><Path>{path}</Path><Args /><ImgType>ByFile</ImgType><ImgIndex>0</ImgIndex><Delay>0</Delay><AutoRunIndex>0</AutoRunIndex><Removable>false</Removable><VisibleToUser>false</VisibleToUser></ProgramInfo>";

    static void Setup(bool oldListValid)
    {
        if (Directory.Exists(Dir)) Directory.Delete(Dir, true);
        Directory.CreateDirectory(Dir);
        File.WriteAllText(Dir + "AppLock_Applications.xml",
            $"<ProgramContainer2 version=\"2\"><Applications>{Item("Calc", @"\Windows\calc.exe")}</Applications><Settings /></ProgramContainer2>");
        // The invalid variant is cut off after the opening tags, so it cannot be parsed as XML.
        File.WriteAllText(Dir + "AppLock_2.1_Applications.xml", oldListValid
            ? $"<ProgramContainer><Applications>{Item("Calc", @"\Windows\calc.exe")}{Item("Notes", @"\Windows\notes.exe")}</Applications><Settings /><AutoRunApps>{Item("Notes", @"\Windows\notes.exe")}</AutoRunApps></ProgramContainer>"
            : "<ProgramContainer><Applications>");
        File.WriteAllText(Dir + "AppLock_2.1_ButtonLock.xml", "<b/>");
        File.WriteAllText(Dir + "AppLock_2.1_Option.xml", "<o/>");
        // This new-name option file already exists, which lets the test see that the converter
        // does not overwrite it.
        File.WriteAllText(Dir + "AppLock_Options.xml", "<kept/>");
    }

    [Fact]
    public void ConvertsTheOldListAndMovesTheOldFiles()
    {
        Setup(true);
        // The converter takes no arguments here, and its exit code is not checked.
        Program.Run("AppListConverter.exe");

        Assert.False(File.Exists(Dir + "AppLock_2.1_Applications.xml"));
        var apps = XDocument.Load(Dir + "AppLock_Applications.xml").Root.Element("Applications").Elements("ProgramInfo");
        var calc = XElementFor(apps, "Calc");
        var notes = XElementFor(apps, "Notes");
        Assert.Equal("false", calc.Element("Removable").Value);   // a system item of the new list
        // Notes came only from the old list and is marked removable; Calc, already in the new
        // list, keeps false.
        Assert.Equal("true", notes.Element("Removable").Value);
        // Notes is listed in the old AutoRunApps, and this shows up as AutoRunIndex 1.
        Assert.Equal("1", notes.Element("AutoRunIndex").Value);
        Assert.Equal("true", notes.Element("VisibleToUser").Value);

        // The button-lock file is moved under the name without "2.1_" and keeps its content.
        Assert.Equal("<b/>", File.ReadAllText(Dir + "AppLock_ButtonLock.xml"));
        Assert.False(File.Exists(Dir + "AppLock_2.1_ButtonLock.xml"));
        // the option file was there already: the old one is dropped
        Assert.Equal("<kept/>", File.ReadAllText(Dir + "AppLock_Options.xml"));
        Assert.False(File.Exists(Dir + "AppLock_2.1_Option.xml"));
    }

    [Fact]
    public void KeepsTheOldListWhenItCannotBeConverted()
    {
        Setup(false);
        Program.Run("AppListConverter.exe");
        // A failed conversion leaves both the old list and the new one as they were.
        Assert.True(File.Exists(Dir + "AppLock_2.1_Applications.xml"));
        Assert.Contains("Calc", File.ReadAllText(Dir + "AppLock_Applications.xml"));
    }

    /// <summary>
    /// Returns the first item with that title, and throws an xUnit failure naming the title instead
    /// of returning null, so a missing item fails with a clear message.
    /// </summary>
    static XElement XElementFor(System.Collections.Generic.IEnumerable<XElement> items, string title)
    {
        foreach (var e in items) if (e.Element("Title").Value == title) return e;
        throw new Xunit.Sdk.XunitException(title + " missing");
    }
}
