using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.ComponentModel;
using System.Reflection;
#if PocketPC
using Microsoft.WindowsCE.Forms;
#endif

namespace ReaderConfig
{
	public class Version
	{
		[Flags]
		public enum FileOS : uint
		{
			Unknown = 0x00000000,
			DOS = 0x00010000,
			OS2_16 = 0x00020000,
			OS2_32 = 0x00030000,
			NT = 0x00040000,
			WindowsCE = 0x00050000
		}

		public enum FileType : uint
		{
			Unknown = 0x00000000,
			Application = 0x00000001,
			DLL = 0x00000002,
			Driver = 0x00000003,
			Font = 0x00000004,
			VXD = 0x00000005,
			StaticLib = 0x00000007
		}

		//使用struct來避免MarShall記憶體配置的問題
		public struct VS_FIXEDFILEINFO
		{
			public uint dwSignature;
			public uint dwStrucVersion;
			public uint dwFileVersionMS;
			public uint dwFileVersionLS;
			public uint dwProductVersionMS;
			public uint dwProductVersionLS;
			public uint dwFileFlagsMask;
			public uint dwFileFlags;
			public FileOS dwFileOS;
			public FileType dwFileType;
			public uint dwFileSubtype;
			public uint dwFileDateMS;
			public uint dwFileDateLS;
		}

		//PocketPC's function
		[DllImport("coredll.dll", SetLastError=true)]
		public static extern int GetFileVersionInfoSize(string lptstrFilename,out IntPtr lpdwHandle);
		[DllImport("coredll.dll", SetLastError=true)]
		public static extern bool GetFileVersionInfo(string lptstrFilename,IntPtr dwHandle,int dwLen,IntPtr lpData);
		[DllImport("coredll.dll", SetLastError=true)]
		public static extern bool VerQueryValue(IntPtr pBlock,string lpSubBlock,out IntPtr lplpBuffer,out Int32 puLen); 

		public string GetReaderID()
		{
			string strVer = string.Empty;
			string strDllPath = @"\Windows\" + "ReaderID.dll";   

			if(System.IO.File.Exists(strDllPath))
			{
				IntPtr Zero;
				int DataLen = GetFileVersionInfoSize(strDllPath,out Zero);

				if (DataLen != 0)
				{
					IntPtr VersionInfo = Marshal.AllocHGlobal(DataLen);
					try
					{
						if (GetFileVersionInfo(strDllPath, Zero, DataLen, VersionInfo) == false)
							throw new Win32Exception(Marshal.GetLastWin32Error());

						IntPtr subBlock;
						int len;
						VerQueryValue(VersionInfo, "\\", out subBlock, out len);  
						
						VS_FIXEDFILEINFO structure = (VS_FIXEDFILEINFO)Marshal.PtrToStructure(subBlock, typeof(VS_FIXEDFILEINFO));	
						strVer = (structure.dwFileVersionMS >> 16).ToString () + "." + 
							(structure.dwFileVersionMS & 0xFFFF).ToString () + "." +
							(structure.dwFileVersionLS >> 16).ToString () + "." +
							(structure.dwFileVersionLS & 0xFFFF).ToString();
					}
					finally
					{
						Marshal.FreeHGlobal(VersionInfo);
					}
				}
				else
				{
					try
					{
						strVer = Assembly.LoadFrom(strDllPath).GetName().Version.ToString();
					}
					catch
					{
						strVer = string.Empty;
					}
				}
			}

			return strVer;
		}	
	}
}
