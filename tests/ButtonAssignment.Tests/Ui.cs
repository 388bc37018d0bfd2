// Test helper: reaches the program's private controls and menus, clicks toolbar buttons and answers
// the modal dialogs a job opens (a timer finds the dialog while ShowDialog runs).
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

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

    public static void Click(object owner, string toolBar, string button)
    {
        var bar = F<ToolBar>(owner, toolBar);
        typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(bar, new object[] { new ToolBarButtonClickEventArgs(F<ToolBarButton>(owner, button)) });
    }

    public static void Raise(Control control, string method, EventArgs e)
    {
        control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null)
            .Invoke(control, new object[] { e });
    }

    /// Runs answer on the next dialog of type T that opens (while its ShowDialog runs).
    public static void OnDialog<T>(Action<T> answer) where T : Form
    {
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            var dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal);
            if (dialog == null) return;
            timer.Stop();
            answer(dialog);
        };
        timer.Start();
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

    /// Answers the next message box with the button labelled answer (Yes, No, Cancel, OK).
    public static void OnMessageBox(string answer)
    {
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
            if (box == null) return;
            timer.Stop();
            var button = box.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == answer);
            if (button == null) throw new InvalidOperationException(answer + " not in " + box.Text + ": " + string.Join("|", box.Controls.Cast<Control>().Select(c => c.GetType().Name + ":" + c.Text)));
            button.PerformClick();
        };
        timer.Start();
    }
}
