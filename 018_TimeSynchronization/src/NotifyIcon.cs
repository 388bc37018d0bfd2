/*
 * Shows an icon in the shell notification area through Shell_NotifyIcon and raises Click when the
 * icon is tapped. A nested MessageWindow supplies the window handle that the shell sends its
 * callbacks to. Every Add, Modify and Remove call builds a NOTIFYICONDATA that names that handle,
 * the fixed uID and the WM_NOTIFY_TRAY callback message. When that window receives WM_NOTIFY_TRAY
 * carrying WM_LBUTTONDOWN for this uID, it invokes the Click handlers. The finalizer removes the
 * icon.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.WindowsCE.Forms;
using Message = Microsoft.WindowsCE.Forms.Message;

namespace TimeSynchronization
{
    public class NotifyIcon
    {
        //unmanaged declarations
        internal const int WM_LBUTTONDOWN = 0x201;
        internal const int NIM_ADD = 0;
        internal const int NIM_MODIFY = 1;
        internal const int NIM_DELETE = 2;
        const int NIF_MESSAGE = 0x00000001;
        const int NIF_ICON = 0x00000002;

        const int MY_MESSAGE_ID = 5000;

        /// <summary>
        /// Evaluates to 5025; the shell sends this message to the message window for mouse events
        /// on the icon.
        /// </summary>
        internal const int WM_NOTIFY_TRAY = MY_MESSAGE_ID + 25;

        int uID = MY_MESSAGE_ID;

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
        internal static extern int Shell_NotifyIcon(int dwMessage, ref NOTIFYICONDATA pnid);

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

        //events
        EventHandler b;
        public event EventHandler Click
        {
            // The synchronized accessors serialize adding and removing handlers on this instance.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                b += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                b -= value;
            }
        }

        //fields
       MyMessageWindow messageWindow;
        Icon _Icon;

        public NotifyIcon()
        {
            messageWindow = new MyMessageWindow(this);
            // The window compares each callback's wParam with this value, so it must equal the uID
            // passed to Shell_NotifyIcon.
            messageWindow.uID = uID;
        }

        public Icon Icon
        {
            set { _Icon = value; }
        }

        //destructor
        ~NotifyIcon()
        {
            //Remove the notification
            Remove();
        }

        //methods
        public void Add(IntPtr hIcon)
        {
            NotifyMessage(messageWindow.Hwnd, NIM_ADD, (uint)uID, hIcon);
        }

        public void Add(string IconRes)
        {
            IntPtr hInst = GetModuleHandle(null);
            // Loads the named icon resource from the module of the running process, since
            // GetModuleHandle(null) is passed.
            IntPtr hInstCopy = LoadIcon(hInst, IconRes);
            NotifyMessage(messageWindow.Hwnd, NIM_ADD, (uint)uID, hInstCopy);
        }

        public void Add(Icon icon)
        {
            NotifyMessage(messageWindow.Hwnd, NIM_ADD, (uint)uID, icon.Handle);
        }

        public void Add()
        {
            // Does nothing unless an icon was first set through the Icon property.
            if (_Icon != null)
                NotifyMessage(messageWindow.Hwnd, NIM_ADD, (uint)uID, _Icon.Handle);
        }

        public void Remove()
        {
            NotifyMessage(messageWindow.Hwnd, NIM_DELETE, (uint)uID, IntPtr.Zero);
        }

        public void Modify(IntPtr hIcon)
        {
            NotifyMessage(messageWindow.Hwnd, NIM_MODIFY, (uint)uID, hIcon);
        }

        //helper methods
        void NotifyMessage(IntPtr hwnd, int dwMessage, uint uID, IntPtr hIcon)
        {
            NOTIFYICONDATA data = new NOTIFYICONDATA();
            // cbSize is set to a fixed 152 rather than the size of the managed struct, which
            // declares only the first six fields.
            data.cbSize =  152;
            data.hIcon = hIcon;
            data.hWnd = hwnd;
            data.uCallbackMessage = WM_NOTIFY_TRAY;
            // Both flags mark hIcon and uCallbackMessage as valid; NIM_DELETE still sends them,
            // with a zero icon.
            data.uFlags = NIF_ICON | NIF_MESSAGE;
            data.uID = uID;

            Shell_NotifyIcon(dwMessage, ref data);
        }

        //Our Internal, inherited class
        internal class MyMessageWindow : MessageWindow
        {
            int _uID;
            NotifyIcon notifyIcon;

            public MyMessageWindow(NotifyIcon notIcon)
            {
                notifyIcon = notIcon;
            }

            public int uID
            {
                set { _uID = value; }
            }

            protected override void WndProc(ref Message msg)
            {
                if (msg.Msg == WM_NOTIFY_TRAY)
                {
                    // For tray callbacks the shell puts the mouse message in lParam and the icon
                    // ID in wParam, which is what these two tests check.
                    if ((int)msg.LParam == WM_LBUTTONDOWN)
                    {
                        if ((int)msg.WParam == _uID)
                        {
                            if (notifyIcon.b != null)
                            {
                                // Handlers receive the NotifyIcon as sender and null event args.
                                notifyIcon.b(notifyIcon, null);
                            }
                        }
                    }

                }
            }
        }
    }
}
