// Stand-in for Microsoft.WindowsCE.Forms (the .NET Compact Framework assembly) under Mono: only the
// members the suite calls. A MessageWindow registers its WndProc with the stand-in coredll, so that
// SendMessage/PostMessage from a stand-in device DLL reach it, on the thread that created it.
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Microsoft.WindowsCE.Forms
{
    /// <summary>
    /// Passes messages that coredll delivers for this window to WndProc on the thread that created
    /// it, and offers static SendMessage and PostMessage.
    /// </summary>
    public struct Message
    {
        public IntPtr HWnd;
        public int Msg;
        public IntPtr WParam;
        public IntPtr LParam;
        public IntPtr Result;

        public static Message Create(IntPtr hWnd, int msg, IntPtr wparam, IntPtr lparam)
        {
            Message m = new Message();
            m.HWnd = hWnd; m.Msg = msg; m.WParam = wparam; m.LParam = lparam;
            return m;
        }
    }

    public class MessageWindow : IDisposable
    {
        delegate IntPtr WndProcCallback(IntPtr hwnd, uint msg, IntPtr wparam, IntPtr lparam);

        [DllImport("coredll")]
        static extern IntPtr StubRegisterWindow(WndProcCallback proc);
        [DllImport("coredll")]
        static extern void StubUnregisterWindow(IntPtr hwnd);
        [DllImport("coredll", EntryPoint = "SendMessage")]
        static extern IntPtr NativeSendMessage(IntPtr hwnd, uint msg, IntPtr wparam, IntPtr lparam);
        [DllImport("coredll", EntryPoint = "PostMessage")]
        static extern int NativePostMessage(IntPtr hwnd, uint msg, IntPtr wparam, IntPtr lparam);

        readonly WndProcCallback callback;
        readonly Control owner;
        IntPtr hwnd;

        public MessageWindow()
        {
            callback = Dispatch;
            owner = new Control();
            owner.CreateControl();
            IntPtr unused = owner.Handle;
            hwnd = StubRegisterWindow(callback);
        }

        public IntPtr Hwnd { get { return hwnd; } }

        public string Text { get; set; }

        IntPtr Dispatch(IntPtr h, uint msg, IntPtr wparam, IntPtr lparam)
        {
            Message m = Message.Create(h, (int)msg, wparam, lparam);
            // From another thread WndProc is only queued with BeginInvoke, so the sender gets a
            // zero Result, unlike the Compact Framework, whose SendMessage waits for WndProc's
            // answer.
            if (owner.InvokeRequired)
                owner.BeginInvoke(new MethodInvoker(delegate { WndProc(ref m); }));
            else
                WndProc(ref m);
            return m.Result;
        }

        protected virtual void WndProc(ref Message m)
        {
        }

        public static void SendMessage(ref Message m)
        {
            m.Result = NativeSendMessage(m.HWnd, (uint)m.Msg, m.WParam, m.LParam);
        }

        public static void PostMessage(ref Message m)
        {
            NativePostMessage(m.HWnd, (uint)m.Msg, m.WParam, m.LParam);
        }

        public void Dispose()
        {
            if (hwnd != IntPtr.Zero) StubUnregisterWindow(hwnd);
            hwnd = IntPtr.Zero;
            owner.Dispose();
        }
    }
}
