/*
 * Tests AppIcon.exe, which reads the applications and settings lists in AppLock_Applications.xml,
 * writes one icon file per usable item into the icon folder and describes them in icon/icon.xml.
 * The first test builds the whole AppLock folder itself: a stale icon, a ByREG image, a ByFile
 * program, an image-list index that gets no icon, and a settings item. It then checks which files
 * appear, their sizes and their Type. The second test checks that without the numeric argument
 * nothing is written.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

public class AppIconTests
{
    const string Dir = "/Windows/TalvaVelSettings/AppLock/";

    /// <summary>
    /// Builds one ProgramInfo element; img fills ImgPath, and the default empty value leaves that
    /// element empty.
    /// </summary>
    static string Item(string title, string path, string type, int index = 0, string img = "") =>
        $"<ProgramInfo><Title>{title}</Title><Path>{path}</Path><Args>-x</Args><ImgType>{type}</ImgType><ImgIndex>{index}</ImgIndex><ImgPath>{img}</ImgPath><Delay>0</Delay><AutoRunIndex>0</AutoRunIndex><Removable>true</Removable><VisibleToUser>true</VisibleToUser></ProgramInfo>";

    [Fact]
    public void WritesTheIconsAndTheirXml()
    {
        // Deleting and recreating the folder keeps files from an earlier run from reaching the
        // assertions.
        if (Directory.Exists(Dir)) Directory.Delete(Dir, true);
        Directory.CreateDirectory(Dir + "icon");
        File.WriteAllText(Dir + "icon/stale.png", "old");
        // The ByREG item's ImgPath points here, and its 16x16 size must come through unchanged.
        new Bitmap(16, 16).Save("/Windows/notes.png");
        // An empty file is enough, because the ByFile icon is taken from the shell and not from
        // the file's contents.
        File.WriteAllText("/Windows/tool.exe", "");
        File.WriteAllText(Dir + "AppLock_Applications.xml",
            "<ProgramContainer2 version=\"2\"><Applications>"
            + Item("Notes", @"\Windows\notes.exe", "ByREG", img: @"\Windows\notes.png")
            + Item("Tool", @"\Windows\tool.exe", "ByFile")
            + Item("Big", @"\Windows\big.exe", "FromImagelist", index: 99)
            + "</Applications><Settings>" + Item("Clock", @"\Windows\ctlpnl.exe", "FromImagelist", index: 3)
            + "</Settings></ProgramContainer2>");

        // The argument is passed as given; the second test shows the run does nothing without it.
        Assert.Equal(0, Program.Run("AppIcon.exe", "23058518"));

        var icons = XDocument.Load(Dir + "icon/icon.xml").Descendants("IconInfo").ToList();
        // Big, with image-list index 99, gets no file, so only three icons are listed. The ByREG
        // icon is named after its image file (notes.png), not after its title.
        Assert.Equal(new[] { "Clock.png", "notes.png", "Tool.png" }, icons.Select(i => i.Element("IconFilename").Value).OrderBy(n => n));
        Assert.Equal("0", icons.Single(i => i.Element("IconFilename").Value == "Clock.png").Element("Type").Value);
        Assert.Equal(new Size(16, 16), Image.FromFile(Dir + "icon/notes.png").Size);
        // The settings item drawn from the image list comes out at 32x32, unlike the 16x16 ones.
        Assert.Equal(new Size(32, 32), Image.FromFile(Dir + "icon/Clock.png").Size);
        // The stale file is gone, so the icon folder is rebuilt, not added to.
        Assert.False(File.Exists(Dir + "icon/stale.png"));
        // tool.exe's shell icon, drawn on white through the device's GDI calls
        using (var tool = new Bitmap(Dir + "icon/Tool.png"))
        {
            Assert.Equal(new Size(16, 16), tool.Size);
            Assert.NotEqual(Color.White.ToArgb(), tool.GetPixel(8, 8).ToArgb());
        }
    }

    [Fact]
    public void DoesNothingWithoutTheAgentArgument()
    {
        if (Directory.Exists(Dir)) Directory.Delete(Dir, true);
        Directory.CreateDirectory(Dir);
        File.WriteAllText(Dir + "AppLock_Applications.xml",
            "<ProgramContainer2 version=\"2\"><Applications>" + Item("Clock", "x", "FromImagelist", index: 3) + "</Applications></ProgramContainer2>");
        // The exit code is not checked here; only the missing icon folder matters.
        Program.Run("AppIcon.exe");
        Assert.False(Directory.Exists(Dir + "icon"));
    }
}
