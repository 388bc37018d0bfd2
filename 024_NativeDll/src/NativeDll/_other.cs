/*
 * Declares the three settings functions of RfidDll_CE.dll, which RfidReader.other wraps; each
 * takes an rw selector, ref ints that the native side can read or update, and byte buffers.
 */
namespace NativeDll
{
    using System.Runtime.InteropServices;

    public class _other
    {
        /// <summary>
        /// Prefix and suffix each travel with their own length, unlike the card calls of
        /// _Rfid_MP_API.
        /// </summary>
        [DllImport("RfidDll_CE.dll", EntryPoint = "DataOutputSettings", CharSet = CharSet.Auto)]
        public static extern int DataOutputSettings(int rw, ref int enableKeyboardEmulation, ref int autoEnterWay, ref int autoEnterChar, ref int showCodeType, ref int showCodeLen, byte[] prefixCode, int prefixCodeLen, byte[] suffixCode, int suffixCodeLen);
        [DllImport("RfidDll_CE.dll", EntryPoint = "NotificationSettings", CharSet = CharSet.Auto)]
        public static extern int NotificationSettings(int rw, ref int goodRead, ref int enableVibrator, ref int vibrationTime, ref int ledDuration);
        [DllImport("RfidDll_CE.dll", EntryPoint = "RfidSettings", CharSet = CharSet.Auto)]
        public static extern int RfidSettings(int rw, ref int wantToReadUid, ref int wantToReadUserData, ref int userDataStartByte, ref int readUserdataLen, ref int useDelim, ref int timeout, byte[] mifareLoginKey, int loginKeyLength, ref int loginKeyType);
    }
}
