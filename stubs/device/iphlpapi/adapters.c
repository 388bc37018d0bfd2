/* Stand-in for the device's iphlpapi.dll: GetAdaptersInfo lists the terminal's network adapters,
 * each one whose address is set in the device state: AX887721 (the cradle's Ethernet, LanIP),
 * SDCSD40N1 (the Wi-Fi card, WlanIP, with the WiFiAddress of SYSINFO as its MAC) and
 * "Cellular Line" (WWAN, WwanIP). */
#include "../common/state.h"
#include <stdint.h>
#include <stdio.h>
#include <string.h>

struct ip_addr_string {
    struct ip_addr_string *Next;
    char IpAddress[16];
    char IpMask[16];
    uint32_t Context;
};

struct ip_adapter_info {
    struct ip_adapter_info *Next;
    uint32_t ComboIndex;
    char AdapterName[260];
    char Description[132];
    uint32_t AddressLength;
    uint8_t Address[8];
    int32_t Index;
    uint32_t Type;
    uint32_t DhcpEnabled;
    void *CurrentIpAddress;
    struct ip_addr_string IpAddressList, GatewayList, DhcpServer;
    int32_t HaveWins;
    struct ip_addr_string PrimaryWinsServer, SecondaryWinsServer;
    int32_t LeaseObtained, LeaseExpires;
};

#define ERROR_BUFFER_OVERFLOW 111
#define ERROR_NO_DATA 232

static const struct { const char *name, *desc, *ip, *mask, *gw, *mac; uint32_t type; } adapters[] = {
    {"AX887721", "USB Ethernet", "LanIP", "LanMask", "LanGateway", "LanMAC", 6},
    {"SDCSD40N1", "Wi-Fi", "WlanIP", "WlanMask", "WlanGateway", "WiFiAddress", 71},
    {"Cellular Line", "Cellular", "WwanIP", "WwanMask", "WwanGateway", "WwanMAC", 23},
};

int GetAdaptersInfo(struct ip_adapter_info *info, uint32_t *size)
{
    char ip[3][64], buf[64];
    unsigned i, n = 0, k, b, v;
    uint32_t need;
    for (i = 0; i < 3; i++) if (state_get(adapters[i].ip, ip[i], sizeof ip[i]) && ip[i][0]) n++;
    if (!size) return 87;
    if (n == 0) return ERROR_NO_DATA;
    need = n * (uint32_t)sizeof(struct ip_adapter_info);
    if (!info || *size < need) { *size = need; return ERROR_BUFFER_OVERFLOW; }
    memset(info, 0, need);
    for (i = 0, k = 0; i < 3; i++) {
        struct ip_adapter_info *a;
        if (!ip[i][0]) continue;
        a = &info[k];
        a->Next = (k + 1 < n) ? &info[k + 1] : NULL;
        strncpy(a->AdapterName, adapters[i].name, sizeof a->AdapterName - 1);
        strncpy(a->Description, adapters[i].desc, sizeof a->Description - 1);
        state_get(adapters[i].mac, buf, sizeof buf);
        for (b = 0; b < 6 && sscanf(buf + 2 * b, "%2x", &v) == 1; b++) a->Address[b] = (uint8_t)v;
        a->AddressLength = b;
        a->Index = (int32_t)(k + 1);
        a->ComboIndex = k + 1;
        a->Type = adapters[i].type;
        strncpy(a->IpAddressList.IpAddress, ip[i], 15);
        state_get(adapters[i].mask, a->IpAddressList.IpMask, 16);
        state_get(adapters[i].gw, a->GatewayList.IpAddress, 16);
        k++;
    }
    return 0;
}
