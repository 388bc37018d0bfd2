/*
 * Turns a file path into a small shell icon, saves it as an image under a fixed folder and returns
 * that image's path. GetIcon and GetProgramIcon differ only in the folder. Both go through
 * GetLargeIconFormFile, which adds the small-icon flag, and GetIconsFormFile, which calls the
 * coredll SHGetFileInfo and wraps the returned handle in an Icon.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace RAPI_EXE
{
	class GetAppIcon
	{
		private const uint SHGFI_ICON = 0x000000100;     // get icon
		private const uint SHGFI_SMALLICON = 0x000000001; // get small icon

		/// <summary>
		/// Field order and the fixed string lengths of 260 and 80 characters must match the shell's
		/// SHFILEINFO, since its marshaled size is passed to SHGetFileInfo.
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
		}

		[DllImport("coredll.dll", EntryPoint = "SHGetFileInfo")]
		private static extern IntPtr SHGetFileInfo(
			string pszPath,
			uint dwFileAttributes,
			ref SHFILEINFO psfi,
			uint cbSizeFileInfo,
			uint uFlags);

		[DllImport("coredll.dll", EntryPoint = "DestroyIcon")]
		private static extern bool DestroyIcon(IntPtr hIcon);

		public string GetIcon(string path)
		{
			if (!Directory.Exists(@"\USER_DATA\CYVATRA\AppInfo\icon"))
			{
				Directory.CreateDirectory(@"\USER_DATA\CYVATRA\AppInfo\icon");
			}
              Icon SmallIcon = null;
			    
			string filename = Path.GetFileNameWithoutExtension(path);
			
			// If SHGetFileInfo fails, SmallIcon stays null and no icon file is written.
			GetLargeIconFormFile(path,ref SmallIcon);
			if (SmallIcon == null)
				return null;
			
			// Drawing over a white fill turns transparent icon pixels white in the saved bitmap.
			Bitmap bitmap = new Bitmap(SmallIcon.Width, SmallIcon.Height);
			Graphics g = Graphics.FromImage(bitmap);
			g.FillRectangle(new SolidBrush(Color.White), new Rectangle(0, 0, SmallIcon.Width, SmallIcon.Height));
			g.DrawIcon(SmallIcon, 0, 0);
			DestroyIcon(SmallIcon.Handle);
			// The name comes only from the file name without its extension. An app.exe in one
			// folder and an app.exe in another both write app.ico here, and the later call
			// overwrites the earlier one.
			string s = @"\USER_DATA\CYVATRA\AppInfo\icon\" + filename + ".ico";		     
			// The saved content is PNG despite the .ico extension.
			bitmap.Save(Path.GetFullPath(s), ImageFormat.Png);
			
			g.Dispose();
			bitmap.Dispose();
			SmallIcon.Dispose();
			
			return s;

		}//public string GetIcon(string path)
		
		public string GetProgramIcon(string path)
		{
			if (!Directory.Exists(@"\USER_DATA\CYVATRA\Program\icon"))
			{
				Directory.CreateDirectory(@"\USER_DATA\CYVATRA\Program\icon");
			}

			Icon SmallIcon = null;
			string filename = Path.GetFileNameWithoutExtension(path);
			
			GetLargeIconFormFile(path, ref SmallIcon);
			if (SmallIcon == null)
				return null;
			
			Bitmap bitmap = new Bitmap(SmallIcon.Width, SmallIcon.Height);
			Graphics g = Graphics.FromImage(bitmap);
			g.FillRectangle(new SolidBrush(Color.White), new Rectangle(0, 0, SmallIcon.Width, SmallIcon.Height));
			g.DrawIcon(SmallIcon, 0, 0);
			DestroyIcon(SmallIcon.Handle);
			string s = @"\USER_DATA\CYVATRA\Program\icon\" + filename + ".ico";		     
			bitmap.Save(Path.GetFullPath(s), ImageFormat.Png);
			
			g.Dispose();
			bitmap.Dispose();
			SmallIcon.Dispose();
			
			return s;
		}//public string GetProgramIcon(string path)
		
		
		/// <summary>
		/// Copies the image into a new Bitmap, then returns the colour of its top-left pixel.
		/// </summary>
		private Color ImageBackColor(Image image)
		{
			Bitmap temp = new Bitmap(image);
			return temp.GetPixel(0, 0);

		}//private Color ImageBackColor(Image image) 取得图像背景色
		
		/// <summary>
		/// 获取大图标
		/// </summary>
		/// <param name="filename">文件名</param>
		/// <param name="large_icon">大图标</param>
		private uint GetLargeIconFormFile(string filename, ref Icon large_icon)
		{
			uint flags = SHGFI_ICON;
			flags |= (uint)SHGFI_SMALLICON;
			GetIconsFormFile(filename, flags,ref large_icon);
			// Always returns 1; success shows only through large_icon being set.
			return (uint)1;
		}


		/// <summary>
		/// 根据文件名称,获取对应的图标
		/// </summary>
		/// <param name="filename">文件名</param>
		/// <param name="uFlags">参数方式</param>
		/// <param name="icon">返回图标</param>
		private uint GetIconsFormFile(string filename, uint uFlags,ref Icon icon)
		{
			SHFILEINFO fi = new SHFILEINFO();
			// A zero handle returns early and leaves icon untouched, so a caller that starts with
			// null can test for null.
			IntPtr h_img_small = SHGetFileInfo(filename, (uint)0, ref fi, (uint)Marshal.SizeOf(fi), uFlags);
			if(h_img_small == IntPtr.Zero)
				return (uint)0;
			icon = Icon.FromHandle(fi.hIcon);
			return (uint)1;
		}
	}
}
