/*
 * Eight 16-bit fields in sequential layout, passed by ref to SetLocalTime in TimeSync.
 */
using System;
using System.Runtime.InteropServices;

namespace TimeSynchronization
{
	[StructLayout(LayoutKind.Sequential)]
	public struct SYSTEMTIME 
	{
		public UInt16 wYear;
		public UInt16 wMonth; 
		public UInt16 wDayOfWeek;
		public UInt16 wDay; 
		public UInt16 wHour; 
		public UInt16 wMinute;
		public UInt16 wSecond; 
		public UInt16 wMilliseconds; 
	}
}
