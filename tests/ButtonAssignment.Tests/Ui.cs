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
        return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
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
}
