using System;
using System.Runtime.InteropServices;

namespace RFIDWM
{

	/// <summary>
	/// Low-level per-protocol tag calls in RfidMobile.dll. Each group needs the matching working
	/// type and an opened or inventoried tag before its read and write calls will succeed.
	/// </summary>
	public class _Rfid_MP_API
	{
		#region ISO14443A Functions

		/// For the control of working mode
		/// 
		/// Params :
		/// [in] Type : Working Type
		/// [ 1 ] ISO 14443A type A
		/// [ 2 ] ISO 14443A type B
		/// [ 3 ] ISO 15693
		/// [ 4 ] Tag-it(ISO 15693)
		/// [ 5 ] Tag-it(HF-I Plus)
		/// [ 6 ] SR-176
		/// [ 7 ] SRI-X4K
		/// [ 8 ] I code SLI 
		/// Return:
		/// If the function succeeds, return "RFID_SUCCESS"
		[DllImport("RfidMobile.dll", EntryPoint="CP_WorkingType", CharSet=CharSet.Auto)]
		public static extern int CP_WorkingType(byte Type);

		/// <summary>
		/// For the control of antenna sequency
		/// 
		/// Params :
		/// [in] Select
		/// 0x00 : CPU/SL2 mode
		/// 0x01 : Desfire mode
		/// 0x02 : NFC mode
		/// 0x03 : NFC mode
		/// </summary>
		/// <param name="Select"></param>
		/// <returns>
		/// If the function succeeds, return "RFID_SUCCESS"
		///	else return "RFID_FAIL"
		/// </returns>
		[DllImport("RfidMobile.dll", EntryPoint="CP_AntennaControl", CharSet=CharSet.Auto)]
		public static extern int CP_AntennaControl(byte Select);

		/// <summary>
		/// For the initial access to a tag
		/// 
		/// Params :
		/// [in] AutoFind
		/// 0x00 : Manual mode. Search only a tag.
		/// 0x01 : Auto mode. Search a tag continually.
		/// [out] byte *Uid
		/// Four byte array to receive the tag ID.
		/// [out] byte *Atqa
		/// Two bytes array to receive the device's response for tag type requested.
		/// [out] byte *Sak
		/// One byte array to receive the device's response for tag ID no received.
		/// </summary>
		/// <returns>
		/// If the function succeeds, return "RFID_SUCCESS"
		///	else return "RFID_FAIL" 
		/// </returns>
		[DllImport("RfidMobile.dll", EntryPoint="CP_OpenCard", CharSet=CharSet.Auto)]
		public static extern int CP_OpenCard(byte AutoFind, byte[] Uid, byte[] Atqa, out byte Sak);
		
		/// For the terminate connection with a tag
		/// 
		/// Return:
		/// If the function succeeds, return "RFID_SUCCESS"
		[DllImport("RfidMobile.dll", EntryPoint="CP_CloseCard", CharSet=CharSet.Auto)]
		public static extern int CP_CloseCard();

		/// <summary>
		/// For reading any block's data in Mifare One sector 
		/// 
		///  Params :
		/// </summary>
		/// <param name="KeyType">
		/// [in] ( 0x00 : KeyA / 0x01 : KeyB )
		/// </param>
		/// <param name="DefaultKey">
		/// [in] ( 0x00 : Not Using DefautKey / 0x01 : Using DafaultKey )
		/// </param>
		/// <param name="DefaultKeyIndex">
		/// [in] the value is used when DafaultKey value is "0x01"
		/// </param>
		/// <param name="Block">
		/// [in] the block to read
		/// </param>
		/// <param name="Key">
		/// [in] byte array for login (Mifare One)
		/// </param>
		/// <param name="Data">
		/// [out] the values of the block are saved to the "Data" buffer
		/// </param>
		/// <returns></returns>
		[DllImport("RfidMobile.dll", EntryPoint="CP_ReadMifareOneBlock", CharSet=CharSet.Auto)]
		public static extern int CP_ReadMifareOneBlock(byte KeyType, byte DefaultKey, byte DefaultKeyIndex, byte Block, byte[] Key, byte[] Data);
				
