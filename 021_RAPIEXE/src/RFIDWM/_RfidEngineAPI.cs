/*
 * P/Invoke declarations map managed calls onto the native RfidMobile.dll for reader setup, version
 * and type queries, output records and tag read, write and key change. MultiByteToWideChar from
 * coredll.dll is also declared, for turning byte arrays into UTF-16 characters. No managed logic
 * runs here: callers pass preallocated byte arrays, and the int results carry meanings set by the
 * native library.
 */
using System;
using System.Runtime.InteropServices;

namespace RFIDWM
{
	public class _RfidEngineAPI
	{
		//--------------Function Declaration Part--------------------

		[DllImport("RfidMobile.dll", EntryPoint="GetDllVer", CharSet=CharSet.Auto)]
		public static extern int	GetDllVer(byte[] buf, int bufSize);

		/// <summary>
		/// Byte arrays are marshalled as pointers to their first element and the native code writes
		/// into them. GetRfidVersion takes no size, so the caller's array must already be large
		/// enough for whatever the native side writes.
		/// </summary>
		[DllImport("RfidMobile.dll", EntryPoint="GetRfidVersion", CharSet=CharSet.Auto)]
		public static extern int	GetRfidVersion(byte[] Version);

		[DllImport("RfidMobile.dll", EntryPoint="GetRfidReaderType", CharSet=CharSet.Auto)] 
		public static extern int	GetRfidReaderType();

		[DllImport("RfidMobile.dll", EntryPoint="InitReader", CharSet=CharSet.Auto)]
		public static extern int	InitReader();

		[DllImport("RfidMobile.dll", EntryPoint="DeInitReader", CharSet=CharSet.Auto)]
		public static extern int	DeInitReader();

		[DllImport("RfidMobile.dll", EntryPoint="SetActiveRfidReader", CharSet=CharSet.Auto)]
		public static extern int	SetActiveRfidReader(bool enable);

		[DllImport("RfidMobile.dll", EntryPoint="GetActiveRfidReader", CharSet=CharSet.Auto)]
		public static extern bool	GetActiveRfidReader();	
	
		[DllImport("RfidMobile.dll", EntryPoint="ResetReaderToDefault", CharSet=CharSet.Auto)]
		public static extern int	ResetReaderToDefault();
	
		[DllImport("RfidMobile.dll", EntryPoint="Beeper", CharSet=CharSet.Auto)]
		public static extern int	Beeper(int mode, byte[] path);
	
		[DllImport("RfidMobile.dll", EntryPoint="GetOutputRecord", CharSet=CharSet.Auto)]
		public static extern int	GetOutputRecord(int target, byte[] buf, int bufSize);

		/// <summary>
		/// The IntPtr is passed by ref so the native code can store the handle value in the
		/// caller's variable. FreeRfidReaderHandle receives the same variable the same way.
		/// </summary>
		[DllImport("RfidMobile.dll", EntryPoint="GetRfidReaderHandle", CharSet=CharSet.Auto)]
		public static extern int	GetRfidReaderHandle(ref IntPtr handle);

		[DllImport("RfidMobile.dll", EntryPoint="FreeRfidReaderHandle", CharSet=CharSet.Auto)]
		public static extern int	FreeRfidReaderHandle(ref IntPtr handle);

		/// <summary>
		/// CharSet.Unicode and [Out] on the char array make the converted UTF-16 characters copy
		/// back into the caller's array. The CodePage, flags and counts follow the Win32 function's
		/// signature.
		/// </summary>
		[DllImport("coredll.dll", CharSet = CharSet.Unicode)]
		public static extern int MultiByteToWideChar( int CodePage, int dwFlags, byte[] lpMultiByteStr, int cchMultiByte, [Out] char[] lpWideCharStr, int cchWideChar ); 
	
	
		//--------------------RFID Function Part

		[DllImport("RfidMobile.dll", EntryPoint="GetDecodeRfidData", CharSet=CharSet.Auto)]
		public static extern int GetDecodeRfidData(byte[] buf, int bufSize);

		[DllImport("RfidMobile.dll", EntryPoint="GetDecodeTagType", CharSet=CharSet.Auto)]
		public static extern int GetDecodeTagType();

		[DllImport("RfidMobile.dll", EntryPoint="GetDecodeRfidUID", CharSet=CharSet.Auto)]
		public static extern int GetDecodeRfidUID(byte[] buf, int bufSize);

		/// <summary>
		/// nWritten is ref, so the native call can write a value back into the caller's int after
		/// the write.
		/// </summary>
		[DllImport("RfidMobile.dll", EntryPoint="WriteRfidData", CharSet=CharSet.Auto)]
		public static extern int WriteRfidData(byte[] szData, int nStart, int nLen, ref int nWritten, int nTimeout, int nMode, byte[] loginKey, int loginKeyType);

		[DllImport("RfidMobile.dll", EntryPoint="ReadRfidData", CharSet=CharSet.Auto)]
		public static extern int ReadRfidData(int nType, byte[] szData, int nBuffSize, int nStart, int nLen, int nTimeout, byte[] loginKey, int loginKeyType);

		[DllImport("RfidMobile.dll", EntryPoint="ChangeMifareKey", CharSet=CharSet.Auto)]
		public static extern int ChangeMifareKey(int loginKeyType, int useDefaultKey, int defaultKeyIndex, int targetSector, byte[] loginKey, byte [] newKeyA, byte [] newKeyB, byte [] accessControl);
	}
}
