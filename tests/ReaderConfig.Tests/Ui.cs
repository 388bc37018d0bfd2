// Test helper: reaches the program's private controls, answers the modal dialogs a job opens (a
// timer finds the dialog while ShowDialog runs) and starts the program's forms as it does.
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ReaderConfig;
using ReaderConfig.Setting;

static class Ui
{
    public static T F<T>(object owner, string name)
    {
        for (Type type = owner.GetType(); type != null; type = type.BaseType)
        {
            FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            if (field != null) return (T)field.GetValue(owner);
        }
        throw new MissingFieldException(owner.GetType().Name, name);
    }

    public static void Menu(Form form, string item) { F<MenuItem>(form, item).PerformClick(); }

    public static void Raise(Control control, string method, EventArgs e)
    {
        control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null)
            .Invoke(control, new object[] { e });
    }

    /// Presses a toolbar button of a form.
    public static void Press(Form form, string toolBar, string button)
    {
        typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(F<ToolBar>(form, toolBar), new object[] { new ToolBarButtonClickEventArgs(F<ToolBarButton>(form, button)) });
    }

    /// Taps grid cells (row, column) one after the other.
    public static void Tap(DataGrid grid, params int[] cells)
    {
        for (int i = 0; i < cells.Length; i += 2)
        {
            grid.CurrentCell = new DataGridCell(cells[i], cells[i + 1]);
            Raise(grid, "OnClick", EventArgs.Empty);
        }
    }

    /// Runs answer on the next modal dialog of type T (while its ShowDialog runs).
    public static void OnDialog<T>(Action<T> answer) where T : Form
    {
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            var dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
            if (dialog == null) return;
            timer.Stop();
            answer(dialog);
        };
        timer.Start();
    }

    /// Answers the next message boxes, one answer each (the button labelled Yes, No, OK); the
    /// result gives their texts (message|buttons).
    public static Func<string[]> OnMessageBox(params string[] answers)
    {
        var texts = new System.Collections.Generic.List<string>();
        Form last = null;
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible && f != last);
            if (box == null) return;
            last = box;
            texts.Add(F<string>(box, "msgbox_text") + "|" + string.Join("|", box.Controls.Cast<Control>().Select(c => c.Text)));
            if (texts.Count == answers.Length) timer.Stop();
            box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == answers[texts.Count - 1]).PerformClick();
        };
        timer.Start();
        return () => texts.ToArray();
    }

    /// Answers the next file dialog with a path.
    public static void OnFileDialog(string path)
    {
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible);
            if (form == null) return;
            timer.Stop();
            var dialog = F<FileDialog>(form, "owner");
            F<ComboBox>(dialog, "fileNameComboBox").Text = path;
            F<Button>(dialog, "openSaveButton").PerformClick();
        };
        timer.Start();
    }

    /// Pumps the UI thread until done() or the timeout.
    public static bool Until(Func<bool> done, int ms = 5000)
    {
        for (int waited = 0; waited < ms; waited += 20)
        {
            Application.DoEvents();
            if (done()) return true;
            Thread.Sleep(20);
        }
        return done();
    }

    /// Shows the list screen as Main does; the caller closes it with Close().
    public static ListForm Start()
    {
        var form = new ListForm();
        form.Show();
        Application.DoEvents();
        return form;
    }

    /// The list screen takes the language events of its run: let the next one have them.
    public static void Close(ListForm form)
    {
        if (!form.IsDisposed) form.Close();
        LanguageSetting.GetInstance().SettingUpdated -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), form, "language_SettingUpdated");
    }
}
