/* Stand-in for the device's barcode reader DLL (ReaderDll_CE.dll on CE, ReaderDllMobile.dll on
 * Windows Mobile: the same export set): the engine's parameter store. Every settings call
 * X(rw, ...) reads on rw=0x72 and writes on rw=0x77; what is written is kept in the device state
 * under Reader.<name> (ints as "a,b,c", bytes as hex) and read back by every later call, also from
 * another process. The factory values are the Reader.* keys of device.ini, so
 * ResetReaderToDefault (which drops the Reader.* state) brings them back. The reader module is the
 * device setting ReaderModule (GetBcReaderType's code: 1/2 SE955, 3 SE4500, 4 SE965, 5 SE4507,
 * 7 EX25, 8 SE1524, 9 SM1, 10 SR4750, 11 MR4750, 12/13 SE965_I/_E); ReaderActive is the reader
 * on/off switch. Scanning (decoded data, WM_DECODEDATA) is in scan.c. */
#include "../common/state.h"
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define READ_PARAM 0x72
#define WRITE_PARAM 0x77
#define ERR_PARAM 2

/* n values of the record key (the first n of total), read or written through the pointers */
int reader_record(const char *key, int rw, int **v, int n, int total)
{
    char k[160], buf[512];
    if (rw != READ_PARAM && rw != WRITE_PARAM) return ERR_PARAM;
    snprintf(k, sizeof k, "Reader.%s", key);
    if (state_record(k, rw == WRITE_PARAM, v, n, total) < 0) return ERR_PARAM;
    if (rw == WRITE_PARAM) {
        state_get(k, buf, sizeof buf);
        stub_log("Reader %s=%s", key, buf);
    }
    return 0;
}

