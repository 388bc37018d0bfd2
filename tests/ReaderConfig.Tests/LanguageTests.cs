// The language menu of the list: built from the language files; a chosen language reloads the
// screen's texts and is kept in ReaderSettings.xml.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ReaderConfig;
using Xunit;

public class LanguageTests : IDisposable
{
    readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;
    readonly string folder = Path.GetFullPath(Info.LanguageSettingPath);
    ListForm form;

    public void Dispose()
    {
        if (form != null)
        {
            // back to English for the other tests
            Ui.F<MenuItem>(form, "mnu_language").MenuItems.Cast<MenuItem>().First(m => m.Text.StartsWith("English")).PerformClick();
            Ui.Close(form);
        }
        Thread.CurrentThread.CurrentCulture = culture;
        File.Delete(Path.Combine(folder, "Language_zh_TW.xml"));
    }

    [Fact]
    public void AChosenLanguageReloadsTheTextsAndIsKept()
    {
        // a Chinese system lists the language files beside English
        Thread.CurrentThread.CurrentCulture = new CultureInfo("zh-TW");
        form = Ui.Start();
        string english = File.ReadAllText(Path.Combine(folder, "Language_en_US.xml"));
        File.WriteAllText(Path.Combine(folder, "Language_zh_TW.xml"),
            english.Replace("<AppName>ReaderConfig</AppName>", "<AppName>條碼設定</AppName>"));
        Ui.Close(form);
        form = Ui.Start();

        var chinese = Ui.F<MenuItem>(form, "mnu_language").MenuItems.Cast<MenuItem>().Single(m => !m.Text.StartsWith("English"));
        chinese.PerformClick();
        Assert.Equal("條碼設定", form.Text);
        Assert.True(chinese.Checked);
        Assert.Contains("<DisplayLanguage>" + chinese.Text + "</DisplayLanguage>",
            File.ReadAllText(Path.Combine(Path.GetFullPath(Info.SettingPath), "ReaderSettings.xml")));
    }
}
