using System;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Drawing;

// リンク: http://support.microsoft.com/default.aspx?scid=kb;[LN];319350

namespace AppIcon
{
    /// <summary>
    /// Renders a file's shell icon onto a white background and saves the result as an image file in
    /// the requested format.
    /// </summary>
    public class IconExtractor
    {
        #region Windows API
        public const uint SHGFI_ICON = 0x100;// Retrieves the handle to the icon
        public const uint SHGFI_LARGEICON = 0x0;// Retrieves the handle to the icon that represents the file and is the size specified by System Metrics
        public const uint SHGFI_SMALLICON = 0x1;// Retrieves the handle to the icon that represents the file and is the size specified by System Metrics
        public const uint SHGFI_SHELLICONSIZE = 0x4;//Retrieves the shell-sized icon. 

        [DllImport("coredll.dll")]
        public static extern IntPtr SHGetFileInfo(
          string pszPath, // Pointer to a null-terminated string of maximum length MAX_PATH that contains the full path and file name of the file from which to retrieve information. 
          uint dwFileAttributes, // Combination of one or more file attribute
          ref SHFILEINFO psfi, // Pointer to a SHFILEINFO structure that receives the file information. 
          uint cbSizeFileInfo, // Specifies the size, in bytes, of the SHFILEINFO structure pointed to by the psfi parameter.
          uint uFlags // Flags: 
        );

        [DllImport("coredll.dll", CharSet = CharSet.Auto)]
        public static extern uint ExtractIconEx(
            string lpszFile, // file name
            int nIconIndex, // icon index (zero based)
            IntPtr[] phiconLarge, // large icon handle
            IntPtr[] phiconSmall, // small icon handle
            uint nIcons // icons number
        );

        [DllImport("coredll.dll", CharSet = CharSet.Auto)]
        public static extern bool DestroyIcon(
            IntPtr hIcon
        );

        private const int DI_NORMAL = 0x0003;
        private const int DI_IMAGE = 0x0002;

        [DllImport("coredll.dll", CharSet = CharSet.Auto)]
        public static extern bool GetIconInfo(
            IntPtr hIcon,
            ref IconInfo piconinfo
        );

