/*
 * Copies the first icon of the file named by processName into an image file, using Windows CE
 * coredll.dll calls. Initial gets the screen DC, makes a 32x32 bitmap in a compatible memory DC,
 * takes the white stock brush and creates the four data folders. ExtractIcon reuses that memory DC
 * for every call, so it must run after Initial and before Release; Release, also run from the
 * finalizer, frees the GDI objects. Each icon is cleared to white, drawn, then read back pixel by
 * pixel into a Bitmap that is saved in the requested format.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace ExtractIcon
{
//--------------------------------------------------------------------------------------
// ExtractIconUtility (class)
//--------------------------------------------------------------------------------------
    public class ExtractIconUtility
    {
//--------------------------------------------------------------------------------------
// DLLImport function: P_Function
//--------------------------------------------------------------------------------------
        [DllImport("coredll.dll", EntryPoint = "ExtractIconEx", CharSet = CharSet.Auto)]
        public static extern uint ExtractIconEx(string lpszFile, int nIconIndex, IntPtr[] phiconLarge, IntPtr[] phiconSmall, uint nIcons);
        [DllImport("coredll.dll", EntryPoint = "DestroyIcon", CharSet = CharSet.Auto)]
        public static extern bool DestroyIcon(IntPtr hIcon);
        [DllImport("coredll.dll", EntryPoint = "GetIconInfo", CharSet = CharSet.Auto)]
        public static extern bool GetIconInfo(IntPtr hIcon, ref IconInfo piconinfo);
        [DllImport("coredll.dll", EntryPoint = "GetDC", CharSet = CharSet.Auto)]
        public static extern IntPtr GetDC(IntPtr hWnd);
        [DllImport("coredll.dll", EntryPoint = "CreateCompatibleDC", CharSet = CharSet.Auto)]
        public static extern IntPtr CreateCompatibleDC(IntPtr hdc);
        [DllImport("coredll.dll", EntryPoint = "CreateCompatibleBitmap", CharSet = CharSet.Auto)]
        public static extern IntPtr CreateCompatibleBitmap(IntPtr hdc, int nWidth, int nHeight);
        [DllImport("coredll.dll", EntryPoint = "SelectObject", CharSet = CharSet.Auto)]
        public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);
        [DllImport("coredll.dll", EntryPoint = "DeleteObject", CharSet = CharSet.Auto)]
        public static extern bool DeleteObject(IntPtr hObject);
        [DllImport("coredll.dll", EntryPoint = "DeleteDC", CharSet = CharSet.Auto)]
        public static extern bool DeleteDC(IntPtr hdc);
        [DllImport("coredll.dll", EntryPoint = "ReleaseDC", CharSet = CharSet.Auto)]
        public static extern bool ReleaseDC(IntPtr hWnd, IntPtr hDC);
        [DllImport("coredll.dll", EntryPoint = "DrawIconEx", CharSet = CharSet.Auto)]
        public static extern bool DrawIconEx(IntPtr hdc, int xLeft, int yTop, IntPtr hIcon, int cxWidth, int cyHeight, int istepIfAniCur, IntPtr hbrFlickerFreeDraw, int diFlags);
        [DllImport("coredll.dll", EntryPoint = "GetPixel", CharSet = CharSet.Auto)]
        public static extern int GetPixel(IntPtr hdc, int nXPos, int nYPos);
        /// <summary>
        /// The argument is passed as the enum's integer, so StockObjects values must match the
        /// Win32 stock object indexes.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "GetStockObject", CharSet = CharSet.Auto)]
        public static extern IntPtr GetStockObject(StockObjects fnObject);
        [DllImport("coredll.dll", EntryPoint = "FillRect", CharSet = CharSet.Auto)]
        public static extern int FillRect(IntPtr hDC, ref RECT lprc, IntPtr hbr);
//--------------------------------------------------------------------------------------
// Structures
//--------------------------------------------------------------------------------------
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;

            public RECT(int left, int top, int right, int bottom)
            {
                Left = left;
                Top = top;
                Right = right;
                Bottom = bottom;
            }
        }
//--------------------------------------------------------------------------------------
// Structures
//--------------------------------------------------------------------------------------
        public struct IconInfo
        {
            /// <summary>
            /// Field order and types follow the Win32 ICONINFO layout so the struct marshals by
            /// reference; the bool marshals as a 4-byte BOOL by default.
            /// </summary>
            public bool fIcon;
            public int xHotspot;
            public int yHotspot;
            public IntPtr hbmMask;
            public IntPtr hbmColor;
        }
//--------------------------------------------------------------------------------------
// Enumerations
//--------------------------------------------------------------------------------------
        public enum StockObjects
        {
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
            DC_PEN = 19
        }
//--------------------------------------------------------------------------------------
// Constant or Static members
//--------------------------------------------------------------------------------------
        private const int ICON_WIDTH = 32;
        private const int ICON_HEIGHT = 32;        
        /// <summary>
        /// DI_NORMAL draws both image and mask, so the icon's transparent pixels keep whatever was
        /// filled underneath.
        /// </summary>
        private const int DI_NORMAL = 3;
        private const int DI_IMAGE = 2;
//--------------------------------------------------------------------------------------
// Private Parameters
//--------------------------------------------------------------------------------------
        private IntPtr m_hDC;
        /// <summary>
        /// Zero until Initial runs and again after Release; Release uses it to decide whether there
        /// is anything to free.
        /// </summary>
        private IntPtr m_hMemDC;
        private IntPtr m_hBitmap;
        /// <summary>
        /// Holds the bitmap the new memory DC came with, so it can be put back before m_hBitmap is
        /// deleted.
        /// </summary>
        private IntPtr m_hOldBitmap;
        private IntPtr m_hBrush;
//--------------------------------------------------------------------------------------
// Public Parameters
//--------------------------------------------------------------------------------------
        public string AutoRunIconPath = @"\USER_DATA\CYVATRA\AppInfo\Icon\";
        public string AutoRunXMLPath = @"\USER_DATA\CYVATRA\AppInfo\";
        public string GetProgramIconPath = @"\USER_DATA\CYVATRA\Program\Icon\";
        public string GetProgramXMLPath = @"\USER_DATA\CYVATRA\Program\";
//--------------------------------------------------------------------------------------
// Constructor
//--------------------------------------------------------------------------------------
        public ExtractIconUtility()
        {
            // All handles start at zero, so Release (or the finalizer) before Initial does
            // nothing.
            m_hDC = IntPtr.Zero;
            m_hMemDC = IntPtr.Zero;
            m_hBitmap = IntPtr.Zero;
            m_hOldBitmap = IntPtr.Zero;            
            m_hBrush = IntPtr.Zero;
        }
//--------------------------------------------------------------------------------------
// Destructor
//--------------------------------------------------------------------------------------
        ~ExtractIconUtility()
        {
            // Frees the GDI objects if the caller never called Release; Release's zero check stops
            // a second free.
            Release();
        }
//--------------------------------------------------------------------------------------
// Intial
//--------------------------------------------------------------------------------------
        public void Initial()
        {
            // GetDC with a zero window gives the screen DC, which the memory DC and bitmap are
            // made compatible with.
            m_hDC = GetDC(IntPtr.Zero);
            m_hMemDC = CreateCompatibleDC(m_hDC);
            m_hBitmap = CreateCompatibleBitmap(m_hDC, ICON_WIDTH, ICON_HEIGHT);
            m_hOldBitmap = SelectObject(m_hMemDC, m_hBitmap);

            // A stock brush is not owned by the caller, so Release only clears this field and
            // never deletes it.
            m_hBrush = GetStockObject(StockObjects.WHITE_BRUSH);

            // These paths start at the device root. CreateDirectory builds any missing parent
            // folders, so one call for each path is enough.
            if (!System.IO.Directory.Exists(AutoRunIconPath))
            {
                System.IO.Directory.CreateDirectory(AutoRunIconPath);
            }

            if (!System.IO.Directory.Exists(AutoRunXMLPath))
            {
                System.IO.Directory.CreateDirectory(AutoRunXMLPath);
            }

            if (!System.IO.Directory.Exists(GetProgramIconPath))
            {
                System.IO.Directory.CreateDirectory(GetProgramIconPath);
            }

            if (!System.IO.Directory.Exists(GetProgramXMLPath))
            {
                System.IO.Directory.CreateDirectory(GetProgramXMLPath);
            }                     
        }
//--------------------------------------------------------------------------------------
// Release
//--------------------------------------------------------------------------------------
        public void Release()
        {
            if (!m_hMemDC.Equals(IntPtr.Zero))
            {
                // A bitmap still selected into a DC cannot be deleted, so the original bitmap is
                // restored first.
                SelectObject(m_hMemDC, m_hOldBitmap);
                DeleteObject(m_hBitmap);
                DeleteDC(m_hMemDC);
                ReleaseDC(IntPtr.Zero, m_hDC);

                m_hDC = IntPtr.Zero;
                m_hMemDC = IntPtr.Zero;
                m_hBitmap = IntPtr.Zero;
                m_hOldBitmap = IntPtr.Zero;                
                m_hBrush = IntPtr.Zero;
            }
        }
//--------------------------------------------------------------------------------------
// ExtractIcon
//--------------------------------------------------------------------------------------
        public bool ExtractIcon(string processName, string iconFileName, System.Drawing.Imaging.ImageFormat format)
        {
            bool bReturn = true;                      

            IntPtr[] moudleLargeIcon = new IntPtr[1];
            IntPtr[] moudleSmallIcon = new IntPtr[1];
            // Zeroed first so that if ExtractIconEx finds no icon, the small handle stays zero and
            // the method returns false.
            moudleLargeIcon[0] = moudleSmallIcon[0] = IntPtr.Zero;
            
            // Asks for one large and one small icon at index 0; its return count is not read,
            // success is judged by the small handle alone.
            ExtractIconEx(processName, 0, moudleLargeIcon, moudleSmallIcon, 1);

            IntPtr smallIcon = moudleSmallIcon[0];
 
            if (!smallIcon.Equals(IntPtr.Zero))
            {
                bReturn = true;

                IconInfo structIconInfo = new IconInfo();

                // GetIconInfo creates mask and colour bitmaps owned by the caller; only the
                // hotspot is used here, so both are deleted at once.
                GetIconInfo(smallIcon, ref structIconInfo);
                DeleteObject(structIconInfo.hbmMask);
                DeleteObject(structIconInfo.hbmColor);

                // For an icon the hotspot sits at its centre, so doubling gives its size: a 16x16
                // small icon has hotspot (8,8), giving a 16x16 bitmap and rectangle.
                structIconInfo.xHotspot *= 2;
                structIconInfo.yHotspot *= 2;

                Bitmap iconImage = new Bitmap(structIconInfo.xHotspot, structIconInfo.yHotspot); 

                RECT rectBounds = new RECT(0, 0, structIconInfo.xHotspot, structIconInfo.yHotspot);

                // Clearing to white first means transparent icon pixels come out white in the
                // saved image.
                FillRect(m_hMemDC, ref rectBounds, m_hBrush);
                // Draw the small icon on mem device
                DrawIconEx(m_hMemDC, 0, 0, smallIcon, 0,
                    0, 0, IntPtr.Zero, DI_NORMAL);                

                for (int j = 0; j < structIconInfo.yHotspot; j++)
                {
                    for (int i = 0; i < structIconInfo.xHotspot; i++)
                    {
                        // GetPixel returns a COLORREF laid out as 0x00BBGGRR: for 0x00336699 the
                        // low byte 0x99 is red, 0x66 green and 0x33 blue, and FromArgb with three
                        // values sets alpha to 255.
                        int nPixel = GetPixel(m_hMemDC, i, j);
                        iconImage.SetPixel(i, j, Color.FromArgb(nPixel & 0xFF, (nPixel >> 8) & 0xFF, (nPixel >> 16) & 0xFF));                                              
                    }
                }

                // GetFullPath turns a relative name into one based on the current directory before
                // saving.
                iconImage.Save(System.IO.Path.GetFullPath(iconFileName), format);
                // Both icon handles from ExtractIconEx are destroyed only after the pixels have
                // been copied out.
                DestroyIcon(moudleLargeIcon[0]);
                DestroyIcon(moudleSmallIcon[0]);
                iconImage.Dispose();
            }
            else
            { 
                bReturn = false;
            }

            return bReturn;
        }
    }
}
