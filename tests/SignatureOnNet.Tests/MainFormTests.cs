/*
 * Drives the signature form through its menu items, dialogs and message boxes. Strokes are drawn
 * on the signature panel with mouse events, and the saved files are checked pixel by pixel. The
 * constructor deletes config.ini in the install folder and empties the signature folder, so each
 * test starts with default options and no files. Start must run before Menu, Stroke, Save or Load,
 * since they all use the shown form and its panel.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SignatureOnNet;
using Talvavel.DrawPanelAPI;
using Xunit;

public class MainFormTests : IDisposable
{
    const string Config = @"\Program Files\SignatureDotNet\config.ini";
    /// <summary>
    /// The signature folder sits under DEVICE_DATA, or under /tmp/device when that variable is
    /// unset.
    /// </summary>
    static readonly string Dir = Path.Combine(Environment.GetEnvironmentVariable("DEVICE_DATA") ?? "/tmp/device", "signatures");
    MainForm form;

    public MainFormTests()
    {
        // The folder must exist because File.Delete throws when the file's directory is missing.
        Directory.CreateDirectory(@"\Program Files\SignatureDotNet");   // where the program is installed
        File.Delete(Config);
        if (Directory.Exists(Dir)) Directory.Delete(Dir, true);
        Directory.CreateDirectory(Dir);
    }

    public void Dispose()
    {
        // The exit tests may already have disposed the form.
        if (form != null && !form.IsDisposed) form.Dispose();
    }

    void Start()
    {
        form = new MainForm();
        form.Show();
    }

    void Menu(string item) { Ui.F<MenuItem>(form, item).PerformClick(); }

    /// The pen on the signature panel: down at the first point, through the others, up.
    static void Stroke(params Point[] points)
    {
        Control pad = Member.Panel;
        // The pen goes down with a click count of 1, moves with 0, and comes up at the last point.
        // A single point gives a down and an up in the same place.
        Ui.Raise(pad, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, points[0].X, points[0].Y, 0));
        foreach (Point p in points.Skip(1))
            Ui.Raise(pad, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, p.X, p.Y, 0));
        Ui.Raise(pad, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, points.Last().X, points.Last().Y, 0));
    }

    /// File > Save with the filter (1 BMP, 2 JPG, 3 LOCUS); returns the file written.
    string Save(string name, int filter)
    {
        string path = Path.Combine(Dir, name);
        Ui.F<SaveFileDialog>(form, "saveFileDialog").FilterIndex = filter;
        Ui.OnFileDialog(path);
        Menu("SaveSigImage");
        // The program replaces the chosen extension with the filter's. For example, "sig.bmp" with
        // filter 3 is written as "sig.LOCUS".
        return Path.ChangeExtension(path, new[] { "BMP", "JPG", "LOCUS" }[filter - 1]);   // the program sets the extension
    }

    void Load(string path, string modify)
    {
        Ui.OnFileDialog(path);
        Ui.OnMessageBox(modify);
        Menu("LoadSigImage");
    }

    static Color Pixel(string bmp, int x, int y)
    {
        // The bytes are read first, so the bitmap is built from memory and holds no handle on the
        // file.
        using (var image = new Bitmap(new MemoryStream(File.ReadAllBytes(bmp)))) return image.GetPixel(x, y);
    }

    static void WriteConfig(params int[] values)
    {
        // Each value is written as a length-prefixed string, in the order width, pen red, green,
        // blue, then background red, green, blue. The exit test reads them back in the same
        // format.
        using (var writer = new BinaryWriter(File.Create(Config)))
            foreach (int v in values) writer.Write(v.ToString());
    }

    [Fact]
    public void StartLaysThePanelOverTheFormWithTheSavedOptions()
    {
        WriteConfig(3, 255, 0, 0, 255, 255, 0);   // width 3, red pen, yellow background
        Start();
        Assert.Same(form, Member.Panel.Parent);
        Assert.True(Member.Panel.Visible);
        Assert.Equal(form.Size, Member.Panel.Size);
        Assert.Equal(Color.FromArgb(255, 0, 0), form.penColor);
        // The width combo index is one less than the pen width, so width 3 selects index 2.
        Assert.Equal(2, Ui.F<OptionForm>(form, "optionForm").penWidthComboBox.SelectedIndex);

        Stroke(new Point(20, 100), new Point(120, 100));
        string bmp = Save("sig.bmp", 1);
        // y 101 is one pixel off the line's centre, so it is covered only because the pen is 3
        // wide.
        Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), Pixel(bmp, 70, 101).ToArgb());
        Assert.Equal(Color.FromArgb(255, 255, 0).ToArgb(), Pixel(bmp, 70, 200).ToArgb());
    }

    [Fact]
    public void StrokesAreSavedAsBmpAndLoadedBackLocked()
    {
        Start();
        // The stroke forms an L; the point (120, 130) lies on its vertical leg.
        Stroke(new Point(20, 100), new Point(120, 100), new Point(120, 150));
        string bmp = Save("sig.bmp", 1);
        Assert.Equal(Color.Black.ToArgb(), Pixel(bmp, 70, 100).ToArgb());
        Assert.Equal(Color.Black.ToArgb(), Pixel(bmp, 120, 130).ToArgb());
        Assert.Equal(Color.White.ToArgb(), Pixel(bmp, 70, 200).ToArgb());

        Menu("ClearSigArea");   // File > New
        Assert.Equal(Color.White.ToArgb(), Pixel(Save("new.bmp", 1), 70, 100).ToArgb());

        Load(bmp, "No");   // not to be modified: the pen no longer draws
        Stroke(new Point(20, 200), new Point(120, 200));
        string again = Save("again.bmp", 1);
        Assert.Equal(Color.Black.ToArgb(), Pixel(again, 70, 100).ToArgb());
        Assert.Equal(Color.White.ToArgb(), Pixel(again, 70, 200).ToArgb());
    }

    [Fact]
    public void StrokesAreSavedAsLocusAndLoadedBackEditable()
    {
        Start();
        Stroke(new Point(20, 100), new Point(120, 100));
        // Filter 3 writes sig.LOCUS as text, and filter 2 below writes sig.JPG.
        string locus = Save("sig.bmp", 3);
        Assert.StartsWith("LOCUS", File.ReadAllText(locus));
        Assert.True(File.Exists(Save("sig.bmp", 2)));   // JPG

        Menu("ClearSigArea");
        // Answering Yes loads the strokes as editable, so the new line is added to the old one.
        Load(locus, "Yes");
        Stroke(new Point(20, 200), new Point(120, 200));
        string bmp = Save("both.bmp", 1);
        Assert.Equal(Color.Black.ToArgb(), Pixel(bmp, 70, 100).ToArgb());
        Assert.Equal(Color.Black.ToArgb(), Pixel(bmp, 70, 200).ToArgb());
    }

    [Fact]
    public void SavesIntoAFolderWithADotInItsName()
    {
        Start();
        Stroke(new Point(20, 100), new Point(120, 100));
        Directory.CreateDirectory(Path.Combine(Dir, "My.Docs"));
        // The dialog path has a dot in both the folder name and the file name. Only the file's
        // extension is replaced, giving My.Docs/sig.BMP and not a file named My.BMP beside the
        // folder.
        string bmp = Save(Path.Combine("My.Docs", "sig.jpg"), 1);
        Assert.Equal(Path.Combine(Dir, "My.Docs", "sig.BMP"), bmp);
        Assert.Equal(Color.Black.ToArgb(), Pixel(bmp, 70, 100).ToArgb());
        Assert.False(File.Exists(Path.Combine(Dir, "My.BMP")));
    }

    [Fact]
    public void OptionsChangeThePenAndTheConfirmedBackground()
    {
        Start();
        var options = Ui.F<OptionForm>(form, "optionForm");
        Control tapped = null;
        Ui.OnDialog<OptionForm>(d =>
        {
            // A point 30 by 10 pixels inside the width box must hit that box and no other control
            // laid over it.
            tapped = d.GetChildAtPoint(new Point(d.penWidthComboBox.Left + 30, d.penWidthComboBox.Top + 10));
            d.penWidthComboBox.SelectedIndex = 4;
            // Index 4 selects width 5. Setting the blue component to 255 turns the default black
            // pen into (0, 0, 255).
            d.bPenColorComboBox.SelectedItem = 255;
            d.gBgColorComboBox.SelectedItem = 0;   // white to magenta
            Ui.OnMessageBox("Yes");
            d.okButton.PerformClick();
        });
        Menu("menuItem_Option");
        Assert.Same(options.penWidthComboBox, tapped);   // the width box shows and takes a tap
        Assert.Equal(Color.FromArgb(0, 0, 255), form.penColor);
        Assert.Equal(Color.FromArgb(255, 0, 255), form.getBgColor());

        Stroke(new Point(20, 100), new Point(120, 100));
        string bmp = Save("sig.bmp", 1);
        // y 102 is two pixels off centre, which a 5-wide line covers but a 1-wide line would not.
        Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), Pixel(bmp, 70, 102).ToArgb());   // 5 wide
        Assert.Equal(Color.FromArgb(255, 0, 255).ToArgb(), Pixel(bmp, 70, 200).ToArgb());
    }

    [Fact]
    public void TheBackgroundIsAskedForOnlyWhenChangedAndNotChangedUnconfirmed()
    {
        Start();
        var asked = Ui.OnMessageBox("No");
        Ui.OnDialog<OptionForm>(d => d.okButton.PerformClick());
        Menu("menuItem_Option");
        // The background colour is unchanged, so no message box is counted.
        Assert.Empty(asked());   // OK with the same colour asks nothing
        Ui.OnDialog<OptionForm>(d =>
        {
            d.gBgColorComboBox.SelectedItem = 0;
            d.okButton.PerformClick();
        });
        Menu("menuItem_Option");
        // Changing the green component asks once, and the No answer leaves the background white,
        // as the saved bitmap shows.
        Assert.Single(asked());
        Assert.Equal(Color.White, form.getBgColor());
        Assert.Equal(Color.White.ToArgb(), Pixel(Save("sig.bmp", 1), 70, 200).ToArgb());
    }

    [Fact]
    public void AboutShowsTheGenericBoxOnTheDeviceScreen()
    {
        Start();
        Menu("menuItem_About");
        var about = Application.OpenForms.OfType<AboutForm>().Single();
        Assert.IsType<AboutForm>(about);   // the stand-in screen is 240 wide; 480 shows the CP60 box
        Assert.StartsWith("SignatureOnNet v", about.labAppInfo.Text);
        about.okButton.PerformClick();
        Assert.True(about.IsDisposed);
    }

    [Fact]
    public void ExitWritesTheOptionsToConfigIni()
    {
        // Width 2, a green pen (0, 128, 0) and a white background.
        WriteConfig(2, 0, 128, 0, 255, 255, 255);
        Start();
        Ui.OnMessageBox("Cancel");
        Menu("menuItem_Exit");
        // Cancel in the exit question keeps the form open.
        Assert.False(form.IsDisposed);

        // The config is deleted so the file read below can only come from this exit.
        File.Delete(Config);
        Ui.OnMessageBox("No");
        Menu("menuItem_Exit");
        Assert.True(form.IsDisposed);
        using (var reader = new BinaryReader(File.OpenRead(Config)))
            Assert.Equal(new[] { "2", "0", "128", "0", "255", "255", "255" }, Enumerable.Range(0, 7).Select(i => reader.ReadString()));
    }

    [Fact]
    public void ExitWithSaveWritesTheSignatureToo()
    {
        Start();
        Stroke(new Point(20, 100), new Point(120, 100));
        // Yes asks for the signature file too. Filter 1 turns last.bmp into last.BMP, and the
        // options file is still written.
        Ui.OnMessageBox("Yes");
        Ui.F<SaveFileDialog>(form, "saveFileDialog").FilterIndex = 1;
        Ui.OnFileDialog(Path.Combine(Dir, "last.bmp"));
        Menu("menuItem_Exit");
        Assert.True(form.IsDisposed);
        Assert.True(File.Exists(Config));
        Assert.Equal(Color.Black.ToArgb(), Pixel(Path.Combine(Dir, "last.BMP"), 70, 100).ToArgb());
    }
}
