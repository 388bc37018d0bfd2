/*
 * Places an icon in the Windows CE notification tray and raises a Click event when it is tapped. A
 * hidden MyMessageWindow, created in the constructor, supplies the window handle. Every add,
 * modify and delete request passes that handle, the fixed icon ID and the WM_NOTIFY_TRAY callback
 * message to Shell_NotifyIcon through NotifyMessage. The shell sends that message back to the
 * window. Its WndProc checks the ID and mouse message before invoking the handlers stored in
 * _Click.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.WindowsCE.Forms;

namespace KeyStatusMix
{
    class NotifyIcon
    {
        const int NIF_MESSAGE = 1;
        const int NIF_ICON = 2;
        const int NIF_TIP = 4;
        internal const int WM_LBUTTONDOWN = 0x201;
        internal const int NIM_ADD = 0;
        internal const int NIM_MODIFY = 1;
        internal const int NIM_DELETE = 2;
        /// <summary>
        /// 0x400 + 2001 is 3025. The shell posts this custom message to the hidden window for
        /// events on the icon, and WndProc matches on it.
        /// </summary>
        internal const int WM_NOTIFY_TRAY = 0x400 + 2001;
        /// <summary>
        /// Identifies this icon to the shell in every request. The constructor copies it to the
        /// message window so WndProc can compare it with WParam.
        /// </summary>
        private int uID = 5000;
        private EventHandler _Click;
        public MyMessageWindow messageWindow;
        private Icon _Icon;
        Form ggg = new Form();
        

        [StructLayout(LayoutKind.Sequential)]
        internal struct NOTIFYICONDATA
        {
            internal int cbSize;
            internal IntPtr hWnd;
            internal uint uID;
            internal uint uFlags;
            internal uint uCallbackMessage;
            internal IntPtr hIcon;
        }

        [DllImport("coredll.dll")]
        internal static extern int Shell_NotifyIcon
        (int dwMessage, ref NOTIFYICONDATA pnid);

        [DllImport("coredll.dll")]
        internal static extern int SetForegroundWindow(IntPtr hWnd);

        [DllImport("coredll.dll")]
        internal static extern int ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("coredll.dll")]
        internal static extern IntPtr GetFocus();

        [DllImport("coredll.dll")]
        internal static extern IntPtr LoadIcon(IntPtr hInst, string IconName);

        [DllImport("coredll.dll")]
        internal static extern IntPtr GetModuleHandle(string lpModuleName);

        /// <summary>
        /// Synchronized accessors lock the instance while combining delegates. MyMessageWindow
        /// reads _Click directly instead of going through the event.
        /// </summary>
        public event EventHandler Click
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _Click += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _Click -= value;
            }
        }
        #region Public methods
        public NotifyIcon()
        {
            messageWindow = new MyMessageWindow(this);
            messageWindow.uID = uID;
        }
        public Icon Icon
        {
            get
            {
                return _Icon;
            }
            set
            {
                _Icon = value;
            }
        }
        #endregion
        #region disposing stuff
        private bool disposed = false;
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only sets the flag and leaves the tray icon and message window in place, so Remove must
        /// be called to take the icon off the tray.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                this.disposed = true;

            }
        }

        ~NotifyIcon()
        {
            Dispose(false);
        }

        #endregion
        public void Add(IntPtr hIcon)
        {
            NotifyMessage(messageWindow.Hwnd, NotifyIcon.NIM_ADD, (uint)uID, hIcon);
        }
        public void Add(string IconRes)
        {
            // GetModuleHandle(null) returns the module that created the process, and LoadIcon
            // looks up the named icon resource in it.
            IntPtr hInst = NotifyIcon.GetModuleHandle(null);
            IntPtr m_hIcon = NotifyIcon.LoadIcon(hInst, IconRes);
            NotifyMessage(messageWindow.Hwnd, NotifyIcon.NIM_ADD, (uint)uID, m_hIcon);
        }
        public void Add(Icon icon)
        {

            NotifyMessage(messageWindow.Hwnd, NotifyIcon.NIM_ADD, (uint)uID, icon.Handle);
        }

        public void Add()
        {
            if (_Icon != null)
            {
                NotifyMessage(messageWindow.Hwnd, NotifyIcon.NIM_ADD,
                    (uint)uID,
                    _Icon.Handle);
            }
        }
        /// <summary>
        /// Clearing _Icon makes a later Modify send NIM_ADD instead of NIM_MODIFY.
        /// </summary>
        public void Remove()
        {
            NotifyMessage(messageWindow.Hwnd, NotifyIcon.NIM_DELETE,
                (uint)uID, IntPtr.Zero);
          
            _Icon = null;
        }
        /// <summary>
        /// Chooses NIM_MODIFY only when the Icon property is non-null. The Add overloads that take
        /// a handle, resource name or Icon leave that property unset, so after them this sends
        /// NIM_ADD.
        /// </summary>
        public void Modify(IntPtr hIcon)
        {
            if (_Icon != null)
            {
                NotifyMessage(messageWindow.Hwnd, NotifyIcon.NIM_MODIFY,
                    (uint)uID,
                    hIcon);
            }
            else
            {
                NotifyMessage(messageWindow.Hwnd, NotifyIcon.NIM_ADD,
                    (uint)uID,
                    hIcon);
            }
        }
        #region private stuff

        private void NotifyMessage(IntPtr hwnd, int dwMessage, uint uID, IntPtr hIcon)
        {

            NOTIFYICONDATA tnid = new NOTIFYICONDATA();
            tnid.cbSize = 152;
            tnid.hIcon = hIcon;
            tnid.hWnd = hwnd;
            tnid.uCallbackMessage = WM_NOTIFY_TRAY;

            // NIF_ICON | NIF_MESSAGE is 3, telling the shell to read hIcon and uCallbackMessage.
            tnid.uFlags = NIF_ICON | NIF_MESSAGE;
            tnid.uID = uID;
            Shell_NotifyIcon(dwMessage, ref tnid);
        }
        #endregion



        internal class MyMessageWindow : MessageWindow
        {
            private int _uID;

            public MyMessageWindow(NotifyIcon notIcon)
            {
                notifyIcon = notIcon;

            }
            public int uID
            {
                set
                {
                    _uID = value;
                }
            }

            private NotifyIcon notifyIcon;

            protected override void WndProc(ref Microsoft.WindowsCE.Forms.Message msg)
            {
                if (msg.Msg == NotifyIcon.WM_NOTIFY_TRAY)
                {

                    // Tray callbacks carry the icon ID in WParam and the mouse message in LParam,
                    // so only a left-button press on this icon's ID fires Click.
                    if (((IntPtr)msg.LParam).ToInt32() == NotifyIcon.WM_LBUTTONDOWN &&
                        ((IntPtr)msg.WParam).ToInt32() == _uID)
                    {
                        if (notifyIcon._Click != null)
                        {
                            // Handlers receive the NotifyIcon as sender and a null EventArgs, so
                            // they must not dereference e.
                            notifyIcon._Click(notifyIcon, null);
                        }
                    }

                }
                base.WndProc(ref msg);
                
            }
        }
    }
}
