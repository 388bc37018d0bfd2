/*
 * Three P/Invoke entry points into RfidMobile.dll cover notification, data-output and RFID
 * settings. Each takes an int rw first and passes the other values by ref, so one call can send
 * values in or receive them back.
 */
using System.Runtime.InteropServices;

namespace RFIDWM
{
	public class _other
	{
		#region Function Declaration Part

		[DllImport("RfidMobile.dll", EntryPoint="NotificationSettings", CharSet=CharSet.Auto)]
		public static extern int NotificationSettings(int rw, ref int goodReadBeep, ref int enableVibrator, ref int vibrationTime, ref int ledDuration);

		/// <summary>
		/// The prefix and suffix arrays are passed together with explicit lengths, because the
		/// native side gets only a pointer and not the array size.
		/// </summary>
		[DllImport("RfidMobile.dll", EntryPoint="DataOutputSettings", CharSet=CharSet.Auto)]
		public static extern int DataOutputSettings(int rw, ref int enableKeyboardEmulation, ref int autoEnterWay, ref int autoEnterChar, ref int showCodeType, 
													ref int showCodeLen, byte[] prefixCode, int prefixCodeLen, byte[] suffixCode, int suffixCodeLen);

		[DllImport("RfidMobile.dll", EntryPoint="RfidSettings", CharSet=CharSet.Auto)]
		public static extern int RfidSettings(int rw, ref int wantToReadUid, ref int wantToReadUserData, ref int userDataStartByte, ref int readUserdataLen, 
											  ref int useDelim, ref int timeout, byte[] mifareLoginKey, int loginKeyLength, ref int loginKeyType);
		#endregion
	}
}