		/// <summary>
		/// For writting any block's data in Mifare One sector
		/// 
		/// Params :
		/// </summary>
		/// <param name="KeyType">
		/// [in] ( 0x00 : KeyA / 0x01 : KeyB )
		/// </param>
		/// <param name="DefaultKey">
		/// [in] ( 0x00 : Not Using DefautKey / 0x01 : Using DafaultKey )
		/// </param>
		/// <param name="DefaultKeyIndex">
		/// [in] the value is used when DafaultKey value is "0x01"
		/// </param>
		/// <param name="Block">
		/// [in] the block to write
		/// </param>
		/// <param name="Key">
		/// [in] byte array for login (Mifare One)
		/// </param>
		/// <param name="Data">
		/// [in] the values to be written to the block
		/// </param>
		/// <returns></returns>
		[DllImport("RfidMobile.dll", EntryPoint="CP_WriteMifareOneBlock", CharSet=CharSet.Auto)]
		public static extern int CP_WriteMifareOneBlock(byte KeyType, byte DefaultKey, byte DefaultKeyIndex, byte Block, byte[] Key, byte[] Data);
		
		
		/// For reading a block's data in UltraLight card that is pertaining to ISO14443-A
		/// If reader does not open any tags the function will return fail.
		/// 
		/// Params :
		/// [in] byte Block 
		/// Value of the block  
		/// [out] byte *Data 
		/// Value read from the block of card
		/// 
		/// Return :
		///	If the function succeed 16 or else return "Error code" 
		///	
		[DllImport("RfidMobile.dll", EntryPoint="CP_ReadUltraLight", CharSet=CharSet.Auto)]
		public static extern int CP_ReadUltraLight(byte Block, byte[] Data);
	

		/// For writing to a block's data in UltraLight card that is pertaining to ISO14443-A
		/// If reader does not open any tags the function will return fail.
		/// 
		/// Params :
		/// [in] byte Block
		/// Value of the block number.  
		/// [in] byte *Data
		/// Value write to the block of card
		/// 
		/// Return :
		///	If the function succeed RFID_SUCCESS or else return RFID_FAIL 
		///	
		[DllImport("RfidMobile.dll", EntryPoint="CP_WriteUltraLight", CharSet=CharSet.Auto)]
		public static extern int CP_WriteUltraLight(byte Block, byte[] Data);
		
		/// <summary>
		/// For key change to a block's data in Mifare One card that is pertaining to ISO14443-A
		/// If reader does not open any tags the function will return fail.
		/// 
		/// Params :
		/// </summary>
		/// <param name="KeyType">
		/// [in] ( 0x00 : KeyA / 0x01 : KeyB )
		/// </param>
		/// <param name="DefaultKey">
		/// [in] ( 0x00 : Not Using DefautKey / 0x01 : Using DafaultKey )
		/// </param>
		/// <param name="DefaultKeyIndex">
		/// [in] the value is used when DafaultKey value is "0x01"
		/// </param>
		/// <param name="Sector">
		/// [in] Sector number for key change
		/// </param>
		/// <param name="Key">
		/// [in] byte array for login (Mifare One)
		/// </param>
		/// <param name="Data">
		/// [in] ( KeyA : 0x00 - 0x05 / AC : 0x06 - 0x09 / KeyB : 0x0A - 0x0F)
		/// </param>
		/// <returns></returns>
		[DllImport("RfidMobile.dll", EntryPoint="CP_KeyChange", CharSet=CharSet.Auto)]
		public static extern int CP_KeyChange(byte KeyType, byte DefaultKey, byte DefaultKeyIndex, byte Sector, byte[] Key, byte[] Data);

		#endregion
	

		#region TagIt Functions

		/// For STCard Controller setting Deactive Engine
		/// 
		/// Return:
		/// If the function succeeds, return "RFID_SUCCESS"
		///	else return "RFID_FAIL" 
		[DllImport("RfidMobile.dll", EntryPoint="CP_STCardIntoDeactive", CharSet=CharSet.Auto)]
		public static extern int CP_STCardIntoDeactive();

		/// For STCard Controller setting Select Engine
		/// 
		/// Params :
		/// [in] byte *IDNum 
		/// Value of the block number.  
		/// Return:
		/// If the function succeeds, return "RFID_SUCCESS"
		///	else return "RFID_FAIL" 
		[DllImport("RfidMobile.dll", EntryPoint="CP_STCardSelect", CharSet=CharSet.Auto)]
		public static extern int CP_STCardSelect(ref byte IDNum);

		#endregion
	

		#region ST Series-Functions

		/// SR176 Tag-it Tag reading function.
		/// Params: byte BlkNo, the read block address
		/// byte *Data, Data buffer to save the block data
		/// Return : If the operation succeed, return ST_SUCCESS else return
		/// error code
		[DllImport("RfidMobile.dll", EntryPoint="CP_SR176ReadBlock", CharSet=CharSet.Auto)]
		public static extern int CP_SR176ReadBlock(byte BlkNo, byte[] Data);

		/// Block writing function. If want to protect the target block, must
		/// Use function 'CP_STCardFunction' functions within
		/// 'Command control'
		[DllImport("RfidMobile.dll", EntryPoint="CP_SR176WriteBlock", CharSet=CharSet.Auto)]
		public static extern int CP_SR176WriteBlock(byte BlkNo, byte[] Data);
		

