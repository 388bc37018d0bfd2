/* Stand-in for the Windows Mobile reader DLL's (ReaderDllMobile.dll, = ReaderDll_CE) settings calls of
 * the 1D engines SE965 and SM1, which the CP55 agent (001) reads and writes: kept in the device state
 * as Reader.<call> ("a,b,c"), as settings.c keeps the SE955 / SE4500 ones, with device.ini's
 * Reader.* keys as the factory values. rw 0x72 reads, 0x77 writes (and logs). */
#include "../common/state.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* settings.c's record of the call's values */
int reader_record(const char *key, int rw, int **v, int n, int total);

static int rec1d(const char *name, int rw, int **v, int n) { return reader_record(name, rw, v, n, n); }

int UserPreferences_1D_SE965(int rw, int *a0, int *a1, int *a2, int *a3, int *a4, int *a5, int *a6)
{
    int *v[] = {a0, a1, a2, a3, a4, a5, a6};
    return rec1d("UserPreferences_1D_SE965", rw, v, 7);
}

int MiscellaneousOption_1D_SE965(int rw, int *a0, int *a1)
{
    int *v[] = {a0, a1};
    return rec1d("MiscellaneousOption_1D_SE965", rw, v, 2);
}

int Codabar_1D_SE965(int rw, int *a0, int *a1, int *a2, int *a3, int *a4)
{
    int *v[] = {a0, a1, a2, a3, a4};
    return rec1d("Codabar_1D_SE965", rw, v, 5);
}

int Code11_1D_SE965(int rw, int *a0, int *a1, int *a2, int *a3, int *a4)
{
    int *v[] = {a0, a1, a2, a3, a4};
    return rec1d("Code11_1D_SE965", rw, v, 5);
}

int Code39_1D_SE965(int rw, int *a0, int *a1, int *a2, int *a3, int *a4, int *a5, int *a6, int *a7, int *a8)
{
    int *v[] = {a0, a1, a2, a3, a4, a5, a6, a7, a8};
    return rec1d("Code39_1D_SE965", rw, v, 9);
}

int Code93_1D_SE965(int rw, int *a0, int *a1, int *a2)
{
    int *v[] = {a0, a1, a2};
    return rec1d("Code93_1D_SE965", rw, v, 3);
}

int Code128_1D_SE965(int rw, int *a0, int *a1, int *a2)
{
    int *v[] = {a0, a1, a2};
    return rec1d("Code128_1D_SE965", rw, v, 3);
}

int Chinese2Of5_1D_SE965(int rw, int *a0)
{
    int *v[] = {a0};
    return rec1d("Chinese2Of5_1D_SE965", rw, v, 1);
}

int GS1_DataBar_1D_SE965(int rw, int *a0, int *a1, int *a2, int *a3)
{
    int *v[] = {a0, a1, a2, a3};
    return rec1d("GS1_DataBar_1D_SE965", rw, v, 4);
}

int Industrial2Of5_1D_SE965(int rw, int *a0, int *a1, int *a2)
{
    int *v[] = {a0, a1, a2};
    return rec1d("Industrial2Of5_1D_SE965", rw, v, 3);
}

int Interleaved2Of5_1D_SE965(int rw, int *a0, int *a1, int *a2, int *a3, int *a4, int *a5)
{
    int *v[] = {a0, a1, a2, a3, a4, a5};
    return rec1d("Interleaved2Of5_1D_SE965", rw, v, 6);
}

int Msi_1D_SE965(int rw, int *a0, int *a1, int *a2, int *a3, int *a4, int *a5)
{
    int *v[] = {a0, a1, a2, a3, a4, a5};
    return rec1d("Msi_1D_SE965", rw, v, 6);
}

int Upc_1D_SE965(int rw, int *a0, int *a1, int *a2, int *a3, int *a4, int *a5, int *a6, int *a7, int *a8, int *a9, int *a10, int *a11, int *a12, int *a13, int *a14)
{
    int *v[] = {a0, a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12, a13, a14};
    return rec1d("Upc_1D_SE965", rw, v, 15);
}

int UserPreferences_1D_SM1(int rw, int *a0, int *a1, int *a2, int *a3)
{
    int *v[] = {a0, a1, a2, a3};
    return rec1d("UserPreferences_1D_SM1", rw, v, 4);
}

int Codabar_1D_SM1(int rw, int *a0, int *a1, int *a2, int *a3, int *a4)
{
    int *v[] = {a0, a1, a2, a3, a4};
    return rec1d("Codabar_1D_SM1", rw, v, 5);
}

int Code39_1D_SM1(int rw, int *a0, int *a1, int *a2, int *a3, int *a4, int *a5, int *a6, int *a7)
{
    int *v[] = {a0, a1, a2, a3, a4, a5, a6, a7};
    return rec1d("Code39_1D_SM1", rw, v, 8);
}

int Code93_1D_SM1(int rw, int *a0, int *a1, int *a2)
{
    int *v[] = {a0, a1, a2};
    return rec1d("Code93_1D_SM1", rw, v, 3);
}

int Code128_1D_SM1(int rw, int *a0, int *a1, int *a2)
{
    int *v[] = {a0, a1, a2};
    return rec1d("Code128_1D_SM1", rw, v, 3);
}

int EanJan_1D_SM1_Ex(int rw, int *a0, int *a1, int *a2, int *a3, int *a4, int *a5, int *a6, int *a7, int *a8, int *a9)
{
    int *v[] = {a0, a1, a2, a3, a4, a5, a6, a7, a8, a9};
    return rec1d("EanJan_1D_SM1_Ex", rw, v, 10);
}

int GS1_DataBar_1D_SM1(int rw, int *a0, int *a1, int *a2)
{
    int *v[] = {a0, a1, a2};
    return rec1d("GS1_DataBar_1D_SM1", rw, v, 3);
}

int Industrial2Of5_1D_SM1(int rw, int *a0, int *a1, int *a2)
{
    int *v[] = {a0, a1, a2};
    return rec1d("Industrial2Of5_1D_SM1", rw, v, 3);
}

int Interleaved2Of5_1D_SM1(int rw, int *a0, int *a1, int *a2, int *a3, int *a4)
{
    int *v[] = {a0, a1, a2, a3, a4};
    return rec1d("Interleaved2Of5_1D_SM1", rw, v, 5);
}

int Msi_1D_SM1(int rw, int *a0, int *a1, int *a2, int *a3, int *a4, int *a5)
{
    int *v[] = {a0, a1, a2, a3, a4, a5};
    return rec1d("Msi_1D_SM1", rw, v, 6);
}

int Upc_1D_SM1(int rw, int *a0, int *a1, int *a2, int *a3, int *a4, int *a5, int *a6, int *a7, int *a8, int *a9, int *a10, int *a11, int *a12)
{
    int *v[] = {a0, a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12};
    return rec1d("Upc_1D_SM1", rw, v, 13);
}
