/* Stand-in device: the state and settings store behind every native stand-in (see state.h). */
#include "state.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdarg.h>
#include <fcntl.h>
#include <unistd.h>
#include <sys/file.h>
#include <sys/stat.h>

#define LINE_MAX_LEN 8192

static const char *env_or(const char *name, const char *def)
{
    const char *v = getenv(name);
    return (v && *v) ? v : def;
}

static const char *state_path(void) { return env_or("DEVICE_STATE", "/tmp/device/state.ini"); }
static const char *ini_path(void) { return env_or("DEVICE_INI", "device.ini"); }

static int find_in_file(const char *path, const char *key, char *out, size_t len)
{
    FILE *f = fopen(path, "r");
    char line[LINE_MAX_LEN];
    size_t klen = strlen(key);
    int found = 0;
    if (!f) return 0;
    flock(fileno(f), LOCK_SH);
    while (fgets(line, sizeof line, f)) {
        if (line[0] == '#' || line[0] == ';') continue;
        if (strncmp(line, key, klen) == 0 && line[klen] == '=') {
            char *v = line + klen + 1;
            v[strcspn(v, "\r\n")] = 0;
            if (out && len) { strncpy(out, v, len - 1); out[len - 1] = 0; }
            found = 1; /* the last line wins */
        }
    }
    flock(fileno(f), LOCK_UN);
    fclose(f);
    return found;
}

int state_get(const char *key, char *out, size_t len)
{
    if (out && len) out[0] = 0;
    if (find_in_file(state_path(), key, out, len)) return 1;
    return find_in_file(ini_path(), key, out, len);
}

/* rewrites the state file without the keys that match, then appends key=value when value is set */
static void rewrite(const char *key, int prefix, const char *value)
{
    const char *path = state_path();
    char line[LINE_MAX_LEN];
    size_t klen = strlen(key), cap = 1 << 16, used = 0;
    char *keep = malloc(cap);
    int fd, n;
    FILE *f;
    char dir[1024];
    strncpy(dir, path, sizeof dir - 1); dir[sizeof dir - 1] = 0;
    if (strrchr(dir, '/')) { *strrchr(dir, '/') = 0; mkdir(dir, 0777); }
    fd = open(path, O_RDWR | O_CREAT, 0666);
    if (fd < 0) { free(keep); return; }
    flock(fd, LOCK_EX);
    f = fdopen(dup(fd), "r");
    while (f && fgets(line, sizeof line, f)) {
        int match = strncmp(line, key, klen) == 0 && (prefix || line[klen] == '=');
        if (match) continue;
        n = strlen(line);
        if (used + n + 1 > cap) { cap = (used + n + 1) * 2; keep = realloc(keep, cap); }
        memcpy(keep + used, line, n); used += n;
    }
    if (f) fclose(f);
    if (ftruncate(fd, 0) == 0) {
        lseek(fd, 0, SEEK_SET);
        if (used && write(fd, keep, used) < 0) used = 0;
        if (value) { dprintf(fd, "%s=%s\n", key, value); }
    }
    flock(fd, LOCK_UN);
    close(fd);
    free(keep);
}

void state_set(const char *key, const char *value) { rewrite(key, 0, value ? value : ""); }
void state_reset(const char *prefix) { rewrite(prefix, 1, NULL); }

long state_get_int(const char *key, long def)
{
    char buf[64];
    if (!state_get(key, buf, sizeof buf) || !buf[0]) return def;
    return strtol(buf, NULL, 0);
}

void state_set_int(const char *key, long value)
{
    char buf[32];
    snprintf(buf, sizeof buf, "%ld", value);
    state_set(key, buf);
}

size_t state_get_bytes(const char *key, void *out, size_t len)
{
    char *hex = malloc(len * 2 + 2);
    size_t i, n = 0;
    if (!state_get(key, hex, len * 2 + 2)) { free(hex); return 0; }
    for (i = 0; i < len && hex[2 * i] && hex[2 * i + 1]; i++, n++) {
        unsigned int b;
        sscanf(hex + 2 * i, "%2x", &b);
        ((unsigned char *)out)[i] = (unsigned char)b;
    }
    free(hex);
    return n;
}

void state_set_bytes(const char *key, const void *data, size_t len)
{
    char *hex = malloc(len * 2 + 1);
    size_t i;
    for (i = 0; i < len; i++) sprintf(hex + 2 * i, "%02x", ((const unsigned char *)data)[i]);
    hex[len * 2] = 0;
    state_set(key, hex);
    free(hex);
}

int state_record(const char *key, int write, int **v, int n, int total)
{
    char buf[512];
    int vals[32] = {0};
    int i, len = 0;
    const char *p = buf;
    if (total > 32) total = 32;
    for (i = 0; i < n; i++) if (!v[i]) return -1;
    state_get(key, buf, sizeof buf);
    for (i = 0; i < total && *p; i++) {
        vals[i] = (int)strtol(p, NULL, 0);
        p = strchr(p, ',');
        if (!p) break;
        p++;
    }
    if (!write) {
        for (i = 0; i < n; i++) *v[i] = vals[i];
        return 0;
    }
    for (i = 0; i < n; i++) vals[i] = *v[i];
    for (i = 0; i < total; i++) len += snprintf(buf + len, sizeof buf - len, i ? ",%d" : "%d", vals[i]);
    state_set(key, buf);
    return 0;
}

int state_byte_string(const char *key, int write, unsigned char *buf, int len)
{
    unsigned char tmp[1024];
    int n = 0;
    if (!buf || len <= 0) return 0;
    if (len > (int)sizeof tmp) len = sizeof tmp;
    if (!write) {
        n = (int)state_get_bytes(key, tmp, sizeof tmp);
        if (n >= len) n = len - 1;
        memset(buf, 0, len);
        memcpy(buf, tmp, n);
        return n;
    }
    while (n < len && buf[n]) n++;
    state_set_bytes(key, buf, n);
    return n;
}

void stub_log(const char *fmt, ...)
{
    FILE *f = fopen(env_or("DEVICE_LOG", "/tmp/device/device.log"), "a");
    va_list ap;
    if (!f) return;
    va_start(ap, fmt);
    vfprintf(f, fmt, ap);
    va_end(ap);
    fputc('\n', f);
    fclose(f);
}

void wcs16_to_utf8(const uint16_t *in, char *out, size_t len)
{
    size_t o = 0;
    for (; in && *in && o + 4 < len; in++) {
        uint16_t c = *in;
        if (c < 0x80) out[o++] = (char)c;
        else if (c < 0x800) { out[o++] = 0xC0 | (c >> 6); out[o++] = 0x80 | (c & 0x3F); }
        else { out[o++] = 0xE0 | (c >> 12); out[o++] = 0x80 | ((c >> 6) & 0x3F); out[o++] = 0x80 | (c & 0x3F); }
    }
    if (len) out[o] = 0;
}

void utf8_to_wcs16(const char *in, uint16_t *out, size_t len)
{
    size_t o = 0;
    const unsigned char *s = (const unsigned char *)in;
    while (s && *s && o + 1 < len) {
        if (*s < 0x80) out[o++] = *s++;
        else if ((*s & 0xE0) == 0xC0 && s[1]) { out[o++] = ((s[0] & 0x1F) << 6) | (s[1] & 0x3F); s += 2; }
        else if (s[1] && s[2]) { out[o++] = ((s[0] & 0x0F) << 12) | ((s[1] & 0x3F) << 6) | (s[2] & 0x3F); s += 3; }
        else break;
    }
    if (len) out[o] = 0;
}
