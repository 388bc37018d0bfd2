using System;
using System.Runtime.InteropServices;

namespace PowerManager
{
    /// <summary>
    /// The coredll exports that WirelessManager calls: named events, finding and closing the
    /// connection programs' windows, and subclassing the form's window procedure.
    /// </summary>
    internal class Win32
    {
        /// <summary>EventModify function that signals an event.</summary>
        internal const int EVENT_SET = 3;

        [DllImport("coredll.dll", SetLastError = true)]
        internal static extern bool EventModify(IntPtr hEvent, [MarshalAs(UnmanagedType.U4), In] Int32 dEvent);

        [DllImport("coredll.dll")]
        internal static extern IntPtr CreateEvent(IntPtr EventAttributes, bool ManualReset, bool InitialState, string Name);

        [DllImport("coredll.dll")]
        internal static extern IntPtr FindWindow(string className, string windowName);

        [DllImport("coredll.dll")]
        internal static extern IntPtr SendMessage(IntPtr hWnd, UInt32 msg, IntPtr wParam, IntPtr lParam);

        [DllImport("coredll.dll")]
        internal static extern IntPtr GetWindowLong(IntPtr hWnd, Int32 nIndex);

        [DllImport("coredll.dll")]
        internal static extern IntPtr SetWindowLong(IntPtr hWnd, Int32 nIndex, IntPtr dwNewLong);

        [DllImport("coredll.dll")]
        internal static extern IntPtr CallWindowProc(IntPtr lpPrevWndFunc, IntPtr hWnd, UInt32 msg, IntPtr wParam, IntPtr lParam);
    }
}
