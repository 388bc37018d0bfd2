/*
 * Thin wrappers over coredll.dll window functions plus two gx.dll calls, grouped as a public
 * WinApi class of constants and imports. FindWindow, Exist and Active look up or raise a top-level
 * window by its title. EnableSENDandEndButton switches between GXOpenInput and GXCloseInput.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Helper.GUI
{
	public class WindowHelp
	{
		public class WinApi
		{
			public const int SW_HIDE = 0;
			public const int SW_SHOWNORMAL = 1;
			public const int SW_SHOW = 5;
			public const int SW_SHOWNA = 8;

			public const int LVM_FIRST = 0x1000;
			/// <summary>
			/// Works out to 0x101F; LVM_SETICONSPACING below is 0x1035.
			/// </summary>
			public const int LVM_GETHEADER = LVM_FIRST + 31;
			public const int
			LVM_SETICONSPACING = LVM_FIRST + 53;
			public const int
			 LVS_EX_HEADERDRAGDROP = 0x00000010;

			public const int SE_SHUTDOWN_PRIVILEGE = 19;
			[DllImport("coredll.Dll")]
			public static extern IntPtr FindWindow(string lpClassName, string lpWindowTitle);
			[DllImport("coredll.Dll")]
			public static extern void SetForegroundWindow(IntPtr hWnd);
			[DllImport("coredll.Dll")]
			public static extern bool EnableWindow(IntPtr hWnd, bool bEnable);
			[DllImport("coredll.Dll")]
			public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
			[DllImport("coredll.Dll")]
			public static extern int SendMessage(IntPtr hWnd,
			int wMsg,
			int wParam,
			int lParam);
			[DllImport("coredll.Dll")]
			public static extern bool SetWindowPos(IntPtr hWnd,
			int hWndInsertAfter,
			int X,
			int Y,
			int cx,
			int cy,
			uint uFlags);

            /// <summary>
            /// Imported by ordinal, so entry points #3 and #9 select exported functions by number,
            /// not by name.
            /// </summary>
            [DllImport("gx.dll", CharSet = CharSet.Unicode, EntryPoint = "#3")]
            public extern static short GXOpenInput();

            [DllImport("gx.dll", CharSet = CharSet.Unicode, EntryPoint = "#9")]
            public extern static short GXCloseInput();
		}

		public WindowHelp()
		{
		}

        public static IntPtr FindWindow(string lpClassName, string lpWindowTitle)
        {
            IntPtr hWnd = WinApi.FindWindow(lpClassName, lpWindowTitle);
            return hWnd;
        }

		/// <summary>
		/// Shows the window in its normal state before bringing it forward, so a hidden or
		/// minimised window comes up too.
		/// </summary>
		public static void Active(IntPtr hwnd)
		{
			WinApi.ShowWindow(hwnd, WinApi.SW_SHOWNORMAL);
			WinApi.SetForegroundWindow(hwnd);
		}

		/// <summary>
		/// A null class name makes FindWindow match on the title alone, and a zero handle means no
		/// such window.
		/// </summary>
		public static bool Exist(string form_title)
		{
			IntPtr hwnd = WinApi.FindWindow(null, form_title);
			if (hwnd == IntPtr.Zero)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

        public static void EnableSENDandEndButton(bool enable)
        {

            
            if (enable)
            {
                WinApi.GXOpenInput();
            }
            else
            {
                WinApi.GXCloseInput();
            }

           
        }
		public static void Set()
		{
		}
	}
}
