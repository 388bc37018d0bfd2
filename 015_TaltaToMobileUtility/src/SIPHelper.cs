/*
 * Shows or hides the on-screen input panel through coredll and aygshell calls. EnableSIP toggles
 * the window that sits next after the SIP button window in z-order. The other two methods raise or
 * force down the input panel for whatever window currently has the foreground, and do nothing when
 * there is none.
 */
using System;
using System.Runtime.InteropServices;

namespace TaltaTo.Mobile.Utility
{
    public static class SIPHelper
    {
        public const byte SIP_UP = 0;
        public const byte SIP_DOWN = 1;
        public const byte SIP_FORCEDOWN = 2;

        [DllImport("coredll.dll")]
        static extern IntPtr FindWindow(String lpClassName, String lpWindowName);

        [DllImport("coredll.dll")]
        static extern IntPtr GetWindow(IntPtr hWnd, uint uCmd);

        [DllImport("coredll.dll")]
        static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("coredll.dll")]
        static extern IntPtr GetForegroundWindow();

        [DllImport("aygshell.dll")]
        static extern int SHSipPreference(IntPtr hWnd, int spState);

        /// <summary>
        /// Looks up the window whose class and title are both MS_SIPBUTTON; if it or its next
        /// sibling is missing, nothing changes.
        /// </summary>
        public static void EnableSIP(Boolean flag)
        {
            int nCmdShow;

            if (flag == true)
                nCmdShow = 1; // SW_SHOW;
            else
                nCmdShow = 0; // SW_HIDE;

            IntPtr SipButton = FindWindow("MS_SIPBUTTON", "MS_SIPBUTTON");
            if (SipButton != IntPtr.Zero)
            {
                IntPtr SipHide = GetWindow(SipButton, 5); // GW_HWNDNEXT
                if (SipHide != IntPtr.Zero)
                    ShowWindow(SipHide, nCmdShow);
            }
        }

        public static IntPtr FindForegroundWindow()
        {
            IntPtr hMainWnd = IntPtr.Zero;

            hMainWnd = GetForegroundWindow();
            return hMainWnd;
        }

        public static void ShowSIPKeyboard()
        {
            IntPtr hMainWnd = IntPtr.Zero;

            hMainWnd = GetForegroundWindow();
            if (IntPtr.Zero != hMainWnd)
                SHSipPreference(hMainWnd, SIP_UP);
        }

        /// <summary>
        /// Passes SIP_FORCEDOWN rather than SIP_DOWN as the spState argument.
        /// </summary>
        public static void HideSIPKeyboard()
        {
            IntPtr hMainWnd = IntPtr.Zero;

            hMainWnd = GetForegroundWindow();
            if (IntPtr.Zero != hMainWnd)
                SHSipPreference(hMainWnd, SIP_FORCEDOWN);
        }
    }
}
