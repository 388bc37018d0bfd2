// Test helper (with tests/Common/Ui.cs): menus, grid taps, taps at a point and the list screen
// started as the program does.
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ReaderConfig;
using ReaderConfig.Setting;

static partial class Ui
{
    public static void Menu(Form form, string item) { F<MenuItem>(form, item).PerformClick(); }

    /// Taps grid cells (row, column) one after the other.
    public static void Tap(DataGrid grid, params int[] cells)
    {
        for (int i = 0; i < cells.Length; i += 2)
        {
            grid.CurrentCell = new DataGridCell(cells[i], cells[i + 1]);
            Raise(grid, "OnClick", EventArgs.Empty);
        }
    }

    /// Taps a point of a control as the pointer does: the button messages go to the visible
    /// control under the point (an edit box over a grid cell takes them), twice for a double tap.
    public static void Tap(Control control, Point point, bool twice)
    {
        for (Control child; (child = control.Controls.Cast<Control>().FirstOrDefault(c => c.Visible && c.Bounds.Contains(point))) != null; control = child)
            point = child.PointToClient(control.PointToScreen(point));
        MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
        IntPtr at = (IntPtr)((point.Y << 16) | point.X);
        foreach (int msg in twice ? new[] { 0x201, 0x202, 0x203, 0x202 } : new[] { 0x201, 0x202 })   // button down, up, double click
        {
            wndProc.Invoke(control, new object[] { Message.Create(control.Handle, msg, (IntPtr)1, at) });
            Application.DoEvents();
        }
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
