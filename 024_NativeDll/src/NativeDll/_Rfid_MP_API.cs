/*
 * Declares the card-level functions of RfidDll_CE.dll, which RfidReader.CP_RfidEngineAPI forwards
 * unchanged. Numeric arguments are single bytes. Card data moves through caller-supplied byte
 * arrays that are pinned for the call and read or filled in place. No array lengths are passed, so
 * the native code receives only a pointer to each array and cannot see how large it is. The names
 * group the calls by tag family: open and close, Mifare block and key calls, UltraLight, SR176,
 * SRIX4K and ISO15693.
 */
namespace NativeDll
{
    using System.Runtime.InteropServices;

    public class _Rfid_MP_API
    {
        [DllImport("RfidDll_CE.dll", EntryPoint = "CP_WorkingType", CharSet = CharSet.Auto)]
        public static extern int CP_WorkingType(byte buf);
        [DllImport("RfidDll_CE.dll", EntryPoint = "CP_AntennaControl", CharSet = CharSet.Auto)]
        public static extern int CP_AntennaControl(byte Select);
        [DllImport("RfidDll_CE.dll", EntryPoint = "CP_CloseCard", CharSet = CharSet.Auto)]
        public static extern int CP_CloseCard();
        /// <summary>
        /// Dsfid is passed by reference and Uid is filled in place, so an inventory yields two
        /// results besides the status; MaskLen is passed apart from Mask and is not compared with
        /// its length.
        /// </summary>
        [DllImport("RfidDll_CE.dll", EntryPoint = "CP_ISO15693Inventory", CharSet = CharSet.Auto)]
        public static extern int CP_ISO15693Inventory(byte Flag, byte Afi, byte MaskLen, byte[] Mask, ref byte Dsfid, byte[] Uid);
        /// <summary>
        /// BlockStart and BlockCount are bytes, so one call covers at most 255 blocks, and Data
        /// receives them.
        /// </summary>
        [DllImport("RfidDll_CE.dll", EntryPoint = "CP_ISO15693Read", CharSet = CharSet.Auto)]
        public static extern int CP_ISO15693Read(byte Flag, byte[] Uid, byte BlockStart, byte BlockCount, byte[] Data);
        [DllImport("RfidDll_CE.dll", EntryPoint = "CP_ISO15693Write", CharSet = CharSet.Auto)]
        public static extern int CP_ISO15693Write(byte Flag, byte[] Uid, byte Block, byte[] Data);
        [DllImport("RfidDll_CE.dll", EntryPoint = "CP_KeyChange", CharSet = CharSet.Auto)]
        public static extern int CP_KeyChange(byte KeyType, byte DefaultKey, byte DefaultKeyIndex, byte Sector, byte[] Key, byte[] Data);
        /// <summary>
        /// Sak is an out parameter written by the native code, while Uid and Atqa come back through
        /// their pinned arrays.
        /// </summary>
        [DllImport("RfidDll_CE.dll", EntryPoint = "CP_OpenCard", CharSet = CharSet.Auto)]
        public static extern int CP_OpenCard(byte AutoFind, byte[] Uid, byte[] Atqa, out byte Sak);
        [DllImport("RfidDll_CE.dll", EntryPoint = "CP_ReadMifareOneBlock", CharSet = CharSet.Auto)]
        public static extern int CP_ReadMifareOneBlock(byte KeyType, byte DefaultKey, byte DefaultKeyIndex, byte Block, byte[] Key, byte[] Data);
        [DllImport("RfidDll_CE.dll", EntryPoint = "CP_ReadUltraLight", CharSet = CharSet.Auto)]
        public static extern int CP_ReadUltraLight(byte Block, byte[] Data);
        [DllImport("RfidDll_CE.dll", EntryPoint = "CP_SR176ReadBlock", CharSet = CharSet.Auto)]
        public static extern int CP_SR176ReadBlock(byte BlkNo, byte[] Data);
        [DllImport("RfidDll_CE.dll", EntryPoint = "CP_SR176WriteBlock", CharSet = CharSet.Auto)]
        public static extern int CP_SR176WriteBlock(byte BlkNo, byte[] Data);
        [DllImport("RfidDll_CE.dll", EntryPoint = "CP_SRIX4KReadBlock", CharSet = CharSet.Auto)]
        public static extern int CP_SRIX4KReadBlock(byte BlkNo, byte[] Data);
        [DllImport("RfidDll_CE.dll", EntryPoint = "CP_SRIX4KReadUID", CharSet = CharSet.Auto)]
        public static extern int CP_SRIX4KReadUID(byte[] IDNum);
        [DllImport("RfidDll_CE.dll", EntryPoint = "CP_SRIX4KWriteBlock", CharSet = CharSet.Auto)]
        public static extern int CP_SRIX4KWriteBlock(byte BlkNo, byte[] Data);
        [DllImport("RfidDll_CE.dll", EntryPoint = "CP_STCardIntoDeactive", CharSet = CharSet.Auto)]
        public static extern int CP_STCardIntoDeactive();
        /// <summary>
        /// IDNum is a single byte by reference here, whereas CP_SRIX4KReadUID fills an array.
        /// </summary>
        [DllImport("RfidDll_CE.dll", EntryPoint = "CP_STCardSelect", CharSet = CharSet.Auto)]
        public static extern int CP_STCardSelect(ref byte IDNum);
        [DllImport("RfidDll_CE.dll", EntryPoint = "CP_WriteMifareOneBlock", CharSet = CharSet.Auto)]
        public static extern int CP_WriteMifareOneBlock(byte KeyType, byte DefaultKey, byte DefaultKeyIndex, byte Block, byte[] Key, byte[] Data);
        [DllImport("RfidDll_CE.dll", EntryPoint = "CP_WriteUltraLight", CharSet = CharSet.Auto)]
        public static extern int CP_WriteUltraLight(byte Block, byte[] Data);
    }
}
