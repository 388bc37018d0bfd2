/* Stand-in for SystemCE.dll's (and SystemMobile.dll's) radio power calls: Wi-Fi and Bluetooth
 * power (device state WiFiPower, BTPower: 1 on, 0 off) and the WWAN module's power. The WWAN state
 * lives where the device's radio interface layer keeps it, the registry value HKLM\SOFTWARE\
 * Microsoft\RIL\LastEquipmentState (2 = full power, on; 1 = minimum, off), which programs also read
 * directly: SetWWANPower writes it into Mono's registry files ($MONO_REGISTRY_PATH). A radio that
 * the device does not have (its DevCFG digit: [2] Bluetooth, [3] Wi-Fi, [7] WWAN, is 0) fails.
 * Every call returns 0 on success. */
#define _GNU_SOURCE
#include "../common/state.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

static int fitted(int digit)
{
    char cfg[64];
    if (!state_get("DevCFG", cfg, sizeof cfg) || (int)strlen(cfg) <= digit) return 0;
    return cfg[digit] != '0';
}

static int get_power(const char *key, int digit, unsigned char *onOff)
{
    if (!onOff || !fitted(digit)) return 1;
    *onOff = state_get_int(key, 0) ? 1 : 0;
    return 0;
}

static int set_power(const char *key, int digit, unsigned char onOff)
{
    stub_log("%s %d", key, onOff);
    if (!fitted(digit)) return 1;
    state_set_int(key, onOff ? 1 : 0);
    return 0;
}

int GetWiFiPower(unsigned char *onOff) { return get_power("WiFiPower", 3, onOff); }
int SetWiFiPower(unsigned char onOff) { return set_power("WiFiPower", 3, onOff); }
int GetBTPower(unsigned char *onOff) { return get_power("BTPower", 2, onOff); }
int SetBTPower(unsigned char onOff) { return set_power("BTPower", 2, onOff); }

/* Mono's file registry: <MONO_REGISTRY_PATH>/LocalMachine/software/microsoft/ril/values.xml */
static void ril_path(char *path, size_t len, int make_dirs)
{
    const char *root = getenv("MONO_REGISTRY_PATH");
    static const char *dirs[] = {"/LocalMachine", "/LocalMachine/software", "/LocalMachine/software/microsoft",
                                 "/LocalMachine/software/microsoft/ril"};
    unsigned i;
    if (!root || !*root) root = "/etc/mono/registry";
    if (make_dirs)
        for (i = 0; i < sizeof dirs / sizeof dirs[0]; i++) {
            snprintf(path, len, "%s%s", root, dirs[i]);
            mkdir(path, 0777);
        }
    snprintf(path, len, "%s/LocalMachine/software/microsoft/ril/values.xml", root);
}

static char *read_file(const char *path)
{
    FILE *f = fopen(path, "r");
    long n;
    char *s;
    if (!f) return NULL;
    fseek(f, 0, SEEK_END); n = ftell(f); fseek(f, 0, SEEK_SET);
    s = calloc(1, n + 1);
    if (fread(s, 1, n, f) != (size_t)n) s[0] = 0;
    fclose(f);
    return s;
}

/* the <value .../> or <value ...>...</value> element named name: its start and end in xml */
static int find_value(const char *xml, const char *name, const char **start, const char **end)
{
    char attr[128];
    const char *p = xml;
    snprintf(attr, sizeof attr, "name=\"%s\"", name);
    while ((p = strstr(p, "<value")) != NULL) {
        const char *gt = strchr(p, '>'), *e;
        if (p[6] == 's') { p += 7; continue; } /* <values> */
        if (!gt) return 0;
        e = gt[-1] == '/' ? gt + 1 : strstr(gt, "</value>");
        if (!e) return 0;
        if (e != gt + 1) e += strlen("</value>");
        if (memmem(p, gt - p, attr, strlen(attr))) { *start = p; *end = e; return 1; }
        p = e;
    }
    return 0;
}

int GetWWANPower(unsigned char *onOff)
{
    char path[1024];
    const char *s, *e;
    char *xml;
    int ok = 0;
    ril_path(path, sizeof path, 0);
    xml = read_file(path);
    if (onOff && xml && find_value(xml, "LastEquipmentState", &s, &e)) {
        *onOff = atoi(strchr(s, '>') + 1) == 2 ? 1 : 0;
        ok = 1;
    }
    free(xml);
    return ok ? 0 : 1;
}

int SetWWANPower(unsigned char onOff)
{
    char path[1024];
    const char *s, *e, *close_tag;
    char *xml;
    FILE *f;
    stub_log("SetWWANPower %d", onOff);
    if (!fitted(7)) return 1;
    ril_path(path, sizeof path, 1);
    xml = read_file(path);
    if (!xml || !(close_tag = strstr(xml, "</values>"))) { free(xml); xml = strdup("<values>\n</values>\n"); }
    f = fopen(path, "w");
    if (!f) { free(xml); return 1; }
    if (find_value(xml, "LastEquipmentState", &s, &e)) {
        fwrite(xml, 1, s - xml, f);
        fprintf(f, "<value name=\"LastEquipmentState\" type=\"int\">%d</value>", onOff ? 2 : 1);
        fputs(e, f);
    } else {
        close_tag = strstr(xml, "</values>");
        fwrite(xml, 1, close_tag - xml, f);
        fprintf(f, "<value name=\"LastEquipmentState\" type=\"int\">%d</value>\n", onOff ? 2 : 1);
        fputs(close_tag, f);
    }
    fclose(f);
    free(xml);
    return 0;
}
