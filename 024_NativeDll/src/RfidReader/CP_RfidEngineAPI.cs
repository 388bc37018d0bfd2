/*
 * Forwards each card-level operation to NativeDll._Rfid_MP_API with the same arguments and returns
 * the native result unchanged, so callers interpret the status codes themselves. Every method
 * first zeroes the two shared static fields, then stores the native result in nativeResult before
 * returning it. Unlike RFIDEngineAPI, nothing here decodes buffers or builds strings: arrays, ref
 * and out arguments reach the native code as the caller passed them, and any data comes back in
 * those same arrays and variables.
 */
namespace RfidReader
{
    public class CP_RfidEngineAPI
    {
        /// <summary>
        /// Shared by all methods of the class and zeroed at the start of each call.
        /// </summary>
        private static int errCode = 0;
        /// <summary>
        /// Result of the latest native call made through this class; as a static field it is
        /// replaced by the next call from anywhere in the program.
        /// </summary>
        private static int nativeResult;

        public static int CP_WorkingType(byte buf)
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._Rfid_MP_API.CP_WorkingType(buf);
            return nativeResult;
        }

        public static int CP_AntennaControl(byte buf)
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._Rfid_MP_API.CP_AntennaControl(buf);
            return nativeResult;
        }

        /// <summary>
        /// Sak goes straight through as the native out argument, which satisfies the compiler's
        /// definite-assignment rule; the native side fills Uid and Atqa in place.
        /// </summary>
        public static int CP_OpenCard(byte AutoFind, byte[] Uid, byte[] Atqa, out byte Sak)
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._Rfid_MP_API.CP_OpenCard(AutoFind, Uid, Atqa, out Sak);
            return nativeResult;
        }

        public static int CP_CloseCard()
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._Rfid_MP_API.CP_CloseCard();
            return nativeResult;
        }

        public static int CP_STCardIntoDeactive()
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._Rfid_MP_API.CP_STCardIntoDeactive();
            return nativeResult;
        }

        /// <summary>
        /// Key and Data are handed over as the caller's own arrays, so after a read Data holds
        /// whatever the native code wrote into it.
        /// </summary>
        public static int CP_ReadMifareOneBlock(byte KeyType, byte DefaultKey, byte DefaultKeyIndex, byte Block, byte[] Key, byte[] Data)
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._Rfid_MP_API.CP_ReadMifareOneBlock(KeyType, DefaultKey, DefaultKeyIndex, Block, Key, Data);
            return nativeResult;
        }

        public static int CP_WriteMifareOneBlock(byte KeyType, byte DefaultKey, byte DefaultKeyIndex, byte Block, byte[] Key, byte[] Data)
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._Rfid_MP_API.CP_WriteMifareOneBlock(KeyType, DefaultKey, DefaultKeyIndex, Block, Key, Data);
            return nativeResult;
        }

        public static int CP_ReadUltraLight(byte Block, byte[] Data)
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._Rfid_MP_API.CP_ReadUltraLight(Block, Data);
            return nativeResult;
        }

        public static int CP_WriteUltraLight(byte Block, byte[] Data)
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._Rfid_MP_API.CP_WriteUltraLight(Block, Data);
            return nativeResult;
        }

        /// <summary>
        /// Takes the same leading arguments as the Mifare block calls but addresses a Sector
        /// instead of a Block.
        /// </summary>
        public static int CP_KeyChange(byte KeyType, byte DefaultKey, byte DefaultKeyIndex, byte Sector, byte[] Key, byte[] Data)
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._Rfid_MP_API.CP_KeyChange(KeyType, DefaultKey, DefaultKeyIndex, Sector, Key, Data);
            return nativeResult;
        }

        /// <summary>
        /// The byte written by the native code lands in the caller's IDNum variable.
        /// </summary>
        public static int CP_STCardSelect(ref byte IDNum)
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._Rfid_MP_API.CP_STCardSelect(ref IDNum);
            return nativeResult;
        }

        public static int CP_SR176ReadBlock(byte BlkNo, byte[] Data)
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._Rfid_MP_API.CP_SR176ReadBlock(BlkNo, Data);
            return nativeResult;
        }

        public static int CP_SR176WriteBlock(byte BlkNo, byte[] Data)
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._Rfid_MP_API.CP_SR176WriteBlock(BlkNo, Data);
            return nativeResult;
        }

        /// <summary>
        /// Named Uid here but passed as the native IDNum array.
        /// </summary>
        public static int CP_SRIX4KReadUID(byte[] Uid)
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._Rfid_MP_API.CP_SRIX4KReadUID(Uid);
            return nativeResult;
        }

        public static int CP_SRIX4KReadBlock(byte BlkNo, byte[] Data)
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._Rfid_MP_API.CP_SRIX4KReadBlock(BlkNo, Data);
            return nativeResult;
        }

        public static int CP_SRIX4KWriteBlock(byte BlkNo, byte[] Data)
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._Rfid_MP_API.CP_SRIX4KWriteBlock(BlkNo, Data);
            return nativeResult;
        }

        /// <summary>
        /// Dsfid (by reference) and Uid (filled in place) both carry results back along with the
        /// returned status.
        /// </summary>
        public static int CP_ISO15693Inventory(byte Flag, byte Afi, byte MaskLen, byte[] Mask, ref byte Dsfid, byte[] Uid)
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._Rfid_MP_API.CP_ISO15693Inventory(Flag, Afi, MaskLen, Mask, ref Dsfid, Uid);
            return nativeResult;
        }

        /// <summary>
        /// Both block arguments are bytes, so BlockStart and BlockCount each range from 0 to 255.
        /// </summary>
        public static int CP_ISO15693Read(byte Flag, byte[] Uid, byte BlockStart, byte BlockCount, byte[] Data)
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._Rfid_MP_API.CP_ISO15693Read(Flag, Uid, BlockStart, BlockCount, Data);
            return nativeResult;
        }

        public static int CP_ISO15693Write(byte Flag, byte[] Uid, byte Block, byte[] Data)
        {
            errCode = 0;
            nativeResult = 0;
            nativeResult = NativeDll._Rfid_MP_API.CP_ISO15693Write(Flag, Uid, Block, Data);
            return nativeResult;
        }
    }
}
