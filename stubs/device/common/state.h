/* Stand-in device: shared helpers of every native stand-in library (not a device DLL itself).
 * The device's identity comes from the settings file $DEVICE_INI (key=value lines); what the
 * programs set is kept in the state file $DEVICE_STATE (same format), so that a Set is seen by a
 * later Get, also from another process. Calls worth seeing are appended to $DEVICE_LOG. */
#ifndef STUB_STATE_H
#define STUB_STATE_H
#include <stdint.h>
#include <stddef.h>

/* value of key: state file first, then the device settings file; returns 1 when found */
int state_get(const char *key, char *out, size_t len);
void state_set(const char *key, const char *value);
/* drops every state key that starts with prefix (back to the settings file's defaults) */
void state_reset(const char *prefix);
long state_get_int(const char *key, long def);
void state_set_int(const char *key, long value);
/* binary values, stored as hex; returns the number of bytes read */
size_t state_get_bytes(const char *key, void *out, size_t len);
void state_set_bytes(const char *key, const void *data, size_t len);
/* a record of `total` comma-separated ints: read fills the n pointers (0 where none is kept),
 * write replaces the first n values and keeps the rest; -1 for a null pointer */
int state_record(const char *key, int write, int **v, int n, int total);
/* a byte string: read fills buf zero padded (len - 1 bytes at most), write keeps the bytes before
 * the first zero; returns the length read or kept */
int state_byte_string(const char *key, int write, unsigned char *buf, int len);
/* a line in the device log */
void stub_log(const char *fmt, ...);
/* UTF-16LE (wchar_t of the device) <-> UTF-8 */
void wcs16_to_utf8(const uint16_t *in, char *out, size_t len);
void utf8_to_wcs16(const char *in, uint16_t *out, size_t len);
#endif