		/// Reading SRIX4K UID
		/// Params :
		/// [in] size 96 byte use this parameter to save Tag UID
		/// Return :
		/// When you sucess this fuunction stop return "RFID_SUCCESS"
		[DllImport("RfidMobile.dll", EntryPoint="CP_SRIX4KReadUID", CharSet=CharSet.Auto)]
		public static extern int CP_SRIX4KReadUID(byte[] Uid);
		
		/// reading SRIX4K data
		/// byte BlkNo, block you want to save data
		/// byte *Data, 4byte ,buffer to save read back data
		[DllImport("RfidMobile.dll", EntryPoint="CP_SRIX4KReadBlock", CharSet=CharSet.Auto)]
		public static extern int CP_SRIX4KReadBlock(byte BlkNo, byte[] Data);

		/// <summary>
		/// Uses the same buffer convention as CP_SRIX4KReadBlock, so Data must hold one full block.
		/// </summary>
		[DllImport("RfidMobile.dll", EntryPoint="CP_SRIX4KWriteBlock", CharSet=CharSet.Auto)]
		public static extern int CP_SRIX4KWriteBlock(byte BlkNo, byte[] Data);

		#endregion
	

		#region ISO15693 Functions

		/// Send the Collision Query command to the first target tag
		/// Send an ISO15693 Inventory command to target tag.
		/// NOTE:
		/// The reader continues sending the Inventory command to the first tag 
		/// until the tag does not give an answer. The tag which has answered 
		/// back first to the reader, is the only one that remains in MODE READY
		/// Other tags in the field (if any) will move to MODE QUIET and will 
		/// stay QUIET until they get reset.
		///	
		/// Params :
		/// [in] byte Flag,
		/// Flag bits determine the details of the commands to be exercised.
		/// For this function this byte should be configured as follows:
		/// Bit 1      Sub-Carrier Flag
		/// 0 = A single subcarrier is used by the VICC
		/// 1 = Two subcarriers are used by the VICC
		/// Bit 2      Data Rate Flag
		/// 0 = Low data rate is used 
		/// 1 = High data rate is used 
		/// Bit 3      inventory_flag = 1 for this function
		/// Bit 4      Protocol Extension Flag = 0 in this Version
		/// 
		/// Bit 8      AFI Flag
		/// 0 = AFI not present
		/// 1 = AFI field present
		/// Note
		/// The applicability of the flags to each Class and Variant is shown in below Table.
		///
		///  Bit 8   Bit 7    Bit 6      	Bit 5          Bit 1
		/// --------+--------+-------------+--------------+---------- 
		/// AFI     | Number |  	Reserved  |  Protocol    |  Inventory
		///         |  of 	|  	(set to 0)|  Extension   |	
		///         |  Slots |          	| 	Flag       |	
		/// --------+--------+-------------+--------------+----------	
		///   1     |   1    |  	 	  0		 |   	 0		|	  1
		///
		///Ex: ( in Byte form)
		///0x07 : 0000 0111
		///
		/// [in] byte Afi
		/// [in] byte MaskLen indicates the length of '*Mask' value
		/// [in] byte *Mask
		///	The bits include Mask specifies which bits of the Unique ID have to be 
		/// checked before issuing a Collision Query command
		/// Definition of Mask bits status when:
		/// = 0: this specific bit does not have to be checked before the Collision 
		/// query is issued any bit value in the UID that correspond to this bit 
		/// is accepted (0 or 1)
		/// = 1: this bit of the UID has to be identical to the value of the this bit 
		///  in the MaskValue. Thus any tags in the field that does not have this bit
		/// value in their ID will be rejected. 
		/// Example : --> Mask = 0x2E, MaskLen = 6
		/// all tag in the filed that does not have Bit0, Bit1, Bit2, Bit3, Bit5 ==
		/// '1', '1', '1', '0', '1' will be rejected. tag's Uid Bit0 ~ Bit5 =
		/// "011101" will pass the filtering.
		/// [out] byte *Dsfid
		/// [out] byte *Uid
		/// A pointer to a pre-allocated 64-bit value to (R) receive back the 
		/// colliding tags UID.
		[DllImport("RfidMobile.dll", EntryPoint="CP_ISO15693Inventory", CharSet=CharSet.Auto)]
		public static extern int CP_ISO15693Inventory(byte Flag, byte Afi, byte MaskLen, byte[] Mask, ref byte Dsfid, byte[] Uid);
		

