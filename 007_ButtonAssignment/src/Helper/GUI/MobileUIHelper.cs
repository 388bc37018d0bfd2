using System;
using System.Windows.Forms;
using Helper.Platform;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Helper.GUI
{
    public class MobileUIHelper
    {
        /// <summary>
        /// 初始化对话框的BackColor，大小。
        /// </summary>
        public static void InitVGADialog(Form form, ToolBar toolbar, CheckState isShowTaskbar, ImageList imageList16, ImageList imageList32)
        {
            // Read once; CE and WM branches shift child controls in opposite directions.
            EPlatformID platformID = PlatformInfoHelper.GetPlatformID(); ;
            if (platformID == EPlatformID.CE)
            {
                //WM6.5暂时未发现比较合适的大小,设置为MAXIMIZED
                if (form != null)
                {
                    form.WindowState = FormWindowState.Maximized;
                }
                // This loop runs even when form is null, unlike the WM branch, which checks first.
                foreach (Control ctl in form.Controls)
                {
                    Point pt = ctl.Location;
                    // Each child moves down 5 pixels on CE.
                    ctl.Location = new Point(pt.X, pt.Y + 5);
                }
            }
            else
            {
                //WM
                if (form != null)
                {
                    foreach (Control ctl in form.Controls)
                    {
                        Point pt = ctl.Location;
                        // Each child moves up 20 pixels on WM.
                        ctl.Location = new Point(pt.X, pt.Y - 20);
                    }
                }
            }
            // Sizing, colour and icon steps run on every platform; each one returns early itself
            // where it does not apply.
            MobileUIHelper.SetDialogSizeForMobile(form, isShowTaskbar);
            MobileUIHelper.UpdateBackColorForMobile(form);

            MobileUIHelper.SetToolbarIconSize(toolbar, imageList16, imageList32);
        }
        /// <summary>
        /// 设置前面进行最大化，即设置成以前的状态
        /// </summary>
        public static void SetWindowSizeForMobile(Form form, WINDOW_SITE ws)
        {
            // reset false keeps the extra pixels added for 400-high screens.
            SetWindowSizeForMobile(form, ws, false);
        }

        //reset是为了解绑按键时，设置窗口的。
        public static void SetWindowSizeForMobile(Form form, WINDOW_SITE ws, bool reset)
        {
            // Only WM changes the work area and window; other platforms return unchanged.
            if (PlatformInfoHelper.GetPlatformID() != EPlatformID.WM)
            {
                return;
            }
            int wX = 0, wY = 0;
            int nWidth = Screen.PrimaryScreen.Bounds.Width;
            int nHeight = Screen.PrimaryScreen.Bounds.Height;
            // The work area always uses the full screen height, whatever nHeight becomes for the
            // window.
            int nDeviationValue = nHeight;
            // One eighteenth of the screen height, e.g. 400 / 18 = 22 pixels.
            int nOffset = Screen.PrimaryScreen.Bounds.Height / 18; // Status bar height is 22
            switch (ws)
            {
                case WINDOW_SITE.ONLY_SHOW_TITLE:
                    wY = nOffset;
                    nHeight -= nOffset;
                    // On a 400-high screen the window starts at 22 - 5 = 17 and is 378 + 10 = 388
                    // pixels tall.
                    if (Screen.PrimaryScreen.Bounds.Height == 400)
                    {
                        //400高度的移动设备，为了更好的利用屏幕，向上和向下。
                        wY -= 5;
                        nHeight += 10;
                    }
                    break;
                case WINDOW_SITE.ONLY_SHOW_START:
                    wY = 0;
                    // E.g. height 320: offset 17, so 320 - 53 + 17 + 5 = 289.
                    nHeight = nHeight - nHeight / 6 + nOffset + 5;
                    // reset skips the 400-high adjustment when a key is unbound.
                    if (Screen.PrimaryScreen.Bounds.Height == 400 && !reset)
                    {
                        nHeight += 6;
                    }
                    break;
                case WINDOW_SITE.SHOW_ALL://This way is not applicable to UI for landscape.
                    wY = nOffset;
                    // E.g. height 400: 400 - 66 + 5 = 339, and 349 with the 400-high adjustment.
                    nHeight = nHeight - nHeight / 6 + 5;
                    //增加pdaX15显示的兼容性处理
                    if (Screen.PrimaryScreen.Bounds.Height == 400 && !reset)
                    {
                        wY -= 4;
                        nHeight += 10;
                    }
                    break;
                case WINDOW_SITE.MAXIMIZED:
                    // MAXIMIZED keeps origin 0,0 and the full screen height.
                    break;
            }
            // The origin moves, but the height is the full screen, not nHeight.
            Rectangle workingArea = new Rectangle(wX, wY, nWidth, nDeviationValue);
            // Changes the system work area, so other windows see it too; ExitForMobile resets it.
            WinApi.SystemParametersInfo(WinApi.SPI_SETWORKAREA, 0, ref workingArea, WinApi.SPIF_UPDATEINIFILE);
            // Without Normal the later SetWindowPos has no effect.
            form.WindowState = FormWindowState.Normal; // 必须的，否则 MoveWindow 不生效
            // The insert-after argument is 0 (top of the z-order) and the last argument is
            // false, as the local declaration takes them.
            WinApi.SetWindowPos(form.Handle, 0, wX, wY, nWidth, nHeight, false);
        }

        //设置根据Taskbar的状态来进行窗口尺寸的调整
        private static void SetDialogSizeForMobile(Form form, CheckState isShowTaskbar)
        {
            if (PlatformInfoHelper.GetPlatformID() != EPlatformID.WM)
            {
                return;
            }
            // Only ONLY_SHOW_TITLE or MAXIMIZED can be chosen here; the other cases share its
            // branch.
            WINDOW_SITE ws;
            if (isShowTaskbar == CheckState.Checked)
            {
                ws = WINDOW_SITE.ONLY_SHOW_TITLE;
            }
            else
            {
                ws = WINDOW_SITE.MAXIMIZED;
            }

            int wX = 0, wY = 0;
            int nWidth = Screen.PrimaryScreen.Bounds.Width;
            int nHeight = Screen.PrimaryScreen.Bounds.Height;
            // Same offset as SetWindowSizeForMobile: screen height / 18.
            int nOffset = Screen.PrimaryScreen.Bounds.Height / 18; // Status bar height is 22
            switch (ws)
            {
                case WINDOW_SITE.ONLY_SHOW_TITLE:
                case WINDOW_SITE.ONLY_SHOW_START:
                case WINDOW_SITE.SHOW_ALL:
                    wY = nOffset;
                    // E.g. height 320: 320 - 53 + 10 = 277; on 400-high screens 344 + 12 = 356 at
                    // y 17.
                    nHeight = nHeight - nHeight / 6 + 10;
                    if (Screen.PrimaryScreen.Bounds.Height == 400)
                    {
                        wY -= 5;
                        nHeight += 12;
                    }
                    break;
                case WINDOW_SITE.MAXIMIZED:
                    break;
            }
            // Without Normal the window does not move.
            form.WindowState = FormWindowState.Normal; // 必须的，否则 MoveWindow 不生效
            WinApi.SetWindowPos(form.Handle, 0, wX, wY, nWidth, nHeight, false);
        }

        /// <summary>
        /// Restores the work area to start below the status bar, offset height / 18.
        /// </summary>
        public static void ExitForMobile()
        {
            if (PlatformInfoHelper.GetPlatformID() != EPlatformID.WM)
            {
                return;
            }
            int nWidth = Screen.PrimaryScreen.Bounds.Width;
            int nHeight = Screen.PrimaryScreen.Bounds.Height;
            int nTopX = 0;
            int nTopY = nHeight / 18; //Status bar height is 22
            //pdaX15 is not restored if not set. 
            //When there is a height of 400, should be modified, but because of the MoveWindow return to the normal state need not be altered.
            if (Screen.PrimaryScreen.Bounds.Height == 400)
            {
                // On a 400-high screen the top is 22 - 4 = 18.
                nTopY -= 4;
            }
            Rectangle workingArea = new Rectangle(nTopX, nTopY, nWidth, nHeight);
            WinApi.SystemParametersInfo(WinApi.SPI_SETWORKAREA, 0, ref workingArea, WinApi.SPIF_UPDATEINIFILE);

        }

        //如果toolbar是tabpage中的话，设置toolBar的高度
        public static void SetTabControlForMobile(TabControl control, CheckState isShowTaskbar)
        {
            if (PlatformInfoHelper.GetPlatformID() != EPlatformID.WM)
            {
                return;
            }
            // The first child window of the tab control gets its style changed.
            IntPtr chWnd = WinApi.GetWindow(control.Handle, WinApi.GW_CHILD);
            uint oldStyle = WinApi.GetWindowLong(chWnd, WinApi.GWL_STYLE);
            //has a tab stop. So, not go to the Tab key
            WinApi.SetWindowLong(chWnd, WinApi.GWL_STYLE, ((ulong)oldStyle & ~WinApi.WS_TABSTOP) | WinApi.TCS_TOOLTIPS);
            int nHeight = Screen.PrimaryScreen.Bounds.Height;
            //Not really fixed height, is a reasonable estimate.
            //Should display all items, ensure the Keys list:  50 * 4 + 20 = 220
            //For X15 need to remove one above, to retain a little bit UI, it is set value: 168
            if (isShowTaskbar == CheckState.Checked)
            {
                // E.g. height 320: 320 - 53 + 5 = 272; on 400-high screens 339 + 14 = 353.
                control.Height = nHeight - nHeight / 6 + 5;
                if (Screen.PrimaryScreen.Bounds.Height == 400)
                {
                    control.Height = control.Height + 14;
                }
            }
            else
            {
                // E.g. height 400: 400 - 40 + 8 = 368.
                control.Height = nHeight - nHeight / 10;
                if (Screen.PrimaryScreen.Bounds.Height == 400)
                {
                    control.Height = control.Height + 8;
                }
            }

        }

        /// <summary>
        /// 更改后台为透明背景色
        /// </summary>
        /// <param name="form"></param>
        public static void UpdateBackColorForMobile(Form form)
        {
            // Goes through every control on the form, including those inside tab controls.
            UpdateBackColorForMobile(form, form.Controls);
        }

        public static void UpdateBackColorForMobile(Form form, Control.ControlCollection collection)
        {
            if (PlatformInfoHelper.GetPlatformID() != EPlatformID.WM)
            {
                return;
            }
            foreach (Control item in collection)
            {
                // Recurses into tab containers so text boxes inside tab pages are also handled.
                if (item is TabControl || item is TabPage)
                {
                    UpdateBackColorForMobile(form, item.Controls);
                }
                if (item is TextBox)
                {
                    // Text boxes take the form's back colour; other controls keep theirs.
                    item.BackColor = form.BackColor;
                }
            }
        }

        /// <summary>
        /// 设置mobile device toolbar上图片的尺寸
        /// </summary>
        public static void SetToolbarIconSize(ToolBar toolbar, ImageList imageList16, ImageList imageList32)
        {
            // All three arguments may be null; a null one leaves the toolbar unchanged.
            if (null == toolbar)
            {
                //将该参数初始化为null，故添加此判断
                return;
            }


            if (null == imageList16)
            {
                return;
            }
            if (null == imageList32)
            {
                return;
            }

            //针对X25有问题，修改了程序
            switch (PlatformInfoHelper.GetVGAType())
            {
                // VGA screens get 32-pixel icons; QVGA and unknown get 16-pixel icons.
                case EVGA_Type.VGA:
                    toolbar.ImageList = imageList32;
                    break;
                case EVGA_Type.QVGA:
                case EVGA_Type.UnKnow:
                    toolbar.ImageList = imageList16;
                    break;
            }
        }

        /// <summary>
        /// windows API
        /// </summary>
        private class WinApi
        {
            public const int SWP_HIDEWINDOW = 0x0080;//Hides the window.
            public const int SWP_SHOWWINDOW = 0x0040;//Displays the window

            public const int GW_CHILD = 5;

            /// <summary>
            /// Index for the window style, read and written by SetTabControlForMobile.
            /// </summary>
            public const int GWL_STYLE = -16;
            public const int GWL_EXSTYLE = -20;

            //The control can receive the keyboard focus when the user presses the TAB key.
            //Pressing the TAB key changes the keyboard focus to the next control with the WS_TABSTOP style. 
            public const ulong WS_TABSTOP = 0x00010000;

            //Sets ToolTips for tabs. By default, these tool tip controls are created with the initial position at (0,0). 
            //If the application does not explicitly synchronize the position of the ToolTips and the tab control, 
            //the ToolTips may be overlapped by a top-level window or may appear in the wrong monitor.
            public const ulong TCS_TOOLTIPS = 0x4000;

            /// <summary>
            /// Soft input panel is off.
            /// </summary>
            public const int SIPF_OFF = 0;

            /// <summary>
            /// Soft input panel (SIP) is visible and its position is determined by the input type of the focused window. 
            /// </summary>
            public const int SIPF_ON = 1;

            /// <summary>
            /// Soft input panel use to be displayed with other input methods.
            /// </summary>
            public const int SIPF_DOCKED = 2;

            /// <summary>
            /// Soft input panel will stay visible, no matter what happens to the window input focus.
            /// </summary>
            public const int SIPF_LOCKED = 4;

            /// <summary>
            /// Sets the desktop work area with a Rectangle passed by reference.
            /// </summary>
            public const int SPI_SETWORKAREA = 0x002F;

            public const int SPI_GETWORKAREA = 0x0030;

            /// <summary>
            /// Writes the new work area to the user profile; no change broadcast is sent.
            /// </summary>
            public const int SPIF_UPDATEINIFILE = 0x01;

            public const int SPIF_SENDCHANGE = 0x02;

            /// <summary>
            /// Declared locally with a bool last parameter, which is why callers pass false.
            /// </summary>
            [DllImport("coredll.Dll", CharSet = CharSet.Auto)]
            public static extern bool SetWindowPos(
              IntPtr hWnd,      //窗口句柄
              int hWndInsertAfter,
              int X,            //左上角x坐标，若为0则相对于父窗口最左边为起点计算
              int Y,            //左上角y坐标，若为0则相对于父窗口最上边为起点计算
              int cx,           //窗口宽度
              int cy,           //窗口高度
              bool Flags        //窗口位置，true为保持原来位置不变
              );

            [DllImport("coredll.Dll")]
            internal static extern IntPtr GetWindow(IntPtr hWnd, int uCmd);

            [DllImportAttribute("coredll.dll")]
            public static extern uint GetWindowLong(IntPtr hWnd, int nIndex);

            /// <summary>
            /// The style value is declared as ulong here.
            /// </summary>
            [DllImportAttribute("coredll.dll")]
            public static extern int SetWindowLong(IntPtr hWnd, int nIndex, ulong dwNewLong);

            /// <summary>
            /// Open virtual keyboard
            /// </summary>
            [DllImportAttribute("coredll.dll", EntryPoint = "SipShowIM")]
            public static extern bool SipShowIM(int dwFlag);

            /// <summary>
            /// Takes the action code, a parameter and a rectangle by reference.
            /// </summary>
            [DllImport("coredll.dll")]
            public static extern int SystemParametersInfo(
                   int uAction,     // desktop-related system-wide parameter
                   int uParam,   // for some parameters
                   ref Rectangle lpvParam, // for some parameters
                   int fuWinIni
                   );
        }

        /// <summary>
        /// SHOW_ALL is explicitly 4; the value 3 is not used.
        /// </summary>
        public enum WINDOW_SITE
        {
            /// <summary>
            /// Keeps origin 0,0 and full-screen height in both sizing methods.
            /// </summary>
            MAXIMIZED,
            /// <summary>
            /// 按键分配，调整窗口位置
            /// </summary>
            ONLY_SHOW_TITLE,
            /// <summary>
            /// 设置界面，调整窗口位置
            /// </summary>
            ONLY_SHOW_START,
            /// <summary>
            /// 只显示菜单栏，调整窗口位置
            /// </summary>
            SHOW_ALL = 4
        }
    }
}
