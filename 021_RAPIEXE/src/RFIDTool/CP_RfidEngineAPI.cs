/*
 * Static pass-through layer for contactless card operations. Every method hands its arguments
 * unchanged to the same-named method on RFIDWM._Rfid_MP_API and returns that method's status. The
 * methods fall into groups by card family: ISO14443A with Mifare and Ultralight, the SR176 and
 * SRIX4K cards, and ISO15693. Output arrays such as Uid, Atqa and Data belong to the caller, who
 * must allocate them before the call so the callee can fill them. The most recent status is also
 * copied into one static field shared by all methods.
 */
using System;

namespace RFIDTool
{
    public class CP_RfidEngineAPI
    {
        /// <summary>
        /// Holds the status of the most recent call made through any method here. Every call
        /// overwrites it, and it is 1 until the first call.
        /// </summary>
        private static int fRet = 1;

        //for ISO14443A
        public static int CP_WorkingType(byte Type)
        {
            fRet = RFIDWM._Rfid_MP_API.CP_WorkingType(Type);
            return fRet;
        }

        public static int CP_AntennaControl(byte Select)
        {
            fRet = RFIDWM._Rfid_MP_API.CP_AntennaControl(Select);
            return fRet;
        }

        /// <summary>
        /// The caller must supply Uid and Atqa arrays large enough for the callee to write into.
        /// Sak is passed through as an out parameter.
        /// </summary>
        public static int CP_OpenCard(byte AutoFind, byte[] Uid, byte[] Atqa, out byte Sak)
        {
            fRet = RFIDWM._Rfid_MP_API.CP_OpenCard(AutoFind, Uid, Atqa, out Sak);
            return fRet;
        }

        public static int CP_CloseCard()
        {
            fRet = RFIDWM._Rfid_MP_API.CP_CloseCard();
            return fRet;
        }

        /// <summary>
        /// KeyType, DefaultKey, DefaultKeyIndex and Key are forwarded exactly as given. Data is a
        /// caller-owned buffer that is passed through unchanged.
        /// </summary>
        public static int CP_ReadMifareOneBlock(byte KeyType, byte DefaultKey, byte DefaultKeyIndex, byte Block, byte[] Key, byte[] Data)
        {
            fRet = RFIDWM._Rfid_MP_API.CP_ReadMifareOneBlock(KeyType, DefaultKey, DefaultKeyIndex, Block, Key, Data);
            return fRet;
        }

        public static int CP_WriteMifareOneBlock(byte KeyType, byte DefaultKey, byte DefaultKeyIndex, byte Block, byte[] Key, byte[] Data)
        {
            fRet = RFIDWM._Rfid_MP_API.CP_WriteMifareOneBlock(KeyType, DefaultKey, DefaultKeyIndex, Block, Key, Data);
            return fRet;
        }

        public static int CP_ReadUltraLight(byte Block, byte[] Data)
        {
            fRet = RFIDWM._Rfid_MP_API.CP_ReadUltraLight(Block, Data);
            return fRet;
        }

        public static int CP_WriteUltraLight(byte Block, byte[] Data)
        {
            fRet = RFIDWM._Rfid_MP_API.CP_WriteUltraLight(Block, Data);
            return fRet;
        }
     
        /// <summary>
        /// This method takes a Sector where the block read and write calls take a Block. The other
        /// arguments are forwarded in the same order as those calls.
        /// </summary>
        public static int CP_KeyChange(byte KeyType, byte DefaultKey, byte DefaultKeyIndex, byte Sector, byte[] Key, byte[] Data)
        {
            fRet = RFIDWM._Rfid_MP_API.CP_KeyChange(KeyType, DefaultKey, DefaultKeyIndex, Sector, Key, Data);
            return fRet;
        }

        
        //For sr176 sri4k
        public static int CP_STCardIntoDeactive()
        {
            fRet = RFIDWM._Rfid_MP_API.CP_STCardIntoDeactive();
            return fRet;
        }

        /// <summary>
        /// IDNum is passed by reference, so the callee can both read it and replace it.
        /// </summary>
        public static int CP_STCardSelect(ref byte IDNum)
        {
            fRet = RFIDWM._Rfid_MP_API.CP_STCardSelect(ref IDNum);
            return fRet;
        }

        //只适用于传统ST卡(sr176)
        public static int CP_SR176ReadBlock(byte BlkNo, byte[] Data)
        {
            fRet = RFIDWM._Rfid_MP_API.CP_SR176ReadBlock(BlkNo, Data);
            return fRet;
        }

        public static int CP_SR176WriteBlock(byte BlkNo, byte[] Data)
        {
            fRet = RFIDWM._Rfid_MP_API.CP_SR176WriteBlock(BlkNo, Data);
            return fRet;
        }


        //只适用于sri4k/sri512
        public static int CP_SRIX4KReadUID(byte[] Uid)
        {
            fRet = RFIDWM._Rfid_MP_API.CP_SRIX4KReadUID(Uid);
            return fRet;
        }

        public static int CP_SRIX4KReadBlock(byte BlkNo, byte[] Data)
        {
            fRet = RFIDWM._Rfid_MP_API.CP_SRIX4KReadBlock(BlkNo, Data);
            return fRet;
        }

        public static int CP_SRIX4KWriteBlock(byte BlkNo, byte[] Data)
        {
            fRet = RFIDWM._Rfid_MP_API.CP_SRIX4KWriteBlock(BlkNo, Data);
            return fRet;
        }

        //For 15693
        public static int CP_ISO15693Inventory(byte Flag, byte Afi, byte MaskLen, byte[] Mask, ref byte Dsfid, byte[] Uid)
        {
            // MaskLen and Mask are forwarded together. Dsfid comes back by reference, and Uid is a
            // caller-allocated array passed through.
            fRet = RFIDWM._Rfid_MP_API.CP_ISO15693Inventory(Flag, Afi, MaskLen, Mask, ref Dsfid, Uid);
            return fRet;
        }

        
        public static int CP_ISO15693Read(byte Flag, byte[] Uid, byte BlockStart, byte BlockCount, byte[] Data)
        {
            // Flag, Uid, BlockStart and BlockCount are forwarded unchanged. Data must already be
            // allocated by the caller.
            fRet = RFIDWM._Rfid_MP_API.CP_ISO15693Read(Flag, Uid, BlockStart, BlockCount, Data);
            return fRet;
        }

        public static int CP_ISO15693Write(byte Flag, byte[] Uid, byte Block, byte[] Data)
        {
            fRet = RFIDWM._Rfid_MP_API.CP_ISO15693Write(Flag, Uid, Block, Data);
            return fRet;
        }
    }
}
