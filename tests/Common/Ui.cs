// Test helper: reaches a program's private controls, presses toolbar buttons and answers the modal
// dialogs a job opens (a timer finds the dialog while ShowDialog runs).
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

static partial class Ui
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

    public static void Raise(Control control, string method, EventArgs e)
    {
        control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null)
            .Invoke(control, new object[] { e });
    }

    /// Presses a toolbar button of a form.
    public static void Press(object owner, string toolBar, string button)
    {
        typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(F<ToolBar>(owner, toolBar), new object[] { new ToolBarButtonClickEventArgs(F<ToolBarButton>(owner, button)) });
    }

    /// Runs answer on the next modal dialog of type T (while its ShowDialog runs).
    public static void OnDialog<T>(Action<T> answer) where T : Form
    {
        var timer = new Timer { Interval = 50 };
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
        var timer = new Timer { Interval = 50 };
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

    /// Answers the next file dialog: types the path into its file name box and presses Open/Save.
    public static void OnFileDialog(string path)
    {
        var timer = new Timer { Interval = 50 };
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
}
