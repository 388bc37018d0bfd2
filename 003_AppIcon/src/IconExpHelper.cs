/*
 * Gets icons for the launcher from two sources: icon resources inside a loaded module, and the
 * shell's icon for a file. The nested WinApi class holds the coredll.dll P/Invoke declarations
 * with their structures and flags. For modules, the string-path GetIconFormLib overloads load the
 * library, then call the IntPtr overload once per resource id. That overload loads 16 and 32 pixel
 * icons and returns them through ref parameters. The path overloads gather the results into caller
 * lists, which they clear first. For files, GetLargeIconFormFile and GetSmallIconFormFile choose
 * SHGFI flags and share GetIconsFormFile, which calls SHGetFileInfo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using AppIcon;

namespace AppIcon
{
    public class IconExpHelper
    {
        #region WinApi
        /// <summary>
        /// P/Invoke surface into coredll.dll, the Windows CE core library. Within this class,
        /// LoadLibrary, FreeLibrary, LoadImage, DestroyIcon and SHGetFileInfo are the ones called.
        /// </summary>
        public class WinApi
        {
            #region API Types

            /// <summary>
            /// Declared as a class rather than a struct, so ShellExecuteEx receives it by reference
            /// without ref. cbSize is preset in the initializer, so callers need not fill it.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            public class SHELLEXECUTEINFO
            {
                public int cbSize = 60;
                public int fMask;
                public int hwnd;
                public string lpVerb;
                public string lpFile;
                public string lpParameters;
                public string lpDirectory;
                public int nShow;
                public int hInstApp;
                public int lpIDList;
                public string lpClass;
                public int hkeyClass;
                public int dwHotKey;
                public int hIcon;
                public int hProcess;
            } //SHELLEXECUTEINFO

            /// <summary>
            /// Output buffer for SHGetFileInfo. The two strings are marshaled as fixed inline
            /// character arrays of 260 and 80, and Marshal.SizeOf counts them in GetIconsFormFile.
            /// </summary>
            public struct SHFILEINFO
            {
                public IntPtr hIcon;
                public IntPtr iIcon;
                public uint dwAttributes;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
                public string szDisplayName;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
                public string szTypeName;
            }; // SHFILEINFO            


            #endregion /* API Types */

            #region API Const's

            /// <summary>
            /// The file helpers combine these with OR. SHGFI_LARGEICON is 0, so the large request
            /// is just 0x100, while the small one is 0x100 | 0x1 = 0x101.
            /// </summary>
            public const uint SHGFI_ICON = 0x100;// Retrieves the handle to the icon
            public const uint SHGFI_LARGEICON = 0x0;// Retrieves the handle to the icon that represents the file and is the size specified by System Metrics
            public const uint SHGFI_SMALLICON = 0x1;// Retrieves the handle to the icon that represents the file and is the size specified by System Metrics
            public const uint SHGFI_SHELLICONSIZE = 0x4;//Retrieves the shell-sized icon. 


            /// <summary>
            /// LoadImage is called with IMAGE_ICON and LR_DEFAULTCOLOR, so resources are loaded as
            /// icons at the requested size.
            /// </summary>
            public const int IMAGE_BITMAP = 0;
            public const int IMAGE_ICON = 1;
            public const int IMAGE_CURSOR = 2;
            public const int LR_DEFAULTCOLOR = 0;
            public const int LR_MONOCHROME = 1;
            public const int LR_COLOR = 2;
            public const int LR_COPYRETURNORG = 4;
            public const int LR_COPYDELETEORG = 8;
            public const int LR_LOADFROMFILE = 10;
            public const int LR_LOADTRANSPARENT = 20;
            public const int LR_DEFAULTSIZE = 40;
            public const int LR_LOADMAP3DCOLORS = 1000;
            public const int LR_CREATEDIBHeader = 2000;
            public const int LR_COPYFROMRESOURCE = 4000;
            public const int LR_SHARED = 8000;
            #endregion /* API Const's */

            #region API Declarations

            [DllImport("CoreDll.dll")]
            public static extern uint ExtractIconEx(
                string lpszFile, // file name
                int nIconIndex, // icon index (zero based)
                IntPtr[] phiconLarge, // large icon handle
                IntPtr[] phiconSmall, // small icon handle
                uint nIcons // icons number
                );

            [DllImport("coredll.dll")]
            public static extern int DestroyIcon(
                IntPtr hWnd
                );

            [DllImport("coredll.dll")]
            public static extern IntPtr SHGetFileInfo(
              string pszPath, // Pointer to a null-terminated string of maximum length MAX_PATH that contains the full path and file name of the file from which to retrieve information. 
              uint dwFileAttributes, // Combination of one or more file attribute
              ref SHFILEINFO psfi, // Pointer to a SHFILEINFO structure that receives the file information. 
              uint cbSizeFileInfo, // Specifies the size, in bytes, of the SHFILEINFO structure pointed to by the psfi parameter.
              uint uFlags // Flags: 
            );

            [DllImport("coredll.dll")]
            public static extern int ShellExecuteEx(
                SHELLEXECUTEINFO lpExecInfo
            );

            [DllImport("CoreDll.dll")]
            private static extern int GetProcAddress(
                IntPtr hModule,
                string lpProcName
                );
            [DllImport("CoreDll.dll")]
            public static extern IntPtr LoadLibrary(
                string lpLibFileName
                );
            [DllImport("CoreDll.dll")]
            public static extern int FreeLibrary(
                IntPtr hLibModule
                );

            /// <summary>
            /// uID is an int, so resources are addressed by numeric id. GetIconFormLib passes each
            /// candidate id here with explicit 16 or 32 pixel sizes.
            /// </summary>
            [DllImport("CoreDll.dll")]
            public static extern IntPtr LoadImage(
                IntPtr hInstance,
                int uID,
                int type,
                int width,
                int height,
                int load
                );

            [DllImport("CoreDll.dll")]
            public static extern IntPtr LoadBitmap(
                IntPtr hInstance,
                int uID
                );

            [DllImport("CoreDll.dll")]
            public static extern IntPtr LoadIcon(
                IntPtr hInstance,
                int uID
                );

            [DllImport("CoreDll.dll")]
            public static extern IntPtr FindResource(
                IntPtr hModule,
                int lpID,
                string lpType
                );

            [DllImport("CoreDll.dll", SetLastError = true)]
            public static extern IntPtr LoadResource(
                IntPtr hModule,
                IntPtr hResInfo
                );

            [DllImport("CoreDll.dll", SetLastError = true)]
            public static extern uint SizeofResource(
                IntPtr hModule,
                IntPtr hResInfo
                );


            #endregion /* API Declarations */
        }

        #endregion

        #region Lib Operation

        /// <summary>
        /// _En_ : 从目标Modle获取所有ICO
        /// _Re_ : 
        /// 	The function returns the count of icons extracted. If no icon is extracted, returns 0.
        /// </summary>
        /// <param name="filename">从制定的Module文件提取图标</param>
        /// <param name="large_icons">所有的大图标序列</param>
        /// <param name="small_icons">所有的小图标序列</param>
        /// <returns></returns>
        public static int GetIconFormLib(string filename, ref List<string> icon_ids, ref List<Icon> large_icons, ref List<Icon> small_icons) {
            // Cleared up front so that a failed load returns 0 with all three lists empty, rather
            // than still holding a previous call's results.
            icon_ids.Clear();
            large_icons.Clear();
            small_icons.Clear();

            IntPtr hLibModule = WinApi.LoadLibrary(filename);
            if (hLibModule == IntPtr.Zero) {
                return 0;
            }

            Icon large_icon = null, small_icon = null;
            // Probes every id from 0 to 9999. An id counts only if a 32 pixel icon loads; its
            // string id and both icons are then appended together, keeping the lists
            // index-aligned. The small entry may be null. Example: if only ids 101 and 102 exist,
            // icon_ids becomes "101","102" and 2 is returned.
            for (int i = 0; i < 10000; i++) {
                // Reset on each pass because the worker overload assigns only on success. Without
                // this, a previous id's icons would be appended again.
                large_icon = null;
                small_icon = null;
                GetIconFormLib(hLibModule, i, ref large_icon, ref small_icon);

                if (large_icon != null) {
                    icon_ids.Add(Convert.ToString(i));
                    large_icons.Add(large_icon);
                    small_icons.Add(small_icon);
                }
            }

            // The module is released once every id has been probed, after each kept icon was
            // cloned.
            WinApi.FreeLibrary(hLibModule);

            return large_icons.Count;
        }

        /// <summary>
        /// Works like the probing overload, but on a caller-chosen id list and without returning
        /// ids. Ids whose large icon fails are skipped. With ids {5, 7} where only 7 exists, both
        /// lists hold one entry and 1 is returned, so list positions no longer match positions in
        /// icon_ids.
        /// </summary>
        public static int GetIconFormLib(string filename, int[] icon_ids, ref List<Icon> large_icons, ref List<Icon> small_icons) {
            large_icons.Clear();
            small_icons.Clear();

            IntPtr hLibModule = WinApi.LoadLibrary(filename);
            if (hLibModule == IntPtr.Zero) {
                return 0;
            }
            // A null or empty id list returns 0, and the output lists have already been cleared.
            if (icon_ids == null || icon_ids.Length == 0) {
                return 0;
            }

            Icon large_icon = null, small_icon = null;

            foreach(int icon_id in icon_ids) {
                large_icon = null;
                small_icon = null;
                GetIconFormLib(hLibModule, icon_id, ref large_icon, ref small_icon);
                if(large_icon!=null) {
                    large_icons.Add(large_icon);
                    small_icons.Add(small_icon);
                }
            }

            return large_icons.Count;
        }


        /// <summary>
        /// Worker that loads one resource id from an already loaded module, first at 16 by 16 and
        /// then at 32 by 32. It writes each icon into its ref argument only when LoadImage
        /// succeeds. It returns 0 just for a zero module and 1 otherwise, even if neither size
        /// loaded, so callers must test the icons for null.
        /// </summary>
        public static int GetIconFormLib(IntPtr hLibModule, int icon_id, ref Icon large_icon, ref Icon small_icon) {
            if (hLibModule == IntPtr.Zero) {
                return 0;
            }

            int width, height;
            // 获取ICON的小图标
            width = 16;
            height = 16;
            IntPtr hIconSmall = WinApi.LoadImage(hLibModule, icon_id, WinApi.IMAGE_ICON, width, height, WinApi.LR_DEFAULTCOLOR);
            if (hIconSmall != IntPtr.Zero) {
                // The clone, not the FromHandle wrapper, is handed back, because the native handle
                // behind that wrapper is destroyed on the next line.
                small_icon = (Icon)System.Drawing.Icon.FromHandle(hIconSmall).Clone();
                WinApi.DestroyIcon(hIconSmall);
            }

            // 获取ICON的大图标
            width = 32;
            height = 32;
            IntPtr hIconLarge = WinApi.LoadImage(hLibModule, icon_id, WinApi.IMAGE_ICON, width, height, WinApi.LR_DEFAULTCOLOR);
            if (hIconLarge != IntPtr.Zero) {
                large_icon = (Icon)System.Drawing.Icon.FromHandle(hIconLarge).Clone();
                WinApi.DestroyIcon(hIconLarge);
            }

            return 1;
        }
        #endregion

        #region File Operation

        /// <summary>
        /// Returns 1 whatever happens. When SHGetFileInfo fails, large_icon keeps its incoming
        /// value, so callers detect failure by checking it; ImageHelper does this by passing in
        /// null.
        /// </summary>
        public static uint GetLargeIconFormFile(string filename, ref Icon large_icon) {
            uint uFlags = WinApi.SHGFI_ICON | WinApi.SHGFI_LARGEICON;
            GetIconsFormFile(filename, uFlags, ref large_icon);
            return 1;
        }

        /// <summary>
        /// Same as the large variant, but with flags 0x101 for the small shell icon.
        /// </summary>
        public static uint GetSmallIconFormFile(string filename, ref Icon small_icon) {
            uint uFlags = WinApi.SHGFI_ICON | WinApi.SHGFI_SMALLICON;
            GetIconsFormFile(filename, uFlags, ref small_icon);
            return 1;
        }

        /// <summary>
        /// Shared by both size variants. It returns 0 and leaves icon untouched if SHGetFileInfo
        /// returns zero; otherwise it wraps the handle written into shinfo.hIcon.
        /// </summary>
        private static uint GetIconsFormFile(string filename, uint uFlags, ref Icon icon) {
            WinApi.SHFILEINFO shinfo = new WinApi.SHFILEINFO();
            // The size argument is the marshaled size of SHFILEINFO, including its fixed string
            // buffers.
            IntPtr hImgSmall = WinApi.SHGetFileInfo(filename, 0, ref shinfo, (uint)Marshal.SizeOf(shinfo), uFlags);
            if (hImgSmall == IntPtr.Zero) return 0;

            icon = Icon.FromHandle(shinfo.hIcon);
            return 1;
        }
        #endregion // File Operation
    }
}