        [DllImport("coredll.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr GetDC(
            IntPtr hWnd
        );

        [DllImport("coredll.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr CreateCompatibleDC(
            IntPtr hdc // handle to DC
        );

        [DllImport("coredll.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr CreateCompatibleBitmap(// HBITMAP
            IntPtr hdc, // handle to DC
            int nWidth, // width of bitmap, in pixels
            int nHeight // height of bitmap, in pixels
        );

        [DllImport("coredll.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SelectObject(// HGDIOBJ
            IntPtr hdc, // handle to DC
            IntPtr hgdiobj // handle to object
        );

        [DllImport("coredll.dll", CharSet = CharSet.Auto)]
        public static extern bool DeleteObject(
            IntPtr hObject // handle to graphic object
        );

        [DllImport("coredll.dll", CharSet = CharSet.Auto)]
        public static extern bool DeleteDC(
            IntPtr hdc // handle to DC
        );

        [DllImport("coredll.dll", CharSet = CharSet.Auto)]
        public static extern bool ReleaseDC(
            IntPtr hWnd, // handle to window
            IntPtr hDC // handle to DC
        );

        [DllImport("coredll.dll", CharSet = CharSet.Auto)]
        public static extern bool DrawIconEx(
            IntPtr hdc, // handle to DC
            int xLeft, // x-coord of upper-left corner
            int yTop, // y-coord of upper-left corner
            IntPtr hIcon, // handle to icon
            int cxWidth, // icon width
            int cyHeight, // icon height
            int istepIfAniCur, // animated cursor step
            IntPtr hbrFlickerFreeDraw, // handle to background brush
            int diFlags // icon-drawing flags
        );

        [DllImport("coredll.dll", CharSet = CharSet.Auto)]
        public static extern int GetPixel(
            IntPtr hdc, // handle to DC
            int nXPos, // x- coordinate of pixel
            int nYPos  // y-coordinate of pixel
        );

        public enum StockObjects {// int
            WHITE_BRUSH = 0,
            LTGRAY_BRUSH = 1,
            GRAY_BRUSH = 2,
            DKGRAY_BRUSH = 3,
            BLACK_BRUSH = 4,
            NULL_BRUSH = 5,
            HOLLOW_BRUSH = NULL_BRUSH,
            WHITE_PEN = 6,
            BLACK_PEN = 7,
            NULL_PEN = 8,
            OEM_FIXED_FONT = 10,
            ANSI_FIXED_FONT = 11,
            ANSI_VAR_FONT = 12,
            SYSTEM_FONT = 13,
            DEVICE_DEFAULT_FONT = 14,
            DEFAULT_PALETTE = 15,
            SYSTEM_FIXED_FONT = 16,
            DEFAULT_GUI_FONT = 17,
            DC_BRUSH = 18,
            DC_PEN = 19,
        }

        [DllImport("coredll.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr GetStockObject(
            StockObjects fnObject // stock object type
        );

        [DllImport("coredll.dll", CharSet = CharSet.Auto)]
        public static extern int FillRect(
            IntPtr hDC, // handle to DC
            ref RECT lprc, // rectangle coordinates
            IntPtr hbr // handle to brush
        );

        #endregion /* Windows API */

        #region Struct
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
            public RECT(int left, int top, int right, int bottom) {
                this.Left = left;
                this.Top = top;
                this.Right = right;
                this.Bottom = bottom;
            }
        }
        [StructLayout(LayoutKind.Sequential)]
        public struct IconInfo {
            public bool fIcon;
            public int xHotspot;
            public int yHotspot;
            public IntPtr hbmMask;
            public IntPtr hbmColor;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct SHFILEINFO {
            public IntPtr hIcon;
            public IntPtr iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        };

        #endregion /* Struct */

        #region Members
        private IntPtr m_hDC;
        private IntPtr m_hMemDC;
        private IntPtr m_hBitmap;
        private IntPtr m_hOldBitmap;
        private IntPtr m_hBrush;
        #endregion /* Members */

        #region Constructor
        public IconExtractor() {
            m_hDC = IntPtr.Zero;
            m_hMemDC = IntPtr.Zero;
            m_hBitmap = IntPtr.Zero;
            m_hOldBitmap = IntPtr.Zero;
            m_hBrush = IntPtr.Zero;
        }
        #endregion /* Constructor */

        /// <summary>
        /// Returns false only when SHGetFileInfo gives no result; otherwise returns true after
        /// saving. The GDI handle fields hold values only during one call and are reset to zero
        /// before it returns.
        /// </summary>
        public bool Extract(string process, string path, ImageFormat format) {
            // アイコンハンドルを作成
            SHFILEINFO shinfo = new SHFILEINFO();
            // Only SHGFI_ICON is passed. SHGFI_LARGEICON is 0, so the icon comes at the large
            // shell size.
            IntPtr hImgSmall = SHGetFileInfo(process, 0, ref shinfo, (uint)Marshal.SizeOf(shinfo), IconExtractor.SHGFI_ICON);
            if (hImgSmall == IntPtr.Zero) return false;

            // Iconクラスに登録
            Icon icon = Icon.FromHandle(shinfo.hIcon);

            // The screen DC (window handle zero) is the template for the memory DC and the bitmap,
            // so the bitmap matches the display's color format.
            m_hDC = GetDC(IntPtr.Zero);
            m_hMemDC = CreateCompatibleDC(m_hDC);
            m_hBitmap = CreateCompatibleBitmap(m_hDC, icon.Width, icon.Height);
            // The previous bitmap is kept so it can be selected back before the memory DC is
            // deleted.
            m_hOldBitmap = SelectObject(m_hMemDC, m_hBitmap);
            // This is a stock brush, so the cleanup below never deletes it.
            m_hBrush = GetStockObject(StockObjects.WHITE_BRUSH);

            IconInfo info = new IconInfo();
            GetIconInfo(shinfo.hIcon, ref info);
            DeleteObject(info.hbmMask);
            DeleteObject(info.hbmColor);

            // 所望のサイズに変更
            info.xHotspot = (int)icon.Width;
            // From here the hotspot fields carry the icon's width and height, and they size the
            // bitmap, the fill and the pixel loops.
            info.yHotspot = (int)icon.Height;

            Bitmap bitmap = new Bitmap(info.xHotspot, info.yHotspot);

            RECT rectDest = new RECT(0, 0, info.xHotspot, info.yHotspot);
            // White fill first: the copied colors carry no alpha, so transparent parts of the icon
            // end up white in the saved image.
            FillRect(m_hMemDC, ref rectDest, m_hBrush);

            // Width and height of 0 with DI_NORMAL draw the icon at its own size at the top-left
            // corner.
            DrawIconEx(m_hMemDC, 0, 0, shinfo.hIcon, 0, 0, 0, IntPtr.Zero, DI_NORMAL);

            // One GetPixel call per pixel; a 32x32 icon takes 1024 calls.
            for (int y = 0; y < info.yHotspot; y++) {
                for (int x = 0; x < info.xHotspot; x++) {
                    int c = GetPixel(m_hMemDC, x, y);
                    // COLORREF keeps red in the low byte. For example, 0x00336699 gives R=0x99,
                    // G=0x66, B=0x33. The three-argument FromArgb sets alpha to 255.
                    bitmap.SetPixel(x, y, // 背景色を白にしないならalpha=0の場合にCOLORREFをそのまま使う
                        System.Drawing.Color.FromArgb(
                            ((c >> 0) & 0xFF), ((c >> 8) & 0xFF), ((c >> 16) & 0xFF))/* COLORREF ='0x00bbggrr' */);
                }
            }
            bitmap.Save(path, format);
            bitmap.Dispose();

            // Order matters: the old bitmap goes back into the memory DC before the bitmap is
            // deleted, then the memory DC is deleted and the screen DC released.
            if (!this.m_hMemDC.Equals(IntPtr.Zero)) {
                SelectObject(m_hMemDC, m_hOldBitmap);
                DeleteObject(m_hBitmap);
                DeleteDC(m_hMemDC);
                ReleaseDC(IntPtr.Zero, m_hDC);

                // Reset so that a later call starts from zero handles.
                m_hDC = IntPtr.Zero;
                m_hMemDC = IntPtr.Zero;
                m_hBitmap = IntPtr.Zero;
                m_hOldBitmap = IntPtr.Zero;
                m_hBrush = IntPtr.Zero;
            }

            return true;
        }
    }
}
