/* Stand-in for the RFID reader DLL's card calls (CP_*: Mifare One, UltraLight, ISO 15693, SR176,
 * SRIX4K): the card in the field is RfidTag.UID (hex, empty = none) and its blocks are
 * RfidTag.Block.<n> (hex; a block never written reads as zeros). 0 = done, 1 = no card. */
#include "../common/state.h"
#include <stdint.h>
#include <stdio.h>
#include <string.h>

#define NO_CARD 1

static int present(unsigned char *uid, int len)
{
    unsigned char tmp[32];
    int n = (int)state_get_bytes("RfidTag.UID", tmp, sizeof tmp);
    if (n <= 0 || !state_get_int("RfidActive", 1)) return 0;
    if (uid) { memset(uid, 0, len); memcpy(uid, tmp, n < len ? n : len); }
    return n;
}

static int block_io(int write, int block, unsigned char *data, int size)
{
    char key[64];
    if (!present(NULL, 0)) return NO_CARD;
    if (!data) return 2;
    snprintf(key, sizeof key, "RfidTag.Block.%d", block);
    if (write) {
        state_set_bytes(key, data, size);
        stub_log("RfidDll block %d written", block);
    } else {
        memset(data, 0, size);
        state_get_bytes(key, data, size);
    }
    return 0;
}

int CP_WorkingType(unsigned char type) { state_set_int("RfidWorkingType", type); return 0; }
int CP_AntennaControl(unsigned char on) { state_set_int("RfidAntenna", on); return 0; }

int CP_OpenCard(unsigned char autoFind, unsigned char *uid, unsigned char *atqa, unsigned char *sak)
{
    if (!present(uid, 4)) return NO_CARD;
    if (atqa) { atqa[0] = 0x04; atqa[1] = 0x00; }
    if (sak) *sak = 0x08;
    return 0;
}

int CP_CloseCard(void) { return 0; }

int CP_ReadMifareOneBlock(unsigned char keyType, unsigned char defaultKey, unsigned char keyIndex, unsigned char block,
                          unsigned char *key, unsigned char *data) { return block_io(0, block, data, 16); }
int CP_WriteMifareOneBlock(unsigned char keyType, unsigned char defaultKey, unsigned char keyIndex, unsigned char block,
                           unsigned char *key, unsigned char *data) { return block_io(1, block, data, 16); }

int CP_KeyChange(unsigned char keyType, unsigned char defaultKey, unsigned char keyIndex, unsigned char sector,
                 unsigned char *key, unsigned char *data)
{
    if (!present(NULL, 0)) return NO_CARD;
    stub_log("RfidDll CP_KeyChange sector %d", sector);
    return 0;
}

/* UltraLight: pages of 4 bytes; a read gives 4 pages */
int CP_ReadUltraLight(unsigned char page, unsigned char *data)
{
    int i, r;
    for (i = 0; i < 4; i++) if ((r = block_io(0, page + i, data ? data + 4 * i : NULL, 4))) return r;
    return 0;
}
int CP_WriteUltraLight(unsigned char page, unsigned char *data) { return block_io(1, page, data, 4); }

int CP_STCardSelect(unsigned char *id)
{
    unsigned char uid[8];
    if (!present(uid, sizeof uid)) return NO_CARD;
    if (id) *id = uid[0];
    return 0;
}
int CP_STCardIntoDeactive(void) { return 0; }

int CP_SR176ReadBlock(unsigned char block, unsigned char *data) { return block_io(0, block, data, 2); }
int CP_SR176WriteBlock(unsigned char block, unsigned char *data) { return block_io(1, block, data, 2); }
int CP_SRIX4KReadUID(unsigned char *uid) { return present(uid, 8) ? 0 : NO_CARD; }
int CP_SRIX4KReadBlock(unsigned char block, unsigned char *data) { return block_io(0, block, data, 4); }
int CP_SRIX4KWriteBlock(unsigned char block, unsigned char *data) { return block_io(1, block, data, 4); }

int CP_ISO15693Inventory(unsigned char flag, unsigned char afi, unsigned char maskLen, unsigned char *mask,
                         unsigned char *dsfid, unsigned char *uid)
{
    if (!present(uid, 8)) return NO_CARD;
    if (dsfid) *dsfid = 0;
    return 0;
}

int CP_ISO15693Read(unsigned char flag, unsigned char *uid, unsigned char start, unsigned char count, unsigned char *data)
{
    int i, r;
    for (i = 0; i < count; i++) if ((r = block_io(0, start + i, data ? data + 4 * i : NULL, 4))) return r;
    return 0;
}

int CP_ISO15693Write(unsigned char flag, unsigned char *uid, unsigned char block, unsigned char *data)
{
    return block_io(1, block, data, 4);
}