/* a settings call: rw, then n int pointers, stored as the record key of total values */
#define P(i) int *a##i
#define REC1(name, key, total) int name(int rw, P(0)) { int *v[] = {a0}; return reader_record(#key, rw, v, 1, total); }
#define REC2(name, key, total) int name(int rw, P(0), P(1)) { int *v[] = {a0, a1}; return reader_record(#key, rw, v, 2, total); }
#define REC3(name, key, total) int name(int rw, P(0), P(1), P(2)) { int *v[] = {a0, a1, a2}; return reader_record(#key, rw, v, 3, total); }
#define REC4(name, key, total) int name(int rw, P(0), P(1), P(2), P(3)) { int *v[] = {a0, a1, a2, a3}; return reader_record(#key, rw, v, 4, total); }
#define REC5(name, key, total) int name(int rw, P(0), P(1), P(2), P(3), P(4)) { int *v[] = {a0, a1, a2, a3, a4}; return reader_record(#key, rw, v, 5, total); }
#define REC6(name, key, total) int name(int rw, P(0), P(1), P(2), P(3), P(4), P(5)) \
    { int *v[] = {a0, a1, a2, a3, a4, a5}; return reader_record(#key, rw, v, 6, total); }
#define REC7(name, key, total) int name(int rw, P(0), P(1), P(2), P(3), P(4), P(5), P(6)) \
    { int *v[] = {a0, a1, a2, a3, a4, a5, a6}; return reader_record(#key, rw, v, 7, total); }
#define REC8(name, key, total) int name(int rw, P(0), P(1), P(2), P(3), P(4), P(5), P(6), P(7)) \
    { int *v[] = {a0, a1, a2, a3, a4, a5, a6, a7}; return reader_record(#key, rw, v, 8, total); }
#define REC9(name, key, total) int name(int rw, P(0), P(1), P(2), P(3), P(4), P(5), P(6), P(7), P(8)) \
    { int *v[] = {a0, a1, a2, a3, a4, a5, a6, a7, a8}; return reader_record(#key, rw, v, 9, total); }
#define REC10(name, key, total) int name(int rw, P(0), P(1), P(2), P(3), P(4), P(5), P(6), P(7), P(8), P(9)) \
    { int *v[] = {a0, a1, a2, a3, a4, a5, a6, a7, a8, a9}; return reader_record(#key, rw, v, 10, total); }

/* SE955 family (1D laser engines) */
REC7(UserPreferences_1D_SE955, UserPreferences_1D_SE955, 7)
REC2(AimMode_1D, AimMode_1D, 2)
REC2(MiscellaneousOption_1D_SE955, MiscellaneousOption_1D_SE955, 2)
REC1(Chinese2Of5_1D_SE955, Chinese2Of5_1D_SE955, 1)
REC5(Codabar_1D_SE955, Codabar_1D_SE955, 5)
REC5(Code11_1D_SE955, Code11_1D_SE955, 5)
REC3(Code128_1D_SE955, Code128_1D_SE955, 3)
REC9(Code39_1D_SE955, Code39_1D_SE955, 9)
REC3(Code93_1D_SE955, Code93_1D_SE955, 3)
REC9(EanJan_1D_SE955, EanJan_1D_SE955, 10)
REC10(EanJan_1D_SE955_Ex, EanJan_1D_SE955, 10)
REC4(GS1_DataBar_1D_SE955, GS1_DataBar_1D_SE955, 4)
REC3(Industrial2Of5_1D_SE955, Industrial2Of5_1D_SE955, 3)
REC6(Interleaved2Of5_1D_SE955, Interleaved2Of5_1D_SE955, 6)
REC6(Msi_1D_SE955, Msi_1D_SE955, 6)

int Upc_1D_SE955(int rw, P(0), P(1), P(2), P(3), P(4), P(5), P(6), P(7), P(8), P(9), P(10), P(11), P(12), P(13), P(14))
{
    int *v[] = {a0, a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12, a13, a14};
    return reader_record("Upc_1D_SE955", rw, v, 15, 15);
}

/* SE4500 family (2D imagers) */
REC3(UserPreferences_2D_SE4500, UserPreferences_2D_SE4500, 3)
REC3(SymbologySecurityLevel_2D_SE4500, SymbologySecurityLevel_2D_SE4500, 3)
REC2(MiscellaneousOption_2D_SE4500, MiscellaneousOption_2D_SE4500, 2)
REC1(Chinese2Of5_2D_SE4500, Chinese2Of5_2D_SE4500, 1)
REC5(Codabar_2D_SE4500, Codabar_2D_SE4500, 5)
REC5(Code11_2D_SE4500, Code11_2D_SE4500, 5)
REC5(Code128_2D_SE4500, Code128_2D_SE4500, 5)
REC9(Code39_2D_SE4500, Code39_2D_SE4500, 9)
REC3(Code93_2D_SE4500, Code93_2D_SE4500, 3)
REC6(Composite_2D_SE4500, Composite_2D_SE4500, 6)
REC9(EanJan_2D_SE4500, EanJan_2D_SE4500, 10)
REC10(EanJan_2D_SE4500_Ex, EanJan_2D_SE4500, 10)
REC4(GS1_DataBar_2D_SE4500, GS1_DataBar_2D_SE4500, 4)
REC3(Industrial2Of5_2D_SE4500, Industrial2Of5_2D_SE4500, 3)
REC6(Interleaved2Of5_2D_SE4500, Interleaved2Of5_2D_SE4500, 7)
REC7(Interleaved2Of5_2D_SE4500_Ex, Interleaved2Of5_2D_SE4500, 7)
REC1(Inverse1D_2D_SE4500, Inverse1D_2D_SE4500, 1)
REC1(Korean3Of5_2D_SE4500, Korean3Of5_2D_SE4500, 1)
REC6(Matrix2Of5_2D_SE4500, Matrix2Of5_2D_SE4500, 6)
REC6(Msi_2D_SE4500, Msi_2D_SE4500, 6)
REC1(PicklistMode_2D_SE4500, PicklistMode_2D_SE4500, 1)
REC8(PostalCode_2D_SE4500, PostalCode_2D_SE4500, 8)
REC1(DisplayMode_2D, DisplayMode_2D, 1)
REC1(AimMode, AimMode, 1)
REC2(CenterDecoding, CenterDecoding, 2)

int Upc_2D_SE4500(int rw, P(0), P(1), P(2), P(3), P(4), P(5), P(6), P(7), P(8), P(9), P(10), P(11), P(12), P(13))
{
    int *v[] = {a0, a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12, a13};
    return reader_record("Upc_2D_SE4500", rw, v, 14, 14);
}

int Symbologies_2D_SE4500(int rw, P(0), P(1), P(2), P(3), P(4), P(5), P(6), P(7), P(8), P(9), P(10), P(11))
{
    int *v[] = {a0, a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11};
    return reader_record("Symbologies_2D_SE4500", rw, v, 12, 12);
}

int ImageOptions_2D_SE4500(int rw, P(0), P(1), P(2), P(3), P(4), P(5), P(6), P(7), P(8), P(9), P(10), P(11),
                           P(12), P(13), P(14), P(15), P(16), P(17))
{
    int *v[] = {a0, a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12, a13, a14, a15, a16, a17};
    return reader_record("ImageOptions_2D_SE4500", rw, v, 18, 18);
}

/* other settings */
REC4(NotificationSettings, NotificationSettings, 4)
REC2(SeparatorEan128, SeparatorEan128, 2)

/* Plessey and Telepen: the code mark and UDSI buffers (v139 and later) are not kept */
int Plessey(int rw, P(0), P(1), P(2), P(3), P(4), P(5), P(6), void *codeMark, void *udsi)
{
    int *v[] = {a0, a1, a2, a3, a4, a5, a6};
    return reader_record("Plessey", rw, v, 7, 7);
}

int Telepen(int rw, P(0), P(1), P(2), P(3), P(4), P(5), void *codeMark, void *udsi)
{
    int *v[] = {a0, a1, a2, a3, a4, a5};
    return reader_record("Telepen", rw, v, 6, 6);
}

/* per code type (the SymbologyType value; 10000 = all 1D, 10001 = UPC) */
int CodeLength(int rw, int codeType, int *length1, int *length2)
{
    char key[64];
    int *v[] = {length1, length2};
    snprintf(key, sizeof key, "CodeLength.%d", codeType);
    return reader_record(key, rw, v, 2, 2);
}

int QuietZone(int rw, int codeType, int *state)
{
    char key[64];
    int *v[] = {state};
    snprintf(key, sizeof key, "QuietZone.%d", codeType);
    return reader_record(key, rw, v, 1, 1);
}

int Symbologies_Extend(int rw, int codeType, int param, int *value)
{
    char key[64];
    int *v[] = {value};
    snprintf(key, sizeof key, "Symbologies_Extend.%d.%d", codeType, param);
    return reader_record(key, rw, v, 1, 1);
}

/* a byte string setting: read fills buf (zero padded to len), write keeps the bytes before the
 * first zero (at most len); returns the length kept/read */
static int bytes(const char *key, int rw, unsigned char *buf, int len)
{
    char k[160], kept[2100];
    int n;
    snprintf(k, sizeof k, "Reader.%s", key);
    n = state_byte_string(k, rw != READ_PARAM, buf, len);
    if (rw != READ_PARAM && buf && len > 0) {
        state_get(k, kept, sizeof kept);
        stub_log("Reader %s=%s", key, kept);
    }
    return n;
}

int Prefix_Suffix(int rw, int codeType, unsigned char *prefix, int prefixLen, unsigned char *suffix, int suffixLen)
{
    char key[64];
    if (rw != READ_PARAM && rw != WRITE_PARAM) return ERR_PARAM;
    snprintf(key, sizeof key, "Prefix_Suffix.%d.Prefix", codeType);
    bytes(key, rw, prefix, prefixLen);
    snprintf(key, sizeof key, "Prefix_Suffix.%d.Suffix", codeType);
    bytes(key, rw, suffix, suffixLen);
    return 0;
}

static int output(int rw, int **v, int n, unsigned char *prefix, int prefixLen, unsigned char *suffix, int suffixLen)
{
    int ret = reader_record("DataOutputSettings", rw, v, n, 6);
    if (ret) return ret;
    bytes("DataOutputSettings.Prefix", rw, prefix, prefixLen);
    bytes("DataOutputSettings.Suffix", rw, suffix, suffixLen);
    return 0;
}

int DataOutputSettings(int rw, P(0), P(1), P(2), P(3), P(4), unsigned char *prefix, int prefixLen,
                       unsigned char *suffix, int suffixLen)
{
    int *v[] = {a0, a1, a2, a3, a4};
    return output(rw, v, 5, prefix, prefixLen, suffix, suffixLen);
}

int DataOutputSettingsEx(int rw, P(0), P(1), P(2), P(3), P(4), unsigned char *prefix, int prefixLen,
                         unsigned char *suffix, int suffixLen, int *useDelim)
{
    int *v[] = {a0, a1, a2, a3, a4, useDelim};
    if (!useDelim) return ERR_PARAM;
    return output(rw, v, 6, prefix, prefixLen, suffix, suffixLen);
}

/* tag 0: the inter-character delay, a DWORD (the device's pointer size is 4) */
int DataOutputSetting_Extend(int rw, int tag, void *data, int size)
{
    char key[64];
    int *v[] = {(int *)data};
    if (!data || size < 4) return ERR_PARAM;
    snprintf(key, sizeof key, "DataOutputSetting_Extend.%d", tag);
    return reader_record(key, rw, v, 1, 1);
}

int NotificationSound(int rw, int count, int *enableWav, unsigned char *path, int pathLen)
{
    int *v[] = {enableWav};
    int ret = reader_record("NotificationSound", rw, v, 1, 1);
    if (ret) return ret;
    bytes("NotificationSound.Path", rw, path, pathLen);
    return 0;
}

int SeparatorStringEan128(int rw, unsigned char *buf, int *len)
{
    if (!len || (rw != READ_PARAM && rw != WRITE_PARAM)) return ERR_PARAM;
    *len = bytes("SeparatorStringEan128", rw, buf, *len);
    return 0;
}

/* the AI marks are one character each (0: none) */
int FormattingEan128(int rw, int *enable, unsigned char *mark1, unsigned char *mark2)
{
    int *v[] = {enable};
    unsigned char m[2];
    int ret;
    if (!mark1 || !mark2) return ERR_PARAM;
    m[0] = *mark1; m[1] = *mark2;
    ret = reader_record("FormattingEan128", rw, v, 1, 1);
    if (ret) return ret;
    if (rw == READ_PARAM) {
        m[0] = m[1] = 0;
        state_get_bytes("Reader.FormattingEan128.Marks", m, 2);
        *mark1 = m[0]; *mark2 = m[1];
    } else {
        state_set_bytes("Reader.FormattingEan128.Marks", m, 2);
    }
    return 0;
}

/* UserPreferencesParameters: iVersion, iSize (bytes), then the values of that version (V1
 * illumination power; V2 + adaptive scanning; V3 + predefined imager settings, 1D search area) */
int UserPreferences_Extend(int rw, int *param)
{
    int n, *v[4];
    if (!param) return ERR_PARAM;
    n = param[1] / 4 - 2;
    if (n < 1 || n > 4) n = param[0] >= 3 ? 4 : param[0] == 2 ? 2 : 1;
    for (int i = 0; i < n; i++) v[i] = &param[2 + i];
    return reader_record("UserPreferences_Extend", rw, v, n, 4);
}