		/// For all card's general reading function. Before this, function 
		/// 'CP_ISO15693Inventory' must have been invoked first.
		/// 
		/// [in] byte Flag,
		/// Flag bits determine the details of the commands to be executed.
		/// For this function this byte should be configured as follows:
		/// 
		/// +-------------------------------------------------------------------------------+
		/// | Bit 1 | Sub-Carrier Flag |   0 = A single subcarrier is used by the VICC      |
		/// |       |                  |   1 = Two subcarriers are used by the VICC         |
		/// +-------------------------------------------------------------------------------+
		/// | Bit 2 | Data Rate Flag   |   0 = Low data rate is used                        |
		/// |       |                  |   1 = High data rate is used                       |
		/// +-------------------------------------------------------------------------------+
		/// | Bit 3 | Inventory Flag   |   0 = Uid is not present                           |
		/// |       |                  |   1= Uid is present                                |
		/// +-------------------------------------------------------------------------------+
		/// | Bit 4 | Reserved         |   0                                                |
		/// |       |                  |                                                    |
		/// +-------------------------------------------------------------------------------+
		/// | Bit 5 | Option Flag      |   0 = Option is not supported                      |
		/// |       |                  |   1 = Option is supported                          |
		/// +-------------------------------------------------------------------------------+
		/// | Bit 6 | Address Flag     |   0 = Address is not present                      |
		/// |       |                  |   1 = Address is present                           |
		/// +-------------------------------------------------------------------------------+
		/// | Bit 7 | Selected Flag    |   0 = Request is not in selected state             | 
		/// |       |                  |   1 = Request is in selected state                 | 
		/// +-------------------------------------------------------------------------------+
		/// 
		/// [in] byte *Uid Address of 8-byte Unique ID bit stream
		///  If the address flag is 0, this Uid is corresponding with ISO card's Uid. 
		///  If this flag value is 1, the Uid is corresponding with value from "*Uid parameter" 
		///  which specified tag's Uid (used with the '*select' mode).
		/// Attention : 
		///   If Address flag not used, then Uid parameter's start Value must be 0xE0
		///   (<-- this is the standard format of an ISO Uid)
		///   
		/// [in] byte BlockStart : Block Number Starting Value to read
		/// [in] byte BlockCount : Counter of Blocks to Read. This value will be '#of Blocks to Read' - 1.
		///  if you want 1 block to Write first BlockCount must have 0. 
		/// [out] byte *Data : Data from the block will be read to this buffer.
		[DllImport("RfidMobile.dll", EntryPoint="CP_ISO15693Read", CharSet=CharSet.Auto)]
		public static extern int CP_ISO15693Read(byte Flag, byte[] Uid, byte BlockStart, byte BlockCount, byte[] Data);
	
		/// For all card's writing function. Before that, CP_ISO15693Inventory
		/// must have been invoked first.
		/// [in] byte Flag,
		///	Flag bits determine the details of the commands to be executed.
		/// For this function this byte should be configured as follows:
		///
		/// +-------------------------------------------------------------------------------+
		/// | Bit 1 | Sub-Carrier Flag |   0 = A single subcarrier is used by the VICC      |
		/// |       |                  |   1 = Two subcarriers are used by the VICC         |
		/// +-------------------------------------------------------------------------------+
		/// | Bit 2 | Data Rate Flag   |   0 = Low data rate is used                        |
		/// |       |                  |   1 = High data rate is used                       |
		/// +-------------------------------------------------------------------------------+
		/// | Bit 3 | Inventory Flag   |   0 = Uid is not present                           |
		/// |       |                  |   1= Uid is present                                |
		/// +-------------------------------------------------------------------------------+
		/// | Bit 4 | Reserved         |   0                                                |
		/// |       |                  |                                                    |
		/// +-------------------------------------------------------------------------------+
		/// | Bit 5 | Option Flag      |   0 = Option is not supported                      |
		/// |       |                  |   1 = Option is supported                          |
		/// +-------------------------------------------------------------------------------+
		/// | Bit 6 | Address Flag     |   0 = Address is not present                      |
		/// |       |                  |   1 = Address is present                           |
		/// +-------------------------------------------------------------------------------+
		/// | Bit 7 | Selected Flag    |   0 = Request is not in selected state             | 
		/// |       |                  |   1 = Request is in selected state                 | 
		/// +-------------------------------------------------------------------------------+
		///
		/// [in] byte *Uid Address of 8-byte Unique ID bit stream
		///  If the address flag is 0, this Uid is corresponding with ISO card's Uid. 
		///  If this flag value is 1, the Uid is corresponding with value from "*Uid parameter" 
		///  which specified tag's Uid (used with the '*select' mode).
		/// Attention : 
		///   If Address flag not used, then Uid parameter's start Value must be 0xE0
		///   (<-- this is the standard format of an ISO Uid)
		///   
		/// [in] byte Block : Target Block Number to Write 
		/// [in] byte *Data : Data to be wrote.
		/// 
		[DllImport("RfidMobile.dll", EntryPoint="CP_ISO15693Write", CharSet=CharSet.Auto)]
		public static extern int CP_ISO15693Write(byte Flag, byte[] Uid, byte Block, byte[] Data);

		#endregion
	}
}
